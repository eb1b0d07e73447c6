/*
 * Moves times between the plan records held in PlanOfManage and the bars drawn by EquipmentsMgt,
 * in both directions. The three ...ResourceToPictureResource methods each hold the caller's lock
 * object while they work. Each builds one bar per heat, repair or cast record, turns its begin and
 * end times into a position with TimeConvertToPos, and adds the bar to the device row whose name
 * matches. The heat path clears the tasks first and the cast path clears the plans first. The
 * SaveUIPictureChange overloads go the other way, reading the times of rectangles moved on the
 * chart back into the records. Both directions share one rule: a heat whose STATUS is "03", or a
 * repair whose STOPPSTATE is "03", uses its planned fields, and any other status uses its
 * execution fields.
 */
using System;
using System.Collections.Generic;
using Core.Mes.Gantt;
using Core.Mes.Gantt.Common;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// All working members are static; the empty public constructor holds no state.
    /// </summary>
    public class PictureConvert
    {
        public PictureConvert()
        {
        }
        

        /// <summary>
        /// Writes the chart times of several selected rectangles back into the plan. IDs in
        /// arrSelofStove update heat records and IDs in arrSelOfMakeBill update cast records. An ID
        /// not found in its list is skipped.
        /// </summary>
        public static void SaveUIPictureChange(ref PlanOfManage ShowDataSource,
            int nPictureType, ref EquipmentsMgt eqtsMgt, 
            ref  System.Collections.ArrayList arrSelofStove, ref System.Collections.ArrayList arrSelOfMakeBill)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            
            // An empty arrSelofStove leaves list empty, so the heat loop does nothing and only the
            // cast IDs are processed.
            if (arrSelofStove.Count > 0)
                list.AddRange(arrSelofStove);
            foreach (Object obj in list)
            {
                string strID = obj as string;
                System.DateTime startTime = System.DateTime.MinValue;
                System.DateTime endTime = System.DateTime.MinValue;
                // GetRectTimeInfo fills startTime and endTime through ref. Both start at
                // DateTime.MinValue, so if the call leaves them unchanged the duration written
                // below is zero.
                eqtsMgt.GetRectTimeInfo(strID, ref startTime, ref endTime);
                PlanOfStoveFactDetail detailPlan = ShowDataSource.StoveDetailList[strID];
                if (detailPlan != null)
                {
                    detailPlan.heatRecord.PLANSTARTTIME = startTime;
                    // The duration is stored in minutes with the fraction kept: a bar from
                    // 08:00:00 to 08:45:30 gives 45.5.
                    TimeSpan ts = (endTime - startTime);
                    detailPlan.heatRecord.PLANTIMEUSED = Convert.ToDecimal(ts.TotalMinutes);
                    // A heat whose STATUS is "10" keeps its own FACTTIMEUSED; any other status
                    // gets the planned minutes copied into it.
                    if (detailPlan.heatRecord.STATUS != "10")
                    {
                        detailPlan.heatRecord.FACTTIMEUSED = detailPlan.heatRecord.PLANTIMEUSED;
                    }
                }
            }

            PlanOFCast cast = null;
            // Cast bars store their start and end times directly, with no duration.
            foreach (Object obj in arrSelOfMakeBill)
            {
                string strID = obj as string;
                System.DateTime startTime = System.DateTime.MinValue;
                System.DateTime endTime = System.DateTime.MinValue;
                eqtsMgt.GetRectTimeInfo(strID, ref startTime, ref endTime);
                cast = ShowDataSource.CastList[strID];
                if (cast != null)
                {
                    cast.planCast.STR_TIME = startTime;
                    cast.planCast.END_TIME = endTime;
                }
            }
        }

        /// <summary>
        /// Writes back one dragged rectangle, choosing the record by nPictureType: 1 a heat, 2 a
        /// cast, 3 a repair; any other value changes nothing. The field choice matches the load
        /// methods, so a saved bar is redrawn from the same fields it was written to.
        /// </summary>
        public static void SaveUIPictureChange(ref PlanOfManage ShowDataSource,
            int nPictureType, ref EquipmentsMgt eqtsMgt, ref RectSelected selectPicture)
        {
            System.DateTime startTime = System.DateTime.MinValue;
            System.DateTime endTime = System.DateTime.MinValue;
            eqtsMgt.GetRectTimeInfo(ref selectPicture, ref startTime, ref endTime);
            string strStartTime = startTime.ToString("yyyyMMdd HH:mm:ss");
            string strEndTime = endTime.ToString("yyyyMMdd HH:mm:ss");
            if (nPictureType == 1)
            {
                //炼铁类型
                PlanOfStoveFactDetail detailPlan = ShowDataSource.StoveDetailList[selectPicture.strID];
                if (detailPlan != null)
                {
                    // STATUS "03" puts the time in the planned start and sets both planned and
                    // actual minutes to the same value; 07:30 to 08:10 gives 40 in both. Any other
                    // status only moves the actual start and actual minutes and leaves the plan
                    // unchanged.
                    if (detailPlan.heatRecord.STATUS == "03")
                    {
                        detailPlan.heatRecord.PLANSTARTTIME = startTime;
                        TimeSpan ts = (endTime - startTime);
                        detailPlan.heatRecord.PLANTIMEUSED = Convert.ToDecimal(ts.TotalMinutes);
                        detailPlan.heatRecord.FACTTIMEUSED = Convert.ToDecimal(ts.TotalMinutes);
                    }
                    else
                    {
                        detailPlan.heatRecord.FACTSTARTTIME = startTime;
                        TimeSpan ts = (endTime - startTime);
                        detailPlan.heatRecord.FACTTIMEUSED = Convert.ToDecimal(ts.TotalMinutes);
                    }
                }
            }
            else if (nPictureType == 2)
            {
                //炼钢
                PlanOFCast cast = ShowDataSource.CastList[selectPicture.strID];
                if (cast != null)
                {
                    cast.planCast.STR_TIME = startTime;
                    cast.planCast.END_TIME = endTime;
                }
            }
            else if (nPictureType == 3)
            {
                //修理
                PlanOfFix fixPlan = ShowDataSource.FixList[selectPicture.strID];
                if (fixPlan != null)
                {
                    // A repair in state "03" also gets its planned begin and close times; the
                    // execution times are written in every case.
                    if (fixPlan.fixPlan.STOPPSTATE == "03")
                    {
                        fixPlan.fixPlan.PLANBEGINTIME = startTime;
                        fixPlan.fixPlan.PLANCLOSETIME = endTime;
                    }
                    fixPlan.fixPlan.EXEBEGINTIME = startTime;
                    fixPlan.fixPlan.EXECLOSETIME = endTime;
                }
            }
        }

        /// <summary>
        /// Rebuilds the heat bars under objLock. It clears the tasks, then for each detail record
        /// in StoveDetailList finds its V-stove record by V_HEAT_ID, builds a RectHeat and adds it
        /// to the device row named by GetDeviceNameCode. A record with no V-stove record or no
        /// matching device row gets no bar. The lock is held for the whole rebuild, including the
        /// pruning at the end.
        /// </summary>
        public static void DetailPlanResourceToPictureResource(ref PlanOfManage planRealDataInf,
            ref EquipmentsMgt eqtsMgt, ref object objLock)
        {
            int iCount = planRealDataInf.StoveDetailList.Count;
            int i;
            PlanOfStoveFactDetail objStoveDetail;
            PlanOfVStove objStoveV;
            string strVHeadID;
            RectHeat taskHeat;
            TimeSpan ts;
            string strHeatProcessNo;
            string strName;
            bool blFirstObj;
            lock (objLock)
            {
                //清除任务
                eqtsMgt.DeviceClearTask();
                for (i = 0; i < iCount; i++)
                {
                    objStoveDetail = planRealDataInf.StoveDetailList[i];
                    if ( objStoveDetail != null)
                    {
                        objStoveV = planRealDataInf.StoveVList[objStoveDetail.heatRecord.V_HEAT_ID];
                        if (objStoveV == null)
                        {
                            continue;
                        }
                        strVHeadID = objStoveV.planSteelFurnace.V_HEAT_ID;
                        // The bar's ID is the detail row ID, its task ID is the heat number (shown
                        // as the label when set) and its plan ID is the V-stove heat ID.
                        taskHeat = new RectHeat(objStoveDetail.heatRecord.DETAILPLANROWID,
                                                objStoveDetail.heatRecord.HEATNO,
                                                strVHeadID);

                        //方式1：这里用的生产时间从后台读出数据无误后从本地库存放时间计算得到
                        if (objStoveDetail.heatRecord.STATUS == "03")
                        {
                            taskHeat.BeginTime = objStoveDetail.heatRecord.PLANSTARTTIME;
                            // The stored minutes are rounded to a whole number by Convert.ToInt32,
                            // with halves going to even, and used as the minutes part of the span.
                            // So 45.5 becomes 46 and 44.5 becomes 44, and the end time is the
                            // start plus that many minutes.
                            ts = new TimeSpan(0, 0, Convert.ToInt32(objStoveDetail.heatRecord.PLANTIMEUSED), 0, 0);
                            taskHeat.EndTime = objStoveDetail.heatRecord.PLANSTARTTIME + ts;
                        }
                        else
                        {
                            taskHeat.BeginTime = objStoveDetail.heatRecord.FACTSTARTTIME;
                            ts = new TimeSpan(0, 0, Convert.ToInt32(objStoveDetail.heatRecord.FACTTIMEUSED), 0, 0);
                            taskHeat.EndTime = objStoveDetail.heatRecord.FACTSTARTTIME + ts;
                        }

                        //扩展新的属性
                        taskHeat.m_strCastingNo = objStoveV.planSteelFurnace.CAST_SEQ;
                        taskHeat.m_StrCastID = ChangeToString(objStoveV.planSteelFurnace.CAST_ID);
                       
                        // A heat with STATUS "1" is still added, but as an invisible bar, which
                        // RectHeat.Draw skips.
                        if(objStoveDetail.heatRecord.STATUS =="1")
                            taskHeat.Visible = false;
                        else
                            taskHeat.Visible = true;

                        // m_CcmType is set to an empty string, replacing the default "C" set in
                        // RectHeat.Init.
                        strName = "";

                        taskHeat.m_CcmType = strName;                        
                        taskHeat.ColorPlan = ColorMgt.GetMBColor(objStoveV.planSteelFurnace.CAST_NO);
                        taskHeat.ColorHeat = ColorMgt.GetSDColor(objStoveDetail.heatRecord.HEATNO, objStoveDetail.heatRecord.STATUS);
                        taskHeat.ColorCCM = ColorMgt.GetMBColor(objStoveV.planSteelFurnace.CAST_ID, objStoveV.planSteelFurnace.CAST_SEQ);

                        strHeatProcessNo = objStoveDetail.heatRecord.DETAILPLANROWID;
                        //--------------------处理RH在前和后的问题--------------------------
                        blFirstObj = false;
                        // Only row IDs beginning with "F" ask the plan for the before flag of
                        // their V-stove heat; others pass false. Substring(0, 1) throws on an
                        // empty row ID.
                        if (strHeatProcessNo.Substring(0, 1) == "F")
                        {
                            blFirstObj = planRealDataInf.GetBeforFlagOfStoveList(objStoveDetail.heatRecord.V_HEAT_ID);

                        }
                        // The device row name comes from the row ID's first letter and the two
                        // digits after it.
                        taskHeat.UiName = GetDeviceNameCode(strHeatProcessNo, blFirstObj);
                        //-----------------------------------------------
                        //装载位置（画实时位置）
                        eqtsMgt.TimeConvertToPos(ref taskHeat);
                        int index = eqtsMgt.GetDeviceByName(taskHeat.UiName);
                        if (index == -1)
                            continue;
                        eqtsMgt.AddTask(index, taskHeat);
                    }
                }

                // Still under the lock, bars whose heat is no longer in the plan are pruned.
                CheckRectHeat(ref planRealDataInf.StoveDetailList, ref eqtsMgt._arrDevice);
            }
        }

        /// <summary>
        /// Runs the pruning over every device row except the one whose UiName is "脱硫", which keeps
        /// all its bars. Each element is cast to EquipmentLine with as.
        /// </summary>
        private static void CheckRectHeat(ref PlanOfStoveFactDetailList hashList, ref System.Collections.ArrayList _arrDevice)
        {
            Core.Mes.Gantt.Common.EquipmentLine line = null;
            foreach (Object obj in _arrDevice)
            {
                line = obj as Core.Mes.Gantt.Common.EquipmentLine;
                if (line.UiName=="脱硫")
                {
                    continue;
                }
                else
                    CheckRectHeat(ref hashList,line._ArrTask);
            }
        }

        /// <summary>
        /// Removes from one row every bar whose m_strID is not a key of the detail list; a null
        /// list is left alone. After a removal both i and nCount drop by one, so the loop reads
        /// position i again and ends one entry earlier. For example, with three bars and the second
        /// one missing, positions 0, 1 and 1 are checked and the loop stops with nCount at 2.
        /// </summary>
        private static void CheckRectHeat(ref PlanOfStoveFactDetailList hashList, RectHeatList _ArrTask)
        {
            int i;
            if (_ArrTask != null)
            {
                int nCount = _ArrTask.Count;
                for (i = 0; i < nCount; i++)
                {
                    if (!hashList.Contains(_ArrTask[i].m_strID))
                    {
                        _ArrTask.Remove(_ArrTask[i].m_strID);
                        i--;
                        nCount--;
                    }
                }
            }
        }

        //处理空值
        private static string ChangeToString(object inObj)
        {
            // A null value becomes an empty string. Anything else is converted with ToString and
            // trimmed, so " 3 " becomes "3".
            if (inObj != null )
                return inObj.ToString().Trim();
            else
                return "";
        }

        /// <param name="strHeatProcessNo"></param>
        /// <param name="blFirst"></param>
        /// <returns></returns>
            public static string GetDeviceNameCode(string strHeatProcessNo, bool blFirst)
            {
            // Only IDs longer than 10 characters are decoded. The first character picks the device
            // type and characters 1 and 2 are parsed as the device number, so an ID starting "C02"
            // gives "2" plus the suffix for C. Shorter IDs and unknown letters return "".
            // Non-digits in positions 1 and 2 make Convert.ToInt32 throw FormatException.
            if (strHeatProcessNo.Length > 10)
            {
                //工序类型
                string strType = strHeatProcessNo.Substring(0, 1);
                //炉次
                int nStove = Convert.ToInt32(strHeatProcessNo.Substring(1, 2));
                switch (strType)
                {
                    #region 
                    case "C":
                        //转炉
                        return nStove.ToString() + "#转炉";
                    case "D":
                        //氩站
                        return nStove.ToString() + "#氩站";
                    case "E":
                        //RH
                        return nStove.ToString() + "#精炼";
                    case "F":
                        //RH
                        return nStove.ToString() + "#RH炉";
                    case "I":
                        //VD
                        return nStove.ToString() + "#VD炉";
                    case "G":
                        //铸机
                        return nStove.ToString() + "#铸机";
                    // "V" gives the same suffix as "C".
                    case "V":
                        return nStove.ToString() + "#转炉";
                    #endregion
                    default:
                        break;
                }
            }
            return "";
        }

        /// <summary>
        /// Adds one halt bar per repair record to the row named by DEVICENAME, under objLock.
        /// Unlike the heat and cast paths, nothing is cleared first. Bars whose STOPPINGID no
        /// longer appears in FixList are removed by CheckFixPlan at the end.
        /// </summary>
        public static void FixPlanResourceToPictureResource(ref PlanOfManage planRealDataInf,
            ref EquipmentsMgt eqtsMgt, ref object objLock)
        {
            int iCount = planRealDataInf.FixList.Count;
            int i;
            PlanOfFix objFix;
            string strName;
            int index;
            RectEqtHalt fixBar;
            Core.Mes.Gantt.Common.EquipmentLine line = null;

            lock (objLock)
            {
                for (i = 0; i < iCount; i++)
                {
                    objFix = planRealDataInf.FixList[i];
                    if (objFix != null)
                    {
                        strName = GetDeviceNameCode(objFix.fixPlan.STOPPINGID, false);
                        strName = objFix.fixPlan.DEVICENAME;
                        index = eqtsMgt.GetDeviceByName(strName);
                        // A repair on a device with no row on the chart is skipped before its
                        // line is fetched; the bar is created through the line from GetDevice.
                        if (index < 0) continue;
                        line = eqtsMgt.GetDevice(index);
                        // The bar is created through the device line, with STOPPINGID passed as
                        // both arguments.
                        fixBar = line.CreateFixPlan(objFix.fixPlan.STOPPINGID, objFix.fixPlan.STOPPINGID);
                        //方式1：用后台数据
                        if (objFix.fixPlan.STOPPSTATE == "03")
                        {
                            // State "03" reads the planned begin and close pair and any other
                            // state reads the execution pair, matching what SaveUIPictureChange
                            // writes. Each value goes through Convert.ToDateTime.
                            fixBar.BeginTime = Convert.ToDateTime(objFix.fixPlan.PLANBEGINTIME);
                            fixBar.EndTime = Convert.ToDateTime(objFix.fixPlan.PLANCLOSETIME);
                        }
                        else
                        {
                            fixBar.BeginTime = Convert.ToDateTime(objFix.fixPlan.EXEBEGINTIME);
                            fixBar.EndTime = Convert.ToDateTime(objFix.fixPlan.EXECLOSETIME);
                        }

                        //从时间转换为位置
                        eqtsMgt.TimeConvertToPos(ref fixBar);
                        if (index >= 0)
                        {
                            eqtsMgt.AddFix(index, fixBar);
                        }
                    }
                }
                CheckFixPlan(ref planRealDataInf.FixList, ref eqtsMgt._arrDevice);
            }

        }

        /// <summary>
        /// Same pruning as CheckRectHeat, applied to each row's halt bars, with the same row left
        /// out.
        /// </summary>
        private static void CheckFixPlan(ref PlanOfFixList hashList, ref System.Collections.ArrayList _arrDevice)
        {
           Core.Mes.Gantt.Common.EquipmentLine    line = null;
            foreach (Object obj in _arrDevice)
            {
                line = obj as Core.Mes.Gantt.Common.EquipmentLine;
                if (line.UiName == "脱硫")
                {
                    continue;
                }
                else
                    CheckFixPlan(ref hashList,line._ArrFix);
            }
        }

        /// <summary>
        /// Same removal loop as the RectHeatList overload of CheckRectHeat, here checking keys of
        /// FixList.
        /// </summary>
        private static void CheckFixPlan(ref PlanOfFixList hashList, RectEqtHaltList _ArrTask)
        {
            int i;
            if (_ArrTask != null)
            {
                int nCount = _ArrTask.Count;
                for (i = 0; i < nCount; i++)
                {
                    if (!hashList.Contains(_ArrTask[i].m_strID))
                    {
                        _ArrTask.Remove(_ArrTask[i].m_strID);
                        i--;
                        nCount--;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the plan bars, then builds one cast bar per CastList entry and adds it to the
        /// caster row named by GetPlanInfoBarStruct. A row name that is not found (-1) skips that
        /// bar.
        /// </summary>
        public static void PlanResourceToPictureResource(ref PlanOfManage planRealDataInf,
            ref EquipmentsMgt eqtsMgt, ref object objLock)
        {
            int iCount = planRealDataInf.CastList.Count;
            int i;
            PlanOFCast objCast;
            RectAssigned castBar;
            int index;
            string strError;
            lock (objLock)
            {
                eqtsMgt.DeviceClearPlan();
                for (i = 0; i < iCount; i++)
                {
                    objCast = planRealDataInf.CastList[i];
                    castBar = GetPlanInfoBarStruct(ref objCast.planCast, ref eqtsMgt);
                    index = 0;
                    try
                    {
                        index = eqtsMgt.GetDeviceByName(castBar.UiName);
                    }
                    catch ( Exception e)
                    {
                        strError = e.Message;
                    }                   
                    if (index < 0)
                        continue;
                    eqtsMgt.AddPlan(index, castBar);
                }
            }
        }

        /// <param name="CastPlan"></param>
        /// <returns></returns>
        private static Core.Mes.Gantt.Common.RectAssigned GetPlanInfoBarStruct(
            ref PLAN_STEEL_CAST CastPlan, ref EquipmentsMgt eqtsMgt)
        {
            // CAST_NO serves as plan ID, bar ID and colour key, and REMARK as the steel name. The
            // row name is CAST_ID followed by the same suffix GetDeviceNameCode gives for "G", so
            // CAST_ID 3 lands on row "3#铸机". The times are set before TimeConvertToPos, so the
            // position matches them.
            Core.Mes.Gantt.Common.RectAssigned castBar = new RectAssigned();
            castBar.m_strPlanID = CastPlan.CAST_NO;
            castBar.BeginTime = CastPlan.STR_TIME;
            castBar.EndTime = CastPlan.END_TIME;
            castBar.m_strID = CastPlan.CAST_NO;
            castBar.m_SteelName = CastPlan.REMARK;
            castBar.m_ColorBK = ColorMgt.GetMBColor(CastPlan.CAST_NO);
            castBar.UiName = CastPlan.CAST_ID.ToString()+"#铸机";
            castBar.Visible = true;
            eqtsMgt.TimeConvertToPos(ref castBar);
            return castBar;
        }
    }
}

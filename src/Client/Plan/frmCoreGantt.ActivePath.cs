/*
 * Keeps one heat's tasks in the in-memory schedule in line with a new process route. In the route,
 * each unit is a letter followed by a one-character code, and each task's DETAILPLANROWID starts
 * with the same letter. An UpdateActivePath overload first renames the heat's tasks to the route's
 * codes. It then removes or inserts a task for each unit whose pass flag changed, shifting the
 * start times of the heat's later tasks, and finally writes the route onto the heat's StoveVList
 * entries. All of this works on the lists reached through PlanScheduleManager, and
 * GetNextStoveTask is the lookup each step uses. Steps run in a fixed order, each sees the changes
 * made by earlier ones, and a return from any step skips every later step, including the route
 * write-back.
 */
using System; 
using System.Collections.Generic;
using System.Windows.Forms ; 

namespace Core.Mes.Client.Plan
{
    public partial  class frmCoreGantt : frmBase 
    {
        /// <summary> 
        /// 修改路径函数
        /// </summary> 
        /// <param name="strSmeltingID">炉次号</param> 
        /// <param name="strActivePath">命令中路径</param> 
        /// <param name="bOriginPassLf">命令执行前途径LF，true为途径，false为不途径</param> 
        /// <param name="bPassLfs">命令执行后途径LF，true为途径，false为不途径</param> 
        /// <param name="bOriginPassRH">命令执行前途径RH，true为途径，false为不途径</param> 
        /// <param name="bPassRH">命令执行后途径RH，true为途径，false为不途径</param> 
        /// <param name="bRHAfterLF">true为在LF后，false为在LF前</param> 
        private void UpdateActivePath(string strSmeltingID, string strMakeBillID, string strActivePath,
            bool bOriginPassLf, bool bPassLfs, bool bOriginPassRH, bool bPassRH, bool bRHAfterLF, bool bOriginPassCAS, bool bPassCAS)
        {
            // Handles the D (CAS), E (LF) and F (RH) tasks of the heat. For every unit whose flag
            // turns on, the route must contain that unit's letter followed by at least one
            // character, because the new task's code is read from that position. The rename loop
            // skips null entries and uses the count taken here, before any task is added or
            // removed.
            int intCount = PlanScheduleManager.StoveDetailList.Count;
            for (int i = 0; i < intCount; i++)
            {
                PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = PlanScheduleManager.StoveDetailList[i];
                if (Core_Bos_DailyPlanDetailInfo == null) continue;
                // Only tasks of this heat are touched. A task is recognised by the first letter of
                // its DETAILPLANROWID, and each of the three letter checks below reads that field
                // again.
                if (Core_Bos_DailyPlanDetailInfo.heatRecord.HEATNO == strSmeltingID)
                {
                    // A route that contains "D0" leaves the D task's ID alone. Otherwise the
                    // character after the first "D" becomes the unit code, and the first three
                    // characters of the ID are replaced by "D0" plus that code, keeping the rest.
                    // For example, a route holding "D2" turns "D0101" + heat into "D0201" + heat.
                    if (Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID.Substring(0, 1) == "D")
                    {
                        int iFind0 = strActivePath.IndexOf("D0");
                        if (iFind0 == -1)
                        {
                            int iFind = strActivePath.IndexOf("D");
                            if (iFind != -1)
                            {
                                // The unit code is exactly one character, taken right after the
                                // letter.
                                string strCode = strActivePath.Substring(iFind + 1, 1);

                                string strOldHeatID = Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID;
                                int iOldHeatIDLen = strOldHeatID.Length;
                                string strHeatID = "D0" + strCode + strOldHeatID.Substring(3, (iOldHeatIDLen - 3));

                                // Equal IDs mean the task already carries this code, so
                                // UpdateHeatID is called only when the ID really changes.
                                if (strOldHeatID != strHeatID)
                                    UpdateHeatID(strOldHeatID, strHeatID);
                            }
                        }
                    }
                    // Same rule for the LF task: nothing happens when the route holds "E0".
                    // Otherwise "E0" plus the character after the first "E" replaces the first
                    // three characters of the ID.
                    if (Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID.Substring(0, 1) == "E")
                    {
                        int iFind0 = strActivePath.IndexOf("E0");
                        if (iFind0 == -1)
                        {
                            int iFind = strActivePath.IndexOf("E");
                            if (iFind != -1)
                            {
                                string strCode = strActivePath.Substring(iFind + 1, 1);

                                string strOldHeatID = Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID;
                                int iOldHeatIDLen = strOldHeatID.Length;
                                string strHeatID = "E0" + strCode + strOldHeatID.Substring(3, (iOldHeatIDLen - 3));

                                if (strOldHeatID != strHeatID)
                                    UpdateHeatID(strOldHeatID, strHeatID);
                            }
                        }
                    }
                    // Same rule for the RH task, using "F0" and the character after the first "F".
                    if (Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID.Substring(0, 1) == "F")
                    {
                        int iFind0 = strActivePath.IndexOf("F0");
                        if (iFind0 == -1)
                        {
                            int iFind = strActivePath.IndexOf("F");
                            if (iFind != -1)
                            {
                                string strCode = strActivePath.Substring(iFind + 1, 1);

                                string strOldHeatID = Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID;
                                int iOldHeatIDLen = strOldHeatID.Length;
                                string strHeatID = "F0" + strCode + strOldHeatID.Substring(3, (iOldHeatIDLen - 3));

                                if (strOldHeatID != strHeatID)
                                    UpdateHeatID(strOldHeatID, strHeatID);
                            }
                        }
                    }
                }
            }

            // The CAS step runs before the LF and RH steps. A CAS task inserted here therefore
            // shifts the task that those steps later use as their anchor.
            if (bOriginPassCAS != bPassCAS)
            {
                if (bOriginPassCAS)  //原来是true，改成false
                {
                    // Only the heat's first D task is removed. Unlike the LF and RH removals, no
                    // other task of the heat is moved up into its slot. If the heat has no D task,
                    // the method returns here and skips the LF, RH and route steps.
                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "D");
                    if (Core_Bos_DailyPlanDetailInfo == null) return;

                    DateTime dtRemovedStart = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    // The collection is keyed by DETAILPLANROWID, so removal goes by the task's
                    // ID.
                    PlanScheduleManager.StoveDetailList.Remove(Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID);
                }
                else //原来是false，改成true
                {
                    // The new CAS ID is "D0" + the character after the first "D" in the route +
                    // "01" + heat. With code "1" and heat "12345" it is "D010112345".
                    int iFind = strActivePath.IndexOf("D");
                    string strCode = strActivePath.Substring(iFind + 1, 1);
                    PlanOfStoveFactDetail newTask = new PlanOfStoveFactDetail();
                    newTask.heatRecord.DETAILPLANROWID = "D0" + strCode + "01" + strSmeltingID;

                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = null;
                    // The new CAS task goes before the first of the heat's LF, RH or steelmaking
                    // tasks that exists, searched in that order. If none exists, the method
                    // returns and nothing is added.
                    Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "E");//LF炉
                    if (Core_Bos_DailyPlanDetailInfo == null)
                    {
                        Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "F"); //RH
                        if (Core_Bos_DailyPlanDetailInfo == null)
                        {
                            Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");//炼钢
                            if (Core_Bos_DailyPlanDetailInfo == null) return;
                        }
                    }

                    // The CAS task takes the anchor's plan and fact starts, and the anchor moves
                    // 16 minutes later: 15 minutes of CAS plus a 1-minute gap, since TimeSpan's
                    // third argument is minutes. An anchor at 10:00 gives CAS 10:00 and anchor
                    // 10:16. Tasks after the anchor keep their times.
                    int intUseTime = 15;
                    newTask.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                    newTask.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    // Fact and plan starts shift by the same amount, so any difference between
                    // them is kept.
                    Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);
                    Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);

                    // The new task gets status "03", zero delay and treatment number, a used time
                    // of 15 in both fields, and the anchor's V_HEAT_ID and HEAT_SEQ.
                    newTask.heatRecord.STATUS = "03";
                    newTask.heatRecord.HEATNO = strSmeltingID;
                    newTask.heatRecord.V_HEAT_ID = Core_Bos_DailyPlanDetailInfo.heatRecord.V_HEAT_ID;
                    newTask.heatRecord.TIMEDELAYED = 0;
                    newTask.heatRecord.TREAT_NO = 0;
                    newTask.heatRecord.FACTTIMEUSED = intUseTime;
                    newTask.heatRecord.PLANTIMEUSED = intUseTime;
                    newTask.heatRecord.HEAT_SEQ = Core_Bos_DailyPlanDetailInfo.heatRecord.HEAT_SEQ;
                    PlanScheduleManager.StoveDetailList.Add(newTask.heatRecord.DETAILPLANROWID, newTask);
                }
            }
            // LF step. If CAS and LF are both added and there is no RH, steelmaking at 10:00 first
            // moves to 10:16 for CAS. LF then takes 10:16 and steelmaking moves to 10:57.
            if (bOriginPassLf != bPassLfs)
            {
                if (bOriginPassLf)  //原来是true，改成false
                {
                    // Only the heat's first E task is removed. The steelmaking task then takes the
                    // removed LF task's plan start as both its plan and fact start: LF at 10:00
                    // and steelmaking at 10:41 leave steelmaking at 10:00. An RH task between them
                    // is not moved. A missing LF or steelmaking task returns early and skips the
                    // RH and route steps.
                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "E");
                    if (Core_Bos_DailyPlanDetailInfo == null) return;

                    DateTime dtRemovedStart = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    PlanScheduleManager.StoveDetailList.Remove(Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID);

                    PlanOfStoveFactDetail steelTask = GetNextStoveTask(strSmeltingID, "G");
                    if (steelTask == null) return;
                    steelTask.heatRecord.PLANSTARTTIME = dtRemovedStart;
                    steelTask.heatRecord.FACTSTARTTIME = dtRemovedStart;
                }
                else //原来是false，改成true
                {
                    // As for CAS, the code is the character after the first "E" in the route,
                    // giving the ID "E0" + code + "01" + heat.
                    int iFind = strActivePath.IndexOf("E");
                    string strCode = strActivePath.Substring(iFind + 1, 1);
                    PlanOfStoveFactDetail newTask = new PlanOfStoveFactDetail();
                    newTask.heatRecord.DETAILPLANROWID = "E0" + strCode + "01" + strSmeltingID;

                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = null;
                    // When RH is on the new route after LF, the new LF task goes before the RH task
                    // if one exists, otherwise before steelmaking; with RH before LF it goes before
                    // steelmaking. It takes that task's start, and that task moves 41 min (40 + 1).
                    // Example: RH at 10:00 gives LF 10:00 and RH 10:41. Tasks after the moved one
                    // are not shifted.
                    if (bPassRH && bRHAfterLF)
                    {
                        Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "F"); //RH
                        if (Core_Bos_DailyPlanDetailInfo == null)
                            Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");//炼钢
                    }
                    else
                    {
                        Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");//炼钢
                    }

                    // Without an anchor, nothing is added and the RH and route steps are skipped.
                    if (Core_Bos_DailyPlanDetailInfo == null) return;

                    // LF tasks use 40 minutes in both plan and fact used time, and the anchor
                    // shifts by 41. The other fields follow the CAS insert.
                    int intUseTime = 40;
                    newTask.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                    newTask.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);
                    Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);

                    newTask.heatRecord.STATUS = "03";
                    newTask.heatRecord.HEATNO = strSmeltingID;
                    newTask.heatRecord.V_HEAT_ID = Core_Bos_DailyPlanDetailInfo.heatRecord.V_HEAT_ID;
                    newTask.heatRecord.TIMEDELAYED = 0;
                    newTask.heatRecord.TREAT_NO = 0;
                    newTask.heatRecord.FACTTIMEUSED = intUseTime;
                    newTask.heatRecord.PLANTIMEUSED = intUseTime;
                    newTask.heatRecord.HEAT_SEQ = Core_Bos_DailyPlanDetailInfo.heatRecord.HEAT_SEQ;
                    PlanScheduleManager.StoveDetailList.Add(newTask.heatRecord.DETAILPLANROWID, newTask);
                }
            }
            // The RH step runs last, so it sees any LF task that was just inserted or removed.
            if (bOriginPassRH != bPassRH)
            {
                if (bOriginPassRH)  //原来是true，改成false
                {
                    // The RH task's plan start is kept before removal. Where that start goes
                    // depends on whether an LF task remains and which of the two tasks started
                    // first.
                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "F");
                    if (Core_Bos_DailyPlanDetailInfo == null) return;

                    DateTime dtRemovedStart = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    PlanScheduleManager.StoveDetailList.Remove(Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID);

                    PlanOfStoveFactDetail lfTask = GetNextStoveTask(strSmeltingID, "E");
                    // With no LF task, steelmaking takes over the RH start directly.
                    if (lfTask == null)
                    {
                        PlanOfStoveFactDetail steelTask = GetNextStoveTask(strSmeltingID, "G");
                        if (steelTask == null) return;

                        steelTask.heatRecord.PLANSTARTTIME = dtRemovedStart;
                        steelTask.heatRecord.FACTSTARTTIME = dtRemovedStart;
                    }
                    else
                    {
                        DateTime dtLfStart = lfTask.heatRecord.PLANSTARTTIME;
                        // If RH started strictly after LF, LF keeps its time and steelmaking takes
                        // the RH start. Equal starts fall to the else branch.
                        if (dtRemovedStart > dtLfStart)
                        {
                            PlanOfStoveFactDetail steelTask = GetNextStoveTask(strSmeltingID, "G");
                            if (steelTask == null) return;

                            steelTask.heatRecord.PLANSTARTTIME = dtRemovedStart;
                            steelTask.heatRecord.FACTSTARTTIME = dtRemovedStart;
                        }
                        else
                        {
                            // If RH started first or at the same time, LF moves up to the RH start
                            // and steelmaking follows LF by LF's planned used time, with no
                            // 1-minute gap. RH at 10:00 and LF at 10:21 with 40 planned minutes
                            // give LF 10:00 and steelmaking 10:40.
                            lfTask.heatRecord.PLANSTARTTIME = dtRemovedStart;
                            lfTask.heatRecord.FACTSTARTTIME = dtRemovedStart;

                            // Only PLANTIMEUSED is used here, for both the plan and fact starts of
                            // steelmaking.
                            int iLfPlanTime = (int)lfTask.heatRecord.PLANTIMEUSED;
                            PlanOfStoveFactDetail steelTask = GetNextStoveTask(strSmeltingID, "G");
                            // If steelmaking is missing, the LF move above stays in effect and
                            // only the route step is skipped.
                            if (steelTask == null) return;

                            TimeSpan tsLfUsed = new TimeSpan(0, 0, iLfPlanTime, 0, 0);
                            steelTask.heatRecord.PLANSTARTTIME = dtRemovedStart + tsLfUsed;
                            steelTask.heatRecord.FACTSTARTTIME = dtRemovedStart + tsLfUsed;

                        }
                    }

                }
                else //原来是false，改成true
                {
                    // The new RH ID is "F0" + the character after the first "F" in the route +
                    // "01" + heat. RH tasks use 20 minutes.
                    int iFind = strActivePath.IndexOf("F");
                    string strCode = strActivePath.Substring(iFind + 1, 1);
                    PlanOfStoveFactDetail newTask = new PlanOfStoveFactDetail();
                    newTask.heatRecord.DETAILPLANROWID = "F0" + strCode + "01" + strSmeltingID;

                    int intUseTime = 20;
                    // With bRHAfterLF set, an LF task must already exist; it may have been
                    // inserted by the LF step above. Without one, the method returns and no RH
                    // task is added.
                    if (bRHAfterLF)
                    {
                        PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "E");//LF炉
                        if (Core_Bos_DailyPlanDetailInfo == null)
                        {
                            return;
                        }

                        // The new RH task takes the LF task's current start, V_HEAT_ID and
                        // HEAT_SEQ. The LF task then moves 21 minutes later.
                        newTask.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                        newTask.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;

                        newTask.heatRecord.V_HEAT_ID = Core_Bos_DailyPlanDetailInfo.heatRecord.V_HEAT_ID;
                        newTask.heatRecord.HEAT_SEQ = Core_Bos_DailyPlanDetailInfo.heatRecord.HEAT_SEQ;

                        //LF到VD以后顺延
                        DateTime dtFact = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                        // dtFact and dtPlan are the LF task's new starts, each computed from its
                        // own old start.
                        dtFact = dtFact + new TimeSpan(0, 0, intUseTime + 1, 0, 0);

                        DateTime dtPlan = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                        dtPlan = dtPlan + new TimeSpan(0, 0, intUseTime + 1, 0, 0);

                        // LF's used times are read before the shift. Steelmaking is then placed
                        // one minute after the moved LF ends, with the fact start from
                        // FACTTIMEUSED and the plan start from PLANTIMEUSED. LF at 10:00 using 40
                        // minutes gives RH 10:00, LF 10:21 and steelmaking 11:02.
                        int iLfFactTime = (int)Core_Bos_DailyPlanDetailInfo.heatRecord.FACTTIMEUSED;
                        int iLfPlanTime = (int)Core_Bos_DailyPlanDetailInfo.heatRecord.PLANTIMEUSED;

                        Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = dtFact;
                        Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = dtPlan;

                        Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");
                        // A missing steelmaking task is not an error here; the RH task is still
                        // added.
                        if (Core_Bos_DailyPlanDetailInfo != null)
                        {
                            Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = dtFact + new TimeSpan(0, 0, iLfFactTime + 1, 0, 0);
                            Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = dtPlan + new TimeSpan(0, 0, iLfPlanTime + 1, 0, 0);
                        }


                    }
                    else
                    {
                        // Without bRHAfterLF, the anchor is the steelmaking task, which moves 21
                        // minutes later, and an existing LF task is not moved. Without a
                        // steelmaking task, nothing is added.
                        PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");
                        if (Core_Bos_DailyPlanDetailInfo == null) return;

                        newTask.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                        newTask.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;

                        newTask.heatRecord.V_HEAT_ID = Core_Bos_DailyPlanDetailInfo.heatRecord.V_HEAT_ID;
                        newTask.heatRecord.HEAT_SEQ = Core_Bos_DailyPlanDetailInfo.heatRecord.HEAT_SEQ;

                        Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);
                        Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);
                    }

                    // These fields are shared by both placements. Start times, and in this
                    // overload V_HEAT_ID and HEAT_SEQ, were set in the branch above.
                    newTask.heatRecord.STATUS = "03";
                    newTask.heatRecord.HEATNO = strSmeltingID;
                    newTask.heatRecord.TIMEDELAYED = 0;
                    newTask.heatRecord.TREAT_NO = 0;
                    newTask.heatRecord.FACTTIMEUSED = intUseTime;
                    newTask.heatRecord.PLANTIMEUSED = intUseTime;

                    PlanScheduleManager.StoveDetailList.Add(newTask.heatRecord.DETAILPLANROWID, newTask);
                }
            }
            //所有预报炉次的路径都会被更改
            int iCount = PlanScheduleManager.StoveVList.Count;
            // Every StoveVList entry for the heat is updated, not just the first. A route that
            // differs from PLAN_ROUTE sets both routes and sets CHANGEFLAG to "02".
            for (int i = 0; i < iCount; i++)
            {
                PlanOfVStove stoveVerifyOrder = PlanScheduleManager.StoveVList[i];
                if (stoveVerifyOrder.planSteelFurnace.HEATNO == strSmeltingID)
                {
                    // CompareTo gives 0 only for an equal string; a null PLAN_ROUTE counts as
                    // different.
                    if (strActivePath.CompareTo(stoveVerifyOrder.planSteelFurnace.PLAN_ROUTE) != 0)
                    {
                        stoveVerifyOrder.planSteelFurnace.PLAN_ROUTE = strActivePath;
                        stoveVerifyOrder.planSteelFurnace.FACT_ROUTE = strActivePath;
                        stoveVerifyOrder.planSteelFurnace.CHANGEFLAG = "02";
                    }
                    // Entries in state "03" get both routes written even when the route is
                    // unchanged. In that case CHANGEFLAG is not touched.
                    if (stoveVerifyOrder.planSteelFurnace.HEAT_STATE == "03")
                    {
                        stoveVerifyOrder.planSteelFurnace.PLAN_ROUTE = strActivePath;
                        stoveVerifyOrder.planSteelFurnace.FACT_ROUTE = strActivePath;
                    }

                }
            }



        }

        /// <summary>
        /// Variant without the CAS flags. It renames the D, E and F tasks as above, then runs the
        /// LF and RH steps and writes the route. It differs in three ways. Its rename loop has no
        /// null check. An inserted LF task anchors on the RH task whenever RH is on the new route,
        /// whatever bRHAfterLF says. Inserted tasks are left with whatever V_HEAT_ID, HEAT_SEQ,
        /// TIMEDELAYED and TREAT_NO a new PlanOfStoveFactDetail holds.
        /// </summary>
        private void UpdateActivePath(string strSmeltingID, string strMakeBillID, string strActivePath,
            bool bOriginPassLf, bool bPassLfs, bool bOriginPassRH, bool bPassRH, bool bRHAfterLF)
        {
            int intCount = PlanScheduleManager.StoveDetailList.Count;
            for (int i = 0; i < intCount; i++)
            {
                PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = PlanScheduleManager.StoveDetailList[i];
                if (Core_Bos_DailyPlanDetailInfo.heatRecord.HEATNO == strSmeltingID)
                {
                    // Same rename rule as the longer overload: no change when the route holds
                    // "D0"; otherwise the first three characters become "D0" plus the character
                    // after the first "D". The E and F blocks below follow the same rule.
                    if (Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID.Substring(0, 1) == "D")
                    {
                        int iFind0 = strActivePath.IndexOf("D0");
                        if (iFind0 == -1)
                        {
                            int iFind = strActivePath.IndexOf("D");
                            if (iFind != -1)
                            {
                                string strCode = strActivePath.Substring(iFind + 1, 1);

                                string strOldHeatID = Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID;
                                int iOldHeatIDLen = strOldHeatID.Length;
                                string strHeatID = "D0" + strCode + strOldHeatID.Substring(3, (iOldHeatIDLen - 3));

                                if (strOldHeatID != strHeatID)
                                    UpdateHeatID(strOldHeatID, strHeatID);
                            }
                        }
                    }
                    if (Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID.Substring(0, 1) == "E")
                    {
                        int iFind0 = strActivePath.IndexOf("E0");
                        if (iFind0 == -1)
                        {
                            int iFind = strActivePath.IndexOf("E");
                            if (iFind != -1)
                            {
                                string strCode = strActivePath.Substring(iFind + 1, 1);

                                string strOldHeatID = Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID;
                                int iOldHeatIDLen = strOldHeatID.Length;
                                string strHeatID = "E0" + strCode + strOldHeatID.Substring(3, (iOldHeatIDLen - 3));

                                if (strOldHeatID != strHeatID)
                                    UpdateHeatID(strOldHeatID, strHeatID);
                            }
                        }
                    }
                    if (Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID.Substring(0, 1) == "F")
                    {
                        int iFind0 = strActivePath.IndexOf("F0");
                        if (iFind0 == -1)
                        {
                            int iFind = strActivePath.IndexOf("F");
                            if (iFind != -1)
                            {
                                string strCode = strActivePath.Substring(iFind + 1, 1);

                                string strOldHeatID = Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID;
                                int iOldHeatIDLen = strOldHeatID.Length;
                                string strHeatID = "F0" + strCode + strOldHeatID.Substring(3, (iOldHeatIDLen - 3));

                                if (strOldHeatID != strHeatID)
                                    UpdateHeatID(strOldHeatID, strHeatID);
                            }
                        }
                    }
                }
            }
            //LF变化了，后面所有炉次都需要移动 
            if (bOriginPassLf != bPassLfs)
            {
                if (bOriginPassLf)  //原来是true，改成false
                {
                    // Removal works as in the longer overload: steelmaking takes the LF task's
                    // plan start, and any failed lookup returns and skips the RH and route steps.
                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "E");
                    if (Core_Bos_DailyPlanDetailInfo == null) return;

                    DateTime dtRemovedStart = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    PlanScheduleManager.StoveDetailList.Remove(Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID);

                    PlanOfStoveFactDetail steelTask = GetNextStoveTask(strSmeltingID, "G");
                    if (steelTask == null) return;
                    steelTask.heatRecord.PLANSTARTTIME = dtRemovedStart;
                    steelTask.heatRecord.FACTSTARTTIME = dtRemovedStart;
                }
                else //原来是false，改成true
                {
                    // The code for the new LF ID is the character after the first "E" in the
                    // route.
                    int iFind = strActivePath.IndexOf("E");
                    string strCode = strActivePath.Substring(iFind + 1, 1);
                    PlanOfStoveFactDetail newTask = new PlanOfStoveFactDetail();
                    newTask.heatRecord.DETAILPLANROWID = "E0" + strCode + "01" + strSmeltingID;

                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = null;
                    // If no RH task exists yet, for example when RH is added in this same call,
                    // steelmaking is used. Adding LF and RH together with RH after LF, steelmaking
                    // at 10:00 gives LF 10:00 and steelmaking 10:41. The RH step then gives RH
                    // 10:00, LF 10:21 and steelmaking 11:02.
                    if (bPassRH)
                    {
                        Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "F"); //RH
                        if (Core_Bos_DailyPlanDetailInfo == null)
                            Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");//炼钢
                    }
                    else
                    {
                        Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");//炼钢
                    }

                    if (Core_Bos_DailyPlanDetailInfo == null) return;

                    // LF inserts take 40 minutes and shift the anchor by 41. Only the ID, starts,
                    // status, heat and used times are set on the new task.
                    int intUseTime = 40;
                    newTask.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                    newTask.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);
                    Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);

                    newTask.heatRecord.STATUS = "03";
                    newTask.heatRecord.HEATNO = strSmeltingID;
                    newTask.heatRecord.FACTTIMEUSED = intUseTime;
                    newTask.heatRecord.PLANTIMEUSED = intUseTime;
                    PlanScheduleManager.StoveDetailList.Add(newTask.heatRecord.DETAILPLANROWID, newTask);
                }
            }
            //RH变化了，后面所有炉次都需要移动 
            if (bOriginPassRH != bPassRH)
            {
                if (bOriginPassRH)  //原来是true，改成false
                {
                    // RH removal follows the longer overload: steelmaking or LF moves up into the
                    // freed start, depending on which of RH and LF started first.
                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "F");
                    if (Core_Bos_DailyPlanDetailInfo == null) return;

                    DateTime dtRemovedStart = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    PlanScheduleManager.StoveDetailList.Remove(Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID);

                    PlanOfStoveFactDetail lfTask = GetNextStoveTask(strSmeltingID, "E");
                    if (lfTask == null)
                    {
                        PlanOfStoveFactDetail steelTask = GetNextStoveTask(strSmeltingID, "G");
                        if (steelTask == null) return;

                        steelTask.heatRecord.PLANSTARTTIME = dtRemovedStart;
                        steelTask.heatRecord.FACTSTARTTIME = dtRemovedStart;
                    }
                    else
                    {
                        DateTime dtLfStart = lfTask.heatRecord.PLANSTARTTIME;
                        // A strictly later RH start sends the freed time to steelmaking. Otherwise
                        // LF moves up and steelmaking follows it by LF's planned used time.
                        if (dtRemovedStart > dtLfStart)
                        {
                            PlanOfStoveFactDetail steelTask = GetNextStoveTask(strSmeltingID, "G");
                            if (steelTask == null) return;

                            steelTask.heatRecord.PLANSTARTTIME = dtRemovedStart;
                            steelTask.heatRecord.FACTSTARTTIME = dtRemovedStart;
                        }
                        else
                        {
                            lfTask.heatRecord.PLANSTARTTIME = dtRemovedStart;
                            lfTask.heatRecord.FACTSTARTTIME = dtRemovedStart;

                            int iLfPlanTime = (int)lfTask.heatRecord.PLANTIMEUSED;
                            PlanOfStoveFactDetail steelTask = GetNextStoveTask(strSmeltingID, "G");
                            if (steelTask == null) return;

                            TimeSpan tsLfUsed = new TimeSpan(0, 0, iLfPlanTime, 0, 0);
                            steelTask.heatRecord.PLANSTARTTIME = dtRemovedStart + tsLfUsed;
                            steelTask.heatRecord.FACTSTARTTIME = dtRemovedStart + tsLfUsed;

                        }
                    }

                }
                else //原来是false，改成true
                {
                    // RH insertion works as in the longer overload, except that V_HEAT_ID and
                    // HEAT_SEQ are not copied from the anchor.
                    int iFind = strActivePath.IndexOf("F");
                    string strCode = strActivePath.Substring(iFind + 1, 1);
                    PlanOfStoveFactDetail newTask = new PlanOfStoveFactDetail();
                    newTask.heatRecord.DETAILPLANROWID = "F0" + strCode + "01" + strSmeltingID;

                    int intUseTime = 20;
                    // With bRHAfterLF, the LF task is the anchor and must exist, or nothing is
                    // added. Otherwise the steelmaking task is the anchor.
                    if (bRHAfterLF)
                    {
                        PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "E");//LF炉
                        if (Core_Bos_DailyPlanDetailInfo == null)
                        {
                            return;
                        }

                        newTask.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                        newTask.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;

                        //LF到VD以后顺延
                        DateTime dtFact = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                        dtFact = dtFact + new TimeSpan(0, 0, intUseTime + 1, 0, 0);

                        DateTime dtPlan = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                        dtPlan = dtPlan + new TimeSpan(0, 0, intUseTime + 1, 0, 0);

                        int iLfFactTime = (int)Core_Bos_DailyPlanDetailInfo.heatRecord.FACTTIMEUSED;
                        int iLfPlanTime = (int)Core_Bos_DailyPlanDetailInfo.heatRecord.PLANTIMEUSED;

                        Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = dtFact;
                        Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = dtPlan;

                        Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");
                        if (Core_Bos_DailyPlanDetailInfo != null)
                        {
                            // Steelmaking starts one minute after the shifted LF task ends, using
                            // LF's own fact and plan used times read before the shift.
                            Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = dtFact + new TimeSpan(0, 0, iLfFactTime + 1, 0, 0);
                            Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = dtPlan + new TimeSpan(0, 0, iLfPlanTime + 1, 0, 0);
                        }


                    }
                    else
                    {
                        PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");
                        if (Core_Bos_DailyPlanDetailInfo == null) return;

                        newTask.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                        newTask.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;


                        Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);
                        Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);
                    }

                    newTask.heatRecord.STATUS = "03";
                    newTask.heatRecord.HEATNO = strSmeltingID;
                    newTask.heatRecord.FACTTIMEUSED = intUseTime;
                    newTask.heatRecord.PLANTIMEUSED = intUseTime;

                    PlanScheduleManager.StoveDetailList.Add(newTask.heatRecord.DETAILPLANROWID, newTask);
                }
            }
            //所有预报炉次的路径都会被更改
            int iCount = PlanScheduleManager.StoveVList.Count;
            // Here PLAN_ROUTE is always overwritten for the heat's entries, and FACT_ROUTE only
            // when HEAT_STATE is "03". CHANGEFLAG is not touched.
            for (int i = 0; i < iCount; i++)
            {
                PlanOfVStove stoveVerifyOrder = PlanScheduleManager.StoveVList[i];
                if (stoveVerifyOrder.planSteelFurnace.HEATNO == strSmeltingID)
                {
                    stoveVerifyOrder.planSteelFurnace.PLAN_ROUTE = strActivePath;
                    if (stoveVerifyOrder.planSteelFurnace.HEAT_STATE == "03")
                    {
                        stoveVerifyOrder.planSteelFurnace.FACT_ROUTE = strActivePath;
                    }
                }
            }
        }

        /// <summary>
        /// Variant for an LF-only change. It renames the heat's D task, then removes or inserts the
        /// LF task, or renames it when LF is unchanged, and finally writes FACT_ROUTE. RH tasks are
        /// never looked at.
        /// </summary>
        private void UpdateActivePath(string strSmeltingID, string strMakeBillID, string strActivePath,
            bool bOriginPassLf, bool bPassLfs)
        {
            int intCount = PlanScheduleManager.StoveDetailList.Count;
            for (int i = 0; i < intCount; i++)
            {
                PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = PlanScheduleManager.StoveDetailList[i];
                if (Core_Bos_DailyPlanDetailInfo.heatRecord.HEATNO == strSmeltingID)
                {
                    // Unlike the other overloads, the D task's ID is rebuilt in full as "D0" +
                    // code + "01" + heat. The old suffix is dropped, there is no "D0" check, and
                    // UpdateHeatID is called even when the ID is the same.
                    if (Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID.Substring(0, 1) == "D")
                    {
                        int iFind = strActivePath.IndexOf("D");
                        if (iFind != -1)
                        {
                            string strCode = strActivePath.Substring(iFind + 1, 1);

                            string strOldHeatID = Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID;
                            int iOldHeatIDLen = strOldHeatID.Length;
                            string strHeatID = "D0" + strCode + "01" + strSmeltingID;

                            UpdateHeatID(strOldHeatID, strHeatID);
                            // break ends the whole scan, so only the heat's first D task in list
                            // order is renamed, and only when the route contains a "D".
                            break;
                        }
                    }
                }
            }
            //LF变化了，后面所有炉次都需要移动
            if (bOriginPassLf != bPassLfs)
            {
                if (bOriginPassLf)  //原来是true，改成false
                {
                    // LF removal: steelmaking takes the removed LF task's plan start. A missing
                    // task returns before the route update.
                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "E");
                    if (Core_Bos_DailyPlanDetailInfo == null) return;

                    DateTime dtRemovedStart = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    PlanScheduleManager.StoveDetailList.Remove(Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID);

                    PlanOfStoveFactDetail steelTask = GetNextStoveTask(strSmeltingID, "G");
                    if (steelTask == null) return;
                    steelTask.heatRecord.PLANSTARTTIME = dtRemovedStart;
                    steelTask.heatRecord.FACTSTARTTIME = dtRemovedStart;
                }
                else //原来是false，改成true
                {
                    int iFind = strActivePath.IndexOf("E");
                    string strCode = strActivePath.Substring(iFind + 1, 1);

                    PlanOfStoveFactDetail newTask = new PlanOfStoveFactDetail();
                    newTask.heatRecord.DETAILPLANROWID = "E0" + strCode + "01" + strSmeltingID;

                    // The new LF task is always placed before steelmaking, which moves 41 minutes
                    // later. With steelmaking at 08:30, the LF task starts at 08:30 and
                    // steelmaking at 09:11.
                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = GetNextStoveTask(strSmeltingID, "G");
                    if (Core_Bos_DailyPlanDetailInfo == null) return;

                    int intUseTime = 40;
                    newTask.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME;
                    newTask.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME;
                    Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);
                    Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME = Core_Bos_DailyPlanDetailInfo.heatRecord.PLANSTARTTIME + new TimeSpan(0, 0, intUseTime + 1, 0, 0);

                    newTask.heatRecord.STATUS = "03";
                    newTask.heatRecord.HEATNO = strSmeltingID;
                    // As in the middle overload, the new LF task gets only ID, starts, status,
                    // heat and used times.
                    newTask.heatRecord.FACTTIMEUSED = intUseTime;
                    newTask.heatRecord.PLANTIMEUSED = intUseTime;

                    PlanScheduleManager.StoveDetailList.Add(newTask.heatRecord.DETAILPLANROWID, newTask);
                }
            }
            else
            {
                // With LF unchanged, the heat's first E task is renamed to "E0" + the character
                // after the first "E" in the route, keeping the ID from its fourth character on.
                // This loop reuses the count taken before the D rename and has no "E0" check.
                for (int i = 0; i < intCount; i++)
                {
                    PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = PlanScheduleManager.StoveDetailList[i];
                    if (Core_Bos_DailyPlanDetailInfo.heatRecord.HEATNO == strSmeltingID)
                    {
                        if (Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID.Substring(0, 1) == "E")
                        {
                            int iFind = strActivePath.IndexOf("E");
                            if (iFind != -1)
                            {
                                string strCode = strActivePath.Substring(iFind + 1, 1);

                                string strOldHeatID = Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID;
                                int iOldHeatIDLen = strOldHeatID.Length;
                                string strHeatID = "E0" + strCode + strOldHeatID.Substring(3, (iOldHeatIDLen - 3));

                                // Here the task's own DETAILPLANROWID is set before UpdateHeatID
                                // is called with the old and new IDs, which the other renames do
                                // not do.
                                Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID = strHeatID;

                                UpdateHeatID(strOldHeatID, strHeatID);
                                // break stops at the first matching E task in list order.
                                break;
                            }
                        }
                    }
                }
            }
            //所有预报炉次的路径都会被更改
            int iCount = PlanScheduleManager.StoveVList.Count;
            // Only FACT_ROUTE is written, for every StoveVList entry of the heat. PLAN_ROUTE and
            // CHANGEFLAG stay as they are.
            for (int i = 0; i < iCount; i++)
            {
                PlanOfVStove stoveVerifyOrder = PlanScheduleManager.StoveVList[i];
                if (stoveVerifyOrder.planSteelFurnace.HEATNO == strSmeltingID)
                {
                    stoveVerifyOrder.planSteelFurnace.FACT_ROUTE = strActivePath;
                }
            }
        }

        /// <summary>
        /// Turns a device string into a code. Numeric input is formatted with "00": "3" gives "03",
        /// "12" gives "12", "123" stays "123" and "-5" gives "-05". Input that int.Parse rejects is
        /// returned unchanged when it has two characters, or with "0" in front otherwise: "A" gives
        /// "0A", "ABC" gives "0ABC" and an empty string gives "0".
        /// </summary>
        private string GetCodeFromDeviceStr(string strDevice)
        {
            string strCode = "";
            // The catch names no exception type, so any parse failure takes the fallback. That
            // includes numbers beyond int range: "99999999999" gives "099999999999".
            try
            {
                strCode = int.Parse(strDevice).ToString("00");
            }
            catch
            {
                if (strDevice.Length == 2) strCode = strDevice;
                else strCode = "0" + strDevice;
            }
            return strCode;
        }



        /// <summary>
        /// 获取下一个同种类的任务
        /// </summary>
        /// <param name="strSmeltingID">火次</param>
        /// <param name="strCode">设备编码</param>
        /// <returns>任务对象</returns>
        private PlanOfStoveFactDetail GetNextStoveTask(string strSmeltingID, string strCode)
        {
            // Linear scan in list order. Returns the first task whose HEATNO equals the heat and
            // whose DETAILPLANROWID starts with the given letter. If a heat has two tasks with the
            // same letter, the earlier-listed one is always returned, whatever their start times.
            int intCount = PlanScheduleManager.StoveDetailList.Count;
            for (int i = 0; i < intCount; i++)
            {
                PlanOfStoveFactDetail Core_Bos_DailyPlanDetailInfo = PlanScheduleManager.StoveDetailList[i];
                if (Core_Bos_DailyPlanDetailInfo.heatRecord.HEATNO == strSmeltingID)
                {
                    // Only the first character of the ID is compared, so a strCode longer than one
                    // character never matches.
                    string strTaskCode = Core_Bos_DailyPlanDetailInfo.heatRecord.DETAILPLANROWID.Substring(0, 1);
                    if (strTaskCode == strCode)
                        return Core_Bos_DailyPlanDetailInfo;
                }
            }
            // null tells callers that the heat has no such task; every caller in this file checks
            // for it before use.
            return null;
        }




    }
}

/*
 * Context-menu and mouse handlers for the device area of the Gantt scheduling form: they move a
 * heat from one track position to another, add temporary converter repair stops, and start, finish
 * or delete a selected maintenance task. Heat moves read the clicked position from
 * commandTransObj.OBJECTPOS and the device from m_HitDeviceName, ask for confirmation, then hand
 * the heat ID with source and target positions to dataWrite.GoNextCmd. StartTempCheckBof must run
 * before EndTempCheckBof, since it stores the start time and device that the end step checks. Plan
 * changes run under objDBScanLock between ManageDataPerpar and ManageDataEnd.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;

using Core.Mes.Gantt.Common;
using Core.Mes.ClientFrameWork;

using Core.Mes.Schedule.Comm;

namespace Core.Mes.Client.Plan
{
    public partial class frmCoreGantt : frmBase
    {
        #region  解析PCPP消息

        #region  point报文
        /// <summary>
        /// 转炉出钢
        /// </summary>
        private void ScheduleCVTSteel(object sender, EventArgs e)
        {
            //转炉出钢点【站内返回操作】，判断在【BOF**_DEVICE】有没炉次
            string strOpName = "转炉出钢";
            // The first five characters of OBJECTPOS name the unit, so "BOF01..." gives a source
            // of "BOF01_DEVICE" and a target of "BOF01_BACK".
            string strSection = commandTransObj.OBJECTPOS.Substring(0, 5);
            strSection += "_DEVICE";
            string strBackSection = commandTransObj.OBJECTPOS.Substring(0, 5);
            strBackSection += "_BACK";
            // The heat is read from the unit's _DEVICE node, not from the clicked node itself; a
            // missing section ends the handler without any message.
            EntileSectionNode curSection = realHelp.ArrEntrleSection[strSection];
            if (curSection == null) return;
            string strSmeltingID = "";
            if (curSection.TrackNode.OBJECTID == string.Empty || curSection.TrackNode.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);
            }
            else
            {
                strSmeltingID = curSection.TrackNode.OBJECTID;


                string strPrompt = "";

                // IDs that start with "V" are shown as "V" plus their last ten characters. Either
                // branch needs an ID of at least ten characters, or Substring throws.
                if (strSmeltingID.Substring(0, 1) == "V")
                {
                    strPrompt = string.Format("请确定将在 {0}的{1} ：{2}", m_HitDeviceName, "V" + strSmeltingID.Substring(strSmeltingID.Length - 10, 10), strOpName);
                }
                else
                {
                    strPrompt = string.Format("请确定将在 {0}的{1} ：{2}", m_HitDeviceName, strSmeltingID.Substring(strSmeltingID.Length - 10, 10), strOpName);
                }

                if (DialogResult.Yes == MessageBox.Show(strPrompt, "提示", MessageBoxButtons.YesNo))
                {
                    // The three-argument GoNextCmd moves the heat from the device node back to the
                    // unit's _BACK node.
                    dataWrite.GoNextCmd(strSmeltingID, strSection, strBackSection);//save gantt io data
                    
                }
            }
        }

        /// <summary>
        /// 转炉装料
        /// </summary>
        private void ScheduleCVTLoad(object sender, EventArgs e)
        {
            // The wait cursor stays on through the plan lookup and is reset on both the empty and
            // the confirmed paths.
            this.Cursor = Cursors.WaitCursor;
            // The fifth character of OBJECTPOS is the converter number, so "BOF02_..." gives 2. A
            // non-digit there makes Convert.ToInt32 throw.
            int BOFIndex = Convert.ToInt32(commandTransObj.OBJECTPOS.Substring(4, 1));
            // Gets the next planned heat for that converter from the plan detail list. An empty
            // string means no heat is planned.
            string strSmeltingID = PlanRealDataInfManager.GetCVTNextPlanInf(ref PlanRealDataInfManager.StoveDetailList,BOFIndex);
            if (strSmeltingID == "")
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("调度还没有做相应计划", "提示",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);
            }
            else
            {
                string strPrompt = string.Format("请确定将在 {0}的{1} ：{2}",m_HitDeviceName,strSmeltingID.Substring(strSmeltingID.Length - 10, 10),"转炉装料");
                // The default button is No (Button2), so pressing Enter does not charge the
                // converter.
                if (DialogResult.Yes == MessageBox.Show(strPrompt, "提示",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button2))
                {
                   // The four-argument overload sends the "SCHEDULE_CHARGE" command. Source and
                   // target are the same node: with BOFIndex 2, ToString("00") gives
                   // "BOF02_DEVICE" for both.
                   dataWrite.GoNextCmd("SCHEDULE_CHARGE", strSmeltingID, "BOF" + BOFIndex.ToString("00") + "_DEVICE", "BOF" + BOFIndex.ToString("00") + "_DEVICE");
                  
                }
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// 返回下一道工艺的脚本名称，和下一道工艺的名称
        /// </summary>
        /// <param name="ProcessNo"></param>
        /// <returns></returns>
        public string GetCraftDevicePosition(ref string ProcessNo, ref string DeviceName)
        {
            // Only the first three characters of ProcessNo are compared. Neither ref argument is
            // read beyond that, and ProcessNo is never written.
            string strDevicePos = "";
            string strProcessNo = ProcessNo.Substring(0, 3);
            // Each known code sets both the display name and the "_FRONT" position of that unit.
            // For example, "E02..." gives "2#精炼" and "LFS02_FRONT".
            if (strProcessNo == "C01")
            {
                DeviceName = "1#转炉";
                strDevicePos = "BOF01_FRONT";
            }
            else if (strProcessNo == "C02")
            {
                DeviceName = "2#转炉";
                strDevicePos = "BOF02_FRONT";
            }
            else if (strProcessNo == "C03")
            {
                DeviceName = "3#转炉";
                strDevicePos = "BOF03_FRONT";
            }
            else if (strProcessNo == "D01")
            {
                DeviceName = "1#氩站";
                strDevicePos = "CAS01_FRONT";
            }
            else if (strProcessNo == "D02")
            {
                DeviceName = "2#氩站";
                strDevicePos = "CAS02_FRONT";
            }
            else if (strProcessNo == "D03")
            {
                DeviceName = "3#氩站";
                strDevicePos = "CAS03_FRONT";
            }
            else if (strProcessNo == "E01")
            {
                DeviceName = "1#精炼";
                strDevicePos = "LFS01_FRONT";
            }
            else if (strProcessNo == "E02")
            {
                DeviceName = "2#精炼";
                strDevicePos = "LFS02_FRONT";
            }
            else if (strProcessNo == "E03")
            {
                DeviceName = "3#精炼";
                strDevicePos = "LFS03_FRONT";
            }
            else if (strProcessNo == "F01")
            {
                DeviceName = "1#RH炉";
                strDevicePos = "RHS01_FRONT";
            }
            else if (strProcessNo == "I01")
            {
                DeviceName = "1#VD炉";
                strDevicePos = "VDS01_FRONT";
            }
            else if (strProcessNo == "G01")
            {
                DeviceName = "1#连铸";
                strDevicePos = "CCM01_FRONT";
            }
            else if (strProcessNo == "G02")
            {
                DeviceName = "2#连铸";
                strDevicePos = "CCM02_FRONT";
            }
            else if (strProcessNo == "G03")
            {
                DeviceName = "3#连铸";
                strDevicePos = "CCM03_FRONT";
            }
            else if (strProcessNo == "G04")
            {
                DeviceName = "4#连铸";
                strDevicePos = "CCM04_FRONT";
            }
            // For an unknown code the result is "" and DeviceName keeps whatever the caller passed
            // in. Callers that cut a prefix from the result need a known code.
            return strDevicePos;
        }
        /// <summary>
        /// 实绩系统表示无相应的计划时，技术人员双击设备，能进入下一道，
        /// </summary>
        private void ScheduleNext(object sender, EventArgs e)
        {
            string strPosition = "";
            string strHeatID = "";
            // Here the full OBJECTPOS is both the lookup key and the source position, unlike the
            // converter handlers, which take only the first five characters.
            string strCSection = commandTransObj.OBJECTPOS;
            EntileSectionNode curSection = realHelp.ArrEntrleSection[strCSection];
            if (curSection != null)
            {
                if (curSection.TrackNode.OBJECTID != string.Empty && curSection.TrackNode.OBJECTID != "")
                {
                    strHeatID = curSection.TrackNode.OBJECTID;
                }
                else
                {
                    MessageBox.Show("相关岗位没有对应炉号信息", "提示",
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Asterisk);

                    return;
                }
            }
            else
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);

                return;
            }
            string strDeviceName = "";
            string strMesage = m_HitDeviceName;
            string strCurrentHeatNo = "";
            string strNextProcessNo = "";
            string strDialogMsg = "";
            // A "V" heat finishes instead of moving on: its prefix is mapped to a converter and
            // ends at that unit's "_OVER" node.
            if (strHeatID.Substring(0, 1) == "V")
            {
                // For example, the prefix "V02" becomes "C02". GetCraftDevicePosition returns
                // "BOF02_FRONT", which becomes "BOF02_OVER". An unmapped prefix gives "", and
                // Substring(0, 5) then throws.
                strCurrentHeatNo = strHeatID.Substring(0, 3).Replace("V", "C");
                strPosition = GetCraftDevicePosition(ref strCurrentHeatNo, ref strDeviceName);
                strPosition = strPosition.Substring(0, 5) + "_OVER"; 
                // The display ID uses the last eight characters here, while the other prompts use
                // ten.
                strDialogMsg = string.Format("请确定将在 {0}的{1} 结束么？", strMesage, "V" + strHeatID.Substring(strHeatID.Length - 8, 8));
                if (DialogResult.Yes == MessageBox.Show(strDialogMsg, "提示", MessageBoxButtons.YesNo))
                {
                    dataWrite.GoNextCmd(strHeatID, strCSection, strPosition);//save gantt io data
                }
                else
                {
                }
            }
            else
            {
                // The live plan data is asked first. The schedule manager is asked only when that
                // returns "", and an empty result from both means no next process is planned.
                strNextProcessNo = PlanRealDataInfManager.GetNextCraftProcessInf(strHeatID);
                if (strNextProcessNo == "")
                {
                   strNextProcessNo = PlanScheduleManager.GetNextCraftProcessInf(strHeatID);
                }
                if (strNextProcessNo == "")
                {
                    MessageBox.Show("该计划没有安排岗位请调度进行计划编排", "提示",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);
                }
                else
                {
                    // The next process code gives both the target "_FRONT" position and the device
                    // name shown in the prompt.
                    strPosition = GetCraftDevicePosition(ref strNextProcessNo, ref strDeviceName);
                    strDialogMsg = string.Format("请确定将在 {0}的{1} 移送到：{2}", strMesage, strHeatID.Substring(strHeatID.Length - 10, 10), strDeviceName);
                    if (DialogResult.Yes == MessageBox.Show(strDialogMsg, "提示", MessageBoxButtons.YesNo))
                    {
                        dataWrite.GoNextCmd(strHeatID, strCSection, strPosition);//save gantt io data
                    }
                }
            }
            
        }
        /// <summary>
        /// 设备右键菜单,测试用途
        /// </summary>
        private void Menutest(object sender, EventArgs e)
        {
            // Test handler. A menu item whose text contains "#" sets every status slot of the
            // fixed device "1#精炼" to "IDLE".
            MenuItem selectitem = sender as MenuItem;
            if (selectitem.Text.Contains("#"))
            {
                EquipmentLine curEqpt = _EqtsMgt.GetDevice(_EqtsMgt.GetDeviceByName("1#精炼"));
                EquipMentStatusManage.SetStatusPic(
                    curEqpt._EqtState,
                    "",
                    "IDLE",
                    "",
                    "IDLE",
                    "",
                    "IDLE");
                MessageBox.Show("testsuccess");
            }
            else MessageBox.Show("testff");
        }
        #endregion
        #endregion

        #region  设备添加/取消 临时补炉
        /// <summary>
        /// 点击设备右键菜单添加 临时补服时开始时间的操作
        /// </summary>
        private void StartTempCheckBof(object sender, EventArgs e)
        {
            // The time comes from the point of the last right-button press, not from the current
            // mouse position. It is stored in dtFixBofStart, and the device name in strFixDevice,
            // for EndTempCheckBof.
            dtFixBofStart = _EqtsMgt.GetPointTimePos(ptRightMouseDown);
            strFixDevice = m_HitDeviceName;
            // The "补炉结束" menu item is only made visible once a start has been picked, and it is
            // hidden again after a successful save.
            menuDrawArea.SetMenuVisible("补炉结束", true);
        }
        /// <summary>
        /// 点击设备右键菜单添加 临时补服时结束时间的操作
        /// </summary>
        private void EndTempCheckBof(object sender, EventArgs e)
        {
            // The end time is taken before the device checks, so a rejected attempt still
            // overwrites dtFixBofEnd.
            dtFixBofEnd = _EqtsMgt.GetPointTimePos(ptRightMouseDown);
            if (!m_HitDeviceName.Contains("转炉"))
            {
                MessageBox.Show("补炉只能在转炉上执行！", "提示",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);
                return;
            }
            // Start and end must be picked on the same device, which is compared by its name.
            if (strFixDevice.CompareTo(m_HitDeviceName) != 0)
            {
                MessageBox.Show("补炉开始与补炉结束所选的转炉不一致," 
                                +"补炉开始所选为:"+strFixDevice+" 而补炉结束所选为:"+m_HitDeviceName, "提示",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);
                return;
            }
            // State code: "03" when both times are in the future, "04" when the user confirms a
            // start in the past, and "09" when the user confirms an end in the past.
            // DeviceMaintBegin and DeviceMaintFinsh write these same "04" and "09" codes.
            string strDs = "03";
            // For example, with a past start and a future end the result is "04". When both are
            // past, the second prompt overrides it with "09". Answering No to either prompt
            // cancels the whole action.
            if (dtFixBofStart.CompareTo(DateTime.Now) < 0)
            {
                if (DialogResult.Yes == MessageBox.Show("补炉开始时间在当前时间之前,确定补炉已经开始了么?", "提示",
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question))
                {
                    strDs = "04";
                }
                else
                {
                    return;
                }
            }
            if (dtFixBofEnd.CompareTo(DateTime.Now) < 0)
            {
                if (DialogResult.Yes == MessageBox.Show("补炉结束时间在当前时间之前,确定补炉已经结束了么?", "提示",
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question))
                {
                    strDs = "09";
                }
                else
                {
                    return;
                }
            }
            // The order check comes after the past-time prompts, so a user can confirm them and
            // still be rejected here. Equal start and end times are rejected too.
            if (dtFixBofStart.CompareTo(dtFixBofEnd) >= 0)
            {
                MessageBox.Show("补炉开始时间大于补炉结束时间!", "提示",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);
                return;
            }
            if (DialogResult.Yes == MessageBox.Show("是否在这个时间段：" + dtFixBofStart.ToString("yyyy-MM-dd HH:mm:ss")
                                       + " 到 " + dtFixBofEnd.ToString("yyyy-MM-dd HH:mm:ss") + " 补炉?", "提示",
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question))
            {
                //具体添加临时补炉的操作
                lock (objDBScanLock)
                {
                    // ManageDataPerpar opens the data bracket here, but ManageDataEnd is only
                    // reached after the record has been added.
                    ManageDataPerpar();
                    PLAN_DEVICE_CHECK curPlan = new PLAN_DEVICE_CHECK();                 
                    // The stop ID is read for this device's "FIX" key first. AddBofID with 1 is
                    // then called for the same key before the record is stored.
                    curPlan.STOPPINGID = LguseKeyManager.GetBOFID("FIX", "NAME", m_HitDeviceName);
                    curPlan.DEVICENAME = m_HitDeviceName;
                    curPlan.EXEBEGINTIME = dtFixBofStart;
                    curPlan.EXECLOSETIME = dtFixBofEnd;
                    curPlan.PLANBEGINTIME = dtFixBofStart;
                    curPlan.PLANCLOSETIME = dtFixBofEnd;
                    curPlan.REMARK = "临时补炉";
                    curPlan.STOPPINGREASON = "临时补炉";
                    curPlan.STOPPINGTYPE = "2";
                    curPlan.STOPPSTATE = strDs;
                    LguseKeyManager.AddBofID("FIX", "NAME", m_HitDeviceName, 1);
                    // The schedule collection is changed under objLock, nested inside
                    // objDBScanLock.
                    lock(objLock)
                    {
                        PlanScheduleManager.Add(ref curPlan);
                    }
                    // 临时补炉保存时直接保存到数据库中
                    StringCollection strSql = LguseKeyManager.GetBofLastUseIDSQL();
                    // The SQL from GetBofLastUseIDSQL is appended to m_SQLCollectionList only when
                    // it is not null. The data bracket is closed under objLockData either way.
                    lock (objLockData)
                    {
                        if (strSql != null)
                        {
                            SaveSmeltID(ref m_SQLCollectionList, ref strSql);
                        }
                        ManageDataEnd();
                    }
                    menuDrawArea.SetMenuVisible("补炉结束", false);
                }
            }
        }
        private bool chkSelectFix(string strID)
        {
            // Linear search of the IDs the user has selected. The count is read once into i, and a
            // match needs CompareTo to return 0.
            for (int i = m_SelectFixList.Count, j = 0; j < i; j++)
            {
                if (strID.CompareTo((string)m_SelectFixList[j]) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        private void DeviceMaintBegin(object sender, EventArgs e)
        {
            // Four guards in turn: the selection list is not empty, there is a selected node, its
            // ID is not empty, and that ID is in the selection list. Any failure only shows a
            // message.
            if (m_SelectFixList.Count == 0)
            {
                MessageBox.Show("未选择维修任务，不能执行！");
                return;
            }
            if (SelectedNode == null)
            {
                MessageBox.Show("未选择维修任务，不能执行！");
                return;
            }
            string idFix = SelectedNode.strID;
            if (idFix.Length == 0)
            {
                MessageBox.Show("未选择维修任务，不能执行！");
                return;
            }
            if (!chkSelectFix(idFix))
            {
                MessageBox.Show("未选择维修任务，不能执行！");
                return;
            }

            // Reads and writes of FixList happen inside the scan lock and the
            // ManageDataPerpar/ManageDataEnd bracket.
            lock (objDBScanLock)
            {
                ManageDataPerpar();
                PlanOfFix fix = PlanScheduleManager.FixList[idFix];
                if (fix != null)
                {
                    // A task that belongs to another device is rejected. The bracket is closed
                    // before returning, so ManageDataPerpar is never left open.
                    if (fix.fixPlan.DEVICENAME.CompareTo(m_HitDeviceName) != 0)
                    {
                        ManageDataEnd();
                        MessageBox.Show("未选择维修任务，不能执行！");
                        return;
                    }
                }
                if (DialogResult.Yes == MessageBox.Show("真的开始执行设备:" + m_HitDeviceName + "的维修任务:" + idFix + "么?", "提示",
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question))
                {
                    // With no task found for the ID the question is still asked, but a Yes changes
                    // nothing. A Yes on a found task stamps the actual start with the current time
                    // and sets state "04".
                    if (fix != null)
                    {
                        fix.fixPlan.EXEBEGINTIME = DateTime.Now;
                        fix.fixPlan.STOPPSTATE = "04";
                    }
                }
                // ManageDataEnd closes the data bracket whatever the answer.
                ManageDataEnd();
            }
        }
        private void DeviceMaintFinsh(object sender, EventArgs e)
        {
            // These are the same four guards as DeviceMaintBegin; the last one shows the "执行"
            // message, not "完成".
            if (m_SelectFixList.Count == 0)
            {
                MessageBox.Show("未选择维修任务，不能完成！");
                return;
            }
            if (SelectedNode == null)
            {
                MessageBox.Show("未选择维修任务，不能完成！");
                return;
            }
            string idFix = SelectedNode.strID;
            if (idFix.Length == 0)
            {
                MessageBox.Show("未选择维修任务，不能完成！");
                return;
            }
            if (!chkSelectFix(idFix))
            {
                MessageBox.Show("未选择维修任务，不能执行！");
                return;
            }
            lock (objDBScanLock)
            {
                ManageDataPerpar();
                // The task must belong to the clicked device. Otherwise the bracket is closed and
                // the handler stops.
                PlanOfFix fix = PlanScheduleManager.FixList[idFix];

                if (fix != null)
                {
                    if (fix.fixPlan.DEVICENAME.CompareTo(m_HitDeviceName) != 0)
                    {
                        ManageDataEnd();
                        MessageBox.Show("未选择维修任务，不能执行！");
                        return;
                    }
                }
                if (DialogResult.Yes == MessageBox.Show("真的使设备:" + m_HitDeviceName + "的维修任务:" + idFix + "完成么?", "提示",
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question))
                {
                    // A Yes stamps the actual close time with the current time and sets state
                    // "09". The planned times are left unchanged.
                    if (fix != null)
                    {        
                        fix.fixPlan.EXECLOSETIME = DateTime.Now;
                        fix.fixPlan.STOPPSTATE = "09";
                    }
                }
                ManageDataEnd();
            }
        }
        /// <summary>
        /// This follows the same guard, lock and device check as the start and finish handlers, but
        /// removes the task instead of changing its state.
        /// </summary>
        private void DeviceMaintTaskDel(object sender, EventArgs e)
        {
            if (m_SelectFixList.Count == 0)
            {
                MessageBox.Show("未选择维修任务，不能执行删除！");
                return;
            }
            if (SelectedNode == null)
            {
                MessageBox.Show("未选择维修任务，不能执行删除！");
                return;
            }
            string idFix = SelectedNode.strID;
            if (idFix.Length == 0)
            {
                MessageBox.Show("未选择维修任务，不能执行删除！");
                return;
            }
            if (!chkSelectFix(idFix))
            {
                MessageBox.Show("未选择维修任务，不能执行！");
                return;
            }
            lock (objDBScanLock)
            {
                ManageDataPerpar();
                PlanOfFix fix = PlanScheduleManager.FixList[idFix];
                if (fix != null)
                {
                    if (fix.fixPlan.DEVICENAME.CompareTo(m_HitDeviceName) != 0)
                    {
                        ManageDataEnd();
                        MessageBox.Show("未选择维修任务，不能执行！");
                        return;
                    }
                }
                if (DialogResult.Yes == MessageBox.Show("真的删除设备:" + m_HitDeviceName + "维修任务:" + idFix + "么?", "提示",
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question))
                {
                    // Removal is done by ID through the schedule manager, inside the open bracket,
                    // and ManageDataEnd follows for either answer.
                    PlanScheduleManager.RemovePlanOfFix(idFix);
                }
                ManageDataEnd();
            }
        }
        #endregion

        #region 初始化鼠标的事件帮助器

        /// <summary>
        /// The empty handlers below are subscribed in InitMouseHelp, so these mouse events are
        /// received and ignored.
        /// </summary>
        private void OnMiddleClick(object sender, EventArgs e)
        {
        }
        private void OnMiddleMouseDown(object sender, MouseEventArgs e)
        {
        }
        private void OnMiddleMouseUp(object sender, MouseEventArgs e)
        {
        }
        private void OnLeftClick(object sender, EventArgs e)
        {
        }
        private void OnMiddleDoubleClick(object sender, EventArgs e)
        {
        }
        private void OnRightDoubleClick(object sender, EventArgs e)
        {
        }
        private void OnRightMouseUp(object sender, MouseEventArgs e)
        {
        }
        private void OnRightClick(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// All mouse input of the form goes through one MouseHelper. Each button and wheel event is
        /// routed to a handler, some of which are empty.
        /// </summary>
        private void InitMouseHelp()
        {
            mouseHelper = new MouseHelper(this);
            mouseHelper.LeftClick += new EventHandler(OnLeftClick);
            mouseHelper.LeftDoubleClick += new EventHandler(OnLeftDoubleClick);
            mouseHelper.MiddleDoubleClick += new EventHandler(OnMiddleDoubleClick);
            mouseHelper.RightDoubleClick += new EventHandler(OnRightDoubleClick);
            mouseHelper.LeftMouseDown += new MouseEventHandler(OnLeftMouseDown);
            mouseHelper.LeftMouseUp += new MouseEventHandler(OnLeftMouseUp);
            mouseHelper.MiddleClick += new EventHandler(OnMiddleClick);
            mouseHelper.MiddleMouseDown += new MouseEventHandler(OnMiddleMouseDown);
            mouseHelper.MiddleMouseUp += new MouseEventHandler(OnMiddleMouseUp);
            mouseHelper.RightClick += new EventHandler(OnRightClick);
            mouseHelper.RightMouseDown += new MouseEventHandler(OnRightMouseDown);
            mouseHelper.RightMouseUp += new MouseEventHandler(OnRightMouseUp);
            mouseHelper.WheelBackward += new MouseEventHandler(OnWheelBackward);
            mouseHelper.WheelForward += new MouseEventHandler(OnWheelForward);
            mouseHelper.MouseMove += new MouseEventHandler(OnMouseMove);
        }
        private void OnLeftDoubleClick(object sender, EventArgs e)
        {

            // Only a double-click inside the device column rectangle does anything. ptFocus is the
            // point that is tested.
            if (_RectCalcMgt.m_rectDevice.Contains(ptFocus.X, ptFocus.Y))
            {
                string strLName = "";
                string strEqpType = "";
                int nNumber = -1;
                // Hit-tests the point to fill in the device name, type and number. Only the name
                // is used, and it also updates m_HitDeviceName for later menu actions.
                _EqtsMgt.GetDeviceInfo(ptFocus.X, ptFocus.Y, ref strLName, ref strEqpType, ref nNumber);
                m_HitDeviceName = strLName;
                // The name is turned into a device code with -1 as the second argument. That code
                // chooses what the new map form shows.
                string deviceCode = GetDeviceCode (this.m_HitDeviceName , -1);
                Core.LgMes.Client.lgGlobalMap.LgGlobalMapInterface globalMap = new Core.LgMes.Client.lgGlobalMap.LgGlobalMapInterface();
                globalMap.ob = this.ob;
                // The map gets this form's ob, starts its read thread, and is only then shown.
                globalMap.StartReadDataThread();
                globalMap.ShowForm(deviceCode);
            }

        }
        private void ChangePath(object sender, EventArgs e)
        {
            lock (objDBScanLock)
            {
                ManageDataPerpar();
                // The smelting ID comes from the current stove selection. The bill and heat IDs
                // are passed as empty strings.
                ChangeWorkPath("", PlanScheduleManager.GetSelectSmeltingID(ref m_SelectStoveList), "");
                ManageDataEnd();
            }
        }
        private void ChangeWorkPath(string strMakeBillID, string strSmeltingID, string strHeatId)
        {
            StovePathUpdate pathDialog = new StovePathUpdate();
            // blExistShowOtherForm is true for as long as the modal dialog is open, and it is
            // cleared after Dispose.
            this.blExistShowOtherForm = true;
            pathDialog.OrignMakeBill = strMakeBillID;
            pathDialog.OrignStoveID = strSmeltingID;
            pathDialog.OrignHeatID = strHeatId;
            pathDialog.ShowDataSource = this.PlanScheduleManager;
            // The dialog gets the form's collection of already re-planned smelting IDs and its
            // pending SQL list itself, not copies created here.
            pathDialog.strColDeleteSmelt = this.DeleteSmeltingIDColl;  //防止被流程更改之后的白做。
            pathDialog.SQLList = this.m_SQLCollectionList;
            // bMouseDown is cleared before the modal dialog opens, so no mouse press is still
            // recorded when the form gets focus back.
            this.bMouseDown = false;
            if (DialogResult.OK == pathDialog.ShowDialog())//回车
            {   // 获取到此次修改之前该计划是否走过精炼RH，作为是否设置计划RH、单去RH、搭去RH的依据
                // The before and after flags for LF, RH and CAS, and whether RH follows LF, are
                // read from the dialog and passed with the new path to UpdateActivePath.
                bool bOriginPassLFs = pathDialog.bOriginPassLFs;
               
                bool bPassLFS = pathDialog.bPassLFS;
                bool bOriginPassRH = pathDialog.bOriginPassRH;
                bool bPassRH = pathDialog.bPassRH;
                bool bRHAfterLF = pathDialog.bRHAfterLF;
                bool bOriginPassCAS = pathDialog.bOriginPassCAS;
                bool bPassCAS = pathDialog.bPassCAS;

                UpdateActivePath(strSmeltingID, strMakeBillID, pathDialog.ActivePath,
                        bOriginPassLFs, bPassLFS, bOriginPassRH, bPassRH, bRHAfterLF,bOriginPassCAS, bPassCAS);

                // 记录已经做好修改计划的炉次号
                DeleteSmeltingIDColl.Add(strSmeltingID);
                // After a confirmed change, the smelting ID is recorded in DeleteSmeltingIDColl
                // and m_blAfterOperHarmonize is set.
                m_blAfterOperHarmonize = true;               
            }
            else
            {
                // When the dialog is not closed with OK, its caster-to-caster flag, heat ID and
                // next position are copied into the form instead.
                this.blCCMTOCCM = pathDialog.blCCMToCCM;
                this.strCCMHeatID = pathDialog.strCCMHeatID;
                this.strCCMNextPos = pathDialog.strCCMNextPos;
            }
            pathDialog.Dispose();
            this.blExistShowOtherForm = false;
        }
        /// <summary>
        /// 除了保存数据库中的活动路径，还需要修改已经计划好的炉次号
        /// </summary>
        ///  <returns></returns>
        private void UpdateHeatID(string strOldHeatID, string strNewHeatID)
        {
            // Re-keys one plan detail: the old entry is copied, the copy's DETAILPLANROWID is set
            // to the new ID, and the old key is removed before the copy is added under the new
            // key.
            PlanOfStoveFactDetail oldDetail = this.PlanScheduleManager.StoveDetailList[strOldHeatID];

            PlanOfStoveFactDetail detailTemporary = new PlanOfStoveFactDetail();
            detailTemporary.Copy(ref oldDetail);
            detailTemporary.heatRecord.DETAILPLANROWID = strNewHeatID;

            this.PlanScheduleManager.StoveDetailList.Remove(strOldHeatID);
            this.PlanScheduleManager.StoveDetailList.Add(strNewHeatID, detailTemporary); 
        }
        #endregion
    }
}

/*
 * Runs the plan Gantt form's schedule-editing mode and the dispatch commands that move heats
 * between plant positions. Schedule edits work on PlanScheduleManager, a copy of
 * PlanRealDataInfManager. ManageDataPerpar or changeProgrameStatus refreshes that copy from the
 * real data. ManageDataEnd, SaveResultToDB and changeProgrameStatus pass both managers to
 * FormSqlInf, which fills m_SQLCollectionList. m_bScheduleState decides which of these paths runs,
 * and the harmonize flags and menu items change along with it. The dispatch handlers read the
 * clicked object from commandTransObj, build a target from its five-character device code plus a
 * slot suffix such as _IDLE, _FRONT, _DEVICE, _BACK or _OVER, ask for confirmation, then call
 * dataWrite.GoNextCmd with the heat ID, source and target.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Core.Mes.Gantt;
using Core.Mes.Gantt.Common;
using Core.LgMes.Client.lgGlobalMap;
using Core.Mes.Gantt.DataProcess;
using Core.Mes.Schedule.Comm;

namespace Core.Mes.Client.Plan
{
    public partial class frmCoreGantt : frmBase
    {
        /// <summary>
        /// Returns true as soon as one stove detail whose heatRecord.HEATNO is in SmeltIDCol has a
        /// STATUS that string.Compare ranks after "03". An empty collection returns false without
        /// scanning. Null detail entries are skipped.
        /// </summary>
        private bool GetIIfExcutBySmelt(StringCollection SmeltIDCol)
        {
            bool bExecuted = false;
            if (SmeltIDCol.Count == 0)
                return bExecuted;
            // The count is read once, so the loop assumes StoveDetailList keeps its length while
            // it runs.
            int nDetailCount = this.PlanRealDataInfManager.StoveDetailList.Count;
            PlanOfStoveFactDetail heatOfDetail;
            for (int i = 0; i < nDetailCount; i++)
            {
                heatOfDetail = this.PlanRealDataInfManager.StoveDetailList[i];
                if (heatOfDetail == null)
                    continue;

                if (SmeltIDCol.Contains(heatOfDetail.heatRecord.HEATNO))
                {
                    // string.Compare is positive only when STATUS sorts after "03". For example,
                    // "04" counts as executed, while "03" and "02" do not. A null STATUS sorts
                    // before any string, so it never counts.
                    if (string.Compare(heatOfDetail.heatRecord.STATUS, "03") > 0)
                    {
                        bExecuted = true;
                        break;
                    }
                }
            }
            return bExecuted;
        }

        /// <summary>
        /// Outside schedule mode this replaces the working copy with the current real data before
        /// an edit. Inside schedule mode it does nothing, so edits already made in
        /// PlanScheduleManager are kept.
        /// </summary>
        private void ManageDataPerpar()
        {
            if (m_bScheduleState == false)
            {
                // ClearAll and Copy run inside objLock, so other code taking the same lock never
                // sees the working copy between the clear and the refill.
                lock (objLock)
                {
                    PlanScheduleManager.ClearAll();
                    PlanScheduleManager.Copy(ref PlanRealDataInfManager);
                }
                // Both flags stay off until ManageDataEnd has built the SQL and sets them back on.
                m_bEnableHarmonize = false;
                m_bNeedSaveDataToDB = false;
            }
        }

        /// <summary>
        /// Counterpart of ManageDataPerpar, with effect only outside schedule mode. It turns the
        /// edits into SQL, then makes the edited working copy the new real data.
        /// </summary>
        private void ManageDataEnd()
        {
            if (!m_bScheduleState)
            {
                // This assigns the form's own collections, not copies. The Clear calls below
                // therefore also empty DeleteSmeltingIDColl and DeleteCastIDCol.
                PlanRealDataInfManager.m_DeleteColl = DeleteSmeltingIDColl;
                PlanRealDataInfManager.m_DeleteColCast = DeleteCastIDCol;
                // FormSqlInf must run while the real and working managers still differ. After the
                // ClearAll and Copy below, both would hold the same plan.
                PlanRealDataInfManager.FormSqlInf(ref m_SQLCollectionList, ref PlanRealDataInfManager, ref PlanScheduleManager);
                // As after harmonizing, each deletion is turned into SQL once.
                PlanRealDataInfManager.m_DeleteColl.Clear();
                PlanRealDataInfManager.m_DeleteColCast.Clear();
                // Raised only after m_SQLCollectionList has been filled by FormSqlInf.
                m_bNeedSaveDataToDB = true;
                PlanRealDataInfManager.ClearAll();
                PlanRealDataInfManager.Copy(ref PlanScheduleManager);
                m_bEnableHarmonize = true;
            }

        }

        /// <summary>
        /// Menu handler, active only in schedule mode. Answering Yes to the first prompt builds SQL
        /// from both managers and then offers to leave schedule mode. Answering No offers to
        /// discard the changes and leave. Either way of leaving restores browse state: start
        /// enabled, end and save disabled, harmonize on.
        /// </summary>
        private void SaveResultToDB(object sender, System.EventArgs e)
        {
            if (m_bScheduleState)
            {
                MenuItem startMenu = menuDrawArea.GetMenu("开始排程");
                MenuItem endMenu = menuDrawArea.GetMenu("结束排程");
                MenuItem saveMenu = menuDrawArea.GetMenu("保存排程结果");
                if (DialogResult.Yes == MessageBox.Show("是否需要将计划调整或预排结果\r\n保存到数据库?", "预排结果确认",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    // m_bNeedSaveDataToDB is held false while FormSqlInf fills the SQL list and
                    // raised again once it returns.
                    m_bNeedSaveDataToDB = false;
                    PlanRealDataInfManager.FormSqlInf(ref m_SQLCollectionList, ref PlanRealDataInfManager, ref PlanScheduleManager);
                    m_bNeedSaveDataToDB = true;
                    // Button2 is the default here, so pressing Enter keeps the user in schedule
                    // mode for more changes.
                    if (DialogResult.No == MessageBox.Show("您对计划的变更或添加结果\r\n已经保存到数据库中。\r\n\r\n是否需要再对计划进行调整？",
                        "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        this.m_bScheduleState = false;
                        this.m_bHarmonize = true;
                        startMenu.Enabled = true;
                        endMenu.Enabled = false;
                        saveMenu.Enabled = false;
                        m_bEnableHarmonize = true;
                        MessageBox.Show("已经切换到正常的浏览状态", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Discarding only resets the mode flags and menus. PlanScheduleManager keeps
                    // its edits until the next copy from the real data.
                    if (DialogResult.Yes == MessageBox.Show("放弃对计划调整所做的改动？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        this.m_bScheduleState = false;
                        this.m_bHarmonize = true;
                        startMenu.Enabled = true;
                        endMenu.Enabled = false;
                        saveMenu.Enabled = false;
                        m_bEnableHarmonize = true;
                    }
                }

            }
            else
            {
                // Outside schedule mode there is nothing to save, and only a notice is shown.
                MessageBox.Show("系统正处预览状态，无法进行保存", "提示");
            }
        }


        /// <summary>
        /// Context-menu entry point. It uses the device under the last hit test and the point of
        /// the last right click.
        /// </summary>
        private void ScheduleByStov(object sender, System.EventArgs e)
        {
            string strDeviceName = m_HitDeviceName;
            ScheduleByStovFunc(ref strDeviceName, ptRightMouseDown);
        }

        /// <summary>
        /// Opens the plan-add dialog under objDBScanLock. ManageDataPerpar runs before the dialog,
        /// and ManageDataEnd plus the SQL from GetBofLastUseIDSQL run after it closes. The dialog
        /// result is not checked, so this closing sequence runs however the dialog was closed.
        /// </summary>
        private void ScheduleByStovFunc(ref string strDeviceName, Point pt)
        {
            lock (objDBScanLock)
            {
                PlanAddForm PlanAddDialog = new PlanAddForm();
                // For converter devices, the first character of the name selects the converter;
                // for example, "2#转炉" gives nBOFSelect = 2. A non-digit first character makes
                // int.Parse throw, the exception is swallowed, and nBOFSelect keeps the dialog's
                // own value.
                if (strDeviceName.Contains("转炉"))
                {
                    try
                    {
                        int nBoFSelect = int.Parse(strDeviceName.Substring(0, 1));
                        PlanAddDialog.nBOFSelect = nBoFSelect;
                    }
                    catch { ;}
                }
                // Set for as long as the modal dialog is open and cleared once the data has been
                // written back.
                blExistShowOtherForm = true;
                ManageDataPerpar();
                // The dialog receives the working copy, not the real data, so its changes reach
                // the database only through ManageDataEnd's FormSqlInf.
                PlanAddDialog.planManage = this.PlanScheduleManager;
                PlanAddDialog.lgUseKeyManager = this.LguseKeyManager;
                // The click point is turned into a chart time, and only its hour and minute are
                // passed on. For example, a click at 14:35 on any day presets 14 and 35.
                DateTime dtTime = _EqtsMgt.GetPointTimePos(pt);
                PlanAddDialog.nHour = dtTime.Hour;
                PlanAddDialog.nMin = dtTime.Minute;

                PlanAddDialog.ShowDialog();


                // A null result means no extra SQL is added. Otherwise the statements are merged
                // into m_SQLCollectionList before ManageDataEnd appends its own.
                StringCollection m_BofLastIDSQL = LguseKeyManager.GetBofLastUseIDSQL();
                if (m_BofLastIDSQL != null)
                {
                    SaveSmeltID(ref m_SQLCollectionList, ref m_BofLastIDSQL);
                }


                ManageDataEnd();
                blExistShowOtherForm = false;
            }
        }

        /// <summary>
        /// Toggles schedule mode and requires m_bHaveProgramer. When leaving, it stops the
        /// auto-save timer and either keeps the edits or discards them. When entering, it starts
        /// the timer and copies the real data into the working copy. Without m_bHaveHarmonizePower,
        /// only m_bScheduleState flips, and the menus and harmonize flags stay as they were.
        /// </summary>
        private void changeProgrameStatus(object sender, System.EventArgs e)
        {
            if (!m_bHaveProgramer)
            {
                MessageBox.Show("您无权进行排程操作，请返回。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // m_bScheduleState is not changed inside this block. So exactly one of this block and
            // the one at 208 runs on each call.
            if (m_bScheduleState == true)
            {
                myTimer.Stop();
                autoSaveTime = 0;

                // Keeping the edits repeats ManageDataEnd's steps inline. Here the form's deletion
                // collections are cleared directly after FormSqlInf, and any pending
                // caster-to-caster move is sent in between.
                if (DialogResult.Yes == MessageBox.Show("系统正处在排程状态，可能有排好的程\r\n您没有确认，是否需要保留预排结果?", "预排结果确认",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    m_bNeedSaveDataToDB = false;
                    PlanRealDataInfManager.m_DeleteColl = DeleteSmeltingIDColl;
                    PlanRealDataInfManager.m_DeleteColCast = DeleteCastIDCol;
                    PlanRealDataInfManager.FormSqlInf(ref m_SQLCollectionList, ref PlanRealDataInfManager, ref PlanScheduleManager);
                    DeleteCastIDCol.Clear();
                    DeleteSmeltingIDColl.Clear();
                    m_bNeedSaveDataToDB = true;
                    string strCasterPos = null;
                    if (blCCMTOCCM)
                    {
                        // The caster code comes from the third character of strCCMHeatID. For
                        // example, an ID whose third character is 2 gives "CCM02", and
                        // GetObjectPos then searches that caster's five slots for the heat.
                        strCasterPos = GetObjectPos(strCCMHeatID, "CCM0" + strCCMHeatID.Substring(2, 1));
                        // GetObjectPos returns "" when the heat is in none of the slots. In that
                        // case the move is sent from the caster's _FRONT slot.
                        if (strCasterPos.Trim() == "")
                            strCasterPos = "CCM0" + strCCMHeatID.Substring(2, 1) + "_FRONT";
                        dataWrite.GoNextCmd(strCCMHeatID, strCasterPos, strCCMNextPos);
                        blCCMTOCCM = false;
                    }
                    // The real data is replaced only after the SQL is built, for the same reason
                    // as in ManageDataEnd.
                    PlanRealDataInfManager.ClearAll();
                    PlanRealDataInfManager.Copy(ref PlanScheduleManager);
                }
                else
                {
                    // Declining drops the pending caster move and the deletions, so they produce
                    // no SQL. The null checks guard both collections before Clear.
                    blCCMTOCCM = false;
                    if (DeleteSmeltingIDColl != null)
                        DeleteSmeltingIDColl.Clear();
                    if (DeleteCastIDCol != null)
                        DeleteCastIDCol.Clear();
                }
                // Removes the listHelp message keyed by this text, whichever answer was given.
                listHelp.RemoveMessage("提示保存");
            }

            // Reached with m_bScheduleState still false only when entering schedule mode.
            // autoSaveTime restarts from 0, and the working copy starts as a fresh copy of the
            // real data.
            if (m_bScheduleState == false)
            {
                autoSaveTime = 0;
                myTimer.Start();
                PlanScheduleManager.ClearAll();
                PlanScheduleManager.Copy(ref PlanRealDataInfManager);
            }
            MenuItem startMenu = menuDrawArea.GetMenu("开始排程");
            MenuItem endMenu = menuDrawArea.GetMenu("结束排程");

            // With both rights, the mode, harmonize, fresh-data flags and both menu items switch
            // together. Entering disables harmonizing and enables data refresh, and leaving
            // reverses both.
            if (m_bHaveHarmonizePower == true && m_bHaveProgramer == true)
            {
                if (m_bScheduleState == true)
                {
                    this.m_bScheduleState = false;
                    this.m_bHarmonize = true;
                    this.m_bEanbleFreshData = false;
                    m_bEnableHarmonize = true;
                    startMenu.Enabled = true;
                    endMenu.Enabled = false;
                }
                else
                {
                    this.m_bScheduleState = true;
                    this.m_bHarmonize = false;
                    m_bEanbleFreshData = true;
                    m_bEnableHarmonize = false;
                    startMenu.Enabled = false;
                    endMenu.Enabled = true;
                }
            }
            else
            {
                if (m_bScheduleState == true)
                {
                    this.m_bScheduleState = false;
                }
                else
                {
                    this.m_bScheduleState = true;
                }
            }

        }

        #region 调度操作处理
        /// <summary>
        /// An empty source makes ScheduleGODevice use OBJECTPOS as the slot to read. The target is
        /// the same device's _OVER slot; for example, "LFS02_DEVICE" gives "LFS02_OVER". OBJECTPOS
        /// must be at least five characters long.
        /// </summary>
        private void ScheduleReturn(object sender, System.EventArgs e)
        {
            string strCmd = "回炉处理钢处理";
            string strPathSrc = commandTransObj.OBJECTPOS.Substring(0, 5);

            ScheduleGODevice("", strCmd, strPathSrc + "_OVER");
        }



        /// <summary>
        /// Moves the heat from the clicked slot into the device; for example, "CAS01_FRONT" goes to
        /// "CAS01_DEVICE".
        /// </summary>
        private void ScheduleEnter(object sender, System.EventArgs e)
        {
            string strCmd = "进站";
            string strPathSrc = commandTransObj.OBJECTPOS;
            string strTargetPath = strPathSrc.Substring(0, 5) + "_DEVICE";
            ScheduleGODevice(strPathSrc, strCmd, strTargetPath);
        }

        /// <summary>
        /// The source is forced to the device's _IDLE slot whichever slot was clicked, so the heat
        /// is read from and moved out of that slot. For example, clicking "CAS02_FRONT" sends
        /// "CAS02_IDLE" to "CAS02_DEVICE".
        /// </summary>
        private void ScheduleCasIdleEnter(object sender, System.EventArgs e)
        {
            string strCmd = "从缓冲位进站";
            string strPathSrc = commandTransObj.OBJECTPOS.Substring(0, 5);
            strPathSrc += "_IDLE";
            string strTargetPath = strPathSrc.Substring(0, 5) + "_DEVICE";
            ScheduleGODevice(strPathSrc, strCmd, strTargetPath);
        }


        /// <summary>
        /// The source is forced to the _FRONT slot and the target is the same device's _DEVICE
        /// slot.
        /// </summary>
        private void ScheduleGoSmelt(object sender, System.EventArgs e)
        {
            string strCmd = "去浇注位";
            string strPathDest = "";
            string strPathSrc = commandTransObj.OBJECTPOS.Substring(0, 5);
            strPathSrc += "_FRONT";
            strPathDest = strPathSrc.Substring(0, 5) + "_DEVICE";
            ScheduleGODevice(strPathSrc, strCmd, strPathDest);
        }

        /// <summary>
        /// Moves a heat from a device's _IDLE slot to its _FRONT slot; for example, "CCM03_IDLE"
        /// goes to "CCM03_FRONT".
        /// </summary>
        private void ScheduleCCMIdleGoFront(object sender, System.EventArgs e)
        {
            string strCmd = "上台";
            string strPathDest = "";
            string strPathSrc = commandTransObj.OBJECTPOS.Substring(0, 5);
            strPathSrc += "_IDLE";
            strPathDest = strPathSrc.Substring(0, 5) + "_FRONT";
            ScheduleGODevice(strPathSrc, strCmd, strPathDest);
        }

        /// <summary>
        /// Unlike the ScheduleGODevice path, this uses commandTransObj.OBJECTID directly instead of
        /// reading the track node. The prompt shows the ID's last eight characters, so a non-empty
        /// ID must have at least eight. The heat then moves to the device's _OVER slot.
        /// </summary>
        private void ScheduleSmeltEnd(object sender, System.EventArgs e)
        {
            string strCmd = "浇注结束";

            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string strTmpInformation = string.Format(@"请确定是否在 {0}的{1} 执行调度命令：{2}", m_HitDeviceName, commandTransObj.OBJECTID.Substring(commandTransObj.OBJECTID.Length - 8, 8), strCmd);
                if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
                {
                    dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, commandTransObj.OBJECTPOS.Substring(0, 5) + "_OVER");
                }
            }
        }

        /// <summary>
        /// Sends the heat from its current slot straight to "LFS01_FRONT", after the same empty-ID
        /// check and eight-character prompt as ScheduleSmeltEnd.
        /// </summary>
        private void ScheduleIdleCasExGoLFS1(object sender, System.EventArgs e)
        {
            string strCmd = "异常去1#精炼";

            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string strTmpInformation = string.Format(@"请确定是否在 {0}的{1} 执行调度命令：{2}", m_HitDeviceName, commandTransObj.OBJECTID.Substring(commandTransObj.OBJECTID.Length - 8, 8), strCmd);
                if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
                {
                    dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, "LFS01_FRONT");
                }
            }
        }


        /// <summary>
        /// Same steps as ScheduleIdleCasExGoLFS1, with "LFS02_FRONT" as the fixed target.
        /// </summary>
        private void ScheduleIdleCasExGoLFS2(object sender, System.EventArgs e)
        {
            string strCmd = "异常去2#精炼";
            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string strTmpInformation = string.Format(@"请确定是否在 {0}的{1} 执行调度命令：{2}", m_HitDeviceName, commandTransObj.OBJECTID.Substring(commandTransObj.OBJECTID.Length - 8, 8), strCmd);
                if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
                {
                    dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, "LFS02_FRONT");
                }
            }

        }

        /// <summary>
        /// Same steps as ScheduleIdleCasExGoLFS1, with "LFS03_FRONT" as the fixed target.
        /// </summary>
        private void ScheduleIdleCasExGoLFS3(object sender, System.EventArgs e)
        {
            string strCmd = "异常去3#精炼";
            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string strTmpInformation = string.Format(@"请确定是否在 {0}的{1} 执行调度命令：{2}", m_HitDeviceName, commandTransObj.OBJECTID.Substring(commandTransObj.OBJECTID.Length - 8, 8), strCmd);
                if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
                {
                    dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, "LFS03_FRONT");
                }
            }

        }

        /// <summary>
        /// Sends the same GoNextCmd arguments as ScheduleIdleCasExGoLFS1. Only the command text in
        /// the prompt differs.
        /// </summary>
        private void ScheduleExGoLFS1(object sender, System.EventArgs e)
        {
            string strCmd = "异常回1#精炼升温";
            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string strTmpInformation = string.Format(@"请确定是否在 {0}的{1} 执行调度命令：{2}", m_HitDeviceName, commandTransObj.OBJECTID.Substring(commandTransObj.OBJECTID.Length - 8, 8), strCmd);
                if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
                {
                    dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, "LFS01_FRONT");
                }
            }



        }

        /// <summary>
        /// Same call as ScheduleIdleCasExGoLFS2, with a different command text in the prompt.
        /// </summary>
        private void ScheduleExGoLFS2(object sender, System.EventArgs e)
        {
            string strCmd = "异常回2#精炼升温";
            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string strTmpInformation = string.Format(@"请确定是否在 {0}的{1} 执行调度命令：{2}", m_HitDeviceName, commandTransObj.OBJECTID.Substring(commandTransObj.OBJECTID.Length - 8, 8), strCmd);
                if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
                {
                    dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, "LFS02_FRONT");
                }
            }
        }

        /// <summary>
        /// Same call as ScheduleIdleCasExGoLFS3, with a different command text in the prompt.
        /// </summary>
        private void ScheduleExGoLFS3(object sender, System.EventArgs e)
        {
            string strCmd = "异常回3#精炼升温";
            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string strTmpInformation = string.Format(@"请确定是否在 {0}的{1} 执行调度命令：{2}", m_HitDeviceName, commandTransObj.OBJECTID.Substring(commandTransObj.OBJECTID.Length - 8, 8), strCmd);
                if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
                {
                    dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, "LFS03_FRONT");
                }
            }

        }

        /// <summary>
        /// Looks for ObjectID in a device's slots in a fixed order: _IDLE, _FRONT, _DEVICE, _BACK,
        /// _OVER. It returns the first matching slot name, or "" when realHelp or its section table
        /// is missing or no slot matches. For example, a heat sitting in "CCM02_DEVICE" is found on
        /// the third lookup. If the same ID is in two slots, the earlier one in the order wins.
        /// </summary>
        private string GetObjectPos(string ObjectID, string deviceCode)
        {
            if (null == realHelp)
                return "";
            if (null == realHelp.ArrEntrleSection)
                return "";
            EntileSectionNode realData = realHelp.ArrEntrleSection[deviceCode + "_IDLE"];
            if (realData != null)
            {
                if (realData.TrackNode.OBJECTID == ObjectID)
                {
                    return deviceCode + "_IDLE";
                }
            }
            realData = realHelp.ArrEntrleSection[deviceCode + "_FRONT"];
            if (realData != null)
            {
                if (realData.TrackNode.OBJECTID == ObjectID)
                {
                    return deviceCode + "_FRONT";
                }
            }
            realData = realHelp.ArrEntrleSection[deviceCode + "_DEVICE"];
            if (realData != null)
            {
                if (realData.TrackNode.OBJECTID == ObjectID)
                {
                    return deviceCode + "_DEVICE";
                }
            }
            realData = realHelp.ArrEntrleSection[deviceCode + "_BACK"];
            if (realData != null)
            {
                if (realData.TrackNode.OBJECTID == ObjectID)
                {
                    return deviceCode + "_BACK";
                }
            }
            realData = realHelp.ArrEntrleSection[deviceCode + "_OVER"];
            if (realData != null)
            {
                if (realData.TrackNode.OBJECTID == ObjectID)
                {
                    return deviceCode + "_OVER";
                }
            }

            return "";

        }

        /// <summary>
        /// Reads the heat ID from the track node at the clicked position, not from
        /// commandTransObj.OBJECTID. A missing node or an empty ID shows a notice and sends
        /// nothing. The prompt shows the last ten characters, so the ID needs at least ten. Button2
        /// makes No the default.
        /// </summary>
        private void ScheduleGoHeatLFS(object sender, System.EventArgs e)
        {
            string strCmd = "加热";
            string strHeatID = "";
            string strPathSrc = commandTransObj.OBJECTPOS;
            EntileSectionNode realData = realHelp.ArrEntrleSection[strPathSrc];
            if (realData != null)
            {
                if (realData.TrackNode.OBJECTID != string.Empty && realData.TrackNode.OBJECTID != "")
                {
                    strHeatID = realData.TrackNode.OBJECTID;
                }
                else
                {
                    MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string strTmpInformation = string.Format(@"请确定将在 {0}的{1} ：{2}", m_HitDeviceName, strHeatID.Substring(strHeatID.Length - 10, 10), strCmd);
            if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                // Heating moves the heat from its current slot into the same device's _DEVICE
                // slot.
                dataWrite.GoNextCmd(strHeatID, strPathSrc, strPathSrc.Substring(0, 5) + "_DEVICE");
            }

        }

        /// <summary>
        /// Same lookup and checks as ScheduleGoHeatLFS. The target is not derived from the device
        /// code but taken from the node's FRONTPOS. strNextPath is assigned on every path that
        /// reaches the send, because the other branches return first.
        /// </summary>
        private void ScheduleStopHeatLFS(object sender, System.EventArgs e)
        {
            string strCmd = "停止加热";
            string strHeatID = "";
            string strPathSrc = commandTransObj.OBJECTPOS;
            EntileSectionNode realData = realHelp.ArrEntrleSection[strPathSrc];
            string strNextPath;
            if (realData != null)
            {
                if (realData.TrackNode.OBJECTID != string.Empty && realData.TrackNode.OBJECTID != "")
                {
                    strHeatID = realData.TrackNode.OBJECTID;
                    strNextPath = realData.TrackNode.FRONTPOS;
                }
                else
                {
                    MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string strTmpInformation = string.Format(@"请确定将在 {0}的{1} ：{2}", m_HitDeviceName, strHeatID.Substring(strHeatID.Length - 10, 10), strCmd);
            if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                dataWrite.GoNextCmd(strHeatID, strPathSrc, strNextPath);
            }

        }

        /// <summary>
        /// No empty-ID check is made here: the ID comes straight from commandTransObj and must have
        /// at least ten characters for the prompt. The heat moves from the clicked slot to the same
        /// device's _FRONT slot.
        /// </summary>
        private void ScheduleLFSIdleGoFront(object sender, System.EventArgs e)
        {
            string strCmd = "去1#小车";
            string strHeatID = commandTransObj.OBJECTID;
            string strPathSrc = commandTransObj.OBJECTPOS;
            string strPathDest = commandTransObj.OBJECTPOS.Substring(0, 5) + "_FRONT";

            string strTmpInformation = string.Format(@"请确定将在 {0}的{1} ：{2}", m_HitDeviceName, strHeatID.Substring(strHeatID.Length - 10, 10), strCmd);
            if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                dataWrite.GoNextCmd(strHeatID, strPathSrc, strPathDest);
            }
        }

        /// <summary>
        /// Like ScheduleLFSIdleGoFront, but the target is the _BACK slot and the prompt shows only
        /// the last eight characters.
        /// </summary>
        private void ScheduleLFSIdleGoBack(object sender, System.EventArgs e)
        {
            string strCmd = "去2#小车";
            string strHeatID = commandTransObj.OBJECTID;
            string strPathSrc = commandTransObj.OBJECTPOS;
            string strPathDest = commandTransObj.OBJECTPOS.Substring(0, 5) + "_BACK";
            string strTmpInformation = string.Format(@"请确定将在 {0}的{1} ：{2}", m_HitDeviceName, strHeatID.Substring(strHeatID.Length - 8, 8), strCmd);
            if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                dataWrite.GoNextCmd(strHeatID, strPathSrc, strPathDest);
            }
        }

        /// <summary>
        /// Shared path for most move commands. An empty source falls back to the clicked position.
        /// The heat ID is read from that slot's track node, a missing node or empty ID stops with a
        /// notice, and the prompt defaults to No. GoNextCmd receives the slot that was actually
        /// read as the source, so callers that force _IDLE or _FRONT move the heat out of that
        /// slot.
        /// </summary>
        private void ScheduleGODevice(string strDeviceNameSrc, string strTargeDevice, string strDestInf)
        {
            string strHeatID = "";
            if (strDeviceNameSrc == "")
            {
                strDeviceNameSrc = commandTransObj.OBJECTPOS;

            }
            EntileSectionNode realData = realHelp.ArrEntrleSection[strDeviceNameSrc];
            if (realData != null)
            {
                if (realData.TrackNode.OBJECTID != string.Empty && realData.TrackNode.OBJECTID != "")
                {
                    strHeatID = realData.TrackNode.OBJECTID;
                }
                else
                {
                    MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            // Only the last eight characters of the heat ID are shown, so the ID must have at
            // least eight.
            string strTmpInformation = string.Format(@"请确定将在 {0}的{1} ：{2}", m_HitDeviceName, strHeatID.Substring(strHeatID.Length - 8, 8), strTargeDevice);
            if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                dataWrite.GoNextCmd(strHeatID, strDeviceNameSrc, strDestInf);
            }
        }

        /// <summary>
        /// This and the handlers below pass "" as the source, so the move starts from the clicked
        /// slot. Each one targets the _FRONT slot of a fixed device, here "CCM01_FRONT".
        /// </summary>
        private void ScheduleGoCCM1(object sender, System.EventArgs e)
        {
            string strCmd = "去1#连铸机";
            string strPathDest = "CCM01_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoCCM2(object sender, System.EventArgs e)
        {
            string strCmd = "去2#连铸机";
            string strPathDest = "CCM02_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoCCM3(object sender, System.EventArgs e)
        {
            string strCmd = "去3#连铸机";
            string strPathDest = "CCM03_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoCCM4(object sender, System.EventArgs e)
        {
            string strCmd = "去4#连铸机";
            string strPathDest = "CCM04_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        /// <summary>
        /// Same pattern with a fixed RH target; the VD, LFS and CAS handlers below differ only in
        /// their device code.
        /// </summary>
        private void ScheduleGoRHS1(object sender, System.EventArgs e)
        {
            string strCmd = "去1#RH炉";
            string strPathDest = "RHS01_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoVDS1(object sender, System.EventArgs e)
        {
            string strCmd = "去1#VD炉";
            string strPathDest = "VDS01_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoLFS1(object sender, System.EventArgs e)
        {
            string strCmd = "去1#精炼";
            string strPathDest = "LFS01_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoLFS2(object sender, System.EventArgs e)
        {
            string strCmd = "去2#精炼";
            string strPathDest = "LFS02_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoLFS3(object sender, System.EventArgs e)
        {
            string strCmd = "去3#精炼";
            string strPathDest = "LFS03_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoCAS1(object sender, System.EventArgs e)
        {
            string strCmd = "去1#吹氩站";
            string strPathDest = "CAS01_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoCAS2(object sender, System.EventArgs e)
        {
            string strCmd = "去2#吹氩站";
            string strPathDest = "CAS02_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        private void ScheduleGoCAS3(object sender, System.EventArgs e)
        {
            string strCmd = "去3#吹氩站";
            string strPathDest = "CAS03_FRONT";
            ScheduleGODevice("", strCmd, strPathDest);
        }

        /// <summary>
        /// The forced end sends the clicked heat to the _OVER slot of the clicked device. The
        /// prompt names only the device, not the heat. Without an explicit default button, Yes is
        /// the default, unlike the ScheduleGODevice prompt.
        /// </summary>
        private void ScheduleEnd(object sender, System.EventArgs e)
        {
            string strCmd = "强制结束";
            string strTmpInformation = string.Format(@"请确定是否在 {0} 执行调度命令：{1}", m_HitDeviceName, strCmd);
            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
            {
                string strPathDev = commandTransObj.OBJECTPOS.Substring(0, 5);
                dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, strPathDev + "_OVER");
            }
        }

        /// <summary>
        /// Moves the heat directly into "CAS01_DEVICE", so the CAS _FRONT slot used by
        /// ScheduleGoCAS1 is not passed through.
        /// </summary>
        private void ScheduleExGoCAS1(object sender, System.EventArgs e)
        {
            string strCmd = "异常去1#吹氩站";
            string strTmpInformation = string.Format(@"请确定是否在 {0} 执行调度命令：{1}", m_HitDeviceName, strCmd);
            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
            {
                dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, "CAS01_DEVICE");
            }
        }

        /// <summary>
        /// Same as ScheduleExGoCAS1, with "CAS02_DEVICE" as the target.
        /// </summary>
        private void ScheduleExGoCAS2(object sender, System.EventArgs e)
        {
            string strCmd = "异常去2#吹氩站";
            string strTmpInformation = string.Format(@"请确定是否在 {0} 执行调度命令：{1}", m_HitDeviceName, strCmd);
            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
            {
                dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, "CAS02_DEVICE");
            }
        }

        /// <summary>
        /// Builds the prompt only after the empty-ID check, which gives the same result as the two
        /// handlers above. The target is "CAS03_DEVICE".
        /// </summary>
        private void ScheduleExGoCAS3(object sender, System.EventArgs e)
        {
            string strCmd = "异常去3#吹氩站";
            if (commandTransObj.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string strTmpInformation = string.Format(@"请确定是否在 {0} 执行调度命令：{1}", m_HitDeviceName, strCmd);
                if (DialogResult.Yes == MessageBox.Show(strTmpInformation, "提示", MessageBoxButtons.YesNo))
                {
                    dataWrite.GoNextCmd(commandTransObj.OBJECTID, commandTransObj.OBJECTPOS, "CAS03_DEVICE");
                }
            }
        }
        #endregion
    }
}

/*
 * Builds the right-click menus of the plan Gantt chart and handles the menu actions that change
 * plan data. InitMenu creates one menu per process stage plus menus for the drawing area and for
 * idle positions, and each entry is bound to a handler on this form. The handlers share two plan
 * managers: PlanScheduleManager holds the draft edited while scheduling, and
 * PlanRealDataInfManager holds live data. m_bScheduleState decides which of the two some lookups
 * read. Edits to plan data run inside lock(objDBScanLock) between ManageDataPerpar and
 * ManageDataEnd. Deleted heat IDs collect in DeleteSmeltingIDColl until setscheduleState turns
 * them into SQL on save, or drops them on No.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Drawing2D;
using System.IO;
using System.Timers;
using System.Windows.Forms;

using System.Drawing.Design;
using Core.Mes.Gantt.Common;
#region 调度程序入口
namespace Core.Mes.Client.Plan
{
	/// <summary>
	/// 甘特图窗体，供外部程序调用
	/// </summary>
    public partial class frmCoreGantt : frmBase
	{
		/// <summary>
		/// 菜单初始化
		/// </summary>
		private void InitMenu()
		{
			//转炉菜单
			menuCVT=new MenuHelpGantt();
            // Converter menu. Every stage menu passes 0 as the first AddMenu argument for each
            // entry, while the drawing-area and idle menus pass a distinct number per entry.
            menuCVT.AddMenu(0, "转炉装料", true, new System.EventHandler(this.ScheduleCVTLoad));
			menuCVT.AddMenu(0, "转炉出钢", true, new System.EventHandler(this.ScheduleCVTSteel));
            // Handled by ScheduleCVTRecover below, which resets the heat at the clicked converter
            // position to its planned state after a confirmation.
            menuCVT.AddMenu(0, "恢复计划状态", true, new System.EventHandler(this.ScheduleCVTRecover));

			// ScheduleNext is bound here and in the argon, refining, RH and VD menus, so a change
			// to it affects every stage.
			menuCVT.AddMenu(0, "执行下道工序", true, new System.EventHandler(this.ScheduleNext));
			menuCVT.AddMenu(0, "去1#氩站", true, new System.EventHandler(this.ScheduleGoCAS1));
			menuCVT.AddMenu(0, "去2#氩站", true, new System.EventHandler(this.ScheduleGoCAS2));
			menuCVT.AddMenu(0, "强制结束", true, new System.EventHandler(this.ScheduleEnd));
			//氩站
			menuCAS=new MenuHelpGantt();
			// Argon station menu. It offers onward routes to the refining furnaces, RH and the
			// three casters, and also has return, forced end and entry items.
			menuCAS.AddMenu(0, "执行下道工序", true, new System.EventHandler(this.ScheduleNext));
			menuCAS.AddMenu(0, "去1#精炼炉", true, new System.EventHandler(this.ScheduleGoLFS1));
			menuCAS.AddMenu(0, "去2#精炼炉", true, new System.EventHandler(this.ScheduleGoLFS2));
			menuCAS.AddMenu(0, "去1#RH炉", true, new System.EventHandler(this.ScheduleGoRHS1));
			menuCAS.AddMenu(0, "去1#连铸机", true, new System.EventHandler(this.ScheduleGoCCM1));
			menuCAS.AddMenu(0, "去2#连铸机", true, new System.EventHandler(this.ScheduleGoCCM2));
			menuCAS.AddMenu(0, "去3#连铸机", true, new System.EventHandler(this.ScheduleGoCCM3));
            // ScheduleReturn serves the return item in the argon, refining, RH, VD and caster
            // menus.
            menuCAS.AddMenu(0, "回炉处理", true, new System.EventHandler(this.ScheduleReturn));
            menuCAS.AddMenu(0, "强制结束", true, new System.EventHandler(this.ScheduleEnd));
            menuCAS.AddMenu(0, "进站", true, new System.EventHandler(this.ScheduleEnter));
			//精炼炉
			menuLFS=new MenuHelpGantt();
			menuLFS.AddMenu(0, "执行下道工序", true, new System.EventHandler(this.ScheduleNext));
			menuLFS.AddMenu(0, "去1#RH炉", true, new System.EventHandler(this.ScheduleGoRHS1));
			menuLFS.AddMenu(0, "去1#VD炉", true, new System.EventHandler(this.ScheduleGoVDS1));
			menuLFS.AddMenu(0, "去1#连铸机", true, new System.EventHandler(this.ScheduleGoCCM1));
			menuLFS.AddMenu(0, "去2#连铸机", true, new System.EventHandler(this.ScheduleGoCCM2));
			menuLFS.AddMenu(0, "去3#连铸机", true, new System.EventHandler(this.ScheduleGoCCM3));
            menuLFS.AddMenu(0, "回炉处理", true, new System.EventHandler(this.ScheduleReturn));
            // The heat and stop-heat items appear only in the refining furnace menu.
            menuLFS.AddMenu(0, "加热", true, new System.EventHandler(this.ScheduleGoHeatLFS));
            menuLFS.AddMenu(0, "停止加热", true, new System.EventHandler(this.ScheduleStopHeatLFS));
            // The same handlers also back "回1#/2#精炼炉升温" in the caster menu and "异常回1#/2#精炼" in the
            // idle menu, so these labels share one action.
            menuLFS.AddMenu(0, "异常去1#精炼炉", true, new System.EventHandler(this.ScheduleExGoLFS1));
            menuLFS.AddMenu(0, "异常去2#精炼炉", true, new System.EventHandler(this.ScheduleExGoLFS2));
            menuLFS.AddMenu(0, "强制结束", true, new System.EventHandler(this.ScheduleEnd));
            menuLFS.AddMenu(0, "进站", true, new System.EventHandler(this.ScheduleEnter));

			//RH炉
			menuRHS=new MenuHelpGantt();
			menuRHS.AddMenu(0, "执行下道工序", true, new System.EventHandler(this.ScheduleNext));
			menuRHS.AddMenu(0, "去1#精炼炉", true, new System.EventHandler(this.ScheduleGoLFS1));
			menuRHS.AddMenu(0, "去2#精炼炉", true, new System.EventHandler(this.ScheduleGoLFS2));
			menuRHS.AddMenu(0, "去1#连铸机", true, new System.EventHandler(this.ScheduleGoCCM1));
			menuRHS.AddMenu(0, "去2#连铸机", true, new System.EventHandler(this.ScheduleGoCCM2));
			menuRHS.AddMenu(0, "去3#连铸机", true, new System.EventHandler(this.ScheduleGoCCM3));
            menuRHS.AddMenu(0, "回炉处理", true, new System.EventHandler(this.ScheduleReturn));
            menuRHS.AddMenu(0, "强制结束", true, new System.EventHandler(this.ScheduleEnd));
            menuRHS.AddMenu(0, "进站", true, new System.EventHandler(this.ScheduleEnter));
			//VD炉
			menuVDS=new MenuHelpGantt();
			// Unlike the argon, refining and RH menus, the VD menu has no entry item.
			menuVDS.AddMenu(0, "执行下道工序", true, new System.EventHandler(this.ScheduleNext));
			menuVDS.AddMenu(0, "去1#精炼炉", true, new System.EventHandler(this.ScheduleGoLFS1));
			menuVDS.AddMenu(0, "去2#精炼炉", true, new System.EventHandler(this.ScheduleGoLFS2));
			menuVDS.AddMenu(0, "去1#连铸机", true, new System.EventHandler(this.ScheduleGoCCM1));
			menuVDS.AddMenu(0, "去2#连铸机", true, new System.EventHandler(ScheduleGoCCM2));
			menuVDS.AddMenu(0, "去3#连铸机", true, new System.EventHandler(this.ScheduleGoCCM3));
            menuVDS.AddMenu(0, "回炉处理", true, new System.EventHandler(this.ScheduleReturn));
            menuVDS.AddMenu(0, "强制结束", true, new System.EventHandler(this.ScheduleEnd));
			//连铸机菜单
			menuCCM=new MenuHelpGantt();
			// Caster menu. It holds the pour start and end items and the routes back to refining,
			// RH or VD for reheating.
			menuCCM.AddMenu(0, "去浇注位", true, new System.EventHandler(this.ScheduleGoSmelt));
			menuCCM.AddMenu(0, "浇注结束", true, new System.EventHandler(this.ScheduleSmeltEnd));
			menuCCM.AddMenu(0, "回1#精炼炉升温", true, new System.EventHandler(this.ScheduleExGoLFS1));
			menuCCM.AddMenu(0, "回2#精炼炉升温", true, new System.EventHandler(this.ScheduleExGoLFS2));
			// The caster's "return to RH for heating" reuses ScheduleGoRHS1, the same handler that
			// the forward route to RH uses in other menus.
			menuCCM.AddMenu(0, "回1#RH炉升温", true, new System.EventHandler(this.ScheduleGoRHS1));
			menuCCM.AddMenu(0, "回1#VD炉升温", true, new System.EventHandler(this.ScheduleGoVDS1));
			menuCCM.AddMenu(0, "钢水回炉", true, new System.EventHandler(this.ScheduleReturn));
            
            
			//画图区右键菜单
			menuDrawArea = new MenuHelpGantt();

			// Start and end scheduling share one handler. setscheduleState finds these two items
			// again with GetMenu by their exact text, so renaming a label here breaks that lookup.
			EventHandler scheduleToggle = new EventHandler(this.changeProgrameStatus);
			menuDrawArea.AddMenu(1, "开始排程", true, scheduleToggle);
			// End scheduling starts disabled, so the start item is the only way in.
			// setscheduleState later swaps the enabled state of the two items.
			MenuItem newMenu = menuDrawArea.AddMenu(2, "结束排程", true, scheduleToggle);
			newMenu.Enabled = false;
			// Schedule-by-heat also starts disabled, and setscheduleState does not change it.
			newMenu = menuDrawArea.AddMenu(3, "按炉排程", true, new System.EventHandler(this.ScheduleByStov));
			newMenu.Enabled = false;
			
			// "-" adds a separator between the scheduling items and the edit items.
			menuDrawArea.AddMenu(4, "-");
			menuDrawArea.AddMenu(5, "删除本炉次及其后炉次", true, new System.EventHandler(this.DeletePath));
			menuDrawArea.AddMenu(6, "删除本炉次后炉次", true, new System.EventHandler(this.DeletePathAfterStovePlan));

			menuDrawArea.AddMenu(7, "补炉开始", true, new System.EventHandler(this.StartTempCheckBof));
			// The lining-repair end item starts hidden, so only the start item shows at first.
			newMenu = menuDrawArea.AddMenu(8, "补炉结束", true, new System.EventHandler(this.EndTempCheckBof));
            newMenu.Visible = false;

            // The return values of these three calls are stored in newMenu but not used
            // afterwards.
            newMenu = menuDrawArea.AddMenu(9, "维修执行开始", true, new System.EventHandler(this.DeviceMaintBegin));
            newMenu = menuDrawArea.AddMenu(10, "维修执行结束", true, new System.EventHandler(this.DeviceMaintFinsh));
            newMenu = menuDrawArea.AddMenu(11, "删除维修任务", true, new System.EventHandler(this.DeviceMaintTaskDel));
            menuDrawArea.AddMenu(12, "更改计划", true, new System.EventHandler(this.ChangeSteel));
            menuDrawArea.AddMenu(13, "作业路线更改", true, new System.EventHandler(this.ChangePath));
			
			// Menu for idle positions. Its numbering skips 8.
			menuIDLE=new MenuHelpGantt();
            menuIDLE.AddMenu(0, "进站", true, new System.EventHandler(this.ScheduleCasIdleEnter));
			menuIDLE.AddMenu(1,"异常去1#精炼",true, new System.EventHandler(this.ScheduleIdleCasExGoLFS1));
			menuIDLE.AddMenu(2,"异常去2#精炼",true, new System.EventHandler(this.ScheduleIdleCasExGoLFS2));

			// ScheduleLFSIdleGoFront and ScheduleLFSIdleGoBack are each bound twice, to the car
			// items here and to the treatment-vessel items at indices 9 and 10.
			menuIDLE.AddMenu(3, "去1#小车",true, new System.EventHandler(this.ScheduleLFSIdleGoFront));
			menuIDLE.AddMenu(4, "去2#小车",true, new System.EventHandler(this.ScheduleLFSIdleGoBack));
            menuIDLE.AddMenu(5, "上台", true, new System.EventHandler(this.ScheduleCCMIdleGoFront));
			menuIDLE.AddMenu(6,"异常回1#精炼",true,new System.EventHandler(this.ScheduleExGoLFS1));
			menuIDLE.AddMenu(7,"异常回2#精炼",true,new System.EventHandler(this.ScheduleExGoLFS2));

			
			menuIDLE.AddMenu(9, "去1#处理罐", true, new System.EventHandler(this.ScheduleLFSIdleGoFront));
			menuIDLE.AddMenu(10, "去2#处理罐",true, new System.EventHandler(this.ScheduleLFSIdleGoBack));

		}
        /// <summary>
        /// Uses the position stored in commandTransObj, looks up its section node, and needs the
        /// tracked heat ID on that node. It then asks the user and, only on Yes, calls
        /// dataRead.ExecUpdateBofTaskState with that heat and position.
        /// </summary>
        private void ScheduleCVTRecover(System.Object sender, System.EventArgs e)
        {
            String strCasPos = this.commandTransObj.OBJECTPOS;

            String strCAS = this.commandTransObj.OBJECTPOS.Substring(0, 5);
            // The section is keyed by the full position string. If no node is found, the method
            // returns with no message.
            EntileSectionNode entNode = this.realHelp.ArrEntrleSection[strCasPos];
            if (entNode == null) return;
            String strNextHeat = "";
            // An empty heat ID shows a notice and stops, so nothing is sent to the database.
            if (entNode.TrackNode.OBJECTID == string.Empty || entNode.TrackNode.OBJECTID == "")
            {
                MessageBox.Show("相关岗位没有对应炉号信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                strNextHeat = entNode.TrackNode.OBJECTID;
                string msg = "";
                // The prompt shows only the last 10 characters of the heat ID, so the ID must be
                // at least 10 long. For "AB1234567890" it shows "1234567890".
                msg = string.Format("请确定将在 {0}的{1} ：{2}"
                                    , m_HitDeviceName
                                    , strNextHeat.Substring(strNextHeat.Length - 10, 10)
                                    , "恢复到计划状态么？");
                if (DialogResult.Yes == MessageBox.Show(msg, "提示", MessageBoxButtons.YesNo))
                {
                    // The full heat ID is passed, not the 10-character display form.
                    this.dataRead.ExecUpdateBofTaskState(strNextHeat, commandTransObj.OBJECTPOS);
                }
            }
        }
		#region 保存

		/// <summary>
		/// 保存时调用
		/// </summary>
		/// <param name="rt"></param>
		public void setscheduleState(DialogResult rt)
		{
			// rt is the answer to the save prompt. Cancel resets autoSaveTime to 0 and returns
			// before the toggle code below, so the scheduling state stays as it is. Yes and No
			// stop myTimer and then fall through to toggle the state.
			switch (rt)
			{
				case DialogResult.Cancel:
					this.autoSaveTime = 0;
					return;
				case DialogResult.Yes:
					this.myTimer.Stop();

					// m_bNeedSaveDataToDB is false while the SQL list is formed and is set true
					// once FormSqlInf and the clearing are done.
					this.m_bNeedSaveDataToDB = false;
                    // Both delete lists are handed to the live manager before FormSqlInf builds
                    // m_SQLCollectionList from the live and draft managers. The local lists are
                    // cleared only after that.
                    PlanRealDataInfManager.m_DeleteColl = this.DeleteSmeltingIDColl;

                    PlanRealDataInfManager.m_DeleteColCast = this.DeleteCastIDCol;
                    this.PlanRealDataInfManager.FormSqlInf(ref this.m_SQLCollectionList, ref this.PlanRealDataInfManager, ref this.PlanScheduleManager);
                    this.DeleteCastIDCol.Clear();
                    this.DeleteSmeltingIDColl.Clear();

					this.m_bNeedSaveDataToDB = true;


                    // Set by ChangeSteel when a heat was moved between casters while scheduling.
                    // The move command is sent only now, after the save. The third character of
                    // the heat ID gives the caster. For a heat ID with "2" there, the caster is
                    // "CCM02", and the fallback position is "CCM02_FRONT" when GetObjectPos
                    // returns blank.
                    if (this.blCCMTOCCM)
                    {
                        String strCasterPos = GetObjectPos(strCCMHeatID,("CCM0" + this.strCCMHeatID.Substring(2, 1)));
                        if(strCasterPos.Trim()=="")
                            strCasterPos = "CCM0" + this.strCCMHeatID.Substring(2, 1) + "_FRONT";
                        this.dataWrite.GoNextCmd(this.strCCMHeatID, strCasterPos, this.strCCMNextPos);
                        this.blCCMTOCCM = false;
                    }



					// After saving, the live manager is emptied and refilled from the draft, so
					// both hold the same plan.
					this.PlanRealDataInfManager.ClearAll();
					this.PlanRealDataInfManager.Copy(ref this.PlanScheduleManager);

					//跳到这里的时候有可能在保存提示框没消失
					this.listHelp.RemoveMessage("提示保存");
					break;
				// No drops the pending caster move and both delete lists. Neither manager is
				// reloaded here.
				case DialogResult.No:
					this.myTimer.Stop();
                    this.blCCMTOCCM = false;

					//业务层的数据放弃
					if (this.DeleteSmeltingIDColl != null)
						this.DeleteSmeltingIDColl.Clear();
					if (this.DeleteCastIDCol != null)
						this.DeleteCastIDCol.Clear();

					//跳到这里的时候有可能在保存提示框没消失
					this.listHelp.RemoveMessage("提示保存");
					break;
			}

			// The items are found by the labels given in InitMenu.
			MenuItem startMenu = menuDrawArea.GetMenu("开始排程");
			MenuItem endMenu = menuDrawArea.GetMenu("结束排程");
			// The harmonize flags and the menu items change only for a user who has both the
			// harmonize right and the programmer right. Any other user just has m_bScheduleState
			// flipped.
			if (this.m_bHaveHarmonizePower && this.m_bHaveProgramer)
			{
				// Leaving scheduling turns harmonizing on, turns data refresh off, and enables
				// start while disabling end. Entering scheduling does the opposite.
				if (m_bScheduleState)
				{
					m_bScheduleState = false;
					m_bHarmonize = true;
					this.m_bEanbleFreshData = false;
					m_bEnableHarmonize = true;
					startMenu.Enabled = true;
					endMenu.Enabled = false;
				}
				else
				{
					m_bScheduleState = true;
					m_bHarmonize = false;
					this.m_bEanbleFreshData = true;
					m_bEnableHarmonize = false;
					startMenu.Enabled = false;
					endMenu.Enabled = true;
				}

			}
			else
			{
				if (m_bScheduleState)
				{
					m_bScheduleState = false;
				}
				else
				{
					m_bScheduleState = true;
				}
			}


		}

		/// <summary>
		/// 取消浇次计划
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CastCancel(System.Object sender, System.EventArgs e)
		{
			// Exactly one cast plan must be selected. Zero or several selections are refused with
			// a message.
			if (m_SelectMakingBillList.Count == 0)
			{
				MessageBox.Show("请指定一个浇次计划！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (m_SelectMakingBillList.Count >1)
			{
				MessageBox.Show("选择了多个浇次计划，请具体指定一个浇次计划。", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

            // Goes on only when GetCastInfo returns true. A false result is reported as the cast
            // having already gone into production.
            bool bCanCancel = dataRead.GetCastInfo((string)m_SelectMakingBillList[0]);
            if (!bCanCancel)
            {
            	MessageBox.Show("该浇次计划已经开始生产，不能取消了！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
            }


			// Button2 makes No the default answer, so pressing Enter does not cancel the plan.
			if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("该浇次计划：" + (string)m_SelectMakingBillList[0] + " 真的取消么？", "请注意", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
			{
                
                    // The statements are only queued here. blCancelPlan marks them for the code
                    // that reads the flag under the same lock. SQLCancelPlan is replaced each
                    // time, so a second cancel before that code runs replaces the first one's
                    // statements.
                    lock (objDBScanLock)
                    {
                        SQLCancelPlan = new SQLCollection();


                        this.CancelPlanSQL(ref SQLCancelPlan, (string)m_SelectMakingBillList[0]);

                        blCancelPlan = true;
                    }
                 
			}
		}
        /// <summary>
        /// Queues three UPDATEs for one cast number: the cast's status is set to '10', its heats'
        /// heat_state to '10', and the forecast rows' status to '0'. Single quotes in the cast
        /// number are doubled, so "A'1" is embedded as 'A''1'.
        /// </summary>
        private void CancelPlanSQL(ref SQLCollection col, String strCastNO)
        {
            //浇次表的取消
            SQLNode objNode = new SQLNode("UPDATE", "DETAILPLAN"
                      , "update jh2_steel_cast set status='10' where cast_no='" + strCastNO.Replace("'", "''") + "'");
            col.Add(objNode);

            objNode = new SQLNode("UPDATE", "DETAILPLAN"
                      , "update jh2_steel_heat set heat_state='10' where cast_no='" + strCastNO.Replace("'", "''") + "'");
            col.Add(objNode);

            objNode = new SQLNode("UPDATE", "DETAILPLAN"
                      , "update plan_steelforcast set status='0' where castno='" + strCastNO.Replace("'", "''") + "'");
            col.Add(objNode);

        }
		/// <summary>
		/// 浇次计划开始
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CastBegin(System.Object sender, System.EventArgs e)
		{
			// Uses the same single-selection checks as CastCancel.
			if (m_SelectMakingBillList.Count == 0)
			{
				MessageBox.Show("请指定一个浇次计划！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (m_SelectMakingBillList.Count > 1)
			{
				MessageBox.Show("选择了多个浇次计划，请具体指定一个浇次计划。", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("该浇次计划：" + (string)m_SelectMakingBillList[0] + " 真的从此开始么？", "请注意", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
			{
                lock (objDBScanLock)
                {
                    // The time is read from the time axis at the point of the last right-click, so
                    // it is where the menu was opened, not the current time.
                    DateTime time = this._EqtsMgt.GetPointTimePos(ptRightMouseDown);
                    this.ManageDataPerpar();
                    PlanOFCast castPlan = this.PlanScheduleManager.CastList[(string)m_SelectMakingBillList[0]];
                    // A cast that is missing from the draft CastList is skipped with no message,
                    // but ManageDataEnd still runs.
                    if (castPlan != null)
                        castPlan.planCast.STR_TIME = time;
                    this.ManageDataEnd();
                }
			}

		}

		/// <summary>
		/// 浇次计划结束
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CastEnd(System.Object sender, System.EventArgs e)
		{
			if (m_SelectMakingBillList.Count == 0)
			{
				MessageBox.Show("请指定一个浇次计划！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (m_SelectMakingBillList.Count > 1)
			{
				MessageBox.Show("选择了多个浇次计划，请具体指定一个浇次计划。", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("该浇次计划：" + (string)m_SelectMakingBillList[0] + " 真的到此结束么？", "请注意", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
			{
                lock (objDBScanLock)
                {
                    PlanOFCast castPlan;
                    DateTime time;
                    this.ManageDataPerpar();

                    castPlan = this.PlanScheduleManager.CastList[(string)m_SelectMakingBillList[0]];

                    if (castPlan != null)
                    {
                        time = this._EqtsMgt.GetPointTimePos(ptRightMouseDown);

                        // The end time must be strictly later than STR_TIME. A right-click at
                        // exactly the start time is refused as "not started".
                        if (time > castPlan.planCast.STR_TIME)
                        {
                            castPlan.planCast.END_TIME = time;
                        }
                        else
                        {
                            MessageBox.Show("该浇次计划还没开始，不能结束！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    this.ManageDataEnd();
                }
			}
		}

		/// <summary>
		/// 更改选中炉次的计划
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ChangeSteel(object sender, EventArgs e)
		{
			// Exactly one heat must be selected.
			if (this.m_SelectStoveList.Count == 0)
			{
				MessageBox.Show("请选择一个需要更改计划的炉号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (this.m_SelectStoveList.Count > 1)
			{
				MessageBox.Show("只能选择一个需要更改计划的炉号，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// blExistShowOtherForm stays true while the change dialog is open and is reset after
			// it closes.
			this.blExistShowOtherForm = true;
            lock (objDBScanLock)
            {
                this.ManageDataPerpar();

                FrmChangeVStove frm = new FrmChangeVStove();
                frm.planManage = this.PlanScheduleManager;
                // The selected item is turned into the key of StoveVList, which the dialog edits.
                string strVstovelKey = this.PlanScheduleManager.GetSelectVSmeltingID(ref this.m_SelectStoveList);

                frm.PlanHeat = this.PlanScheduleManager.StoveVList[strVstovelKey];
                // The dialog gets the same DeleteSmeltingIDColl, so heats it removes are saved or
                // dropped along with this form's own deletions in setscheduleState.
                frm.strdelCol = this.DeleteSmeltingIDColl;
                frm.GetHeatDetail = new FrmChangeVStove.GetPlanHeatDetail(this.GetPlanHeatDetail);
                frm.dataRead = this.dataRead;
                frm.ShowDialog();
                // The dialog reports whether the heat was moved between casters. Outside scheduling
                // the change is kept at once, so the move command is sent here; in scheduling it is
                // sent when the draft is kept (setscheduleState / changeProgrameStatus on Yes).
                this.blCCMTOCCM = frm.blCCMTOCCM;
                // The results are copied out before Dispose, because the move command below or the
                // later save needs them.
                this.strCCMHeatID = frm.strCCMHeatID;
                this.strCCMNextPos = frm.strCCMNextPos;
                frm.Dispose();
                this.ManageDataEnd();

                // Outside scheduling the move command is sent at once. The third character of the
                // heat ID picks the caster, and "_FRONT" is the fallback position, as in
                // setscheduleState.
                if (this.blCCMTOCCM && !this.m_bScheduleState)
                {
                    String strCasterPos = GetObjectPos(strCCMHeatID, ("CCM0" + this.strCCMHeatID.Substring(2, 1)));
                    if (strCasterPos.Trim() == "")
                        strCasterPos = "CCM0" + this.strCCMHeatID.Substring(2, 1) + "_FRONT";
                    this.dataWrite.GoNextCmd(this.strCCMHeatID, strCasterPos, this.strCCMNextPos);
                    this.blCCMTOCCM = false;
                }
                blExistShowOtherForm = false;
                // m_blAfterOperHarmonize is set after the change, as the delete handlers also do.
                this.m_blAfterOperHarmonize = true;
            }
		}
		/// <summary>
		/// 获取炉次明细信息
		/// </summary>
		/// <param name="strCode"></param>
		/// <param name="strSmelt"></param>
		/// <returns></returns>
		private object GetPlanHeatDetail(string strCode, string strSmelt)
		{
			// Scans the draft StoveDetailList in order and returns the first detail whose HEATNO
			// equals strSmelt and whose DETAILPLANROWID starts with strCode. For example, strCode
			// "E" matches a row ID beginning with "E". It returns null when nothing matches,
			// whatever m_bScheduleState is.
			PlanOfManage PlanScheduleManage = this.PlanScheduleManager;
			int nCount = PlanScheduleManage.StoveDetailList.Count;
			PlanOfStoveFactDetail PlanFactHeatDetail;
			for (int i = 0; i < nCount; i++)
			{
				PlanFactHeatDetail = PlanScheduleManage.StoveDetailList[i] as PlanOfStoveFactDetail;
				if (PlanFactHeatDetail.heatRecord.HEATNO == strSmelt)
				{
					if (strCode == PlanFactHeatDetail.heatRecord.DETAILPLANROWID.Substring(0, 1))//根据环节标识去找
					{
						return PlanFactHeatDetail;

					}

				}
			}
			return null;
		}

		/// <summary>
		/// 得到删除主线的路径
		/// </summary>
		/// <param name="bFlag"></param>
		/// <param name="nLfsStove"></param>
		/// <param name="strSmeltingID"></param>
		/// <returns></returns>
		private string GetDelLFSActivePath(bool bFlag, int nLfsStove, string strSmeltingID)
		{
			// Reads the heat's FACT_ROUTE from the draft. With bFlag true it removes the first "E"
			// and the one character after it, so "AD1E2C3" becomes "AD1C3". A route without "E" is
			// returned unchanged. With bFlag false the route is returned as it is.
			PlanOfVStove vStove = PlanScheduleManager.StoveVList[strSmeltingID] as PlanOfVStove;

			String strRoute = vStove.planSteelFurnace.FACT_ROUTE;
			string strActiveRoute = "";
			if (bFlag)
			{

				int nIndex = strRoute.IndexOf("E", 0);

				if (nIndex != -1)
				{
					strActiveRoute = strRoute.Substring(0, nIndex);
					strActiveRoute += strRoute.Substring(nIndex + 2, strRoute.Length - nIndex - 2);
				}
				else
				{
					strActiveRoute = strRoute;
				}
			}
			else
			{
				return strRoute;
			}
			return strActiveRoute;
		}

		/// <summary>
		/// 获取选择的炉外单元
		/// </summary>
		/// <param name="strSmeltingID"></param>
		/// <returns></returns>
		private string GetSelectStoveLfs(string strSmeltingID)
		{
			// Returns the DETAILPLANROWID of the first draft detail for this heat whose row ID
			// starts with "E", or "" when there is none.
			PlanOfStoveFactDetail PlanHeat = null;

			int nCount = PlanScheduleManager.StoveDetailList.Count;
			for (int i = 0; i < nCount; i++)
			{
				PlanHeat = PlanScheduleManager.StoveDetailList[i];
				if (PlanHeat != null && PlanHeat.heatRecord.HEATNO == strSmeltingID)
				{
					if (PlanHeat.heatRecord.DETAILPLANROWID.Substring(0, 1) == "E")
						return PlanHeat.heatRecord.DETAILPLANROWID;
				}
			}

			return "";
		}

		private string GetUpdateActivePath(bool bFlag, int nLfsStove, string strVSmeltingID)
		{
			// Builds a new route from FACT_ROUTE in the draft. bFlag true needs an "E" in the
			// route and replaces "E" plus the next character with "E" and nLfsStove, so "AD1E2C3"
			// with 1 becomes "AD1E1C3". bFlag false needs a "D" and inserts "E" and nLfsStove
			// after "D" and the next character, so "AD1C3" with 2 becomes "AD1E2C3".
			PlanOfVStove vStove = PlanScheduleManager.StoveVList[strVSmeltingID] as PlanOfVStove;
			String strRoute = vStove.planSteelFurnace.FACT_ROUTE;
			string strActiveRoute = "";
            if (bFlag)
            {
                int nIndex = strRoute.IndexOf("E", 0);
                strActiveRoute = strRoute.Substring(0, nIndex);
                strActiveRoute = strActiveRoute + "E" + nLfsStove.ToString();
                strActiveRoute += strRoute.Substring(nIndex + 2, strRoute.Length - nIndex - 2);
            }
            else
            {
                int nIndex = strRoute.IndexOf("D", 0);
                strActiveRoute = strRoute.Substring(0, nIndex + 2);
                strActiveRoute = strActiveRoute + "E" + nLfsStove.ToString();
                strActiveRoute += strRoute.Substring(nIndex + 2, strRoute.Length - nIndex - 2);
            }
			return strActiveRoute;
		}
		/// <summary>
		/// 删除选择的炉次后面所有的炉次
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DeletePathAfterStovePlan(object sender, EventArgs e)
		{
			// Deletes only the heats after the selected one. Several selected items are accepted
			// only when they belong to one path, and that path count is read from the manager for
			// the current mode.
			if (this.m_SelectStoveList.Count == 0)
			{
				MessageBox.Show("请指定一个计划！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			if (m_SelectStoveList.Count > 1)
			{
				int nPathCount = 0;
				if (this.m_bScheduleState)
					nPathCount = PlanScheduleManager.GetPathCount(ref this.m_SelectStoveList);//判断选择的计划是不是多个路径的排头  大于1是 不能删
				else
					nPathCount = PlanRealDataInfManager.GetPathCount(ref this.m_SelectStoveList);
				if (nPathCount > 1)
				{
					MessageBox.Show("选择了多个计划，请具体指定排头的计划。", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);//请具体指定排头的计划
					return;
				}
			}
			if (DialogResult.No == MessageBox.Show("确定要删除本炉次后面所有的计划吗？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				return;

			// The interpolator is filled from the detail list for the current mode and must be
			// sorted before GetAfterStaple is called.
			Interpolator interpolator = new Interpolator();
			if (m_bScheduleState)
				interpolator.Create(ref PlanScheduleManager.StoveDetailList);
			else
				interpolator.Create(ref PlanRealDataInfManager.StoveDetailList);
			interpolator.Sort(); // 先排序


			string strVSmeltingID = "";
			if (m_bScheduleState)
				strVSmeltingID = PlanScheduleManager.GetSelectSmeltingID(ref this.m_SelectStoveList);
			else
				strVSmeltingID = PlanRealDataInfManager.GetSelectSmeltingID(ref this.m_SelectStoveList);

			// If the selected heat cannot be resolved, the method returns with no message.
			if (strVSmeltingID == "") return;

			ArrayList stapleList = interpolator.GetAfterStaple(strVSmeltingID);
            if (stapleList == null || stapleList.Count == 0)
            {
                MessageBox.Show("该计划后面没有可以删除的计划", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                StringCollection colJC = new StringCollection();
                for (int i = 0; i < stapleList.Count; i++)
                {
                    colJC.Add((string)stapleList[i]);
                }

                // If any following heat has already been executed, nothing is deleted at all.
                if (GetIIfExcutBySmelt(colJC))
                {
                    MessageBox.Show("有任务已经执行！不能删除", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    colJC.Clear();
                    colJC = null;
                
                    lock (objDBScanLock)
                    {
                        this.ManageDataPerpar();

                        MyStringCompare myComp = new MyStringCompare();
                        // The following heats are sorted with MyStringCompare and deleted from
                        // last to first. Each one is removed from PlanScheduleManager, recorded
                        // for the save, and its converter heat number is returned to the pool.
                        stapleList.Sort(myComp);
                        for (int i = stapleList.Count - 1; i >= 0; i--)
                        {
                            this.PlanScheduleManager.DeletePath(stapleList[i] as string);
                            this.DeleteSmeltingIDColl.Add(stapleList[i] as string);
                            this.LguseKeyManager.CyclBOFID(stapleList[i] as string);//将转炉炉号放入炉次池
                        }
                        // A null result means there is no heat-number SQL to add. Otherwise
                        // SaveSmeltID adds it to m_SQLCollectionList.
                        StringCollection m_BofLastIDSQL = this.LguseKeyManager.GetBofLastUseIDSQL();
                        if (m_BofLastIDSQL != null)
                        {
                            SaveSmeltID(ref this.m_SQLCollectionList, ref m_BofLastIDSQL);
                        }

                        this.ManageDataEnd();
                    }
                    // The harmonize flag, the interpolator cleanup and the repaint happen only
                    // when heats were deleted. With no followers, only the message is shown.
                    this.m_blAfterOperHarmonize = true;
                    interpolator.Clear();
                   
                    RePaintForm();
                }
			}
		}

		/// <summary>
		/// 删除选择的炉次及其后面所有的炉次
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DeletePath(object sender, System.EventArgs e)
		{
			// Deletes the selected heat and every heat after it. Unlike DeletePathAfterStovePlan,
			// the path count here is always read from the draft.
			if (m_SelectStoveList.Count == 0)
			{
				MessageBox.Show("请选择了一个计划！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			if (m_SelectStoveList.Count > 1)
			{
				int nPathCount = PlanScheduleManager.GetPathCount(ref this.m_SelectStoveList);
				if (nPathCount > 1)
				{
					MessageBox.Show("选择了多个计划，无法一次删除多个计划。", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}

			string strVSmeltingID = "";
			if (this.m_bScheduleState)
				strVSmeltingID = PlanScheduleManager.GetSelectSmeltingID(ref this.m_SelectStoveList);
			else
				strVSmeltingID = PlanRealDataInfManager.GetSelectSmeltingID(ref this.m_SelectStoveList);

			if (strVSmeltingID == "")
			{
				MessageBox.Show("选择的炉次计划无法删除。", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			//查询此炉时候已经开始
            StringCollection colJC = new StringCollection();
            colJC.Add(strVSmeltingID);
            // The selected heat is checked for execution first, before the wait cursor is set.
            if (GetIIfExcutBySmelt(colJC))
            {
                MessageBox.Show("该任务已经执行！不能删除", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            colJC.Clear();
            colJC = null;

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			Interpolator interpolator = new Interpolator();
			if (m_bScheduleState)
				interpolator.Create(ref PlanScheduleManager.StoveDetailList);
			else
				interpolator.Create(ref PlanRealDataInfManager.StoveDetailList);
			interpolator.Sort(); // 先排序


			// The ID is resolved again in the same way after the interpolator has been built.
			strVSmeltingID = "";
			if (m_bScheduleState)
				strVSmeltingID = PlanScheduleManager.GetSelectSmeltingID(ref this.m_SelectStoveList);
			else
				strVSmeltingID = PlanRealDataInfManager.GetSelectSmeltingID(ref this.m_SelectStoveList);


			if (strVSmeltingID == "") return;

			ArrayList stapleList = interpolator.GetAfterStaple(strVSmeltingID);
            if (stapleList != null && stapleList.Count != 0)
            {
                colJC = new StringCollection();
                for (int i = 0; i < stapleList.Count; i++)
                {
                    colJC.Add((string)stapleList[i]);
                }

                // If a follower has already been executed, the cursor is reset before the refusal,
                // so no partial deletion happens.
                if (GetIIfExcutBySmelt(colJC))
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show("有任务已经执行！不能删除", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    colJC.Clear();
                    colJC = null;
                }
            }

            StringCollection m_BofLastIDSQL = null;
			// Inside one lock, the followers are deleted first, from last to first, and then the
			// selected heat is deleted. When there are followers, ManageDataPerpar and
			// ManageDataEnd run twice, once for each stage.
			lock (objDBScanLock)
			{
				if (stapleList != null && stapleList.Count != 0)
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					this.Cursor = System.Windows.Forms.Cursors.Default;
					this.ManageDataPerpar();
					MyStringCompare myComp = new MyStringCompare();
					stapleList.Sort(myComp);
					for (int i = stapleList.Count - 1; i >= 0; i--)
					{
						this.PlanScheduleManager.DeletePath(stapleList[i] as string);
						this.DeleteSmeltingIDColl.Add(stapleList[i] as string);
                        this.LguseKeyManager.CyclBOFID(stapleList[i] as string);//将转炉炉号放入炉次池
					}
					m_BofLastIDSQL = this.LguseKeyManager.GetBofLastUseIDSQL();
                    if (m_BofLastIDSQL != null)
                    {
                        SaveSmeltID(ref this.m_SQLCollectionList, ref m_BofLastIDSQL);
                    }
					this.ManageDataEnd();
					this.m_blAfterOperHarmonize = true;
				}
				interpolator.Clear();
				this.Cursor = System.Windows.Forms.Cursors.Default;
				this.ManageDataPerpar();
				// The selected heat goes through the same three steps as its followers: it is
				// removed from the draft, its heat number is returned to the pool with any
				// resulting SQL queued, and it is added to DeleteSmeltingIDColl.
				this.PlanScheduleManager.DeletePath(strVSmeltingID);
				//将转炉炉号放入炉次池
                this.LguseKeyManager.CyclBOFID(strVSmeltingID);
                m_BofLastIDSQL = this.LguseKeyManager.GetBofLastUseIDSQL();
                if (m_BofLastIDSQL != null)
                {
                    SaveSmeltID(ref this.m_SQLCollectionList, ref m_BofLastIDSQL);
                }
				//转炉炉号放入删除池
				this.DeleteSmeltingIDColl.Add(strVSmeltingID);

				this.ManageDataEnd();
			}
			this.m_blAfterOperHarmonize = true;
			RePaintForm();

			// RemoveMessage is called with no argument here, unlike the "提示保存" calls in
			// setscheduleState.
			listHelp.RemoveMessage();
		}
		#endregion

    }
}
#endregion

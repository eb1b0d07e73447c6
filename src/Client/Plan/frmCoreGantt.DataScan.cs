/*
 * Runs the form's background database loop (DBScan). Each pass saves queued SQL, re-reads plan
 * data and, when harmonizing is enabled, refreshes real-time data and harmonizes the schedule.
 * Data read into PlanRealDataInfManager is copied into PlanScheduleManager under objLock and
 * checked by PlanCheck. FormSqlInf then turns the result into queued SQL in m_SQLCollectionList
 * for SaveUpdateInfoToDB to send on a later pass. DoDataFetchReady sets the mode flags from the
 * user's rights, loads crane, color and key data, and starts the scan, prompt and picture threads.
 * clear, called when the form closes, empties shared collections, disposes drawing resources and
 * sets the stop flags the threads poll.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Data.SqlClient;
using Core.Mes.Gantt.Common;
using Core.Mes.Gantt.DataProcess;
using System.Diagnostics;



//Bof:User add in 2005/09/12
using System.Collections.Specialized ;
//Eof.

namespace Core.Mes.Client.Plan 
{
	/// <summary>
	/// frmCoreGantt 的摘要说明。
	/// </summary>
    public partial class frmCoreGantt : Core.Mes.Client.Plan.frmBase
    {

		#region 数据读写线程处理
		//数据库操作线程
		private void DBScan()
		{	
			//读取计划型时间后，开始监测数据库数据是否有变化
			//或是否需要协调

			//if no stop the thread,means 在不间断的工作:work unpauseded!
			while(true)
			{
				// Each pass holds objDBScanLock for all of its save, read, harmonize and fetch
				// work; the lock is released before the one-second sleep at the end of the loop.
				lock(objDBScanLock)
				{
				
				//install stop the thread
					if(_bStopThread) break; 
			
				try
				{
					// A failed save leaves m_bNeedSaveDataToDB true, and SaveUpdateInfoToDB keeps
					// the queued SQL on error, so the next pass retries it.
					if (m_bNeedSaveDataToDB || blCancelPlan)
					{						
						lock(objLockData)
						{
						bool bSaved=SaveUpdateInfoToDB();//if the dataBase is not the latest ,then update it!
						m_bNeedSaveDataToDB = !bSaved;

						// objHarmnizeLock is nested inside objLockData here; taking the two in the
						// opposite order elsewhere could deadlock.
						lock(objHarmnizeLock)
						{
							//读数据库存储信息
							dataRead.ReadDBData(ref  PlanRealDataInfManager);
							}

						}
					}

					//-刷新停机计划，休风计划 对于浏览画面，是数据库上是否有变化就进行刷新
					//-刷新计算机信号，温度和压力值
					//－协调是否进行，如果有变化，那么进行协调，进行当前状态的刷新
					//－读在协调后的队列到此线程
					RefreshScanDBStatus();
				}
				catch(Exception exj)
				{
					// Failures are only traced; the loop carries on with the harmonize and fetch
					// steps.
					Trace.WriteLine(exj.Message); 
				}
				

				bool bHarmonized = false;

				try
				{
					//是否开始协调,开始条件
					//有实时数据刷新
					//要求协调，强制协调
					//开始时间为最小
					if(m_bEnableHarmonize)
					{
						// MinValue means no harmonization has run yet, so the first enabled pass
						// harmonizes at once without waiting out the interval.
						if(m_LastHamonizeTime == DateTime.MinValue)
						{
							m_LastHamonizeTime = DateTime.Now ;
							
							try
							{
								//刷新实时数据
								if(realHelp == null)
								{
									// RealTimeData is created on first use and reused on later
									// passes.
									realHelp  = new RealTimeData(ref dataRead);
								}
								
								realHelp.bNeedRefresh = true ;
								
								//开始刷新
								realHelp.CallFreshData() ;
								UpdateDeviceRealInfo(true) ;
							}
							catch(Exception exj)
							{
								Trace.WriteLine(exj.Message) ;
							} 

                            //读数据
							lock(objHarmnizeLock)
							{
							dataRead.ReadDBData(ref PlanRealDataInfManager);
							}

							bHarmonized = true ;
						}
						else
						{
							// The negative bound also triggers a run when the local clock has
							// moved back more than 10 seconds. Example: last run at 10:00:00 and
							// now 10:00:11 gives 11 > 10, so it harmonizes; now 10:00:05 skips
							// unless m_blAfterOperHarmonize is set.
							TimeSpan tmSpn = DateTime.Now - m_LastHamonizeTime ;
							
							//大于一定时间
							//强制要求
							if( tmSpn.TotalSeconds > 10 || tmSpn.TotalSeconds < -10 || m_blAfterOperHarmonize)
							{
								try
								{
									//刷新实时数据
									if(realHelp == null)
									{
										realHelp  = new RealTimeData(ref dataRead);
									}
									
									realHelp.bNeedRefresh = true ;
									
									//开始刷新
									realHelp.CallFreshData() ;
									UpdateDeviceRealInfo(true) ;
								}
								catch(Exception exj)
								{
									Trace.WriteLine(exj.Message) ;
								} 

								//读数据
								lock(objHarmnizeLock)
								{
								dataRead.ReadDBData(ref PlanRealDataInfManager);
								}

								bHarmonized = true ;

								m_blAfterOperHarmonize = false ;

								m_LastHamonizeTime = DateTime.Now  ;
							}
							else
							{
								bHarmonized = false ; 
							}

						}

					}

                }
				catch
				{
					// Any exception in the refresh/read step cancels harmonizing for this pass.
					bHarmonized = false ;
				}

				//开始协调
				try
				{

					if(bHarmonized)
					{
						lock(objHarmnizeLock)
						{
							//更新本地数据
							m_bNeedSaveDataToDB = false  ;

							lock(objLock)
							{
								// The working schedule is emptied and refilled from the data just
								// read, so harmonization always starts from the database state.
								PlanScheduleManager.ClearAll();
								PlanScheduleManager.Copy(ref PlanRealDataInfManager);
							}

							PlanCheck cheker = new PlanCheck();
							//为了把钢包状态和钢包周转关联起来
                            cheker.dsCrane = dsCrane;
							try
							{
								lock(objLock)
								{
									cheker.BeginCreate(ref PlanScheduleManager.StoveDetailList,ref PlanScheduleManager.StoveVList);
									cheker.BeginCreateFixTime(ref PlanScheduleManager.FixList);
								}
								// CheckBofTime and the detail Hamonize run outside objLock, on the
								// checker's own lists filled by BeginCreate; the results are copied
								// back into the shared detail list under objLock.
								cheker.CheckBofTime();
								cheker.Hamonize();//对炉次明细进行协调

								lock(objLock)
								{
									// The cast-level harmonize and the copy back into
									// StoveDetailList touch shared lists, so they run under
									// objLock.
									cheker.Hamonize(ref PlanScheduleManager.CastList);
									cheker.Copy(ref PlanScheduleManager.StoveDetailList);
								}
								
							}
							catch(Exception exj)
							{
							    
								// After a checker failure the steps below still run, forming SQL
								// from whatever state the schedule lists are in.
								Trace.WriteLine( exj.Message);
							}

							// m_bHarmonizeStatus is true only around FormSqlInf, and the two
							// deleted-ID collections are attached just for that call and cleared
							// right after it.
							PlanRealDataInfManager.m_bHarmonizeStatus = true ;

							PlanRealDataInfManager.m_DeleteColl = this.DeleteSmeltingIDColl;

							//将协调后的删除了的ID集合导入PlanRealDataInfManager
							PlanRealDataInfManager.m_DeleteColCast = this.DeleteCastIDCol ;

                            // The SQL queue filled here is what SaveUpdateInfoToDB sends on a
                            // later pass.
                            PlanRealDataInfManager.FormSqlInf(ref m_SQLCollectionList, ref PlanRealDataInfManager, ref PlanScheduleManager);

							PlanRealDataInfManager.m_DeleteColl.Clear();

							//处理协调后的内存数据，保证删除了的ID不再出现
							PlanRealDataInfManager.m_DeleteColCast.Clear();

							PlanRealDataInfManager.m_bHarmonizeStatus = false ;

						}
						m_bNeedSaveDataToDB = true  ;

						RePaintForm();
					}
				}				
				catch(Exception exj)
				{
					Trace.WriteLine(exj.Message);
				}

				try
				{	
					//读数据是否需要读数据
					if(m_bEanbleFreshData)
					{
						//读取炉次信息
						if (m_bFreshPlanOfMakingBill)
						{
							// Each read below needs its fetch flag, its needs-refresh flag,
							// m_bHarmonize false and On_Off_Thread true. The fetch flag is cleared
							// only after a successful read, so a read that throws is retried on
							// the next pass.
							if (m_bplanInfoNeedRefresh)
							{
								try
								{  
									if( m_bHarmonize == false )
									{
										if(On_Off_Thread)
										{
											dataRead.ReadCastInfo(ref PlanRealDataInfManager);
											m_bFreshPlanOfMakingBill = false;
										}

									}
								}
								catch(Exception exj)
								{
									Trace.WriteLine("工单读入错！详细信息：" + exj.Message);
								}

							}
						}

						// The flag is checked again between reads. continue starts the next pass
						// at once, skipping the one-second sleep; the stop flag is still checked
						// at the top of the loop.
						if (!m_bEanbleFreshData)
						{
							continue;
						}

						if(m_bFreshPlanOfStove)
						{
							//读入炉次信息
							if(m_btaskInfoNeedRefresh)
							{
								try
								{ 
									if(m_bHarmonize == false)
									{
										if(On_Off_Thread)
										{
											dataRead.ReadStovePlan(ref PlanRealDataInfManager);

											m_bFreshPlanOfStove = false;
										}
									}

								}
								catch(Exception exj)
								{
									Trace.WriteLine("炉次计划读入错!详细信息：" + exj.Message);
								}

							}
						}

						if (!m_bEanbleFreshData)
						{
							continue;
						}

						//读检修计划
						if(m_bFreshPlanOfFix)
						{
							
							// Unlike the other reads, this one is gated by dataRead's own refresh
							// flag.
							if(dataRead.m_bfixInfoNeedRefresh)
							{
								try
								{ 
									if(m_bHarmonize == false)
									{
										if(On_Off_Thread)
										{
											dataRead.ReadFixPlan(ref PlanRealDataInfManager);

											m_bFreshPlanOfFix = false;
										}
									}
								}
								catch(Exception exj)
								{
									Trace.WriteLine("检修计划读入错！详细信息：" + exj.Message);
								}

							}
						}

        
						//读取明细计划
						if(m_bFreshPlanOfStoveDetail)
						{
							if(m_bheatInfoNeedRefresh)
							{
								try
								{ 
									if(m_bHarmonize == false)
									{
										if(On_Off_Thread)
										{
											dataRead.ReadExePlan(ref PlanRealDataInfManager);

											m_bFreshPlanOfStoveDetail = false;
										}
									}

								}
								catch(Exception exj)
								{
									Trace.WriteLine("岗位计划读入错!" + exj.Message);
								}

							}
						}

						if (!m_bEanbleFreshData)
						{
							continue;
						}
					}

					// This read is not gated by m_bEanbleFreshData, and its flag is cleared even
					// when the read fails, so there is no retry.
					if(m_bFreshSmeltingSet)
					{
						try
						{
							dataRead.ReadLgLastUsedKey();
						}
						catch(Exception exj)
						{
							Trace.WriteLine("熔炼号信息读入错！" + exj.Message);
						}
						m_bFreshSmeltingSet = false;
					}

                    //红钢预留
                    if (m_bFreshSwingInfo)
                    {
                        try
                        {
                            // The cranecode primary key lets rows be found by crane code;
                            // harmonizing hands dsCrane to PlanCheck.
                            dsCrane = dataRead.ReadSwingInfo();
                            if (dsCrane != null)
                            {
                                dsCrane.Tables[0].PrimaryKey = new DataColumn[] { dsCrane.Tables[0].Columns["cranecode"] };
                            }         

                        }
                        catch (Exception exj)
                        {
                            Trace.WriteLine("吊运时间信息读入错！" + exj.Message);
                        }
                        m_bFreshSwingInfo = false;
                    }
				}
				catch(Exception exj)
				{	
					Trace.WriteLine(exj.Message);
				}

				}

				// The stop flag is checked again after the sleep, so a stop set during the sleep
				// ends the thread without another pass.
				Thread.Sleep(1000); 
				if(_bStopThread) return;
			}//base .while{}
		}
		#endregion 

		#region 保存计划到数据库
		//将修改保存到数据库中..........
	
		private bool SaveUpdateInfoToDB()
		{
			// Stays true when nothing needed sending; it turns false if either batch returns an
			// error text.
			bool bSaveOk = true;
			string strErr="";
			
			// Queued SQL is kept, not dropped, while saving is switched off; the cancel-plan SQL
			// below is still sent.
			if(m_SQLCollectionList.Count > 0 && m_bNeedSaveDataToDB)
			{
				dataWrite.ExecuteSqlCollection(m_SQLCollectionList,out strErr);
				// An empty error string means success, and only then is the queue cleared.
				if(strErr.Equals("")) 
					m_SQLCollectionList.Clear();
				else
				{
					bSaveOk = false;
					listHelp.AddMessage("保存数据错误","保存数据错误：" + strErr);
				}

			}

			if (blCancelPlan)
			{
				// The cancel SQL and blCancelPlan are cleared only on success; on failure the flag
				// stays set and DBScan retries.
				if (SQLCancelPlan != null)
				{
					if (SQLCancelPlan.Count > 0)
					{
						dataWrite.ExecuteSqlCollection(SQLCancelPlan,out strErr);
						if(strErr.Equals(""))
						{
							SQLCancelPlan.Clear();
							SQLCancelPlan = null;
							blCancelPlan = false;
						}
						else
						{
							bSaveOk = false;
							listHelp.AddMessage("保存数据错误","保存数据错误：" + strErr);
						}
					}
				}
			}

			return bSaveOk;

		}
		#endregion
		
		#region 初始化读数据线程
		private void DoDataFetchReady()
		{
			//0:check if I can program
			bool boCanProgramer = dataRead.CanPRogramer(FuncPack.strUserID);	
			string strRightType="浏览甘特图";
			
			if(boCanProgramer)
			{
				strRightType="排程甘特图";
			}

			if(strRightType=="浏览甘特图")
			{
				m_bHaveHarmonizePower=false;
				m_bHaveProgramer=false;
			}
			else
			{
				m_bHaveHarmonizePower=true;
				m_bHaveProgramer=true;

				m_bHarmonize=true;
                m_bEanbleFreshData = false;
                m_bEnableHarmonize = true;
			}

			//2:read other components
			try
			{
				// Marks plan, heat and task data as needing a refresh before the scan thread
				// starts.
				InitDBLoads();
			}
			catch(Exception exj)
			{
				Debug.WriteLine(exj.Message);
			}



            //添加吊运配置信息.
            try
            {
                dsCrane = dataRead.ReadSwingInfo();
                if (dsCrane != null)
                {
                    dsCrane.Tables[0].PrimaryKey = new DataColumn[] { dsCrane.Tables[0].Columns["cranecode"] };
                }         

            }
            catch (Exception exj)
            {
                Trace.WriteLine("吊运时间信息读入错！" + exj.Message);
            }
            m_bFreshSwingInfo = false;

			//4:start data syn thread
			try
			{
				StartDBScanThread();
			}
			catch(Exception exj)
			{
				Debug.WriteLine(exj.Message);
			}		
			
			//colors
			dataRead.ReadColorConfig();

			// The color configuration is read a second time only if the first read reports
			// failure.
			if(!dataRead.blReadColorConfigSuccess)
			{
				dataRead.ReadColorConfig();
			}
			
			dataRead.ReadLgLastUsedKey();

			// If the first read leaves no key manager, it is read once more and that result is
			// used as it is.
			if(dataRead.Lgusekeymanager!=null)
			{
				LguseKeyManager=dataRead.Lgusekeymanager;
			}
			else
			{
				dataRead.ReadLgLastUsedKey();
                LguseKeyManager = dataRead.Lgusekeymanager;			
            }

			//Prompted to save
			PrompEnable();		

			this.KeyPreview=true;

		
			// The second scan thread starts only in browse mode.
			if(!m_bHarmonize)
			{
				StartRDBScanThread();
			}

			try
			{
				Thread.Sleep(2000);
			}
			catch (Exception exj)
			{
				string strException;
				strException= exj.Message;
			}

			//刷新图片线程
			StartPictureRefreshThread();
			// With neither right, the make-plan button's clickable width is set to zero and the
			// button is hidden.
			if((!m_bHaveHarmonizePower)&&(!m_bHaveProgramer))
			{
				//不能编排，也不能协调，那么将制作计划按钮的使能面积变为0.
				_RectCalcMgt.nMakePlanButtonWidth = 0;
				// Invoke runs the update on the form's UI thread and waits for it to finish.
				this.Invoke(new UpdateCtrolMember(this.UpdateMakebuttonVisible),new object[]{false});
				
			}
			else
			{
				this.Invoke(new UpdateCtrolMember(this.UpdateMakebuttonVisible),new object[]{true});
			}

			this.Invoke(new UpdateUIDelegate(this.UpdateUI),new object[]{true});
		}

		private void InitDBLoads()
		{
			// The synchronizer is given refreshpic as its callback and dataRead.GetServerTime as
			// its server time source.
			DateSynchronization.TimeZoneSyn timeZoneSyn = new DateSynchronization.TimeZoneSyn(refreshpic);
			DateSynchronization.GetServerTime getServerTime = new DateSynchronization.GetServerTime(dataRead.GetServerTime);
			timesynchronize = new DateSynchronization(ref timeZoneSyn, ref getServerTime, this);

			m_bplanInfoNeedRefresh = true;
			m_bheatInfoNeedRefresh = true;
			m_btaskInfoNeedRefresh = true;
		}

		private void UpdateMakebuttonVisible(bool bVisible)
		{
			_btnMakeSchedul.Visible = bVisible;
			_btnMakeSchedul.Enabled = bVisible;
		}

		private void UpdateUI(bool IsDataLoaded)
		{
			// A successful load closes the splash window; otherwise the form background turns
			// gray.
			if(IsDataLoaded)
			{
				if(frmSplash != null)
				{
					frmSplash.Close();
				}
			}
			else
			{
				this.BackColor = Color.Gray;
			}
		}

		#endregion

		#region 资源释放处理
		private void frmCoreGantt_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			clear() ;
		}

		/// <summary>
		/// The stop flags are set near the end. DBScan sees _bStopThread at the top of its loop or
		/// after its sleep, and PrompUse sees m_bPrompExit within about a second.
		/// </summary>
		private void clear()
		{	
			//清除菜单
			menuCCM.Clear();
			menuLFS.Clear();
			menuCAS.Clear();
			menuCVT.Clear();
			menuDrawArea.Clear();
			menuIDLE.Clear();

			//清除Device...为了清除handle
			_EqtsMgt._arrDevice.Clear() ;

			//清除引用器
			_EqtsMgt.m_SelectMakingBillList.Clear();
		    _EqtsMgt.m_SelectStoveList.Clear();

			//dispose resource
			if(_imgeDrawBck!=null)
				this._imgeDrawBck.Dispose();

			if(_imgeDrawFrt!=null)
				this._imgeDrawFrt.Dispose();

			this._timeRuleMgt.Dispose();

			this.DataBuffer.ClearAll();
			this.DeleteCastIDCol.Clear();
			this.DeleteSmeltingIDColl.Clear();
			this.frmSplash.Dispose();
			this.hScrollBar1.Dispose();
			this.listHelp.Dispose();
			this.lstBxMsg.Dispose();
			this.m_SelectMakingBillList.Clear();
			this.m_SelectStoveList.Clear();

			this.m_SQLCollectionList.Clear();
			this.PlanRealDataInfManager.ClearAll();
			this.PlanScheduleManager.ClearAll();
			
			//clear the message
			if(realHelp != null)
			{
				realHelp.ArrEntrleSection.Clear();
			}


		
			if(this.TrackerImage != null)
				this.TrackerImage.Dispose();


			PrompDisable();
			//添加时间停止该线程的功能
			if(timesynchronize != null)
			{
				timesynchronize.m_bStopThread =true;
			}
			
			//停止读数据线程
			_bStopThread = true ;

			//停止刷新图片线程
			StopPictureRefresh();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion 

		#region 类用户字段

		//自定义比较方法，按字符串排序
		private sealed class MyStringCompare:IComparer
		{
			public int Compare(object x,object y)
			{
				// The casts throw InvalidCastException for items that are not strings, and a null
				// x throws on CompareTo.
				string pBlMemX=(string)x;
				string pBlMemY=(string)y;

				return pBlMemX.CompareTo(pBlMemY);
			}
		}

		private delegate void UpdateCtrolMember(bool bVisible);

		public delegate void UpdateUIDelegate(bool IsDataLoaded);

		#endregion 

		#region 绘画时间和模式所占据的部分
		private void DrawScheduleModel(Graphics graph)
		{
			SolidBrush bshBackColor = new SolidBrush(Color.White);
			SolidBrush bshForeColor = new SolidBrush(Color.Black);
			Font fntShow = new Font("宋体",12,FontStyle.Bold);
            StringFormat fmtRect = new StringFormat();
			fmtRect.Alignment = StringAlignment.Center;


			//fill select state area
			graph.FillRectangle(bshBackColor,this._RectCalcMgt.m_rectModel);

			string strType="浏览模式";
			// Scheduling state wins over harmonize: with both flags set, the label reads the
			// scheduling text.
			if(m_bScheduleState)
			{
				strType="排程模式";
			}
			else if(m_bHarmonize)
			{
				strType="自动协调";
			}
			graph.DrawString(strType,fntShow,bshForeColor,this._RectCalcMgt.m_rectModel,fmtRect);
			
			//dispose the resource
			fmtRect.Dispose();
			fntShow.Dispose();
			bshForeColor.Dispose();
			bshBackColor.Dispose();

		}
		#endregion

		#region 用户提示
		
		private void PrompEnable()
		{
			// The reminder thread starts only for users with programmer rights.
			if(m_bHaveProgramer)
			{
				m_bPrompExit = false  ;
				m_PrompSave = new Thread(new ThreadStart(this.PrompUse))  ;
				m_PrompSave.Name  = "提示用户保存排程结果"  ;
				m_PrompSave.Priority  = ThreadPriority.Normal  ;
				m_PrompSave.Start()  ;
			}

		}
		private void PrompUse()
		{
			while(true)
			{
				// Sleeps in one-second steps for 300 seconds, so an exit request is noticed within
				// about a second. After each five minutes, a save reminder is added only while the
				// form is in scheduling state.
				for(int i=0 ; i<300 ; i++)
				{
					Thread.Sleep(1000)  ;
					if(m_bPrompExit)
						return  ;
				}

				if(this.m_bScheduleState)
				{
					listHelp.AddMessage("提示保存","现在正处于计划编排状态，计划可能已经改变。", "请及时将改动保存到数据库。","排程提示保存")  ;
				}
			}

		}

		private void PrompDisable()
		{
			m_bPrompExit = true  ;
		}
		#endregion

		#region 检查在做计划时是否是有效用户
		public override bool IsValidPlanMakeUser()
		{
		    // Returns dataRead.IsValidPlanMember's answer for the current user.
		    if(dataRead.IsValidPlanMember(FuncPack.strUserID) == false)
		    {
				return false  ;
			}
			else
			{
				return true ;
			}
		}
		#endregion

		#region 处理自定义类的按键等事件

		public override void DoButtonClick(object sender, System.EventArgs e)
		{
			changeProgrameStatus(sender, e);
		}

		private void SaveSmeltID(ref Core.Mes.Gantt.Common.SQLCollection Sqlcol, ref StringCollection strColect)
		{
			int collectLen = strColect.Count ;

			// Adds one DETAILPLAN UPDATE node per string in order; an empty collection adds
			// nothing.
			if(collectLen > 0)
			{
				for(int i=0; i<collectLen; i++)
				{
					Sqlcol.Add(new SQLNode("DETAILPLAN","UPDATE", strColect[i]));
				}
			}
		}
		#endregion

		#region 处理水渣车相关的事件
		public override void DoCCMExploreClick(object sender, System.EventArgs e)
		{
			
		}
        #endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// _btnMakeSchedul
			// 
			this._btnMakeSchedul.Location = new System.Drawing.Point(234, 292);
			this._btnMakeSchedul.Size = new System.Drawing.Size(66, 20);
			this.ButtonUseTip.SetToolTip(this._btnMakeSchedul, "制定炉次计划");
			// 
			// _btnCastPlanView
			// 
			this._btnCastPlanView.Location = new System.Drawing.Point(234, 273);
			this._btnCastPlanView.Size = new System.Drawing.Size(66, 20);
			this.ButtonUseTip.SetToolTip(this._btnCastPlanView, "连铸机浇次任务");
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Location = new System.Drawing.Point(78, 292);
			this.hScrollBar1.Size = new System.Drawing.Size(100, 20);
			// 
			// frmCoreGantt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(699, 387);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "frmCoreGantt";
			this.Text = "frmCoreGantt";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCoreGantt_FormClosed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCoreGantt_Paint);
			this.Resize += new System.EventHandler(this.frmCoreGantt_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCoreGantt_KeyDown);
			this.Load += new System.EventHandler(this.frmCoreGantt_Load);
			this.ResumeLayout(false);

		}
		#endregion
		
	}
}

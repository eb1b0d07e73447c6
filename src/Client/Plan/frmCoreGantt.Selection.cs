/*
 * Handles left-button presses and releases on the Gantt chart, plus helpers that build detail
 * text, command IDs and device codes. On press, FindSelectedRect hit-tests the point, sets
 * m_rectType and fills SelectedNode, then one of four ID lists (stove, Ipp, making-bill, fix) is
 * updated and a clone of the front or back image is drawn with selection trackers. On release, the
 * mode and the SelectedNode and m_rectType left by the press decide whether a drawn image replaces
 * the back image or a moved bar is committed, saved and recorded. Both handlers take objLock
 * around calls into _EqtsMgt. ShowDetailMessage runs on every release whose press point lay in the
 * main area.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Core.Mes.ClientFrameWork;
using Core.Mes.IBaseInterface;
using Core.Mes.Gantt.Common;
using Core.Mes.Gantt.DataProcess;


namespace Core.Mes.Client.Plan
{
	public partial class frmCoreGantt: frmBase
	{
		/// <summary>
		/// Records the press point in ptFocus, which OnLeftMouseUp later uses to decide whether to
		/// show details. Any exception raised inside is caught and ignored, so a failed hit test or
		/// redraw leaves the handler without effect beyond the state already changed.
		/// </summary>
		private void OnLeftMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				ptFocus.X = e.X;
				ptFocus.Y = e.Y;
				blTimeMove = false;
				// Presses inside the message area are ignored entirely, and bMouseDown stays
				// unchanged.
				if (!_RectCalcMgt.m_rectMessage.Contains(ptFocus))
				{
					bMouseDown = true;
					switch (m_enMM)
					{
						// In drawing mode the press only starts a 10x10 rectangle at the cursor
						// and takes a fresh copy of the current image to draw on.
						case MOUSE_MODE.MM_DRAWING:
							ptStart = new Point(ptFocus.X, ptFocus.Y);
							DrawingRect = new Rectangle(ptFocus.X, ptFocus.Y, 10, 10);
							if (blDraw)
							{
								TrackerImage = (Bitmap)_imgeDrawFrt.Clone();
							}
							else
							{
								TrackerImage = (Bitmap)_imgeDrawBck.Clone();
							}
							break;
						case MOUSE_MODE.MM_NONE:
						case MOUSE_MODE.MM_OBJ_SELECTED:
							// With a bar already selected and a resize cursor showing, the handler
							// returns before hit testing, so SelectedNode and the selection lists
							// stay as they are.
							if (m_enMM == MOUSE_MODE.MM_OBJ_SELECTED && (this.Cursor == Cursors.SizeNS || this.Cursor == Cursors.SizeWE))
							{
								return;
							}
							ptStart = new Point(ptFocus.X, ptFocus.Y);
							// SelectedNode is reset to an empty rectangle before the hit test, so
							// a miss leaves no data from the previous selection in it.
							SelectedNode = new RectSelected(new Rectangle(0, 0, 0, 0));
							if (FindSelectedRect(new Point(ptFocus.X, ptFocus.Y), ref SelectedNode))
							{
								// In multi-select mode each hit toggles or adds its ID to the list
								// for its kind without clearing, so earlier selections are kept.
								if (bMutiSelectAllow)
								{
									if (m_rectType == RECTSEL_TYPE.TASK)
									{
										// In multi-select, a task ID whose first character is "A"
										// goes to the Ipp list and every other task ID goes to the
										// stove list.
										if (!(SelectedNode.strID.Substring(0, 1) == "A"))
										{
											AddNewSelectStovePlanInf(SelectedNode.strID);
										}
										else
										{
											AddNewSelectIppInf(SelectedNode.strID);
										}
									}
									if (m_rectType == RECTSEL_TYPE.PLAN)
									{
										AddNewSelectMakingBillInf(SelectedNode.strID);
									}
									if (m_rectType == RECTSEL_TYPE.FIX)
									{
										AddNewSelectFixInf(SelectedNode.strID);
									}
								}
								else
								{
									if (m_rectType == RECTSEL_TYPE.TASK)
									{
										// In single-select mode the matching list is cleared first
										// so that it ends up holding only this ID; here IDs
										// starting with "A" or "P" go to the Ipp list.
										if (SelectedNode.strID.Substring(0, 1) == "A" || SelectedNode.strID.Substring(0, 1) == "P")
										{
											m_SelectIppList.Clear();
											AddNewSelectIppInf(SelectedNode.strID);
										}
										else
										{
											m_SelectStoveList.Clear();
											AddNewSelectStovePlanInf(SelectedNode.strID);
										}
									}
									else if (m_rectType == RECTSEL_TYPE.PLAN)
									{
										m_SelectMakingBillList.Clear();
										AddNewSelectMakingBillInf(SelectedNode.strID);
									}
									else if (m_rectType == RECTSEL_TYPE.FIX)
									{
										m_SelectFixList.Clear();
										AddNewSelectFixInf(SelectedNode.strID);
									}
								}
								// The tracker image is rebuilt from a clean copy so the old
								// selection marks and route do not remain on it.
								RectTracker rectTracker = new RectTracker();
								if (_LgRouteMgt != null && _EqtsMgt != null && SelectedNode != null)
									_LgRouteMgt.NotifyCreatePath(SelectedNode.strPlanID, SelectedNode.strTaskID);
								// The previous copy is released first, unless it has become the
								// back image.
								if (TrackerImage != null && TrackerImage != _imgeDrawBck) TrackerImage.Dispose();
								if (blDraw)
								{
									TrackerImage = (Bitmap)_imgeDrawFrt.Clone();
								}
								else
								{
									TrackerImage = (Bitmap)_imgeDrawBck.Clone();
								}
								// Order matters: the route is drawn first, then the ghost
								// rectangle and handles on top, and only then is the finished
								// bitmap shown.
								_LgRouteMgt.Draw((Bitmap)TrackerImage);
								rectTracker.DrawSelectionGhostRect(SelectedNode.rc, (Bitmap)TrackerImage);
								rectTracker.DrawSelectionTrackers(SelectedNode.rc, (Bitmap)TrackerImage);
								DrawImgOnForm(TrackerImage);
								// Switching to MM_OBJ_SELECTED is what lets the release handler
								// commit a move for this bar.
								m_enMM = MOUSE_MODE.MM_OBJ_SELECTED;
								this.Cursor = Cursors.Hand;
							}
							else
							{
								// On a miss the route manager is disposed, the unmarked front or
								// back image is shown and the mode returns to none.
								_LgRouteMgt.Dispose();
								if (blDraw)
									DrawImgOnForm(_imgeDrawFrt);
								else
									DrawImgOnForm(_imgeDrawBck);
								m_enMM = MOUSE_MODE.MM_NONE;
							}
							break;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Toggles strID in the making-bill list: an existing entry is removed and the method
		/// returns; otherwise the ID is appended. Null entries are skipped during the search.
		/// </summary>
		private void AddNewSelectMakingBillInf(string strID)
		{
			bool isFound = false;
			int itemNum = m_SelectMakingBillList.Count;
			for (int i = 0; i < itemNum; i++)
			{
				string strSelectedID = (string)m_SelectMakingBillList[i];
				if (strSelectedID == null)
				{
					continue;
				}
				if (strSelectedID.CompareTo(strID) == 0)
				{
					isFound = true;
					m_SelectMakingBillList.RemoveAt(i);
					return;
				}
			}
			if (!isFound)
			{
				m_SelectMakingBillList.Add(strID);
			}
		}

		/// <summary>
		/// Same toggle as for making bills, applied to the fix list: a second click on the same ID
		/// removes it.
		/// </summary>
		private void AddNewSelectFixInf(string strID)
		{
			bool isFound = false;
			int itemNum = m_SelectFixList.Count;
			for (int i = 0; i < itemNum; i++)
			{
				string strSelectedID = (string)m_SelectFixList[i];
				if (strSelectedID == null)
				{
					continue;
				}
				if (strSelectedID.CompareTo(strID) == 0)
				{
					isFound = true;
					m_SelectFixList.RemoveAt(i);
					return;
				}
			}
			if (!isFound)
			{
				m_SelectFixList.Add(strID);
			}
		}

		/// <summary>
		/// Unlike the other list helpers this one never removes; it appends strID only when no
		/// equal entry exists, so repeated clicks leave one copy.
		/// </summary>
		private void AddNewSelectIppInf(string strID)
		{
			bool isFound = false;
			int itemNum = m_SelectIppList.Count;
			for (int i = 0; i < itemNum; i++)
			{
				string strSelectedID = (string)m_SelectIppList[i];
				if (strSelectedID.CompareTo(strID) == 0)
				{
					isFound = true;
				}
			}
			if (!isFound)
			{
				m_SelectIppList.Add(strID);
			}
		}

		/// <summary>
		/// Before toggling the stove ID, the making-bill list is trimmed to its first entry; j
		/// stays 1, so each pass removes index 1 until the count is 1.
		/// </summary>
		private void AddNewSelectStovePlanInf(string strID)
		{
			if (m_SelectMakingBillList.Count > 1)
			{
				int j = 1;
				while (j < m_SelectMakingBillList.Count)
				{
					m_SelectMakingBillList.RemoveAt(j);
				}
			}
			bool isFound = false;
			int itemNum = m_SelectStoveList.Count;
			// Toggle: a matching stove ID is removed and the method returns; otherwise the ID is
			// appended.
			for (int i = 0; i < itemNum; i++)
			{
				string strSelectedID = (string)m_SelectStoveList[i];
				if (strSelectedID.CompareTo(strID) == 0)
				{
					isFound = true;
					m_SelectStoveList.RemoveAt(i);
					return;
				}
			}
			if (!isFound)
			{
				m_SelectStoveList.Add(strID);
			}
		}

		/// <summary>
		/// Returns true only when pt lies in the main chart area and _EqtsMgt reports a hit. Points
		/// outside the main area return false without touching m_rectType; inside it, m_rectType is
		/// always reset, to NONE on a miss.
		/// </summary>
		private bool FindSelectedRect(Point pt, ref RectSelected n)
		{
			Rectangle rectMain = _RectCalcMgt.m_rectMain;
			if (rectMain.Contains(pt))
			{
				RectSelected rectSelected = new RectSelected(new Rectangle(0, 0, 0, 0));
				int nHitType;
				// objLock guards _EqtsMgt, which the release handler also updates under the same
				// lock.
				lock (objLock)
				{
					nHitType = _EqtsMgt.FindRect(pt, ref rectSelected);
				}
				// Hit codes map as 1 to PLAN, 2 to TASK and 3 to FIX; any other value counts as a
				// miss.
				if (nHitType == 1)
					m_rectType = RECTSEL_TYPE.PLAN;
				else if (nHitType == 2)
					m_rectType = RECTSEL_TYPE.TASK;
				else if (nHitType == 3)
					m_rectType = RECTSEL_TYPE.FIX;
				else
					m_rectType = RECTSEL_TYPE.NONE;
				if (!(m_rectType == RECTSEL_TYPE.NONE))
				{
					// Each field is written to both SelectedNode and n; when the caller passes
					// SelectedNode by ref, as OnLeftMouseDown does, both names refer to the same
					// object.
					SelectedNode.rc = n.rc = rectSelected.rc;
					SelectedNode.strID = n.strID = rectSelected.strID;
					SelectedNode.strTaskID = n.strTaskID = rectSelected.strTaskID;
					SelectedNode.strPlanID = n.strPlanID = rectSelected.strPlanID;
					SelectedNode.ColorPlan = n.ColorPlan = rectSelected.ColorPlan;
					SelectedNode.ColorTask = n.ColorTask = rectSelected.ColorTask;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Ends a press: a drawing replaces the back image, while a selected bar is committed if
		/// bShouldRePaint was set. Afterwards details are shown when the press point, not the
		/// release point, lay in the main area.
		/// </summary>
		private void OnLeftMouseUp(object sender, MouseEventArgs e)
		{
			if (_RectCalcMgt.m_rectMessage.Contains(e.X, e.Y))
			{
				return;
			}
			if (m_enMM == MOUSE_MODE.MM_DRAWING)
			{
				// The old back image is disposed and TrackerImage itself becomes the back image;
				// this is the case the guard before disposal in OnLeftMouseDown protects against.
				_imgeDrawBck.Dispose();
				_imgeDrawBck = TrackerImage;
				this.Cursor = Cursors.Default;
			}
			else if (m_enMM == MOUSE_MODE.MM_OBJ_SELECTED)
			{
				// Nothing is committed unless bShouldRePaint is set, so a plain click without a
				// change only resets the mouse state below.
				if (bShouldRePaint)
				{
					this.RePaintForm();
					RectTracker rectTracker = new RectTracker();
					TrackerImage.Dispose();
					if (blDraw)
					{
						TrackerImage = (Bitmap)_imgeDrawFrt.Clone();
					}
					else
					{
						TrackerImage = (Bitmap)_imgeDrawBck.Clone();
					}
					rectTracker.DrawSelectionGhostRect(SelectedNode.rc, (Bitmap)TrackerImage);
					rectTracker.DrawSelectionTrackers(SelectedNode.rc, (Bitmap)TrackerImage);
					DrawImgOnForm(TrackerImage);
					bShouldRePaint = false;
					int nType = 0;
					if (m_rectType == RECTSEL_TYPE.TASK)
						nType = (int)RECTSEL_TYPE.TASK;
					else if (m_rectType == RECTSEL_TYPE.PLAN)
						nType = (int)RECTSEL_TYPE.PLAN;
					else if (m_rectType == RECTSEL_TYPE.FIX)
						nType = (int)RECTSEL_TYPE.FIX;
					// In schedule state the selected bar's own ID is removed from its list before
					// UpdateRect, so the list passed in holds only the other selected items; the
					// time scale is recalculated whether or not UpdateRect succeeds.
					if (m_bScheduleState)
					{
						lock (objLock)
						{
							if (nType == (int)RECTSEL_TYPE.TASK)
							{
								this.ExcludeRect(SelectedNode.strID, ref m_SelectStoveList);
								if (_EqtsMgt.UpdateRect(ref m_SelectStoveList, ref m_SelectIppList, ref m_SelectMakingBillList, bMutiMoveAllow, nType, ref SelectedNode))
								{
									_EqtsMgt.CalculateTimeScale();
								}
								else
								{
									_EqtsMgt.CalculateTimeScale();
								}
							}
							else
							{
								this.ExcludeRect(SelectedNode.strID, ref m_SelectMakingBillList);
								if (_EqtsMgt.UpdateRect(ref m_SelectStoveList, ref m_SelectIppList, ref m_SelectMakingBillList, bMutiMoveAllow, nType, ref SelectedNode))
								{
									_EqtsMgt.CalculateTimeScale();
								}
								else
								{
									_EqtsMgt.CalculateTimeScale();
								}
							}
						}
					}
					else
					{
						// Outside schedule state no change is applied; only the bar's detail is
						// read back into SelectedNode.
						int nBeginPos = 0;
						lock (objLock)
						{
							_EqtsMgt.GetSelectBarDetail(ref SelectedNode, ref nBeginPos);
						}
					}
					if (_LgRouteMgt != null && SelectedNode != null)
						_LgRouteMgt.NotifyCreatePath(SelectedNode.strPlanID, SelectedNode.strTaskID);
					// The repaint and database save run after every committed release, whichever
					// state the form is in.
					this.RePaintForm();
					this.SaveUpdateInfoToDB();
					// In schedule state the change is recorded for the whole selection first when
					// multi-move is allowed, then for the single selected node.
					if (m_bScheduleState)
					{
						if (bMutiMoveAllow)
						{
							PictureConvert.SaveUIPictureChange(ref PlanScheduleManager, nType, ref _EqtsMgt, ref m_SelectStoveList,
								ref m_SelectMakingBillList);
						}
						PictureConvert.SaveUIPictureChange(ref PlanScheduleManager, nType, ref _EqtsMgt, ref SelectedNode);
					}
					else if (m_bHarmonize)
					{
						// In harmonize mode the save is deferred by setting a flag instead of
						// recording a picture change.
						m_bNeedSaveDataToDB = true;
					}
				}
			}
			bMouseDown = false;
			// Drawing mode ends with the release, while an object selection stays active for the
			// next press.
			if (m_enMM == MOUSE_MODE.MM_DRAWING)
				m_enMM = MOUSE_MODE.MM_NONE;
			if (_RectCalcMgt.m_rectMain.Contains(ptFocus.X, ptFocus.Y))
			{
				// Schedule and harmonize states read details from PlanScheduleManager; any other
				// state uses the real-data manager.
				if (m_bScheduleState)
				{
					this.ShowDetailMessage(ref SelectedNode, ref PlanScheduleManager);
				}
				else if (m_bHarmonize)
				{
					this.ShowDetailMessage(ref SelectedNode, ref PlanScheduleManager);
				}
				else
				{
					this.ShowDetailMessage(ref SelectedNode, ref PlanRealDataInfManager);
				}
			}
		}

		/// <summary>
		/// ArrayList.Remove drops only the first equal entry and does nothing if the ID is absent.
		/// </summary>
		private void ExcludeRect(string strSelRectID, ref ArrayList SelList)
		{
			SelList.Remove(strSelRectID);
		}

		/// <summary>
		/// Builds the planned start, end and duration text for one process stage picked by strCode:
		/// C, D, E, F, G and V each read their own start and end fields. A null or unknown code
		/// returns just the leading label. Example: start 08:05 and end 08:50 append "08:05", the
		/// end label, "08:50", the duration label and "45".
		/// </summary>
		private string getPlanTime(ref PlanOfVStove vStove, string strCode)
		{
			string planTimeText = " 选中任务计划的时间-开始：";
			int durationMinutes = 0;
			TimeSpan timeSpan;
			if (strCode != null)
			{
				if (strCode == "C")
				{
					planTimeText += vStove.planSteelFurnace.PLAN_BOF_STR_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_BOF_STR_TIME.Minute.ToString("00");
					planTimeText = planTimeText + " 结束：" + vStove.planSteelFurnace.PLAN_BOF_END_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_BOF_END_TIME.Minute.ToString("00");
					timeSpan = vStove.planSteelFurnace.PLAN_BOF_END_TIME - vStove.planSteelFurnace.PLAN_BOF_STR_TIME;
					// Convert.ToInt32 rounds TotalMinutes to the nearest whole minute instead of
					// truncating it.
					durationMinutes = Convert.ToInt32(timeSpan.TotalMinutes);
					planTimeText += " 时长：";
					planTimeText += durationMinutes.ToString();
				}
				else if (strCode == "D")
				{
					planTimeText += vStove.planSteelFurnace.PLAN_AR_STR_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_AR_STR_TIME.Minute.ToString("00");
					planTimeText = planTimeText + " 结束：" + vStove.planSteelFurnace.PLAN_AR_END_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_AR_END_TIME.Minute.ToString("00");
					timeSpan = vStove.planSteelFurnace.PLAN_AR_END_TIME - vStove.planSteelFurnace.PLAN_AR_STR_TIME;
					durationMinutes = Convert.ToInt32(timeSpan.TotalMinutes);
					planTimeText += " 时长：";
					planTimeText += durationMinutes.ToString();
				}
				else if (strCode == "E")
				{
					planTimeText += vStove.planSteelFurnace.PLAN_LF_STR_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_LF_STR_TIME.Minute.ToString("00");
					planTimeText = planTimeText + " 结束：" + vStove.planSteelFurnace.PLAN_LF_END_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_LF_END_TIME.Minute.ToString("00");
					timeSpan = vStove.planSteelFurnace.PLAN_LF_END_TIME - vStove.planSteelFurnace.PLAN_LF_STR_TIME;
					durationMinutes = Convert.ToInt32(timeSpan.TotalMinutes);
					planTimeText += " 时长：";
					planTimeText += durationMinutes.ToString();
				}
				else if (strCode == "F")
				{
					planTimeText += vStove.planSteelFurnace.PLAN_RH_STR_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_RH_STR_TIME.Minute.ToString("00");
					planTimeText = planTimeText + " 结束：" + vStove.planSteelFurnace.PLAN_RH_ENT_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_RH_ENT_TIME.Minute.ToString("00");
					timeSpan = vStove.planSteelFurnace.PLAN_RH_ENT_TIME - vStove.planSteelFurnace.PLAN_RH_STR_TIME;
					durationMinutes = Convert.ToInt32(timeSpan.TotalMinutes);
					planTimeText += " 时长：";
					planTimeText += durationMinutes.ToString();
				}
				else if (strCode == "G")
				{
					planTimeText += vStove.planSteelFurnace.PLAN_CCM_STR_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_CCM_STR_TIME.Minute.ToString("00");
					planTimeText = planTimeText + " 结束：" + vStove.planSteelFurnace.PLAN_CCM_END_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_CCM_END_TIME.Minute.ToString("00");
					timeSpan = vStove.planSteelFurnace.PLAN_CCM_END_TIME - vStove.planSteelFurnace.PLAN_CCM_STR_TIME;
					durationMinutes = Convert.ToInt32(timeSpan.TotalMinutes);
					planTimeText += " 时长：";
					planTimeText += durationMinutes.ToString();
				}
				else if (strCode == "V")
				{
					planTimeText += vStove.planSteelFurnace.PLAN_VDM_STR_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_VDM_STR_TIME.Minute.ToString("00");
					planTimeText = planTimeText + " 结束：" + vStove.planSteelFurnace.PLAN_VDM_END_TIME.Hour.ToString("00");
					planTimeText = planTimeText + ":" + vStove.planSteelFurnace.PLAN_VDM_END_TIME.Minute.ToString("00");
					timeSpan = vStove.planSteelFurnace.PLAN_VDM_END_TIME - vStove.planSteelFurnace.PLAN_VDM_STR_TIME;
					durationMinutes = Convert.ToInt32(timeSpan.TotalMinutes);
					planTimeText += " 时长：";
					planTimeText += durationMinutes.ToString();
				}
			}
			return planTimeText;
		}

		/// <summary>
		/// Posts a detail message to listHelp for the current selection, choosing the text by
		/// m_rectType. It reads both the selectedNode parameter and the SelectedNode field; the
		/// callers in this class pass the field itself.
		/// </summary>
		private void ShowDetailMessage(ref RectSelected selectedNode, ref PlanOfManage mgr)
		{
			int nType = 0;
			if (m_rectType == RECTSEL_TYPE.TASK)
				nType = (int)RECTSEL_TYPE.TASK;
			else if (m_rectType == RECTSEL_TYPE.PLAN)
				nType = (int)RECTSEL_TYPE.PLAN;
			else if (m_rectType == RECTSEL_TYPE.FIX)
				nType = (int)RECTSEL_TYPE.FIX;
			if (nType == (int)RECTSEL_TYPE.TASK)
			{
				string detailText = "";
				// A task with no plan ID produces no message at all.
				if (SelectedNode.strPlanID == null)
				{
					return;
				}
				PlanOfVStove planOfVStove = mgr.StoveVList[SelectedNode.strPlanID];
				string castNo = "";
				string planTimeText = "";
				if (planOfVStove != null)
				{
					// The cast sequence is left-padded to two digits, so "3" shows as "03"; the
					// grade code is turned into a name through dataRead.
					detailText = detailText + " 浇注顺序：" + planOfVStove.planSteelFurnace.CAST_SEQ.PadLeft(2, '0') + "； 目标牌号：" + this.dataRead.GetSteelName(planOfVStove.planSteelFurnace.AIM_GRADE_CODE);
					detailText += "；目标钢量：";
					detailText = detailText + planOfVStove.planSteelFurnace.AIM_STEEL_QTY.ToString() + " 吨";
					castNo = planOfVStove.planSteelFurnace.CAST_NO;
					planTimeText = this.getPlanTime(ref planOfVStove, selectedNode.strID.Substring(0, 1));
				}
				PlanOfStoveFactDetail planOfStoveFactDetail = null;
				// IDs starting with "V" skip the actual-record lookup, so only planned times
				// appear for them.
				if (!(selectedNode.strID.Substring(0, 1) == "V"))
				{
					planOfStoveFactDetail = mgr.StoveDetailList[selectedNode.strID];
				}
				if (planOfStoveFactDetail != null)
				{
					// The actual end is the start plus the recorded minutes after casting to int.
					// Example: start 09:10 with 35 minutes gives an end of 09:45 and a duration of
					// 35.
					int factMinutes = (int)planOfStoveFactDetail.heatRecord.FACTTIMEUSED;
					DateTime factEndTime = planOfStoveFactDetail.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, factMinutes, 0, 0);
					detailText = detailText + "     选中任务的时间-开始：" + planOfStoveFactDetail.heatRecord.FACTSTARTTIME.Hour.ToString("00");
					detailText = detailText + ":" + planOfStoveFactDetail.heatRecord.FACTSTARTTIME.Minute.ToString("00");
					detailText = detailText + " 结束：" + factEndTime.Hour.ToString("00");
					detailText = detailText + ":" + factEndTime.Minute.ToString("00");
					detailText = detailText + " 时长：" + factMinutes.ToString();
				}
				this.listHelp.AddMessage("详细信息", "浇次号：" + castNo + "，炉号：" + SelectedNode.strTaskID + "，虚拟炉号:" + SelectedNode.strPlanID + planTimeText, detailText, "详细信息");
			}
			else if (nType == (int)RECTSEL_TYPE.PLAN)
			{
				string detailText = "";
				// Plan bars are looked up by plan ID, while fix bars below are looked up by their
				// own ID.
				PlanOFCast planOfCast = mgr.CastList[SelectedNode.strPlanID];
				if (planOfCast != null)
				{
					detailText = "铸机号：" + planOfCast.planCast.CAST_ID + " ，计划浇注炉数：" + planOfCast.planCast.HEAT_NUM + " ，计划浇注重量：" + planOfCast.planCast.WEIGHT;
					detailText += "，浇次描述：";
					detailText = detailText + planOfCast.planCast.REMARK.ToString() + " ";
				}
				this.listHelp.AddMessage("详细信息", "浇次号：" + SelectedNode.strPlanID, detailText, "详细信息");
			}
			else if (nType == (int)RECTSEL_TYPE.FIX)
			{
				string detailText = "";
				PlanOfFix planOfFix = mgr.FixList[SelectedNode.strID];
				if (planOfFix != null)
				{
					detailText = planOfFix.fixPlan.DEVICENAME;
					detailText = detailText + "     维修开始时间:" + planOfFix.fixPlan.EXEBEGINTIME.Hour.ToString("00");
					detailText = detailText + ":" + planOfFix.fixPlan.EXEBEGINTIME.Minute.ToString("00");
					detailText = detailText + "     维修结束时间:" + planOfFix.fixPlan.EXECLOSETIME.Hour.ToString("00");
					detailText = detailText + ":" + planOfFix.fixPlan.EXECLOSETIME.Minute.ToString("00");
				}
				this.listHelp.AddMessage("详细信息", "维修计划编号:" + SelectedNode.strID, "维修设备：" + detailText, "详细信息");
			}
		}

		/// <summary>
		/// Builds an ID from the local address followed by a 14-digit yyyyMMddHHmmss timestamp of
		/// the current local time.
		/// </summary>
		private string GetNewCommandId()
		{
			string iPAddress = DataReadServer.getIPAddress();
			string str = DateTime.Now.ToString("yyyyMMddHHmmss");
			return string.Format("{0}{1}", iPAddress, str);
		}

		/// <summary>
		/// Returns the shared command object to its base values: text fields empty, date at
		/// MinValue, number at -1, and fixed command, object and value types. Fields set after this
		/// call are the only ones that differ from these values.
		/// </summary>
		private void CommandReset()
		{
			this.commandTransObj.OBJECTPOS = "";
			this.commandTransObj.STR_VALUE = "";
			this.commandTransObj.OBJECTID = "";
			this.commandTransObj.DTT_VALUE = DateTime.MinValue;
			this.commandTransObj.OBJECTLINKTABLE = "";
			this.commandTransObj.OBJECTLINKKEY1 = "";
			this.commandTransObj.OBJECTLINKKEY2 = "";
			this.commandTransObj.BOL_VALUE = "";
			this.commandTransObj.FLT_VALUE = -1m;
			this.commandTransObj.COMMANDTYPE = "SCHEDULE_MOVE";
			this.commandTransObj.OBJECTTYPE = "MOLSTL";
			this.commandTransObj.OBJECTNAME = "MOLSTL";
			this.commandTransObj.VALUETYPE = "STRTYPE";
		}

		/// <summary>
		/// Builds a code such as "LFS01_BACK" from a device name and a hit index. The suffix is
		/// chosen first from the index and the name, then the name is mapped to a base code; a name
		/// missing from the table yields just the suffix.
		/// </summary>
		private string GetDeviceCode(string strDeviceName, int nHitIndex)
		{
			string suffix = "";
			string deviceCode = "";
			// Index 1 gives _DEVICE for converter names and _FRONT for all others; index 2 always
			// gives _DEVICE.
			if (nHitIndex == 1)
			{
				if (strDeviceName.Contains("转炉"))
				{
					suffix = "_DEVICE";
				}
				else
				{
					suffix = "_FRONT";
				}
			}
			else if (nHitIndex == 2)
			{
				suffix = "_DEVICE";
			}
			else
			{
				// For any other index, converter, refining, RH and VD names use _IDLE for index 0
				// and _BACK otherwise; remaining names use _IDLE for 0 and _DEVICE otherwise.
				// Example: "1#铸机" with index 3 gives "CCM01_DEVICE".
				if (strDeviceName.Contains("转炉") || strDeviceName.Contains("精炼") || strDeviceName.Contains("RH") ||
				    strDeviceName.Contains("VD"))
				{
					if (nHitIndex == 0)
					{
						suffix = "_IDLE";
					}
					else
					{
						suffix = "_BACK";
					}
				}
				else if (nHitIndex == 0)
				{
					suffix = "_IDLE";
				}
				else
				{
					suffix = "_DEVICE";
				}
			}
			// Names must match exactly, including the number prefix and the "#" sign.
			switch (strDeviceName)
			{
				case "1#铁水":
					deviceCode = "HMP01";
					break;
				case "2#铁水":
					deviceCode = "HMP02";
					break;
				case "1#转炉":
					deviceCode = "BOF01";
					break;
				case "2#转炉":
					deviceCode = "BOF02";
					break;
				case "3#转炉":
					deviceCode = "BOF03";
					break;
				case "1#氩站":
					deviceCode = "CAS01";
					break;
				case "2#氩站":
					deviceCode = "CAS02";
					break;
				case "3#氩站":
					deviceCode = "CAS03";
					break;
				case "1#精炼":
					deviceCode = "LFS01";
					break;
				case "2#精炼":
					deviceCode = "LFS02";
					break;
				case "3#精炼":
					deviceCode = "LFS03";
					break;
				case "1#RH炉":
					deviceCode = "RHS01";
					break;
				case "1#VD炉":
					deviceCode = "VDS01";
					break;
				case "1#铸机":
					deviceCode = "CCM01";
					break;
				case "2#铸机":
					deviceCode = "CCM02";
					break;
				case "3#铸机":
					deviceCode = "CCM03";
					break;
				case "4#铸机":
					deviceCode = "CCM04";
					break;
			}
			return deviceCode + suffix;
		}
	}
}

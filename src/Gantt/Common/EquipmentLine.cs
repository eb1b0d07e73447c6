/*
 * Keeps and draws one equipment row of a Gantt chart. The row holds three keyed collections of
 * bars (heats, halts and assigned plans, where plans count only when UiType is 7) and an
 * EquipmentState panel drawn to the left of the row. Bars come in through the Add overloads, which
 * merge updates by ID and set each new bar's vertical band. CacuPosScale maps bar times to X and
 * Width; after a drag, the Update* methods copy the new pixel position in, and CacuTimeScale,
 * CacSelRectTimeScale or GetRectTimeInfo turn pixels back into minutes. FindRect checks heats,
 * then plans, then halts, and Draw paints the bars clipped to the row.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using CoreFS.CA06;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// @Description:    EquipmentLine
	///                  Arangement of 有效显示（runcard）
	///                                加热炉（装炉，工时）
    ///                                设备状态
    ///                                生产计划（作业计划，炉）
    ///                                设备检修计划
    /// </summary>

    public class EquipmentLine : RectBaseObj
	{
        #region 属性域
		/// <summary>
		/// Heat bars keyed by m_strID. The class reads them both by string key and by position (see
		/// ReCalculate).
		/// </summary>
		public  RectHeatList       _ArrTask;		   //加热炉
		/// <summary>
		/// Plan bars. Add, hit tests, drawing and layout use them only when UiType is 7. The batch
		/// move and CheckList do not check UiType.
		/// </summary>
		public  RectAssignedList   _ArrPlan;		   //生产计划
		public  RectEqtHaltList    _ArrFix;			   //设备检修
		/// <summary>
		/// Status panel drawn in the strip left of RectDraw. ReCalculate sizes it, and ChangePic
		/// loads its pictures.
		/// </summary>
		public  EquipmentState      _EqtState;            //设备状态

		public int   m_nCount
		{
			get{return _ArrTask.Count;}
		}
		public int   m_nPlanCount 
		{
			// Reports zero for any other UiType, even when _ArrPlan has entries, because plans
			// only take part when UiType is 7.
			get { if(UiType==7)return _ArrPlan.Count;else return 0;}
		}
		public int   m_nFixCount
		{
			get{return _ArrFix.Count;}
		}
		private int _status = 1;
#endregion
        #region 构造方法
		//nColorSwitch上下行颜色切换，2块颜色
		public EquipmentLine(int nColorSwitch,int nEqtKind)
		{
			// UiType is set before Init and before the lists are built, because Add, Draw and the
			// hit tests branch on it later.
			UiType = nEqtKind;
			Init();
			BottomLineColor = Color.FromArgb(180,133,166,198);
			// Rows alternate colours by their index: even rows get a faint white wash (alpha 30),
			// and odd rows get a stronger pale tint (alpha 160).
			if(nColorSwitch%2==0)
				BckgndColor     = Color.FromArgb(30,255,255,255);
			else
				BckgndColor     = Color.FromArgb(160,240,240,208);
           
			_ArrTask      = new RectHeatList();
			_ArrFix		  = new RectEqtHaltList();
			_ArrPlan	  = new RectAssignedList();
			_EqtState     = new EquipmentState(nColorSwitch,nEqtKind);
			Refreshed = false;
		}
        #endregion
        #region create new a rect
        public bool GetRectOfMaking(string MakignBillId , ref RectAssigned BillRect)
        {
            // The string indexer gives null for a missing key, and that null is turned into a
            // false result.
            BillRect=_ArrPlan[MakignBillId];
            if (BillRect == null)
                return false;
            return true;
        }
		public System.DateTime getTaskEndTime()
		{
			// A fixed early sentinel. It is returned unchanged when the row has no heats or every
			// heat ends before it. Hidden heats still count.
			System.DateTime dtLatestEnd=new DateTime(2000,1,1,0,0,0);
			foreach(DictionaryEntry de in _ArrTask)
			{
				if(((RectHeat)de.Value).EndTime>dtLatestEnd)
				{
					dtLatestEnd=((RectHeat)de.Value).EndTime;
				}
			}
			return dtLatestEnd;
		}
		/// <summary>
		/// The factories only build objects and set IDs. Nothing is placed in a list until the
		/// matching Add overload is called.
		/// </summary>
		public RectAssigned CreateNewPlan(string strID,string strPlanID)
		{
			RectAssigned NewPlan = new RectAssigned();			
			NewPlan.m_strPlanID = strPlanID;
			NewPlan.m_strID     = strID;
			return NewPlan;
		}
		public RectEqtHalt CreateFixPlan(string strID,string strPlanID)
		{
			RectEqtHalt NewPlan = new RectEqtHalt();			
			NewPlan.m_strPlanID = strPlanID;
			NewPlan.m_strID     = strID;
			return NewPlan;
		}
		public  RectHeat CreateNewTask(string strID,string strTaskID,string strPlanID)
		{
			return new RectHeat(strID,strTaskID,strPlanID);
		}
        #endregion
        #region operators
        public RectHeat getTask(int nIndex)
		{
			return _ArrTask[nIndex];
		}
		public RectAssigned getPlan(int nIndex)
		{
			return _ArrPlan[nIndex];
		}
		public void EmptyTaskData()
		{
			// Hides heats that are not IPP but keeps them in the list, so a later Add with the
			// same ID merges into the existing bar instead of creating a new one.
			foreach(DictionaryEntry de in _ArrTask)
			{
				if(!((RectHeat)de.Value).m_bIpp)
				{
					((RectHeat)de.Value).Visible=false;
				}
			}
		}
		public void EmptyFixPlanData()
		{
			_ArrFix.Clear();
		}
		public void EmptyPlanData()
		{
			_ArrPlan.Clear();
		}
		public void EmptyIppPlanData()
		{
			// Takes out only the heats flagged m_bIpp; EmptyTaskData handles the opposite set.
			foreach(DictionaryEntry de in _ArrTask)
			{
				if(((RectHeat)de.Value).m_bIpp)
				{
					_ArrTask.Remove(((RectHeat)de.Value).m_strID);
				}
			}
		}
		public void Add(RectHeat task)                                        //往某设备加一个加热炉
		{
			// Merge rules: an existing ID with m_bHasDelete is removed. A locked entry clears its
			// lock and ignores this one update. An entry that differs is cloned over and the row
			// is flagged Refreshed. Only a new ID gets a fresh vertical layout.
			if(_ArrTask.Contains(task.m_strID))
			{
				if(task.m_bHasDelete)
				{
					_ArrTask.Remove(task.m_strID);
				}
				else
				{
					if(_ArrTask[task.m_strID].bLockChange)
					{
						_ArrTask[task.m_strID].bLockChange = false;
						return;
					}
					if(!_ArrTask[task.m_strID].Compare(ref task))
					{
						_ArrTask[task.m_strID].Clone(ref task);
						this.Refreshed = true;
					}
				}
			}
			else
			{
				// Heats take the band from 15% to 85% of the row height. For row Y=100 and
				// Height=60, Y is 109 and Height is 42.
				task.Y       = (int)(this.RectDraw.Y+this.RectDraw.Height*(decimal)0.15);
				if(UiType==7)
				{
					// With UiType 7, 20 px at the bottom are kept free for the plan strip, so for
					// Height=60 a heat gets (60-20)*0.7 = 28 px.
					task.Height  = (int)((this.RectDraw.Height-20)*(decimal)0.7);
				}
				else
				{
					task.Height  = (int)(this.RectDraw.Height*(decimal)0.7);
				}
				// X and Width are not set here; CacuPosScale derives them from the bar's times.
				_ArrTask.Add(task.m_strID,task);
				this.Refreshed = true;
			}
		}
		public void Add(RectAssigned plan)
		{
			// Plans are dropped silently unless UiType is 7, so m_nPlanCount and the plan loops
			// stay consistent with this check.
			if(UiType!=7)return;
			if(_ArrPlan.Contains(plan.m_strID))
			{
				if(plan.m_bHasDelete)
				{
					_ArrPlan.Remove(plan.m_strID);
				}
				else
				{
					if(_ArrPlan[plan.m_strID].bLockChange)
					{
						_ArrPlan[plan.m_strID].bLockChange = false;
						return;
					}
					if(!_ArrPlan[plan.m_strID].Compare(ref plan))
					{
						_ArrPlan[plan.m_strID].Clone(ref plan);
						this.Refreshed = true;
					}
				}
			}
			else
			{
				int nWidth = plan.Width;
				// Puts the plan strip 2 px below the dashed line that DrawEdgeLine draws 20 px
				// above the row bottom. For Y=100 and Height=60 this gives Y=142 with height 14,
				// which ends at 156.
				plan.Y       = this.RectDraw.Y + this.RectDraw.Height - 20+2;
				plan.Height  = 14;
				_ArrPlan.Add(plan.m_strID,plan);
				this.Refreshed = true;
			}
		}
		public void Add(RectEqtHalt fix)
		{
			if(_ArrFix.Contains(fix.m_strID))
			{
				if(fix.m_bHasDelete)
				{
					_ArrFix.Remove(fix.m_strID);
				}
				else
				{
					if(_ArrFix[fix.m_strID].bLockChange)
					{
						_ArrFix[fix.m_strID].bLockChange = false;
						return;
					}
					if(!_ArrFix[fix.m_strID].Compare(ref fix))
					{
						_ArrFix[fix.m_strID].Clone(ref fix);
						this.Refreshed = true;
					}
				}
			}
			else
			{
				// Halts are inset 4 px at top and bottom, so they span almost the full row behind
				// the heats that Draw paints over them.
				fix.Y      = this.RectDraw.Y + 4;
				fix.Height = this.RectDraw.Height-8;
				_ArrFix.Add(fix.m_strID,fix);
				this.Refreshed = true;
			}
		}
        #endregion
        #region update the pos of the heat and task
		public bool UpdateRectEqtHalt(ref RectSelected SelectedNode)
		{
			if(_ArrFix.Contains(SelectedNode.strID))
			{
				_ArrFix[SelectedNode.strID].ClonePosition(ref SelectedNode);
				return true;
			}
			return false;
		}
		public bool UpdateRectHeatEx(ref RectSelected SelectedNode,ref int nOffsetX)
		{
			if(_ArrTask.Contains(SelectedNode.strID))
			{
				// Returns how far the dragged heat moved (new X minus old X) before its position
				// is overwritten. The caller can pass this to UpdateRectHeat(ArrayList, int) to
				// move the rest of a multi-selection by the same amount.
				nOffsetX = SelectedNode.rc.X - _ArrTask[SelectedNode.strID].X;
				_ArrTask[SelectedNode.strID].ClonePosition(ref SelectedNode);
				return true;
			}
			return false;
		}
		public void UpdateRectHeat(ref ArrayList arrMutiSel,int nOffsetX)
		{
			string strID;
			// Each entry is expected to be a heat ID string. IDs that belong to other rows are
			// skipped by the Contains test.
			foreach(object entry in arrMutiSel)
			{
				strID = entry as string;
				if(_ArrTask.Contains(strID))
				{
					_ArrTask[strID].ClonePosition(nOffsetX);
				}
			}
		}
		public bool UpdateRectHeat(ref RectSelected SelectedNode)
		{
			if(_ArrTask.Contains(SelectedNode.strID))
			{
				_ArrTask[SelectedNode.strID].ClonePosition(ref SelectedNode);
				return true;
			}
			return false;
		}
        #endregion
        #region update the pos of the plan
		public bool UpdateRectAssignedEx(ref RectSelected SelectedNode,ref int nOffsetX)
		{
			if(UiType==7)  
			{
				if(_ArrPlan.Contains(SelectedNode.strID))
				{
					RectAssigned plan = _ArrPlan[SelectedNode.strID];
					// Same offset rule as UpdateRectHeatEx. The delta is taken from the stored
					// plan before ClonePosition changes it.
					nOffsetX = SelectedNode.rc.X - _ArrPlan[SelectedNode.strID].X;
					plan.ClonePosition(ref SelectedNode);
					return true;
				}
			}
			return false;
		}
        #region  批量移动
		public void UpdateRectAssigned(ref ArrayList arrMutiSel,int nOffsetX)
		{
            // Unlike the single-node overload, this batch move does not check UiType, only whether
            // any plans exist.
            if (_ArrPlan == null || _ArrPlan.Count==0)
                return;
			string strID;
			foreach(object entry in arrMutiSel)
			{
				strID = entry as string;
				if(_ArrPlan.Contains(strID))
				{
					_ArrPlan[strID].ClonePosition(nOffsetX);
				}
			}
		}
        #endregion
		public bool UpdateRectAssigned(ref RectSelected SelectedNode)
		{
			if(UiType==7)
			{
				if(_ArrPlan.Contains(SelectedNode.strID))
				{
					RectAssigned plan = _ArrPlan[SelectedNode.strID];
					plan.ClonePosition(ref SelectedNode);
					return true;
				}
			}
			return false;
		}
        #endregion
        #region 
		public void CreatePath(ref ArrayList storeList,string strPlanID,string strTaskID)
		{
			int XS,XE,YS,YExt,YC;
			foreach(DictionaryEntry de in _ArrTask)
			{
				// Builds one RouteNode for each visible heat of the task. The horizontal segment
				// runs left to right at the bar's mid height, and the vertical one runs down the
				// left edge. For Y=109 and Height=28, YC = (218+28)/2 = 123 using integer
				// division.
				if(((RectHeat)de.Value).m_strTaskID==strTaskID && ((RectHeat)de.Value).Visible)
				{
					XS  = ((RectHeat)de.Value).X;
					XE  = ((RectHeat)de.Value).X + ((RectHeat)de.Value).Width;
					YC  = (2*((RectHeat)de.Value).Y + ((RectHeat)de.Value).Height)/2;
					YS  = ((RectHeat)de.Value).Y;
					YExt= ((RectHeat)de.Value).Y + ((RectHeat)de.Value).Height;
					RouteNode node = new RouteNode(new Point(XS,YC),new Point(XE,YC),new Point(XS,YS),new Point(XS,YExt),true);
					storeList.Add(node);
				}
			}
		}
        #endregion
        #region
		public int FindRect(Point pt,ref RectSelected rectFind)
		{
			bool hasFind = false;
			Rectangle sRect;
			// The heat loop has no break, so every heat's Active flag is updated on each call. If
			// visible heats overlap at the point, the last one enumerated fills rectFind.
			foreach(DictionaryEntry de in _ArrTask)
			{
 
				sRect = new Rectangle(((RectHeat)de.Value).X,((RectHeat)de.Value).Y,((RectHeat)de.Value).Width,((RectHeat)de.Value).Height);
				if(sRect.Contains(pt))
				{
					// Hidden heats under the point are not reported as hits.
					if(!((RectHeat)de.Value).Visible)
						continue;
					rectFind.rc        = sRect;
					rectFind.strID     = ((RectHeat)de.Value).m_strID;
					rectFind.strPlanID = ((RectHeat)de.Value).m_strPlanID;
					rectFind.strTaskID = ((RectHeat)de.Value).m_strTaskID;
					rectFind.ColorPlan = ((RectHeat)de.Value).ColorPlan;
					rectFind.ColorTask = ((RectHeat)de.Value).ColorHeat;
					((RectHeat)de.Value).Active = true;
					hasFind = true;
				}
				else
					((RectHeat)de.Value).Active = false;
			}
			// Return codes: 2 means heat, 1 means plan, 3 means halt and 0 means nothing. When a
			// heat is hit, the plan and halt Active flags are left unchanged.
			if(hasFind)return 2;
			if(UiType==7)
			{
				foreach(DictionaryEntry de in _ArrPlan)
				{
					sRect = new Rectangle(((RectAssigned)de.Value).X,((RectAssigned)de.Value).Y,((RectAssigned)de.Value).Width,((RectAssigned)de.Value).Height);
					if(sRect.Contains(pt))
					{
						if(!((RectAssigned)de.Value).Visible)
						{
							((RectAssigned)de.Value).Active = false;
							continue;
						}
						rectFind.rc        = sRect;
						rectFind.strID     = ((RectAssigned)de.Value).m_strID;
						rectFind.strPlanID = ((RectAssigned)de.Value).m_strPlanID;
						// Plans carry no task ID and no heat colour, so the task fields are
						// blanked and the plan background colour is reported as ColorPlan.
						rectFind.strTaskID = "";
						rectFind.ColorPlan = ((RectAssigned)de.Value).m_ColorBK;
						rectFind.ColorTask = System.Drawing.Color.Transparent;
						((RectAssigned)de.Value).Active = true;
						return 1;
					}
					else
						((RectAssigned)de.Value).Active = false;

				}
			}
			foreach(DictionaryEntry de in _ArrFix)
			{
				sRect = new Rectangle(((RectEqtHalt)de.Value).X,((RectEqtHalt)de.Value).Y,((RectEqtHalt)de.Value).Width,((RectEqtHalt)de.Value).Height);
				if(sRect.Contains(pt))
				{
					rectFind.rc        = sRect;
					rectFind.strID     = ((RectEqtHalt)de.Value).m_strID;
					rectFind.strPlanID = ((RectEqtHalt)de.Value).m_strPlanID;
					rectFind.strTaskID = "";
					rectFind.ColorPlan = System.Drawing.Color.Transparent;
					rectFind.ColorTask = System.Drawing.Color.Transparent;
					((RectEqtHalt)de.Value).Active = true;
					return 3;
				}
				else
					((RectEqtHalt)de.Value).Active = false;

			}
			return 0;
		}
        #endregion
        #region
		public bool GetRectInfo(int xPos,int yPos,ref string strHeatID,ref string strSmeltingID,ref string strPlanID)
		{
			Rectangle sRect;
			// Heats match here whether visible or hidden, while plans that are not visible are
			// skipped. Halts are not searched at all.
			foreach(DictionaryEntry de in _ArrTask)
			{
 
				sRect = new Rectangle(((RectHeat)de.Value).X,((RectHeat)de.Value).Y,((RectHeat)de.Value).Width,((RectHeat)de.Value).Height);
				if(sRect.Contains(xPos,yPos))
				{
					strHeatID                 = ((RectHeat)de.Value).m_strID;
					strSmeltingID             = ((RectHeat)de.Value).m_strTaskID;
					strPlanID                 = ((RectHeat)de.Value).m_strPlanID;
					return true;
				}
			}
			if(UiType==7)
			{
				foreach(DictionaryEntry de in _ArrPlan)
				{
					sRect = new Rectangle(((RectAssigned)de.Value).X,((RectAssigned)de.Value).Y,((RectAssigned)de.Value).Width,((RectAssigned)de.Value).Height);
					if(sRect.Contains(xPos,yPos))
					{
						if(!((RectAssigned)de.Value).Visible)
							continue;
						// A plan hit gives only the plan ID; the heat and task outputs are cleared
						// to empty.
						strHeatID                 = "";
						strSmeltingID             = "";
						strPlanID                 = ((RectAssigned)de.Value).m_strPlanID;
						return true;
					}
				}
			}
			return false;
		}
        #endregion
        #region
		/// <summary>
		/// Shifts every bar left by nOffset pixels. With nOffset = 30, a bar at X=200 moves to 170,
		/// and Width is written back with the value read before the move.
		/// </summary>
		public void OffsetXPos(int nOffset)
		{
			if(_ArrTask!=null)
			{
				int nWidth;
				foreach(DictionaryEntry de in _ArrTask)
				{
					nWidth = ((RectHeat)de.Value).Width;
					if(nOffset!=0)
					{
						((RectHeat)de.Value).X = ((RectHeat)de.Value).X - nOffset;
						((RectHeat)de.Value).Width = nWidth;
					}
				}
			}
			if(_ArrFix!=null)
			{
				int nWidth;
				foreach(DictionaryEntry de in _ArrFix)
				{
					nWidth = ((RectEqtHalt)de.Value).Width;
					if(nOffset!=0)
					{
						((RectEqtHalt)de.Value).X = ((RectEqtHalt)de.Value).X - nOffset;
						((RectEqtHalt)de.Value).Width = nWidth;
					}
				}
			}
			// Plans shift only when UiType is 7, matching the other plan loops.
			if(UiType==7)
			{
				if(_ArrPlan!=null)
				{
					int nWidth;
					foreach(DictionaryEntry de in _ArrPlan)
					{
						nWidth = ((RectAssigned)de.Value).Width;
						if(nOffset!=0)
						{
							((RectAssigned)de.Value).X = ((RectAssigned)de.Value).X - nOffset;
							((RectAssigned)de.Value).Width = nWidth;
						}
					}
				}
			}
		}
        #endregion
        #region
		public void ReCalculate()
		{
			// The state panel fills the strip from x=0 up to the row's left edge, with the row's Y
			// and Height.
			_EqtState.Init(new Rectangle(0,                   RectDraw.Y,RectDraw.X,RectDraw.Height));
			_EqtState.UiName = this.UiName;
			if(_ArrFix!=null)
			{
				int nCount = _ArrFix.Count;
				for(int i=0;i<nCount;i++)
				{
					// In this method, halts are given the heat band (15% offset, 70% height)
					// rather than the 4 px inset that Add gives them. The lists are walked by
					// position.
					_ArrFix[i].Y       = (int)(this.RectDraw.Y + this.RectDraw.Height*(decimal)0.15);
					_ArrFix[i].Height  = (int)(this.RectDraw.Height*(decimal)0.7);
				}
			}
			if(_ArrTask!=null)
			{
				int nCount = _ArrTask.Count;
				for(int i=0;i<nCount;i++)
				{
					_ArrTask[i].Y       = (int)(this.RectDraw.Y + this.RectDraw.Height*(decimal)0.15);
					if(UiType==7)
					{
						_ArrTask[i].Height  = (int)((this.RectDraw.Height-20)*(decimal)0.7);
					}
					else
					{
						_ArrTask[i].Height  = (int)(this.RectDraw.Height*(decimal)0.7);
					}
				}
			}
			if(_ArrPlan!=null)
			{
				if(UiType==7)
				{
					int nCount = _ArrPlan.Count;
					for(int i=0;i<nCount;i++)
					{
						// Plans are placed 3 px below the dashed line here, while Add uses 2 px.
						// For Y=100 and Height=60 this gives Y=143.
						_ArrPlan[i].Y       = this.RectDraw.Y + this.RectDraw.Height - 20+3;
						_ArrPlan[i].Height  = 14;
					}
				}
			}
		}
        #endregion
        #region
		public void Clear()
		{
			ClearTask();
			ClearPlan();
		}
		public void ClearTask()
		{
			_ArrTask.Clear();
		}
		public void ClearPlan()
		{
			_ArrPlan.Clear();
		}
        #endregion
		
		public void Sort(bool isAsc)
		{
		}
		#region property
		public int m_Status
		{
			set{_status=value;}
			get{return _status;}
		}
		#endregion
		#region
		public void ChangePic(int pos,string deviceCode)
		{
			try
			{
				// pos indexes the state slots in _EqtState._eqtsts. The status text found there
				// selects the picture.
				string strStatus = _EqtState._eqtsts[pos]._stsDesc;
				// For device codes starting LFS, RHS or VDS, an IDLE status in slots 0 or 2 is
				// shown with the LADLELEFT picture instead. A deviceCode shorter than 3 characters
				// throws, and the catch below shows its message.
				if(	(deviceCode.Substring(0,3)=="LFS" || deviceCode.Substring(0,3)=="RHS" || deviceCode.Substring(0,3)=="VDS") && 
                    (pos==0 || pos==2) &&
					strStatus=="IDLE")
				{
					strStatus = "LADLELEFT";
				}
				PictureItem   item = _EqtState.StatusPicture[strStatus];
				if(item!=null)
				{
                    // The image path is relative to the working directory. When the file is
                    // missing, the old bitmap is kept and no message is shown.
                    if (System.IO.File.Exists(@"ixvoza\Image\" + item.Path))
					{
						// The old Bitmap is disposed before it is replaced, which releases its GDI
						// handle.
						if(_EqtState._eqtsts[pos]._imagBmp!=null)_EqtState._eqtsts[pos]._imagBmp.Dispose();

                        _EqtState._eqtsts[pos]._imagBmp = new Bitmap(@"ixvoza\Image\" + item.Path);
					}
				}
				else
				{
					MessageBox.Show("设备状态出异常了,状态:"+_EqtState._eqtsts[pos]._stsDesc);
				}
					
			}
			catch
			{
				MessageBox.Show("图片不存在");
			}
			// This runs even after an exception, so the slot is always made visible, except slot 1
			// when deviceCode is exactly "VDS".
			_EqtState._eqtsts[pos]._bVisible = true;
			if(deviceCode=="VDS" && pos==1)
			{
				_EqtState._eqtsts[pos]._bVisible = false;
			}
		}
		#endregion
        #region
		public void FillBKColor(Graphics graph)
		{
			SolidBrush brush = new SolidBrush(this.BckgndColor);
			// The state panel is filled first, then the row background over RectDraw. The brush is
			// disposed after use.
			_EqtState.FillBKColor(graph);
			graph.FillRectangle(brush,this.RectDraw.X,this.RectDraw.Y,this.RectDraw.Width,this.RectDraw.Height);
			brush.Dispose();
		}
        #endregion
        #region
		public bool Contains(Point pt)
		{
			Rectangle rect  = new Rectangle(this.RectDraw.X,this.RectDraw.Y,this.RectDraw.Width,this.RectDraw.Height);
			return rect.Contains(pt);
		}
        #endregion
		#region
		private void DrawCurrTimeLine(Graphics graph)
		{
			DateTime dtBeginTime = CurrentTime;
			// The visible window spans RectDraw.Width/ScaleLength whole minutes; for example,
			// width 1200 at 4 px per minute gives 300 minutes.
			DateTime dtEndTime   = CurrentTime + new TimeSpan(0,0,RectDraw.Width/ScaleLength,0,0);
			TimeSpan ts;
			int    nXPos;			
			if(System.DateTime.Now >= dtBeginTime && System.DateTime.Now <= dtEndTime )
			{
				ts      = System.DateTime.Now-dtBeginTime;
				// The marker X is the row start plus rounded elapsed minutes times the scale. For
				// 37.6 minutes at scale 4, it is 38*4 = 152 px in.
				nXPos   = this.RectDraw.X + ToInt32(ts.TotalMinutes)*this.ScaleLength;
				Pen pen = new Pen(Color.Red,2);
				graph.DrawLine(pen,nXPos,this.RectDraw.Y,nXPos,this.RectDraw.Bottom);
				pen.Dispose();
			}
		}
		#endregion
		#region
		public void Draw(Graphics graph,int graphHeight)
		{
			// The state panel, bottom line and dashed plan separator are drawn before the clip is
			// set, so they are not limited to the row.
			_EqtState.Draw(graph,graphHeight);
			DrawBottomLine(graph);
			if(UiType==7)
			{
				DrawEdgeLine(graph);
			}
			// The clip is inset 1 px on each side, so bars that extend past the time window cannot
			// paint over the state panel or the neighbouring area.
			Rectangle rect = new Rectangle(this.RectDraw.X+1,this.RectDraw.Y,this.RectDraw.Width-2,this.RectDraw.Height);
			Region region = new Region(rect);
			graph.SetClip(region,CombineMode.Intersect);
			// The paint order is halts, then heats, then plans, so later kinds cover earlier ones
			// where they overlap.
			if(_ArrFix!=null)
			{
				RectEqtHalt item;
				foreach(DictionaryEntry de in _ArrFix)
				{
					item = (RectEqtHalt)de.Value;
					// Bars entirely outside the row horizontally are skipped. Bars that touch the
					// edge are drawn and then trimmed by the clip.
					if(item.X <= rect.Right && item.X + item.Width >= rect.Left)
					{
						item.Draw(graph,UiType==7);
					}
				}
			}
			if(_ArrTask!=null)
			{
				RectHeat item;
				foreach(DictionaryEntry de in _ArrTask)
				{
					item = (RectHeat)de.Value;
					// Each heat is drawn in its own try block, so one failing bar does not stop
					// the rest from being painted.
					try
					{
						if(item.X <= rect.Right && item.X + item.Width >= rect.Left)
						{
							item.Draw(graph);
						}
					}
					catch(Exception ex)
					{
						string str=ex.Message;
					}
				}
			}
			if(_ArrPlan!=null)
			{
				if(UiType==7)
				{
					RectAssigned item;
					foreach(DictionaryEntry de in _ArrPlan)
					{
						item = (RectAssigned)de.Value;
						try
						{
							if(item.X <= rect.Right && item.X + item.Width >= rect.Left)
								item.Draw(graph);
						}
						catch(Exception ex)
						{
					  
							string str=ex.Message;
						}
					}
				}
			}
			// The clip must be reset here, or later drawing on the same Graphics would stay
			// limited to this row.
			graph.ResetClip();
			region.Dispose();
		}
		#endregion
		#region
		private void DrawEdgeLine(Graphics graph)
		{
			Pen pen = new Pen(BottomLineColor, 1);
			// Dash pattern of 8 px on and 8 px off, drawn 20 px above the row bottom, marking the
			// top of the plan strip.
			float[] fDashStyle = new float[ 4 ];
			fDashStyle[0] = 8;
			fDashStyle[1] = 8;
			fDashStyle[2] = 8;
			fDashStyle[3] = 8;
			
			pen.DashPattern = fDashStyle;
			graph.DrawLine(pen,this.RectDraw.X,this.RectDraw.Y + this.RectDraw.Height- 20,this.RectDraw.X + this.RectDraw.Width,this.RectDraw.Y + this.RectDraw.Height- 20);
			pen.Dispose();
		}
		private void DrawBottomLine(Graphics graph)
		{
			Pen pen = new Pen(BottomLineColor,1);
			graph.DrawLine(pen,this.RectDraw.X,this.RectDraw.Y + this.RectDraw.Height,this.RectDraw.X + this.RectDraw.Width,this.RectDraw.Y + this.RectDraw.Height);
			pen.Dispose();
		}
		private  bool PtInRect(int XS,int YS,int x0,int y0,int nWidth,int nHeight)
		{
			// Unlike Rectangle.Contains, this test includes the right and bottom edges. For X=10
			// and Width=20, x=30 is a hit here but not there.
			if(XS<=x0+nWidth && XS>=x0 && YS>=y0 && YS<=y0+nHeight) return true;
			else return false;
		}
		private  bool PtInRect(int XS,int YS,Rectangle rect)
		{
			if(XS<=rect.X+rect.Width && XS>=rect.X && YS>=rect.Y && YS<=rect.Y+rect.Height) return true;
			else return false;
		}
        #endregion
        #region
		public void DisActiveAllTask()
		{
			// Clears Active on heats, and on plans when UiType is 7. Halt flags are left as they
			// are.
			foreach(DictionaryEntry de in _ArrTask)
			{
 
				((RectHeat)de.Value).Active = false;
			}
			if(UiType==7)
			{
				foreach(DictionaryEntry de in _ArrPlan)
				{
					((RectAssigned)de.Value).Active = false;
				}
			}
		}

		private int ToInt32(double dbVal)
		{
			// Convert.ToInt32 rounds half to even, so 2.5 minutes becomes 2 and 3.5 becomes 4.
			return System.Convert.ToInt32(dbVal);
		}

		 /// <summary>
		 /// X is nBeginPos plus minutes from currentTime times pixels per minute, so a heat
		 /// starting 90 minutes after currentTime at a scale of 4 gets X = nBeginPos + 360, the
		 /// same as the reverse methods read back. Width is duration times scale.
		 /// </summary>
		 public void CacuPosScale(int nBeginPos,DateTime currentTime,int nScaleLength)
		 {
			 TimeSpan ts;
			 if(_ArrTask!=null)
			 {
				 foreach(DictionaryEntry de in _ArrTask)
				 {
					 // A bar that begins before currentTime gets an X left of nBeginPos. Draw then
					 // skips it or trims it with the clip.
					 ts = ((RectHeat)de.Value).BeginTime - currentTime;
					 ((RectHeat)de.Value).X = nBeginPos + ToInt32(ts.TotalMinutes * nScaleLength);

					 ts = ((RectHeat)de.Value).EndTime - ((RectHeat)de.Value).BeginTime;
					 ((RectHeat)de.Value).Width    = ToInt32(ts.TotalMinutes * nScaleLength);
				 }
			 }
			 if(_ArrFix!=null)
			 {
				 foreach(DictionaryEntry de in _ArrFix)
				 {
					 ts = ((RectEqtHalt)de.Value).BeginTime - currentTime;
					 ((RectEqtHalt)de.Value).X = nBeginPos + ToInt32(ts.TotalMinutes * nScaleLength);
					 ts = ((RectEqtHalt)de.Value).EndTime - ((RectEqtHalt)de.Value).BeginTime;
					 ((RectEqtHalt)de.Value).Width = ToInt32(ts.TotalMinutes * nScaleLength);
				 }
			 }
			 if(_ArrPlan!=null)
			 {
				 if(UiType==7)
				 {
					 foreach(DictionaryEntry de in _ArrPlan)
					 {
						 ts = ((RectAssigned)de.Value).BeginTime - currentTime;
						 ((RectAssigned)de.Value).X    = nBeginPos + ToInt32(ts.TotalMinutes * nScaleLength);

						 ts = ((RectAssigned)de.Value).EndTime - ((RectAssigned)de.Value).BeginTime;
						 ((RectAssigned)de.Value).Width    = ToInt32(ts.TotalMinutes * nScaleLength);
					 }
				 }
			 }
		 }
		 #region get selected Rect
		 //选中的Rect
		 public bool GetRectTimeInfo(int nBeginPos,DateTime currentTime,int nScaleLength,ref RectSelected SelectedNode,ref DateTime beginTime,ref DateTime endTime)
		 {
			 // Looks up by the selected node's ID and passes it to the string overload.
			 string strStoveID = SelectedNode.strID;
			 return GetRectTimeInfo(nBeginPos,currentTime,nScaleLength,strStoveID,ref beginTime,ref endTime);
		 }
		 //指定要查找的ID
		 public bool GetRectTimeInfo(int nBeginPos,DateTime currentTime,int nScaleLength,string strStoveID,ref DateTime beginTime,ref DateTime endTime)
		 {
			 int nPos;
			 // The search order is heats, then halts, then plans (UiType 7), and the first match
			 // wins. The derived times are stored on the bar as well as returned.
			 if(_ArrTask.Contains(strStoveID))
			 {
				 RectHeat task = _ArrTask[strStoveID];
				 // The pixel difference is divided as integers before rounding, so it is
				 // truncated. At scale 4, X = nBeginPos+362 gives 90 minutes, not 90.5.
				 nPos = ToInt32((task.X - nBeginPos)/nScaleLength);
				 task.BeginTime = currentTime + new TimeSpan(0,0,nPos,0,0);
				 nPos = ToInt32((task.X + task.Width - nBeginPos)/nScaleLength);
				 task.EndTime  = currentTime + new TimeSpan(0,0,nPos,0,0);
				 beginTime    = task.BeginTime;
				 endTime      = task.EndTime;
				 return true;
			 }
			 else if(_ArrFix.Contains(strStoveID))
			 {
				 RectEqtHalt task = _ArrFix[strStoveID];
				 nPos = ToInt32((task.X - nBeginPos)/nScaleLength);
				 task.BeginTime = currentTime + new TimeSpan(0,0,nPos,0,0);
				 nPos = ToInt32((task.X + task.Width - nBeginPos)/nScaleLength);
				 task.EndTime  = currentTime + new TimeSpan(0,0,nPos,0,0);
				 beginTime    = task.BeginTime;
				 endTime      = task.EndTime;
				 return true;
			 }
			 else if(UiType==7 && _ArrPlan.Contains(strStoveID))
			 {
				 RectAssigned task = _ArrPlan[strStoveID];
				 nPos = ToInt32((task.X - nBeginPos)/nScaleLength);
				 task.BeginTime = currentTime + new TimeSpan(0,0,nPos,0,0);
				 nPos = ToInt32((task.X + task.Width - nBeginPos)/nScaleLength);
				 task.EndTime  = currentTime + new TimeSpan(0,0,nPos,0,0);
				 beginTime    = task.BeginTime;
				 endTime      = task.EndTime;
				 return true;
			 }
			 return false;
		 }
		 #endregion
		 //在时间改变时,更新选中的BarRect的时间
		public bool CacSelRectTimeScale(int nBeginPos,DateTime currentTime,int nScaleLength,ref RectSelected SelectedNode)
		{
 
			int nPos;
			// Same mapping as GetRectTimeInfo, but it only updates the matched bar's times and
			// returns nothing else.
			if(_ArrTask.Contains(SelectedNode.strID))
			{
				RectHeat task = _ArrTask[SelectedNode.strID];
				nPos = ToInt32((task.X - nBeginPos)/nScaleLength);
				task.BeginTime = currentTime + new TimeSpan(0,0,nPos,0,0);
				nPos = ToInt32((task.X + task.Width - nBeginPos)/nScaleLength);
				task.EndTime  = currentTime + new TimeSpan(0,0,nPos,0,0);
				return true;
			}
			else if(_ArrFix.Contains(SelectedNode.strID))
			{
				RectEqtHalt task = _ArrFix[SelectedNode.strID];
				nPos = ToInt32((task.X - nBeginPos)/nScaleLength);
				task.BeginTime = currentTime + new TimeSpan(0,0,nPos,0,0);
				nPos = ToInt32((task.X + task.Width - nBeginPos)/nScaleLength);
				task.EndTime  = currentTime + new TimeSpan(0,0,nPos,0,0);
				return true;
			}
			else if(UiType==7 && _ArrPlan.Contains(SelectedNode.strID))
			{
				RectAssigned task = _ArrPlan[SelectedNode.strID];
				nPos = ToInt32((task.X - nBeginPos)/nScaleLength);
				task.BeginTime = currentTime + new TimeSpan(0,0,nPos,0,0);
				nPos = ToInt32((task.X + task.Width - nBeginPos)/nScaleLength);
				task.EndTime  = currentTime + new TimeSpan(0,0,nPos,0,0);
				return true;
			}
			return false;
		}
		//用于计算炉、检修计划和生产计划的时间比例
		 public void CacuTimeScale(int nBeginPos,DateTime currentTime,int nScaleLength)
		 {
			 int nPos;
			 string strTraceInfo;
			 // Only the heat loop is inside the try. If it fails, for example because nScaleLength
			 // is zero, the halts and plans are still processed, but a zero scale then throws in
			 // the halt loop.
			 try
			 {
				 foreach(DictionaryEntry de in _ArrTask)
				 {
					 nPos = ToInt32((((RectHeat)de.Value).X - nBeginPos)/nScaleLength);
					 ((RectHeat)de.Value).BeginTime = currentTime + new TimeSpan(0,0,nPos,0,0);
					 nPos = ToInt32((((RectHeat)de.Value).X + ((RectHeat)de.Value).Width - nBeginPos)/nScaleLength);
					 ((RectHeat)de.Value).EndTime  = currentTime + new TimeSpan(0,0,nPos,0,0);
 
				 }
			 }
			 catch(Exception ex)
			 {
				 strTraceInfo = ex.Message;
			 }
			 foreach(DictionaryEntry de in _ArrFix)
			 {
				 nPos = ToInt32((((RectEqtHalt)de.Value).X - nBeginPos)/nScaleLength);
				 ((RectEqtHalt)de.Value).BeginTime = currentTime + new TimeSpan(0,0,nPos,0,0);
				 nPos = ToInt32((((RectEqtHalt)de.Value).X + ((RectEqtHalt)de.Value).Width - nBeginPos)/nScaleLength);
				 ((RectEqtHalt)de.Value).EndTime  = currentTime + new TimeSpan(0,0,nPos,0,0);
			 }
			 if(UiType==7)
			 {
				 foreach(DictionaryEntry de in _ArrPlan)
				 {
					 nPos = ToInt32((((RectAssigned)de.Value).X - nBeginPos)/nScaleLength);
					 ((RectAssigned)de.Value).BeginTime = currentTime + new TimeSpan(0,0,nPos,0,0);
					 nPos = ToInt32((((RectAssigned)de.Value).X + ((RectAssigned)de.Value).Width - nBeginPos)/nScaleLength);
					 ((RectAssigned)de.Value).EndTime  = currentTime + new TimeSpan(0,0,nPos,0,0);
				 }
			 }
		 }
		#endregion
		#region function about DoubleClick
		public void DoubleClick(int xPos,int yPos)
		{
			Rectangle sRect;
			// Uses the edge-inclusive PtInRect and forwards the click to every heat under the
			// point, including hidden ones.
			foreach(DictionaryEntry de in _ArrTask)
			{
 
				sRect = new Rectangle(((RectHeat)de.Value).X,((RectHeat)de.Value).Y,((RectHeat)de.Value).Width,((RectHeat)de.Value).Height);
				if(PtInRect(xPos,yPos,sRect))
				{
					((RectHeat)de.Value).DoubleClick(xPos,yPos);
				}
			}
		}
        #endregion
        #region flatmove
		public  void FlatMove(string strId,int  nOffset)
		{
			foreach(DictionaryEntry de in _ArrTask)
			{
				// Moves only the first heat with the ID and flags that heat, not the row, as
				// refreshed.
				if(((RectHeat)de.Value).m_strID==strId)
				{
					((RectHeat)de.Value).RectFlatMove(nOffset);
					((RectHeat)de.Value).Refreshed = true;
					return ;
				}
			}
		}
        #endregion
		/// <summary>
		/// The coordinates are not used. It returns the first heat whose Active flag was left set
		/// by FindRect, or null if there is none.
		/// </summary>
		public string GetActiveTaskID(int xPos,int yPos)
		{
			foreach(DictionaryEntry de in _ArrTask)
			{
 
				if(((RectHeat)de.Value).Active)
				{
					return ((RectHeat)de.Value).m_strID;
				}
			}
			return null;
		}

		public void ApplyColorConfig(ref RectSelected SelectedNode,string colorSmelt,string colorMakeBill)
		{
			foreach(DictionaryEntry de in _ArrTask)
			{
				// Every heat in the selected plan is recoloured. Heat colours change only when a
				// task ID was selected, since an empty ID would match heats with an empty task ID.
				if(((RectHeat)de.Value).m_strPlanID==SelectedNode.strPlanID)
				{
					((RectHeat)de.Value).ColorPlan = Color.FromName(colorMakeBill);
				}
				if(SelectedNode.strTaskID!="" && ((RectHeat)de.Value).m_strTaskID==SelectedNode.strTaskID)
				{
					((RectHeat)de.Value).ColorHeat= Color.FromName(colorSmelt);
				}
			}
			if(UiType==7)
			{
				foreach(DictionaryEntry de in _ArrPlan)
				{
					if(((RectAssigned)de.Value).m_strPlanID==SelectedNode.strPlanID)
					{
						((RectAssigned)de.Value).m_ColorBK = Color.FromName(colorMakeBill);
					}
				}
			}
		}

		private string GetHeatProcessID(string strID,string strAnswer)
		{
			// strAnswer must hold at least three comma-separated integers, and strID must be at
			// least 2 characters long; otherwise Convert or Substring throws.
			string[] vFields = strAnswer.Split(new char[]{','});
			int nMntID  = Convert.ToInt32(vFields[0]);
 
			
			int nSeqNo  = Convert.ToInt32(vFields[1]);
			int nDate   = Convert.ToInt32(vFields[2]);
			string strHeatProcessID;
			// The ID is built as: last two characters of strID, sequence+1 padded to 2 digits,
			// two-digit current year, date field+6, then the first field padded to 5. For strID
			// "H12345" and answer "7,3,15", this is "45", "04", the year, "21", "00007".
			strHeatProcessID = strID.Substring(strID.Length-2,2);
			string strTemp           = (++nSeqNo).ToString();
			strTemp         = strTemp.PadLeft (2,'0');
			strHeatProcessID += strTemp;
			strHeatProcessID += DateTime.Now.ToString("yyyy").Substring(2,2);
			nDate           +=6;
			strHeatProcessID+= nDate.ToString();
			strTemp          = nMntID.ToString();
			strTemp          = strTemp.PadLeft(5,'0');
			strHeatProcessID    += strTemp;
			return strHeatProcessID;
		}
        /// <summary>
        /// 更新加热炉的时间
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strAnswer"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
		public bool  EndHeatOperator(string strID,string strAnswer,ref string strSQL)
		{
 
			string sSql="";
			foreach(DictionaryEntry de in _ArrTask)
			{
 
				if(((RectHeat)de.Value).m_strID==strID)
				{
					((RectHeat)de.Value).EndTime = DateTime.Now;
					TimeSpan ts                       = ((RectHeat)de.Value).EndTime - ((RectHeat)de.Value).BeginTime;
					int nMin                     = Convert.ToInt32(ts.TotalMinutes);
					sSql                        +="update PNM_JOBEXECPROCESS set EXECDURATION = ";
					sSql                        +=nMin.ToString();
					sSql                        +=" where HEATPROCESSNO = '";
					sSql                        +=GetHeatProcessID(((RectHeat)de.Value).m_strID , strAnswer).Replace("'","''");
					sSql                        +="'";

					strSQL=sSql;
					return true;
				}
			}
			return false;
		}
		public bool  HeatOperator(string strID,string strAnswer,ref string strSQL)
		{
 
			string sSql="";
			foreach(DictionaryEntry de in _ArrTask)
			{
 
				if(((RectHeat)de.Value).m_strID==strID)
				{
					// The planned start is kept before the heat is moved to start now with the
					// same rounded duration. The delay field is the number of minutes from that
					// planned start to now.
					DateTime dtPlanBegin = ((RectHeat)de.Value).BeginTime;
					TimeSpan ts                       = ((RectHeat)de.Value).EndTime - ((RectHeat)de.Value).BeginTime;
					int nMin                     = Convert.ToInt32(ts.TotalMinutes);
					((RectHeat)de.Value).BeginTime = DateTime.Now;
					((RectHeat)de.Value).EndTime   = DateTime.Now + new TimeSpan(0,0,nMin,0,0);

				   
					sSql                        ="insert into JH_SCPC(DETAILPLANROWID,LH,PLANSTARTTIME,PLANTIMEUSED,";
					sSql                        +="FACTSTARTTIME,FACTTIMEUSED,TIMEDELAYED,STATUS) values('";
					sSql                        +=GetHeatProcessID(((RectHeat)de.Value).m_strID , strAnswer).Replace("'","''");
					sSql                        +="','";
					sSql                        +=(((RectHeat)de.Value).m_strTaskID ?? "").Replace("'","''");
					sSql                        +="'";
					sSql                        +=",to_date('";
					sSql                        +=dtPlanBegin.ToString("yyyy-MM-dd HH:mm:ss");
					sSql                        +="','yyyy-mm-dd hh24:mi:ss'),";
					sSql                        +=nMin.ToString();
					sSql                        +=",to_date('";
					sSql                        +=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					sSql                        +="','yyyy-mm-dd hh24:mi:ss'),";
					sSql                        +=nMin.ToString();
					sSql                        +=",";
					// For example, if the plan began 45 minutes ago with a 60-minute duration, the
					// bar now runs from now to now+60 and the delay written is 45.
					ts = DateTime.Now - dtPlanBegin;
					nMin = Convert.ToInt32(ts.TotalMinutes);
					sSql                        +=nMin.ToString();
					sSql                        +=",'03') ";
 
					strSQL=sSql;
					return true;
				}
			}
			return false;
		}
		public void LinkTo(ref RectSelected SelectedNode,ref RectSelected rectFind)
		{
			// Attaches the selected heat to the found bar's plan and task, copies its colours, and
			// clears the IPP flag so EmptyIppPlanData no longer removes it.
			foreach(DictionaryEntry de in _ArrTask)
			{
				if(((RectHeat)de.Value).m_strID==SelectedNode.strID)
				{
					((RectHeat)de.Value).m_strPlanID = rectFind.strPlanID;
					((RectHeat)de.Value).m_strTaskID = rectFind.strTaskID;
					((RectHeat)de.Value).ColorPlan   = rectFind.ColorPlan;
					((RectHeat)de.Value).ColorHeat   = rectFind.ColorTask;
					((RectHeat)de.Value).m_bIpp      = false;
				}
			}
		}
		public bool GetSelectBarDetail(ref RectSelected SelectedNode,ref DateTime beginTime,ref int nMinute,ref int nTrace)
		{
			foreach(DictionaryEntry de in _ArrTask)
			{
				if(((RectHeat)de.Value).m_strID==SelectedNode.strID)
				{
					beginTime  = ((RectHeat)de.Value).BeginTime;
					TimeSpan ts     = ((RectHeat)de.Value).EndTime - beginTime;
					nMinute    = Convert.ToInt32(ts.TotalMinutes);
					// nTrace is set to 1 only on a heat hit. Plans and halts are not searched by
					// this overload.
					nTrace     = 1;
					return true;
				}
			}
			return false;
		}
		public  bool GetSelectBarDetail(ref RectSelected SelectedNode,ref int beginPos)
		{
			// Returns the left X of the first bar with the ID, searching heats, then plans (UiType
			// 7), then halts.
			foreach(DictionaryEntry de in _ArrTask)
			{
				if(((RectHeat)de.Value).m_strID==SelectedNode.strID)
				{
					beginPos  = ((RectHeat)de.Value).X;
					return true;
				}
			}
			if(UiType==7)
			{
				foreach(DictionaryEntry de in _ArrPlan)
				{
					if(((RectAssigned)de.Value).m_strID==SelectedNode.strID)
					{
						beginPos = ((RectAssigned)de.Value).X;
						return true;
					}
				}
			}
			foreach(DictionaryEntry de in _ArrFix)
			{
				if(((RectEqtHalt)de.Value).m_strID==SelectedNode.strID)
				{
					beginPos = ((RectEqtHalt)de.Value).X;
					return true;
				}
			}
			return false;
		}
		
		#region 放置在轧程序的任务标签，如果主程序的用户双击或拖动，把标签自动释放掉
		public void RemoveProgramLabel()
		{
			foreach(DictionaryEntry de in _ArrTask)
			{
				// Clearing m_bProgramer lets CheckList age out these heats again.
				if(((RectHeat)de.Value).m_bProgramer)((RectHeat)de.Value).m_bProgramer=false;
			}
		}
		#endregion

		#region reduce the resource
		public void CheckList()
		{
			// Bars whose CurrentTime is more than 5 minutes old are hidden, and those more than 10
			// minutes old are removed. A bar 7 minutes old stays in the list but hidden.
			TimeSpan tsInvisible= new TimeSpan(0,0,5,0,0);
			TimeSpan tsRemove   = new TimeSpan(0,0,10,0);
			foreach(DictionaryEntry de in _ArrTask)
			{
				// Heats flagged m_bProgramer are exempt from ageing until RemoveProgramLabel
				// clears the flag.
				if(((RectHeat)de.Value).m_bProgramer)//主程序不负责消毁资源
				{
					continue;
				}
				if(System.DateTime.Now-((RectHeat)de.Value).CurrentTime>tsInvisible)
				{
					((RectHeat)de.Value).Visible = false;
				}
				if(System.DateTime.Now-((RectHeat)de.Value).CurrentTime>tsRemove)
				{
					_ArrTask.Remove(((RectHeat)de.Value).m_strID);
				}
			}
			foreach(DictionaryEntry de in _ArrPlan)
			{
				if(System.DateTime.Now-((RectAssigned)de.Value).CurrentTime>tsInvisible)
				{
					((RectAssigned)de.Value).Visible = false;
				}
				if(System.DateTime.Now-((RectAssigned)de.Value).CurrentTime>tsRemove)
				{
					_ArrPlan.Remove(((RectAssigned)de.Value).m_strID);
				}
			}
			foreach(DictionaryEntry de in _ArrFix)
			{
				if(System.DateTime.Now-((RectEqtHalt)de.Value).CurrentTime>tsInvisible)
				{
					((RectEqtHalt)de.Value).Visible = false;
				}
				if(System.DateTime.Now-((RectEqtHalt)de.Value).CurrentTime>tsRemove)
				{
					_ArrFix.Remove(((RectEqtHalt)de.Value).m_strID);
				}
			}
		}

		public void Dispose()
		{
			// Clears the three bar lists; the state panel and its bitmaps are not touched.
			_ArrPlan.Clear();
			_ArrTask.Clear();
			_ArrFix.Clear();
		}
		#endregion
		#region 
		public bool DeleteTaskPath(string strID)
		{		
			if(_ArrTask==null)
			{
				return false;
			}
			foreach(DictionaryEntry de in _ArrTask)
			{
				// Removes only the first heat found for the task ID, and returns true after that
				// one removal.
				if(((RectHeat)de.Value).m_strTaskID==strID)
				{
					_ArrTask.Remove(((RectHeat)de.Value).m_strID);
					return true;
				}
			}
			return false;
		}
		//去掉计划中已经被计划管理员用AC_DEVICE取消的检修计划
		public void CheckRectEqtHaltAssigned(ref RectEqtHaltList hashList)
		{
			if(_ArrFix!=null)
			{
				// Walks halts by position. After a removal it steps j and i back, so the next
				// halt, which moves into slot j, is still checked. Halts whose ID is not in
				// hashList are dropped.
				for(int i=_ArrFix.Count,j=0;j<i;j++)
				{
					if(!hashList.Contains(_ArrFix[j].m_strID))
					{
						_ArrFix.Remove(_ArrFix[j].m_strID);
						j--;i--;
					};
				}
			}
		}
		#endregion
		#region 获取Rect信息，用于左右移动

		public  bool GetStoveRectAssignedByHeatID(string strHeatID,ref RectHeat CopyHeat)
		{
			if(_ArrTask.Contains(strHeatID))
			{
				RectHeat heat = _ArrTask[strHeatID];
				// Copies into the caller's existing object through Clone, so CopyHeat must already
				// be an instance; the stored heat itself is not returned.
				CopyHeat.Clone(ref heat);
				return true;
			}
			return false;
		}
		public  bool GetMakeBillRectByMakingBillID(string strMakebill,ref RectAssigned CopyPlan)
		{
			if(_ArrPlan==null)
			{
				return false;
			}
			else if(_ArrPlan.Contains(strMakebill))
			{
				RectAssigned item = _ArrPlan[strMakebill];
				// Same copy-out rule as for heats. A null _ArrPlan is treated as not found.
				CopyPlan.Clone(ref item);
				return true;
			}
			return false;
		}
		#endregion
	}
}

/*
 * Lays out and draws a stack of equipment rows on a time axis for a Gantt chart, and routes mouse
 * hits, selection, moves and lookups to those rows. Each row is an EquipmentLine held in
 * _arrDevice, in the order it was added. CalculateRects stacks the rows top to bottom. The
 * time-to-pixel methods map minutes from CurrentTime to x positions using ScaleLength pixels per
 * minute, measured from RectDraw.X. Draw paints in a fixed order: the buffered background grid,
 * then the rows, then the red selection outlines, then the current-time line. Most queries stop at
 * the first row that claims a point or an ID.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Threading;

using Core.Mes.Schedule;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// Summary description for EquipmentsMgt.
	/// </summary>
	public class EquipmentsMgt : RectBaseObj
	{
		/// <summary>
		/// Every entry is cast to EquipmentLine wherever it is read, so only rows of that type may
		/// be added.
		/// </summary>
		public System.Collections.ArrayList _arrDevice; 
        /// <summary>
        /// Hold string IDs. DrawSelctMakingBill and DrawSelctStovePlan outline each ID that some
        /// row can find.
        /// </summary>
        public ArrayList m_SelectMakingBillList;
        public ArrayList m_SelectStoveList;
        public Image _DebugImage;
		/// <summary>
		/// When false, DrawEquipmentArea skips drawing the rows but still draws the background and
		/// the selection outlines.
		/// </summary>
		private bool	_CanPaint;
		private bool	_bCheckList;
		private Thread CheckThread;

		public bool CanPaint
		{
			get
			{
				return _CanPaint;
			}
			set
			{
				_CanPaint = value;
			}
		}

		public int Count
		{
			get
			{
				return _arrDevice.Count;
			}
		}

		public bool bCheckList
		{
			get
			{
				return _bCheckList;
			}
			set
			{
				_bCheckList = value;
			}
		}

		private void InitThread()
		{
			// Starts a lowest-priority thread on EntityCheck. The thread name stays as given.
			CheckThread = new Thread(new ThreadStart(EntityCheck));
			CheckThread.Name     = "任务计划实体检查线程";
			CheckThread.Priority = ThreadPriority.Lowest;
			CheckThread.Start();
		}

		/// <summary>
		/// Init runs after the row list exists, so the object is fully set up before it returns.
		/// </summary>
		public EquipmentsMgt(Rectangle rect)
		{
			RectDraw							= rect;
			_CanPaint							= true;
			_bCheckList							= true;
			_arrDevice							= new ArrayList();

			Init();
		}

		private int ToInt32(double dbVal)
		{
			return Convert.ToInt32(dbVal);
		}

		public void GetDeviceInfo(int xPos, int yPos, ref string DeviceName,ref string strSmeltingID,ref int nIndex)
		{
			// Hit-tests against each row's equipment-state rectangle, not the full row. Only the
			// first match fills the ref values; if nothing matches they are left as passed in.
			EquipmentState state;
			Rectangle rect;

			foreach (EquipmentLine device in _arrDevice)
			{
				state = device._EqtState;
				rect = new Rectangle(state.RectDraw.X, state.RectDraw.Y, state.RectDraw.Width, state.RectDraw.Height);
				if (rect.Contains(xPos, yPos))
				{
					device._EqtState.GetDeviceInfo(xPos, yPos, ref DeviceName,  ref strSmeltingID,ref nIndex);
					return;
				}
			}

		}

		/// <summary>
		/// Only the first row whose rectangle contains the point is consulted; its answer is
		/// returned even if a later row could also match.
		/// </summary>
		public bool GetDeviceInfo(int xPos, int yPos,ref string strHeatID,ref string strSmeltingID,ref string strPlanID)
		{
			Rectangle rect;
			
			foreach (EquipmentLine device in _arrDevice)
			{
				rect = new Rectangle(device.RectDraw.X, device.RectDraw.Y, device.RectDraw.Width, device.RectDraw.Height);
				if (rect.Contains(xPos, yPos))
				{
					if (device.GetRectInfo(xPos, yPos, ref strHeatID, ref strSmeltingID, ref strPlanID))
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			return false;
		}

		public void DrawSingleSelectStovePlan(ref RectHeat heatRect, Graphics graph)
		{
			Rectangle rect = new System.Drawing.Rectangle();
			rect.X		= heatRect.X  ;
			rect.Y		= heatRect.Y ;
			rect.Width	= heatRect.Width;
			rect.Height	= heatRect.Height;
			// Draws a 2-pixel red outline at the rectangle's current position. The pen is disposed
			// at once, so each call allocates its own.
			Pen p				= new Pen(Color.Red, 2.0F);
			graph.DrawRectangle(p, rect);
			p.Dispose();
		}

		public void DrawSingleSelectMakingBill(ref RectAssigned BillRect, Graphics graph)
		{
			Rectangle reAssigned = new System.Drawing.Rectangle();
			reAssigned.X		= BillRect.X  ;
			reAssigned.Y		= BillRect.Y ;
			reAssigned.Width	= BillRect.Width;
			reAssigned.Height	= BillRect.Height;
			Pen p				= new Pen(Color.Red, 2.0F);
			graph.DrawRectangle(p, reAssigned);
			p.Dispose();
		}

		public void DrawSelctStovePlan(Graphics graph)
		{
            RectHeat stoveRect;
            if (m_SelectStoveList == null || m_SelectStoveList.Count == 0)
                return;

			int nCount = m_SelectStoveList.Count;
			for (int i=0; i<nCount; i++)
			{
				// A non-string entry makes this cast throw. Null entries and IDs that no row can
				// find are simply not outlined.
				string strHeatID = (string)m_SelectStoveList[i];
                if (strHeatID != null)
                {
                    stoveRect = GetStoveRectAssignedByheatID(strHeatID);
                    if (stoveRect != null)
                    {
                        DrawSingleSelectStovePlan(ref stoveRect, graph);
                    }
                }
			}
		}

		public void DrawSelctMakingBill(Graphics graph)
		{
			RectAssigned billRect;
			if (m_SelectMakingBillList ==null || m_SelectMakingBillList.Count == 0)
				return;

			int nCount = m_SelectMakingBillList.Count;
			for (int i=0; i<nCount; i++)
			{
				string strMakeBillID = (string)m_SelectMakingBillList[i];
                if (strMakeBillID != null)
                {
                    billRect = GetMakeBillRectByMakingBillID(strMakeBillID);
                    if (billRect != null)
                        DrawSingleSelectMakingBill(ref billRect, graph);
                }
			}
		}

		public RectAssigned GetMakeBillRectByMakingBillID(string strMakeBillID)
		{
			RectAssigned billRect;
			foreach (EquipmentLine device in _arrDevice)
			{
				// Each row gets a new object to fill. The first row that reports success returns
				// it, and null means no row knows the ID.
				billRect = new RectAssigned();
				if ( device.GetMakeBillRectByMakingBillID(strMakeBillID,ref billRect))
				{
					return billRect;
				}
			}
			return null;
		}

		public RectHeat GetStoveRectAssignedByheatID(string strHeatID)
		{
			RectHeat stoveRect;
			foreach (EquipmentLine device in _arrDevice)
			{
				stoveRect = new RectHeat();
				if ( device.GetStoveRectAssignedByHeatID(strHeatID,ref stoveRect))
				{
					return stoveRect;
				}
			}
			return null;
		}

		public void EdgeTimeChange(DateTime dtCurent, DateTime dtBegin, DateTime dtEnd)
		{
			try
			{
				// The old current time is kept so the rows can be shifted by the difference in
				// pixels. Example: moving 30 minutes forward with ScaleLength 2 passes 60 to each
				// row.
				DateTime dtOldCurrent = CurrentTime;
				CurrentTime		= dtCurent;
				BeginTime		= dtBegin;
				EndTime			= dtEnd;
				// Any exception in the shift is swallowed, so the times above may already be set
				// when it occurs.
				Refreshed		= true;
				TimeSpan tsShift;
				int		nOffsetX;

				foreach (EquipmentLine device in _arrDevice)
				{
					tsShift = CurrentTime - dtOldCurrent;
					nOffsetX = ToInt32(tsShift.TotalMinutes * ScaleLength);
					device.OffsetXPos(nOffsetX);
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// These index straight into the row list; an index out of range throws from ArrayList.
		/// </summary>
		public int GetDeviceType(int nIndex)
		{
			return ((EquipmentLine)_arrDevice[nIndex]).UiType;
		}

		public string GetDeviceName(int nIndex)
		{
			return ((EquipmentLine)_arrDevice[nIndex]).UiName;
		}
		public int GetFixPlanCount(int nIndex)
		{
			return ((EquipmentLine)_arrDevice[nIndex]).m_nFixCount;
		}
		public DateTime getTaskEndTime(int nIndex)
		{
			return ((EquipmentLine)_arrDevice[nIndex]).getTaskEndTime();
		}



		public void TimeConvertToPos()
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				// Each row recomputes its bars from the same origin, current time and scale, so
				// this must follow any change to those values.
				device.CacuPosScale(RectDraw.X, CurrentTime, ScaleLength);
			}
		}
		//for getting time by point.
		public DateTime GetPointTimePos(Point pt)
		{
			// Integer division truncates toward zero. Example: RectDraw.X 100, pt.X 135,
			// ScaleLength 2 gives 17 minutes after CurrentTime. ScaleLength 0 throws.
			int nPointOffsetX = pt.X - RectDraw.X;
			int nOffsetMinutes = nPointOffsetX/ScaleLength;
			return CurrentTime + new TimeSpan(0, 0, nOffsetMinutes, 0, 0);
		}

		public void DeviceClearTask()
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				device.ClearTask();
			}
		}

		public void DeviceClearPlan()
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				device.ClearPlan();
			}
		}

		public string HitTestDeviceRegion(Point pt)
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				if (device.Contains(pt))
							return device.UiName;
			}
			return "";
		}
		public void TimeConvertToPos(ref RectHeat task)
		{
			// Width is duration × scale, and X is offset from the origin by (begin − current) ×
			// scale. Only X and Width change. Example: current 08:00, begin 08:30, end 09:15,
			// scale 2, origin 100 gives X 160 and Width 90. Convert.ToInt32 rounds half to even.
			TimeSpan ts = task.EndTime - task.BeginTime;
			int		nWidth = ToInt32(ts.TotalMinutes*ScaleLength);
			ts		  = task.BeginTime - CurrentTime; 
			task.X	  = RectDraw.X + ToInt32(ts.TotalMinutes*ScaleLength);
			task.Width = nWidth;
		}


		public void TimeConvertToPos(ref RectAssigned plan)
		{
			TimeSpan ts		= plan.EndTime - plan.BeginTime;
			int		nWidth	= ToInt32(ts.TotalMinutes*ScaleLength);
			ts				= plan.BeginTime - CurrentTime; 
			plan.X			= RectDraw.X + ToInt32(ts.TotalMinutes*ScaleLength);
			plan.Width		= nWidth;
		}

		public void TimeConvertToPos(ref RectEqtHalt plan)
		{
			TimeSpan ts		= plan.EndTime - plan.BeginTime;
			int		nWidth	= ToInt32(ts.TotalMinutes*ScaleLength);
			ts				= plan.BeginTime - CurrentTime; 
			plan.X			= RectDraw.X + ToInt32(ts.TotalMinutes*ScaleLength);
			plan.Width		= nWidth;
		}

		/// <summary>
		/// New rows go to the end of the list, so creation order is the top-to-bottom order
		/// CalculateRects gives them.
		/// </summary>
		public EquipmentLine CreateNewDevice(int nBKSwitch, int nEqtKind, StatusCollection pictureCollec)
		{
			EquipmentLine device = new EquipmentLine(nBKSwitch, nEqtKind);
			device._EqtState.StatusPicture=pictureCollec;
			Add(device, false);

			return device;
		}

		public EquipmentLine CreateNewDevice(string strTitle, int nBKSwitch, int nEqtKind, StatusCollection pictureCollec)
		{
			EquipmentLine device = new EquipmentLine(nBKSwitch, nEqtKind);
			device._EqtState.StatusPicture=pictureCollec;
			device.UiName = strTitle;
			Add(device, false);
			return device;
		}
		public EquipmentLine CreateNewDevice(string strTitle, int nBKSwitch, LG_EQT_CATEGORY nEqtKind)
		{
			EquipmentLine device = new EquipmentLine(nBKSwitch, (int)nEqtKind);
			// Picks the status pictures for the category, then sets the initial state of three
			// status slots.
			device._EqtState.StatusPicture=EquipMentStatusManage.GetStatusPic(nEqtKind);
			//所有摄LF设置为默认钢包状态为钢包在左侧。
			if (nEqtKind == LG_EQT_CATEGORY.LEC_REF)
			{
				EquipMentStatusManage.SetStatusPic(device._EqtState ,"","LADLELEFT" ,"","LADLELEFT" ,"","IDLE" );
			}
			else
			{
				EquipMentStatusManage.SetStatusPic (device._EqtState ,"","IDLE" ,"","IDLE" ,"","IDLE" ); 
			}
			
			device.UiName = strTitle;
			Add(device, false);
			return device;
		}

		public void Add(EquipmentLine device, bool bFlag)
		{
			// bFlag has no effect here; every device is appended.
			_arrDevice.Add(device);
		}
		private string GetDeviceName(string strDeviceCode)
		{
			// Expects the equipment code in the first five characters and the part name from index
			// 6 on. Example: "CVT01_FRONT" gives code CVT01 and part FRONT. A code shorter than
			// six characters throws.
			string strEquipCode = strDeviceCode.Substring(0, 5);
			string strPart = strDeviceCode.Substring(6, strDeviceCode.Length-6);

			// Only the parts DEVICE, FRONT and BACK are named; any other part, or an unknown code,
			// gives "".
			if (strPart != "DEVICE" 
				&&	strPart != "FRONT" 
				&&  strPart != "BACK") 
				return "";

			switch(strEquipCode)
			{
				case "HMP01":
					return "1#脱硫";
				case "HMP02":
					return "2#脱硫";
				case "CVT01":
					return "1#转炉";
				case "CVT02":
					return "2#转炉";
				case "CVT03":
					return "3#转炉";
				case "CAS01":
					return "1#氩站";
				case "CAS02":
					return "2#氩站";
				case "CAS03":
					return "3#氩站";
				case "LFS01":
					return "1#精炼";
				case "LFS02":
					return "2#精炼";
				case "LFS03":
					return "3#精炼";
				case "RHS01":
					return "1#RH炉";
				case "VDS01":
					return "1#VD炉";
				case "CCM01":
					return "1#铸机";
				case "CCM02":
					return "2#铸机";
				case "CCM03":
					return "3#铸机";
				case "CCM04":
					return "4#铸机";
				default:
					return "";
			}
			
		}
		public void CalculateRects()
		{
			int nRadix = 0;			// 设备堆叠计数器，用于放大设备所占的高度，确保堆叠设备能够显示。
			int nRowHeight = 0;			// Item基本高度
			foreach (EquipmentLine device in _arrDevice)
			{
				// Rows of UiType 7 each get 20 extra pixels.
				if (device.UiType == 7) nRadix++;
			}

			// The extra height is taken off before dividing, so the stack still fits. Example:
			// height 400, five rows with one of type 7 gives (400−20)/5 = 76 per row, 96 for the
			// type-7 row, 400 in all. Any remainder from the division is left blank at the bottom.
			int nExtraHeight=nRadix*20;
			int nCount = _arrDevice.Count;//设备区域中的设备个数

			if (nCount > 0)
				nRowHeight = (RectDraw.Height-nExtraHeight)/(nCount);

			int nRowY = RectDraw.Y;
			for (int i=0; i<nCount; i++)
			{
				int nHeight = nRowHeight;
			if(((EquipmentLine)(_arrDevice[i])).UiType==7)
			{nHeight=nHeight+20;}
				((EquipmentLine)(_arrDevice[i])).RectDraw = new Rectangle(RectDraw.X, nRowY, RectDraw.Width, nHeight);
				((EquipmentLine)(_arrDevice[i])).ReCalculate();
				nRowY +=((EquipmentLine)(_arrDevice[i])).RectDraw.Height;
			}
		}

		public void Delete(int nIndex)
		{
			// Later rows shift down one index, so stored indices become stale.
			_arrDevice.RemoveAt(nIndex);
		}

		public EquipmentLine GetDevice(int nIndex)
		{
			return	(EquipmentLine)_arrDevice[nIndex];
		}

		/// <summary>
		/// The three Add methods forward to the row at the index without converting times; callers
		/// position the bars first, as addProgramTask does.
		/// </summary>
		public void AddTask(int nIndex, RectHeat task)
		{
			((EquipmentLine)	_arrDevice[nIndex]).Add(task);
		}

		public void AddPlan(int nIndex, RectAssigned plan)
		{
			((EquipmentLine)	_arrDevice[nIndex]).Add(plan);
		}

		public void AddFix(int nIndex, RectEqtHalt fix)
		{
			((EquipmentLine)	_arrDevice[nIndex]).Add(fix);
		}

		public void Clear()
		{
			_arrDevice.Clear();
		}

		public void EmptyTaskData()
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				device.EmptyTaskData();
			}
		}

		public void EmptyPlanData()
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				device.EmptyPlanData();
			}
		}


		public void EmptyFixPlanData()
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				device.EmptyFixPlanData();
			}
		}
		public void EmptyIppPlanData()
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				device.EmptyIppPlanData();
			}
		}
		/// <summary>
		/// Draws a one-pixel vertical line across the full height of the area.
		/// </summary>
		private void DrawSolidLine(Graphics graph, int xPos)
		{
			Pen pen = new Pen(SoldLineColor, 1);
			// draw vertical line
			graph.DrawLine(pen, xPos, RectDraw.Y, xPos, RectDraw.Bottom);
			pen.Dispose();
		}

		private void DrawDashLine(Graphics graph, int xPos)
		{
			Pen pen = new Pen(DashLineColor, 1);
			// Pattern of 3 pixels on, 3 off.
			float[] dashValues = {3, 3, 3, 3};
			pen.DashPattern = dashValues;
			graph.DrawLine(pen, xPos, RectDraw.Y, xPos, RectDraw.Bottom);
			pen.Dispose();			
		}

		/// <summary>
		/// Unlike Rectangle.Contains, both checks here include the right and bottom edges.
		/// </summary>
		private bool PtInRect(int XS, int YS, int x0, int y0, int nWidth, int nHeight)
		{
			if (XS <= x0 + nWidth && XS >= x0 && YS >= y0 && YS <= y0 + nHeight)
				return true;
			else
				return false;
		}
		private bool PtInRect(int XS, int YS, Rectangle rect)
		{
			if (XS <= rect.X + rect.Width && XS >= rect.X && YS >= rect.Y && YS <= rect.Y + rect.Height)
				return true;
			else
				return false;
		}

		public SQLNode DeleteTaskPath(string strTaskID)
		{
			string strSQL;
			bool bRemoved = false;
			foreach (EquipmentLine device in _arrDevice)
			{
				if (device.DeleteTaskPath(strTaskID))
					bRemoved = true;
			}

			if (bRemoved)
			{
				// Single quotes in the ID are doubled so the SQL literal stays closed; a null ID
				// leaves nothing between the quotes.
				strSQL = "Delete from PNM_JOBEXECUTION where MAKINGBILL = '" ;
				strSQL += (strTaskID == null ? null : strTaskID.Replace("'", "''"));
				strSQL += "'";
				// The statement is returned for the caller to run. Nothing is built unless at
				// least one row actually removed the task.
				SQLNode sqlNode = new SQLNode("DETAILPLAN", "DELETE", strSQL);
				return sqlNode;
			}
			else
				return null;
		}

		public bool UpdateRect(ref ArrayList MutiSelectListOfStove, ref ArrayList MutiSelectListOfIpp, ref ArrayList MutiSelectListOfMakeBill, bool bAllowMutiMove, int nType, ref RectSelected SelectedNode)
		{
			// Stove and Ipp multi-selections are merged into one list, which is applied to heat
			// bars.
			ArrayList arrayMultRect = new ArrayList();
			if (MutiSelectListOfStove.Count > 0)
				arrayMultRect.AddRange(MutiSelectListOfStove);
			if (MutiSelectListOfIpp.Count > 0)
				arrayMultRect.AddRange(MutiSelectListOfIpp);

			// nType picks what is moved: 1 heat bars, 2 assigned bills, 3 equipment halts. In
			// single-move mode the first row that reports an update ends the loop. Only the nType
			// 2 single-move path can return true.
			if (nType == 1)
			{
				if (bAllowMutiMove == false)
				{
					foreach (EquipmentLine device in _arrDevice)
					{
						if (device.UpdateRectHeat(ref SelectedNode))
							return false;
					}
				}
				else
				{
					// The first pass lets the row holding the dragged bar report its shift in
					// nOffsetTime; the second pass applies that shift to every row's selected
					// bars. If no row reports, the shift stays 0.
					int nOffsetTime = 0;
					foreach (EquipmentLine device in _arrDevice)
					{
						//更改单个的temp数据
						if (device.UpdateRectHeatEx(ref SelectedNode, ref nOffsetTime))
							break;
					}
					foreach (EquipmentLine device in _arrDevice)
					{
						//根据单个processid的偏移时间，更改批量的数据。
						device.UpdateRectHeat(ref arrayMultRect, nOffsetTime);
						device.UpdateRectAssigned(ref MutiSelectListOfMakeBill, nOffsetTime);
					}
				}
			}
			else if (nType == 2)
			{
				if (bAllowMutiMove == false)
				{
					foreach (EquipmentLine device in _arrDevice)
					{
						if (device.UpdateRectAssigned(ref SelectedNode))
							return true;
					}
				}
				else
				{
					int nOffsetTime = 0;
					foreach (EquipmentLine device in _arrDevice)
					{
						//更改单个的temp数据
						if (device.UpdateRectAssignedEx(ref SelectedNode, ref nOffsetTime))
							break;
					}
					foreach (EquipmentLine device in _arrDevice)
					{
						//根据单个processid的偏移时间，更改批量的数据。
						device.UpdateRectHeat(ref arrayMultRect, nOffsetTime);
						device.UpdateRectAssigned(ref MutiSelectListOfMakeBill, nOffsetTime);
					}
				}
			}
			else if (nType == 3)
			{
				foreach (EquipmentLine device in _arrDevice)
				{
					if (device.UpdateRectEqtHalt(ref SelectedNode))
						return false;
				}
			}
			return false;
		}
		/// <summary>
		/// Rows checked before the one containing the point have their tasks deactivated; rows
		/// after it are left alone. Returns 0 when no row contains the point.
		/// </summary>
		public int FindRect(Point pt, ref RectSelected rectFind)
		{
			Rectangle rect;
			foreach (EquipmentLine device in _arrDevice)
			{
				rect = new Rectangle(device.RectDraw.X, device.RectDraw.Y, device.RectDraw.Width, device.RectDraw.Height);
				if (rect.Contains(pt))
				{
					return  device.FindRect(pt, ref rectFind);
				}
				device.DisActiveAllTask();
			}
			return 0;
		}

		public void CreatePath(ref	System.Collections.ArrayList storeList, string strPlanID, string strTaskID)
		{
			// The list is always cleared first, so an empty task ID leaves it empty. A null ID is
			// not "" and still goes to the rows.
			storeList.Clear();
			if (strTaskID == "")
				return;

			foreach (EquipmentLine device in _arrDevice)
			{
				device.CreatePath( ref	storeList, strPlanID, strTaskID);
			}
		}
		
		public void RemoveProgramLabel()
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				device.RemoveProgramLabel();
			}
		}

		private void EntityCheck()
		{
		}

		public void CalculateTimeScale()
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				// Passes the same origin, current time and scale to each row.
				device.CacuTimeScale(RectDraw.X, CurrentTime, ScaleLength);
			}
		}
		//计算固定计划开始结束时间
		public void CheckRectEqtHaltAssigned(ref RectEqtHaltList hashList)
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				device.CheckRectEqtHaltAssigned(ref hashList);
			}
		}
		public void CacSelRectTimeScale(ref RectSelected SelectedNode)
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				// Stops at the first row that handles the selection. If none does, the ref values
				// are left unchanged, as in GetRectTimeInfo below.
				if (device.CacSelRectTimeScale(RectDraw.X, CurrentTime, ScaleLength,ref SelectedNode))
					return;
			}
		}
		public void GetRectTimeInfo(ref RectSelected SelectedNode,ref DateTime beginTime,ref DateTime endTime)
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				if (device.GetRectTimeInfo(RectDraw.X, CurrentTime, ScaleLength, ref SelectedNode, ref beginTime, ref endTime))
					return;
			}
		}
		//针对单输出优化的控制计划
        public void GetRectTimeInfo(string strStoveId, ref DateTime beginTime, ref DateTime endTime)
        {
            foreach (EquipmentLine device in _arrDevice)
            {
				if (device.GetRectTimeInfo(RectDraw.X,CurrentTime,ScaleLength,strStoveId,ref beginTime,ref endTime))
					return;
            }
        }


        private string GetActiveTaskID(int xPos, int yPos)
		{
			Rectangle rect;
			foreach (EquipmentLine device in _arrDevice)
			{
				rect = new Rectangle(device.RectDraw.X, device.RectDraw.Y, device.RectDraw.Width, device.RectDraw.Height);
				// PtInRect includes the bottom edge, which is also the next row's top, so the
				// earlier row wins a point on that line.
				if (PtInRect(xPos, yPos,rect))
				{
					return device.GetActiveTaskID(xPos, yPos);
				}
			}
			return null;
		}

		public void DoubleClick(int xPos, int yPos)
		{
			Rectangle rect;
			
			// Does not stop at the first match, so a point on the edge shared by two rows reaches
			// both. Locked is set whenever any row is hit.
			foreach (EquipmentLine device in _arrDevice)
			{
				rect = new Rectangle(device.RectDraw.X, device.RectDraw.Y, device.RectDraw.Width, device.RectDraw.Height);
				if (PtInRect(xPos, yPos, rect))
				{
					device.DoubleClick(xPos, yPos);
					Locked = true;
				}
			}
		}

		private void CalculateNeedRefresh()
		{
			// Once a refresh is pending it stays pending. Otherwise it is pending only when the
			// buffer size differs from the area's right and bottom.
			if (Refreshed)
				return;

			Rectangle rectTmp = new Rectangle(0, 0, RectDraw.Right, RectDraw.Bottom);
			if (BmpMemBuffer.Height != RectDraw.Bottom || BmpMemBuffer.Width != RectDraw.Right)
			{
				Refreshed = true;
			}
			else
			{
				Refreshed = false;
			}
		}

		private bool RefreshDraw(Graphics graph)
		{
			string strMsg;
			try
			{
				if (BmpMemBuffer != null)
				{
					BmpMemBuffer.Dispose();
				}
				// The buffer spans from (0,0) to the area's bottom-right corner, so the area keeps
				// its offset when copied. If allocation fails the method returns false and nothing
				// is drawn; Draw does not check this and goes on to the rows.
				BmpMemBuffer = new System.Drawing.Bitmap(RectDraw.Right, RectDraw.Bottom);
			}
			catch(Exception ex)
			{
				strMsg = ex.Message;
				return false;
			}
			Refreshed = false;
			
			Graphics graphMemory	= System.Drawing.Graphics.FromImage(BmpMemBuffer);

			DrawGridBK(ref graphMemory);

			graphMemory.Dispose();

			Rectangle reSrc	= new System.Drawing.Rectangle(0, 0, RectDraw.Right, RectDraw.Bottom);	

			// The background is copied at (0,0) before the rows are drawn on top in
			// DrawEquipmentArea.
			graph.DrawImage(BmpMemBuffer,reSrc );
			Refreshed	= true;
			return true;
		}
		public void Draw(Graphics graph)
		{
			RefreshDraw(graph);
			DrawEquipmentArea(graph);
			DrawCurrTimeLine(graph);
		}

		private void DrawCurrTimeLine(Graphics graph)
		{
			// 当现在时刻存在于所化数据显示区间内时，才在相应示标画上指示线，
			// 以提醒用户哪些化数观察样据是已经发生了的或正在发生着。
			DateTime pBeginTime	= CurrentTime;
			// The visible window runs Width/ScaleLength whole minutes from CurrentTime; the line
			// is drawn only when the present time falls inside it.
			DateTime pEndTime	= CurrentTime + new TimeSpan(0, 0, RectDraw.Width/ScaleLength, 0, 0);
			TimeSpan timSpan;

			if (DateTime.Now >= pBeginTime && DateTime.Now <= pEndTime)
			{
				timSpan				= DateTime.Now - pBeginTime;
				// Minutes are rounded before scaling, so the line moves in whole-minute steps.
				// Example: 10.4 minutes at scale 3 gives 30 pixels.
				int		nXPos	= RectDraw.X + ToInt32(timSpan.TotalMinutes) * ScaleLength;

				Pen		ppen	= new Pen(Color.Red, 2.0F);
				graph.DrawLine(ppen, nXPos, RectDraw.Y, nXPos, RectDraw.Bottom);
				ppen.Dispose();
			}
			
		}
		
		public void DrawGridBK(ref Graphics graph)
		{
			SolidBrush brush = new SolidBrush(BckgndColor);
			graph.FillRectangle(brush, RectDraw.X,RectDraw.Y,RectDraw.Width,RectDraw.Height);
			brush.Dispose();

			// Each row fills its own background over the area fill before the grid lines are
			// drawn.
			foreach (EquipmentLine device in _arrDevice)
			{
				device.FillBKColor(graph);
			}

			int nOffsetTimescale	= 0;	
			DateTime dtTimescale	= CurrentTime;

			if (ShowGrid)
			{
				nOffsetTimescale = 0;
				// Counts the one-minute ticks until the next multiple of ScaleBigUnit. Example:
				// minute 07 with ScaleBigUnit 5 gives 3, so minutes 07–09 are dashed, 10 is solid,
				// 11–14 dashed, 15 solid.
				if (CurrentTime.Minute%ScaleBigUnit != 0)
				{
					nOffsetTimescale = ScaleBigUnit - CurrentTime.Minute%ScaleBigUnit;
				}
				dtTimescale = CurrentTime;
				if (dtTimescale.Minute%ScaleBigUnit*ScaleUnit != 0)
				{
					dtTimescale += new TimeSpan(0,0,nOffsetTimescale,0,0);
				}
				TimeSpan tsTmp = new TimeSpan(0, 0, ScaleBigUnit*ScaleUnit, 0, 0);
				// Each step of ScaleLength pixels is one minute, matching TimeConvertToPos.
				for (int i=RectDraw.X;i<RectDraw.Right;i+=ScaleLength)
				{
					if (nOffsetTimescale == 0)
					{
						DrawSolidLine(graph, i);
						nOffsetTimescale = ScaleBigUnit - 1;
						dtTimescale = dtTimescale + tsTmp;
					}
					else
					{
						DrawDashLine(graph, i);
						nOffsetTimescale--;
					}
				}
			}
			// The 2-pixel border is drawn last so grid lines do not cover it.
			Pen pen = new Pen(Color.Black, 2);
			graph.DrawRectangle(pen, RectDraw.X, RectDraw.Y, RectDraw.Width, RectDraw.Height);
			pen.Dispose();
		}

		private void DrawEquipmentArea(Graphics graph)
		{
			// Inset by 2 pixels to stay inside the border. The rows draw with this region joined
			// to the existing clip. The outlines draw after a reset, clipped to this region alone,
			// so they cannot cover the border.
			Region region = new Region(new Rectangle(RectDraw.X+2, RectDraw.Y+2, RectDraw.Width-4, RectDraw.Height-4));
			graph.SetClip(region,
				CombineMode.Union);
			if (_CanPaint)
			{
				foreach (EquipmentLine device in _arrDevice)
				{
					device.Draw(graph, device.RectDraw.Height);
				}
			}			
			graph.ResetClip();
			graph.SetClip(region,CombineMode.Intersect);
			// 画红选择框（宽方框）
			DrawSelctMakingBill(graph);
			DrawSelctStovePlan(graph);
			graph.ResetClip();
			region.Dispose();
		}

		public int GetDeviceByName(string strDeviceName)
		{
			// Returns the zero-based index of the first row whose UiName matches exactly, or -1.
			int nIndex = -1;
			foreach (EquipmentLine device in _arrDevice)
			{
				nIndex ++;
				if (device.UiName == strDeviceName)
				{
					return nIndex;
				}
			}
			return -1;

		}

		public void addProgramTask(string strDeviceName, DateTime BeginTime, DateTime EndTime,
		                           string strPlanBH, string strTaskBH, string strBH, 
		                           string strTaskColorName, string strSmeltColor)
		{
			// An unknown device name gives -1, and GetDevice(-1) throws.
			int nDevID = GetDeviceByName(strDeviceName);
			RectHeat task = GetDevice(nDevID).CreateNewTask(strBH, strTaskBH, strPlanBH);
			task.BeginTime = BeginTime;
			task.EndTime = EndTime;
			task.m_bProgramer=true;
			// Plan color comes from the plan ID and heat color from the task ID. TimeConvertToPos
			// places the bar before it is added to the row.
			task.ColorPlan = ColorMgt.GetMBColor(strPlanBH);
			task.ColorHeat = ColorMgt.GetSDColor(strTaskBH);

			TimeConvertToPos(ref task);
		    AddTask(nDevID, task);
		}

		public void LinkTo(ref RectSelected SelectedNode, ref RectSelected rectFind)
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				// Every row gets the link request, not just the first match.
				device.LinkTo(ref SelectedNode, ref rectFind);
			}
		}

		public void GetSelectBarDetail(ref RectSelected SelectedNode, ref DateTime beginTime, ref int nMinute, ref int nTrace)
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				// Stops at the first row that recognises the selection; otherwise the ref values
				// are unchanged.
				if (device.GetSelectBarDetail(ref SelectedNode, ref beginTime, ref nMinute, ref nTrace))
					return;
			}
		}

		public void GetSelectBarDetail(ref RectSelected SelectedNode, ref int nBeginPos)
		{
			foreach (EquipmentLine device in _arrDevice)
			{
				if (device.GetSelectBarDetail(ref SelectedNode,ref nBeginPos))
					return;
			}
		}

		public void Dispose()
		{
			// Only empties the row list.
			_arrDevice.Clear();
		}
	}
}

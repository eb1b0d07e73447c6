/*
 * Groups maintenance windows by equipment unit and moves a planned start time so the work does not
 * begin or end inside one of them. Callers fill the per-unit lists through Create, order each list
 * by window start with Sort, and then call CheckFixTime for each step with a unit code and a
 * duration. Each unit has a flag and a list that stay in step. The list is null until the first
 * window for that unit arrives, and the flag turns true at that moment, so every later method
 * tests the flag before it touches the list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Core.Mes.Client.Plan
{
	public class CheckDeviceFixTimeUsed
	{
		/// <summary>
		/// Each _bl field becomes true once its matching list has been created and holds at least
		/// one window; the Has properties expose these flags.
		/// </summary>
		bool _blBof01;
		public bool HasBof01
		{
			get { return _blBof01; }
			set { _blBof01 = value; }
		}
		bool _blBof02;
		public bool HasBof02
		{
			get { return _blBof02; }
			set { _blBof02 = value; }
		}
		bool _blBof03;
		public bool HasBof03
		{
			get { return _blBof03; }
			set { _blBof03 = value; }
		}
		bool _blCas01;
		public bool HasCas01
		{
			get { return _blCas01; }
			set { _blCas01 = value; }
		}
		bool _blCas02;
		public bool HasCas02
		{
			get { return _blCas02; }
			set { _blCas02 = value; }
		}
		bool _blCas03;
		public bool HasCas03
		{
			get { return _blCas03; }
			set { _blCas03 = value; }
		}
		bool _blLfs01;
		public bool HasLfs01
		{
			get { return _blLfs01; }
			set { _blLfs01 = value; }
		}
		bool _blLfs02;
		public bool HasLfs02
		{
			get { return _blLfs02; }
			set { _blLfs02 = value; }
		}
		bool _blLfs03;
		public bool HasLfs03
		{
			get { return _blLfs03; }
			set { _blLfs03 = value; }
		}
		bool _blCcm01;
		public bool HasCcm01
		{
			get { return _blCcm01; }
			set { _blCcm01 = value; }
		}
		bool _blCcm02;
		public bool HasCcm02
		{
			get { return _blCcm02; }
			set { _blCcm02 = value; }
		}
		bool _blCcm03;
		public bool HasCcm03
		{
			get { return _blCcm03; }
			set { _blCcm03 = value; }
		}
		bool _blCcm04;
		public bool HasCcm04
		{
			get { return _blCcm04; }
			set { _blCcm04 = value; }
		}
		bool _blRhs01;
		public bool HasRhs01
		{
			get { return _blRhs01; }
			set { _blRhs01 = value; }
		}

		/// <summary>
		/// One list per unit holding boxed FixTimeRange values; each stays null until Create meets
		/// that unit's device name.
		/// </summary>
		ArrayList ListBof01 = null;
		ArrayList ListBof02 = null;
		ArrayList ListBof03 = null;
		ArrayList ListCas01 = null;
		ArrayList ListCas02 = null;
		ArrayList ListCas03 = null;
		ArrayList ListLfs01 = null;
		ArrayList ListLfs02 = null;
		ArrayList ListLfs03 = null;
		ArrayList ListRhs01 = null;
		ArrayList ListCcm01 = null;
		ArrayList ListCcm02 = null;
		ArrayList ListCcm03 = null;
		ArrayList ListCcm04 = null;

		/// <summary>
		/// With every flag false, Sort and CheckFixTime skip every unit until Create has added
		/// windows.
		/// </summary>
		public CheckDeviceFixTimeUsed()
		{
			_blBof01 =false;
			_blBof02 =false;
			_blBof03 =false;
			_blCas01 =false;
			_blCas02 =false;
			_blCas03 =false;
			_blCcm01 =false;
			_blCcm02 =false;
			_blCcm03 =false;
			_blCcm04 =false;
			_blLfs01 =false;
			_blLfs02 =false;
			_blLfs03 =false;
			_blRhs01 =false;
		}

		/// <summary>
		/// Passes the fixPlan of each entry to the private overload in list order. Calling it again
		/// appends more windows to the same lists rather than replacing them.
		/// </summary>
		public void Create(ref PlanOfFixList fixList)
		{
			for (int i = 0; i < fixList.Count; i++)
			{
				PlanOfFix fix = fixList[i];
				Create(ref fix.fixPlan);
			}
		}

		/// <summary>
		/// Routes one maintenance record into the list for its device name and creates that list on
		/// first use. Names that match no case are dropped without error, and a repeated window is
		/// stored a second time.
		/// </summary>
		private void Create(ref PLAN_DEVICE_CHECK chk)
		{
			FixTimeRange fix = new FixTimeRange(chk.EXEBEGINTIME,chk.EXECLOSETIME);
			
			//will add data into ArrayList case by device name
			switch (chk.DEVICENAME)
			{
					//BOF
				case "1#转炉":
					if(!_blBof01)
					{
						_blBof01 = true;
						ListBof01 = new ArrayList();
					}
					ListBof01.Add(fix);
					break;
				case "2#转炉":
					if(!_blBof02)
					{
						_blBof02 = true;
						ListBof02 = new ArrayList();
					}
					ListBof02.Add(fix);
					break;
				case "3#转炉":
					if(!_blBof03)
					{
						_blBof03 = true;
						ListBof03 = new ArrayList();
					}
					ListBof03.Add(fix);
					break;
				case "1#氩站":
					if(!_blCas01)
					{
						_blCas01 = true;
						ListCas01 = new ArrayList();
					}
					ListCas01.Add(fix);
					break;
				case "2#氩站":
					if(!_blCas02)
					{
						_blCas02 = true;
						ListCas02 = new ArrayList();
					}
					ListCas02.Add(fix);
					break;
				case "3#氩站":   
					if(!_blCas03)
					{
						_blCas03 = true;
						ListCas03 = new ArrayList();
					}
					ListCas03.Add(fix);
					break;
				case "1#精炼":
					if(!_blLfs01)
					{
						_blLfs01 = true;
						ListLfs01 = new ArrayList();
					}
					ListLfs01.Add(fix);
					break;
				case "2#精炼":
					if(!_blLfs02)
					{
						_blLfs02 = true;
						ListLfs02 = new ArrayList();
					}
					ListLfs02.Add(fix);
					break;
				case "3#精炼":
					if(!_blLfs03)
					{
						_blLfs03 = true;
						ListLfs03 = new ArrayList();
					}
					ListLfs03.Add(fix);
					break;
				case "1#RH炉":
					if(!_blRhs01)
					{
						_blRhs01 = true;
						ListRhs01 = new ArrayList();
					}
					ListRhs01.Add(fix);
					break;
				case "1#铸机":
					if(!_blCcm01)
					{
						_blCcm01 = true;
						ListCcm01 = new ArrayList();
					}
					ListCcm01.Add(fix);
					break;
				case "2#铸机":
					if(!_blCcm02)
					{
						_blCcm02 = true;
						ListCcm02 = new ArrayList();
					}
					ListCcm02.Add(fix);
					break;
				case "3#铸机":
					if(!_blCcm03)
					{
						_blCcm03 = true;
						ListCcm03 = new ArrayList();
					}
					ListCcm03.Add(fix);
					break;
				case "4#铸机":
					if(!_blCcm04)
					{
						_blCcm04 = true;
						ListCcm04 = new ArrayList();
					}
					ListCcm04.Add(fix);
					break;
				default :
					break;			
			}

		}

		/// <summary>
		/// Orders every existing list by window begin time. CheckFixTime walks a list once from
		/// front to back and never returns to an earlier entry, so it needs this order to catch a
		/// window that an earlier push moved the start into. Windows with equal begin times keep no
		/// guaranteed order.
		/// </summary>
		public void Sort()
		{
			checkTimeCompare sortCom = new checkTimeCompare();

			if(_blBof01)
				ListBof01.Sort(sortCom);
			if(_blBof02)
				ListBof02.Sort(sortCom);
			if(_blBof03)
				ListBof03.Sort(sortCom);
			if(_blCas01)
				ListCas01.Sort(sortCom);
			if(_blCas02)
				ListCas02.Sort(sortCom);
			if(_blCas03)
				ListCas03.Sort(sortCom);
			if(_blCcm01)
				ListCcm01.Sort(sortCom);
			if(_blCcm02)
				ListCcm02.Sort(sortCom);
			if(_blCcm03)
				ListCcm03.Sort(sortCom);
			if(_blCcm04)
				ListCcm04.Sort(sortCom);
			if(_blLfs01)
				ListLfs01.Sort(sortCom);
			if(_blLfs02)
				ListLfs02.Sort(sortCom);
			if(_blLfs03)
				ListLfs03.Sort(sortCom);
			if(_blRhs01)
				ListRhs01.Sort(sortCom);

		}

		/// <summary>
		/// Compares two boxed FixTimeRange values by begin time only; any other type in the list
		/// would fail the cast.
		/// </summary>
		sealed class checkTimeCompare:IComparer
		{
			#region IComparer 成员

			public int Compare(object x, object y)
			{
				FixTimeRange rangeX = (FixTimeRange)x;
				FixTimeRange rangeY = (FixTimeRange)y;
				return rangeX.dtBegin.CompareTo(rangeY.dtBegin);
			}
			#endregion
		}

		/// <summary>
		/// Moves dtWorkBegin past any window of the unit selected by strType that holds the step's
		/// start or its end. An unknown code, or a unit with no windows, returns with dtWorkBegin
		/// unchanged.
		/// </summary>
		public void CheckFixTime(string strType,ref DateTime dtWorkBegin ,int TimeUse)
		{
			
			ArrayList list = null;

			switch(strType)
			{
				case "C01":
					if(!_blBof01) return;
					list = ListBof01;
					break;
				case "C02":
					if(!_blBof02) return;
					list = ListBof02;
					break;
				case "C03":
					if(!_blBof03) return;
					list = ListBof03;
					break;

				case "D01":
					if(!_blCas01) return;
					list = ListCas01;
					break;
				case "D02":
					if(!_blCas02) return;
					list = ListCas02;
					break;
				case "D03":
					if(!_blCas03) return;
					list = ListCas03;
					break;
				case "E01":
					if(!_blLfs01) return;
					list = ListLfs01;
					break;
				case "E02":
					if(!_blLfs02) return;
					list = ListLfs02;
					break;
				case "E03":
					if(!_blLfs03) return;
					list = ListLfs03;
					break;
				case "F01":
					if(!_blRhs01) return;
					list = ListRhs01;
					break;
				case "G01":
					if(!_blCcm01) return;
					list = ListCcm01;
					break;
				case "G02":
					if(!_blCcm02) return;
					list = ListCcm02;
					break;
				case "G03":
					if(!_blCcm03) return;
					list = ListCcm03;
					break;
				case "G04":
					if(!_blCcm04) return;
					list = ListCcm04;
					break;
				default :
					return;
			}

			// TimeUse is added as minutes. For example, a start of 08:00 with TimeUse 90 gives
			// 09:30; a window from 09:00 to 10:00 holds that end, so the start becomes 10:01.
			DateTime dtEnd = dtWorkBegin + new TimeSpan(0,0,TimeUse,0,0);
			
			for(int i=0;i<list.Count;i++)
			{
				FixTimeRange fixtime = (FixTimeRange)list[i];

				// Both bounds are inclusive, so a start exactly equal to a window's begin or end
				// counts as inside it.
				// The end moves with the start, so later windows are checked against the new end.
				if((dtWorkBegin.CompareTo(fixtime.dtBegin)) >= 0 && (dtWorkBegin.CompareTo(fixtime.dtEnd)) <= 0)
				{
					dtWorkBegin = fixtime.dtEnd + new TimeSpan(0,0,1,0);// 计划时间紧接维修时间后
					dtEnd = dtWorkBegin + new TimeSpan(0,0,TimeUse,0,0);
					continue;
				}
				else if((dtEnd.CompareTo(fixtime.dtBegin)) >= 0 && (dtEnd.CompareTo(fixtime.dtEnd)) <= 0)
				{
					dtWorkBegin = fixtime.dtEnd + new TimeSpan(0,0,1,0);// 计划时间紧接维修时间后
					dtEnd = dtWorkBegin + new TimeSpan(0,0,TimeUse,0,0);
					continue;
				}
			}
		}	
		/// <summary>
		/// Holds one maintenance window. Because it is a struct, it is boxed when added to an
		/// ArrayList and unboxed by each cast on the way out.
		/// </summary>
		struct FixTimeRange
		{
			public DateTime dtBegin;
			public DateTime dtEnd;
			public FixTimeRange(DateTime from,DateTime to)
			{
				dtBegin = from;
				dtEnd = to;
			}
		}		

	}
}

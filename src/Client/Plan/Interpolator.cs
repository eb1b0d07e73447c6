/*
 * Builds the chart's per-heat timeline from mixed plan and actual stage records.
 * Interpolator.Create corrects each record's start and duration against the current clock and
 * groups the records into one Staple per heat number. Each Staple then sorts its stages by stage
 * letter and re-chains their start times, so that no stage begins earlier than one minute after
 * the previous one ends. Interpolator.Sort then orders the heats by the begin times this produces,
 * and GetAfterStaple walks that order to list later heats on the same converter. Status strings
 * are compared as text: "03" is not started, "10" is finished, and anything between is in
 * progress.
 */
using System;
using System.Collections;

namespace Core.Mes.Client.Plan
{
	/// <summary>
	/// 炉次实绩对象
	/// </summary>
	public class Staple
	{
		/// <summary>
		/// Minutes of gap added after each stage's duration when Sort chains the next stage's
		/// start.
		/// </summary>
		private const int nResetLen = 1;

		private string _strVHeatID      ;
		private string _strSmeltingID   ;
		private DateTime _dtBegin       ;
		private int _nWorkLevel ;
		private int _nType      ;
        /// <summary>
        /// Holds this heat's stage records as added by Interpolator.Create; Sort reorders these
        /// records and edits them in place.
        /// </summary>
        public ArrayList StoreArray ;

		public Staple()
		{
			_strVHeatID    = string.Empty;
			_strSmeltingID = string.Empty;
			_dtBegin = DateTime.MinValue;
			// -1 marks a heat whose type and level Sort has not yet computed.
			_nType = -1;
			_nWorkLevel = -1;
			StoreArray = new ArrayList();
		}

		public string  strVHeatID   
		{
			get
			{
				return _strVHeatID;
			}
			set
			{
				_strVHeatID = value;
			}
		}
		public string  SmeltingID
		{
			get
			{
				return _strSmeltingID;
			}
			set
			{
				_strSmeltingID = value;
			}
		}
		public DateTime BeginTime
		{
			get
			{
				return _dtBegin;
			}
			set
			{
				_dtBegin = value;
			}
		}


		public int  nWorkLevel   
		{
			get
			{
				return (_nWorkLevel);
			}
			set
			{
				_nWorkLevel = (value);
			}
		}
		public int  nType   
		{
			get
			{
				return (_nType);
			}
			// Type 2 forces level 6 and type 0 forces level 0. Type 1 keeps whatever level
			// GetNodeType wrote straight into the field, which is why GetNodeType sets _nWorkLevel
			// and not this property.
			set
			{
                if (value == 2)//当满炉命令时，工序充满
				{
					nWorkLevel = 6;			
				}
				else if (value == 0)
				{
					nWorkLevel = 0;			
				}
				_nType        = (value);
			}
		}

        /// <summary>
        /// 取满炉状态
        /// </summary>
        /// <returns></returns>
        private int GetNodeType()
		{
			// The result is 1 when any record's status sorts strictly between "03" and "10". The
			// level then comes from the first letter of DETAILPLANROWID on the last such record in
			// the array's current order, and an unknown letter leaves the level unchanged.
			int nNodeType = 0;
            
			foreach( Object o in StoreArray )
			{
				PlanOfStoveFactDetail node = (PlanOfStoveFactDetail)o;
				if (node.heatRecord.STATUS != "03")
				{
					if (node.heatRecord.STATUS.CompareTo("03") > 0 && node.heatRecord.STATUS.CompareTo("10") < 0)
					{
						nNodeType = 1;
						string strStage = node.heatRecord.DETAILPLANROWID.Substring(0, 1);
						switch (strStage)
						{
							case "C":
								_nWorkLevel = 1;//转炉工序
								break;
							case "D":
								_nWorkLevel = 2;//RH工序
								break;
							case "E":
								_nWorkLevel = 3;//LF工序
								break;
							case "F":
								_nWorkLevel = 4;//CCM工序
								break;
							case "G":
								_nWorkLevel = 5;//CAS工序
								break;
							default:
								break;
						}
					}
				}
			}
			if (nNodeType == 0)
			{
				// With no record in progress, the result becomes 2 when every record's status is
				// exactly "10".
				bool bAllFinished = true;
				foreach( Object o in StoreArray )
				{
					PlanOfStoveFactDetail node = (PlanOfStoveFactDetail)o;
					if (node.heatRecord.STATUS != "10")
					{
						bAllFinished = false;	//查询到还有没有完成的c点
					}
				}
				if( bAllFinished )
					nNodeType = 2;
			}

			return nNodeType;
		}
		/// <summary>
		/// 对计划进行排序
		/// </summary>
		public void Sort()
		{
			// A heat with no records keeps its defaults, including a BeginTime of
			// DateTime.MinValue.
			if ( StoreArray.Count > 0)
			{
				StageLetterComparer sortByStage = new StageLetterComparer();
				// Orders stages only by the first letter of DETAILPLANROWID (C, D, E, F, G), so
				// the chain below follows that letter order. ArrayList.Sort is not stable, so
				// records that share a letter may swap.
				StoreArray.Sort(sortByStage);				
				//设置满炉情况
				nType = GetNodeType();
				int nNumber = StoreArray.Count;
				// dtNextStart is the running end of the previous stage plus nRestLen minutes; MinValue
				// means no stage has been placed yet.
				DateTime dtNextStart = DateTime.MinValue;
				int nRestLen = nResetLen;
				for (int i = 0; i < nNumber; i++)
				{
					int nTimeUseed;			
					// The first stage anchors the chain and is never moved. A not-started "03"
					// record uses its plan start and plan duration; any other record uses its
					// actual start and duration.
					if (dtNextStart == DateTime.MinValue)
					{
						if( ((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.STATUS == "03" )
						{
							dtNextStart = ((PlanOfStoveFactDetail)(StoreArray[i])).heatRecord.PLANSTARTTIME;			//按照计划时间为起点
							nTimeUseed = Convert.ToInt32(((PlanOfStoveFactDetail)(StoreArray[i])).heatRecord.PLANTIMEUSED);
							dtNextStart = dtNextStart + new TimeSpan(0, 0, nTimeUseed + nRestLen, 0, 0);
						}
						else
						{
                            dtNextStart = ((PlanOfStoveFactDetail)(StoreArray[i])).heatRecord.FACTSTARTTIME;			//按照实绩时间为起点
							nTimeUseed = Convert.ToInt32(((PlanOfStoveFactDetail)(StoreArray[i])).heatRecord.FACTTIMEUSED);
							dtNextStart = dtNextStart + new TimeSpan(0, 0, nTimeUseed + nRestLen, 0, 0);
						}
					}
					else
					{
						if( ((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.STATUS == "03" )
						{

							DateTime dtPlanTime = ((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.PLANSTARTTIME;
							// A planned stage that would start before the previous stage ends is
							// pushed to dtNextStart. Both the plan start and the actual start are
							// overwritten, so whichever one the chart draws agrees.
							if (dtPlanTime < dtNextStart)
							{
								//计划与实绩重合时以前一工序结束时间为准进行重排
								((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.PLANSTARTTIME = dtNextStart;		
								((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.FACTSTARTTIME = dtNextStart;
								nTimeUseed = Convert.ToInt32(((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.PLANTIMEUSED);
								dtNextStart = dtNextStart + new TimeSpan(0, 0, nTimeUseed + nRestLen, 0, 0);
							}
							else
							{
								// Rounded minutes of gap. A gap over 2 minutes is closed by
								// pulling the stage back to dtNextStart; a gap of 2 or less keeps the
								// plan start. Example: the previous stage starts 08:00 and lasts
								// 40, so dtNextStart is 08:41. A plan start of 09:00 (gap 19) moves to
								// 08:41, while 08:42 (gap 1) stays and sets dtNextStart to 08:42 plus
								// its duration plus 1.
								TimeSpan gap = dtPlanTime - dtNextStart;
								int nGapMinutes = Convert.ToInt32(gap.TotalMinutes);
								//判断是否超出动态计划时间范围

								if (nGapMinutes > 2)
								{
									PlanOfStoveFactDetail node = (PlanOfStoveFactDetail)StoreArray[i];
									node.heatRecord.PLANSTARTTIME = (dtNextStart);
									node.heatRecord.FACTSTARTTIME = (dtNextStart);
									nTimeUseed = Convert.ToInt32(node.heatRecord.PLANTIMEUSED);
									dtNextStart = dtNextStart + new TimeSpan(0, 0, nTimeUseed + nRestLen, 0, 0);
								}
								else 
								{
									dtNextStart = ((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.PLANSTARTTIME;		
									nTimeUseed = Convert.ToInt32(((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.PLANTIMEUSED);
									dtNextStart = dtNextStart + new TimeSpan(0, 0, nTimeUseed + nRestLen, 0, 0);
								}
							}
						}
						else
						{
							DateTime dtFactTime = ((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.FACTSTARTTIME;
							// An actual stage is only ever pushed later, never pulled forward: an
							// overlap moves it to dtNextStart, and a gap is kept as recorded.
							if (dtFactTime < dtNextStart)
							{
								((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.FACTSTARTTIME = dtNextStart;
								((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.PLANSTARTTIME = dtNextStart;
								nTimeUseed = Convert.ToInt32(((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.FACTTIMEUSED);
								dtNextStart =
									((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.FACTSTARTTIME +
									new TimeSpan(0, 0, nTimeUseed + nRestLen, 0, 0);
							}
							else
							{
								dtNextStart = ((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.FACTSTARTTIME;		
								nTimeUseed = Convert.ToInt32(((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.FACTTIMEUSED);
								dtNextStart = dtNextStart + new TimeSpan(0, 0, nTimeUseed + nRestLen, 0, 0);
							}
						}
					}
				}
				//设置炉次的开工状态
				for( int i = nNumber - 1; i > 0; i-- )
				{
					// Scans from the last stage down to index 1 for the latest in-progress stage,
					// then marks every stage before it finished; index 0 is never matched itself.
					// Example: statuses 10, 03, 05 find index 2 and set indices 0 and 1 to "10".
					string strStatus = ((PlanOfStoveFactDetail)StoreArray[i]).heatRecord.STATUS;
					if( strStatus.CompareTo("03") > 0 && strStatus.CompareTo("10") < 0 )
					{
						UpdateStatus(i);
						break;
					}
				}
				//根据炉次实绩的类型取炉次实绩排序后的起始时间
				if (nType == 0)
				{
					// The begin time is taken from the first stage after sorting and adjustment:
					// its plan start for type 0, otherwise its actual start.
					_dtBegin = ((PlanOfStoveFactDetail)StoreArray[0]).heatRecord.PLANSTARTTIME;
				}
				else
				{
					_dtBegin = ((PlanOfStoveFactDetail)StoreArray[0]).heatRecord.FACTSTARTTIME;
				}
			}
		}

		/// <summary>
		/// Sets status "10" on every record before nIndex. The record at nIndex is left as it is,
		/// and an out-of-range index changes nothing.
		/// </summary>
		private void UpdateStatus( int nIndex )
		{
			int nCount = StoreArray.Count;
			if( nIndex < 0 || nIndex >= nCount )
				return;
			for( int i = 0; i < nIndex; i++ )
			{
				PlanOfStoveFactDetail node = (PlanOfStoveFactDetail)StoreArray[i];
				node.heatRecord.STATUS = "10";
			}
		}
		#region 内部类
		/// <summary>
		/// 排序类
		/// </summary>
		private sealed class StageLetterComparer : IComparer
		{
			/// <summary>
			/// Compares only the first character of DETAILPLANROWID, never any time; an empty
			/// DETAILPLANROWID makes Substring throw.
			/// </summary>
			public int Compare(Object x, Object y) 
			{ 
				PlanOfStoveFactDetail detail1 = (PlanOfStoveFactDetail)x;
				PlanOfStoveFactDetail detail2 = (PlanOfStoveFactDetail)y;
				string strStage1 = detail1.heatRecord.DETAILPLANROWID.Substring(0, 1);
				string strStage2 = detail2.heatRecord.DETAILPLANROWID.Substring(0, 1);
				return strStage1.CompareTo(strStage2);
			}
		}
		#endregion
	}



	public class Interpolator
	{
		#region 公用成员变量
		public ArrayList stapleList; //记录当前所有炉次的排序后结果集
		/// <summary>
		/// New detail objects built by Copy from records whose status sorts after "03". Create
		/// gathers them and sorts them by device prefix and actual start; Clear does not empty this
		/// list.
		/// </summary>
		private ArrayList m_RecordList; //资源路径 
		#endregion

		#region 构造函数
		public Interpolator()
		{
			stapleList = new ArrayList();
			m_RecordList = new ArrayList();
		}
		#endregion

		#region 私有函数
		/// <summary>
		/// 通过炉次号查找炉次实绩集中炉次记录
		/// </summary>
		/// <param name="strSmeltingID">炉次号</param>
		/// <returns>查询到的炉次记录</returns>
		private Staple FindstapleList(string strSmeltingID)
		{
			// Linear search that returns the first heat with that number, or null.
			foreach( Object obj in stapleList )
			{
				Staple staple = (Staple)obj;
				if(staple.SmeltingID == strSmeltingID)
					return staple;
			}
			return null;
		}

		/// <summary>
		/// 保存已完成完工的炉次执行计划信息
		/// </summary>
		/// <param name="node"></param>
		private void RecordExecuteFinishNode(ref PlanOfStoveFactDetail node)
		{
			// Keeps only started or finished records; "03", and any status sorting before it, is
			// skipped.
			if( node.heatRecord.STATUS.CompareTo("03") > 0 )
			{
				PlanOfStoveFactDetail detailCopy = new PlanOfStoveFactDetail();
				detailCopy.Copy(ref node);
				m_RecordList.Add(detailCopy);
			}
		}
		/// <summary>
		/// 按时间段计算出设备上安排的炉次计划和完工记录
		/// </summary>
		/// <param name="list">炉次时间集合</param>
		public void Create(ref PlanOfStoveFactDetailList list)
		{
			// Records are processed in list order. Each non-null record is corrected against
			// DateTime.Now, recorded, and added to the Staple for its HEATNO, which is created the
			// first time that heat appears. Existing staples are reused, so calling Create again
			// without Clear adds records to the heats already held.
			int nCount = list.Count;
			int i = 0;

			while(i < nCount)
			{
				PlanOfStoveFactDetail detail = list[i];
				if(detail == null)
				{
					i++;	
					continue;
				}
                
				// Outside status "1", a differing actual start replaces the plan start, so the
				// later steps work from one time.
				if(detail.heatRecord.FACTSTARTTIME != detail.heatRecord.PLANSTARTTIME)
				{
					if(detail.heatRecord.STATUS != "1")
						detail.heatRecord.PLANSTARTTIME = detail.heatRecord.FACTSTARTTIME;
				}

				if(detail.heatRecord.STATUS == "10")//已经完工的
				{
					int nTimeUseed = Convert.ToInt32(detail.heatRecord.FACTTIMEUSED);

					// A finished record that starts in the future is moved back so that it ends
					// exactly now.
					if (detail.heatRecord.FACTSTARTTIME > DateTime.Now )
					{
						//改变炉次开始时间到当前时间之前
						detail.heatRecord.FACTSTARTTIME = DateTime .Now + new TimeSpan(0,0,-nTimeUseed,0,0);
					}
						
					DateTime  dtEnd = detail.heatRecord.FACTSTARTTIME  + new TimeSpan (0,0,nTimeUseed,0,0);

					//设置执行工序的工作结束时间大于当前时间，则正在进行执行工序
					if (dtEnd > DateTime .Now )
					{
						// For a finished record whose end is still after now, the duration is cut
						// to the minutes already elapsed, with a minimum of 1. Example: start
						// 09:00, 40 minutes, now 09:30: the end is 09:40 and 10 minutes remain, so
						// the duration becomes 30.
						TimeSpan ts = dtEnd - System.DateTime.Now;
						if(detail.heatRecord.STATUS != "1")
						{
							if (nTimeUseed > ts.TotalMinutes)
							{
								detail.heatRecord.FACTTIMEUSED  =(decimal)(nTimeUseed - ts.TotalMinutes);
							}
							else
							{
								detail.heatRecord.FACTTIMEUSED  = 1;
							}
						}
					}
				}
				else if(detail.heatRecord.STATUS.CompareTo("03") > 0)
				{
					// An in-progress converter (C) or RH (D) stage dated in the future has its
					// start moved to now; other stages keep a future start.
					if (detail.heatRecord.FACTSTARTTIME > DateTime.Now )
					{
						string strStage = detail.heatRecord.DETAILPLANROWID.Substring(0, 1);
						if( strStage == "C" || strStage == "D" )
							detail.heatRecord.FACTSTARTTIME = DateTime .Now ;
					}

					int nTimeUseed = Convert.ToInt32(detail.heatRecord.FACTTIMEUSED);
					DateTime dtEnd = detail.heatRecord.FACTSTARTTIME + new TimeSpan(0,0,nTimeUseed,0,0);
					if (detail.heatRecord.FACTSTARTTIME < DateTime .Now && dtEnd <DateTime .Now  )//已开始，但超出预计结束时间
					{
						//实绩时间延长到当前时间
						TimeSpan ts = DateTime .Now- dtEnd;
						// The rounded overrun minutes are added to the duration so the bar reaches
						// now. Example: start 09:00, 30 minutes, now 09:45: the end is 09:30, so
						// 15 minutes are added and the duration becomes 45.
						int nOverMinutes = Convert.ToInt32(ts.TotalMinutes);
						detail.heatRecord.FACTTIMEUSED  = detail.heatRecord.FACTTIMEUSED + nOverMinutes;
					}						
				}

				RecordExecuteFinishNode(ref detail);

				//先在炉次实绩集中查找炉次记录
				Staple staple = FindstapleList(detail.heatRecord.HEATNO);
				// Each staple stores its own new detail built by Copy from the record. A heat's
				// first record also supplies its SmeltingID and strVHeatID.
				if (staple == null)
					//不存在则创建新的炉次记录并加入到炉次实绩集集合
				{
					staple = new Staple();
					staple.SmeltingID = detail.heatRecord.HEATNO;
					staple.strVHeatID  = detail.heatRecord.V_HEAT_ID;
					PlanOfStoveFactDetail newNode = new PlanOfStoveFactDetail();
					newNode.Copy(ref detail);
					staple.StoreArray.Add(newNode);
					stapleList.Add(staple);
				}
				else
				{
					PlanOfStoveFactDetail newNode = new PlanOfStoveFactDetail();
					newNode.Copy(ref detail);
					staple.StoreArray.Add(newNode);
				}
				i++;
			}
			DeviceCompare cmp = new DeviceCompare();
			// Device order: the first three characters of DETAILPLANROWID, then the actual start.
			m_RecordList.Sort(cmp);
			nCount = stapleList.Count;
			i = 0;
			while(i < nCount)
			{
				Staple staple =( Staple)stapleList[i];
				// Each heat then sorts and chains its own stages, which also sets the BeginTime
				// that Interpolator.Sort uses.
				if( staple != null )
					staple.Sort();
				i++;
			}
		}
		/// <summary>
		/// 对整个炉次实绩集按时间排序
		/// </summary>
		public void Sort()
		{
			// Orders heats by BeginTime, so the order is only meaningful after Create has run
			// Staple.Sort on each heat.
			StapleCompare cmp = new StapleCompare();
			stapleList.Sort(cmp);
		}
		#endregion

		/// <summary>
		/// 清空列表
		/// </summary>
		public void Clear()
		{
			// Empties stapleList only.
			stapleList.Clear();
		}

		#region 内部类
		/// <summary>
		/// 装备比较类
		/// </summary>
		private sealed class DeviceCompare : IComparer
		{
			public int Compare(Object x, Object y) 
			{ 
				PlanOfStoveFactDetail detail1 = (PlanOfStoveFactDetail)x;
				PlanOfStoveFactDetail detail2 = (PlanOfStoveFactDetail)y;
				// Throws if DETAILPLANROWID has fewer than three characters.
				string strDevice1 = detail1.heatRecord.DETAILPLANROWID.Substring(0, 3);
				string strDevice2 = detail2.heatRecord.DETAILPLANROWID.Substring(0, 3);
				if( strDevice1 != strDevice2 )
					return strDevice1.CompareTo(strDevice2);
				else
					return detail1.heatRecord.FACTSTARTTIME.CompareTo(detail2.heatRecord.FACTSTARTTIME);
			}
		}
		/// <summary>
		/// 炉次比较类
		/// </summary>
		private sealed class StapleCompare : IComparer
		{
			public int Compare(Object x, Object y) 
			{ 
				Staple staple1 = (Staple)x;
				Staple staple2 = (Staple)y;
				return staple1.BeginTime.CompareTo(staple2.BeginTime);
			}
		}
		#endregion
		/// <summary>
		/// 查找给定炉次在同一CVT上的后续炉次，当前炉次是最后一炉时返回null
		/// </summary>
		/// <param name="strSmeltingID"></param>
		/// <returns></returns>
		public ArrayList GetAfterStaple(string strSmeltingID)
		{
			// Returns null when the heat is absent or is the last one in stapleList. Otherwise it
			// returns a list, possibly empty, of later heat numbers whose converter digit matches.
			// "Later" means later in stapleList's current order, so call Sort first to get time
			// order.
			int nIndex = -1;
			int nCount = stapleList.Count;
			for( int i = 0; i < nCount; i++ )
			{
				Staple staple = (Staple)stapleList[i];
				if(staple.SmeltingID == strSmeltingID)
				{
					nIndex = i;
					break;
				}
			}

			// This runs before the absence check, so a heat number shorter than three characters
			// throws here even when it is not in the list.
			int nStoveNo = GetCVTStoveNumber(strSmeltingID);
			if( nIndex == -1 )
				return null;
			
			int nAfterCount = nCount - nIndex - 1;
			if( nAfterCount <= 0 )
				return null;
			ArrayList afterList = new ArrayList();
			for( int i = nIndex + 1; i < nCount; i++ )
			{
				Staple staple = (Staple)stapleList[i];
				int nOtherStoveNo = GetCVTStoveNumber(staple.SmeltingID);
				// Heats whose third character is not a digit never match. If the given heat has no
				// digit there either, nStoveNo is -1 and the result is empty.
				if( nOtherStoveNo == -1 )
					continue;
				if( nStoveNo == nOtherStoveNo )
				{
					afterList.Add(staple.SmeltingID);
				}
			}
			return afterList;
		}
		/// <summary>
		/// 获取给定炉次的CVT号，约定炉次号的第三位为CVT号
		/// </summary>
		/// <param name="strSmeltingID"></param>
		/// <returns></returns>
		private int GetCVTStoveNumber(string strSmeltingID)
		{
			int nRet = 0;
			// Takes the third character. Substring is outside the try, so a heat number under
			// three characters throws instead of returning -1. Example: a number whose third
			// character is 2 gives 2; a letter there gives -1.
			string strStoveDigit = strSmeltingID.Substring(2, 1);
			try
			{
				nRet = Convert.ToInt32(strStoveDigit);
			}
			catch
			{
				nRet = -1;
			}
			return nRet;
		}
	}
}

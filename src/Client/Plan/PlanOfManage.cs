/*
 * Keeps the working set of heat, heat-detail, cast and maintenance plans in four keyed lists. The
 * Harmonize methods merge a freshly read manager into it by key and then drop local entries the
 * read set lacks, while Add and Copy fill the lists item by item or list by list. FormSqlInf diffs
 * an original manager against an edited one, list by list. It appends tagged insert, update and
 * delete statements to a shared SQLCollection, with deletes gated by m_bHarmonizeStatus and the
 * delete collections. Helpers filter heat details by StoveNumber or heat number and sort copies by
 * FACTSTARTTIME to pick a current, next or following step.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Core.Mes.Gantt.Common;


namespace Core.Mes.Client.Plan
{
	/// <summary>
	/// PlanOfManage 的摘要说明。
	/// </summary>
	public class PlanOfManage
	{
		/// <summary>
		/// 原料对象
		/// </summary>
		public PlanOfVStoveList StoveVList;
		/// <summary>
		/// 铁水罐对象
		/// </summary>
		public PlanOfStoveFactDetailList StoveDetailList;   
		/// <summary>
		/// 修理时间对象
		/// </summary>
		public PlanOfFixList FixList;
		/// <summary>
		/// Cast plans are keyed by CAST_NO, StoveVList by V_HEAT_ID, StoveDetailList by
		/// DETAILPLANROWID and FixList by STOPPINGID; every lookup, upsert and diff below uses
		/// those same keys.
		/// </summary>
		public PlanOfCastList CastList;

		/// <summary>
		/// When true, the SQL builders emit no delete statements for casts, heats or heat details,
		/// so entries missing from the edited set are left as they are; maintenance deletes ignore
		/// this flag.
		/// </summary>
		public bool m_bHarmonizeStatus = false;
		/// <summary>
		/// Heat numbers whose removal may be saved: heats are matched by HEATNO and heat details by
		/// characters 5 to 14 of DETAILPLANROWID. The constructor leaves it null, so it must be
		/// assigned before FormSqlInf reaches a missing heat or detail with m_bHarmonizeStatus
		/// false.
		/// </summary>
		public StringCollection m_DeleteColl=null;
		/// <summary>
		/// CAST_NO values whose removal may be saved; the same null rule as m_DeleteColl applies,
		/// here for casts.
		/// </summary>
		public StringCollection m_DeleteColCast=null;//禁投钢中板坯计划
		public PlanOfManage()
		{
			// All four lists are created here, so a freshly built manager can be looked up,
			// filled, cleared or diffed without null checks on the lists themselves.
			StoveVList =new PlanOfVStoveList();
			StoveDetailList = new PlanOfStoveFactDetailList();
			FixList =new PlanOfFixList();
			CastList=new PlanOfCastList();
		}
		/// <summary>
		/// Looks up the heat by V_HEAT_ID and reports whether the first "E" in PLAN_ROUTE comes
		/// after the first "F"; a missing heat gives false. IndexOf returns -1 for an absent
		/// letter, so "FE" gives 1 &gt; 0, true; "EF" gives false; "E" alone gives 0 &gt; -1, true;
		/// a route with neither letter gives false.
		/// </summary>
		public bool GetBeforFlagOfStoveList(string V_Heat_ID)
		{
			PlanOfVStove planOfVStove=StoveVList[V_Heat_ID];
			if(planOfVStove==null)
				return false;
			string strRoute=planOfVStove.planSteelFurnace.PLAN_ROUTE;
			int nEPos=strRoute.IndexOf("E",0);
			int nFPos=strRoute.IndexOf("F",0);

			if(nEPos>nFPos)
				return true;
			else
				return false;
		}

		#region Sql 信息生成
		/// <summary>
		/// 检查计划任务源信息是否发生变化
		/// </summary>
		/// <param name="OriginPlanOfCast"></param>
		/// <param name="NewPlanOfCast"></param>
		/// <returns></returns>
		public bool IsChangeFromOriginToNewOfPlanOfCast( ref PlanOFCast  OriginPlanOfCast, 
			                                                                    ref PlanOFCast  NewPlanOfCast )
		{
			// Fields are checked in a fixed order and the first difference returns true; only
			// these eight planCast columns count, so edits to any other field produce no update
			// statement. Both arguments must be non-null.
			if( OriginPlanOfCast.planCast.CAST_ID != NewPlanOfCast.planCast.CAST_ID )
			{
				return true ;
			}
			else if( OriginPlanOfCast.planCast.CAST_NO != NewPlanOfCast.planCast.CAST_NO )
			{
				return true ;	
			}
			else if( OriginPlanOfCast.planCast.STR_TIME  != NewPlanOfCast.planCast.STR_TIME )
			{
				return true ;	
			}
			else if( OriginPlanOfCast.planCast.END_TIME != NewPlanOfCast.planCast.END_TIME )
			{
				return true ;	
			}
			else if( OriginPlanOfCast.planCast.HEAT_NUM != NewPlanOfCast.planCast.HEAT_NUM )
			{
				return true ;	
			}
			else if( OriginPlanOfCast.planCast.STATUS != NewPlanOfCast.planCast.STATUS )
			{
				return true ;	
			}
			else if( OriginPlanOfCast.planCast.WEIGHT != NewPlanOfCast.planCast.WEIGHT )
			{
				return true ;	
			}
			else if( OriginPlanOfCast.planCast.REMARK != NewPlanOfCast.planCast.REMARK  )
			{
				return true ;	
			}

			return false ;
		}
		/// <summary>
		/// 检查计划任务源信息是否发生变化
		/// </summary>
		/// <param name="OriginPlanOfStove"></param>
		/// <param name="NewPlanOfStove"></param>
		/// <returns></returns>
		public bool IsChangeFromOriginToNewOfPlanOfVStove( ref PlanOfVStove  OriginPlanOfStove, 
			ref PlanOfVStove  NewPlanOfStove )
		{
			// Fields are compared in order and the first difference decides. A PLAN_MAKING_TIME
			// that differs only in its seconds does not count by itself; HEATNO, the route and
			// the start and end times of the RH, LF, CCM, AR and BOF steps are still compared.
			if( OriginPlanOfStove.planSteelFurnace.PLAN_MAKING_TIME != NewPlanOfStove.planSteelFurnace.PLAN_MAKING_TIME
				&& OriginPlanOfStove.planSteelFurnace.PLAN_MAKING_TIME.Second 
					== NewPlanOfStove.planSteelFurnace.PLAN_MAKING_TIME.Second )
			{
				return true;
			}
			else if( OriginPlanOfStove.planSteelFurnace.HEATNO  != NewPlanOfStove.planSteelFurnace.HEATNO )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_ROUTE  != NewPlanOfStove.planSteelFurnace.PLAN_ROUTE )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_RH_STR_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_RH_STR_TIME )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_RH_ENT_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_RH_ENT_TIME )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_LF_STR_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_LF_STR_TIME )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_LF_END_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_LF_END_TIME )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_CCM_STR_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_CCM_STR_TIME )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_CCM_END_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_CCM_END_TIME )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_AR_STR_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_AR_STR_TIME )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_AR_END_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_AR_END_TIME )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_BOF_STR_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_BOF_STR_TIME )
			{
				return true ;
			}
			else if( OriginPlanOfStove.planSteelFurnace.PLAN_BOF_END_TIME  != NewPlanOfStove.planSteelFurnace.PLAN_BOF_END_TIME )
			{
				return true ;
			}

			return false ;
		}

		/// <summary>
		/// 检查计划任务细节源信息是否发生变化
		/// </summary>
		/// <param name="OriginPlanOfStoveDetail"></param>
		/// <param name="NewPlanOfStoveDetail"></param>
		/// <returns></returns>
		public bool IsChangeFromOriginToNewOfPlanOfStoveDetail( ref PlanOfStoveFactDetail  OriginPlanOfStoveDetail, 
			ref PlanOfStoveFactDetail  NewPlanOfStoveDetail )
		{
			// A detail counts as changed when any of these nine heatRecord fields differs,
			// including V_HEAT_ID, so moving a step to another heat also triggers an update.
			// STATUS is not compared here; FormSqlInfForPlanOfStoveDetail applies its own STATUS
			// rule afterwards.
			if( OriginPlanOfStoveDetail.heatRecord.DETAILPLANROWID != NewPlanOfStoveDetail.heatRecord.DETAILPLANROWID )
			{
				return true ;
			}
			else if( OriginPlanOfStoveDetail.heatRecord.HEATNO != NewPlanOfStoveDetail.heatRecord.HEATNO )
			{
				return true ;
			}
			else if( OriginPlanOfStoveDetail.heatRecord.HEAT_SEQ  != NewPlanOfStoveDetail.heatRecord.HEAT_SEQ )
			{
				return true ;
			}
			else if( OriginPlanOfStoveDetail.heatRecord.PLANSTARTTIME  != NewPlanOfStoveDetail.heatRecord.PLANSTARTTIME )
			{
				return true ;
			}
			else if( OriginPlanOfStoveDetail.heatRecord.PLANTIMEUSED  != NewPlanOfStoveDetail.heatRecord.PLANTIMEUSED )
			{
				return true ;
			}
			else if( OriginPlanOfStoveDetail.heatRecord.TIMEDELAYED  != NewPlanOfStoveDetail.heatRecord.TIMEDELAYED )
			{
				return true ;
			}
			else if( OriginPlanOfStoveDetail.heatRecord.FACTSTARTTIME  != NewPlanOfStoveDetail.heatRecord.FACTSTARTTIME )
			{
				return true ;
			}
			else if( OriginPlanOfStoveDetail.heatRecord.FACTTIMEUSED != NewPlanOfStoveDetail.heatRecord.FACTTIMEUSED )
			{
				return true ;	
			}
            else if (OriginPlanOfStoveDetail.heatRecord.V_HEAT_ID != NewPlanOfStoveDetail.heatRecord.V_HEAT_ID)
            {
                return true;
            }

			return false ;
		}

		/// <summary>
		/// 由计划任务计划检修原始数据与调度结果生成操作"修理时间"的Sql
		/// </summary>
		/// <param name="sqlColl"></param>
		/// <param name="OriginFixPlanOfStove"></param>
		/// <param name="NewFixPlanOfStove"></param>
		private  void FormSqlInfForFixPlanOfStove( ref SQLCollection  sqlColl , 
			ref PlanOfFix OriginFixPlanOfStove , 
			ref PlanOfFix NewFixPlanOfStove )
		{
			// Three cases by which side is null: only the new plan gives an INSERT, both give an
			// UPDATE when IsChangeFromOriginToNewOfFixPlanOfStove finds a difference, and only the
			// original gives a DELETE. All are tagged DETAILPLAN, and deletes here ignore
			// m_bHarmonizeStatus and the delete collections.
			if( OriginFixPlanOfStove == null && NewFixPlanOfStove == null ) return ;

			string strSql ;
			if( OriginFixPlanOfStove == null )
			{
				//新的计划任务;
				strSql = NewFixPlanOfStove.GetInsertSQL() ;
				sqlColl.Add( new SQLNode("DETAILPLAN", "INSERT" , strSql ) );
			}
			else
			{
				if( NewFixPlanOfStove != null )
				{
					//原来存在计划任务了,之后也存在计划任务，是否发生了变化
					strSql="";
					if( IsChangeFromOriginToNewOfFixPlanOfStove( ref OriginFixPlanOfStove , 
						ref NewFixPlanOfStove )  )
					{
						//修理计划没有对应
						strSql = NewFixPlanOfStove.GetUpdateSQL() ;
						sqlColl.Add( new SQLNode("DETAILPLAN", "UPDATE" , strSql ) );
					}
				}
				else
				{//原来存在计划任务了,之后的计划任务取消了
					strSql = OriginFixPlanOfStove.GetDeleteSQL() ;
					sqlColl.Add( new SQLNode("DETAILPLAN", "DELETE" , strSql ) );
				}
			}
		}

		/// <summary>
		/// 检查计划任务源信息是否发生变化
		/// </summary>
		/// <param name="OriginFixPlanOfStove"></param>
		/// <param name="NewFixPlanOfStove"></param>
		/// <returns></returns>
		public bool IsChangeFromOriginToNewOfFixPlanOfStove( ref PlanOfFix  OriginFixPlanOfStove , 
			ref PlanOfFix NewFixPlanOfStove )
		{
			// Same first-difference rule over ten fixPlan columns. STOPPINGID is also the list
			// key, so when called from FormSqlInf it always matches and the other nine columns
			// decide.
			if( OriginFixPlanOfStove.fixPlan.STOPPINGID != NewFixPlanOfStove.fixPlan.STOPPINGID )
			{
				return true ;
			}
			else if( OriginFixPlanOfStove.fixPlan.DEVICENAME != NewFixPlanOfStove.fixPlan.DEVICENAME )
			{
				return true ;
			}
			else if( OriginFixPlanOfStove.fixPlan.STOPPINGTYPE  != NewFixPlanOfStove.fixPlan.STOPPINGTYPE )
			{
				return true ;
			}
			else if( OriginFixPlanOfStove.fixPlan.STOPPSTATE != NewFixPlanOfStove.fixPlan.STOPPSTATE )
			{
				return true ;
			}
			else if( OriginFixPlanOfStove.fixPlan.STOPPINGREASON   != NewFixPlanOfStove.fixPlan.STOPPINGREASON  )
			{
				return true ;
			}

			else if( OriginFixPlanOfStove.fixPlan.PLANBEGINTIME  != NewFixPlanOfStove.fixPlan.PLANBEGINTIME )
			{
				return true ;
			}
			else if( OriginFixPlanOfStove.fixPlan.PLANCLOSETIME  != NewFixPlanOfStove.fixPlan.PLANCLOSETIME)
			{
				return true ;	
			}
			else if( OriginFixPlanOfStove.fixPlan.EXEBEGINTIME  != NewFixPlanOfStove.fixPlan.EXEBEGINTIME)
			{
				return true ;
			}
			else if( OriginFixPlanOfStove.fixPlan.EXECLOSETIME  != NewFixPlanOfStove.fixPlan.EXECLOSETIME )
			{
				return true ;
			}
			else if( OriginFixPlanOfStove.fixPlan.REMARK  != NewFixPlanOfStove.fixPlan.REMARK)
			{
				return true ;
			}
			return false ;
		}

		/// <summary>
		/// 由计划任务计划检修原始数据与调度结果生成操作"铁水罐"的Sql
		/// </summary>
		/// <param name="sqlColl"></param>
		/// <param name="OriginPlanOfCast"></param>
		/// <param name="NewPlanOfCast"></param>
		private  void FormSqlInfForPlanOfCast( ref SQLCollection  sqlColl , 
			ref PlanOFCast OriginPlanOfCast , 
			ref PlanOFCast NewPlanOfCast )
		{
			// Mirrors the maintenance builder with CASTPLAN tags. A cast missing from the edited
			// set yields its delete statement only when m_bHarmonizeStatus is false and its
			// CAST_NO is listed in m_DeleteColCast, and that statement carries the UPDATE tag.
			if( OriginPlanOfCast == null && NewPlanOfCast == null ) return ;

			string strSql ;
			if( OriginPlanOfCast == null )
			{
				//新的计划任务;
				strSql = NewPlanOfCast.GetInsertSQL() ;
				sqlColl.Add( new SQLNode("CASTPLAN", "INSERT" , strSql ) );
			}
			else
			{
				if( NewPlanOfCast != null )
				{
					//原来存在计划任务了,之后也存在计划任务，是否发生了变化
					strSql="";
					if( IsChangeFromOriginToNewOfPlanOfCast( ref OriginPlanOfCast , 
						ref NewPlanOfCast ) )
					{
						strSql = NewPlanOfCast.GetUpdateSQL() ;
						sqlColl.Add( new SQLNode("CASTPLAN", "UPDATE" , strSql ) );
					}
				}
				else
				{//原来存在计划任务了,之后的计划任务取消了
					if(!this.m_bHarmonizeStatus)
					{//如果是协调状态的话就同步了
						// m_DeleteColCast must be non-null here; Contains is an exact,
						// case-sensitive match on CAST_NO.
						if(m_DeleteColCast.Contains(OriginPlanOfCast.planCast.CAST_NO))
						{
							strSql="";
							strSql = OriginPlanOfCast.GetDeleteSQL() ;
							sqlColl.Add( new SQLNode("CASTPLAN", "UPDATE" , strSql ) );
						}
					}
				}
			}
		}

		/// <summary>
		/// 由计划任务计划检修原始数据与调度结果生成操作"铁水罐"的Sql
		/// </summary>
		/// <param name="sqlColl"></param>
		/// <param name="OriginPlanOfStove"></param>
		/// <param name="NewPlanOfStove"></param>
		private  void FormSqlInfForPlanOfStove( ref SQLCollection  sqlColl , 
			ref PlanOfVStove OriginPlanOfStove , 
			ref PlanOfVStove NewPlanOfStove )
		{
			// Heats follow the same three cases, but a heat with no original also gets its update
			// statement, tagged DETAILPLAN UPDATE. Removal needs m_bHarmonizeStatus false and
			// HEATNO in m_DeleteColl, and the resulting delete statement is tagged UPDATE too.
			if( OriginPlanOfStove == null && NewPlanOfStove == null ) return ;

			string strSql ;
			if( OriginPlanOfStove == null )
			{
				//新的计划任务;
				strSql = NewPlanOfStove.GetUpdateSQL() ;
				sqlColl.Add( new SQLNode("DETAILPLAN", "UPDATE" , strSql ) );
			}
			else
			{
				if( NewPlanOfStove != null )
				{
					//原来存在计划任务了,之后也存在计划任务，是否发生了变化
					strSql="";
					if( IsChangeFromOriginToNewOfPlanOfVStove( ref OriginPlanOfStove , 
						ref NewPlanOfStove ) )
					{
						strSql = NewPlanOfStove.GetUpdateSQL() ;
						sqlColl.Add( new SQLNode("DETAILPLAN", "UPDATE" , strSql ) );
					}
				}
				else
				{//原来存在计划任务了,之后的计划任务取消了
					if(!this.m_bHarmonizeStatus)
					{//如果是协调状态的话就同步了
						if(m_DeleteColl.Contains(OriginPlanOfStove.planSteelFurnace.HEATNO))
						{
							strSql="";
							strSql = OriginPlanOfStove.GetDeleteSQL() ;
							sqlColl.Add( new SQLNode("DETAILPLAN", "UPDATE" , strSql ) );
						}
					}
				}
			}
		}

		/// <summary>
		/// 由计划任务计划检修原始数据与调度结果生成操作"岀铁计划"的Sql
		/// </summary>
		/// <param name="sqlColl"></param>
		/// <param name="OriginPlanOfStoveDetail"></param>
		/// <param name="NewPlanOfStoveDetail"></param>
		private  void FormSqlInfForPlanOfStoveDetail( ref SQLCollection  sqlColl , 
			ref PlanOfStoveFactDetail OriginPlanOfStoveDetail , 
			ref PlanOfStoveFactDetail NewPlanOfStoveDetail )
		{
			// Details use HEATPLAN tags with INSERT and DELETE tags for the one-sided cases. A
			// changed detail is written only when its new STATUS is not "1", so a detail in that
			// state keeps its stored values even when edited.
			if( OriginPlanOfStoveDetail == null && NewPlanOfStoveDetail == null )
			{
				return ;
			}

			string strSql ;
			if( OriginPlanOfStoveDetail == null )
			{
				//新的计划任务;
				strSql = NewPlanOfStoveDetail.GetInsertSQL() ;
				sqlColl.Add( new SQLNode("HEATPLAN", "INSERT" , strSql ) );
			}
			else
			{
				if( NewPlanOfStoveDetail != null )
				{
					//原来存在计划任务了,之后也存在计划任务，是否发生了变化
					strSql="";
					if( IsChangeFromOriginToNewOfPlanOfStoveDetail( ref OriginPlanOfStoveDetail , 
						ref NewPlanOfStoveDetail ) )
					{
                        if (NewPlanOfStoveDetail.heatRecord.STATUS != "1")
                        {
                            strSql = NewPlanOfStoveDetail.GetUpdateSQL();
                            sqlColl.Add(new SQLNode("HEATPLAN", "UPDATE", strSql));
                        }
					}
				}
				else
				{//原来存在计划任务了,之后的计划任务取消了
					if(!this.m_bHarmonizeStatus)
					{//如果是协调状态的话就同步了
						// DETAILPLANROWID must be at least 15 characters or Substring throws; the
						// ten characters at positions 5 through 14 are matched against
						// m_DeleteColl, the same collection that holds HEATNO values for heats.
						// With a 15-character id, exactly the last ten are tested.
						if(m_DeleteColl.Contains(OriginPlanOfStoveDetail.heatRecord.DETAILPLANROWID.Substring(5,10)))
						{
							strSql="";
							strSql = OriginPlanOfStoveDetail.GetDeleteSQL() ;
							sqlColl.Add( new SQLNode("HEATPLAN", "DELETE" , strSql ) );
						}
					}
				}
			}
		}

		/// <summary>
		/// 将修改的信息写入SQLCollection中，为写库作准备
		/// </summary>
		/// <param name="sqlColl"></param>
		/// <param name="OriginPlanSourceMgr"></param>
		/// <param name="NewPlanSourceMgr"></param>
		public void FormSqlInf( ref SQLCollection  sqlColl , 
			ref PlanOfManage OriginPlanSourceMgr , 
			ref PlanOfManage NewPlanSourceMgr )
		{
			// Heats first, then heat details, casts and maintenance, all appending to the same
			// sqlColl, so statements come out grouped in that order of kind. Both managers must
			// have all four lists set.
			FormSqlInf( ref sqlColl , ref OriginPlanSourceMgr.StoveVList, ref NewPlanSourceMgr.StoveVList );
			FormSqlInf( ref sqlColl , ref OriginPlanSourceMgr.StoveDetailList , ref NewPlanSourceMgr.StoveDetailList);
			FormSqlInf( ref sqlColl , ref OriginPlanSourceMgr.CastList , ref NewPlanSourceMgr.CastList);
			FormSqlInf( ref sqlColl , ref OriginPlanSourceMgr.FixList , ref NewPlanSourceMgr.FixList );
		}

		/// <summary>
		/// 浇次信息
		/// </summary>
		/// <param name="sqlColl"></param>
		/// <param name="OrginPlanOfCastList"></param>
		/// <param name="NewPlanOfCastList"></param>
		public  void  FormSqlInf( ref SQLCollection  sqlColl ,  
			ref PlanOfCastList OrginPlanOfCastList , 
			ref PlanOfCastList NewPlanOfCastList )
		{
			// First pass walks the edited list, looks up each CAST_NO in the original list and
			// lets FormSqlInfForPlanOfCast choose between insert and update. Casts present in both
			// lists are fully handled here.
			int nNewCount = NewPlanOfCastList.Count;
			int i = 0;
			PlanOFCast NewPlanOfCast , OrginPlanOfCast ;
			for(   i=0  ; i < nNewCount ; i++ )
			{
				NewPlanOfCast = null  ; 
				OrginPlanOfCast = null ;
				NewPlanOfCast = NewPlanOfCastList[i];

				if( NewPlanOfCast != null  )
				{	
					//根据工单NO得到作大机信息
					OrginPlanOfCast = OrginPlanOfCastList[ NewPlanOfCast.planCast.CAST_NO ];
					FormSqlInfForPlanOfCast( ref sqlColl , 
						ref OrginPlanOfCast , ref NewPlanOfCast  );
				}
			}

			// Second pass walks the original list and forwards only casts the edited list lacks,
			// so each key yields at most one statement. Example: original {A,B} and edited {B,C}
			// give an insert for C, an update for B if it changed, and a delete for A if allowed.
			nNewCount = OrginPlanOfCastList.Count;
			i = 0;
			for(   i=0  ; i < nNewCount ; i++ )
			{
				NewPlanOfCast = null  ; 
				OrginPlanOfCast = null ;
				OrginPlanOfCast = OrginPlanOfCastList[i];
				if( OrginPlanOfCast != null  )
				{		
					NewPlanOfCast = NewPlanOfCastList[ OrginPlanOfCast.planCast.CAST_NO ];
					if( NewPlanOfCast == null )
					{
						//没有计划源了
						FormSqlInfForPlanOfCast( ref sqlColl , 
							ref OrginPlanOfCast , ref NewPlanOfCast  );
					}
				}
			}
		}

		/// <summary>
		/// 根据 两个 FixPlan Source 的 Hash表 和 转炉设备修理表的Sql生成语句
		/// 
		/// </summary>
		/// <param name="sqlColl"></param>
		/// <param name="OriginFixPlanOfStoveList"></param>
		/// <param name="NewFixPlanOfStoveList"></param>
		public void FormSqlInf( ref SQLCollection  sqlColl ,  
			ref PlanOfFixList OriginFixPlanOfStoveList , 
			ref PlanOfFixList NewFixPlanOfStoveList )
		{
			// Same two-pass diff as for casts, keyed by STOPPINGID.
			int nNewCount = NewFixPlanOfStoveList.Count;
			int i = 0;
			PlanOfFix NewFixPlanOfStove , OriginFixPlanOfStove ;
			for(   i=0  ; i < nNewCount ; i++ )
			{
				NewFixPlanOfStove = null  ; 
				OriginFixPlanOfStove = null ;
				NewFixPlanOfStove = NewFixPlanOfStoveList[i];

				if( NewFixPlanOfStove != null  )
				{	
					//根据工单NO得到作大机信息
					OriginFixPlanOfStove = OriginFixPlanOfStoveList[ NewFixPlanOfStove.fixPlan.STOPPINGID ];
					FormSqlInfForFixPlanOfStove( ref sqlColl , 
						ref OriginFixPlanOfStove , ref NewFixPlanOfStove  );
				}
			}

			// Only maintenance plans absent from the edited list reach the delete branch here.
			nNewCount = OriginFixPlanOfStoveList.Count;
			i = 0;
			for(   i=0  ; i < nNewCount ; i++ )
			{
				NewFixPlanOfStove = null  ; 
				OriginFixPlanOfStove = null ;
				OriginFixPlanOfStove = OriginFixPlanOfStoveList[i];
				if( OriginFixPlanOfStove != null  )
				{		
					NewFixPlanOfStove = NewFixPlanOfStoveList[ OriginFixPlanOfStove.fixPlan.STOPPINGID ];
					if( NewFixPlanOfStove == null )
					{
						//没有计划源了
						FormSqlInfForFixPlanOfStove( ref sqlColl , 
							ref OriginFixPlanOfStove , ref NewFixPlanOfStove  );
					}
				}
			}
		}

		/// <summary>
		/// 根据 两个 PlanOfStove Source 的 Hash表 和 转炉设备修理表的Sql生成语句
		/// 
		/// </summary>
		/// <param name="sqlColl"></param>
		/// <param name="OrginPlanOfStoveList"></param>
		/// <param name="NewPlanOfStoveList"></param>
		public void FormSqlInf(  ref SQLCollection  sqlColl ,  
			ref PlanOfVStoveList OrginPlanOfStoveList , 
			ref PlanOfVStoveList NewPlanOfStoveList )
		{
			// Same two-pass diff for heats, keyed by V_HEAT_ID, while the delete gate inside
			// FormSqlInfForPlanOfStove checks HEATNO.
			int nNewCount = NewPlanOfStoveList.Count;
			int i = 0;
			PlanOfVStove NewPlanOfStove , OrginPlanOfStove ;
			for(   i=0  ; i < nNewCount ; i++ )
			{
				NewPlanOfStove = null  ; 
				OrginPlanOfStove = null ;
				NewPlanOfStove = NewPlanOfStoveList[i];

				if( NewPlanOfStove != null  )
				{	
					//根据工单NO得到作大机信息
					OrginPlanOfStove = OrginPlanOfStoveList[ NewPlanOfStove.planSteelFurnace.V_HEAT_ID ];
					FormSqlInfForPlanOfStove( ref sqlColl , 
						ref OrginPlanOfStove , ref NewPlanOfStove  );
				}
			}

			nNewCount = OrginPlanOfStoveList.Count;
			i = 0;
			for(   i=0  ; i < nNewCount ; i++ )
			{
				NewPlanOfStove = null  ; 
				OrginPlanOfStove = null ;
				OrginPlanOfStove = OrginPlanOfStoveList[i];
				if( OrginPlanOfStove != null  )
				{		
					NewPlanOfStove = NewPlanOfStoveList[ OrginPlanOfStove.planSteelFurnace.V_HEAT_ID ];
					if( NewPlanOfStove == null )
					{
						//没有计划源了
						FormSqlInfForPlanOfStove( ref sqlColl , 
							ref OrginPlanOfStove , ref NewPlanOfStove  );
					}
				}
			}
		}

		/// <summary>
		/// 根据 两个 PlanOfStoveDetail Source 的 Hash表 和 转炉设备修理表的Sql生成语句
		/// 
		/// </summary>
		/// <param name="sqlColl"></param>
		/// <param name="OrginPlanOfStoveDetailList"></param>
		/// <param name="NewPlanOfStoveDetailList"></param>
		public void FormSqlInf( ref SQLCollection  sqlColl ,  
			ref PlanOfStoveFactDetailList OrginPlanOfStoveDetailList , 
			ref PlanOfStoveFactDetailList NewPlanOfStoveDetailList )
		{
			// Same two-pass diff for heat details, keyed by the full DETAILPLANROWID.
			int nNewCount = NewPlanOfStoveDetailList.Count;
			int i = 0;
			PlanOfStoveFactDetail NewPlanOfStoveDetail , OrginPlanOfStoveDetail ;
			for(   i=0  ; i < nNewCount ; i++ )
			{
				NewPlanOfStoveDetail = null  ; 
				OrginPlanOfStoveDetail = null ;
				NewPlanOfStoveDetail = NewPlanOfStoveDetailList[i];

				if( NewPlanOfStoveDetail != null  )
				{	
					//根据工单NO得到作大机信息
					OrginPlanOfStoveDetail = OrginPlanOfStoveDetailList[ NewPlanOfStoveDetail.heatRecord.DETAILPLANROWID ];
					FormSqlInfForPlanOfStoveDetail( ref sqlColl , 
						ref OrginPlanOfStoveDetail , ref NewPlanOfStoveDetail  );
				}
			}

			nNewCount = OrginPlanOfStoveDetailList.Count;
			i = 0;
			for(   i=0  ; i < nNewCount ; i++ )
			{
				NewPlanOfStoveDetail = null  ; 
				OrginPlanOfStoveDetail = null ;
				OrginPlanOfStoveDetail = OrginPlanOfStoveDetailList[i];
				if( OrginPlanOfStoveDetail != null  )
				{		
					NewPlanOfStoveDetail = NewPlanOfStoveDetailList[ OrginPlanOfStoveDetail.heatRecord.DETAILPLANROWID ];
					if( NewPlanOfStoveDetail == null )
					{
						//没有计划源了
						FormSqlInfForPlanOfStoveDetail( ref sqlColl , 
							ref OrginPlanOfStoveDetail , ref NewPlanOfStoveDetail  );
					}
				}
			}

		}
		#endregion

        /// <summary>
        /// 修改转炉冶炼路径
        /// </summary>
        /// <param name="strOldCode"></param>
        /// <param name="strNewHeatID"></param>
		public void ChangeRoute(string strOldCode,string strNewHeatID)
		{
			try
			{
				// Characters 1 and 2 of the new heat id are parsed as a number, so a leading zero
				// is dropped: "X05..." gives 5. The last 8 characters of strOldCode form the
				// StoveVList key. FACT_ROUTE is cut before its first "G" and "G5" appended, so
				// "BFG02" becomes "BFG5".
				string strCasterNo=strNewHeatID.Substring(1,2);
				int nCasterNo=int.Parse(strCasterNo);
				string strSmeltingID =strOldCode.Substring(strOldCode.Length-8,8 );
				PlanOfVStove planOfStove=StoveVList[strSmeltingID];
				int nGPos=planOfStove.planSteelFurnace.FACT_ROUTE.IndexOf("G",0);
				string strFact=planOfStove.planSteelFurnace.FACT_ROUTE.Substring(0,nGPos);
				strFact+="G"+nCasterNo.ToString("");
				planOfStove.planSteelFurnace.FACT_ROUTE =strFact;
			}
			catch
			{
				// Any failure, such as a short id, a non-numeric pair, an unknown key or a route
				// without "G", happens before FACT_ROUTE is assigned, so the route stays as it was
				// and only this console line records it.
				System.Console.WriteLine("更改工单"+strNewHeatID+"后将无法更改作业路线！");
			}
		}
		#region  复制对象相关方法
		/// <summary>
		/// 将其他计划任务管理者中的信息，分别复制到本身的计划任务里层管理对象中
		/// </summary>
		/// <param name="OrginPlanOfVStoveList"></param>
		public void Copy(ref PlanOfVStoveList OrginPlanOfVStoveList)
		{
			// Wraps each non-null heat in a new PlanOfVStove filled by Copy and adds it under
			// V_HEAT_ID. StoveVList is not cleared first, so calling this on a non-empty manager
			// adds to what is already there.
			int nCount = OrginPlanOfVStoveList.Count;
			for( int i=0  ; i < nCount ; i++ )
			{
				PlanOfVStove planOfVStove=null;
				planOfVStove=OrginPlanOfVStoveList[i];

				if( planOfVStove != null )
				{
					PlanOfVStove newPlanOfVStove= new PlanOfVStove();
					newPlanOfVStove.Copy(ref planOfVStove);
					StoveVList.Add( newPlanOfVStove.planSteelFurnace.V_HEAT_ID , newPlanOfVStove );
				}
			}

		}
		/// <summary>
		/// Same for heat details, keyed by DETAILPLANROWID.
		/// </summary>
		public void Copy(ref PlanOfStoveFactDetailList OrginPlanOfStoveDetailList)
		{
			int nCount = OrginPlanOfStoveDetailList.Count;
			for( int i=0  ; i < nCount ; i++ )
			{
				PlanOfStoveFactDetail planOfStoveFact=null;
				planOfStoveFact=OrginPlanOfStoveDetailList[i];
				if( planOfStoveFact != null )
				{
					PlanOfStoveFactDetail newPlanOfStoveFact= new PlanOfStoveFactDetail();
					newPlanOfStoveFact.Copy(ref planOfStoveFact);
					StoveDetailList.Add( newPlanOfStoveFact.heatRecord.DETAILPLANROWID , newPlanOfStoveFact );
				}
			}

		}
		/// <summary>
		/// Same for casts, keyed by CAST_NO.
		/// </summary>
		public void Copy(ref PlanOfCastList OrginPlanOfCastList)
		{
			int nCount = OrginPlanOfCastList.Count;
			for( int i=0  ; i < nCount ; i++ )
			{
				PlanOFCast planOfCast=null;
				planOfCast=OrginPlanOfCastList[i];
				if( planOfCast != null )
				{
					PlanOFCast newPlanOfCast= new PlanOFCast();
					newPlanOfCast.Copy(ref planOfCast);
					CastList.Add( newPlanOfCast.planCast.CAST_NO , newPlanOfCast );
				}
			}

		}
		/// <summary>
		/// Same for maintenance plans, keyed by STOPPINGID.
		/// </summary>
		public void Copy(ref PlanOfFixList OrginPlanOfRectEqtHaltList)
		{
			int nCount = OrginPlanOfRectEqtHaltList.Count;
			for( int i=0  ; i < nCount ; i++ )
			{
				PlanOfFix planfix=null;
				planfix=OrginPlanOfRectEqtHaltList[i];
				if( planfix != null )
				{
					PlanOfFix newplanfix= new PlanOfFix();
					newplanfix.Copy(ref planfix);
					FixList.Add( newplanfix.fixPlan.STOPPINGID , newplanfix );
				}
			}
		}
		/// <summary>
		/// Copies all four lists from another manager into this one; a manager filled this way
		/// holds its own wrapper objects, so it can serve as either side of FormSqlInf.
		/// </summary>
		public void Copy(ref PlanOfManage PlanSourceMgr )
		{
			Copy( ref PlanSourceMgr.StoveVList  );
			Copy( ref PlanSourceMgr.StoveDetailList  );
			Copy( ref PlanSourceMgr.FixList );
			Copy( ref PlanSourceMgr.CastList  );
		}

		#endregion
		/// <summary>
		/// 添加Vstove
		/// </summary>
		/// <param name="planOfVStove"></param>
		public void Add( PlanOfVStove planOfVStove )
		{
			// Upsert by V_HEAT_ID: a new key stores the given object itself, not a copy, while an
			// existing key copies the given values into the stored object, so references already
			// held to it stay valid.
			if( !this.IsExistPlanOfVStove( planOfVStove.planSteelFurnace.V_HEAT_ID ) ){
				StoveVList.Add(planOfVStove.planSteelFurnace.V_HEAT_ID, planOfVStove );
			}else{
				//have got
				PlanOfVStove planOfVStoveGetted=null;
				planOfVStoveGetted=(PlanOfVStove)StoveVList[ planOfVStove.planSteelFurnace.V_HEAT_ID ];
				planOfVStoveGetted.Copy( ref planOfVStove );
			}
		}
		public bool IsExistPlanOfVStove( string V_HeatID )
		{
			if( StoveVList[V_HeatID] == null ) return false ;
			else return true ;
		}
		/// <summary>
		/// 添加Cast
		/// </summary>
		/// <param name="planOfcast"></param>
		public void Add( PlanOFCast planOfcast )
		{
			// Same upsert for casts by CAST_NO.
			if( !this.IsExistPlanOfCast( planOfcast.planCast.CAST_NO ) ){
				CastList.Add(planOfcast.planCast.CAST_NO , planOfcast );
			}else{
				//have got
				PlanOFCast planOfCastGetted=null;
				planOfCastGetted=(PlanOFCast)CastList[ planOfcast.planCast.CAST_NO ];
				planOfCastGetted.Copy( ref planOfcast );
			}
		}
		public bool IsExistPlanOfCast( string CastNo )
		{
			if( CastList[CastNo] == null ) return false ;
			else return true ;
		}
		/// <summary>
		/// 添加PlanOfStoveFactDetail
		/// </summary>
		/// <param name="planOfStoveFact"></param>
		public void Add( PlanOfStoveFactDetail planOfStoveFact )
		{
			// Same upsert for heat details by DETAILPLANROWID.
			if( !this.IsExistPlanOfFactStove( planOfStoveFact.heatRecord.DETAILPLANROWID ) ){
				StoveDetailList.Add( planOfStoveFact.heatRecord.DETAILPLANROWID , planOfStoveFact );
			}else{
				//have got
				PlanOfStoveFactDetail planOfStoveFactGetted= null;
				planOfStoveFactGetted = (PlanOfStoveFactDetail)StoveDetailList[planOfStoveFact.heatRecord.DETAILPLANROWID ];
				planOfStoveFactGetted.Copy( ref planOfStoveFact );
			}
		}
		public bool IsExistPlanOfFactStove( string DetailPlanRowId )
		{
			if( StoveDetailList[DetailPlanRowId] == null ) return false ;
			else return true ;
		}

		/// <summary>
		/// 添加PlanOfFix
		/// </summary>
		/// <param name="planfix"></param>
		public void Add( PlanOfFix planfix )
		{
			// Same upsert for maintenance plans by STOPPINGID.
			if( !this.IsExistPlanOfFix( planfix.fixPlan.STOPPINGID ) ){
				FixList.Add(  planfix.fixPlan.STOPPINGID , planfix );
			}else{
				//have got
				PlanOfFix planfixGetted = null;
				planfixGetted=(PlanOfFix)FixList[ planfix.fixPlan.STOPPINGID  ];
				planfixGetted.Copy( ref planfix );
			}
		}
		public bool IsExistPlanOfFix( string StoppingID )
		{
			if( FixList[ StoppingID ] == null ) return false ;
			else return true ;
		}
		public bool RemovePlanOfFix( string StoppingID )
		{
			// Returns false without change when STOPPINGID is absent, and true after removing it.
			if( FixList[ StoppingID ] == null ) return false ;
			else
			{
				FixList.Remove( StoppingID );
				return true ;
			}
		}


		/// <summary>
		///  添加PlanOfFix
		/// </summary>
		/// <param name="check"></param>
		public void Add( ref PLAN_DEVICE_CHECK check )
		{
			// Wraps a raw maintenance row in a new PlanOfFix and upserts it by STOPPINGID, so
			// rereading the same row updates the stored plan instead of adding a second one.
			PlanOfFix planfix= new PlanOfFix();
			planfix.Copy( ref check );
			Add( planfix );
		}
		/// <summary>
		/// 添加PlanOfStoveFactDetail
		/// </summary>
		/// <param name="heatRecord"></param>
		public void Add( ref PLAN_FORHEAT_DETAIL heatRecord )
		{
			// Wraps a raw heat-detail row and upserts it by DETAILPLANROWID.
			PlanOfStoveFactDetail planOfStove= new PlanOfStoveFactDetail();
			planOfStove.Copy( ref heatRecord );
			Add( planOfStove );
		}
		/// <summary>
		/// 添加Vstove
		/// </summary>
		/// <param name="V_stove"></param>
		public void Add( ref PLAN_STEEL_FURNACE V_stove )
		{
			// Wraps a raw heat row and upserts it by V_HEAT_ID.
			PlanOfVStove planOfVStove= new PlanOfVStove();
			planOfVStove.Copy( ref V_stove );
			Add( planOfVStove );
		}
		/// <summary>
		/// 添加PlanOfCast
		/// </summary>
		/// <param name="cast"></param>
		public void Add( ref PLAN_STEEL_CAST cast )
		{
			// Wraps a raw cast row and upserts it by CAST_NO.
			PlanOFCast planOfcast= new PlanOFCast();
			planOfcast.Copy( ref cast );
			Add( planOfcast );
		}
		/// <summary>
		/// 源数据清除
		/// </summary>
		public void ClearAll()
		{
			//具体数据结构的清除;
			ClearPlanOfVStove();
			ClearStoveDetail();
			ClearFixPlan();
			ClearCast();
		}
		public void ClearFixPlan()
		{
			if( FixList == null ) return  ;
			FixList.Clear() ;
		}
		public void ClearStoveDetail()
		{
			if( StoveDetailList == null ) return ;
			StoveDetailList.Clear() ;
		}
		public void ClearCast()
		{
			if( CastList == null ) return ;
			CastList.Clear() ;
		}
		public void ClearPlanOfVStove()
		{
			// Unlike the other Clear methods this one also skips an empty list; all four treat a
			// null list as nothing to do.
			if( StoveVList!=null && StoveVList.Count >0 )
				StoveVList.Clear();
		}
        /// <summary>
        /// 制定计划业务将转炉计划加载进CKTA计划管理的类中
        /// </summary>
        /// <param name="planOfMgrRead"></param>
		public void HarmonizeReadToSiteofPlanOfMakeBill(ref PlanOfManage planOfMgrRead)
		{
			// First pass merges the read heats into StoveVList by V_HEAT_ID: unknown keys get a
			// new copy, and known keys have the read values copied into the existing object, so
			// heats added or updated here are not the read objects themselves.
			int nNewCount= planOfMgrRead.StoveVList.Count;
			int i=0;
			PlanOfVStove newPlanOfStove;
			for( i=0; i<nNewCount; i++ )
			{
				newPlanOfStove=planOfMgrRead.StoveVList[i];
				if( newPlanOfStove != null )
				{
					PlanOfVStove currPlanOfVStove;

					if( this.StoveVList[newPlanOfStove.planSteelFurnace.V_HEAT_ID]==null )
					{
						//添加
						currPlanOfVStove= new PlanOfVStove();
						currPlanOfVStove.Copy( ref newPlanOfStove );
						this.Add(  currPlanOfVStove );
					}else{
						//have got
						currPlanOfVStove=this.StoveVList[newPlanOfStove.planSteelFurnace.V_HEAT_ID ];
						
						if( currPlanOfVStove != null )
						{
							currPlanOfVStove.Copy( ref newPlanOfStove );      
						}
					}
				}
			}
			
			// Second pass removes local heats whose V_HEAT_ID the read set lacks. After a removal,
			// i and the bound are both stepped back so the same index is read again: with read
			// {A,C} and local {A,B,C}, B at index 1 is removed and index 1, which then holds C, is
			// checked next.
			nNewCount= this.StoveVList.Count;
			i=0;
			PlanOfVStove currPlanOfStove;
			for( i=0 ; i < nNewCount ; i++ )
			{
				currPlanOfStove=this.StoveVList[i];
				if( currPlanOfStove!=null )
				{
					if( planOfMgrRead.StoveVList[currPlanOfStove.planSteelFurnace.V_HEAT_ID]==null )
					{
						this.StoveVList.Remove( currPlanOfStove.planSteelFurnace.V_HEAT_ID );
                        //计划项目数量
						nNewCount--;
						currPlanOfStove=null;
						i--;
					}
				}
			}


		}

        /// <summary>
        /// 制定计划业务将转炉计划加载进CKTA计划管理的类中
        /// </summary>
        /// <param name="planOfMgrRead"></param>
		public void HarmonizeReadToSiteofPlanOfStove( ref PlanOfManage planOfMgrRead )
		{
			// Same merge-then-prune as HarmonizeReadToSiteofPlanOfMakeBill, applied to the heats
			// in StoveVList.
			int nNewCount= planOfMgrRead.StoveVList.Count;
			int i=0;
			PlanOfVStove newPlanOfStove;
			for( i=0; i<nNewCount; i++ )
			{
				newPlanOfStove=planOfMgrRead.StoveVList[i];
				if( newPlanOfStove != null )
				{
					PlanOfVStove currPlanOfVStove;

					if( this.StoveVList[newPlanOfStove.planSteelFurnace.V_HEAT_ID]==null )
					{
						//添加
						currPlanOfVStove= new PlanOfVStove();
						currPlanOfVStove.Copy( ref newPlanOfStove );
						this.Add(  currPlanOfVStove );
					}else{
						//have got
						currPlanOfVStove=this.StoveVList[newPlanOfStove.planSteelFurnace.V_HEAT_ID ];
						
						if( currPlanOfVStove != null )
						{
							currPlanOfVStove.Copy( ref newPlanOfStove );      
						}
					}
				}
			}
			
			nNewCount= this.StoveVList.Count;
			i=0;
			PlanOfVStove currPlanOfStove;
			for( i=0 ; i < nNewCount ; i++ )
			{
				currPlanOfStove=this.StoveVList[i];
				if( currPlanOfStove!=null )
				{
					if( planOfMgrRead.StoveVList[currPlanOfStove.planSteelFurnace.V_HEAT_ID]==null )
					{
						this.StoveVList.Remove( currPlanOfStove.planSteelFurnace.V_HEAT_ID );
						nNewCount--;
						currPlanOfStove=null;
						i--;
					}
				}
			}
		}
        /// <summary>
        /// 制定计划业务将转炉详细计划加载进CKTA计划管理的类中
        /// </summary>
        /// <param name="planOfMgrRead"></param>
		public void HarmonizeReadToSiteofPlanOfStoveDetail( ref PlanOfManage planOfMgrRead )
		{
			// Same merge-then-prune for heat details, keyed by DETAILPLANROWID, with the same
			// index step-back after each removal.
			int nNewCount = planOfMgrRead.StoveDetailList.Count;
			int i=0;
			PlanOfStoveFactDetail newPlanOfStoveDetail;
			for( i=0 ; i < nNewCount ; i++ )
			{
				newPlanOfStoveDetail=planOfMgrRead.StoveDetailList[i];
				if( newPlanOfStoveDetail != null )
				{
					PlanOfStoveFactDetail currPlanOfStoveDetail;
					if( StoveDetailList[newPlanOfStoveDetail.heatRecord.DETAILPLANROWID] == null )
					{
						currPlanOfStoveDetail= new PlanOfStoveFactDetail();
						currPlanOfStoveDetail.Copy( ref newPlanOfStoveDetail );
						this.Add(  currPlanOfStoveDetail );
					}else{
						currPlanOfStoveDetail=this.StoveDetailList[ newPlanOfStoveDetail.heatRecord.DETAILPLANROWID];
						if( currPlanOfStoveDetail!=null )
						{
							currPlanOfStoveDetail.Copy( ref newPlanOfStoveDetail);
						}
					}
				}
			}
			
			nNewCount= this.StoveDetailList.Count;
			i=0;
			PlanOfStoveFactDetail localPlanOfStoveDetail ;
			for( i=0 ; i<nNewCount ; i++ )
			{
				localPlanOfStoveDetail=StoveDetailList[i];
				if( localPlanOfStoveDetail !=null )
				{
					if( planOfMgrRead.StoveDetailList[localPlanOfStoveDetail.heatRecord.DETAILPLANROWID ] == null )
					{
						this.StoveDetailList.Remove( localPlanOfStoveDetail.heatRecord.DETAILPLANROWID );
						nNewCount--;
						localPlanOfStoveDetail=null;
						i--;
					}
				}
			}

		}

        /// <summary>
        /// 制定计划业务将浇次计划加载进CKTA计划管理的类中
        /// </summary>
        /// <param name="planOfMgrRead"></param>
		public void HarmonizeReadToSiteofPlanOfCast( ref PlanOfManage planOfMgrRead )
		{
			// Same merge-then-prune for casts, keyed by CAST_NO.
			int nNewCount=planOfMgrRead.CastList.Count;
			int i=0;
			PlanOFCast newPlanOfCast;
			for( i=0; i<nNewCount; i++ )
			{
				
				newPlanOfCast=planOfMgrRead.CastList[i];
				if( newPlanOfCast != null )
				{
					PlanOFCast currPlanOfCast;

					if( this.CastList[ newPlanOfCast.planCast.CAST_NO ] == null )
					{
						//添加
						currPlanOfCast= new PlanOFCast();
						currPlanOfCast.Copy( ref newPlanOfCast );
						this.Add(  currPlanOfCast );
					}else{
						//have got
						currPlanOfCast=this.CastList[ newPlanOfCast.planCast.CAST_NO ];
						if( currPlanOfCast != null )
						{
							currPlanOfCast.Copy( ref newPlanOfCast );      
						}
					}
				}
			}
			
			nNewCount= this.CastList.Count;
			i=0;
			PlanOFCast localPlanOfCast;
			for( i=0 ; i<nNewCount ; i++ )
			{
				localPlanOfCast=this.CastList[i];
				if( localPlanOfCast!=null )
				{
					if( planOfMgrRead.CastList[localPlanOfCast.planCast.CAST_NO]==null )
					{
						this.CastList.Remove( localPlanOfCast.planCast.CAST_NO );
						nNewCount--;
						localPlanOfCast=null;
						i--;
					}
				}
			}
		}

        /// <summary>
        /// 制定计划业务将检修计划加载进CKTA计划管理的类中
        /// </summary>
        /// <param name="planOfMgrRead"></param>
		public void HarmonizeReadToSiteofPlanOfFix( ref PlanOfManage planOfMgrRead )
		{
			// Same merge-then-prune for maintenance plans, keyed by STOPPINGID.
			int nNewCount=planOfMgrRead.FixList.Count;
			int i=0;
			PlanOfFix newPlanOfFix;
			for( ; i < nNewCount ; i++ )
			{
				newPlanOfFix=planOfMgrRead.FixList[i];
				if( newPlanOfFix != null )
				{

					PlanOfFix currPlanOfFix;
					if( this.FixList [ newPlanOfFix.fixPlan.STOPPINGID ] == null )
					{
						currPlanOfFix= new PlanOfFix();
						currPlanOfFix.Copy( ref newPlanOfFix );
						this.Add(  currPlanOfFix );
					}else{
						currPlanOfFix=this.FixList[ newPlanOfFix.fixPlan.STOPPINGID ];
						if( currPlanOfFix != null )
						{
							currPlanOfFix.Copy( ref newPlanOfFix );      
						}
					}
				}
			}
			
			
			nNewCount=this.FixList.Count;
			i=0;
			PlanOfFix localPlanOfFix;
			for( i=0 ; i < nNewCount ; i++ )
			{
				localPlanOfFix=this.FixList[i];
				if( localPlanOfFix!= null )
				{
					if( planOfMgrRead.FixList[ localPlanOfFix.fixPlan.STOPPINGID ] == null )
					{
						this.FixList.Remove( localPlanOfFix.fixPlan.STOPPINGID );
						nNewCount --;
						localPlanOfFix=null;
						i--;
					}
				}
			}
		}
		/// <summary>
		/// 根据给定转炉的序号,在所有的EMS项目中，找到属于该转炉的所有项目，并按照计划开始时间(smelting time)的
		/// 与给定时间离的最远最小值。查找出对应的计划对应的细节，将其中的DETAILPLANROWID返回
		/// </summary>
		/// <param name="OriginPlanOfStoveDetailList">计划</param>
		/// <param name="StoveNumber">多少号转炉</param>
		/// <returns>如果找不到则返回""</returns>
		public string GetCVTCurrentPlanInf( ref PlanOfStoveFactDetailList OriginPlanOfStoveDetailList , int StoveNumber )
		{

			// Builds a temporary list of this StoveNumber's details through
			// FormStoveFilterInfInStation with type "C" and orders copies by FACTSTARTTIME. It
			// then returns the row id of the first copy whose STATUS lies strictly between "03"
			// and "10" by string comparison, or "" when none does. Both temporary lists are
			// cleared before either return.
			PlanOfStoveFactDetailList TmpPlanOfStoveDetailList = null ;
			TmpPlanOfStoveDetailList = new PlanOfStoveFactDetailList() ;
			ArrayList PlanOfStoveDetailArrryList = new ArrayList();
			//过滤此转炉的计划
			FormStoveFilterInfInStation( ref OriginPlanOfStoveDetailList , ref TmpPlanOfStoveDetailList , StoveNumber , "C");
			FormStoveDetailOrderEX( ref TmpPlanOfStoveDetailList , ref PlanOfStoveDetailArrryList);
			int nCountT = PlanOfStoveDetailArrryList.Count ;
			for( int j = 0 ;j < nCountT ; j ++ )
			{
				PlanOfStoveFactDetail TmpPlanOfStoveDetail = ( PlanOfStoveFactDetail )PlanOfStoveDetailArrryList[j] ;
				if( TmpPlanOfStoveDetail != null )
				{
					// Two-character codes such as "05" fall inside the window; "03" and "10"
					// themselves do not.
					if( TmpPlanOfStoveDetail.heatRecord.STATUS.CompareTo("03") > 0 && TmpPlanOfStoveDetail.heatRecord.STATUS.CompareTo("10") < 0 )
					{
						//目前只有两个状态的判断 这是铁水车的状态； 直接找到第一个符合要求的项目;
						PlanOfStoveDetailArrryList.Clear() ;
						TmpPlanOfStoveDetailList.Clear() ;
						return TmpPlanOfStoveDetail.heatRecord.DETAILPLANROWID;
					}
				}
			}
			PlanOfStoveDetailArrryList.Clear() ;
			TmpPlanOfStoveDetailList.Clear() ;
			return "";
		}

        /// <summary>
        /// 根据给定转炉的序号,在所有的EMS项目中，找到属于该转炉的所有项目，并按照计划开始时间(smelting time)的
        /// 与给定时间离的最进最小值。查找出对应的计划对应的细节，将其中的DETAILPLANROWID返回
        /// </summary>
        /// <param name="OriginPlanOfStoveDetailList"></param>
        /// <param name="StoveNumber"></param>
        /// <returns></returns>
		public string GetCVTNextPlanInf( ref PlanOfStoveFactDetailList OriginPlanOfStoveDetailList , int StoveNumber )
		{
			// Same filtering and ordering, but returns the first detail whose STATUS is exactly
			// "03", which after the ascending sort is the one with the earliest FACTSTARTTIME; ""
			// when there is none.
			PlanOfStoveFactDetailList TmpPlanOfStoveDetailList = null ;
			TmpPlanOfStoveDetailList = new PlanOfStoveFactDetailList() ;
			ArrayList PlanOfStoveDetailArrryList = new ArrayList();

			//过滤此转炉的计划
			FormStoveFilterInfInStation( ref OriginPlanOfStoveDetailList , ref TmpPlanOfStoveDetailList , StoveNumber , "C");
			FormStoveDetailOrderEX( ref TmpPlanOfStoveDetailList , ref PlanOfStoveDetailArrryList);
			int nCountT = PlanOfStoveDetailArrryList.Count ;
			for( int j = 0 ;j < nCountT ; j ++ )
			{
				PlanOfStoveFactDetail TmpPlanOfStoveDetail = ( PlanOfStoveFactDetail )PlanOfStoveDetailArrryList[j] ;
				if( TmpPlanOfStoveDetail != null )
				{
					if( TmpPlanOfStoveDetail.heatRecord.STATUS == "03" )
					{
						//目前只有两个状态的判断 这是铁水车的状态； 直接找到第一个符合要求的项目;
						PlanOfStoveDetailArrryList.Clear() ;
						TmpPlanOfStoveDetailList.Clear() ;
						return TmpPlanOfStoveDetail.heatRecord.DETAILPLANROWID;
					}
				}
			}
			PlanOfStoveDetailArrryList.Clear() ;
			TmpPlanOfStoveDetailList.Clear() ;
			return "";
		}
		/// <summary>
		/// 将转炉细节计划中给定序号转炉的项目编程计划模块中精炼机内部需要的信息，并将结果返回新的输出参数中
		/// </summary>
		/// <param name="OriginPlanOfStoveDetailList"></param>
		/// <param name="ResultPlanOfStoveDetailList"></param>
		/// <param name="StoveNumber"></param>
		public void FormStoveFilterInfInStation(  ref PlanOfStoveFactDetailList OriginPlanOfStoveDetailList , ref PlanOfStoveFactDetailList ResultPlanOfStoveDetailList, int StoveNumber , string Type )
		{
			int nCount = OriginPlanOfStoveDetailList.Count;

			for( int j=0; j < nCount ; j++ )
			{
				PlanOfStoveFactDetail originDetail = OriginPlanOfStoveDetailList[j];
				if( originDetail != null )
				{
					// The prefix is Type plus the number padded to two digits: "C" and 2 give
					// "C02", matched against the first three characters of DETAILPLANROWID, which
					// must be at least 3 long. A number of 100 or more gives four characters and
					// never matches. Details of every status are copied; the callers pick the
					// status they look for.
					string strPrefix=Type + StoveNumber.ToString("00");
					string strRowPrefix=originDetail.heatRecord.DETAILPLANROWID.Substring(0,3);
					//由计划任务细节里含有查找的转炉项目
					if( strPrefix == strRowPrefix )
					{
						PlanOfStoveFactDetail newPlanOfStoveDetail = new PlanOfStoveFactDetail();
						newPlanOfStoveDetail.Copy( ref originDetail );
						ResultPlanOfStoveDetailList.Add( newPlanOfStoveDetail.heatRecord.DETAILPLANROWID , newPlanOfStoveDetail );
					}
				}
			}
		}
        /// <summary>
        /// 将转炉细节计划中给定SmeltId炉次的项目编程计划模块中精炼机内部需要的信息，并将结果返回新的输出参数中
        /// </summary>
        /// <param name="OriginPlanOfStoveDetailList"></param>
        /// <param name="ResultPlanOfStoveDetailList"></param>
        /// <param name="SmeltId"></param>
		public void FormStoveDetailInfBySmeltId(  ref PlanOfStoveFactDetailList OriginPlanOfStoveDetailList , ref PlanOfStoveFactDetailList ResultPlanOfStoveDetailList , string SmeltId  )
		{
			// A heat number shorter than 3 characters leaves the result untouched; otherwise every
			// detail whose HEATNO equals SmeltId exactly is copied into the result under its
			// DETAILPLANROWID.
			if( SmeltId.Length <3 ) return ;

			int nCount = OriginPlanOfStoveDetailList.Count;

			for( int j=0 ; j < nCount ; j++ )
			{
				PlanOfStoveFactDetail PlanOfStoveDetailTmp = OriginPlanOfStoveDetailList[j];
				if( PlanOfStoveDetailTmp != null )
				{
					string SmeltingCode = PlanOfStoveDetailTmp.heatRecord.HEATNO;
					if( SmeltId == SmeltingCode )
					{
						PlanOfStoveFactDetail newPlanOfStoveDetail= new PlanOfStoveFactDetail();
						newPlanOfStoveDetail.Copy( ref PlanOfStoveDetailTmp );
						ResultPlanOfStoveDetailList.Add( newPlanOfStoveDetail.heatRecord.DETAILPLANROWID , newPlanOfStoveDetail );
					}
				}
			}
		}
		public void FormStoveDetailOrderEX( ref PlanOfStoveFactDetailList OriginPlanOfStoveDetailList ,ref ArrayList arrryList)//将转炉细节计划中的项目按实际开始时间升序
		{
			int nCount = OriginPlanOfStoveDetailList.Count;
			// Fills arrryList with copies, so sorting never reorders or alters the source list;
			// StovePlanTimeComparer puts them in ascending FACTSTARTTIME. ArrayList.Sort is not
			// stable, so details with equal start times can come out in any order.
			arrryList.Clear() ;

			for(int i=0 ; i < nCount ; i++ )
			{
				PlanOfStoveFactDetail detailCopy = new PlanOfStoveFactDetail();
				PlanOfStoveFactDetail sourceDetail = OriginPlanOfStoveDetailList[i];
				detailCopy.Copy( ref sourceDetail );
				arrryList.Add( detailCopy );
			}
			if( arrryList.Count > 0 )
			{
				StovePlanTimeComparer comparer = new StovePlanTimeComparer();
				arrryList.Sort( comparer );
			}
		}
		/// <summary>
		/// Same as FormStoveDetailOrderEX; GetNextCraftProcessInf uses this one, and the
		/// StoveNumber lookups use the other.
		/// </summary>
		public void FormStoveDetailOrder( ref PlanOfStoveFactDetailList OriginPlanOfStoveDetailList ,ref ArrayList arrryList)//将转炉细节计划中的项目按实际开始时间升序
		{
			int nCount = OriginPlanOfStoveDetailList.Count;
			arrryList.Clear() ;

			for(int i=0 ; i < nCount ; i++ )
			{
				PlanOfStoveFactDetail detailCopy = new PlanOfStoveFactDetail();
				PlanOfStoveFactDetail sourceDetail = OriginPlanOfStoveDetailList[i];
				detailCopy.Copy( ref sourceDetail );
				arrryList.Add( detailCopy );
			}
			if( arrryList.Count > 0 )
			{
				StovePlanTimeComparer comparer = new StovePlanTimeComparer();
				arrryList.Sort( comparer );
			}
		}

        /// <summary>
        /// 计算所选项目涉及的炉次数量
        /// </summary>
        /// <param name="SelectStoveList"></param>
        /// <returns></returns>
		public int GetPathCount( ref System.Collections.ArrayList  SelectStoveList )
		{
			// Counts distinct HEATNO values among the selected row ids and skips ids not in
			// StoveDetailList. Example: ids for two steps of heat H1 and one step of H2 give 2.
			StringCollection strCollList = new StringCollection();

			int nCountRow = SelectStoveList.Count;
			for(int i=0; i < nCountRow ; i++ )
			{
				string RowId = SelectStoveList[i] as string ;
					PlanOfStoveFactDetail Stove = this.StoveDetailList[RowId];
					if( Stove != null )
					{
						string SmeltId = Stove.heatRecord.HEATNO ;
						if( strCollList.Contains( SmeltId ) )
						{
							continue;
						}
						else
						{
							strCollList.Add( SmeltId );
						}
					}
			}

			return strCollList.Count ;

		}
		/// <summary>
		/// 根据Hashtable(内部装入 键是 DetailPlanRowID 值是 BOFStove)计算出选择的第一个转炉编码
		/// </summary>
		/// <param name="SelectStoveList"></param>
		/// <returns></returns>
		public string GetSelectSmeltingID( ref System.Collections.ArrayList  SelectStoveList )
		{
			// Returns the HEATNO of the first selected row id, in list order, that is found and
			// has a non-empty heat number; "" if none qualifies.
			int nCountRow = SelectStoveList.Count;
			for(int i=0; i < nCountRow ; i++ )
			{
				string DetailPlanRowId = SelectStoveList[i] as string;
				PlanOfStoveFactDetail Stove = this.StoveDetailList[ DetailPlanRowId ];
				if( Stove != null )
				{
					string  SmeltId = Stove.heatRecord.HEATNO;
					if( SmeltId != null && SmeltId != "" )
					{
						return SmeltId;
					}
				}

			}
			return "";
		}

		public string GetSelectVSmeltingID( ref System.Collections.ArrayList  SelectStoveList )
		{
			// Same as GetSelectSmeltingID but returns V_HEAT_ID, the key used by StoveVList.
			int nCountRow = SelectStoveList.Count;
			for(int i=0; i < nCountRow ; i++ )
			{
				string DetailPlanRowId = SelectStoveList[i] as string;
				PlanOfStoveFactDetail Stove = this.StoveDetailList[ DetailPlanRowId ];
				if( Stove != null )
				{
					string  SmeltId = Stove.heatRecord.V_HEAT_ID;
					if( SmeltId != null && SmeltId != "" )
					{
						return SmeltId;
					}
				}

			}
			return "";
		}

		/// <summary>
		/// 将计划任务视图中的处于同一转炉路线中的转炉路线删除掉
		/// </summary>
		/// <param name="strSmeltingID"></param>
		public void DeletePath(string strSmeltingID)
		{
			// Removes every detail whose HEATNO matches. After each removal i and Count are
			// stepped back, so the same index is read again rather than skipped.
			for(int Count=StoveDetailList.Count, i=0; i < Count; i++)
			{
				PlanOfStoveFactDetail Stove = StoveDetailList[i] as PlanOfStoveFactDetail;
				if( Stove != null )
				{
					if( Stove.heatRecord.HEATNO == strSmeltingID )
					{
						Count--;
						i--;
						this.StoveDetailList.Remove( Stove.heatRecord.DETAILPLANROWID );
					}
				}
			}
			// StoveVList is keyed by V_HEAT_ID, so the heat number is first mapped through
			// GetVHeatID; when no heat matches, "" is passed to Remove.
			string StoveId = this.GetVHeatID(StoveVList,strSmeltingID);
			this.StoveVList.Remove(StoveId);
		}

		private string GetVHeatID(PlanOfVStoveList planVstove,string HeatID)
		{
			// Linear scan returning the V_HEAT_ID of the first heat with the given HEATNO, or ""
			// if none; every entry is dereferenced, so none may be null.
			int nCountRow = planVstove.Count ;
			for(int j=0; j < nCountRow ; j++ )
			{
				PlanOfVStove planOfVStove = planVstove[j];
				if( planOfVStove.planSteelFurnace.HEATNO == HeatID )
				{
					return planOfVStove.planSteelFurnace.V_HEAT_ID ;
				}
			}
			return "";
		}
        /// <summary>
        /// 比较类
        /// </summary>
		private sealed class StovePlanTimeComparer : IComparer 
		{
			/// <summary>
			/// Casts both items to PlanOfStoveFactDetail and orders them by FACTSTARTTIME's own
			/// CompareTo, earliest first; any other element type throws InvalidCastException.
			/// </summary>
			public int Compare( object x , object y )
			{
				PlanOfStoveFactDetail Stove1 = ( PlanOfStoveFactDetail )x ;
				PlanOfStoveFactDetail Stove2 = ( PlanOfStoveFactDetail )y ;
				return Stove1.heatRecord.FACTSTARTTIME.CompareTo( Stove2.heatRecord.FACTSTARTTIME )  ;
			}
		}
		
		public string GetNextCraftProcessInf(string ProcessNo)
		{		
			// This count is overwritten once the filtered, ordered list is built.
			int nCount = StoveDetailList.Count ;
			//过滤出来一个工序的计划
			PlanOfStoveFactDetailList FilterList = new PlanOfStoveFactDetailList() ;
			string Smelting_Id = "" ;
			// Ids shorter than 10 characters return "". The last 10 characters of ProcessNo are
			// taken as the heat number, and that heat's details are collected and ordered by
			// FACTSTARTTIME.
			if( ProcessNo.Length < 10 ) return Smelting_Id ;
			Smelting_Id = ProcessNo.Substring( ProcessNo.Length - 10 , 10 ) ;
			ArrayList orderedList = new ArrayList();
			FormStoveDetailInfBySmeltId(ref StoveDetailList , ref FilterList , Smelting_Id );
			FormStoveDetailOrder ( ref FilterList ,ref orderedList);
			nCount = orderedList.Count ;
			for( int j = 0 ; j < nCount ; j ++ )
			{
				PlanOfStoveFactDetail detail = ( PlanOfStoveFactDetail )orderedList[j] ;
				if( detail != null )
				{
					// Returns the id of the step right after ProcessNo in start-time order.
					// Example: steps starting at 08:00, 08:40 and 09:30 with ProcessNo at 08:40
					// give the 09:30 id; the last step, or an id not found, gives "".
					if( detail.heatRecord.DETAILPLANROWID == ProcessNo )
					{
						if( j + 1 < nCount )
						{
							PlanOfStoveFactDetail nextDetail = ( PlanOfStoveFactDetail )orderedList[ j + 1 ] ;
							if( nextDetail != null ) return nextDetail.heatRecord.DETAILPLANROWID ;
						}
					}
				}
			}
			return "";
		}
	}
}

/*
 * Gives the Gantt client a static set of data-access calls. Nearly every public method builds an
 * Oracle SQL text or a stored-procedure argument list and sends it through one of the HS_ helpers
 * to the Core.Mes.Server.PlanGantt.HS_ServerCommon service, then turns the reply into a DataSet, a
 * scalar, a bool or a row count. The HS_ helpers all go through the shared _fb instance and report
 * failure by putting the server's ReturnInfo text into the out err argument, which callers test
 * against the empty string. The public methods share one signature and read their real inputs from
 * args by position. Most string inputs are spliced into SQL after their single quotes are doubled.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Core.Mes.Schedule.Comm;

namespace Core.Mes.Gantt.DataProcess
{
	internal class FuncPack
	{
        /// <summary>
        /// Filled by the static constructor from _fb.UserInfo, so it holds the login user's ID once
        /// the type has been touched.
        /// </summary>
        public static string strUserID = "";        
        public static string strUserName = "";

        /// <summary>
        /// Read from ClientCommon._UserInfo once, during type initialization, before the static
        /// constructor body runs.
        /// </summary>
        public static Core.Mes.IBaseInterface.UserInfo userInfo =Core.Mes.ClientFrameWork.ClientCommon._UserInfo;
        
        /// <summary>
        /// Shared by every HS_ helper for all server calls. Static field initializers run in
        /// textual order before the static constructor body, so this instance already exists when
        /// the constructor reads its UserInfo.
        /// </summary>
        public static CoreFS.CA06.FrmBase _fb = new CoreFS.CA06.FrmBase();

        /// <summary>
        /// Runs once per AppDomain on first use of the type. If GetUserID or GetUserName throws
        /// here, the type fails to initialize and every later call to any member fails with
        /// TypeInitializationException.
        /// </summary>
        static FuncPack()
        {
            strUserID = _fb.UserInfo.GetUserID();
            strUserName = _fb.UserInfo.GetUserName();
        }
       
        public static object ExeRemoteFunc(Core.Mes.IBaseInterface.CallingMessage par, out string err)
        {
            // Passes the prepared CallingMessage straight to the client framework's remoting
            // helper, and hands back its result and error text unchanged.
            return Core.Mes.ClientFrameWork.ClientCommon._RemotingHelp.ExecuteMethod(par, out err);
        }
        /// <param name="ServerName">要调用的服务名</param>
        /// <param name="ClassName">要调用的函数的类名</param>
        /// <param name="MethodName">要调用的函数名</param>
        /// <param name="args">调用函数的参数</param>
        public static object ExeRemoteFunc(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {

            // Forwards the four call values to the same remoting helper that the CallingMessage
            // overload uses.
            return Core.Mes.ClientFrameWork.ClientCommon._RemotingHelp.ExecuteMethod(ServerName, ClassName, MethodName, args, out err);
        }
        /// <summary>
        /// Forwards ServerName, ClassName, MethodName and args to the same remoting helper as the
        /// overload above.
        /// </summary>
        public static object ExeRemoteFunc(string ServerName, string AssemblyName,string ClassName, string MethodName, object[] args, out string err)
        {

            return Core.Mes.ClientFrameWork.ClientCommon._RemotingHelp.ExecuteMethod(ServerName, ClassName, MethodName, args, out err);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example
        /// a'b becomes a''b. A null input returns null, and concatenating null into a string adds
        /// nothing, so a null argument ends up as the empty literal ''.
        /// </summary>
        private static string QuoteSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //数据处理方法调用
        //{query}
        public static System.Data.DataSet HS_ExecuteQuery(string serverName,string methodName,string sql,out string err)
        {

            // The DataSet always gets one empty table before the call, so on success ds.Tables[0]
            // exists even when the query returns no rows; GetProgramerPower relies on this.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            ds.Tables.Add(dt);
            CoreFS.CA06.CoreClientParam ccp = new CoreFS.CA06.CoreClientParam();
            ccp.ServerName = serverName;
            ccp.MethodName = methodName;
            ccp.ServerParams = new object[] { sql };
            // The server call is given this table as its target, and the same DataSet that owns it
            // is what gets returned.
            ccp.SourceDataTable = ds.Tables[0];
            // Stops the framework from showing its own message box, so errors reach the caller
            // only through err.
            ccp.IfShowErrMsg = false;
            _fb.ExecuteQueryToDataTable(ccp, CoreFS.CA06.CoreInvokeType.LocalServer);

            // Any non-empty ReturnInfo counts as failure. A null ReturnInfo also passes this test,
            // because null != "" is true; err is then null, which callers comparing against ""
            // still treat as an error.
            if (ccp.ReturnInfo != "")
            {
                err = ccp.ReturnInfo;
                return null;
            }
            else
            {
                err = "";
                return ds;
            }
        }
        //{insert update delete}
        public static int HS_ExecuteNoQuery(string serverName,string methodName,string sql,out string err)
        {
            // Same request shape as HS_ExecuteQuery but with no target table, and the updated
            // parameter object from ExecuteNonQuery replaces the local one.
            CoreFS.CA06.CoreClientParam ccp = new CoreFS.CA06.CoreClientParam();
            ccp.ServerName = serverName;
            ccp.MethodName = methodName;
            ccp.ServerParams = new object[] { sql };
            ccp.IfShowErrMsg = false;
            ccp = _fb.ExecuteNonQuery(ccp, CoreFS.CA06.CoreInvokeType.LocalServer);

            if (ccp.ReturnInfo != "")
            {
                err = ccp.ReturnInfo;
                // On failure the server's ReturnCode is returned, so callers that use the number
                // must check err to tell it apart from a row count.
                return ccp.ReturnCode;
            }
            else
            {
                err = "";
                // On success the result is parsed from ReturnObject's text; a non-numeric or null
                // ReturnObject throws here instead of setting err.
                return System.Convert.ToInt32(ccp.ReturnObject.ToString());
            }
        }
        /// <summary>
        /// Calls a database stored procedure by name through the server method given in MethodName,
        /// with parm passed as one ArrayList argument after the procedure name.
        /// </summary>
        public static ArrayList HS_ExecuteOraMethod(string ServerName, string MethodName, string oramethodname, ArrayList parm, out string err)
        {
            CoreFS.CA06.CoreClientParam ccp = new CoreFS.CA06.CoreClientParam();
            ccp.ServerName = ServerName;
            ccp.MethodName = MethodName;
            // Packs the procedure name and the whole argument list as exactly two server
            // parameters.
            ccp.ServerParams = new object[] { oramethodname, parm };
            ccp.IfShowErrMsg = false;
            ccp = _fb.ExecuteNonQuery(ccp, CoreFS.CA06.CoreInvokeType.LocalServer);

            if (ccp.ReturnInfo != "")
            {
                err = ccp.ReturnInfo;
                // On transport or server failure, the caller gets a one-element list holding
                // ReturnCode instead of the procedure's output.
                ArrayList newParm = new ArrayList();
                newParm.Add(ccp.ReturnCode);
                return newParm;
            }
            else
            {
                err = "";
                try
                {
                    // The reply list is treated as [status, message, ...]. A status below zero is
                    // a procedure-level failure, and its message becomes err. For example, a reply
                    // of [-1, "text"] sets err to "text" but still returns the list.
                    if (((ArrayList)ccp.ReturnObject)[0] != null && System.Convert.ToInt32(((ArrayList)ccp.ReturnObject)[0].ToString()) < 0)
                    {
                        err = ((ArrayList)ccp.ReturnObject)[1].ToString();
                    }
                }
                catch
                { 
                }
                return (ArrayList)ccp.ReturnObject;
            }
        }
        #region HS

        public static object GetCastPlanInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Returns casts made in the last two days (MAKETIME after sysdate minus 2 days),
            // leaves out status '10', and sorts them by planned start.
            string strSql = @"select cast_no,
                                                   cast_id,
                                                   heat_num,
                                                   weight,
                                                   str_time,
                                                   end_time,
                                                   status,
                                                   makeman,
                                                   maketime,
                                                   Remark
                                              from ppc_steel_cast
                                             where MAKETIME > sysdate - 2
                                               AND status <> '10'
                                             order by str_time";
            DataSet ds = new DataSet();

            // This method and the other public query methods ignore ServerName, ClassName and
            // MethodName. Each one always routes to the fixed HS_ServerCommon service and its
            // executeQuery method.
            ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", strSql, out err);
            if (err != "")
            {
                return null;
            }
            else if(ds.Tables.Count>0)
            {
                return ds;
            }
            return null;
        }
        public static object GetDetailPlanInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Returns every heat whose plan was made within the last day. The constant '0' as
            // Visible column gives the client a flag column to work with.
            string strSql = @"select V_HEAT_ID, CAST_SEQ, HEAT_NUM, PLAN_LINES, PLAN_IRON_QTY, AIM_STEEL_QTY, AIM_GRADE_CODE, PLAN_HMP_STR_TIME, PLAN_HMP_END_TIME, PLAN_VDM_STR_TIME, PLAN_AR_STR_TIME, PLAN_VDM_END_TIME, PLAN_AR_END_TIME, PLAN_LF_STR_TIME, PLAN_LF_END_TIME, PLAN_RH_STR_TIME, PLAN_RH_ENT_TIME, BILLETQTY, STD_CODE, HOT_ROLL_FLAG, CAST_ID, PLAN_MAKING_TIME, PLAN_MAKER, SURPLUS_FLAG, HEATNO, PLAN_ROUTE, FACT_ROUTE, CAST_NO, PLAN_BOF_STR_TIME, PLAN_BOF_END_TIME, PLAN_CCM_STR_TIME, PLAN_CCM_END_TIME, ORD_GON_ID, LEN, WIDTH, THICK, HEAT_STATE, STD_NAME,CHANGEFLAG,'0' as Visible,vanflag,vanheatno,foreign_trade from PPC_STEEL_HEAT   WHERE PLAN_MAKING_TIME > sysdate - 1 ";
            DataSet ds = new DataSet();

            ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", strSql, out err);
            if (err!="")
            {
                return null;
            }
            else
            {
                return ds;
            }
        }
        public static object GetHeatProcessInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Returns process records that actually started within the last day. Each record must
            // also belong to a heat planned in the last day, matched in one of two ways: by the
            // ten characters of DETAILPLANROWID starting at position 6 (substr(x,6,10)), or by the
            // VANHEATNO link when that heat's vanflag is '1'.
            string strSql = @"select TREAT_NO,
                                       DETAILPLANROWID,
                                       PLANSTARTTIME,
                                       PLANTIMEUSED,
                                       HEAT_SEQ,
                                       FACTSTARTTIME,
                                       FACTTIMEUSED,
                                       TIMEDELAYED,
                                       STATUS,
                                       HEATNO,
                                       V_HEAT_ID
                                  from ppc_steel_program a
                                 WHERE FACTSTARTTIME is not null
                                   AND FACTSTARTTIME > SYSDATE - 1
                                   and exists (select 1
                                          from ppc_steel_heat b
                                         where (b.heatno = substr(a.detailplanrowid, 6, 10) or
                                               (b.vanheatno = a.heatno and b.vanflag = '1'))
                                           and b.PLAN_MAKING_TIME > sysdate - 1)";
            DataSet ds = new DataSet();

            ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", strSql, out err);
            if (err != "")
            {
                return null;
            }
            else
            {
                return ds;
            }
        }


        public static object GetFixPlanInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            StringBuilder strSql = new StringBuilder();
            // The device name has the two listed characters removed and is then cut to its first
            // four characters, so the client gets a short device label.
            strSql.Append("SELECT STOPPINGID,substr(replace(replace(DEVICENAME,'吹',''),'连',''),1,4) as DEVICENAME,STOPPINGTYPE,STOPPSTATE,STOPPINGREASON,PLANBEGINTIME,");
            // A null PLAN_EQUIPMENT is treated as 'LG' through nvl, so it passes the prefix
            // filter. A row is kept if its actual begin or close time falls between sysdate-0.2
            // (4.8 hours ago) and one day ahead.
            strSql.Append("PLANCLOSETIME,EXEBEGINTIME,EXECLOSETIME,Remark FROM pln_repair  where substr(nvl(PLAN_EQUIPMENT,'LG'),1,2)='LG' and ((EXEBEGINTIME>=sysdate-0.2 and EXEBEGINTIME<=sysdate+1) or (EXECLOSETIME>=sysdate-0.2 and EXECLOSETIME<=sysdate+1))");
            string strsql = strSql.ToString();
            DataSet ds = new DataSet();

            ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", strsql, out err);
            if (err!="")
            {
                return null;
            }
            else
            {
                return ds;
            }
        }

        /// <summary>
        /// Returns true when no heat of the cast has a heat_state strictly between "03" and "10",
        /// and false otherwise or when the query fails.
        /// </summary>
        public static object GetCastInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // args[0] must be a string cast number; a null or non-string value makes the Replace
            // call throw.
            string castNo=args[0] as string;
            string Sql = "SELECT heat_state FROM ppc_steel_heat where cast_no='" + castNo.Replace("'","''") + "' ORDER BY heat_state desc";
            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if(err=="")
            {
                if(ds.Tables.Count>0 &&ds.Tables[0].Rows.Count>0)
                {
                    foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    {
                        // The states are compared as strings in ordinal-like order. For example,
                        // "05" is above "03" and below "10", so it returns false at once; "03" and
                        // "10" themselves do not stop the loop. The single & evaluates both
                        // comparisons, which is harmless here.
                        if (row[0].ToString().CompareTo("03") > 0 & row[0].ToString().CompareTo("10") < 0)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same check as GetCastInfo but with the lower bound at "02", so a heat in state "03" also
        /// makes the result false.
        /// </summary>
        public static object GetCastFinishInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string castNo = args[0] as string;
            string Sql = "SELECT heat_state FROM ppc_steel_heat where cast_no='" + castNo.Replace("'", "''") + "' ORDER BY heat_state desc";
            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err == "")
            {
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    {
                        if (row[0].ToString().CompareTo("02") > 0 & row[0].ToString().CompareTo("10") < 0)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the steel name for one steel code and returns the first column of the first
        /// row. It returns null when the code is missing or the query fails.
        /// </summary>
        public static object GetSteelNameByCode(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string aimSteelCode = args[0] as string;
            string Sql = "select steel FROM scm_steel  WHERE steelcode='" + aimSteelCode.Replace("'", "''") + "'";
            DataSet ds = new DataSet();

            ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err != "")
            {
                return null;
            }
            else if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0][0];
            }
            return null;
        }


        public static object GetSwingInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Reads the crane timing table in full, ordered by crane name. On error it returns
            // null; otherwise the DataSet, which may be empty.
            string Sql = "select  CRANENAME,CRANECODE,CRANETIME from  PPC_STEEL_LIFTINGTIME ORDER BY CRANENAME";
            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err != "")
            {
                return null;
            }
            return ds;
        }

        public static object GetCycleColorInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Reads only the colour rows whose code starts with SD, MD or MB. These are the
            // two-letter prefixes SetUserColor writes in front of "_" and a user ID.
            string Sql = "select COLORCODE,R,G,B from PPC_STEEL_COLOR WHERE substr(COLORCODE,1,2)  in ('SD','MD','MB')";
            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err != "")
            {
                return null;
            }
            return ds;
        }


        public static object GetSmeltSetInfoNew(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Takes the last digit of the current year, for example "7" for a year ending in 7.
            // The query then matches it against the second character of LASTUSEDID.
            string yearDigit = System.DateTime.Now.Year.ToString("0000").Substring(3, 1);
            string Sql = "select  FUNCTIONID,LASTUSEDID from tpm_lgusekey where substr(functionid,1,3) in ('BOF','CCM') AND substr(LASTUSEDID,2,1)='" + yearDigit + "'";
            // The UNION adds keys whose FUNCTIONID has FIX at positions 7 to 9, and it removes
            // duplicate rows that both halves return.
            Sql += " UNION select  FUNCTIONID,LASTUSEDID from tpm_lgusekey where substr(functionid,7,3) ='FIX' AND substr(LASTUSEDID,2,1)='" + yearDigit + "'";

            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err != "")
            {
                return null;
            }
            return ds;
        }

        /// <summary>
        /// Asks the database function F_IFCanProgram whether this client address and user may edit
        /// the schedule. The result is true only when it returns exactly "1".
        /// </summary>
        public static object GetProgramerPower(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string clientIP = args[0] as string;
            string userID = args[1] as string;
            bool resault = false;
            string Sql = "select F_IFCanProgram('" + QuoteSql(clientIP) + "','" + QuoteSql(userID) + "')  from dual ";
            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err == "")
            {
                // Tables[0] is safe to index here because HS_ExecuteQuery always adds one table
                // before a successful return.
                if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1")
                {
                    resault = true;
                }
                else
                {
                    resault = false;
                    return false;  
                }
            }
            else
            {
                resault = false;
                return false;
            }
            return resault; 
        }
        /// <summary>
        /// 取服务器当前时间
        /// </summary>
        public static object GetServerTime(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Reads sysdate from the database so the client can use the server clock rather than
            // its own. It returns the raw cell value, or null on error or no row.
            string Sql = "select sysdate from dual";
            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err == "")
            {
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region proc
        /// <summary>
        /// 执行补加计划方法
        /// </summary>
        public static object ExecuteRecoverBofStateProc(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // args[0] and args[1] are passed in that order as the procedure's first two
            // parameters. Null entries become null parameters.
            string heatNo = args[0] as string;
            string objectPos = args[1] as string;
            ArrayList par = new ArrayList();
            par.Add(heatNo);
            par.Add(objectPos);
            // The returned list is discarded; success is judged only by err. HS_ExecuteOraMethod
            // also fills err when the procedure's own status is negative.
            HS_ExecuteOraMethod("Core.Mes.Server.PlanGantt.HS_ServerCommon", "execProcWithNoCollParam", "mes_lg_cmdchg.RecoverBofTaskToPlan", par, out err);
            if (err!="")
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 命令处理
        public static object ExecuteUpdateStateProc(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Called with an empty argument list, so the procedure runs with no inputs. Its result
            // is again reported only as a bool.
            err = "";
            ArrayList par = new ArrayList();
             HS_ExecuteOraMethod("Core.Mes.Server.PlanGantt.HS_ServerCommon", "execProcWithNoCollParam", "mes_lg_cmdchg.updatestateforallschedule", par, out err);
             if (err!="")
            {
                return false; 
            }
            return true;

        }
        /// <summary>
        /// Runs each statement in the StringCollection as a separate non-query call. It returns
        /// true if any statement failed, so the result reads as "needs rollback", not as a row
        /// count.
        /// </summary>
        public static object ExecuteSqlCollection(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            err = "";
            // A null or wrongly typed args[0] makes the foreach throw a NullReferenceException.
            System.Collections.Specialized.StringCollection sqlTexts = args[0] as System.Collections.Specialized.StringCollection;
            bool isRoollBack = false;
            object affectedRows;
            foreach (string sql in sqlTexts)
            {
                try
                {
                    // The affected row count is stored but not used in the result.
                    affectedRows = HS_ExecuteNoQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeNonQueryNonParm", sql, out err);
                    // The first failing statement stops the batch and its error text is kept.
                    if (err != "")
                    {
                        isRoollBack = true;
                        break;
                    }
                }
                catch
                {
                    // An exception marks the batch as failed, but with no break here the loop goes
                    // on with the next statement. err then keeps whatever the last call set.
                    isRoollBack = true;
                }
            }
            return isRoollBack;
        }
        
        public static object ExecuteMySql(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Runs one caller-supplied statement as is, with no quoting, and turns the outcome
            // into true or false.
            string strsql = args[0] as string;
            HS_ExecuteNoQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeNonQueryNonParm", strsql, out err);
            if (err!="")
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Inserts one TPM_COMMAND row built from a RealDataCommand and returns the server's
        /// affected row count, or the ReturnCode when err is set.
        /// </summary>
        public static object AddNewCommand(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            RealDataCommand cmd = args[0] as RealDataCommand;
            // This overwrites the caller's COMMMANDID with a fresh GUID, so after the call the
            // passed object carries the ID that was inserted.
            cmd.COMMMANDID = GetNewCommandID();
            string sql;
            int affectedRows;

            // DTT_VALUE's ToString text must match the 'yyyy-MM-dd HH24:Mi:ss' pattern, or to_date
            // fails and err is set. FLT_VALUE is written without quotes, so its text must be a
            // valid Oracle number literal.
            sql = @"insert into TPM_COMMAND (COMMMANDID, COMMANDTYPE, OBJECTPOS, OBJECTTYPE, OBJECTID, OBJECTNAME, VALUETYPE, OBJECTLINKTABLE, OBJECTLINKKEY1, OBJECTLINKKEY2, STR_VALUE, DTT_VALUE, BOL_VALUE, FLT_VALUE, OBJECTIP, SENDTYPE) values ('" + QuoteSql(cmd.COMMMANDID) + "', '" + QuoteSql(cmd.COMMANDTYPE) + "', '" + QuoteSql(cmd.OBJECTPOS) + "', '" + QuoteSql(cmd.OBJECTTYPE) + "', '" + QuoteSql(cmd.OBJECTID) + "', '" + QuoteSql(cmd.OBJECTNAME) + "', '" + QuoteSql(cmd.VALUETYPE) + "', '" + QuoteSql(cmd.OBJECTLINKTABLE) + "', '" + QuoteSql(cmd.OBJECTLINKKEY1) + "', '" + QuoteSql(cmd.OBJECTLINKKEY2) + "', '" + QuoteSql(cmd.STR_VALUE) + "', to_date('" + cmd.DTT_VALUE.ToString() + "','yyyy-MM-dd HH24:Mi:ss'), '" + QuoteSql(cmd.BOL_VALUE) + "', " + cmd.FLT_VALUE + ", '" + QuoteSql(cmd.OBJECTIP) + "', '" + QuoteSql(cmd.SENDTYPE) + "')";
            affectedRows = HS_ExecuteNoQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeNonQueryNonParm", sql, out err);
            return affectedRows;
        }
        public static string GetNewCommandID()
        {
            // Returns a new GUID in the 36-character hyphenated form, so every command row gets a
            // distinct key without asking the database.
            return System.Guid.NewGuid().ToString();
        }
        #endregion


        #region 运行计划信息展示
        /// <summary>
        /// Matches the colour codes whose text from position 4 on equals the trimmed user ID. For
        /// example, "SD_u01" matches user "u01", because positions 1 to 3 hold the two-letter type
        /// and "_".
        /// </summary>
        public static object GetUserColor(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string userID = args[0] as string;
            string Sql = "select COLORCODE,R,G,B from PPC_STEEL_COLOR WHERE substr(COLORCODE,4)='" + QuoteSql(userID.Trim()) + "'";
            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err=="" )
            {
                return ds;
            }
            return null;
        }
        /// <summary>
        /// args[0] is the user ID, args[1] the colour type, and args[2] to args[4] the R, G and B
        /// values as strings.
        /// </summary>
        public static object SetUserColor(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string userID = args[0] as string;
            string colorType = args[1] as string;
            string r = QuoteSql(args[2] as string);
            string g = QuoteSql(args[3] as string);
            string b = QuoteSql(args[4] as string);
            // Builds the key that GetUserColor reads back, for example colour type "SDxx" and user
            // " u01 " give "SD_u01". A colorType shorter than two characters makes Substring
            // throw.
            string colorCode = QuoteSql(colorType.Substring(0,2)+"_"+ userID.Trim());
            // One anonymous PL/SQL block does an insert-or-update. It counts the rows with this
            // code, inserts when there are none, and otherwise updates R, G and B.
            string Sql = "declare n integer :=0; begin select count(1) into n from PPC_STEEL_COLOR where COLORCODE='" + colorCode + "'; if (n=0) then insert into PPC_STEEL_COLOR (COLORCODE,r,g,b) values('" + colorCode + "','" + r + "','" + g + "','" + b + "'); else update PPC_STEEL_COLOR set r ='"+r+"',g ='"+g+"',b ='"+b+"' where COLORCODE ='" + colorCode + "';end if ;end;";
            int affectedRows = HS_ExecuteNoQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeNonQueryNonParm", Sql, out err);
            if (err=="")
            {
                return affectedRows;
            }
            // On failure the method returns -1 instead of HS_ExecuteNoQuery's ReturnCode.
            return -1;
        }
        public static object GetCastPlan(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string beginTime = args[0] as string;
            string endTime=args[1] as string;
            System.Text.StringBuilder Sql = new StringBuilder();

            // The columns get Chinese display aliases, and the status codes '02', '03', '04', '09'
            // and '10' are mapped to labels inside the query. Any other status shows as null.
            Sql.Append("select cast_no as 浇次号, cast_id as 铸机号, heat_num as 炉数, weight as 重量, to_char(str_time,'yyyy-mm-dd hh24:mi') as 开始时间, to_char(end_time,'yyyy-mm-dd hh24:mi') as 结束时间,  case status when '02' then '计划' WHEN '03' THEN '排产' when '04' then '生产' WHEN '09' THEN '完成' WHEN '10' THEN '取消' end as 状态,makeman as 制定人, maketime as 制定时间 from PPC_steel_cast where str_time <= to_date('");
            // Both bounds must be text in the 'yyyy-mm-dd hh24:mi:ss' form, and the str_time range
            // includes both ends.
            Sql.Append(QuoteSql(endTime));
            Sql.Append("','yyyy-mm-dd hh24:mi:ss') ");
            Sql.Append(" AND str_time >= to_date('");
            Sql.Append(QuoteSql(beginTime));
            Sql.Append("','yyyy-mm-dd hh24:mi:ss') order by cast_no desc ");
            string sqlStr = Sql.ToString();
            DataSet ds = new DataSet();

            ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", sqlStr, out err);
            if (err != "")
            {
                return null;
            }
            else if(ds.Tables.Count>0 &&ds.Tables[0].Rows.Count>0)
                return ds;
            return null;
        }
        public static object GetSteelHeatInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string beginTime = args[0] as string;
            string endTime = args[1] as string;
            // The inner join keeps only heats whose cast starts inside the given range. The left
            // join to scm_steel keeps heats with an unknown grade code, with steel left null.
            // to_number on cast_seq sorts "10" after "9" within each cast.
            string strSql = "select b.V_HEAT_ID, b.CAST_SEQ, b.HEAT_NUM, b.PLAN_LINES, b.PLAN_IRON_QTY, b.AIM_STEEL_QTY, b.AIM_GRADE_CODE, b.PLAN_HMP_STR_TIME, b.PLAN_HMP_END_TIME, b.PLAN_VDM_STR_TIME, b.PLAN_AR_STR_TIME, b.PLAN_VDM_END_TIME, b.PLAN_AR_END_TIME, b.PLAN_LF_STR_TIME, b.PLAN_LF_END_TIME, b.PLAN_RH_STR_TIME, b.PLAN_RH_ENT_TIME, b.BILLETQTY, b.STD_CODE, b.HOT_ROLL_FLAG, b.CAST_ID, b.PLAN_MAKING_TIME, b.PLAN_MAKER, b.SURPLUS_FLAG, b.HEATNO, b.PLAN_ROUTE, b.FACT_ROUTE, b.CAST_NO, b.PLAN_BOF_STR_TIME, b.PLAN_BOF_END_TIME, b.PLAN_CCM_STR_TIME, b.PLAN_CCM_END_TIME, b.ORD_GON_ID, b.LEN, b.WIDTH, b.THICK, b.HEAT_STATE, b.STD_NAME,'0' as Visible,changeflag,c.steel,b.vanflag,b.vanheatno,foreign_trade  from PPC_STEEL_HEAT b inner join  PPC_steel_cast a ON a.cast_no=b.cast_no  LEFT OUTER JOIN scm_steel c ON b.AIM_GRADE_CODE=c.steelcode  WHERE a.str_time <= to_date('" + QuoteSql(endTime) + "','yyyy-mm-dd hh24:mi:ss')  AND a.str_time >= to_date('" + QuoteSql(beginTime) + "','yyyy-mm-dd hh24:mi:ss')  order by a.cast_no desc,to_number(b.cast_seq) asc ";
            DataSet ds = new DataSet();

            ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", strSql, out err);
            if (err != "")
            {
                return null;
            }
            else if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ds;
            return null;
        }

        /// <summary>
        /// 得到指定炉号的计划信息
        /// </summary>
        public static object GetVHeatInfo(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Returns the full plan row for one V_HEAT_ID.
            string vHeatID = args[0] as string;
            
            string strSql = "select V_HEAT_ID, CAST_SEQ, HEAT_NUM, PLAN_LINES, PLAN_IRON_QTY, AIM_STEEL_QTY, AIM_GRADE_CODE, PLAN_HMP_STR_TIME, PLAN_HMP_END_TIME, PLAN_VDM_STR_TIME, PLAN_AR_STR_TIME, PLAN_VDM_END_TIME, PLAN_AR_END_TIME, PLAN_LF_STR_TIME, PLAN_LF_END_TIME, PLAN_RH_STR_TIME, PLAN_RH_ENT_TIME, BILLETQTY, STD_CODE, HOT_ROLL_FLAG, CAST_ID, PLAN_MAKING_TIME, PLAN_MAKER, SURPLUS_FLAG, HEATNO, PLAN_ROUTE, FACT_ROUTE, CAST_NO, PLAN_BOF_STR_TIME, PLAN_BOF_END_TIME, PLAN_CCM_STR_TIME, PLAN_CCM_END_TIME, ORD_GON_ID, LEN, WIDTH, THICK, HEAT_STATE, STD_NAME,'0' as Visible,changeflag ,vanflag,vanheatno,foreign_trade from PPC_STEEL_HEAT  WHERE V_HEAT_ID ='" + QuoteSql(vHeatID) + "'";
            DataSet ds=null;
            ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", strSql, out err);
            // The DataSet is returned whatever err says, so on failure the result is null and err
            // holds the message.
            return ds;
        }
        /// <summary>
        /// 方法插数据
        /// </summary>
        public static object ExecuteHeatAddProc(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string state = args[0] as string;
            string castNo = args[1] as string;
            // Convert.ToInt32 turns a null args[2] into 0 and throws on text that is not a number.
            int index = System.Convert.ToInt32(args[2]);
            // "ADD" is sent as "0", and any other value, including null, is sent as "1".
            if (state == "ADD")
            {
                state = "0";
            }
            else
            {
                state = "1";
            }
            ArrayList par = new ArrayList();
            par.Add(state);
            par.Add(castNo);
            par.Add(index);
            HS_ExecuteOraMethod("Core.Mes.Server.PlanGantt.HS_ServerCommon", "execProcWithNoCollParam", "mes_lg_cmdchg.HeatAddOrDel", par, out err);
            if (err!="")
            {
                return false;
            }
            else
                return true;
        }

        public static object ExecuteHeatIDDelProc(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string castNo = args[0] as string;
            string seq = args[1] as string;
            // Convert.ToBoolean gives false for null, which is sent as "0". Note that here true is
            // sent as "1", while ExecuteHeatAddProc sends its add case as "0".
            bool bState = System.Convert.ToBoolean(args[2]);
            string isState = "";
            if (bState )
            {
                isState = "1";
            }
            else
            {
                isState = "0";
            }
            ArrayList par = new ArrayList();
            par.Add(castNo);
            par.Add(seq);
            par.Add(isState);
            HS_ExecuteOraMethod("Core.Mes.Server.PlanGantt.HS_ServerCommon", "execProcWithNoCollParam", "mes_lg_cmdchg.HeatIDDel", par, out err);
            if (err!="")
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// 检查浇次号是否已经存在
        /// </summary>
        public static object ChkExistsSmelt(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Returns true when at least one heat number lies in the inclusive string range from
            // args[0] to args[1].
            string beginHeatNo = args[0] as string;
            string endHeatNo = args[1] as string;
            bool resault = false;
            // heatno is compared as text, so the range is ordered by characters. For example, "A9"
            // falls between "A1" and "B0".
            string Sql = "select  count(1) from ppc_steel_heat where heatno>='"+QuoteSql(beginHeatNo)+"' and heatno<='"+QuoteSql(endHeatNo)+"'";
            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    // A count that cannot be parsed is treated as "none found" through the catch
                    // below.
                    if (int.Parse(ds.Tables[0].Rows[0][0].ToString()) > 0)
                    {
                        resault = true;
                    }
                    else
                    {
                        resault = false;
                    }
                }
                catch
                {
                    resault = false;  
                }
            }
            else
            {
                resault = false; 
            }
            if (err=="")
            {
                return resault;
            }
            // When the query reports an error the method returns true, so callers see the range as
            // already in use.
            return true;
        }
        public static object GetWorkTime(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // Reads the per-route work-time table (average, first and second times for each
            // process step), ordered by CRAFTCODE.
            string Sql = "select CRAFTCODE,STEELCODE,STEEL,HMPAVGTIME,HMPFSTTIME,HMPSECTIME,VDMAVGTIME,VDMFSTTIME,VDMSECTIME,BOFAVGTIME,BOFFSTTIME,BOFSECTIME,ARAVGTIME,ARFSTTIME,ARSECTIME,LFAVGTIME,LFFSTTIME,LFSECTIME,RHAVGTIME,RHFSTTIME,RHSECTIME,CCMAVGTIME,CCMFSTTIME,CCMSECTIME from PPC_STEEL_WORKTIME ORDER BY CRAFTCODE";
            DataSet ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err != "")
            {
                return null;
            }
            return ds;
        }
        public static object ExecuteCastFinishProc(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            string CastNo = args[0] as string;
            ArrayList par = new ArrayList();
            par.Add(CastNo);
            // Passes the cast number as the procedure's only parameter and reports the outcome
            // only as a bool.
            HS_ExecuteOraMethod("Core.Mes.Server.PlanGantt.HS_ServerCommon", "execProcWithNoCollParam", "mes_lg_cmdchg.castfinishdel", par, out err);
            if (err!="")
            {
                return false;
            }
            return true;
        }
        public static object getTrackInfoArray(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            // The constant empty OBJECTTYPE column keeps the column layout the client expects.
            // Only tracking rows whose position starts with one of the six listed prefixes are
            // returned.
            string Sql = " select OBJECTPOS,'' as OBJECTTYPE,OBJECTID,POTNO,DEVICESTATES,FRONTPOS,FRONTID from TPM_TRACKOBJECTINFOR  where substr(OBJECTPOS,1,3) in( 'BOF','CAS','LFS','RHS','CCM','VDS')  ";
            DataSet ds = new DataSet();

            ds = HS_ExecuteQuery("Core.Mes.Server.PlanGantt.HS_ServerCommon", "executeQuery", Sql, out err);
            if (err != "")
            {
                // Every branch returns ds, so on error the caller receives null and must check
                // err.
                return ds;
            }
            else if (ds == null || ds.Tables.Count == 0)
            {
                return ds;
            }

            return ds;
        }
        #endregion

    }
}

// Stands in for the application server class Core.Mes.Server.PlanGantt.HS_ServerCommon. It runs
// the SQL it is given as it is on MariaDB in sql_mode=ORACLE (stubs/db/start) through
// MySqlConnector; the only changes it makes to a query are rewriting Oracle's `sysdate ± n` (days)
// to interval arithmetic, the stand-in `to_date(...)` in an EXECUTE IMMEDIATE ... USING list to the
// same built-in date parsing (MariaDB takes no stored function there), and Oracle's
// `delete from T a where` to `delete a from T a where` (MariaDB 10.11 takes no alias otherwise). Stored procedures get their arguments as parameters and two trailing
// OUT arguments (code, message) that come back as ReturnObject = ArrayList [code, message].
// A statement that fails comes back as ReturnInfo = the error text and ReturnCode = -1.
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using CoreFS.CA06;
using MySqlConnector;

namespace Core.Mes.Server.PlanGantt
{
    public class HS_ServerCommon
    {
        private static readonly Regex SysdateArith = new Regex(@"\bsysdate\s*([+-])\s*(\d+(?:\.\d+)?)", RegexOptions.IgnoreCase);

        /// <summary>Calls the method MethodName of the server class named ServerName in-process.</summary>
        internal static object Invoke(string serverName, string methodName, object[] args)
        {
            try
            {
                Type t = typeof(HS_ServerCommon).Assembly.GetType(serverName ?? "");
                MethodInfo m = t == null ? null : t.GetMethod(methodName ?? "");
                if (m == null)
                    return Fail(-1, "no server method " + serverName + "." + methodName);
                return m.Invoke(Activator.CreateInstance(t), args);
            }
            catch (TargetInvocationException e)
            {
                return Fail(-1, e.InnerException.Message);
            }
            catch (Exception e)
            {
                return Fail(-1, e.Message);
            }
        }

        private static CoreClientParam Fail(int code, string info)
        {
            CoreClientParam r = new CoreClientParam();
            r.ReturnCode = code;
            r.ReturnInfo = info;
            return r;
        }

        private static MySqlConnection Open()
        {
            MySqlConnection conn = new MySqlConnection(Core.Mes.Server.PlanGantt.StubSettings.ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>Oracle's `sysdate - 2` / `sysdate-0.2` / `sysdate+1` count days; MariaDB needs an interval.</summary>
        internal static string Rewrite(string sql)
        {
            sql = UsingList.Replace(sql, m => m.Groups[1].Value + ToDateCall.Replace(m.Groups[2].Value, BuiltinToDate));
            sql = DeleteAlias.Replace(sql, "delete $2 from $1 $2 where");
            return SysdateArith.Replace(sql, "sysdate $1 interval ($2*86400) second");
        }

        private static readonly Regex DeleteAlias = new Regex(@"\bdelete\s+from\s+(\w+)\s+(?!where\b)(\w+)\s+where\b", RegexOptions.IgnoreCase);
        private static readonly Regex UsingList = new Regex(@"(EXECUTE\s+IMMEDIATE\s+'(?:[^']|'')*'\s+USING\s)([^;]*)", RegexOptions.IgnoreCase);
        private static readonly Regex ToDateCall = new Regex(@"\bto_date\(\s*('[^']*')\s*,\s*'([^']*)'\s*\)", RegexOptions.IgnoreCase);

        /// <summary>What stubs/db/oracle.sql's to_date does, with built-in functions only.</summary>
        private static string BuiltinToDate(Match m)
        {
            string fmt = m.Groups[2].Value.ToLower().Replace("yyyy", "%Y").Replace("hh24", "%H").Replace("mm", "%c")
                .Replace("dd", "%e").Replace("mi", "%i").Replace("ss", "%s");
            fmt = Regex.Replace(fmt, "[^%A-Za-z]+", "-");
            return "str_to_date(regexp_replace(trim(" + m.Groups[1].Value + "), '[^0-9]+', '-'), '" + fmt + "')";
        }

        public CoreClientParam executeQuery(string sql)
        {
            CoreClientParam r = new CoreClientParam();
            try
            {
                using (MySqlConnection conn = Open())
                using (MySqlDataAdapter da = new MySqlDataAdapter(Rewrite(sql), conn))
                {
                    r.SourceDataTable = new DataTable();
                    da.Fill(r.SourceDataTable);
                }
            }
            catch (Exception e)
            {
                return Fail(-1, e.Message);
            }
            return r;
        }

        public CoreClientParam executeNonQueryNonParm(string sql)
        {
            CoreClientParam r = new CoreClientParam();
            try
            {
                using (MySqlConnection conn = Open())
                using (MySqlCommand cmd = new MySqlCommand(Rewrite(sql), conn))
                    r.ReturnObject = cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                return Fail(-1, e.Message);
            }
            return r;
        }

        /// <summary>
        /// CALL procName(args..., @code, @msg): procName may name a package (a database) like
        /// mes_lg_cmdchg.HeatIDDel. ReturnObject = ArrayList [code, message].
        /// </summary>
        public CoreClientParam execProcWithNoCollParam(string procName, ArrayList parms)
        {
            CoreClientParam r = new CoreClientParam();
            try
            {
                using (MySqlConnection conn = Open())
                using (MySqlCommand cmd = new MySqlCommand("", conn))
                {
                    StringBuilder call = new StringBuilder("CALL " + procName + "(");
                    for (int i = 0; i < parms.Count; i++)
                    {
                        call.Append("@p" + i + ", ");
                        cmd.Parameters.AddWithValue("@p" + i, parms[i]);
                    }
                    cmd.CommandText = call.Append("@proc_code, @proc_msg)").ToString();
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.CommandText = "select @proc_code, @proc_msg";
                    using (MySqlDataReader rd = cmd.ExecuteReader())
                    {
                        rd.Read();
                        r.ReturnObject = new ArrayList { rd.GetValue(0), rd.GetValue(1) };
                    }
                }
            }
            catch (Exception e)
            {
                return Fail(-1, e.Message);
            }
            return r;
        }
    }
}

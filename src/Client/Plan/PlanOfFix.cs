/*
 * Holds one device stoppage record and builds Oracle SQL text that inserts, updates or deletes it
 * in pln_repair, keyed by STOPPINGID. Insert and update both derive two stored durations from the
 * record's begin and close times through getTimeLength, so those times must be set before either
 * builder is called. Text fields pass through SqlText, and times go through to_date with one fixed
 * format.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Client.Plan
{
    public class PlanOfFix
    {
        /// <summary>
        /// Every builder reads this at call time; Copy overwrites its fields in place.
        /// </summary>
        public PLAN_DEVICE_CHECK fixPlan;
        public PlanOfFix()
        {
            fixPlan = new PLAN_DEVICE_CHECK();
        }
        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="planOfFix">拷贝参考</param>
        public void Copy(ref PlanOfFix planOfFix)
        {
            PLAN_DEVICE_CHECK p = planOfFix.fixPlan;
            this.Copy(ref p);
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="par">赋值参考</param>

        public void Copy(ref PLAN_DEVICE_CHECK par)
        {
            // Each field is assigned singly, so a field added to the record must be added here as
            // well as to the SQL builders.
            fixPlan.STOPPINGID = par.STOPPINGID;
            fixPlan.DEVICENAME = par.DEVICENAME;
            fixPlan.STOPPINGTYPE = par.STOPPINGTYPE;
            fixPlan.STOPPSTATE = par.STOPPSTATE;
            fixPlan.STOPPINGREASON = par.STOPPINGREASON;
            fixPlan.PLANBEGINTIME = par.PLANBEGINTIME;
            fixPlan.PLANCLOSETIME = par.PLANCLOSETIME;
            fixPlan.EXEBEGINTIME = par.EXEBEGINTIME;
            fixPlan.EXECLOSETIME = par.EXECLOSETIME;
            fixPlan.REMARK = par.REMARK;
 
        }

        /// <summary>
        /// 单引号转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Uses the same quote doubling as the other plan classes: a'b becomes a''b, and null
            // ends up as an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>

        public string GetInsertSQL()
        {
            PLAN_DEVICE_CHECK p = fixPlan;
            // Planned length in hours: for example, 08:00 to 10:30 gives 2.5. A close time before
            // the begin time yields a negative value.
            decimal planTimeResult = getTimeLength(p.PLANCLOSETIME, p.PLANBEGINTIME);
            decimal exeTimedResult = getTimeLength(p.EXECLOSETIME, p.EXEBEGINTIME);
            string SQL = "insert into pln_repair (STOPPINGID, DEVICENAME, STOPPINGTYPE, STOPPSTATE, STOPPINGREASON, PLANBEGINTIME, PLANCLOSETIME, PLAN_PLANLENGTH, EXEBEGINTIME, EXECLOSETIME, PLAN_REALTIME, REMARK) values ('" +
SqlText(p.STOPPINGID) + "', '" + SqlText(p.DEVICENAME) + "', '" + SqlText(p.STOPPINGTYPE) + "', '" + SqlText(p.STOPPSTATE) + "', '" + SqlText(p.STOPPINGREASON) + "', to_date('" + p.PLANBEGINTIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" +
p.PLANCLOSETIME + "','yyyy-MM-dd HH24:Mi:ss'), " + planTimeResult + ", to_date('" + p.EXEBEGINTIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.EXECLOSETIME + "','yyyy-MM-dd HH24:Mi:ss'), " +
exeTimedResult + ", '" + SqlText(p.REMARK) + "')";

            return SQL;
        }

        public string GetUpdateSQL()
        {
            PLAN_DEVICE_CHECK p = fixPlan;
            decimal planTimeResult = getTimeLength(p.PLANCLOSETIME, p.PLANBEGINTIME);
            decimal exeTimedResult = getTimeLength(p.EXECLOSETIME, p.EXEBEGINTIME);
            // STOPPINGID is both set and matched in WHERE with the same value, so this statement
            // cannot change a record's key.
            string SQL = "update PLN_REPAIR set STOPPINGID = '" + SqlText(p.STOPPINGID) + "', DEVICENAME = '" + SqlText(p.DEVICENAME) + "', STOPPINGTYPE = '" + SqlText(p.STOPPINGTYPE) + "', STOPPSTATE = '" + SqlText(p.STOPPSTATE) + "'," +
             " STOPPINGREASON = '" + SqlText(p.STOPPINGREASON) + "', PLANBEGINTIME = to_date('" + p.PLANBEGINTIME + "','yyyy-MM-dd HH24:Mi:ss'), PLANCLOSETIME = to_date('" + p.PLANCLOSETIME + "','yyyy-MM-dd HH24:Mi:ss')," +
             " PLAN_PLANLENGTH = " + planTimeResult + ", EXEBEGINTIME = to_date('" + p.EXEBEGINTIME + "','yyyy-MM-dd HH24:Mi:ss'), EXECLOSETIME = to_date('" + p.EXECLOSETIME + "','yyyy-MM-dd HH24:Mi:ss')," +
             " PLAN_REALTIME = " + exeTimedResult + ", REMARK = '" + SqlText(p.REMARK) + "' WHERE "+
             " STOPPINGID='" + SqlText(p.STOPPINGID) + "'";

            return SQL;
        }

        public decimal getTimeLength(DateTime time1, DateTime time2)
        {
            // The subtraction order matters, because time1 is the later time. Math.Round uses
            // banker's rounding, so 20 minutes gives 0.33 and an exact midpoint rounds to the even
            // digit.
            TimeSpan ts = time1 - time2;
            return Convert.ToDecimal(Math.Round(ts.TotalHours, 2));
        }

        public string GetDeleteSQL()
        {
            // Removes the row outright rather than flagging it.
            string SQL = "delete from pln_repair  WHERE  STOPPINGID='" + SqlText(fixPlan.STOPPINGID) + "'";
            return SQL;
        }
    }
}

/*
 * Holds one cast plan record and turns it into Oracle SQL text for the PPC_STEEL_CAST table. A
 * caller fills planCast, directly or through Copy, then asks for an insert, update or
 * status-change statement and runs the returned string elsewhere. Text values pass through SqlText
 * before being quoted, and times go through to_date with one fixed format.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Client.Plan
{
    public class PlanOFCast
    {
        /// <summary>
        /// Each SQL builder reads this at call time, so the text reflects whatever the record holds
        /// at that moment.
        /// </summary>
        public PLAN_STEEL_CAST planCast;

        public PlanOFCast()
        {
            planCast = new PLAN_STEEL_CAST();
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="planOfSteelCast">拷贝参考</param>
        public void Copy(ref PlanOFCast planOfSteelCast)
        {
            // Reads the other wrapper's record and copies its values into this wrapper's own
            // planCast; the source wrapper is not changed.
            PLAN_STEEL_CAST p = planOfSteelCast.planCast;
            this.Copy(ref p);
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="par">赋值参考</param>

        public void Copy(ref PLAN_STEEL_CAST par)
        {
            planCast.CAST_NO = par.CAST_NO;
            planCast.STATUS = par.STATUS;
            planCast.HEAT_NUM = par.HEAT_NUM;
            planCast.WEIGHT = par.WEIGHT;
            planCast.STR_TIME = par.STR_TIME;
            planCast.END_TIME = par.END_TIME;
            planCast.MAKEMAN = par.MAKEMAN;
            planCast.MAKETIME = par.MAKETIME;
            planCast.CAST_ID = par.CAST_ID;
            planCast.REMARK = par.REMARK;
        }

        /// <summary>
        /// 单引号转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each quote keeps a value like O'Neil inside its literal as 'O''Neil'. Null
            // stays null, which concatenation turns into '' and Oracle reads as NULL.
            return value == null ? null : value.Replace("'", "''");
        }
        
        public string GetInsertSQL()
        {
            PLAN_STEEL_CAST p = planCast;
            // Numbers go in unquoted through their ToString output, and each time's string form
            // must match yyyy-MM-dd HH24:Mi:ss or to_date fails.
            string SQL = "insert into PPC_STEEL_CAST (CAST_NO, STATUS, HEAT_NUM, WEIGHT, STR_TIME, END_TIME, MAKEMAN, MAKETIME, CAST_ID, REMARK) values ('" +
               SqlText(p.CAST_NO) + "', '" + SqlText(p.STATUS) + "', " + p.HEAT_NUM + ", " + p.WEIGHT + ", to_date('" +
               p.STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), '" +
               SqlText(p.MAKEMAN) + "', to_date('" + p.MAKETIME + "','yyyy-MM-dd HH24:Mi:ss'), '" + SqlText(p.CAST_ID) + "', '" + SqlText(p.REMARK) + "')";
            return SQL;
        }


        public string GetUpdateSQL()
        {
            PLAN_STEEL_CAST p = planCast;
            // An anonymous PL/SQL block runs the update through EXECUTE IMMEDIATE. The USING
            // values bind by position, so their order must match the placeholders, with CAST_NO
            // last for the WHERE; STATUS is not changed.
            string SQL = "  begin EXECUTE IMMEDIATE 'update PPC_STEEL_CAST " +
              "  set HEAT_NUM = :HEAT_NUM, " +
              " WEIGHT = :WEIGHT, " +
              " STR_TIME = :STR_TIME, " +
              " END_TIME = :END_TIME, " +
              " MAKEMAN = :MAKEMAN, " +
              " MAKETIME = :MAKETIME, " +
              " CAST_ID = :CAST_ID, " +
              " REMARK = :REMARK " +
              " WHERE CAST_NO = :CAST_NO ' USING " + p.HEAT_NUM +
              "," + p.WEIGHT + ",to_date('" + p.STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" +
              p.END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), '" + SqlText(p.MAKEMAN) + "',to_date('" +
              p.MAKETIME + "','yyyy-MM-dd HH24:Mi:ss'), '" + SqlText(p.CAST_ID) + "','" + SqlText(p.REMARK) + "','" +
              SqlText(p.CAST_NO) + "'; " + "End;";
            return SQL;
        }

        public string GetDeleteSQL()
        {
            // Marks the row with STATUS '10' instead of removing it.
            string SQL = "update  PPC_STEEL_CAST set status='10'  WHERE CAST_NO='" + SqlText(planCast.CAST_NO) + "'";
            return SQL;
        }
    }
}

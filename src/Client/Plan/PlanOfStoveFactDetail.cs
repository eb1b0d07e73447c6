/*
 * Holds one heat schedule detail row and builds Oracle SQL text for PPC_STEEL_PROGRAM, keyed by
 * DETAILPLANROWID. Callers load heatRecord directly or through Copy, then call an insert, update
 * or delete builder and execute the string elsewhere. SqlText escapes quotes in text values, and
 * times are wrapped in to_date with one fixed format.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Client.Plan
{
    public class PlanOfStoveFactDetail
    {
        public PLAN_FORHEAT_DETAIL heatRecord;


        public PlanOfStoveFactDetail()
        {
            heatRecord = new PLAN_FORHEAT_DETAIL();
        }
        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="planOfStoveDetail">拷贝参考</param>
        public void Copy(ref PlanOfStoveFactDetail planOfStoveDetail)
        {
            PLAN_FORHEAT_DETAIL p = planOfStoveDetail.heatRecord;
            this.Copy(ref p);
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="par">赋值参考</param>

        public void Copy(ref PLAN_FORHEAT_DETAIL par)
        {
            // Fields are copied one by one into the existing heatRecord, so a new field needs a
            // line here and in each builder.
            heatRecord.TREAT_NO = par.TREAT_NO;
            heatRecord.DETAILPLANROWID = par.DETAILPLANROWID;
            heatRecord.PLANSTARTTIME = par.PLANSTARTTIME;
            heatRecord.PLANTIMEUSED = par.PLANTIMEUSED;
            heatRecord.HEAT_SEQ = par.HEAT_SEQ;
            heatRecord.FACTSTARTTIME = par.FACTSTARTTIME;
            heatRecord.FACTTIMEUSED = par.FACTTIMEUSED;
            heatRecord.TIMEDELAYED = par.TIMEDELAYED;
            heatRecord.STATUS = par.STATUS;
            heatRecord.HEATNO = par.HEATNO;
            heatRecord.V_HEAT_ID = par.V_HEAT_ID;


        }

        /// <summary>
        /// 单引号转义
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>

        public string GetInsertSQL()
        {
            PLAN_FORHEAT_DETAIL p = heatRecord;
            // TREAT_NO, the planned and actual durations, HEAT_SEQ and TIMEDELAYED go in unquoted,
            // so their ToString output must be a valid Oracle number under the current culture.
            string SQL = "insert into PPC_STEEL_PROGRAM (TREAT_NO, DETAILPLANROWID, PLANSTARTTIME, PLANTIMEUSED, HEAT_SEQ, FACTSTARTTIME, FACTTIMEUSED, TIMEDELAYED, STATUS, HEATNO, V_HEAT_ID) values (" +
p.TREAT_NO + ", '" + SqlText(p.DETAILPLANROWID) + "', to_date('" + p.PLANSTARTTIME + "','yyyy-MM-dd HH24:Mi:ss'), " + p.PLANTIMEUSED + ", " + p.HEAT_SEQ + ", to_date('" + p.FACTSTARTTIME + "','yyyy-MM-dd HH24:Mi:ss'), " +
p.FACTTIMEUSED + ", " + p.TIMEDELAYED + ", '" + SqlText(p.STATUS) + "', '" + SqlText(p.HEATNO) + "', '" + SqlText(p.V_HEAT_ID) + "')";
            return SQL;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>

        public string GetUpdateSQL()
        {
            PLAN_FORHEAT_DETAIL p = heatRecord;
            // EXECUTE IMMEDIATE binds the USING values by position: TREAT_NO first through
            // V_HEAT_ID, then DETAILPLANROWID for the WHERE. TREAT_NO is passed as a quoted
            // literal here, unlike in the insert, and STATUS is left unchanged.
            string SQL = "  begin EXECUTE IMMEDIATE 'update PPC_STEEL_PROGRAM   set TREAT_NO = :TREAT_NO,  PLANSTARTTIME = :PLANSTARTTIME,  " +
              "PLANTIMEUSED = :PLANTIMEUSED,  HEAT_SEQ = :HEAT_SEQ,  FACTSTARTTIME = :FACTSTARTTIME,  FACTTIMEUSED = :FACTTIMEUSED,  " +
              "TIMEDELAYED = :TIMEDELAYED,  HEATNO = :HEATNO,  V_HEAT_ID  =  :V_HEAT_ID  WHERE DETAILPLANROWID = :DETAILPLANROWID ' USING '" +
              p.TREAT_NO
            + "',to_date('" + p.PLANSTARTTIME + "','yyyy-MM-dd HH24:Mi:ss'), " + p.PLANTIMEUSED + "," + p.HEAT_SEQ + ",to_date('" +
              p.FACTSTARTTIME + "','yyyy-MM-dd HH24:Mi:ss'), " + p.FACTTIMEUSED + "," + p.TIMEDELAYED + ",'" + SqlText(p.HEATNO) + "','" +
              SqlText(p.V_HEAT_ID) + "','" + SqlText(p.DETAILPLANROWID)
            + "'; End;";

            return SQL;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>

        public string GetDeleteSQL()
        {
            // Deletes only the row whose DETAILPLANROWID matches. A null id yields an empty
            // literal, which Oracle treats as NULL, so the comparison matches no row.
            string SQL = "delete from PPC_STEEL_PROGRAM   WHERE DETAILPLANROWID='" + SqlText(heatRecord.DETAILPLANROWID) + "'";
            return SQL;
        }
    }
}

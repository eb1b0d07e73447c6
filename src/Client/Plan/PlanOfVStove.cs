/*
 * Holds one heat plan record and builds Oracle SQL text for PPC_STEEL_HEAT, keyed by V_HEAT_ID. A
 * caller fills planSteelFurnace directly or through Copy, then takes an insert, a full update, or
 * a reset statement that clears the heat's schedule, and runs it elsewhere. Text values are
 * escaped by SqlText, numbers are written unquoted, and every time is wrapped in to_date with a
 * fixed format. The record's fields appear in Copy, the insert and the update, so those three must
 * be kept in step.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Client.Plan
{
    public class PlanOfVStove
    {
        /// <summary>
        /// Every builder shares this and reads it at call time, so the SQL reflects whatever the
        /// record holds when the builder is called.
        /// </summary>
        public PLAN_STEEL_FURNACE planSteelFurnace;

        /// <summary>
        /// Starts with an empty record so Copy and the builders have an object to work on unless a
        /// caller assigns null.
        /// </summary>
        public PlanOfVStove()
        {
            planSteelFurnace = new PLAN_STEEL_FURNACE();
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="planOfSteelFurnace">拷贝参考</param>
        public void Copy(ref PlanOfVStove planOfSteelFurnace)
        {
            // Copies from the other wrapper's record into this wrapper's own; the source wrapper
            // is only read.
            PLAN_STEEL_FURNACE p = planOfSteelFurnace.planSteelFurnace;
            this.Copy(ref p);
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="par">赋值参考</param>

        public void Copy(ref PLAN_STEEL_FURNACE par)
        {
            // Only the fields listed here are copied, one at a time. A field added to the record
            // but missing here keeps its old value after Copy.
            planSteelFurnace.V_HEAT_ID = par.V_HEAT_ID;
            planSteelFurnace.CAST_SEQ = par.CAST_SEQ;
            planSteelFurnace.HEAT_NUM = par.HEAT_NUM;
            planSteelFurnace.PLAN_LINES = par.PLAN_LINES;
            planSteelFurnace.PLAN_IRON_QTY = par.PLAN_IRON_QTY;
            planSteelFurnace.AIM_STEEL_QTY = par.AIM_STEEL_QTY;
            planSteelFurnace.AIM_GRADE_CODE = par.AIM_GRADE_CODE;
            planSteelFurnace.PLAN_HMP_STR_TIME = par.PLAN_HMP_STR_TIME;
            planSteelFurnace.PLAN_HMP_END_TIME = par.PLAN_HMP_END_TIME;
            planSteelFurnace.PLAN_BOF_STR_TIME = par.PLAN_BOF_STR_TIME;
            planSteelFurnace.PLAN_AR_STR_TIME = par.PLAN_AR_STR_TIME;
            planSteelFurnace.PLAN_BOF_END_TIME = par.PLAN_BOF_END_TIME;
            planSteelFurnace.PLAN_AR_END_TIME = par.PLAN_AR_END_TIME;
            planSteelFurnace.PLAN_LF_STR_TIME = par.PLAN_LF_STR_TIME;
            planSteelFurnace.PLAN_LF_END_TIME = par.PLAN_LF_END_TIME;
            planSteelFurnace.PLAN_RH_STR_TIME = par.PLAN_RH_STR_TIME;
            planSteelFurnace.PLAN_RH_ENT_TIME = par.PLAN_RH_ENT_TIME;
            planSteelFurnace.BILLETQTY = par.BILLETQTY;
            planSteelFurnace.STD_CODE = par.STD_CODE;
            planSteelFurnace.HOT_ROLL_FLAG = par.HOT_ROLL_FLAG;
            planSteelFurnace.CAST_ID = par.CAST_ID;
            planSteelFurnace.PLAN_MAKING_TIME = par.PLAN_MAKING_TIME;
            planSteelFurnace.PLAN_MAKER = par.PLAN_MAKER;
            planSteelFurnace.SURPLUS_FLAG = par.SURPLUS_FLAG;
            planSteelFurnace.HEATNO = par.HEATNO;
            planSteelFurnace.PLAN_ROUTE = par.PLAN_ROUTE;
            planSteelFurnace.FACT_ROUTE = par.FACT_ROUTE;
            planSteelFurnace.CAST_NO = par.CAST_NO;
            planSteelFurnace.PLAN_VDM_END_TIME = par.PLAN_VDM_END_TIME;
            planSteelFurnace.PLAN_VDM_STR_TIME = par.PLAN_VDM_STR_TIME;
            planSteelFurnace.PLAN_CCM_STR_TIME = par.PLAN_CCM_STR_TIME;
            planSteelFurnace.PLAN_CCM_END_TIME = par.PLAN_CCM_END_TIME;
            planSteelFurnace.ORD_GON_ID = par.ORD_GON_ID;
            planSteelFurnace.LEN = par.LEN;
            planSteelFurnace.WIDTH = par.WIDTH;
            planSteelFurnace.THICK = par.THICK;
            planSteelFurnace.STD_NAME = par.STD_NAME;
            planSteelFurnace.CHANGEFLAG = par.CHANGEFLAG;
            planSteelFurnace.HEAT_STATE = par.HEAT_STATE;
            planSteelFurnace.VanFlag = par.VanFlag;
            planSteelFurnace.VANHEATNO = par.VANHEATNO;
            planSteelFurnace.FOREIGN_TRADE = par.FOREIGN_TRADE;

        }

        /// <summary>
        /// 单引号转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles quotes so O'Neil becomes 'O''Neil' inside a literal. Null passes through and
            // concatenates as an empty literal, which Oracle stores as NULL.
            return value == null ? null : value.Replace("'", "''");
        }

        public string GetInsertSQL()
        {
            PLAN_STEEL_FURNACE p = planSteelFurnace;
            // The value list follows the column list, not Copy's order. The VDM and AR times
            // alternate after the HMP times, and the BOF and CCM times come after CAST_NO. A
            // column added here needs its value at the same position, or the values shift into the
            // wrong columns. Every time must have a string form matching yyyy-MM-dd HH24:Mi:ss for
            // to_date.
            string SQL = "insert into PPC_STEEL_HEAT (V_HEAT_ID, CAST_SEQ, HEAT_NUM, PLAN_LINES, PLAN_IRON_QTY, AIM_STEEL_QTY, AIM_GRADE_CODE, PLAN_HMP_STR_TIME, PLAN_HMP_END_TIME, PLAN_VDM_STR_TIME, PLAN_AR_STR_TIME, PLAN_VDM_END_TIME, PLAN_AR_END_TIME, PLAN_LF_STR_TIME, PLAN_LF_END_TIME, PLAN_RH_STR_TIME, PLAN_RH_ENT_TIME, BILLETQTY, STD_CODE, HOT_ROLL_FLAG, CAST_ID, PLAN_MAKING_TIME, PLAN_MAKER, SURPLUS_FLAG, HEATNO, PLAN_ROUTE, FACT_ROUTE, CAST_NO, PLAN_BOF_STR_TIME, PLAN_BOF_END_TIME, PLAN_CCM_STR_TIME, PLAN_CCM_END_TIME, ORD_GON_ID, LEN, WIDTH, THICK, HEAT_STATE, STD_NAME,CHANGEFLAG,VANFLAG,VANHEATNO,FOREIGN_TRADE) values ('" +
SqlText(p.V_HEAT_ID) + "', '" + SqlText(p.CAST_SEQ) + "', " + p.HEAT_NUM + ", '" + SqlText(p.PLAN_LINES) + "', " + p.PLAN_IRON_QTY + ", " + p.AIM_STEEL_QTY + ", '" + SqlText(p.AIM_GRADE_CODE) + "', to_date('" +
p.PLAN_HMP_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.PLAN_HMP_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.PLAN_VDM_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss')," +
    " to_date('" + p.PLAN_AR_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.PLAN_VDM_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.PLAN_AR_END_TIME + "','yyyy-MM-dd HH24:Mi:ss')," +
    " to_date('" + p.PLAN_LF_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.PLAN_LF_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.PLAN_RH_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss')," +
    " to_date('" + p.PLAN_RH_ENT_TIME + "','yyyy-MM-dd HH24:Mi:ss'), " + p.BILLETQTY + ", '" + SqlText(p.STD_CODE) + "', '" + SqlText(p.HOT_ROLL_FLAG) + "', '" + SqlText(p.CAST_ID) + "'," +
    " to_date('" + p.PLAN_MAKING_TIME + "','yyyy-MM-dd HH24:Mi:ss'), '" + SqlText(p.PLAN_MAKER) + "', '" + SqlText(p.SURPLUS_FLAG) + "', '" + SqlText(p.HEATNO) + "', '" + SqlText(p.PLAN_ROUTE) + "', '" + SqlText(p.FACT_ROUTE) + "'," +
    " '" + SqlText(p.CAST_NO) + "', to_date('" + p.PLAN_BOF_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.PLAN_BOF_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), to_date('" + p.PLAN_CCM_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss')," +
    " to_date('" + p.PLAN_CCM_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), '" + SqlText(p.ORD_GON_ID) + "', " + p.LEN + ", " + p.WIDTH + ", " + p.THICK + ", '" + SqlText(p.HEAT_STATE) + "', '" + SqlText(p.STD_NAME) + "','"+SqlText(p.CHANGEFLAG)+"','"+SqlText(p.VanFlag)+"','"+SqlText(p.VANHEATNO)+"','"+SqlText(p.FOREIGN_TRADE) +"')";
            return SQL;
        }


        public string GetUpdateSQL()
        {
            PLAN_STEEL_FURNACE p = planSteelFurnace;
            // Rewrites every column except V_HEAT_ID, which only selects the row, so the key
            // cannot change through this statement. Values are spliced in as literals rather than
            // bound. HEAT_NUM, the quantities, BILLETQTY and the dimensions must therefore render
            // with a dot as the decimal separator under the current culture, since 12,5 would
            // break the statement.
            string SQL = "update PPC_STEEL_HEAT set  CAST_SEQ = '" + SqlText(p.CAST_SEQ) + "', HEAT_NUM = " + p.HEAT_NUM + ", PLAN_LINES = '" + SqlText(p.PLAN_LINES) +
             "', PLAN_IRON_QTY = " + p.PLAN_IRON_QTY + ", AIM_STEEL_QTY = " + p.AIM_STEEL_QTY + ", AIM_GRADE_CODE = '" + SqlText(p.AIM_GRADE_CODE) + "', PLAN_HMP_STR_TIME = to_date('" +
             p.PLAN_HMP_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), PLAN_HMP_END_TIME = to_date('" + p.PLAN_HMP_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), PLAN_VDM_STR_TIME = to_date('" + p.PLAN_VDM_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss')," +
            " PLAN_AR_STR_TIME = to_date('" + p.PLAN_AR_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), PLAN_VDM_END_TIME = to_date('" + p.PLAN_VDM_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), PLAN_AR_END_TIME = to_date('" + p.PLAN_AR_END_TIME + "','yyyy-MM-dd HH24:Mi:ss')," +
            " PLAN_LF_STR_TIME = to_date('" + p.PLAN_LF_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), PLAN_LF_END_TIME = to_date('" + p.PLAN_LF_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), PLAN_RH_STR_TIME = to_date('" + p.PLAN_RH_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss')," +
            " PLAN_RH_ENT_TIME = to_date('" + p.PLAN_RH_ENT_TIME + "','yyyy-MM-dd HH24:Mi:ss'), BILLETQTY = " + p.BILLETQTY + ", STD_CODE = '" + SqlText(p.STD_CODE) + "', HOT_ROLL_FLAG = '" + SqlText(p.HOT_ROLL_FLAG) + "', CAST_ID = '" + SqlText(p.CAST_ID) + "'," +
             " PLAN_MAKING_TIME = to_date('" + p.PLAN_MAKING_TIME + "','yyyy-MM-dd HH24:Mi:ss'), PLAN_MAKER = '" + SqlText(p.PLAN_MAKER) + "', SURPLUS_FLAG = '" + SqlText(p.SURPLUS_FLAG) + "', HEATNO = '" + SqlText(p.HEATNO) + "', PLAN_ROUTE = '" + SqlText(p.PLAN_ROUTE) + "', FACT_ROUTE = '" + SqlText(p.FACT_ROUTE) + "'," +
             " CAST_NO = '" + SqlText(p.CAST_NO) + "', PLAN_BOF_STR_TIME = to_date('" + p.PLAN_BOF_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss'), PLAN_BOF_END_TIME = to_date('" + p.PLAN_BOF_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), PLAN_CCM_STR_TIME = to_date('" + p.PLAN_CCM_STR_TIME + "','yyyy-MM-dd HH24:Mi:ss')," +
             " PLAN_CCM_END_TIME = to_date('" + p.PLAN_CCM_END_TIME + "','yyyy-MM-dd HH24:Mi:ss'), ORD_GON_ID = '" + SqlText(p.ORD_GON_ID) + "', LEN = " + p.LEN + ", WIDTH = " + p.WIDTH + ", THICK = " + p.THICK + ", HEAT_STATE = '" + SqlText(p.HEAT_STATE) + "', STD_NAME = '" + SqlText(p.STD_NAME) + 
             "',CHANGEFLAG='"+SqlText(p.CHANGEFLAG)+"', VANFLAG='"+SqlText(p.VanFlag)+"',VANHEATNO='"+SqlText(p.VANHEATNO)+"',FOREIGN_TRADE='"+
             SqlText(p.FOREIGN_TRADE)+"' WHERE V_HEAT_ID='" + SqlText(p.V_HEAT_ID) + "'";
            return SQL;
        }

        public string GetDeleteSQL()
        {
            // Does not delete the row. It clears the AR, LF, RH, BOF and CCM planned times,
            // HEATNO, both routes and VANHEATNO, and sets heat_state '02', CHANGEFLAG '04' and
            // vanflag '0'. The HMP and VDM times, quantities, cast data and all other columns keep
            // their values.
            string SQL = "update PPC_STEEL_HEAT set  PLAN_AR_STR_TIME = NULL, PLAN_AR_END_TIME = NULL, PLAN_LF_STR_TIME = NULL, PLAN_LF_END_TIME = NULL, PLAN_RH_STR_TIME = NULL, PLAN_RH_ENT_TIME = NULL, PLAN_BOF_STR_TIME = NULL, PLAN_BOF_END_TIME = NULL, PLAN_CCM_STR_TIME = NULL, PLAN_CCM_END_TIME = NULL, HEATNO = NULL, PLAN_ROUTE =NULL , FACT_ROUTE = NULL,heat_state='02',CHANGEFLAG='04',vanflag='0',VANHEATNO=null  WHERE V_HEAT_ID='" + SqlText(planSteelFurnace.V_HEAT_ID) + "'";
            return SQL;
        }


    }
}

/*
 * Calls FuncPack's server-call wrappers directly with empty server, class and method names and an
 * argument array, and checks the returned object, the out error text and the database rows.
 * Results come back as a DataSet, a bool, a count or an ArrayList according to the wrapper. Each
 * fact first deletes rows under its own test prefix and then inserts only what it needs, so the
 * facts don't depend on one another's data.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Threading;
using Core.Mes.Client.Plan;
using Core.Mes.Gantt.DataProcess;
using Core.Mes.Schedule.Comm;
using Xunit;

using static PlanDraw.Tests.TestDb;

namespace PlanDraw.Tests
{
    // Against the database that stubs/db/start made.
    public class FuncPackTests
    {
        /// <summary>
        /// The result must be a DataSet; DataTable.Select applies the filter to its first table.
        /// </summary>
        private static bool Has(object ds, string filter)
        {
            return ((DataSet)ds).Tables[0].Select(filter).Length > 0;
        }

        [Fact]
        public void LoadReadsOnlyRecentCastsHeatsAndRepairs()
        {
            DateTime now = DateTime.Now;
            Db("delete from ppc_steel_cast where cast_no like 'T_CAST%'");
            Db("delete from ppc_steel_heat where v_heat_id like 'T_HEAT%'");
            Db("delete from pln_repair where stoppingid like 'T_FIX%'");
            // Rows on both sides of each cutoff: casts made 1 and 3 days ago, heats planned 20 and
            // 30 hours ago, a repair running from 4 hours ago to 30 hours ahead and one that ended
            // 6 hours ago.
            Db("insert into ppc_steel_cast (cast_no, status, maketime, str_time) values ('T_CAST_NEW', '02', @p0, @p0), ('T_CAST_OLD', '02', @p1, @p1)", now.AddDays(-1), now.AddDays(-3));
            Db("insert into ppc_steel_heat (v_heat_id, cast_no, plan_making_time) values ('T_HEAT_NEW', 'T_CAST_NEW', @p0), ('T_HEAT_OLD', 'T_CAST_OLD', @p1)", now.AddHours(-20), now.AddHours(-30));
            Db("insert into pln_repair (stoppingid, devicename, plan_equipment, exebegintime, execlosetime) values ('T_FIX_IN', '1#转炉', 'LG', @p0, @p1), ('T_FIX_OLD', '1#转炉', 'LG', @p2, @p3)",
                now.AddHours(-4), now.AddHours(30), now.AddHours(-8), now.AddHours(-6));

            // One err is reused, so the assertion below sees only the last call's error text.
            string err;
            object casts = FuncPack.GetCastPlanInfo("", "", "", null, out err);
            object heats = FuncPack.GetDetailPlanInfo("", "", "", null, out err);
            object fixes = FuncPack.GetFixPlanInfo("", "", "", null, out err);

            Assert.Equal("", err);
            Assert.True(Has(casts, "CAST_NO = 'T_CAST_NEW'") && !Has(casts, "CAST_NO = 'T_CAST_OLD'"));
            Assert.True(Has(heats, "V_HEAT_ID = 'T_HEAT_NEW'") && !Has(heats, "V_HEAT_ID = 'T_HEAT_OLD'"));
            Assert.True(Has(fixes, "STOPPINGID = 'T_FIX_IN'") && !Has(fixes, "STOPPINGID = 'T_FIX_OLD'"));
        }

        [Fact]
        public void SetUserColorInsertsThenUpdates()
        {
            string err;
            Db("delete from ppc_steel_color where colorcode = 'TS_测试员'");
            // The second call, for the same user, must update the first call's row: a single row
            // is expected, with R = "9".
            FuncPack.SetUserColor("", "", "", new object[] { "测试员", "TS01", "1", "2", "3" }, out err);
            FuncPack.SetUserColor("", "", "", new object[] { "测试员", "TS01", "9", "8", "7" }, out err);

            DataTable t = ((DataSet)FuncPack.GetUserColor("", "", "", new object[] { "测试员" }, out err)).Tables[0];
            Assert.Equal("", err);
            Assert.Single(t.Rows);
            Assert.Equal("9", t.Rows[0]["R"].ToString());
        }

        [Fact]
        public void ExecuteSqlCollectionAndAddNewCommandWriteTheirRows()
        {
            // The date SQL below is built and read back under zh-CN culture, and the stored times
            // must match exactly.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            Db("delete from ppc_steel_cast where cast_no = 'T_SAVE'");
            Db("delete from tpm_command where objectid = 'T_CMD'");
            string err;
            var cast = new PlanOFCast();
            cast.planCast.CAST_NO = "T_SAVE";
            cast.planCast.STR_TIME = new DateTime(2026, 1, 5, 8, 5, 9);
            var sc = new StringCollection();
            // The SQL text is taken when added, so changing STR_TIME afterwards affects only the
            // update; the row must end with 09:00:00, proving the batch ran in order.
            sc.Add(cast.GetInsertSQL());
            cast.planCast.STR_TIME = new DateTime(2026, 1, 5, 9, 0, 0);
            sc.Add(cast.GetUpdateSQL());
            // A clean batch is expected to give false with an empty err.
            Assert.Equal(false, FuncPack.ExecuteSqlCollection("", "", "", new object[] { sc }, out err));
            Assert.Equal("", err);

            var cmd = new RealDataCommand { COMMANDTYPE = "SCHEDULE_MOVE", OBJECTID = "T_CMD", DTT_VALUE = new DateTime(2026, 1, 5, 8, 5, 9) };
            // One inserted command row is expected as the count.
            Assert.Equal(1, FuncPack.AddNewCommand("", "", "", new object[] { cmd }, out err));

            Assert.Equal(cast.planCast.STR_TIME, Scalar("select str_time from ppc_steel_cast where cast_no = 'T_SAVE'"));
            Assert.Equal(cmd.DTT_VALUE, Scalar("select dtt_value from tpm_command where objectid = 'T_CMD'"));
        }

        [Fact]
        public void CastFinishProcedureEndsTheCastOrReportsWhy()
        {
            Db("delete from ppc_steel_cast where cast_no = 'T_END'");
            Db("delete from ppc_steel_heat where cast_no = 'T_END'");
            // Heat 1 is in state 09 and heat 2 in state 02; the procedure is expected to return
            // code 1 and set the cast's status to 09.
            Db("insert into ppc_steel_cast (cast_no, status, heat_num) values ('T_END', '04', 2)");
            Db("insert into ppc_steel_heat (v_heat_id, cast_no, cast_seq, heat_state) values ('T_END1', 'T_END', '1', '09'), ('T_END2', 'T_END', '2', '02')");
            string err;

            ArrayList r = FuncPack.HS_ExecuteOraMethod("Core.Mes.Server.PlanGantt.HS_ServerCommon", "execProcWithNoCollParam",
                "mes_lg_cmdchg.castfinishdel", new ArrayList { "T_END" }, out err);
            Assert.Equal("", err);
            Assert.Equal(1, Convert.ToInt32(r[0]));
            Assert.Equal("09", Scalar("select status from ppc_steel_cast where cast_no = 'T_END'"));

            // For an unknown cast the wrapper is expected to return false and name the cast in
            // err.
            Assert.Equal(false, FuncPack.ExecuteCastFinishProc("", "", "", new object[] { "T_NO_SUCH_CAST" }, out err));
            Assert.Contains("T_NO_SUCH_CAST", err);
        }

        [Fact]
        public void OnlyListedPlannersMaySchedule()
        {
            string err;
            // JH01 is expected to be a listed planner and NOBODY not, both from 127.0.0.1.
            Assert.Equal(true, FuncPack.GetProgramerPower("", "", "", new object[] { "127.0.0.1", "JH01" }, out err));
            Assert.Equal(false, FuncPack.GetProgramerPower("", "", "", new object[] { "127.0.0.1", "NOBODY" }, out err));
        }

        [Fact]
        public void WorkTimeIsReadFromTheTable()
        {
            Db("delete from ppc_steel_worktime where craftcode = 'T_GY'");
            Db("insert into ppc_steel_worktime (craftcode, bofavgtime) values ('T_GY', '38-42')");
            string err;
            DataSet ds = (DataSet)FuncPack.GetWorkTime("", "", "", null, out err);
            Assert.Equal("38-42", ds.Tables[0].Select("craftcode = 'T_GY'")[0]["bofavgtime"]);
        }

        [Fact]
        public void AStatementWithAnErrorComesBackAsText()
        {
            string err;
            // A failing statement gives false, with the database error text, which names the
            // table, in err.
            Assert.Equal(false, FuncPack.ExecuteMySql("", "", "", new object[] { "update no_such_table set x = 1" }, out err));
            Assert.Contains("no_such_table", err);

            // In a batch, a failing statement is reported even when a later one succeeds.
            var sc = new StringCollection { "update no_such_table set x = 1", "update ppc_steel_cast set remark = remark where 1 = 0" };
            // "where 1 = 0" matches no rows, so the second statement succeeds; the batch still
            // returns true with the first statement's error kept in err.
            Assert.Equal(true, FuncPack.ExecuteSqlCollection("", "", "", new object[] { sc }, out err));
            Assert.Contains("no_such_table", err);
        }
    }
}

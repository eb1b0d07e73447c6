/*
 * Drives the change-plan dialog and the Test form against the seeded database, reaching their
 * private members by reflection. OpenDialog writes casts TCV1 and TCV2 to the database, builds an
 * in-memory plan holding heat TCV1-01 with its C, D and G stage details, and opens the dialog on
 * that heat. SaveOntoTcv2 then selects caster 2, fills the target grid, runs the optional stage
 * choices and saves. Each fact checks the resulting plan, the dialog's public fields or the
 * database. The order matters: a save needs an opened dialog, and the target row exists only after
 * the grid is bound.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core.Mes.Client.Plan;
using Xunit;

using static PlanDraw.Tests.TestDb;

namespace PlanDraw.Tests
{
    // 更改计划 (FrmChangeVStove) and the Test form, against the database that stubs/db/start made.
    public class ChangeVStoveTests
    {
        /// <summary>
        /// Stage detail keys are built as stage letter + "0101" + this number, e.g.
        /// "G0101T61-00901A" for the caster stage.
        /// </summary>
        private const string Heat = "T61-00901A";
        /// <summary>
        /// Non-public instance members, so Call and Field can reach private handlers and controls;
        /// a misspelt name makes GetMethod or GetField return null and the call then throws
        /// NullReferenceException.
        /// </summary>
        private static readonly BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// An exception thrown inside the called method reaches the caller wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, Any).Invoke(o, args);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        // The main window's draft with heat TCV1-01 on caster 1 (its ladle at the caster, status 08)
        // and the change dialog opened on it as frmCoreGantt.ChangeSteel does; casts TCV1 and TCV2
        // (caster 2, two unstarted virtual heats) in the database.
        private static FrmChangeVStove OpenDialog(PlanOfManage plan)
        {
            DateTime now = DateTime.Now;
            // Removes TCV rows left by earlier runs so the inserts below don't duplicate keys.
            Db("delete from ppc_steel_cast where cast_no like 'TCV%'");
            Db("delete from ppc_steel_heat where v_heat_id like 'TCV%'");
            // @p0 is bound once and used for both columns, so both casts share one start and make
            // time.
            Db("insert into ppc_steel_cast (cast_no, cast_id, status, str_time, maketime) values ('TCV1', '1', '04', @p0, @p0), ('TCV2', '2', '04', @p0, @p0)", now);
            // Caster 2's two heats are in state 02 at cast sequences 2 and 3; TCV2-03 is the row
            // SaveOntoTcv2 targets.
            Db("insert into ppc_steel_heat (v_heat_id, cast_no, cast_seq, cast_id, plan_lines, heat_state, plan_route, fact_route, aim_grade_code) values " +
               "('TCV2-02', 'TCV2', '2', '2', 'CEG', '02', 'A0B0C2D0E1F0G2', 'A0B0C2D0E1F0G2', 'S345B'), ('TCV2-03', 'TCV2', '3', '2', 'CDG', '02', 'A0B0C2D2E0F0G2', 'A0B0C2D2E0F0G2', 'S345B')");

            // The route ends in G1 (caster 1); after a move to caster 2 the first fact expects
            // only that last character to become G2.
            var heat = new PLAN_STEEL_FURNACE { V_HEAT_ID = "TCV1-01", HEATNO = Heat, CAST_NO = "TCV1", CAST_ID = "1", CAST_SEQ = "1", HEAT_STATE = "04",
                PLAN_ROUTE = "A0B0C1D1E0F0G1", FACT_ROUTE = "A0B0C1D1E0F0G1", PLAN_LINES = "CDG", AIM_GRADE_CODE = "S235B" };
            plan.Add(ref heat);
            // Each step string is a stage letter followed by its status: "D03" gives key "D0101" +
            // Heat with STATUS "03".
            foreach (string step in new[] { "C04", "D03", "G08" })
            {
                var d = new PLAN_FORHEAT_DETAIL { DETAILPLANROWID = step.Substring(0, 1) + "0101" + Heat, HEATNO = Heat, V_HEAT_ID = "TCV1-01",
                    STATUS = step.Substring(1), FACTSTARTTIME = now, PLANSTARTTIME = now, FACTTIMEUSED = 30, PLANTIMEUSED = 30 };
                plan.Add(ref d);
            }

            var frm = new FrmChangeVStove();
            frm.planManage = plan;
            frm.PlanHeat = plan.StoveVList["TCV1-01"];
            frm.strdelCol = new StringCollection();
            // Looks details up by the same stage letter + "0101" + heat number key that the plan
            // stores them under.
            frm.GetHeatDetail = (code, heatNo) => plan.StoveDetailList[code + "0101" + heatNo];
            frm.Show();
            return frm;
        }

        // Chooses caster 2 in the dialog, as the planner does, then the stages (choose), and saves the heat onto
        // caster 2's virtual heat TCV2-03.
        private static void SaveOntoTcv2(FrmChangeVStove frm, Action choose = null)
        {
            Field<ComboBox>(frm, "cmbCast").SelectedIndex = 1;
            // Fills gridSub with cast TCV2's heats; First below throws InvalidOperationException
            // if TCV2-03 is not among them.
            Call(frm, "bindDataToSubGrid", "TCV2");
            // Runs after binding and before SaveData, so the checkboxes it sets are read by the
            // save.
            choose?.Invoke();
            DataGridViewRow target = Field<DataGridView>(frm, "gridSub").Rows.Cast<DataGridViewRow>().First(r => r.Cells["v_heat_id"].Value.ToString() == "TCV2-03");
            Call(frm, "SaveData", target, 2);
        }

        /// <summary>
        /// Expects the heat under TCV2-03, slot TCV1-01 emptied, the caster detail rekeyed from
        /// G0101 to G0201 while D keeps its key but points at TCV2-03, the heat queued in
        /// strdelCol, and the caster-to-caster move recorded with the old key and CCM02_FRONT.
        /// </summary>
        [Fact]
        public void ChangeMovesTheHeatOntoTheChosenVirtualHeatOfAnotherCaster()
        {
            var plan = new PlanOfManage();
            using (FrmChangeVStove frm = OpenDialog(plan))
            {
                SaveOntoTcv2(frm);

                PLAN_STEEL_FURNACE moved = plan.StoveVList["TCV2-03"].planSteelFurnace;
                Assert.Null(plan.StoveVList["TCV1-01"]);
                Assert.Equal(Heat, moved.HEATNO);
                Assert.Equal("A0B0C1D1E0F0G2", moved.FACT_ROUTE);
                Assert.Null(plan.StoveDetailList["G0101" + Heat]);
                Assert.Equal("TCV2-03", plan.StoveDetailList["G0201" + Heat].heatRecord.V_HEAT_ID);
                Assert.Equal("TCV2-03", plan.StoveDetailList["D0101" + Heat].heatRecord.V_HEAT_ID);
                Assert.Contains(Heat, frm.strdelCol.Cast<string>());
                Assert.True(frm.blCCMTOCCM);
                Assert.Equal("G0101" + Heat, frm.strCCMHeatID);
                Assert.Equal("CCM02_FRONT", frm.strCCMNextPos);
            }
        }

        /// <summary>
        /// Expects the added stages chained 31 minutes apart: with D started at now, LF starts at
        /// now + 31 min and RH at now + 62 min.
        /// </summary>
        [Fact]
        public void NewRefiningAndRhStagesFollowOneAnother()
        {
            var plan = new PlanOfManage();
            using (FrmChangeVStove frm = OpenDialog(plan))
            {
                SaveOntoTcv2(frm, () =>
                {
                    Field<CheckBox>(frm, "chkLFS").Checked = true;
                    Field<ComboBox>(frm, "CBOLFS").SelectedIndex = 0;
                    Field<CheckBox>(frm, "chkRHS").Checked = true;
                });

                DateTime lf = plan.StoveDetailList["E0101" + Heat].heatRecord.PLANSTARTTIME;
                Assert.Equal(plan.StoveDetailList["D0101" + Heat].heatRecord.FACTSTARTTIME.AddMinutes(31), lf);
                Assert.Equal(lf.AddMinutes(31), plan.StoveDetailList["F0101" + Heat].heatRecord.PLANSTARTTIME);
            }
        }

        [Fact]
        public void ChangeWithNoTargetHeatIsRefused()
        {
            var plan = new PlanOfManage();
            using (FrmChangeVStove frm = OpenDialog(plan))
            {
                // "#" names no cast, so the grid is left with no row to save onto.
                Call(frm, "bindDataToSubGrid", "#");
                string shown = null;
                // A Windows Forms timer ticks on the UI thread, so it still fires inside the
                // message box's modal loop; it records the box's title and closes it, letting
                // btnSave_Click return.
                var closer = new Timer { Interval = 200 };
                closer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f != frm) { shown = f.Text; f.Close(); closer.Stop(); return; }
                };
                closer.Start();
                Call(frm, "btnSave_Click", null, EventArgs.Empty);

                // The refusal must leave the heat on TCV1-01 and queue nothing for deletion.
                Assert.Equal("系统提示", shown);
                Assert.Equal(Heat, plan.StoveVList["TCV1-01"].planSteelFurnace.HEATNO);
                Assert.Empty(frm.strdelCol);
            }
        }

        [Fact]
        public void TestFormButtonRunsTheServerTestProcedure()
        {
            // The server-wide procedure call counter also counts other sessions, so only an
            // increase is checked, not an exact step.
            Func<long> calls = () => Convert.ToInt64(Scalar("select variable_value from information_schema.global_status where variable_name = 'COM_CALL_PROCEDURE'"));
            long before = calls();
            using (var frm = new Test())
                Call(frm, "button1_Click", null, EventArgs.Empty);
            Assert.True(calls() > before);
        }
    }
}

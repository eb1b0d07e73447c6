/*
 * Tests the heat-scheduling form and its dialogs against a live database. Each test first calls
 * Rows to reset the T10 casts, heats, program rows and last-used heat ids, then opens the form as
 * the Gantt client does. The helpers drive the form through reflection, using private handlers and
 * fields by name, and Answering closes modal forms so that handlers showing them can return. The
 * results are checked through the form's draft plan, its grids, or direct queries through TestDb.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core.Mes.Client.Plan;
using Core.Mes.Gantt.DataProcess;
using Xunit;

using static PlanDraw.Tests.TestDb;

namespace PlanDraw.Tests
{
    // 按炉排程 (PlanAddForm) and its dialogs, against rows put in the database that stubs/db/start made.
    public class PlanAddFormTests
    {
        /// <summary>
        /// Two-digit current year, read once when the class loads; it prefixes every heat id that
        /// Rows writes and that the asserts expect.
        /// </summary>
        private static readonly string Y = DateTime.Now.ToString("yy");

        // Casts T10A (planned heats, caster 1), T10B (heat 1 started, heats 2-3 scheduled, caster 2), T10OLD (out of range).
        private static void Rows()
        {
            // Removes T10 rows left by earlier tests so each test starts from the same set,
            // beginning with the program rows.
            Db("delete from ppc_steel_program where v_heat_id like 'T10%'");
            Db("delete from ppc_steel_heat where cast_no like 'T10%'");
            Db("delete from ppc_steel_cast where cast_no like 'T10%'");
            // Resets each converter key to its fifth character plus "-00001A", so a BOF01 key
            // becomes "1-00001A"; the next statement then puts the year in front, and running it
            // alone would add a second year prefix.
            Db("update tpm_lgusekey set lastusedid = concat(substr(functionid, 5, 1), '-00001A') where functionid like 'BOF0%_STL'");
            Db("update tpm_lgusekey set lastusedid = concat(@p0, lastusedid) where functionid like 'BOF0%_STL'", Y);
            // Start times are relative to now: T10A in two hours, T10B an hour ago, T10OLD four
            // days ago, which the query test expects to fall outside the listed range.
            Db("insert into ppc_steel_cast (cast_no, cast_id, heat_num, str_time, status) values ('T10A', '1', 3, @p0, '03'), ('T10B', '2', 3, @p1, '04'), ('T10OLD', '1', 1, @p2, '03')",
                DateTime.Now.AddHours(2), DateTime.Now.AddHours(-1), DateTime.Now.AddDays(-4));
            for (int i = 1; i <= 3; i++)
            {
                // T10A heats are planned only: no heat number or route, with grade and craft code
                // GY001, whose work times the manual-schedule test relies on.
                Db("insert into ppc_steel_heat (v_heat_id, cast_no, cast_seq, heat_state, plan_lines, aim_grade_code, std_code, hot_roll_flag, foreign_trade) values (@p0, 'T10A', @p1, '02', 'C->D->E->G', 'S235B', 'GY001', '1', '201801')", "T10A-" + i, i.ToString());
                string heat = Y + "2-0010" + i + "A";
                // For i = 2 this writes heat Y+"2-00102A" with state "03", a route whose F digit
                // is 0 (it is 1 only for i = 3) and a converter start at today 02:00; the
                // move-down test swaps these values between T10B-2 and T10B-3.
                Db("insert into ppc_steel_heat (v_heat_id, cast_no, cast_seq, heat_state, heatno, plan_route, plan_bof_str_time, hot_roll_flag, foreign_trade) values (@p0, 'T10B', @p1, @p2, @p3, @p4, @p5, '1', '201801')",
                    "T10B-" + i, i.ToString(), i == 1 ? "04" : "03", heat, "A0B0C2D2E1F" + (i == 3 ? 1 : 0) + "I0G2", DateTime.Today.AddHours(i));
                // Each T10B heat gets a program row keyed "C0201" plus its heat number, which the
                // move-down and heat-id-delete tests inspect.
                Db("insert into ppc_steel_program (detailplanrowid, status, heatno, v_heat_id) values (@p0, '03', @p1, @p2)", "C0201" + heat, heat, "T10B-" + i);
            }
            Db("insert into ppc_steel_heat (v_heat_id, cast_no, cast_seq, heat_state) values ('T10OLD-1', 'T10OLD', '1', '02')");
        }

        /// <summary>
        /// Invokes a non-public instance method by name; arguments go in an array, so ref and out
        /// parameters come back in that same array, which the tests read after the call.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        private static T Get<T>(object o, string name)
        {
            // Reads a field by name whether it is public or not, so private controls such as grids
            // and combos can be reached.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        // Opened as frmCoreGantt.ScheduleByStov opens it: a draft and the last-used heat ids.
        private static PlanAddForm Open()
        {
            // Sets the test thread's culture before the form is built, so anything the form
            // formats or parses under the current culture uses zh-CN.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            var read = new DataReadServer();
            // Loads the last-used heat ids after Rows has reset them, and hands the key manager to
            // the form together with an empty draft plan.
            read.ReadLgLastUsedKey();
            var f = new PlanAddForm { planManage = new PlanOfManage(), lgUseKeyManager = read.Lgusekeymanager };
            // Show raises the form's Load event, so its grids hold data when the tests read them.
            f.Show();
            return f;
        }

        // Clicks the cast row in the cast list.
        private static DataGridView Pick(PlanAddForm f, string castNo)
        {
            // Sets the status filter back to its first entry before searching the cast list; First
            // throws if castNo is not listed.
            Get<ComboBox>(f, "cmbCastFilter").SelectedIndex = 0;
            DataGridView grid = Get<DataGridView>(f, "grid");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["浇次号"].Value.ToString() == castNo);
            grid.CurrentCell = row.Cells["浇次号"];
            // Calls the click handler directly after making the row current, as a mouse click on
            // it would; the heats appear in gridSub.
            Call(f, "grid_Click", grid, EventArgs.Empty);
            return Get<DataGridView>(f, "gridSub");
        }

        // Runs a handler and answers every message box (and modal dialog) it shows; returns their captions.
        private static List<string> Answering(Action act)
        {
            var seen = new List<string>();
            // A WinForms timer ticks on the UI thread, so its ticks are handled by the message
            // loop of any modal form that act opens, while act itself is still blocked.
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // Copies the list before closing, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    seen.Add(box.Text);
                    box.Close();
                }
            };
            t.Start();
            act();
            t.Stop();
            return seen;
        }

        [Fact]
        public void QueryListsCastsInRangeAndTheHeatsOfTheClickedCast()
        {
            Rows();
            PlanAddForm f = Open();
            DataGridView heats = Pick(f, "T10A");
            var casts = Get<DataGridView>(f, "grid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["浇次号"].Value.ToString()).ToList();
            Assert.Contains("T10B", casts);
            // T10OLD started four days ago and is expected to be left out of the queried range.
            Assert.DoesNotContain("T10OLD", casts);
            Assert.Equal(new[] { "T10A-1", "T10A-2", "T10A-3" }, heats.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["v_heat_id"].Value.ToString()));
            // Picking a second cast must not add the check-box column again; exactly one "select"
            // column is expected.
            heats = Pick(f, "T10B");
            Assert.Single(heats.Columns.Cast<DataGridViewColumn>(), c => c.Name == "select");
            f.Close();
        }

        [Fact]
        public void StatusAndCasterFiltersApplyTogether()
        {
            Rows();
            PlanAddForm f = Open();
            // Only T10 casts are compared, since the database may hold other casts.
            Func<string[]> casts = () => Get<DataGridView>(f, "grid").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["浇次号"].Value.ToString()).Where(c => c.StartsWith("T10")).ToArray();
            Get<ComboBox>(f, "cmbCastFilter").SelectedIndex = 3;
            Get<ComboBox>(f, "cmbCCMNOFilter").SelectedIndex = 2;
            // With the same caster filter, status index 3 lists no T10 cast while index 2 lists
            // T10B alone, so the two combos narrow the list together.
            Assert.Empty(casts());
            Get<ComboBox>(f, "cmbCastFilter").SelectedIndex = 2;
            Assert.Equal(new[] { "T10B" }, casts());
            f.Close();
        }

        [Fact]
        public void ManualScheduleBuildsTheStepsWithWorkAndCraneTimesAndNewHeatIds()
        {
            Rows();
            PlanAddForm f = Open();
            Pick(f, "T10A");
            // Two heats of T10A are chosen; arr is filled through the argument array and then
            // passed to SchByHand with the route the form builds.
            Get<NumericUpDown>(f, "numSelect").Value = 2;
            var arr = new ArrayList();
            object[] args = { arr };
            Call(f, "chkSelectVStove", args);
            DateTime start = DateTime.Today.AddDays(1).AddHours(8);
            string route = (string)Call(f, "GetRoute");
            // The first heat gets the id Rows stored for converter 1, starting tomorrow at 08:00.
            Assert.Equal(true, Call(f, "SchByHand", Y + "1-00001A", start.ToString("yyyy-MM-dd HH:mm:ss"), "1", "1", "1", arr, route));

            PlanOfManage draft = f.planManage;
            string heat = Y + "1-00001A";
            // GY001 first heat: converter 45, argon 20, LF 45; cranes BOF01_CAS01 3, CAS01_LFS01 4.
            Assert.Equal(start, draft.StoveDetailList["C0101" + heat].heatRecord.PLANSTARTTIME);
            // 48 = 45 converter minutes + 3 crane minutes; the argon step follows at 48 + 20 + 4 =
            // 72.
            Assert.Equal(start.AddMinutes(48), draft.StoveDetailList["D0101" + heat].heatRecord.PLANSTARTTIME);
            Assert.Equal(start.AddMinutes(72), draft.StoveDetailList["E0101" + heat].heatRecord.PLANSTARTTIME);
            Assert.NotNull(draft.StoveDetailList["G0101" + heat]);
            // T10A-1 takes the typed id and T10A-2 gets its own route; two heats starting at
            // 00001A leave 00003A as the stored last-used id.
            Assert.Equal(heat, draft.StoveVList["T10A-1"].planSteelFurnace.HEATNO);
            Assert.Equal("A0B0C1D1E1F0I0G1", draft.StoveVList["T10A-2"].planSteelFurnace.PLAN_ROUTE);
            Assert.Equal(Y + "1-00003A", f.lgUseKeyManager.BofID01);
            f.Close();
        }

        [Fact]
        public void HeatIdOfTheWrongFormIsRefusedWithTheCodesMessage()
        {
            Rows();
            PlanAddForm f = Open();
            // The third element receives the message through the method's out or ref parameter;
            // the id being checked is one digit short of the current id.
            object[] args = { Y + "1-00001A", Y + "1-0001A", null };
            Assert.Equal(-2, Call(f, "chkSmeltIDValid", args));
            Assert.Equal("检测的炉号格式不对，长度不等于8位，请重新录入！", args[2]);

            // With last year's id stored, the new year's first id passes.
            f.lgUseKeyManager.BofID01 = DateTime.Now.AddYears(-1).ToString("yy") + "1-00050A";
            // GetCurSmeltID(0) supplies the current id for converter 0, taken from last year's
            // stored value, so a new year's id starting again at 00001A is accepted (result 1).
            object[] fresh = { Call(f, "GetCurSmeltID", 0), Y + "1-00001A", null };
            Assert.Equal(1, Call(f, "chkSmeltIDValid", fresh));
            f.Close();
        }

        [Fact]
        public void RollbackRefusesAStartedCastAndRollsBackAnother()
        {
            Rows();
            PlanAddForm f = Open();
            Pick(f, "T10B");
            // T10B has a started heat (state "04"), so the rollback shows one dialog captioned
            // "请注意" and leaves the cast status unchanged.
            Assert.Equal(new[] { "请注意" }, Answering(() => Call(f, "btnCancelPlan_Click", f, EventArgs.Empty)));
            Assert.Equal("04", Scalar("select status from ppc_steel_cast where cast_no = 'T10B'"));

            // Gives T10A a scheduled heat and a program row, so the rollback has both a heat state
            // and a program row to reset; afterwards the cast and all three heats are expected at
            // "10" and the program rows gone.
            Db("update ppc_steel_heat set heat_state = '03' where v_heat_id = 'T10A-1'");
            Db("insert into ppc_steel_program (detailplanrowid, v_heat_id) values ('C0101T10A', 'T10A-1')");
            Pick(f, "T10A");
            Answering(() => Call(f, "btnCancelPlan_Click", f, EventArgs.Empty));
            Assert.Equal("10", Scalar("select status from ppc_steel_cast where cast_no = 'T10A'"));
            Assert.Equal(3L, Scalar("select count(*) from ppc_steel_heat where cast_no = 'T10A' and heat_state = '10'"));
            Assert.Equal(0L, Scalar("select count(*) from ppc_steel_program where v_heat_id like 'T10A%'"));
            f.Close();
        }

        [Fact]
        public void CastEndIsRefusedWhileHeatsAreOnAndEndsACastWhoseHeatsAreNot()
        {
            Rows();
            // T10E has one heat at "10" and one at "02"; ending it is expected to set the cast to
            // "09" and move the "02" heat off that state.
            Db("insert into ppc_steel_cast (cast_no, cast_id, str_time, status) values ('T10E', '3', @p0, '04')", DateTime.Now);
            Db("insert into ppc_steel_heat (v_heat_id, cast_no, cast_seq, heat_state) values ('T10E-1', 'T10E', '1', '10'), ('T10E-2', 'T10E', '2', '02')");
            PlanAddForm f = Open();
            Pick(f, "T10B");
            // T10B still has a heat at "04", so the end is refused and the cast stays "04".
            Answering(() => Call(f, "CastClose_Click", f, EventArgs.Empty));
            Assert.Equal("04", Scalar("select status from ppc_steel_cast where cast_no = 'T10B'"));

            Pick(f, "T10E");
            Answering(() => Call(f, "CastClose_Click", f, EventArgs.Empty));
            Assert.Equal("09", Scalar("select status from ppc_steel_cast where cast_no = 'T10E'"));
            Assert.Equal(0L, Scalar("select count(*) from ppc_steel_heat where cast_no = 'T10E' and heat_state = '02'"));
            f.Close();
        }

        [Fact]
        public void MovingAHeatDownSwapsItsHeatNumberRouteAndTimesWithTheNext()
        {
            Rows();
            PlanAddForm f = Open();
            DataGridView heats = Pick(f, "T10B");
            // The second heat is made current and ticked before moving it down.
            heats.CurrentCell = heats.Rows[1].Cells["v_heat_id"];
            heats.Rows[1].Cells["select"].Value = true;
            Call(f, "btnGoDown_Click", f, EventArgs.Empty);

            // After the move T10B-2 holds T10B-3's old heat number 00103A, its route with F1 and
            // its 03:00 start, and T10B-3 holds 00102A and 02:00; the program row for 00102A
            // follows the heat to T10B-3.
            Assert.Equal(Y + "2-00103A", Scalar("select heatno from ppc_steel_heat where v_heat_id = 'T10B-2'"));
            Assert.Equal("A0B0C2D2E1F1I0G2", Scalar("select plan_route from ppc_steel_heat where v_heat_id = 'T10B-2'"));
            Assert.Equal(DateTime.Today.AddHours(3), Scalar("select plan_bof_str_time from ppc_steel_heat where v_heat_id = 'T10B-2'"));
            Assert.Equal(Y + "2-00102A", Scalar("select heatno from ppc_steel_heat where v_heat_id = 'T10B-3'"));
            Assert.Equal(DateTime.Today.AddHours(2), Scalar("select plan_bof_str_time from ppc_steel_heat where v_heat_id = 'T10B-3'"));
            Assert.Equal("T10B-3", Scalar("select v_heat_id from ppc_steel_program where heatno = @p0", Y + "2-00102A"));
            f.Close();
        }

        [Fact]
        public void HeatAddDialogAddsAHeatToTheCast()
        {
            Rows();
            var add = new FrmHeatAdd("T10A");
            ((NumericUpDown)add.Controls.Find("numIndex", true)[0]).Value = 4;
            Call(add, "btnOK_Click", add, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, add.DialogResult);
            Assert.Equal(4L, Scalar("select count(*) from ppc_steel_heat where cast_no = 'T10A'"));
            Assert.Equal(4m, Scalar("select heat_num from ppc_steel_cast where cast_no = 'T10A'"));
        }

        [Fact]
        public void HeatIdDialogFreesTheHeatNumber()
        {
            Rows();
            var del = new frmHeatIDDel();
            // Cast T10B, sequence 3: the heat number is expected to be cleared to NULL and its
            // program row deleted.
            del.Controls.Find("txtCastNo", true)[0].Text = "T10B";
            del.Controls.Find("txtSeq", true)[0].Text = "3";
            Answering(() => Call(del, "btnOK_Click", del, EventArgs.Empty));
            Assert.Equal(DBNull.Value, Scalar("select heatno from ppc_steel_heat where v_heat_id = 'T10B-3'"));
            Assert.Equal(0L, Scalar("select count(*) from ppc_steel_program where v_heat_id = 'T10B-3'"));
        }

        [Fact]
        public void StatusColourIsSavedAndReadBackNextTime()
        {
            Rows();
            PlanAddForm f = Open();
            // Colours are compared with ToArgb, because Color equality also compares whether the
            // colour is named or known, not only its channels.
            Color c = Color.FromArgb(1, 2, 3);
            object[] args = { c, "PL" };
            // Saves the colour under code "PL"; the read-back comes from a second form's Load, and
            // the row (code "PL_" plus the user id) is deleted at the end so later runs start
            // without it.
            Call(f, "SetUserColor", args);
            f.Close();
            PlanAddForm again = Open();
            Assert.Equal(c.ToArgb(), Get<Panel>(again, "pnlPlan").BackColor.ToArgb());
            again.Close();
            Db("delete from ppc_steel_color where colorcode = @p0", "PL_" + FuncPack.strUserID);
        }

        [Fact]
        public void WorkTimeButtonShowsCraneAndWorkTimes()
        {
            Rows();
            PlanAddForm f = Open();
            // The handler stores the dialog it opens in the frmCraneAndWork field, which is then
            // read for its crane grid and work grid.
            Call(f, "btnWorkTime_Click", f, EventArgs.Empty);
            Form times = Get<Form>(f, "frmCraneAndWork");
            var crane = (DataGridView)times.Controls.Find("gridCrane", true)[0];
            var work = (DataGridView)times.Controls.Find("gridWork", true)[0];
            Assert.Equal("转炉01到吹氩站01", crane.Rows.Cast<DataGridViewRow>().First(r => r.Cells["CRANENAME"].Value.ToString() == "BOF01_CAS01").Cells["desc"].Value);
            Assert.Contains(work.Rows.Cast<DataGridViewRow>(), r => r.Cells["craftcode"].Value.ToString() == "GY001");
            f.Close();
        }

        [Fact]
        public void ChangingTheConverterProposesItsNextHeatId()
        {
            Rows();
            PlanAddForm f = Open();
            // Switching to the second converter fills the text box with the id Rows wrote for keys
            // whose fifth character is 2.
            Get<ComboBox>(f, "cmbBof").SelectedIndex = 1;
            Assert.Equal(Y + "2-00001A", Get<TextBox>(f, "tbSmeltID").Text);
            f.Close();
        }
    }
}

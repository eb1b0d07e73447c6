/*
 * Drives the main window's scheduling handlers by reflection against live database rows. Window
 * seeds each heat both as rows in ppc_steel_heat and ppc_steel_program and as records in the
 * window's live plan, so handlers and saves see matching data; Answering closes the modal dialogs
 * a handler opens and collects their texts. Cases build the window, may enter scheduling with
 * DoButtonClick or changeProgrameStatus, put a converter step ID into m_SelectStoveList, run the
 * handler by name and, where the database is checked, call SaveUpdateInfoToDB so the draft is
 * written before results are read back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core.Mes.Client.Plan;
using Core.Mes.Gantt.Common;
using Core.Mes.Gantt.DataProcess;
using Xunit;

using static PlanDraw.Tests.TestDb;

namespace PlanDraw.Tests
{
    // The main window's scheduling mode and draw-area menu (frmCoreGantt), against rows in the database that stubs/db/start made.
    public class MainWindowTests
    {
        /// <summary>
        /// Both visibilities but instance members only, so private handlers and fields are
        /// reachable while static ones are not.
        /// </summary>
        private static readonly BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// The top of the next hour, so seeded heats lie ahead of the clock: at 14:20, T0 is 15:00
        /// today.
        /// </summary>
        private static readonly DateTime T0 = DateTime.Today.AddHours(DateTime.Now.Hour + 1);

        private static object Call(object o, string name, params object[] args)
        {
            // DeclaredOnly limits the lookup to the object's own class, so a method inherited from
            // a base form is not found, GetMethod returns null and the Invoke throws.
            return o.GetType().GetMethod(name, Any | BindingFlags.DeclaredOnly).Invoke(o, args);
        }

        private static T Get<T>(object o, string name)
        {
            // The field is always looked up on frmCoreGantt whatever o is, so this reads window
            // fields only.
            return (T)typeof(frmCoreGantt).GetField(name, Any).GetValue(o);
        }

        // A planner's main window holding, as loaded from the database, heats T6n-0080kA whose
        // converter steps C0n01 start `minutes` after T0 with the given status.
        private static frmCoreGantt Window(params object[] heats)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            // Every seeded heat number starts with T6, so clearing these rows leaves each run with
            // only the heats it inserts.
            Db("delete from ppc_steel_program where heatno like 'T6%'");
            Db("delete from ppc_steel_heat where heatno like 'T6%'");
            var frm = new frmCoreGantt();
            frm.m_bHaveProgramer = frm.m_bHaveHarmonizePower = true;
            var read = Get<DataReadServer>(frm, "dataRead");
            read.ReadLgLastUsedKey();
            // The key manager is read from the database and handed to the window before any heat
            // is added.
            frm.LguseKeyManager = read.Lgusekeymanager;
            var live = Get<PlanOfManage>(frm, "PlanRealDataInfManager");
            // heats comes in triples of number, status and start minutes, for example
            // "T61-00801A", "03", 0.
            for (int i = 0; i < heats.Length; i += 3)
            {
                // The converter step ID takes the heat number's third character: T61-00801A gives
                // C0101T61-00801A and T62-00801A gives C0201T62-00801A.
                string no = (string)heats[i], status = (string)heats[i + 1], step = "C0" + no.Substring(2, 1) + "01" + no;
                DateTime start = T0.AddMinutes((int)heats[i + 2]);
                Db("insert into ppc_steel_heat (v_heat_id, heatno, heat_state, plan_route, fact_route, plan_making_time) values (@p0, @p0, @p1, 'A0B0C1D1E1F0G1', 'A0B0C1D1E1F0G1', now())", no, status);
                // Only the converter step gets a database row; the later steps exist only in the
                // live plan.
                Db("insert into ppc_steel_program (detailplanrowid, heatno, v_heat_id, status, planstarttime, plantimeused, factstarttime, facttimeused) values (@p0, @p1, @p1, @p2, @p3, 35, @p3, 35)", step, no, status, start);
                var heat = new PLAN_STEEL_FURNACE { V_HEAT_ID = no, HEATNO = no, HEAT_STATE = status, CAST_ID = "1", CAST_SEQ = "1", PLAN_ROUTE = "A0B0C1D1E1F0G1", FACT_ROUTE = "A0B0C1D1E1F0G1" };
                live.Add(ref heat);
                // The route marks C, D, E and G with 1, matching the four steps added here; each
                // starts 40 minutes after the one before and lasts 35, so with 0 minutes they
                // start at T0, +40, +80 and +120.
                foreach (string s in new[] { step, "D0101" + no, "E0101" + no, "G0101" + no })
                {
                    var d = new PLAN_FORHEAT_DETAIL { DETAILPLANROWID = s, HEATNO = no, V_HEAT_ID = no, STATUS = status, PLANSTARTTIME = start, FACTSTARTTIME = start, PLANTIMEUSED = 35, FACTTIMEUSED = 35 };
                    start = start.AddMinutes(40);
                    live.Add(ref d);
                }
            }
            return frm;
        }

        // Runs the handler and answers each modal dialog it opens with answer(dialog); returns the dialogs' texts.
        private static List<string> Answering(Action handler, Func<Form, DialogResult> answer)
        {
            var seen = new List<string>();
            // The WinForms timer ticks on this thread, so it fires inside the modal loop a dialog
            // runs while the handler is blocked showing it.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The modal forms are copied to a list first because setting DialogResult closes
                // each one and changes OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Message boxes keep their text in a msgbox_text field; other dialogs are
                    // recorded by their title.
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    // If answer returns None the dialog stays open and is recorded again on every
                    // tick.
                    f.DialogResult = answer(f);
                }
            };
            timer.Start();
            handler();
            // Once the handler has returned, dialogs opened later are no longer answered.
            timer.Dispose();
            return seen;
        }

        private static object StepStart(string step)
        {
            return Scalar("select planstarttime from ppc_steel_program where detailplanrowid = @p0", step);
        }

        [Fact]
        public void ButtonStartsSchedulingAndTheReminderYesSavesTheDraft()
        {
            frmCoreGantt frm = Window("T61-00801A", "03", 0);
            // The button switches the window into scheduling mode, which the next assertion
            // checks.
            frm.DoButtonClick(null, EventArgs.Empty);
            Assert.True(Get<bool>(frm, "m_bScheduleState"));

            // The edit goes into the draft plan, PlanScheduleManager, not into the live plan.
            PLAN_FORHEAT_DETAIL step = Get<PlanOfManage>(frm, "PlanScheduleManager").StoveDetailList["C0101T61-00801A"].heatRecord;
            step.PLANSTARTTIME = T0.AddMinutes(30);
            var reminder = new frmMsg { Tag = frm };
            // The reminder reaches the window through Tag; its Yes handler ends scheduling, and
            // the save after it writes the draft's 30-minute start to ppc_steel_program.
            Call(reminder, "btnYes_Click", null, EventArgs.Empty);
            Call(frm, "SaveUpdateInfoToDB");

            Assert.False(Get<bool>(frm, "m_bScheduleState"));
            Assert.Equal(T0.AddMinutes(30), StepStart("C0101T61-00801A"));
        }

        [Fact]
        public void DeleteHeatAndLaterRemovesThemFromTheDraft()
        {
            // Two heats 45 minutes apart; only the first is selected, yet the later one must leave
            // the draft too while the live plan keeps it.
            frmCoreGantt frm = Window("T61-00801A", "03", 0, "T61-00802A", "03", 45);
            Call(frm, "changeProgrameStatus", null, EventArgs.Empty);
            frm.m_SelectStoveList.Add("C0101T61-00801A");
            Call(frm, "DeletePath", null, EventArgs.Empty);

            var draft = Get<PlanOfManage>(frm, "PlanScheduleManager");
            Assert.Null(draft.StoveDetailList["C0101T61-00801A"]);
            Assert.Null(draft.StoveDetailList["C0101T61-00802A"]);
            Assert.NotNull(Get<PlanOfManage>(frm, "PlanRealDataInfManager").StoveDetailList["C0101T61-00802A"]);
        }

        [Fact]
        public void DeleteRefusesAStartedHeat()
        {
            // A heat with status 09 counts as started, so DeletePath must refuse with exactly one
            // message box and leave the step in the draft.
            frmCoreGantt frm = Window("T62-00801A", "09", 0);
            Call(frm, "changeProgrameStatus", null, EventArgs.Empty);
            frm.m_SelectStoveList.Add("C0201T62-00801A");
            List<string> said = Answering(() => Call(frm, "DeletePath", null, EventArgs.Empty), f => DialogResult.OK);

            Assert.Equal(new[] { "该任务已经执行！不能删除" }, said);
            Assert.NotNull(Get<PlanOfManage>(frm, "PlanScheduleManager").StoveDetailList["C0201T62-00801A"]);
        }

        [Fact]
        public void RouteChangeOnTheSelectedHeatAddsRhToItsRoute()
        {
            frmCoreGantt frm = Window("T61-00801A", "03", 0);
            frm.m_SelectStoveList.Add("C0101T61-00801A");
            // The route dialog's RH box is ticked and its OK handler run, and the DialogResult
            // that handler set is handed back so the timer leaves it unchanged.
            Answering(() => Call(frm, "ChangePath", null, EventArgs.Empty), f =>
            {
                ((CheckBox)f.GetType().GetField("chkRH", Any).GetValue(f)).Checked = true;
                Call(f, "btn_ok_Click", null, EventArgs.Empty);
                return f.DialogResult;
            });
            Call(frm, "SaveUpdateInfoToDB");

            // The F flag in fact_route turns from 0 to 1, and the new F0101 step has a saved
            // start.
            Assert.Equal("A0B0C1D1E1F1G1", Scalar("select fact_route from ppc_steel_heat where heatno = 'T61-00801A'"));
            Assert.NotNull(StepStart("F0101T61-00801A"));
        }

        // The heat's route becomes `route`, and its LF step is replaced by an RH step F0101 with the given status.
        private static PlanOfManage WithRh(frmCoreGantt frm, string no, string route, string rhStatus)
        {
            var live = Get<PlanOfManage>(frm, "PlanRealDataInfManager");
            live.StoveVList[no].planSteelFurnace.PLAN_ROUTE = live.StoveVList[no].planSteelFurnace.FACT_ROUTE = route;
            PLAN_FORHEAT_DETAIL lf = live.StoveDetailList["E0101" + no].heatRecord;
            live.StoveDetailList.Remove("E0101" + no);
            var rh = new PLAN_FORHEAT_DETAIL { DETAILPLANROWID = "F0101" + no, HEATNO = no, V_HEAT_ID = no, STATUS = rhStatus, PLANSTARTTIME = lf.PLANSTARTTIME, FACTSTARTTIME = lf.FACTSTARTTIME, PLANTIMEUSED = 35, FACTTIMEUSED = 35 };
            live.Add(ref rh);
            return live;
        }

        private static void RouteChange(frmCoreGantt frm, string no, Action<Form> choose)
        {
            // The ID is built with C0101, so it matches only heat numbers whose third character is
            // 1.
            frm.m_SelectStoveList.Add("C0101" + no);
            Answering(() => Call(frm, "ChangePath", null, EventArgs.Empty), f =>
            {
                choose(f);
                Call(f, "btn_ok_Click", null, EventArgs.Empty);
                return f.DialogResult;
            });
        }

        [Fact]
        public void RouteChangeKeepsAStartedRhStep()
        {
            // Heat status 07 with an RH step at status 05: a route dialog closed with nothing
            // changed must keep both the route and the RH step.
            frmCoreGantt frm = Window("T61-00801A", "07", 0);
            PlanOfManage live = WithRh(frm, "T61-00801A", "A0B0C1D1E0F1G1", "05");
            RouteChange(frm, "T61-00801A", f => { });

            Assert.Equal("A0B0C1D1E0F1G1", live.StoveVList["T61-00801A"].planSteelFurnace.FACT_ROUTE);
            Assert.NotNull(live.StoveDetailList["F0101T61-00801A"]);
        }

        [Fact]
        public void LfAddedAfterRhGoesBeforeTheCaster()
        {
            frmCoreGantt frm = Window("T61-00801A", "03", 0);
            // Here F stands before E in the route; with 0 minutes the RH step keeps the old LF
            // slot at T0 + 80 and the caster step is at T0 + 120.
            PlanOfManage live = WithRh(frm, "T61-00801A", "A0B0C1D1F1E0G1", "03");
            DateTime rhStart = live.StoveDetailList["F0101T61-00801A"].heatRecord.PLANSTARTTIME;
            DateTime casterStart = live.StoveDetailList["G0101T61-00801A"].heatRecord.PLANSTARTTIME;
            RouteChange(frm, "T61-00801A", f =>
            {
                ((CheckBox)f.GetType().GetField("chkLFS", Any).GetValue(f)).Checked = true;
                ((ComboBox)f.GetType().GetField("CBOLFS", Any).GetValue(f)).SelectedIndex = 0;
            });

            Assert.Equal("A0B0C1D1F1E1G1", live.StoveVList["T61-00801A"].planSteelFurnace.FACT_ROUTE);
            Assert.Equal(rhStart, live.StoveDetailList["F0101T61-00801A"].heatRecord.PLANSTARTTIME);
            Assert.Equal(casterStart, live.StoveDetailList["E0101T61-00801A"].heatRecord.PLANSTARTTIME);
            // The added LF step takes the caster's old start, T0 + 120, and the caster moves to T0
            // + 161, while RH stays where it was.
            Assert.Equal(casterStart.AddMinutes(41), live.StoveDetailList["G0101T61-00801A"].heatRecord.PLANSTARTTIME);
        }

        [Fact]
        public void AnsweringNoToARepairStartLeavesHarmonizingAndSavingOn()
        {
            // No heats: only a repair record on 1#转炉 with state 03 is set up.
            frmCoreGantt frm = Window();
            var repair = new PLAN_DEVICE_CHECK { STOPPINGID = "T_NO", DEVICENAME = "1#转炉", STOPPSTATE = "03" };
            Get<PlanOfManage>(frm, "PlanRealDataInfManager").Add(ref repair);
            // The hit device, the selected node and the fix list all name the same repair, so
            // DeviceMaintBegin acts on it.
            typeof(frmCoreGantt).GetField("m_HitDeviceName", Any).SetValue(frm, "1#转炉");
            typeof(frmCoreGantt).GetField("SelectedNode", Any).SetValue(frm, new RectSelected(Rectangle.Empty) { strID = "T_NO" });
            Get<ArrayList>(frm, "m_SelectFixList").Add("T_NO");

            // The single dialog is answered No; the repair must keep state 03 and harmonizing must
            // stay enabled.
            List<string> said = Answering(() => Call(frm, "DeviceMaintBegin", null, EventArgs.Empty), f => DialogResult.No);

            Assert.Single(said);
            Assert.True(Get<bool>(frm, "m_bEnableHarmonize"));
            Assert.Equal("03", Get<PlanOfManage>(frm, "PlanRealDataInfManager").FixList["T_NO"].fixPlan.STOPPSTATE);
        }

        [Fact]
        public void DraggingABarInSchedulingSavesTheStepsNewTimes()
        {
            frmCoreGantt frm = Window("T61-00801A", "03", 0);
            frm.DoButtonClick(null, EventArgs.Empty);
            // Layout and bar rectangles must exist before the bar's centre can be found for the
            // mouse events.
            frm.ResizeFunc();
            frm.FreshPicutureRectInf();
            var eqts = Get<EquipmentsMgt>(frm, "_EqtsMgt");
            RectHeat bar = eqts.GetDevice(eqts.GetDeviceByName("1#转炉"))._ArrTask["C0101T61-00801A"];
            int x = bar.X + bar.Width / 2, y = bar.Y + bar.Height / 2;

            // Press at the bar's centre, drag 20 minutes' worth of pixels to the right and release
            // there.
            Call(frm, "OnLeftMouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Call(frm, "OnMouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, x + 20 * eqts.ScaleLength, y, 0));
            Call(frm, "OnLeftMouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, x + 20 * eqts.ScaleLength, y, 0));
            // Leaving scheduling with Yes and then saving must write the moved start.
            frm.setscheduleState(DialogResult.Yes);
            Call(frm, "SaveUpdateInfoToDB");

            // The bar moves by whole pixels from a window edge that is not on the minute.
            Assert.InRange((DateTime)StepStart("C0101T61-00801A"), T0.AddMinutes(19), T0.AddMinutes(21));
        }

        [Fact]
        public void RelineStartAndEndOnAConverterSaveItsRepair()
        {
            // Repairs left on 2#转炉 by earlier runs are cleared, so the query below can only find
            // this run's row.
            Db("delete from pln_repair where devicename = '2#转炉'");
            frmCoreGantt frm = Window();
            frm.ResizeFunc();
            var eqts = Get<EquipmentsMgt>(frm, "_EqtsMgt");
            Rectangle row = eqts.GetDevice(eqts.GetDeviceByName("2#转炉")).RectDraw;
            FieldInfo at = typeof(frmCoreGantt).GetField("ptRightMouseDown", Any);
            typeof(frmCoreGantt).GetField("m_HitDeviceName", Any).SetValue(frm, "2#转炉");
            // The start point lies halfway across the converter row and the end point three
            // quarters across, so the end is later than the start.
            at.SetValue(frm, new Point(row.X + row.Width / 2, row.Y + 5));
            Call(frm, "StartTempCheckBof", null, EventArgs.Empty);
            at.SetValue(frm, new Point(row.X + row.Width * 3 / 4, row.Y + 5));
            // Every dialog the end handler opens is answered Yes.
            Answering(() => Call(frm, "EndTempCheckBof", null, EventArgs.Empty), f => DialogResult.Yes);
            Call(frm, "SaveUpdateInfoToDB");

            // One saved repair is expected with stopping type 2, state 03 and this remark.
            Assert.Equal("临时补炉", Scalar("select remark from pln_repair where devicename = '2#转炉' and stoppingtype = '2' and stoppstate = '03'"));
        }
    }
}

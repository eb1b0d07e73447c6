/*
 * Runs the main window's startup and background threads against the database. Seed writes one
 * cast, one heat and its converter step; Wait keeps pumping this thread's messages while polling,
 * so work marshalled onto the UI thread and window timers can run during the wait. Each case stops
 * what it started: by closing the window, by setting _bStopThread, or by setting the clock's
 * m_bStopThread.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core.LgMes.Client.lgGlobalMap;
using Core.Mes.Client.Plan;
using Core.Mes.Client.PlanDraw;
using Core.Mes.Gantt.Common;
using Core.Mes.Gantt.DataProcess;
using Xunit;

using static PlanDraw.Tests.TestDb;

namespace PlanDraw.Tests
{
    // The main window's start and its threads (load, refresh, live status, harmonize, clock) against the database that stubs/db/start made.
    public class MainWindowThreadsTests
    {
        private static object Field(object o, string name)
        {
            // Non-public instance fields only.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Pumps this thread's window messages until done() holds or the seconds run out.
        private static bool Wait(Func<bool> done, int seconds)
        {
            // done() is checked after each DoEvents, every 100 ms; the result is true as soon as
            // it holds and false if the time runs out first.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        // A cast on caster 1 with one heat (yy, converter, "-", serial, "A") whose converter step starts at start.
        private static void Seed(string castNo, string heatNo, DateTime start, string status)
        {
            // Seeded heats and steps use the cast number as v_heat_id, so these deletes clear an
            // earlier run of the same cast.
            Db("delete from ppc_steel_program where v_heat_id = @p0", castNo);
            Db("delete from ppc_steel_heat where v_heat_id = @p0", castNo);
            Db("delete from ppc_steel_cast where cast_no = @p0", castNo);
            // The cast spans one hour from start, with status 02.
            Db("insert into ppc_steel_cast (cast_no, cast_id, heat_num, str_time, end_time, status, maketime) values (@p0, '1', 1, @p1, @p2, '02', sysdate)", castNo, start, start.AddHours(1));
            Db("insert into ppc_steel_heat (v_heat_id, cast_no, cast_id, cast_seq, heatno, plan_route, heat_state, plan_making_time) values (@p0, @p0, '1', '1', @p1, 'A0B0C1D0E0F0G1', '02', sysdate)", castNo, heatNo);
            // The step ID is built as in the window's plan: 261-90001A gives C0101261-90001A and
            // 262-90004A gives C0201262-90004A; each step lasts 38 minutes.
            Db("insert into ppc_steel_program (detailplanrowid, v_heat_id, heatno, status, planstarttime, plantimeused, factstarttime, facttimeused) values (@p0, @p1, @p2, @p3, @p4, 38, @p4, 38)",
                "C0" + heatNo.Substring(2, 1) + "01" + heatNo, castNo, heatNo, status, start);
        }

        [Fact]
        public void ProgramBuildsMainWindowThatLoadsTodaysBarsAndStopsOnClose()
        {
            // A heat that started ten minutes ago, with status 04.
            Seed("T_MW1", "261-90001A", DateTime.Now.AddMinutes(-10), "04");
            frmCoreGantt frm = Program.CreateMainWindow();
            frm.Show();
            EquipmentsMgt eqts = frm._EqtsMgt;
            EquipmentLine bof = eqts.GetDevice(eqts.GetDeviceByName("1#转炉"));
            EquipmentLine ccm = eqts.GetDevice(eqts.GetDeviceByName("1#铸机"));

            // The window is expected to build 11 device rows.
            Assert.Equal(11, eqts._arrDevice.Count);
            // The load must place the converter bar and the cast plan on the caster within 30
            // seconds.
            Assert.True(Wait(() => bof._ArrTask["C0101261-90001A"] != null && ccm._ArrPlan["T_MW1"] != null, 30));

            frm.Close();
            // The thread fields are read after Close; all three threads must end within 10
            // seconds.
            Thread[] threads = { (Thread)Field(frm, "m_CheckThread"), (Thread)Field(frm, "m_PicturerRefreshThread"), (Thread)Field(frm, "m_PrompSave") };
            Assert.True(Wait(() => Array.TrueForAll(threads, t => !t.IsAlive), 10));
        }

        [Fact]
        public void CastThatIsGoneIsDroppedOnTheNextRead()
        {
            Seed("T_MW2", "261-90002A", DateTime.Now.AddHours(1), "03");
            var plan = new PlanOfManage();
            // The reader is given its own empty buffer before the first read.
            var reader = new DataReadServer { DataBufferM = new PlanOfManage() };
            reader.ReadCastInfo(ref plan);
            Assert.NotNull(plan.CastList["T_MW2"]);

            // Status 10 is set on every cast row, not only T_MW2, so the next read must drop all
            // of them.
            Db("update ppc_steel_cast set status = '10'");
            reader.ReadCastInfo(ref plan);
            Assert.Equal(0, plan.CastList.Count);
        }

        [Fact]
        public void TrackedHeatShowsOnItsDeviceAndEmptyPositionStaysIdle()
        {
            // BOF01 holds a blowing heat and BOF02 is empty; after one read, each device's info is
            // pushed into the window's rows.
            Db("update tpm_trackobjectinfor set objectid = 'C0101261-90003A', devicestates = 'BLOWING' where objectpos = 'BOF01_DEVICE'");
            Db("update tpm_trackobjectinfor set objectid = null, devicestates = 'IDLE' where objectpos = 'BOF02_DEVICE'");
            var frm = new frmCoreGantt();
            var reader = new DataReadServer();
            var live = new RealTimeData(ref reader);
            live.CallFreshData();
            foreach (DictionaryEntry e in live.GetDeviceRealList())
            {
                var info = (DeviceRealInfo)e.Value;
                frm.UpdateDeviceRealInfo(ref info, ref frm._EqtsMgt._arrDevice);
            }
            // BOF01 is set back to idle so the tracking table does not carry this heat into other
            // cases.
            Db("update tpm_trackobjectinfor set objectid = null, devicestates = 'IDLE' where objectpos = 'BOF01_DEVICE'");

            EquipmentState.EQT_STS bof1 = frm._EqtsMgt.GetDevice(frm._EqtsMgt.GetDeviceByName("1#转炉"))._EqtState._eqtsts[0];
            EquipmentState.EQT_STS bof2 = frm._EqtsMgt.GetDevice(frm._EqtsMgt.GetDeviceByName("2#转炉"))._EqtState._eqtsts[0];
            Assert.Equal("C0101261-90003A", bof1._heatID);
            Assert.Equal("BLOWING", bof1._stsDesc);
            // An empty position gives an empty heat ID, not null.
            Assert.Equal("", bof2._heatID);
            Assert.Equal("IDLE", bof2._stsDesc);
            frm.Dispose();
        }

        [Fact]
        public void HarmonizeMovesLateStepToNowAndSavesItWithItsDuration()
        {
            // The moved start must be no earlier than this moment.
            DateTime before = DateTime.Now.AddSeconds(-1);
            // Thirty minutes late with status 03, on converter 2, so its step is C0201262-90004A.
            Seed("T_MW4", "262-90004A", DateTime.Now.AddMinutes(-30), "03");
            // A planner's window: DoDataFetchReady turns automatic harmonizing on and starts DBScan.
            frmCoreGantt frm = Program.CreateMainWindow();
            frm.m_bHarmonize = frm.m_bEnableHarmonize = true;
            // The scan thread is started directly so harmonizing runs now.
            frm.GetType().GetMethod("StartDBScanThread", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, null);
            Func<object> start = () => Scalar("select planstarttime from ppc_steel_program where detailplanrowid = 'C0201262-90004A'");
            bool moved = Wait(() => (DateTime)start() >= before, 30);
            // Ends the scan thread whether or not the step moved.
            frm.GetType().GetField("_bStopThread", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, true);

            Assert.True(moved);
            // Moving the start keeps the 38-minute duration; the column reads back as a decimal.
            Assert.Equal(38m, Scalar("select plantimeused from ppc_steel_program where detailplanrowid = 'C0201262-90004A'"));
        }

        [Fact]
        public void ClockSyncResetsTheTimeWindowAroundServerTime()
        {
            var frm = new frmCoreGantt();
            // Pushed a day back, so only a sync can bring the window near now.
            frm._timeRuleMgt.BeginTime = DateTime.Now.AddDays(-1);
            // The window's private refreshpic method becomes the sync callback.
            var sync = (DateSynchronization.TimeZoneSyn)Delegate.CreateDelegate(typeof(DateSynchronization.TimeZoneSyn), frm, "refreshpic");
            DateSynchronization.GetServerTime serverTime = new DataReadServer().GetServerTime;
            var clock = new DateSynchronization(ref sync, ref serverTime, frm);
            bool synced = Wait(() => clock.IsSynchronized, 10);
            clock.m_bStopThread = true;

            Assert.True(synced);
            // After the sync the window is expected to start about two hours before now.
            Assert.InRange(frm._timeRuleMgt.BeginTime, DateTime.Now.AddHours(-2.1), DateTime.Now.AddHours(-1.9));
        }

        [Fact]
        public void DoubleClickOnADeviceOpensThePlantMapWithItsCode()
        {
            frmCoreGantt frm = Program.CreateMainWindow();
            Rectangle row = frm._EqtsMgt.GetDevice(frm._EqtsMgt.GetDeviceByName("1#转炉")).RectDraw;
            // The focus lies five pixels inside the device area, halfway down the 1#转炉 row, where
            // the double-click lands.
            frm.GetType().GetField("ptFocus", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(frm, new Point(frm._RectCalcMgt.m_rectDevice.X + 5, row.Y + row.Height / 2));
            frm.GetType().GetMethod("OnLeftDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });

            // Exactly one plant map must be open, and its first control's text must begin with the
            // device code BOF01.
            Form map = Application.OpenForms.Cast<Form>().OfType<LgGlobalMapInterface>().Single();
            Assert.StartsWith("设备：BOF01", map.Controls[0].Text);
            map.Dispose();
            frm.Dispose();
        }
    }
}

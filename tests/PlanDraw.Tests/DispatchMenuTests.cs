/*
 * Exercises the device column's right-click menus of a form created fresh for each fact, as xUnit
 * builds a new class instance per fact. The constructor clears test heats and starts a background
 * thread that closes shown menus and answers modal prompts. A fact places heats with Place, which
 * pushes the database rows through RealTimeData into the form. RightClick then sends a right
 * mouse-down to a slot's centre, and Pick clicks one item and reads back the command row it wrote.
 * The test thread and the answering thread share the volatile fields open (the menu to close) and
 * done (the stop flag).
 */
using System;
using System.Drawing;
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
    // The device column's right-click menus: heats are placed in TPM_TRACKOBJECTINFOR and read
    // through the form's live-status path, a slot is right-clicked, an item clicked with every
    // prompt answered Yes, and the TPM_COMMAND row read back.
    public class DispatchMenuTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// m_bHaveProgramer is set before any click reaches the form.
        /// </summary>
        private readonly frmCoreGantt form = new frmCoreGantt { m_bHaveProgramer = true };
        /// <summary>
        /// Written by the test thread and read by the answering thread, hence volatile.
        /// </summary>
        private volatile MenuHelpGantt open;
        private volatile bool done;

        public DispatchMenuTests()
        {
            form.Bounds = new Rectangle(0, 0, 1280, 900);
            // Every test heat number contains 9912, so this clears positions and front links left
            // by earlier facts.
            Db("update tpm_trackobjectinfor set objectid = null, frontpos = null where objectid like '%9912%'");
            // A background thread does not keep the process alive if Dispose is never reached.
            new Thread(Answer) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // The answering loop sees the flag within about 100 ms and ends.
            done = true;
            form.Dispose();
        }

        // Mono runs a shown context menu and a message box in loops of their own: this closes the
        // menu as a click beside it would, and answers every prompt with Yes.
        private void Answer()
        {
            while (!done)
            {
                Thread.Sleep(100);
                try
                {
                    // Reads the private _menu of the menu last opened, then the platform menu's
                    // private Wnd control, which is the shown popup.
                    object menu = open == null ? null : typeof(MenuHelpGantt).GetField("_menu", Any).GetValue(open);
                    var wnd = menu == null ? null : typeof(Menu).GetField("Wnd", Any).GetValue(menu) as Control;
                    if (wnd != null && wnd.Visible)
                        wnd.BeginInvoke((Action)wnd.Hide);
                    // The list is snapshotted because closing forms changes OpenForms; setting
                    // DialogResult on a modal form closes it with Yes.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        f.BeginInvoke((Action)(() => f.DialogResult = DialogResult.Yes));
                }
                catch (Exception)
                {
                }
            }
        }

        // Puts heats on positions (position, heat, ...) and lets the form read them.
        private void Place(params string[] posHeat)
        {
            // Arguments come in position, heat pairs; a null heat empties the position, and an odd
            // count throws IndexOutOfRangeException.
            for (int i = 0; i < posHeat.Length; i += 2)
                Db("update tpm_trackobjectinfor set objectid = @p1 where objectpos = @p0", posHeat[i], posHeat[i + 1]);
            // A RealTimeData built on the form's own reader is refreshed and installed as
            // realHelp, then UpdateDeviceRealInfo(false) (the bool overload, picked by signature)
            // applies it to the devices.
            var dr = (DataReadServer)typeof(frmCoreGantt).GetField("dataRead", Any).GetValue(form);
            var rt = new RealTimeData(ref dr);
            rt.CallFreshData();
            typeof(frmCoreGantt).GetField("realHelp", Any).SetValue(form, rt);
            typeof(frmCoreGantt).GetMethod("UpdateDeviceRealInfo", Any, null, new[] { typeof(bool) }, null).Invoke(form, new object[] { false });
        }

        // Right-clicks a device's slot (0 = the idle circle, n = _eqtsts[n - 1]); returns the menu.
        private MenuHelpGantt RightClick(string menu, string device, int slot)
        {
            EquipmentState st = form._EqtsMgt.GetDevice(form._EqtsMgt.GetDeviceByName(device))._EqtState;
            // For slot 0 the idle circle's rectangle, else that state's image rectangle; e.g. slot
            // 2 uses _eqtsts[1].
            Rectangle rc = slot == 0 ? st._rcIdle : st._eqtsts[slot - 1]._rcImge;
            // Set before the click so the answering thread can close the menu the click shows.
            open = (MenuHelpGantt)typeof(frmCoreGantt).GetField(menu, Any).GetValue(form);
            // Clicks the rectangle's centre: a rectangle at (100, 40) sized 20 × 10 gives (110,
            // 45).
            typeof(frmCoreGantt).GetMethod("OnRightMouseDown", Any).Invoke(form, new object[] { form, new MouseEventArgs(MouseButtons.Right, 1, rc.X + rc.Width / 2, rc.Y + rc.Height / 2, 0) });
            return open;
        }

        // Clicks a shown item; returns the command it wrote ("" for none).
        private static string Pick(MenuHelpGantt menu, string caption)
        {
            // Deletes earlier test commands so the row read back comes from this click alone.
            Db("delete from tpm_command where objectid like '%9912%'");
            MenuItem item = menu.GetMenu(caption);
            Assert.True(item.Visible, caption);
            item.PerformClick();
            // concat_ws joins the four columns with spaces; when no command row was written, ??
            // turns the missing value into "".
            return (string)Scalar("select concat_ws(' ', commandtype, objectpos, objectid, str_value) from tpm_command where objectid like '%9912%'") ?? "";
        }

        /// <summary>
        /// Expects tapping to command BOF01_DEVICE → BOF01_BACK, and recovering to write no command
        /// but set the heat back to state 03 and empty the converter position.
        /// </summary>
        [Fact]
        public void ConverterTapsAndRecoversItsHeat()
        {
            Db("delete from ppc_steel_heat where heatno = '9912180001'");
            Db("insert into ppc_steel_heat (v_heat_id, heatno, heat_state) values ('V9912180001', '9912180001', '04')");
            Place("BOF01_DEVICE", "C01019912180001");
            MenuHelpGantt menu = RightClick("menuCVT", "1#转炉", 1);

            Assert.Equal("SCHEDULE_MOVE BOF01_DEVICE C01019912180001 BOF01_BACK", Pick(menu, "转炉出钢"));
            Assert.Equal("", Pick(menu, "恢复计划状态"));
            Assert.Equal("03", Scalar("select heat_state from ppc_steel_heat where heatno = '9912180001'"));
            Assert.Equal(DBNull.Value, Scalar("select objectid from tpm_trackobjectinfor where objectpos = 'BOF01_DEVICE'"));
        }

        [Fact]
        public void ArgonStationEntersItsHeatAndLeavesAnEmptySlotAlone()
        {
            // CAS02_FRONT is left empty, so its menu item must write nothing.
            Place("CAS01_FRONT", "D01019912180002", "CAS02_FRONT", null);

            Assert.Equal("SCHEDULE_MOVE CAS01_FRONT D01019912180002 CAS01_DEVICE", Pick(RightClick("menuCAS", "1#氩站", 1), "进站"));
            Assert.Equal("", Pick(RightClick("menuCAS", "2#氩站", 1), "去1#精炼炉"));
        }

        [Fact]
        public void RefiningHeatsOnTheTrolleyAndStopsOnTheDevice()
        {
            // Links the LF device to its front trolley so both slots are filled from the two
            // placed heats.
            Db("update tpm_trackobjectinfor set frontpos = 'LFS01_FRONT' where objectpos = 'LFS01_DEVICE'");
            Place("LFS01_FRONT", "E01019912180003", "LFS01_DEVICE", "E01019912180004");

            MenuHelpGantt menu = RightClick("menuLFS", "1#精炼", 1);
            // Slot 1 holds the trolley heat, so only heating is offered; slot 2 holds the device
            // heat, so only stopping is.
            Assert.False(menu.GetMenu("停止加热").Visible);
            Assert.Equal("SCHEDULE_MOVE LFS01_FRONT E01019912180003 LFS01_DEVICE", Pick(menu, "加热"));
            menu = RightClick("menuLFS", "1#精炼", 2);
            Assert.False(menu.GetMenu("加热").Visible);
            Assert.Equal("SCHEDULE_MOVE LFS01_DEVICE E01019912180004 LFS01_FRONT", Pick(menu, "停止加热"));
        }

        [Fact]
        public void RhSendsItsHeatToRefining()
        {
            Place("RHS01_DEVICE", "F01019912180005");

            Assert.Equal("SCHEDULE_MOVE RHS01_DEVICE F01019912180005 LFS01_FRONT", Pick(RightClick("menuRHS", "1#RH炉", 2), "去1#精炼炉"));
        }

        [Fact]
        public void VdEndsItsHeat()
        {
            Place("VDS01_FRONT", "I01019912180006");

            Assert.Equal("SCHEDULE_MOVE VDS01_FRONT I01019912180006 VDS01_OVER", Pick(RightClick("menuVDS", "1#VD炉", 1), "强制结束"));
        }

        [Fact]
        public void CasterTakesItsHeatToTheCastingPosition()
        {
            Place("CCM01_FRONT", "G01019912180007");

            Assert.Equal("SCHEDULE_MOVE CCM01_FRONT G01019912180007 CCM01_DEVICE", Pick(RightClick("menuCCM", "1#铸机", 1), "去浇注位"));
        }

        [Fact]
        public void IdleSlotOffersOnlyItsDevicesMoves()
        {
            Place("LFS01_IDLE", "E01019912180008");

            MenuHelpGantt menu = RightClick("menuIDLE", "1#精炼", 0);
            // Only the two trolley moves are visible for the idle slot, in this order.
            Assert.Equal(new[] { "去1#小车", "去2#小车" }, menu.ConvertToRowArray().Where(m => m.Visible).Select(m => m.Text));
            Assert.Equal("SCHEDULE_MOVE LFS01_IDLE E01019912180008 LFS01_BACK", Pick(menu, "去2#小车"));
        }

        /// <summary>
        /// Menus are reused between clicks; after Clear only the new item shows, and repeated
        /// AddSubMenu and ShowMenu calls leave one edit submenu whose first item is the latest
        /// added.
        /// </summary>
        [Fact]
        public void MenuFilledAgainAfterClearShowsOnlyItsNewItemsAndOneEditSubmenu()
        {
            var menu = new MenuHelpGantt();
            // Each ShowMenu waits in its own loop, so the answering thread must know this menu to
            // close it.
            open = menu;
            menu.AddMenu(0, "旧");
            menu.ShowMenu(form, Point.Empty);
            menu.Clear();
            menu.AddMenu(0, "新");
            menu.AddSubMenu(0, "改1");
            menu.ShowMenu(form, Point.Empty);
            menu.AddSubMenu(0, "改2");
            menu.ShowMenu(form, Point.Empty);

            var shown = (ContextMenu)typeof(MenuHelpGantt).GetField("_menu", Any).GetValue(menu);
            Assert.Equal(new[] { "新", "编辑菜单" }, shown.MenuItems.Cast<MenuItem>().Select(m => m.Text));
            Assert.Equal("改2", shown.MenuItems[1].MenuItems[0].Text);
        }
    }
}

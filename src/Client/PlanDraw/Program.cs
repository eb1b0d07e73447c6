/*
 * CreateMainWindow makes zh-CN the culture of the running thread and the default for new threads,
 * then builds the Gantt main window over the primary screen's working area, and Main runs that
 * window as the message loop.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Core.Mes.Client.Plan;

namespace Core.Mes.Client.PlanDraw
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。日期按 zh-CN 格式写入 SQL（to_date），所以每个线程都用 zh-CN。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(CreateMainWindow());
        }

        internal static frmCoreGantt CreateMainWindow()
        {
            CultureInfo zhCN = new CultureInfo("zh-CN");
            CultureInfo.DefaultThreadCurrentCulture = zhCN;
            CultureInfo.DefaultThreadCurrentUICulture = zhCN;
            // The running thread's culture is also set directly, so it uses zh-CN before the
            // window is built.
            Thread.CurrentThread.CurrentCulture = zhCN;
            Thread.CurrentThread.CurrentUICulture = zhCN;

            frmCoreGantt frm = new frmCoreGantt();
            // 行高由窗口尺寸而定：窗口占满屏幕工作区，与宿主框架中最大化显示一致。
            frm.Bounds = Screen.PrimaryScreen.WorkingArea;
            return frm;
        }
    }
}

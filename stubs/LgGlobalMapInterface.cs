// Stands in for the plant map module Core.LgMes.Client.lgGlobalMap.LgGlobalMapInterface (another
// program, opened by a double-click on a device): a plain form that shows the device code it was
// given.
using System.Drawing;
using System.Windows.Forms;

namespace Core.LgMes.Client.lgGlobalMap
{
    public class LgGlobalMapInterface : Form
    {
        /// <summary>The caller's object handed to the map (the map module reads its data through it).</summary>
        public object ob;

        private readonly Label lblDevice = new Label();

        public LgGlobalMapInterface()
        {
            Text = "全厂地图";
            Size = new Size(360, 160);
            lblDevice.Dock = DockStyle.Fill;
            lblDevice.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblDevice);
        }

        /// <summary>The map module starts reading its live data here; the stand-in has none to read.</summary>
        public void StartReadDataThread()
        {
        }

        public void ShowForm(string deviceCode)
        {
            lblDevice.Text = "设备：" + deviceCode;
            Show();
        }
    }
}

/*
 * The window shown over the main window while the first data is being loaded. It shows itself,
 * owned by and centred on the given form, when it is made; the form closes it once the data is in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 数据加载提示窗口
	/// </summary>
	public class FormSplash : Form
	{
		public FormSplash(Form owner)
		{
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Font = new Font("宋体", 12F, FontStyle.Bold);
			label.Text = "正在加载数据，请稍候……";
			Controls.Add(label);

			FormBorderStyle = FormBorderStyle.FixedSingle;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(300, 80);
			Location = new Point(
				owner.Left + (owner.Width - Width) / 2,
				owner.Top + (owner.Height - Height) / 2);
			Show(owner);
		}
	}
}

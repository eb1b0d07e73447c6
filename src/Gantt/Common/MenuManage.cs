/*
 * Brackets the showing of a MenuHelp or MenuHelpGantt context menu (Start before, End after).
 * The menus are drawn by Windows Forms, so there is nothing to keep between the two; Patter holds the font and colours for menu items that are drawn by the program
 * (MainMenuItemDrawing).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 菜单管理器
	/// </summary>
	public class MenuManage
	{
		/// <summary>
		/// 开始管理将要显示的菜单
		/// </summary>
		public void Start(ref ContextMenu menu)
		{
		}

		/// <summary>
		/// 结束对窗体上一次显示的菜单的管理
		/// </summary>
		public void End(Form frm)
		{
		}
	}

	/// <summary>
	/// 菜单绘制的字体和颜色
	/// </summary>
	public class Patter
	{
		public static Font menuFont = new Font("宋体", 9F);
		public static Color MainColor = SystemColors.Menu;
		public static Color TextColor = SystemColors.MenuText;
		public static Color CheckBoxColor = Color.LightSteelBlue;
		public static Color MenuBgColor = Color.White;
		public static Color MenuDarkColor2 = Color.SteelBlue;
	}
}

/*
 * Keeps the context menu that a MenuHelp or MenuHelpGantt is about to show. Start takes the new
 * menu and End lets go of the one shown before on that form. The menus are drawn by Windows
 * Forms; Patter holds the font and colours for menu items that are drawn by the program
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
		private ContextMenu _menu = null;

		public MenuManage()
		{
		}

		/// <summary>
		/// 开始管理将要显示的菜单
		/// </summary>
		public void Start(ref ContextMenu menu)
		{
			_menu = menu;
		}

		/// <summary>
		/// 结束对窗体上一次显示的菜单的管理
		/// </summary>
		public void End(Form frm)
		{
			_menu = null;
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

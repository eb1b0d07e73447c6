/*
 * Builds a Windows Forms context menu from captioned items and shows it at a point on a form.
 * AddMenu fills a top-level list keyed by caption. AddSubMenu fills a second list, which ShowMenu
 * wraps in one edit submenu. ShowMenu calls End on the MenuManage instance, builds the menu,
 * appends any pending sub-items, and then calls Start before showing it. STEventArgs carries the
 * string that EventCollection passes to handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	public class STEventArgs:EventArgs
	{
		public string param;
		public STEventArgs(string s)
		{
			param=s;
		}
	}

	/// <summary>
	/// MenuHelpGantt
	/// </summary>
	public class MenuHelpGantt : IDisposable
	{
		/// <summary>
		/// 右击位置
		/// </summary>
		private Point _ClickPoint;
		public Point ClickPoint
		{
			set{_ClickPoint = value;}
			get{return _ClickPoint;}
		}
		// 菜单项
		private ContextMenu _menu = null;
		/// <summary>
		/// 列菜单集合
		/// </summary>
		private MenuList _menuList = null;
		/// <summary>
		/// 子菜单集合
		/// </summary>
		private MenuList _SubMenuList = null;
		//菜单管理器
		private MenuManage _manage = null;
		//父窗口
		private Form _ParentFrom = null;

		#region 构造函数
		public MenuHelpGantt()
		{
			_ClickPoint = new Point( 0 , 0 );
			_menuList = new MenuList();
			_SubMenuList = new MenuList();
			_menu = new ContextMenu();
			_manage = new MenuManage();
			
		}

		public void Dispose()
		{
			Clear();
			_menu.Dispose();
		}
		#endregion

		#region 函数

		public void AddMenu(int nIndex, string strText, bool bEnable)
		{
			MenuItem menuItem = new MenuItem();
			menuItem.Index = nIndex;
			menuItem.Enabled = bEnable;
			menuItem.ShowShortcut = false;
			menuItem.Text = strText;			
			menuItem.Click +=new EventHandler(this.ClickMenuItem);
			// The caption is the key, so GetMenu and SetMenuVisible(string, bool) find this item
			// by its text.
			_menuList.Add(strText,menuItem);
		}

		public System.Windows.Forms.MenuItem GetMenu(string strCaption)
		{
			return _menuList[strCaption];
		}

		/// <summary>
		/// Works like the three-argument overload but attaches the given handler instead of
		/// ClickMenuItem, and returns the item so callers can change it further.
		/// </summary>
		public System.Windows.Forms.MenuItem AddMenu(int nIndex, string strText, bool bEnable,EventHandler eh)
		{
			MenuItem menuItem = new MenuItem();
			menuItem.Index = nIndex;
			menuItem.Enabled = bEnable;
			menuItem.ShowShortcut = false;
			menuItem.Text = strText;			
			menuItem.Click +=new EventHandler(eh);
			_menuList.Add(strText,menuItem);
			return menuItem;
		}

		public void SetMenuVisible(bool blVisible)
		{
			// Walks the list by position, so every top-level item gets the same visibility.
			for(int i=0;i<_menuList.Count;i++)
			{
				MenuItem currentMenu = _menuList[i];
				currentMenu.Visible = blVisible;
			}
		}

		public void SetMenuVisible(string strCaption,bool blVisible)
		{
			MenuItem currentMenu = _menuList[strCaption];
			if(currentMenu!=null)
				currentMenu.Visible = blVisible;
		}

	
	
		/// <summary>
		/// 增加项目
		/// </summary>
		/// <param name="nIndex"> 序号 </param>
		/// <param name="strText"> 项目内容 </param>
        public void AddMenu(int nIndex,string strText)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Index = nIndex;
            menuItem.Enabled = true;
            menuItem.ShowShortcut = false;
            menuItem.Text = strText;			
            menuItem.Click +=new EventHandler(this.ClickMenuItem);
            _menuList.Add(strText,menuItem);
        }

		public void AddSubMenu(int nIndex,string strText)
		{
			MenuItem subMenu = new MenuItem();
			subMenu.Index = nIndex;
			subMenu.ShowShortcut = false;
			subMenu.Text = strText;
			subMenu.Click +=new EventHandler(ClickMenuItem);
			_SubMenuList.Add(strText,subMenu);
		}

		public void AddSubMenu(int nIndex,string strText,EventHandler eh)
		{
			MenuItem subMenu = new MenuItem();
			subMenu.Index = nIndex;
			subMenu.ShowShortcut = false;
			subMenu.Text = strText;
			// The item calls the handler through its Invoke method, so it runs whatever eh held
			// when this line ran.
			subMenu.Click+=new EventHandler(eh.Invoke);
			_SubMenuList.Add(strText,subMenu);
		}
		/// <summary>
		/// 信息菜单点击触发事件
		/// </summary>
		public void ClickMenuItem(object sender, System.EventArgs e)
		{
			string strMenuItemText = ((MenuItem)sender).Text;
			
		}

		/// <summary>
		/// 清除数据
		/// </summary>
		public void Clear()
		{
			// The top-level list and the built ContextMenu are emptied, so the next ShowMenu builds
			// the menu from the items added after this call; pending sub-items are left as they are.
			_menuList.Clear();
			_menu.MenuItems.Clear();
		}

		/// <summary>
		/// 转化为数组
		/// </summary>
		public MenuItem[] ConvertToRowArray()
		{
			// The array keeps the list's order, and that order becomes the order of the items in
			// the menu.
			MenuItem[] items = new MenuItem[_menuList.Count];
			int cnt = _menuList.Count;
			for(int i=0;i<cnt;i++)
			{
				items[i] = _menuList[i];
			}
			return items;
		}

		public MenuItem[] ConvertToSubRowArray()
		{
			if (_SubMenuList == null) return null;
			MenuItem[] items = new MenuItem[_SubMenuList.Count];
			int cnt = _SubMenuList.Count;
			for(int i=0;i<cnt;i++)
			{
				items[i] = _SubMenuList[i];
			}
			return items;
		}

		/// <summary>
		/// 显示菜单
		/// </summary>
		public void ShowMenu(Form frm, Point pt)
		{
			_manage.End(frm);

			// The menu is built from the top-level list only while it has no items; Clear empties
			// it, so items added after a Clear reach the next show.
			if (_menu.MenuItems.Count == 0 )
			{
				_menu = new ContextMenu(ConvertToRowArray());
			}

			if (_SubMenuList != null)
			{
				if (_SubMenuList.Count > 0)
				{
					// The menu is refilled from the top-level list first, so an edit submenu of an
					// earlier show is not kept beside the new one.
					_menu.MenuItems.Clear();
					_menu.MenuItems.AddRange(ConvertToRowArray());
					MenuItem editMenu = new MenuItem("编辑菜单", ConvertToSubRowArray());
					_menu.MenuItems.Add(editMenu);
					// Emptying the pending list means each batch is appended once; a later show
					// adds another submenu only if new sub-items were added.
					_SubMenuList.Clear();
				}
			}			
			_manage.Start(ref _menu);
			_menu.Show(frm, pt );
		}
		#endregion

	}	
}

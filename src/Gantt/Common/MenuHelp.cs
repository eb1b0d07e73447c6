using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// MenuHelp 的摘要说明。
	/// </summary>
	public class MenuHelp:IDisposable
	{
        private Point _ClickPoint = new Point(0, 0);

		public Point ClickPoint 
		{
			get
			{
				return _ClickPoint;
			}
			set
			{
				_ClickPoint = value ; 
			}
		}

		private ContextMenu		_menu = null;
		private MenuList		_menuList = null;
        private MenuList _SubMenuList = null;
        

		private MenuManage		_manage = null;
		private Form			_ParentFrom = null;


		/// <summary>
		/// InitMenuEvent is virtual and is called from the constructor, so an override runs before
		/// the derived constructor body.
		/// </summary>
		public MenuHelp()
		{
			_ClickPoint = new Point(0,0);
			_menuList = new MenuList();
            _SubMenuList = new MenuList();
			_menu = new ContextMenu();
			_manage = new MenuManage() ;

			InitMenuEvent();
		}

		#region IDisposable 成员

		/// <summary>
		/// Disposing only empties the main item list; the sub-menu list and the ContextMenu are not
		/// released here.
		/// </summary>
		public  void Dispose()
		{
			Clear();
		}

		#endregion
		

		/// <summary>
		/// 添加一个菜单项
		/// </summary>
		/// <param name="strText">菜单文本</param>
		/// <param name="bEnable">菜单是否可用</param>
		public void AddMenu( int nIndex, string strText, bool bEnable)
		{
			// Items are stored by their text, and the text is also the event name used in
			// ClickMenuItem. Items with the same text therefore route to the same handler.
			MenuItem mi = new MenuItem()	;
			mi.Index = nIndex;
			mi.Enabled = bEnable;
			mi.ShowShortcut = false;
			mi.Text = strText ;
			mi.Click += new EventHandler(ClickMenuItem) ;

			_menuList.Add(strText, mi) ;

		}
		public void AddMenu( int nIndex, string strText)
		{
			MenuItem mi = new MenuItem()	;
			mi.Index = nIndex;
			mi.Enabled = true;
			mi.ShowShortcut = false;
			mi.Text = strText ;
			mi.Click += new EventHandler(ClickMenuItem) ;

			_menuList.Add(strText, mi) ;

		}
        public void AddSubMenu(int nIndex, string strText) {

            // Unlike AddMenu, no Enabled value is set, so sub items keep the MenuItem default.
            MenuItem mi = new MenuItem();
            mi.Index = nIndex;
            mi.ShowShortcut = false;
            mi.Text = strText;
            mi.Click += new EventHandler(ClickMenuItem);

            _SubMenuList.Add(strText, mi);

        }
		/// <summary>
		/// 菜单的点击事件
		/// </summary>
		/// <param name="sender">事件发出者</param>
		/// <param name="e">事件参数</param>
		public void ClickMenuItem(object sender, System.EventArgs e)
		{
			// The item text is the routing key. Renaming an item changes which handler runs.
			string strName = ((MenuItem)sender).Text ;
			EventCollection.Invoke(sender, strName, "") ;//转发到控件的事件处理
		}

		public void Clear()
		{
			_menuList.Clear();
		}
		
		/// <summary>
		/// 转换List对象到MenuItem数组
		/// </summary>
		public MenuItem[] ConvertToRowArray() 
		{
			// The array keeps the list order, not the nIndex values.
			MenuItem[] menu = new MenuItem[_menuList.Count];
			for(int i=0, j=_menuList.Count; i<j; i++) 
			{
				menu[i] = _menuList[i];
			}
			return menu;
		}
        /// <summary>
        /// 转换List对象到MenuItem数组
        /// </summary>
        public MenuItem[] ConvertToSubRowArray() {
            if (_SubMenuList == null) return null;
            MenuItem[] menu = new MenuItem[_SubMenuList.Count];
            for (int i = 0, j = _SubMenuList.Count; i < j; i++) {
                menu[i] = _SubMenuList[i];
            }
            return menu;
        }
		
		/// <summary>
		/// Builds a new ContextMenu from the main list on every call. The sub-menu list is cleared
		/// after it is attached, so sub items must be added again before each show. Main items
		/// persist until Clear. The previous menu is emptied and released first, so the stored
		/// items live on in the new one.
		/// </summary>
		public void ShowMenu(Form frm, Point pt)
		{
			_menu.MenuItems.Clear();
			_menu.Dispose();
			_menu = new ContextMenu(ConvertToRowArray());
			_ParentFrom=frm;//设置父控件

			// The previous menu's management is ended before the new menu is registered with
			// Start.
			_manage.End(frm);
			//
            if (_SubMenuList != null && _SubMenuList.Count > 0) {
                MenuItem mi = new MenuItem("编辑菜单", ConvertToSubRowArray());
                _menu.MenuItems.Add(mi);
                _SubMenuList.Clear();
            }
			_manage.Start(ref _menu);

			//在窗体上显示上下文菜单
			_menu.Show(frm, pt);
		}

		//事件的处理方法
		public virtual void InitMenuEvent()
		{
		}
	}
}

/*
 * Event data naming a ListView item and the index of one of its subitems; both are fixed when the
 * object is built.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 列表子项事件参数
	/// </summary>
	public class SubItemEventArgs : EventArgs
	{
		private int _subItemIndex = -1;
		private ListViewItem _item = null;

		public SubItemEventArgs(ListViewItem item, int subItem)
		{
			_subItemIndex = subItem;
			_item = item;
		}

		public int SubItem
		{
			get{return _subItemIndex;}
		}

		public ListViewItem Item
		{
			get{return _item;}
		}
	}
}

/*
 * Adds to subitem event data the text to show once editing ends and a cancel flag; the constructor
 * sets both, and handlers may change them.
 */
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 结束编辑
	/// </summary>
	public class SubItemEndEditingEventArgs : SubItemEventArgs
	{
		private string _text = string.Empty;
		private bool _cancel = true;

		public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string display, bool cancel) : base(item, subItem)
		{
			_text = display;
			_cancel = cancel;
		}

		public string DisplayText
		{
			get{return _text;}
			set{_text = value;}
		}

		public bool Cancel
		{
			get{return _cancel;}
			set{_cancel = value;}
		}
	}
}

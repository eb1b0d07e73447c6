/*
 * The message list at the foot of the main window. The constructor makes the list box when the
 * caller passes none, places it at the given rectangle and puts it on the form. Messages are kept
 * by key in a MsgCollection: adding a key that is already shown updates that message in place,
 * a new key is appended at the end. The list box draws each message itself, the newest one in
 * blue. Calls from other threads are passed to the list box's thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 消息列表
	/// </summary>
	public class MsgListHelp : IDisposable
	{
		private Form _parentForm;
		private ListBox _listBox;
		private MsgCollection _msgList = new MsgCollection();

		public MsgListHelp(Form frm, ref ListBox lstBox, Rectangle rect)
		{
			_parentForm = frm;
			if (lstBox == null)
			{
				lstBox = new ListBox();
			}
			_listBox = lstBox;
			_listBox.Location = rect.Location;
			_listBox.Size = rect.Size;
			_listBox.IntegralHeight = false;
			_listBox.DrawMode = DrawMode.OwnerDrawVariable;
			_listBox.MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
			_listBox.DrawItem += new DrawItemEventHandler(OnDrawItem);
			_parentForm.Controls.Add(_listBox);
		}

		/// <summary>
		/// 添加或更新一条消息
		/// </summary>
		public void AddMessage(string strKey, string strMessage)
		{
			Run(delegate { Show(_msgList.Add(strKey, strMessage)); });
		}

		/// <summary>
		/// 添加或更新一条带标题和类型的消息
		/// </summary>
		public void AddMessage(string strKey, string strCaption, string strMessage, string strType)
		{
			Run(delegate { Show(_msgList.Add(strKey, strCaption, strMessage, strType)); });
		}

		/// <summary>
		/// 移除指定键的消息
		/// </summary>
		public void RemoveMessage(string strKey)
		{
			Run(delegate
			{
				MessageNode node = _msgList[strKey];
				if (node == null)
					return;
				_msgList.Remove(strKey);
				_listBox.Items.Remove(node);
			});
		}

		/// <summary>
		/// 移除所有消息
		/// </summary>
		public void RemoveMessage()
		{
			Run(delegate
			{
				_msgList.Clear();
				_listBox.Items.Clear();
			});
		}

		public void Dispose()
		{
			_listBox.MeasureItem -= new MeasureItemEventHandler(OnMeasureItem);
			_listBox.DrawItem -= new DrawItemEventHandler(OnDrawItem);
			_msgList.Clear();
		}

		private void Run(MethodInvoker work)
		{
			if (_listBox.InvokeRequired)
				_listBox.BeginInvoke(work);
			else
				work();
		}

		// 新消息加到末尾;已显示的消息原地更新,只需重绘
		private void Show(MessageNode node)
		{
			if (!_listBox.Items.Contains(node))
				_listBox.Items.Add(node);
			// 其它消息的最新标记已被清除,全部重绘
			_listBox.Invalidate();
		}

		private static string GetText(MessageNode node)
		{
			string strText = node.Message;
			if (node.Caption != "")
				strText = node.Caption + "：" + strText;
			if (node.Type != "")
				strText = "[" + node.Type + "] " + strText;
			return strText;
		}

		private void OnMeasureItem(object sender, MeasureItemEventArgs e)
		{
			MessageNode node = (MessageNode)_listBox.Items[e.Index];
			SizeF size = e.Graphics.MeasureString(GetText(node), _listBox.Font, Math.Max(_listBox.ClientSize.Width, 1));
			e.ItemHeight = (int)Math.Ceiling(size.Height) + 2;
		}

		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index >= _listBox.Items.Count)
				return;
			MessageNode node = (MessageNode)_listBox.Items[e.Index];
			e.DrawBackground();
			Color color = node.bUpdate ? Color.Blue : Color.Black;
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				color = SystemColors.HighlightText;
			SolidBrush brush = new SolidBrush(color);
			e.Graphics.DrawString(GetText(node), _listBox.Font, brush, e.Bounds);
			brush.Dispose();
		}
	}
}

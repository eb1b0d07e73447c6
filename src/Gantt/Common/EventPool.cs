/*
 * The event pool of a form: the hooks report to it through the On...Hook methods, and it raises
 * the matching event to whoever subscribed.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 事件池
	/// </summary>
	public class EventPool
	{
		private Form _form;

		public event KeyBoardHookEventHandler KeyBoardHook;
		public event MouseHookEventHandler MouseHook;
		public event CallWndProcHookEventHandler CallWndProcHook;
		public event CallWndProcRetHookEventHandler CallWndProcRetHook;

		public EventPool(Form frm)
		{
			_form = frm;
		}

		internal void OnKeyBoardHook(object sender, KeyBoardHookEventArgs e)
		{
			if (KeyBoardHook != null)
				KeyBoardHook(sender, e);
		}

		internal void OnMouseHook(object sender, MouseHookEventArgs e)
		{
			if (MouseHook != null)
				MouseHook(sender, e);
		}

		internal void OnCallWndProcHook(object sender, CallWndProcHookEventArgs e)
		{
			if (CallWndProcHook != null)
				CallWndProcHook(sender, e);
		}

		internal void OnCallWndRetProcHook(object sender, CallWndProcRetHookEventArgs e)
		{
			if (CallWndProcRetHook != null)
				CallWndProcRetHook(sender, e);
		}
	}
}

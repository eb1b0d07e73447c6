/*
 * Base of the Windows hook classes (keyboard, mouse, window procedure). A hook hands each callback
 * to InvokeHookEvent, which wraps it in its event data and passes it to the EventPool that owns the
 * hook (Parent). Type names the Win32 hook kind. No code installs a hook.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	internal abstract class BaseHook
	{
		private EventPool _parent;

		/// <summary>
		/// 接收钩子事件的事件池
		/// </summary>
		internal EventPool Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		internal abstract HookType Type
		{
			get;
		}

		protected abstract void InvokeHookEvent(int code, IntPtr wparam, IntPtr lparam);
	}

	/// <summary>
	/// 键盘钩子事件参数:wparam是虚拟键码,lparam的最高位表示按键抬起
	/// </summary>
	public class KeyBoardHookEventArgs : EventArgs
	{
		private Keys _key;
		private bool _bKeyUp;

		internal KeyBoardHookEventArgs(IntPtr wparam, IntPtr lparam)
		{
			_key = (Keys)wparam.ToInt32();
			_bKeyUp = (lparam.ToInt64() & 0x80000000) != 0;
		}

		public Keys Key
		{
			get { return _key; }
		}

		public bool KeyUp
		{
			get { return _bKeyUp; }
		}
	}

	/// <summary>
	/// 鼠标命中测试码(WM_NCHITTEST的返回值)
	/// </summary>
	public enum HitTestCodes
	{
		Error = -2,
		Transparent = -1,
		Nowhere = 0,
		Client = 1,
		Caption = 2,
		SysMenu = 3,
		GrowBox = 4,
		Menu = 5,
		HScroll = 6,
		VScroll = 7,
		MinButton = 8,
		MaxButton = 9,
		Left = 10,
		Right = 11,
		Top = 12,
		TopLeft = 13,
		TopRight = 14,
		Bottom = 15,
		BottomLeft = 16,
		BottomRight = 17,
		Border = 18,
		Object = 19,
		Close = 20,
		Help = 21
	}
}

/*
 * Declares the hook kinds and the delegates for keyboard, mouse and window-procedure hook events.
 * HookType values are the Win32 hook identifiers passed to SetWindowsHookEx, and HookProc matches
 * the native hook callback signature.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	internal enum HookType : int 
	{
		Keyboard=2,
		CallWndProc=4,
		Mouse=7,
		CallWndProcRet=12
	}

	#region 委托申明
	public delegate void KeyBoardHookEventHandler(object sender, KeyBoardHookEventArgs e);
	public delegate void MouseHookEventHandler(object sender, MouseHookEventArgs e);

	public delegate void CallWndProcHookEventHandler(object sender, CallWndProcHookEventArgs e);
	public delegate void CallWndProcRetHookEventHandler(object sender, CallWndProcRetHookEventArgs e);
	#endregion

	internal delegate IntPtr HookProc(int code, IntPtr wparam, IntPtr lparam);
}

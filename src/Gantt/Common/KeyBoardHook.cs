/*
 * Keyboard hook that wraps each callback's wparam and lparam in KeyBoardHookEventArgs, passes them
 * to its Parent's OnKeyBoardHook and reports HookType.Keyboard as its kind.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	
	internal class KeyBoardHook:BaseHook
	{
		public KeyBoardHook()
		{
		}

		protected override void InvokeHookEvent(int code, IntPtr wparam, IntPtr lparam)
		{
			Parent.OnKeyBoardHook(this,new KeyBoardHookEventArgs(wparam,lparam));
		}

		internal override HookType Type
		{
			get
			{
				return HookType.Keyboard;
			}
		}
	}

}

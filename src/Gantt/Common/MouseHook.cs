/*
 * Mouse hook that wraps each callback's wparam and lparam in MouseHookEventArgs, passes them to
 * its Parent's OnMouseHook and reports HookType.Mouse as its kind.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	
	internal class MouseHook:BaseHook
	{
		public MouseHook()
		{
		}
		
		protected override void InvokeHookEvent(int code, IntPtr wparam, IntPtr lparam)
		{
			Parent.OnMouseHook( this , new MouseHookEventArgs(wparam,lparam));
		}

		internal override HookType Type
		{
			get
			{
				return HookType.Mouse;
			}
		}
	}

}

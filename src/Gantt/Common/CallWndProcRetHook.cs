/*
 * Does the same for the hook that fires after a window procedure returns. CallWndProcRetHook turns
 * each callback into CallWndProcRetHookEventArgs and passes it to Parent.OnCallWndRetProcHook, and
 * the message it carries includes the procedure's return value.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	public class CallWndProcRetHookEventArgs : EventArgs
	{
		/// <summary>
		/// The result comes first because the native record places the return value before lParam;
		/// reordering the fields would misread every value.
		/// </summary>
		[ StructLayout( LayoutKind.Sequential )]
			internal class CWPRETSTRUCT
		{
			public IntPtr result; 
			public IntPtr lparam;
			public IntPtr wparam;    
			public int message;      
			public IntPtr hwnd;
		}

		private Message message;
		private bool sentFromCurrentProcess;

		internal CallWndProcRetHookEventArgs(IntPtr wparam , IntPtr lparam)
		{
			sentFromCurrentProcess  = (wparam!=IntPtr.Zero);
			CWPRETSTRUCT recivedMessage  = ( CWPRETSTRUCT) Marshal.PtrToStructure(lparam,typeof(CWPRETSTRUCT));
			message = Message.Create( recivedMessage.hwnd, 
									recivedMessage.message,
									recivedMessage.wparam,
									recivedMessage.lparam);
			// Message.Create takes no result argument, so the return value is set afterwards.
			message.Result = recivedMessage.result;
		}

		public Message Message
		{
			get {return message;}
		}

		public bool SentFromCurrentProcess
		{
			get {return sentFromCurrentProcess;}
		}
	}

	internal class CallWndProcRetHook : BaseHook
	{
		internal CallWndProcRetHook(){}

		internal override HookType Type
		{
			get{return HookType.CallWndProcRet;}
		}

		protected override void InvokeHookEvent(int code , IntPtr wparam , IntPtr lparam)
		{
			CallWndProcRetHookEventArgs eventArgs  = new CallWndProcRetHookEventArgs(wparam,lparam);
			Parent.OnCallWndRetProcHook(this,eventArgs);	
		}	
	}
}

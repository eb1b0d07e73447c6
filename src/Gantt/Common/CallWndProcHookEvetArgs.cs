/*
 * Handles the hook that sees messages on their way to a window procedure. CallWndProcHook turns
 * each callback into CallWndProcHookEventArgs and hands it to its Parent's OnCallWndProcHook. The
 * event data reads the native message record that lparam points to and rebuilds it as a Windows
 * Forms Message.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	
	public class CallWndProcHookEventArgs : EventArgs
	{
		/// <summary>
		/// The field order must match the native record, which lists lParam first, then wParam,
		/// message and hwnd; sequential layout keeps that order during marshaling.
		/// </summary>
		[ StructLayout( LayoutKind.Sequential )]
			internal class CWPSTRUCT
		{
			public IntPtr lparam;
			public IntPtr wparam;    
			public int message;      
			public IntPtr hwnd;
		}
		private Message message;
		private bool sentFromCurrentProcess;

		internal CallWndProcHookEventArgs(IntPtr wparam , IntPtr lparam)
		{
			// Any nonzero wparam counts as true.
			sentFromCurrentProcess  = (wparam!=IntPtr.Zero);
			CWPSTRUCT recivedMessage  = ( CWPSTRUCT) Marshal.PtrToStructure(lparam,typeof(CWPSTRUCT));
			message = Message.Create( recivedMessage.hwnd, 
									  recivedMessage.message,
									  recivedMessage.wparam,
									  recivedMessage.lparam);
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

	internal class CallWndProcHook : BaseHook
	{
		internal CallWndProcHook(){}

		internal override HookType Type
		{
			get{return HookType.CallWndProc;}
		}

		protected override void InvokeHookEvent(int code , IntPtr wparam , IntPtr lparam)
		{
			CallWndProcHookEventArgs eventArgs  = new CallWndProcHookEventArgs(wparam,lparam);
			Parent.OnCallWndProcHook(this,eventArgs);	
		}	
	}
}

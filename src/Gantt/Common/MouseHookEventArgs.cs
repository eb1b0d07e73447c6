/*
 * Turns a mouse hook callback into event data. The wparam carries the mouse message identifier,
 * and lparam points to a native record holding the cursor position, target window, hit-test code
 * and extra information. The constructor copies all of these into read-only properties.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Core.Mes.Gantt.Common
{
	public class MouseHookEventArgs
	{
		[StructLayout( LayoutKind.Sequential )]
			private struct POINT
		{
			public Int32 x;
			public Int32 y;
		}

		[StructLayout( LayoutKind.Sequential )]
			private class MOUSEHOOKSTRUCT
		{
			public  POINT pt;
			public IntPtr hwnd;
			public Int32 hitTestCode;
			public IntPtr extraInfo;
		}

		MouseMessages message;
		Point point;
		IntPtr hwnd;
		HitTestCodes hitTestCode;
		IntPtr extraInfo;

		internal MouseHookEventArgs( IntPtr wparam , IntPtr lparam )
		{
			// Identifiers not defined in MouseMessages become Unknown rather than an undeclared
			// enum value.
			if (!Enum.IsDefined(typeof(MouseMessages),wparam.ToInt32()))
				message=MouseMessages.Unknown;
				else
				message=(MouseMessages)wparam.ToInt32();	

			MOUSEHOOKSTRUCT mouseHookStruct = (MOUSEHOOKSTRUCT)Marshal.PtrToStructure(lparam, typeof(MOUSEHOOKSTRUCT) );
			point		= new Point(mouseHookStruct.pt.x , mouseHookStruct.pt.y );
			hwnd		= mouseHookStruct.hwnd;
			// The hit-test code is cast without a check, so values not defined in HitTestCodes
			// pass through as raw numbers.
			hitTestCode	= (HitTestCodes)mouseHookStruct.hitTestCode;
			extraInfo	= mouseHookStruct.extraInfo;
		}
		
		public MouseMessages Message
		{
			get{ return message;   }
		}

		public Point Point
		{
			get{ return point;     }
		}

		public IntPtr Hwnd
		{
			get{return hwnd;       }
		}

		public HitTestCodes HitTestCode
		{
			get{return hitTestCode;}
		}

		public IntPtr ExtraInfo
		{
			get{return extraInfo;  }
		}
	}
}

/*
 * Splits the mouse events of a control by button: presses, releases, clicks and double clicks of
 * the left, middle and right buttons, the wheel turned forward (away from the user) or backward,
 * and mouse moves.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 鼠标事件分发
	/// </summary>
	public class MouseHelper
	{
		/// <summary>
		/// Left-button events; the middle and right groups below work the same way, and each is
		/// raised with the control's own sender and arguments.
		/// </summary>
		public event MouseEventHandler LeftMouseDown;
		public event MouseEventHandler LeftMouseUp;
		public event EventHandler LeftClick;
		public event EventHandler LeftDoubleClick;
		public event MouseEventHandler MiddleMouseDown;
		public event MouseEventHandler MiddleMouseUp;
		public event EventHandler MiddleClick;
		public event EventHandler MiddleDoubleClick;
		public event MouseEventHandler RightMouseDown;
		public event MouseEventHandler RightMouseUp;
		public event EventHandler RightClick;
		public event EventHandler RightDoubleClick;
		public event MouseEventHandler WheelForward;
		public event MouseEventHandler WheelBackward;
		public event MouseEventHandler MouseMove;

		/// <summary>
		/// Routes six events of ctrl through the handlers below, so one helper serves one control.
		/// </summary>
		public MouseHelper(Control ctrl)
		{
			ctrl.MouseDown += new MouseEventHandler(OnMouseDown);
			ctrl.MouseUp += new MouseEventHandler(OnMouseUp);
			ctrl.MouseClick += new MouseEventHandler(OnMouseClick);
			ctrl.MouseDoubleClick += new MouseEventHandler(OnMouseDoubleClick);
			ctrl.MouseWheel += new MouseEventHandler(OnMouseWheel);
			ctrl.MouseMove += new MouseEventHandler(OnMouseMove);
		}

		/// <summary>
		/// Raises only when someone has subscribed, because an event with no handlers is null and
		/// invoking it would throw NullReferenceException.
		/// </summary>
		private void Raise(MouseEventHandler handler, object sender, MouseEventArgs e)
		{
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// Overload for the click events, which are declared as EventHandler: the MouseEventArgs
		/// goes out typed as EventArgs, so a handler casts it back to read the position or button.
		/// </summary>
		private void Raise(EventHandler handler, object sender, MouseEventArgs e)
		{
			if (handler != null)
				handler(sender, e);
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// Only Left, Middle and Right are routed; XButton1, XButton2 or None match no case and
			// raise nothing.
			switch (e.Button)
			{
				case MouseButtons.Left: Raise(LeftMouseDown, sender, e); break;
				case MouseButtons.Middle: Raise(MiddleMouseDown, sender, e); break;
				case MouseButtons.Right: Raise(RightMouseDown, sender, e); break;
			}
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left: Raise(LeftMouseUp, sender, e); break;
				case MouseButtons.Middle: Raise(MiddleMouseUp, sender, e); break;
				case MouseButtons.Right: Raise(RightMouseUp, sender, e); break;
			}
		}

		private void OnMouseClick(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left: Raise(LeftClick, sender, e); break;
				case MouseButtons.Middle: Raise(MiddleClick, sender, e); break;
				case MouseButtons.Right: Raise(RightClick, sender, e); break;
			}
		}

		/// <summary>
		/// Double clicks are split by button in the same way as single clicks.
		/// </summary>
		private void OnMouseDoubleClick(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left: Raise(LeftDoubleClick, sender, e); break;
				case MouseButtons.Middle: Raise(MiddleDoubleClick, sender, e); break;
				case MouseButtons.Right: Raise(RightDoubleClick, sender, e); break;
			}
		}

		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			// Delta is positive when the wheel turns forward and one notch is 120, so Delta 240
			// (two notches) still raises WheelForward only once, and Delta 0 raises neither event.
			if (e.Delta > 0)
				Raise(WheelForward, sender, e);
			else if (e.Delta < 0)
				Raise(WheelBackward, sender, e);
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Moves are passed on without a split by button, whatever buttons are held.
			Raise(MouseMove, sender, e);
		}
	}
}

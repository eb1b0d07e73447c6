/*
 * Marks the selected bar while it is dragged or resized: a dashed ghost rectangle, a small handle
 * in the middle of each side, and the resize cursor when the mouse is over a side. CursorCheck
 * gives the side under the point as a RESIZE_BORDER value; the left and right sides come before
 * the top and bottom ones.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 选择框跟踪器
	/// </summary>
	public class RectTracker
	{
		//边界感应宽度
		private const int nBorderWidth = 3;
		//控制点大小
		private const int nTrackerSize = 6;

		public RectTracker()
		{
		}

		/// <summary>
		/// 按鼠标位置返回光标,nStatus返回RESIZE_BORDER的值
		/// </summary>
		public Cursor CursorCheck(Rectangle rect, Point pt, ref int nStatus)
		{
			bool bInY = pt.Y >= rect.Top - nBorderWidth && pt.Y <= rect.Bottom + nBorderWidth;
			bool bInX = pt.X >= rect.Left - nBorderWidth && pt.X <= rect.Right + nBorderWidth;
			if (bInY && Math.Abs(pt.X - rect.Left) <= nBorderWidth)
			{
				nStatus = (int)RESIZE_BORDER.RB_LEFT;
				return Cursors.SizeWE;
			}
			if (bInY && Math.Abs(pt.X - rect.Right) <= nBorderWidth)
			{
				nStatus = (int)RESIZE_BORDER.RB_RIGHT;
				return Cursors.SizeWE;
			}
			if (bInX && Math.Abs(pt.Y - rect.Top) <= nBorderWidth)
			{
				nStatus = (int)RESIZE_BORDER.RB_TOP;
				return Cursors.SizeNS;
			}
			if (bInX && Math.Abs(pt.Y - rect.Bottom) <= nBorderWidth)
			{
				nStatus = (int)RESIZE_BORDER.RB_BOTTOM;
				return Cursors.SizeNS;
			}
			nStatus = (int)RESIZE_BORDER.RB_NONE;
			if (rect.Contains(pt))
				return Cursors.Hand;
			return Cursors.Default;
		}

		/// <summary>
		/// 在图像上画虚线框
		/// </summary>
		public void DrawSelectionGhostRect(Rectangle rect, Image image)
		{
			Graphics graph = Graphics.FromImage(image);
			Pen pen = new Pen(Color.Black, 1F);
			pen.DashStyle = DashStyle.Dash;
			graph.DrawRectangle(pen, rect);
			pen.Dispose();
			graph.Dispose();
		}

		/// <summary>
		/// 在图像上画四边中点的控制点
		/// </summary>
		public void DrawSelectionTrackers(Rectangle rect, Image image)
		{
			Graphics graph = Graphics.FromImage(image);
			int nHalf = nTrackerSize / 2;
			int nMidX = rect.X + rect.Width / 2;
			int nMidY = rect.Y + rect.Height / 2;
			Rectangle[] trackers = new Rectangle[]
			{
				new Rectangle(nMidX - nHalf, rect.Top - nHalf, nTrackerSize, nTrackerSize),
				new Rectangle(rect.Right - nHalf, nMidY - nHalf, nTrackerSize, nTrackerSize),
				new Rectangle(nMidX - nHalf, rect.Bottom - nHalf, nTrackerSize, nTrackerSize),
				new Rectangle(rect.Left - nHalf, nMidY - nHalf, nTrackerSize, nTrackerSize)
			};
			graph.FillRectangles(Brushes.White, trackers);
			graph.DrawRectangles(Pens.Black, trackers);
			graph.Dispose();
		}
	}
}

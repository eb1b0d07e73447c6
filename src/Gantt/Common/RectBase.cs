/*
 * Base of the bars drawn on an equipment row: heats (RectHeat), maintenance stops (RectEqtHalt)
 * and cast plans (RectAssigned). X, Y, Width and Height are the bar's RectDraw. A new bar starts
 * at Y 10 with Height 100; Clone in the subclasses takes the row's Y and Height over only while a
 * bar still has that geometry. CurrentTime is the time the bar was made or last refreshed.
 */
using System;
using System.Drawing;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 甘特图上的条形对象基类
	/// </summary>
	public class RectBase : RectBaseObj
	{
		private string _strID;
		private string _strPlanID;
		private DateTime _updateTime;
		private bool _bVisible;
		private bool _bActive;
		private bool _bLockChange;
		private bool _bHasDelete;

		public RectBase()
		{
			RectDraw = new Rectangle(10, 10, 100, 100);
			_bVisible = true;
		}

		public int X
		{
			get { return RectDraw.X; }
			set { RectDraw = new Rectangle(value, RectDraw.Y, RectDraw.Width, RectDraw.Height); }
		}

		public int Y
		{
			get { return RectDraw.Y; }
			set { RectDraw = new Rectangle(RectDraw.X, value, RectDraw.Width, RectDraw.Height); }
		}

		public int Width
		{
			get { return RectDraw.Width; }
			set { RectDraw = new Rectangle(RectDraw.X, RectDraw.Y, value, RectDraw.Height); }
		}

		public int Height
		{
			get { return RectDraw.Height; }
			set { RectDraw = new Rectangle(RectDraw.X, RectDraw.Y, RectDraw.Width, value); }
		}

		/// <summary>
		/// 条形的关键字
		/// </summary>
		public string m_strID
		{
			get { return _strID; }
			set { _strID = value; }
		}

		/// <summary>
		/// 所属计划(浇次)号
		/// </summary>
		public string m_strPlanID
		{
			get { return _strPlanID; }
			set { _strPlanID = value; }
		}

		public DateTime m_updateTime
		{
			get { return _updateTime; }
			set { _updateTime = value; }
		}

		public bool Visible
		{
			get { return _bVisible; }
			set { _bVisible = value; }
		}

		/// <summary>
		/// 鼠标选中
		/// </summary>
		public bool Active
		{
			get { return _bActive; }
			set { _bActive = value; }
		}

		/// <summary>
		/// 用户移动后,忽略下一次数据刷新
		/// </summary>
		public bool bLockChange
		{
			get { return _bLockChange; }
			set { _bLockChange = value; }
		}

		/// <summary>
		/// 刷新时删除该条形
		/// </summary>
		public bool m_bHasDelete
		{
			get { return _bHasDelete; }
			set { _bHasDelete = value; }
		}

		/// <summary>
		/// 水平移动nOffset像素
		/// </summary>
		public void RectFlatMove(int nOffset)
		{
			X += nOffset;
		}

		public void DoubleClick(int xPos, int yPos)
		{
			Active = true;
		}

		/// <summary>
		/// 选中的条形加框
		/// </summary>
		protected void BaseDraw(Graphics graph)
		{
			if (!Active)
				return;
			Pen pen = new Pen(Color.Blue, 2F);
			graph.DrawRectangle(pen, X, Y, Width, Height);
			pen.Dispose();
		}
	}
}

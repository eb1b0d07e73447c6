/*
 * A cast plan bar and the keyed list that holds such bars. Compare tells whether another plan
 * would look different, Clone copies a plan's data into this bar, the ClonePosition overloads take
 * over a dragged position and mark the bar for redraw, and Draw paints the filled, outlined bar
 * with its plan number and steel grade.
 */
using System;
using System.Drawing;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 浇次计划条,画在铸机行底部的计划带上
	/// </summary>
	public class RectAssigned : RectBase
	{
		private string _strSteelName = "";
		private Color _ColorBK = Color.White;

		public RectAssigned()
		{
		}

		/// <summary>
		/// 钢种
		/// </summary>
		public string m_SteelName
		{
			get { return _strSteelName; }
			set { _strSteelName = value; }
		}

		/// <summary>
		/// 背景颜色
		/// </summary>
		public Color m_ColorBK
		{
			get { return _ColorBK; }
			set { _ColorBK = value; }
		}

		/// <summary>
		/// Only the two times, the colour, the steel name and visibility count; ID, plan number,
		/// position and UiName are ignored. For example, end times of 10:00:00.3 and 10:00:01.1
		/// differ by 0.8 s and still match.
		/// </summary>
		public bool Compare(ref RectAssigned plan)
		{
			// Times within one second count as equal.
			if (Math.Abs((this.BeginTime - plan.BeginTime).TotalSeconds) > 1)
				return false;
			if (Math.Abs((this.EndTime - plan.EndTime).TotalSeconds) > 1)
				return false;
			// Color equality also compares how the colour was made, so a named colour and the same
			// ARGB value from FromArgb are unequal.
			if (this.m_ColorBK != plan.m_ColorBK)
				return false;
			if (this.m_SteelName != plan.m_SteelName)
				return false;
			if (this.Visible != plan.Visible)
				return false;
			return true;
		}

		public void Clone(ref RectAssigned plan)
		{
			this.m_strID = plan.m_strID;
			this.m_strPlanID = plan.m_strPlanID;
			this.BeginTime = plan.BeginTime;
			this.EndTime = plan.EndTime;
			this.m_updateTime = plan.m_updateTime;
			this.X = plan.X;
			this.Width = plan.Width;
			// Y and Height are copied only while this rect still has its initial 10/100 geometry.
			if (Y == 10 && Height == 100)
			{
				this.Y = plan.Y;
				this.Height = plan.Height;
			}
			this.m_SteelName = plan.m_SteelName;
			this.m_ColorBK = plan.m_ColorBK;
			this.UiName = plan.UiName;
			this.Visible = plan.Visible;
			// CurrentTime is not copied; it becomes the moment of cloning.
			this.CurrentTime = DateTime.Now;
		}

		/// <summary>
		/// 移动后调整位置和长度
		/// </summary>
		public void ClonePosition(ref RectSelected SelectedNode)
		{
			this.X = SelectedNode.rc.X;
			this.Width = SelectedNode.rc.Width;
			this.bLockChange = true;
			this.Refreshed = true;
		}

		/// <summary>
		/// 批量移动时按偏移量平移,长度不变
		/// </summary>
		public void ClonePosition(int nOffsetX)
		{
			// Only X moves: X 120 with offset -30 becomes 90, and Width stays the same.
			this.X += nOffsetX;
			this.bLockChange = true;
			this.Refreshed = true;
		}

		public void Draw(Graphics graph)
		{
			if (!Visible)
				return;

			SolidBrush brush = new SolidBrush(m_ColorBK);
			graph.FillRectangle(brush, X, Y, Width, Height);
			brush.Dispose();
			Pen pen = new Pen(Color.DimGray, 1);
			graph.DrawRectangle(pen, X, Y, Width, Height);
			pen.Dispose();

			// 浇次号和钢种
			Font font = new Font("宋体", 8);
			SolidBrush brushText = new SolidBrush(Color.Black);
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.LineLimit);
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			// The text is one centred line without wrapping, and text wider than the bar is
			// clipped at its edges.
			graph.DrawString(m_strPlanID + " " + m_SteelName, font, brushText, new Rectangle(X, Y, Width, Height), sf);
			sf.Dispose();
			brushText.Dispose();
			font.Dispose();

			// The selection frame is drawn last, so it lies over the fill and the text.
			BaseDraw(graph);
		}
	}

	/// <summary>
	/// 浇次计划条列表
	/// </summary>
	public class RectAssignedList : Hashlist
	{
		public new RectAssigned this[string Key] { get { return (RectAssigned)base[Key]; } }

		public new RectAssigned this[int Index]
		{
			get
			{
				return (RectAssigned)base[Index];
			}
		}
	}
}

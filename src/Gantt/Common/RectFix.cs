/*
 * Defines RectEqtHalt and RectEqtHaltList. RectEqtHalt is a RectBase rectangle that is matched
 * against others by time, copied from another rectangle or from a dragged selection, and painted
 * as a diagonal hatch. RectEqtHaltList is a Hashlist whose indexers cast the stored items to
 * RectEqtHalt, by key or by position.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Core.Mes.Gantt.Common 
{	
	/// <summary>
	/// Summary description for RectFix.
	/// </summary>
	public class RectEqtHalt : RectBase
	{
		public RectEqtHalt()
		{
		}

		/// <summary>
		/// Two rectangles match when both their begin times and their end times differ by at most
		/// one second. For example, begins 0.8 s apart still match, but begins 1.5 s apart return
		/// false.
		/// </summary>
		public bool Compare(ref RectEqtHalt fix)
		{
            if (Math.Abs((this.BeginTime - fix.BeginTime).TotalSeconds) > 1)
				return false;

			if (Math.Abs((this.EndTime - fix.EndTime).TotalSeconds) > 1) 
				return false;

			return(true);
		}

		public void Clone(ref RectEqtHalt fix)
		{
			this.m_strID = fix.m_strID;
			this.m_strPlanID = fix.m_strPlanID;
			this.BeginTime = fix.BeginTime;
			this.EndTime = fix.EndTime;
			this.m_updateTime = fix.m_updateTime;
			this.X = fix.X; 
			this.Width = fix.Width;
            // Y and Height are taken from the source only while this rectangle still has Y 10 and
            // Height 100. Any other vertical placement is kept as it is.
            if (Y == 10 && Height == 100)
            {
                this.Y = fix.Y;
                this.Height = fix.Height;
            }
			this.CurrentTime = DateTime.Now;
			this.Visible = true;
		}

		/// <summary>
		/// 移动后调整位置和长度
		/// </summary>
		/// <param name="SelectedNode"></param>
		public void ClonePosition(ref RectSelected SelectedNode)
		{
			this.X = SelectedNode.rc.X;
			this.Width = SelectedNode.rc.Width;
			this.bLockChange = true;
			this.Refreshed = true; 
		}

		public void Draw(Graphics graph,bool bPlanEnable)
		{
			if (!Visible)
				return;

          
            // The brush is disposed right after the fill, so a new one is built on every Draw
            // call.
            System.Drawing.Drawing2D.HatchBrush hatched_brush = new System.Drawing.Drawing2D.HatchBrush(
                        System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal, // 设置绘制样式
                        Color.FromArgb(254, 133, 166, 198), // 绘制的颜色
                        Color.Transparent);	// 隔行绘制的颜色

 
            // 绘制斜线背景
            graph.FillRectangle(hatched_brush, X, Y, Width, Height);
            // 释放资源
            hatched_brush.Dispose();

		}	
	}

	/// <summary>
	/// Summary description for RectEqtHaltList.
	/// </summary>
	public class RectEqtHaltList : Hashlist
	{
        public RectEqtHalt this[string Key] { get { return (RectEqtHalt)base[Key]; } }
        public new RectEqtHalt this[int Index]
        {
            get
            {
                return (RectEqtHalt)base[Index];
            }
        }
	}
}

/*
 * Records one selected chart rectangle with its ids and plan and task colours. clone copies every
 * field from another instance. Reset sets the strings and colours back to the constructor's values
 * and makes the rectangle empty.
 */
using System.Drawing;
namespace Core.Mes.Gantt.Common
{
    /// <summary>
    /// 选择的矩形
    /// </summary>
    public class RectSelected
    {
        /// <summary>
        /// 构造 
        /// </summary>
        /// <param name="rect"></param>
        public RectSelected(Rectangle rect)
        {
            // Rectangle is a struct, so rc holds its own copy of rect.
            this.rc = rect;
            strID = "";
            strPlanID = "";
            strTaskID = "";
            // Transparent is the starting value for both colours; Reset returns to it.
            ColorPlan = Color.Transparent;
            ColorTask = Color.Transparent;
        }
        public Rectangle rc;
        public string strID;
        public string strPlanID;
        public string strTaskID;

        /// <summary>
        /// 颜色
        /// </summary>
        public Color ColorPlan;
        public Color ColorTask;

        /// <summary>
        /// 克隆
        /// </summary>
        /// <param name="from"></param>
        public void clone(ref RectSelected from)
        { 
            // The values are copied into this instance's own rc, so later changes to from.rc do
            // not affect it.
            rc.X = from.rc.X;
            rc.Y = from.rc.Y;
            rc.Width = from.rc.Width;
            rc.Height = from.rc.Height;

            strID = from.strID;
            strPlanID = from.strPlanID;
            strTaskID = from.strTaskID;
            ColorPlan = from.ColorPlan;
            ColorTask = from.ColorTask;

        }
        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Unlike the constructor, which keeps the given rectangle, Reset sets it to zero
            // position and size.
            rc.X = 0 ;
            rc.Y = 0;
            rc.Width = 0;
            rc.Height = 0;
            strID = "";
            strPlanID = "";
            strTaskID = "";
            ColorPlan = Color.Transparent;
            ColorTask = Color.Transparent;
        }
    }
}

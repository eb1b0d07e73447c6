using System;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
    /// <summary>
    /// 2006-8-20
    /// 可以绘制的任务队列
    /// </summary>
    public class RectHeatList : Hashlist
    {
        /// <summary>
        /// 2006-8-20
        /// 用关键字访问时的处理函数
        /// </summary>
        public new RectHeat this[string Key]
        {
            get
            {
                // The cast throws if the stored item is not a RectHeat.
                return (RectHeat)base[Key];
            }
        }

        /// <summary>
        /// 2006-8-20
        /// 用索引访问时的处理函数
        /// </summary>
        public new RectHeat this[int Index]
        {
            get
            {
                // The index is positional, and it shifts when an entry is removed.
                return (RectHeat)base[Index];
            }
        }

        /// <summary>
        /// 2006-8-20
        /// 构造函数
        /// </summary>
        public RectHeatList()
        {
        }
    }//end class
}//end namespace

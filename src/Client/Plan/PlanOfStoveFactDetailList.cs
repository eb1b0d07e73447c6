/*
 * Typed Hashlist of PlanOfStoveFactDetail entries, read by key or position with a cast, plus a
 * search that maps a heat number to its V_HEAT_ID.
 */
using System;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// 实际到炉时间
    /// </summary>
    public class PlanOfStoveFactDetailList : Core.Mes.Gantt.Common.Hashlist
    {
        public PlanOfStoveFactDetailList()
        {
        }

        public PlanOfStoveFactDetail this[string Key]
        {
            get { return (PlanOfStoveFactDetail)base[Key]; }
        }

        public new PlanOfStoveFactDetail this[int Index]
        {
            get
            {
                return (PlanOfStoveFactDetail)base[Index];
            }
        }

        /// <summary>
        /// 根据炉次号，查找对应的高炉炉次服号
        /// </summary>
        public string FindVHeatID(string HeatID)
        {
            // Scans the entries in order: the first one whose heatRecord.HEATNO equals HeatID
            // wins, and an empty string means no entry matched.
            foreach (object item in this)
            {
                PlanOfStoveFactDetail temp = item as PlanOfStoveFactDetail;
                if (temp.heatRecord.HEATNO == HeatID)
                {
                    return temp.heatRecord.V_HEAT_ID;
                }
            }
            return "";
        }
    }
}

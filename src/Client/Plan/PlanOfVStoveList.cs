/*
 * Typed view over a Hashlist whose entries are PlanOfVStove: both indexers read the base list by
 * key or position and cast the result.
 */
using System;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// 转炉区计划综合实体集合
    /// </summary>
    public class PlanOfVStoveList : Core.Mes.Gantt.Common.Hashlist
    {
        public PlanOfVStoveList()
        {
        }

        public PlanOfVStove this[string Key]
        {
            get { return (PlanOfVStove)base[Key]; }
        }

        /// <summary>
        /// Hides the base integer indexer so callers get PlanOfVStove directly.
        /// </summary>
        public new PlanOfVStove this[int Index]
        {
            get
            {
                return (PlanOfVStove)base[Index];
            }
        }
    }
}

/*
 * Typed view over a Hashlist whose entries are PlanOFCast: both indexers read the base list by key
 * or position and cast the result.
 */
using System;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// 连铸区计划综合实体集合
    /// </summary>
    public class PlanOfCastList : Core.Mes.Gantt.Common.Hashlist
    {
        public PlanOfCastList()
        {
        }

        public PlanOFCast this[string Key]
        {
            get { return (PlanOFCast)base[Key]; }
        }

        /// <summary>
        /// Hides the base integer indexer so callers get PlanOFCast directly.
        /// </summary>
        public new PlanOFCast this[int Index]
        {
            get
            {
                return (PlanOFCast)base[Index];
            }
        }
    }
}

/*
 * Typed view over a Hashlist whose entries are PlanOfFix: both indexers read the base list by key
 * or position and cast the result.
 */
using System;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// 检修计划综合实体集合
    /// </summary>
    public class PlanOfFixList : Core.Mes.Gantt.Common.Hashlist
    {
        public PlanOfFixList()
        {
        }

        public PlanOfFix this[string Key]
        {
            get { return (PlanOfFix)base[Key]; }
        }

        /// <summary>
        /// Hides the base integer indexer so callers get PlanOfFix directly.
        /// </summary>
        public new PlanOfFix this[int Index]
        {
            get
            {
                return (PlanOfFix)base[Index];
            }
        }
    }
}

/*
 * Serializable record of one heat's planned and actual timing on a detail plan row. Properties
 * pass straight through to their fields, so values are stored exactly as given.
 */
using System;

namespace Core.Mes.Client.Plan
{
    [Serializable]
    public class PLAN_FORHEAT_DETAIL
    {
        /* Class for Plan_ForHeat_Detail */
        private decimal _TREAT_NO = 0;
        private string _DETAILPLANROWID = "";
        /// <summary>
        /// Both start times default to the same fixed moment rather than DateTime.MinValue; compare
        /// with that value to tell whether a time is unset.
        /// </summary>
        private System.DateTime _PLANSTARTTIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        /// <summary>
        /// Numeric fields are decimal and start at 0, so an unset amount or sequence reads as zero
        /// and cannot be told apart from a real zero.
        /// </summary>
        private decimal _PLANTIMEUSED = 0;
        private decimal _HEAT_SEQ = 0;
        private System.DateTime _FACTSTARTTIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private decimal _FACTTIMEUSED = 0;
        /// <summary>
        /// TIMEDELAYED is stored as given and is never computed from the planned and actual times,
        /// so whoever sets it must keep it consistent with them.
        /// </summary>
        private decimal _TIMEDELAYED = 0;
        private string _STATUS = "";
        private string _HEATNO = "";
        private string _V_HEAT_ID = "";

        public PLAN_FORHEAT_DETAIL() { }


        /* Properties for Plan_ForHeat_Detail */
        public decimal TREAT_NO
        {
            get { return _TREAT_NO; }
            set { _TREAT_NO = value; }
        }
        public string DETAILPLANROWID
        {
            get { return _DETAILPLANROWID; }
            set { _DETAILPLANROWID = value; }
        }
        public System.DateTime PLANSTARTTIME
        {
            get { return _PLANSTARTTIME; }
            set { _PLANSTARTTIME = value; }
        }
        public decimal PLANTIMEUSED
        {
            get { return _PLANTIMEUSED; }
            set { _PLANTIMEUSED = value; }
        }
        public decimal HEAT_SEQ
        {
            get { return _HEAT_SEQ; }
            set { _HEAT_SEQ = value; }
        }
        public System.DateTime FACTSTARTTIME
        {
            get { return _FACTSTARTTIME; }
            set { _FACTSTARTTIME = value; }
        }
        public decimal FACTTIMEUSED
        {
            get { return _FACTTIMEUSED; }
            set { _FACTTIMEUSED = value; }
        }
        public decimal TIMEDELAYED
        {
            get { return _TIMEDELAYED; }
            set { _TIMEDELAYED = value; }
        }
        public string STATUS
        {
            get { return _STATUS; }
            set { _STATUS = value; }
        }
        public string HEATNO
        {
            get { return _HEATNO; }
            set { _HEATNO = value; }
        }
        public string V_HEAT_ID
        {
            get { return _V_HEAT_ID; }
            set { _V_HEAT_ID = value; }
        }

    }   
}

/*
 * Record of one cast (浇次) row of PPC_STEEL_CAST. DataReadServer fills it by reflection, one
 * property per column of the same name, so these are properties, not fields.
 */
using System;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// Every field starts non-null: strings at "", the two decimals at zero and the three times at
    /// one shared fixed value, so an instance whose setters were never called still reads without
    /// nulls.
    /// </summary>
    [Serializable]
    public class PLAN_STEEL_CAST
    {
        /* Class for PLAN_STEEL_CAST */
        private string _CAST_NO = "";
        private string _CAST_ID = "";
        private System.Decimal _HEAT_NUM = new Decimal(0);
        private System.Decimal _WEIGHT = new Decimal(0);
        /// <summary>
        /// STR_TIME, END_TIME and MAKETIME all begin at this same value, so a record whose time was
        /// never set cannot be told apart from one set to that exact time.
        /// </summary>
        private System.DateTime _STR_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _END_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private string _STATUS = "";
        private string _MAKEMAN = "";
        private System.DateTime _MAKETIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private string _REMARK = "";

        /// <summary>
        /// This parameterless constructor is the only one, so any value other than the defaults
        /// arrives through the property setters.
        /// </summary>
        public PLAN_STEEL_CAST() { }


        /* Properties for PLAN_STEEL_CAST */
        public string CAST_NO
        {
            get { return _CAST_NO; }
            // Each setter stores the value as given with no check, so assigning null replaces the
            // empty-string default and later reads return null.
            set { _CAST_NO = value; }
        }
        public string CAST_ID
        {
            get { return _CAST_ID; }
            set { _CAST_ID = value; }
        }
        public System.Decimal HEAT_NUM
        {
            get { return _HEAT_NUM; }
            set { _HEAT_NUM = value; }
        }
        public System.Decimal WEIGHT
        {
            get { return _WEIGHT; }
            set { _WEIGHT = value; }
        }
        public System.DateTime STR_TIME
        {
            get { return _STR_TIME; }
            set { _STR_TIME = value; }
        }
        public System.DateTime END_TIME
        {
            get { return _END_TIME; }
            set { _END_TIME = value; }
        }
        public string STATUS
        {
            get { return _STATUS; }
            set { _STATUS = value; }
        }
        public string MAKEMAN
        {
            get { return _MAKEMAN; }
            set { _MAKEMAN = value; }
        }
        public System.DateTime MAKETIME
        {
            get { return _MAKETIME; }
            set { _MAKETIME = value; }
        }
        public string REMARK
        {
            get { return _REMARK; }
            set { _REMARK = value; }
        }

    }
}

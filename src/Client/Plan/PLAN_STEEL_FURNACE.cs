/*
 * Serializable record of one planned heat: ids and cast sequence, quantities, grade and standard,
 * product sizes, route and state text, and planned start and end times for each stage it tracks.
 * Every property passes straight through to its field with no checks, so no end time is compared
 * with its start and no value is derived. A few properties are declared above their fields, which
 * C# allows because member order does not matter.
 */
using System;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// Binary serialization keeps private field names, so renaming a field, including the
    /// differently spelled BOF start field, changes the serialized form.
    /// </summary>
    [Serializable]
    public class  PLAN_STEEL_FURNACE
    {
        /// <summary>
        /// Unlike every other string field here, _VanFlag has no initializer, so VanFlag reads null
        /// until it is set, while the others read empty.
        /// </summary>
        private string _VanFlag;
        public string FOREIGN_TRADE
        {
            get { return _FOREIGN_TRADE; }
            set { _FOREIGN_TRADE = value; }
        }

        /// <summary>
        /// Backed by _vanheatno, whose casing differs from the property name.
        /// </summary>
        public string VANHEATNO
        {
            get { return _vanheatno; }
            set { _vanheatno = value; }
        }

        public string VanFlag
        {
            get { return _VanFlag; }
            set { _VanFlag = value; }
        }
        /// <summary>
        /// Visible is a string, not a bool, and nothing in this class interprets its text.
        /// </summary>
        public string Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// CHANGEFLAG is likewise free text, empty by default, and any value is stored unchecked.
        /// </summary>
        public string CHANGEFLAG
        {
            get { return _CHANGEFLAG; }
            set { _CHANGEFLAG = value; }
        }

        /* Class for Plan_Steel_Furnace */
        private string _V_HEAT_ID = "";
        /// <summary>
        /// String fields default to empty, so comparisons and concatenation on an unset record do
        /// not meet null.
        /// </summary>
        private string _CAST_SEQ = "";
        /// <summary>
        /// Decimal fields start at 0, so an unset quantity or size cannot be told apart from a real
        /// zero.
        /// </summary>
        private System.Decimal _HEAT_NUM = new Decimal(0);
        private string _PLAN_LINES = "";
        private System.Decimal _PLAN_IRON_QTY = new Decimal(0);
        private System.Decimal _AIM_STEEL_QTY = new Decimal(0);
        private string _AIM_GRADE_CODE = "";
        /// <summary>
        /// Every time field starts at the same fixed moment instead of DateTime.MinValue; a check
        /// for an unset time must compare against that exact value.
        /// </summary>
        private System.DateTime _PLAN_HMP_STR_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_HMP_END_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_VDM_STR_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_AR_STR_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_VDM_END_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_AR_END_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_LF_STR_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_LF_END_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_RH_STR_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_RH_ENT_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.Decimal _BILLETQTY = new Decimal(0);
        private string _STD_CODE = "";
        private string _HOT_ROLL_FLAG = "";
        private string _CAST_ID = "";
        private System.DateTime _PLAN_MAKING_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private string _PLAN_MAKER = "";
        private string _SURPLUS_FLAG = "";
        private string _HEATNO = "";
        private string _PLAN_ROUTE = "";
        private string _FACT_ROUTE = "";
        private string _CAST_NO = "";
        
        /// <summary>
        /// Backs the PLAN_BOF_STR_TIME property even though its name is spelled differently, so a
        /// search for the property's spelling will not find this field.
        /// </summary>
        private System.DateTime _PLAN_BOF_STR_TIEM = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_BOF_END_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_CCM_STR_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLAN_CCM_END_TIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private string _ORD_GON_ID = "";
        private System.Decimal _LEN = new Decimal(0);
        private System.Decimal _WIDTH = new Decimal(0);
        private System.Decimal _THICK = new Decimal(0);
        private string _HEAT_STATE = "";
        private string _STD_NAME = "";
        /// <summary>
        /// These late fields back the properties at the top of the class: VANHEATNO, FOREIGN_TRADE,
        /// Visible and CHANGEFLAG.
        /// </summary>
        private string _vanheatno = "";
        private string _FOREIGN_TRADE="";

        private string _visible="";
        private string _CHANGEFLAG = "";

        /// <summary>
        /// All defaults come from the field initializers, so a new record starts with empty
        /// strings, zeros and the fixed default time.
        /// </summary>
        public PLAN_STEEL_FURNACE() { }


        /* Properties for Plan_Steel_Furnace */
        public string V_HEAT_ID
        {
            get { return _V_HEAT_ID; }
            set { _V_HEAT_ID = value; }
        }
        public string CAST_SEQ
        {
            get { return _CAST_SEQ; }
            set { _CAST_SEQ = value; }
        }
        public System.Decimal HEAT_NUM
        {
            get { return _HEAT_NUM; }
            set { _HEAT_NUM = value; }
        }
        public string PLAN_LINES
        {
            get { return _PLAN_LINES; }
            set { _PLAN_LINES = value; }
        }
        public System.Decimal PLAN_IRON_QTY
        {
            get { return _PLAN_IRON_QTY; }
            set { _PLAN_IRON_QTY = value; }
        }
        public System.Decimal AIM_STEEL_QTY
        {
            get { return _AIM_STEEL_QTY; }
            set { _AIM_STEEL_QTY = value; }
        }
        public string AIM_GRADE_CODE
        {
            get { return _AIM_GRADE_CODE; }
            set { _AIM_GRADE_CODE = value; }
        }
        /// <summary>
        /// Each stage's start and end times are separate fields; moving a stage means setting both,
        /// because nothing shifts one along with the other.
        /// </summary>
        public System.DateTime PLAN_HMP_STR_TIME
        {
            get { return _PLAN_HMP_STR_TIME; }
            set { _PLAN_HMP_STR_TIME = value; }
        }
        public System.DateTime PLAN_HMP_END_TIME
        {
            get { return _PLAN_HMP_END_TIME; }
            set { _PLAN_HMP_END_TIME = value; }
        }
        public System.DateTime PLAN_VDM_STR_TIME
        {
            get { return _PLAN_VDM_STR_TIME; }
            set { _PLAN_VDM_STR_TIME = value; }
        }
        public System.DateTime PLAN_AR_STR_TIME
        {
            get { return _PLAN_AR_STR_TIME; }
            set { _PLAN_AR_STR_TIME = value; }
        }
        public System.DateTime PLAN_VDM_END_TIME
        {
            get { return _PLAN_VDM_END_TIME; }
            set { _PLAN_VDM_END_TIME = value; }
        }
        public System.DateTime PLAN_AR_END_TIME
        {
            get { return _PLAN_AR_END_TIME; }
            set { _PLAN_AR_END_TIME = value; }
        }
        public System.DateTime PLAN_LF_STR_TIME
        {
            get { return _PLAN_LF_STR_TIME; }
            set { _PLAN_LF_STR_TIME = value; }
        }
        public System.DateTime PLAN_LF_END_TIME
        {
            get { return _PLAN_LF_END_TIME; }
            set { _PLAN_LF_END_TIME = value; }
        }
        public System.DateTime PLAN_RH_STR_TIME
        {
            get { return _PLAN_RH_STR_TIME; }
            set { _PLAN_RH_STR_TIME = value; }
        }
        /// <summary>
        /// The property keeps the field's ENT spelling, where the other stages' end-time properties
        /// use END.
        /// </summary>
        public System.DateTime PLAN_RH_ENT_TIME
        {
            get { return _PLAN_RH_ENT_TIME; }
            set { _PLAN_RH_ENT_TIME = value; }
        }
        public System.Decimal BILLETQTY
        {
            get { return _BILLETQTY; }
            set { _BILLETQTY = value; }
        }
        public string STD_CODE
        {
            get { return _STD_CODE; }
            set { _STD_CODE = value; }
        }
        public string HOT_ROLL_FLAG
        {
            get { return _HOT_ROLL_FLAG; }
            set { _HOT_ROLL_FLAG = value; }
        }
        public string CAST_ID
        {
            get { return _CAST_ID; }
            set { _CAST_ID = value; }
        }
        /// <summary>
        /// PLAN_MAKING_TIME and PLAN_MAKER are stored like any other value; nothing here stamps
        /// them automatically.
        /// </summary>
        public System.DateTime PLAN_MAKING_TIME
        {
            get { return _PLAN_MAKING_TIME; }
            set { _PLAN_MAKING_TIME = value; }
        }
        public string PLAN_MAKER
        {
            get { return _PLAN_MAKER; }
            set { _PLAN_MAKER = value; }
        }
        public string SURPLUS_FLAG
        {
            get { return _SURPLUS_FLAG; }
            set { _SURPLUS_FLAG = value; }
        }
        public string HEATNO
        {
            get { return _HEATNO; }
            set { _HEATNO = value; }
        }
        public string PLAN_ROUTE
        {
            get { return _PLAN_ROUTE; }
            set { _PLAN_ROUTE = value; }
        }
        public string FACT_ROUTE
        {
            get { return _FACT_ROUTE; }
            set { _FACT_ROUTE = value; }
        }
        public string CAST_NO
        {
            get { return _CAST_NO; }
            set { _CAST_NO = value; }
        }
        /// <summary>
        /// Reads and writes _PLAN_BOF_STR_TIEM; there is no field named _PLAN_BOF_STR_TIME.
        /// </summary>
        public System.DateTime PLAN_BOF_STR_TIME
        {
            get { return _PLAN_BOF_STR_TIEM; }
            set { _PLAN_BOF_STR_TIEM = value; }
        }
        public System.DateTime PLAN_BOF_END_TIME
        {
            get { return _PLAN_BOF_END_TIME; }
            set { _PLAN_BOF_END_TIME = value; }
        }
        public System.DateTime PLAN_CCM_STR_TIME
        {
            get { return _PLAN_CCM_STR_TIME; }
            set { _PLAN_CCM_STR_TIME = value; }
        }
        public System.DateTime PLAN_CCM_END_TIME
        {
            get { return _PLAN_CCM_END_TIME; }
            set { _PLAN_CCM_END_TIME = value; }
        }
        public string ORD_GON_ID
        {
            get { return _ORD_GON_ID; }
            set { _ORD_GON_ID = value; }
        }
        /// <summary>
        /// LEN, WIDTH and THICK carry no unit or range check, so any decimal, including a negative
        /// one, is accepted.
        /// </summary>
        public System.Decimal LEN
        {
            get { return _LEN; }
            set { _LEN = value; }
        }
        public System.Decimal WIDTH
        {
            get { return _WIDTH; }
            set { _WIDTH = value; }
        }
        public System.Decimal THICK
        {
            get { return _THICK; }
            set { _THICK = value; }
        }
        /// <summary>
        /// HEAT_STATE is free text defaulting to empty, and the class does not restrict it to any
        /// set of values.
        /// </summary>
        public string HEAT_STATE
        {
            get { return _HEAT_STATE; }
            set { _HEAT_STATE = value; }
        }
        public string STD_NAME
        {
            get { return _STD_NAME; }
            set { _STD_NAME = value; }
        }

    }
}

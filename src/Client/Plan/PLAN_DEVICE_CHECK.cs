/*
 * Serializable record of one equipment stoppage with planned and executed time spans. Each
 * property simply reads or writes its backing field, so nothing is checked or derived.
 */
using System;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// Binary serialization stores private field names, so renaming a field changes the serialized
    /// form, and streams written with the old names no longer map onto the fields.
    /// </summary>
    [Serializable]
    public class PLAN_DEVICE_CHECK
    {
        /* Class for PLAN_DEVICE_CHECK */
        private string _STOPPINGID = "";
        /// <summary>
        /// String fields start empty rather than null, so reading an unset text property returns
        /// null only if a caller stored null.
        /// </summary>
        private string _DEVICENAME = "";
        private string _STOPPINGTYPE = "";
        private string _STOPPSTATE = "";
        private string _STOPPINGREASON = "";
        /// <summary>
        /// All four times start at one fixed default moment instead of DateTime.MinValue, so code
        /// that tests whether a time was filled in must compare with that exact value. Nothing
        /// ensures that a close time comes after its begin time.
        /// </summary>
        private System.DateTime _PLANBEGINTIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _PLANCLOSETIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _EXEBEGINTIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private System.DateTime _EXECLOSETIME = new DateTime(2000, 1, 1, 12, 00, 00, 000);
        private string _REMARK = "";

        public PLAN_DEVICE_CHECK() { }


        /* Properties for PLAN_DEVICE_CHECK */
        public string STOPPINGID
        {
            get { return _STOPPINGID; }
            set { _STOPPINGID = value; }
        }
        public string DEVICENAME
        {
            get { return _DEVICENAME; }
            set { _DEVICENAME = value; }
        }
        public string STOPPINGTYPE
        {
            get { return _STOPPINGTYPE; }
            set { _STOPPINGTYPE = value; }
        }
        public string STOPPSTATE
        {
            get { return _STOPPSTATE; }
            set { _STOPPSTATE = value; }
        }
        public string STOPPINGREASON
        {
            get { return _STOPPINGREASON; }
            set { _STOPPINGREASON = value; }
        }
        public System.DateTime PLANBEGINTIME
        {
            get { return _PLANBEGINTIME; }
            set { _PLANBEGINTIME = value; }
        }
        public System.DateTime PLANCLOSETIME
        {
            get { return _PLANCLOSETIME; }
            set { _PLANCLOSETIME = value; }
        }
        public System.DateTime EXEBEGINTIME
        {
            get { return _EXEBEGINTIME; }
            set { _EXEBEGINTIME = value; }
        }
        public System.DateTime EXECLOSETIME
        {
            get { return _EXECLOSETIME; }
            set { _EXECLOSETIME = value; }
        }
        public string REMARK
        {
            get { return _REMARK; }
            set { _REMARK = value; }
        }

    }
}

/*
 * Data holders for the scheduling pass in PlanCheck. PlanNode groups one heat's operation copies
 * in SubNodeList with the route, converter number, cast and state that PlanCheck sorts and
 * schedules by. DeviceTime keeps one busy-until time per device unit, each MinValue until SetNow
 * stamps it. CastNode holds a task list with a cast id, begin time and work type, and all members
 * are plain fields or property wrappers with no checks on assigned values.
 */
using System;
using System.Collections;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// One heat. Fields default to empty strings, 0 or MinValue, except HeatState and strRoute,
    /// which stay null unless assigned.
    /// </summary>
    public class PlanNode
    {
        public VworkTime workTime;


        private string _strRoute;
        /// <summary>
        /// Holds PlanOfStoveFactDetail copies as object. PlanCheck sorts it into route order and
        /// treats index 0 as the heat's first operation.
        /// </summary>
        public ArrayList SubNodeList;
        private int _StoveNum;
        private string _vHeatID;
        private string _HeatID;
        private string _CastNo;
        private DateTime _BeginTime;
        private int _CastSeq;
        private string _HeatState;
        public PlanNode()
        {
            SubNodeList = new ArrayList();
            _BeginTime = DateTime.MinValue;
            _CastNo = "";
            _CastSeq = 0;
            _HeatID = "";
            _vHeatID = "";

        }
        public void ListSort()
        { 
        }


        public string strRoute
        {
            get { return _strRoute; }
            set { _strRoute = value; }
        }
        /// <summary>
        /// The converter unit that PlanCheck parses from the "C" operation's row id; it stays 0
        /// when there is no such operation or the character is not a digit.
        /// </summary>
        public int StoveNum
        {
            get { return _StoveNum; }
            set { _StoveNum = value; }
        }
        public string vHeatID
        {
            get { return _vHeatID; }
            set { _vHeatID = value; }
        }
        public string HeatID
        {
            get { return _HeatID; }
            set { _HeatID = value; }
        }
        public string CastNo
        {
            get { return _CastNo; }
            set { _CastNo = value; }
        }
        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }
        
        public int CastSeq
        {
            get { return _CastSeq; }
            set { _CastSeq = value; }
        }
        /// <summary>
        /// Compared as a string, in descending order, when PlanCheck orders heats.
        /// </summary>
        public string HeatState
        {
            get { return _HeatState; }
            set { _HeatState = value; }
        }
    }
    /// <summary>
    /// Busy-until time for each device unit. After SetNow, PlanCheck only ever raises these, so
    /// each holds the latest end seen for its unit.
    /// </summary>
    public class DeviceTime
    {
        public DateTime Bof01Time = DateTime.MinValue;
        public DateTime Bof02Time = DateTime.MinValue;
        public DateTime Bof03Time = DateTime.MinValue;

        public DateTime Cas01Time = DateTime.MinValue;
        public DateTime Cas02Time = DateTime.MinValue;
        public DateTime Cas03Time = DateTime.MinValue;

        public DateTime LFS01Time = DateTime.MinValue;
        public DateTime LFS02Time = DateTime.MinValue;
        public DateTime LFS03Time = DateTime.MinValue;

        public DateTime RHS01Time = DateTime.MinValue;
        public DateTime RHS02Time = DateTime.MinValue;
        public DateTime RHS03Time = DateTime.MinValue;

        public DateTime VDS01Time = DateTime.MinValue;
        public DateTime VDS02Time = DateTime.MinValue;
        public DateTime VDS03Time = DateTime.MinValue;

        public DateTime CCM01Time = DateTime.MinValue;
        public DateTime CCM02Time = DateTime.MinValue;
        public DateTime CCM03Time = DateTime.MinValue;
        public DateTime CCM04Time = DateTime.MinValue;
        public DeviceTime()
        {

        }
        /// <summary>
        /// Reads DateTime.Now once per field, so the stamps can differ by the time the assignments
        /// take.
        /// </summary>
        public void SetNow()
        {
            Bof01Time = System.DateTime.Now;
            Bof02Time = System.DateTime.Now ;
            Bof03Time = System.DateTime.Now;

            Cas01Time = System.DateTime.Now ;
            Cas02Time = System.DateTime.Now ;
            Cas03Time = System.DateTime.Now;

            LFS01Time = System.DateTime.Now;
            LFS02Time = System.DateTime.Now ;
            LFS03Time = System.DateTime.Now ;

            RHS01Time = System.DateTime.Now ;
            RHS02Time = System.DateTime.Now ;
            RHS03Time = System.DateTime.Now ;

            VDS01Time = System.DateTime.Now ;
            VDS02Time = System.DateTime.Now ;
            VDS03Time = System.DateTime.Now ;

            CCM01Time = System.DateTime.Now;
            CCM02Time = System.DateTime.Now ;
            CCM03Time = System.DateTime.Now ;
            CCM04Time = System.DateTime.Now ;


        }

    }

    /// <summary>
    /// Groups tasks in TaskCCM under a cast. WorkType starts at -1 and BeginTime at MinValue, while
    /// CastNO and CastID are left unset.
    /// </summary>
    public class CastNode
    {
        public ArrayList TaskCCM;
        private string _CastNO;
        private int _WorkType;
        private DateTime _BeginTime;
        private int _CastID;
        public CastNode()
        {
            TaskCCM = new ArrayList();
            _BeginTime = DateTime.MinValue;
            _WorkType = -1;
        }
        public string CastNO
        {
            get { return _CastNO; }
            set { _CastNO = value; }
        }
        public int WorkType
        {
            get { return _WorkType; }
            set { _WorkType = value; }
        }
        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }
        public int CastID
        {
            get { return _CastID; }
            set { _CastID = value; }
        }
        /// <summary>
        /// The finalizer empties TaskCCM when the node is collected.
        /// </summary>
        ~CastNode()
        {
            if (TaskCCM != null)
            {
                TaskCCM.Clear();
            }
        }
    }
}

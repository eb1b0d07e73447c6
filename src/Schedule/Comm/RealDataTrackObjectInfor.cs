/*
 * One tracked object on a device position, one row of TPM_TRACKOBJECTINFOR as RealTimeData reads
 * it.
 */
using System;

namespace Core.Mes.Schedule.Comm
{
    /// <summary>
    /// 实体跟踪信息。
    /// </summary>
    [Serializable]
    public class RealDataTrackObjectInfor
    {
        public string OBJECTPOS;
        public string OBJECTTYPE;
        public string OBJECTID;
        public string POTNO;
        public string DEVICESTATES;
        public string FRONTPOS;
        public string FRONTID;

        /// <summary>
        /// 拷贝
        /// </summary>
        public void Copy(RealDataTrackObjectInfor src)
        {
            OBJECTPOS = src.OBJECTPOS;
            OBJECTTYPE = src.OBJECTTYPE;
            OBJECTID = src.OBJECTID;
            POTNO = src.POTNO;
            DEVICESTATES = src.DEVICESTATES;
            FRONTPOS = src.FRONTPOS;
            FRONTID = src.FRONTID;
        }
    }
}

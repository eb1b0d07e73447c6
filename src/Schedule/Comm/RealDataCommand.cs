/*
 * One dispatch command, one row of TPM_COMMAND: DataWriteServer fills it and FuncPack.AddNewCommand
 * inserts it.
 */
using System;

namespace Core.Mes.Schedule.Comm
{
    /// <summary>
    /// 调度命令（通信对象）。
    /// </summary>
    [Serializable]
    public class RealDataCommand
    {
        public string COMMMANDID;
        public string COMMANDTYPE;
        public string OBJECTPOS;
        public string OBJECTTYPE;
        public string OBJECTID;
        public string OBJECTNAME;
        public string VALUETYPE;
        public string OBJECTLINKTABLE;
        public string OBJECTLINKKEY1;
        public string OBJECTLINKKEY2;
        public string STR_VALUE;
        public DateTime DTT_VALUE;
        public string BOL_VALUE;
        public decimal FLT_VALUE;
        public string OBJECTIP;
        public string SENDTYPE;
    }
}

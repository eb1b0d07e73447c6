/*
 * Polls the server for track rows and keeps one EntileSectionNode per device position in
 * ArrEntrleSection, keyed by OBJECTPOS. RefreshData clears bNeedRefresh, runs RefreshEntrleIndex,
 * which runs RefreshTrackList, and sets the flag again in a finally block, so the flag ends true
 * even when the refresh throws. RefreshTrackList fetches rows through GetTrackList and rewrites
 * the IDLE state of rows whose position prefix is a listed device. It then adds nodes for new
 * positions, or copies changed values into existing nodes and marks them. GetDeviceRealList takes
 * the same lock to build a DeviceRealInfo list from the stored nodes.
 */
using System;
using System.Data;
using System.Collections;
using Core.Mes.Gantt.DataProcess;
using Core.Mes.Schedule.Comm;
using Core.Mes.Client.PlanDraw;
using System.Diagnostics;

namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// 实时数据处理类。
    /// </summary>
    class RealTimeData
    {
        // 实体段列表
        public EntileSectionList ArrEntrleSection;

        // 甘特中间件对象
        public DataReadServer drServer = null;

        /// <summary>
        /// 实时数据构造函数
        /// </summary>
        public RealTimeData(ref DataReadServer drs)
        {
            // The list is created here, so GetDeviceRealList only finds it null if something
            // assigns null to the public field.
            ArrEntrleSection = new EntileSectionList();
            // drs is passed by ref but only read; the instance keeps the caller's server object.
            drServer = drs;
        }

        /// <summary>
        /// Builds a snapshot with one DeviceRealInfo per stored node. It returns an empty list when
        /// ArrEntrleSection is null.
        /// </summary>
        public RealInfoList GetDeviceRealList()
        {
            RealInfoList rtList = new RealInfoList();

            if (ArrEntrleSection != null)
            {
                EntileSectionNode node = null;
                DeviceRealInfo item = null;
                RealDataTrackObjectInfor info;

                // RefreshTrackList takes the same lock around Add and Copy, so the snapshot never
                // reads a node while its values are being copied.
                lock (ArrEntrleSection)
                {
                    foreach (System.Collections.DictionaryEntry o in ArrEntrleSection)
                    {
                        node = (EntileSectionNode)(o.Value);
                        item = new DeviceRealInfo();
                        info = node.TrackNode;
                        item.strSmeltingID = info.OBJECTID;
                        item.strWorkStatus = info.DEVICESTATES;
                        item.strDeviceCode = info.OBJECTPOS;
                        item.strObjectType = info.OBJECTTYPE;
                        item.FrontPos = info.FRONTPOS;
                        item.FrontID = info.FRONTID;
                        // The key is the node's OBJECTPOS. Nodes are stored under that value and
                        // looked up by it, so each position gives one entry.
                        rtList.Add(item.strDeviceCode, item);
                    }
                }
            }

            return rtList;
        }

        /// <summary>
        /// 刷新数据.
        /// </summary>
        public void CallFreshData()
        {
            // Only the exception message is traced. A failed poll leaves every stored node as it
            // was.
            try
            {
                RefreshData();
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        private bool _bNeedRefresh;
        /// <summary>
        /// 需要刷新.
        /// </summary>
        public bool bNeedRefresh
        {
            get { return _bNeedRefresh; }
            set { _bNeedRefresh = value; }
        }

        /// <summary>
        /// 刷新数据.
        /// </summary>
        public void RefreshData()
        {
            // Cleared first, so a reader polling bNeedRefresh sees false while the refresh runs.
            _bNeedRefresh = false;

            try
            {
                // 刷新轨迹号
                RefreshEntrleIndex();
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            finally
            {
                // Set in finally, so it becomes true after every attempt, whether or not new data
                // was applied.
                bNeedRefresh = true;
            }
        }

        /// <summary>
        /// Calls getTrackInfoArray on the server and maps each row of the first table to a
        /// RealDataTrackObjectInfor. It returns null, not an empty list, when no DataSet or no
        /// table comes back, and RefreshTrackList then stops.
        /// </summary>
        public ArrayList GetTrackList()
        {
            ArrayList trackObjs = null;

            string strValue = "";
            DataSet ds = (DataSet)FuncPack.getTrackInfoArray(GlobalResource.ServerName,
                GlobalResource.ServerClass, "getTrackInfoArray", null, out strValue);

            if (ds == null || ds.Tables.Count == 0)
                return trackObjs;

            // 实体信息
            trackObjs = new ArrayList();

            RealDataTrackObjectInfor trackObj;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                trackObj = new RealDataTrackObjectInfor();
                // A DBNull column gives an empty string through ToString.
                trackObj.DEVICESTATES = dr["DEVICESTATES"].ToString();
                trackObj.OBJECTID = dr["OBJECTID"].ToString();
                trackObj.OBJECTPOS = dr["OBJECTPOS"].ToString();
                trackObj.OBJECTTYPE = dr["OBJECTTYPE"].ToString();
                trackObj.FRONTPOS = dr["FRONTPOS"].ToString();
                trackObj.FRONTID = dr["FRONTID"].ToString();
                trackObj.POTNO = dr["POTNO"].ToString();

                trackObjs.Add(trackObj);
            }

            return trackObjs;
        }

        // 比较两个素材位置节点的值
        private bool Compare(ref RealDataTrackObjectInfor src, ref RealDataTrackObjectInfor target)
        {
            // 设备状态
            if (src.DEVICESTATES != target.DEVICESTATES)
                return false;

            // 工序号
            if (src.OBJECTID != target.OBJECTID)
                return false;

            if (src.POTNO != target.POTNO)
                return false;

            if (src.OBJECTTYPE != target.OBJECTTYPE || src.FRONTPOS != target.FRONTPOS || src.FRONTID != target.FRONTID)
                return false;

            return true;
        }

        /// <summary>
        /// 刷新特殊钢的轨迹号.
        /// </summary>
        private bool RefreshEntrleIndex()
        {
            
            bool bTrackRef = false;         // 轨迹号刷新
            // Nothing here sets this, so the result depends only on RefreshTrackList.
            bool bGzPosChange = false;      // 过钢台刷新


            if (RefreshTrackList())
            {
                bTrackRef = true;
            }

            if (bTrackRef || bGzPosChange)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 刷新轨迹号
        /// </summary>
        /// <returns></returns>
        private bool RefreshTrackList()
        {
            bool bChanged = false;

            ArrayList trackObjs = null;
            trackObjs = GetTrackList();
            if (trackObjs == null)
                return bChanged;

            foreach (object o in trackObjs)
            {
                RealDataTrackObjectInfor rt = (RealDataTrackObjectInfor)o;
                // Only IDLE rows with an object id are rewritten. The new state comes from the
                // first three characters of OBJECTPOS.
                if (rt.OBJECTID != null && rt.DEVICESTATES == "IDLE")
                {
                    // Positions ending in OVER, IDLE, BILL or STER keep IDLE. For example, "CCM01"
                    // has suffix "CM01", which is not listed, and prefix "CCM", so its state
                    // becomes MOULDING.
                    string strSuffix = rt.OBJECTPOS.Substring(rt.OBJECTPOS.Length - 4, 4);
                    if (strSuffix == "OVER" || strSuffix == "IDLE" || strSuffix == "BILL" || strSuffix == "STER" )
                    {
                        continue;
                    }

                    string strPrefix = rt.OBJECTPOS.Substring(0, 3);
                    // A prefix not listed below leaves the row IDLE.
                    if (strPrefix == "CCM")
                    {
                        rt.DEVICESTATES = "MOULDING";
                    }
                    else if (strPrefix == "BOF")
                    {
                        rt.DEVICESTATES = "SPRAYSLAG";
                    }
                    else if (strPrefix == "LFS")
                    {
                        rt.DEVICESTATES = "WORK";
                    }
                    else if (strPrefix == "RHS")
                    {
                        rt.DEVICESTATES = "WORK";
                    }
                    else if (strPrefix == "VDS")
                    {
                        rt.DEVICESTATES = "WORK";
                    }
                    else if (strPrefix == "CAS")
                    {
                        rt.DEVICESTATES = "WORK";
                    }
                }
            }

            if (trackObjs == null)
                return false;

            // 刷新轨迹号。如果不存在，要创建
            foreach (object o in trackObjs)
            {
                // A null result means this position has no node yet.
                EntileSectionNode entrleSec = ArrEntrleSection[((RealDataTrackObjectInfor)o).OBJECTPOS];
                if (entrleSec == null)
                {
                    RealDataTrackObjectInfor newTrack = (RealDataTrackObjectInfor)o;
                    // The node keeps its own object, filled by Copy from newTrack.
                    EntileSectionNode posNode = new EntileSectionNode(newTrack);
                    lock (ArrEntrleSection)
                    {
                        ArrEntrleSection.Add(posNode.TrackNode.OBJECTPOS, posNode);
                    }
                    continue;
                }

                // 如果有，只更新值即可。
                RealDataTrackObjectInfor trackValue = entrleSec.TrackNode;
                RealDataTrackObjectInfor posTarget = (RealDataTrackObjectInfor)o;
                // Copying into the existing node keeps references held by other code pointing at
                // the same object. bTrackNodeChange is set to true here and never cleared in this
                // class.
                if (Compare(ref trackValue, ref posTarget) == false)
                {
                    lock (ArrEntrleSection)
                    {
                        entrleSec.TrackNode.Copy(posTarget);
                        entrleSec.bTrackNodeChange = true;
                    }
                    bChanged = true;
                }
            }
            trackObjs.Clear();

            // Returns true only when an existing node changed. Adding a node for a new position
            // does not set bChanged.
            return bChanged;
        }
    }
}

/*
 * Reschedules heat operations against the current clock. BeginCreate aligns each operation's times
 * with now, raises per-device busy-until times in deviceBegin for running ones, and files one copy
 * per operation both in the flat CheckList and under its heat's PlanNode, so a time set through
 * either list shows in the other. CheckBofTime orders operations by route and heats by converter,
 * schedules "C" operations back to back per converter, chains later operations after them, then
 * sorts CheckList by device for Hamonize(), which packs status "03" operations per device. Copy
 * writes results back to the caller's list and empties both lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


namespace Core.Mes.Client.Plan
{
    class PlanCheck
    {
        /// <summary>
        /// Busy-until time per device unit, all stamped with construction time by SetNow.
        /// BeginCreate only raises them through SetDointTime, and CheckBofTime and Hamonize() read
        /// them as earliest starts.
        /// </summary>
        DeviceTime deviceBegin;

        /// <summary>
        /// One PlanNode per distinct HEATNO, each holding that heat's operation copies; readable by
        /// callers until Copy clears it.
        /// </summary>
        public ArrayList PlanNodeList;
        /// <summary>
        /// Holds the same copy objects as PlanNodeList in a flat list; CheckBofTime sorts it by
        /// device code so Hamonize() meets each device's operations together.
        /// </summary>
        private ArrayList CheckList;

        /// <summary>
        /// Per-converter cursors holding the next free start on converters 1 to 3. CheckBofTime
        /// seeds them from deviceBegin plus one minute, and SetBofTime advances them as it places
        /// each "C" operation.
        /// </summary>
        private DateTime dtBof01 = DateTime.MinValue;
        private DateTime dtBof02 = DateTime.MinValue;
        private DateTime dtBof03 = DateTime.MinValue;

        private DateTime dtCCM01 = DateTime.MinValue;
        private DateTime dtCCM02 = DateTime.MinValue;
        private DateTime dtCCM03 = DateTime.MinValue;
        private DateTime dtCCM04 = DateTime.MinValue;

        /// <summary>
        /// Maintenance-window checker. BeginCreateFixTime loads it, and the CheckFixTime calls in
        /// SetBofTime and Hamonize() may move a proposed start through it.
        /// </summary>
        private CheckDeviceFixTimeUsed chkDeviceFixTime = null;

        /// <summary>
        /// Set by the caller. GetCraneTime looks up keys such as "C01_E02" by the primary key of
        /// the first table and reads its "cranetime" column; it falls back to 1 when this is null.
        /// </summary>
        public DataSet dsCrane = null;

        /// <summary>
        /// Captures now for every device before any heat is read, so a device with no running
        /// operation counts as free from construction time onward.
        /// </summary>
        public PlanCheck()
        {
            deviceBegin = new DeviceTime();
            deviceBegin.SetNow();

            PlanNodeList = new ArrayList();
            CheckList = new ArrayList();

            chkDeviceFixTime = new CheckDeviceFixTimeUsed();
        }

        /// <summary>
        /// Maps a three-character device code to its deviceBegin time: the letter picks the device
        /// family and the digits the unit, e.g. "E02" gives LFS02Time. Any unlisted code returns
        /// MinValue.
        /// </summary>
        private DateTime GetDeviceBeginTime(string strCode)
        {
            switch (strCode)
            {
                case "D01":
                    return deviceBegin.Cas01Time;
                case "D02":
                    return deviceBegin.Cas02Time;
                case "D03":
                    return deviceBegin.Cas03Time;
                case "E01":
                    return deviceBegin.LFS01Time;
                case "E02":
                    return deviceBegin.LFS02Time;
                case "E03":
                    return deviceBegin.LFS03Time;
                case "G01":
                    return deviceBegin.CCM01Time;
                case "G02":
                    return deviceBegin.CCM02Time;
                case "G03":
                    return deviceBegin.CCM03Time;
                case "G04":
                    return deviceBegin.CCM04Time;
                case "F01":
                    return deviceBegin.RHS01Time;
                case "F02":
                    return deviceBegin.RHS02Time;
                case "F03":
                    return deviceBegin.RHS03Time;
                case "I01":
                    return deviceBegin.VDS01Time;
                case "I02":
                    return deviceBegin.VDS02Time;
                case "I03":
                    return deviceBegin.VDS03Time;
                case "C01":
                    return deviceBegin.Bof01Time;
                case "C02":
                    return deviceBegin.Bof02Time;
                case "C03":
                    return deviceBegin.Bof03Time;
                default:
                    return DateTime.MinValue;
            }

        }

        /// <summary>
        /// 一炉一炉处理
        /// </summary>
        public void BeginCreate(ref PlanOfStoveFactDetailList detailList, ref PlanOfVStoveList vStoveList)
        {
            // Each entry is normalized by its STATUS string before it is copied. "10" is shrunk so
            // it ends by now, anything ordering after "03" is treated as running and stretched to
            // reach now, and anything else is pushed to start one minute from now.
            int count = detailList.Count;
            PlanOfStoveFactDetail stoveNode = null;
            TimeSpan ts;
            for (int i = 0; i < count; i++)
            {
                stoveNode = detailList[i];
                // Null slots are skipped, so they add nothing to either list.
                if (stoveNode == null) continue;

                string heatState = stoveNode.heatRecord.STATUS;
                decimal workedtime = 0;
                DateTime dtEnd;
                // Status "10": a start in the future is pulled back so the operation ends now, and
                // an end still after now trims FACTTIMEUSED. Example: start 10:00, 50 minutes
                // used, now 10:30 gives an end of 10:50 and a ts of -20 minutes, so FACTTIMEUSED
                // becomes 30.
                if (heatState == "10")
                {
                    workedtime = stoveNode.heatRecord.FACTTIMEUSED;
                    if (stoveNode.heatRecord.FACTSTARTTIME>DateTime.Now)
                    {
                        stoveNode.heatRecord.FACTSTARTTIME = DateTime.Now + new TimeSpan(0, 0, (int)(0-workedtime), 0, 0);
                    }
                    dtEnd = stoveNode.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, (int)workedtime, 0, 0);
                    if (dtEnd > DateTime.Now)
                    {
                        ts = DateTime.Now - dtEnd;
                        stoveNode.heatRecord.FACTTIMEUSED = workedtime + (int)ts.TotalMinutes;
                    }
                    // Keeps at least one minute so later end calculations never fall on or before
                    // the start.
                    if (stoveNode.heatRecord.FACTTIMEUSED < 1) stoveNode.heatRecord.FACTTIMEUSED = 1;
                }
                else if (heatState.CompareTo("03") > 0)
                {
                    workedtime = stoveNode.heatRecord.FACTTIMEUSED;
                    if (stoveNode.heatRecord.FACTSTARTTIME> DateTime.Now)
                    {
                        stoveNode.heatRecord.FACTSTARTTIME = DateTime.Now;
                    }
                    dtEnd = stoveNode.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, (int)workedtime, 0, 0);

                    // If the recorded length would already have ended, the length grows to reach
                    // now and dtEnd becomes now. Example: start 10:00, 20 minutes, now 10:30 gives
                    // a dtEnd of 10:20, so FACTTIMEUSED becomes 30 and dtEnd becomes 10:30.
                    if (dtEnd < DateTime.Now)
                    {
                        ts = DateTime.Now - dtEnd;
                        stoveNode.heatRecord.FACTTIMEUSED = workedtime + (int)ts.TotalMinutes;
                        dtEnd = DateTime.Now;
                    }
                    if (stoveNode.heatRecord.FACTTIMEUSED < 1) stoveNode.heatRecord.FACTTIMEUSED = 1;
                    // Raises the busy-until time of this operation's device. The row id's first
                    // character is the device letter and its third is the unit number, so
                    // Hamonize() starts planned operations on that unit after this end.
                    SetDointTime(stoveNode.heatRecord.DETAILPLANROWID.Substring(2, 1), stoveNode.heatRecord.DETAILPLANROWID.Substring(0, 1), ref deviceBegin, dtEnd);
                }
                else
                {
                    // Any other status: a start already in the past moves to one minute from now,
                    // for both the planned and the actual start. A future start is left as it is,
                    // and the one-minute floor is applied only when the start moves.
                    if (stoveNode.heatRecord.FACTSTARTTIME < DateTime.Now)
                    {
                        stoveNode.heatRecord.PLANSTARTTIME = DateTime.Now+new TimeSpan(0,0,1,0,0);
                        stoveNode.heatRecord.FACTSTARTTIME = DateTime.Now + new TimeSpan(0, 0, 1, 0, 0);
                        if (stoveNode.heatRecord.FACTTIMEUSED < 1) stoveNode.heatRecord.FACTTIMEUSED = 1;
                    }
                }
                // The same copy object goes into CheckList and into the heat's SubNodeList, which
                // is why times set by SetBofTime are seen by Hamonize() and by Copy.
                PlanOfStoveFactDetail detail = new PlanOfStoveFactDetail();
                detail.Copy(ref stoveNode);
                CheckList.Add(detail);
                // Operations are grouped by HEATNO. The first operation of a heat creates its
                // PlanNode, which takes route, cast number, state and sequence from the vStoveList
                // entry keyed by V_HEAT_ID.
                PlanNode node = FindeNode(stoveNode.heatRecord.HEATNO);
                if (node == null)
                {
                    node = new PlanNode();
                   
                    node.HeatID = stoveNode.heatRecord.HEATNO;
                    node.vHeatID = stoveNode.heatRecord.V_HEAT_ID;
                    node.SubNodeList.Add(detail);
                    PlanOfVStove vStove=vStoveList[node.vHeatID];
                    if (vStove != null)
                    {
                        node.strRoute = vStove.planSteelFurnace.PLAN_ROUTE;
                        node.CastNo = vStove.planSteelFurnace.CAST_NO;
                        node.HeatState = vStove.planSteelFurnace.HEAT_STATE;
                        // A CAST_SEQ that is not an integer is ignored, leaving CastSeq at 0.
                        try
                        {
                            node.CastSeq = int.Parse(vStove.planSteelFurnace.CAST_SEQ);
                        }
                        catch
                        { }
                    }
                    else
                    {
                        // Without a matching vStove the node has no route, so CheckBofTime falls
                        // back to sorting its operations by device letter.
                        node.HeatState = stoveNode.heatRecord.STATUS;
                    }
                    PlanNodeList.Add(node);
                }
                else
                {
                    node.SubNodeList.Add(detail);
                }

                // Only the "C" operation fixes the heat's converter and begin time: status "03"
                // uses the planned start and any other status the actual one. The character at
                // index 2 becomes StoveNum; a failed parse leaves the previous value, which is 0
                // for a new node.
                if (stoveNode.heatRecord.DETAILPLANROWID.Substring(0, 1) == "C")
                {
                   
                    if (heatState == "03")
                    {
                        node.BeginTime = stoveNode.heatRecord.PLANSTARTTIME;
                       
                    }
                    else
                    {
                        node.BeginTime = stoveNode.heatRecord.FACTSTARTTIME;
                    }
                    try
                    {
                        node.StoveNum = int.Parse(stoveNode.heatRecord.DETAILPLANROWID.Substring(2, 1));
                    }
                    catch
                    { }
                }
            }

        }

        /// <summary>
        /// Loads and sorts the maintenance windows into the checker that SetBofTime and Hamonize()
        /// consult, so it must run before CheckBofTime for the windows to count there.
        /// </summary>
        public void BeginCreateFixTime( ref PlanOfFixList fixList)
        {
            chkDeviceFixTime.Create(ref fixList);
            chkDeviceFixTime.Sort();
        }

        /// <summary>
        /// Gives the node fixed defaults for each of its five duration fields, but only when it has
        /// no VworkTime yet. A node that already has one keeps it.
        /// </summary>
        private void SetWorkTime(ref PlanNode node, string steelCode)
        {
            if (node.workTime == null)
            {
                node.workTime = new VworkTime();
                node.workTime.ar = 15;
                node.workTime.bof = 38;
                node.workTime.ccm = 38;
                node.workTime.lf = 20;
                node.workTime.rh = 20;
            }
        }

        /// <summary>
        /// Runs the converter pass. It puts each heat's operations in route order, orders the heats
        /// per converter, schedules each heat with SetBofTime, and finally sorts CheckList for
        /// Hamonize().
        /// </summary>
        public void CheckBofTime()
        {
            int i = 0;
            PlanNode node;
            while (i < PlanNodeList.Count)
            {
                node = PlanNodeList[i] as PlanNode;

                if (node == null)
                {
                    i++;
                    continue;
                }
                // With a route, operations sort by the position of their device letter in it, and
                // letters absent from the route get IndexOf -1 and come first. Without a route
                // they sort alphabetically by letter.
                if (node.strRoute != null && node.strRoute != "")
                {
                   DeviceRouteCompare cmp = new DeviceRouteCompare(node.strRoute);
                    node.SubNodeList.Sort(cmp);
                }
                else
                {
                    DeviceCodeCompare cmp = new DeviceCodeCompare();
                    node.SubNodeList.Sort(cmp);
                }
                
                
                i++;
            }
            // Heats sort by StoveNum, then by HeatState descending, then by HeatID. SetBofTime
            // hands out each converter's slots in this order, so heats earlier in the list get the
            // earlier starts on their converter.
            PlanNodeCompareByHeatNO subCmp = new PlanNodeCompareByHeatNO();
            PlanNodeList.Sort(subCmp);

            // Each converter cursor starts one minute after that converter's busy-until time,
            // leaving a one-minute gap after any running heat.
            dtBof01 = deviceBegin.Bof01Time+new TimeSpan(0,0,1,0,0);
            dtBof02 = deviceBegin.Bof02Time+new TimeSpan(0,0,1,0,0);
            dtBof03 = deviceBegin.Bof03Time+new TimeSpan(0,0,1,0,0);



            for (i = 0; i < PlanNodeList.Count;i++ )
            {
                node = PlanNodeList[i] as PlanNode;

                SetBofTime(ref node);
                
            }

            // The device order (see DeviceCompare) groups CheckList by device code with actual
            // start as tiebreak, which is the grouping Hamonize() walks.
            DeviceCompare dvCmp = new DeviceCompare();
            CheckList.Sort(dvCmp);




        }

        /// <summary>
        /// 按浇次调整时间
        /// </summary>
        /// <param name="castList"></param>
        public void Hamonize(ref PlanOfCastList castList)
        {
            // Each cast is adjusted on its own according to its STATUS. castDur is taken before
            // any change, so branches that move one end can keep the original length.
            for (int i = 0; i < castList.Count; i++)
            {
               
                PlanOFCast cast = castList[i];
                string status = cast.planCast.STATUS;
                TimeSpan castDur = cast.planCast.END_TIME - cast.planCast.STR_TIME;
                // Status "09": a future end is pulled back to now, and a start not yet reached is
                // set so the original length ends there. Example: 11:00 to 12:00 at now 10:30
                // becomes 09:30 to 10:30.
                if (status == "09")
                {
                    if (cast.planCast.END_TIME > System.DateTime.Now)
                    {
                        cast.planCast.END_TIME = System.DateTime.Now;
                    }
                    if (cast.planCast.STR_TIME >= System.DateTime.Now)
                    {
                        cast.planCast.STR_TIME = cast.planCast.END_TIME - castDur;
                    }
                }
                else if (status.CompareTo("04") < 0)
                {
                    // A planned cast whose start has passed moves to now and keeps its length.
                    if (cast.planCast.STR_TIME < System.DateTime.Now)
                    {
                        cast.planCast.STR_TIME = System.DateTime.Now;
                        cast.planCast.END_TIME = cast.planCast.STR_TIME + castDur;
                    }
                    if (cast.planCast.END_TIME < System.DateTime.Now) cast.planCast.END_TIME = cast.planCast.STR_TIME + castDur;

                }
                else
                {
                    // Other statuses from "04" up: a future start moves to now and keeps its
                    // length, and an end that has already passed is stretched to now.
                    if (cast.planCast.STR_TIME > DateTime.Now)
                    {
                        cast.planCast.STR_TIME = DateTime.Now;
                        cast.planCast.END_TIME = DateTime.Now + castDur;
                    }
                    if (cast.planCast.END_TIME < DateTime.Now)
                    {
                        cast.planCast.END_TIME = DateTime.Now;
                    }
                }
            }

        }
        /// <summary>
        /// Packs status "03" non-"C" operations per device in CheckList order. The cursor resets
        /// when the device code changes, to that device's busy-until time plus one minute. Each
        /// operation starts at the later of the cursor and its heat's previous operation end plus
        /// crane time, and the cursor then moves on by FACTTIMEUSED. Example: E01 busy until 10:00
        /// gives 10:01, a predecessor ending at 10:20 lifts this to 10:20, and 30 minutes moves the
        /// cursor to 10:50.
        /// </summary>
        public void Hamonize()
        {
            DateTime dtNextStart = DateTime.MinValue;
            // lastRow holds a "C" code until a non-"C" row is met, so the first such row always
            // differs from it and resets the cursor.
            string strlastRow="C03";
            for (int i = 0; i < CheckList.Count; i++)
            {
                
                PlanOfStoveFactDetail detail = CheckList[i] as PlanOfStoveFactDetail;
                string strRow = detail.heatRecord.DETAILPLANROWID.Substring(0,3);
                // Rows with any other status keep their times.
                if (detail.heatRecord.STATUS != "03") continue;
                // "C" rows were placed by SetBofTime and are skipped here. They still update
                // lastRow, so the next non-"C" row resets the cursor.
                if (strRow.Substring(0, 1) == "C")
                {
                    strlastRow = strRow;
                    continue;
                }
                if (strlastRow.CompareTo(strRow) != 0)
                {
                    strlastRow = strRow;
                    
                    dtNextStart = GetDeviceBeginTime(strRow);
                    dtNextStart += new TimeSpan(0, 0, 1, 0, 0);
                }
                DateTime dtOrigin = detail.heatRecord.FACTSTARTTIME;
                // The heat's own sequence wins when it is later: the operation may not start
                // before its predecessor ends plus crane time.
                DateTime dtPreProcEnd = GetPreProcEndTime(detail.heatRecord.HEATNO, strRow.Substring(0, 1));
                if (dtNextStart < dtPreProcEnd) dtNextStart = dtPreProcEnd;

                // For "G" devices the cursor is also kept past the device's busy-until time.
                if (strRow.Substring(0,1) == "G")
                {
                    DateTime dtDev = GetDeviceBeginTime(strRow);
                    if (dtNextStart < dtDev)
                    {
                        dtNextStart = dtDev + new TimeSpan(0, 0, 1, 0, 0);
                    }
                }

                // This may push dtNextStart past a maintenance window on the device for the given duration.
                chkDeviceFixTime.CheckFixTime(detail.heatRecord.DETAILPLANROWID.Substring(0, 3), ref dtNextStart, (int)detail.heatRecord.FACTTIMEUSED);



                // Both the planned and the actual start take the slot. The cursor moves by
                // FACTTIMEUSED, whereas SetBofTime uses PLANTIMEUSED.
                detail.heatRecord.PLANSTARTTIME = dtNextStart;
                detail.heatRecord.FACTSTARTTIME = dtNextStart;
                dtNextStart += new TimeSpan(0, 0, (int)detail.heatRecord.FACTTIMEUSED, 0, 0);

            }
        }


        /// <summary>
        /// Returns when the operation before the first strCode operation of the heat ends,
        /// including the crane time. It returns MinValue when the heat is unknown or the operation
        /// is its first one, so the caller's max leaves dtNextStart unchanged.
        /// </summary>
        private DateTime GetPreProcEndTime(string heatNo, string strCode)
        {
            for (int i = 0; i < PlanNodeList.Count; i++)
            {
                PlanNode node = PlanNodeList[i] as PlanNode;
                // Heats match by HeatID and only the first matching node is searched. Index 0 of
                // its list is the starting predecessor.
                if (node.HeatID.CompareTo(heatNo) == 0)
                {
                    PlanOfStoveFactDetail taskPre = node.SubNodeList[0] as PlanOfStoveFactDetail;
                    for (int j = 1; j < node.SubNodeList.Count; j++)
                    {
                        PlanOfStoveFactDetail task = node.SubNodeList[j] as PlanOfStoveFactDetail;
                        if (task.heatRecord.DETAILPLANROWID.Substring(0, 1).CompareTo(strCode) != 0)
                        {
                            taskPre = task;
                            continue;
                        }
                        // The crane key joins the two three-character device codes, e.g.
                        // "C01_E02". Example: a predecessor starting at 10:00 with 38 minutes and
                        // a crane time of 4 gives 10:42.
                        int craneMinutes = GetCraneTime(taskPre.heatRecord.DETAILPLANROWID.Substring(0, 3) + "_" + task.heatRecord.DETAILPLANROWID.Substring(0, 3));
                        return taskPre.heatRecord.FACTSTARTTIME + new TimeSpan(0,0,(int)(taskPre.heatRecord.FACTTIMEUSED + craneMinutes),0,0);

                    }
                    return DateTime.MinValue;
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns the heat's first operation whose device letter is strCode, in SubNodeList's
        /// current order, or null if there is none.
        /// </summary>
        private PlanOfStoveFactDetail GetTaskFromNode(ref PlanNode node, string strCode)
        {
            for (int i = 0; i < node.SubNodeList.Count; i++)
            {
                PlanOfStoveFactDetail task = node.SubNodeList[i] as PlanOfStoveFactDetail;
                if (task.heatRecord.DETAILPLANROWID.Substring(0, 1) == strCode)
                {
                    return task;
                }
            }

            return null;
        }

        /// <summary>
        /// Writes every operation copy back into stovelist by DETAILPLANROWID: an existing entry
        /// takes the copy's values through its Copy, and a missing id gets a new entry. Both lists
        /// are cleared afterwards, so PlanNodeList can be read only before this call.
        /// </summary>
        public void Copy(ref PlanOfStoveFactDetailList stovelist)
        {
            int count = PlanNodeList.Count;
            for (int i = 0; i < count; i++)
            {
                PlanNode node = PlanNodeList[i] as PlanNode;
                for (int j = 0; j < node.SubNodeList.Count; j++)
                {
                    PlanOfStoveFactDetail task = (PlanOfStoveFactDetail)node.SubNodeList[j];
                    if (stovelist.ContainsKey(task.heatRecord.DETAILPLANROWID))
                    {
                        stovelist[task.heatRecord.DETAILPLANROWID].Copy(ref task);
                    }
                    else
                    {
                        PlanOfStoveFactDetail detail = new PlanOfStoveFactDetail();
                        detail.Copy(ref task);
                        stovelist.Add(detail.heatRecord.DETAILPLANROWID, detail);
                    }
                }
            }
            Clear();
        }
        /// <summary>
        /// Empties both lists. deviceBegin and the converter cursors are left as they are.
        /// </summary>
        private void Clear()
        {
            PlanNodeList.Clear();
            CheckList.Clear();
        }

        /// <summary>
        /// Returns the first operation with device letter "C", skipping null entries. It returns
        /// null when the heat has none, which makes SetBofTime skip the heat.
        /// </summary>
        private PlanOfStoveFactDetail GetBofFromNode(ref PlanNode node)
        {
            int i = 0;
            while (i < node.SubNodeList.Count)
            {
                PlanOfStoveFactDetail task = node.SubNodeList[i] as PlanOfStoveFactDetail;
                if (task == null)
                {
                    i++;
                    continue;
                }
                if (task.heatRecord.DETAILPLANROWID.Substring(0, 1) == "C")
                {
                    return task;
                }
                i++;
            }
            return null;
        }

        /// <summary>
        /// Places one heat. A status "03" "C" operation takes its converter's cursor, checked
        /// against maintenance windows, and advances it by PLANTIMEUSED; a "C" operation with any
        /// other status only reads the cursor. The resulting time then seeds the walk over the
        /// heat's other operations.
        /// </summary>
        private void SetBofTime(ref PlanNode node)
        {
            PlanOfStoveFactDetail bof = GetBofFromNode(ref node);
            if (bof == null) return;
            DateTime dtNextStart=DateTime.MinValue;
            if (bof.heatRecord.STATUS == "03")
            {
                // StoveNum selects the converter. Any other value leaves dtNextStart at MinValue,
                // which is replaced by now below.
                if (node.StoveNum == 1)
                {

                    chkDeviceFixTime.CheckFixTime("C01", ref dtBof01, (int)bof.heatRecord.PLANTIMEUSED);

                    bof.heatRecord.PLANSTARTTIME = dtBof01;
                    bof.heatRecord.FACTSTARTTIME = dtBof01;

                    // The converter's cursor advances by the heat's duration.
                    dtBof01 += new TimeSpan(0, 0, (int)bof.heatRecord.PLANTIMEUSED, 0, 0);
                    dtNextStart = dtBof01;
                }
                else if (node.StoveNum == 2)
                {
                    chkDeviceFixTime.CheckFixTime("C02", ref dtBof02, (int)bof.heatRecord.PLANTIMEUSED);
                    bof.heatRecord.PLANSTARTTIME = dtBof02;
                    bof.heatRecord.FACTSTARTTIME = dtBof02;
                    dtBof02 += new TimeSpan(0, 0, (int)bof.heatRecord.PLANTIMEUSED, 0, 0);
                    dtNextStart = dtBof02;
                }
                else if (node.StoveNum == 3)
                {
                    chkDeviceFixTime.CheckFixTime("C03", ref dtBof03, (int)bof.heatRecord.PLANTIMEUSED);
                    bof.heatRecord.PLANSTARTTIME = dtBof03;
                    bof.heatRecord.FACTSTARTTIME = dtBof03;
                    dtBof03 += new TimeSpan(0, 0, (int)bof.heatRecord.PLANTIMEUSED, 0, 0);
                    dtNextStart = dtBof03;
                }
            }
            else
            {
                // For a "C" operation in any other status, dtNextStart reads the cursor without
                // moving it. StoveNum values other than 1 and 2 read converter 3's cursor.
                if (node.StoveNum == 1)
                {
                    dtNextStart = dtBof01;
                }
                else if (node.StoveNum == 2)
                {
                    dtNextStart = dtBof02;
                }
                else
                {
                    dtNextStart = dtBof03;
                }
            }
            if (dtNextStart == DateTime.MinValue) dtNextStart = DateTime.Now;

            string prevStatus = "";
            string bofBefore = bof.heatRecord.DETAILPLANROWID.Substring(0, 3);
            int craneFlag = 1;
            // The loop walks the heat's operations in route order and carries dtNextStart forward as
            // the earliest start of the next operation.
            for (int i = 0; i < node.SubNodeList.Count; i++)
            {
                PlanOfStoveFactDetail task = node.SubNodeList[i] as PlanOfStoveFactDetail;
                string strDeviceCode = task.heatRecord.DETAILPLANROWID.Substring(0, 3);
                string strCode = strDeviceCode.Substring(0, 1);
                string taskStatus = task.heatRecord.STATUS;

                // "C" rows add one minute unless their status is "10", giving a gap between the
                // converter's end and the next operation.
                if (strCode == "C")
                {
                    if (taskStatus != "10")
                    {
                        dtNextStart = dtNextStart + new TimeSpan(0, 0, 1, 0, 0);
                    }
                    prevStatus = taskStatus;
                    bofBefore = strDeviceCode;
                    continue;
                }

                // Finished operations are skipped without moving dtNextStart.
                if (taskStatus == "10")
                {
                    prevStatus = taskStatus;
                    continue;
                }

                // Status "03": the operation starts one minute after dtNextStart, or two minutes
                // if the previous operation's status sorts strictly between "03" and "10", and
                // dtNextStart then moves past it by PLANTIMEUSED. Example: dtNextStart 10:40 after
                // a running step with 20 minutes planned gives a start of 10:42 and a cursor of
                // 11:02.
                if (taskStatus == "03")
                {
                    dtNextStart = dtNextStart + new TimeSpan(0, 0, 1, 0, 0);

                    if (prevStatus.CompareTo("03") > 0 && prevStatus.CompareTo("10")<0) 
                    {
                        dtNextStart = dtNextStart + new TimeSpan(0, 0, 1, 0, 0);
                    }
                    task.heatRecord.PLANSTARTTIME = dtNextStart;
                    task.heatRecord.FACTSTARTTIME = dtNextStart;
                    dtNextStart = dtNextStart+new TimeSpan(0,0,(int)task.heatRecord.PLANTIMEUSED,0,0);
                    prevStatus = taskStatus;
                    continue;
                }
                // A running operation pushes dtNextStart to its expected end if that is later.
                DateTime dtTaskEnd = task.heatRecord.FACTSTARTTIME + new TimeSpan(0,0,(int)task.heatRecord.FACTTIMEUSED,0,0);
                if (dtTaskEnd > dtNextStart) dtNextStart = dtTaskEnd;
                prevStatus = taskStatus;
                bofBefore = strDeviceCode;
            }
        }
        /// <summary>
        /// Returns crane minutes for a "from_to" device pair. A null dataset, a missing row or any
        /// lookup or parse failure gives 1, including a table with no primary key for Rows.Find.
        /// </summary>
        private int GetCraneTime(string CraneCode)
        {
            if (dsCrane == null) return 1;
            try
            {
                DataRow dr = dsCrane.Tables[0].Rows.Find(CraneCode);
                if (dr == null)
                {
                    return 1;
                }
                return int.Parse(dr["cranetime"].ToString());
            }
            catch
            { return 1; }

       }

        /// <summary>
        /// Linear search by exact HeatID, so BeginCreate does one scan per operation. It returns
        /// null when no node has that id.
        /// </summary>
        private PlanNode FindeNode(string strHeatID)
        {
            for (int i = 0; i < PlanNodeList.Count; i++)
            {
                PlanNode node = PlanNodeList[i] as PlanNode;
                if (node.HeatID == strHeatID)
                {
                    return node;
                }
            }
          return null;
        }
        /// <summary>
        /// Raises one device's busy-until time to dt and never lowers it. strCode picks the family,
        /// with "V" counting as "C", and pos picks the unit: "1" and "2" map directly and any other
        /// pos goes to unit 3. For "G", "3" maps to unit 3 and anything else to unit 4. Unknown
        /// letters change nothing.
        /// </summary>
        private void SetDointTime(string pos, string strCode, ref DeviceTime dvTime, DateTime dt)
        {
            if (strCode == "V") strCode = "C";
            switch (strCode)
            {
                case "C":
                    if (pos == "1"){
                        if (dvTime.Bof01Time < dt) dvTime.Bof01Time = dt;
                     } else if (pos == "2")
                    {
                        if (dvTime.Bof02Time < dt) dvTime.Bof02Time = dt;
                    }
                    else
                    {
                        if (dvTime.Bof03Time < dt) dvTime.Bof03Time = dt;
                    }
                    break;
                case "D":
                    if (pos == "1")
                    {
                        if (dvTime.Cas01Time < dt) dvTime.Cas01Time = dt;
                    }
                    else if (pos == "2")
                    {
                        if (dvTime.Cas02Time < dt) dvTime.Cas02Time = dt;
                    }
                    else
                    {
                        if (dvTime.Cas03Time < dt) dvTime.Cas03Time = dt;
                    }
                    break;
                case "E":
                    if (pos == "1")
                    {
                        if (dvTime.LFS01Time < dt) dvTime.LFS01Time = dt;
                    }
                    else if (pos == "2")
                    {
                        if (dvTime.LFS02Time < dt) dvTime.LFS02Time = dt;
                    }
                    else
                    {
                        if (dvTime.LFS03Time < dt) dvTime.LFS03Time = dt;
                    }
                    break;
                case "F":
                    if (pos == "1")
                    {
                        if (dvTime.RHS01Time < dt) dvTime.RHS01Time = dt;
                    }
                    else if (pos == "2")
                    {
                        if (dvTime.RHS02Time < dt) dvTime.RHS02Time = dt;
                    }
                    else
                    {
                        if (dvTime.RHS03Time < dt) dvTime.RHS03Time = dt;
                    }
                    break;
                case "I":
                    if (pos == "1")
                    {
                        if (dvTime.VDS01Time < dt) dvTime.VDS01Time = dt;
                    }
                    else if (pos == "2")
                    {
                        if (dvTime.VDS02Time < dt) dvTime.VDS02Time = dt;
                    }
                    else
                    {
                        if (dvTime.VDS03Time < dt) dvTime.VDS03Time = dt;
                    }
                    break;
                case "G":
                    if (pos == "1")
                    {
                        if (dvTime.CCM01Time < dt) dvTime.CCM01Time = dt;
                    }
                    else if (pos == "2")
                    {
                        if (dvTime.CCM02Time < dt) dvTime.CCM02Time = dt;
                    }
                    else if (pos == "3")
                    {
                        if (dvTime.CCM03Time < dt) dvTime.CCM03Time = dt;
                    }
                    else
                    {
                        if (dvTime.CCM04Time < dt) dvTime.CCM04Time = dt;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Orders operations by planned start.
        /// </summary>
        private class CastTaskCompare : IComparer
        {
            public CastTaskCompare()
            {
            }
            public int Compare(object x, object y)
            {
                PlanOfStoveFactDetail his = (PlanOfStoveFactDetail)x;
                PlanOfStoveFactDetail my = (PlanOfStoveFactDetail)y;
                return his.heatRecord.PLANSTARTTIME.CompareTo(my.heatRecord.PLANSTARTTIME);
            }
        }
        /// <summary>
        /// Orders cast nodes by CastID, then by BeginTime.
        /// </summary>
        private class CastNodeCompare : IComparer
        {
            public CastNodeCompare()
            {
            }
            public int Compare(object x, object y)
            {
                CastNode his = (CastNode)x;
                CastNode my = (CastNode)y;
                int i;

                i = his.CastID.CompareTo(my.CastID);
                if (i == 0)
                {
                    return his.BeginTime.CompareTo(my.BeginTime);
                }
                else
                {
                    return i;
                }
            }
        }

        /// <summary>
        /// The per-converter order used by CheckBofTime: StoveNum ascending, HeatState descending
        /// (the second argument is compared first), then HeatID ascending.
        /// </summary>
        private class PlanNodeCompareByHeatNO : IComparer
        {
            public PlanNodeCompareByHeatNO()
            {
            }
            public int Compare(object x, object y)
            {
                PlanNode his = (PlanNode)x;
                PlanNode my = (PlanNode)y;
                int i;
                i = his.StoveNum.CompareTo(my.StoveNum);
                if (i == 0)
                {
                    int j = my.HeatState.CompareTo(his.HeatState);
                    if (j == 0)
                    {
                        return his.HeatID.CompareTo(my.HeatID);
                    }
                    else
                    {
                        return j;
                    }
                }
                else
                {
                    return i;
                }
            }
        }

        /// <summary>
        /// Same as PlanNodeCompareByHeatNO, but it breaks HeatState ties by CastNo, then by
        /// CastSeq.
        /// </summary>
        private class PlanNodeCompareByCastSeq : IComparer
        {
            public PlanNodeCompareByCastSeq()
            {
            }
            public int Compare(object x, object y)
            {
                PlanNode his = (PlanNode)x;
                PlanNode my = (PlanNode)y;
                int i;
                i = his.StoveNum.CompareTo(my.StoveNum);
                if (i == 0)
                {
                    int j = my.HeatState.CompareTo(his.HeatState);
                    if (j == 0)
                    {
                        int k = his.CastNo.CompareTo(my.CastNo);
                        if (k == 0)
                        {
                            return his.CastSeq.CompareTo(my.CastSeq);
                        }
                        else
                        {
                            return k;
                        }
                    }
                    else
                    {
                        return j;
                    }
                }
                else
                {
                    return i;
                }
            }
        }
        /// <summary>
        /// Orders by StoveNum, then by BeginTime.
        /// </summary>
        private class PlanNodeCompare : IComparer
        {
            public PlanNodeCompare()
            {
            }
            public int Compare(object x, object y)
            {
                PlanNode his = (PlanNode)x;
                PlanNode my = (PlanNode)y;
                int i;

                i = his.StoveNum.CompareTo(my.StoveNum);
                if (i == 0)
                {
                    return his.BeginTime.CompareTo(my.BeginTime);
                }
                else
                {
                    return i;
                }
            }
        }

        /// <summary>
        /// Orders operations by where their device letter first appears in the route string, and
        /// letters not in the route compare as -1. ArrayList.Sort is unstable, so operations with
        /// equal positions may come out in any order.
        /// </summary>
        private class DeviceRouteCompare : IComparer
        {
            private string strPlanRoute;
            public DeviceRouteCompare(string strRoute)
            {
                strPlanRoute = strRoute;
            }
            public int Compare(object x, object y)
            {
                PlanOfStoveFactDetail his = (PlanOfStoveFactDetail)x;
                PlanOfStoveFactDetail my = (PlanOfStoveFactDetail)y;
                int i = strPlanRoute.IndexOf(his.heatRecord.DETAILPLANROWID.Substring(0, 1));
                int j = strPlanRoute.IndexOf(my.heatRecord.DETAILPLANROWID.Substring(0, 1));

                return i.CompareTo(j);
            }
        }

        /// <summary>
        /// Orders operations alphabetically by device letter.
        /// </summary>
        private class DeviceCodeCompare : IComparer
        {
            public DeviceCodeCompare()
            {
            }
            public int Compare(object x, object y)
            {
                PlanOfStoveFactDetail his = (PlanOfStoveFactDetail)x;
                PlanOfStoveFactDetail my = (PlanOfStoveFactDetail)y;
                String strHis = his.heatRecord.DETAILPLANROWID.Substring(0, 1);
                String strMy = my.heatRecord.DETAILPLANROWID.Substring(0, 1);

                return strHis.CompareTo(strMy);
            }
        }
        /// <summary>
        /// Orders by three-character device code, with every "I" device before every "G" device,
        /// and by actual start within the same code. Example: "I01" sorts before "G02" even though
        /// G comes earlier in the alphabet.
        /// </summary>
        private class DeviceCompare : IComparer
        {
            public DeviceCompare()
            {
            }
            public int Compare(object x, object y)
            {
                PlanOfStoveFactDetail his = (PlanOfStoveFactDetail)x;
                PlanOfStoveFactDetail my = (PlanOfStoveFactDetail)y;
                String strHis = his.heatRecord.DETAILPLANROWID.Substring(0, 3);
                String strMy = my.heatRecord.DETAILPLANROWID.Substring(0, 3);
                if (strHis.Substring(0, 1).ToUpper() == "I" && strMy.Substring(0, 1).ToUpper() == "G")
                {
                    return (-1);
                }
                else if (strHis.Substring(0, 1).ToUpper() == "G" && strMy.Substring(0, 1).ToUpper() == "I")
                {
                    return (1);
                }

                int i = strHis.CompareTo(strMy);

                if (i == 0)
                {
                    return his.heatRecord.FACTSTARTTIME.CompareTo(my.heatRecord.FACTSTARTTIME);
                }
                else return i;

            }
        }
    }
}

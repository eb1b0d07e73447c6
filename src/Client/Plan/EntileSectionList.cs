/*
 * Stores the live state of each device position. EntileSectionList is a Hashlist read by position
 * string or by index, and each EntileSectionNode owns its own RealDataTrackObjectInfor. The node
 * receives values through Copy, in the constructor and in the TrackNode setter, and never keeps
 * the caller's object as its own.
 */
using System;
using Core.Mes.Gantt.Common;

using Core.Mes.Schedule.Comm;
namespace Core.Mes.Client.Plan
{
    /// <summary>
    /// 实体位置段列表,用于存储实时数据的结果.
    /// </summary>
    public class EntileSectionList:Hashlist
    {
        public EntileSectionList()
        {
        }

        public EntileSectionNode this[string Key]
        {
            get
            {
                return ((EntileSectionNode)base[Key]);
            }
        }

        public EntileSectionNode this[int Index]
        {
            get 
            {
                return ((EntileSectionNode)base[Index]);
            }

        }
    }

    /// <summary>
    /// 实体位置段.
    /// </summary>
    public class EntileSectionNode
    {
        public EntileSectionNode(RealDataTrackObjectInfor PosNode)
        {
            _bTrackChange = false;
            _TrackNode = new RealDataTrackObjectInfor();
            _TrackNode.Copy(PosNode);
        }

        /// <summary>
        /// RefreshTrackList sets this to true when it copies new values into the node.
        /// </summary>
        bool _bTrackChange;
        /// <summary>
        /// 工艺轨迹号发生变化.
        /// </summary>
        public bool bTrackNodeChange
        {
            set
            {
                _bTrackChange = value;
            }
            get
            {
                return _bTrackChange;
            }
        }

        RealDataTrackObjectInfor _TrackNode;
        /// <summary>
        /// 工艺轨迹号.
        /// </summary>
        public RealDataTrackObjectInfor TrackNode
        {
            get
            {
                return _TrackNode;
            }
            set
            {
                // The setter copies into the existing object, so a reference already taken from
                // the getter keeps seeing the current values.
                _TrackNode.Copy(value);
            }
        }
    }
}

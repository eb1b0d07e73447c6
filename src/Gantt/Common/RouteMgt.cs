/*
 * Holds the process route of one plan and task as RouteNode points and draws it as red
 * right-angled paths with arrowheads. The drawing is clipped to the rectangle taken from
 * EquipmentsMgt.RectDraw. The constructor binds devices.CreatePath as the delegate that fills
 * _ArrayPlanPath. NotifyCreatePath stores the ids and refills the list, and ReCreatePath refills
 * it with the stored ids. Draw sorts the nodes by PS.X, Convert turns each pair of neighbouring
 * nodes into a two-segment GraphicsPath in ArrayGraphPath, and each path is stroked and tipped
 * with an arrow.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Core.Mes.Gantt.Common
{
    public class RouteMgt : IDisposable
    {
        public delegate void CreatePathAgent(ref ArrayList arlPlanPath, string strPlanID, string strTaskID);
        /// <summary>
        /// Assigned in the constructor and never replaced.
        /// </summary>
        CreatePathAgent  agentCreatePath = null;
        /// <summary>
        /// 记录工艺路径列表
        /// </summary>
        private ArrayList _ArrayPlanPath;

        /// <summary>
        /// 用于保存画路径的缓存记录
        /// </summary>

        public ArrayList ArrayGraphPath;

        private string m_strPlanID;
        private string m_strTaskID;
        
        /// <summary>
        /// 边界
        /// </summary>
        int _nx;
        /// <summary>
        /// Together with _nx, these form the clip rectangle used by Draw. AdjustPosition fills them
        /// from RectDraw in the constructor, and the X, Y, Width and Height setters can change them
        /// later.
        /// </summary>
        int _ny;
        int _nWidth;
        int _nHeight;
        public int X
        {
            get { return _nx; }
            set{_nx = value;  }
        }
        public int Y
        {
            get { return _ny; }
            set{_ny = value;  }
        }

        public int Width
        {
            get { return _nWidth; }
            set{_nWidth = value;  }
        }

        public int Height
        {
            get { return _nHeight; }
            set{_nHeight = value;  }
        }
        /// <summary>
        /// 总数
        /// </summary>
        public int Count
        {
            get
            {
                // Counts route nodes, not the drawn paths in ArrayGraphPath.
                return this._ArrayPlanPath.Count;
            }
        }
        /// <summary>
        /// 通知创建路径
        /// </summary>
        /// <param name="strPlanID"></param>
        /// <param name="strTaskID"></param>
        public void NotifyCreatePath(string strPlanID, string strTaskID)
        {
            // Cleared first so CreatePath starts from an empty list. The list is passed by ref, so
            // the delegate may also replace it.
            _ArrayPlanPath.Clear();

            m_strPlanID = strPlanID;
            m_strTaskID = strTaskID;

            agentCreatePath.Invoke(ref _ArrayPlanPath, m_strPlanID, m_strTaskID);
        }

        /// <summary>
        /// Uses the ids stored by the last NotifyCreatePath. Before that call, both ids are null.
        /// </summary>
        public void ReCreatePath()
        {
            _ArrayPlanPath.Clear();
            agentCreatePath.Invoke(ref _ArrayPlanPath, m_strPlanID, m_strTaskID);
        }

        public RouteMgt(EquipmentsMgt devices)
        {
            _ArrayPlanPath = new ArrayList();
            ArrayGraphPath = new ArrayList();

            AdjustPosition(ref devices);

            agentCreatePath = new CreatePathAgent(devices.CreatePath);
        }
        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="graph"></param>
        public void Draw(Graphics graph)
        {
           
            // At least two nodes are needed to form a segment, so nothing is drawn otherwise.
            if (_ArrayPlanPath.Count <= 1)
                return;

            // 排序
            Sort();

            // 先把工艺流程的点转化为曲线对象
            Convert();

            // draw
            Pen drawPen = new Pen(Color.Red, 2);
            drawPen.StartCap = LineCap.Flat;
            drawPen.EndCap = LineCap.Flat;
            drawPen.LineJoin = LineJoin.Round;

            // Replace discards any clip the caller had set, and ResetClip below removes this one.
            // The caller's clip is not restored.
            Region region = new Region(new Rectangle( _nx,_ny,_nWidth,_nHeight));
            graph.SetClip(region, CombineMode.Replace);

            int n = ArrayGraphPath.Count;
            for (int i = 0; i < n; i++)
            {
                graph.DrawPath(drawPen, ((PathMananageUPDown)ArrayGraphPath[i]).path);
                ((PathMananageUPDown)ArrayGraphPath[i]).path.StartFigure();

                // The arrow is drawn at PathPoints[2], which the code takes as the end of the
                // vertical segment. Up paths get an arrow pointing up and down paths one pointing
                // down.
                if (((PathMananageUPDown)ArrayGraphPath[i]).up)
                {
                    DrawArrowShapeUp(ref graph, ((PathMananageUPDown)ArrayGraphPath[i]).path.PathPoints[2]);
                }
                else
                {
                    DrawArrowShape(ref graph, ((PathMananageUPDown)ArrayGraphPath[i]).path.PathPoints[2]);
                }                
            }

            graph.ResetClip();
            region.Dispose();
            drawPen.Dispose();
        }

        public void Draw(Bitmap  bm)
        {
            // Draws onto a bitmap through a temporary Graphics that is disposed afterwards.
            Graphics g = Graphics.FromImage(bm);
            Draw(g);
            g.Dispose();
        }
        private void DrawArrowShape(ref Graphics g, PointF pt)
        {
            SolidBrush brush = new SolidBrush(Color.Red);
            PointF[] pts = new PointF[4];
           
            // The tip sits at pt, with a base 6 pixels above it. For pt (100,50), the base is at
            // (96,44) and (104,44), so the arrow points down.
            pts[0] = new PointF(pt.X , pt.Y );
            pts[1] = new PointF(pt.X - 4, pt.Y - 6);
            pts[2] = new PointF(pt.X + 4, pt.Y - 6);
            pts[3] = new PointF(pt.X , pt.Y );
            g.FillPolygon(brush, pts);
            brush.Dispose();
        }
        private void DrawArrowShapeMiddle(ref Graphics g, PointF pt)
        {
            SolidBrush brush = new SolidBrush(Color.Red);
            PointF[] pts = new PointF[4];

            // The base is 6 pixels to the left of the tip, so this arrow points right.
            pts[0] = new PointF(pt.X, pt.Y);
            pts[1] = new PointF(pt.X - 6, pt.Y - 4);
            pts[2] = new PointF(pt.X - 6, pt.Y + 4);
            pts[3] = new PointF(pt.X, pt.Y);
            g.FillPolygon(brush, pts);
            brush.Dispose();
        }
        private void DrawArrowShapeUp(ref Graphics g, PointF pt)
        {
            SolidBrush brush = new SolidBrush(Color.Red);
            PointF[] pts = new PointF[4];

            pts[0] = new PointF(pt.X, pt.Y);
            // The base is 6 pixels below the tip, so this arrow points up.
            pts[1] = new PointF(pt.X - 4, pt.Y + 6);
            pts[2] = new PointF(pt.X + 4, pt.Y + 6);
            pts[3] = new PointF(pt.X, pt.Y);

            g.FillPolygon(brush, pts);
            brush.Dispose();
        }
        /// <summary>
        /// 把工艺路径转化为轨迹图形的方式
        /// </summary>
        public void Convert()
        {
            // The path list is rebuilt from scratch on every call, so Draw recomputes it each
            // time; the paths of the previous call are released first.
            foreach (PathMananageUPDown old in ArrayGraphPath) old.path.Dispose();
            ArrayGraphPath.Clear();
            if (_ArrayPlanPath.Count <= 1)return;

            // Each segment runs from the previous node's PT to the current node's PTail.
            Point lastpoint = ((RouteNode)_ArrayPlanPath[0]).PT;
            bool bLastActive = ((RouteNode)_ArrayPlanPath[0]).m_bActive;
  
            for (int i = 1; i < _ArrayPlanPath.Count; i++)
            {
                GraphicsPath path = new GraphicsPath();
       
                Point ptEnd = ((RouteNode)_ArrayPlanPath[i]).PTail;

                PathMananageUPDown entry = new PathMananageUPDown();
                entry.path = path;

                // Screen Y grows downward, so a larger previous Y means the path rises, and its
                // end switches to PTailDown. For example, lastpoint (10,80), PTail (50,30) and
                // PTailDown (50,40) give lines (10,80)-(50,80)-(50,40).
                if (lastpoint.Y > ptEnd.Y)
                {
                    entry.up = true;
                    ptEnd = ((RouteNode)_ArrayPlanPath[i]).PTailDown;

                }

                // The corner shares the end's X and the start's Y, so every path is one horizontal
                // line then one vertical line.
                Point corner = new Point(ptEnd.X, lastpoint.Y);
                path.AddLine(lastpoint, corner);
                path.AddLine(corner, ptEnd);

                ArrayGraphPath.Add(entry);
                if (!bLastActive )
                    bLastActive =  ((RouteNode)_ArrayPlanPath[i]).m_bActive;

                lastpoint = ((RouteNode)_ArrayPlanPath[i]).PT;
            }
        }
        /// <summary>
        /// 根据工艺节点的位置进行排序
        /// </summary>
        public void Sort()
        {
            // Nodes are ordered left to right by PS.X. ArrayList.Sort is not stable, so nodes with
            // equal X can swap order.
            PositionComparer pc = new PositionComparer();
            _ArrayPlanPath.Sort(pc);
        }

        /// <summary>
        /// 查找到开始工艺计划
        /// </summary>
        /// <param name="strPlanID"></param>
        /// <returns></returns>
        public RouteMgt FindPath(string strPlanID)
        {
            int nCount = _ArrayPlanPath.Count;
            // The list holds the RouteNode points of the one plan this route was created for, so
            // the route itself is the match when it holds that plan's nodes.
            if (nCount > 0 && m_strPlanID == strPlanID)
                return this;

            return null;
        }

        private sealed class PositionComparer : IComparer
        {
            #region IComparer 成员

            public int Compare(Object x, Object y)
            {
                RouteNode nodeA = (RouteNode)x;
                RouteNode nodeB = (RouteNode)y;
                return (nodeA.PS.X.CompareTo(nodeB.PS.X));
            }

            #endregion
        }

        /// <summary>
        /// 根据序号获取对象
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public RouteNode GetPath(int nIndex)
        { 
            return (RouteNode)_ArrayPlanPath[nIndex];
        }
        /// <summary>
        /// 调整屏幕偏移
        /// </summary>
        /// <param name="eqtsMgt"></param>
        public void AdjustPosition(ref EquipmentsMgt eqtsMgt)
        {
            // Called once from the constructor. The values are copied, so later changes to
            // RectDraw are not picked up.
            _nx = eqtsMgt.RectDraw.X;
            _ny = eqtsMgt.RectDraw.Y;
            _nWidth = eqtsMgt.RectDraw.Width;
            _nHeight = eqtsMgt.RectDraw.Height;
        }

        /// <summary>
        /// 内存释放
        /// </summary>
        public void Dispose()
        {
            // The node list is emptied and the drawn paths are released.
            _ArrayPlanPath.Clear();
            foreach (PathMananageUPDown old in ArrayGraphPath) old.path.Dispose();
            ArrayGraphPath.Clear();
        }

        /// <summary>
        /// 管理向上还是向下
        /// </summary>
        private sealed class PathMananageUPDown
        {
            /// <summary>
            /// path is the one to stroke and up selects the arrow direction, as set by Convert.
            /// </summary>
            public GraphicsPath path = null;
            public bool up = false;
            public bool middle = false;
        }
    }
}

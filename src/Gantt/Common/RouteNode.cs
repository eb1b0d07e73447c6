/*
 * Holds four points (PS, PT, PTail, PTailDown) and an active flag for one route node, each
 * readable and writable through a property.
 */
using System.Drawing;


namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// RouteNode 的摘要说明。
	/// </summary>
	public class RouteNode
	{
		private Point _pTailDown = new Point();//下箭头位置。

		public Point PTailDown
		{
			get { return _pTailDown; }
			set { _pTailDown = value; }
		}

		public RouteNode(Point ps, Point pt, Point pTail, Point pTailDown, bool bActive)
		{
			_ps = ps;
			_pt = pt;
			_pTail = pTail;
			_bActive = bActive;
			_pTailDown = pTailDown;
		}

        /// <summary>
        /// This overload leaves PTailDown at its default of (0,0).
        /// </summary>
        public RouteNode(Point ps, Point pt, Point pTail, bool bActive)
		{
			_ps = ps;
			_pt = pt;
			_pTail = pTail;
			_bActive = bActive;
		}

		public bool m_bActive
		{
			get{return _bActive;}
			set{_bActive=value;}
		}
		public Point PS
		{
				get{ return _ps; }
				set{ _ps = value; }
		}
		public Point PT
		{
			get{ return _pt; }
			set{ _pt = value; }
		}
		public Point PTail
		{
			get{ return _pTail; }
			set{ _pTail = value; }
		}
		
		private bool _bActive;
		private Point _ps=new Point(0,0);
		private Point _pt=new Point(0,0);
		private Point _pTail=new Point(0,0);

    }
}

/*
 * Base of the drawn parts of the chart (time rule, equipment area, equipment rows and their status
 * column, and the bars). It holds the drawing rectangle, the row kind and name, the visible time
 * window, the time scale and the colours. The scale is one minute per tick (ScaleUnit) and
 * ScaleLength pixels per minute, with a big tick every ScaleBigUnit ticks; a time t is drawn at
 * RectDraw.X + (t - CurrentTime) in minutes * ScaleLength. Init sets the times, scale and colours
 * to their defaults and leaves RectDraw, UiType and UiName alone, because subclasses set those
 * before they call it.
 */
using System;
using System.Drawing;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 可绘制对象的基类
	/// </summary>
	public class RectBaseObj
	{
		private Rectangle _rectDraw = new Rectangle(0, 0, 0, 0);
		private int _nUiType;
		private string _strUiName = "";
		private Bitmap _bmpMemBuffer;
		private bool _bRefreshed;
		private bool _bLocked;

		private DateTime _dtCurrent;
		private DateTime _dtBegin;
		private DateTime _dtEnd;

		//每分钟的像素数
		private int _nScaleLength;
		//每个小刻度的分钟数
		private int _nScaleUnit;
		//每个大刻度包含的小刻度数
		private int _nScaleBigUnit;
		private bool _bTimeValDblShw;
		private bool _bShowGrid;

		private Color _BckgndColor;
		private Color _BottomLineColor;
		private Color _BigScalePenColor;
		private Color _SmallScalePenColor;
		private Color _SoldLineColor;
		private Color _DashLineColor;

		public RectBaseObj()
		{
			Init();
		}

		/// <summary>
		/// 初始化时间、尺度和颜色
		/// </summary>
		public void Init()
		{
			_dtCurrent = DateTime.Now;
			_dtBegin = _dtCurrent;
			_dtEnd = _dtBegin.AddDays(1);

			_nScaleLength = 2;
			_nScaleUnit = 1;
			_nScaleBigUnit = 15;
			_bTimeValDblShw = true;
			_bShowGrid = false;

			_BckgndColor = Color.White;
			_BottomLineColor = Color.Gray;
			_BigScalePenColor = Color.Black;
			_SmallScalePenColor = Color.Gray;
			_SoldLineColor = Color.Silver;
			_DashLineColor = Color.Gainsboro;

			_bRefreshed = true;
			_bLocked = false;
		}

		public Rectangle RectDraw
		{
			get { return _rectDraw; }
			set { _rectDraw = value; }
		}

		/// <summary>
		/// 设备类型(LG_EQT_CATEGORY的值)
		/// </summary>
		public int UiType
		{
			get { return _nUiType; }
			set { _nUiType = value; }
		}

		/// <summary>
		/// 设备名称
		/// </summary>
		public string UiName
		{
			get { return _strUiName; }
			set { _strUiName = value; }
		}

		/// <summary>
		/// 内存绘图缓冲
		/// </summary>
		public Bitmap BmpMemBuffer
		{
			get { return _bmpMemBuffer; }
			set { _bmpMemBuffer = value; }
		}

		/// <summary>
		/// 需要重绘
		/// </summary>
		public bool Refreshed
		{
			get { return _bRefreshed; }
			set { _bRefreshed = value; }
		}

		public bool Locked
		{
			get { return _bLocked; }
			set { _bLocked = value; }
		}

		/// <summary>
		/// 显示区域左边界的时间
		/// </summary>
		public DateTime CurrentTime
		{
			get { return _dtCurrent; }
			set { _dtCurrent = value; }
		}

		public DateTime BeginTime
		{
			get { return _dtBegin; }
			set { _dtBegin = value; }
		}

		public DateTime EndTime
		{
			get { return _dtEnd; }
			set { _dtEnd = value; }
		}

		/// <summary>
		/// 从BeginTime到EndTime可滚动的步数,每步ScaleBigUnit分钟
		/// </summary>
		public int Duration
		{
			get { return (int)((_dtEnd - _dtBegin).TotalMinutes / _nScaleBigUnit); }
		}

		public int ScaleLength
		{
			get { return _nScaleLength; }
			set { _nScaleLength = value; }
		}

		public int ScaleUnit
		{
			get { return _nScaleUnit; }
			set { _nScaleUnit = value; }
		}

		public int ScaleBigUnit
		{
			get { return _nScaleBigUnit; }
			set { _nScaleBigUnit = value; }
		}

		/// <summary>
		/// 大刻度时间隔一个显示一次
		/// </summary>
		public bool TimeValDblShw
		{
			get { return _bTimeValDblShw; }
			set { _bTimeValDblShw = value; }
		}

		/// <summary>
		/// 绘制刻度网格线
		/// </summary>
		public bool ShowGrid
		{
			get { return _bShowGrid; }
			set { _bShowGrid = value; }
		}

		public Color BckgndColor
		{
			get { return _BckgndColor; }
			set { _BckgndColor = value; }
		}

		public Color BottomLineColor
		{
			get { return _BottomLineColor; }
			set { _BottomLineColor = value; }
		}

		public Color BigScalePenColor
		{
			get { return _BigScalePenColor; }
			set { _BigScalePenColor = value; }
		}

		public Color SmallScalePenColor
		{
			get { return _SmallScalePenColor; }
			set { _SmallScalePenColor = value; }
		}

		public Color SoldLineColor
		{
			get { return _SoldLineColor; }
			set { _SoldLineColor = value; }
		}

		public Color DashLineColor
		{
			get { return _DashLineColor; }
			set { _DashLineColor = value; }
		}

		public void Dispose()
		{
			if (_bmpMemBuffer != null)
			{
				_bmpMemBuffer.Dispose();
				_bmpMemBuffer = null;
			}
		}
	}
}

using System;
using System.Drawing;

namespace Core.Mes.Gantt.Common
{
	//============线用来标志目前线上的时间刻度
	//==========目前定为X轴方向　left:->right
	public class TimeRule : Core.Mes.Gantt.Common.RectBaseObj
	{
		///异步刷新时间标志回调函数
		public TimeRule.TimeEdgeAsyncDelegate _timeAsynAgt;
		//命名，以便可以进行线性拖动
		private bool _bDrag;		
		//记录移动后的位移
		private System.Drawing.Point _pt;
		//本次移动的X轴方向长度
		private int _nOffsetX;
		//本次移动的Y轴方向移动位移
		public int _nOffsetY;


		private Color _LabelColor;

		//原尺度中的时间尺度高度
		private int _nScaleBigHeight;
		//==原尺度中的间隔距离高度
		private int _nScaleSmallHeight;

		public Color m_LabelColor
		{
			get
			{
				return _LabelColor;
			}
			set
			{
				_LabelColor = value;
			}
		}

		public int m_nScaleBigHeight
		{
			get
			{
				return _nScaleBigHeight;
			}
			set
			{
				_nScaleBigHeight = value;
			}
		}


		public int m_nScaleSmallHeight
		{
			get
			{
				return _nScaleSmallHeight;
			}
			set
			{
				_nScaleSmallHeight = value;
			}
		}

		//转换为整型
		private int ConvertToInt(double dbVal)
		{
			return Convert.ToInt32(dbVal);
		}
		

		/// <summary>//触发异步代理
		/// 		/// </summary>
		public void SendNotifyMessage()
		{
			//表示当前主视口的时间！
			_timeAsynAgt(CurrentTime,BeginTime,EndTime);
		}


		//----构造函数
	    //@param	rectRule表示坐标原点位置
		//						  长度表示显示的X轴长度
		//						  宽度表示显示的Y轴宽度
		public TimeRule(System.Drawing.Rectangle rectRule):base()
		{
			RectDraw = rectRule;
			_nOffsetX = 0;
			_nOffsetY = 0;
			Init();		
		}

		/// <summary>
		/// //开始初始化参量
		/// </summary>
		public new void Init()
		{
			_bDrag = false; //不允许移动
			_nScaleBigHeight = 10;//大刻度的高度
			_nScaleSmallHeight = 5;//小刻度的高度

			//默认采用蓝色画笔绘制大刻度时间
			_LabelColor = System.Drawing.Color.Blue;
			base.Init();

		}

		/// <summary>
		/// //开始画大刻度，不threshold长度
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="xPos"></param>
		private void DrawBigScale(Graphics graph,int xPos)
		{
			//画大刻度
			//大刻度线的高度
			Pen penBigScale=new Pen(BigScalePenColor,1F);
			graph.DrawLine(
				penBigScale,
				xPos,
				RectDraw.Bottom-_nScaleBigHeight,
				xPos,
				RectDraw.Bottom);
			//Cleaning Resource
			penBigScale.Dispose();
		}

		/// <summary>
		/// //开始画大刻度，不threshold长度，加对齐时间
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="xPos"></param>
		/// <param name="dt"></param>
		private void DrawBigScale(Graphics graph,int xPos,DateTime dt)
		{
			//画大刻度
			//大刻度线的高度
			Pen penBigScale=new Pen(BigScalePenColor,1F);
			graph.DrawLine(
				penBigScale,
				xPos,
				RectDraw.Bottom-_nScaleBigHeight,
				xPos,
				RectDraw.Bottom);
			//Cleaning Resource
			penBigScale.Dispose();

			//刻度显示的时间
			string strBigTime =String.Format(((dt.Hour < 10)?"0{0}":"{0}") + ":"
				+((dt.Minute < 10)?"0{1}":"{1}"),
				dt.Hour,dt.Minute);

			// The label is drawn in a rectangle that starts 20 px left of the tick. NoClip lets
			// the text reach past it.
			Font fnt=new Font("宋体",8F);
			SolidBrush brushFore=new SolidBrush(this._LabelColor);

			Rectangle rectBigShw=
				new Rectangle(
				xPos-20,//这个值可以任意
				RectDraw.Y + RectDraw.Height  - _nScaleBigHeight - 10,
				xPos + 20,
				RectDraw.Y + RectDraw.Height  - _nScaleBigHeight);
					
	
			StringFormat formatShw=new StringFormat(StringFormatFlags.NoClip);
			graph.DrawString(strBigTime,fnt,brushFore,rectBigShw,formatShw);

			//Cleaning Resource
			formatShw.Dispose();
			fnt.Dispose();
			brushFore.Dispose();
		}

		/// <summary>
		/// 绘制小刻度
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="xPos"></param>
		private void DrawSmallScale(Graphics graph,int xPos)
		{

			//小刻度的高度
			Pen penSmallScale=new Pen(SmallScalePenColor,1f);
			graph.DrawLine(
				penSmallScale,
				xPos,
				RectDraw.Bottom - _nScaleSmallHeight,
				xPos,
				RectDraw.Bottom);
			//Cleaning Resource
			penSmallScale.Dispose();
		}


		/// <summary>
		/// //开始画计算机时的当前刻度
		/// </summary>
		/// <param name="graph"></param>
		private void DrawCurrentTimeLine(Graphics graph)
		{
			//当前出现的范围很可能和将绘画的屏幕范围有起始交点
			//通过计算当前将出现的范围，判断交点

			DateTime dtStart=CurrentTime;
			// The visible span counts RectDraw.Width/ScaleLength minutes in whole numbers. For
			// example, 600 px at 5 px per minute gives 120 minutes.
			DateTime dtEnd =CurrentTime + new TimeSpan(0,0,
				this.RectDraw.Width/this.ScaleLength,
				0,
				0);

			if(DateTime.Now >= dtStart && DateTime.Now <= dtEnd)
			{
				TimeSpan ts = DateTime.Now - dtStart;
				// The pixel position rounds elapsed minutes to a whole number and puts one minute
				// per ScaleLength pixels.
				int xPos=this.RectDraw.X + ConvertToInt(ts.TotalMinutes)* this.ScaleLength;

				Pen pen = new Pen(Color.Red,2F);
				graph.DrawLine(
					pen,
					xPos,
					RectDraw.Y+10,
					xPos,
					RectDraw.Bottom);

				pen.Dispose();
			}

		}

		/// <summary>
		/// //绘制时间偏移	
		/// </summary>
		/// <param name="nLength"></param>
		public void CurrentTimeOffset(int nLength)
		{
			//nLength为偏移像素
			//像素转化为时间，转换有用的像素
			int nMiniutes = nLength / ScaleLength * ScaleUnit;
			TimeSpan tsOffset = new TimeSpan(0,0,nMiniutes,0,0);

			// CurrentTime is clamped to the range from BeginTime to EndTime; listeners are told of
			// the new time even when it was clamped.
			if(CurrentTime + tsOffset>=BeginTime && CurrentTime + tsOffset <= EndTime)
				CurrentTime += tsOffset;
			else
			{
				if(CurrentTime + tsOffset<BeginTime)
					CurrentTime=BeginTime;
				if(CurrentTime + tsOffset>EndTime)
					CurrentTime=EndTime;
			}

			//触发刷新响应
			_timeAsynAgt(CurrentTime,BeginTime,EndTime);
		}
		//----move related operator
		/// <summary>
		/// //指定开始移动，用于在鼠标移动同步开始移动	
		/// </summary>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		public void BeginMove(int xPos,int yPos)
		{
			_pt.X = xPos;
			_pt.Y = yPos;
			_bDrag = true;
		}

		//真实的位移由offset给定
		/// <summary>
		/// //开始按照指定的X,Y进行移动,注意只在X轴方向进行移动
		/// </summary>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		public void Move(int xPos, int yPos)
		{
			if(_bDrag)
			{
				_nOffsetX = xPos-_pt.X;
				_nOffsetY = yPos-_pt.Y;
				// Only whole scale steps are taken from the offset; the rest stays with the drag
				// point, so a slow drag still moves the time.
				_pt.X = xPos - _nOffsetX % ScaleLength;
				_pt.Y = yPos;
				Refreshed = true;

				// The offset is negated, so dragging right moves the view back in time.
				CurrentTimeOffset(-_nOffsetX);
			}
		}
		//给定移动区域后结束移动
		/// <summary>
		/// //结束移动，切换到非拖动状态，重置移动属性	
		/// </summary>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		public void EndMove(int xPos,int yPos)
		{
			if(_bDrag)
			{
				// Only the time moved during the drag; the ruler stays where it is.
				_bDrag = false;
				_nOffsetX=0;
				_nOffsetY=0;
			}
		}
		//----为了提高绘制效率，在绘制屏幕显示时，这里提供了一个刷新菜单
		/// <summary>
		/// //根据当前的状态刷新控件，且不直接显示
		/// </summary>
		/// <param name="graph"></param>
		private void RefreshDraw(Graphics graph)
		{

			//build the picture map;
			if(BmpMemBuffer!=null)
			{
				BmpMemBuffer.Dispose();
			}
			// The buffer is as wide as RectDraw.Right, so it covers the date label area to the
			// left of the ruler. It is redrawn only when Refreshed is set.
			BmpMemBuffer=new Bitmap(RectDraw.Right,RectDraw.Height);
			Graphics g=Graphics.FromImage(BmpMemBuffer);
			RawDraw(g);
			g.Dispose();
			Refreshed=false;
		}

		/// <summary>
		/// //在graph上进行绘制,如有必要使用RefreshDraw函数刷新绘制地图	
		/// </summary>
		/// <param name="graph"></param>
		public void Draw(Graphics graph)
		{
			if(Refreshed)
			{
				RefreshDraw(graph);
			}
			graph.DrawImage(BmpMemBuffer,0,0,RectDraw.Right,RectDraw.Height);
		}

		/// <summary>
		/// 实际绘制明细轧制计划时间轴线，为了解决该控件的问题，先将基准坐标作为原点初始化为0，
		/// 等到重新绘制之后，又将位置信息倒退给数据，以免在其它固件上的错误的表现，按照求解的结论来看
		/// 这样的确是一个很有效的办法.
		/// </summary>
		/// <param name="graph"></param>
		private void RawDraw(Graphics graph)
		{
			Rectangle backGroundRect=RectDraw;
			//背景rect:将左侧区域考虑进去
			int nOffsetX=backGroundRect.Width;
			// The background widens leftward to x=0, which also covers the date label column.
			backGroundRect.Width+=backGroundRect.X;
			backGroundRect.X=0;
			//fill background
			SolidBrush backGroundBRASH= new SolidBrush(BckgndColor);
			graph.FillRectangle(backGroundBRASH,backGroundRect);
			backGroundBRASH.Dispose();

			//top Splitter
			Rectangle splitterRect=new Rectangle(0,RectDraw.Y,RectDraw.Right,2);
			SolidBrush splitterBrush=new SolidBrush(Color.Gray);
			graph.FillRectangle(splitterBrush,splitterRect);
			splitterBrush.Dispose();

			//buttom lines
			Pen btmLinePen=new Pen(BottomLineColor,2F);
			graph.DrawLine(
				btmLinePen,
				RectDraw.X,
				RectDraw.Bottom,
				RectDraw.Right,
				RectDraw.Bottom);
			btmLinePen.Dispose();

			//draw the horizontal line.
			int nNoOfSmallScale=0;
			if(CurrentTime.Minute % ScaleBigUnit != 0)
			{
				// This counts the small ticks before the first big tick aligned to ScaleBigUnit.
				// For example, minute 7 with ScaleBigUnit 5 gives 3.
				nNoOfSmallScale = ScaleBigUnit - CurrentTime.Minute % ScaleBigUnit;
			}

			DateTime dtBig=CurrentTime;
			Rectangle rectDateStringRect=
				new Rectangle(0
				,RectDraw.Top
				,RectDraw.Left
				,RectDraw.Height
				);
			Font fntShow=new Font("宋体",10,FontStyle.Bold);
			SolidBrush shbrsh=new SolidBrush(Color.Red);
			StringFormat shrStyle=new StringFormat();
			shrStyle.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit ;
			shrStyle.LineAlignment = StringAlignment.Far;
			shrStyle.Alignment = StringAlignment.Center;
			graph.DrawString(dtBig.ToString("yyyy年MM月dd日"),fntShow,shbrsh,rectDateStringRect,shrStyle);
			fntShow.Dispose();
			shbrsh.Dispose();
			shrStyle.Dispose();

			// Because of operator precedence this reads as (Minute % ScaleBigUnit) * ScaleUnit.
			if(dtBig.Minute % ScaleBigUnit*ScaleUnit != 0)
			{
				dtBig += new TimeSpan(0,0,nNoOfSmallScale,0,0);
			}

			int iShowVal;
			int nMinute = CurrentTime.Minute % (2*ScaleBigUnit*ScaleUnit);
			// The phase decides whether the first big tick is labelled when labels alternate
			// (TimeValDblShw).
			if(CurrentTime.Minute % (2*ScaleBigUnit*ScaleUnit) > ScaleBigUnit*ScaleUnit)
				iShowVal = 0;
			else if(CurrentTime.Minute % (2*ScaleBigUnit*ScaleUnit) == 0)
				iShowVal = 0;
			else 
				iShowVal = 1;

			TimeSpan tsBigStep=new TimeSpan(0,0,ScaleBigUnit*ScaleUnit,0,0);
			// One tick is drawn every ScaleLength pixels. After each big tick, ScaleBigUnit-1
			// small ticks follow and the label time moves forward by ScaleBigUnit*ScaleUnit
			// minutes.
			for(int i=RectDraw.X;i<RectDraw.Right;i+=ScaleLength)
			{
				if(nNoOfSmallScale==0)
				{
					//当见到nNoOfBigScale为0时，画以为大刻度
					//当显示值状态为0时，显示刻度时间；反之则不显示
					if(TimeValDblShw)
					{
						if(iShowVal%2==0)
							DrawBigScale(graph,i,dtBig);
						else
							DrawBigScale(graph,i);

						iShowVal++;
					}
					else
					{
						DrawBigScale(graph,i,dtBig);
					}
					//大刻度行割出大刻度小格数
					nNoOfSmallScale=ScaleBigUnit-1;
					//时间显示自动断调整到前５个单位时间前的时间
					dtBig+=tsBigStep;
				}
				else
				{
					DrawSmallScale(graph,i);
					nNoOfSmallScale--;
				}
			}

			Rectangle rectFrame=RectDraw;
			rectFrame.X-=1;
			rectFrame.Width+=2;
		}

		#region 委托
        // 定义委托
        public delegate void TimeEdgeAsyncDelegate(DateTime dtCurrent,
            DateTime dtBegin, DateTime dtEnd);
		#endregion
	}//end class
}//end namespace

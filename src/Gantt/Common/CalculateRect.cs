/*
 * Splits a drawing area into the rectangles of a chart layout: a device column on the left, a rule
 * strip on top, the main area, a message column on the right, a tips row along the bottom, and a
 * make-plan button at the right end of that row. The constructor stores the size, sets default
 * ratios and button width, then calls Caculate, which fills the private rectangles. A change to
 * the size, a ratio or the button width only takes effect after Caculate runs again. The
 * main-area, scroll-bar and model properties are worked out on every read from the stored main
 * rectangle and the scroll bar flag.
 */
using System;
using System.Drawing;

namespace Core.Mes.Gantt.Common
{
    public class CalculateRect
    {
        /// <summary>
        /// In Caculate, nHeight sets every horizontal extent (X and Width) and nWidth sets every
        /// vertical one (Y and Height).
        /// </summary>
        private int nHeight;
        private int nWidth;

        private Rectangle rectDevice;
        private Rectangle rectMain;
        private Rectangle rectMessage;
        private Rectangle rectRule;
        private Rectangle rectTips;
        private Rectangle rectMakePlan;

        /// <summary>
        /// Fractions of the area: device and message take a share of the horizontal extent, rule
        /// and tips a share of the vertical extent.
        /// </summary>
        private double _dbDeviceRatio;
        private double _dbMessageRatio;
        private double _dbRuleRatio;
        private double _dbTipsRatio;

        private bool bShowVScrollBar;//是否显示右边的滚动条

        /// <summary>
        /// The scroll bar properties read this flag live, so changing it needs no Caculate call.
        /// </summary>
        public bool m_bShowVScrollBar
        {
            set
            {
                bShowVScrollBar = value;
            }
            get
            {
                return bShowVScrollBar;
            }
        }

        /// <summary>
        /// The setter only stores the value; the rectangles keep their old sizes until Caculate is
        /// called.
        /// </summary>
        public int m_nHeight
        {
            set
            {
                nHeight = value;
            }
            get
            {
                return nHeight;
            }
        }

        public int m_nWidth
        {
            set
            {
                nWidth = value;
            }
            get
            {
                return nWidth;
            }
        }

        /// <summary>
        /// Always reserves a 20 px strip at the bottom for the horizontal scroll bar, and 20 px at
        /// the right when the vertical bar is shown. With defaults on a 1000 by 500 area, rectMain
        /// is 860x425, so this returns 860x405, or 840x405 with the bar.
        /// </summary>
        public Rectangle m_rectMain
        {
            get
            {
                Rectangle rect;
                if (bShowVScrollBar)
                {
                    rect = new Rectangle(rectMain.X, rectMain.Y, rectMain.Width - 20, rectMain.Height - 20);
                }
                else
                {
                    rect = new Rectangle(rectMain.X, rectMain.Y, rectMain.Width, rectMain.Height - 20);
                }

                return rect;
            }
        }

        /// <summary>
        /// The 20 px strip along the bottom of rectMain. With the defaults above, Y = 25 + 425 - 20
        /// = 430. It stops 20 px short on the right when the vertical bar takes that corner.
        /// </summary>
        public Rectangle m_rectHScrollBar
        {
            get
            {
                Rectangle rect;
                if (bShowVScrollBar)
                {
                    rect = new Rectangle(rectMain.X, rectMain.Y + rectMain.Height - 20,
                        rectMain.Width - 20, 20);
                }
                else
                {
                    rect = new Rectangle(rectMain.X, rectMain.Y + rectMain.Height - 20,
                        rectMain.Width, 20);
                }

                return rect;
            }
        }

        /// <summary>
        /// When the bar is hidden, the result is a zero-size rectangle at the bottom-right corner
        /// of rectMain, so anything sized from it takes no space.
        /// </summary>
        public Rectangle m_rectVScrollBar
        {
            get
            {
                Rectangle rect;
                if (bShowVScrollBar)
                {
                    rect = new Rectangle(rectMain.X + rectMain.Width - 20, rectMain.Y,
                        20, rectMain.Height - 20);
                }
                else
                {
                    rect = new Rectangle(rectMain.X + rectMain.Width, rectMain.Y + rectMain.Height, 0, 0);
                }

                return rect;
            }
        }


        public Rectangle m_rectMakePlan
        {
            get
            {
                return rectMakePlan;
            }
        }

        public Rectangle m_rectMessage
        {
            get
            {
                return rectMessage;
            }
        }

        public Rectangle m_rectRule
        {
            get
            {
                return rectRule;
            }
        }

        public Rectangle m_rectTips
        {
            get
            {
                return rectTips;
            }
        }

        public Rectangle m_rectDevice
        {
            get
            {
                return rectDevice;
            }
        }

        /// <summary>
        /// The cell left of the horizontal scroll bar, under the device column. With the defaults
        /// above, it is X 0, Y 25 + 405 = 430, width 140, height 20.
        /// </summary>
        public Rectangle m_rectModel
        {
            get
            {
                return new Rectangle(0, this.m_rectMain.Y + this.m_rectMain.Height, this.m_rectMain.X, this.m_rectHScrollBar.Height);
            }
        }

        /// <summary>
        /// Like every ratio setter, this only stores the value; call Caculate to apply it.
        /// </summary>
        public double m_dbDeviceRatio
        {
            get
            {
                return _dbDeviceRatio;
            }
            set
            {
                _dbDeviceRatio = value;
            }
        }

        public double m_dbMessageRatio
        {
            get
            {
                return _dbMessageRatio;
            }
            set
            {
                _dbMessageRatio = value;
            }
        }

        public double m_dbRuleRatio
        {
            get
            {
                return _dbRuleRatio;
            }
            set
            {
                _dbRuleRatio = value;
            }
        }

        public double m_dbTipsRatio
        {
            get
            {
                return _dbTipsRatio;
            }
            set
            {
                _dbTipsRatio = value;
            }
        }

        /// <summary>
        /// 通过设置 Make Plan 按钮的占用大小，计算panel的大小
        /// </summary>
        public Int32 nMakePlanButtonWidth
        {
            get
            {
                return _MakePlanButtonWidth;
            }
            set
            {
                _MakePlanButtonWidth = value;
            }
        }
        /// <summary>
        /// Width in pixels taken from the right end of the tips row for the make-plan button. The
        /// constructor sets it to 70.
        /// </summary>
        Int32 _MakePlanButtonWidth;

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer, and a midpoint goes to the even
        /// neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private Int32 ConvertToInt(double dbVal)
        {
            return Convert.ToInt32(dbVal);
        }

        /// <summary>
        /// Caculate runs here, so the rectangles are valid as soon as the object exists.
        /// </summary>
        public CalculateRect(int nHeight, int nWidth)
        {
            this.nHeight = nHeight;
            this.nWidth = nWidth;
            bShowVScrollBar = false;
            _dbDeviceRatio = 0.14;
            _dbMessageRatio = 0.0;
            _dbRuleRatio = 0.05;
            _dbTipsRatio = 0.10;
            _MakePlanButtonWidth = 70;
            Caculate();
        }

        /// <summary>
        /// Worked example with defaults, nHeight 1000 and nWidth 500. Device is (0,25,140,425),
        /// main (140,25,860,425), message (1000,0,0,450), rule (140,0,860,25), tips (0,450,930,50)
        /// and make-plan (930,450,70,50).
        /// </summary>
        public void Caculate()
        {
            int nX = 0;
            int nY = 0;
            int nHeightMain = nHeight;
            int nWidthMain = nWidth;

            // nX and nY are both 0, so the drawing extents equal the stored size.
            int nDrawHeight = nHeightMain - nX;
            int nDrawWidth = nWidthMain - nY;

            //rectDevice,所占区域坐标从左上角开始
            rectDevice = new Rectangle();
            rectDevice.X = nX;
            // Starts below the rule strip and is as tall as the space between rule and tips, so it
            // lines up with rectMain.
            rectDevice.Y = ConvertToInt(nY + nDrawWidth * _dbRuleRatio);
            rectDevice.Width = ConvertToInt(nDrawHeight * _dbDeviceRatio);
            rectDevice.Height = ConvertToInt(nDrawWidth * (1 - _dbRuleRatio - _dbTipsRatio));

            //显示部分
            rectMain = new Rectangle();
            // Begins where the device column ends and runs up to the message column, sharing Y and
            // Height with rectDevice.
            rectMain.X = ConvertToInt(nX + nDrawHeight * _dbDeviceRatio);
            rectMain.Y = ConvertToInt(nY + nDrawWidth * _dbRuleRatio);
            rectMain.Width = ConvertToInt(nDrawHeight * (1 - _dbDeviceRatio - _dbMessageRatio));
            rectMain.Height = ConvertToInt(nDrawWidth * (1 - _dbRuleRatio - _dbTipsRatio));

            //Message,坐标从右上角开始
            rectMessage = new Rectangle();
            // Anchored at the right edge. With the default message ratio of 0, its X is the full
            // horizontal extent and its width is 0.
            rectMessage.X = ConvertToInt(nX + nDrawHeight * (1 - _dbMessageRatio));
            rectMessage.Y = nY;
            rectMessage.Height = nDrawWidth;
            rectMessage.Width = ConvertToInt(nDrawHeight * _dbMessageRatio);

            //Rule，坐标从屏幕上方开始
            rectRule = new Rectangle();
            // Sits above rectMain with the same X and Width, so the rule strip and the main area
            // stay aligned.
            rectRule.X = ConvertToInt(nX + nDrawHeight * _dbDeviceRatio);
            rectRule.Y = nY;
            rectRule.Width = ConvertToInt(nDrawHeight * (1 - _dbDeviceRatio - _dbMessageRatio));
            rectRule.Height = ConvertToInt(nDrawWidth * _dbRuleRatio);

            //tips，坐标从最下方开始
            rectTips = new Rectangle();
            rectTips.X = nX;
            // Measured up from the bottom edge: 500 - 500 * 0.10 = 450 with the defaults.
            rectTips.Y = ConvertToInt(nWidth - nDrawWidth * _dbTipsRatio);
            // Spans the full horizontal extent, message share included, minus the button width:
            // 1000 + 0 - 70 = 930 with the defaults.
            rectTips.Width = ConvertToInt(nDrawHeight * (1 - _dbMessageRatio)) + rectMessage.Width - nMakePlanButtonWidth;
            rectTips.Height = ConvertToInt(nDrawWidth * _dbTipsRatio);

            //make plan button
            rectMakePlan = new Rectangle();
            // Placed right after the tips row, so tips and button together fill the bottom row.
            rectMakePlan.X = nX + ConvertToInt(nDrawHeight * (1 - _dbMessageRatio)) + rectMessage.Width - nMakePlanButtonWidth;
            rectMakePlan.Y = ConvertToInt(nWidth - nDrawWidth * _dbTipsRatio);
            rectMakePlan.Width = nMakePlanButtonWidth;
            rectMakePlan.Height = ConvertToInt(nDrawWidth * _dbTipsRatio);

            // Runs after rectTips is set, because it needs the tips height. It shortens the
            // message column so it stops above the tips row: 500 - 50 = 450.
            this.rectMessage.Height -= this.rectTips.Height;

        }
    }
}

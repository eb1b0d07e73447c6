/*
 * Lays out, paints and hit-tests one equipment row of the Gantt chart. The constructor picks a
 * banded background from the row parity and decides which of three status slots are shown. Init
 * must then be called with the row rectangle; it computes the idle circle, slot and title
 * rectangles that Draw and GetDeviceInfo both read. Draw paints the title, the idle circle and
 * each visible slot's image, and GetDeviceInfo maps a click back to the heat id stored for the
 * idle circle or a slot. GetBitmap is separate: it renders red dash bars into a new bitmap that
 * the caller owns.
 */
using System;
using System.Drawing;
using Core.Mes.Client.Plan;
using System.Windows.Forms;
using Core.LgMes.Client.lgGlobalMap;

namespace Core.Mes.Gantt.Common
{
    public class EquipmentState: RectBaseObj
    {
        public const string LGEMS_FILEPATH = "lgmes\\Image\\";

        public enum EQT_STS_TYPE
        {
            EST_IDL, EST_FRT, EST_DEV, EST_BCK, EST_OVR
        };

        public struct EQT_STS
        {
            public Bitmap _imagBmp;     //设备状态图像
            public string _heatID;     //熔炼号
            public string _stsDesc;    //设备状态描述
            public string _stsFile;    //设备状态图像文件名
            public Rectangle _rcImge;   //设备状态图像绘制矩形
            public bool _bVisible;      //设备状态绘制可见
        }
        /// <summary>
        /// Always three slots, indexed 0 to 2. EQT_STS is a struct, so fields must be changed
        /// through the array element, as the constructor does; changing a copied element leaves the
        /// array untouched.
        /// </summary>
        public EQT_STS[] _eqtsts = new EQT_STS[3];
        public Rectangle _rcTitle;             //标题矩形
        public Rectangle _rcIdle;              //空闲状态矩形
        private Color IdleColor = Color.HotPink; //设备空闲状态颜色
        private string _strIdleHeatID;  //空闲状态下所连浇次号
        private int _StrandNum;
        private int _nCastSpeed;
        private int _nSpdOffset;
        public string strIdleHeatID
        {
            get
            {
                return _strIdleHeatID;
            }

            set
            {
                _strIdleHeatID = value;
            }
        }  //空闲状态下所连浇次号
        private StatusCollection _StatusPicture = new StatusCollection();

        public StatusCollection StatusPicture
        {
            get { return _StatusPicture; }
            set { _StatusPicture = value; }
        }

        public int StrandNum
        {
            get { return _StrandNum; }
            set { _StrandNum = value; }
        }

        public int CastSpeed
        {
            get
            {
                return _nCastSpeed;
            }
            set
            {
                _nCastSpeed = value;
            }
        }

        public int SpdOffset
        {
            get
            {
                return _nSpdOffset;
            }
            set
            {
                // Only the last decimal digit is kept, so setting 23 stores 3; a negative value
                // keeps its sign, so -23 stores -3.
                _nSpdOffset = value % 10;
            }
        }

        /// <summary>
        /// Only the parity of nColorSwitch matters, which gives alternating row bands: even rows
        /// get a faint white (alpha 30) and odd rows a stronger pale yellow (alpha 160). nEqtKind
        /// becomes UiType, which later selects the layout in Init.
        /// </summary>
        public EquipmentState(int nColorSwitch, int nEqtKind)
        {
            UiType = nEqtKind;

            BottomLineColor = Color.FromArgb(180, 0x85, 0xa6, 0xc6);
            if (nColorSwitch % 2 == 0)
            {
                BckgndColor = Color.FromArgb(30, 255, 255, 255);
            }
            else
            {
                BckgndColor = Color.FromArgb(160, 240, 240, 208);
            }

            for (int i = 0; i < 3; i++)
            {
                _eqtsts[i]._imagBmp = null;
                _eqtsts[i]._heatID = "";
                _eqtsts[i]._stsDesc = "";
                _eqtsts[i]._stsFile = "";
                _eqtsts[i]._rcImge = new Rectangle(0, 0, 0, 0);

                // Type 6, marked CCM in Init, shows all three slots; every other type hides slot
                // 1, which Init shrinks to a 2-pixel divider between slots 0 and 2.
                if (UiType == 6) _eqtsts[i]._bVisible = true;
                else if (i == 1) _eqtsts[i]._bVisible = false;
                else _eqtsts[i]._bVisible = true;
            }
        }

        /// <summary>
        /// Must run before Draw or GetDeviceInfo, because until then every slot rectangle is empty.
        /// It also clears the idle heat id. After a fixed 51 pixels, the remaining row width is
        /// split evenly among the image slots.
        /// </summary>
        public void Init(Rectangle rect)
        {
            int ImgWidth = 0;
            RectDraw = rect;

            _strIdleHeatID = "";

            switch (UiType)
            {
                case 6:	//CCM
                    // For a 120 x 30 row, ImgWidth = (120 - 51) / 3 = 23, so the slots start at
                    // X+22, X+45 and X+70, and the title starts at X+77 with width 45. The 16 x 16
                    // idle circle sits at X+2, Y+7.
                    _rcIdle = new Rectangle(RectDraw.X + 2, RectDraw.Y + (RectDraw.Height - 16) / 2, 16, 16);
                    ImgWidth = (RectDraw.Width - 25 - 8 - 18) / 3;
                    _eqtsts[0]._rcImge = new Rectangle(RectDraw.X + 20 + 2, RectDraw.Y, ImgWidth, RectDraw.Height);
                    _eqtsts[1]._rcImge = new Rectangle(RectDraw.X + 20 + 2 + ImgWidth, RectDraw.Y, ImgWidth, RectDraw.Height);
                    _eqtsts[2]._rcImge = new Rectangle(RectDraw.X + 20 + 4 + ImgWidth * 2, RectDraw.Y, ImgWidth, RectDraw.Height);
                    _rcTitle = new Rectangle(RectDraw.X + 8 + ImgWidth * 3, RectDraw.Y, RectDraw.Width - (6 + ImgWidth * 3), RectDraw.Height);
                    break;
                default:
                    _rcIdle = new Rectangle(RectDraw.X + 2, RectDraw.Y + (RectDraw.Height - 16) / 2, 16, 16);
                    // The same 120 x 30 row with two slots gives ImgWidth = 69 / 2 = 34: slot 0 at
                    // X+22, slot 1 a 2-pixel strip at X+56, slot 2 at X+58, and the title at X+76
                    // with width 46.
                    ImgWidth = (RectDraw.Width - 25 - 8 - 18) / 2;
                    _eqtsts[0]._rcImge = new Rectangle(RectDraw.X + 20 + 2, RectDraw.Y, ImgWidth, RectDraw.Height);
                    _eqtsts[1]._rcImge = new Rectangle(RectDraw.X + 20 + 2 + ImgWidth, RectDraw.Y, 2, RectDraw.Height);
                    _eqtsts[2]._rcImge = new Rectangle(RectDraw.X + 20 + 4 + ImgWidth, RectDraw.Y, ImgWidth, RectDraw.Height);
                    _rcTitle = new Rectangle(RectDraw.X + 8 + ImgWidth * 2, RectDraw.Y, RectDraw.Width - (6 + ImgWidth * 2), RectDraw.Height);
                    break;
            }
        }

        /// <summary>
        /// The idle circle is checked first and reports index 0 with the idle heat id; otherwise a
        /// visible slot under the point reports index slot+1 and its heat id. If nothing is hit,
        /// strHeatID and nIndex keep the caller's values, so callers should preset them. DeviceName
        /// is always set to UiName.
        /// </summary>
        public void GetDeviceInfo(int xPos, int yPos, ref string DeviceName,ref string strHeatID,ref int nIndex)
        {
            if (_rcIdle.Contains(xPos, yPos))
            {
                DeviceName = UiName;
                strHeatID = _strIdleHeatID;
                nIndex = 0;
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_eqtsts[i]._bVisible)
                    {
                        if (_eqtsts[i]._rcImge.Contains(xPos, yPos))
                        {
                            strHeatID = _eqtsts[i]._heatID;
                            nIndex = i+1;
                        }
                    }
                }

                DeviceName = UiName;
            }
        }

        public void DrawTopLine(Pen pen, Graphics graph)
        {
            graph.DrawLine(pen, RectDraw.X, RectDraw.Y, RectDraw.X + RectDraw.Width, RectDraw.Y);
        }

        public void DrawButtonLine(Pen pen, Graphics graph)
        {
            graph.DrawLine(pen, RectDraw.X, RectDraw.Bottom, RectDraw.X + RectDraw.Width, RectDraw.Bottom);
        }

        /// <summary>
        /// Returns a clone of the image in the first slot whose file name equals strFilePath, or
        /// null if none matches; the caller owns and disposes the clone. A matching slot needs its
        /// image loaded.
        /// </summary>
        private Bitmap GetEquipmentIron(string strFilePath)
        {
            for (int i = 0; i < 3; i++)
            {
                if (_eqtsts[i]._stsFile == strFilePath)
                {
                    return (Bitmap)_eqtsts[i]._imagBmp.Clone();
                }
            }

            return null;

        }
        private Bitmap GetEquipmentIron(int nIndex)
        {
            // Slots are numbered 1 to 3 here.
            if (nIndex < 1 || nIndex > 3) return null;
            else return (Bitmap)_eqtsts[nIndex - 1]._imagBmp.Clone();
        }

        /// <summary>
        /// Every brush, pen, font and format created for the title and idle circle is disposed
        /// before the icons are drawn.
        /// </summary>
        public void Draw(Graphics graph, int nMinHeight)
        {
            //空闲状态     
            StringFormat format = new StringFormat();
            Font font = new Font("宋体", 9);
            SolidBrush brush = new SolidBrush(Color.Black);
            format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            graph.DrawString(UiName, font, brush, _rcTitle, format);

            Pen penIdle = new Pen(brush);
            graph.DrawEllipse(penIdle, _rcIdle);

            // An empty idle heat id paints a white circle; any other value, including null set
            // through strIdleHeatID, fills the circle with IdleColor.
            if (_strIdleHeatID == "")
            {
                SolidBrush tmpBrush = new SolidBrush(Color.White);
                graph.FillEllipse(tmpBrush, _rcIdle);
                tmpBrush.Dispose();
            }
            else
            {
                SolidBrush tmpBrush = new SolidBrush(IdleColor);
                graph.FillEllipse(tmpBrush, _rcIdle);
                tmpBrush.Dispose();
            }


            penIdle.Dispose();
            font.Dispose();
            brush.Dispose();
            format.Dispose();

            for (int i = 0; i < 3; i++)
            {
                if (_eqtsts[i]._bVisible)
                {
                    if (_eqtsts[i]._imagBmp != null)
                    {
                        Rectangle rect = _eqtsts[i]._rcImge;
                        Bitmap pic = new Bitmap(_eqtsts[i]._imagBmp);

                        //图标比例系数计算
                        int nMrgWth = (rect.Height - nMinHeight) / 2;

                        rect.Y += nMrgWth + 7;
                        rect.Height -= 2 * nMrgWth + 8;

                        rect.X += 4;
                        rect.Width -= 8;

                        rect.Width = rect.Width * 2 / 3;
                        rect.Height = rect.Height * 2 / 3;

                        graph.DrawImage(pic, rect);

                        pic.Dispose();
                    }
                }
            }


            Pen penBottom = new Pen(Color.FromArgb(180, 0x85, 0xa6, 0xc6));
            graph.DrawLine(penBottom, RectDraw.X + 2, RectDraw.Bottom, RectDraw.X + RectDraw.Width, RectDraw.Bottom);
            penBottom.Dispose();


        }
        public void FillBKColor(Graphics graph)
        {
            // Overwrites the band colour set by the constructor, so after this call the row's
            // BckgndColor reads white.
            BckgndColor = Color.White;
            SolidBrush brush = new SolidBrush(BckgndColor);
            graph.FillRectangle(brush, RectDraw.X, RectDraw.Y, RectDraw.Width, RectDraw.Height);
            Pen pen = new Pen(SoldLineColor, (float)1.0);
            DrawTopLine(pen, graph);
            DrawButtonLine(pen, graph);
            pen.Dispose();
            brush.Dispose();

        }


        /// <summary>
        /// Builds a bitmap twice as tall as rectActive and draws only in its lower half. Returns
        /// null when the width or the height is zero.
        /// </summary>
        public static Bitmap GetBitmap(Rectangle rectActive, int nVelSet, int nDashOffset)
        {
            if (rectActive.Height == 0 || rectActive.Width == 0) return null;

            Bitmap memoryImage = new Bitmap(rectActive.Width, 2 * rectActive.Height);
            Graphics memoryGrahics = Graphics.FromImage(memoryImage);
            Brush brush = new SolidBrush(Color.Transparent);
            int nBgnYPos = rectActive.Height + 4;
            int nEndYPos = 2 * rectActive.Height - 1;
            int nXpos = rectActive.Width / 3 + 2;

            int grid = 2;

            memoryGrahics.FillRectangle(brush, 0, 0,10,10);
            brush.Dispose();

            // nVelSet 4 draws four vertical lines and 8 draws eight, 2 pixels apart, each 2 *
            // nDashOffset long, starting at Height + 4; any other value returns the blank bitmap.
            // Example: a 60 x 20 rectangle with nVelSet 4 and offset 3 gives lines at x = 20, 22,
            // 24, 26 from y = 24 to 30.
            switch (nVelSet)
            {
                case 4:
                    Pen pen = new Pen(Color.Red, (float)0.7);
                    nXpos = rectActive.Width / 3 - 2;
                    for (int i = 1; i <= 4; i++)
                    {
                        // Any exception from a single line is swallowed, so that line is skipped
                        // and the rest still draw.
                        try
                        {
                            memoryGrahics.DrawLine(pen, nXpos + i * grid, nBgnYPos, nXpos + i * grid, nBgnYPos + 2 * nDashOffset);
                        }
                        catch
                        {
                        }
                    }
                    pen.Dispose();
                    break;

                case 8:
                    pen = new Pen(Color.Red, (float)0.7);
                    nXpos = rectActive.Width / 4 - 2;

                    for (int i = 1; i <= 8; i++)
                    {
                        try
                        {
                            memoryGrahics.DrawLine(pen, nXpos + i * grid, nBgnYPos, nXpos + i * grid, nBgnYPos + 2 * nDashOffset);
                        }
                        catch
                        {
                        }
                    }
                    pen.Dispose();
                    break;

                default:
                    break;
            }
            memoryGrahics.Dispose();

            return memoryImage;
        }
    }
}

/*
 * A Gantt bar for one heat, drawn in three parts. Draw returns at once for a hidden bar. Otherwise
 * DrawNew calls CalculateNew to split the bar's bounds into a strip along the bottom, an info
 * strip on the right and the remaining heat area. It fills each part with its colour, writes the
 * task ID or bar ID in the heat area and "casting no/cast ID" in the info strip, draws the
 * borders, then calls BaseDraw. Layout ratios and colours start with the values from Init and can
 * be changed through the properties before drawing. Compare, Clone and the two ClonePosition
 * overloads let a caller check, copy or shift bar state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
    /// <summary>
    /// 2007-06-09
    /// 对任务单铁水的画法重新定义，
    /// 任务上被规划划度分为三个四个区域：
    /// 1、计划上限、计划下限为使用计划区域
    /// 2、作业下限、计划下限为作业计划路径区域
    /// 3、顺序上限、作业上限为顺序计划路径区域
    /// 4、作业上限、计划上限为工艺路径区域
    /// </summary>
    public class RectHeat : RectBase
    {
        /// <summary>
        /// Minimum widths in pixels that Calculate applies to the two right-hand parts.
        /// </summary>
        private const int nHeatTypeWidth = 15;
        private const int nCCMTypeWidth = 15;

        //区域定义：1、（计划上限、计划下限、开始时间、结束时间）
        private System.Drawing.Rectangle rectPlan;
        //工艺路径区域（作业上限、计划上限、执行开始、执行结束）
        private System.Drawing.Rectangle rectExecute;
        //铸机区域（作业计划路径上限、作业路径下限、执行结束时间、写入类型间）
        private System.Drawing.Rectangle rectCcmType;
        //作业计划路径区域（顺序上限、作业上限、计划开始时间、执行结束时间）
        private System.Drawing.Rectangle rectArrange;
        //使用计划区域
        private System.Drawing.Rectangle rectHeat;

        //===============新增的三个矩形区域==============================
        //（计划上限，计划下限)
        private System.Drawing.Rectangle rectHeatNew;
        //（计划上限，计划下限）
        private System.Drawing.Rectangle RectPlanNew;

        //（作业路上线，计划线下线)
        private System.Drawing.Rectangle rectInfo;

        /// <summary>
        /// Shown together as "casting no/cast ID" in the info strip; PictureConvert fills them from
        /// CAST_SEQ and the cast ID.
        /// </summary>
        private string _strCastingNo;
        private string _strCastID;
        //静态样式
        private string _CcmType;
        //作业计划样式
        private bool _bProgramer;
        //作业执行样式
        private bool _bIpp;
        //本地实时库ID
        private string _strTaskID;

        /// <summary>
        /// Fill colours of the bottom strip, the heat area and the info strip in DrawNew.
        /// </summary>
        private System.Drawing.Color _ColorPlan;
        private System.Drawing.Color _ColorHeat;
        private System.Drawing.Color _ColorCCM;

        private System.Drawing.Color _ColorCcmType;
        //作业路径颜色
        private System.Drawing.Color _ColorArrange;
        //工艺路径颜色
        private System.Drawing.Color _ColorExecute;

        //===========================================
        private float _fPlanRatio;
        /// <summary>
        /// The two width ratios are each a share of the bar width, and their sum sets the width of
        /// the info strip in CalculateNew.
        /// </summary>
        private float _fPathArrangeWRatio;
        private float _fPathArrangeHRatio;
        private float _fExcutionWRatio;

        /// <summary>
        /// 2006-8-1 新增
        /// </summary>
        public string m_strCastingNo
        {
            set
            {
                _strCastingNo = value;
            }
            get
            {
                return _strCastingNo;
            }
        }

        /// <summary>
        /// 2006-8-1 新增
        /// </summary>
        public string m_StrCastID
        {
            set
            {
                _strCastID = value;
            }
            get
            {
                return _strCastID;
            }
        }

        /// <summary>
        /// 2006-8-3 新增
        /// 铸机类型 辆热辆铸 &#8226;
        /// </summary>
        public string m_CcmType
        {
            get
            {
                return _CcmType;
            }
            set
            {
                _CcmType = value;
            }
        }

        /// <summary>
        /// 2006-7-28修改
        /// 作业计划标志,
        /// </summary>
        public bool m_bProgramer
        {
            get
            {
                return _bProgramer;
            }
            set
            {
                _bProgramer = value;
            }
        }

        /// <summary>
        /// 2006-7-28
        /// 作业执行 标志
        /// </summary>
        public bool m_bIpp
        {
            set
            {
                _bIpp = value;
            }
            get
            {
                return _bIpp;
            }
        }

        /// <summary>
        /// 2006-7-28
        /// 任务ID（void ConvertToDataSource）
        /// </summary>
        public string m_strTaskID
        {
            set
            {
                _strTaskID = value;
            }
            get
            {
                return _strTaskID;
            }
        }

        /// <summary>
        /// 计划区域颜色
        /// </summary>
        public System.Drawing.Color ColorPlan
        {
            set
            {
                _ColorPlan = value;
            }
            get
            {
                return _ColorPlan;
            }
        }

        /// <summary>
        /// 作业区域颜色
        /// </summary>
        public System.Drawing.Color ColorHeat
        {
            set
            {
                _ColorHeat = value;
            }
            get
            {
                return _ColorHeat;
            }
        }

        /// <summary>
        /// 铸机区域颜色
        /// </summary>
        public System.Drawing.Color ColorCCM
        {
            set
            {
                _ColorCCM = value;
            }
            get
            {
                return _ColorCCM;
            }
        }

        /// <summary>
        /// 铸机类型颜色
        /// </summary>
        public System.Drawing.Color ColorCcmType
        {
            set
            {
                _ColorCcmType = value;
            }
            get
            {
                return _ColorCcmType;
            }
        }

        /// <summary>
        /// 作业路径颜色
        /// </summary>
        public System.Drawing.Color ColorArrange
        {
            set
            {
                _ColorArrange = value;
            }
            get
            {
                return _ColorArrange;
            }
        }

        /// <summary>
        /// 工艺路径颜色
        /// </summary>
        public System.Drawing.Color ColorExecute
        {
            set
            {
                _ColorExecute = value;
            }
            get
            {
                return _ColorExecute;
            }
        }

        /// <summary>
        /// 计划区域的高度比
        /// </summary>
        public float m_fPlanRatio
        {
            set
            {
                _fPlanRatio = value;
            }
            get
            {
                return _fPlanRatio;
            }
        }

        /// <summary>
        /// 作业路径筷子的键宽比
        /// </summary>
        public float m_fPathArrangeWRatio
        {
            set
            {
                _fPathArrangeWRatio = value;
            }
            get
            {
                return _fPathArrangeWRatio;
            }
        }

        /// <summary>
        /// 作业路径区域的高度比
        /// </summary>
        public float m_fPathArrangeHRatio
        {
            set
            {
                _fPathArrangeHRatio = value;
            }
            get
            {
                return _fPathArrangeHRatio;
            }
        }

        /// <summary>
        /// 工艺路径区域的宽度比
        /// </summary>
        public float m_fExcutionWRatio
        {
            set
            {
                _fExcutionWRatio = value;
            }
            get
            {
                return _fExcutionWRatio;
            }
        }

        //===========================================

        /// <summary>
        /// 2006-5-23
        /// 构造函数,将任务命名为和铁水号相同的名字。
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strPlanID"></param>
        public RectHeat(string strID, string strTaskID, string strPlanID)
        {
            // Sets the three IDs before Init runs; PictureConvert passes the detail row ID, the
            // heat number and the V-stove heat ID.
            m_strID = strID;
            m_strPlanID = strPlanID;
            m_strTaskID = strTaskID;

            Init();
        }

        public RectHeat()
        {
            Init();
        }

        /// <summary>
        /// 初始类
        /// </summary>
        private void Init()
        {
            _bIpp = false;
            _bProgramer = false;
            /////======================新增加的内容=============
            _fPlanRatio = 0.25f;
            _fPathArrangeWRatio = 0.143f;
            _fPathArrangeHRatio = 0.25f;
            _fExcutionWRatio = 0.143f;
            // 计划颜色定义
            _ColorPlan = System.Drawing.Color.FromArgb(128, 0, 0);
            _ColorHeat = System.Drawing.Color.FromArgb(0, 255, 0);

            _ColorCcmType = System.Drawing.Color.FromArgb(128, 128, 128);
            _ColorArrange = System.Drawing.Color.FromArgb(0, 0, 255);
            _ColorExecute = System.Drawing.Color.FromArgb(0, 128, 128);

            rectPlan = new System.Drawing.Rectangle(0, 0, 0, 0);
            rectExecute = new System.Drawing.Rectangle(0, 0, 0, 0);
            rectCcmType = new System.Drawing.Rectangle(0, 0, 0, 0);
            rectArrange = new System.Drawing.Rectangle(0, 0, 0, 0);
            rectHeat = new System.Drawing.Rectangle(0, 0, 0, 0);
            //======================新增== 2007-09-29=============
            RectPlanNew = new System.Drawing.Rectangle(0, 0, 0, 0);
            rectHeatNew = new System.Drawing.Rectangle(0, 0, 0, 0);
            rectInfo = new System.Drawing.Rectangle(0, 0, 0, 0);
            //=====================================================
            _CcmType = "C";
        }

        public bool Compare(ref RectHeat task)
        {
            // Two bars count as equal when their start and end times each differ by at most one
            // second and the plan colour, heat colour, casting number and visibility all match.
            // IDs, ColorCCM and position are not compared.
            if (Math.Abs((BeginTime - task.BeginTime).TotalSeconds) > 1) return false; //时间差在前1S
            if (Math.Abs((EndTime - task.EndTime).TotalSeconds) > 1) return false; //时间差在1S
            if (ColorPlan != task.ColorPlan) return false;
            if (ColorHeat != task.ColorHeat) return false;
            if (m_strCastingNo != task.m_strCastingNo) return false;
            if (Visible != task.Visible) return false;

            return true;
        }

        /// <param name="task"></param>
        public void Clone(ref RectHeat task)
        {
            // Copies the IDs, times, update time, execution flag, horizontal position, plan and
            // heat colours, casting number, CcmType and visibility from task. The cast ID,
            // ColorCCM and the ratios keep their own values.
            m_strID = task.m_strID;
            m_strPlanID = task.m_strPlanID;
            m_strTaskID = task.m_strTaskID;
            BeginTime = task.BeginTime;
            EndTime = task.EndTime;
            m_updateTime = task.m_updateTime;
            m_bIpp = task.m_bIpp;

            this.X = task.X;
            this.Width = task.Width;
            // Y and Height are copied only while this bar is still at Y 10 with Height 100; any
            // other vertical placement is kept.
            if (Y==10&&Height==100)
            {
                this.Y = task.Y;
                this.Height = task.Height;
            }

            _ColorPlan = task._ColorPlan;
            _ColorHeat = task._ColorHeat;
            m_strCastingNo = task.m_strCastingNo;
            _CcmType = task._CcmType;
            this.Visible = task.Visible;
        }

        /// <summary>
        /// 2006-5-23
        /// 克隆该任务到临时位置
        /// </summary>
        /// <param name="SelectedNode"></param>
        public void ClonePosition(ref RectSelected SelectedNode)
        {
            // Takes only the horizontal placement of the selection rectangle and sets bLockChange
            // and Refreshed to true; BeginTime and EndTime are not touched.
            this.X = SelectedNode.rc.X;
            this.Width = SelectedNode.rc.Width;
            bLockChange = true;
            Refreshed = true;
        }

        /// <summary>
        /// 按时间校正任务
        /// </summary>
        /// <param name="nOffsetX"></param>
        public void ClonePosition(int nOffsetX)
        {
            // The width is read before X moves and written back after, so the bar shifts by
            // nOffsetX and keeps its width; X 120 with offset -20 becomes 100.
            int nWidth = Width;
            this.X += nOffsetX;
            this.Width = nWidth;
            bLockChange = true;
            Refreshed = true;
        }

        /// <summary>
        /// 任务时间长度
        /// </summary>
        public int TimeLength
        {
            get
            {
                // Duration in whole minutes, rounded with halves to even: 45 minutes 30 seconds
                // gives 46, and 44 minutes 30 seconds gives 44.
                return Convert.ToInt32((EndTime - this.BeginTime).TotalMinutes);
            }
        }

        public string SaveBH
        {
            get
            {
                // Drops the last two characters of m_strID, so a 12-character ID gives its first
                // 10. An ID shorter than two characters throws ArgumentOutOfRangeException.
                return m_strID.Substring(0, m_strID.Length - 2);
            }
        }

        /// <summary>
        /// 2006-8-1 新增
        /// 转化为Int类型
        /// </summary>
        /// <param name="fValue"></param>
        /// <returns></returns>
        private int ToInt32(float fValue)
        {
            // Rounds to the nearest integer with halves to even, rather than truncating: 30.03
            // gives 30, 7.5 gives 8 and 6.5 gives 6.
            return Convert.ToInt32(fValue);
        }

        /// <summary>
        /// 2006-8-2 新增
        /// 辅助赋值
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        private void rectAssist(ref System.Drawing.Rectangle rect,
            int X, int Y, int Width, int Height)
        {
            // rect is passed by ref because Rectangle is a struct; without ref the fields of a
            // copy would be set and the stored rectangle would stay at zero size.
            rect.X = X;
            rect.Y = Y;
            rect.Width = Width;
            rect.Height = Height;
        }

        /// <summary>
        /// 2007-09-29  新增
        /// </summary>
        private void CalculateNew()
        {
            // Example for a bar at X 0, Y 10, 210 wide and 100 high with the default ratios. planH
            // is 25, so the bottom strip is (0, 85, 210, 25). arrangeW and exectionW are both 30
            // (210 × 0.143 = 30.03), so the info strip is (150, 10, 60, 75) and the heat area is
            // (0, 10, 150, 75). The heat area and info strip meet at one edge without overlapping.
            int planH = ToInt32(this.Height * _fPlanRatio);
            rectAssist(ref RectPlanNew, this.X, this.Y + this.Height - planH, this.Width, planH);
            int arrangeW = ToInt32(this.Width * _fPathArrangeWRatio);
            int exectionW = ToInt32(this.Width * _fExcutionWRatio);
            rectAssist(ref rectInfo, this.X + this.Width - exectionW - arrangeW, this.Y, exectionW + arrangeW, this.Height - planH);
            rectAssist(ref rectHeatNew, this.X, this.Y, this.Width - exectionW - arrangeW, this.Height - planH);
        }

        private void Calculate()
        {
            // This layout splits the right side further: a block arrangeH high at the top right, a
            // block below it down to the bottom strip, and a column exectionW wide to their left.
            // Both right-hand widths are raised to at least 15 pixels. On a 50-pixel bar, 50 ×
            // 0.143 = 7.15 rounds to 7 and is raised to 15, leaving 50 − 15 − 15 = 20 for the heat
            // area.
            int planH = ToInt32(this.Height * _fPlanRatio);
            rectAssist(ref rectPlan, this.X, this.Y + this.Height - planH, this.Width, planH);
            int arrangeH = ToInt32(this.Height * _fPathArrangeHRatio);
            int arrangeW = ToInt32(this.Width * _fPathArrangeWRatio);
            if (arrangeW < nHeatTypeWidth)
                arrangeW = nHeatTypeWidth;
            rectAssist(ref rectArrange, this.X + this.Width - arrangeW, this.Y, arrangeW, arrangeH);
            int nCcmTypeH = this.Height - arrangeH;
            int nCcmTypeW = arrangeW;
            rectAssist(ref rectCcmType, this.X + this.Width - arrangeW, this.Y + arrangeH, arrangeW, this.Height - planH - arrangeH);
            int exectionH = this.Height - planH;
            int exectionW = ToInt32(this.Width * _fExcutionWRatio);
            if (exectionW < nCCMTypeWidth) exectionW = nCCMTypeWidth;
            rectAssist(ref rectExecute, this.X + this.Width - exectionW - arrangeW, this.Y, exectionW, exectionH);
            rectAssist(ref rectHeat, this.X, this.Y, this.Width - exectionW - arrangeW, this.Height - planH);
        }

        /// <summary>
        /// 2006-8-2 新增
        /// </summary>
        /// <param name="graph"></param>
        private void FillRect(ref System.Drawing.Graphics graph,
            Color color, System.Drawing.Rectangle rect)
        {
            // A new brush is created and disposed for each fill.
            System.Drawing.SolidBrush brush = new SolidBrush(color);
            graph.FillRectangle(brush, rect);
            brush.Dispose();
        }

        /// <summary>
        /// 2007-09-29 新增
        /// </summary>
        /// <param name="graph"></param>
        private void DrawNew(System.Drawing.Graphics graph)
        {
            CalculateNew();
            // 计划区域
            FillRect(ref graph, this._ColorPlan, RectPlanNew);
            // 作业区域
            FillRect(ref graph, this._ColorHeat, rectHeatNew);
            // 铸机区域
            FillRect(ref graph, this._ColorCCM, rectInfo);

            System.Drawing.SolidBrush brushHeat;

            //======================================================
            System.Drawing.Font font;
            brushHeat = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

            // Text is drawn only when the heat area is wider than 10 pixels; fills and borders are
            // drawn either way.
            if (rectHeatNew.Width > 10)
            {
                font = new System.Drawing.Font("宋体", 10, System.Drawing.FontStyle.Bold);
                string strLabel = "";
                // The label is the task ID when one is set, which is the heat number when filled
                // by PictureConvert, and the bar ID otherwise.
                if (m_strTaskID == null || m_strTaskID == "")
                {
                    strLabel = m_strID;
                }
                else
                {
                    strLabel = m_strTaskID;
                }

                System.Drawing.SizeF size;
                size = graph.MeasureString(strLabel, font);
                // When the label is wider than the heat area, only the share of characters that
                // fits is kept, taken from the end. Example: 12 characters measuring 100 pixels in
                // a 60-pixel area give a ratio of 0.6 and 7.2 characters. Convert.ToInt32 gives 7,
                // which is not above 7.2, so the last 7 characters remain. Had rounding gone up,
                // as 7.6 to 8, the decrement brings it back to 7.
                float fActual = rectHeatNew.Width / size.Width;
                if (fActual < 1 && fActual > 0)
                {
                    float fKeepLength = strLabel.Length * fActual;
                    int nKeepLength = Convert.ToInt32(fKeepLength);
                    if (nKeepLength > fKeepLength) { nKeepLength--; }
                    strLabel = strLabel.Substring(strLabel.Length - nKeepLength, nKeepLength);
                }
                else if (fActual < 0)
                {
                    strLabel = "";
                }

                System.Drawing.StringFormat sf = new System.Drawing.StringFormat(StringFormatFlags.NoWrap
                    | StringFormatFlags.LineLimit | StringFormatFlags.NoClip);
                sf.Alignment = System.Drawing.StringAlignment.Center;
                System.Drawing.Rectangle rectText = new Rectangle();
                // The text box spans the heat area's width and is centred vertically. The gap is
                // cut to an int before halving, so an area 75 high with text 16.5 high gives 58
                // and a top offset of 29.
                rectText.Size = new Size(rectHeatNew.Width, (int)size.Height);
                rectText.Location = new Point(rectHeatNew.Location.X,
                    rectHeatNew.Location.Y + (int)(rectHeatNew.Height - size.Height) / 2);
                if (m_strTaskID == null || m_strTaskID == "")
                {
                    graph.DrawString(strLabel, font, brushHeat, rectText, sf);
                }
                else
                {
                    graph.DrawString(strLabel + "", font, brushHeat, rectText, sf);

                }

                sf.Dispose();
                font.Dispose();
                //-----------stop

                ////画铸机号
                font = new System.Drawing.Font("宋体", 8, System.Drawing.FontStyle.Bold);
                rectText.Size = new Size(rectInfo.Width, (int)size.Height);
                rectText.Location = new Point(rectInfo.Location.X,
                    rectHeatNew.Location.Y + (int)(rectHeatNew.Height - size.Height) / 2);

                
                graph.DrawString(_strCastingNo + "/" + _strCastID, font, brushHeat, rectText, sf);
                font.Dispose();
            }
            ////=========================================

            System.Drawing.Pen penBorder = new System.Drawing.Pen(System.Drawing.Color.DimGray, 1);
            graph.DrawRectangle(penBorder, RectPlanNew);
            graph.DrawRectangle(penBorder, rectInfo);
            graph.DrawRectangle(penBorder, rectHeatNew);
            penBorder.Dispose();

            BaseDraw(graph);
            brushHeat.Dispose();
        }

        /// <summary>
        /// 2006-8-2 新增
        /// 实质性的实现绘制
        /// </summary>
        /// <param name="graph"></param>
        public void Draw(System.Drawing.Graphics graph)
        {
            // A hidden bar draws nothing at all, including what BaseDraw would paint.
            if (!Visible) return;
            // 2007-09-29 新的画法 
            DrawNew(graph);
        }
    }
}

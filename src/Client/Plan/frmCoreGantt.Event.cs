/*
 * Handles the Gantt form's mouse input, its timed redraw of the time axis, and background polling
 * that pushes live device states onto the drawn equipment lines. A right click hit-tests either
 * the device area or the drawing area and picks a context menu. A mouse drag either draws a new
 * rectangle or resizes or moves the selected node, each time on a fresh copy of the back or front
 * image. RefreshScanDBStatus turns per-feed intervals into pending flags, and RealDBScan consumes
 * the device flag on its own thread, reading through realHelp and writing into
 * _EqtsMgt._arrDevice. initDBScanVariant seeds the intervals, switches and timestamps those checks
 * read, and _bStopThread is the shared signal that ends the scan loops.
 */
#region using

using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using Core.Mes.Gantt.Common;


using Core.Mes.IBaseInterface;
using Core.Mes.Schedule.Comm;
#endregion

namespace Core.Mes.Client.Plan
{
    public partial class frmCoreGantt
    {       
        #region 鼠标及滚轮事件

        /// <summary>
        /// 鼠标右键按下 菜单弹出
        /// </summary>
        private void OnRightMouseDown(object sender, MouseEventArgs e)
        {
            // No context menu is shown unless at least one of the four rights or mode flags is
            // set; ptRightMouseDown is not updated in that case either.
            if ((m_bHaveProgramer == false) && (m_bHaveHarmonizePower == false) && (m_bHarmonize == false) && (m_bScheduleState == false)) return;
            ptRightMouseDown = new Point(e.X, e.Y);

            // There are two paths: inside the device rectangle the click targets one device slot
            // and its work order, and anywhere else it targets the drawing area for area selection
            // and scheduling.
            if (_RectCalcMgt.m_rectDevice.Contains(e.X, e.Y))
            {
                string strHitDeviceName = "";
                string strWortOrderID = "";
                int nDeviceIndex = -1;

                // The hit test fills in the device name, the work order under the cursor and a
                // slot index; the index stays -1 when nothing is hit, and the range check below
                // turns that into an early return.
                _EqtsMgt.GetDeviceInfo(e.X, e.Y, ref strHitDeviceName,ref strWortOrderID,ref nDeviceIndex);

                // The command state is reset before the new target is stored, so a menu command
                // acts on this click and not a previous one; the fields are filled even when the
                // click later returns without a menu.
                this.CommandReset();
                m_HitDeviceName = strHitDeviceName;
                // OBJECTPOS is built from the device name and slot index, and OBJECTID carries the
                // work order for the chosen menu command.
                commandTransObj.OBJECTPOS = GetDeviceCode(m_HitDeviceName, nDeviceIndex);
                commandTransObj.OBJECTID = strWortOrderID;
               
                //异常去回右键菜单
               if (nDeviceIndex >= 4 || nDeviceIndex < 0) return;

                // Only slots 0 to 3 get a menu. Slot 0 needs a work order, converters get no menu
                // there, and the shared idle menu is rebuilt per device type by hiding every item
                // and then showing the ones that device allows.
                if (nDeviceIndex == 0)
                {
                    if (strWortOrderID == "") return;

                    if (strHitDeviceName.Contains("转炉"))
                    {
                        return;
                    }
                    else
                    {
                        // Hiding every item first matters because one menu object serves every
                        // device type; otherwise items shown for an earlier device would stay
                        // visible.
                        menuIDLE.SetMenuVisible(false);

                        // The Contains checks run in order and the first match wins; a name
                        // matching none of them, such as one containing "铸机", falls through to the
                        // last branch.
                        if (strHitDeviceName.Contains("氩站"))
                        {
                            menuIDLE.SetMenuVisible("进站", true);
                            menuIDLE.SetMenuVisible("异常去1#精炼", true);
                            menuIDLE.SetMenuVisible("异常去2#精炼", true);
                        }
                        else if (strHitDeviceName.Contains("精炼"))
                        {
                            menuIDLE.SetMenuVisible("去1#小车", true);
                            menuIDLE.SetMenuVisible("去2#小车", true);
                        }
                        else if (strHitDeviceName.Contains("RH"))
                        {
                            menuIDLE.SetMenuVisible("去1#小车", true);
                            menuIDLE.SetMenuVisible("去2#小车", true);
                        }
                        else if (strHitDeviceName.Contains("VD"))
                        {
                            menuIDLE.SetMenuVisible("去1#处理罐", true);
                            menuIDLE.SetMenuVisible("去2#处理罐", true);
                        }
                        else
                        {
                            menuIDLE.SetMenuVisible("上台", true);
                            menuIDLE.SetMenuVisible("异常回1#精炼", true);
                            menuIDLE.SetMenuVisible("异常回2#精炼", true);
                        }

                        // The menu opens at the click point, which is in form client coordinates.
                        menuIDLE.ShowMenu(this, e.Location);
                    }
                }
                else if (strHitDeviceName.Contains("转炉"))
                {
                    menuCVT.ShowMenu(this, e.Location);
                }
                else if (strHitDeviceName.Contains("氩站"))
                {
                    menuCAS.ShowMenu(this, e.Location);
                }
                else if (strHitDeviceName.Contains("精炼"))
                {
                    // On refining stations slot 2 shows only the stop-heating item and slots 1 and
                    // 3 only the heating item; both items are fetched by their caption text.
                    System.Windows.Forms.MenuItem menuHeat = menuLFS.GetMenu("加热");
                    System.Windows.Forms.MenuItem menuStopHeat = menuLFS.GetMenu("停止加热");

                    if (nDeviceIndex == 2)
                    {
                        menuHeat.Visible = false;
                        menuStopHeat.Visible = true;
                    }
                    else
                    {
                        menuStopHeat.Visible = false;
                        menuHeat.Visible = true;
                    }

                    menuLFS.ShowMenu(this, e.Location);
                }
                else if (strHitDeviceName.Contains("RH"))
                {
                    menuRHS.ShowMenu(this, e.Location);
                }
                else if (strHitDeviceName.Contains("VD"))
                {
                    menuVDS.ShowMenu(this, e.Location);
                }
                else if (strHitDeviceName.Contains("铸机"))
                {
                    menuCCM.ShowMenu(this, e.Location);
                }
            }
            else
            {
                // Outside the device rectangle the click is matched to a device row region instead
                // of a single slot.
                m_HitDeviceName = _EqtsMgt.HitTestDeviceRegion(e.Location);

                System.Windows.Forms.MenuItem menuByStove = menuDrawArea.GetMenu("按炉排程");
                // The scheduling item is enabled only in a region whose name contains "转炉" and
                // disabled everywhere else, so its state never carries over from an earlier click.
                if (m_HitDeviceName.Contains("转炉"))
                {
                    menuByStove.Enabled = true;
                }
                else
                {
                    menuByStove.Enabled = false;
                }
               
                //右键框选使用
                if (rectFind == null)
                    rectFind = new RectSelected(new Rectangle(0, 0, 0, 0));
                else
                {
                    // rectFind is created on the first click and reset on later ones before
                    // FindRect fills it from the click point.
                    rectFind.Reset();
                }
                // objLock is held while FindRect reads the equipment data, so this does not run at
                // the same time as other code that takes the same lock.
                lock (objLock)
                {
                    _EqtsMgt.FindRect(ptRightMouseDown, ref rectFind);
                }
                // The drawing-area menu opens after the selection search, so its commands see
                // rectFind already filled.
                menuDrawArea.ShowMenu(this, e.Location);
            }
        }

        /// <summary>
        /// 滚轮左滑
        /// </summary>
        private void OnWheelBackward(object sender, MouseEventArgs e)
        {
            // A delta of 120 scrolls by 12 and -120 by -12; integer division truncates toward
            // zero, so any delta between -9 and 9 scrolls nothing.
            ScrollBarEvent(e.Delta / 10);
        }

        /// <summary>
        /// 鼠标移动 用于绘制线段时时状态改变
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            #region 甘特图维修处理
            // Without harmonize rights the mouse cannot draw, resize or move anything, and the
            // cursor does not change over the selection.
            if ((m_bHaveHarmonizePower == false)) return;
            #endregion

            // While the button is held, the branches are tried in order: drawing a new rectangle,
            // then resizing when the hover code below has armed a border, then moving the
            // selection.
            if (bMouseDown)
            {
                if (m_enMM == MOUSE_MODE.MM_DRAWING)
                {
                    // Each move redraws the ghost rectangle on a fresh copy of the back image, so
                    // earlier outlines are not left behind.
                    // The previous copy is released first, unless it has become the back image.
                    if (TrackerImage != null && TrackerImage != _imgeDrawBck) TrackerImage.Dispose();
                    TrackerImage = (Bitmap)_imgeDrawBck.Clone();
                    Graphics g = Graphics.FromImage(TrackerImage);
                    Pen pen = new Pen(Color.Black, 1f);

                    // Width and height are signed offsets from the press point, so dragging up or
                    // left of ptStart gives negative values; for example, start (100, 50) and
                    // cursor (80, 70) give width -20 and height 20.
                    DrawingRect = new Rectangle(ptStart.X, ptStart.Y, e.X - ptStart.X, e.Y - ptStart.Y);
                    g.DrawRectangle(pen, DrawingRect);

                    DrawImgOnForm(TrackerImage);

                    // The pen and Graphics are released on every move, while TrackerImage is kept
                    // until the next move replaces it.
                    pen.Dispose();
                    g.Dispose();
                }
                else if (m_enRBorder != RESIZE_BORDER.RB_NONE)//边界调整
                {
                    // Resizing and moving start from the front image when blDraw is set and from
                    // the back image otherwise, and the ghost is drawn over that copy.
                    TrackerImage.Dispose();
                    if (blDraw)
                    {
                        TrackerImage = (Bitmap)_imgeDrawFrt.Clone();
                    }
                    else
                    {
                        TrackerImage = (Bitmap)_imgeDrawBck.Clone();
                    }
                    Graphics graph = Graphics.FromImage(TrackerImage);

                    switch (m_enRBorder)
                    {
                        case RESIZE_BORDER.RB_TOP:
                            // The top and left edges move the origin while the opposite edge stays
                            // fixed, so the size is computed before the origin changes: with Y 100
                            // and height 50 (bottom at 150), a cursor at Y 90 gives height 60 and
                            // then Y 90.
                            SelectedNode.rc.Height = SelectedNode.rc.Y + SelectedNode.rc.Height - e.Y;
                            SelectedNode.rc.Y = e.Y;
                            break;
                        case RESIZE_BORDER.RB_RIGHT:
                            // The right and bottom edges keep the origin and take the size from
                            // the cursor, so X 100 with the cursor at 160 gives width 60; the size
                            // reaches zero or below once the cursor crosses the opposite edge.
                            SelectedNode.rc.Width = e.X - SelectedNode.rc.X;
                            break;
                        case RESIZE_BORDER.RB_BOTTOM:
                            SelectedNode.rc.Height = e.Y - SelectedNode.rc.Y;
                            break;
                        case RESIZE_BORDER.RB_LEFT:
                            SelectedNode.rc.Width = SelectedNode.rc.X + SelectedNode.rc.Width - e.X;
                            SelectedNode.rc.X = e.X;
                            break;
                    }

                    // SelectedNode.rc is changed in place on every move, so the node's rectangle
                    // already holds the new bounds before the button is released.
                    RectTracker rct = new RectTracker();
                    rct.DrawSelectionGhostRect(SelectedNode.rc, TrackerImage);
                    rct.DrawSelectionTrackers(SelectedNode.rc, TrackerImage);

                    DrawImgOnForm(TrackerImage);                    

                    graph.Dispose();

                    // bShouldRePaint records that the selection changed during this drag.
                    bShouldRePaint = true;
                }
                else if (m_enMM == MOUSE_MODE.MM_OBJ_SELECTED)//区域移动
                {
                    TrackerImage.Dispose();
                    if (blDraw)
                    {
                        TrackerImage = (Bitmap)_imgeDrawFrt.Clone();
                    }
                    else
                    {
                        TrackerImage = (Bitmap)_imgeDrawBck.Clone();
                    }
                    // Moves are incremental: the node shifts by the distance since the last event,
                    // then ptStart jumps to the cursor. For example, ptStart (10, 10) and cursor
                    // (15, 12) shift rc by (5, 2), and the next move measures from (15, 12).
                    SelectedNode.rc.X += e.X - ptStart.X;
                    SelectedNode.rc.Y += e.Y - ptStart.Y;
                    ptStart = new Point(e.X, e.Y);

                    Graphics graph = Graphics.FromImage(TrackerImage);

                    RectTracker rct = new RectTracker();
                    rct.DrawSelectionGhostRect(SelectedNode.rc, TrackerImage);
                    rct.DrawSelectionTrackers(SelectedNode.rc, TrackerImage);

                    DrawImgOnForm(TrackerImage);                    

                    graph.Dispose();
                    bShouldRePaint = true;
                }
            }
            else
            {
                // With no button held, hovering over the selected node only sets the cursor and
                // arms m_enRBorder; CursorCheck's status integer is cast straight to
                // RESIZE_BORDER, so both must use the same numbering.
                if (m_enMM == MOUSE_MODE.MM_OBJ_SELECTED)
                {
                    RectTracker rct = new RectTracker();
                    int iStatus = 0;
                    Cursor = rct.CursorCheck(SelectedNode.rc, new Point(e.X, e.Y), ref iStatus);
                    m_enRBorder = (RESIZE_BORDER)iStatus;
                }
            }
        }

        /// <summary>
        /// 滚轮右滑
        /// </summary>
        private void OnWheelForward(object sender, MouseEventArgs e)
        {
            // This uses the same scaling as OnWheelBackward; the sign of e.Delta alone decides the
            // direction.
            ScrollBarEvent(e.Delta / 10);
        }

        #endregion

        #region 定时刷新多线程刷新数据

        /// <summary>
        /// 刷新时间轴并重绘
        /// </summary>
        private void refreshpic()
        {
            // Any failure while moving the axis or repainting is swallowed, so a refresh tick
            // never raises out of this method.
            try
            {
                // The visible window spans from two hours before now to 21 hours after now. The
                // current position is offset from the start by scroll position times ScaleBigUnit
                // minutes, as ScrollBarEvent places it; e.g. position 3 with a unit of 2 gives
                // start + 6 min.
                _timeRuleMgt.BeginTime = DateTime.Now - new TimeSpan(0, 2, 0, 0);

                // EndTime comes from a second read of DateTime.Now, so the window spans 23 hours
                // plus the time between the two reads.
                _timeRuleMgt.EndTime = DateTime.Now + new TimeSpan(0, 21, 0, 0);
                _timeRuleMgt.CurrentTime = _timeRuleMgt.BeginTime + new TimeSpan(0, 0, nScrollBarPosition * _timeRuleMgt.ScaleBigUnit, 0, 0);

                // The axis is marked refreshed and notified before RePaintForm, so the repaint
                // sees the new begin, end and current times.
                _timeRuleMgt.Refreshed = true;
                _timeRuleMgt.SendNotifyMessage();

                RePaintForm();
            }
            catch
            { }
        }

        /// <summary>
        /// 加载甘特图Panel
        /// </summary>
        private void frmCoreGantt_Load(object sender, EventArgs e)
        {
            // UpdateUI(false) runs before any data exists. The fetch runs on a background thread,
            // so Load returns at once and that thread does not keep the process alive on exit.
            m_LastHamonizeTime = DateTime.MinValue;
            //更新有关按钮权限（双处理机恢复功能默认值)
            UpdateUI(false);

            frmSplash = new FormSplash(this);
            //启动数据获取线程
            Thread fetchThread = new Thread(new ThreadStart(DoDataFetchReady));
            fetchThread.IsBackground = true;
            fetchThread.Start();
        }

        #endregion

        /// <summary>
        /// 刷新数据库扫描菜单状态
        /// </summary>
        public void RefreshScanDBStatus()
        {
            #region 定时提取数据

            //计划生成扫描数据库
            if (this.m_bEnableFreshPlanOfMakingBillTimer == true)
            {
                // Each block is the same throttle: when its switch is on and at least its interval
                // in seconds has passed since it last fired, it raises the feed's pending flag and
                // restarts its clock. With a 2-second interval, calls 1.5 s and 2 s after the last
                // firing give no and yes. Flags are only raised here; their readers clear them, as
                // RealDBScan does for the device flag.
                if ((DateTime.Now - m_LastFreshPlanOfMakingBillTime).TotalSeconds >= m_nFreshPlanOfMakingBillFrequence)
                {
                    this.m_bFreshPlanOfMakingBill = true;
                    // The clock restarts at the moment the flag is raised, so the next interval
                    // counts from this check rather than from when the data is read.
                    m_LastFreshPlanOfMakingBillTime = DateTime.Now;
                }
            }

            //ScheDulePlanStove
            if (this.m_bEnableFreshPlanOfStoveTimer == true)
            {
                if ((DateTime.Now - m_LastFreshPlanOfStoveTime).TotalSeconds >= m_nFreshPlanOfStoveFrequence)
                {
                    this.m_bFreshPlanOfStove = true;
                    m_LastFreshPlanOfStoveTime = DateTime.Now;
                }
            }

            //ScheDulePlanStoveDetail
            if (this.m_bEnableFreshPlanOfStoveDetailTimer == true)
            {
                if ((DateTime.Now - m_LastFreshPlanOfStoveDetailTime).TotalSeconds >= m_nFreshPlanOfStoveDetailFrequence)
                {
                    this.m_bFreshPlanOfStoveDetail = true;
                    m_LastFreshPlanOfStoveDetailTime = DateTime.Now;
                }
            }

            //ScheDulePlanIpp
            if (this.m_bEnableFreshPlanOfIppTimer == true)
            {
                if ((DateTime.Now - m_LastFreshPlanOfIppTime).TotalSeconds >= m_nFreshPlanOfIppFrequence)
                {
                    this.m_bFreshPlanOfIpp = true;
                    m_LastFreshPlanOfIppTime = DateTime.Now;
                }
            }

            //ScheDulePlanFix
            if (this.m_bEnableFreshPlanOfFixTimer == true)
            {
                if ((DateTime.Now - m_LastFreshPlanOfFixTime).TotalSeconds >= m_nFreshPlanOfFixFrequence)
                {
                    this.m_bFreshPlanOfFix = true;
                    m_LastFreshPlanOfFixTime = DateTime.Now;
                }
            }

            //PCScheDuleNowRunState
            if (this.m_bEnableFreshRealDataOfDeviceTimer == true)
            {
                // This is the flag RealDBScan waits on; that loop checks once a second, so device
                // data is read at most about once per m_nFreshRealDataOfDeviceFrequence seconds.
                if ((DateTime.Now - m_LastFreshRealDataOfDeviceTime).TotalSeconds >= m_nFreshRealDataOfDeviceFrequence)
                {
                    this.m_bFreshRealDataOfDevice = true;
                    m_LastFreshRealDataOfDeviceTime = DateTime.Now;
                }
            }

            //PCScheDulePlanDetailProduceRecord
            if (this.m_bEnableFreshRealDataOfProduceTimer == true)
            {
                if ((DateTime.Now - m_LastFreshRealDataOfProduceTime).TotalSeconds >= m_nFreshRealDataOfProduceFrequence)
                {
                    this.m_bFreshRealDataOfProduce = true;
                    m_LastFreshRealDataOfProduceTime = DateTime.Now;
                }
            }

            //可监视转炉实时数据（转炉节奏数据）
            if (this.m_bEnableFreshRealDataOfRhythmTime == true)
            {
                if ((DateTime.Now - m_LastFreshRealDataOfRhythmTime).TotalSeconds >= m_nFreshRealDataOfRhythmFrequence)
                {
                    this.m_bFreshRealDataOfRhythm = true;
                    m_LastFreshRealDataOfRhythmTime = DateTime.Now;
                }
            }

            //EquLineLayout_PowerSteel
            if (this.m_bEnableFreshRealDataOfHarmonize == true)
            {
                if ((DateTime.Now - m_LastFreshRealDataOfHarmonize).TotalSeconds >= m_nFreshRealDataOfHarmonize)
                {
                    this.m_bFreshRealDataOfHarmonize = true;
                    m_LastFreshRealDataOfHarmonize = DateTime.Now;
                }
            }

            //炉龄到限信息
            if (this.m_bEnableFreshMicInfo == true)
            {
                if ((DateTime.Now - m_LastFreshMicInfo).TotalSeconds >= m_nFreshMicInfo)
                {
                    this.m_bFreshMicInfo = true;
                    m_LastFreshMicInfo = DateTime.Now;
                }
            }

            //SmeltingSetList 冶炼炉数信息
            if (this.m_bEnableFreshSmeltingSet == true)
            {
                if ((DateTime.Now - m_LastFreshSmeltingSet).TotalSeconds >= m_nFreshSmeltingSet)
                {
                    this.m_bFreshSmeltingSet = true;
                    m_LastFreshSmeltingSet = DateTime.Now;
                }
            }

            //SwingInfo 炉次汇总信息
            if (this.m_bEnableFreshSwingInfo == true)
            {
                // The swing summary has the longest interval, 300 s as initDBScanVariant sets it.
                if ((DateTime.Now - m_LastFreshSwingInfo).TotalSeconds >= m_nFreshSwingInfo)
                {
                    this.m_bFreshSwingInfo = true;
                    m_LastFreshSwingInfo = DateTime.Now;
                }
            }
            #endregion
        }

        /// <summary>
        /// 初始化数据库扫描变量
        /// </summary>
        public void initDBScanVariant()
        {
            //总体设置
            m_bEanbleFreshData = true;

            //各sql时间间隔设置
            m_nFreshPlanOfMakingBillFrequence = 10;   //计划刷新频率
            // All intervals are in seconds, since RefreshScanDBStatus compares them with
            // TotalSeconds; the production feed at 2 s is throttled the least and the swing
            // summary at 300 s the most.
            m_nFreshPlanOfStoveFrequence = 10;        //炉次刷新频率
            m_nFreshPlanOfStoveDetailFrequence = 10;  //炉次详细刷新频率
            m_nFreshPlanOfIppFrequence = 10;          //在线计划刷新频率
            m_nFreshPlanOfFixFrequence = 60;          //检修计划刷新频率
            m_nFreshRealDataOfDeviceFrequence = 10;   //设备状态刷新频率
            m_nFreshRealDataOfProduceFrequence = 2;  //生产状态刷新频率
            m_nFreshRealDataOfRhythmFrequence = 60;   //转炉节奏状态刷新频率
            m_nFreshRealDataOfHarmonize = 30;         //协调状态刷新频率
            m_nFreshMicInfo = 60;                     //炉龄到限信息
            m_nFreshSmeltingSet = 60;             //冶炼炉
            m_nFreshSwingInfo = 300;

            //各sql刷新设置
            m_bEnableFreshPlanOfMakingBillTimer = true;     //计划刷新开关
            // A switch left off stops RefreshScanDBStatus from raising that feed's flag until it
            // is turned back on.
            m_bEnableFreshPlanOfStoveTimer = true;          //炉次刷新开关
            m_bEnableFreshPlanOfStoveDetailTimer = true;    //炉次详细刷新开关
            m_bEnableFreshPlanOfIppTimer = true;            //在线计划刷新开关
            m_bEnableFreshPlanOfFixTimer = true;            //检修计划刷新开关
            m_bEnableFreshRealDataOfDeviceTimer = true;     //设备状态刷新开关
            m_bEnableFreshRealDataOfProduceTimer = true;    //生产状态刷新开关
            m_bEnableFreshRealDataOfRhythmTime = true;      //转炉节奏状态刷新开关
            m_bEnableFreshRealDataOfHarmonize = true;       //协调状态刷新开关
            m_bEnableFreshMicInfo = true;                   //炉龄信息
            m_bEnableFreshSmeltingSet = true;               //冶炼炉
            m_bEnableFreshSwingInfo = true;

            // The pending flags start raised, so the first pass of a reader handles its feed
            // without waiting for an interval.
            m_bFreshPlanOfMakingBill = true;       //计划刷新开关
            m_bFreshPlanOfStove = true;            //炉次刷新开关
            m_bFreshPlanOfStoveDetail = true;      //炉次详细刷新开关
            m_bFreshPlanOfIpp = true;              //在线计划刷新开关
            m_bFreshRealDataOfDevice = true;       //设备状态刷新开关
            m_bFreshRealDataOfProduce = true;      //生产状态刷新开关
            m_bFreshRealDataOfRhythm = true;       //转炉节奏状态刷新开关
            m_bFreshRealDataOfHarmonize = true;    //协调状态刷新开关
            m_bFreshMicInfo = true;                //炉龄到限信息刷新开关
            m_bFreshSmeltingSet = true;            //冶炼炉刷新开关
            m_bFreshSwingInfo = true;

            //初始化时间
            m_LastFreshPlanOfMakingBillTime = DateTime.MinValue;
            // DateTime.MinValue makes every elapsed-time check in RefreshScanDBStatus succeed on
            // its first call, so each enabled feed fires at once.
            m_LastFreshPlanOfStoveTime = DateTime.MinValue;
            m_LastFreshPlanOfStoveDetailTime = DateTime.MinValue;
            m_LastFreshPlanOfIppTime = DateTime.MinValue;
            m_LastFreshPlanOfFixTime = DateTime.MinValue;
            m_LastFreshRealDataOfDeviceTime = DateTime.MinValue;
            m_LastFreshRealDataOfProduceTime = DateTime.MinValue;
            m_LastFreshRealDataOfRhythmTime = DateTime.MinValue;
            m_LastFreshRealDataOfHarmonize = DateTime.MinValue;
            m_LastFreshMicInfo = DateTime.MinValue;
            m_LastFreshSmeltingSet = DateTime.MinValue;
            m_LastFreshSwingInfo = DateTime.MinValue;
        }

        /// <summary>
        /// 启动多线程扫描数据库#$
        /// </summary>
        private void StartDBScanThread()
        {
            // Clearing _bStopThread here lets the scan loops run. StartRDBScanThread does not
            // clear it, and RealDBScan returns at its first check while the flag is still set.
            _bStopThread = false;
            #region DrawData

            //执行数据库扫描线程

            
            m_CheckThread = new Thread(new ThreadStart(DBScan));
            m_CheckThread.Name = "数据扫描线程";
            m_CheckThread.Priority = ThreadPriority.Normal;
            // The thread is not marked as background, so it keeps the process alive until its loop
            // sees _bStopThread.
            m_CheckThread.Start();

            #endregion
        }


        /// <summary>
        /// 启动多线程扫描数据库#$
        /// </summary>
        private void StartRDBScanThread()
        {
            #region DrawData

            // RealDBScan runs on its own foreground thread alongside the DBScan thread, and both
            // end on the same _bStopThread flag.
            m_SaveChangeThread = new Thread(new ThreadStart(RealDBScan));
            m_SaveChangeThread.Name = "实时数据刷新线程";
            m_SaveChangeThread.Priority = ThreadPriority.Normal;
            m_SaveChangeThread.Start();

            #endregion
        }

        /// <summary>
        /// 定时刷新 设备实时状态数据和生产数据 #$
        /// </summary>
        private void RealDBScan()
        {
            // The loop polls once a second until _bStopThread is set. A device read happens only
            // while the device flag is raised, and the flag is cleared only after a read, so a
            // skipped read is retried on the next pass.
            while (true)
            {
                try
                {
                    //设备状态扫描
                   
                    if (m_bFreshRealDataOfDevice == true)
                    {
                        // The first pass with the flag raised only creates realHelp over dataRead
                        // and reads nothing; the flag stays up, so the read happens on the next
                        // pass about a second later.
                        if (realHelp == null)
                        {
                            realHelp = new RealTimeData(ref dataRead);
                        }
                        else
                        {
                            realHelp.bNeedRefresh = true;

                            if (realHelp.bNeedRefresh == true)
                            {
                                if (_bStopThread) return;
                                // Users holding none of the four rights or mode flags get reads
                                // only while On_Off_Thread is on; holding any of them allows a
                                // read every time the flag is raised.
                                if ((m_bScheduleState == false) && (m_bHarmonize == false) && (m_bHaveHarmonizePower == false) && (m_bHaveProgramer == false))
                                {
                                    if (On_Off_Thread)
                                    {
                                        realHelp.CallFreshData();
                                        // UpdateDeviceRealInfo(false) copies the fresh states onto
                                        // the equipment lines without running the task-state
                                        // update.
                                        UpdateDeviceRealInfo(false);
                                        m_bFreshRealDataOfDevice = false;
                                    }
                                }
                                else
                                {
                                    realHelp.CallFreshData();
                                    UpdateDeviceRealInfo(false);
                                    m_bFreshRealDataOfDevice = false;
                                }
                            }
                        }
                    }
                    // The stop flag is checked before the read and again after each pass and
                    // pause, so a stop request ends the loop within about a second.
                    if (_bStopThread) return;
                }
                catch (Exception ex)
                {
                    // Errors are traced and the loop goes on after the usual pause; a failed read
                    // leaves the flag raised for the next try.
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }

                Thread.Sleep(1000);
                if (_bStopThread) return;
            }
        }

        /// <summary>
        /// 更新设备状态
        /// </summary>
        /// <param name="blHarmonize"></param>
        private void UpdateDeviceRealInfo(bool blHarmonize)
        {
            // This returns when realHelp has not been created yet, which stays the case until
            // RealDBScan's first pass with the flag raised.
            if (realHelp == null) return;
            Core.Mes.Gantt.DataProcess.RealInfoList realInfoList = realHelp.GetDeviceRealList();
            Core.Mes.Gantt.DataProcess.DeviceRealInfo realInfo;
            // Each entry's value is a DeviceRealInfo, applied to the shared device list one at a
            // time; the task-state update runs only when blHarmonize is true, after all states are
            // applied.
            foreach (DictionaryEntry de in realInfoList)
            {
                realInfo = (Core.Mes.Gantt.DataProcess.DeviceRealInfo)de.Value;
                // The callee changes the equipment lines inside _EqtsMgt._arrDevice in place.
                UpdateDeviceRealInfo(ref realInfo, ref _EqtsMgt._arrDevice);
            }
            if (blHarmonize)
                dataRead.ExecUpdateTaskState();
            realInfoList.Clear();
        }

        /// <summary>
        /// 根据设备编码得到设备名称
        /// </summary>
        /// <param name="strDeviceCode"></param>
        /// <returns></returns>
        private string GetDeviceName(string strDeviceCode)
        {
            // Codes look like "LFS02_BACK": the first five characters name the device, the sixth
            // is a separator, and everything after it is the part. Codes shorter than six
            // characters make Substring throw.
            string strCode = strDeviceCode.Substring(0, 5);
            string strPosition = strDeviceCode.Substring(6, strDeviceCode.Length - 6);

            // Only the DEVICE, FRONT, BACK and IDLE parts map to a name; "HMP02_SERVO", for
            // example, gives "" and the caller ignores it.
            if (strPosition != "DEVICE" && strPosition != "FRONT" && strPosition != "BACK" && strPosition != "IDLE")
                return "";

            switch (strCode)
            {
                case "HMP01":
                    return "1#铁水";                    
                case "HMP02":
                    return "2#铁水";
                // BOF and CVT codes at the same position map to the same converter name; for
                // example, "BOF01" and "CVT07" both give "1#转炉".
                case "BOF01":
                    return "1#转炉";
                case "BOF02":
                    return "2#转炉";
                case "BOF03":
                    return "3#转炉";
                case "CVT07":
                    return "1#转炉";
                case "CVT08":
                    return "2#转炉";
                case "CVT09":
                    return "3#转炉";
                case "CAS01":
                    return "1#氩站";
                case "CAS02":
                    return "2#氩站";
                case "CAS03":
                    return "3#氩站";
                case "LFS01":
                    return "1#精炼";
                case "LFS02":
                    return "2#精炼";
                case "LFS03":
                    return "3#精炼";
                case "RHS01":
                    return "1#RH炉";
                case "VDS01":
                    return "1#VD炉";
                case "CCM01":
                    return "1#铸机";
                case "CCM02":
                    return "2#铸机";
                case "CCM03":
                    return "3#铸机";
                case "CCM04":
                    return "4#铸机";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 更新设备状态
        /// </summary>
        /// <param name="realnode"></param>
        public void UpdateDeviceRealInfo(ref Core.Mes.Gantt.DataProcess.DeviceRealInfo realnode, ref ArrayList _arrDevice)
        {
            // A record is skipped when its code maps to no name. Otherwise every equipment line
            // whose UiName equals that name is updated, since the loop does not stop at the first
            // match.
            string strEqpName = GetDeviceName(realnode.strDeviceCode);
            if (strEqpName == "") return;
            try
            {
                foreach (Core.Mes.Gantt.Common.EquipmentLine eqpnode in _arrDevice)
                {

                    if (eqpnode.UiName == strEqpName)
                    {
                        //HMP02_SERVO
                        int iLength = realnode.strDeviceCode.Length;
                        // The part after the separator picks the status slot. DEVICE uses slot 0
                        // for hot metal and converters, slot 1 for refining, RH and VD, and slot 2
                        // otherwise. BACK uses slot 2, FRONT uses slot 0, and IDLE sets only
                        // strIdleHeatID.
                        string strDevicePart = realnode.strDeviceCode.Substring(6, iLength - 6);
                        if (strDevicePart == "DEVICE")
                        {
                            if ((strEqpName == "1#铁水") || (strEqpName == "2#铁水"))
                            {
                                // For hot metal the object type decides the state: "MOLIRN" marks
                                // WORK with the record's heat, and anything else clears the heat
                                // and marks IDLE.
                                if (realnode.strObjectType == "MOLIRN")//兑铁对象
                                {
                                    eqpnode._EqtState._eqtsts[0]._heatID = realnode.strSmeltingID;
                                    // Throughout this method the heat ID is written on every
                                    // update, but ChangePic runs only when the status text
                                    // changes, so pictures are swapped on transitions only.
                                    if (eqpnode._EqtState._eqtsts[0]._stsDesc != "WORK")
                                    {
                                        eqpnode._EqtState._eqtsts[0]._stsDesc = "WORK";
                                        eqpnode.ChangePic(0, "HMP");
                                    }
                                }
                                else//摇包对象（气包或堵包）
                                {
                                    eqpnode._EqtState._eqtsts[0]._heatID = "";
                                    if (eqpnode._EqtState._eqtsts[0]._stsDesc != "IDLE")
                                    {
                                        eqpnode._EqtState._eqtsts[0]._stsDesc = "IDLE";
                                        eqpnode.ChangePic(0, "HMP");
                                    }
                                }
                            }
                            else if (strEqpName == "1#转炉" || strEqpName == "2#转炉" || strEqpName == "3#转炉")
                            {
                                // An empty smelting ID means the slot is idle whatever
                                // strWorkStatus says; otherwise the record's work status is copied
                                // as the slot status.
                                if (realnode.strSmeltingID == "")
                                {
                                    eqpnode._EqtState._eqtsts[0]._heatID = "";
                                    if (eqpnode._EqtState._eqtsts[0]._stsDesc != "IDLE")
                                    {
                                        eqpnode._EqtState._eqtsts[0]._stsDesc = "IDLE";
                                        eqpnode.ChangePic(0, "BOF");
                                    }
                                }
                                else
                                {
                                    eqpnode._EqtState._eqtsts[0]._heatID = realnode.strSmeltingID;
                                    if (eqpnode._EqtState._eqtsts[0]._stsDesc != realnode.strWorkStatus)
                                    {
                                        eqpnode._EqtState._eqtsts[0]._stsDesc = realnode.strWorkStatus;
                                        eqpnode.ChangePic(0, "BOF");
                                    }
                                }
                            }
                            else
                            {
                                // Slot 1 is used for names containing "精炼", "RH" or "VD" and slot
                                // 2 for the rest, such as casters and argon stations. The picture
                                // type is the code's first three characters, so "CCM01_DEVICE"
                                // updates slot 2 with type "CCM".
                                int index = 2;
                                if (strEqpName.Contains("精炼") || strEqpName.Contains("RH") || strEqpName.Contains("VD"))
                                {
                                    index = 1;
                                }
                                if (realnode.strSmeltingID == "")
                                {                                    
                                    eqpnode._EqtState._eqtsts[index]._heatID = "";
                                    if (eqpnode._EqtState._eqtsts[index]._stsDesc != "IDLE")
                                    {
                                        eqpnode._EqtState._eqtsts[index]._stsDesc = "IDLE";
                                        eqpnode.ChangePic(index, realnode.strDeviceCode.Substring(0, 3));
                                    }
                                }
                                else
                                {
                                    eqpnode._EqtState._eqtsts[index]._heatID = realnode.strSmeltingID;
                                    if (eqpnode._EqtState._eqtsts[index]._stsDesc != realnode.strWorkStatus)
                                    {
                                        eqpnode._EqtState._eqtsts[index]._stsDesc = realnode.strWorkStatus;
                                        eqpnode.ChangePic(index, realnode.strDeviceCode.Substring(0, 3));
                                    }
                                }
                            } 
                        }
                        else if (strDevicePart == "BACK")
                        {
                            if (strEqpName == "1#转炉" || strEqpName == "2#转炉" || strEqpName == "3#转炉")
                            {
                                if (realnode.strSmeltingID == "")
                                {
                                    eqpnode._EqtState._eqtsts[2]._heatID = "";
                                    if (eqpnode._EqtState._eqtsts[2]._stsDesc != "IDLE")
                                    {
                                        eqpnode._EqtState._eqtsts[2]._stsDesc = "IDLE";
                                        eqpnode.ChangePic(2, "BOF");
                                    }
                                }
                                else
                                {
                                    eqpnode._EqtState._eqtsts[2]._heatID = realnode.strSmeltingID;

                                    if (eqpnode._EqtState._eqtsts[2]._stsDesc != realnode.strWorkStatus)
                                    {
                                        eqpnode._EqtState._eqtsts[2]._stsDesc = realnode.strWorkStatus;
                                        eqpnode.ChangePic(2, "BOF");
                                    }
                                }
                            }
                            else if (strEqpName == "1#精炼" || strEqpName == "2#精炼" || strEqpName == "3#精炼" 
                                    || strEqpName == "1#RH炉" || strEqpName == "1#VD炉")
                            {
                                // RH and VD back slots use the "LFS" picture type, like the
                                // refining stations, rather than their own code prefix.
                                if (realnode.strSmeltingID == "")
                                {
                                    eqpnode._EqtState._eqtsts[2]._heatID = "";
                                    if (eqpnode._EqtState._eqtsts[2]._stsDesc != "IDLE")
                                    {
                                        eqpnode._EqtState._eqtsts[2]._stsDesc = "IDLE";
                                        eqpnode.ChangePic(2, "LFS");
                                    }
                                }
                                else
                                {
                                    eqpnode._EqtState._eqtsts[2]._heatID = realnode.strSmeltingID;

                                    if (eqpnode._EqtState._eqtsts[2]._stsDesc != realnode.strWorkStatus)
                                    {
                                        eqpnode._EqtState._eqtsts[2]._stsDesc = realnode.strWorkStatus;
                                        eqpnode.ChangePic(2, "LFS");
                                    }
                                }
                            }
                        }
                        else if (strDevicePart == "FRONT")
                        {
                            // Converters get no front-slot update; for other devices slot 0 takes
                            // the front record, with the code prefix as the picture type.
                            if (!(strEqpName.Contains("转炉")))
                            {
                                if (realnode.strSmeltingID == "")
                                {
                                    eqpnode._EqtState._eqtsts[0]._heatID = "";
                                    if (eqpnode._EqtState._eqtsts[0]._stsDesc != "IDLE")
                                    {
                                        eqpnode._EqtState._eqtsts[0]._stsDesc = "IDLE";
                                        eqpnode.ChangePic(0, realnode.strDeviceCode.Substring(0, 3));
                                    }
                                }
                                else
                                {
                                    eqpnode._EqtState._eqtsts[0]._heatID = realnode.strSmeltingID;
                                    if (eqpnode._EqtState._eqtsts[0]._stsDesc != realnode.strWorkStatus)
                                    {
                                        eqpnode._EqtState._eqtsts[0]._stsDesc = realnode.strWorkStatus;
                                        eqpnode.ChangePic(0, realnode.strDeviceCode.Substring(0, 3));
                                    }
                                }
                            }
                            
                        }
                        else if (strDevicePart == "IDLE")
                        {
                            // The IDLE part only records the waiting heat in strIdleHeatID, with
                            // no status or picture change; converters are skipped.
                            if (!(strEqpName.Contains("转炉")))
                            {
                                if (realnode.strSmeltingID == "")
                                {
                                    eqpnode._EqtState.strIdleHeatID = "";
                                }
                                else
                                {
                                    eqpnode._EqtState.strIdleHeatID = realnode.strSmeltingID;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception shows its message in a message box, and the remaining equipment
                // lines for this record are not updated.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}

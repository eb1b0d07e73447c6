/*
 * Drives a Gantt chart of steelmaking equipment (converters, argon stations, refining units and
 * casters) on a form, drawing it through an off-screen bitmap. The constructor builds three
 * PlanOfManage stores, hands them to a DataReadServer together with RePaintForm, and creates the
 * fixed equipment lines. Once StartPictureRefreshThread runs, a lowest-priority thread wakes every
 * second, converts either the schedule store or the real-time store into picture resources under
 * objLock, and asks for a repaint. RePaintForm moves that request onto the window's thread, where
 * DrawForm renders into a fresh back bitmap while holding the same lock, then copies it to the
 * window. Scrolling shifts the time rule's current time, a ten-second timer periodically shows a
 * message form in schedule mode, and Shift or Control toggle multi-select and multi-move.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;			 //Thread Class
using System.Diagnostics;
using Core.Mes.Gantt.Common;
using Core.Mes.Gantt.DataProcess;
using Core.Mes.Schedule.Comm;

namespace Core.Mes.Client.Plan
{
	/// <summary>
	/// 甘特图操作逻辑
	/// </summary>
    public partial class frmCoreGantt : frmBase
    {
        #region 初始化和全局变量
        /// <summary>
        /// Stays null until InitEventPool runs; the constructor does not call it.
        /// </summary>
        private Core.Mes.Gantt.Common.EventPool eventPool = null;//事件池
        /// <summary>
        /// Each draw copies the making-bill and stove lists by reference into the equipment
        /// manager, so both sides see the same list objects.
        /// </summary>
        public  System.Collections.ArrayList m_SelectMakingBillList;
        public System.Collections.ArrayList m_SelectFixList;
        public System.Collections.ArrayList m_SelectStoveList;
        public System.Collections.ArrayList m_SelectIppList;
        private Gantt.Common.FormSplash frmSplash;
        Image TrackerImage = null;
        /// <summary>
        /// These four flags decide which plan store the refresh thread converts and whether
        /// On_Off_Thread can hold back a repaint.
        /// </summary>
        public bool m_bScheduleState = false;
        public bool m_bHarmonize = false;
        public bool m_bHaveHarmonizePower = false;
        public bool m_bHaveProgramer = false;

        /// <summary>
        /// Tick counter for myTimer. It starts at 18, so the first tick already reaches the
        /// threshold.
        /// </summary>
        private int autoSaveTime = 18;
        private object objDBScanLock = new object();
        /// <summary>
        /// Ticks every 10 seconds once enabled; the constructor creates it disabled.
        /// </summary>
        private System.Windows.Forms.Timer myTimer = null;	//计时器
        private bool blExistShowOtherForm = false;
        private bool m_blAfterOperHarmonize = false;
        private System.Object objHarmnizeLock = new Object();

        private Gantt.Common.MOUSE_MODE m_enMM;
        private Gantt.Common.RESIZE_BORDER m_enRBorder;
        private Gantt.Common.RECTSEL_TYPE m_rectType;
        private RectSelected SelectedNode;
        private RectSelected rectFind;
        private Rectangle DrawingRect;
        /// <summary>
        /// DataBuffer, PlanRealDataInfManager and PlanScheduleManager are the same instances given
        /// to dataRead, so data it loads is what the picture conversion reads.
        /// </summary>
        public PlanOfManage DataBuffer = null;
        public PlanOfManage PlanRealDataInfManager = null;
        public PlanOfManage PlanScheduleManager = null;
        public LgUseKeyManager LguseKeyManager = null;
        /// <summary>
        /// Held by the picture conversion on the refresh thread and by DrawForm while it draws the
        /// equipment and routes, so a drawing never sees a half-converted picture.
        /// </summary>
        private Object objLock = new Object();
        private Object objLockData = new Object();
        private System.Windows.Forms.ListBox lstBxMsg = null;
        private MsgListHelp listHelp = null;
        /// <summary>
        /// Last scroll position applied to the time rule; an unchanged position skips recalculation
        /// and redraw.
        /// </summary>
        private int nScrollBarPosition = 0;
        /// <summary>
        /// Back image, rebuilt on each draw. The front image is a copy of the previous back image
        /// and exists only while a draw is running.
        /// </summary>
        Image _imgeDrawBck;
        Bitmap _imgeDrawFrt = null;
        /// <summary>
        /// Set true in the constructor; while false, FreshPicutureRectInf converts nothing.
        /// </summary>
        private bool m_bNeedFreshPicutureData = false;
        private bool m_bplanInfoNeedRefresh = false;
        private bool m_bheatInfoNeedRefresh = false;
        private bool m_btaskInfoNeedRefresh = false;
        private DateTime m_LastHamonizeTime = DateTime.MinValue;
        private DateTime dtFixBofStart = DateTime.MinValue;
        private DateTime dtFixBofEnd = DateTime.MinValue;
        private string strFixDevice = "";
        public SQLCollection m_SQLCollectionList;
        private System.Drawing.Point ptFocus = new Point(0, 0);
        private Point ptRightMouseDown = new Point(0, 0);
        private bool bMouseDown = false;
        private Point ptStart = new Point(-1, -1);
        private bool blDraw = false;
        private bool blCCMTOCCM = false;
        private string strCCMHeatID = "";
        private string strCCMNextPos = "";
        private DataReadServer dataRead = null;
        private DataWriteServer dataWrite = null;
        private bool bShouldRePaint = false;
        private DateSynchronization timesynchronize = null;
        private RealTimeData realHelp = null;
        private Thread m_CheckThread = null;//线程
        private Thread m_SaveChangeThread = null;
        private volatile bool _bStopThread = false;
        private bool m_bNeedSaveDataToDB = false;//是否需要执行SQL语句
        //调度吊车信息
        private DataSet dsCrane = null;
        private frmMsg frmmsg = null;
        private bool bMutiSelectAllow = false;
        private bool bMutiMoveAllow = false;
        private MenuHelpGantt menuCVT = null;
        private MenuHelpGantt menuCAS = null;
        private MenuHelpGantt menuLFS = null;
        private MenuHelpGantt menuRHS = null;
        private MenuHelpGantt menuVDS = null;
        private MenuHelpGantt menuCCM = null;
        private MenuHelpGantt menuDrawArea = null;
        private MenuHelpGantt menuIDLE = null;
        private RealDataCommand commandTransObj = null;//通信对象
        /// <summary>
        /// When false, real-time conversion stops, and repaints from the refresh thread stop too,
        /// unless a schedule, harmonize or programmer flag is set.
        /// </summary>
        private volatile bool On_Off_Thread = true;//数据读取和界面刷新线程开关
        public object ob = null;//交给全厂地图模块的调用者对象

        //刷新参数改变
        public int m_nRefreshPictureFrequence;
        /// <summary>
        /// m_bEnableRefreshPictureTime gates the periodic scan, and m_bRefreshPicture is the flag
        /// that scan raises to request repaints.
        /// </summary>
        public bool m_bEnableRefreshPictureTime;
        public bool m_bRefreshPicture;
        public DateTime m_LastFreshPictureTime;

        private string m_HitDeviceName = "";
        private MouseHelper mouseHelper = null;
        private System.Collections.Specialized.StringCollection DeleteCastIDCol = null;

        public bool m_bEanbleFreshData;
        public bool m_bEnableHarmonize;
        public int m_nFreshPlanOfMakingBillFrequence;
        public int m_nFreshPlanOfStoveFrequence;
        public int m_nFreshPlanOfStoveDetailFrequence;
        public int m_nFreshPlanOfIppFrequence;
        public int m_nFreshPlanOfFixFrequence;
        public int m_nFreshRealDataOfDeviceFrequence;
        public int m_nFreshRealDataOfProduceFrequence;
        public int m_nFreshRealDataOfRhythmFrequence;
        public int m_nFreshRealDataOfHarmonize;
        public int m_nFreshMicInfo;
        public int m_nFreshSmeltingSet;
        public int m_nFreshSwingInfo;
        public bool m_bEnableFreshPlanOfMakingBillTimer;
        public bool m_bEnableFreshPlanOfStoveTimer;
        public bool m_bEnableFreshPlanOfStoveDetailTimer;
        public bool m_bEnableFreshPlanOfIppTimer;
        public bool m_bEnableFreshPlanOfFixTimer;
        public bool m_bEnableFreshRealDataOfDeviceTimer;
        public bool m_bEnableFreshRealDataOfProduceTimer;
        public bool m_bEnableFreshRealDataOfRhythmTime;
        public bool m_bEnableFreshRealDataOfHarmonize;
        public bool m_bEnableFreshMicInfo;
        public bool m_bEnableFreshSmeltingSet;
        public bool m_bEnableFreshSwingInfo;
        public bool m_bFreshPlanOfMakingBill;
        public bool m_bFreshPlanOfStove;   
        public bool m_bFreshPlanOfStoveDetail;
        public bool m_bFreshPlanOfIpp;
        public bool m_bFreshPlanOfFix;
        public bool m_bFreshRealDataOfDevice;   
        public bool m_bFreshRealDataOfProduce;
        public bool m_bFreshRealDataOfRhythm;
        public bool m_bFreshRealDataOfHarmonize;
        public bool m_bFreshMicInfo;
        public bool m_bFreshSmeltingSet;
        public bool m_bFreshSwingInfo;
        public DateTime m_LastFreshPlanOfMakingBillTime;
        public DateTime m_LastFreshPlanOfStoveTime;
        public DateTime m_LastFreshPlanOfStoveDetailTime;
        public DateTime m_LastFreshPlanOfIppTime;
        public DateTime m_LastFreshPlanOfFixTime;
        public DateTime m_LastFreshRealDataOfDeviceTime;
        public DateTime m_LastFreshRealDataOfProduceTime;
        public DateTime m_LastFreshRealDataOfRhythmTime;
        public DateTime m_LastFreshRealDataOfHarmonize;
        public DateTime m_LastFreshMicInfo;
        public DateTime m_LastFreshSmeltingSet;
        public DateTime m_LastFreshSwingInfo;
        private StringCollection DeleteSmeltingIDColl;
        /// <summary>
        /// Created by StartPictureRefreshThread and runs RefreshPictrue until
        /// m_bStopPictureRefreshThread is set.
        /// </summary>
        Thread m_PicturerRefreshThread = null;
        //控制是否继续执行,Render使用
        private volatile Boolean m_bStopPictureRefreshThread = false;
        bool blTimeMove = false;
        bool blCancelPlan = false;
        SQLCollection SQLCancelPlan = null;
        private Thread m_PrompSave;
        private bool m_bPrompExit;
        private System.ComponentModel.IContainer components = null;

        private void initPictureRefreshVar()
        {
            // Because the last refresh time starts at DateTime.MinValue, the first scan always
            // finds the interval elapsed and raises m_bRefreshPicture.
            m_nRefreshPictureFrequence = 30;//默认30分钟
            m_bEnableRefreshPictureTime = true;//默认允许
            m_bRefreshPicture = true;//默认允许
            m_LastFreshPictureTime = DateTime.MinValue;//最后刷新时间
        }

        /// <summary>
        /// 不间断刷新界面
        /// </summary>
        private void ScanPictureRefresh()
        {
            //允许刷新的情况下才可以刷新
            if (m_bEnableRefreshPictureTime == true)
            {
                //读数据大于刷新频率刷新
                if ((DateTime.Now - m_LastFreshPictureTime).TotalMinutes >=
                    m_nRefreshPictureFrequence)
                {
                    //判断是否需要刷新数据界面
                    m_bRefreshPicture = true;//刷新界面
                    // Restarts the interval. With the 30-minute default, the next raise comes 30
                    // minutes after this scan.
                    m_LastFreshPictureTime = DateTime.Now;//刷新时间已经刷新
                }
            }
        }

        /// <summary>
        /// 启动计时刷新线程
        /// </summary>
        private void StartPictureRefreshThread()
        {
            // Cleared before the thread starts, so a flag left over from an earlier
            // StopPictureRefresh doesn't end the new thread at once.
            m_bStopPictureRefreshThread = false;//启动线程
            m_PicturerRefreshThread = new Thread(new ThreadStart(RefreshPictrue));
            m_PicturerRefreshThread.Name = "图形刷新线程";
            // Lowest priority keeps the once-a-second conversion from competing with the UI
            // thread.
            m_PicturerRefreshThread.Priority = ThreadPriority.Lowest;
            m_PicturerRefreshThread.Start();
        }

        //不间断循环刷新数据函数像
        private void RefreshPictrue()
        {
            // The stop flag is read once per pass, so after StopPictureRefresh the thread ends
            // within about a second plus the time of one conversion and repaint.
            while (true)
            {
                if (m_bStopPictureRefreshThread == true)
                {
                    //停止显示
                    return;
                }
                
                //扫描定时刷新画面
                 ScanPictureRefresh();
                //刷新图像对象
                try
                {
                    // A failed conversion is only traced; the loop carries on, and the next pass
                    // tries again.
                    FreshPicutureRectInf();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("图像转换出现错误" + ex.Message);
                }
                //如果需要刷新界面
                //1.需要刷新界面
                //2.不是计划级调整 
                //3.不是炼钢级调整
                //4.不是程序员查看的情况
                //5.显示线程不开启
                if (m_bRefreshPicture == true)
                {
                    // With no schedule, harmonize or programmer flag set, On_Off_Thread can block
                    // the repaint; with any of them set, the repaint always goes ahead.
                    if (m_bScheduleState == false && m_bHarmonize == false && m_bHaveHarmonizePower == false
                        && m_bHaveProgramer == false)
                    {
                        if (On_Off_Thread)
                        {
                            RePaintForm();//刷新甘特图界面
                        }
                    }
                    else
                    {
                        RePaintForm();//刷新甘特图界面
                    }
                }

                // Sets the one-second cadence for both the conversion and the repaint requests.
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Only raises the flag; the thread stops on its next pass and is not joined here.
        /// </summary>
        private void StopPictureRefresh()
        {
            m_bStopPictureRefreshThread = true;//触发线程停止
        }

        /// <summary>
        /// Plan, detail plan and fix plan are converted in that order, each taking objLock, from
        /// the schedule store in schedule or harmonize mode, otherwise from the real-time store.
        /// </summary>
        public void FreshPicutureRectInf()
        {
            if (m_bNeedFreshPicutureData == true)
            {
                //计划级模拟
                if (m_bScheduleState == true)
                {
                    // Schedule mode takes priority: m_bHarmonize is not consulted when
                    // m_bScheduleState is true.
                    PictureConvert.PlanResourceToPictureResource(ref PlanScheduleManager, ref _EqtsMgt, ref objLock);
                    PictureConvert.DetailPlanResourceToPictureResource(ref PlanScheduleManager, ref _EqtsMgt, ref objLock);
                    PictureConvert.FixPlanResourceToPictureResource(ref PlanScheduleManager, ref _EqtsMgt, ref objLock);

                }
                else//实时级
                {

                    //协调模拟
                    if (m_bHarmonize == true)
                    {
                        PictureConvert.PlanResourceToPictureResource(ref PlanScheduleManager, ref _EqtsMgt, ref objLock);
                        PictureConvert.DetailPlanResourceToPictureResource(ref PlanScheduleManager, ref _EqtsMgt, ref objLock);
                        PictureConvert.FixPlanResourceToPictureResource(ref PlanScheduleManager, ref _EqtsMgt, ref objLock);
                    }
                    else//实时级刷新
                    {
                        // While On_Off_Thread is false, the real-time picture stays as last
                        // converted.
                        if (On_Off_Thread)
                        {
                            PictureConvert.PlanResourceToPictureResource(ref PlanRealDataInfManager, ref _EqtsMgt, ref objLock);
                            PictureConvert.DetailPlanResourceToPictureResource(ref PlanRealDataInfManager, ref _EqtsMgt, ref objLock);
                            PictureConvert.FixPlanResourceToPictureResource(ref PlanRealDataInfManager, ref _EqtsMgt, ref objLock);
                        }
                    }
                }
            }
        }
        #endregion
        #region 延时自动保存方案
        /// <summary>
        /// Runs on the UI thread. Counting from 0 back to 18 takes 18 ticks of 10 seconds, so after
        /// the first prompt a new one comes every 3 minutes.
        /// </summary>
        private void myTimer_Tick(object sender, System.EventArgs e)
        {
            autoSaveTime++;
            if (autoSaveTime >= 18)
            {
                autoSaveTime = 0;
                //检查方案是否通过
                if (m_bScheduleState)
                {
                    // Only one message form at a time: a new one is made only when none exists or
                    // the last one was closed and disposed.
                    if (frmmsg == null || frmmsg.IsDisposed)
                    {
                        frmmsg = new frmMsg();
                        // The form gets this window through its Tag and is shown owned by it.
                        frmmsg.Tag = this;
                        frmmsg.Show(this);
                    }
                }

            }
        }
        #endregion
        #region 绘图函数
        public frmCoreGantt()
        {
            _btnMakeSchedul.Enabled = false;
            _btnCastPlanView.Enabled = false;
            InitializeComponent();
            // This WinForms timer raises Tick on the UI thread, so myTimer_Tick can create and
            // show forms directly.
            myTimer = new System.Windows.Forms.Timer();
            myTimer.Interval = 10000;
            myTimer.Enabled = false;
            myTimer.Tick += new System.EventHandler(this.myTimer_Tick);

            commandTransObj = new RealDataCommand();//建立通信对象
            m_SelectMakingBillList = new ArrayList();
            m_SelectStoveList = new ArrayList();
            m_SelectIppList = new ArrayList();
            m_SelectFixList = new ArrayList();
            m_enMM = MOUSE_MODE.MM_NONE;
            m_enRBorder = RESIZE_BORDER.RB_NONE;
            m_rectType = RECTSEL_TYPE.NONE;
            // Time-rule edge changes are forwarded to the equipment manager's EdgeTimeChange.
            _timeRuleMgt._timeAsynAgt = new TimeRule.TimeEdgeAsyncDelegate(_EqtsMgt.EdgeTimeChange);

            m_bScheduleState = false;
            m_bNeedSaveDataToDB = false;
            m_bNeedFreshPicutureData = true;//需要刷新甘特图界面

            initDBScanVariant();//初始化SQL检查参数
            initPictureRefreshVar();//初始化画面刷新参数(必须放在InitDevices前面)

            InitDevices();//初始化炉子，工序等对象类

            // Collects update statements that are later written to the database.
            m_SQLCollectionList = new SQLCollection();//新建需要保存到数据库的更新语句内存

            DeleteSmeltingIDColl = new StringCollection();
            DeleteCastIDCol = new StringCollection();

            DataBuffer = new PlanOfManage();
            PlanRealDataInfManager = new PlanOfManage();
            PlanScheduleManager = new PlanOfManage();
            dataRead = new DataReadServer();
            dataRead.PlanRealDataInfManagerM = PlanRealDataInfManager;
            dataRead.PlanScheduleManagerM = PlanScheduleManager;
            dataRead.DataBufferM = DataBuffer;
            // The reader can request repaints from its own thread; RePaintForm moves them to the
            // window's thread.
            dataRead.RePaintForm = new DataReadServer.DrawForm(this.RePaintForm);
            dataWrite = new DataWriteServer();

            InitMenu();//初始化菜单
            InitMouseHelp();
            
            // Builds the first back image at the current client size and resets the mouse, border
            // and selection modes.
            initDrawState();
            _bStopThread = false;
            // lstBxMsg is passed by ref, so the helper can set this form's field; the message
            // rectangle comes from the rectangle calculator.
            listHelp = new MsgListHelp(this, ref lstBxMsg, _RectCalcMgt.m_rectMessage);
        }

        private void initDrawState()
        {
            // The bitmap is sized to the current client area and painted with the form's
            // background colour.
            _imgeDrawBck = new Bitmap(base.ClientRectangle.Width, base.ClientRectangle.Height);
            Graphics graphics = Graphics.FromImage(_imgeDrawBck);
            Brush br = new SolidBrush(BackColor);

            graphics.FillRectangle(br, base.ClientRectangle);
            br.Dispose();
            graphics.Dispose();

            m_enMM = MOUSE_MODE.MM_NONE;
            m_enRBorder = RESIZE_BORDER.RB_NONE;
            m_rectType = RECTSEL_TYPE.NONE;

        }



        /// <summary>
        /// 初始化所有的设备
        /// </summary>
        private void InitDevices()
        {
            // Eleven lines are created: two BOF, two CAS, four REF (two refining units, one RH and
            // one VD) and three CCM. The second argument is 2, 3, 4 and 5 by category.
            EquipmentLine eqt;
            eqt = _EqtsMgt.CreateNewDevice("1#转炉", 2, LG_EQT_CATEGORY.LEC_BOF);
            eqt = _EqtsMgt.CreateNewDevice("2#转炉", 2, LG_EQT_CATEGORY.LEC_BOF);

            eqt = _EqtsMgt.CreateNewDevice("1#氩站", 3, LG_EQT_CATEGORY.LEC_CAS);
            eqt = _EqtsMgt.CreateNewDevice("2#氩站", 3, LG_EQT_CATEGORY.LEC_CAS);

            eqt = _EqtsMgt.CreateNewDevice("1#精炼", 4, LG_EQT_CATEGORY.LEC_REF);
            eqt = _EqtsMgt.CreateNewDevice("2#精炼", 4, LG_EQT_CATEGORY.LEC_REF);

            eqt = _EqtsMgt.CreateNewDevice("1#RH炉", 4, LG_EQT_CATEGORY.LEC_REF);

            eqt = _EqtsMgt.CreateNewDevice("1#VD炉", 4, LG_EQT_CATEGORY.LEC_REF);

            eqt = _EqtsMgt.CreateNewDevice("1#铸机", 5, LG_EQT_CATEGORY.LEC_CCM);
            // Only the casters use the returned line, to set a strand count: 8, 4 and 8 for the
            // three machines.
            eqt._EqtState.StrandNum = 8;

            eqt = _EqtsMgt.CreateNewDevice("2#铸机", 5, LG_EQT_CATEGORY.LEC_CCM);
            eqt._EqtState.StrandNum = 4;

            eqt = _EqtsMgt.CreateNewDevice("3#铸机", 5, LG_EQT_CATEGORY.LEC_CCM);
            eqt._EqtState.StrandNum = 8;
        }
        private void InitEventPool()
        {
            eventPool = new Gantt.Common.EventPool(this);
        }
        private void DrawForm(object sender, System.EventArgs e)
        {
            // Skipped while minimized or while a draw is already running; blDraw guards against
            // re-entry from a nested call.
            if (WindowState == FormWindowState.Minimized)	//窗口最小化
                return;
            if (blDraw) return;
            bool bFrontReleased = false;
            if (_imgeDrawFrt != null)
            {
                _imgeDrawFrt.Dispose();
            }

            try
            {
                // The previous back image is kept as the front copy, so a Paint during the rebuild
                // still has a finished image to show.
                _imgeDrawFrt = (Bitmap)_imgeDrawBck.Clone();
            }
            catch (Exception ex)
            {
                if (_imgeDrawFrt != null)
                {
                    _imgeDrawFrt.Dispose();
                    _imgeDrawFrt = null;
                    // bFrontReleased is set only when the clone failed after a front image existed; the
                    // finally block then skips disposing it a second time.
                    bFrontReleased = true;
                }
                Trace.WriteLine(ex.Message);
            }
            blDraw = true;
            try
            {

                // The old back image is disposed and a new one made at the current client size, so
                // a resize takes effect on the next draw.
                if (_imgeDrawBck != null) _imgeDrawBck.Dispose();
                _imgeDrawBck = new Bitmap(base.ClientRectangle.Width, base.ClientRectangle.Height);
                Graphics graphics = Graphics.FromImage(_imgeDrawBck);
                Brush br = new SolidBrush(BackColor);
                graphics.FillRectangle(br, base.ClientRectangle);

                //为合并炉次传入选择列表
                _EqtsMgt.m_SelectMakingBillList = m_SelectMakingBillList;
                _EqtsMgt.m_SelectStoveList = m_SelectStoveList;

                SolidBrush brush = new SolidBrush(Color.White);
                // The device area is filled white over the background colour before the equipment
                // is drawn on it.
                graphics.FillRectangle(brush, _RectCalcMgt.m_rectDevice);
                brush.Dispose();
                lock (objLock)
                {
                    // Inside objLock the equipment manager gets the live back bitmap and draws;
                    // routes are rebuilt and drawn in the same locked section.
                    _EqtsMgt._DebugImage = _imgeDrawBck;
                    _EqtsMgt.Draw(graphics);
                    if (_LgRouteMgt != null)
                    {
                        _LgRouteMgt.ReCreatePath();
                        _LgRouteMgt.Draw(graphics);
                    }
                }

                // The time rule and schedule model are drawn after the lock is released, on top of
                // the equipment.
                _timeRuleMgt.Draw(graphics);
                DrawScheduleModel(graphics);

                br.Dispose();
                graphics.Dispose();

                // Only the fully built back image reaches the window, so partial drawing is never
                // shown.
                DrawImgOnForm(_imgeDrawBck);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            finally
            {
                // After every draw the front copy is disposed and nulled, so outside a draw a
                // Paint event triggers a full redraw.
                blDraw = false;
                if (!bFrontReleased)
                {
                    try
                    {
                        _imgeDrawFrt.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                    }
                    finally
                    {
                        _imgeDrawFrt = null;
                    }
                }
            }
        }
        private void DrawImgOnForm(Image img)
        {
            try
            {
                // The image is drawn straight onto a Graphics created for the form, outside a
                // Paint event; RePaintForm brings every draw onto the window's thread first.
                Graphics g = CreateGraphics();
                g.DrawImage(img, base.ClientRectangle);
                g.Dispose();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }
        private void RePaintForm()
        {
            // A call from a background thread (refresh, data scan, clock sync, data reader) is
            // handed to the window's thread, so only one thread ever draws.
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(RePaintForm));
                return;
            }
            // While the mouse is held down with an object selected, redraws are skipped and the
            // picture stays as it was when the drag began.
            if (!bMouseDown || m_enMM != MOUSE_MODE.MM_OBJ_SELECTED)
            {
                DrawForm(this, new System.EventArgs());
            }
        }

        private void frmCoreGantt_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The front copy is shown only during a draw; otherwise a full redraw runs.
            if (_imgeDrawFrt != null)
            {
                DrawImgOnForm(_imgeDrawFrt);
            }
            else
            {
                RePaintForm();
            }
        }
        private void frmCoreGantt_Resize(object sender, System.EventArgs e)
        {
            // The layout rectangles are recalculated first, so the tips box below uses the new
            // size.
            ResizeFunc();

            if (lstBxMsg != null)
            {
                lstBxMsg.Location = new Point(_RectCalcMgt.m_rectTips.X, _RectCalcMgt.m_rectTips.Y);
                lstBxMsg.Size = new Size(_RectCalcMgt.m_rectTips.Width, _RectCalcMgt.m_rectTips.Height);
                // Switching DrawMode away and back makes the ListBox recreate its handle, so with
                // OwnerDrawVariable the item heights are measured again for the new size.
                lstBxMsg.DrawMode = DrawMode.OwnerDrawFixed;
                lstBxMsg.DrawMode = DrawMode.OwnerDrawVariable;
            }
        }
        public override void DoHScrollBarScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Offset 0: the bar's own new value is only clamped and applied.
            ScrollBarEvent(0);
        }

        private void ScrollBarEvent(int nWhellOffset)
        {
            if (hScrollBar1 != null)
            {
                // Clamps Value plus offset into Minimum..Maximum. Value 5 with offset 3 gives 8;
                // offset -10 from 5 gives Minimum.
                if (hScrollBar1.Value + nWhellOffset < hScrollBar1.Maximum)
                {
                    if (hScrollBar1.Value + nWhellOffset > hScrollBar1.Minimum)
                        hScrollBar1.Value += nWhellOffset;
                    else
                        hScrollBar1.Value = hScrollBar1.Minimum;
                }
                else
                    hScrollBar1.Value = hScrollBar1.Maximum;
            }

            int nPosition = hScrollBar1.Value;
            if (nScrollBarPosition == nPosition) return;

            nScrollBarPosition = hScrollBar1.Value;
            // Each scroll step is ScaleBigUnit minutes. With position 4 and a unit of 60,
            // CurrentTime is 240 minutes (four hours) after BeginTime.
            _timeRuleMgt.CurrentTime = _timeRuleMgt.BeginTime + new TimeSpan(0, 0, nScrollBarPosition * _timeRuleMgt.ScaleBigUnit, 0, 0);
            _timeRuleMgt.Refreshed = true;
            // Refreshed is set before the notification goes out, and the window repaints after it.
            _timeRuleMgt.SendNotifyMessage();
            RePaintForm();
        }

        private void frmCoreGantt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Shift is checked first, so Shift+Control flips only multi-select. Each KeyDown with
            // the modifier held flips the flag, including the press of Shift or Control itself,
            // and every switch is logged to the message list.
            if (e.Shift == true)
            {
                bMutiSelectAllow = !bMutiSelectAllow;
                listHelp.AddMessage("多选择状态", "多个炉次选择开关状态", bMutiSelectAllow == true ? "打开" : "关闭", "用户按键切换");
            }
            else if (e.Control == true)
            {
                bMutiMoveAllow = !bMutiMoveAllow;
                listHelp.AddMessage("多移动状态", "多个炉次同时移动状态", bMutiMoveAllow == true ? "打开" : "关闭", "用户按键切换");
            }
        }   

        #endregion

    }
}

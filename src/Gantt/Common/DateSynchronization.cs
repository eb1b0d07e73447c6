/*
 * Keeps the local clock in step with a time supplied by a delegate. The constructor stores the two
 * delegates and the form, then starts a lowest-priority thread. In each cycle that thread reads
 * the time, sets the system clock through SetLocalTime, calls the time-zone delegate and records
 * whether the clock was set. Between cycles it waits 60 seconds, checking once a second whether a
 * stop was requested or the form was disposed. SetLocalDateTime clears the synchronized flag until
 * a later cycle succeeds.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Core.Mes.Gantt.Common
{
    public class DateSynchronization
    {
        Thread m_CheckThread;//日期同步监听线程
        /// <summary>
        /// Volatile so that a stop request set from another thread is seen by the worker loop.
        /// </summary>
        volatile bool _bStopThread;
        bool _IsSynchronized;//是否同步成功
        public bool m_bStopThread
        {
            set { _bStopThread = value; }
            get { return _bStopThread; }
        }

        public bool IsSynchronized
        {
            get { return _IsSynchronized; }
        }

        // The answer is false when the clock was not set, for example without the right to set it.
        [DllImport("Kernel32.dll")]
        public static extern bool SetLocalTime([In, Out] SystemTime st);

        /// <summary>
        /// Laid out sequentially to match the native SYSTEMTIME structure: eight 16-bit fields
        /// whose order must not change, since the native call reads them by position.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        public delegate DateTime GetServerTime();
        public delegate void TimeZoneSyn();

        TimeZoneSyn timezoneSyn = null;
        GetServerTime getservertime = null;

        DateTime _datetimeFromOra = DateTime.Now;

        Form frmMain = null;

        /// <summary>
        /// The thread starts before the constructor returns, so every argument must already be
        /// usable. frm is read outside any try in the wait loop, while a null delegate only makes
        /// each cycle fail silently.
        /// </summary>
        public DateSynchronization(ref TimeZoneSyn timeZoneSyn, ref GetServerTime getServerTime, Form frm)
        {
            _bStopThread = false;
            getservertime = getServerTime;
            frmMain = frm;
            timezoneSyn = timeZoneSyn;
            m_CheckThread = new Thread(this.SynchronizeTime);
            m_CheckThread.Name = "时间同步线程";
            m_CheckThread.Priority = ThreadPriority.Lowest;
            m_CheckThread.Start();
        }

        /// <summary>
        /// Clears IsSynchronized. It turns true again only after a later cycle really sets the
        /// clock.
        /// </summary>
        public void SetLocalDateTime(DateTime dt)
        {
            _datetimeFromOra = dt;
            _IsSynchronized = false;
        }

        //================功能函数===================
        //设置时间
        private void SynchronizeTime()
        {
            // Leaves only through the return in the wait loop. A failed cycle still waits the full
            // interval before retrying.
            while (true)
            {
                try
                {
                    // An exception from this delegate, the conversions or timezoneSyn falls into
                    // the empty catch below, and IsSynchronized keeps its previous value for that
                    // cycle.
                    DateTime serverTime = getservertime();
                    SystemTime st = new SystemTime();
                    st.wYear = Convert.ToUInt16(serverTime.Year);
                    st.wMonth = Convert.ToUInt16(serverTime.Month);
                    // DayOfWeek converts to 0 for Sunday through 6 for Saturday.
                    st.wDayOfWeek = Convert.ToUInt16(serverTime.DayOfWeek);
                    st.wDay = Convert.ToUInt16(serverTime.Day);
                    st.wHour = Convert.ToUInt16(serverTime.Hour);
                    st.wMinute = Convert.ToUInt16(serverTime.Minute);
                    st.wSecond = Convert.ToUInt16(serverTime.Second);
                    st.wMilliseconds = Convert.ToUInt16(serverTime.Millisecond);
                    bool bSet = false;
                    try
                    {

                        bSet = SetLocalTime(st);//调用系统函数设置时间
                    }
                    catch (Exception e)
                    {
                        // A failure here is shown to the user and bSet stays false. The time-zone
                        // call still follows.
                        MessageBox.Show(e.Message);
                    }

                    timezoneSyn();//同步时区

                    // Synchronized only when the clock was really set.
                    _IsSynchronized = bSet;//同步成功
                }
                catch { }
                
                //为了防止服务端数据库重启后恢复的问题，采用60秒一次的方法
                for (int i = 0; i < 60; i++)
                {
                    // Checking once a second lets a stop request or a disposed form end the thread
                    // within about a second instead of after a full 60.
                    if (_bStopThread || frmMain.IsDisposed)
                        return;
                    Thread.Sleep(1000);
                }
            }
        }
    }
}

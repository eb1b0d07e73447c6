/*
 * Sends SQL statements and commands to a remote service through FuncPack, every call naming the
 * same server and class. The SQLCollection overloads gather each node's SQL text into one
 * StringCollection and make no call for an empty collection; one drops the error text and the
 * other hands it back. ExecuteSql and the StringCollection overload turn the returned object into
 * a bool. The GoNextCmd overloads build a RealDataCommand and report any failure in a message box.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Core.Mes.Gantt.Common;
using Core.Mes.Schedule.Comm;

namespace Core.Mes.Gantt.DataProcess
{
    /// <summary>
    /// 2006-8-17
    /// 实时数据写入管理
    /// </summary>
    class DataWriteServer
    {        
        /// <summary>
        /// Every remote call passes these two constants as its target server and class.
        /// </summary>
        private const string strClassName = "Core.Mes.Server.PlanGantt.Schedule";
        private const string strServerName = "PlanGanTT";
        
        /// <summary>
        /// 执行SQL数据
        /// </summary>
        public void ExecuteSqlCollection(SQLCollection coll)
        {
            string strErr = "";
            // An empty collection returns before any remote call is made.
            if (coll.Count == 0) 
                return;
            StringCollection sqlTexts = new StringCollection();

            foreach (SQLNode node in coll)
            {
                
                sqlTexts.Add(node.SQL);
            }

            //执行sql语句
            FuncPack.ExecuteSqlCollection(strServerName, strClassName,
                "ExecuteSqlCollection", new object[] { sqlTexts }, out strErr);
            sqlTexts.Clear();
        }

        /// <summary>
        /// 执行SQL数据
        /// </summary>
        public void ExecuteSqlCollection(SQLCollection coll, out string outErr)
        {
            string strErr = "";
            // outErr is cleared first, so an empty collection returns "" as well; otherwise it
            // carries whatever error text the service gave.
            outErr = "";
            if (coll.Count == 0) 
                return;
            StringCollection sqlTexts = new StringCollection();

            foreach (SQLNode node in coll)
                sqlTexts.Add(node.SQL);

            //执行sql语句
            FuncPack.ExecuteSqlCollection(strServerName, strClassName,
                "ExecuteSqlCollection", new object[] { sqlTexts }, out strErr);
            outErr = strErr;
            sqlTexts.Clear();
        }

        public bool ExecuteSqlCollection(System.Collections.Specialized.StringCollection col)
        {
            string strErr = "";
            //执行sql语句
            bool bRolledBack = (bool)FuncPack.ExecuteSqlCollection(strServerName, strClassName,
                "ExecuteSqlCollection", new object[] { col }, out strErr);
            // The returned object is unboxed as a bool and negated, so false from the service
            // gives true here. The error text is not checked.
            return !bRolledBack;
        }

        ///
        /// 执行SQL数据
        ///
        public bool ExecuteSql(string strSQL)
        {
            // An empty statement returns false without calling the service. The result is unboxed
            // as a bool only when the error text is empty, and any error text gives false.
            if (strSQL == "")
                return false;
            string strErr = "";
            object objRslt=FuncPack.ExecuteMySql(strServerName, strClassName,
                "ExecuteMySql", new object[] { strSQL }, out strErr);
            if (strErr.Equals(""))
            {
                return (bool)objRslt;    
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 转杯找倒下一炉的
        /// </summary>
        /// <param name="strHeatProcessNO"></param>
        /// <param name="currPos"></param>
        /// <param name="nextPos"></param>
        public void GoNextCmd(string strHeatProcessNO, string currPos, string nextPos)
        {
            try
            {
                // The command records the heat process number as object ID and its last 10
                // characters as link key, along with the current and next positions, the local
                // time and this machine's IP address. A 12-character number gives characters 2 to
                // 11 as the key.
                RealDataCommand cmd = new RealDataCommand();

                
                cmd.COMMANDTYPE = "SCHEDULE_MOVE";

                cmd.OBJECTTYPE = "MOLSTL";
                cmd.OBJECTID = strHeatProcessNO;
                // The link key is the last 10 characters of the heat process number. A shorter
                // number throws here; the catch below shows the message.
                cmd.OBJECTLINKKEY1 = strHeatProcessNO.Substring(
                    strHeatProcessNO.Length - 10, 10);
                cmd.OBJECTPOS = currPos;
                cmd.STR_VALUE = nextPos;
                cmd.DTT_VALUE = DateTime.Now;

                cmd.OBJECTIP = DataReadServer.getIPAddress();
                cmd.SENDTYPE = "0";

                string strErr = "";

                FuncPack.AddNewCommand(strServerName, strClassName,
                    "AddNewCommand", new object[] { cmd }, out strErr);
                // Errors reported by the server and exceptions are both shown to the user.
                if (strErr.Length > 0)
                {
                    MessageBox.Show("命令发送失败,失败原因：" + strErr, "提示");
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                MessageBox.Show("命令发送失败,失败原因：" + e.Message, "提示");
            }
        }

        /// <summary>
        /// 2006-8-24
        /// 发送剩余吨位命令
        /// </summary>
        public void GoNextCmd(string strType, string strHeatProcessNO, string currPos, string nextPos)
        {
            try
            {
                RealDataCommand cmd = new RealDataCommand();


                // Builds the same command as the other overload, but takes the command type from
                // the caller instead of the fixed "SCHEDULE_MOVE".
                cmd.COMMANDTYPE = strType;

                cmd.OBJECTTYPE = "MOLSTL";
                cmd.OBJECTID = strHeatProcessNO;
                // A number shorter than 10 characters throws here, and the catch shows it.
                cmd.OBJECTLINKKEY1 = strHeatProcessNO.Substring(
                    strHeatProcessNO.Length - 10, 10);
                cmd.OBJECTPOS = currPos;
                cmd.STR_VALUE = nextPos;
                cmd.DTT_VALUE = DateTime.Now;

                cmd.OBJECTIP = DataReadServer.getIPAddress();
                cmd.SENDTYPE = "0";

                string strErr = "";

                FuncPack.AddNewCommand(strServerName, strClassName,
                    "AddNewCommand", new object[] { cmd }, out strErr);
                if (strErr.Length > 0)
                {
                    MessageBox.Show("命令发送失败,失败原因：" + strErr, "提示");
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                MessageBox.Show("命令发送失败,失败原因：" + e.Message, "提示");
            }
        }
    }
}

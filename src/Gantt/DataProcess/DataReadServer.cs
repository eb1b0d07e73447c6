/*
 * Pulls planning data from a remote service through FuncPack calls that all name the same server
 * and class. Each returned DataSet table is turned into typed plan records by matching column
 * names to property names through reflection. The records are collected in DataBuffer, which is
 * then handed to the caller's PlanOfManage through a Harmonize method. ReadDBData runs the cast,
 * execution, heat and repair reads in that order, and DataBuffer must be set through DataBufferM
 * before any of them. A shared counter across all loads triggers RePaintForm once. The remaining
 * methods fetch single values: steel names, server time, permissions, colors and last used keys.
 */
using System;
using System.Data;
using System.Diagnostics;
using Core.Mes.Client.Plan;
using System.Reflection;
using System.Net;

namespace Core.Mes.Gantt.DataProcess
{
    public class DataReadServer
    {
        /// <summary>
        /// These two names are passed to every FuncPack call, together with the remote method name
        /// as a string.
        /// </summary>
        private const string strClassName = "Core.Mes.Server.PlanGantt.Schedule";
        private const string strServerName = "PlanGanTT";

        // 缓存数据管理
        private Core.Mes.Client.Plan.PlanOfManage DataBuffer = null;

        // 是否重绘PlanGantt,定义委托
        private int nFirstReadDB = 0;
        public delegate void DrawForm();
        /// <summary>
        /// Invoked a single time, when the shared load counter reaches five. Later loads no longer
        /// repaint through it.
        /// </summary>
        public DrawForm RePaintForm = null;

        /// <summary>
        /// Each NeedRefresh flag is set false when its load starts and back to true in the load's
        /// finally block, so it reads false only while that load is running.
        /// </summary>
        private bool m_bplanInfoNeedRefresh = false;    //大方坯计划信息是否需要刷新
        private bool m_bheatInfoNeedRefresh = false;    //转炉计划执行信息是否需要刷新
        private bool m_btaskInfoNeedRefresh = false;    //预报计划信息是否需要刷新
        /// <summary>
        /// Unlike the other flags, this one is public and starts true.
        /// </summary>
        public bool m_bfixInfoNeedRefresh = true;    //维修计划信息是否需要刷新

        /// <summary>
        /// Set by ReadColorConfig. Callers can also overwrite it through blReadColorConfigSuccess.
        /// </summary>
        private bool bReadColorConfigSucc = false;  // 是否已读取颜色配置.

        /// <summary>
        /// Stays null until ReadLgLastUsedKey has run. Each call to that method replaces it with a
        /// new instance.
        /// </summary>
        public Core.Mes.Client.Plan.LgUseKeyManager Lgusekeymanager = null; // 炉次号管理类
        #region PlanOfManage

        /// <summary>
        ///  获取或设置转炉计划信息
        /// </summary>
        public Core.Mes.Client.Plan.PlanOfManage DataBufferM
        {
            get
            {
                return DataBuffer;
            }
            set
            {
                DataBuffer = value;
            }
        }
        /// <summary>
        ///  获取或设置大方坯实绩信息
        /// </summary>
        private Core.Mes.Client.Plan.PlanOfManage PlanRealDataInfManager;
        public Core.Mes.Client.Plan.PlanOfManage PlanRealDataInfManagerM
        {
            get
            {
                return PlanRealDataInfManager;
            }
            set
            {
                PlanRealDataInfManager = value;
            }
        }
        /// <summary>
        ///  获取或设置预报计划信息
        /// </summary>
        private Core.Mes.Client.Plan.PlanOfManage PlanScheduleManager;
        public Core.Mes.Client.Plan.PlanOfManage PlanScheduleManagerM
        {
            get
            {
                return PlanScheduleManager;
            }
            set
            {
                PlanScheduleManager = value;
            }
        }
        #endregion

        /// <summary>
        /// Only the repair read is wrapped here. An exception from the first three reads, such as a
        /// failed DataSet cast, reaches the caller and skips the reads after it.
        /// </summary>
        public void ReadDBData(ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
        {
            ReadCastInfo(ref StoreManage);
            ReadExePlan(ref StoreManage);
            ReadStovePlan(ref StoreManage);
            try
            {
                ReadFixPlan(ref StoreManage);
            }
            catch (Exception er)
            {
                Trace.WriteLine("维修计划读取出错!详细信息:" + er.Message);
            }
        }
        /// <summary>
        /// 读取大方坯计划
        /// </summary>
        public void ReadCastInfo(ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
        {
            string szError = "";
            // A string reply or a non-empty error text counts as failure, and both are traced
            // together. Here the reply is taken with as, so any other non-DataSet reply becomes
            // null and is skipped.
            object reply = FuncPack.GetCastPlanInfo(strServerName, strClassName, "GetCastPlanInfo", null, out szError);
            if ((reply is string || szError != ""))
            {
                Trace.WriteLine(reply + szError);
            }
            else
            {
                DataSet ds = reply as DataSet;
                if (ds != null && ds.Tables.Count > 0) CastPlanInfoHasRead(ref ds, ref StoreManage);
            }
        }

        /// <summary>
        /// 读取最新执行计划
        /// </summary>
        public void ReadExePlan(ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
        {
            string szError = "";
            object reply = FuncPack.GetDetailPlanInfo(strServerName, strClassName, "GetDetailPlanInfo", null, out szError);
            if ((reply is string || szError != ""))
            {
                Trace.WriteLine(reply + szError);
            }
            else
            {
                // A direct cast is used here, so a reply that is neither a string nor a DataSet
                // throws InvalidCastException out of this method.
                DataSet ds = (DataSet)reply;
                if (ds != null && ds.Tables.Count > 0) PlanInfoHasRead(ref ds, ref StoreManage);
            }
        }

        /// <summary>
        /// 读取转炉计划和实绩信息
        /// </summary>
        public void ReadStovePlan(ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
        {
            string szError = "";
            object reply = FuncPack.GetHeatProcessInfo(strServerName, strClassName, "GetHeatProcessInfo", null, out szError);
            if ((reply is string || szError != ""))
            {
                Trace.WriteLine(reply + szError);
            }
            else
            {
                DataSet ds = (DataSet)reply;
                if (ds != null && ds.Tables.Count > 0) heatInfoHasRead(ref ds, ref StoreManage);
            }
        }

        /// <summary>
        /// 读取维修计划
        /// </summary>
        public void ReadFixPlan(ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
        {
            string szError = "";
            object reply = FuncPack.GetFixPlanInfo(strServerName, strClassName, "GetFixPlanInfo", null, out szError);
            if ((reply is string || szError != ""))
            {
                Trace.WriteLine(reply + szError);
            }
            else
            {
                DataSet ds = (DataSet)reply;
                if (ds != null && ds.Tables.Count > 0) FixPlanInfoRead(ref ds, ref StoreManage);
            }
        }

        /// <summary>
        ///  读取维修计划信息
        /// </summary>
        private void FixPlanInfoRead(ref DataSet ds, ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
        {
            m_bfixInfoNeedRefresh = false;
            PropertyInfo[] aPropertyInfo = null;
            try
            {
                // The repair rows are cleared before the refill, so the buffer holds only the rows
                // from this read.
                DataBuffer.ClearFixPlan();

                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    PLAN_DEVICE_CHECK plan = new PLAN_DEVICE_CHECK();
                    if (aPropertyInfo == null)
                    {
                        // The property list is fetched once, from the first row's object, and
                        // reused for every later row.
                        aPropertyInfo = plan.GetType().GetProperties();  // 去得属性信息
                    }
                    foreach (PropertyInfo property in aPropertyInfo)
                    {
                        try
                        {
                            // A property with no matching column makes the row indexer throw. That
                            // is caught per property, so the other properties are still filled.
                            // DBNull cells leave the property at its default value.
                            if (r[property.Name] != System.DBNull.Value)
                                property.SetValue(plan, r[property.Name.ToString()], null);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.Message);
                        }
                    }
                    DataBuffer.Add(ref plan);						// 保存这个记录到内存
                }

                // The caller's manager is given the filled buffer. The counter below advances only
                // if this call returns without throwing.
                StoreManage.HarmonizeReadToSiteofPlanOfFix(ref DataBuffer);
                // The counter starts at 0 and every completed load adds one. For example, if all
                // four reads of the first ReadDBData pass return tables, the counter ends at 4.
                // The cast load of the next pass brings it to 5, which repaints once and then
                // parks the counter at -1.
                if (nFirstReadDB >= 0) nFirstReadDB++;
                if (nFirstReadDB == 5)		// 首次读取五次后，如果有数据，才开始重绘.
                {
                    RePaintForm.Invoke();
                    nFirstReadDB = -1;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            finally
            {
                // Runs even when the load fails, so the flag never stays false.
                m_bfixInfoNeedRefresh = true;
            }
        }

        /// <summary>
        /// 大方坯计划写到缓存.
        /// </summary>
        /// <param name="ds"></param>
        private void CastPlanInfoHasRead(ref DataSet ds, ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
        {
            m_bplanInfoNeedRefresh = false;
            try
            {
                // The cast rows are cleared before the refill.
                DataBuffer.ClearCast();

                PropertyInfo[] aPropertyInfo = null;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    PLAN_STEEL_CAST plan = new PLAN_STEEL_CAST();
                    if (aPropertyInfo == null)
                    {
                        aPropertyInfo = plan.GetType().GetProperties();  // 去得属性信息
                    }
                    foreach (PropertyInfo property in aPropertyInfo)
                    {
                        try
                        {
                            if (r[property.Name] != System.DBNull.Value)
                                property.SetValue(plan, r[property.Name.ToString()], null);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.Message);
                        }
                    }
                    DataBuffer.Add(ref plan);						// 保存这个记录到内存
                }

                // The record type, the clear method and the Harmonize method differ per load. The
                // reflection loop and the counter step are the same in every load.
                StoreManage.HarmonizeReadToSiteofPlanOfCast(ref DataBuffer);

                if (nFirstReadDB >= 0) nFirstReadDB++;
                if (nFirstReadDB == 5)		// 首次读取五次后，如果有数据，才开始重绘.
                {
                    RePaintForm.Invoke();
                    nFirstReadDB = -1;
                }
            }
            catch (Exception er)
            {
                Trace.WriteLine(er.Message);
            }
            finally
            {
                m_bplanInfoNeedRefresh = true;
            }
        }

        /// <summary>
        /// 获取大方坯库存信息
        /// </summary>
        public bool GetCastInfo(string strCastNO)
        {
            String szError = "";
            // The reply is unboxed to bool whenever no error text comes back. On error the method
            // returns false.
            object reply = FuncPack.GetCastInfo(DataReadServer.strServerName,
                DataReadServer.strClassName,
                "GetCastInfo", new object[] { strCastNO }, out szError);
            if (szError == "")
            {
                return (bool)reply;
            }
            return false;
        }

        /// <summary>
        /// 获取大方坯下线信息
        /// </summary>
        public bool GetCastFinishInfo(string strCastNO)
        {
            String szError = "";
            object reply = FuncPack.GetCastFinishInfo(DataReadServer.strServerName,
                DataReadServer.strClassName,
                "GetCastFinishInfo", new object[] { strCastNO }, out szError);
            if (szError == "")
            {
                return (bool)reply;
            }
            return false;
        }

        /// <summary>
        /// 执行计划表读到缓冲区
        /// </summary>
        private void PlanInfoHasRead(ref DataSet ds, ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
        {
            m_bplanInfoNeedRefresh = false;
            try
            {
                DataBuffer.ClearPlanOfVStove();

                PropertyInfo[] aPropertyInfo = null;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    PLAN_STEEL_FURNACE plan = new PLAN_STEEL_FURNACE();
                    if (aPropertyInfo == null)
                    {
                        aPropertyInfo = plan.GetType().GetProperties();  // 去得属性信息
                    }
                    foreach (PropertyInfo property in aPropertyInfo)
                    {
                        try
                        {
                            if (r[property.Name] != System.DBNull.Value)
                            {
                                // Numeric cells of other types are converted so that SetValue
                                // receives a decimal. For example, a double 12.5 becomes 12.5m.
                                // All other property types get the raw cell value.
                                if (property.PropertyType.FullName == "System.Decimal")
                                {
                                    property.SetValue(plan, Convert.ToDecimal(r[property.Name.ToString()]), null);
                                }
                                else
                                {
                                    property.SetValue(plan, r[property.Name.ToString()], null);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.Message);
                        }
                    }
                    DataBuffer.Add(ref plan);						// 保存这个记录到内存
                }
                // The execution plan rows go to the caller through the MakeBill variant of
                // Harmonize.
                StoreManage.HarmonizeReadToSiteofPlanOfMakeBill(ref DataBuffer);
                if (nFirstReadDB >= 0) nFirstReadDB++;
                if (nFirstReadDB == 5)		// 首次读取五次后，如果有数据，才开始重绘.
                {
                    RePaintForm.Invoke();
                    nFirstReadDB = -1;
                }
            }
            catch (Exception er)
            {
                Trace.WriteLine(er.Message);
            }
            finally
            {
                m_bplanInfoNeedRefresh = true;
            }
        }

        /// <summary>
        /// 转炉热装炉次计划表读到缓冲区
        /// </summary>
        private void heatInfoHasRead(ref DataSet ds, ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
        {
            m_bheatInfoNeedRefresh = false;
            try
            {
                // The heat rows are cleared before the refill.
                DataBuffer.ClearStoveDetail();

                PropertyInfo[] aPropertyInfo = null;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    PLAN_FORHEAT_DETAIL plan = new PLAN_FORHEAT_DETAIL();
                    if (aPropertyInfo == null)
                    {
                        aPropertyInfo = plan.GetType().GetProperties();  // 去得属性信息
                    }
                    foreach (PropertyInfo property in aPropertyInfo)
                    {
                        try
                        {

                            if (r[property.Name] != System.DBNull.Value)
                            {

                                if (property.PropertyType.FullName == "System.Decimal")
                                {
                                    property.SetValue(plan, Convert.ToDecimal(r[property.Name.ToString()]), null);
                                }
                                else
                                {
                                    property.SetValue(plan, r[property.Name.ToString()], null);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.Message);
                        }
                    }
                    DataBuffer.Add(ref plan);						// 保存这个记录到内存
                }

                // The caller's manager gets the new heats before the repaint check, as for the
                // repairs.
                StoreManage.HarmonizeReadToSiteofPlanOfStoveDetail(ref DataBuffer);
                if (nFirstReadDB >= 0) nFirstReadDB++;
                if (nFirstReadDB == 5)		// 首次读取五次后，如果有数据，才开始重绘.
                {
                    RePaintForm.Invoke();
                    nFirstReadDB = -1;
                }
            }
            catch (Exception er)
            {
                Trace.WriteLine(er.Message);
            }
            finally
            {
                m_bheatInfoNeedRefresh = true;
            }
        }

		//生成设备显示名称。
		private string GeneratorDeviceName(string DeviceType, int nDeviceNo)
		{
            // Builds the device number followed by a suffix that depends on the type. For example,
            // the type 转炉 with 2 gives "2#转炉". Any type not listed gives "".
            if (DeviceType == "铁水预处理")
                return (nDeviceNo.ToString() + "#铁水"); else
                if (DeviceType == "转炉")
                    return (nDeviceNo.ToString() + "#转炉"); else
				if (DeviceType == "氩站")
					return (nDeviceNo.ToString() + "#氩站"); else
					if (DeviceType == "精炼炉")
						return (nDeviceNo.ToString() + "#精炼"); else
						if (DeviceType == "连铸机")
							return (nDeviceNo.ToString() + "#铸机"); 
					return "";
				
		}

		//生成设备编号
		private string GeneratorDeviceNO(string DeviceType, int nDeviceNo)
		{
            // Builds a prefix letter, the number padded to two digits, and "01". For example, 转炉
            // with 3 gives "C0301". 氩站 and 精炼炉 both use E, so 1 gives "E0101" for either. 铁水预处理
            // gets "".
            if (DeviceType == "转炉")
                return ("C" + nDeviceNo.ToString("00") + "01"); else
			if (DeviceType == "氩站")
				return ("E" + nDeviceNo.ToString("00") + "01"); else
				if (DeviceType == "精炼炉")
					return ("E" + nDeviceNo.ToString("00") + "01"); else
					if (DeviceType == "连铸机")
						return ("G" + nDeviceNo.ToString("00") + "01");
			return "";
		}

		//计算结束时间
		private DateTime CaculatorEndTime(DateTime beginTime,decimal fMinutes)
		{
			// Convert.ToInt32 rounds the decimal to the nearest whole minute, with halves going to
			// the even number. For example, 45.6 minutes from 10:00 gives 10:46, and 2.5 becomes
			// 2.
			int nMinutes = Convert.ToInt32(fMinutes);
			return beginTime + new TimeSpan(0,0,nMinutes,0);
		}

		//取得工序路线的节点数。
		private int GetNodes(string WorkPath)
		{
			// Counts the L separators. For example, "L1L2L3" splits into four parts and gives 3.
			// Null gives 0, and so does a string with no L.
			if (WorkPath == null) 
				return 0;
			else
				return WorkPath.Split('L').Length - 1;
		}

		/// <summary>
		/// 任务单状态为“预报任务”的表读取到缓冲区
		/// </summary>
		private void TaskInfoHasRead(ref DataSet ds, ref Core.Mes.Client.Plan.PlanOfManage StoreManage)
		{
			// Fills PLAN_FORHEAT_DETAIL records after the same clear call that heatInfoHasRead
			// uses. It skips the decimal conversion and hands the buffer to the Stove variant of
			// Harmonize.
			m_btaskInfoNeedRefresh = false;
			try
			{
				DataBuffer.ClearStoveDetail();

				PropertyInfo[] aPropertyInfo = null;
				foreach (DataRow r in ds.Tables[0].Rows)
				{
					PLAN_FORHEAT_DETAIL plan = new PLAN_FORHEAT_DETAIL();
					if (aPropertyInfo == null)
					{
						aPropertyInfo = plan.GetType().GetProperties();	// 去得属性信息
					}
					foreach (PropertyInfo property in aPropertyInfo)
					{
						try
						{
							if (r[property.Name] != System.DBNull.Value)
								property.SetValue(plan, r[property.Name.ToString()], null);
						}
						catch (Exception ex)
						{
							Trace.WriteLine(ex.Message);
						}
					}
					DataBuffer.Add(ref plan);						// 保存这个记录到内存
				}

				StoreManage.HarmonizeReadToSiteofPlanOfStove(ref DataBuffer);
				if (nFirstReadDB >= 0) nFirstReadDB++;
				if (nFirstReadDB == 5)		// 首次读取五次后，如果有数据，才开始重绘.
				{
					RePaintForm.Invoke();
					nFirstReadDB = -1;
				}
			}
			catch(Exception er)
			{
				// The message is kept only in a local variable and is not traced, unlike in the
				// other loads.
				string strError = er.Message;
			}
			finally
			{
				m_btaskInfoNeedRefresh = true;
			}
		}

        // 根据钢种代码，读取钢种名称.
        public String GetSteelName(String steelCode)
        {
            String szError = "";
            object reply = FuncPack.GetSteelNameByCode(DataReadServer.strServerName,
                DataReadServer.strClassName,
                "GetSteelNameByCode", new object[] { steelCode }, out szError);
            // The method returns "" both on error and on a null reply. Any other reply is returned
            // through ToString.
            if (szError == "")
            {
                if (reply != null)
                {
                    return reply.ToString();
                }
                else
                {
                    return "";
                }
            }
            return "";
        }

        // 根据摆浆计划.
        public System.Data.DataSet ReadSwingInfo()
        {
            String szError = "";
            // The reply is cast to DataSet before the error text is checked. On error the method
            // returns null.
            DataSet retDs = (DataSet)FuncPack.GetSwingInfo(DataReadServer.strServerName,
                DataReadServer.strClassName,
                "GetSwingInfo", null, out szError);

            if (szError == "")
            {
                return retDs;
            }
            else
            {
                return null;
            }
        }

        public bool blReadColorConfigSuccess
        {
            get
            {
                return bReadColorConfigSucc;
            }
            set
            {
                bReadColorConfigSucc = value;
            }
        }

        // 除了读取转炉精炼计划颜色配置，还读取实绩颜色配置.
        public void ReadColorConfig()
        {
            String szError = "";
            DataSet dsColor = (DataSet)FuncPack.GetCycleColorInfo(DataReadServer.strServerName,
                DataReadServer.strClassName,
                "GetCycleColorInfo", null, out szError);
            if (szError == "")
            {
                // The flag is set true before the rows are processed. Each row's COLORCODE, R, G
                // and B columns become one ColorMgt entry.
                bReadColorConfigSucc = true;
                foreach (DataRow dr in dsColor.Tables[0].Rows)
                {
                    string szCode = dr["COLORCODE"].ToString();
                    int R = Convert.ToInt32(dr["R"]);
                    int G = Convert.ToInt32(dr["G"]);
                    int B = Convert.ToInt32(dr["B"]);

                    Core.Mes.Gantt.Common.ColorMgt.AddColorConfig(szCode, R, G, B);
                }
            }
            else
            {
                bReadColorConfigSucc = false;
                Trace.WriteLine(szError);
            }
        }

        /// <summary>
        ///  查找最新的炉次号
        /// </summary>
        public void ReadLgLastUsedKey()
        {
            String szError = "";
            DataSet retDs = (DataSet)FuncPack.GetSmeltSetInfoNew(DataReadServer.strServerName,
                DataReadServer.strClassName,
                "GetSmeltSetInfoNew", null, out szError);

            string szBof01Key = "";
            string szBof02Key = "";
            string szBof03Key = "";

            string szBof01FixKey = "";
            string szBof02FixKey = "";
            string szBof03FixKey = "";
            if (retDs != null && retDs.Tables.Count > 0 && retDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow r in retDs.Tables[0].Rows)
                {
                    // Only the six listed FUNCTIONID values are used. If one appears twice, the
                    // last row wins.
                    string szFunId = r["FUNCTIONID"].ToString();
                    if (szFunId == "BOF01_STL")
                    {
                        szBof01Key = r["LASTUSEDID"].ToString();
                    }
                    else if (szFunId == "BOF02_STL")
                    {
                        szBof02Key = r["LASTUSEDID"].ToString();
                    }
                    else if (szFunId == "BOF03_STL")
                    {
                        szBof03Key = r["LASTUSEDID"].ToString();
                    }
                    else if (szFunId == "BOF01_FIX")
                    {
                        szBof01FixKey = r["LASTUSEDID"].ToString();
                    }
                    else if (szFunId == "BOF02_FIX")
                    {
                        szBof02FixKey = r["LASTUSEDID"].ToString();
                    }
                    else if (szFunId == "BOF03_FIX")
                    {
                        szBof03FixKey = r["LASTUSEDID"].ToString();
                    }
                }

            }
            // 如果每个炉子都没有，则默认为从1开始.
            // The default takes the ten-character form that the planning dialog writes and checks.
            if (szBof01Key.Length < 8)
            {
                // A key shorter than 8 characters, including the empty one left when no row
                // matched, is replaced. The year is formatted to four digits and digits three and
                // four are kept. For example, a year ending in cd gives "cd1-00001A".
                szBof01Key = DateTime.Now.Year.ToString("0000").Substring(2, 2) + "1-00001A";
            }
            if (szBof02Key.Length < 8)
            {
                szBof02Key = DateTime.Now.Year.ToString("0000").Substring(2, 2) + "2-00001A";
            }
            if (szBof03Key.Length < 8)
            {
                szBof03Key = DateTime.Now.Year.ToString("0000").Substring(2, 2) + "3-00001A";
            }
            if (szBof01FixKey.Length < 8)
            {
                // Only the last digit of the year is used here. For a year ending in d, the first
                // furnace default is "Fd1000001", which has nine characters.
                szBof01FixKey = "F" + DateTime.Now.Year.ToString("0000").Substring(3, 1) + "1000001";
            }
            if (szBof02FixKey.Length < 8)
            {
                szBof02FixKey = "F" + DateTime.Now.Year.ToString("0000").Substring(3, 1) + "2000001";
            }
            if (szBof03FixKey.Length < 8)
            {
                szBof03FixKey = "F" + DateTime.Now.Year.ToString("0000").Substring(3, 1) + "3000001";
            }
            // Built from the six keys: read values where they were long enough, defaults
            // otherwise.
            Lgusekeymanager = new Core.Mes.Client.Plan.LgUseKeyManager(
            szBof01Key, szBof02Key, szBof03Key, szBof01FixKey, szBof02FixKey, szBof03FixKey);
        }

        // 是否能够编辑计划.
        /// <summary>
        /// 获取编绘计划的权限
        /// </summary>
        public bool CanPRogramer(string strUserID)
        {
            string szIP = getIPAddress();
            bool res = false;
            string szError = "";

            // The first local address and the trimmed user ID are sent. A null user ID throws on
            // Trim.
            object returnValue = FuncPack.GetProgramerPower(strServerName, strClassName,
                "GetProgramerPower", new Object[] { szIP.Trim(),strUserID.Trim()  }, out szError);
            // A bool reply is used as the answer. The error text is not checked on this path.
            if (returnValue is Boolean)
            {
                res = (Boolean)returnValue;
            }
            else
            {
                if (returnValue is String)
                {
                    // A string reply grants the permission only when it exactly equals the text of
                    // one of this host's addresses. Any other reply gives false.
                    IPAddress[] ipaddresses = Dns.GetHostAddresses(Dns.GetHostName());

                    for (int i = 0; i < ipaddresses.Length; i++)
                    {
                        if (ipaddresses[i].ToString().CompareTo(returnValue.ToString()) == 0)
                        {
                            res = true;
                            break;
                        }
                    }
                }
            }

            return res;
        }

        public bool IsValidPlanMember(string strUserID)
        {
            string szIP = getIPAddress();
            bool res = false;
            string szError = "";

            object returnValue = FuncPack.GetProgramerPower(strServerName, strClassName,
                "GetProgramerPower", new Object[] { szIP.Trim(), strUserID.Trim() }, out szError);
             
            // Unlike CanPRogramer, a string reply or any error text gives false here. Otherwise
            // the reply is unboxed to bool.
            if (returnValue is string || szError != "")
            {
                return res;
            }
            res = (Boolean)returnValue;    
            return res;
        }

        public static string getIPAddress()
        {
            // Returns whichever address DNS lists first for the host name, which may be IPv4 or
            // IPv6. An empty list throws.
            IPAddress[] ipaddresses = Dns.GetHostAddresses(Dns.GetHostName());
            string szIP = ipaddresses[0].ToString();
            return szIP;
        }

        /// <summary>
        /// 从服务器获得时间
        /// </summary>
        public System.DateTime GetServerTime()
        {
            string szError = "";
            object serverTime = FuncPack.GetServerTime(strServerName, strClassName,
                "GetServerTime", null, out szError);
            // A failed call throws, so the clock thread skips this pass instead of taking
            // DateTime.MinValue as the server time.
            if (szError != "" || serverTime == null)
                throw new Exception("读取服务器时间失败：" + szError);
            // Convert.ToDateTime accepts either a DateTime or a string in a parseable date format.
            return Convert.ToDateTime(serverTime);
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        public bool ExecUpdateBofTaskState(string strHeatID, string strObjPos)
        {
            string szError = "";
            // The error text is not checked. A null or non-bool reply makes the unboxing below
            // throw.
            object returnValue = FuncPack.ExecuteRecoverBofStateProc(strServerName, strClassName,
                "ExecuteRecoverBofStateProc",
                new Object[] { strHeatID, strObjPos }, out szError);

            return (bool)returnValue;
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        public void ExecUpdateTaskState()
        {
            string szError = "";
            // The reply and the error text are both discarded, so the caller gets no result from
            // this method.
            object returnValue = FuncPack.ExecuteUpdateStateProc(strServerName, strClassName,
                "ExecuteUpdateStateProc",
                null, out szError);
        }
    }
}

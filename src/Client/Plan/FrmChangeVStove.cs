/*
 * Lets a user move one heat's plan onto another virtual heat number chosen from cast and heat
 * plans loaded from the server. On load it fills read-only boxes from PlanHeat and from per-stage
 * detail records fetched through GetHeatDetail. It also applies the user's saved legend colours
 * and loads casts within a time window into grid; the selected cast decides which heats appear in
 * gridSub. The checked gridSub row, the stage checkboxes and the caster combobox feed SaveData,
 * which rewrites the route string, swaps records in planManage and closes the form. SetRoute and
 * SaveData read PlanHeat and planManage without null checks, so both must be set before the form
 * is shown, while strdelCol and dataRead may stay null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Core.Mes.Gantt.DataProcess;
using Core.Mes.Client.PlanDraw;

namespace Core.Mes.Client.Plan {
    public partial class FrmChangeVStove : Form {
        /// <summary>
        /// Callback that returns one stage's detail record for a heat. SetOrigStoveValue passes a
        /// stage letter from "C" to "G" and the heat number, then casts the result to
        /// PlanOfStoveFactDetail, so a null or any other type counts as no record for that stage.
        /// </summary>
        public delegate Object GetPlanHeatDetail(string strCode,string strSmeltID);      
        /// <summary>
        /// Cast plans for the current query window; grid binds a DataView over the first table,
        /// filtered by caster number and state.
        /// </summary>
        private DataSet dsCastPlan = null;
        /// <summary>
        /// Heat plans for the same window; gridSub binds a filtered view of the first table, and
        /// LoadData disposes the previous set only when a new result arrives.
        /// </summary>
        private DataSet dsHeatPlan = null;
        /// <summary>
        /// Both are read from the GlobalResource resources in FrmChangeVStove_Load and passed to
        /// the plan queries; the colour calls use GlobalResource.ServerName and ServerClass
        /// directly instead.
        /// </summary>
        private string serverName = "";
        private string serverClass = "";

        /// <summary>
        /// SaveData sets this only when the caster record's status is "08" and the chosen caster
        /// differs from the number shown in txtCastID; otherwise it is cleared.
        /// </summary>
        public bool blCCMTOCCM = false;    //已经发生铸机到铸机的倒包事件
        /// <summary>
        /// Holds the old caster detail row id in the hand-over case, empty otherwise.
        /// </summary>
        public string strCCMHeatID = "";    //炉内号CCM
        /// <summary>
        /// Built as "CCM0" plus the caster number plus "_FRONT", so moving to caster 2 gives
        /// "CCM02_FRONT".
        /// </summary>
        public string strCCMNextPos = "";   //下次连铸位
        /// <summary>
        /// Receives the rebuilt furnace record and the detail records in SaveData; old entries are
        /// removed from its StoveVList and StoveDetailList by key.
        /// </summary>
        public PlanOfManage planManage;
        /// <summary>
        /// When set, SaveData appends the old caster record's heat number to it.
        /// </summary>
        public StringCollection strdelCol;
        /// <summary>
        /// The heat being changed; its planSteelFurnace fields fill the upper group box and supply
        /// the heat state, route and plan times copied onto the new record.
        /// </summary>
        public PlanOfVStove PlanHeat;
        /// <summary>
        /// Optional; when null the target grade code is shown as is instead of being resolved to a
        /// steel name.
        /// </summary>
        public DataReadServer dataRead = null;
        public GetPlanHeatDetail GetHeatDetail;
        /// <summary>
        /// PlanHeatDetail is scratch space for each fetch; the lettered fields keep the converter,
        /// argon, refining, RH and caster records from SetOrigStoveValue so SaveData can relabel,
        /// remove or copy them.
        /// </summary>
        private PlanOfStoveFactDetail PlanHeatDetail,planHeatDetailC,planHeatDetailD,planHeatDetailE,planHeatDetailF,planHeatDetailG;
        /// <summary>
        /// Legend and row colours, which GetUserColor may replace with the user's saved ones;
        /// colRec paints the 计划 state and colPlan the 排产 state.
        /// </summary>
        private Color colFin = Color.Green;
        private Color colPlan = Color.Thistle;
        private Color colCancel = Color.Gray;
        private Color colDo = Color.HotPink;
        private Color colRec = Color.White;
        public FrmChangeVStove() {
            InitializeComponent();                      
        }
        #region 路线、工艺路线
        /// <summary>
        /// Turns a route code made of letter-plus-station-digit pairs into readable text. A pair
        /// with digit 0 is dropped, and any other pair becomes the digit, "#" and the stage name.
        /// For example "A0-&gt;B0-&gt;C1-&gt;D1-&gt;E0-&gt;F0-&gt;G2" loses its arrows, drops A0,
        /// B0, E0 and F0, and becomes "1#转炉-&gt;1#氩站-&gt;2#连铸". Letters are found by first
        /// occurrence, and the inserted names contain no letters A to G, so they are never matched
        /// again.
        /// </summary>
        private string ReplaceRouteCode(string strRouteCode) {
            string strTemp = strRouteCode.Replace("->", "");
            int pos = -1;
            if (strTemp.IndexOf("A0") == -1) {
                pos = strTemp.IndexOf("A");
                // The name is inserted after the station digit before the letter is deleted, so
                // pos still points at the letter: "C1D1..." becomes "C1#转炉->D1..." and then
                // "1#转炉->D1...".
                strTemp = strTemp.Insert(pos + 2, "#混铁炉->");
                strTemp = strTemp.Remove(pos, 1);
            }
            else {
                strTemp = strTemp.Replace("A0", "");
            }
            if (strTemp.IndexOf("B0") == -1) {
                pos = strTemp.IndexOf("B");
                strTemp = strTemp.Insert(pos + 2, "#脱硫站->");
                strTemp = strTemp.Remove(pos, 1);
            }
            else {
                strTemp = strTemp.Replace("B0", "");
            }
            if (strTemp.IndexOf("C0") == -1) {
                pos = strTemp.IndexOf("C");
                strTemp = strTemp.Insert(pos + 2, "#转炉->");
                strTemp = strTemp.Remove(pos, 1);
            }
            else {
                strTemp = strTemp.Replace("C0", "");
            }
            if (strTemp.IndexOf("D0") == -1) {
                pos = strTemp.IndexOf("D");
                strTemp = strTemp.Insert(pos + 2, "#氩站->");
                strTemp = strTemp.Remove(pos, 1);
            }
            else {
                strTemp = strTemp.Replace("D0", "");
            }
            if (strTemp.IndexOf("E0") == -1) {
                pos = strTemp.IndexOf("E");
                strTemp = strTemp.Insert(pos + 2, "#精炼->");
                strTemp = strTemp.Remove(pos, 1);
            }
            else {
                strTemp = strTemp.Replace("E0", "");
            }
            if (strTemp.IndexOf("F0") == -1) {
                pos = strTemp.IndexOf("F");
                strTemp = strTemp.Insert(pos + 2, "#RH->");
                strTemp = strTemp.Remove(pos, 1);
            }
            else {
                strTemp = strTemp.Replace("F0", "");
            }
            // The caster pair gets no arrow; the suffix is appended at the end of the string, so
            // it follows the caster digit only when G is the last pair.
            if (strTemp.IndexOf("G0") == -1) {
                pos = strTemp.IndexOf("G");
                strTemp = strTemp.Remove(pos, 1);
                strTemp += "#连铸";
            }
            return strTemp;
        }
        /// <summary>
        /// Strips existing arrows, then maps each stage letter to its name with an arrow, so
        /// "A-&gt;C-&gt;D-&gt;G" becomes "ACDG" and then "混铁炉-&gt;转炉-&gt;吹氩-&gt;连铸". G gets no
        /// arrow, so the text ends cleanly when G comes last.
        /// </summary>
        private string ReplaceLinesCode(string strLineCode) {
            string strRet = "";
            strLineCode = strLineCode.Replace("->","");
            strRet = strLineCode.Replace("A", "混铁炉->");
            strRet = strRet.Replace("B", "脱硫站->");
            strRet = strRet.Replace("C", "转炉->");
            strRet = strRet.Replace("D", "吹氩->");
            strRet = strRet.Replace("E", "精炼->");
            strRet = strRet.Replace("F", "RH->");
            strRet = strRet.Replace("G", "连铸");
            return strRet;
        }
        #endregion
        #region 需要变更的虚拟炉次信息
        /// <summary>
        /// 根据虚拟炉次信息更新界面上的控件显示
        /// </summary>
        private void SetOrigStoveValue() {            
            // Everything in this block needs PlanHeat; without it the boxes stay empty, and so
            // does txtStove, which is used below as the heat id.
            if (PlanHeat != null) {
                txtVstove.Text = PlanHeat.planSteelFurnace.V_HEAT_ID;
                txtStove.Text = PlanHeat.planSteelFurnace.HEATNO;
                if (dataRead != null) {
                    txtAimSteel.Text = dataRead.GetSteelName(PlanHeat.planSteelFurnace.AIM_GRADE_CODE);
                }
                else {
                    txtAimSteel.Text = PlanHeat.planSteelFurnace.AIM_GRADE_CODE;
                }
                txtStdName.Text = PlanHeat.planSteelFurnace.STD_NAME;
                txtRoute.Text = ReplaceRouteCode(PlanHeat.planSteelFurnace.PLAN_ROUTE);
                txtLine.Text = ReplaceLinesCode(PlanHeat.planSteelFurnace.PLAN_LINES);
                txtCastSeq.Text = PlanHeat.planSteelFurnace.CAST_SEQ;
                txtCastID.Text = PlanHeat.planSteelFurnace.CAST_ID;
                txtCastNO.Text = PlanHeat.planSteelFurnace.CAST_NO;
                // HEAT_STATE is compared as a string, which orders two-digit codes numerically. At
                // "07" and above RH is also locked, and the next check then locks argon and
                // refining too. At "06" only argon and refining are locked, and chkRHS keeps
                // whatever Enabled value it already had.
                if (PlanHeat.planSteelFurnace.HEAT_STATE.CompareTo("07") >= 0) {
                    chkCAS.Enabled = false;
                    CBOCAS.Enabled = false;
                    chkLFS.Enabled = false;
                    CBOLFS.Enabled = false;
                    chkRHS.Enabled = false;
                }
                if (PlanHeat.planSteelFurnace.HEAT_STATE.CompareTo("06") >= 0) {
                    chkCAS.Enabled = false;
                    CBOCAS.Enabled = false;
                    chkLFS.Enabled = false;
                    CBOLFS.Enabled = false;
                }
                else if (PlanHeat.planSteelFurnace.HEAT_STATE.CompareTo("05") == 0) {
                    chkCAS.Enabled = false;
                    CBOCAS.Enabled = false;
                    chkLFS.Enabled = true;
                    CBOLFS.Enabled = true;
                    chkRHS.Enabled = true;
                }
                else {
                    chkCAS.Enabled = true;
                    CBOCAS.Enabled = true;
                    chkLFS.Enabled = true;
                    CBOLFS.Enabled = true;
                    chkRHS.Enabled = true;
                }
            }
            // All stages go through the same scratch field and are then parked in their lettered
            // fields, so each assignment must follow its own fetch before the next call overwrites
            // PlanHeatDetail.
            if (GetHeatDetail != null) {
                string strHeatID = txtStove.Text;
                PlanHeatDetail = GetHeatDetail("C",strHeatID) as PlanOfStoveFactDetail;
                if (PlanHeatDetail != null) {
                    #region 转炉
                    // A stage status above "03" shows the actual start time; otherwise the planned
                    // start is shown.
                    if (PlanHeatDetail.heatRecord.STATUS.CompareTo("03") > 0) {
                        txtBOF.Text = PlanHeatDetail.heatRecord.FACTSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else {
                        txtBOF.Text = PlanHeatDetail.heatRecord.PLANSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    #endregion
                }
                else {
                    txtBOF.Text = "";
                }
                planHeatDetailC = PlanHeatDetail;
                PlanHeatDetail = GetHeatDetail("D", strHeatID) as PlanOfStoveFactDetail;
                if (PlanHeatDetail != null) {
                    #region 吹氩
                    // The station is taken from the third character of the detail row id, so
                    // "D0201..." selects index 1, the second entry in CBOCAS.
                    int stoveID = GetStoveNumberFromHeatID(PlanHeatDetail.heatRecord.DETAILPLANROWID);
                    CBOCAS.SelectedIndex = stoveID - 1;
                    // A started argon record locks its checkbox checked, so SaveData keeps and
                    // relabels it instead of removing it.
                    if (PlanHeatDetail.heatRecord.STATUS.CompareTo("03") > 0) {
                        txtCAS.Text = PlanHeatDetail.heatRecord.FACTSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                        chkCAS.Enabled = false;
                        chkCAS.Checked = true;
                        CBOCAS.Enabled = false;
                    }
                    else {
                        txtCAS.Text = PlanHeatDetail.heatRecord.PLANSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    #endregion
                }
                else {
                    txtCAS.Text = "";
                }
                planHeatDetailD = PlanHeatDetail;
                PlanHeatDetail = GetHeatDetail("E", strHeatID) as PlanOfStoveFactDetail;
                if (PlanHeatDetail != null) {
                    #region 精炼
                    int stoveID = GetStoveNumberFromHeatID(PlanHeatDetail.heatRecord.DETAILPLANROWID);
                    CBOLFS.SelectedIndex = stoveID - 1;
                    // Refining follows the same rule: the station picks the CBOLFS entry, and a
                    // started record is locked in.
                    if (PlanHeatDetail.heatRecord.STATUS.CompareTo("03") > 0) {
                        txtLFS.Text = PlanHeatDetail.heatRecord.FACTSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                        chkLFS.Enabled = false;
                        chkLFS.Checked = true;
                        CBOLFS.Enabled = false;
                    }
                    else {
                        txtLFS.Text = PlanHeatDetail.heatRecord.PLANSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    #endregion
                }
                else {
                    txtLFS.Text = "";
                }
                planHeatDetailE = PlanHeatDetail;
                PlanHeatDetail = GetHeatDetail("F", strHeatID) as PlanOfStoveFactDetail;
                if (PlanHeatDetail != null) {
                    #region RH
                    // A started RH record locks chkRHS checked, which also keeps chkLFSFront
                    // enabled through chkRHS_CheckedChanged.
                    if (PlanHeatDetail.heatRecord.STATUS.CompareTo("03") > 0) {
                        txtRH.Text = PlanHeatDetail.heatRecord.FACTSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                        chkRHS.Enabled = false;
                        chkRHS.Checked = true;
                    }
                    else {
                        txtRH.Text = PlanHeatDetail.heatRecord.PLANSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    #endregion
                }
                else {
                    txtRH.Text = "";
                }
                planHeatDetailF = PlanHeatDetail;
                PlanHeatDetail = GetHeatDetail("G", strHeatID) as PlanOfStoveFactDetail;
                if (PlanHeatDetail != null) {
                    #region 铸机
                    // The caster record only fills the time box; SaveData replaces it with a
                    // record for the chosen caster.
                    if (PlanHeatDetail.heatRecord.STATUS.CompareTo("03") > 0) {
                        txtCCM.Text = PlanHeatDetail.heatRecord.FACTSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else {
                        txtCCM.Text = PlanHeatDetail.heatRecord.PLANSTARTTIME.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    #endregion
                }
                else {
                    txtCCM.Text = "";
                }
                planHeatDetailG = PlanHeatDetail;
            }
        }
        /// <summary>
        /// Reads the single digit at index 2 of a detail row id. Ids are built as letter, "0",
        /// station, "01" and heat number, so "E0201..." gives 2. An id shorter than three
        /// characters, or a non-digit at that index, throws.
        /// </summary>
        private int GetStoveNumberFromHeatID(string strHeatID) {
            int nStoveNumber = 1;
            string strStoveID = strHeatID.Substring(2, 1);
            nStoveNumber = Convert.ToInt32(strStoveID);
            return nStoveNumber;
        }
        /// <summary>
        /// Loads the user's legend colours from the server; a non-empty error string keeps the
        /// defaults. Each row's COLORCODE prefix picks the field. A row with a code shorter than
        /// two characters, an unparsable channel, or a channel outside 0 to 255 throws and is
        /// skipped by the empty catch.
        /// </summary>
        private void GetUserColor() {
            string strErr = "";
            object userColors = FuncPack.GetUserColor(GlobalResource.ServerName, GlobalResource.ServerClass, "GetUserColor", new object[] { FuncPack.strUserID }, out strErr);
            if (!strErr.Equals("")) {
                return;
            }
            DataSet ds = userColors as DataSet;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                foreach (DataRow dr in ds.Tables[0].Rows) {
                    try {
                        string strCode = dr["COLORCODE"].ToString().Substring(0, 2);
                        int nRed = int.Parse(dr["R"].ToString());
                        int nGreen = int.Parse(dr["G"].ToString());
                        int nBlue = int.Parse(dr["B"].ToString());
                        // These codes match the ones saved by pnlPlan_MouseDoubleClick; PL feeds
                        // colRec and SC feeds colPlan.
                        if (strCode == "FI") {
                            colFin = Color.FromArgb(nRed, nGreen, nBlue);
                        }
                        else if (strCode == "DO") {
                            colDo = Color.FromArgb(nRed, nGreen, nBlue);
                        }
                        else if (strCode == "PL") {
                            colRec = Color.FromArgb(nRed, nGreen, nBlue);
                        }
                        else if (strCode == "SC") {
                            colPlan = Color.FromArgb(nRed, nGreen, nBlue);
                        }
                        else if (strCode == "CN") {
                            colCancel = Color.FromArgb(nRed, nGreen, nBlue);
                        }
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Saves one colour as R, G and B strings under the user id and a two-letter type code;
        /// color is only read, and a server error is ignored.
        /// </summary>
        private void SetUserColor(ref Color color, string strType) {

            string strErr = "";
            FuncPack.SetUserColor(GlobalResource.ServerName, GlobalResource.ServerClass, "SetUserColor", new object[] { FuncPack.strUserID, strType, color.R.ToString(), color.G.ToString(), color.B.ToString() }, out strErr);
            if (!strErr.Equals("")) {
                return;
            }
        }
        #endregion
        #region  cast plan
        /// <summary>
        /// Order matters here: colours are loaded before the legend is painted and before LoadData
        /// colours the rows. SetOrigStoveValue runs before LoadData because SetRoute, reached
        /// through bindDataToSubGrid, reads txtRoute.
        /// </summary>
        private void FrmChangeVStove_Load(object sender, EventArgs e) {
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(GlobalResource));
            // An entry missing from the resources leaves the name null for every later query.
            serverName = resManager.GetObject("ServerName") as string;
            serverClass = resManager.GetObject("ServerClass") as string;
            #region 设置主表格样式
            // Read-only, one row at a time: the click handlers read SelectedRows[0] and expect a
            // single selection.
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            #endregion
            #region 子表格

            gridSub.AllowUserToAddRows = false;
            gridSub.AllowUserToDeleteRows = false;
            gridSub.EditMode = DataGridViewEditMode.EditProgrammatically;
            gridSub.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridSub.MultiSelect = false;
            #endregion
            #region 初始化查询终止如时间
            GetUserColor();

            lblPreDo.ForeColor = colPlan;
            pnlPreDo.BackColor = colPlan;
            lblPlan.ForeColor = colRec;
            pnlPlan.BackColor = colRec;
            LblFin.ForeColor = colFin;
            pnlFin.BackColor = colFin;
            lblDo.ForeColor = colDo;
            pnlDo.BackColor = colDo;
            Lblcancel.ForeColor = colCancel;
            pnlCancel.BackColor = colCancel;

            SetOrigStoveValue();
            // The first query runs from yesterday midnight to tomorrow midnight; the hour and
            // minute boxes are ignored here but used by later reloads, where they default to
            // 01:00.
            DateTime dtBegin = DateTime.Now.Date - new TimeSpan(1, 0, 0, 0, 0);
            dtQueryStart.Value = dtBegin;
            DateTime dtEnd = DateTime.Now.Date + new TimeSpan(1, 0, 0, 0, 0);
            dtQueryEnd.Value = dtEnd;
            string strBeginTime = dtBegin.ToString("yyyy-MM-dd HH:mm:ss");
            string strEndTime = dtEnd.ToString("yyyy-MM-dd HH:mm:ss");
            // Index 2 is "生产", so only casts in production are listed at first.
            cmbCastFilter.SelectedIndex = 2;
            LoadData(strBeginTime, strEndTime, 1);
            cmbCast.SelectedIndex = 0;

            // Handlers are attached only after the initial load, so setting SelectedIndex above
            // causes no second query; the state filter combobox reuses the same reload handler.
            cmbCast.SelectedIndexChanged += new EventHandler(cmbCast_SelectedIndexChanged);
            cmbCastFilter.SelectedIndexChanged += new EventHandler(cmbCast_SelectedIndexChanged);
            #endregion
        }
        
        /// <summary>
        /// Filters the cast table by caster number and by the state chosen in cmbCastFilter, then
        /// shows the heats of the first visible cast. 铸机号 is compared as text, so caster 1 matches
        /// '1'.
        /// </summary>
        private void LoadGridData(int nCCM, ref DataSet ds) {
            if (ds != null && ds.Tables.Count > 0) {
                DataView dv = new DataView(ds.Tables[0]);
                // Index 1 keeps both 计划 and 排产 rows, index 2 keeps only 生产, and index 0 or no
                // selection keeps every state.
                if (cmbCastFilter.SelectedIndex == 1) {
                    dv.RowFilter = " 铸机号='" + nCCM.ToString() + "' and (状态='计划' or 状态='排产') ";
                }
                else if (cmbCastFilter.SelectedIndex == 2) {
                    dv.RowFilter = " 铸机号='" + nCCM.ToString() + "' and 状态='生产' ";
                }
                else {
                    dv.RowFilter = " 铸机号='" + nCCM.ToString() + "'";
                }
                grid.DataSource = dv;
            }
            else {
                grid.DataSource = null;
            }
            if (grid.Rows.Count > 0) {
                // The first visible cast's 浇次号 decides which heats gridSub shows.
                bindDataToSubGrid(grid.Rows[0].Cells["浇次号"].Value.ToString());
            }
            else {
                // "#" goes through the filtered branch of bindDataToSubGrid instead of the
                // empty-string branch, which would bind the whole heat table.
                bindDataToSubGrid("#");
            }
        }
        /// <summary>
        /// 取得浇铸计划
        /// </summary>
        /// <param name="strBegin"></param>
        /// <param name="strEnd"></param>
        /// <param name="nccm"></param>
        private void LoadData(string strBegin, string strEnd, int nccm) {
            this.Cursor = Cursors.WaitCursor;
            string strErr = "";
            object queryResult = FuncPack.GetCastPlan(serverName, serverClass, "GetCastPlan", new object[] { strBegin, strEnd }, out strErr);
            // A null cast result shows a warning and clears both grids, but the previous data sets
            // are kept.
            if (queryResult != null)   {
                if (dsCastPlan != null) {
                    dsCastPlan.Dispose();
                    dsCastPlan = null;
                }
                dsCastPlan = queryResult as DataSet;

                queryResult = FuncPack.GetSteelHeatInfo(serverName, serverClass, "GetSteelHeatInfo", new object[] { strBegin, strEnd }, out strErr);
                // If the heat query returns null, the previous heat set stays and gridSub is
                // filled from it.
                if (queryResult != null) {
                    if (dsHeatPlan != null) {
                        dsHeatPlan.Dispose();
                        dsHeatPlan = null;
                    }
                    dsHeatPlan = queryResult as DataSet;
                }
                // The grid is rebuilt only when the cast query returned something; nccm selects
                // the caster.
                this.LoadGridData(nccm, ref dsCastPlan);
            }
            else {
                //没有查询到数据给出提示信息
                MessageBox.Show("没有查询到数据，请重新设置条件进行查询", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                grid.DataSource = null;
                gridSub.DataSource = null;
            }

            // A checked row is needed, because btnSave_Click saves onto the first checked row.
            if (gridSub.Rows.Count > 0) {
                gridSub.Rows[0].Cells["select"].Value = true;
            }
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            grid.RowHeadersWidth = 20;
            // Row colours are applied again after every rebinding, because a new DataSource
            // creates fresh rows with default styles.
            SetGridRowColor();
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Rows whose state is not listed keep their default colour.
        /// </summary>
        private void SetGridRowColor() {
            // Also called from pnlPlan_MouseDoubleClick, so a legend change recolours the rows at
            // once.
            for (int i = 0; i < grid.Rows.Count; i++) {
                string strState = grid.Rows[i].Cells["状态"].Value.ToString();
                switch (strState) {
                    case "计划":
                        grid.Rows[i].DefaultCellStyle.BackColor = colRec;
                        break;
                    case "排产":
                        grid.Rows[i].DefaultCellStyle.BackColor = colPlan;
                        break;
                    case "完成":
                        grid.Rows[i].DefaultCellStyle.BackColor = colFin;
                        break;
                    case "生产":
                        grid.Rows[i].DefaultCellStyle.BackColor = colDo;
                        break;
                    case "取消":
                        grid.Rows[i].DefaultCellStyle.BackColor = colCancel;
                        break;
                }
            }
        }
        /// <summary>
        /// 填充子表
        /// </summary>
        private void SetSubGridCaption() {
            // Hides every bound column, then shows and labels a chosen set; heatno, plan_route and
            // fact_route get captions but stay hidden. Sorting is turned off, so row 0 stays the
            // first row of the filtered view.
            if (gridSub.DataSource != null) {
                for (int i = 0; i < gridSub.Columns.Count; i++) {
                    gridSub.Columns[i].Visible = false;
                    gridSub.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                gridSub.Columns["cast_no"].HeaderText = "浇次号";
                gridSub.Columns["cast_no"].Visible = true;
                gridSub.Columns["v_heat_id"].HeaderText = "虚拟炉号";
                gridSub.Columns["v_heat_id"].Visible = true;
                gridSub.Columns["cast_seq"].HeaderText = "浇注顺序";
                gridSub.Columns["cast_seq"].Visible = true;
                gridSub.Columns["heatno"].HeaderText = "炉号";
                gridSub.Columns["plan_route"].HeaderText = "计划作业路线";
                gridSub.Columns["fact_route"].HeaderText = "实际作业路线";
                gridSub.Columns["plan_iron_qty"].HeaderText = "计划铁水量";
                gridSub.Columns["plan_iron_qty"].Visible = true;
                gridSub.Columns["aim_steel_qty"].HeaderText = "目标出钢量";
                gridSub.Columns["aim_steel_qty"].Visible = true;
                gridSub.Columns["steel"].HeaderText = "目标牌号";
                gridSub.Columns["steel"].Visible = true;
                gridSub.Columns["ord_gon_id"].HeaderText = "订单号";
                gridSub.Columns["ord_gon_id"].Visible = true;
                gridSub.Columns["std_code"].HeaderText = "炼钢工艺码";
                gridSub.Columns["std_code"].Visible = true;
                gridSub.Columns["std_name"].HeaderText = "执行标准描述";
                gridSub.Columns["std_name"].Visible = true;
                gridSub.Columns["len"].HeaderText = "长度";
                gridSub.Columns["len"].Visible = true;
                gridSub.Columns["width"].HeaderText = "宽度";
                gridSub.Columns["width"].Visible = true;
                gridSub.Columns["thick"].HeaderText = "厚度";
                gridSub.Columns["thick"].Visible = true;
                gridSub.Columns["foreign_trade"].HeaderText = "是否出口";
                gridSub.Columns["foreign_trade"].Visible = true;

                gridSub.Columns["select"].Visible = true;
                gridSub.Columns["select"].DisplayIndex = 0;
                gridSub.Columns["v_heat_id"].DisplayIndex = 1;
                gridSub.Columns["steel"].DisplayIndex = 2;
                // p_lines is an unbound column added once and reused on later rebinds;
                // bindDataToSubGrid fills it for each row from plan_lines.
                DataGridViewTextBoxColumn col = gridSub.Columns["p_lines"] as DataGridViewTextBoxColumn;
                if (col == null) {
                    col = new DataGridViewTextBoxColumn();
                    col.Name = "p_lines";
                    col.HeaderText = "计划工艺路线";
                    col.Visible = true;
                    col.DisplayIndex = 3;
                    col.Width = 150;
                    gridSub.Columns.Insert(3, col);
                }
                else {
                    col.HeaderText = "计划工艺路线";
                    col.Visible = true;
                    col.DisplayIndex = 3;
                    col.Width = 150;
                }
                gridSub.Columns["plan_route"].DisplayIndex = 4;
                gridSub.Columns["cast_seq"].DisplayIndex = 5;
                gridSub.Columns["aim_grade_code"].DisplayIndex = 6;
                gridSub.Columns["ord_gon_id"].DisplayIndex = 7;
                gridSub.Columns["std_code"].DisplayIndex = 8;
                gridSub.Columns["std_name"].DisplayIndex = 9;
                // Widths scale with the grid font size in points: at 10.5 points, v_heat_id gets
                // (int)(9 × 10.5) = 94 pixels.
                float size = gridSub.Font.Size;
                gridSub.Columns["v_heat_id"].Width = (int)(9 * size);
                gridSub.Columns["heatno"].Width = (int)(7 * size);
                gridSub.Columns["plan_lines"].Width = (int)(9 * size);
                gridSub.Columns["plan_route"].Width = (int)(11 * size);
                gridSub.Columns["cast_seq"].Width = (int)(9 * size);
                gridSub.Columns["steel"].Width = (int)(9 * size);
                gridSub.Columns["ord_gon_id"].Width = (int)(13 * size);
                gridSub.Columns["std_code"].Width = (int)(18 * size);
                gridSub.Columns["std_name"].Width = (int)(12 * size);
                gridSub.Columns["cast_no"].Width = (int)(10 * size);
                gridSub.Columns["len"].Width = (int)(6 * size);
                gridSub.Columns["width"].Width = (int)(6 * size);
                gridSub.Columns["thick"].Width = (int)(6 * size);
                gridSub.Columns["foreign_trade"].Width = 80;
            }
            gridSub.RowHeadersWidth = 20;
        }
        /// <summary>
        /// 根据选择的主表的记录进行子表数据绑定
        /// </summary>
        /// <param name="Cast_NO"></param>
        private void bindDataToSubGrid(string Cast_NO) {
            // The checkbox column "select" is created once at index 0 and reused on later rebinds;
            // its values are set in code and are not stored in the data.
            DataGridViewColumn col = gridSub.Columns["select"];
            // An empty cast number binds the whole heat table, which needs dsHeatPlan to be
            // loaded.
            if (Cast_NO == "") {
                gridSub.DataSource = this.dsHeatPlan.Tables[0];                
                if (col == null) {
                    col = new DataGridViewCheckBoxColumn(false) as DataGridViewColumn;
                    col.Name = "select";
                    col.HeaderText = "选择";
                    gridSub.Columns.Insert(0, col);
                    col.DisplayIndex = 0;
                    col.Width = 50;
                }
            }
            else {
                if (dsHeatPlan != null && dsHeatPlan.Tables.Count > 0) {
                    DataView dv = new DataView(dsHeatPlan.Tables[0]);
                    //只取出未开浇的炉次信息
                    dv.RowFilter = " cast_no='" + Cast_NO + "' AND heat_state<'03'";
                    gridSub.DataSource = dv;
                }
                else {
                    gridSub.DataSource = null;
                }

                if (col == null) {
                    col = new DataGridViewCheckBoxColumn(false) as DataGridViewColumn;
                    col.Name = "select";
                    col.HeaderText = "选择";
                    gridSub.Columns.Insert(0, col);
                    col.DisplayIndex = 0;
                    col.Width = 50;
                }
            }
            // Mono 的 DataGridView 按列名取列时区分大小写（.NET 不区分），数据列名统一成代码中的小写写法
            foreach (DataGridViewColumn c in gridSub.Columns) {
                c.Name = c.Name.ToLower();
            }
            // Captions are applied after the lowercase renaming, so lookups by lowercase name find
            // the columns.
            SetSubGridCaption();
            #region 5002
            // Runs after SetSubGridCaption so that p_lines exists; each row shows its plan_lines
            // code as stage names.
            foreach (DataGridViewRow dr in gridSub.Rows) {
                dr.Cells["p_lines"].Value = ReplaceLinesCode(dr.Cells["plan_lines"].Value.ToString());
            }
            #endregion
            // The first heat is preselected, and the stage checkboxes are reset from the original
            // route.
            if (gridSub.Rows.Count > 0) {
                gridSub.Rows[0].Cells["select"].Value = true;
                DataGridViewRow row = gridSub.Rows[0];
                SetRoute(ref row);
            }
        }

        /// <summary>
        /// Sets the stage checkboxes from txtRoute, the readable route of the heat being changed;
        /// row is not read. Below state "05", argon is only ever turned on, while refining and RH
        /// follow the route. At "05" refining and RH follow it, at "06" only RH does, and at higher
        /// states nothing changes. "氩", "精" and "RH" match the names inserted by ReplaceRouteCode.
        /// </summary>
        private void SetRoute(ref DataGridViewRow row) {
            string strRoute = txtRoute.Text;
            // PlanHeat is read here without a null check.
            string strHeatState = PlanHeat.planSteelFurnace.HEAT_STATE;
            if (strHeatState.CompareTo("05") < 0) {
                if (strRoute.Contains("氩")) {
                    chkCAS.Checked = true;
                }
                if (strRoute.Contains("精")) {
                    chkLFS.Checked = true;
                }
                else {
                    chkLFS.Checked = false;
                }
                if (strRoute.Contains("RH")) {
                    chkRHS.Checked = true;
                }
                else {
                    chkRHS.Checked = false;
                }
            }
            else if (strHeatState.CompareTo("05") == 0) {
                if (strRoute.Contains("精")) {
                    chkLFS.Checked = true;
                }
                else {
                    chkLFS.Checked = false;
                }
                if (strRoute.Contains("RH")) {
                    chkRHS.Checked = true;
                }
                else {
                    chkRHS.Checked = false;
                }
            }
            else if (strHeatState.CompareTo("06") == 0) {
                if (strRoute.Contains("RH")) {
                    chkRHS.Checked = true;
                }
                else {
                    chkRHS.Checked = false;
                }
            }
        }
        #endregion
        /// <summary>
        /// Reloads using the date pickers plus the hour and minute boxes, so hour 8 and minute 5
        /// give a time of "08:05:00"; the caster number is SelectedIndex plus 1.
        /// </summary>
        private void cmbCast_SelectedIndexChanged(object sender, EventArgs e) {
            string strBegin = dtQueryStart.Value.ToString("yyyy-MM-dd") + " " + numQueryStartH.Value.ToString("00") + ":" + numQueryStartM.Value.ToString("00") + ":00";
            string strEnd = dtQueryEnd.Value.ToString("yyyy-MM-dd") + " " + numQueryEndH.Value.ToString("00") + ":" + numQueryEndM.Value.ToString("00") + ":00";
            LoadData(strBegin, strEnd, cmbCast.SelectedIndex + 1);
        }
        /// <summary>
        /// Rebinds gridSub to the heats of the clicked cast.
        /// </summary>
        private void grid_Click(object sender, EventArgs e) {
            if (grid.DataSource == null || grid.SelectedRows.Count <= 0) {
                return;
            }
            DataGridViewRow row = grid.SelectedRows[0];
            if (row != null) {                
                bindDataToSubGrid(row.Cells["浇次号"].Value.ToString());                
            }
            if (gridSub.Rows.Count > 0) {
                gridSub.Rows[0].Cells["select"].Value = true;
            }
        }
        /// <summary>
        /// Makes the check column behave as a single choice: every row is cleared, the selected one
        /// is checked, and the stage checkboxes are reset from the route.
        /// </summary>
        private void gridSub_Click(object sender, EventArgs e) {
            if (gridSub.DataSource == null || gridSub.SelectedRows.Count <= 0) {
                return;
            }
            DataGridViewRow row = gridSub.SelectedRows[0];
            if (row == null) {
                return;
            }
            foreach (DataGridViewRow dr in gridSub.Rows) {
                dr.Cells["select"].Value = false;
            }
            row.Cells["select"].Value = true;
            SetRoute(ref row);
        }
        /// <summary>
        /// Takes the first checked row as the target. The confirmation defaults to No, and a route
        /// with neither argon nor refining checked is refused before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            DataGridViewRow row = null;
            foreach (DataGridViewRow dr in gridSub.Rows) {
                // The cast to bool expects every cell up to the checked one to hold a bool, as set
                // by gridSub_Click and bindDataToSubGrid.
                if ((bool)(dr.Cells["select"].Value) == true) {
                    row = dr;
                    break;
                }
            }
            if (row == null) {
                MessageBox.Show("您没有选择对应的虚拟炉号，无法变更计划！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string strVheat = row.Cells["v_heat_id"].Value.ToString();
            if (DialogResult.No == MessageBox.Show("您真的将原计划对应信息变更到该：" + strVheat + " 虚拟炉号上去么？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) {
                return;
            }
            if (!chkCAS.Checked && !chkLFS.Checked) {
                MessageBox.Show("不能直接从转炉到铸机，请至少选择吹氩或精炼工序！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SaveData(ref row, cmbCast.SelectedIndex + 1);
        }
        /// <summary>
        /// Fetches the furnace record for a virtual heat id and copies each column onto the
        /// PLAN_STEEL_FURNACE property of the same name by reflection. Only the first row is used,
        /// and a server error or an empty table returns null. A missing column or a type mismatch
        /// leaves that property at its default through the empty catch.
        /// </summary>
        private Object GetVstove(string strVHeatID) {
            string strErr="";
            object vHeatInfo = FuncPack.GetVHeatInfo(serverName, serverClass, "GetVHeatInfo", new object[] { strVHeatID }, out strErr);
            if (vHeatInfo == null || strErr!="") {
                return null;
            }
            //数据结果转换
            DataSet ds = (DataSet)vHeatInfo;
            PropertyInfo[] props = null;
            PLAN_STEEL_FURNACE ps = null;
            foreach (DataRow row in ds.Tables[0].Rows) {
                ps = new PLAN_STEEL_FURNACE();
                // The property list is read once and reused for the row.
                if (props == null) {
                    props = ps.GetType().GetProperties();
                }
                foreach (PropertyInfo prop in props) {
                    try {
                        if (row[prop.Name] != DBNull.Value) {
                            prop.SetValue(ps, row[prop.Name], null);
                        }
                    }
                    catch (Exception) { }
                }
                return ps;
            }
            return ps;
        }
        /// <summary>
        /// 保存变更后的炉次数据到planManage
        /// </summary>
        /// <param name="row"></param>
        /// <param name="nccm"></param>
        private void SaveData(ref DataGridViewRow row, int nccm) {
            // Builds the new furnace record, then handles each stage detail. Kept stages are
            // relabelled with the new virtual heat id, unchecked ones are removed, and newly
            // checked ones are created with fixed durations. The caster record is replaced by one
            // for the chosen caster. planHeatDetailC and planHeatDetailG from SetOrigStoveValue
            // are dereferenced without checks.
            if (row == null) {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            string strNewVheat = row.Cells["v_heat_id"].Value.ToString();
            // A null record stops the save before planManage is touched.
            object vStoveRecord = GetVstove(strNewVheat);
            if (vStoveRecord == null) {
                this.Cursor = Cursors.Default;
                MessageBox.Show("变更计划出错！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            PLAN_STEEL_FURNACE ps = vStoveRecord as PLAN_STEEL_FURNACE;
            planManage.StoveVList.Remove(txtVstove.Text);
            ps.HEATNO = txtStove.Text;
            ps.HEAT_STATE = PlanHeat.planSteelFurnace.HEAT_STATE;
            //工艺路线特殊处理下
            string strFactRoute=PlanHeat.planSteelFurnace.FACT_ROUTE;
            int pos = -1;
            pos = strFactRoute.IndexOf("D");
            string strAr = (CBOCAS.SelectedIndex + 1).ToString();
            if (chkCAS.Checked) {                
                strFactRoute = strFactRoute.Remove(pos + 1, 1);
                strFactRoute = strFactRoute.Insert(pos + 1, strAr);
            }
            else {
                strFactRoute = strFactRoute.Remove(pos + 1, 1);
                strFactRoute = strFactRoute.Insert(pos + 1, "0");                
            }
            // With RH and the pre-refining option both checked, F is set to 1 here and the later
            // step leaves it alone, so F ends as 1 whenever RH is checked and 0 otherwise.
            if (chkLFSFront.Checked && chkRHS.Checked) {
                pos = strFactRoute.IndexOf("F");
                strFactRoute = strFactRoute.Remove(pos + 1, 1);
                strFactRoute = strFactRoute.Insert(pos + 1, "1");
            }
            pos = strFactRoute.IndexOf("E");
            string strRef = (CBOLFS.SelectedIndex + 1).ToString();
            if (chkLFS.Checked) {
                strFactRoute = strFactRoute.Remove(pos + 1, 1);
                strFactRoute = strFactRoute.Insert(pos + 1, strRef);
            }
            else {
                strFactRoute = strFactRoute.Remove(pos + 1, 1);
                strFactRoute = strFactRoute.Insert(pos + 1, "0");
            }
            pos = strFactRoute.IndexOf("F");
            string strrh = "1";
            if (!chkLFSFront.Checked && chkRHS.Checked) {
                strFactRoute = strFactRoute.Remove(pos + 1, 1);
                strFactRoute = strFactRoute.Insert(pos + 1, strrh);
            }
            else {
                if (!chkRHS.Checked) {
                    strFactRoute = strFactRoute.Remove(pos + 1, 1);
                    strFactRoute = strFactRoute.Insert(pos + 1, "0");
                }
            }
            // Everything after G is cut off before the caster digit is added, so the route ends
            // with a single caster digit.
            pos = strFactRoute.IndexOf("G");
            strFactRoute = strFactRoute.Remove(pos + 1);
            string strCast = (cmbCast.SelectedIndex + 1).ToString();
            strFactRoute = strFactRoute.Insert(pos + 1, strCast);
            ps.FACT_ROUTE = strFactRoute;
            ps.PLAN_ROUTE = strFactRoute;
            // Plan times are taken from the old heat, so the new virtual heat keeps the original
            // schedule.
            ps.PLAN_BOF_STR_TIME = PlanHeat.planSteelFurnace.PLAN_BOF_STR_TIME;
            ps.PLAN_BOF_END_TIME = PlanHeat.planSteelFurnace.PLAN_BOF_END_TIME;
            ps.PLAN_AR_END_TIME = PlanHeat.planSteelFurnace.PLAN_AR_END_TIME;
            ps.PLAN_AR_STR_TIME = PlanHeat.planSteelFurnace.PLAN_AR_STR_TIME;
            ps.PLAN_CCM_END_TIME = PlanHeat.planSteelFurnace.PLAN_CCM_END_TIME;
            ps.PLAN_CCM_STR_TIME = PlanHeat.planSteelFurnace.PLAN_CCM_STR_TIME;
            ps.PLAN_LF_END_TIME = PlanHeat.planSteelFurnace.PLAN_LF_END_TIME;
            ps.PLAN_LF_STR_TIME = PlanHeat.planSteelFurnace.PLAN_LF_STR_TIME;
            ps.PLAN_RH_ENT_TIME = PlanHeat.planSteelFurnace.PLAN_RH_ENT_TIME;
            ps.PLAN_RH_STR_TIME = PlanHeat.planSteelFurnace.PLAN_RH_STR_TIME;
            ps.CHANGEFLAG = "01";
            ps.HEAT_STATE = PlanHeat.planSteelFurnace.HEAT_STATE;

            // The old caster record's heat number is handed to the caller's list before that
            // record is replaced below.
            if (strdelCol != null) {
                strdelCol.Add(planHeatDetailG.heatRecord.HEATNO);
            }
            planManage.Add(ref ps);
           
            // The converter record is kept and relabelled; its actual start time and duration seed
            // dtNextStart.
            planHeatDetailC.heatRecord.V_HEAT_ID = strNewVheat;
            // Chained start time for new stages: the converter start plus its used minutes plus 1.
            // For example, a start at 10:00 with 40 minutes used gives 10:41. The value is
            // advanced past an existing argon or refining record that stays checked, and past a
            // new refining stage's 30 minutes, so a later stage starts after refining.
            DateTime dtNextStart = planHeatDetailC.heatRecord.FACTSTARTTIME +new TimeSpan(0,0,(Convert.ToInt32(planHeatDetailC.heatRecord.FACTTIMEUSED)+1),0,0);
            // A kept argon record is relabelled and moves the next start; an unchecked one is
            // removed from StoveDetailList by its row id.
            if (planHeatDetailD != null) {
                if (chkCAS.Checked) {
                    planHeatDetailD.heatRecord.V_HEAT_ID = strNewVheat;
                    dtNextStart = planHeatDetailD.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, (Convert.ToInt32(planHeatDetailD.heatRecord.FACTTIMEUSED) + 1), 0, 0); 
                }
                else {
                    planManage.StoveDetailList.Remove(planHeatDetailD.heatRecord.DETAILPLANROWID);
                }
            }
            else {
                if (chkCAS.Checked) {
                    PLAN_FORHEAT_DETAIL pl = new PLAN_FORHEAT_DETAIL();
                    // A new argon id is "D0", station, "01" and heat number; station 2 gives
                    // "D0201" plus the heat number, which GetStoveNumberFromHeatID reads back as
                    // 2. The record lasts 15 minutes with status "03", and the next start moves on
                    // by 8 minutes.
                    pl.DETAILPLANROWID = "D0" + (CBOCAS.SelectedIndex + 1).ToString() + "01"+planHeatDetailC.heatRecord.HEATNO;
                    pl.FACTSTARTTIME = dtNextStart;
                    pl.FACTTIMEUSED = 15;
                    pl.HEAT_SEQ = planHeatDetailC.heatRecord.HEAT_SEQ;
                    pl.HEATNO = planHeatDetailC.heatRecord.HEATNO;
                    pl.PLANSTARTTIME = dtNextStart;
                    pl.PLANTIMEUSED = 15;
                    pl.STATUS = "03";
                    pl.TIMEDELAYED = 0;
                    pl.TREAT_NO = 0;
                    pl.V_HEAT_ID = strNewVheat;
                    planManage.Add(ref pl);
                    dtNextStart += new TimeSpan(0, 0, 8, 0, 0);
                }
            }

            // Refining follows the same rules; a new refining record lasts 30 minutes, and the
            // next start moves on by 31.
            if (planHeatDetailE != null) {
                if (chkLFS.Checked) {
                    planHeatDetailE.heatRecord.V_HEAT_ID = strNewVheat;
                    dtNextStart = planHeatDetailE.heatRecord.FACTSTARTTIME + new TimeSpan(0, 0, (Convert.ToInt32(planHeatDetailE.heatRecord.FACTTIMEUSED) + 1), 0, 0);
                }
                else {
                    planManage.StoveDetailList.Remove(planHeatDetailE.heatRecord.DETAILPLANROWID);
                }
            }
            else {
                if (chkLFS.Checked) {
                    PLAN_FORHEAT_DETAIL pl = new PLAN_FORHEAT_DETAIL();
                    pl.DETAILPLANROWID = "E0" + (CBOLFS.SelectedIndex + 1).ToString() + "01" + planHeatDetailC.heatRecord.HEATNO;
                    pl.FACTSTARTTIME = dtNextStart;
                    pl.FACTTIMEUSED = 30;
                    pl.HEAT_SEQ = planHeatDetailC.heatRecord.HEAT_SEQ;
                    pl.HEATNO = planHeatDetailC.heatRecord.HEATNO;
                    pl.PLANSTARTTIME = dtNextStart;
                    pl.PLANTIMEUSED = 30;
                    pl.STATUS = "03";
                    pl.TIMEDELAYED = 0;
                    pl.TREAT_NO = 0;
                    pl.V_HEAT_ID = strNewVheat;
                    planManage.Add(ref pl);
                    dtNextStart += new TimeSpan(0, 0, 31, 0, 0);
                }
            }

            // RH records are relabelled or removed, and neither case moves dtNextStart.
            if (planHeatDetailF != null) {
                if (chkRHS.Checked) {
                    planHeatDetailF.heatRecord.V_HEAT_ID = strNewVheat;
                }
                else {
                    planManage.StoveDetailList.Remove(planHeatDetailF.heatRecord.DETAILPLANROWID);
                }
            }
            else {
                if (chkRHS.Checked) {
                    PLAN_FORHEAT_DETAIL pl = new PLAN_FORHEAT_DETAIL();
                    // A new RH record always uses station 1 and starts at dtNextStart.
                    pl.DETAILPLANROWID = "F0101" + planHeatDetailC.heatRecord.HEATNO;
                    pl.FACTSTARTTIME = dtNextStart;
                    pl.FACTTIMEUSED = 30;
                    pl.HEAT_SEQ = planHeatDetailC.heatRecord.HEAT_SEQ;
                    pl.HEATNO = planHeatDetailC.heatRecord.HEATNO;
                    pl.PLANSTARTTIME = dtNextStart;
                    pl.PLANTIMEUSED = 30;
                    pl.STATUS = "03";
                    pl.TIMEDELAYED = 0;
                    pl.TREAT_NO = 0;
                    pl.V_HEAT_ID = strNewVheat;
                    planManage.Add(ref pl);
                }
            }
            PLAN_FORHEAT_DETAIL ccmDetail = new PLAN_FORHEAT_DETAIL();
            // The caster id keeps its first two characters and everything from index 3 on, and
            // swaps the station digit: "G0101" plus heat number with caster 3 becomes "G0301" plus
            // heat number. Times, status and durations are copied unchanged.
            ccmDetail.DETAILPLANROWID = planHeatDetailG.heatRecord.DETAILPLANROWID.Substring(0, 2) + nccm.ToString() + planHeatDetailG.heatRecord.DETAILPLANROWID.Substring(3);
            ccmDetail.FACTSTARTTIME = planHeatDetailG.heatRecord.FACTSTARTTIME;
            ccmDetail.FACTTIMEUSED = planHeatDetailG.heatRecord.FACTTIMEUSED;
            ccmDetail.HEAT_SEQ = planHeatDetailG.heatRecord.HEAT_SEQ;
            ccmDetail.HEATNO = planHeatDetailG.heatRecord.HEATNO;
            ccmDetail.PLANSTARTTIME = planHeatDetailG.heatRecord.PLANSTARTTIME;
            ccmDetail.PLANTIMEUSED = planHeatDetailG.heatRecord.PLANTIMEUSED;
            ccmDetail.STATUS = planHeatDetailG.heatRecord.STATUS;
            ccmDetail.TIMEDELAYED = planHeatDetailG.heatRecord.TIMEDELAYED;
            ccmDetail.TREAT_NO = planHeatDetailG.heatRecord.TREAT_NO;
            ccmDetail.V_HEAT_ID = strNewVheat;
            // A caster record with status "08" moving to a caster other than the one in txtCastID
            // records a hand-over; moving to caster 2 sets strCCMNextPos to "CCM02_FRONT" and
            // strCCMHeatID to the old row id.
            if (planHeatDetailG.heatRecord.STATUS == "08" && txtCastID.Text.Trim() != strCast) {
                strCCMHeatID = planHeatDetailG.heatRecord.DETAILPLANROWID;
                blCCMTOCCM = true;
                strCCMNextPos = "CCM0" + strCast + "_FRONT";
            }
            else {
                blCCMTOCCM = false;
                strCCMHeatID = "";
                strCCMNextPos = "";
            }
            // The old caster row is removed before the replacement is added; when the caster stays
            // the same, both records share one id.
            planManage.StoveDetailList.Remove(planHeatDetailG.heatRecord.DETAILPLANROWID);
            planManage.Add(ref ccmDetail);
            this.Cursor = Cursors.Default;
            // Closing ends the dialog; the results stay in planManage, strdelCol and the public
            // hand-over fields.
            this.Close();
        }

        #region gridSub & grid
        /// <summary>
        /// Double-clicking the first column header opens a font dialog. On OK every column width is
        /// scaled by the new size over the old size, so going from 9 to 12 points turns a 90-pixel
        /// column into 120.
        /// </summary>
        private void grid_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            #region  字体
            if (e.ColumnIndex == 0) {
                if (sender is DataGridView) {
                    FontDialog fd = new FontDialog();
                    DataGridView dg = sender as DataGridView;
                    fd.Font = dg.Font;
                    float fOld = fd.Font.Size;
                    if (DialogResult.OK == fd.ShowDialog()) {
                        dg.Font = fd.Font;
                        float fNew = fd.Font.Size;
                        float fTimes = fNew / fOld;
                        foreach (DataGridViewColumn col in dg.Columns) {
                            col.Width = (int)(col.Width * fTimes);
                        }
                    }
                    fd.Dispose();
                }
            }
            #endregion
        }
        /// <summary>
        /// Shared by the five legend panels, which are told apart by Name; the final else handles
        /// the remaining panel, pnlCancel. A chosen colour updates the field, the label and the
        /// user's saved setting, under the code that GetUserColor reads back, and then recolours
        /// the rows.
        /// </summary>
        private void pnlPlan_MouseDoubleClick(object sender, MouseEventArgs e) {
            Panel pnl = sender as Panel;
            colDg.Color = pnl.BackColor;
            DialogResult res=colDg.ShowDialog();
            // The colour is read before the result is checked, but it is used only on OK.
            Color col = colDg.Color;            
            if (res == DialogResult.OK) {
                pnl.BackColor = col;
                if (pnl.Name == pnlPlan.Name) {
                    colRec = col;
                    lblPlan.ForeColor = col;
                    SetUserColor(ref col, "PL");                    
                }
                else if (pnl.Name == pnlFin.Name) {
                    colFin = col;
                    LblFin.ForeColor = col;
                    SetUserColor(ref col, "FI");
                }
                else if (pnl.Name == pnlDo.Name) {
                    colDo = col;
                    lblDo.ForeColor = col;
                    SetUserColor(ref col, "DO");
                }
                else if (pnl.Name == pnlPreDo.Name) {
                    colPlan = col;
                    lblPreDo.ForeColor = col;
                    SetUserColor(ref col, "SC");
                }
                else {
                    colCancel = col;
                    Lblcancel.ForeColor = col;
                    SetUserColor(ref col, "CN");
                }
                SetGridRowColor();
            }
        }
        /// <summary>
        /// Same font scaling as grid's handler, applied to gridSub.
        /// </summary>
        private void gridSub_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            #region 设置字体
            if (e.ColumnIndex == 0) {
                if (sender is DataGridView) {
                    FontDialog fd = new FontDialog();
                    DataGridView dg = sender as DataGridView;
                    fd.Font = dg.Font;
                    float fOld = fd.Font.Size;
                    if (DialogResult.OK == fd.ShowDialog()) {
                        dg.Font = fd.Font;
                        float fNew = fd.Font.Size;
                        float fTimes = fNew / fOld;
                        foreach (DataGridViewColumn col in dg.Columns) {
                            col.Width = (int)(col.Width * fTimes);
                        }
                    }
                    fd.Dispose();
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// chkRHS and chkLFSFront start hidden. The pre-refining option can be ticked only while RH
        /// is checked, and SaveData reads the two together to set the F digit.
        /// </summary>
        private void chkRHS_CheckedChanged(object sender, EventArgs e) {
            chkLFSFront.Enabled = chkRHS.Checked;
        }
    }
}

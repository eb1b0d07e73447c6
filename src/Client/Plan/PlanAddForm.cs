/*
 * Lists casting plans (浇次) for a time window in the left grid and the heats of the selected cast
 * in the right grid, and lets a planner schedule chosen unscheduled heats by hand onto a
 * converter, refining stations and the cast's caster. Load reads the server name and class from
 * resources, then loads crane times, work times and user colours, and then both grids. Selecting a
 * cast rebinds the heat grid, and numSelect_ValueChanged ticks the first N eligible heats.
 * btnSave_Click runs the checks in a fixed order; SchByHand then walks each ticked heat through
 * its stages, adds detail and virtual-heat records to planManage, and moves the converter's next
 * heat ID forward in lgUseKeyManager. The other buttons end or roll back a cast through server
 * calls or SQL, and the arrow buttons swap the plan data of two neighbouring scheduled heats. The
 * cached DataSets and colour fields are shared by all of these paths, and planManage and
 * lgUseKeyManager must be set before the form is shown.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Core.Mes.Gantt.Common;
using Core.Mes.Gantt.DataProcess;

namespace Core.Mes.Client.Plan
{
	/// <summary>
	/// 添加一个新计划窗口
	/// </summary>
	public partial class PlanAddForm : System.Windows.Forms.Form
	{
		#region 界面设计

		public string strSelectMakeBill = "";//选择单据列表上上的浇次计划，执行计划从单据表中删除
		public string strWLMS = "";//物流动态图浇注计划画新计划块的时候，直接使用之前保存到数据库里的新计划信息替换界面控件当中的信息

		public string strBeginSmeltingID = "";

		/// <summary>
		/// Last result of GetCastPlan. Each load disposes the old set before replacing it, and the
		/// two filter handlers build their views from its first table without asking the server
		/// again.
		/// </summary>
		private DataSet dsCastPlan = null;
		/// <summary>
		/// Heats for the current query window. bindDataToSubGrid filters its first table by cast
		/// number, and AddVSelectetData reads it when a virtual heat is not yet in planManage.
		/// </summary>
		private DataSet dsHeatPlan = null;
		/// <summary>
		/// Crane transfer times keyed on CRANENAME, read by GetCraneTime. It is null when the
		/// server call reported an error, and GetCraneTime then falls back to 2 minutes.
		/// </summary>
		private DataSet dsDysj = null;
		/// <summary>
		/// Process times keyed on craftcode, with a default row appended last by GetSchTime.
		/// GetWorkTime uses that last row whenever a craft code has no match.
		/// </summary>
		private DataSet dsWorkTime = null;
		/// <summary>
		/// Filled in Load from the GlobalResource resources. Most FuncPack calls in this form pass
		/// these two values, so no query can run before Load.
		/// </summary>
		private string serverName="";
		private string serverClass="";
		/// <summary>
		/// Receives, by ref, every detail and virtual-heat record that SchByHand creates. It has to
		/// be assigned before a save; with it null, the first Add throws and SchByHand returns
		/// false.
		/// </summary>
		public PlanOfManage planManage = null;
		/// <summary>
		/// Holds the next heat ID for each converter in BofID01 to BofID03. GetCurSmeltID reads it,
		/// SchByHand moves it forward, and Load already calls GetCurSmeltID, so it must be set
		/// before the form loads.
		/// </summary>
		public LgUseKeyManager lgUseKeyManager = null;
		/// <summary>
		/// Preset start hour. Load treats the value 1 as "not given" and uses the current hour
		/// instead.
		/// </summary>
		public int nHour = 1;
		/// <summary>
		/// Preset start minute. Load treats 0 as "not given" and uses the current minute plus 3.
		/// </summary>
		public int nMin = 0;
		/// <summary>
		/// Preset converter, counted from 1. The value 0 selects the first converter.
		/// </summary>
		public int nBOFSelect = 0;
		private string strSmeltIDBof1;
		private string strSmeltIDBof2;
		private string strSmeltIDBof3;
		private string strSmeltIDBof4;
		/// <summary>
		/// Caster IDs that GetCurCCMID returns by list index; any index past 2 returns the fourth
		/// one.
		/// </summary>
		private string strCCMID1;
		private string strCCMID2;
		private string strCCMID3;
		private string strCCMID4;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DateTimePicker dtBof;
		private System.Windows.Forms.NumericUpDown numBofH;
		private System.Windows.Forms.NumericUpDown numBofM;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox6;

		#region 界面内容颜色设置
		/// <summary>
		/// Status colours. colRec paints 计划 rows and heat state 02, and colPlan paints 排产 rows and
		/// state 03. GetUserColor may replace any of them in Load, and a double-click on a legend
		/// panel changes one at a time.
		/// </summary>
		private Color colFin = Color.Green;
		private Color colPlan = Color.Thistle;
		private Color colCancel = Color.Gray;
		private Color colDo = Color.HotPink;
		private Color colRec = Color.White;
		#endregion

		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox tbSmeltID;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ComboBox cmbBof;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cmbLF;
		private System.Windows.Forms.CheckBox chkLf;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numSchM;
		private System.Windows.Forms.NumericUpDown numSchH;
		private System.Windows.Forms.DateTimePicker dtSch;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbCvt;
		private System.Windows.Forms.CheckBox chkAuto;
		private System.Windows.Forms.TextBox txtCastID;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cmbCast;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.NumericUpDown numQueryEndM;
		private System.Windows.Forms.NumericUpDown numQueryEndH;
		private System.Windows.Forms.DateTimePicker dtQueryEnd;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numQueryStartM;
		private System.Windows.Forms.NumericUpDown numQueryStartH;
		private System.Windows.Forms.DateTimePicker dtQueryStart;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button btnQuery;
		private System.Windows.Forms.CheckBox chkAR;
		private System.Windows.Forms.CheckBox chkFrontLF;
		private System.Windows.Forms.CheckBox chkRH;
		private System.Windows.Forms.Button btnWorkTime;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Button btnCancelPlan;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label Lblcancel;
		private System.Windows.Forms.Label lblDo;
		private System.Windows.Forms.Label lblPlan;
		private System.Windows.Forms.Panel pnlPlan;
		private System.Windows.Forms.Panel pnlDo;
		private System.Windows.Forms.Panel pnlFin;
		private System.Windows.Forms.Label LblFin;
		private System.Windows.Forms.Label lblPreDo;
		private System.Windows.Forms.Panel pnlPreDo;
		private System.Windows.Forms.Panel pnlCancel;
		private System.Windows.Forms.ColorDialog colDg;
		private System.Windows.Forms.NumericUpDown numSelect;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DataGridView grid;
		private System.Windows.Forms.DataGridView gridSub;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox cmbCastFilter;
		private System.Windows.Forms.Button btnPlanAdd;
		private System.Windows.Forms.Button btnHeatIDDel;
		private System.Windows.Forms.Button CastClose;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.ComboBox cmbCCMNOFilter;
		private System.Windows.Forms.Button btnGoDown;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button btnGoUp;
		private System.Windows.Forms.CheckBox chkVD;
		#endregion

		#region 构造和释放

		/// <summary>
		/// Work-time window opened by btnWorkTime_Click. It is reused while not disposed and is
		/// disposed when this form closes.
		/// </summary>
		private System.Windows.Forms.Form frmCraneAndWork = null;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose, when disposing is true;
			// finalizer calls skip managed resources.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds the controls only. Data loading waits for the Load event, so a caller can set
		/// planManage, lgUseKeyManager and the preset fields between construction and Show.
		/// </summary>
		public PlanAddForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region 加载和显示
		/// <summary>
		/// 加载显示的数据
		/// </summary>
		/// <param name="strBegin">开始时间</param>
		/// <param name="strEnd">结束时间</param>
		private void LoadData(string strBegin ,string strEnd)
		{
			// The cast grid loads first because the cast number it returns decides which heats the
			// sub grid shows.
			this.Cursor = Cursors.WaitCursor;
			string strFirstCastNo = LoadDataForGrid(strBegin,strEnd);
			LoadDataForSubGrid(strBegin ,strEnd ,strFirstCastNo);
			this.Cursor = Cursors.Default;
		}
		private string  LoadDataForGrid(string strBegin ,string strEnd)
		{
			// Returns the cast number that GetCurSelectedOfGrid reads once the grid is bound, or
			// "" when nothing was loaded.
			string strFirstCastNo = "";
			string strErrMsg ="";
			
			string strServerName = serverName;
			string strServerClass = serverClass;
			string strFunc     = "GetCastPlan";
			
			// begin and end are text of the form "yyyy-MM-dd HH:mm:ss". A null result shows a
			// warning and clears the grid, and the previous DataSet is then kept.
			object objCastPlan = FuncPack.GetCastPlan(strServerName,strServerClass,strFunc,new object[]{strBegin,strEnd},out strErrMsg);
			if(objCastPlan != null)
			{
				// The old DataSet is disposed only after a new result has arrived.
				if(dsCastPlan != null)
				{
					dsCastPlan.Dispose();
					dsCastPlan = null;
				}
				dsCastPlan = objCastPlan as DataSet;
                DataView dv = new DataView(dsCastPlan.Tables[0]);
                // Filter indices follow the designer's item order. Index 0, "all", leaves
                // RowFilter empty, and index 2 covers both 生产 and 排产, so in-production and
                // scheduled casts are listed together.
                if (cmbCastFilter.SelectedIndex == 1)
                {
                    dv.RowFilter = "状态='计划'";
                }
                else if (cmbCastFilter.SelectedIndex == 2)
                {
                    dv.RowFilter = "状态='生产' OR 状态='排产'";
                }
                else if (cmbCastFilter.SelectedIndex == 3)
                {
                    dv.RowFilter = "状态='完成'";
                }
                else if (cmbCastFilter.SelectedIndex == 4)
                {
                    dv.RowFilter = "状态='取消'";
                }
                // A caster chosen in the caster filter is kept alongside the status filter.
                if (cmbCCMNOFilter.SelectedIndex > 0)
                    dv.RowFilter = (dv.RowFilter == "" ? "" : "(" + dv.RowFilter + ") AND ") + "铸机号='" + cmbCCMNOFilter.SelectedIndex + "'";
                // Binding a new view makes the grid generate its columns again, because Load sets
                // AutoGenerateColumns. The widths and display order below must therefore be set
                // after this line.
                grid.DataSource = dv;
				
				grid.Refresh();
				// Sorting is turned off on every column, so rows stay in the order of the bound
				// view.
				for(int i = 0; i < grid.Columns.Count; i ++)
				{
					grid.Columns[i].HeaderCell.Style.BackColor = Color.LightSteelBlue;
					grid.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
				}
				// Widths scale with the font size. At 10.5 pt, 浇次号 gets (int)(7.5*10.5) = 78
				// pixels and 开始时间 gets (int)(12*10.5) = 126.
				float fFontSize = grid.Font.Size;
				// The name indexer returns null for a missing column, so each of these names must
				// come back from GetCastPlan or the Width assignment throws.
				grid.Columns["浇次号"].Width = (int)(7.5 *fFontSize);
				grid.Columns["铸机号"].Width = (int)(5 *fFontSize);
				grid.Columns["炉数"].Width = (int)(4.5 *fFontSize);
				grid.Columns["重量"].Width = (int)(4.5 *fFontSize);
				grid.Columns["开始时间"].Width = (int)(12 *fFontSize);
				grid.Columns["结束时间"].Width = (int)(12 *fFontSize);
				grid.Columns["状态"].Width = (int)(4.5 * fFontSize);
				grid.Columns["制定人"].Width = (int)(7 *fFontSize);
				grid.Columns["制定时间"].Width = (int)(12 *fFontSize);
				
				// Display order is fixed so the cast number comes first whatever column order the
				// server returns.
				grid.Columns["浇次号"].DisplayIndex = 0;
				grid.Columns["铸机号"].DisplayIndex =1;
				grid.Columns["炉数"].DisplayIndex =2;
				grid.Columns["重量"].DisplayIndex =3;
				grid.Columns["开始时间"].DisplayIndex =4;
				grid.Columns["结束时间"].DisplayIndex =5;
				grid.Columns["状态"].DisplayIndex =6;
				grid.Columns["制定人"].DisplayIndex =7;
				grid.Columns["制定时间"].DisplayIndex =8;

			}
			else
			{
				System.Windows.Forms.MessageBox.Show("没有查询到数据，请重新设置条件进行查询","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                grid.DataSource = null;
			}
			// Runs on both branches; on an empty grid the loop does nothing.
			SetGridRowColor();
			strFirstCastNo = GetCurSelectedOfGrid(grid);
			return strFirstCastNo;
		}
		/// <summary>
		/// 获得当前选中的浇次号
		/// </summary>
		private string GetCurSelectedOfGrid(DataGridView gridView)
        {
            // Takes the first row's cast number, overrides it with the selected row's number when
            // there is one, and copies the result into txtCastID. It returns "" for an empty grid,
            // and any exception, such as a null cell, is shown in a message box.
            string strFirstCastNo = "";
                try
                {
                    if (gridView.Rows.Count > 0)
                    {
                        strFirstCastNo = gridView.Rows[0].Cells["浇次号"].Value.ToString();
                        if (gridView.SelectedRows.Count != 0)
                        {
                            strFirstCastNo = gridView.SelectedRows[0].Cells["浇次号"].Value.ToString();
                        }
                        if (gridView.RowCount > 0)
                        {
                            txtCastID.Text = strFirstCastNo;
                        }
                    }
                }
                catch (Exception err)
                {
                    System.Windows.Forms.MessageBox.Show(err.Message);
                }
            return strFirstCastNo;
        }
		private void LoadDataForSubGrid(string strBegin ,string strEnd, string strCastNo)
		{	
			// The heats are fetched for the same window as the casts and then filtered on the
			// client by cast number.
			string strErrMsg="";
			string strServerName = serverName;
			string strServerClass = serverClass;
			string strFunc = "GetSteelHeatInfo";
			
			object objHeatPlan = FuncPack.GetSteelHeatInfo(strServerName,strServerClass,strFunc,new object[]{strBegin,strEnd},out strErrMsg);
			// Heats are bound only when both sets loaded. After a failed cast load, the cast grid
			// is cleared below and the sub grid keeps its old contents.
			if(objHeatPlan != null && dsCastPlan != null)
			{
				if(dsHeatPlan != null)
				{
					dsHeatPlan.Dispose();
					dsHeatPlan = null;
				}
				dsHeatPlan = objHeatPlan as DataSet;
				
				bindDataToSubGrid(strCastNo);
			}
			if(dsCastPlan == null){
				grid.DataSource = null;
			}
		}
		private void bindDataToSubGrid(string Cast_NO)
		{
			// An empty cast number binds every heat in the window without a filter, and needs
			// dsHeatPlan to be loaded. The filter handlers pass "#", which matches no row unless a
			// cast number is literally "#".
			if(Cast_NO == ""){
				gridSub.DataSource = dsHeatPlan.Tables[0];
			}else{
				if(dsHeatPlan !=null && dsHeatPlan.Tables.Count > 0){
					DataView dv = new DataView(dsHeatPlan.Tables[0]);
					// The cast number is placed between quotes inside the DataView filter
					// expression.
					dv.RowFilter =" cast_no='" + Cast_NO + "'" ;
					gridSub.DataSource = dv;
				}else{
					gridSub.DataSource = null;
					return;
				}
			}
			// Captions come first because they add the p_lines, p_route, hot_roll_flag,
			// foreign_trade and select columns that the colouring and the loop below write into.
			SetSubGridCaption();
			SetSubGridRowColor();
			// Each row is unticked: cell 0 is the "select" checkbox column that SetSubGridCaption
			// inserts at index 0. Codes are then replaced with display text; hot_roll_flag and
			// foreign_trade are overwritten in place, which is why AddVSelectetData maps both the
			// text and the code forms back to codes.
			foreach(DataGridViewRow dr in gridSub.Rows)
			{
				dr.Cells[0].Value = false;
				dr.Cells["p_lines"].Value = ReplaceLinesCode(ConvertNull(dr.Cells["plan_lines"].Value));
				dr.Cells["p_route"].Value = ReplaceRouteCode(ConvertNull(dr.Cells["plan_route"].Value));
				dr.Cells["hot_roll_flag"].Value  = ReplaceHotFlagCode(dr.Cells["hot_roll_flag"].Value .ToString());
				dr.Cells["foreign_trade"].Value  = ReplaceForeignCode(dr.Cells["foreign_trade"].Value .ToString() );
			}
		}
		private object GetVstove(string strVHeatID)
		{
			// Fetches one virtual heat with GetVHeatInfo and copies the first row into a
			// PLAN_STEEL_FURNACE by reflection. It returns null for an empty ID, a server error,
			// or no rows.
			string strErrMsg = "";
			System.Reflection.PropertyInfo[] allPropertys = null;
			PLAN_STEEL_FURNACE steelFurnace = null;
			
			if(strVHeatID == string.Empty){return null;}
			object objHeatInfo = FuncPack.GetVHeatInfo(serverName,serverClass, "GetVHeatInfo", new object[]{strVHeatID}, out strErrMsg);
			if(objHeatInfo == null||strErrMsg != ""){return null;};
			
			allPropertys = null;
			steelFurnace = null;
			DataSet ds = (DataSet)objHeatInfo;
			if(!(ds.Tables.Count > 0)  )return null;
			if(!(ds.Tables[0].Rows.Count > 0)  )return null;
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				steelFurnace = new PLAN_STEEL_FURNACE();
				// The property list is read once and reused; with the early return below, only one
				// row is ever copied.
				if (allPropertys == null)
				{
					allPropertys= steelFurnace.GetType().GetProperties();
				}
				foreach (System.Reflection.PropertyInfo pi in allPropertys)
				{
					try
					{
						// A property is set only when a column with the same name exists and is
						// not DBNull. A missing column or a type mismatch throws, is caught, and
						// leaves that property at its default.
						if (dr[pi.Name] != System.DBNull.Value)
							pi.SetValue(steelFurnace,dr[pi.Name],null);
					}
					catch(Exception err)
					{
						String strErr = err.Message;
					}
				}
				return steelFurnace;
			}
			return steelFurnace;
		}

		private void SetSubGridCaption()
		{
			// Every column is first hidden and made unsortable, and then only the listed ones are
			// shown with Chinese headers. Repeated calls therefore reset any columns a new binding
			// added.
			if(gridSub.DataSource != null)
			{
				for (int i = 0 ; i < gridSub.Columns.Count; i ++)
				{
					gridSub.Columns[i].Visible = false;
					gridSub.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
					// Mono 按列名查列区分大小写，列名统一为小写，下面按小写列名取列
					gridSub.Columns[i].Name = gridSub.Columns[i].Name.ToLower();
				}

				gridSub.Columns["cast_no"].HeaderText = "浇次号";
				gridSub.Columns["cast_no"].Visible = true;
				gridSub.Columns["v_heat_id"].HeaderText = "虚拟炉号";
				gridSub.Columns["v_heat_id"].Visible = true;
				gridSub.Columns["cast_seq"].HeaderText = "浇注顺序";
				gridSub.Columns["cast_seq"].Visible = true;
				gridSub.Columns["heatno"].HeaderText = "炉号";
				gridSub.Columns["heatno"].Visible = true;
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
				
				gridSub.Columns["v_heat_id"].DisplayIndex = 0;
				gridSub.Columns["heatno"].DisplayIndex = 1;

				// p_lines and p_route are unbound text columns added only when missing, so
				// rebinding does not duplicate them. bindDataToSubGrid fills them with route text
				// for each row.
				DataGridViewColumn dc = gridSub.Columns["p_lines"] as DataGridViewTextBoxColumn;
                
                if (dc == null)
                {
                    dc = new DataGridViewTextBoxColumn();
                    dc.Name = "p_lines";
                    gridSub.Columns.Insert(2, dc);
                }

				dc.HeaderText = "计划工艺路线";
				dc.Visible = true;
				dc.Width = 150;
				dc =gridSub.Columns["p_route"] as DataGridViewTextBoxColumn;
                if (dc == null)
                {
                    dc = new DataGridViewTextBoxColumn();
                    dc.Name = "p_route";
                    gridSub.Columns.Insert(3, dc);
                }
				dc.HeaderText = "计划作业路线";
				dc.Visible = true;
				dc.Width = 150;

				
				// hot_roll_flag and foreign_trade normally come from the data and are found here.
				// A new column is inserted only when the data lacks one.
				dc =gridSub.Columns["hot_roll_flag"] as DataGridViewTextBoxColumn;
                if (dc == null)
                {
                    dc = new DataGridViewTextBoxColumn();
                    dc.Name = "hot_roll_flag";
                    gridSub.Columns.Insert(9, dc);
                }
                dc.HeaderText = "钢坯去向";
				dc.Visible = true;
				dc.Width = 80;

				dc =gridSub.Columns["foreign_trade"] as DataGridViewTextBoxColumn;
                if (dc == null)
                {
                    dc = new DataGridViewTextBoxColumn();
                    dc.Name = "foreign_trade";
                    gridSub.Columns.Insert(9, dc);
                }
                dc.HeaderText = "是否出口";
				dc.Visible = true;
				dc.Width = 80;

				// Each DisplayIndex assignment shifts the other columns, so the order of these
				// lines matters. For example, steel is set to 2 after thick, which pushes thick to
				// 3.
				gridSub.Columns["thick"].DisplayIndex = 2;
				gridSub.Columns["width"].DisplayIndex = 3;
				gridSub.Columns["len"].DisplayIndex = 4;
				gridSub.Columns["cast_seq"].DisplayIndex = 5;
				gridSub.Columns["steel"].DisplayIndex = 2;
				gridSub.Columns["p_route"].DisplayIndex = 6;
				gridSub.Columns["std_code"].DisplayIndex = 7;
				gridSub.Columns["std_name"].DisplayIndex = 8;

				// Widths scale with font size. At 10.5 pt, v_heat_id gets (int)(10.5*8.5) = 89
				// pixels and std_name gets 210.
				float  fFontSize = gridSub.Font.Size;
				gridSub.Columns["v_heat_id"].Width = (int)(fFontSize *8.5);
				gridSub.Columns["heatno"].Width = (int)(fFontSize *8.5);

				gridSub.Columns["cast_seq"].Width = (int)(fFontSize *8);
				// aim_grade_code stays hidden, but its width is still set.
				gridSub.Columns["aim_grade_code"].Width= (int)(fFontSize *16);
				gridSub.Columns["ord_gon_id"].Width= (int)(fFontSize *12);
				gridSub.Columns["std_code"].Width= (int)(fFontSize *15);
				gridSub.Columns["std_name"].Width= (int)(fFontSize *20);

				gridSub.Columns["cast_no"].Width = (int)(fFontSize *8.5);

				gridSub.Columns["len"].Width= (int)(fFontSize *6);
				gridSub.Columns["width"].Width= (int)(fFontSize *6);
				gridSub.Columns["thick"].Width= (int)(fFontSize *6);
				
				// The checkbox column named "select" is inserted at index 0 once and shown again on
				// later calls.
				dc = gridSub.Columns["select"] as DataGridViewCheckBoxColumn;
				if (dc == null)
				{
					dc= new DataGridViewCheckBoxColumn();
					dc.Name = "select";
					gridSub.Columns.Insert(0,dc);
				}
				dc.HeaderText="选择";
				dc.Width = 50;
				dc.Visible = true;
				dc.DisplayIndex = 0;
				

				// A narrow row header leaves more room for the data columns.
				gridSub.RowHeadersWidth = 20;
			}
		}

		private void SetGridRowColor()
		{
			// Colours each cast row by its 状态 text. A status not listed keeps whatever back colour
			// the row already had.
			for (int i =0; i < grid.Rows.Count; i ++)
			{
                // ConvertNull turns a null or DBNull status into "", which matches no case.
                string status = ConvertNull(grid.Rows[i].Cells["状态"].Value);
				switch(status)
				{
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

		private void SetSubGridRowColor()
		{
			// Heat codes map to the same legend as the cast statuses: 02 like 计划, 03 like 排产, 04
			// to 08 as in production, 09 finished, and 10 cancelled.
			for (int i =0; i < gridSub.Rows.Count; i ++)
			{
				switch(gridSub.Rows[i].Cells["heat_state"].Value.ToString())
				{
					case "02":
						gridSub.Rows[i].DefaultCellStyle.BackColor = colRec;
						break;
					case "03":
						gridSub.Rows[i].DefaultCellStyle.BackColor = colPlan;
						break;
					case "09":
						gridSub.Rows[i].DefaultCellStyle.BackColor = colFin;
						break;
					case "04":
					case "05":
					case "06":
					case "07":
					case "08":
						gridSub.Rows[i].DefaultCellStyle.BackColor = colDo;
						break;
					case "10":
						gridSub.Rows[i].DefaultCellStyle.BackColor = colCancel;
						break;
				}
			}
		}
		
		private void GetUserColor()
		{
			// Uses the static GlobalResource server settings rather than the fields filled in
			// Load. Any server error keeps the default colours.
			string strErrMsg = "";
			
			string strServerName = Core.Mes.Client.PlanDraw.GlobalResource.ServerName;
			string strServerClass = Core.Mes.Client.PlanDraw.GlobalResource.ServerClass;
			string strFuncName = "GetUserColor";
			object objRetColor = FuncPack.GetUserColor(strServerName,strServerClass,strFuncName, new object[]{FuncPack.strUserID}, out strErrMsg);
			if (!strErrMsg.Equals("")){return;}
			
			DataSet dsColor = objRetColor as DataSet;
			if ( ( dsColor != null ) && (dsColor.Tables.Count > 0) && ( dsColor.Tables[0].Rows.Count > 0 ) )
			{
				// The first two characters of COLORCODE choose the colour: FI finished, DO in
				// production, PL plan, SC scheduled, CN cancelled. These are the same codes
				// pnlPlan_MouseDoubleClick sends to SetUserColor.
				foreach (DataRow dr in dsColor.Tables[0].Rows)
				{
					try
					{
						string strType = dr["COLORCODE"].ToString().Substring(0,2);
						// A row with a short code or with R, G or B values that do not parse as
						// integers is skipped by the empty catch.
						int r = int.Parse(dr["R"].ToString());
						int g = int.Parse(dr["G"].ToString());
						int b = int.Parse(dr["B"].ToString());
						if( strType == "FI"  )
						{
							colFin = System.Drawing.Color.FromArgb(r,g,b);
						}
						else if( strType== "DO")
						{
							colDo = System.Drawing.Color.FromArgb(r,g,b);
						}
						else if( strType =="PL")
						{
							colRec = System.Drawing.Color.FromArgb(r,g,b);
						}
						else if( strType  == "SC")
						{
							colPlan = System.Drawing.Color.FromArgb(r,g,b);
						}
						else if( strType  == "CN")
						{
							colCancel = System.Drawing.Color.FromArgb(r,g,b);
						}
					}
					catch{}
				}
			}
		}

		/// <summary>
		/// 设置后台颜色设置
		/// </summary>
		/// <param name="color">设置的颜色</param>
		/// <param name="strType">颜色类别</param>
		private void SetUserColor(ref Color color,string strType)
		{
			// Sends the user ID, the type code and the R, G and B values as text. The result is
			// not read, and a server error only ends the method early, so the new colour stays in
			// effect locally either way.
			string strErrMsg = "";
			
			string strServerName = Core.Mes.Client.PlanDraw.GlobalResource.ServerName;
			string strServerClass = Core.Mes.Client.PlanDraw.GlobalResource.ServerClass;
			string strFuncName = "SetUserColor";
			object objRetColor = FuncPack.SetUserColor(strServerName,strServerClass,strFuncName, new object[]{FuncPack.strUserID,strType,color.R.ToString(),color.G.ToString(),color.B.ToString()}, out strErrMsg);
			if (!strErrMsg.Equals("")){return;}
			
			return ;
		}

		/// <summary>
		/// 空值转换为空字符串
		/// </summary>
		private string ConvertNull(object obj)
		{
			// DBNull.Value.ToString() is "", so both null and DBNull come back as an empty string.
			if (obj == null)
			{
				return "";
			}
			return obj.ToString();
		}

		/// <summary>
		/// 贸易代码转换为显示文字
		/// </summary>
		private string ReplaceForeignCode(string strForeignCode)
		{
			// 201801 becomes 内贸 (domestic) and 201802 becomes 出口 (export); any other value is
			// returned unchanged. AddVSelectetData reverses this mapping.
			string strRet = "";
			if (strForeignCode == "201801")
			{
				strRet = "内贸";
			}
			else if (strForeignCode == "201802")
			{
				strRet = "出口";
			}
			else
			{
				strRet = strForeignCode;
			}
			return strRet;
		}

		/// <summary>
		/// 钢坯去向代码转换为显示文字
		/// </summary>
		private string ReplaceHotFlagCode(string strHotFlagCode)
		{
			// Codes 0 to 3 become destination text; anything else passes through. AddVSelectetData
			// maps the text back to the code.
			string strRet = "";
			if (strHotFlagCode == "0")
			{
				strRet = "下线";
			}
			else if (strHotFlagCode == "1")
			{
				strRet = "棒材";
			}
			else if (strHotFlagCode == "2")
			{
				strRet = "高线";
			}
			else if (strHotFlagCode == "3")
			{
				strRet = "炼钢";
			}
			else
			{
				strRet = strHotFlagCode;
			}
			return strRet;
		}

		/// <summary>
		/// 作业路线代码转换为显示文字
		/// </summary>
		private string ReplaceRouteCode(string strRouteCode)
		{
			// A route code is letter-and-digit pairs in the order A, B, C, D, E, F, I, G, as
			// SchByHand builds them. A pair with digit 0 is dropped; otherwise the letter is
			// removed and "#name->" is inserted after its single digit. The code assumes one digit
			// per stage.
			if (!(strRouteCode.Length > 0)) return strRouteCode;
			// "->" separators are removed first, so a route stored with arrows is handled the same
			// way.
			string strRet = strRouteCode.Replace("->", "");
			int nIndex = -1;
			// Trace for "A0B0C2D2E1F1I0G3": A0 and B0 are removed, giving "C2D2E1F1I0G3". C then
			// becomes "2#转炉->D2E1F1I0G3", and D, E and F become "2#氩站->", "1#精炼->" and "1#RH->".
			// I0 is removed, and G3 ends as "3#连铸".
			if (strRet.IndexOf("A0") == -1)
			{
				nIndex = strRet.IndexOf("A");
				strRet = strRet.Insert(nIndex + 2, "#混铁炉->");
				strRet = strRet.Remove(nIndex, 1);
			}
			else
			{
				strRet = strRet.Replace("A0", "");
			}
			if (strRet.IndexOf("B0") == -1)
			{
				nIndex = strRet.IndexOf("B");
				strRet = strRet.Insert(nIndex + 2, "#脱硫站->");
				strRet = strRet.Remove(nIndex, 1);
			}
			else
			{
				strRet = strRet.Replace("B0", "");
			}
			if (strRet.IndexOf("C0") == -1)
			{
				nIndex = strRet.IndexOf("C");
				strRet = strRet.Insert(nIndex + 2, "#转炉->");
				strRet = strRet.Remove(nIndex, 1);
			}
			else
			{
				strRet = strRet.Replace("C0", "");
			}
			if (strRet.IndexOf("D0") == -1)
			{
				nIndex = strRet.IndexOf("D");
				strRet = strRet.Insert(nIndex + 2, "#氩站->");
				strRet = strRet.Remove(nIndex, 1);
			}
			else
			{
				strRet = strRet.Replace("D0", "");
			}
			if (strRet.IndexOf("E0") == -1)
			{
				nIndex = strRet.IndexOf("E");
				strRet = strRet.Insert(nIndex + 2, "#精炼->");
				strRet = strRet.Remove(nIndex, 1);
			}
			else
			{
				strRet = strRet.Replace("E0", "");
			}
			if (strRet.IndexOf("F0") == -1)
			{
				nIndex = strRet.IndexOf("F");
				strRet = strRet.Insert(nIndex + 2, "#RH->");
				strRet = strRet.Remove(nIndex, 1);
			}
			else
			{
				strRet = strRet.Replace("F0", "");
			}
			// The VD stage ("I") is turned into text the same way; routes written before VD
			// was planned carry no "I" at all.
			if (strRet.IndexOf("I") != -1 && strRet.IndexOf("I0") == -1)
			{
				nIndex = strRet.IndexOf("I");
				strRet = strRet.Insert(nIndex + 2, "#VD炉->");
				strRet = strRet.Remove(nIndex, 1);
			}
			else
			{
				strRet = strRet.Replace("I0", "");
			}
			// The caster is handled last and its text is appended at the end, so it always closes
			// the route.
			if (strRet.IndexOf("G0") == -1)
			{
				nIndex = strRet.IndexOf("G");
				strRet = strRet.Remove(nIndex, 1);
				strRet += "#连铸";
			}
			return strRet;
		}

		/// <summary>
		/// 工艺路线代码转换为显示文字
		/// </summary>
		private string ReplaceLinesCode(string strLineCode)
		{
			// Plan lines carry only stage letters. Each letter becomes a stage name without a
			// station number, e.g. "CDEG" becomes "转炉->吹氩->精炼->连铸". The replacement texts contain
			// none of the letters A to G, so later replacements do not change earlier ones.
			string strRet = "";
			strLineCode = strLineCode.Replace("->", "");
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

		#region 按钮响应和按键响应

		private void numSelect_ValueChanged(object sender, System.EventArgs e)
		{
			// Ticks the first numSelect eligible heats and unticks the eligible ones after them.
			// Rows whose state is "03" or higher keep their current tick.
			DataGridViewRow dr = null;
			int count = gridSub.Rows.Count;
			
            // numSelect runs from 0 to 50 (set in Load). At 0, every eligible row is set and then
            // cleared again.
            int nSelect = int.Parse(numSelect.Value.ToString());
			int nEligible = 0;
			
			
			for(int i = 0; i < count; i++)
			{
				dr = gridSub.Rows[i];
				// This is an ordinal string comparison on two-digit codes, so "02" is eligible and
				// "03", "09" and "10" are not.
				if(dr.Cells["heat_state"].Value.ToString().CompareTo("03") < 0)
				{
					dr.Cells["select"].Value = true;
					string strLine = dr.Cells["PLAN_LINES"].Value.ToString();
					nEligible ++;

					// The refining checkboxes follow each eligible row's plan lines, so the last
					// eligible row wins, even if it ends up unticked. chkLf is set before chkRH
					// because chkLf_CheckedChanged clears chkRH and chkFrontLF.
					chkLf.Checked = strLine.Contains("E");
					chkRH.Checked = strLine.Contains("F");
					int lf_index = strLine.IndexOf("E");
					int rh_index = strLine.IndexOf("F");
					if(lf_index >-1 && rh_index > -1)
					{
						// LF-first is ticked only when RH ("F") comes before LF ("E") in the plan
						// lines; e.g. "CFEG" ticks it and "CEFG" does not.
						chkFrontLF.Checked = (rh_index < lf_index);
					}
					else
					{
						chkFrontLF.Checked = false;
					}
					// Example with numSelect 2 and three "02" rows: rows 1 and 2 stay ticked, and
					// row 3 is ticked and then unticked when nEligible reaches 3.
					if(nEligible > nSelect )
					{
						dr.Cells["select"].Value = false;
					}
				}
			}
		}
		private string GetRoute()
		{
			// Builds the stage letters from the checkboxes, starting with C and ending with G.
			// Argon with LF only gives "CDEG"; argon, LF and RH with LF-first ticked gives
			// "CDFEG".
			string strRoute = "";
			strRoute = "C";
			if (chkAR.Checked)
			{
				strRoute +="D";
			}
			// RH and VD count only when LF is ticked. Their handlers keep at most one of them
			// checked, so E is added once.
			if (chkLf.Checked)
			{
				if(chkRH.Checked)
				{
					if(chkFrontLF.Checked)
					{
						strRoute += "F";
						strRoute += "E";
					
					}
					else
					{
						strRoute += "E";
						strRoute += "F";
					}
				}
                if (chkVD.Checked)
                {
                    if (chkFrontLF.Checked)
                    {
                        strRoute += "I";
                        strRoute += "E";

                    }
                    else
                    {
                        strRoute += "E";
                        strRoute += "I";
                    }
                }
				if(!chkRH.Checked && !chkVD.Checked)
				{
					strRoute += "E";
				}
			}
			strRoute +="G";
			return strRoute;
		}
		#region 排程
		private int  chkSmeltIDValid(string curID , string chkID, out string msg)
		{
			
			// Return codes: -2 bad format, -1 converter digit differs, 0 year digit differs from
			// the current year, 1 accepted, 2 new year but the number is not 1, 3 number differs
			// from the expected one. btnSave_Click blocks on 0 and below and asks for confirmation
			// on 2 and 3.
			if(chkID.Length != 10)
			{
				msg = "检测的炉号格式不对，长度不等于8位，请重新录入！";
				return -2;
			}
			// The format is ten characters: index 3 is '-', index 9 is 'A', and indexes 1, 2 and 4
			// to 8 are digits; index 0 is not checked. The loop breaks after checking index 9.
			for(int i = 1;i < 10; i ++)
			{
				//第四个位置必须为"-"
				if(i == 3)
				{
					if(chkID[3] != '-' )
					{
						msg = "检测的炉号格式不对，第四个位置应为“-”！";
						return -2;
					}
						 
				}
				else if(i == 9)
				{
					if(chkID[9] != 'A' )
					{
						msg = "检测的炉号格式不对，第十个位置应为“A”！";
						return -2;
					}
					break;
				}
				else if(!Char.IsDigit(chkID[i]))
				{
					msg = "检测的炉号格式不对，只能录入数字，请重新录入！";
					return -2;
				}
			}
			// Index 2 holds the converter digit. curID comes from GetCurSmeltID for the selected
			// converter, so an ID typed for another converter is refused.
			if(curID.Substring(2,1).CompareTo(chkID.Substring(2,1)) !=0)
			{
				msg = "检测的转炉装置号不一致，无法比对，请重新录入！";
				return -1;
			}
			// Index 1 must equal the last digit of the current year.
			string year = DateTime.Now.Year.ToString("0000").Substring(3,1);
			if(year.CompareTo(chkID.Substring(1,1)) != 0)
			{
				msg = "炉号与当前年不一致,请重新录入！";
				return 0 ;
			}
			else 
			{
				// Characters 4 to 8 are the running number. The stored ID is the next free number,
				// because SchByHand saves it after the last increment, so an exact match means the
				// sequence continues.
				int newValue =  int.Parse(chkID.Substring(4,5));
				int oldValue =  int.Parse(curID.Substring(4,5));
				// When the stored ID is from an earlier year, only number 1 is accepted without a
				// prompt.
				if(year.CompareTo(curID.Substring(1,1)) != 0 )
				{
					if(newValue != 1)
					{
						msg = "年份变更，对应炉号不是从1开始";
						return 2 ;
					}
					else
					{
						msg = "";
						return 1;
					}
				}
				else if(newValue - oldValue !=0)
				{
					msg = "炉号与上次计划最后生成的炉号不连续";
					return 3 ;
				}
				else
				{
					msg = "";
					return 1 ;
				}	
			}
		}
		/// <summary>
		/// 检查虚拟炉次手动排程路线
		/// </summary>
		private bool chkRouteValid(string strRoute ,ref System.Collections.ArrayList arr)
		{
			// Each selected heat's plan lines, with "->" removed, must contain the route as one
			// unbroken substring. "CDEG" contains "CDEG", but "CDFEG" does not. The first mismatch
			// returns false, and an empty list returns true.
			SchVStove schVStove = null;
			string p_line;
			foreach(object o in arr)
			{
				schVStove = o as SchVStove;
				p_line = schVStove.Plan_Line;
				p_line = p_line.Replace("->","");
				if( ! p_line.Contains(strRoute))
				{
					return false;
				}
			} 
			return true;
		}
		/// <summary>
		/// 检测当前炉号是否被使用
		/// </summary>
		/// <param name="sMeltBeginID">批量生成炉次_begin</param>
		/// <param name="sMeltEndID">批量生成炉次_end</param>
		/// <param name="outmsg">炉次_error</param>
		private bool ChkExistsSmelt(string sMeltBeginID,string sMeltEndID,out string outmsg)
		{
			// Asks the server whether any heat ID from the begin ID to the end ID is already used;
			// true means used. A server error is passed out in outmsg, which btnSave_Click shows
			// instead of the generic message.
			bool bRet = true;
			string strErrMsg="";
			outmsg = "";
		
			string strServerName = serverName;
			string strServerClass = serverClass;
			string strFunc     = "ChkExistsSmelt";
		
			object objRet = FuncPack.ChkExistsSmelt(strServerName,strServerClass,strFunc,new object[] { sMeltBeginID,sMeltEndID }, out strErrMsg );
			if ( ! strErrMsg.Equals("") )
			{
				bRet = true;
				outmsg = strErrMsg;
			}
			bRet = (bool)objRet;
			return bRet;
		}
		#endregion 排程

		#region 计划
		private void GetSchTime()
		{
			string strErr = "";
			// Crane times come first. A primary key on CRANENAME lets GetCraneTime look rows up
			// with Rows.Find.
			object objDysj = FuncPack.GetSwingInfo(serverName,serverClass,"GetSwingInfo",null,out strErr);
			if("" == strErr)
			{
				dsDysj = objDysj as DataSet;
				DataTable dt = dsDysj.Tables[0];
				dt.PrimaryKey = new DataColumn[]{dsDysj.Tables[0].Columns["CRANENAME"]};
				
			}
			else
			{
				dsDysj = null;
			}
			objDysj = null;
			objDysj = FuncPack.GetWorkTime(serverName,serverClass,"GetWorkTime",null,out strErr);
			// The previous work-time set is disposed before the new result replaces it.
			if(dsWorkTime != null)
			{
				dsWorkTime.Dispose();
				dsWorkTime = null;
			}
			if("" == strErr)
			{
				dsWorkTime = objDysj as DataSet;
				if(dsWorkTime != null)
				{
					DataTable dt = dsWorkTime.Tables[0];
					// craftcode becomes the key, so GetWorkTime can find a row by craft code.
					dt.PrimaryKey = new DataColumn[]{dsWorkTime.Tables[0].Columns["craftcode"]};
					DataRowCollection drc =  dsWorkTime.Tables[0].Rows;

					// Appends a fallback row keyed "000" as the last row. GetWorkTime uses the
					// last row for any craft code it cannot find, so nothing may be appended after
					// it.
					drc.Add(new object[]{"000","000","000"
														 ,38,48,41,38,48,41,38,48,41,15,25,20
														 ,38,48,41,38,48,41,38,48,41});
				}
				
			}
			else
			{
				dsWorkTime = null;
			}
		}
		

		/// <summary>
		/// 计算大车固有工时
		/// </summary>
		private int GetCraneTime(string strCraneNum)
		{
			
			// Keys look like "BOF02_CAS02", built in SchByHand from the station left and the
			// station entered. The result is in minutes. A missing key, a table that did not load,
			// or a value of zero or less all give 2.
			if(dsDysj != null && dsDysj.Tables.Count >0 && dsDysj.Tables[0].Rows.Count > 0 )
			{
				System.Data.DataRow dr = dsDysj.Tables[0].Rows.Find(strCraneNum);
				if((dr != null))
				{
					int nCraneTime = int.Parse(dr["CRANETIME"].ToString());
					if(!(nCraneTime > 0) )
						nCraneTime = 2;
					return nCraneTime;
				}
				else
				{
					return 2;
				}
			}
			else
			{
				return 2;
			}
		}
		/// <summary>
		/// 查询炼钢固有工时
		/// </summary>
		private VworkTime GetWorkTime(string steel,string seq)
		{
			// Defaults are used when the work-time table did not load. hmp and vdm are never
			// range-checked, unlike the other stages below.
			VworkTime vw = new VworkTime();
			// 没有配置时使用默认工时
			if(dsWorkTime == null )
			{
				vw.hmp = 38;
				vw.vdm = 19;
				vw.bof = 38;
				vw.ar  = 15;
				vw.lf  = 38;
				vw.rh  = 38;
				vw.ccm = 40;

				return vw;
			}
			//当查询匹配不成功的时候使用配置表中最后一行作为标准，最后一行是默认的一行
			DataRow dr = dsWorkTime.Tables[0].Rows.Find(steel);
			int index;
			if(dr==null)
			{
				index = dsWorkTime.Tables[0].Rows.Count - 1;
			}
			else
			{
				index = dsWorkTime.Tables[0].Rows.IndexOf(dr);
			}
			
			// The cast sequence picks the column set: 1 uses the first-heat times, 2 and 3 the
			// second-heat times, and above 3 the average times. A non-numeric sequence throws.
			int nSeq = int.Parse(seq);
			
			if(nSeq > 3 )
			{
				vw.hmp= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["hmpavgtime"].ToString(),"hmp");
				vw.vdm= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["vdmavgtime"].ToString(),"vdm");
				vw.bof= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["bofavgtime"].ToString(),"BOF");
				vw.ar= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["aravgtime"].ToString(),"CAS");
				vw.lf= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["lfavgtime"].ToString(),"LFS");
				vw.rh= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["rhavgtime"].ToString(),"RHS");
				vw.ccm = (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["ccmavgtime"].ToString(),"CCM");
			}
			else if(nSeq == 1)
			{
				vw.hmp= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["hmpfsttime"].ToString(),"hmp");
				vw.vdm= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["vdmfsttime"].ToString(),"vdm");
				vw.bof= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["boffsttime"].ToString(),"BOF");
				vw.ar= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["arfsttime"].ToString(),"CAS");
				vw.lf= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["lffsttime"].ToString(),"LFS");
				vw.rh= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["rhfsttime"].ToString(),"RHS");
				vw.ccm = (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["ccmfsttime"].ToString(),"CCM");
			}
			else 
			{
				vw.hmp= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["hmpsectime"].ToString(),"hmp");
				vw.vdm= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["vdmsectime"].ToString(),"vdm");
				vw.bof= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["bofsectime"].ToString(),"BOF");
				vw.ar=  (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["arsectime"].ToString(),"CAS");
				vw.lf=  (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["lfsectime"].ToString(),"LFS");
				vw.rh=  (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["rhsectime"].ToString(),"RHS");
				vw.ccm= (int)GetTimeByRange(dsWorkTime.Tables[0].Rows[index]["ccmsectime"].ToString(),"CCM");
			}
			// 检查时间，超出合理范围时使用默认值
			if (vw.bof > 120 || vw.bof < 10)
				vw.bof = 40;
			if (vw.ar > 120 || vw.ar < 5)
				vw.ar = 20;
			if (vw.lf > 120 || vw.lf < 5)
				vw.lf = 40;
			if (vw.rh > 120 || vw.rh < 5)
				vw.rh = 40;
			if (vw.ccm > 120 || vw.ccm < 5)
				vw.ccm = 40;

			return vw;
		}

		private int GetTimeByRange(string range,string strType)
		{
			int nMinutes ;
			// An empty cell gives a default for each stage type. The "hmp" and "vdm" types are not
			// in the switch and get 20.
			if(range == "")
			{
				switch(strType)
				{
					case "BOF":
						return 38 ;
					case "CAS":
						return 20 ;
					case "LFS":
						return 40 ;
					case "RHS":
						return 30 ;
					case "CCM":
						return 38 ;
					default:
						return 20 ;
				}
			}
			nMinutes = 20;
			// "30-40" averages to (30+40)/2 = 35, integer division turns "35-40" into 37, and a
			// single number such as "42" is used as it is. A part that does not parse leaves the
			// preset 20.
			string[]strParts = range.Split(new string[]{"-"},StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if(strParts.Length == 2)
				{
					nMinutes = (int.Parse(strParts[0]) + int.Parse(strParts[1])) / 2 ;
				}
				else
				{
					nMinutes = int.Parse(strParts[0]);
				}
			}
			catch(Exception err)
			{
				string strErrr= err.Message;
			}
			return nMinutes;
			
		}


		#endregion 计划

		#region 页面数据应用

        /// <summary>
        /// 根据索引号得到炉号和计划信息里的炉次
        /// </summary>
        /// <param name="selectIndex">转炉索引号</param>
        /// <returns>上一次的炉号计划计算出来的炉次号</returns>
		private string GetCurSmeltID(int selectIndex)
		{
			// Returns the ID to suggest for the converter at the given list index. Any index past
			// 2, including -1, returns the third converter's ID.
			string strRet ="";
			switch(selectIndex)
			{
				case 0:
					// If the stored ID for this converter is from an earlier year, a fresh ID is
					// built in the ten-character form from the two-digit year and the converter
					// digit, with the number set to 1.
					if(lgUseKeyManager.BofID01.Substring(1,1) == DateTime.Now.Year.ToString("0000").Substring(3,1))
					{
						strRet = lgUseKeyManager.BofID01;
					}
					else 
					{
						strRet = DateTime.Now.Year.ToString("0000").Substring(2,2) + "1-00001A";
					}
					break;
				case 1:
					if(lgUseKeyManager.BofID02.Substring(1,1) == DateTime.Now.Year.ToString("0000").Substring(3,1))
					{
						strRet = lgUseKeyManager.BofID02;
					}
					else 
					{
						strRet = DateTime.Now.Year.ToString("0000").Substring(2,2) + "2-00001A";
					}
					break;
				case 2:
					if(lgUseKeyManager.BofID03.Substring(1,1) == DateTime.Now.Year.ToString("0000").Substring(3,1))
					{
						strRet = lgUseKeyManager.BofID03;
					}
					else 
					{
						strRet = DateTime.Now.Year.ToString("0000").Substring(2,2) + "3-00001A";
					}
					break;
				default:
					strRet = lgUseKeyManager.BofID03;
					break;
			}
			return strRet;
		}

		/// <summary>
		/// 保存到数据库
		/// </summary>
		private bool UpdateInfoSaveToDB(ref SQLCollection coll)
		{
			// Sends every string in the collection to the server in one ExecuteSqlCollection call.
			// An empty collection succeeds without a call, and any error text makes the result
			// false.
			string strErr = "";
			if(coll.Count == 0)return true;
			StringCollection sqlCall = new StringCollection();
			int count = coll.Count;
			string  strSql;
			foreach(object o in coll)
			{
				strSql = (string)o;
				sqlCall.Add(strSql);
			}

			string strServerName = serverName;
			string strServerClass = serverClass;
			string strFuncName = "ExecuteSqlCollection";
			
			FuncPack.ExecuteSqlCollection(strServerName,strServerClass,strFuncName,new object[]{sqlCall}, out strErr );
			sqlCall.Clear();
			if(!strErr.Equals(""))
			{
				return false;
			}
			return true;
		}

		#endregion
        /// <summary>
        /// 根据索引号得到要显示的铸机号
        /// </summary>
        /// <param name="selectIndex">铸机列表的索引号</param>
        /// <returns>铸机号</returns>
        private string GetCurCCMID(int selectIndex)
        {
            // Maps list indexes 0 to 2 to the first three caster IDs and every other index to the
            // fourth.
            string strRet = "";
            switch (selectIndex)
            {
                case 0:
                    strRet = strCCMID1;
                    break;
                case 1:
                    strRet = strCCMID2;
                    break;
                case 2:
                    strRet = strCCMID3;
                    break;
                default:
                    strRet = strCCMID4;
                    break;
            }
            return strRet;
        }
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
            // Only the manual branch exists. With chkAuto ticked, a click only resets the cursor.
            if (!chkAuto.Checked)
            {
                // At least argon or LF is required between converter and caster.
                if(!chkAR.Checked && !chkLf.Checked)
                {
                    MessageBox.Show("不能直接从转炉到铸机，请至少选择吹氩或精炼工序！", "排程提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Cursor = Cursors.Default;
                    return ;
                }

				#region 检查数据是否检查
				//1、检查选择的虚拟炉时是否是连贯，经查询确定，PCS排程时是按照连续的进行安排的预排程用的计划浇次
				ArrayList arr = new ArrayList();
				
                //2、炉号的验证
                if (!chkSelectVStove(ref arr))
				{
					if(DialogResult.No == MessageBox.Show("您选择的虚拟炉次不连续，可能会导致前面未选择的炉不能参与排程，需要继续么？","排程提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2))
					{
                        this.Cursor = Cursors.Default;
                        return ;
					}
				}
                // An empty selection is checked after the gap question, because only
                // chkSelectVStove fills arr.
                if (arr.Count == 0)
				{
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("没有选择要排的虚拟炉次", "排程提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return ;
				}

				
				//检查线路选择与计划表线路一致性
				string strRoute = GetRoute();
				// When the route does not appear in every selected heat's plan lines, the planner
				// is asked whether to go on.
				if(!chkRouteValid(strRoute,ref arr))
				{
					if(DialogResult.No == MessageBox.Show("实际排程的路线与计划的工艺路线不一致，是否继续？","排程提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2))
					{
						this.Cursor = Cursors.Default;
						return;
					}
				}
				
				//3、检查炉号录入逻辑
				string strOutmsg = "";
                // 1 passes; 2 and 3 ask the planner; 0, -1 and -2 stop with the message.
                int nRet = chkSmeltIDValid(GetCurSmeltID(cmbBof.SelectedIndex), tbSmeltID.Text, out strOutmsg);
				if(nRet !=1)
				{
					if(nRet > 0)
					{
						if(DialogResult.No == MessageBox.Show(strOutmsg + ",是否按照此炉号继续排程？","排程提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2))
						{
							this.Cursor = Cursors.Default;
							return;
						}
					}
					else
					{
						this.Cursor = Cursors.Default;
						MessageBox.Show(strOutmsg, "排程提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return ;
					}
				}

				//4、检查炉号是否被某个计划作为虚拟炉号
				string strMeltBeginID = tbSmeltID.Text;
				// The number is the five characters before the final 'A'. For "251-00012A" and
				// three heats, the begin number is 12 and the end ID is "251-" + "00014" + "A".
				int nBeginNo                   = int.Parse(strMeltBeginID.Substring(strMeltBeginID.Length-6,5));
				string strMeltEndID   = strMeltBeginID.Substring(0,4) + (nBeginNo + arr.Count - 1).ToString("00000") + "A";
				string strErrMsg = "";
				
				if( ChkExistsSmelt(strMeltBeginID,strMeltEndID,out strErrMsg) )
				{
					this.Cursor = Cursors.Default;				
					if (strErrMsg == "")
					{
						MessageBox.Show("炉号已经被使用，请从另一个炉号开始排程", "排程提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show(strErrMsg, "排程提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					return ;
				}
                #endregion
                //5、计划浇注开始时间检查
                string strBeginTime = dtBof.Value.ToString("yyyy-MM-dd")+ " " +  numBofH.Value.ToString("00") + ":"+numBofM.Value.ToString("00") +":00";
				if(DateTime.Now > DateTime.Parse(strBeginTime))
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show("计划开始时间在当前时间之前!", "排程提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return ;
				}
				// Combo indices start at 0, so station numbers are index plus 1.
				int bofID        = cmbBof.SelectedIndex + 1;
				int lfID         = cmbLF.SelectedIndex + 1;
				if(this.grid.SelectedRows.Count == 0)
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show("请在左侧列表中选择浇次计划!", "排程提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return ;
				}
                // The caster comes from the selected cast row, not from the hidden cmbCast. Its
                // 铸机号 must parse as an integer.
                int intCCMId = int.Parse(grid.SelectedRows[0].Cells["铸机号"].Value.ToString());

                // On success the new records stay in planManage and the form closes; on failure
                // the form stays open.
                if (SchByHand(tbSmeltID.Text, strBeginTime, bofID.ToString(), lfID.ToString(), intCCMId.ToString(), ref arr, strRoute))
				{
                    MessageBox.Show("排程成功!", "排程提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.Cursor = Cursors.Default;
					Close();
					return;
				}
				else
				{
					MessageBox.Show("排程失败！", "排程提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// 手动排程
		/// </summary>
		/// <param name="strCurID">当前炉号</param>
		/// <param name="strBeginTime">当前炉次计计划开始时间</param>
		/// <param name="BofID">转炉号</param>
		/// <param name="LfID">精炼炉号</param>
		/// <param name="ccmID">铸机号</param>
		/// <param name="arr">选择的待浇注虚拟炉的信息</param>
		/// <param name="strRoute">计划的路线</param>
		/// <returns>返回的排程是否成功</returns>
		private bool SchByHand(string strCurID,string strBeginTime,string BofID,string LfID,string ccmID, ref System.Collections.ArrayList arr ,string strRoute)
		{
			//获得选择项
			SchVStove schVStove = null;
			// dtBeginCCMGroup advances by each heat's converter time. With seqBofOffset, heat k
			// starts k minutes later still, so for 38-minute converter times the heats start at T,
			// T+39 and T+78.
			DateTime dtBeginCCMGroup = DateTime.Parse(strBeginTime);
			DateTime dtBeginBof = dtBeginCCMGroup;
			// These track when each station becomes free. A heat waits at a stage until the
			// station has finished the previous heat.
			DateTime dtBeginAr = dtBeginCCMGroup;
			DateTime dtBeginLF = dtBeginCCMGroup;
			DateTime dtBeginRh = dtBeginCCMGroup;
			DateTime dtBeginVd = dtBeginCCMGroup;
			DateTime dtBeginCCM = dtBeginCCMGroup;
			
			// Characters 4 to 8 of the starting ID give the first running number, and characters 0
			// to 3 give the prefix kept for every heat.
			int seqID =	int.Parse(strCurID.Substring(4,5));
			int seqBofOffset =0;
			
			string strHeatIDPrefix=strCurID.Substring(0,4);
			// RH and VD always use station "01".
			string bid = "01";
			string ccid = "01"; 
			string strCraneKey ="";
			string strCurtHeatID="";
			string strVirtualHeatID ="";
			string strStart = "";
			int nCraneTime=0;
            bool bret = true;
			
			//查看时选择了哪些工艺路线
			bool isAR = strRoute.Contains("D");
			bool isLF = strRoute.Contains("E");
			bool isRh = strRoute.Contains("F");
            bool isVd = strRoute.Contains("I");
			bool bfistLF = chkFrontLF.Checked;
			string strRouteCode = "";
            // The route code is built as A0B0, then C and D with the converter digit (D0 without
            // argon), F1 or I1 before E when LF-first, E with the LF digit or E0, F1 or I1 after E
            // otherwise, F0 or I0 when absent, and G with the caster. Converter 2 with argon, LF
            // 1, RH after LF and caster 3 gives "A0B0C2D2E1F1I0G3".
            strRouteCode = "A0B0C"+ BofID;

			if(isAR)
			{
				strRouteCode+="D" + BofID;
			}
			else
			{
				strRouteCode +="D0";
			}
			// From here on, station numbers are two-digit strings such as "02", as used in task
			// IDs and crane keys.
			BofID= "0" + BofID;
			if(isRh)
			{
				if(bfistLF)
				{
					strRouteCode+="F1";
				}
			}
            if (isVd)
            {
                if (bfistLF)
                {
                    strRouteCode += "I1";
                }

            }
			if(isLF)
			{
				strRouteCode+="E"+LfID;
			}
			else
			{
				strRouteCode +="E0";
			}
			LfID= "0" + LfID;

			if(isRh)
			{
				if(!bfistLF)
				{
					 strRouteCode+="F1";
				}
			}
			// F0 and I0 mark a skipped stage, so every route code carries each stage letter.
			if (!strRouteCode.Contains("F"))
			{
				strRouteCode += "F0";
			}
            if (isVd)
            {
                if (!bfistLF)
                {
                    strRouteCode += "I1";
                }
            }
            if (!strRouteCode.Contains("I"))
            {
                strRouteCode += "I0";
            }
			strRouteCode+="G"+ccmID;
			ccmID="0"+ccmID;

			//各工序的计划开始时间
			DateTime dtStartBof = new DateTime(2000,1,1,12,0,0,0);
			DateTime dtStartAr = dtStartBof;
			DateTime dtStartLF = dtStartBof;
			DateTime dtStartRh = dtStartBof;
			DateTime dtStartVd = dtStartBof;
			DateTime dtStartCCM = dtStartBof;

			try
			{
				// Heats are scheduled in the order chkSelectVStove collected them, which is the
				// grid's row order.
				foreach(object o in arr)
				{
                    schVStove = o as SchVStove;

                    VworkTime vworkTime = GetWorkTime(schVStove.CraftCode, schVStove.CastSeq);
                    TimeSpan duration = new TimeSpan(0, 0, seqBofOffset, 0);
                    
                    #region 添加计划信息：虚拟炉次、真实炉次、转炉、吹氩、精炼、RH、连铸计划信息
                    // The virtual heat ID is the prefix, a five-digit number and "A"; prefix
                    // "251-" and number 13 give "251-00013A".
                    strVirtualHeatID = strHeatIDPrefix + seqID.ToString("00000") + "A";
					// Task IDs are the stage letter, the two-digit station, "01" and the heat ID.
					strCurtHeatID = "C" + BofID + "01" + strVirtualHeatID;
					dtStartBof = dtBeginCCMGroup;
                    dtBeginBof = dtBeginCCMGroup + duration;
                    AddSelectetData( strCurtHeatID, schVStove.v_Heat_ID, strVirtualHeatID ,schVStove.CastSeq, dtBeginBof, vworkTime.bof, ref planManage);
					
					duration = new TimeSpan(0,0,vworkTime.bof,0);
					dtBeginCCMGroup += duration;
					dtBeginBof += duration;
					// strStart names the station just left, and the next stage joins it into a
					// crane key such as "BOF02_CAS02".
					strStart="BOF" + BofID;	
							
					if(isAR)
					{
						strCurtHeatID = "D" + BofID + "01" + strVirtualHeatID;
						strCraneKey = strStart + "_CAS" + BofID;
						nCraneTime = GetCraneTime(strCraneKey);
						duration = new TimeSpan(0,0,nCraneTime,0);
						// If the station is busy, the heat waits for it, then the crane time is
						// added. With the converter finishing at minute 38, argon free at minute 0
						// and a crane time of 2, argon runs from 40 to 55, and dtBeginAr becomes
						// 55.
						if(dtBeginBof < dtBeginAr)
						{
							dtBeginBof = dtBeginAr ;
						}
						dtBeginBof += duration;
						dtStartAr = dtBeginBof;
						AddSelectetData( strCurtHeatID, schVStove.v_Heat_ID, strVirtualHeatID ,schVStove.CastSeq, dtBeginBof, vworkTime.ar, ref planManage);
						duration = new TimeSpan(0,0,vworkTime.ar,0);
						dtBeginBof += duration;
						dtBeginAr = dtBeginBof;
						strStart="CAS" + BofID;	
					}
					
					// RH before LF depends on the checkbox and LF-first. The RH after LF below
					// also needs isRh.
					if(chkRH.Checked)
					{
						if(bfistLF)
						{
							strCurtHeatID = "F" + bid + "01" + strVirtualHeatID;
							strCraneKey = strStart + "_RHS" + bid;
							nCraneTime = GetCraneTime(strCraneKey);
							duration = new TimeSpan(0,0,nCraneTime,0);
							if(dtBeginBof < dtBeginRh)
							{
								dtBeginBof = dtBeginRh ;
							}
							dtBeginBof += duration;
							dtStartRh = dtBeginBof;
							AddSelectetData( strCurtHeatID, schVStove.v_Heat_ID, strVirtualHeatID, schVStove.CastSeq ,dtBeginBof, vworkTime.rh, ref planManage);
							duration = new TimeSpan(0,0,vworkTime.rh,0);
							dtBeginBof += duration;
							dtBeginRh = dtBeginBof;
							strStart="RHS" + bid;	
						}
					}

					// VD before LF uses station ccid, the VD work time, and the station's free
					// time in dtBeginVd.
					if(chkVD.Checked)
					{
						if (bfistLF)
						{
							strCurtHeatID = "I" + ccid + "01" + strVirtualHeatID;
							strCraneKey = strStart + "_VDS" + ccid;
							nCraneTime = GetCraneTime(strCraneKey);
							duration = new TimeSpan(0,0,nCraneTime,0);
							if(dtBeginBof < dtBeginVd)
							{
								dtBeginBof = dtBeginVd ;
							}
							dtBeginBof += duration;
							dtStartRh = dtBeginBof;
							AddSelectetData( strCurtHeatID, schVStove.v_Heat_ID, strVirtualHeatID, schVStove.CastSeq ,dtBeginBof, vworkTime.vdm, ref planManage);
							duration = new TimeSpan(0,0,vworkTime.vdm,0);
							dtBeginBof += duration;
							dtBeginVd = dtBeginBof;
							strStart="VDS"+bid;	
						}
					}


					// LF runs on the chosen refining furnace. Its start becomes the LF start in
					// the virtual heat record.
					if(chkLf.Checked)
					{
                        strCurtHeatID = "E" + LfID + "01" + strVirtualHeatID;
                        strCraneKey = strStart + "_LFS" + LfID;
                        nCraneTime = GetCraneTime(strCraneKey);
                        duration = new TimeSpan(0, 0, nCraneTime, 0);
                        if (dtBeginBof < dtBeginLF)
                        {
                            dtBeginBof = dtBeginLF;
                        }
                        dtBeginBof += duration;
                        dtStartLF = dtBeginBof;
                        AddSelectetData(strCurtHeatID, schVStove.v_Heat_ID, strVirtualHeatID, schVStove.CastSeq, dtBeginBof, vworkTime.lf, ref planManage);
                        duration = new TimeSpan(0, 0, vworkTime.lf, 0);
                        dtBeginBof += duration;
                        dtBeginLF = dtBeginBof;
                        strStart = "LFS" + LfID;
					}
					if(chkRH.Checked)
					{
						if(isRh && !bfistLF)
						{
							strCurtHeatID = "F" + bid + "01" + strVirtualHeatID;
							strCraneKey = strStart + "_RHS" + bid;
							nCraneTime = GetCraneTime(strCraneKey);
							duration = new TimeSpan(0,0,nCraneTime,0);
							if(dtBeginBof < dtBeginRh)
							{
								dtBeginBof = dtBeginRh ;
							}
							dtBeginBof += duration;
							dtStartRh = dtBeginBof;
							AddSelectetData( strCurtHeatID, schVStove.v_Heat_ID, strVirtualHeatID, schVStove.CastSeq ,dtBeginBof, vworkTime.rh, ref planManage);
							duration = new TimeSpan(0,0,vworkTime.rh,0);
							dtBeginBof += duration;
							dtBeginRh = dtBeginBof;
							strStart="RHS" + bid;	
						}
					}
					if(chkVD.Checked)
					{
                        if (isVd && !bfistLF)
                        {
                            strCurtHeatID = "I" + ccid + "01" + strVirtualHeatID;
                            strCraneKey = strStart + "_VDS" + ccid;
                            nCraneTime = GetCraneTime(strCraneKey);
                            duration = new TimeSpan(0, 0, nCraneTime, 0);
                            if (dtBeginBof < dtBeginVd)
                            {
                                dtBeginBof = dtBeginVd;
                            }
                            dtBeginBof += duration;
                            dtStartVd = dtBeginBof;
                            AddSelectetData(strCurtHeatID, schVStove.v_Heat_ID, strVirtualHeatID, schVStove.CastSeq, dtBeginBof, vworkTime.vdm, ref planManage);
                            duration = new TimeSpan(0, 0, vworkTime.vdm, 0);
                            dtBeginBof += duration;
                            dtBeginVd = dtBeginBof;
                            strStart = "VDS" + ccid;
                        }
					}

                    // The caster is always the last stage. Waiting for dtBeginCCM keeps heats of
                    // the cast from overlapping on the caster.
                    strCurtHeatID = "G" + ccmID + "01" + strVirtualHeatID;
					strCraneKey = strStart + "_CCM" + ccmID;
					nCraneTime = GetCraneTime(strCraneKey);
					duration = new TimeSpan(0,0,nCraneTime,0);
					if(dtBeginBof < dtBeginCCM)
					{
						dtBeginBof = dtBeginCCM ;
					}
					dtBeginBof += duration;
					dtStartCCM = dtBeginBof;
                    AddSelectetData( strCurtHeatID, schVStove.v_Heat_ID, strVirtualHeatID, schVStove.CastSeq ,dtBeginBof, vworkTime.ccm, ref planManage);
					duration = new TimeSpan(0,0,vworkTime.ccm,0);
					dtBeginBof += duration;
                    dtBeginCCM = dtBeginBof;

					// Each heat's converter start moves one minute further, as in the T, T+39,
					// T+78 example.
					seqBofOffset++;
					#endregion

					#region 添加计划信息：虚拟炉次统一修改

					// One virtual heat record for each heat carries the route code and each
					// stage's start; AddVSelectetData adds the work times to get the ends.
					AddVSelectetData( strRouteCode, schVStove.v_Heat_ID, strVirtualHeatID,
                                        dtStartBof, dtStartAr, dtStartLF, dtStartRh, dtStartCCM, ref vworkTime, ref planManage);

					seqID++;
					#endregion
				}
				// After the loop, seqID is one past the last heat, so the stored ID is the next
				// free number for this converter. The stored ID only moves forward, and any
				// station other than "01" or "02" updates BofID03.
				strVirtualHeatID = strHeatIDPrefix + seqID.ToString("00000") + "A";
				if(BofID == "01")
				{
					if(lgUseKeyManager.BofID01.CompareTo(strVirtualHeatID) < 0)
					{
						lgUseKeyManager.BofID01 = strVirtualHeatID;
					}
				}
				else if (BofID == "02")
				{
					if(lgUseKeyManager.BofID02.CompareTo(strVirtualHeatID) < 0)
					{
						lgUseKeyManager.BofID02 = strVirtualHeatID;
					}
				}
				else{
					if(lgUseKeyManager.BofID03.CompareTo(strVirtualHeatID) < 0)
					{
						lgUseKeyManager.BofID03 = strVirtualHeatID;
					}
				}
			}
			catch(Exception err)
			{
				String strErr = err.Message;
				bret = false;
			}
			return bret;
		}
		private void AddSelectetData( string strTaskID, string vStoveID,string StoveID,string seqID,DateTime beginTime, int spanTime, ref PlanOfManage data)
		{
			// Every detail record gets status "03", with the actual start and duration copied from
			// the planned ones.
			PLAN_FORHEAT_DETAIL pftd = new PLAN_FORHEAT_DETAIL();
			try
			{
				pftd.HEATNO = StoveID;
				pftd.PLANSTARTTIME = beginTime;
				pftd.PLANTIMEUSED = spanTime;
				pftd.STATUS = "03";
				pftd.V_HEAT_ID = vStoveID ;
				// If the cast sequence does not parse, the exception is caught, and the record is
				// still added with the fields set before it.
				pftd.HEAT_SEQ = decimal.Parse(seqID);

				pftd.FACTSTARTTIME = pftd.PLANSTARTTIME;
				pftd.FACTTIMEUSED = pftd.PLANTIMEUSED;
				pftd.TIMEDELAYED = 0;
				pftd.TREAT_NO = 0;
				pftd.DETAILPLANROWID = strTaskID;
			}
			catch(Exception err)
			{
				string strErr = err.Message;
			}
            data.Add(ref pftd);
		}

        /// <summary>
        /// 添加虚拟炉数据
        /// </summary>
        /// <param name="strRoute">虚拟炉的工艺路线</param>
        /// <param name="vStoveID">虚拟炉</param>
        /// <param name="StoveID">真实炉</param>
        /// <param name="BofTime">转炉开始时间</param>
        /// <param name="ArTime">氩站开始时间</param>
        /// <param name="LfTime">精炼开始时间</param>
        /// <param name="RhTIme">RH开始时间</param>
        /// <param name="CCMTime">连铸开始时间</param>
        /// <param name="vwTime">工序作业时间</param>
        /// <param name="data">计划管理</param>
		private void AddVSelectetData( string strRoute, string vStoveID,string StoveID,DateTime BofTime,DateTime ArTime, DateTime LfTime, DateTime RhTIme,DateTime CCMTime,ref VworkTime vwTime, ref PlanOfManage data)
		{
			// Each stage's end is its start plus its work minutes. For example, a converter start
			// at minute 0 with 38 minutes ends at minute 38.
			DateTime dtArTime = ArTime + new TimeSpan(0,0,vwTime.ar,0);
			DateTime dtLfTime = LfTime + new TimeSpan(0,0,vwTime.lf,0);
			DateTime dtRhTime = RhTIme + new TimeSpan(0,0,vwTime.rh,0);
			DateTime dtBofTime = BofTime + new TimeSpan(0,0,vwTime.bof,0);
			DateTime dtCCMTime = CCMTime + new TimeSpan(0,0,vwTime.ccm,0);
            //虚拟炉表中是否存在此炉次信息
            PlanOfVStove vstove = data.StoveVList[vStoveID];
            if (vstove != null)
            {
                vstove.planSteelFurnace.CHANGEFLAG = "01";
                vstove.planSteelFurnace.PLAN_AR_STR_TIME = ArTime;
                vstove.planSteelFurnace.PLAN_AR_END_TIME = dtArTime;
                vstove.planSteelFurnace.PLAN_LF_STR_TIME = LfTime;
                vstove.planSteelFurnace.PLAN_LF_END_TIME = dtLfTime;
                vstove.planSteelFurnace.PLAN_RH_STR_TIME = RhTIme;
                vstove.planSteelFurnace.PLAN_RH_ENT_TIME = dtRhTime;
                vstove.planSteelFurnace.HEATNO = StoveID;
                vstove.planSteelFurnace.PLAN_ROUTE = strRoute;
                vstove.planSteelFurnace.FACT_ROUTE = strRoute;
                vstove.planSteelFurnace.PLAN_BOF_STR_TIME = BofTime;
                vstove.planSteelFurnace.PLAN_BOF_END_TIME = dtBofTime;
                vstove.planSteelFurnace.PLAN_CCM_STR_TIME = CCMTime;
                vstove.planSteelFurnace.PLAN_CCM_END_TIME = dtCCMTime;
                vstove.planSteelFurnace.HEAT_STATE = "03";
                vstove.planSteelFurnace.VanFlag = "0";
            }
            else//不存在就添加
            {
                PLAN_STEEL_FURNACE steel = new PLAN_STEEL_FURNACE();

                // Without an existing record, a new one is copied from the heat rows loaded for
                // the grid.
                DataView dv = new DataView(this.dsHeatPlan.Tables[0]);
                dv.RowFilter =" v_heat_id='" + vStoveID+"'";
                if(dv.Table.Rows.Count > 0)
                {
                    steel.AIM_GRADE_CODE = dv[0]["AIM_GRADE_CODE"].ToString();
                    try{
                        steel.AIM_STEEL_QTY = decimal.Parse(dv[0]["AIM_STEEL_QTY"].ToString());
                    }
                    catch
                    {
                    }
                    try{
                        steel.BILLETQTY = decimal.Parse(dv[0]["BILLETQTY"].ToString());
                    }
                    catch
                    {
                    }
                    steel.CAST_ID = dv[0]["CAST_ID"].ToString();
                    steel.CAST_NO = dv[0]["CAST_NO"].ToString();
                    steel.CAST_SEQ = dv[0]["CAST_SEQ"].ToString();
                    steel.CHANGEFLAG = dv[0]["CHANGEFLAG"].ToString() ;
                    steel.FACT_ROUTE = dv[0]["FACT_ROUTE"].ToString();
                    try{
                        steel.HEAT_NUM = decimal.Parse(dv[0]["HEAT_NUM"].ToString());
                    }
                    catch
                    {
                    }
                    steel.HEAT_STATE = dv[0]["HEAT_STATE"].ToString();
                    steel.HEATNO = dv[0]["HEATNO"].ToString();
                    // The grid may have written display text into these fields (see
                    // bindDataToSubGrid), so both the text and the code forms are mapped back to
                    // codes.
                    if(dv[0]["HOT_ROLL_FLAG"].ToString() == "下线")
                    {
                        steel.HOT_ROLL_FLAG = "0";
                    }
                    else if(dv[0]["HOT_ROLL_FLAG"].ToString() == "棒材")
                    {
                        steel.HOT_ROLL_FLAG = "1";
                    }
                    else if(dv[0]["HOT_ROLL_FLAG"].ToString() == "高线")
                    {
                        steel.HOT_ROLL_FLAG = "2";
                    }
                    else if(dv[0]["HOT_ROLL_FLAG"].ToString() == "炼钢")
                    {
                        steel.HOT_ROLL_FLAG = "3";
                    }
                    else
                    {
                        steel.HOT_ROLL_FLAG = dv[0]["HOT_ROLL_FLAG"].ToString();
                    }
                    if(dv[0]["foreign_trade"].ToString() == "内贸")
                    {
                        steel.FOREIGN_TRADE = "201801";
                    }
                    else if(dv[0]["foreign_trade"].ToString() == "出口")
                    {
                        steel.FOREIGN_TRADE = "201802";
                    }
                    else
                    {
                        steel.FOREIGN_TRADE = dv[0]["foreign_trade"].ToString();
                    }
                    steel.ORD_GON_ID = dv[0]["ORD_GON_ID"].ToString();
                    steel.PLAN_LINES = dv[0]["PLAN_LINES"].ToString();
                    steel.PLAN_MAKER = dv[0]["PLAN_MAKER"].ToString();
                    steel.PLAN_ROUTE = dv[0]["PLAN_ROUTE"].ToString();
                    steel.STD_CODE = dv[0]["STD_CODE"].ToString();
                    steel.STD_NAME = dv[0]["STD_NAME"].ToString();
                    steel.SURPLUS_FLAG = dv[0]["SURPLUS_FLAG"].ToString();
                    // Fields that do not parse are skipped and keep their defaults.
                    try{
                        steel.PLAN_MAKING_TIME = DateTime.Parse(dv[0]["PLAN_MAKING_TIME"].ToString());
                    }catch{}

                    try{
                        steel.THICK = decimal.Parse(dv[0]["THICK"].ToString());
                    }
                    catch
                    {
                    }
                    try{
                        steel.WIDTH = decimal.Parse(dv[0]["WIDTH"].ToString());
                    }
                    catch
                    {
                    }
                    try{
                        steel.LEN= decimal.Parse(dv[0]["LEN"].ToString());
                    }
                    catch
                    {
                    }
                    try{
                        steel.AIM_STEEL_QTY= decimal.Parse(dv[0]["AIM_STEEL_QTY"].ToString());
                    }
                    catch
                    {
                    }
                    try{
                        steel.PLAN_IRON_QTY= decimal.Parse(dv[0]["PLAN_IRON_QTY"].ToString());
                    }
                    catch
                    {
                    }
                    try{
                        steel.PLAN_HMP_END_TIME= DateTime.Parse(dv[0]["PLAN_HMP_END_TIME"].ToString());
                    }
                    catch
                    {
                    }
                    try{
                        steel.PLAN_HMP_STR_TIME= DateTime.Parse(dv[0]["PLAN_HMP_STR_TIME"].ToString());
                    }
                    catch
                    {
                    }
                    steel.V_HEAT_ID = dv[0]["V_HEAT_ID"].ToString();
                    steel.Visible = dv[0]["Visible"].ToString();

                }
                
                // The schedule fields always overwrite whatever was copied from the row.
                steel.VanFlag = "0";
                steel.HEAT_STATE = "03";
                steel.CHANGEFLAG = "01";
                steel.PLAN_AR_STR_TIME = ArTime;
                steel.PLAN_AR_END_TIME = dtArTime;
                steel.PLAN_LF_STR_TIME = LfTime;
                steel.PLAN_LF_END_TIME = dtLfTime;
                steel.PLAN_RH_STR_TIME = RhTIme;
                steel.PLAN_RH_ENT_TIME = dtRhTime;
                steel.HEATNO = StoveID;
                steel.PLAN_ROUTE = strRoute;
                steel.FACT_ROUTE = strRoute;
                steel.PLAN_BOF_STR_TIME = BofTime;
                steel.PLAN_BOF_END_TIME = dtBofTime;
                steel.PLAN_CCM_STR_TIME = CCMTime;
                steel.PLAN_CCM_END_TIME = dtCCMTime;
                data.Add(ref steel);
            }
		}

		#region 其他函数

		private bool chkSelectVStove(ref System.Collections.ArrayList arr)
		{
			// Collects ticked heats in state "02" in row order. A ticked row in any other state is
			// unticked and skipped.
			DataGridViewRow dr = null;
			bool bBeforeGap = true  ;
			bool bContiguous = true;
			arr.Clear();
			SchVStove schVStove = null;
			
            for (int i = 0; i <gridSub.Rows.Count; i++)
            {
                dr = gridSub.Rows[i];
                // The leading run of ticked rows ends at the first unticked "02" row; unticked
                // rows in other states do not end it.
                if (bBeforeGap)
                {
                    if ((bool)dr.Cells[0].Value)
                    {
                        if (dr.Cells["heat_state"].Value.ToString() == "02")
                        {
                            schVStove = new SchVStove(dr.Cells["v_heat_id"].Value.ToString(), dr.Cells["Plan_Lines"].Value.ToString(), dr.Cells["AIM_GRADE_CODE"].Value.ToString(), dr.Cells["CAST_SEQ"].Value.ToString(), dr.Cells["std_code"].Value.ToString());
                            arr.Add(schVStove);
                        }
                        else
                        {
                            dr.Cells["select"].Value = false;
                        }
                    }
                    else
                    {
                        if (dr.Cells["heat_state"].Value.ToString().CompareTo("02") == 0)
                        {
                            bBeforeGap = false;
                        }
                    }
                }
                else
                {
                    // After that gap, ticked "02" rows are still collected, but the result becomes
                    // false. Ticks on rows 1 and 3 of three "02" rows collect both heats and
                    // return false.
                    if ((bool)dr.Cells["select"].Value)
                    {
                        if (dr.Cells["heat_state"].Value.ToString() == "02")
                        {
                            schVStove = new SchVStove(dr.Cells["v_heat_id"].Value.ToString(), dr.Cells["Plan_Lines"].Value.ToString(), dr.Cells["AIM_GRADE_CODE"].Value.ToString(), dr.Cells["CAST_SEQ"].Value.ToString(), dr.Cells["std_code"].Value.ToString());
                            arr.Add(schVStove);
                        }
                        else
                        {
                            dr.Cells["select"].Value = false;
                        }
                        bContiguous = false;
                    }
                }
            }
			return bContiguous;
		}


        #endregion
        #endregion 按钮响应和按键响应
        #region 加载页面

        /// <summary>
        /// 加载时的操作
        /// </summary>
        private void PlanAddForm_Load(object sender, System.EventArgs e)
        {
            // The server name and class must be read before any query, since every later call
            // passes them.
            ResourceManager resources = new ResourceManager(typeof(Core.Mes.Client.PlanDraw.GlobalResource));
            serverName = (resources.GetObject("ServerName") as string);
            serverClass = (resources.GetObject("ServerClass") as string);


            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridSub.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // The default window runs from midnight three days before today to midnight two days
            // after. The time spinners keep their designer values.
            DateTime dtBegin = DateTime.Now.Date - new TimeSpan(3, 0, 0, 0, 0);
            dtQueryStart.Value = dtBegin;
            DateTime dtEnd = DateTime.Now.Date + new TimeSpan(2, 0, 0, 0, 0);
            dtQueryEnd.Value = dtEnd;
            // Crane and work times are loaded once here. btnWorkTime_Click reuses them.
            GetSchTime();
            string strBegin = dtBegin.ToString("yyyy-MM-dd HH:mm:ss");
            string strEnd = dtEnd.ToString("yyyy-MM-dd HH:mm:ss");

            // User colours are read before the legend panels are painted and before the grids are
            // coloured.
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

            grid.AutoGenerateColumns = true;
            gridSub.AutoGenerateColumns = true;

            grid.AllowUserToAddRows = false;
            gridSub.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            gridSub.AllowUserToDeleteRows = false;

            grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            gridSub.EditMode = DataGridViewEditMode.EditProgrammatically;
            gridSub.MultiSelect = false ;
            grid.MultiSelect = false;

            grid.RowHeadersWidth = 20;

            // Setting the index fires cmbBof_SelectedIndexChanged, which also fills tbSmeltID.
            cmbBof.SelectedIndex = 0;
            tbSmeltID.Text = GetCurSmeltID(0);

            cmbCast.SelectedIndex = 0;

            if (nHour == 1)
            {
                numBofH.Value = DateTime.Now.Hour;
            }
            else
            {
                numBofH.Value = nHour;
            }

            if (nMin == 0)
            {
                // The start defaults to three minutes from now. At minute 58 of hour 14, it
                // becomes hour 15, minute 1, and hour 23 rolls over to 0.
                if (DateTime.Now.Minute + 3 > 59)
                {
                    if (numBofH.Value + 1 > 23)
                    {
                        numBofH.Value = 0;
                    }
                    else
                    {
                        numBofH.Value = numBofH.Value + 1;
                    }
                    numBofM.Value = DateTime.Now.Minute + 3 - 60;
                }
                else
                {
                    numBofM.Value = DateTime.Now.Minute + 3;
                }
            }
            else
            {
                numBofM.Value = nMin;
            }
            // Ticking LF fires chkLf_CheckedChanged, which enables RH and VD and clears them.
            chkAR.Checked = true;
            chkLf.Checked = true;
            if (nBOFSelect != 0)
            {
                cmbBof.SelectedIndex = nBOFSelect - 1;
            }
            else
            {
                cmbBof.SelectedIndex = 0;
            }
            cmbLF.SelectedIndex = 0;
            numSelect.Maximum = 50;
            numSelect.Minimum = 0;

            // The filter handlers are attached before the indices are set, but they return early
            // while dsCastPlan is still null. The first LoadData then applies index 2,
            // in-production and scheduled casts.
            cmbCastFilter.SelectedIndexChanged += new EventHandler(this.cmbCastFilter_SelectedIndexChanged);
            cmbCCMNOFilter.SelectedIndexChanged += new EventHandler(this.cmbCCMNOFilter_SelectedIndexChanged);
            cmbCastFilter.SelectedIndex = 2;
            cmbCCMNOFilter.SelectedIndex = 0;
            LoadData(strBegin, strEnd);

            // Ticks the default number of heats once the grids are filled.
            this.numSelect_ValueChanged(this.numSelect, new EventArgs());

            numSelect.ValueChanged += new EventHandler(numSelect_ValueChanged);
        }
        private void PlanAddForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (frmCraneAndWork != null)
            {
                frmCraneAndWork.Dispose();
                frmCraneAndWork = null;
            }
        }
        #endregion
        #region 数据相应
        /// <summary>
        /// 当浇次状态过滤的条件发生变化时，重新过滤
        /// </summary>
        private void cmbCastFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-filters the cached casts without asking the server, then rebinds the heats to the
            // first visible cast, or to none when no cast is visible.
            if (dsCastPlan == null || dsCastPlan.Tables.Count == 0 || dsCastPlan.Tables[0].Rows.Count == 0) return;
            DataView dv = new DataView(dsCastPlan.Tables[0]);
            if (cmbCastFilter.SelectedIndex == 1)
            {
                dv.RowFilter = "状态='计划'";
            }
            else if (cmbCastFilter.SelectedIndex == 2)
            {
                dv.RowFilter = "状态='生产' OR 状态='排产'";
            }
            else if (cmbCastFilter.SelectedIndex == 3)
            {
                dv.RowFilter = "状态='完成'";
            }
            else if (cmbCastFilter.SelectedIndex == 4)
            {
                dv.RowFilter = "状态='取消'";
            }
            // A caster chosen in the caster filter is kept alongside the status filter.
            if (cmbCCMNOFilter.SelectedIndex > 0)
                dv.RowFilter = (dv.RowFilter == "" ? "" : "(" + dv.RowFilter + ") AND ") + "铸机号='" + cmbCCMNOFilter.SelectedIndex + "'";
            grid.DataSource = dv;
            SetGridRowColor();

            if (grid.Rows.Count > 0)
            {
                this.bindDataToSubGrid(grid.Rows[0].Cells["浇次号"].Value.ToString());
            }
            else
            {
                bindDataToSubGrid("#");
            }

            numSelect_ValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// 当铸机状态设置变化时，重新过滤出符合条件的数据
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">传递过来的参数</param>
        private void cmbCCMNOFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When a status filter is chosen, the status handler applies both filters. Otherwise
            // only the caster number, equal to the list index, is filtered.
            if (dsCastPlan == null || dsCastPlan.Tables.Count == 0 || dsCastPlan.Tables[0].Rows.Count == 0) return;
            // With a status filter chosen, the status filter's handler applies both filters.
            if (cmbCastFilter.SelectedIndex > 0)
            {
                cmbCastFilter_SelectedIndexChanged(sender, e);
                return;
            }
            DataView dv = new DataView(dsCastPlan.Tables[0]);
            if (cmbCCMNOFilter.SelectedIndex == 1)
            {
                dv.RowFilter = "铸机号='1'";
            }
            else if (cmbCCMNOFilter.SelectedIndex == 2)
            {
                dv.RowFilter = "铸机号='2'";
            }
            else if (cmbCCMNOFilter.SelectedIndex == 3)
            {
                dv.RowFilter = "铸机号='3'";
            }
            else if (cmbCCMNOFilter.SelectedIndex == 4)
            {
                dv.RowFilter = "铸机号='4'";
            }
            grid.DataSource = dv;
            SetGridRowColor();

            if (grid.Rows.Count > 0)
            {
                this.bindDataToSubGrid(grid.Rows[0].Cells["浇次号"].Value.ToString());
            }
            else
            {
                bindDataToSubGrid("#");
            }

            numSelect_ValueChanged(this, new EventArgs());
        }
        private void gridSub_Click(object sender, EventArgs e)
        {
            // Clicking toggles the tick of the selected heat. Ticking an eligible heat, one below
            // "03", also sets the refining checkboxes from its plan lines, as
            // numSelect_ValueChanged does.
            if (gridSub.Rows.Count == 0)
            {
                return;
            }
            DataGridViewRow dr = gridSub.SelectedRows[0];
            if (dr != null)
            {
                if (dr.Cells["heat_state"].Value.ToString().CompareTo("03") < 0)
                {
                    dr.Cells["select"].Value = !(bool)dr.Cells["select"].Value;
                    if ((bool)dr.Cells["select"].Value)
                    {
                        string strLine = dr.Cells["PLAN_LINES"].Value.ToString();
                        chkLf.Checked = strLine.Contains("E");
                        chkRH.Checked = strLine.Contains("F");
                        int lf_index = strLine.IndexOf("E");
                        int rh_index = strLine.IndexOf("F");
                        if (lf_index > -1 && rh_index > -1)
                        {
                            chkFrontLF.Checked = (rh_index < lf_index);
                        }
                        else
                        {
                            chkFrontLF.Checked = false;
                        }
                    }
                }
                else
                {
                    dr.Cells["select"].Value = !(bool)dr.Cells["select"].Value;
                }
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Builds the window from the date pickers and the hour and minute spinners, reloads
            // both grids, and ticks the default number of heats again.
            string strBegin;
            strBegin = dtQueryStart.Value.ToString("yyyy-MM-dd") + " " + numQueryStartH.Value.ToString("00") + ":" + numQueryStartM.Value.ToString("00") + ":00";
            string strEnd;
            strEnd = dtQueryEnd.Value.ToString("yyyy-MM-dd") + " " + numQueryEndH.Value.ToString("00") + ":" + numQueryEndM.Value.ToString("00") + ":00";

            LoadData(strBegin, strEnd);

            numSelect_ValueChanged(numSelect, new EventArgs());
        }
        /// <summary>
        /// 浇次结束
        /// </summary>
        private void CastClose_Click(object sender, EventArgs e)
        {
            // Only a cast in 生产 reaches the server. Finished, cancelled, planned and scheduled
            // casts each get their own refusal message.
            if (grid.SelectedRows.Count == 0)
                return;
            if (grid.SelectedRows[0].Cells["状态"].Value.ToString() == "完成")
            {
                MessageBox.Show("该浇次计划已执行完成！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (grid.SelectedRows[0].Cells["状态"].Value.ToString() == "取消")
            {
                MessageBox.Show("该浇次计划已经取消，不允许浇次结束！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (grid.SelectedRows[0].Cells["状态"].Value.ToString() == "计划")
            {
                MessageBox.Show("该浇次计划还未生产，不允许浇次结束！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (grid.SelectedRows[0].Cells["状态"].Value.ToString() == "排产")
            {
                MessageBox.Show("该浇次计划还未生产，不允许浇次结束！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DataReadServer dataReadServer = new DataReadServer();
                // txtCastID follows the selected cast through grid_Click, so the server checks the
                // cast shown. false stops the method with a message.
                bool bRet = dataReadServer.GetCastFinishInfo(txtCastID.Text);
                if (!bRet)
                {
                    MessageBox.Show("该浇次计划正在开始生产，不能取消了！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string strErr = "";
                string strFuncName = "ExecuteCastFinishProc";
                FuncPack.ExecuteCastFinishProc(Core.Mes.Client.PlanDraw.GlobalResource.ServerName, Core.Mes.Client.PlanDraw.GlobalResource.ServerClass, strFuncName, new object[] { txtCastID.Text },out strErr);
                if (!strErr.Equals(""))
                {
                    MessageBox.Show("浇次结束出错：" + strErr, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("浇次结束成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    string strBegin;
                    strBegin = dtQueryStart.Value.ToString("yyyy-MM-dd") + " " + numQueryStartH.Value.ToString("00") + ":" + numQueryStartM.Value.ToString("00") + ":00";
                    string strEnd;
                    strEnd = dtQueryEnd.Value.ToString("yyyy-MM-dd") + " " + numQueryEndH.Value.ToString("00") + ":" + numQueryEndM.Value.ToString("00") + ":00";

                    // After a successful end, both grids reload for the current window.
                    LoadData(strBegin, strEnd);
                    this.numSelect_ValueChanged(numSelect, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 回退浇次计划
        /// </summary>
        private void btnCancelPlan_Click(object sender, EventArgs e)
        {
            // Refuses a cast already 取消, then asks the server whether the cast has started. Only
            // then are the changes below sent.
            if (grid.SelectedRows.Count == 0)
                return;
            if (grid.SelectedRows[0].Cells["状态"].Value.ToString() == "取消")
            {
                MessageBox.Show("该浇次计划已经回退过了！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DataReadServer dataReadServer = new DataReadServer();
            bool bRet = dataReadServer.GetCastInfo(txtCastID.Text);
            if (!bRet)
            {
                MessageBox.Show("该浇次计划已经开始生产，不能取消了！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Single quotes in the cast number are doubled before it goes into the SQL text.
            string strCastNo = txtCastID.Text.Replace("'", "''");
            DataWriteServer dataWriteServer = new DataWriteServer();
            // One PL/SQL block sets the cast and its heats to state '10', deletes those heats'
            // program rows, and sets the cast's plan_steelforcast rows back to status '0'.
            string strcommand = "BEGIN update PPC_steel_heat set heat_state='10' WHERE cast_no='" + strCastNo
                + "'; update ppc_steel_cast set status='10' where cast_no='" + strCastNo
                + "'; delete from PPC_steel_program a where exists(select 1 from PPC_steel_heat b where cast_no='" + strCastNo
                + "' and a.v_heat_id=b.v_heat_id);update plan_steelforcast set status='0' WHERE castno='" + strCastNo
                + "'; END;";
            bool execute = dataWriteServer.ExecuteSql(strcommand);
            if (execute)
            {
                MessageBox.Show("回退计划成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("回退计划失败！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string strBegin;
            strBegin = dtQueryStart.Value.ToString("yyyy-MM-dd") + " " + numQueryStartH.Value.ToString("00") + ":" + numQueryStartM.Value.ToString("00") + ":00";
            string strEnd;
            strEnd = dtQueryEnd.Value.ToString("yyyy-MM-dd") + " " + numQueryEndH.Value.ToString("00") + ":" + numQueryEndM.Value.ToString("00") + ":00";

            // On success both grids reload. On failure the method returns with the grids
            // unchanged.
            LoadData(strBegin, strEnd);
            this.numSelect_ValueChanged(numSelect, new EventArgs());
        }

        /// <summary>
        /// 炉号管理
        /// </summary>
        private void btnHeatIDDel_Click(object sender, EventArgs e)
        {
            // Opens heat ID management as a modal dialog. The grids are not reloaded afterwards.
            frmHeatIDDel frmDel = new frmHeatIDDel();
            frmDel.ShowDialog();
        }

        /// <summary>
        /// 新增计划
        /// </summary>
        private void btnPlanAdd_Click(object sender, EventArgs e)
        {
            // New heats cannot be added to a cancelled or finished cast. Unless the dialog is
            // cancelled, the grids are queried again.
            if (grid.RowCount == 0 || grid.SelectedRows.Count == 0)
            {
                MessageBox.Show("未选择要增加计划的浇次！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (grid.SelectedRows[0].Cells["状态"].Value.ToString() == "取消")
            {
                MessageBox.Show("该浇次已经取消，不能新增！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (grid.SelectedRows[0].Cells["状态"].Value.ToString() == "完成")
            {
                MessageBox.Show("该浇次已经完成，不能新增！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                FrmHeatAdd frmAdd = new FrmHeatAdd(grid.SelectedRows[0].Cells["浇次号"].Value.ToString());
                if (DialogResult.Cancel == frmAdd.ShowDialog())
                {
                    return;
                }
                btnQuery_Click(this, new EventArgs());
            }
        }

        private void grid_AfterSelectChange(object sender, EventArgs e)
        {
            // Selection changes reuse the click logic, so moving with the keyboard also updates
            // the heats shown.
            grid_Click(sender, e);
        }

        /// <summary>
        /// 选中浇次后显示其炉次信息
        /// </summary>
        private void grid_Click(object sender, EventArgs e)
        {
            // Keeps the hidden caster combo, txtCastID and the heat grid in step with the selected
            // cast, then ticks the default number of heats again.
            if (grid.SelectedRows.Count != 0)
            {
                DataGridViewRow dr = grid.SelectedRows[0];
                cmbCast.Text = dr.Cells["铸机号"].Value.ToString() + "#铸机";
                txtCastID.Text = dr.Cells["浇次号"].Value.ToString();
                bindDataToSubGrid(dr.Cells["浇次号"].Value.ToString());
                numSelect_ValueChanged(numSelect, new EventArgs());
            }
        }

        /// <summary>
        /// 双击颜色块修改状态颜色
        /// </summary>
        private void pnlPlan_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // All five legend panels share this handler, and a panel is recognised by its name.
            // Any panel not matched earlier is treated as the cancelled colour.
            Panel pnl = (Panel)sender;
            colDg.Color = pnl.BackColor;
            DialogResult result = colDg.ShowDialog();
            Color color = colDg.Color;
            if (result == DialogResult.OK)
            {
                pnl.BackColor = color;
                if (pnl.Name == pnlPlan.Name)
                {
                    colRec = color;
                    lblPlan.ForeColor = color;
                    // The type codes sent here are the ones GetUserColor reads back.
                    SetUserColor(ref color, "PL");
                }
                else if (pnl.Name == pnlFin.Name)
                {
                    colFin = color;
                    LblFin.ForeColor = color;
                    SetUserColor(ref color, "FI");
                }
                else if (pnl.Name == pnlDo.Name)
                {
                    colDo = color;
                    lblDo.ForeColor = color;
                    SetUserColor(ref color, "DO");
                }
                else if (pnl.Name == pnlPreDo.Name)
                {
                    colPlan = color;
                    lblPreDo.ForeColor = color;
                    SetUserColor(ref color, "SC");
                }
                else
                {
                    colCancel = color;
                    Lblcancel.ForeColor = color;
                    SetUserColor(ref color, "CN");
                }
                // Both grids are repainted with the new colours without reloading data.
                SetGridRowColor();
                SetSubGridRowColor();
            }
        }

        #endregion

        private void btnWorkTime_Click(object sender, EventArgs e)
        {
            // The window receives both cached sets by ref. One instance is kept and reshown, and a
            // new one is made only when it has been disposed.
            if (frmCraneAndWork == null)
            {
                frmCraneAndWork = new FrmCraneAndWorkTime(ref dsDysj, ref dsWorkTime);
                frmCraneAndWork.Show();
            }
            else
            {
                if (!frmCraneAndWork.IsDisposed)
                {
                    frmCraneAndWork.Visible = true;
                }
                else
                {
                    frmCraneAndWork = new FrmCraneAndWorkTime(ref dsDysj, ref dsWorkTime);
                    frmCraneAndWork.Show();
                }
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without scheduling. Records already added to planManage stay there.
            this.Close();
        }

        private void grid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            e.Handled = true;
        }

        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            cmbCvt.Enabled = chkAuto.Checked;
        }

        private void cmbCast_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbBof_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Suggests the next heat ID for the newly chosen converter.
            tbSmeltID.Text = GetCurSmeltID(cmbBof.SelectedIndex);
        }

        private void chkLf_CheckedChanged(object sender, EventArgs e)
        {
            // RH and VD are only available with LF. Any change to LF clears both, and LF-first
            // with them.
            chkRH.Enabled = chkLf.Checked;
            chkVD.Enabled = chkLf.Checked;
            chkRH.Checked = false;
            chkVD.Checked = false;
            chkFrontLF.Checked = false;
        }

        private void chkRH_CheckedChanged(object sender, EventArgs e)
        {
            // RH and VD exclude each other. Unchecking VD here fires chkVD_CheckedChanged, which
            // reaches the same Enabled result.
            if (chkRH.Checked && chkVD.Checked) { chkVD.Checked = false; }
            if (chkRH.Checked || chkVD.Checked)
            {
                chkFrontLF.Enabled = true;
            }
            else
            {
                chkFrontLF.Enabled = false;
            }
        }

        private void chkVD_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors chkRH_CheckedChanged: ticking VD clears RH, and LF-first is enabled
            // only while one of the two is ticked.
            if (chkVD.Checked && chkRH.Checked) { chkRH.Checked = false; }
            if (chkRH.Checked || chkVD.Checked)
            {
                chkFrontLF.Enabled = true;
            }
            else
            {
                chkFrontLF.Enabled = false;
            }
        }

        private void grid_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left double-click on the first column header opens the font dialog.
            if (e.Button != MouseButtons.Left) { return; }
            if (e.ColumnIndex != 0) { return; }

            FontDialog fd1 = new FontDialog();
            DataGridView dg = sender as DataGridView;
            fd1.Font = dg.Font;
            float oldFont = fd1.Font.Size;
            if (DialogResult.OK == fd1.ShowDialog())
            {
                dg.Font = fd1.Font;
                float newFont = fd1.Font.Size;
                // Column widths scale by the ratio of new to old size; going from 10.5 to 14 pt
                // gives 1.333, and a width of 78 becomes 104.
                float rate = newFont / oldFont;
                foreach (DataGridViewColumn dc in dg.Columns)
                {
                    dc.Width = (int)(dc.Width * rate);
                }
            }
            fd1.Dispose();
        }

        private void btnGoDown_Click(object sender, EventArgs e)
        {
            int intTargetIndex = 0;
            string strHeatIDDes = "";
            string strHeatIDSrc = "";
            string strVHeatIDDes = "";
            string strVHeatIDSrc = "";
            
            // Moves the selected scheduled heat one row down by swapping its plan data with the
            // next row. The row must be ticked, have a heat number, and be neither "02" nor "10".
            if (gridSub.SelectedRows.Count == 0)
            {
                MessageBox.Show("您没有选择对应的炉号，无法调整炉次顺序！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (gridSub.SelectedRows[0].Cells["HeatNo"].Value.ToString() == string.Empty)
            {
                MessageBox.Show("请选择已排程炉号！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (gridSub.SelectedRows[0].Cells["heat_state"].Value.ToString() == "02" || gridSub.SelectedRows[0].Cells["heat_state"].Value.ToString() == "10")
            {
                MessageBox.Show("炉次计划状未排程或者生产完成，不容许调整顺序！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if ((bool)gridSub.SelectedRows[0].Cells["select"].Value)
            {
                strHeatIDSrc = gridSub.SelectedRows[0].Cells["HeatNo"].Value.ToString();
                strVHeatIDSrc = gridSub.SelectedRows[0].Cells["v_heat_id"].Value.ToString();
                if (strHeatIDSrc != string.Empty)
                {
                    // On the last row there is no next row, so the target IDs stay empty.
                    // GetVstove then returns null for the target, and SaveDataForHeatSeq shows its
                    // error message.
                    if (gridSub.SelectedRows[0].Index + 1 < gridSub.Rows.Count)
                    {
                        intTargetIndex = gridSub.SelectedRows[0].Index + 1;
                        DataGridViewRow drw = gridSub.Rows[gridSub.SelectedRows[0].Index + 1];
                        strHeatIDDes = drw.Cells["HeatNo"].Value.ToString();
                        strVHeatIDDes = drw.Cells["v_heat_id"].Value.ToString();
                    }
                }
            }
            if (strHeatIDSrc == string.Empty)
            {
                MessageBox.Show("您没有选择对应的炉号，无法调整炉次顺序！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SaveDataForHeatSeq(strVHeatIDDes, strHeatIDDes,strHeatIDSrc,strVHeatIDSrc);
            // Only the heat grid reloads, for the current window and cast. The tick is then put
            // back on the row at the swapped position.
            QueryDataForSubGrid();

            // Reselects the row at the swapped position after reloading. intTargetIndex stays 0 when
            // there was no neighbour.
            if (gridSub.Rows.Count > 0)
            {
                gridSub.Rows[intTargetIndex].Selected = true;
                gridSub.Rows[intTargetIndex].Cells["select"].Value = true;
            }
        }
        private void btnGoUp_Click(object sender, EventArgs e)
        {
            int intTargetIndex = 0;
            string strHeatIDDes = "";
            string strHeatIDSrc = "";
            string strVHeatIDDes = "";
            string strVHeatIDSrc = "";

            // Mirrors btnGoDown_Click but swaps with the row above. On the first row the target
            // stays empty and the same error message appears.
            if (gridSub.SelectedRows.Count == 0)
            {
                MessageBox.Show("您没有选择对应的炉号，无法调整炉次顺序！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (gridSub.SelectedRows[0].Cells["HeatNo"].Value.ToString() == string.Empty)
            {
                MessageBox.Show("请选择已排程炉号！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (gridSub.SelectedRows[0].Cells["heat_state"].Value.ToString() == "02" || gridSub.SelectedRows[0].Cells["heat_state"].Value.ToString() == "10")
            {
                MessageBox.Show("炉次计划状未排程或者生产完成，不容许调整顺序！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if ((bool)gridSub.SelectedRows[0].Cells["select"].Value)
            {
                strHeatIDSrc = gridSub.SelectedRows[0].Cells["HeatNo"].Value.ToString();
                strVHeatIDSrc = gridSub.SelectedRows[0].Cells["v_heat_id"].Value.ToString();
                if (strHeatIDSrc != string.Empty)
                {
                    if (gridSub.SelectedRows[0].Index - 1 >= 0)
                    {
                        intTargetIndex = gridSub.SelectedRows[0].Index - 1;
                        DataGridViewRow drw = gridSub.Rows[gridSub.SelectedRows[0].Index - 1];
                        strHeatIDDes = drw.Cells["HeatNo"].Value.ToString();
                        strVHeatIDDes = drw.Cells["v_heat_id"].Value.ToString();
                    }
                }
            }
            if (strHeatIDSrc == string.Empty)
            {
                MessageBox.Show("您没有选择对应的炉号，无法调整炉次顺序！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SaveDataForHeatSeq(strVHeatIDDes, strHeatIDDes, strHeatIDSrc, strVHeatIDSrc);
            QueryDataForSubGrid();
            if (gridSub.Rows.Count > 0)
            {
                gridSub.Rows[intTargetIndex].Selected = true;
                gridSub.Rows[intTargetIndex].Cells["select"].Value = true;
            }
        }

        private void SaveDataForHeatSeq(string strVHeatIDDes,string strFHeatIDDes,string strFHeatIDSrc,string strVHeatIDSrc)
        {
            PLAN_STEEL_FURNACE itemDes = null;
            PLAN_STEEL_FURNACE itemSrc = null;

            // Swaps the plan data of two virtual heats, so the heat number, routes and stage times
            // of one move to the other. The program rows are re-pointed to match. A missing target
            // stops with a message, and a missing source ends without one.
            this.Cursor = Cursors.WaitCursor;
            object objDes = GetVstove(strVHeatIDDes);
            if (objDes == null)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("变更计划出错！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            PlanOfVStove planOfVStove = new PlanOfVStove();
            object objSrc = GetVstove(strVHeatIDSrc);
            if (objSrc != null)
            {
                itemDes = objDes as PLAN_STEEL_FURNACE;
                DataWriteServer dataWriteServer = new DataWriteServer();
                string strcommand = "";
                bool execute = false;
                itemSrc = objSrc as PLAN_STEEL_FURNACE;
                // itemDesOld is a second copy of the target, read before itemDes receives the source's values.
                PLAN_STEEL_FURNACE itemDesOld = GetVstove(strVHeatIDDes) as PLAN_STEEL_FURNACE;
                // The target takes the source's heat number, routes, stage times, flags and trade
                // code.
                itemDes.HEATNO = strFHeatIDSrc;
                itemDes.FACT_ROUTE = itemSrc.FACT_ROUTE;
                itemDes.PLAN_ROUTE = itemSrc.PLAN_ROUTE;
                itemDes.PLAN_LINES = itemSrc.PLAN_LINES;
                itemDes.PLAN_BOF_STR_TIME = itemSrc.PLAN_BOF_STR_TIME;
                itemDes.PLAN_BOF_END_TIME = itemSrc.PLAN_BOF_END_TIME;
                itemDes.PLAN_AR_END_TIME = itemSrc.PLAN_AR_END_TIME;
                itemDes.PLAN_AR_STR_TIME = itemSrc.PLAN_AR_STR_TIME;
                itemDes.PLAN_CCM_END_TIME = itemSrc.PLAN_CCM_END_TIME;
                itemDes.PLAN_CCM_STR_TIME = itemSrc.PLAN_CCM_STR_TIME;
                itemDes.PLAN_LF_END_TIME = itemSrc.PLAN_LF_END_TIME;
                itemDes.PLAN_LF_STR_TIME = itemSrc.PLAN_LF_STR_TIME;
                itemDes.PLAN_RH_ENT_TIME = itemSrc.PLAN_RH_ENT_TIME;
                itemDes.PLAN_RH_STR_TIME = itemSrc.PLAN_RH_STR_TIME;
                itemDes.VANHEATNO = itemSrc.VANHEATNO;
                itemDes.VanFlag = itemSrc.VanFlag;
                itemDes.FOREIGN_TRADE = itemSrc.FOREIGN_TRADE ;
                
                // A source with no heat number leaves the target unscheduled: change flag "00" and
                // state "02".
                if (strFHeatIDSrc == string.Empty)
                {
                    itemDes.CHANGEFLAG = "00";
                    itemDes.HEAT_STATE = "02";
                }
                else
                {
                    itemDes.CHANGEFLAG = itemSrc.CHANGEFLAG;
                    itemDes.HEAT_STATE = itemSrc.HEAT_STATE;
                }

                // Copy loads the record into planOfVStove, and GetUpdateSQL then builds the update
                // for it.
                planOfVStove.Copy(ref itemDes);


                // Each update is committed on its own, so the four statements are not atomic as a
                // group; after a failed one the rest are not sent and the planner is told.
                strcommand = "BEGIN " + planOfVStove.GetUpdateSQL() + "; COMMIT; END;";
                execute = dataWriteServer.ExecuteSql(strcommand);

                // The source heat number's program rows now point at the target virtual heat.
                strcommand = "BEGIN Update PPC_steel_program set v_heat_id='" + strVHeatIDDes.Replace("'", "''") + "'where heatno='" + strFHeatIDSrc.Replace("'", "''") + "'; COMMIT; END; ";
                execute = execute && dataWriteServer.ExecuteSql(strcommand);

                // The source takes the target's values from itemDesOld, which was read before
                // itemDes was changed.
                if (itemSrc != null)
                {
                    itemSrc.HEATNO = strFHeatIDDes;
                    itemSrc.FACT_ROUTE = itemDesOld.FACT_ROUTE;
                    itemSrc.PLAN_ROUTE = itemDesOld.PLAN_ROUTE;
                    itemSrc.PLAN_LINES = itemDesOld.PLAN_LINES;
                    itemSrc.PLAN_BOF_STR_TIME = itemDesOld.PLAN_BOF_STR_TIME;
                    itemSrc.PLAN_BOF_END_TIME = itemDesOld.PLAN_BOF_END_TIME;
                    itemSrc.PLAN_AR_END_TIME = itemDesOld.PLAN_AR_END_TIME;
                    itemSrc.PLAN_AR_STR_TIME = itemDesOld.PLAN_AR_STR_TIME;
                    itemSrc.PLAN_CCM_END_TIME = itemDesOld.PLAN_CCM_END_TIME;
                    itemSrc.PLAN_CCM_STR_TIME = itemDesOld.PLAN_CCM_STR_TIME;
                    itemSrc.PLAN_LF_END_TIME = itemDesOld.PLAN_LF_END_TIME;
                    itemSrc.PLAN_LF_STR_TIME = itemDesOld.PLAN_LF_STR_TIME;
                    itemSrc.PLAN_RH_ENT_TIME = itemDesOld.PLAN_RH_ENT_TIME;
                    itemSrc.PLAN_RH_STR_TIME = itemDesOld.PLAN_RH_STR_TIME;
                    itemSrc.VANHEATNO = itemDesOld.VANHEATNO;
                    itemSrc.VanFlag = itemDesOld.VanFlag;
                    itemSrc.FOREIGN_TRADE = itemDesOld.FOREIGN_TRADE ;
                    if (strFHeatIDDes == string.Empty)
                    {
                        itemSrc.CHANGEFLAG = "00";
                        itemSrc.HEAT_STATE = "02";
                    }
                    else
                    {
                        itemSrc.CHANGEFLAG = itemDesOld.CHANGEFLAG;
                        itemSrc.HEAT_STATE = itemDesOld.HEAT_STATE;
                    }
                    planOfVStove.Copy(ref itemSrc);
                    strcommand = "BEGIN " + planOfVStove.GetUpdateSQL() + ";  COMMIT; END;";
                    execute = execute && dataWriteServer.ExecuteSql(strcommand);
                    // The target heat number's program rows now point at the source virtual heat,
                    // which completes the swap.
                    strcommand = "BEGIN Update PPC_steel_program set v_heat_id='" + strVHeatIDSrc.Replace("'", "''") + "'where heatno='" + strFHeatIDDes.Replace("'", "''") + "';  COMMIT; END;";
                    execute = execute && dataWriteServer.ExecuteSql(strcommand);
                }
                if (!execute)
                    MessageBox.Show("变更计划出错！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.Cursor = Cursors.Default;
        }
        private void QueryDataForSubGrid()
        {
            // Reloads only the heat grid, for the window in the pickers and the cast in txtCastID.
            // The cast grid stays as it is.
            string strBegin;
            strBegin = dtQueryStart.Value.ToString("yyyy-MM-dd") + " " + numQueryStartH.Value.ToString("00") + ":" + numQueryStartM.Value.ToString("00") + ":00";
            
            string strEnd ;
            strEnd = dtQueryEnd.Value.ToString("yyyy-MM-dd") + " " + numQueryEndH.Value.ToString("00") + ":" + numQueryEndM.Value.ToString("00") + ":00";
            LoadDataForSubGrid(strBegin, strEnd, txtCastID.Text);
        }
    }
}

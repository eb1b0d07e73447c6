/*
 * Implements a modal dialog for changing the processing route of one heat. On load, ResetStatus
 * clears every step, then FillPath scans ShowDataSource for rows whose heat number equals
 * OrignStoveID and enables the matching converter, argon, LF, RH and caster controls; CanChangeCCM
 * then fills CurStatus and strRoute. The bInit flag keeps the checkbox handlers idle until
 * FillPath has finished. On OK, btn_ok_Click builds ActivePath as letter-plus-digit pairs from the
 * controls and closes with DialogResult.OK; Cancel clears ActivePath.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;
using Gantt=Core.Mes.Gantt;

namespace Core.Mes.Client.Plan
{
	/// <summary>
	/// StovePathUpdate 的摘要说明。
	/// </summary>
	public class StovePathUpdate : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer-created controls: the lbl* labels show the loaded route, the CBO* boxes the
		/// edited one, and the chk* boxes choose which optional steps are taken.
		/// </summary>
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox CBOCAS;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblCVT;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblCAS;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblLFS;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblCCM;
		private System.Windows.Forms.Button btn_ok;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.ComboBox CBOCVT;
		private System.Windows.Forms.ComboBox CBOLFS;
		private System.Windows.Forms.ComboBox CBOCCM;
		private System.Windows.Forms.CheckBox chkLFS;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox chkRH;
		private System.Windows.Forms.Label lblRH;
		private System.Windows.Forms.ComboBox CBORH;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdRHAfterLF;
		private System.Windows.Forms.RadioButton rdLFAfterRH;
		private System.Windows.Forms.CheckBox chkCAS;
		//最终的比较结果
		public string ActivePath = "";
		/// <summary>
		/// The bOrigin* flags record whether the loaded route contained the argon, LF or RH step;
		/// the bPass* flags track the current choice.
		/// </summary>
		public bool bOriginPassCAS = false;

		public Gantt.Common.SQLCollection SQLList = null;
		public bool bOriginPassLFs = false;		
		public bool bOriginPassRH = false;
		public bool bPassCAS = false;
		public bool bPassLFS= false;
		public bool bPassRH=false;
		public string OrignMakeBill = null;
		public string OrignStoveID;
		public string OrignHeatID;
		/// <summary>
		/// Must be set before the form is shown, because FillPath and CanChangeCCM read its lists
		/// during OnLoad.
		/// </summary>
		public PlanOfManage ShowDataSource;
		public StringCollection strColDeleteSmelt;
		private bool bInit = false;
		//总炉号
		private int nCVTStove = -1;
		private int nCCMStove = -1;
		public string strCCMHeatID = "";
		//炉次状态
		private string CurStatus = "";
		//冶炼路线
		private string strRoute = "";
		//指示RH是否在LF之前
		public bool bRHAfterLF = true;
		public string strCCMNextPos = "";
		public bool blCCMToCCM = false;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The designer sets rdRHAfterLF.Checked during InitializeComponent; bInit is still false
		/// at that point, so the guarded checkbox handlers do nothing.
		/// </summary>
		public StovePathUpdate()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			bPassLFS = false;
			bOriginPassLFs = false;
			bOriginPassRH = false;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.CBOCVT = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.CBOCAS = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.CBOLFS = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.CBOCCM = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lblCVT = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblCAS = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblLFS = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lblCCM = new System.Windows.Forms.Label();
			this.btn_ok = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.chkLFS = new System.Windows.Forms.CheckBox();
			this.lblRH = new System.Windows.Forms.Label();
			this.CBORH = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.chkRH = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdLFAfterRH = new System.Windows.Forms.RadioButton();
			this.rdRHAfterLF = new System.Windows.Forms.RadioButton();
			this.chkCAS = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("宋体",10.5F);
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "原作业路线:";
			// 
			// CBOCVT
			// 
			this.CBOCVT.Font = new System.Drawing.Font("宋体",10.5F);
			this.CBOCVT.Items.AddRange(new object[] {
														"1#转炉",
														"2#转炉",
														"3#转炉"});
			this.CBOCVT.Location = new System.Drawing.Point(54, 103);
			this.CBOCVT.Name = "CBOCVT";
			this.CBOCVT.Size = new System.Drawing.Size(70, 22);
			this.CBOCVT.TabIndex = 1;
			this.CBOCVT.Text = "1#转炉";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("宋体",10.5F);
			this.label2.Location = new System.Drawing.Point(128, 107);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(21, 14);
			this.label2.TabIndex = 2;
			this.label2.Text = "到";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// CBOCAS
			// 
			this.CBOCAS.Font = new System.Drawing.Font("宋体",10.5F);
			this.CBOCAS.Items.AddRange(new object[] {
														"1#吹氩",
														"2#吹氩",
														"3#吹氩"});
			this.CBOCAS.Location = new System.Drawing.Point(150, 103);
			this.CBOCAS.Name = "CBOCAS";
			this.CBOCAS.Size = new System.Drawing.Size(75, 22);
			this.CBOCAS.TabIndex = 3;
			this.CBOCAS.Text = "1#吹氩";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("宋体",10.5F);
			this.label3.Location = new System.Drawing.Point(228, 107);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(21, 14);
			this.label3.TabIndex = 4;
			this.label3.Text = "到";
			// 
			// CBOLFS
			// 
			this.CBOLFS.Font = new System.Drawing.Font("宋体",10.5F);
			this.CBOLFS.Items.AddRange(new object[] {
														"1#精炼炉",
														"2#精炼炉"});
			this.CBOLFS.Location = new System.Drawing.Point(255, 103);
			this.CBOLFS.Name = "CBOLFS";
			this.CBOLFS.Size = new System.Drawing.Size(82, 22);
			this.CBOLFS.TabIndex = 5;
			this.CBOLFS.Text = "1#精炼炉";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("宋体",10.5F);
			this.label4.Location = new System.Drawing.Point(339, 107);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(21, 14);
			this.label4.TabIndex = 6;
			this.label4.Text = "到";
			// 
			// CBOCCM
			// 
			this.CBOCCM.Font = new System.Drawing.Font("宋体",10.5F);
			this.CBOCCM.Items.AddRange(new object[] {
														"1#连铸",
														"2#连铸",
														"3#连铸"});
			this.CBOCCM.Location = new System.Drawing.Point(475, 103);
			this.CBOCCM.Name = "CBOCCM";
			this.CBOCCM.Size = new System.Drawing.Size(73, 22);
			this.CBOCCM.TabIndex = 7;
			this.CBOCCM.Text = "1#连铸";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("宋体",10.5F);
			this.label5.Location = new System.Drawing.Point(16, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 24);
			this.label5.TabIndex = 8;
			this.label5.Text = "更改的作业路线为:";
			// 
			// lblCVT
			// 
			this.lblCVT.AutoSize = true;
			this.lblCVT.Font = new System.Drawing.Font("宋体",10.5F);
			this.lblCVT.Location = new System.Drawing.Point(54, 39);
			this.lblCVT.Name = "lblCVT";
			this.lblCVT.Size = new System.Drawing.Size(49, 14);
			this.lblCVT.TabIndex = 9;
			this.lblCVT.Text = "*#转炉";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("宋体",10.5F);
			this.label7.Location = new System.Drawing.Point(128, 39);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(21, 14);
			this.label7.TabIndex = 10;
			this.label7.Text = "到";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblCAS
			// 
			this.lblCAS.AutoSize = true;
			this.lblCAS.Font = new System.Drawing.Font("宋体",10.5F);
			this.lblCAS.Location = new System.Drawing.Point(150, 39);
			this.lblCAS.Name = "lblCAS";
			this.lblCAS.Size = new System.Drawing.Size(49, 14);
			this.lblCAS.TabIndex = 11;
			this.lblCAS.Text = "*#吹氩";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("宋体",10.5F);
			this.label9.Location = new System.Drawing.Point(228, 39);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(21, 14);
			this.label9.TabIndex = 12;
			this.label9.Text = "到";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblLFS
			// 
			this.lblLFS.AutoSize = true;
			this.lblLFS.Font = new System.Drawing.Font("宋体",10.5F);
			this.lblLFS.Location = new System.Drawing.Point(255, 39);
			this.lblLFS.Name = "lblLFS";
			this.lblLFS.Size = new System.Drawing.Size(63, 14);
			this.lblLFS.TabIndex = 13;
			this.lblLFS.Text = "*#精炼炉";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("宋体",10.5F);
			this.label11.Location = new System.Drawing.Point(339, 39);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(21, 14);
			this.label11.TabIndex = 14;
			this.label11.Text = "到";
			// 
			// lblCCM
			// 
			this.lblCCM.AutoSize = true;
			this.lblCCM.Font = new System.Drawing.Font("宋体",10.5F);
			this.lblCCM.Location = new System.Drawing.Point(475, 39);
			this.lblCCM.Name = "lblCCM";
			this.lblCCM.Size = new System.Drawing.Size(49, 14);
			this.lblCCM.TabIndex = 15;
			this.lblCCM.Text = "*#连铸";
			// 
			// btn_ok
			// 
			this.btn_ok.Font = new System.Drawing.Font("宋体",10.5F);
			this.btn_ok.Location = new System.Drawing.Point(245, 214);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new System.Drawing.Size(112, 32);
			this.btn_ok.TabIndex = 16;
			this.btn_ok.Text = "确定";
			this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Font = new System.Drawing.Font("宋体",10.5F);
			this.btn_Cancel.Location = new System.Drawing.Point(375, 214);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(112, 32);
			this.btn_Cancel.TabIndex = 17;
			this.btn_Cancel.Text = "取消";
			this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
			// 
			// chkLFS
			// 
			this.chkLFS.Font = new System.Drawing.Font("宋体",10.5F);
			this.chkLFS.Location = new System.Drawing.Point(133, 159);
			this.chkLFS.Name = "chkLFS";
			this.chkLFS.Size = new System.Drawing.Size(128, 24);
			this.chkLFS.TabIndex = 18;
			this.chkLFS.Text = "要求经过精炼炉";
			this.chkLFS.CheckedChanged += new System.EventHandler(this.chkLFS_CheckedChanged);
			// 
			// lblRH
			// 
			this.lblRH.AutoSize = true;
			this.lblRH.Font = new System.Drawing.Font("宋体",10.5F);
			this.lblRH.Location = new System.Drawing.Point(366, 39);
			this.lblRH.Name = "lblRH";
			this.lblRH.Size = new System.Drawing.Size(49, 14);
			this.lblRH.TabIndex = 20;
			this.lblRH.Text = "*#RH炉";
			// 
			// CBORH
			// 
			this.CBORH.Font = new System.Drawing.Font("宋体",10.5F);
			this.CBORH.Items.AddRange(new object[] {
													   "1#RH炉"});
			this.CBORH.Location = new System.Drawing.Point(366, 103);
			this.CBORH.Name = "CBORH";
			this.CBORH.Size = new System.Drawing.Size(74, 22);
			this.CBORH.TabIndex = 19;
			this.CBORH.Text = "1#RH炉";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("宋体",10.5F);
			this.label8.Location = new System.Drawing.Point(449, 39);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(21, 14);
			this.label8.TabIndex = 22;
			this.label8.Text = "到";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("宋体",10.5F);
			this.label10.Location = new System.Drawing.Point(449, 107);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(21, 14);
			this.label10.TabIndex = 21;
			this.label10.Text = "到";
			// 
			// chkRH
			// 
			this.chkRH.Font = new System.Drawing.Font("宋体",10.5F);
			this.chkRH.Location = new System.Drawing.Point(276, 160);
			this.chkRH.Name = "chkRH";
			this.chkRH.Size = new System.Drawing.Size(103, 24);
			this.chkRH.TabIndex = 23;
			this.chkRH.Text = "要求经过RH炉";
			this.chkRH.CheckedChanged += new System.EventHandler(this.chkRH_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdLFAfterRH);
			this.groupBox1.Controls.Add(this.rdRHAfterLF);
			this.groupBox1.Font = new System.Drawing.Font("宋体",10.5F);
			this.groupBox1.Location = new System.Drawing.Point(309, 148);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(246, 40);
			this.groupBox1.TabIndex = 24;
			this.groupBox1.TabStop = false;
			// 
			// rdLFAfterRH
			// 
			this.rdLFAfterRH.Font = new System.Drawing.Font("宋体",10.5F);
			this.rdLFAfterRH.Location = new System.Drawing.Point(158, 14);
			this.rdLFAfterRH.Name = "rdLFAfterRH";
			this.rdLFAfterRH.Size = new System.Drawing.Size(83, 24);
			this.rdLFAfterRH.TabIndex = 1;
			this.rdLFAfterRH.Text = "LF之前";
			this.rdLFAfterRH.CheckedChanged += new System.EventHandler(this.rdLFAfterRH_CheckedChanged);
			// 
			// rdRHAfterLF
			// 
			this.rdRHAfterLF.Checked = true;
			this.rdRHAfterLF.Font = new System.Drawing.Font("宋体",10.5F);
			this.rdRHAfterLF.Location = new System.Drawing.Point(74, 14);
			this.rdRHAfterLF.Name = "rdRHAfterLF";
			this.rdRHAfterLF.Size = new System.Drawing.Size(83, 24);
			this.rdRHAfterLF.TabIndex = 0;
			this.rdRHAfterLF.TabStop = true;
			this.rdRHAfterLF.Text = "LF之后";
			// 
			// chkCAS
			// 
			this.chkCAS.Font = new System.Drawing.Font("宋体",10.5F);
			this.chkCAS.Location = new System.Drawing.Point(12, 159);
			this.chkCAS.Name = "chkCAS";
			this.chkCAS.Size = new System.Drawing.Size(120, 24);
			this.chkCAS.TabIndex = 25;
			this.chkCAS.Text = "要求经过吹氩";
			this.chkCAS.CheckedChanged += new System.EventHandler(this.chkCAS_CheckedChanged);
			// 
			// StovePathUpdate
			// 
			this.AcceptButton = this.btn_ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.AutoSize = true;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(567, 258);
			this.Controls.Add(this.chkCAS);
			this.Controls.Add(this.chkRH);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.lblRH);
			this.Controls.Add(this.CBORH);
			this.Controls.Add(this.chkLFS);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_ok);
			this.Controls.Add(this.lblCCM);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.lblLFS);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.lblCAS);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.lblCVT);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.CBOCCM);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.CBOLFS);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.CBOCAS);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.CBOCVT);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("宋体",10.5F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StovePathUpdate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "作业路线更改";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			// ResetStatus must run before FillPath, so that only steps found in the data end up
			// enabled and checked.
			base.OnLoad (e);
			ResetStatus();
			//填充
			FillPath();
		}
		private void ResetStatus()
		{
			// Checking the boxes here does not fire any handler logic, because bInit is still
			// false.
			lblCVT.Enabled = false;
			CBOCVT.Enabled = false;
			lblCAS.Enabled = false;
			CBOCAS.Enabled = false;
			lblLFS.Enabled = false;
			CBOLFS.Enabled = false;
			bOriginPassLFs = false;
			bPassLFS = false;
			lblRH.Enabled = false;
			CBORH.Enabled = false;
			bOriginPassRH = false;
			bPassRH = false;
			bOriginPassCAS = false;
			bPassCAS=false;
			chkCAS.Checked = false;
			chkLFS.Checked= false;
			chkRH.Checked = false;

		}

		/// <summary>
		/// Reads the digit at index 2, e.g. "AB4..." gives 4. Convert.ToInt32 throws on a
		/// non-digit, and Substring throws if the id has fewer than three characters.
		/// </summary>
		private int GetStoveNumberFromHeatID(string strHeatID)
		{
			int nNo = 1;
			string strNo = strHeatID.Substring(2 ,1);
			nNo = System.Convert.ToInt32(strNo);
			return nNo;
		}
		/// <summary>
		/// 填充显示
		/// </summary>
		private void FillPath()
		{
			// A heat can have several matching rows, one per step, with the step letter as the
			// first character of DETAILPLANROWID.
			PlanOfStoveFactDetail detail;
			PlanOfVStove vStove;
			int count = ShowDataSource.StoveDetailList.Count;
			for(int i = 0 ; i< count; i ++)
			{
				detail = ShowDataSource.StoveDetailList[i];
				if(detail.heatRecord.HEATNO == OrignStoveID)
				{
					//铸二个铸锭，出现两条炉次号相同而合同号不同的数据
					//现在不允许变更合同号，因此寻找这两条中的任何一条，以确定总炉号和状态
					//原设备路线: A0B0C3D0E3F0G6C4D4

					string strType = detail.heatRecord.DETAILPLANROWID.Substring(0,1);
					// The unit number is turned into a combo index as nNo - 1; a number larger
					// than the item count would throw, and only the RH branch clamps it.
					int nNo = this.GetStoveNumberFromHeatID(detail.heatRecord.DETAILPLANROWID);
					switch(strType)
					{
						case "C":
							//转炉
							lblCVT.Enabled = true;
							// The converter combo always stays disabled, so btn_ok_Click reuses
							// the loaded converter number.
							CBOCVT.Enabled = false;
							lblCVT.Text = nNo.ToString() + "#转炉";
							CBOCVT.SelectedIndex = nNo - 1;
							nCVTStove = nNo;
							break;
						case "D":
							//吹氩
							lblCAS.Enabled = true;
							CBOCAS.Enabled = false;
							bOriginPassCAS = true;
							bPassCAS = true;
							chkCAS.Checked=true;
							lblCAS.Text = nNo.ToString() + "#吹氩";
							CBOCAS.SelectedIndex = nNo - 1;
							// An ordinal status above "03" locks the step, e.g. status "04"
							// disables chkCAS.
							if(detail.heatRecord.STATUS.CompareTo("03") > 0)
							{
								chkCAS.Enabled = false;
							}
							break;
						case "E":
							//LF炉
							lblLFS.Enabled = true;
							CBOLFS.Enabled = true;
							bOriginPassLFs = true;
							bPassLFS = true;
							chkLFS.Checked=true;
							lblLFS.Text = nNo.ToString() + "#精炼炉";
							CBOLFS.SelectedIndex = nNo - 1;
							if(detail.heatRecord.STATUS.CompareTo("03") > 0)
							{
								chkLFS.Enabled = false;
								CBOLFS.Enabled = false;
							}
							break;
						case "F":
							//RH炉
							lblRH.Enabled = true;
							CBORH.Enabled = true;
							bOriginPassRH = true;
							bPassRH = true;
							chkRH.Checked=true;

							// Setting rdLFAfterRH.Checked fires its handler without a bInit guard,
							// so the LF and RH controls swap places already during loading.
							for(int j = 0; j < ShowDataSource.StoveVList.Count; j++)
							{
								vStove = ShowDataSource.StoveVList[j];
								if(vStove.planSteelFurnace.HEATNO == detail.heatRecord.HEATNO)
								{
									strRoute = vStove.planSteelFurnace.FACT_ROUTE;
									int nPosE,nPosF;
									nPosE=strRoute.IndexOf("E");
									nPosF=strRoute.IndexOf("F");
									// IndexOf returns -1 for a missing letter, so a route without
									// E falls to rdRHAfterLF.
									if(nPosE>nPosF)
									{
										rdLFAfterRH.Checked=true;
									}
									else
									{
										rdRHAfterLF.Checked=true;
									}
								}
							}



							lblRH.Text = nNo.ToString() + "#RH炉";
							// CBORH has a single item, so any RH number above 1 selects index 0.
							if ( nNo > this.CBORH.Items.Count )
								nNo = this.CBORH.Items.Count;
							CBORH.SelectedIndex = nNo - 1;
							if(detail.heatRecord.STATUS.CompareTo("03") > 0)
							{
								chkRH.Enabled = false;
								CBORH.Enabled = false;
							}
							break;
						case "G":
							//连铸机置, 保存订单的id, 以确定连铸的计划数据
							lblCCM.Text = nNo.ToString() + "#连铸";
							CBOCCM.SelectedIndex = nNo - 1;
							nCCMStove = nNo;
							lblCCM.Enabled = true;
							CBOCCM.Enabled = false;
							// Kept for the caller together with nCCMStove.
							strCCMHeatID = detail.heatRecord.DETAILPLANROWID;
							break;
			
					}
				}
			}
			// Runs last; it also overwrites strRoute with PLAN_ROUTE and sets CurStatus, which the
			// handlers and btn_ok_Click read.
			CBOCCM.Enabled = this.CanChangeCCM(OrignStoveID); 
			bInit = true;
		}

		/// <summary>
		/// 是否可变更连铸机工序判断
		/// </summary>
		private bool CanChangeCCM( string strHeatID )
		{
			bool bRet = false;
			PlanOfVStove vStove;
			int count = this.ShowDataSource.StoveVList.Count;
			for(int j = 0; j < count; j++)
			{
				vStove = ShowDataSource.StoveVList[j];
				if( vStove.planSteelFurnace.HEATNO == strHeatID )
				{
					this.CurStatus = vStove.planSteelFurnace.HEAT_STATE;
					this.strRoute = vStove.planSteelFurnace.PLAN_ROUTE;
					// Only statuses strictly between "04" and "10" allow a caster change. If no
					// heat matches, CurStatus stays "" and the result is false.
					if ( this.CurStatus.CompareTo("04") > 0
						&& this.CurStatus.CompareTo("10") < 0)
					{
						//已经在LF/RH
						//05: 在LF，未知是否可以RH 
						//06: 在RH, 在LF之前或之后
						if ( CurStatus.CompareTo("05") == 0 )
						{
							// Both LF and RH must still be unset ("E0" and "F0") while at status
							// "05"; a match at position 0 does not count.
							if ( strRoute.IndexOf("E0") > 0 
								&& strRoute.IndexOf("F0") > 0 )
								bRet = true;
							else
								bRet = false;
						}
						else if ( CurStatus.CompareTo("06") == 0)
						{
							// At "06" with E before F, a change is allowed only if F is still "0".
							if ( strRoute.IndexOf("E") < strRoute.IndexOf("F"))
							{
								if ( strRoute.IndexOf("F0") > 0 )
									bRet = true;
								else
									bRet = false;
							}
							else
							{
								bRet = true;
							}
						}
						else
						{
							bRet = true;
						}
				
					}
					else
					{
						bRet = false;
					}

					break;
				}
			}
			return bRet;
		}

		/// <summary>
		///	取得工序字符串
		/// </summary>
		/// <param name="strPath">路线字符串</param>
		/// <param name="strCode">工序字符</param>
		/// <returns>工序字符串, 如果没找到, 返回-1</returns>
		private string GetStoveString(string strPath, string strCode)
		{
			// Returns the character that follows the first occurrence of strCode, e.g. ("A0B0C3",
			// "C") gives "3"; returns the string "-1" when the code is absent. Substring throws if
			// the code is the last character.
			int nPos;
			string strRet = null;
			nPos = strPath.IndexOf(strCode);
			if(nPos == -1)
			{
				return "-1";
			}
			else
			{
				strRet = strPath.Substring(nPos+1, 1);
			}
			return strRet;
		}

		/// <summary>
		/// 确定按钮事件
		/// </summary>
		private void btn_ok_Click(object sender, System.EventArgs e)
		{
			// The dialog stays open, and ActivePath is left unchanged.
			if (!(chkCAS.Checked || chkLFS.Checked))
			{
				MessageBox.Show("不能直接从转炉到铸机，请至少选择吹氩或精炼工序！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}


			// A disabled RH checkbox is forced off only on a heat with no RH step; a started RH
			// step (disabled and checked) stays in the route.
			if (!chkRH.Enabled && !bOriginPassRH)
				this.chkRH.Checked = false;

			// bRHAfterLF is only updated when RH is chosen; otherwise the last value stays in
			// effect.
			if (chkRH.Checked)
			{
				if(this.rdRHAfterLF.Checked)
					bRHAfterLF=true;
				else
					bRHAfterLF=false;
			}
			this.ActivePath = "";
			//路线如果包含下一工序则增加该工序
			//需要保证E和dummyE在一起。
			//保证F和dummyF在一起。
			//不能出现没有E但是有dummyE的情况。
			this.nCVTStove = this.CBOCVT.SelectedIndex + 1;
			// The argon number is copied from the converter, not read from CBOCAS.
			this.ActivePath += "A0B0C" + this.nCVTStove.ToString();
			if ( this.chkCAS.Checked )
				this.ActivePath += "D" + this.nCVTStove.ToString();
			else
				this.ActivePath += "D0";
				 
			int nUsedStove=0;
			if (bRHAfterLF)
			{
				// A step is written only if it is checked and either its combo is enabled or
				// CurStatus is past the given status.
				if ( this.CBOLFS.Enabled || CurStatus.CompareTo("05") > 0 )
				{
					if( this.chkLFS.Checked )
					{
						nUsedStove = this.CBOLFS.SelectedIndex + 1;
						this.ActivePath += "E" + nUsedStove.ToString();
					}
				}

				if ( this.CBORH.Enabled || CurStatus.CompareTo("06") > 0 )
				{
					if( this.chkRH.Checked )
					{
						nUsedStove = this.CBORH.SelectedIndex + 1;
						this.ActivePath += "F" + nUsedStove.ToString();
					}
				}
			}
			else
			{
				if ( this.CBORH.Enabled || CurStatus.CompareTo("05") > 0 )
				{
					if( this.chkRH.Checked )
					{
						nUsedStove = this.CBORH.SelectedIndex + 1;
						this.ActivePath += "F" + nUsedStove.ToString();
					}
				}
				if ( this.CBOLFS.Enabled || CurStatus.CompareTo("07") > 0 )
				{
					if( this.chkLFS.Checked )
					{
						nUsedStove = this.CBOLFS.SelectedIndex + 1;
						this.ActivePath += "E" + nUsedStove.ToString();
					}
				}
			}
			// Pads missing steps with 0 pairs. Example: converter 1 with argon only gives
			// "A0B0C1D1" and then "A0B0C1D1E0F0".
			if ( !this.ActivePath.Contains("F") )
			{
				if(!this.ActivePath.Contains("E"))
					this.ActivePath += "E0";
				this.ActivePath += "F0";
			}

			// Reached when F was written but E was not; F is then the last pair, so E0 goes just
			// before it. Example: "A0B0C1D1F1" becomes "A0B0C1D1E0F1".
			if (!this.ActivePath.Contains("E"))
			{
				this.ActivePath = this.ActivePath.Insert(this.ActivePath.Length-2,"E0");
			}

			// If the caster selection differs from the loaded caster, the method returns without G
			// or a DialogResult, and the dialog stays open.
			if ( this.nCCMStove != ( this.CBOCCM.SelectedIndex + 1 ) )
			{
				//连铸机工序变化
				return;
			}
			this.ActivePath += "G" + nCCMStove.ToString();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		private void btn_Cancel_Click(object sender, System.EventArgs e)
		{
			this.ActivePath = "";
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}



		private void chkLFS_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggles bPassLFS instead of reading Checked, so the flag must match the box when
			// bInit becomes true; FillPath sets both together.
			if(!bInit) return;
			if(bPassLFS)
			{
				bPassLFS = false;
				this.CBOLFS.Enabled = false;
			}
			else
			{
				bPassLFS = true;
				this.CBOLFS.Enabled = true;
			}
			// Any change to LF locks the caster choice.
			this.CBOCCM.Enabled = false;
			if(!chkLFS.Checked)
			{
				if(CurStatus.CompareTo("05") == 0)
				{
					//由于在LF
					if(this.chkRH.Checked)
					{
						if(this.rdLFAfterRH.Checked)
						{
						}
					}
					else
					{
						if(strRoute.IndexOf("F0") > 0)
						{
						}
					}		
				}
				else if(CurStatus.CompareTo("07") == 0)
				{
				}

			}

		}

		private void chkRH_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bInit) return;
			// Like the LF handler, this toggles the flag; unchecking RH also disables both order
			// radio buttons.
			if(bPassRH)
			{
				bPassRH = false;
				this.CBORH.Enabled = false;
				this.CBORH.Enabled = false;
				rdRHAfterLF.Enabled=false;
				rdLFAfterRH.Enabled=false;
			}
			else
			{
				bPassRH = true;
				this.CBORH.Enabled = true;
				rdRHAfterLF.Enabled=true;
				rdLFAfterRH.Enabled=true;
			}
			this.CBOCCM.Enabled = false;
			if(!chkRH.Checked)
			{
				if(chkLFS.Checked)
				{
					//LF可用
					if(CurStatus.CompareTo("06") == 0)
					{
					}
					
				}
				else
				{
					if(CurStatus.CompareTo("05") == 0)
					{
					}

				}
			}
		}

		private void rdLFAfterRH_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs on every change to either radio button, so the LF and RH labels and combos swap
			// places each time and return on the next change.
			int nX = this.lblLFS.Location.X;

			lblLFS.Location=new Point(lblRH.Location.X,lblRH.Location.Y);
			lblRH.Location=new Point(nX,lblLFS.Location.Y);

			nX=this.CBOLFS.Location.X;
			CBOLFS.Location= new Point(CBORH.Location.X , CBORH.Location.Y);
			CBORH.Location= new Point(nX , CBOLFS.Location.Y);
		}

		private void chkCAS_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bInit) return;
			if(chkCAS.Checked)
			{
				this.bPassCAS=true;
				// Keeps the argon display in step with the converter number that btn_ok_Click
				// writes for D.
				this.CBOCAS.SelectedIndex = this.CBOCVT.SelectedIndex;
			}
			else
			{
				bPassCAS=false;
			}

		}
	}
}

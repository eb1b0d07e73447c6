using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Core.Mes.Client.Plan
{
    partial class PlanAddForm
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkAR = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbBof = new System.Windows.Forms.ComboBox();
            this.tbSmeltID = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.numBofM = new System.Windows.Forms.NumericUpDown();
            this.numBofH = new System.Windows.Forms.NumericUpDown();
            this.dtBof = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.btnGoUp = new System.Windows.Forms.Button();
            this.btnGoDown = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbCCMNOFilter = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbCastFilter = new System.Windows.Forms.ComboBox();
            this.numSelect = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.LblFin = new System.Windows.Forms.Label();
            this.lblPreDo = new System.Windows.Forms.Label();
            this.pnlPreDo = new System.Windows.Forms.Panel();
            this.pnlCancel = new System.Windows.Forms.Panel();
            this.Lblcancel = new System.Windows.Forms.Label();
            this.lblDo = new System.Windows.Forms.Label();
            this.lblPlan = new System.Windows.Forms.Label();
            this.pnlPlan = new System.Windows.Forms.Panel();
            this.pnlDo = new System.Windows.Forms.Panel();
            this.pnlFin = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grid = new System.Windows.Forms.DataGridView();
            this.cmbCast = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gridSub = new System.Windows.Forms.DataGridView();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.numQueryEndM = new System.Windows.Forms.NumericUpDown();
            this.numQueryEndH = new System.Windows.Forms.NumericUpDown();
            this.dtQueryEnd = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.numQueryStartM = new System.Windows.Forms.NumericUpDown();
            this.numQueryStartH = new System.Windows.Forms.NumericUpDown();
            this.dtQueryStart = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.btnWorkTime = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkVD = new System.Windows.Forms.CheckBox();
            this.chkFrontLF = new System.Windows.Forms.CheckBox();
            this.chkRH = new System.Windows.Forms.CheckBox();
            this.cmbLF = new System.Windows.Forms.ComboBox();
            this.chkLf = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numSchM = new System.Windows.Forms.NumericUpDown();
            this.numSchH = new System.Windows.Forms.NumericUpDown();
            this.dtSch = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCvt = new System.Windows.Forms.ComboBox();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.txtCastID = new System.Windows.Forms.TextBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.btnCancelPlan = new System.Windows.Forms.Button();
            this.colDg = new System.Windows.Forms.ColorDialog();
            this.btnPlanAdd = new System.Windows.Forms.Button();
            this.btnHeatIDDel = new System.Windows.Forms.Button();
            this.CastClose = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBofM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBofH)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSelect)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryEndM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryEndH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryStartM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryStartH)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSchM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSchH)).BeginInit();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(510, 27);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 14);
            this.label10.TabIndex = 8;
            this.label10.Text = "时";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(569, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(21, 14);
            this.label11.TabIndex = 9;
            this.label11.Text = "分";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkAR);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.cmbBof);
            this.groupBox3.Controls.Add(this.tbSmeltID);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.numBofM);
            this.groupBox3.Controls.Add(this.numBofH);
            this.groupBox3.Controls.Add(this.dtBof);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBox3.Location = new System.Drawing.Point(17, 14);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(675, 59);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "转炉信息";
            // 
            // chkAR
            // 
            this.chkAR.Font = new System.Drawing.Font("宋体", 10.5F);
            this.chkAR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkAR.Location = new System.Drawing.Point(596, 25);
            this.chkAR.Name = "chkAR";
            this.chkAR.Size = new System.Drawing.Size(73, 18);
            this.chkAR.TabIndex = 53;
            this.chkAR.Text = "走吹氩";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(4, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 14);
            this.label5.TabIndex = 18;
            this.label5.Text = "转炉选择";
            // 
            // cmbBof
            // 
            this.cmbBof.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBof.FormattingEnabled = true;
            this.cmbBof.Items.AddRange(new object[] {
            "1#转炉",
            "2#转炉",
            "3#转炉"});
            this.cmbBof.Location = new System.Drawing.Point(72, 23);
            this.cmbBof.Name = "cmbBof";
            this.cmbBof.Size = new System.Drawing.Size(70, 22);
            this.cmbBof.TabIndex = 17;
            this.cmbBof.SelectedIndexChanged += new System.EventHandler(this.cmbBof_SelectedIndexChanged);
            // 
            // tbSmeltID
            // 
            this.tbSmeltID.Location = new System.Drawing.Point(193, 23);
            this.tbSmeltID.Name = "tbSmeltID";
            this.tbSmeltID.Size = new System.Drawing.Size(91, 23);
            this.tbSmeltID.TabIndex = 16;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Location = new System.Drawing.Point(146, 28);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(49, 14);
            this.label19.TabIndex = 15;
            this.label19.Text = "炉次号";
            // 
            // numBofM
            // 
            this.numBofM.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numBofM.Location = new System.Drawing.Point(533, 23);
            this.numBofM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numBofM.Name = "numBofM";
            this.numBofM.Size = new System.Drawing.Size(37, 23);
            this.numBofM.TabIndex = 7;
            // 
            // numBofH
            // 
            this.numBofH.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numBofH.Location = new System.Drawing.Point(472, 23);
            this.numBofH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numBofH.Name = "numBofH";
            this.numBofH.Size = new System.Drawing.Size(38, 23);
            this.numBofH.TabIndex = 6;
            this.numBofH.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dtBof
            // 
            this.dtBof.Font = new System.Drawing.Font("宋体", 10.5F);
            this.dtBof.Location = new System.Drawing.Point(348, 23);
            this.dtBof.Name = "dtBof";
            this.dtBof.Size = new System.Drawing.Size(120, 23);
            this.dtBof.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(285, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 14);
            this.label7.TabIndex = 1;
            this.label7.Text = "日期时间";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.btnGoUp);
            this.groupBox6.Controls.Add(this.btnGoDown);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.cmbCCMNOFilter);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.cmbCastFilter);
            this.groupBox6.Controls.Add(this.numSelect);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.groupBox4);
            this.groupBox6.Controls.Add(this.splitContainer1);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.numQueryEndM);
            this.groupBox6.Controls.Add(this.numQueryEndH);
            this.groupBox6.Controls.Add(this.dtQueryEnd);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.numQueryStartM);
            this.groupBox6.Controls.Add(this.numQueryStartH);
            this.groupBox6.Controls.Add(this.dtQueryStart);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.groupBox6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBox6.Location = new System.Drawing.Point(17, 79);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(1006, 397);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "连铸计划信息";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(576, 55);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(97, 14);
            this.label21.TabIndex = 74;
            this.label21.Text = "炉次顺序调整";
            // 
            // btnGoUp
            // 
            this.btnGoUp.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGoUp.Location = new System.Drawing.Point(708, 50);
            this.btnGoUp.Name = "btnGoUp";
            this.btnGoUp.Size = new System.Drawing.Size(27, 25);
            this.btnGoUp.TabIndex = 73;
            this.btnGoUp.Text = "▲";
            this.btnGoUp.UseVisualStyleBackColor = true;
            this.btnGoUp.Click += new System.EventHandler(this.btnGoUp_Click);
            // 
            // btnGoDown
            // 
            this.btnGoDown.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGoDown.Location = new System.Drawing.Point(678, 50);
            this.btnGoDown.Name = "btnGoDown";
            this.btnGoDown.Size = new System.Drawing.Size(27, 25);
            this.btnGoDown.TabIndex = 72;
            this.btnGoDown.Text = "▼";
            this.btnGoDown.UseVisualStyleBackColor = true;
            this.btnGoDown.Click += new System.EventHandler(this.btnGoDown_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label20.Location = new System.Drawing.Point(435, 53);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(67, 14);
            this.label20.TabIndex = 72;
            this.label20.Text = "连铸机号";
            // 
            // cmbCCMNOFilter
            // 
            this.cmbCCMNOFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCCMNOFilter.FormattingEnabled = true;
            this.cmbCCMNOFilter.Items.AddRange(new object[] {
            "全部",
            "1#连铸",
            "2#连铸",
            "3#连铸"});
            this.cmbCCMNOFilter.Location = new System.Drawing.Point(503, 49);
            this.cmbCCMNOFilter.Name = "cmbCCMNOFilter";
            this.cmbCCMNOFilter.Size = new System.Drawing.Size(70, 22);
            this.cmbCCMNOFilter.TabIndex = 71;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label18.Location = new System.Drawing.Point(435, 24);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(67, 14);
            this.label18.TabIndex = 70;
            this.label18.Text = "浇次过滤";
            // 
            // cmbCastFilter
            // 
            this.cmbCastFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCastFilter.FormattingEnabled = true;
            this.cmbCastFilter.Items.AddRange(new object[] {
            "全部",
            "计划",
            "生产",
            "完成",
            "取消"});
            this.cmbCastFilter.Location = new System.Drawing.Point(503, 20);
            this.cmbCastFilter.Name = "cmbCastFilter";
            this.cmbCastFilter.Size = new System.Drawing.Size(70, 22);
            this.cmbCastFilter.TabIndex = 69;
            // 
            // numSelect
            // 
            this.numSelect.Location = new System.Drawing.Point(678, 20);
            this.numSelect.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numSelect.Name = "numSelect";
            this.numSelect.Size = new System.Drawing.Size(57, 23);
            this.numSelect.TabIndex = 68;
            this.numSelect.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSelect.ValueChanged += new System.EventHandler(this.numSelect_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(605, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 14);
            this.label6.TabIndex = 67;
            this.label6.Text = "选择炉数";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.LblFin);
            this.groupBox4.Controls.Add(this.lblPreDo);
            this.groupBox4.Controls.Add(this.pnlPreDo);
            this.groupBox4.Controls.Add(this.pnlCancel);
            this.groupBox4.Controls.Add(this.Lblcancel);
            this.groupBox4.Controls.Add(this.lblDo);
            this.groupBox4.Controls.Add(this.lblPlan);
            this.groupBox4.Controls.Add(this.pnlPlan);
            this.groupBox4.Controls.Add(this.pnlDo);
            this.groupBox4.Controls.Add(this.pnlFin);
            this.groupBox4.Location = new System.Drawing.Point(760, 15);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(239, 61);
            this.groupBox4.TabIndex = 64;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "颜色说明";
            // 
            // LblFin
            // 
            this.LblFin.AutoSize = true;
            this.LblFin.ForeColor = System.Drawing.Color.Green;
            this.LblFin.Location = new System.Drawing.Point(143, 15);
            this.LblFin.Name = "LblFin";
            this.LblFin.Size = new System.Drawing.Size(37, 14);
            this.LblFin.TabIndex = 30;
            this.LblFin.Text = "完成";
            // 
            // lblPreDo
            // 
            this.lblPreDo.AutoSize = true;
            this.lblPreDo.ForeColor = System.Drawing.Color.HotPink;
            this.lblPreDo.Location = new System.Drawing.Point(59, 15);
            this.lblPreDo.Name = "lblPreDo";
            this.lblPreDo.Size = new System.Drawing.Size(37, 14);
            this.lblPreDo.TabIndex = 29;
            this.lblPreDo.Text = "排产";
            // 
            // pnlPreDo
            // 
            this.pnlPreDo.BackColor = System.Drawing.Color.HotPink;
            this.pnlPreDo.Location = new System.Drawing.Point(56, 32);
            this.pnlPreDo.Name = "pnlPreDo";
            this.pnlPreDo.Size = new System.Drawing.Size(37, 24);
            this.pnlPreDo.TabIndex = 28;
            this.pnlPreDo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlPlan_MouseDoubleClick);
            // 
            // pnlCancel
            // 
            this.pnlCancel.BackColor = System.Drawing.Color.Green;
            this.pnlCancel.Location = new System.Drawing.Point(182, 32);
            this.pnlCancel.Name = "pnlCancel";
            this.pnlCancel.Size = new System.Drawing.Size(37, 25);
            this.pnlCancel.TabIndex = 27;
            this.pnlCancel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlPlan_MouseDoubleClick);
            // 
            // Lblcancel
            // 
            this.Lblcancel.AutoSize = true;
            this.Lblcancel.ForeColor = System.Drawing.Color.Green;
            this.Lblcancel.Location = new System.Drawing.Point(185, 15);
            this.Lblcancel.Name = "Lblcancel";
            this.Lblcancel.Size = new System.Drawing.Size(37, 14);
            this.Lblcancel.TabIndex = 26;
            this.Lblcancel.Text = "取消";
            // 
            // lblDo
            // 
            this.lblDo.AutoSize = true;
            this.lblDo.ForeColor = System.Drawing.Color.HotPink;
            this.lblDo.Location = new System.Drawing.Point(101, 15);
            this.lblDo.Name = "lblDo";
            this.lblDo.Size = new System.Drawing.Size(37, 14);
            this.lblDo.TabIndex = 25;
            this.lblDo.Text = "生产";
            // 
            // lblPlan
            // 
            this.lblPlan.AutoSize = true;
            this.lblPlan.ForeColor = System.Drawing.Color.White;
            this.lblPlan.Location = new System.Drawing.Point(17, 15);
            this.lblPlan.Name = "lblPlan";
            this.lblPlan.Size = new System.Drawing.Size(37, 14);
            this.lblPlan.TabIndex = 24;
            this.lblPlan.Text = "计划";
            // 
            // pnlPlan
            // 
            this.pnlPlan.BackColor = System.Drawing.Color.White;
            this.pnlPlan.Location = new System.Drawing.Point(14, 32);
            this.pnlPlan.Name = "pnlPlan";
            this.pnlPlan.Size = new System.Drawing.Size(37, 24);
            this.pnlPlan.TabIndex = 23;
            this.pnlPlan.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlPlan_MouseDoubleClick);
            // 
            // pnlDo
            // 
            this.pnlDo.BackColor = System.Drawing.Color.HotPink;
            this.pnlDo.Location = new System.Drawing.Point(98, 32);
            this.pnlDo.Name = "pnlDo";
            this.pnlDo.Size = new System.Drawing.Size(37, 24);
            this.pnlDo.TabIndex = 22;
            this.pnlDo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlPlan_MouseDoubleClick);
            // 
            // pnlFin
            // 
            this.pnlFin.BackColor = System.Drawing.Color.Green;
            this.pnlFin.Location = new System.Drawing.Point(140, 32);
            this.pnlFin.Name = "pnlFin";
            this.pnlFin.Size = new System.Drawing.Size(37, 25);
            this.pnlFin.TabIndex = 21;
            this.pnlFin.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlPlan_MouseDoubleClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(10, 82);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grid);
            this.splitContainer1.Panel1.Controls.Add(this.cmbCast);
            this.splitContainer1.Panel1.Controls.Add(this.label8);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gridSub);
            this.splitContainer1.Size = new System.Drawing.Size(989, 308);
            this.splitContainer1.SplitterDistance = 401;
            this.splitContainer1.TabIndex = 63;
            // 
            // grid
            // 
            this.grid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.SystemColors.Control;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grid.RowTemplate.Height = 23;
            this.grid.Size = new System.Drawing.Size(401, 308);
            this.grid.TabIndex = 69;
            this.grid.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseDoubleClick);
            this.grid.SelectionChanged += new System.EventHandler(this.grid_AfterSelectChange);
            this.grid.Click += new System.EventHandler(this.grid_Click);
            // 
            // cmbCast
            // 
            this.cmbCast.FormattingEnabled = true;
            this.cmbCast.Items.AddRange(new object[] {
            "1#铸机",
            "2#铸机",
            "3#铸机"});
            this.cmbCast.Location = new System.Drawing.Point(51, 298);
            this.cmbCast.Name = "cmbCast";
            this.cmbCast.Size = new System.Drawing.Size(116, 22);
            this.cmbCast.TabIndex = 59;
            this.cmbCast.Text = "1#铸机";
            this.cmbCast.Visible = false;
            this.cmbCast.SelectedIndexChanged += new System.EventHandler(this.cmbCast_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(2, 302);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 14);
            this.label8.TabIndex = 56;
            this.label8.Text = "铸机号";
            this.label8.Visible = false;
            // 
            // gridSub
            // 
            this.gridSub.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridSub.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSub.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridSub.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSub.Location = new System.Drawing.Point(0, 0);
            this.gridSub.Name = "gridSub";
            this.gridSub.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSub.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.gridSub.RowTemplate.Height = 23;
            this.gridSub.Size = new System.Drawing.Size(584, 308);
            this.gridSub.TabIndex = 70;
            this.gridSub.Click += new System.EventHandler(this.gridSub_Click);
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(401, 51);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(16, 16);
            this.label14.TabIndex = 27;
            this.label14.Text = "分";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(338, 49);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(16, 17);
            this.label15.TabIndex = 26;
            this.label15.Text = "时";
            // 
            // numQueryEndM
            // 
            this.numQueryEndM.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numQueryEndM.Location = new System.Drawing.Point(355, 47);
            this.numQueryEndM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numQueryEndM.Name = "numQueryEndM";
            this.numQueryEndM.Size = new System.Drawing.Size(40, 23);
            this.numQueryEndM.TabIndex = 25;
            // 
            // numQueryEndH
            // 
            this.numQueryEndH.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numQueryEndH.Location = new System.Drawing.Point(296, 47);
            this.numQueryEndH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numQueryEndH.Name = "numQueryEndH";
            this.numQueryEndH.Size = new System.Drawing.Size(42, 23);
            this.numQueryEndH.TabIndex = 24;
            this.numQueryEndH.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dtQueryEnd
            // 
            this.dtQueryEnd.Font = new System.Drawing.Font("宋体", 10.5F);
            this.dtQueryEnd.Location = new System.Drawing.Point(168, 47);
            this.dtQueryEnd.Name = "dtQueryEnd";
            this.dtQueryEnd.Size = new System.Drawing.Size(125, 23);
            this.dtQueryEnd.TabIndex = 23;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(139, 51);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 14);
            this.label16.TabIndex = 22;
            this.label16.Text = "到：";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(401, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(16, 17);
            this.label9.TabIndex = 21;
            this.label9.Text = "分";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(338, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(16, 17);
            this.label12.TabIndex = 20;
            this.label12.Text = "时";
            // 
            // numQueryStartM
            // 
            this.numQueryStartM.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numQueryStartM.Location = new System.Drawing.Point(355, 19);
            this.numQueryStartM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numQueryStartM.Name = "numQueryStartM";
            this.numQueryStartM.Size = new System.Drawing.Size(40, 23);
            this.numQueryStartM.TabIndex = 19;
            // 
            // numQueryStartH
            // 
            this.numQueryStartH.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numQueryStartH.Location = new System.Drawing.Point(296, 19);
            this.numQueryStartH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numQueryStartH.Name = "numQueryStartH";
            this.numQueryStartH.Size = new System.Drawing.Size(42, 23);
            this.numQueryStartH.TabIndex = 18;
            this.numQueryStartH.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dtQueryStart
            // 
            this.dtQueryStart.Font = new System.Drawing.Font("宋体", 10.5F);
            this.dtQueryStart.Location = new System.Drawing.Point(168, 19);
            this.dtQueryStart.Name = "dtQueryStart";
            this.dtQueryStart.Size = new System.Drawing.Size(125, 23);
            this.dtQueryStart.TabIndex = 17;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Location = new System.Drawing.Point(13, 23);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(161, 14);
            this.label13.TabIndex = 16;
            this.label13.Text = "计划浇注开始时间范围：";
            // 
            // btnWorkTime
            // 
            this.btnWorkTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWorkTime.Location = new System.Drawing.Point(274, 484);
            this.btnWorkTime.Name = "btnWorkTime";
            this.btnWorkTime.Size = new System.Drawing.Size(129, 30);
            this.btnWorkTime.TabIndex = 62;
            this.btnWorkTime.Text = "查看相关工作时间";
            this.btnWorkTime.Click += new System.EventHandler(this.btnWorkTime_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(860, 484);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 30);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "确定";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(938, 484);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 30);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkVD);
            this.groupBox1.Controls.Add(this.chkFrontLF);
            this.groupBox1.Controls.Add(this.chkRH);
            this.groupBox1.Controls.Add(this.cmbLF);
            this.groupBox1.Controls.Add(this.chkLf);
            this.groupBox1.Location = new System.Drawing.Point(700, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(324, 59);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "精炼炉选择信息";
            // 
            // chkVD
            // 
            this.chkVD.Location = new System.Drawing.Point(176, 33);
            this.chkVD.Name = "chkVD";
            this.chkVD.Size = new System.Drawing.Size(58, 20);
            this.chkVD.TabIndex = 56;
            this.chkVD.Text = "经VD";
            this.chkVD.CheckedChanged += new System.EventHandler(this.chkVD_CheckedChanged);
            // 
            // chkFrontLF
            // 
            this.chkFrontLF.Enabled = false;
            this.chkFrontLF.Location = new System.Drawing.Point(239, 24);
            this.chkFrontLF.Name = "chkFrontLF";
            this.chkFrontLF.Size = new System.Drawing.Size(68, 20);
            this.chkFrontLF.TabIndex = 55;
            this.chkFrontLF.Text = "LF前";
            // 
            // chkRH
            // 
            this.chkRH.Location = new System.Drawing.Point(176, 14);
            this.chkRH.Name = "chkRH";
            this.chkRH.Size = new System.Drawing.Size(58, 20);
            this.chkRH.TabIndex = 54;
            this.chkRH.Text = "经RH";
            this.chkRH.CheckedChanged += new System.EventHandler(this.chkRH_CheckedChanged);
            // 
            // cmbLF
            // 
            this.cmbLF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLF.FormattingEnabled = true;
            this.cmbLF.Items.AddRange(new object[] {
            "1#精炼炉",
            "2#精炼炉"});
            this.cmbLF.Location = new System.Drawing.Point(72, 23);
            this.cmbLF.Name = "cmbLF";
            this.cmbLF.Size = new System.Drawing.Size(83, 22);
            this.cmbLF.TabIndex = 53;
            // 
            // chkLf
            // 
            this.chkLf.Location = new System.Drawing.Point(13, 24);
            this.chkLf.Name = "chkLf";
            this.chkLf.Size = new System.Drawing.Size(96, 20);
            this.chkLf.TabIndex = 52;
            this.chkLf.Text = "LF炉";
            this.chkLf.CheckedChanged += new System.EventHandler(this.chkLf_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.numSchM);
            this.groupBox2.Controls.Add(this.numSchH);
            this.groupBox2.Controls.Add(this.dtSch);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cmbCvt);
            this.groupBox2.Controls.Add(this.chkAuto);
            this.groupBox2.Location = new System.Drawing.Point(10347, 81);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(634, 57);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "自动排程信息";
            this.groupBox2.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(608, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 12);
            this.label2.TabIndex = 59;
            this.label2.Text = "分";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(545, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 17);
            this.label3.TabIndex = 58;
            this.label3.Text = "时";
            // 
            // numSchM
            // 
            this.numSchM.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numSchM.Location = new System.Drawing.Point(561, 20);
            this.numSchM.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numSchM.Name = "numSchM";
            this.numSchM.Size = new System.Drawing.Size(40, 21);
            this.numSchM.TabIndex = 57;
            // 
            // numSchH
            // 
            this.numSchH.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numSchH.Location = new System.Drawing.Point(505, 20);
            this.numSchH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numSchH.Name = "numSchH";
            this.numSchH.Size = new System.Drawing.Size(40, 21);
            this.numSchH.TabIndex = 56;
            this.numSchH.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dtSch
            // 
            this.dtSch.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtSch.Location = new System.Drawing.Point(384, 20);
            this.dtSch.Name = "dtSch";
            this.dtSch.Size = new System.Drawing.Size(112, 21);
            this.dtSch.TabIndex = 55;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(272, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 54;
            this.label4.Text = "自动排程结束时间";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(97, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 53;
            this.label1.Text = "排除提钒转炉";
            // 
            // cmbCvt
            // 
            this.cmbCvt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvt.Items.AddRange(new object[] {
            "1#转炉",
            "2#转炉",
            "3#转炉"});
            this.cmbCvt.Location = new System.Drawing.Point(180, 20);
            this.cmbCvt.Name = "cmbCvt";
            this.cmbCvt.Size = new System.Drawing.Size(88, 22);
            this.cmbCvt.TabIndex = 52;
            // 
            // chkAuto
            // 
            this.chkAuto.Enabled = false;
            this.chkAuto.Location = new System.Drawing.Point(9, 20);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(73, 20);
            this.chkAuto.TabIndex = 51;
            this.chkAuto.Text = "自动排程";
            // 
            // txtCastID
            // 
            this.txtCastID.Enabled = false;
            this.txtCastID.Location = new System.Drawing.Point(66, 487);
            this.txtCastID.Name = "txtCastID";
            this.txtCastID.Size = new System.Drawing.Size(128, 23);
            this.txtCastID.TabIndex = 55;
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(770, 484);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(88, 30);
            this.btnQuery.TabIndex = 60;
            this.btnQuery.Text = "查询浇次";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(10, 490);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(50, 16);
            this.label17.TabIndex = 61;
            this.label17.Text = "浇次号";
            // 
            // btnCancelPlan
            // 
            this.btnCancelPlan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelPlan.Location = new System.Drawing.Point(405, 484);
            this.btnCancelPlan.Name = "btnCancelPlan";
            this.btnCancelPlan.Size = new System.Drawing.Size(101, 30);
            this.btnCancelPlan.TabIndex = 63;
            this.btnCancelPlan.Text = "回退浇次计划";
            this.btnCancelPlan.Click += new System.EventHandler(this.btnCancelPlan_Click);
            // 
            // btnPlanAdd
            // 
            this.btnPlanAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlanAdd.Location = new System.Drawing.Point(679, 484);
            this.btnPlanAdd.Name = "btnPlanAdd";
            this.btnPlanAdd.Size = new System.Drawing.Size(88, 30);
            this.btnPlanAdd.TabIndex = 64;
            this.btnPlanAdd.Text = "新增计划";
            this.btnPlanAdd.Click += new System.EventHandler(this.btnPlanAdd_Click);
            // 
            // btnHeatIDDel
            // 
            this.btnHeatIDDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHeatIDDel.Location = new System.Drawing.Point(588, 484);
            this.btnHeatIDDel.Name = "btnHeatIDDel";
            this.btnHeatIDDel.Size = new System.Drawing.Size(88, 30);
            this.btnHeatIDDel.TabIndex = 65;
            this.btnHeatIDDel.Text = "炉号管理";
            this.btnHeatIDDel.Click += new System.EventHandler(this.btnHeatIDDel_Click);
            // 
            // CastClose
            // 
            this.CastClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CastClose.Location = new System.Drawing.Point(509, 484);
            this.CastClose.Name = "CastClose";
            this.CastClose.Size = new System.Drawing.Size(76, 30);
            this.CastClose.TabIndex = 66;
            this.CastClose.Text = "浇次结束";
            this.CastClose.Click += new System.EventHandler(this.CastClose_Click);
            // 
            // PlanAddForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1034, 521);
            this.Controls.Add(this.CastClose);
            this.Controls.Add(this.btnHeatIDDel);
            this.Controls.Add(this.btnPlanAdd);
            this.Controls.Add(this.btnCancelPlan);
            this.Controls.Add(this.btnWorkTime);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtCastID);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox3);
            this.Font = new System.Drawing.Font("宋体", 10.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlanAddForm";
            this.ShowInTaskbar = false;
            this.Text = "添加生产计划";
            this.Load += new System.EventHandler(this.PlanAddForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PlanAddForm_FormClosed);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBofM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBofH)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSelect)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryEndM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryEndH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryStartM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryStartH)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSchM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSchH)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

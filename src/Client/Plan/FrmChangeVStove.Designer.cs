namespace Core.Mes.Client.Plan {
    partial class FrmChangeVStove {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkLFSFront = new System.Windows.Forms.CheckBox();
            this.chkRHS = new System.Windows.Forms.CheckBox();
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
            this.label7 = new System.Windows.Forms.Label();
            this.cmbCastFilter = new System.Windows.Forms.ComboBox();
            this.CBOCAS = new System.Windows.Forms.ComboBox();
            this.CBOLFS = new System.Windows.Forms.ComboBox();
            this.chkCAS = new System.Windows.Forms.CheckBox();
            this.chkLFS = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grid = new System.Windows.Forms.DataGridView();
            this.gridSub = new System.Windows.Forms.DataGridView();
            this.cmbCast = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCCM = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtRH = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtLFS = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtCAS = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtBOF = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtStdName = new System.Windows.Forms.TextBox();
            this.txtRoute = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtLine = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAimSteel = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtCastSeq = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCastID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCastNO = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtStove = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVstove = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.colDg = new System.Windows.Forms.ColorDialog();
            this.groupBox6.SuspendLayout();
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
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.chkLFSFront);
            this.groupBox6.Controls.Add(this.chkRHS);
            this.groupBox6.Controls.Add(this.groupBox4);
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.cmbCastFilter);
            this.groupBox6.Controls.Add(this.CBOCAS);
            this.groupBox6.Controls.Add(this.CBOLFS);
            this.groupBox6.Controls.Add(this.chkCAS);
            this.groupBox6.Controls.Add(this.chkLFS);
            this.groupBox6.Controls.Add(this.splitContainer1);
            this.groupBox6.Controls.Add(this.cmbCast);
            this.groupBox6.Controls.Add(this.label8);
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
            this.groupBox6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox6.Location = new System.Drawing.Point(9, 132);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(1001, 449);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "连铸计划信息";
            // 
            // chkLFSFront
            // 
            this.chkLFSFront.Enabled = false;
            this.chkLFSFront.Font = new System.Drawing.Font("宋体", 10.5F);
            this.chkLFSFront.Location = new System.Drawing.Point(556, 46);
            this.chkLFSFront.Name = "chkLFSFront";
            this.chkLFSFront.Size = new System.Drawing.Size(71, 24);
            this.chkLFSFront.TabIndex = 78;
            this.chkLFSFront.Text = "精炼前";
            this.chkLFSFront.Visible = false;
            // 
            // chkRHS
            // 
            this.chkRHS.Font = new System.Drawing.Font("宋体", 10.5F);
            this.chkRHS.Location = new System.Drawing.Point(557, 19);
            this.chkRHS.Name = "chkRHS";
            this.chkRHS.Size = new System.Drawing.Size(57, 24);
            this.chkRHS.TabIndex = 77;
            this.chkRHS.Text = "经RH";
            this.chkRHS.Visible = false;
            this.chkRHS.CheckedChanged += new System.EventHandler(this.chkRHS_CheckedChanged);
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
            this.groupBox4.Location = new System.Drawing.Point(628, 13);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(225, 61);
            this.groupBox4.TabIndex = 76;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "颜色说明";
            // 
            // LblFin
            // 
            this.LblFin.AutoSize = true;
            this.LblFin.ForeColor = System.Drawing.Color.Green;
            this.LblFin.Location = new System.Drawing.Point(143, 15);
            this.LblFin.Name = "LblFin";
            this.LblFin.Size = new System.Drawing.Size(31, 12);
            this.LblFin.TabIndex = 30;
            this.LblFin.Text = "完成";
            // 
            // lblPreDo
            // 
            this.lblPreDo.AutoSize = true;
            this.lblPreDo.ForeColor = System.Drawing.Color.HotPink;
            this.lblPreDo.Location = new System.Drawing.Point(59, 15);
            this.lblPreDo.Name = "lblPreDo";
            this.lblPreDo.Size = new System.Drawing.Size(31, 12);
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
            this.Lblcancel.Size = new System.Drawing.Size(31, 12);
            this.Lblcancel.TabIndex = 26;
            this.Lblcancel.Text = "取消";
            // 
            // lblDo
            // 
            this.lblDo.AutoSize = true;
            this.lblDo.ForeColor = System.Drawing.Color.HotPink;
            this.lblDo.Location = new System.Drawing.Point(101, 15);
            this.lblDo.Name = "lblDo";
            this.lblDo.Size = new System.Drawing.Size(31, 12);
            this.lblDo.TabIndex = 25;
            this.lblDo.Text = "生产";
            // 
            // lblPlan
            // 
            this.lblPlan.AutoSize = true;
            this.lblPlan.ForeColor = System.Drawing.Color.White;
            this.lblPlan.Location = new System.Drawing.Point(17, 15);
            this.lblPlan.Name = "lblPlan";
            this.lblPlan.Size = new System.Drawing.Size(31, 12);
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
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(864, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 14);
            this.label7.TabIndex = 75;
            this.label7.Text = "状态";
            // 
            // cmbCastFilter
            // 
            this.cmbCastFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCastFilter.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.cmbCastFilter.FormattingEnabled = true;
            this.cmbCastFilter.Items.AddRange(new object[] {
            "全部",
            "计划",
            "生产"});
            this.cmbCastFilter.Location = new System.Drawing.Point(904, 52);
            this.cmbCastFilter.Name = "cmbCastFilter";
            this.cmbCastFilter.Size = new System.Drawing.Size(82, 22);
            this.cmbCastFilter.TabIndex = 74;
            // 
            // CBOCAS
            // 
            this.CBOCAS.Font = new System.Drawing.Font("宋体", 10.5F);
            this.CBOCAS.Items.AddRange(new object[] {
            "1#吹氩",
            "2#吹氩",
            "3#吹氩"});
            this.CBOCAS.Location = new System.Drawing.Point(481, 20);
            this.CBOCAS.Name = "CBOCAS";
            this.CBOCAS.Size = new System.Drawing.Size(66, 22);
            this.CBOCAS.TabIndex = 70;
            this.CBOCAS.Text = "1#吹氩";
            // 
            // CBOLFS
            // 
            this.CBOLFS.Font = new System.Drawing.Font("宋体", 10.5F);
            this.CBOLFS.Items.AddRange(new object[] {
            "1#精炼",
            "2#精炼"});
            this.CBOLFS.Location = new System.Drawing.Point(481, 48);
            this.CBOLFS.Name = "CBOLFS";
            this.CBOLFS.Size = new System.Drawing.Size(66, 22);
            this.CBOLFS.TabIndex = 71;
            this.CBOLFS.Text = "1#精炼";
            // 
            // chkCAS
            // 
            this.chkCAS.Checked = true;
            this.chkCAS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCAS.Font = new System.Drawing.Font("宋体", 10.5F);
            this.chkCAS.Location = new System.Drawing.Point(411, 19);
            this.chkCAS.Name = "chkCAS";
            this.chkCAS.Size = new System.Drawing.Size(72, 24);
            this.chkCAS.TabIndex = 73;
            this.chkCAS.Text = "经吹氩";
            // 
            // chkLFS
            // 
            this.chkLFS.Font = new System.Drawing.Font("宋体", 10.5F);
            this.chkLFS.Location = new System.Drawing.Point(411, 47);
            this.chkLFS.Name = "chkLFS";
            this.chkLFS.Size = new System.Drawing.Size(72, 24);
            this.chkLFS.TabIndex = 72;
            this.chkLFS.Text = "经精炼";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(9, 80);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gridSub);
            this.splitContainer1.Size = new System.Drawing.Size(980, 358);
            this.splitContainer1.SplitterDistance = 474;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 62;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.SystemColors.Control;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.RowTemplate.Height = 23;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(474, 358);
            this.grid.TabIndex = 71;
            this.grid.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseDoubleClick);
            this.grid.Click += new System.EventHandler(this.grid_Click);
            // 
            // gridSub
            // 
            this.gridSub.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridSub.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSub.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridSub.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSub.GridColor = System.Drawing.SystemColors.Control;
            this.gridSub.Location = new System.Drawing.Point(0, 0);
            this.gridSub.Name = "gridSub";
            this.gridSub.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSub.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridSub.RowTemplate.Height = 23;
            this.gridSub.Size = new System.Drawing.Size(501, 358);
            this.gridSub.TabIndex = 73;
            this.gridSub.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridSub_ColumnHeaderMouseDoubleClick);
            this.gridSub.Click += new System.EventHandler(this.gridSub_Click);
            // 
            // cmbCast
            // 
            this.cmbCast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCast.Font = new System.Drawing.Font("宋体", 10.5F);
            this.cmbCast.FormattingEnabled = true;
            this.cmbCast.Items.AddRange(new object[] {
            "1#铸机",
            "2#铸机",
            "3#铸机"});
            this.cmbCast.Location = new System.Drawing.Point(904, 19);
            this.cmbCast.Name = "cmbCast";
            this.cmbCast.Size = new System.Drawing.Size(82, 22);
            this.cmbCast.TabIndex = 61;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(854, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 60;
            this.label8.Text = "铸机号";
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(389, 52);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(19, 14);
            this.label14.TabIndex = 27;
            this.label14.Text = "分";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(330, 49);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(19, 20);
            this.label15.TabIndex = 26;
            this.label15.Text = "时";
            // 
            // numQueryEndM
            // 
            this.numQueryEndM.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numQueryEndM.Location = new System.Drawing.Point(349, 48);
            this.numQueryEndM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numQueryEndM.Name = "numQueryEndM";
            this.numQueryEndM.Size = new System.Drawing.Size(37, 23);
            this.numQueryEndM.TabIndex = 25;
            // 
            // numQueryEndH
            // 
            this.numQueryEndH.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numQueryEndH.Location = new System.Drawing.Point(290, 48);
            this.numQueryEndH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numQueryEndH.Name = "numQueryEndH";
            this.numQueryEndH.Size = new System.Drawing.Size(38, 23);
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
            this.dtQueryEnd.Location = new System.Drawing.Point(169, 48);
            this.dtQueryEnd.Name = "dtQueryEnd";
            this.dtQueryEnd.Size = new System.Drawing.Size(119, 23);
            this.dtQueryEnd.TabIndex = 23;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(141, 52);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 14);
            this.label16.TabIndex = 22;
            this.label16.Text = "到：";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(390, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(19, 14);
            this.label9.TabIndex = 21;
            this.label9.Text = "分";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(330, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(19, 20);
            this.label12.TabIndex = 20;
            this.label12.Text = "时";
            // 
            // numQueryStartM
            // 
            this.numQueryStartM.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numQueryStartM.Location = new System.Drawing.Point(349, 19);
            this.numQueryStartM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numQueryStartM.Name = "numQueryStartM";
            this.numQueryStartM.Size = new System.Drawing.Size(37, 23);
            this.numQueryStartM.TabIndex = 19;
            // 
            // numQueryStartH
            // 
            this.numQueryStartH.Font = new System.Drawing.Font("宋体", 10.5F);
            this.numQueryStartH.Location = new System.Drawing.Point(290, 19);
            this.numQueryStartH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numQueryStartH.Name = "numQueryStartH";
            this.numQueryStartH.Size = new System.Drawing.Size(38, 23);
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
            this.dtQueryStart.Location = new System.Drawing.Point(169, 19);
            this.dtQueryStart.Name = "dtQueryStart";
            this.dtQueryStart.Size = new System.Drawing.Size(119, 23);
            this.dtQueryStart.TabIndex = 17;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Location = new System.Drawing.Point(15, 21);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(161, 14);
            this.label13.TabIndex = 16;
            this.label13.Text = "计划浇注开始时间范围：";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(895, 587);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(790, 587);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(103, 28);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "确定";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtCCM);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.txtRH);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.txtLFS);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.txtCAS);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.txtBOF);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.txtStdName);
            this.groupBox1.Controls.Add(this.txtRoute);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtLine);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtAimSteel);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.txtCastSeq);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtCastID);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtCastNO);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtStove);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtVstove);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(997, 119);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "需要变更的炉次计划信息";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 14);
            this.label6.TabIndex = 30;
            this.label6.Text = "转炉开始";
            // 
            // txtCCM
            // 
            this.txtCCM.BackColor = System.Drawing.SystemColors.Info;
            this.txtCCM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCCM.Enabled = false;
            this.txtCCM.Location = new System.Drawing.Point(854, 86);
            this.txtCCM.Name = "txtCCM";
            this.txtCCM.Size = new System.Drawing.Size(138, 16);
            this.txtCCM.TabIndex = 29;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(791, 87);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(63, 14);
            this.label18.TabIndex = 28;
            this.label18.Text = "连铸开始";
            // 
            // txtRH
            // 
            this.txtRH.BackColor = System.Drawing.SystemColors.Info;
            this.txtRH.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRH.Enabled = false;
            this.txtRH.Location = new System.Drawing.Point(654, 86);
            this.txtRH.Name = "txtRH";
            this.txtRH.Size = new System.Drawing.Size(137, 16);
            this.txtRH.TabIndex = 27;
            this.txtRH.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(607, 87);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(49, 14);
            this.label19.TabIndex = 26;
            this.label19.Text = "RH开始";
            this.label19.Visible = false;
            // 
            // txtLFS
            // 
            this.txtLFS.BackColor = System.Drawing.SystemColors.Info;
            this.txtLFS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLFS.Enabled = false;
            this.txtLFS.Location = new System.Drawing.Point(471, 86);
            this.txtLFS.Name = "txtLFS";
            this.txtLFS.Size = new System.Drawing.Size(137, 16);
            this.txtLFS.TabIndex = 25;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(408, 87);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(63, 14);
            this.label20.TabIndex = 24;
            this.label20.Text = "精炼开始";
            // 
            // txtCAS
            // 
            this.txtCAS.BackColor = System.Drawing.SystemColors.Info;
            this.txtCAS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCAS.Enabled = false;
            this.txtCAS.Location = new System.Drawing.Point(274, 86);
            this.txtCAS.Name = "txtCAS";
            this.txtCAS.Size = new System.Drawing.Size(133, 16);
            this.txtCAS.TabIndex = 23;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(210, 87);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(63, 14);
            this.label21.TabIndex = 22;
            this.label21.Text = "吹氩开始";
            // 
            // txtBOF
            // 
            this.txtBOF.BackColor = System.Drawing.SystemColors.Info;
            this.txtBOF.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBOF.Enabled = false;
            this.txtBOF.Location = new System.Drawing.Point(69, 86);
            this.txtBOF.Name = "txtBOF";
            this.txtBOF.Size = new System.Drawing.Size(134, 16);
            this.txtBOF.TabIndex = 21;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(791, 56);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(63, 14);
            this.label22.TabIndex = 20;
            this.label22.Text = "执行标准";
            // 
            // txtStdName
            // 
            this.txtStdName.BackColor = System.Drawing.SystemColors.Info;
            this.txtStdName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStdName.Enabled = false;
            this.txtStdName.Location = new System.Drawing.Point(854, 55);
            this.txtStdName.Name = "txtStdName";
            this.txtStdName.Size = new System.Drawing.Size(138, 16);
            this.txtStdName.TabIndex = 19;
            // 
            // txtRoute
            // 
            this.txtRoute.BackColor = System.Drawing.SystemColors.Info;
            this.txtRoute.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRoute.Enabled = false;
            this.txtRoute.Location = new System.Drawing.Point(558, 55);
            this.txtRoute.Name = "txtRoute";
            this.txtRoute.Size = new System.Drawing.Size(233, 16);
            this.txtRoute.TabIndex = 15;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(492, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 14);
            this.label10.TabIndex = 14;
            this.label10.Text = "作业路线";
            // 
            // txtLine
            // 
            this.txtLine.BackColor = System.Drawing.SystemColors.Info;
            this.txtLine.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLine.Enabled = false;
            this.txtLine.Location = new System.Drawing.Point(274, 55);
            this.txtLine.Name = "txtLine";
            this.txtLine.Size = new System.Drawing.Size(219, 16);
            this.txtLine.TabIndex = 13;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(210, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 14);
            this.label11.TabIndex = 12;
            this.label11.Text = "工艺路线";
            // 
            // txtAimSteel
            // 
            this.txtAimSteel.BackColor = System.Drawing.SystemColors.Info;
            this.txtAimSteel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAimSteel.Enabled = false;
            this.txtAimSteel.Location = new System.Drawing.Point(69, 55);
            this.txtAimSteel.Name = "txtAimSteel";
            this.txtAimSteel.Size = new System.Drawing.Size(134, 16);
            this.txtAimSteel.TabIndex = 11;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(63, 14);
            this.label17.TabIndex = 10;
            this.label17.Text = "目标牌号";
            // 
            // txtCastSeq
            // 
            this.txtCastSeq.BackColor = System.Drawing.SystemColors.Info;
            this.txtCastSeq.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCastSeq.Enabled = false;
            this.txtCastSeq.Location = new System.Drawing.Point(854, 24);
            this.txtCastSeq.Name = "txtCastSeq";
            this.txtCastSeq.Size = new System.Drawing.Size(138, 16);
            this.txtCastSeq.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(791, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 14);
            this.label5.TabIndex = 8;
            this.label5.Text = "浇注序号";
            // 
            // txtCastID
            // 
            this.txtCastID.BackColor = System.Drawing.SystemColors.Info;
            this.txtCastID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCastID.Enabled = false;
            this.txtCastID.Location = new System.Drawing.Point(654, 24);
            this.txtCastID.Name = "txtCastID";
            this.txtCastID.Size = new System.Drawing.Size(137, 16);
            this.txtCastID.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(607, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 14);
            this.label4.TabIndex = 6;
            this.label4.Text = "铸机号";
            // 
            // txtCastNO
            // 
            this.txtCastNO.BackColor = System.Drawing.SystemColors.Info;
            this.txtCastNO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCastNO.Enabled = false;
            this.txtCastNO.Location = new System.Drawing.Point(471, 24);
            this.txtCastNO.Name = "txtCastNO";
            this.txtCastNO.Size = new System.Drawing.Size(137, 16);
            this.txtCastNO.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(411, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "浇次号";
            // 
            // txtStove
            // 
            this.txtStove.BackColor = System.Drawing.SystemColors.Info;
            this.txtStove.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStove.Enabled = false;
            this.txtStove.Location = new System.Drawing.Point(274, 24);
            this.txtStove.Name = "txtStove";
            this.txtStove.Size = new System.Drawing.Size(133, 16);
            this.txtStove.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(210, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "炉号";
            // 
            // txtVstove
            // 
            this.txtVstove.BackColor = System.Drawing.SystemColors.Info;
            this.txtVstove.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtVstove.Enabled = false;
            this.txtVstove.Location = new System.Drawing.Point(69, 24);
            this.txtVstove.Name = "txtVstove";
            this.txtVstove.Size = new System.Drawing.Size(134, 16);
            this.txtVstove.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "虚拟炉号";
            // 
            // FrmChangeVStove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 622);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox6);
            this.Font = new System.Drawing.Font("宋体", 10.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChangeVStove";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "计划变更";
            this.Load += new System.EventHandler(this.FrmChangeVStove_Load);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryEndM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryEndH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryStartM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQueryStartH)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox6;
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
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ComboBox cmbCast;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtVstove;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCCM;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtRH;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtLFS;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtCAS;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtBOF;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtStdName;
        private System.Windows.Forms.TextBox txtRoute;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtLine;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtAimSteel;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCastSeq;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCastID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCastNO;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtStove;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.DataGridView gridSub;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label LblFin;
        private System.Windows.Forms.Label lblPreDo;
        private System.Windows.Forms.Panel pnlPreDo;
        private System.Windows.Forms.Panel pnlCancel;
        private System.Windows.Forms.Label Lblcancel;
        private System.Windows.Forms.Label lblDo;
        private System.Windows.Forms.Label lblPlan;
        private System.Windows.Forms.Panel pnlPlan;
        private System.Windows.Forms.Panel pnlDo;
        private System.Windows.Forms.Panel pnlFin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbCastFilter;
        private System.Windows.Forms.ComboBox CBOCAS;
        private System.Windows.Forms.ComboBox CBOLFS;
        private System.Windows.Forms.CheckBox chkCAS;
        private System.Windows.Forms.CheckBox chkLFS;
        private System.Windows.Forms.ColorDialog colDg;
        private System.Windows.Forms.CheckBox chkLFSFront;
        private System.Windows.Forms.CheckBox chkRHS;


    }
}

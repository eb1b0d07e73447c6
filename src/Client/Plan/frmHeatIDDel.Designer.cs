namespace Core.Mes.Client.Plan
{
    partial class frmHeatIDDel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtCastNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSeq = new System.Windows.Forms.TextBox();
            this.chkState = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "浇次号";
            // 
            // txtCastNo
            // 
            this.txtCastNo.Location = new System.Drawing.Point(92, 12);
            this.txtCastNo.Name = "txtCastNo";
            this.txtCastNo.Size = new System.Drawing.Size(150, 21);
            this.txtCastNo.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "炉次序号";
            // 
            // txtSeq
            // 
            this.txtSeq.Location = new System.Drawing.Point(92, 42);
            this.txtSeq.Name = "txtSeq";
            this.txtSeq.Size = new System.Drawing.Size(80, 21);
            this.txtSeq.TabIndex = 1;
            // 
            // chkState
            // 
            this.chkState.Location = new System.Drawing.Point(18, 72);
            this.chkState.Name = "chkState";
            this.chkState.Size = new System.Drawing.Size(200, 20);
            this.chkState.TabIndex = 2;
            this.chkState.Text = "同时删除炉次计划";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(62, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 27);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "删除炉号";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(140, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 27);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "关闭";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmHeatIDDel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(262, 145);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkState);
            this.Controls.Add(this.txtSeq);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCastNo);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHeatIDDel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "炉号管理";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCastNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSeq;
        private System.Windows.Forms.CheckBox chkState;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

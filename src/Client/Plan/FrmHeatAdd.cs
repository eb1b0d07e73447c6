/*
 * 新增计划: adds a heat to (or deletes one from) the cast given by its number, at the heat
 * sequence the user enters, through the server procedure HeatAddOrDel.
 */
using System;
using System.Windows.Forms;
using Core.Mes.Gantt.DataProcess;
using Core.Mes.Client.PlanDraw;

namespace Core.Mes.Client.Plan
{
    public partial class FrmHeatAdd : Form
    {
        public FrmHeatAdd(string castNo)
        {
            InitializeComponent();

            txtCastNo.Text = castNo;
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strErr = "";
            string strState = rbAdd.Checked ? "ADD" : "DEL";
            FuncPack.ExecuteHeatAddProc(GlobalResource.ServerName, GlobalResource.ServerClass, "ExecuteHeatAddProc",
                new object[] { strState, txtCastNo.Text, (int)numIndex.Value }, out strErr);
            if (strErr != "")
            {
                MessageBox.Show("操作失败：" + strErr, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

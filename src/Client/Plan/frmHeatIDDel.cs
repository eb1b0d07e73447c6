/*
 * 炉号管理: removes the heat number of one heat (cast number and heat sequence) through the server
 * procedure HeatIDDel; the check box also deletes that heat's plan.
 */
using System;
using System.Windows.Forms;
using Core.Mes.Gantt.DataProcess;
using Core.Mes.Client.PlanDraw;

namespace Core.Mes.Client.Plan
{
    public partial class frmHeatIDDel : Form
    {
        public frmHeatIDDel()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strErr = "";
            FuncPack.ExecuteHeatIDDelProc(GlobalResource.ServerName, GlobalResource.ServerClass, "ExecuteHeatIDDelProc",
                new object[] { txtCastNo.Text.Trim(), txtSeq.Text.Trim(), chkState.Checked }, out strErr);
            if (strErr != "")
            {
                MessageBox.Show("炉号删除失败：" + strErr, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MessageBox.Show("炉号删除成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

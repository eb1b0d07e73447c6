/*
 * A form with one button. Clicking it registers the form with FuncPack, runs a named server method
 * with the single parameter "aaaa", and shows any message that comes back.
 */
using System;
using System.Collections;
using Core.Mes.IBaseInterface;
using Core.Mes.Gantt.DataProcess;

namespace Core.Mes.Client.Plan
{
    public partial class Test : CoreFS.CA06.FrmBase
    {
        public Test()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            FuncPack._fb = this;

            String sMsg = "";
            ArrayList parans = new ArrayList();
            parans.Add("aaaa");
            ArrayList retActMaps = FuncPack.HS_ExecuteOraMethod("Core.Mes.Server.PlanGantt.HS_ServerCommon",
                "execProcWithNoCollParam",
                "mes_lg_cmdchg.test", parans, out sMsg );

            // sMsg is filled through the out parameter. Nothing is shown when it comes back empty.
            if (!sMsg.Equals(""))
            {
                System.Windows.Forms.MessageBox.Show(sMsg);
            }
        }
    }
}

/*
 * Three-button dialog that passes the user's save choice to setscheduleState on the frmCoreGantt
 * held in Tag, then closes; Tag must be set before the dialog is shown.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Client.Plan
{
    public partial class frmMsg : Form
    {
        public frmMsg()
        {
            InitializeComponent();

            // Default result, so a ShowDialog caller sees Cancel after No as well, since only Yes
            // changes it.
            this.DialogResult = DialogResult.Cancel;

        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;

            frmCoreGantt ganttForm = Tag as frmCoreGantt;
            ganttForm.setscheduleState(DialogResult.Yes);
            this.Close();
            
        }

        private void btnNO_Click(object sender, EventArgs e)
        {
            frmCoreGantt ganttForm = Tag as frmCoreGantt;
            ganttForm.setscheduleState(DialogResult.No);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            frmCoreGantt ganttForm = Tag as frmCoreGantt;
            ganttForm.setscheduleState(DialogResult.Cancel);
            this.Close();

        }


    }
}

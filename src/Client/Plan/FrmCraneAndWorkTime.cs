/*
 * Shows two DataSets handed in by the caller as read-only grids: transfer times between process
 * stations on the right, and per-grade process times on the left. Load binds each grid to the
 * first table of its DataSet and turns column names into Chinese captions through SetColCaption.
 * It hides the code and iron/VD columns, and adds a computed description column built by
 * GetCraneDesc. Closing or deactivating only hides the form, so one instance can be shown again.
 * Both grids share one header double-click handler that changes the font and rescales column
 * widths.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Mes.Client.Plan
{
    public partial class FrmCraneAndWorkTime : Form
    {
        private DataSet dsCraneTime;
        private DataSet dsWorkTime;

        public FrmCraneAndWorkTime()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the caller's DataSet references, not copies, so edits the caller makes to those
        /// tables show up in the bound grids. Each DataSet must hold at least one table before Load
        /// runs.
        /// </summary>
        public FrmCraneAndWorkTime(ref DataSet dsCrane,ref DataSet dsWork) : this()
        {
            dsCraneTime = dsCrane;
            dsWorkTime = dsWork;
        }

        private void FrmCraneAndWorkTime_Load(object sender, EventArgs e)
        {
            gridCrane.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridCrane.MultiSelect = false;
            gridWork.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridWork.MultiSelect = false;

            gridCrane.DataSource = dsCraneTime.Tables[0];
            if (dsCraneTime != null)
            {
                foreach (DataColumn dc in dsCraneTime.Tables[0].Columns)
                {
                    // SetColCaption returns an empty string for any name it does not list, so such
                    // columns get a blank header.
                    gridCrane.Columns[dc.ColumnName].HeaderText = this.SetColCaption(dc.ColumnName.ToString());
                    if (dc.ColumnName.ToString().ToLower() == "cranecode")
                        gridCrane.Columns[dc.ColumnName].Visible = false;
                }
            }
            // Unbound column added after binding; its cells are filled row by row below and do not
            // reach the DataTable.
            DataGridViewTextBoxColumn desCol = new DataGridViewTextBoxColumn();
            desCol.Name = "desc";
            desCol.HeaderText = "吊运描述";
            gridCrane.Columns.Add(desCol);
            for (int i = 0; i < gridCrane.Rows.Count; i++)
            {
                // Requires a CRANENAME column; for example "CVT_CAS" becomes "转炉到吹氩站".
                gridCrane.Rows[i].Cells["desc"].Value = GetCraneDesc(gridCrane.Rows[i].Cells["CRANENAME"].Value.ToString());
            }
            // Columns looked up by name must exist in the bound table, or the indexer yields null
            // and the width assignment throws.
            gridCrane.Columns["CRANENAME"].Width = 100;
            gridCrane.Columns["CRANETIME"].Width = 90;
            gridCrane.Columns["desc"].Width = 165;
            gridCrane.RowHeadersWidth = 20;

            gridWork.DataSource = dsWorkTime.Tables[0];
            if (dsWorkTime != null)
            {
                foreach (DataColumn dc in dsWorkTime.Tables[0].Columns)
                {
                    string strText = this.SetColCaption(dc.ColumnName.ToString());
                    gridWork.Columns[dc.ColumnName].HeaderText = strText;
                    // Through SetColCaption this hides exactly the hmp* and vdm* time columns,
                    // whose captions start with 铁水 or VD炉.
                    if (strText.Contains("铁水") || strText.Contains("VD炉"))
                    {
                        gridWork.Columns[dc.ColumnName].Visible = false;
                    }
                    // Every column gets width 185, hidden ones included.
                    gridWork.Columns[dc.ColumnName].Width = 185;
                }
                gridWork.RowHeadersWidth = 20;
                if (gridWork.Rows.Count > 0)
                {
                    // A last row whose craft code is "000" is hidden; a null craftcode cell would
                    // throw at ToString.
                    if (gridWork.Rows[gridWork.Rows.Count - 1].Cells["craftcode"].Value.ToString() == "000")
                    {
                        gridWork.Rows[gridWork.Rows.Count - 1].Visible = false;
                    }
                }
            }
        }

        private string GetCraneDesc(string strCode)
        {
            string strDesc = strCode;
            // The underscore is replaced first, so a code such as "BOF_LFS" reads "转炉到精炼炉"; CVT
            // and BOF both map to 转炉.
            strDesc = strDesc.Replace("_", "到");
            strDesc = strDesc.Replace("CCM", "铸机");
            strDesc = strDesc.Replace("CVT", "转炉");
            strDesc = strDesc.Replace("BOF", "转炉");
            strDesc = strDesc.Replace("CAS", "吹氩站");
            strDesc = strDesc.Replace("LFS", "精炼炉");
            strDesc = strDesc.Replace("RHS", "RH炉");
            return strDesc;
        }

        private string SetColCaption(string StrCode)
        {
            // Matching is case-insensitive because the input is lowered before the switch.
            switch (StrCode.ToLower())
            { 
                case "cranename":
                    return "吊运编号";
                case "cranetime":
                    return "吊运时间";
                case "craftcode":
                    return "炼钢工艺码";
                case "steelcode":
                    return "牌号代码";
                case "steel":
                    return "牌号名称";
                case "hmpavgtime":
                    return "铁水冶炼平均时间";
                case "hmpfsttime":
                    return "铁水冶炼第一炉时间";
                case "hmpsectime":
                    return "铁水冶炼二三炉时间";
                case "vdmavgtime":
                    return "VD炉冶炼平均时间";
                case "vdmfsttime":
                    return "VD炉冶炼第一炉时间";
                case "vdmsectime":
                    return "VD炉冶炼二三炉时间";
                case "bofavgtime":
                    return "转炉冶炼平均时间";
                case "boffsttime":
                    return "转炉冶炼第一炉时间";
                case "bofsectime":
                    return "转炉冶炼二三炉时间";
                case "aravgtime":
                    return "吹氩冶炼平均时间";
                case "arfsttime":
                    return "吹氩冶炼第一炉时间";
                case "arsectime":
                    return "吹氩冶炼二三炉时间";
                case "lfavgtime":
                    return "精炼炉冶炼平均时间";  
                case "lffsttime":
                    return "精炼炉冶炼第一炉时间"; 
                case "lfsectime":
                    return "精炼炉冶炼二三炉时间"; 
                case "rhavgtime":
                    return "RH炉冶炼平均时间";  
                case "rhfsttime":
                    return "RH炉冶炼第一炉时间"; 
                case "rhsectime":
                    return "RH炉冶炼二三炉时间"; 
                case "ccmavgtime":
                    return "连铸拉丝平均时间";  
                case "ccmfsttime":
                    return "连铸拉丝第一炉时间"; 
                case "ccmsectime":
                    return "连铸拉丝二三炉时间";
                default:
                    return ""; 
            }
        }

        private void FrmCraneAndWorkTime_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its bound grids alive; the owner must
            // dispose it explicitly.
            this.Visible = false;
            e.Cancel = true;
        }

        private void FrmCraneAndWorkTime_Deactivate(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void gridWork_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Runs only for the first column's header; the handler is attached to both grids.
            if (e.ColumnIndex == 0)
            {
                if (sender is DataGridView)
                {
                    FontDialog fd = new FontDialog();
                    DataGridView dgv = sender as DataGridView;
                    fd.Font = dgv.Font;
                    // The old size is captured before the dialog so the ratio can be computed;
                    // e.g. 10.5 → 21 gives 2.0 and a 185-wide column becomes 370, truncated to
                    // int.
                    float fOldSize = fd.Font.Size;
                    if (DialogResult.OK == fd.ShowDialog())
                    {
                        dgv.Font = fd.Font;
                        float fNewSize = fd.Font.Size;
                        float fRate = fNewSize / fOldSize;
                        foreach (DataGridViewColumn col in dgv.Columns)
                        {
                            col.Width = (int)(col.Width * fRate);
                        }
                    }
                    fd.Dispose();
                }
            }
        }
    }
}

/*
 * Puts the graph control into its finished state after the work completes. The query inputs are
 * locked, while download and reset are unlocked. The progress bar is set to full and then hidden,
 * and the grid and data are refreshed.
 */
using System.Windows.Forms;
using NorraTor.DataController;
using NorraTor.Common;
using System.Drawing.Printing;
using ZedGraph;
using DevExpress.XtraTreeList.Nodes;

namespace NorraTor.DataViewer.Graph
{
    public partial class AnalyseDataGraph : Controls.BaseOperationControl
    {
        private void HideProgressBar()
        {
            progressBar.Visible = false;
        }

        delegate void WorkThreadDoneDelegate(bool done);
        private void WorkThreadDone()
        {
            btnDown.Enabled = true;
            accoutText.Enabled = settingLinkLabel.Enabled = cmbDataType.Enabled = timeBegin1.Enabled = timeEnd1.Enabled = timeBegin2.Enabled = timeEnd2.Enabled = btnCompare.Enabled = deviceCmb.Enabled = false;
            btnReset.Enabled = true;
            progressBar.SetProgressBarValue(100);
            progressBar.Visible = false;
            // The grid's column descriptions are refreshed before SetAllDatas loads the data.
            refreshGridColumnDes();
            SetAllDatas();
        }
    }
}

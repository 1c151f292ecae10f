/*
 * Shows account-setting operation records for the range picked in the time selector. It reloads
 * once when the form is first shown and again each time the selector raises Tongzhi. Each load
 * runs on a new thread, builds a DataView from the controller sorted newest first, and hands it to
 * the UI thread. There, a version counter keeps only the most recently started load. Export writes
 * the grid's view to an .xlsx file while a progress panel is shown.
 */
#region using block.

using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.Function;
using NorraTor.DataController.AccSetting;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

#endregion

namespace NorraTor.DataViewer.DataViewer.AccSetting
{
    public partial class FrmSettingHistory : FrmBase
    {
        #region context

        /// <summary>
        /// The view currently bound to the grid; each accepted load replaces it whole, and it is
        /// only assigned on the UI thread.
        /// </summary>
        private DataView dataSource = null;  // 模型数据集
        /// <summary>
        /// Incremented once per load. A finished load binds its data only if no newer load has
        /// started since: if loads 1 and 2 start and 2 binds first, load 1 then sees loadVersion 2
        /// and drops its result.
        /// </summary>
        private int loadVersion = 0;

        #endregion

        #region Constractor.

        public FrmSettingHistory()
        {
            InitializeComponent();

            // The selector picks its default range in its own constructor, before this handler is
            // attached, so the first load comes from Shown rather than from that choice.
            this.timeSelector.Tongzhi             += new Shijian(LoadData_TongZhi);
            this.history_gv.BestFitColumns();
            // The form's own progress panel is used during export instead of the grid's built-in
            // progress window.
            this.history_gv.OptionsPrint.ShowPrintExportProgress = false;
        }

        #endregion

        #region Event bloack.

        private void btnOK_ControlSelected(object sender)
        {
            this.Close();
        }

        private void btnExport_ControlSelected(object sender)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "*.xslx|";
            sfd.FileName = "账户设置操作记录_" + DateTime.Now.Date.ToString("yyyyMMdd");
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Export runs synchronously on the UI thread, so the panel stays up until
                // ExportToXlsx returns or throws.
                progressPanel1.Visible = true;

                // The name chosen in the dialog always gets .xlsx appended.
                string filenameStr = sfd.FileName + ".xlsx";
                XlsxExportOptions options = new XlsxExportOptions(TextExportMode.Text);
                try
                {
                    history_gv.ExportToXlsx(filenameStr, options);
                }
                catch (Exception exc)
                {
                    CLLog.Error("导出账户设置操作记录失败", exc);
                    InfoBox.Show("导出账户设置操作记录失败！");
                }

                progressPanel1.Visible = false;
            }
        }

        private void LoadData_TongZhi()
        {
            Thread thread = new Thread(new ThreadStart(LoadSettingRecord));
            if (thread != null) thread.Start();
        }

        private void LoadSettingRecord()
        {
            // Taken on the worker thread before the query, so the order in which loads start, not
            // the order they finish, decides which one wins.
            int version = Interlocked.Increment(ref loadVersion);
            SetingRecordController controller = new SetingRecordController();
            DataView view = new DataView(controller.GetDataTable(this.timeSelector.StartDate, timeSelector.EndDate));
            // Newest first; Time is the same field the grid's first column shows.
            view.Sort = "Time DESC";
            // Invoke throws these when the form has closed or its handle is gone before the query
            // returns; the loaded view is then dropped.
            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (version != loadVersion) return;
                    dataSource = view;
                    gridControl1.DataSource = dataSource;//把表格的数据源和模型集关联
                });
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        #endregion

        private void FrmSettingHistory_Shown(object sender, EventArgs e)
        {
            this.LoadData_TongZhi();
        }
    }
}

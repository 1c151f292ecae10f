/*
 * Builds a keyword/search-term report view: a left panel of account, report-type and date pickers
 * and a right-hand grid. Init must run first: it sets both dates to yesterday, filters the user's
 * accounts and builds the DataTable schema, then creates grid columns from that schema. Clicking
 * the fetch button starts a background thread running GetData. GetData checks the inputs, fills
 * the shared _dt through BaseSearchWord and hands it to the grid. UI work from that thread goes
 * through Invoke, while the left panel stays disabled until the fetch finishes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataController.Report;
using NorraTor.DataViewer.DataViewer;
using NorraTor.Entity;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Threading;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;

namespace NorraTor.DataViewer.SearchWord
{
    public partial class SearchWordControl : UserControl
    {
        /// <summary>
        /// Does the actual fetch and fills or returns the result table; GetData gives it the
        /// progress bar before each call.
        /// </summary>
        private BaseSearchWord _baseSearchWord = new BaseSearchWord();
        private string _defaultExportFileName = string.Empty;
        private DataTable _dt;
        /// <summary>
        /// Kept parallel by index: _columnkey[i] is the DataTable column name and _columncaption[i]
        /// its header, so both lists must always grow together.
        /// </summary>
        private List<string> _columnkey, _columncaption;
        /// <summary>
        /// Starts as the filtered account list from InitAccount and is replaced wholesale when the
        /// account dialog returns OK.
        /// </summary>
        private List<TalneVan> accountList = null;
        /// <summary>
        /// Holds only the most recent fetch thread, since each click overwrites it.
        /// </summary>
        private Thread _workthread;

        public SearchWordControl()
        {
            // Turns off DevExpress's detection of data access from non-UI threads, because GetData
            // runs on a worker thread.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
            InitializeComponent();
        }

        #region public

        public void Init()
        {
            cmbBeginTime.DateTime = DateTime.Now.Date.AddDays(-1);
            cmbEndTime.DateTime = DateTime.Now.Date.AddDays(-1);

            // InitGridData must come before InitGridControl, because the latter loops over the key
            // and caption lists the former builds.
            InitAccount();
            InitReportType();
            InitGridData();
            InitGridControl();

            // Produces a name such as user_搜索词报表_日报_<begin yyyyMMdd>_<end yyyyMMdd>, the same
            // pattern ChangeDefaultExportFileName rebuilds when the inputs change.
            _defaultExportFileName = UserInfoHelper.GetInstance().Account.UserName + "_搜索词报表_" +
                                     cmbReportType.Text + "_" + cmbBeginTime.DateTime.ToString("yyyyMMdd") + "_" +
                                     cmbEndTime.DateTime.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Stops the last started fetch thread, if any, and then asks the grid to stop its own
        /// thread.
        /// </summary>
        public void CloseThread()
        {
            if (_workthread != null)
            {
                _workthread.Abort();
            }
            agGridControl.CloseThread();
        }
        #endregion

        #region private

        private void InitAccount()
        {
            accountList = new List<TalneVan>();
            foreach (TalneVan aginfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // Only accounts whose SE is Baidu, Google or Sogou are kept. The next three checks
                // then drop specific media and channel pairs by MediaId.
                if (aginfo.SE != (int)MediaType.Baidu && aginfo.SE != (int)MediaType.Google && aginfo.SE != (int)MediaType.Sogou) continue;
                if (aginfo.MediaId == (int)MediaType.Baidu && aginfo.ChannelId == 47) continue;
                if (aginfo.MediaId == (int)MediaType.Sogou && aginfo.ChannelId == 19) continue;
                if (aginfo.MediaId == (int)MediaType.Shenma && aginfo.ChannelId == 80) continue;
                accountList.Add(aginfo);
            }
        }

        /// <summary>
        /// Each column is put in a new band of its own and bands are hidden, so the banded grid
        /// looks like a flat one.
        /// </summary>
        private void AddGridCol(string key, string caption, bool isVisible, string datatype)
        {
            agGridControl.Grid.OptionsView.ColumnAutoWidth = false;

            var gridBand = agGridControl.Grid.Bands.Add();

            var gridCol = agGridControl.Grid.Columns.Add();
            gridCol.Name = "gridCol_" + key;
            gridCol.Caption = caption;
            gridCol.FieldName = key;
            gridCol.OptionsColumn.AllowEdit = false;
            gridCol.OptionsColumn.AllowMove = false;
            gridCol.OptionsColumn.AllowShowHide = false;
            gridCol.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridCol.Visible = isVisible;
            gridCol.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            // Float columns show two decimals, so 3.14159 displays as 3.14.
            if (datatype == "float")
            {
                gridCol.DisplayFormat.FormatType = FormatType.Custom;
                gridCol.DisplayFormat.FormatString = "0.00";
            }
            gridBand.Columns.Add(gridCol);
            agGridControl.Grid.OptionsView.ShowBands = false;
        }

        private void InitReportType()
        {
            cmbReportType.Properties.Items.Clear();

            // The item value is the string later passed as the time argument to GetAGSearchWord;
            // for example, 周报 sends "4".
            cmbReportType.Properties.Items.Add(new ImageComboBoxItem("日报", "5"));
            cmbReportType.Properties.Items.Add(new ImageComboBoxItem("周报", "4"));
            cmbReportType.Properties.Items.Add(new ImageComboBoxItem("月报", "3"));
            cmbReportType.Properties.Items.Add(new ImageComboBoxItem("请求时间段汇总", "8"));

            cmbReportType.SelectedIndex = 0;
        }

        private void InitGridData()
        {
            _dt = new DataTable();
            _dt.Columns.Add("date");
            _dt.Columns.Add("media");
            _dt.Columns.Add("accname");
            _dt.Columns.Add("plan");
            _dt.Columns.Add("unit");
            _dt.Columns.Add("keyword");
            _dt.Columns.Add("matchtype");
            _dt.Columns.Add("searchword");
            _dt.Columns.Add("revenue", typeof(float));

            _columnkey = new List<string>
								{
									"date",
									"media",
									"accname",
									"plan",
									"unit",
									"keyword",
									"matchtype",
									"searchword",
									"revenue"
								};
            _columncaption = new List<string>
										 {
											 "日期",
											 "媒体",
											 "账户",
											 "计划",
											 "单元",
											 "关键词",
											 "匹配方式",
											 "搜索词",
											 "收益"
										 };

            // Each custom column becomes a float column named by position. Two custom columns give
            // col0 and col1, for 11 columns in all, with captions taken from the custom column
            // names.
            if (UserInfoHelper.GetInstance().Custom.CustomCols != null)
                for (int i = 0; i < UserInfoHelper.GetInstance().Custom.CustomCols.Count; i++)
                {
                    var coltitle = "col" + i;

                    _dt.Columns.Add(coltitle, typeof(float));
                    _columnkey.Add(coltitle);
                    _columncaption.Add(UserInfoHelper.GetInstance().Custom.CustomCols[i].Name);
                }
        }

        private void InitGridControl()
        {
            agGridControl.SortColumn = "date";
            var filterColumnList = new List<AGFilterColumn>();
            var agGridHeaderList = new List<AGGridHeader>();
            // Walks the parallel lists once, building the export header, the filter column and the
            // visible grid column for each index.
            for (int i = 0; i < _columncaption.Count; i++)
            {
                InitExportData(_columncaption[i], agGridHeaderList);
                var col = new AGFilterColumn { ColumnCaption = _columncaption[i], ColumnKey = _columnkey[i] };
                // The type is picked by key for date and by caption for the text columns. Anything
                // else falls to float, including 媒体, 收益 and every custom column, and so gets the
                // 0.00 format in AddGridCol.
                if (col.ColumnKey == "date")
                {
                    col.ColumnType = "date";
                }
                else if (_columncaption[i] == "账户" || _columncaption[i] == "计划" ||
                         _columncaption[i] == "单元" || _columncaption[i] == "关键词" ||
                         _columncaption[i] == "搜索词" ||
                         _columncaption[i] == "匹配方式")
                {
                    col.ColumnType = "string";
                }
                else
                {
                    col.ColumnType = "float";
                }
                filterColumnList.Add(col);
                AddGridCol(_columnkey[i], _columncaption[i], true, col.ColumnType);
            }

            agGridControl.FilterColumnList = filterColumnList;
            agGridControl.AGGridHeader = agGridHeaderList;
            agGridControl.ExportWorkSheetName = "搜索词";
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(agGridControl.Grid);
        }

        private void InitExportData(string columncaption, List<AGGridHeader> agGridHeaderList)
        {
            var header = new AGGridHeader { ColumnsCaption = columncaption };
            agGridHeaderList.Add(header);
        }

        private void btnGetData_ControlSelected(object sender)
        {
            // Each click starts a fresh background thread, so closing the app does not wait on it.
            _workthread = new Thread(GetData)
            { IsBackground = true };
            _workthread.Start();
        }

        #region thread delegate

        private void SetSearchWordData()
        {
            // Marshals the table assignment onto the UI thread, since the caller runs on the
            // worker thread.
            Invoke(new MethodInvoker(() => { agGridControl.DtAGGrid = _dt; }));
        }

        private void SetProgressVisible(Boolean visible)
        {
            progressBar.Visible = visible;
        }
        #endregion

        private void GetData()
        {
            agGridControl.setDataSource(null);
            var acclist = accountList;
            // Check reads the dates through Invoke and shows its own message, so a failed check
            // just ends the thread.
            if (!Check(acclist))
                return;
            Invoke(new MethodInvoker(() =>
                                      {
                                          agGridControl.SetGridNavigatorVisible(false);
                                          // Disables the inputs and export for the length of the
                                          // fetch; both completion branches below turn them back
                                          // on.
                                          panelleft.Enabled = agGridControl.BtnExportEnable = false;
                                      }));
            // Clears the rows but keeps the schema, so a repeat fetch reuses the columns from
            // InitGridData or from the last returned table.
            _dt.Clear();
            DateTime beginTime = cmbBeginTime.DateTime;
            DateTime endTime = cmbEndTime.DateTime;
            var item = cmbReportType.SelectedItem as ImageComboBoxItem;
            // With no report type selected no fetch happens, and the cleared table leads to the
            // zero-row branch below.
            if (item != null)
            {
                string time = item.Value.ToString();

                InitAgProgressBar();
                _baseSearchWord.ProgressBar = progressBar;
                // A non-null returned table replaces _dt. Later runs clear and pass in whatever this
                // call returned.
                var result = _baseSearchWord.GetAGSearchWord(_dt, acclist, beginTime, endTime, time);
                if (result != null)
                    _dt = result;
            }

            // Both branches set the bar to 100, hide it and re-enable the panel and export. Only
            // the non-empty branch rebinds through SetSearchWordData and shows the grid navigator.
            if (_dt != null)
            {
                MethodInvoker method = null;
                agGridControl.DtAGGrid = _dt;
                var rowCount = _dt.Rows.Count;
                if (rowCount > 0)
                {
                    SetSearchWordData();
                    method = delegate
                    {
                        progressBar.SetProgressBarValue(100);
                        SetProgressVisible(false);
                        // For 120 rows this shows 共获取数据120条, and the same text goes into the grid
                        // tip.
                        InfoBox.Show("共获取数据" + rowCount + "条");
                        panelleft.Enabled = agGridControl.BtnExportEnable = true;
                        agGridControl.LabelTipText = "共获取数据" + rowCount + "条";
                        agGridControl.SetGridNavigatorVisible(true);
                    };
                    Invoke(method);
                }
                else
                {
                    method = delegate
                    {
                        progressBar.SetProgressBarValue(100);
                        SetProgressVisible(false);
                        InfoBox.Show("没有获取到任何数据");
                        panelleft.Enabled = agGridControl.BtnExportEnable = true;
                        agGridControl.LabelTipText = "共获取数据0条";
                    };
                    Invoke(method);
                }
            }
        }

        private void InitAgProgressBar()
        {
            Invoke(new MethodInvoker(() =>
                                      {
                                          // Centers the bar in the control: at 949x487 with a
                                          // 407x96 bar it lands at (271, 195).
                                          progressBar.Location = new Point((Size.Width - progressBar.Size.Width) / 2,
                                              (Size.Height - progressBar.Size.Height) / 2);
                                          progressBar.Visible = true;
                                      }));
        }

        private Boolean Check(List<TalneVan> acclist)
        {
            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MinValue;

            Invoke(
                new MethodInvoker(
                    delegate
                    {
                        // startDate is given the end picker and endDate the begin picker, so the
                        // test below rejects an end date earlier than the begin date. Equal dates
                        // pass.
                        startDate = cmbEndTime.DateTime;
                        endDate = cmbBeginTime.DateTime;
                    }));

            // An empty or null selection fails before the date test, so only one message is shown.
            if (acclist == null || acclist.Count == 0)
            {
                InfoBox.Show("至少选择一个账户！");
                return false;
            }
            if (startDate < endDate)
            {
                InfoBox.Show("截止时间不能小于开始时间！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hooked to the report type and begin date changes, it pushes the rebuilt name straight to
        /// the grid's export default.
        /// </summary>
        private void ChangeDefaultExportFileName(object sender, EventArgs e)
        {
            _defaultExportFileName = UserInfoHelper.GetInstance().Account.UserName + "_搜索词报表_" +
                                     cmbReportType.Text + "_" + cmbBeginTime.DateTime.ToString("yyyyMMdd") + "_" +
                                     cmbEndTime.DateTime.ToString("yyyyMMdd");
            agGridControl.DefaultExportFileName = _defaultExportFileName;
        }
        #endregion
        private void checkNoneLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            FrmSelectAccountForSearchWord frmSelectAccountForSearchWord = new FrmSelectAccountForSearchWord();
            // The dialog is seeded with the current selection. Only an OK result replaces
            // accountList, and the link text then shows the count, e.g. 已选择3个账户.
            frmSelectAccountForSearchWord.MediaList = new List<int> { 1, 3, 10 };
            frmSelectAccountForSearchWord.SelectedList = accountList;
            if (frmSelectAccountForSearchWord.ShowDialog() == DialogResult.OK)
            {
                accountList = frmSelectAccountForSearchWord.SelectedList;
                checkNoneLink.Text = string.Format("已选择{0}个账户", accountList.Count);
            }
        }
    }
}

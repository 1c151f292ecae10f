/*
 * Shows conversion detail rows in a banded grid: one band of base columns plus the evtp columns
 * chosen for the selected item, followed by five click-level bands numbered 1 to 5. Init fills the
 * column-name lists, both combo boxes and the grid, along with the export header, filter and
 * delete-column metadata that agGridControl uses. The get-data button checks the dates, records
 * the chosen eid in basetracking.SelectedEidCols and starts a background thread running getData.
 * getData rebuilds the columns for that item, fetches allDatadt through basetracking and sends
 * every UI change back through Invoke or BeginInvoke. The key/caption lists must be filled by
 * initCols before any grid, export or filter setup reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using NorraTor.DataController.Report;
using NorraTor.Common;
using NorraTor.DataViewer.DataViewer;
using System.Threading;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace NorraTor.DataViewer.TrackingEvent
{
    /// <summary>
    /// 转化明细界面
    /// </summary>
    public partial class TrankingEventControl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Holds the selected eid map, the time level and the progress bar reference that getData
        /// hands over before fetching.
        /// </summary>
        BaseTrackingEvent basetracking = new BaseTrackingEvent();
        /// <summary>
        /// The table bound to the grid; initGrid rebuilds it on each fetch and getData then
        /// replaces it with the fetched result.
        /// </summary>
        DataTable allDatadt = null;
        /// <summary>
        /// View over allDatadt, recreated each time the table is built or replaced.
        /// </summary>
        DataView dvAllData = null;

        /// <summary>
        /// Each key list is paired by index with the caption list that follows it, so entry i of
        /// baseCols is shown as entry i of baseColsCN; both lists must keep the same length and
        /// order.
        /// </summary>
        List<string> baseCols;
        List<string> baseColsCN;
        List<string> evtPCols;
        List<string> evtPColsCN;
        List<string> levelCols;
        List<string> levelColsCN;
        System.Collections.Generic.Dictionary<string, string> ColumnTypeSettings = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// The last thread started by the get-data handler, or null if none was started;
        /// CloseThread acts on it.
        /// </summary>
        Thread workthread;
        /// <summary>
        /// Built by ChangeDefaultExportFileName and pushed to agGridControl.DefaultExportFileName.
        /// </summary>
        private string _defaultExportFileName = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TrankingEventControl()
        {

            //跨线程操作集合
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
            InitializeComponent();
        }


        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Both dates default to yesterday at 00:00. getData's non-IsKudu path stretches the
            // end to 23:59:59, so the default range is one whole day. Each assignment can raise
            // EditValueChanged, which the designer wires to ChangeDefaultExportFileName.
            timeBegin_TrackingEvt.DateTime = DateTime.Now.Date.AddDays(-1);
            timeEnd_TrackingEvt.DateTime = DateTime.Now.Date.AddDays(-1);
            // Must run first: initGrid, initExportData, initFilterColumnList and
            // initDeleteColumnNameList all index into these lists. evtPCols starts empty, so no
            // evtp columns appear until getData fills it.
            initCols();
            // Setting SelectedIndex to 0 inside this call raises SelectedValueChanged, so the
            // export file name is rebuilt with the "7天" level.
            initCmbTrackingEvtTimeLevel();
            // May disable the get-data button and export when the user has no eid entries.
            initItems();

            // Called on the UI thread here, so the grid is built synchronously rather than posted
            // with BeginInvoke.
            initGrid();
            //默认按日期排序
            this.agGridControl.SortColumn = "evtdate";
            // Invoke from the UI thread runs the assignment directly.
            initExportData();
            initFilterColumnList();
            initDeleteColumnNameList();
            agGridControl.ExportWorkSheetName = "转化明细";
            pnlpicture.Visible = false;
        }

        /// <summary>
        /// 关闭线程
        /// </summary>
        public void CloseThread()
        {
            // Does nothing when the button was never clicked.
            if (workthread != null)
            {
                workthread.Abort();
            }
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        delegate void InitGridDelegate();
        private void initGrid()
        {
            // When getData calls this from the worker thread, BeginInvoke queues the rebuild on
            // the UI thread and returns at once, so the caller does not wait for the new table.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitGridDelegate(this.initGrid));
            }
            else
            {
                //初始化表格控件，创建列
                allDatadt = new DataTable();
                this.dvAllData = new DataView(allDatadt);
                allDatadt.Columns.Add("rKey");
                allDatadt.Columns.Add("uKey");
                this.agGridControl.Grid.OptionsView.ColumnAutoWidth = false;
                // Clearing columns and bands keeps repeated rebuilds, one per fetch, from piling
                // up duplicates.
                this.agGridControl.Grid.Columns.Clear();
                this.agGridControl.Grid.Bands.Clear();
                // The base band must be added first so the band order matches the header order
                // built in initExportData: 转化 first, then 一次 to 五次.
                addGridBaseCol(); //表格基础列
                addGridLevelCol(1, "一次点击");
                addGridLevelCol(2, "二次点击");
                addGridLevelCol(3, "三次点击");
                addGridLevelCol(4, "四次点击");
                // With seven level keys, the five calls add 35 columns, from indate_1 through
                // uname_5.
                addGridLevelCol(5, "五次点击");

                // Binds the freshly built, empty table to the grid.
                resetDataSource();

#region 增加自定义筛选设置
                //添加自定义筛选设置
                CustomFilterSetting.SetGridViewColumnFilter(agGridControl.Grid);
#endregion 增加自定义筛选设置
            }
        }

        #region 加载备份功能自定义筛选列
        /// <summary>
                /// 加载导出自定义筛选列
                /// </summary>
        private void initFilterColumnList()
        {
            // Filter entries follow the grid's column order: base columns, then evtp columns, then
            // level columns.
            List<AGFilterColumn> filterList = new List<AGFilterColumn>();
            for (int i = 0; i < baseCols.Count; i++)
            {
                AGFilterColumn filterColumn = new AGFilterColumn();
                filterColumn.ColumnCaption = baseColsCN[i];
                filterColumn.ColumnKey = baseCols[i];
                // The column type is chosen by caption text, so renaming "日期" in initCols would
                // turn this column's filter into a string filter.
                if (baseColsCN[i] == "日期")
                {
                    filterColumn.ColumnType = "date";
                }
                else
                {
                    filterColumn.ColumnType = "string";
                }
                filterList.Add(filterColumn);
            }


            //媒体转化列CN names

            for (int t = 0; t < evtPCols.Count; t++)
            {
                AGFilterColumn filterColumn = new AGFilterColumn();
                filterColumn.ColumnCaption = evtPColsCN[t];
                filterColumn.ColumnKey = evtPCols[t];

                filterColumn.ColumnType = "string";
                filterList.Add(filterColumn);
            }

            // j runs from 1 to 5 to match the level suffixes that addGridLevelCol appends. For
            // example, j=2 and k=0 give caption "点击时间(2)", key "indate_2" and type date.
            for (int j = 1; j < 6; j++)
            {
                for (int k = 0; k < levelCols.Count; k++)
                {
                    AGFilterColumn filterColumn = new AGFilterColumn();
                    filterColumn.ColumnCaption = levelColsCN[k] + "(" + j + ")";
                    filterColumn.ColumnKey = levelCols[k] + "_" + j;
                    if (levelColsCN[k] == "点击时间")
                    {
                        filterColumn.ColumnType = "date";
                    }
                    else
                    {
                        filterColumn.ColumnType = "string";
                    }
                    filterList.Add(filterColumn);
                }
            }
            this.agGridControl.FilterColumnList = filterList;
        }

        #endregion 加载备份功能自定义筛选列

        /// <summary>
        /// 获取媒体转化列
        /// </summary>
        private void getEvtpColumns()
        {
            // Reset on each call so evtp columns from a previously chosen item do not carry over.
            evtPCols = new List<string>();
            evtPColsCN = new List<string>();
            // If there are no EidCols, both lists stay empty and only base and level columns are
            // shown.
            if (UserInfoHelper.GetInstance().Custom.EidCols != null)
            {
                int eidvalue = -1;
                // The item value is the Eid stored as a string by initItems; if it cannot be
                // parsed, the lists stay empty.
                if (int.TryParse(((DevExpress.XtraEditors.Controls.ComboBoxItem)this.cmbItems.SelectedItem).Value.ToString(), out eidvalue))
                {
                    for (int i = 0; i < UserInfoHelper.GetInstance().Custom.EidCols.Count; i++)
                    {
                        // Only the first entry with a matching Eid is used, because of the break
                        // below.
                        if (UserInfoHelper.GetInstance().Custom.EidCols[i].Eid == eidvalue)
                        {
                            // Each of the four slots is added only when its caption is non-empty,
                            // with a fixed key, so keys and captions stay paired. For example,
                            // Evtp1 "A", Evtp2 empty and Evtp3 "C" give evtPCols = evtp1, evtp3.
                            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp1))
                            {
                                evtPCols.Add("evtp1");
                                evtPColsCN.Add(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp1);
                            }
                            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp2))
                            {
                                evtPCols.Add("evtp2");
                                evtPColsCN.Add(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp2);
                            }
                            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp3))
                            {
                                evtPCols.Add("evtp3");
                                evtPColsCN.Add(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp3);
                            }
                            if (!string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp4))
                            {
                                evtPCols.Add("evtp4");
                                evtPColsCN.Add(UserInfoHelper.GetInstance().Custom.EidCols[i].Evtp4);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加标题栏列
        /// </summary>
        /// <param name="key">列字段</param>
        /// <param name="caption">显示文本</param>
        /// <param name="isVisible">是否可见</param>
        /// <returns></returns>
        private BandedGridColumn addGridCol(string key, string caption, bool isVisible)
        {
            // Columns are created read-only, cannot be moved or hidden, and can be sorted; the
            // caller attaches each one to a band.
            BandedGridColumn colshowNewEq = this.agGridControl.Grid.Columns.Add();
            colshowNewEq.Name = "gridCol_" + key;
            colshowNewEq.Caption = caption;
            // FieldName binds the column to the DataTable column with the same key, so every key
            // passed here must also be added to allDatadt.
            colshowNewEq.FieldName = key;
            colshowNewEq.OptionsColumn.AllowMove = false;
            colshowNewEq.OptionsColumn.AllowEdit = false;
            colshowNewEq.OptionsColumn.AllowShowHide = false;
            colshowNewEq.OptionsColumn.AllowSort = DefaultBoolean.True;
            colshowNewEq.Visible = isVisible;
            colshowNewEq.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colshowNewEq.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colshowNewEq.DisplayFormat.FormatString = "0.00%";
            return colshowNewEq;
        }

        /// <summary>
        /// 初始化各种列
        /// </summary>
        private void initCols()
        {
            //表头基础列
            baseCols = new List<string>();
            baseColsCN = new List<string>();
            // The "日期" caption is matched in initFilterColumnList to give this column a date
            // filter.
            baseCols.Add("evtdate");
            baseCols.Add("evt");
            baseColsCN.Add("日期");
            baseColsCN.Add("转化项目");
            //转化媒体列
            evtPCols = new List<string>();
            evtPColsCN = new List<string>();
            //时间级别表头列
            levelCols = new List<string>();
            levelColsCN = new List<string>();
            // Level keys get a "_N" suffix per level in the grid and table; initFilterColumnList
            // matches the "点击时间" caption to give these columns a date filter.
            levelCols.Add("indate");
            levelCols.Add("accname");
            levelCols.Add("des2");
            levelCols.Add("des3");
            levelCols.Add("des4");
            levelCols.Add("des5");
            levelCols.Add("uname");
            levelColsCN.Add("点击时间");
            levelColsCN.Add("账户");
            levelColsCN.Add("媒体");
            levelColsCN.Add("计划");
            levelColsCN.Add("单元");
            levelColsCN.Add("关键词");
            levelColsCN.Add("优化组");
        }

        /// <summary>
        /// 添加表格基础列
        /// </summary>
        private void addGridBaseCol()
        {
            // The caption "转化" is also used as the first export header in initExportData.
            GridBand gbandBase = this.agGridControl.Grid.Bands.Add();
            gbandBase.Name = "base";
            gbandBase.Caption = "转化";
            gbandBase.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbandBase.OptionsBand.AllowMove = false;
            BandedGridColumn colshowNewEq;
            for (int i = 0; i < baseCols.Count; i++)
            {
                colshowNewEq = addGridCol(baseCols[i], baseColsCN[i], true);
                gbandBase.Columns.Add(colshowNewEq);
                allDatadt.Columns.Add(baseCols[i]);
            }
            // All four evtp columns are always in the table, even when the grid shows fewer;
            // initDeleteColumnNameList keeps the unshown ones out of export.
            allDatadt.Columns.Add("evtp1");
            allDatadt.Columns.Add("evtp2");
            allDatadt.Columns.Add("evtp3");
            allDatadt.Columns.Add("evtp4");
            // Only the evtp columns picked by getEvtpColumns get grid columns, placed in the base
            // band after the base columns.
            for (int i = 0; i < evtPCols.Count; i++)
            {
                colshowNewEq = addGridCol(evtPCols[i], evtPColsCN[i], true);
                gbandBase.Columns.Add(colshowNewEq);
            }
        }

        /// <summary>
        /// 添加时间级别列
        /// </summary>
        /// <param name="level">级别</param>
        /// <param name="caption">级别列表头</param>
        private void addGridLevelCol(int level, string caption)
        {
            GridBand gbandBase = this.agGridControl.Grid.Bands.Add();
            gbandBase.Name = "level_" + level;
            gbandBase.Caption = caption;
            gbandBase.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbandBase.OptionsBand.AllowMove = false;
            BandedGridColumn colshowNewEq;
            for (int i = 0; i < levelCols.Count; i++)
            {
                // For example, level 3 gives key "accname_3" with the plain caption "账户"; the band
                // caption carries the level.
                colshowNewEq = addGridCol(levelCols[i] + "_" + level, levelColsCN[i], true);
                gbandBase.Columns.Add(colshowNewEq);
                allDatadt.Columns.Add(levelCols[i] + "_" + level);
            }
        }

        /// <summary>
        /// 设置“转化时长”下拉框item
        /// </summary>
        private void initCmbTrackingEvtTimeLevel()
        {
            this.cmbTrackingEvtTimeLevel.Properties.Items.Clear();
            // Values "0", "1" and "2" are strings; getData passes the selected one to
            // basetracking.TrackingEvtTimeLevel, so picking 14天 passes "1".
            this.cmbTrackingEvtTimeLevel.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("7天", "0"));
            this.cmbTrackingEvtTimeLevel.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("14天", "1"));
            this.cmbTrackingEvtTimeLevel.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("30天", "2"));
            this.cmbTrackingEvtTimeLevel.SelectedIndex = 0;
        }

        /// <summary>
        /// 设置“转化设置”下拉框item
        /// </summary>
        private void initItems()
        {
            this.cmbItems.Properties.Items.Clear();
            // Each entry becomes an item whose text is Ename and whose value is Eid as a string;
            // the button handler, getEvtpColumns and getData parse it back with int.TryParse.
            for (int i = 0; i < UserInfoHelper.GetInstance().Custom.EidCols.Count; i++)
            {
                this.cmbItems.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(UserInfoHelper.GetInstance().Custom.EidCols[i].Ename, UserInfoHelper.GetInstance().Custom.EidCols[i].Eid.ToString()));
            }
            if (UserInfoHelper.GetInstance().Custom.EidCols.Count > 0)
                this.cmbItems.SelectedIndex = 0;
            else
            {
                // With no entries there is nothing to fetch, so the get-data button and export are
                // disabled.
                this.cmbItems.Text = "（无）";
                this.agGridControl.BtnExportEnable = this.btngetData.Enabled = false;
            }
        }

        /// <summary>
        /// 初始化进度条对象
        /// </summary>
        /// <param name="progressName"></param>
        /// <param name="msg"></param>
        private void initProgress(string progressName, string msg)
        {
            this.progressBar.Init(progressName, msg, 0, 0, 100);
            // Centers the bar in the control. With the designer sizes of 949×487 and 407×96, this
            // gives (271, 195), because integer division turns 195.5 into 195.
            this.progressBar.Location = new Point((this.Size.Width - this.progressBar.Size.Width) / 2, (this.Size.Height - this.progressBar.Size.Height) / 2);
            this.progressBar.Visible = true;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        private void getData()
        {
            // Runs on workthread. Each UI change is wrapped in Invoke, which waits for the UI
            // thread. The bar goes up by 10, 8 and 8, is then set to 96 and finally to 100.
            this.Invoke(new MethodInvoker(() =>
            {
                this.agGridControl.SetGridNavigatorVisible(false);
                initProgress("正在获取数据", "正在获取数据");
                this.progressBar.AddProgressBarValue(10);
            }));
            // Must run before initGrid, initExportData and initDeleteColumnNameList so they see
            // the chosen item's evtp columns.
            getEvtpColumns();
            this.Invoke(new MethodInvoker(() =>
            {
                this.progressBar.AddProgressBarValue(8);
                basetracking.AGProgressBar = this.progressBar;
            }));

            this.basetracking.TrackingEvtTimeLevel = ((DevExpress.XtraEditors.Controls.ComboBoxItem)this.cmbTrackingEvtTimeLevel.SelectedItem).Value.ToString();
            // From this thread, initGrid is queued with BeginInvoke, while initExportData and
            // initDeleteColumnNameList wait on Invoke.
            initGrid();
            initExportData();
            initDeleteColumnNameList();

            this.Invoke(new MethodInvoker(() =>
            {
                this.progressBar.AddProgressBarValue(8);
            }));

            allDatadt.Clear();

            this.Invoke(new MethodInvoker(()=>
            {
                // Disables the condition panel, which contains btngetData, and export while
                // fetching; the last Invoke turns both back on.
                this.pnlLeft.Enabled = this.agGridControl.BtnExportEnable = false;
            }));
            // The non-IsKudu path passes an inclusive end and all SelectedEidCols keys: an end day
            // D becomes D 23:59:59. The other path passes the end date at 00:00 and the single eid
            // parsed from cmbItems.
            if (!UserInfoHelper.GetInstance().Account.IsKudu)
            {
                allDatadt = this.basetracking.GetTrackingEventData(allDatadt, timeBegin_TrackingEvt.DateTime.Date,
                    timeEnd_TrackingEvt.DateTime.Date.AddDays(1).AddSeconds(-1), this.basetracking.SelectedEidCols.Keys.ToArray());
            }
            else
            {
                int eid = -1;
                int.TryParse(((DevExpress.XtraEditors.Controls.ComboBoxItem)this.cmbItems.SelectedItem).Value.ToString(), out
                     eid);
                allDatadt = this.basetracking.GetTrackingEventDataForKudu(allDatadt, timeBegin_TrackingEvt.DateTime.Date, timeEnd_TrackingEvt.DateTime.Date, eid);
            }

            this.Invoke(new MethodInvoker(() =>
            {
                this.progressBar.SetProgressBarValue(96);
                this.progressBar.Visible = false;
            }));

            // A null result shows no message but still reaches the final Invoke that re-enables
            // the panel.
            if (allDatadt != null)
            {
                MethodInvoker a = null;
                // The count is captured outside the lambda, so the message reports this fetch, for
                // example "共获取数据120条" for 120 rows.
                int rowCount = allDatadt.Rows.Count;
                if (rowCount > 0)
                {
                    // Rebinding goes through resetDataSource, which BeginInvoke queues from this
                    // thread.
                    this.dvAllData = new DataView(allDatadt);
                    resetDataSource();
                    a = new MethodInvoker(() =>
                   {
                       showMsg(string.Format("共获取数据{0}条", rowCount));
                       this.agGridControl.LabelTipText = string.Format("共获取数据{0}条", rowCount);
                       this.agGridControl.SetGridNavigatorVisible(true);
                   });
                    this.Invoke(a);
                }
                else
                {
                    if (a == null)
                    {
                        // For zero rows, the navigator stays hidden because it was turned off at
                        // the start of the fetch.
                        a = new MethodInvoker(() =>
                        {
                            showMsg("没有获取到任何数据");
                            this.agGridControl.LabelTipText = "共获取数据0条";
                        });
                    }
                    this.Invoke(a);
                }
            }
            // Reached on every path that does not throw, so the panel and export are re-enabled
            // after any completed fetch.
            this.Invoke(new MethodInvoker(() =>
            {
                this.pnlLeft.Enabled = this.agGridControl.BtnExportEnable = true;
                this.progressBar.SetProgressBarValue(100);
                this.progressBar.Visible = false;
            }));

        }

        /// <summary>
        /// 弹出消息框
        /// </summary>
        /// <param name="msg"></param>
        private void showMsg(string msg)
        {
            // Callers run this inside Invoke, so the box appears on the UI thread.
            InfoBox.Show(msg);
        }

        delegate void ResetDSDelegate();
        private void resetDataSource()
        {
            // Same pattern as initGrid: the queued call binds allDatadt as it is when the UI
            // thread runs it, not when the call was requested.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ResetDSDelegate(this.resetDataSource));
            }
            else
            {
                this.agGridControl.DtAGGrid = allDatadt;
            }
        }

        /// <summary>
        /// “获取数据”按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        private void btngetData_ControlSelected(object sender)
        {            
            // Compares full DateTime values, time of day included, and returns before any thread
            // starts.
            if (timeBegin_TrackingEvt.DateTime > timeEnd_TrackingEvt.DateTime)
            {
                InfoBox.Show("开始时间不能大于截止时间！");
                return;
            }
            //先获取用户选择的转化设置项

            int eid = -1; ;
            // Replaced on each click, so it holds only the current item: its eid mapped to the
            // combo text.
            basetracking.SelectedEidCols = new Dictionary<int, string>();
            if (int.TryParse(((DevExpress.XtraEditors.Controls.ComboBoxItem)this.cmbItems.SelectedItem).Value.ToString(), out
                eid))
            {
                basetracking.SelectedEidCols.Add(
                    eid,
                    this.cmbItems.Text);
            }
            else
                return;

            // Marked as background so it does not keep the process alive on exit; the reference is
            // kept for CloseThread.
            workthread = new Thread(new ThreadStart(getData));
            workthread.IsBackground = true;
            workthread.Start();
        }

        /// <summary>
        /// 初始化导出数据
        /// </summary>
        private void initExportData()
        {

#region 多级表头
            
            // Mirrors the band layout: one "转化" header with base then evtp captions, followed by
            // five level headers with the seven level captions each, six headers in all.
            List<AGGridHeader> agGridHeaderList = new List<AGGridHeader>();
            AGGridHeader agGridHeader;
            agGridHeader = new AGGridHeader();
                agGridHeader.ColumnsCaption = "转化";
                agGridHeader.ChildcolsCaption = new List<string>();
                for (int t = 0; t < baseCols.Count; t++)
                {
                    agGridHeader.ChildcolsCaption.Add(baseColsCN[t]);
                }
                for (int t = 0; t < evtPCols.Count; t++)
                {
                    agGridHeader.ChildcolsCaption.Add(evtPColsCN[t]);
                }
                agGridHeaderList.Add(agGridHeader);
            // i runs from 1 to 5 with the same captions that initGrid passes to addGridLevelCol.
            for (int i = 1; i < 6; i++)
            {
                agGridHeader = new AGGridHeader();
                if (i == 1)
                {
                    agGridHeader.ColumnsCaption = "一次点击";
                }
                else if (i == 2)
                {
                    agGridHeader.ColumnsCaption = "二次点击";
                }
                else if (i == 3)
                {
                    agGridHeader.ColumnsCaption = "三次点击";
                }
                else if (i == 4)
                {
                    agGridHeader.ColumnsCaption = "四次点击";
                }
                else if (i == 5)
                {
                    agGridHeader.ColumnsCaption = "五次点击";
                }
                agGridHeader.ChildcolsCaption = new List<string>();
                for (int t = 0; t < levelCols.Count; t++)
                {
                    agGridHeader.ChildcolsCaption.Add(levelColsCN[t]);
                }
                agGridHeaderList.Add(agGridHeader);
            }
            // Invoke lets this run from getData's worker thread as well as from Init on the UI
            // thread.
            this.Invoke(new MethodInvoker(() =>
               {
                   this.agGridControl.AGGridHeader = agGridHeaderList;
               }));
#endregion
        }

        /// <summary>
        /// 设置商导出数据时，需要忽略的列信息
        /// </summary>
        private void initDeleteColumnNameList()
        {
            // rKey and uKey are always left out of export, and evtpN is left out when it is not in
            // evtPCols. For example, evtPCols {evtp1, evtp3} leaves out rKey, uKey, evtp2 and
            // evtp4.
            List<string> deleteColumnNameList = new List<string>();
            deleteColumnNameList.Add("rKey");
            deleteColumnNameList.Add("uKey");
            string deleteName = "evtp";
            for (int j = 1; j < 5; j++)
            {
                deleteName = "evtp" + j;
                if (!evtPCols.Contains(deleteName))
                {
                    deleteColumnNameList.Add(deleteName);
                }
            }
            this.Invoke(new MethodInvoker(() =>
            {
                this.agGridControl.DeleteColumnNameList = deleteColumnNameList;
            }));
        }

        private void pnlpicture_Click(object sender, EventArgs e)
        {
            // The Tag stores the panel state as "max" or "min"; this handler serves both
            // pnlpicture and lblTitle clicks.
            if (pnlLeft.Tag.ToString().ToLower() == "max")//如果需要将左侧条件区域隐藏
            {
                //panel显示此图片，点击此panel，显示panel
                pnlTracking.Visible = false;
                this.lblTitle.Text = "点击展开设置条件";
                // A width of 20 leaves a strip for clicking the panel again; 225 restores the
                // designer width.
                pnlLeft.Width = 20;
                pnlLeft.Tag = "min";
            }
            else//如果需要将左侧条件区域显示
            {
                pnlTracking.Visible = true;
                this.lblTitle.Text = "点击隐藏条件";
                pnlLeft.Width = 225;
                pnlLeft.Tag = "max";
            }
        }

        private void ChangeDefaultExportFileName(object sender, EventArgs e)
        {
            // Wired to both date editors and the level combo. The result is the user name +
            // "_转化明细_" + the level text + the begin and end dates as yyyyMMdd, joined by
            // underscores.
            this._defaultExportFileName =
                            UserInfoHelper.GetInstance().Account.UserName + "_转化明细_" +
                            this.cmbTrackingEvtTimeLevel.Text + "_" +
                            timeBegin_TrackingEvt.DateTime.ToString("yyyyMMdd") + "_" +
                            timeEnd_TrackingEvt.DateTime.ToString("yyyyMMdd");
            this.agGridControl.DefaultExportFileName = this._defaultExportFileName;
        }

    }
}

/*
 * Runs a two-period comparison for the analysis page. taskGetCompareData locks the inputs and
 * draws a line graph that lays the first period against the second by day offset. It then fetches
 * account, plan, unit, keyword and creative reports for both date ranges and stores each merged
 * table in _dt by level key. Along the way it posts UI changes to the UI thread through Invoke.
 * The summary level "all" is built from the account table by summing each target per period and
 * recomputing cpc, ctr and roi from those totals. Binding pushes filtered DataViews into the
 * grids, column captions are set to the two time spans, and number formats are chosen from the
 * data.
 */
namespace NorraTor.DataViewer.Graph
{
    using NorraTor.Common;
    using NorraTor.Controls;
    using NorraTor.Controls.Graph;
    using NorraTor.DataController.Customer;
    using NorraTor.DDL;
    using NorraTor.Entity;
    using NorraTor.RES;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using log4net;
    using log4net.Config;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class AnalyseDataGraph : BaseOperationControl
    {
        /// <summary>
        /// Shows the comparison chart on a new tab page. Both series share xx as their X values, so
        /// day N of period 2 is plotted over day N of period 1 whatever their calendar dates. Each
        /// line is labelled with its own start date.
        /// </summary>
        private void addComparePage(object[] xx, double[] yy1, double[] yy2, int len)
        {
            AGLineGraph item = new AGLineGraph {
                Dock = DockStyle.Fill
            };
            // Removes each page it visits whose name is not pageGraph's; pageGraph itself stays.
            for (int i = 0; i < this.tabGraph.TabPages.Count; i++)
            {
                if (this.tabGraph.TabPages[i].Name == this.pageGraph.Name)
                {
                    continue;
                }
                this.tabGraph.TabPages.RemoveAt(i);
            }
            // The title combines the data type text with both date ranges, each date formatted as
            // yyyy.MM.dd.
            XtraTabPage page = new XtraTabPage {
                Text = string.Format("{0} {1}-{2}对比{3}-{4}", new object[] { this.cmbDataType.Text, this.timeBegin1.DateTime.ToString("yyyy.MM.dd"), this.timeEnd1.DateTime.ToString("yyyy.MM.dd"), this.timeBegin2.DateTime.ToString("yyyy.MM.dd"), this.timeEnd2.DateTime.ToString("yyyy.MM.dd") })
            };
            page.Controls.Add(item);
            this.tabGraph.TabPages.Add(page);
            this.tabGraph.SelectedTabPage = page;
            // LineVisible is set to true, so the full rectangle is enabled and the real rectangle
            // disabled; the two flags are always set opposite to each other.
            item.AllLineInfo.Clear();
            item.LineVisible = true;
            item.IsEnableDrawFullRectangle = item.LineVisible;
            item.IsEnableDrawRealRectangle = !item.LineVisible;
            item.Title = "AG数据统计对比表";
            item.XTitle = "时间";
            item.YTitle = this.cmbDataType.Text.ToString();
            item.StartValue = 0.0;
            // StartValue to EndValue covers at most 15 days plus one, while MinValue to MaxValue
            // spans all len days plus one. For len 31 these are 0 to 16 and 0 to 32; for len 7
            // both are 0 to 8.
            item.EndValue = Math.Min(len, 15.0) + 1.0;
            item.MinValue = 0.0;
            item.MaxValue = len + 1.0;
            LineInfo line1 = new LineInfo {
                LineLabel = this.timeBegin1.DateTime.Date.ToString("yyyy-MM-dd"),
                Y = yy1,
                X = xx,
                PointSymbolType = ZedGraph.SymbolType.Circle,
                LineColor = Color.FromArgb(253, 143, 70),
                PointSymbolColor = Color.White
            };
            item.AllLineInfo.Add(line1);
            LineInfo line2 = new LineInfo {
                LineLabel = this.timeBegin2.DateTime.Date.ToString("yyyy-MM-dd"),
                Y = yy2,
                X = xx,
                PointSymbolType = ZedGraph.SymbolType.Circle,
                LineColor = Color.FromArgb(72, 218, 255),
                PointSymbolColor = Color.White
            };
            item.AllLineInfo.Add(line2);
            item.Draw();
        }

        private void drawCompareGraph()
        {
            // The day count comes from period 1 only and is inclusive: 1 Mar to 7 Mar gives 6 + 1
            // = 7. Period 2 is read over the same number of days from its own start, regardless of
            // timeEnd2.
            int len = this.timeEnd1.DateTime.Date.Subtract(this.timeBegin1.DateTime.Date).Days + 1;
            object[] xx = this.getCompareGraphXData(len);
            // Invoke posts the progress step to the UI thread and waits for it; the three steps in
            // this method add 15 in total.
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 5 });
            double[] yy1 = this.getCompareGraphYData(xx, this._dtCompare1, this.timeBegin1.DateTime.Date, len);
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 5 });
            double[] yy2 = this.getCompareGraphYData(xx, this._dtCompare2, this.timeBegin2.DateTime.Date, len);
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 5 });
            // The page is built through Invoke because it creates controls and adds them to
            // tabGraph.
            base.Invoke(new Action<object[], double[], double[], int>(this.addComparePage), new object[] { xx, yy1, yy2, len });
        }

        /// <summary>
        /// Builds the shared X axis as the day ordinals 1 to len, stored as boxed doubles: len 3
        /// gives 1.0, 2.0, 3.0.
        /// </summary>
        private object[] getCompareGraphXData(int len)
        {
            object[] objArray = new object[len];
            for (int i = 0; i < objArray.Length; i++)
            {
                objArray[i] = i + 1.0;
            }
            return objArray;
        }

        private double[] getCompareGraphYData(object[] xx, DataTable dt, DateTime startTime, int len)
        {
            // The end date is inclusive: a start of 1 Mar with len 7 asks for 1 Mar to 7 Mar.
            return this.getYAxisData(xx, dt, startTime, startTime.AddDays(len - 1));
        }

        /// <summary>
        /// Enables or disables the right panel and the left panel together. Off the UI thread it
        /// re-posts itself with BeginInvoke, which does not wait, so the change can land after the
        /// caller has moved on.
        /// </summary>
        private void workThreadDone(bool done)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new WorkThreadDoneDelegate(this.workThreadDone), new object[] { done });
            }
            else
            {
                this.splitContainer1.Panel2.Enabled = done;
                this.panelLeft.Enabled = done;
            }
        }

        private void hideGridNavigator()
        {
            // Turns off the embedded navigator of the six level grids on the UI thread before
            // loading starts.
            base.Invoke(new MethodInvoker(delegate {
                this.gridAll.UseEmbeddedNavigator = false;
                this.gridAccount.UseEmbeddedNavigator = false;
                this.gridPlan.UseEmbeddedNavigator = false;
                this.gridUnit.UseEmbeddedNavigator = false;
                this.gridKeyword.UseEmbeddedNavigator = false;
                this.gridCreative.UseEmbeddedNavigator = false;
            }));
        }

        private void taskGetCompareData()
        {
            // Removing the handler before adding it keeps exactly one subscription, however many
            // times a comparison is started.
            this.progressBar.ProgressStopped -= new NorraTor.Controls.ProgressStoppedEventHandler(this.agProgressBar_ProgressStopped);
            this.progressBar.ProgressStopped += new NorraTor.Controls.ProgressStoppedEventHandler(this.agProgressBar_ProgressStopped);
            this.hideGridNavigator();
            // initAGProgressBar is given 100. The increments that follow add 15 + 5 + 25 + 12 =
            // 57, and the final UI step sets the bar to 100 outright.
            base.Invoke(new Action<string, string, int>(this.initAGProgressBar), new object[] { "获取数据", "正在初始化", 100 });
            // Disables the input panels for the length of the load; they are enabled again after
            // getDataSource.
            this.workThreadDone(false);
            this._dtCompare1 = null;
            this._dtCompare2 = null;
            this.drawCompareGraph();
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 5 });
            // Clearing _dtAll makes setSumData rebuild the summary from the fresh account data
            // instead of rebinding the previous one.
            this._dtAll = null;
            int[] accids = this.getAccids();
            List<TalneVan> accountList = this.getAccountList();
            int device = 2;
            // device ends as the parsed value, or 0 when the editor's text is not an integer,
            // since TryParse writes 0 on failure.
            int.TryParse(this.deviceCmb.EditValue.ToString(), out device);
            base.Invoke(new Action<string>(this.progressBar.SetProgressBarMsg), new object[] { "正在获取账户数据" });
            // The five levels are fetched one after another, each for both date ranges, and each
            // stores its merged table in _dt under its key. The account level comes first, and the
            // summary built later is computed from it.
            this.getReportData("account", accids, accountList, this.timeBegin1.DateTime.Date, this.timeEnd1.DateTime.Date, this.timeBegin2.DateTime.Date, this.timeEnd2.DateTime.Date, device);
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 5 });
            base.Invoke(new Action<string>(this.progressBar.SetProgressBarMsg), new object[] { "正在获取计划数据" });
            this.getReportData("plan", accids, accountList, this.timeBegin1.DateTime.Date, this.timeEnd1.DateTime.Date, this.timeBegin2.DateTime.Date, this.timeEnd2.DateTime.Date, device);
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 5 });
            base.Invoke(new Action<string>(this.progressBar.SetProgressBarMsg), new object[] { "正在获取单元数据" });
            this.getReportData("unit", accids, accountList, this.timeBegin1.DateTime.Date, this.timeEnd1.DateTime.Date, this.timeBegin2.DateTime.Date, this.timeEnd2.DateTime.Date, device);
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 5 });
            base.Invoke(new Action<string>(this.progressBar.SetProgressBarMsg), new object[] { "正在获取关键词数据" });
            this.getReportData("keyword", accids, accountList, this.timeBegin1.DateTime.Date, this.timeEnd1.DateTime.Date, this.timeBegin2.DateTime.Date, this.timeEnd2.DateTime.Date, device);
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 5 });
            base.Invoke(new Action<string>(this.progressBar.SetProgressBarMsg), new object[] { "正在获取创意数据" });
            this.getReportData("creative", accids, accountList, this.timeBegin1.DateTime.Date, this.timeEnd1.DateTime.Date, this.timeBegin2.DateTime.Date, this.timeEnd2.DateTime.Date, device);
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 5 });
            base.Invoke(new Action<string>(this.progressBar.SetProgressBarMsg), new object[] { "正在获取总览数据" });
            // Binds only the tab currently selected; the other levels are bound by SetAllDatas at
            // the end.
            this.getDataSource();
            base.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), new object[] { 12 });
            this.workThreadDone(true);
            // After the load, the query inputs stay disabled, while download and reset are
            // enabled. Captions are refreshed before SetAllDatas binds and formats every level.
            base.Invoke(new MethodInvoker(delegate {
                this.btnDown.Enabled = true;
                this.deviceCmb.Enabled = this.btnCompare.Enabled = this.timeEnd2.Enabled = this.timeBegin2.Enabled = this.timeEnd1.Enabled = this.timeBegin1.Enabled = this.cmbDataType.Enabled = this.settingLinkLabel.Enabled = this.accoutText.Enabled = false;
                this.btnReset.Enabled = true;
                this.progressBar.SetProgressBarValue(100);
                this.progressBar.Visible = false;
                this.refreshGridColumnDes();
                this.SetAllDatas();
            }));
        }

        /// <summary>
        /// Renames the period columns of each banded grid in _grid to the matching time span text.
        /// A field name is tested for P1 before P2, so a name containing both gets period 1. For
        /// example, cost_P1 is captioned with GetTimeSpan(1).
        /// </summary>
        private void refreshGridColumnDes()
        {
            foreach (string key in this._grid.Keys)
            {
                BandedGridView view = this._grid[key];
                foreach (GridBand band in view.Bands)
                {
                    foreach (GridColumn column in band.Columns)
                    {
                        if ((column.FieldName != null) && column.FieldName.Contains("P1"))
                        {
                            column.Caption = this.GetTimeSpan(1);
                            continue;
                        }
                        if ((column.FieldName != null) && column.FieldName.Contains("P2"))
                        {
                            column.Caption = this.GetTimeSpan(2);
                        }
                    }
                }
            }
        }

        private void getReportData(string key, int[] accids, List<TalneVan> accList, DateTime startDate1, DateTime endDate1, DateTime startDate2, DateTime endDate2, int device)
        {
            // With no account ids nothing is fetched, and _dt[key] keeps its previous table.
            if ((accids != null) && (accids.Length != 0))
            {
                Dictionary<string, int> grainIDs = new Dictionary<string, int>();
                Dictionary<string, int> grainIDs2 = new Dictionary<string, int>();
                DataTable reportSumData = new DataTable();
                DataTable reportSumData2 = new DataTable();
                // Kudu accounts are queried by account objects, the others by ids. Either way each
                // period is fetched separately and yields its own grainIDs.
                if (!UserInfoHelper.GetInstance().Account.IsKudu)
                {
                    reportSumData = this.getReportSumData(key, accids, startDate1, endDate1, device, out grainIDs);
                    reportSumData2 = this.getReportSumData(key, accids, startDate2, endDate2, device, out grainIDs2);
                }
                else
                {
                    reportSumData = this.getReportSumDataForKudu(key, accList, startDate1, endDate1, device, out grainIDs);
                    reportSumData2 = this.getReportSumDataForKudu(key, accList, startDate2, endDate2, device, out grainIDs2);
                }
                // compareData merges the two period tables, with their grain maps, into the single
                // table stored for this level.
                this._dt[key] = this.compareData(reportSumData, grainIDs, reportSumData2, grainIDs2);
            }
        }

        /// <summary>
        /// Picks a numeric display format for each column of the level's grid from the data. A
        /// column where every row is null or parses as an integer gets ###,##0; any other gets
        /// ###,##0.00.
        /// </summary>
        private void setFormat(string key)
        {
            // formatdIC gets an empty dictionary for this key, created first if missing.
            if (!this.formatdIC.ContainsKey(key))
            {
                this.formatdIC.Add(key, new Dictionary<string, string>());
            }
            this.formatdIC[key].Clear();
            DataTable table = null;
            table = (key == "all") ? this._dtAll : this._dt[key];
            // intCounts counts, per column, the rows that are null or integer-like. A double 12.0
            // prints as 12 and counts, while 12.5 does not. For example, values 3, null and 12
            // over three rows give 3 of 3 and the integer format.
            Dictionary<string, int> intCounts = new Dictionary<string, int>();
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        if (!intCounts.ContainsKey(column.ColumnName))
                        {
                            intCounts.Add(column.ColumnName, 0);
                        }
                        if (!row.IsNull(column.ColumnName))
                        {
                            int parsed = -1;
                            if (int.TryParse(row[column.ColumnName].ToString(), out parsed))
                            {
                                intCounts[column.ColumnName] = intCounts[column.ColumnName] + 1;
                            }
                        }
                        else
                        {
                            intCounts[column.ColumnName] = intCounts[column.ColumnName] + 1;
                        }
                    }
                }
                // A table with no rows leaves intCounts empty, so no format is touched. Columns
                // not present in the grid are skipped as well.
                foreach (DataColumn column in table.Columns)
                {
                    if (intCounts.ContainsKey(column.ColumnName) && (this._grid[key].Columns.ColumnByFieldName(column.ColumnName) != null))
                    {
                        FormatInfo displayFormat = this._grid[key].Columns[column.ColumnName].DisplayFormat;
                        // Columns already displayed as percentages keep their format.
                        if (displayFormat.FormatString != "0.00%")
                        {
                            int count = intCounts[column.ColumnName];
                            displayFormat.FormatType = FormatType.Numeric;
                            if (count == table.Rows.Count)
                            {
                                displayFormat.FormatString = "###,##0";
                            }
                            else
                            {
                                displayFormat.FormatString = "###,##0.00";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the summed ratio rows of the summary with ratios of the summed totals, since
        /// adding per-account cpc, ctr or roi gives no meaningful total. ignoreRank is passed on to
        /// getCalculateColIndex to map target positions to rows. A missing target, or a cell that
        /// fails to parse, leaves its input at 0.
        /// </summary>
        private void setCalculateColValue(bool ignoreRank)
        {
            if ((this._dtAll != null) && (this._dtAll.Rows.Count != 0))
            {
                double value1 = 0.0;
                double value2 = 0.0;
                double diff = 0.0;
                double impress1 = 0.0;
                double impress2 = 0.0;
                double cost1 = 0.0;
                double cost2 = 0.0;
                double click1 = 0.0;
                double click2 = 0.0;
                double rev1 = 0.0;
                double rev2 = 0.0;
                // In each target row, P1 holds the period 1 total and P2 the period 2 total.
                int calculateColIndex = this.getCalculateColIndex("impress", ignoreRank);
                if (calculateColIndex != -1)
                {
                    double.TryParse(this._dtAll.Rows[calculateColIndex]["P1"].ToString(), out impress1);
                    double.TryParse(this._dtAll.Rows[calculateColIndex]["P2"].ToString(), out impress2);
                }
                calculateColIndex = this.getCalculateColIndex("click", ignoreRank);
                if (calculateColIndex != -1)
                {
                    double.TryParse(this._dtAll.Rows[calculateColIndex]["P1"].ToString(), out click1);
                    double.TryParse(this._dtAll.Rows[calculateColIndex]["P2"].ToString(), out click2);
                }
                calculateColIndex = this.getCalculateColIndex("cost", ignoreRank);
                if (calculateColIndex != -1)
                {
                    double.TryParse(this._dtAll.Rows[calculateColIndex]["P1"].ToString(), out cost1);
                    double.TryParse(this._dtAll.Rows[calculateColIndex]["P2"].ToString(), out cost2);
                }
                calculateColIndex = this.getCalculateColIndex("rev", ignoreRank);
                if (calculateColIndex != -1)
                {
                    double.TryParse(this._dtAll.Rows[calculateColIndex]["P1"].ToString(), out rev1);
                    double.TryParse(this._dtAll.Rows[calculateColIndex]["P2"].ToString(), out rev2);
                }
                calculateColIndex = this.getCalculateColIndex("cpc", ignoreRank);
                if (calculateColIndex != -1)
                {
                    // cpc is cost over clicks, or 0 when either is 0, rounded to two decimals by a
                    // format-and-parse round trip. Example: cost 100 over 40 clicks gives 2.5 and
                    // cost 90 over 45 gives 2.0, so P3 is 0.5 and P4 is 0.5 / 2.0 = 0.25.
                    value1 = ((cost1 != 0.0) && (click1 != 0.0)) ? (cost1 / click1) : 0.0;
                    value2 = ((cost2 != 0.0) && (click2 != 0.0)) ? (cost2 / click2) : 0.0;
                    double.TryParse(value1.ToString("F2"), out value1);
                    double.TryParse(value2.ToString("F2"), out value2);
                    this._dtAll.Rows[calculateColIndex]["P1"] = value1;
                    this._dtAll.Rows[calculateColIndex]["P2"] = value2;
                    diff = value1 - value2;
                    this._dtAll.Rows[calculateColIndex]["P3"] = diff;
                    // P4 is the change relative to period 2, or 0 when period 2's value is not
                    // positive.
                    if (value2 > 0.0)
                    {
                        this._dtAll.Rows[calculateColIndex]["P4"] = diff / value2;
                    }
                    else
                    {
                        this._dtAll.Rows[calculateColIndex]["P4"] = 0;
                    }
                }
                calculateColIndex = this.getCalculateColIndex("ctr", ignoreRank);
                if (calculateColIndex != -1)
                {
                    // ctr is clicks over impressions, rounded to two decimals, so 37 clicks over
                    // 1000 impressions gives 0.037, which is stored as 0.04.
                    value1 = ((click1 != 0.0) && (impress1 != 0.0)) ? (click1 / impress1) : 0.0;
                    value2 = ((click2 != 0.0) && (impress2 != 0.0)) ? (click2 / impress2) : 0.0;
                    double.TryParse(value1.ToString("F2"), out value1);
                    double.TryParse(value2.ToString("F2"), out value2);
                    this._dtAll.Rows[calculateColIndex]["P1"] = value1;
                    this._dtAll.Rows[calculateColIndex]["P2"] = value2;
                    diff = value1 - value2;
                    // Only ctr also rounds its difference to two decimals.
                    double.TryParse(diff.ToString("F2"), out diff);
                    this._dtAll.Rows[calculateColIndex]["P3"] = diff;
                    if (value2 > 0.0)
                    {
                        this._dtAll.Rows[calculateColIndex]["P4"] = diff / value2;
                    }
                    else
                    {
                        this._dtAll.Rows[calculateColIndex]["P4"] = 0;
                    }
                }
                calculateColIndex = this.getCalculateColIndex("roi", ignoreRank);
                if (calculateColIndex != -1)
                {
                    // roi is revenue over cost, with the same zero guard and rounding as cpc.
                    value1 = ((rev1 != 0.0) && (cost1 != 0.0)) ? (rev1 / cost1) : 0.0;
                    value2 = ((rev2 != 0.0) && (cost2 != 0.0)) ? (rev2 / cost2) : 0.0;
                    double.TryParse(value1.ToString("F2"), out value1);
                    double.TryParse(value2.ToString("F2"), out value2);
                    this._dtAll.Rows[calculateColIndex]["P1"] = value1;
                    this._dtAll.Rows[calculateColIndex]["P2"] = value2;
                    diff = value1 - value2;
                    this._dtAll.Rows[calculateColIndex]["P3"] = diff;
                    if (value2 > 0.0)
                    {
                        this._dtAll.Rows[calculateColIndex]["P4"] = diff / value2;
                    }
                    else
                    {
                        this._dtAll.Rows[calculateColIndex]["P4"] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a target name to its row in the summary table, which has one row per entry of
        /// _targets. When ignoreRank is set and a "rank" target sits before the match (at any
        /// index), the index is moved back by one, because setSumData adds no row for the rank
        /// target. For example, targets [impress, rank, click] give click index 1 instead of 2. The
        /// result is -1 when the name is not found.
        /// </summary>
        private int getCalculateColIndex(string colName, bool ignoreRank)
        {
            int index = -1;
            int rankIndex = -1;
            for (int i = 0; i < this._targets.Length; i++)
            {
                if (this._targets[i].ToLower() == "rank")
                {
                    rankIndex = i;
                }
                if (this._targets[i].ToLower() == colName.ToLower())
                {
                    index = i;
                    // rankIndex only counts if "rank" came earlier in the loop, because the loop
                    // breaks on the match. A rank target at index 0 shifts the index as well.
                    if (ignoreRank && (rankIndex >= 0))
                    {
                        index--;
                    }
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Builds the summary table once per load, then binds it to the all grid on the UI thread.
        /// Each target except the rank entry gets a row named after it. That row's P1 and P2 are
        /// the sums, over all account rows, of the columns target_P1 and target_P2; for cost these
        /// are cost_P1 and cost_P2.
        /// </summary>
        private void setSumData()
        {
            // When _dtAll already exists nothing is recomputed, and only the binding runs.
            if (this._dtAll == null)
            {
                this.initDTAll();
                if ((this._dt["account"] != null) && (this._dt["account"].Rows.Count != 0))
                {
                    double result = 0.0;
                    double sum = 0.0;
                    double value1 = 0.0;
                    double value2 = 0.0;
                    double diff = 0.0;
                    for (int i = 0; i < this._targets.Length; i++)
                    {
                        string key = this._targetNames[i];
                        if (key != "排名")
                        {
                            DataRow row = this._dtAll.Rows.Add(new object[] { key });
                            for (int j = 1; j < 3; j++)
                            {
                                result = 0.0;
                                sum = 0.0;
                                foreach (DataRow accountRow in this._dt["account"].Rows)
                                {
                                    // A cell that is empty or not a number adds 0, because
                                    // TryParse sets result to 0 on failure.
                                    double.TryParse(accountRow[this._targets[i] + "_P" + j].ToString(), out result);
                                    sum += result;
                                }
                                row["P" + j] = sum;
                            }
                            value1 = 0.0;
                            value2 = 0.0;
                            diff = 0.0;
                            double.TryParse(row["P1"].ToString(), out value1);
                            double.TryParse(row["P2"].ToString(), out value2);
                            // P3 is period 1 minus period 2, and P4 is that change relative to
                            // period 2: for totals 120 and 100, P3 is 20 and P4 is 0.2. Unlike
                            // setCalculateColValue, a negative period 2 value still divides here.
                            diff = value1 - value2;
                            row["P3"] = diff;
                            if (value2 == 0.0)
                            {
                                row["P4"] = 0;
                            }
                            else
                            {
                                row["P4"] = diff / value2;
                            }
                        }
                    }
                    // With one account, the summed ratios already equal that account's own, so
                    // recomputing is needed only for two or more. ignoreRank is true because this
                    // loop added no row for the rank target.
                    if (this._dt["account"].Rows.Count > 1)
                    {
                        this.setCalculateColValue(true);
                    }
                }
                else
                {
                    // Without account data the summary is neither built nor bound.
                    return;
                }
            }
            base.Invoke(new MethodInvoker(delegate {
                this.setDataSource("all", this._dtAll);
                // The summary is not paged, so the page label is fixed at 1/1.
                this.lblPage.Text = "1/1";
            }));
        }

        /// <summary>
        /// Binds the data for the tab selected in tabData, whose Tag holds the level key. The all
        /// key goes through setSumData. Any other level is wrapped in a DataView, filtered by
        /// getRowFilter when that returns text, and bound on the UI thread. A level with no table
        /// is left as it is.
        /// </summary>
        private void getDataSource()
        {
            SelectedLevel selected = new SelectedLevel {
                page = this
            };
            selected.key = this.tabData.SelectedTabPage.Tag.ToString();
            if (selected.key == "all")
            {
                this.setSumData();
            }
            else
            {
                SelectedLevelBinder binder = new SelectedLevelBinder {
                    selected = selected
                };
                if (this._dt[selected.key] == null)
                {
                    return;
                }
                binder.view = new DataView(this._dt[selected.key]);
                string rowFilter = this.getRowFilter(selected.key);
                if (!string.IsNullOrEmpty(rowFilter))
                {
                    binder.view.RowFilter = rowFilter;
                }
                base.Invoke(new MethodInvoker(binder.Bind));
            }
        }

        /// <summary>
        /// Binds and formats every level in _dt, in dictionary order. The loop breaks at the first
        /// key with no table, so the keys after it are neither bound nor formatted. Called from the
        /// UI thread, as in taskGetCompareData, each Invoke runs at once.
        /// </summary>
        private void SetAllDatas()
        {
            if (this._dt != null)
            {
                foreach (string str in this._dt.Keys)
                {
                    Level level = new Level {
                        key = str
                    };
                    if (this._dt[level.key] == null)
                    {
                        break;
                    }
                    if (level.key == "all")
                    {
                        this.setSumData();
                    }
                    else
                    {
                        LevelBinder binder = new LevelBinder {
                            level = level,
                            page = this,
                            view = new DataView(this._dt[level.key])
                        };
                        string rowFilter = this.getRowFilter(level.key);
                        if (!string.IsNullOrEmpty(rowFilter))
                        {
                            binder.view.RowFilter = rowFilter;
                        }
                        base.Invoke(new MethodInvoker(binder.Bind));
                    }
                    // Formatting follows binding for each key, including all.
                    this.setFormat(level.key);
                }
            }
        }

        /// <summary>
        /// Returns one page of view when cmbTop holds a page size, or the whole view when it holds
        /// the show-all text, and updates lblPage to match.
        /// </summary>
        private DataView getData(string key, DataView view)
        {
            if (this.cmbTop.EditValue.ToString() != "显示所有")
            {
                DataTable table = view.Table.Clone();
                int pageSize = int.Parse(this.cmbTop.EditValue.ToString());
                // The page count rounds up: 45 rows at 20 per page give 2 full pages plus 1 for
                // the remainder, 3 in all.
                this.pageCount[key] = view.Count / pageSize;
                if ((view.Count % pageSize) > 0)
                {
                    this.pageCount[key] = this.pageCount[key] + 1;
                }
                // Copies rows from pageSize times pageIndex up to the next page start, or to the
                // end, into a row-less clone of the table. Page index 2 of those 45 rows copies
                // rows 40 to 44 and shows 3/3.
                int end = Math.Min(pageSize * (this.pageIndex[key] + 1), view.Count);
                for (int i = pageSize * this.pageIndex[key]; i < end; i++)
                {
                    table.ImportRow(view[i].Row);
                }
                view = new DataView(table);
                this.lblPage.Text = (this.pageIndex[key] + 1).ToString() + "/" + this.pageCount[key].ToString();
                return view;
            }
            this.lblPage.Text = "1/1";
            return view;
        }

        /// <summary>
        /// Fetches one period's data summed over the whole range, at the SUM time level.
        /// </summary>
        private DataTable getReportSumData(string key, int[] accids, DateTime startDate, DateTime endDate, int device, out Dictionary<string, int> grainIDs)
        {
            return this.getReportData(key, accids, startDate, endDate, NorraTor.DDL.customerReportService.TIME_LEVEL.SUM, device, out grainIDs);
        }

        private DataTable getReportSumDataForKudu(string key, List<TalneVan> accList, DateTime startDate, DateTime endDate, int device, out Dictionary<string, int> grainIDs)
        {
            // The Kudu path takes timeLevel as an int and is given 8 here.
            return this.getReportDataForKudu(key, accList, startDate, endDate, 8, device, out grainIDs);
        }

        /// <summary>
        /// The result's schema comes from the account template, or from the table currently stored
        /// in _dt under the lowercased key, cloned without rows. A non-account level must therefore
        /// already have a table in _dt. baseAnalyseGraph fills the clone and returns grainIDs.
        /// </summary>
        private DataTable getReportData(string key, int[] accids, DateTime startDate, DateTime endDate, NorraTor.DDL.customerReportService.TIME_LEVEL timeLevel, int device, out Dictionary<string, int> grainIDs)
        {
            DataTable table = null;
            if (key.ToLower() == "account")
            {
                table = this._dtAccount.Clone();
            }
            else
            {
                table = this._dt[key.ToLower()].Clone();
            }
            table = this.baseAnalyseGraph.GetCostAndRev(table, key, accids, startDate, endDate, timeLevel, device, out grainIDs);
            return table;
        }

        /// <summary>
        /// Works like getReportData above, but passes account objects and takes its data from
        /// GetCostAndRevForKudu.
        /// </summary>
        private DataTable getReportDataForKudu(string key, List<TalneVan> accList, DateTime startDate, DateTime endDate, int timeLevel, int device, out Dictionary<string, int> grainIDs)
        {
            DataTable table = null;
            if (key.ToLower() == "account")
            {
                table = this._dtAccount.Clone();
            }
            else
            {
                table = this._dt[key.ToLower()].Clone();
            }
            table = this.baseAnalyseGraph.GetCostAndRevForKudu(table, key, accList, startDate, endDate, timeLevel, device, out grainIDs);
            return table;
        }

        /// <summary>
        /// With the all-accounts text selected, returns the ids of accounts whose IsSEAccount is
        /// set and whose SE is Baidu, Google, Sogou or Qihoo. It drops Baidu-media accounts on
        /// channel 0x2f, paused and local accounts, and id -1. Otherwise it returns the ids of the
        /// user's accounts listed in accList, compared as strings.
        /// </summary>
        private int[] getAccids()
        {
            List<int> list = new List<int>();
            if (this.accoutText.Text == "所有账户")
            {
                foreach (TalneVan info in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    TalneVan item = info;
                    // An account is skipped if any one of these conditions holds.
                    if (((!item.IsSEAccount || ((item.MediaId == (int)MediaType.Baidu) && (item.ChannelId == 0x2f))) || (((item.SE != (int)MediaType.Baidu) && (item.SE != (int)MediaType.Google)) && ((item.SE != (int)MediaType.Sogou) && (item.SE != (int)MediaType.Qihoo)))) || (item.IsPaused || item.IsLocalAccount || (item.Accid == -1)))
                    {
                        continue;
                    }
                    list.Add(item.Accid);
                }
            }
            else
            {
                foreach (TalneVan info2 in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    TalneVan item = info2;
                    if (this.accList.Contains(item.Accid.ToString()))
                    {
                        list.Add(item.Accid);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Applies the same selection as getAccids but returns the account objects, which feed the
        /// Kudu report path. The two filters must stay identical so that both report paths cover
        /// the same accounts.
        /// </summary>
        private List<TalneVan> getAccountList()
        {
            List<TalneVan> list = new List<TalneVan>();
            if (this.accoutText.Text == "所有账户")
            {
                foreach (TalneVan info in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    TalneVan item = info;
                    if (((!item.IsSEAccount || ((item.MediaId == (int)MediaType.Baidu) && (item.ChannelId == 0x2f))) || (((item.SE != (int)MediaType.Baidu) && (item.SE != (int)MediaType.Google)) && ((item.SE != (int)MediaType.Sogou) && (item.SE != (int)MediaType.Qihoo)))) || (item.IsPaused || item.IsLocalAccount || (item.Accid == -1)))
                    {
                        continue;
                    }
                    list.Add(item);
                }
            }
            else
            {
                foreach (TalneVan info2 in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    TalneVan item = info2;
                    if (this.accList.Contains(item.Accid.ToString()))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }
    }
}

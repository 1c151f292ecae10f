/*
 * Builds the period comparison table for the analysis grids, binds tables and views to the summary
 * grid and the five level grids, and builds row filters from selections at the higher levels.
 * compareData first calls setDataTable to copy period 1 and fill the rows only period 1 has. It
 * then walks period 2's keys to fill or add rows, writing each target's _P1, _P2, _P3 (difference)
 * and _P4 (difference divided by period 2) columns. The selection helpers read and clear the
 * "selected" column of the per-level tables in _dt, and getRowFilter narrows a lower level by the
 * nearest higher level that has a selection. setDataSource for a DataView also adjusts number
 * formats, keeping each replaced format in _wholeNumberFormats so the next call starts from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NorraTor.Common.Library.Grid.CommonGridView;
using NorraTor.Controls;
using NorraTor.DataViewer.DataViewer;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace NorraTor.DataViewer.Graph
{
    public partial class AnalyseDataGraph : BaseOperationControl
    {
        #region 比较数据
        /// <summary>
        /// 比较数据
        /// </summary>
        /// <param name="dtP1">周期1数据</param>
        /// <param name="grainIDs1">周期1中grainId与所在行对应字典</param>
        /// <param name="dtP2">周期2数据</param>
        /// <param name="grainIDs2">周期2中grainId与所在行对应字典</param>
        /// <returns>对比后数据</returns>
        private DataTable compareData(DataTable dtP1, Dictionary<string, int> grainIDs1, DataTable dtP2, Dictionary<string, int> grainIDs2)
        {
            double period1Value = 0;
            double period2Value = 0;
            double difference = 0;
            //先把第一个周期的数据从左至右复制下来，并对P2和P3字段进行赋值初始化
            //P1周期数据在第一个周期中存在，在第二个周期中不存在 即第二个周期没有数据
            DataTable dt = setDataTable(dtP1, grainIDs1, grainIDs2);
            DataRow row;
            int rowIndex;
            DataRow row2;
            //p2周期中的grainID作循环
            //已第二个周期中的数据为基础，逐行来处理,在同一行中将第二个周期的指标数据赋到第一个周期中
            //如果p1周期数据中存在该行
            //如果p1周期数据中不存在该行，复制该行数据到p1周期中
            foreach (string key in grainIDs2.Keys)
            {
                //p1周期数据中grainId与行数据对应字典中获取key对应的行
                //如果p1周期数据在中存在该行,rowIndex不等于-1
                rowIndex = -1;
                if (grainIDs1.ContainsKey(key))
                {
                    rowIndex = grainIDs1[key];
                }
                // grainIDs2 gives the row index in dtP2, and period 2's own values sit in that
                // table's _P1 columns.
                row2 = dtP2.Rows[grainIDs2[key]];
                if (rowIndex > -1)
                {
                    row = dt.Rows[rowIndex];
                }
                else
                {
                    // A key that only period 2 has becomes a new row carrying period 2's
                    // descriptive columns, with selected cleared; it joins dt only after all
                    // targets are filled.
                    row = dt.NewRow();
                    row["selected"] = 0;
                    row["ID"] = row2["ID"];
                    row["media"] = row2["media"];
                    row["account"] = row2["account"];
                    row["planName"] = row2["planName"];
                    row["unitName"] = row2["unitName"];
                    row["grainName"] = row2["grainName"];
                    row["matchType"] = row2["matchType"];
                    row["description1"] = row2["description1"];
                    row["description2"] = row2["description2"];
                }

                foreach (string key2 in _targets)
                {
                    //没有找到该行数据，就对指标列进行初始化赋值
                    if (rowIndex == -1)
                    {
                        // A new row has no period 1 value, so with period 2 at 40 the difference
                        // is -40 and the ratio is -1.
                        row[key2 + "_P1"] = 0;
                        row[key2 + "_P2"] = 0;
                    }

                    //将周期2该行数据中对应指标列的数据赋值给周期1对应字段
                    row[key2 + "_P2"] = row2[key2 + "_P1"];
                    period1Value = 0;
                    period2Value = 0;
                    difference = 0;
                    // A value that does not parse as a number leaves period1Value or period2Value at 0.
                    double.TryParse(row[key2 + "_P1"].ToString(), out period1Value);
                    double.TryParse(row[key2 + "_P2"].ToString(), out period2Value);
                    //显示数据值的小数点后2位（特定情况保留小数点后4位）
                    if (key2 != "ctr")
                    {
                        // Rounding through a formatted string makes the difference use the shown
                        // values: 12.345678 becomes 12.35, while ctr keeps four places, so
                        // 0.034567 becomes 0.0346.
                        double.TryParse(period1Value.ToString("F2"), out period1Value);
                        double.TryParse(period2Value.ToString("F2"), out period2Value);
                    }
                    else
                    {
                        double.TryParse(period1Value.ToString("F4"), out period1Value);
                        double.TryParse(period2Value.ToString("F4"), out period2Value);
                    }

                    // For example, period 1 at 150 and period 2 at 100 give a difference of 50 and
                    // a ratio of 0.5.
                    difference = period1Value - period2Value; //周期1的数值 - 周期2的数值 = 同比值 

                    row[key2 + "_P3"] = difference;

                    // A zero period 2 value would divide by zero, so the ratio is stored as 0 even
                    // when period 1 is not zero.
                    if (period2Value == 0)
                    {
                        row[key2 + "_P4"] = 0; //差异百分比
                    }
                    else
                    {
                        row[key2 + "_P4"] = difference / period2Value; //差异百分比
                    }
                }
                //如果第一个周期数据中没有该行数据，则添加到第一个周期的数据集合中
                if (rowIndex == -1)
                {
                    // Added only now, so the rows indexed through grainIDs1 keep their positions
                    // during the loop.
                    dt.Rows.Add(row);
                }
            }

            //此时第一个周期的数据处理完成
            return dt;
        }

        /// <summary>
        /// Returns a copy of dtP1 in which every key missing from grainIDs2 gets period 2 and ratio
        /// set to 0 and a difference equal to its period 1 value; rows present in both periods are
        /// left for compareData to fill.
        /// </summary>
        private DataTable setDataTable(DataTable dtP1, Dictionary<string, int> grainIDs1, Dictionary<string, int> grainIDs2)
        {
            double period1Value = 0;
            DataTable dt = dtP1.Copy(); //先把第一个周期的数据从左至右复制下来
            DataRow row = null;
            foreach (string key in grainIDs1.Keys)
            {
                //只处理第二个周期中不存在的行
                if (!grainIDs2.ContainsKey(key))
                {
                    row = dt.Rows[grainIDs1[key]];
                    period1Value = 0;
                    foreach (string key2 in _targets)
                    {
                        double.TryParse(row[key2 + "_P1"].ToString(), out period1Value);
                        row[key2 + "_P2"] = 0;
                        // With period 2 counted as 0 the difference is period 1 itself, and a
                        // value that fails to parse gives 0.
                        row[key2 + "_P3"] = period1Value == 0 ? 0 : period1Value;
                        row[key2 + "_P4"] = 0;
                    }
                }
            }

            return dt;
        }
        #endregion

        #region 分析页面相关方法
        /// <summary>
        /// Clears selections in the levels below the given one: account clears plan and unit, plan
        /// clears unit, and the other keys clear nothing, so a stale lower selection cannot drive
        /// getRowFilter.
        /// </summary>
        private void initDTSelected(string key)
        {
            switch (key)
            {
                case "account":
                    initDTSelected(_dt["plan"]);
                    initDTSelected(_dt["unit"]);
                    break;
                case "plan":
                    initDTSelected(_dt["unit"]);
                    break;
                case "unit":
                case "keyword":
                case "creative":
                    break;
            }
        }

        private void initDTSelected(DataTable dt)
        {
            // Select returns an empty array when nothing matches, and the loop then changes
            // nothing.
            DataRow[] rows = dt.Select("selected=1");
            if (rows == null && rows.Length == 0) return;
            foreach (DataRow row in rows)
            {
                row["selected"] = 0;
            }
        }

        /// <summary>
        /// Returns a DataView row filter for the given level, built from the selections of the
        /// levels above it; account and any unknown key get an empty string, meaning no filter.
        /// </summary>
        private string getRowFilter(string key)
        {
            string filter = string.Empty;
            switch (key)
            {
                case "plan":
                    filter = getAccountFilter();//只需要过滤账户
                    break;
                case "unit":
                    filter = getPlanFilter();
                    if (string.IsNullOrEmpty(filter))
                    {
                        filter = getAccountFilter();
                    }
                    break;
                case "keyword":
                case "creative":
                    // Keyword and creative use the selected units first, then the selected plans,
                    // and finally the selected accounts when neither has a selection.
                    filter = getUnitFilter();
                    if (string.IsNullOrEmpty(filter))
                    {
                        filter = getAccountFilter();
                        filter=getPlanFilter();
                        if (string.IsNullOrEmpty(filter))
                        {
                            filter = getAccountFilter();
                        }
                    }
                    break;
            }

            return filter;
        }
        #endregion

        #region 翻页控制
        /// <summary>
        /// The selected tab's Tag, lowered and trimmed, is the key into pageIndex and pageCount.
        /// </summary>
        private void SetBtnVsbl()
        {
            //设置翻页
            var tabKey = tabData.SelectedTabPage.Tag.ToString().ToLower().Trim();
            lnkLblBack.Visible = pageIndex[tabKey] > 0;
            // With 3 pages, Next shows on pages 0 and 1 only; with 0 pages, 0 < -1 is false, so it
            // stays hidden.
            lnkLblNext.Visible = pageIndex[tabKey] < pageCount[tabKey] - 1;
        }
        #endregion

        #region 其他
        /// <summary>
        /// Joins one clause per selected account with OR, for example "(account='A' AND media='M')
        /// OR (account='B' AND media='N')"; empty when nothing is selected.
        /// </summary>
        private string getAccountFilter()
        {
            string filter = string.Empty;
            foreach (DataRow row in _dt["account"].Rows)
            {
                if (row["selected"].ToString() != "1") continue;
                // In the account table grainName holds the account name, and single quotes are
                // doubled so the value stays inside the quoted literal of the filter expression.
                filter += "(account='" + row["grainName"].ToString().Replace("'", "''") + "' AND media='" + row["media"].ToString().Replace("'", "''") + "') OR ";
            }

            if (filter != string.Empty)
            {
                filter = filter.Remove(filter.Length - " OR ".Length);
            }

            return filter;
        }

        /// <summary>
        /// Same pattern as getAccountFilter, with the plan row's grainName matched against
        /// planName, so each clause names account, media and plan.
        /// </summary>
        private string getPlanFilter()
        {
            string filter = string.Empty;
            foreach (DataRow row in _dt["plan"].Rows)
            {
                if (row["selected"].ToString() != "1") continue;
                filter += "(account='" + row["account"].ToString().Replace("'", "''") + "' AND media='" + row["media"].ToString().Replace("'", "''") + "' AND planName='" + row["grainName"].ToString().Replace("'", "''") + "') OR ";
            }

            if (filter != string.Empty)
            {
                filter = filter.Remove(filter.Length - " OR ".Length);
            }

            return filter;
        }

        /// <summary>
        /// Same pattern one level lower: the unit row's grainName is matched against unitName,
        /// together with its account, media and plan.
        /// </summary>
        private string getUnitFilter()
        {
            string filter = string.Empty;
            foreach (DataRow row in _dt["unit"].Rows)
            {
                if (row["selected"].ToString() != "1") continue;
                filter += "(account='" + row["account"].ToString().Replace("'", "''") + "' AND media='" + row["media"].ToString().Replace("'", "''") + "' AND planName='" + row["planName"].ToString().Replace("'", "''") + "' AND unitName='" + row["grainName"].ToString().Replace("'", "''") + "') OR ";
            }

            if (filter != string.Empty)
            {
                filter = filter.Remove(filter.Length - " OR ".Length);
            }

            return filter;
        }

        /// <summary>
        /// 设置各表格中指定维度的显示/隐藏
        /// </summary>
        private void setGridEXColumnVisible(string key, bool visible)
        {
            // Each view names its bands as the target key plus an underscore and the level, so one
            // call shows or hides the same target in all five grids.
            bandedGridAccountView.Bands[key + "_account"].Visible = visible;
            bandedGridPlanView.Bands[key + "_plan"].Visible = visible;
            bandedGridUnitView.Bands[key + "_unit"].Visible = visible;
            bandedGridKeywordView.Bands[key + "_keyword"].Visible = visible;
            bandedGridCreativeView.Bands[key + "_creative"].Visible = visible;
        }

        /// <summary>
        /// Resets the summary table to an empty one with a tag column and four double columns P1 to
        /// P4 and binds it to the summary grid.
        /// </summary>
        private void initDTAll()
        {
            _dtAll = new DataTable();
            _dtAll.Columns.Add("tag");
            _dtAll.Columns.Add("P1", typeof (double));
            _dtAll.Columns.Add("P2", typeof (double));
            _dtAll.Columns.Add("P3", typeof (double));
            _dtAll.Columns.Add("P4", typeof (double));
            // Binding goes through Invoke so it runs on the thread that owns the control.
            this.Invoke(new MethodInvoker(() => { setDataSource("all", _dtAll); }));
        }

        #endregion

        /// <summary>
        /// Binds a table to the grid for the key; the embedded navigator shows only when there are
        /// rows, and an unknown key binds nothing.
        /// </summary>
        private void setDataSource(string key, DataTable dt)
        {
            var hasData = dt != null && dt.Rows.Count > 0;
            switch (key)
            {
                case "all":
                    gridAll.DataSource = dt;
                    gridAll.UseEmbeddedNavigator = hasData;
                    break;
                case "account":
                    gridAccount.DataSource = dt;
                    gridAccount.UseEmbeddedNavigator = hasData;
                    break;
                case "plan":
                    gridPlan.DataSource = dt;
                    gridPlan.UseEmbeddedNavigator = hasData;
                    break;
                case "unit":
                    gridUnit.DataSource = dt;
                    gridUnit.UseEmbeddedNavigator = hasData;
                    break;
                case "keyword":
                    gridKeyword.DataSource = dt;
                    gridKeyword.UseEmbeddedNavigator = hasData;
                    break;
                case "creative":
                    gridCreative.DataSource = dt;
                    gridCreative.UseEmbeddedNavigator = hasData;
                    break;
            }
        }

        /// <summary>
        /// Maps a column to the format it had before being switched to a whole-number format, so
        /// the next DataView binding can restore it.
        /// </summary>
        private readonly Dictionary<BandedGridColumn, string> _wholeNumberFormats = new Dictionary<BandedGridColumn, string>();

        /// <summary>
        /// Before binding, each column showing "0.00" or "0.00%" is switched to a format without
        /// decimals when every row holds a whole number or null in it.
        /// </summary>
        private void setDataSource(string key, DataView dv)
        {
            var hasData = dv != null && dv.Count > 0;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (BandedGridColumn c in _grid[key].Columns)
            {
                string original;
                // Restores formats switched by the previous call first, so the check below sees
                // the column's own format again.
                if (_wholeNumberFormats.TryGetValue(c, out original))
                {
                    c.DisplayFormat.FormatString = original;
                    _wholeNumberFormats.Remove(c);
                }
                // Only these two formats take part; every other column keeps its format as is.
                if (c.DisplayFormat.FormatString == "0.00%" || c.DisplayFormat.FormatString == "0.00")
                {
                    dic.Add(c.FieldName, c.DisplayFormat.FormatString);
                }
            }

            Dictionary<string, int> counter = new Dictionary<string, int>();
            string field;
            string value;
            int value2;
            // Counts over all rows of the underlying table, not only the rows the view's filter
            // lets through.
            foreach (DataRow row in dv.Table.Rows)
            {
                foreach (string s in dic.Keys)
                {
                    field = s;
                    if (!counter.ContainsKey(field))
                    {
                        counter.Add(field, 0);
                    }

                    if (!row.IsNull(field))
                    {
                        value = row[field].ToString();
                        value2 = -1;
                        // A value such as "12" counts while "12.5" does not, so one fractional
                        // value keeps the decimals.
                        if (int.TryParse(value, out value2))
                        {
                            counter[field] = counter[field] + 1;
                        }
                    }
                    else
                    {
                        counter[field] = counter[field] + 1; //NULL值默认为0
                    }
                }
            }

            // With values 3, null and 7 the count is 3 of 3 rows, so "0.00" becomes "0"; an empty
            // table adds no counters and changes no format.
            int count = dv.Table.Rows.Count;
            foreach (string s in counter.Keys)
            {
                field = s;
                // Only when every row is a whole number or null does the column switch to the
                // format without decimals. The original format is kept and restored on the next
                // call, so the column is checked again.
                if (counter[field] != count) continue;
                string str = _grid[key].Columns[field].DisplayFormat.FormatString;
                _wholeNumberFormats[(BandedGridColumn)_grid[key].Columns[field]] = str;
                // A percentage format becomes "0%", so a column holding only 0 and 1 shows 0% and
                // 100%.
                if (str.Contains("%"))
                    _grid[key].Columns[field].DisplayFormat.FormatString = "0%";
                else
                    _grid[key].Columns[field].DisplayFormat.FormatString = "0";
            }

            // Binds the view to the grid for the key, with the navigator shown only when the view
            // has rows.
            switch (key)
            {
                case "all":
                    gridAll.DataSource = dv;
                    gridAll.UseEmbeddedNavigator = hasData;
                    break;
                case "account":
                    gridAccount.DataSource = dv;
                    gridAccount.UseEmbeddedNavigator = hasData;
                    break;
                case "plan":
                    gridPlan.DataSource = dv;
                    gridPlan.UseEmbeddedNavigator = hasData;
                    break;
                case "unit":
                    gridUnit.DataSource = dv;
                    gridUnit.UseEmbeddedNavigator = hasData;
                    break;
                case "keyword":
                    gridKeyword.DataSource = dv;
                    gridKeyword.UseEmbeddedNavigator = hasData;
                    break;
                case "creative":
                    gridCreative.DataSource = dv;
                    gridCreative.UseEmbeddedNavigator = hasData;
                    break;
            }
        }

        private void settingLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //点击可编辑时进入账户选择操作页面
            accountListChooser.Visible = true;
            // Brought to the front so the chooser covers the controls that share its space.
            accountListChooser.BringToFront();
        }

        /// <summary>
        /// 点击字段按钮
        /// </summary>
        private void btn_visible_ControlSelected(object sender)
        {
            // Opens the field dialog with all target names and the current checks; nothing changes
            // unless it closes with OK.
            FrmAnalysisSetColumnVisible set = new FrmAnalysisSetColumnVisible();
            set.Targets = _targetNames;
            set.CheckedFields = checkedTargetNames;
            if (set.ShowDialog() == DialogResult.OK)
            {
                checkedTargetNames = set.CheckedFields;
                List<string> temp = set.CheckedFields;
                BandedGridView grid;
                foreach (string s in _grid.Keys)
                {
                    grid = _grid[s];
                    foreach (GridBand band in grid.Bands)
                    {
                        // The "基本信息" band always stays visible; every other band in every grid
                        // shows only when its caption is checked.
                        if (band.Caption != "基本信息")
                        {
                            band.Visible = temp.Contains(band.Caption);
                        }
                    }

                    foreach (GridColumn col in grid.Columns)
                    {
                        // Only the columns captioned "同比" or "差值" follow the checks; other columns
                        // keep their visibility.
                        if (col.Caption == "同比" || col.Caption == "差值")
                        {
                            col.Visible = temp.Contains(col.Caption);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Disposes the designer's components container when disposing managed resources, then lets
        /// the base control release its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Compares metrics over two time ranges in banded grids, and draws a daily line chart summed over
 * all of the user's accounts. resetTargets appends custom revenue targets to _targets and
 * _targetNames, and must run before initGridData, because initGrid builds one band and four
 * columns per target. initGrid for the "account" key also produces _dtAccount, the schema template
 * that the chart's cache and fetch paths clone. drawAllAccountGraph builds a three-month date axis
 * and asks getYAxisData for daily totals. Those come from an XML file cache plus a report fetch
 * for the days after the cached update date, and are written back through saveDataAccount2File and
 * write2Xml.
 */
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.Controls.Graph;
using NorraTor.DDL;
using customerReportService = NorraTor.DDL.customerReportService;
using NorraTor.Entity;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZedGraph;

namespace NorraTor.DataViewer.Graph
{
    public partial class AnalyseDataGraph : BaseOperationControl
    {
        #region 两个时间段折线对比图
        
        /// <summary>
        /// Paging state is kept per tab, keyed by the selected tab's lower-cased Tag. For example,
        /// with pageCount 3 and pageIndex 1, the click moves to page 2: Back shows (2 &gt; 0) and
        /// Next hides (2 &lt; 2 is false). The increment has no bound of its own; the Next link is
        /// hidden once the last page is reached, which is what stops further clicks.
        /// </summary>
        private void lnkLblNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string tag = tabData.SelectedTabPage.Tag.ToString().ToLower().Trim();
            pageIndex[tag]++;
            lnkLblBack.Visible = (pageIndex[tag] > 0);
            lnkLblNext.Visible = (pageIndex[tag] < pageCount[tag] - 1);

            getDataSource();
        }

        #endregion
        #region 两个时间段对比

        /// <summary>
        /// Resets the account selector text and tooltip to the "all accounts" caption, then reloads
        /// the account list.
        /// </summary>
        private void initCmbAccount()
        {
            accoutText.Text = "所有账户";
            accoutText.ToolTip = "所有账户";
            ReInitAccount();
        }

        /// <summary>
        /// The message is shown before the abort so the user sees the cancel in progress. Any
        /// exception thrown by Abort is swallowed, so the bar is hidden whether or not the abort
        /// succeeded.
        /// </summary>
        private void agProgressBar_ProgressStopped()
        {
            progressBar.SetProgressBarMsg("正在取消……");
            if (workthread != null)
            {
                try
                {
                    workthread.Abort();
                }
                catch
                {
                }
            }

            progressBar.Visible = false;
        }

        /// <summary>
        /// Each item shows the target's display name and carries the target key as its value.
        /// getYAxisData reads that value to pick the "&lt;key&gt;_P1" column, so the two arrays
        /// must stay index-aligned. SelectedIndex 0 needs at least one target.
        /// </summary>
        private void initDataType()
        {
            for (int i = 0; i < _targets.Length; i++)
            {
                cmbDataType.Properties.Items.Add(new ImageComboBoxItem(_targetNames[i],_targets[i]));
            }
            cmbDataType.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the target list from the current arrays plus one entry per custom column. A
        /// custom column with RevIndex 3 becomes key "rev3", which initGrid turns into fields
        /// "rev3_P1" to "rev3_P4".
        /// </summary>
        private void resetTargets()
        {
            #region 指标项可自定义列

            List<string> ts = new List<string>();
            List<string> nss = new List<string>();
            ts.AddRange(_targets);
            nss.AddRange(_targetNames);
            if (UserInfoHelper.GetInstance().Custom.CustomCols != null)
            {
                foreach (AGRevDef agRev in UserInfoHelper.GetInstance().Custom.CustomCols)
                {
                    ts.Add("rev" + agRev.RevIndex);
                    nss.Add(agRev.Name);
                }
            }
            this._targets = ts.ToArray();
            this._targetNames = nss.ToArray();
            // checkedTargetNames starts as every target name, then gets the two extra captions for
            // the difference and year-on-year columns, as the comment below explains.
            this.checkedTargetNames = _targetNames.ToList();

            //栅格初始化里面又引用了checkedTargetNames这个变量，所以这里要写，否则栅格显示有三项。
            checkedTargetNames.Add("差值");
            checkedTargetNames.Add("同比");

            ts = null;
            nss = null;

            #endregion

            // Every target, including the custom ones, starts out selected.
            _selectedTargets.AddRange(_targets);

        }

        /// <summary>
        /// Clearing first keeps repeated calls from duplicating items. The first item's value is
        /// its own caption, not a number; the others carry the row counts "20" and "50" as strings.
        /// </summary>
        private void initTop()
        {
            cmbTop.Properties.Items.Clear();
            cmbTop.Properties.Items.Add(new ImageComboBoxItem("显示所有", "显示所有"));
            cmbTop.Properties.Items.Add(new ImageComboBoxItem("20行", "20"));
            cmbTop.Properties.Items.Add(new ImageComboBoxItem("50行", "50"));
            cmbTop.SelectedIndex = 0;
        }

        /// <summary>
        /// Gives every data key an empty DataTable and maps it to one of the six designer grid
        /// views. Keys are stored as given, but initGrid looks both tables up by the lower-cased
        /// key, so keys must already be lower case. A key outside the six cases gets no view, and
        /// initGrid then fails on the _grid lookup.
        /// </summary>
        private void initGridData()
        {
            _dt = new Dictionary<string, DataTable>();
            formatdIC = new Dictionary<string, Dictionary<string, string>>();

            _grid = new Dictionary<string, BandedGridView>();

            foreach (string key in _dataKeys)
            {
                _dt.Add(key, new DataTable());

                switch (key.ToLower())
                {
                    case "all":
                        _grid.Add(key, bandedGridAllView);
                        break;
                    case "account":
                        _grid.Add(key, bandedGridAccountView);
                        break;
                    case "plan":
                        _grid.Add(key, bandedGridPlanView);
                        break;
                    case "unit":
                        _grid.Add(key, bandedGridUnitView);
                        break;
                    case "keyword":
                        _grid.Add(key, bandedGridKeywordView);
                        break;
                    case "creative":
                        _grid.Add(key, bandedGridCreativeView);
                        break;
                    default:
                        break;
                }

                initGrid(key);
            }
        }

        /// <summary>
        /// Adds the shared descriptive columns to the key's table, then builds a "basic
        /// information" band. For "all" it shows one flat list of P1 to P4 per target row. For
        /// every other key it shows one band per target with four numeric columns.
        /// </summary>
        private void initGrid(string key)
        {
            key = key.ToLower();
            DataTable dt = _dt[key];

            dt.Columns.Add("ID");
            dt.Columns.Add("selected", typeof(System.Int32));
            dt.Columns.Add("account");
            dt.Columns.Add("media", typeof(System.Int32));
            dt.Columns.Add("planName");
            dt.Columns.Add("unitName");
            dt.Columns.Add("grainName");
            dt.Columns.Add("matchType");
            dt.Columns.Add("startDiff");
            dt.Columns.Add("endDiff");
            dt.Columns.Add("description1");
            dt.Columns.Add("description2");
            BandedGridView grid = _grid[key];
            grid.Bands.Clear();
            grid.OptionsView.ShowBands = true;
            grid.OptionsView.ColumnAutoWidth = false;

            GridBand band = grid.Bands.Add();
            band.Name = "basic_" + key;
            band.Caption = "基本信息";
            band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            band.OptionsBand.AllowMove = false;

            string[] strs1 = null, strs2 = null;
            switch (key)
            {
                case "all":

                    // The "all" grid hides band headers and uses five fixed columns: the target
                    // caption, the two period values, their difference and the ratio.
                    grid.OptionsView.ShowBands = false;

                    strs1 = new string[] { "tag", "P1", "P2", "P3", "P4" };
                    strs2 = new string[] { "指标项", "时间段1", "时间段2", "差值", "同比" };

                    for (int i = 0; i < strs1.Length; i++)
                    {
                        BandedGridColumn column = grid.Columns.Add();
                        column.Name = "col_" + key + "_" + strs1[i];
                        column.Caption = strs2[i];
                        column.FieldName = strs1[i];
                        column.OptionsColumn.AllowMove = false;
                        column.OptionsColumn.AllowEdit = false;
                        column.OptionsColumn.AllowShowHide = false;
                        column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; //设置表头标题文本的对齐
                        column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                        column.Visible = true;
                        // Only the last column, P4, is shown as a percentage; the others use two
                        // decimals.
                        if (i == strs1.Length - 1)
                        {
                            column.DisplayFormat.FormatString = "0.00%";
                        }
                        else
                        {
                            column.DisplayFormat.FormatString = "0.00";
                        }
                        band.Columns.Add(column);
                    }
                    break;
                case "account":
                    band.Columns.Add(grid.Columns["selected"]);
                    band.Columns.Add(grid.Columns["media"]);
                    band.Columns.Add(grid.Columns["grainName"]);
                    break;
                case "plan":
                    band.Columns.Add(grid.Columns["selected"]);
                    band.Columns.Add(grid.Columns["media"]);
                    band.Columns.Add(grid.Columns["account"]);
                    band.Columns.Add(grid.Columns["grainName"]);
                    break;
                case "unit":
                    band.Columns.Add(grid.Columns["selected"]);
                    band.Columns.Add(grid.Columns["media"]);
                    band.Columns.Add(grid.Columns["account"]);
                    band.Columns.Add(grid.Columns["planName"]);
                    band.Columns.Add(grid.Columns["grainName"]);
                    break;
                case "keyword":
                    band.Columns.Add(grid.Columns["media"]);
                    band.Columns.Add(grid.Columns["account"]);
                    band.Columns.Add(grid.Columns["planName"]);
                    band.Columns.Add(grid.Columns["unitName"]);
                    band.Columns.Add(grid.Columns["grainName"]);
                    band.Columns.Add(grid.Columns["matchType"]);
                    break;
                case "creative":
                    band.Columns.Add(grid.Columns["media"]);
                    band.Columns.Add(grid.Columns["account"]);
                    band.Columns.Add(grid.Columns["planName"]);
                    band.Columns.Add(grid.Columns["unitName"]);
                    band.Columns.Add(grid.Columns["grainName"]);
                    band.Columns.Add(grid.Columns["description1"]);
                    band.Columns.Add(grid.Columns["description2"]);
                    break;
            }

            // For a non-"all" key, each target gets its own band. For target "click" under key
            // "plan", the band is "click_plan", the columns are "col_plan_click_P1" to
            // "col_plan_click_P4", and the bound fields are "click_P1" to "click_P4".
            if (key != "all")
            {
                strs1 = new string[] { "P1", "P2", "P3", "P4" };
                strs2 = new string[] { "时间段1", "时间段2", "差值", "同比" };

                for (int j = 0; j < _targets.Length; j++)
                {
                    band = grid.Bands.Add();
                    band.Name = _targets[j] + "_" + key;
                    band.Caption = _targetNames[j];
                    band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    band.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                    band.OptionsBand.AllowMove = false;

                    for (int i = 0; i < strs1.Length; i++)
                    {
                        BandedGridColumn column = grid.Columns.Add();

                        column.Name = "col_" + key + "_" + _targets[j] + "_" + strs1[i];
                        column.Caption = strs2[i];
                        column.FieldName = _targets[j] + "_" + strs1[i];
                        column.OptionsColumn.AllowMove = false;
                        column.OptionsColumn.AllowEdit = false;
                        column.OptionsColumn.AllowShowHide = false;
                        column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; //设置表头标题文本的对齐
                        column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                        column.Visible = true;
                        // P4 is always a percentage. Every column of the "ctr" target is too,
                        // because that target's values are ratios.
                        if (i == strs1.Length - 1 || _targets[j] == "ctr")
                        {
                            column.DisplayFormat.FormatString = "0.00%";
                        }
                        else
                        {
                            column.DisplayFormat.FormatString = "0.00";
                        }
                        band.Columns.Add(column);

                        // Each grid column gets a matching double column in the table, so rows
                        // built elsewhere can write "<target>_Pn" fields by name.
                        dt.Columns.Add(column.FieldName, typeof(double));
                    }
                }
                // Clone copies only the schema. This gives the chart's cache and fetch code an
                // empty table with the same "<target>_P1" columns as the account grid.
                if (key == "account")
                {
                    _dtAccount = dt.Clone();
                    _dtAllAccountDaily = dt.Clone();
                }
            }

            // A freshly built grid starts on page 0 of a single page; the paging links rely on
            // these entries existing for every key.
            pageIndex[key] = 0;
            pageCount[key] = 1;
        }

        #endregion

        #region 所有账户折线图

        /// <summary>
        /// Centers the bar in the control: a control 800 wide with a bar 300 wide puts the bar at x
        /// = (800 - 300) / 2 = 250. It is only raised and shown when isProgressVisible is set.
        /// </summary>
        private void initAGProgressBar(string progressBarName, string msg, int progressBarValue)
        {
            progressBar.Init(progressBarName, msg, 0, 0, progressBarValue);
            progressBar.Location = new System.Drawing.Point((this.Size.Width - progressBar.Size.Width) / 2, (this.Size.Height - progressBar.Size.Height) / 2);

            if (isProgressVisible)
                progressBar.BringToFront();

            progressBar.Visible = isProgressVisible;
        }

        /// <summary>
        /// 所有账户折现图表
        /// </summary>
        private void drawAllAccountGraph()
        {
            // Every UI update below goes through Invoke, so this method can run off the UI thread.
            // Progress is added in steps, and the bar is set to 100 at the end.
            Action<string, string, int> initBar = new Action<string, string, int>(initAGProgressBar);
            base.Invoke(initBar, new object[] { "数据初始化", "正在初始化数据", 100 });

            // The two selectors are detached while the chart is rebuilt, so a selection change
            // during loading cannot start a second draw. They are attached again only after
            // drawAccountLine returns.
            cmbDataType.SelectedIndexChanged -= cmbDataType_SelectedIndexChanged;
            cmbTop.SelectedIndexChanged -= cmbTop_SelectedIndexChanged;

            // Clearing _dtAllAccountDaily makes getYAxisData take its fetch branch, which runs
            // when it is passed a null table, instead of reusing old data.
            _dtAllAccountDaily = null;
            _dtCompare1 = null;
            _dtCompare2 = null;

            for (int i = tabGraph.TabPages.Count - 1; i >= 0; i--)
            {
                // The loop keeps only the main graph page. It runs from the last page down, so
                // removing at i does not shift the pages still to be visited.
                if (tabGraph.TabPages[i].Name == pageGraph.Name)
                    continue;
                Action<int> actRemoveTab = tabGraph.TabPages.RemoveAt;
                base.Invoke(actRemoveTab, new object[] { i });
            }

            // Sets the four range fields as a side effect. drawAccountLine reads minDate and
            // maxDate from them.
            _xxData = getXAxisData(ref startDate, ref endDate, ref maxDate, ref minDate);
            Action<int> actProgress = new Action<int>(progressBar.AddProgressBarValue);
            base.Invoke(actProgress, new object[] { 20 });

            if (_xxData == null) return;

            drawAccountLine();
            Action<int> actProgress2 = new Action<int>(progressBar.AddProgressBarValue);
            base.Invoke(actProgress2, new object[] { 10 });

            cmbDataType.SelectedIndexChanged += cmbDataType_SelectedIndexChanged;
            cmbTop.SelectedIndexChanged += cmbTop_SelectedIndexChanged;


            Action<int> actProgress3 = new Action<int>(progressBar.SetProgressBarValue);
            base.Invoke(actProgress3, new object[] { 100 });

            base.Invoke(new MethodInvoker(()=>{

                progressBar.Visible = false;
            
            }));
        }

        /// <summary>
        /// X轴数据
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private object[] getXAxisData(ref DateTime startDate, ref DateTime endDate, ref DateTime maxDate, ref DateTime minDate)
        {
            // The axis spans three calendar months ending today, and the highlighted range is the
            // last month. If those three months hold 92 days, minDate is 91 days before today and
            // dayCount is 92, so there is one axis entry per day, today included.
            int month_num = 3;
            maxDate = DateTime.Now.Date;
            minDate = maxDate.AddMonths(-1 * month_num).AddDays(1);
            startDate = maxDate.AddMonths(-1).AddDays(1);
            endDate = maxDate;

            int dayCount = (maxDate - minDate).Days + 1;
            object[] xx = new object[dayCount];
            for (int i = 0; i < dayCount; i++)
            {
                xx[i] = minDate.AddDays(i);
            }
            return xx;

        }

        /// <summary>
        /// Returns cached rows for the current user in the account schema. The string array order
        /// is fixed by saveDataAccount2File: 0 ID, 1 account name, 2 date, and 3 to 10 the impress,
        /// click, cost, cpc, ctr, rank, rev and roi P1 values. A value that does not parse leaves
        /// its column DBNull. The template must hold all eight "&lt;target&gt;_P1" columns, which
        /// initGrid creates only when _targets has those keys.
        /// </summary>
        private DataTable getDataAccountFromFile(ref DateTime updateDate, DateTime startDate)
        {
            DataTable dt = _dtAccount.Clone();

            //暂时不考虑服务器上的内容。
            readFromXml(ref updateDate, startDate);

            if (_allAccountData.ContainsKey(UserInfoHelper.GetInstance().Account.AuthHeader.UserID))
            {
                DataRow dr = null;
                double val = 0;
                foreach (string item in _allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID].Keys)
                {
                    dr = dt.NewRow();
                    dr["ID"] = _allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][0];
                    dr["account"] = _allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][1];
                    dr["startDiff"] = DateTime.Parse(_allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][2]);
                    //数据肯定不会为空
                    if (double.TryParse(_allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][3], out val))
                        dr["impress_P1"] = val;
                    if (double.TryParse(_allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][4], out val))
                        dr["click_P1"] = val;
                    if (double.TryParse(_allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][5], out val))
                        dr["cost_P1"] = val;
                    if (double.TryParse(_allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][6], out val))
                        dr["cpc_P1"] = val;
                    if (double.TryParse(_allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][7], out val))
                        dr["ctr_P1"] = val;
                    if (double.TryParse(_allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][8], out val))
                        dr["rank_P1"] = val;
                    if (double.TryParse(_allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][9], out val))
                        dr["rev_P1"] = val;
                    if (double.TryParse(_allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID][item][10], out val))
                        dr["roi_P1"] = val;

                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// Cache keys combine account id and day; account 17 on a given day is "17_" followed by
        /// that day in yyyy-MM-dd form. This is the same key saveDataAccount2File and readFromXml
        /// build.
        /// </summary>
        private bool containsCacheData(int accid, DateTime date)
        {
            return _allAccountData.ContainsKey(UserInfoHelper.GetInstance().Account.AuthHeader.UserID) && 
                _allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID].ContainsKey(accid + "_" + date.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Merges the file cache with a report fetch. updateDate is filled by readFromXml with the
        /// current user's stored update date.
        /// </summary>
        private DataTable getAllAccountData(int[] accids, DateTime startDate, DateTime endDate, int device)
        {
            DateTime updateDate = DateTime.MinValue;
            DataTable dt = getDataAccountFromFile(ref updateDate, startDate);

            Action<int> actProgress = new Action<int>(progressBar.AddProgressBarValue);
            base.Invoke(actProgress, new object[] { 10 });

            Dictionary<string, int> dic;
            // An empty cache or an explicit refresh fetches the whole range from the report
            // service and ignores the cached rows.
            if (dt.Rows.Count == 0 || isRefresh)    //第一次加载或刷新
            {
                dic = new Dictionary<string, int>();
                return getReportData("account", accids, startDate, endDate, customerReportService.TIME_LEVEL.DAY, device, out dic);
            }
            else
            {
                dic = new Dictionary<string, int>();
                // Only the days from the cached updateDate on are requested and appended to the
                // cached rows. updateDate stays at DateTime.MinValue when no entry for this user
                // passed the startDate filter. Once cached rows exist, though, readFromXml has
                // matched this user, so the fetch starts on a real date.
                DataTable dtExpand = getReportData("account", accids, updateDate, endDate, customerReportService.TIME_LEVEL.DAY, device, out dic);

                foreach (DataRow dr in dtExpand.Rows)
                {
                    dt.ImportRow(dr);
                }
                // AcceptChanges marks the merged rows unchanged before the table goes on to be
                // summed and saved.
                dt.AcceptChanges();
                return dt;
            }
        }

        /// <summary>
        /// Rebuilds the current user's cache entry from the merged table and rewrites the file.
        /// Days from yesterday on are dropped first. Since write2Xml records yesterday as the
        /// update date, the next incremental load fetches exactly those days again, so cached and
        /// fetched rows do not overlap.
        /// </summary>
        private void saveDataAccount2File(DataTable dtAccount)
        {
            DataTable dt = dtAccount.Copy();
            dt.TableName = "dtAccount";
            // remove yesterday data
            DataRow[] drs = dt.Rows.Cast<DataRow>().Where(r => r["startDiff"] != System.DBNull.Value && DateTime.Parse(r["startDiff"].ToString()).Date >= DateTime.Now.Date.AddDays(-1)).ToArray();
            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    dr.Delete();
                }
                dt.AcceptChanges();
            }
            // The user's old entry is replaced outright, so rows older than the range just loaded
            // are not kept for this user.
            if (_allAccountData.ContainsKey(UserInfoHelper.GetInstance().Account.AuthHeader.UserID))
            {
                _allAccountData.Remove(UserInfoHelper.GetInstance().Account.AuthHeader.UserID);
            }

            _allAccountData.Add(UserInfoHelper.GetInstance().Account.AuthHeader.UserID, new Dictionary<string, string[]>());

            foreach (DataRow dr in dt.Rows)
            {
                // Values go out as strings in the order getDataAccountFromFile reads them back. A
                // DBNull value becomes an empty string and comes back as DBNull, because its
                // TryParse fails.
                string[] values = new string[] { 
                    dr["ID"].ToString().Trim(),
                    dr["account"].ToString().Trim(),
                    DateTime.Parse(dr["startDiff"].ToString()).ToString("yyyy-MM-dd"),
                    dr["impress_P1"].ToString().Trim(),
                    dr["click_P1"].ToString().Trim(),
                    dr["cost_P1"].ToString().Trim(),
                    dr["cpc_P1"].ToString().Trim(),
                    dr["ctr_P1"].ToString().Trim(),
                    dr["rank_P1"].ToString().Trim(),
                    dr["rev_P1"].ToString().Trim(),
                    dr["roi_P1"].ToString().Trim()
                };
                // Two rows with the same account id and day would make Add throw, since the key is
                // "id_date".
                _allAccountData[UserInfoHelper.GetInstance().Account.AuthHeader.UserID].Add(values[0] + "_" + values[2], values);
            }

            write2Xml();
        }

        /// <summary>
        /// Finds elements by namespace URI, not by name: the "*" matches any local name in the
        /// namespace given as ID. write2Xml creates the root in the "GraphDataRoot" namespace,
        /// which is how the root is found. Returns the first match, or null.
        /// </summary>
        private System.Xml.XmlElement getXmlElementByID(System.Xml.XmlDocument xDoc, string ID)
        {
            System.Xml.XmlNodeList elemList = xDoc.GetElementsByTagName("*", ID);
            if (elemList != null && elemList.Count > 0)
            {
                if (elemList[0].NodeType == System.Xml.XmlNodeType.Element)
                    return elemList[0] as System.Xml.XmlElement;
            }
            return null;
        }

        /// <summary>
        /// User id to the update date string read from the file. write2Xml uses it to keep other
        /// users' update dates unchanged.
        /// </summary>
        private Dictionary<string, string> _userUpdateDates = new Dictionary<string, string>();

        /// <summary>
        /// Reloads the whole cache from disk each call. Without the file, both maps stay empty and
        /// updateDate keeps its caller's value.
        /// </summary>
        private void readFromXml(ref DateTime updateDate, DateTime startDate)
        {
            _allAccountData = new Dictionary<string, Dictionary<string, string[]>>();
            _userUpdateDates = new Dictionary<string, string>();

            if (!System.IO.File.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\LogFile\Graph\GraphData.xml"))
                return;

            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\LogFile\Graph\GraphData.xml");

            System.Xml.XmlElement root = getXmlElementByID(xDoc, "GraphDataRoot");
            foreach (System.Xml.XmlNode n in root.ChildNodes)
            {
                System.Xml.XmlElement ele = n as System.Xml.XmlElement;
                if (ele.Name == "GraphData")
                {
                    DateTime subUpdateDate = DateTime.Parse(ele.GetAttribute("updateDate"));
                    // A user whose update date is before startDate is skipped entirely. That user
                    // is then absent from _allAccountData and from _userUpdateDates, so the next
                    // write2Xml leaves that user out of the file.
                    if (subUpdateDate < startDate)
                        continue;
                    string userID = ele.GetAttribute("userID");
                    _userUpdateDates[userID] = ele.GetAttribute("updateDate");
                        
                    // The user match is case-insensitive and trimmed, but the cache is keyed by
                    // the raw userID attribute.
                    if (userID.Trim().ToLower() == UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim().ToLower())
                    {
                        updateDate = subUpdateDate; 
                    }

                    if (!_allAccountData.ContainsKey(userID))
                    {
                        _allAccountData.Add(userID, new Dictionary<string, string[]>());
                    }

                    foreach (System.Xml.XmlNode sn in ele.ChildNodes)
                    {
                        System.Xml.XmlElement sele = sn as System.Xml.XmlElement;
                        // The values attribute is the '|'-joined array written by write2Xml;
                        // splitting restores the eleven-field layout. A repeated accid and date
                        // pair under one user makes Add throw.
                        _allAccountData[userID].Add(sele.GetAttribute("accid") + "_" + sele.GetAttribute("date"), sele.GetAttribute("values").Split('|'));
                    }
                }
            }
        }

        /// <summary>
        /// Writes every user in _allAccountData to GraphData.xml, replacing the file. Each user
        /// gets a GraphData element with userID and updateDate, and one Data element per
        /// account-day.
        /// </summary>
        private void write2Xml()
        { 
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();

            System.Xml.XmlDeclaration xmldecl = (System.Xml.XmlDeclaration)xDoc.CreateNode(System.Xml.XmlNodeType.XmlDeclaration, "xml", String.Empty);
            xmldecl.Standalone = "yes";
            xmldecl.Encoding = "utf-8";

            xDoc.AppendChild(xmldecl);

            //声明根节点
            System.Xml.XmlElement root = (System.Xml.XmlElement)xDoc.CreateNode(System.Xml.XmlNodeType.Element, "GraphDataRoot", "GraphDataRoot");
            xDoc.AppendChild(root);

            foreach (string key in _allAccountData.Keys)
            {
                System.Xml.XmlElement user = xDoc.CreateElement("GraphData");

                user.SetAttribute("userID", key);
                // updateDate is written as yesterday for the current user. It
                // matches the cut made in saveDataAccount2File, which keeps only days before
                // yesterday. Other users keep the updateDate read from the file.
                string userUpdateDate = DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd");
                if (key != UserInfoHelper.GetInstance().Account.AuthHeader.UserID && _userUpdateDates.ContainsKey(key))
                    userUpdateDate = _userUpdateDates[key];
                user.SetAttribute("updateDate", userUpdateDate);

                root.AppendChild(user);

                foreach (string skey in _allAccountData[key].Keys)
                {
                    System.Xml.XmlElement data = xDoc.CreateElement("Data");

                    string[] keys = skey.Split('_');

                    data.SetAttribute("accid", _allAccountData[key][skey][0]);
                    data.SetAttribute("accountName", _allAccountData[key][skey][1]);
                    data.SetAttribute("date", _allAccountData[key][skey][2]);
                    // Joins the fields with '|' and drops the trailing separator, the reverse of
                    // readFromXml's Split. The accid and date attributes repeat fields 0 and 2,
                    // and readFromXml builds the cache key from them.
                    string val = "";
                    foreach (string v in _allAccountData[key][skey])
                    {
                        val += v+"|";
                    }
                    data.SetAttribute("values", val.Substring(0,val.Length-1));

                    user.AppendChild(data);
                }
            }
            // XmlDocument.Save throws when the LogFile\Graph folder under the data path does not
            // exist.
            xDoc.Save(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\LogFile\Graph\GraphData.xml");
        }

        /// <summary>
        /// Y轴数据
        /// </summary>
        /// <param name="xx"></param>
        /// <returns></returns>
        private double[] getYAxisData(object[] xx, DataTable dt, DateTime startDate, DateTime endDate)
        {
            if (xx == null) return null;
            // The selected item's value is a target key such as "click", so the values summed
            // below come from the "click_P1" column.
            string indexName = ((cmbDataType.SelectedItem as ImageComboBoxItem).Value).ToString().Trim();
            Dictionary<string, int> dic;//选择全部账户
            if (dt == null)
            {
                dt = _dtAccount.Clone();
                dic = new Dictionary<string, int>();
                int[] accids = getAccids();
                if (accids == null || accids.Length == 0) return null;
               
                List<TalneVan> tempAccounts = getAccountList();
                if (tempAccounts == null || tempAccounts.Count == 0) return null;
                
                int device = 2;
                int.TryParse(deviceCmb.EditValue.ToString(), out device);

                // Without the IsKudu flag, the first load or a refresh goes through the file cache
                // and writes it back, then clears isFirstLoaded. Later draws fetch the whole range
                // straight from the report service. With the flag set, data comes from
                // getReportDataForKudu and skips the cache.
                if (!UserInfoHelper.GetInstance().Account.IsKudu)
                {
                    if (isFirstLoaded || isRefresh)
                    {
                        dt = getAllAccountData(accids, startDate, endDate, device);
                        Action<int> actProgress = new Action<int>(progressBar.AddProgressBarValue);
                        base.Invoke(actProgress, new object[] { 10 });

                        saveDataAccount2File(dt);

                        Action<int> actProgress2 = new Action<int>(progressBar.AddProgressBarValue);
                        base.Invoke(actProgress2, new object[] { 20 });

                        isFirstLoaded = false;
                    }
                    else
                    {
                        dt = getReportData("account", accids, startDate, endDate,
                                    customerReportService.TIME_LEVEL.DAY, device, out dic);

                        Action<int> actProgress = new Action<int>(progressBar.AddProgressBarValue);
                        base.Invoke(actProgress, new object[] { 20 });
                    }
                }
                else
                {
                    dt = getReportDataForKudu("account", tempAccounts, startDate, endDate,
                                    5, device, out dic);


                    Action<int> actProgress = new Action<int>(progressBar.AddProgressBarValue);
                    base.Invoke(actProgress, new object[] { 20 });
                }
            }

            double[] yy = new double[xx.Length];
            for (int i = 0; i < yy.Length; i++)
            {
                yy[i] = 0;
            }
            // Rows without a date or before startDate are skipped. A row on startDate plus 5 days
            // adds to yy[5], so several accounts on one day sum into one point. A value that does
            // not parse adds 0.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["startDiff"] == System.DBNull.Value)
                    continue;
                
                DateTime actTime = DateTime.Parse(dr["startDiff"].ToString());
                if (actTime.Date < startDate.Date)
                    continue;
                int pos = (actTime - startDate).Days;
                double d = 0;
                double.TryParse(dr[indexName + "_P1"].ToString(), out d);
                yy[pos] += d;
            }
            return yy;
        }

        /// <summary>
        /// Builds the single line for the chosen metric and hands it to agGraph. It stops without
        /// drawing when the axis or the y data is null.
        /// </summary>
        private void drawAccountLine()
        {
            if (_xxData == null) return;

            //获取y轴数据
            _yyData = getYAxisData(_xxData, _dtAllAccountDaily, minDate, maxDate);
            Action<int> actProgress = new Action<int>(progressBar.AddProgressBarValue);
            base.Invoke(actProgress, new object[] { 10 });

            if (_yyData == null) return;

            agGraph.AllLineInfo.Clear();

            // With the line visible, the full-rectangle drawing is on and the real-rectangle
            // drawing off; the two flags are always opposite.
            agGraph.LineVisible = true;
            agGraph.IsEnableDrawFullRectangle = agGraph.LineVisible;
            agGraph.IsEnableDrawRealRectangle = !agGraph.LineVisible;

            agGraph.Title = "AG数据统计表";
            agGraph.XTitle = "时间";
            agGraph.YTitle = cmbDataType.Text.ToString();

            agGraph.XAxisType = AxisType.Date;
            agGraph.StartValue = startDate;
            agGraph.EndValue = endDate;
            agGraph.MaxValue = maxDate;
            agGraph.MinValue = minDate;

            LineInfo li = new LineInfo();
            li.LineLabel = agGraph.YTitle;
            li.Y = _yyData;
            li.X = _xxData;
            li.PointSymbolType = SymbolType.Circle;
            li.LineColor = Color.FromArgb(72, 218, 255);
            li.PointSymbolColor = Color.White;
            agGraph.AllLineInfo.Add(li);

            // Drawing runs through Invoke so it happens on the UI thread, like the other UI
            // updates in drawAllAccountGraph.
            base.Invoke(new Action(agGraph.Draw));
        }
        #endregion
    }
}

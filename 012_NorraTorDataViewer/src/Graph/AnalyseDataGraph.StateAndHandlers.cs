using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;
using NorraTor.Common;
using NorraTor.DataController.Customer;
using ZedGraph;

namespace NorraTor.DataViewer.Graph
{
    /// <summary>
    /// The members of the period-comparison page that its other files use but no file declared:
    /// its state, the entry points that FrmAnalyseDataGraph calls (Init, ReInitAccount,
    /// CloseThread), the handlers that the designer wires, and the closure classes
    /// (SelectedLevel, SelectedLevelBinder, Level, LevelBinder) that getDataSource and
    /// SetAllDatas create to bind a level's view on the UI thread.
    /// </summary>
    public partial class AnalyseDataGraph
    {
        // The levels of the grids (the tabs' Tags) and the metrics: field prefix and caption.
        private readonly string[] _dataKeys = { "all", "account", "plan", "unit", "keyword", "creative" };
        private string[] _targets = { "impress", "click", "cost", "cpc", "ctr", "rank", "rev", "roi" };
        private string[] _targetNames = { "展现", "点击", "消费", "平均点击价格", "点击率", "平均排名", "收益", "ROI" };
        private List<string> checkedTargetNames = new List<string>();
        private List<string> _selectedTargets = new List<string>();

        private Dictionary<string, DataTable> _dt = new Dictionary<string, DataTable>();
        private Dictionary<string, BandedGridView> _grid = new Dictionary<string, BandedGridView>();
        private Dictionary<string, Dictionary<string, string>> formatdIC = new Dictionary<string, Dictionary<string, string>>();
        private readonly Dictionary<string, int> pageIndex = new Dictionary<string, int>();
        private readonly Dictionary<string, int> pageCount = new Dictionary<string, int>();
        private DataTable _dtAll;
        private DataTable _dtAccount;
        private DataTable _dtAllAccountDaily;
        private DataTable _dtCompare1;
        private DataTable _dtCompare2;
        // Per user: accid_date -> the cached daily values (LogFile\Graph\GraphData.xml).
        private Dictionary<string, Dictionary<string, string[]>> _allAccountData = new Dictionary<string, Dictionary<string, string[]>>();
        private object[] _xxData;
        private double[] _yyData;
        private DateTime startDate, endDate, minDate, maxDate;
        private Thread workthread;
        private bool isRefresh;
        private bool isProgressVisible = true;
        private bool isFirstLoaded = true;
        // Account ids chosen in accountListChooser (when not "所有账户").
        private List<string> accList = new List<string>();
        private readonly BaseAnalyseGraph baseAnalyseGraph = new BaseAnalyseGraph();

        public AnalyseDataGraph()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on FrmAnalyseDataGraph's worker thread: fills the choices and grids on the UI
        /// thread (the periods default to the last 7 days and the 7 before), then draws the
        /// all-accounts line of the last 3 months.
        /// </summary>
        public void Init()
        {
            Invoke(new MethodInvoker(InitControls));
            drawAllAccountGraph();
        }

        private void InitControls()
        {
            resetTargets();
            initDataType();
            initTop();
            deviceCmb.Properties.Items.Clear();
            deviceCmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("PC端+移动端", 2, -1));
            deviceCmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("PC端", 0, -1));
            deviceCmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动端", 1, -1));
            deviceCmb.SelectedIndex = 0;
            initGridData();
            accountListChooser.refreshAcc -= accountListChooser_refreshAcc;
            accountListChooser.refreshAcc += accountListChooser_refreshAcc;
            initCmbAccount();
            DateTime today = DateTime.Now.Date;
            timeBegin2.DateTime = today.AddDays(-14);
            timeEnd2.DateTime = today.AddDays(-8);
            timeBegin1.DateTime = today.AddDays(-7);
            timeEnd1.DateTime = today.AddDays(-1);
            btnDown.Enabled = false;
            btnReset.Enabled = false;
            lnkLblBack.Visible = lnkLblNext.Visible = false;
        }

        /// <summary>Takes the accounts chosen in the chooser (all of the advertiser's when none is chosen).</summary>
        public void ReInitAccount()
        {
            accList = new List<string>();
            if (accoutText.Text != "所有账户" && !string.IsNullOrEmpty(accountListChooser.AllChooseAccid))
                accList.AddRange(accountListChooser.AllChooseAccid.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            accountListChooser.Visible = false;
        }

        public void CloseThread()
        {
            if (workthread != null && workthread.IsAlive)
            {
                try { workthread.Abort(); }
                catch { }
            }
        }

        /// <summary>The caption of period 1 or 2: "yyyy-MM-dd~yyyy-MM-dd".</summary>
        public string GetTimeSpan(int period)
        {
            DateTime begin = period == 1 ? timeBegin1.DateTime : timeBegin2.DateTime;
            DateTime end = period == 1 ? timeEnd1.DateTime : timeEnd2.DateTime;
            return begin.ToString("yyyy-MM-dd") + "~" + end.ToString("yyyy-MM-dd");
        }

        private void accountListChooser_refreshAcc(string accNames, string accIds, bool isAll)
        {
            accoutText.Text = isAll || string.IsNullOrEmpty(accNames) ? "所有账户" : accNames;
            accoutText.ToolTip = accoutText.Text;
            ReInitAccount();
        }

        /// <summary>Compares the two periods on a worker thread; a period ending before it starts is refused.</summary>
        private void btnCompare_ControlSelected(object sender)
        {
            if (timeEnd1.DateTime.Date < timeBegin1.DateTime.Date || timeEnd2.DateTime.Date < timeBegin2.DateTime.Date)
            {
                InfoBox.Show("结束时间不能早于开始时间！");
                return;
            }
            if (getAccids().Length == 0)
            {
                InfoBox.Show("请选择账户！");
                return;
            }
            foreach (string key in _dataKeys) pageIndex[key] = 0;
            workthread = new Thread(taskGetCompareData) { IsBackground = true };
            workthread.Start();
        }

        /// <summary>Unlocks the choices for a new comparison and clears the grids.</summary>
        private void btnReset_ControlSelected(object sender)
        {
            foreach (string key in _dataKeys)
            {
                if (key != "all") _dt[key] = _dt[key].Clone();
                setDataSource(key, (DataTable)null);
            }
            _dtAll = null;
            _dtCompare1 = _dtCompare2 = null;
            accoutText.Enabled = settingLinkLabel.Enabled = cmbDataType.Enabled = timeBegin1.Enabled = timeEnd1.Enabled = timeBegin2.Enabled = timeEnd2.Enabled = btnCompare.Enabled = deviceCmb.Enabled = true;
            btnDown.Enabled = false;
            btnReset.Enabled = false;
        }

        /// <summary>Saves the selected tab's grid as an Excel file.</summary>
        private void btnDown_ControlSelected(object sender)
        {
            string key = tabData.SelectedTabPage.Tag.ToString();
            if (!_grid.ContainsKey(key)) return;
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "Excel|*.xlsx", FileName = "时间段对比_" + key })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                    _grid[key].ExportToXlsx(dlg.FileName, new DevExpress.XtraPrinting.XlsxExportOptions());
            }
        }

        private void time_ValueChanged(object sender, EventArgs e)
        {
            refreshGridColumnDes();
        }

        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_xxData != null) drawAccountLine();
            drawCompareGraph();
        }

        private void cmbTop_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (string key in _dataKeys) pageIndex[key] = 0;
            if (_dt != null && _dt.Count > 0 && _dt.ContainsKey("account") && _dt["account"].Rows.Count > 0)
            {
                getDataSource();
                SetBtnVsbl();
            }
        }

        private void tabData_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (tabData.SelectedTabPage == null || tabData.SelectedTabPage.Tag == null) return;
            if (_dt.ContainsKey(tabData.SelectedTabPage.Tag.ToString()))
            {
                getDataSource();
                SetBtnVsbl();
            }
        }

        private void lnkLblBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string tag = tabData.SelectedTabPage.Tag.ToString().ToLower().Trim();
            pageIndex[tag]--;
            lnkLblBack.Visible = (pageIndex[tag] > 0);
            lnkLblNext.Visible = (pageIndex[tag] < pageCount[tag] - 1);
            getDataSource();
        }

        private void linkSetItem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            btn_visible_ControlSelected(sender);
        }

        /// <summary>Redraws the all-accounts line from the service instead of the cache file.</summary>
        private void linkRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            isRefresh = true;
            workthread = new Thread(() => { try { drawAllAccountGraph(); } finally { isRefresh = false; } }) { IsBackground = true };
            workthread.Start();
        }

        /// <summary>A checked row of a level narrows the levels below it: rebind the selected level.</summary>
        private void chk_selected_CheckedChanged(object sender, EventArgs e)
        {
            getDataSource();
        }

        /// <summary>The graph's compare data was set: draw the two periods.</summary>
        private void agGraph_CompareDataSetted(object sender, EventArgs e)
        {
            drawCompareGraph();
        }

        // Closure of getDataSource: the page and the selected level.
        private sealed class SelectedLevel
        {
            public AnalyseDataGraph page;
            public string key;
        }

        // Closure of getDataSource for a level's filtered view; Bind binds it on the UI thread.
        private sealed class SelectedLevelBinder
        {
            public SelectedLevel selected;
            public DataView view;
            public void Bind()
            {
                selected.page.setDataSource(selected.key, selected.page.getData(selected.key, view));
                selected.page.setFormat(selected.key);
            }
        }

        // Closure of SetAllDatas: a level.
        private sealed class Level
        {
            public string key;
        }

        // Closure of SetAllDatas for a level's filtered view; Bind binds it on the UI thread.
        private sealed class LevelBinder
        {
            public Level level;
            public AnalyseDataGraph page;
            public DataView view;
            public void Bind()
            {
                page.setDataSource(level.key, page.getData(level.key, view));
            }
        }
    }
}

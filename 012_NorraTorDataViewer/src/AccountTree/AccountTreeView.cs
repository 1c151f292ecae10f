/*
 * Shows an account tree next to tabbed grids for accounts, plans, units, keywords and creatives,
 * and loads each focused node's data on background threads. Focusing a node or switching tabs
 * starts a thread that calls getNodeSelectedData, which holds loadTreeLock while it disables the
 * UI through Invoke, loads the node, and then re-enables the UI. A tab named in completeLoadedTab
 * starts no new thread. btnDown_Click takes a download scope from a dialog, sizes the super
 * progress bar and runs downReport on workthread; cancelling that bar aborts the thread and
 * rebuilds the tree from reset data. Export writes a DataTable to an Excel workbook through
 * SpreadsheetGear, or writes tab-separated GB2312 text through saveToFile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using NorraTor.Common;
using System.Threading;
using DevExpress.XtraWaitForm;
using System.ComponentModel;
using System.Data;
using NorraTor.Entity;
using System.Drawing;
using NorraTor.DataViewer.DataViewer.AccountTree;
using NorraTor.Interface;
using System.Linq;
using NorraTor.DataController;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace NorraTor.DataViewer.AccountTree
{
    public partial class AccountTreeView : UserControl
    {
        /// <summary>
        /// Evaluated once, when the control is constructed, from the user's data path; it ends in a
        /// backslash, so a file name can be appended directly.
        /// </summary>
        string filepath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\" + "BatchData\\local\\";

        Dictionary<string, string> SortCol = new Dictionary<string, string>();

        /// <summary>
        /// Chinese column captions, starting with account, plan, unit, keyword, match type and bid,
        /// followed by PC and mobile URLs, statuses and quality scores.
        /// </summary>
        string[] formatKey = new string[] { "账户", "计划", "单元", "关键词", "匹配方式", "出价", "原始URL-PC端", "原始URL-移动端", "访问URL-PC端", "访问URL-移动端", "关键词状态", "搜索状态", "质量度-PC端", "质量度-移动端", "计划状态", "单元状态" };

        double[] formatKeyWidth = new double[] { 22, 12, 12, 16, 10, 6, 30, 30, 12, 10, 8 };

        /// <summary>
        /// Caches keyed by string that hold the tables loaded for a node, the filter data sources
        /// and the filter conditions.
        /// </summary>
        Dictionary<string, DataTable> allDataOfNodeSelected = new Dictionary<string, DataTable>();
        Dictionary<string, NorraTor.DataController.FilterViewerDataSource> allFilterData = new Dictionary<string, DataController.FilterViewerDataSource>();
        Dictionary<string, FilterCollections> allFilterCondition = new Dictionary<string, FilterCollections>();
        IAccountTreeData iAccTreeData = null;
        /// <summary>
        /// Copied from the scope dialog's FromMedia when a download is confirmed.
        /// </summary>
        bool _onlyMedia = false;
        /// <summary>
        /// Shared by node-selection loading (AddExcel) and downloading (downReport). CloseThread
        /// and both progress-bar stop handlers abort whatever this holds at that moment.
        /// </summary>
        Thread workthread = null;
        /// <summary>
        /// Set from the scope dialog; its Count times two becomes the super progress bar's maximum.
        /// </summary>
        List<AccountScopeInfo> scopeInfo = null;

        /// <summary>
        /// Steps run in a fixed order. InitializeComponent must run before any control is touched.
        /// The tree is cleared and the shared account data reset before agAccountTree receives
        /// AccountTreeData and builds itself in Init. Only then are the filter settings and the
        /// budget display handler attached.
        /// </summary>
        public AccountTreeView()
        {
            // This static DevExpress flag switches off the check that reports data-source access
            // from non-UI threads, because this control fills its grids' data from background
            // threads.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
            InitializeComponent();

            filterModifyInfo();

            // The same clear, reset, assign and Init sequence is repeated in
            // superProgressBar_ProgressStopped to drop partially downloaded data.
            agAccountTree.TreeView.Nodes.Clear();
            AccTreeData.ResetAccData();
            agAccountTree.AccTreeData = AccTreeData.AccountTreeData;

            agAccountTree.Init();

            BindFilterDialog();
            gridViewPlan.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gridViewPlan_CustomColumnDisplayText);
        }
        /// <summary>
        /// Only the budget column is affected: an empty display text, such as a null budget, is
        /// shown as the text meaning unlimited. Other columns and non-empty budgets keep their
        /// text.
        /// </summary>
        private void gridViewPlan_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "budget")
            {
                if (string.IsNullOrEmpty(e.DisplayText))
                {
                    e.DisplayText = "无限制";
                }
            }
        }

        /// <summary>
        /// Applies the shared custom column-filter setup to the five data grid views; gridView1 to
        /// gridView5 are not included.
        /// </summary>
        private void BindFilterDialog()
        {
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(gridViewPlan);
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(gridViewUnit);
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(gridViewcreative);
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(gridViewkeyWord);
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(gridViewAccount);
        }

        /// <summary>
        /// Returns true only when the shared dictionary exists and has at least one outer key. A
        /// null or empty dictionary both mean there are no accounts.
        /// </summary>
        private bool existAccounts()
        {
            Dictionary<int, Dictionary<string, IAccountTreeData>> accountTreeData = AccTreeData.AccountTreeData;
            bool isexistAccounts = false;
            if (accountTreeData != null && accountTreeData.Keys.Count > 0)
            {
                isexistAccounts = true;
            }
            return isexistAccounts;
        }
        /// <summary>
        /// Centres the progress panel on tabControl1, then shifts it 300 pixels right and 40 down.
        /// For example, a 1000×600 tab control and a 200×60 panel give x = 800/2+300 = 700 and y =
        /// 540/2+40 = 310. With no accounts, the setup guide is shown modally, and the panel is
        /// hidden only after that dialog closes.
        /// </summary>
        public void Init()
        {
            #region 初始化进度条位置
            progressPanel.Location = new Point((this.tabControl1.Size.Width - this.progressPanel.Size.Width) / 2 + 300, (this.tabControl1.Size.Height - this.progressPanel.Size.Height) / 2 + 40);

            #endregion
            if (existAccounts())
            {
                InitTree();
            }
            else
            {
                FrmSetGuide frmSetGuide = new FrmSetGuide();
                frmSetGuide.ShowDialog();
            }

            progressPanel.Visible = false;
        }

        /// <summary>
        /// Shows the download prompt through Invoke, so a worker thread can call this method;
        /// Invoke blocks the caller until the prompt is answered. It prompts only when accounts
        /// exist and AccTreeData.IsNotNullValue holds. Choosing OK enters the same download flow as
        /// the download button.
        /// </summary>
        public void InitDownload()
        {
            MethodInvoker m = null;

            if (existAccounts() && AccTreeData.IsNotNullValue)
            {
                if (m == null)
                    m = delegate
                    {
                        if (InfoBox.Show("未同步过账户信息。是否要现在下载账户？", "提示", "确定", "取消") == System.Windows.Forms.DialogResult.OK)
                        {
                            this.btnDown_Click(null);
                        }
                    };
                this.Invoke(m);
            }
        }
        /// <summary>
        /// Aborts the download/load thread and the per-tab loader threads. The fields keep their
        /// references afterwards. Because the account tab reuses threadPlan, only the most recently
        /// started of the plan and account loaders is reached here.
        /// </summary>
        public void CloseThread()
        {
            if (workthread != null)
            {
                workthread.Abort();
            }
            if (threadPlan != null)
            {
                threadPlan.Abort();
            }
            if (threadUnit != null)
            {
                threadUnit.Abort();
            }
            if (threadKW != null)
            {
                threadKW.Abort();
            }
            if (threadCreav != null)
            {
                threadCreav.Abort();
            }
        }

        /// <summary>
        /// While the control shows the wait cursor, the focus change is refused and focus is put
        /// back on the old node. This keeps a new node from starting another load in the middle of
        /// one.
        /// </summary>
        private void agTreeView_BeforeFocusNode(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
        {
            if (this.Cursor == Cursors.WaitCursor)
            {
                e.CanFocus = false;
                agAccountTree.TreeView.FocusedNode = e.OldNode;
            }
        }

        /// <summary>
        /// Skips the load when nothing is focused. Otherwise initPages receives the node's Level (0
        /// for a root), and AddExcel starts on a new background thread. workthread is overwritten,
        /// and any earlier thread keeps running.
        /// </summary>
        private void agTreeView_AfterSelect(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = agAccountTree.TreeView.FocusedNode;
            if (agAccountTree.TreeView.FocusedNode == null)
                return;
            initPages(node.Level);
            workthread = new Thread(new ThreadStart(AddExcel));
            workthread.IsBackground = true;
            workthread.Start();
        }

        /// <summary>
        /// Passing false hides the navigator on the plan, unit, keyword and creative grids;
        /// gridAccount is not touched. Passing true shows it only on grids whose table has at least
        /// one row. A null or empty table keeps its previous state, which after the usual preceding
        /// false call is hidden.
        /// </summary>
        private void setGridNavigator(bool isvisible)
        {
            if (isvisible == false)
            {
                gridplan.UseEmbeddedNavigator = isvisible;
                gridunit.UseEmbeddedNavigator = isvisible;
                gridkeyWord.UseEmbeddedNavigator = isvisible;
                gridcreative.UseEmbeddedNavigator = isvisible;
            }
            else
            {
                if (dtplan != null && dtplan.Rows.Count > 0)
                {
                    gridplan.UseEmbeddedNavigator = true;
                }
                if (dtunit != null && dtunit.Rows.Count > 0)
                {
                    gridunit.UseEmbeddedNavigator = true;
                }
                if (dtkw != null && dtkw.Rows.Count > 0)
                {
                    gridkeyWord.UseEmbeddedNavigator = true;
                }
                if (dtcreative != null && dtcreative.Rows.Count > 0)
                {
                    gridcreative.UseEmbeddedNavigator = true;
                }
            }
        }
        /// <summary>
        /// For a named tab, enables or disables that tab and sets the other three to the opposite
        /// value. For example, ("pageUnit", true) enables Unit and disables Plan, KeyWord and
        /// Creative. reviewCheck is visible only for the keyword and creative tabs. An empty name
        /// sets all four tabs alike and leaves reviewCheck as it is; pageAccount and unknown names
        /// are not handled.
        /// </summary>
        private void setTabPageEnable(string tabname, bool isEnable)
        {
            if (tabname == "pagePlan")
            {
                reviewCheck.Hide();
                pagePlan.Enabled = isEnable;
                pageUnit.Enabled = pageKeyWord.Enabled = pageCreative.Enabled = !isEnable;
            }
            else if (tabname == "pageUnit")
            {
                reviewCheck.Hide();
                pageUnit.Enabled = isEnable;
                pagePlan.Enabled = pageKeyWord.Enabled = pageCreative.Enabled = !isEnable;
            }
            else if (tabname == "pageKeyWord")
            {
                reviewCheck.Show();
                pageKeyWord.Enabled = isEnable;
                pagePlan.Enabled = pageUnit.Enabled = pageCreative.Enabled = !isEnable;
            }
            else if (tabname == "pageCreative")
            {
                reviewCheck.Show();
                pageCreative.Enabled = isEnable;
                pagePlan.Enabled = pageUnit.Enabled = pageKeyWord.Enabled = !isEnable;
            }
            else if (tabname == string.Empty)
            {
                pagePlan.Enabled = pageUnit.Enabled = pageKeyWord.Enabled = pageCreative.Enabled = isEnable;
            }
        }
        #region thread by tab
        /// <summary>
        /// Holds tab page names as strings; tabControl1_SelectedPageChanged compares them to decide
        /// whether a tab needs a loader thread.
        /// </summary>
        List<string> completeLoadedTab = new List<string>();
        Thread threadPlan = null;
        Thread threadUnit = null;
        Thread threadKW = null;
        Thread threadCreav = null;
        /// <summary>
        /// Loads the focused node's data on the calling thread, which is the UI thread when called
        /// from a tab change, using the node text built by agAccountTree.
        /// </summary>
        private void refreshTabPage()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode nodeSelected = agAccountTree.TreeView.FocusedNode;
            if (nodeSelected != null)
            {
                //node text
                string nodeText = agAccountTree.GetParentNodeText(nodeSelected);
                getAllDataOfNodeSelected(nodeSelected, nodeText);
            }
        }
        /// <summary>
        /// setTextOfNodeSelected runs first whether or not a node is focused. For the keyword and
        /// creative tabs, refreshTabPage reloads synchronously before the completeLoadedTab check,
        /// so those two tabs reload on every visit. They then also start a thread if they are not
        /// yet marked. The other tabs only start a thread when they are not marked.
        /// </summary>
        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            setTextOfNodeSelected();
            DevExpress.XtraTreeList.Nodes.TreeListNode nodeSelected = agAccountTree.TreeView.FocusedNode;

            if (nodeSelected != null)
            {
                if (tabControl1.SelectedTabPage == pagePlan)
                {
                    reviewCheck.Hide();
                    if (completeLoadedTab.Contains("pagePlan"))
                        return;
                    threadPlan = new Thread(new ThreadStart(getNodeSelectedData));
                    threadPlan.IsBackground = true;
                    threadPlan.Start();
                }
                else if (tabControl1.SelectedTabPage == pageUnit)
                {
                    reviewCheck.Hide();
                    if (completeLoadedTab.Contains("pageUnit"))
                        return;
                    threadUnit = new Thread(new ThreadStart(getNodeSelectedData));
                    threadUnit.IsBackground = true;
                    threadUnit.Start();
                }
                else if (tabControl1.SelectedTabPage == pageKeyWord)
                {
                    // Clears reviewCheck each time the keyword tab is entered, so the tab opens
                    // unchecked.
                    if (reviewCheck.Checked)
                    {
                        reviewCheck.CheckState = CheckState.Unchecked;
                    }
                    reviewCheck.Show();
                    refreshTabPage();
                    if (completeLoadedTab.Contains("pageKeyWord"))
                        return;
                    threadKW = new Thread(new ThreadStart(getNodeSelectedData));
                    threadKW.IsBackground = true;
                    threadKW.Start();
                }
                else if (tabControl1.SelectedTabPage == pageCreative)
                {
                    // The same reset is applied when entering the creative tab.
                    if (reviewCheck.Checked)
                    {
                        reviewCheck.CheckState = CheckState.Unchecked;
                    }
                    reviewCheck.Show();
                    refreshTabPage();
                    if (completeLoadedTab.Contains("pageCreative"))
                        return;
                    threadCreav = new Thread(new ThreadStart(getNodeSelectedData));
                    threadCreav.IsBackground = true;
                    threadCreav.Start();
                }
                else if (tabControl1.SelectedTabPage == pageAccount)
                {
                    reviewCheck.Hide();
                    if (completeLoadedTab.Contains("pageAccount"))
                        return;
                    // The account tab stores its loader in threadPlan, which replaces the
                    // reference to any plan loader.
                    threadPlan = new Thread(new ThreadStart(getNodeSelectedData));
                    threadPlan.IsBackground = true;
                    threadPlan.Start();
                }
            }
        }
        Dictionary<int, List<string>> downLoadMsg = null;
        #endregion

        /// <summary>
        /// Runs on the per-tab worker threads. loadTreeLock makes loads run one at a time when tabs
        /// are switched quickly. Each UI change is marshalled with Invoke, which waits for the UI
        /// thread. The order is: message, disable the UI and all tabs, hide navigators, load, then
        /// show navigators and re-enable. Navigators are restored before the tabs and UI, so a
        /// refreshed grid with rows gets its navigator back before becoming usable.
        /// </summary>
        private void getNodeSelectedData()
        {
            lock (loadTreeLock)
            {
                this.Invoke(new Action<string>(setProgressMsg), "正在获取数据，请稍候...");
                #region 读取数据
                // Restarts timing for this load through newStopwatch, which works with the shared
                // watch field.
                newStopwatch();
                this.Invoke(new Action<bool>(setUIEnable), false);
                this.Invoke(new Action<string, bool>(setTabPageEnable), string.Empty, false);

                DevExpress.XtraTreeList.Nodes.TreeListNode node = agAccountTree.TreeView.FocusedNode;
                string nodeText = agAccountTree.GetParentNodeText(node);

                this.Invoke(new Action<bool>(setGridNavigator), false);
                // Loads on this worker thread while the UI stays disabled.
                getAllDataOfNodeSelected(node, nodeText);
                this.Invoke(new Action<bool>(setGridNavigator), true);

                this.Invoke(new Action<string, bool>(setTabPageEnable), string.Empty, true);
                this.Invoke(new Action<bool>(setUIEnable), true);
                #endregion
            }
            // Runs after the lock is released; the two calls leave the progress panel hidden.
            this.Invoke((MethodInvoker)delegate { progressPanel.Visible = true; });
            this.Invoke((MethodInvoker)delegate { progressPanel.Visible = false; });
        }

        /// <summary>
        /// The label stays hidden while its text changes. It is right-aligned 10 pixels inside
        /// pnlFill using its width after the new text is set. For example, an 800-wide panel and a
        /// 150-wide label give Left = 640.
        /// </summary>
        private void setProgressMsg(string msg)
        {
            this.lblProgressMsg.Visible = false;
            this.lblProgressMsg.Text = msg;
            this.lblProgressMsg.Left = this.pnlFill.Width - this.lblProgressMsg.Width - 10;
        }


        /// <summary>
        /// WorkThreadDone(false) runs before the scope dialog opens, and cancelling the dialog
        /// calls WorkThreadDone(true). On OK, the level settings, scope, and media flag are copied,
        /// and the progress maximum becomes two steps per scoped account (5 accounts give 10).
        /// After a 100 ms pause on the calling thread, downReport starts on workthread.
        /// </summary>
        private void btnDown_Click(object sender)
        {
            WorkThreadDone(false);
            FormAccountScope Scope = new FormAccountScope();
            if (Scope.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                downloadByLevel = Scope.DownloadByLevel;
                downloadLevel = Scope.DowloadLevel;
                this.scopeInfo = Scope.AccountScopeData;
                label1.Text = string.Empty;
                _onlyMedia = Scope.FromMedia;
                this.Invoke(new Action<string, string, int>(initSuperProgressBar), "账户下载", "正在初始化", scopeInfo.Count * 2);
                Thread.Sleep(100);
                workthread = new Thread(new ThreadStart(downReport));
                workthread.IsBackground = true;
                workthread.Start();
            }
            else
            {
                WorkThreadDone(true);
            }
        }
        int waitCount = 6;
        /// <summary>
        /// Stays false and -1 until a scope dialog is confirmed, then takes the dialog's
        /// DownloadByLevel and DowloadLevel.
        /// </summary>
        bool downloadByLevel = false;
        int downloadLevel = -1;

        static Func<KeyValuePair<int, List<string>>, int> ds = null;

        /// <summary>
        /// Aborts workthread and ignores any exception from Abort, then hides the bar. Unlike the
        /// super progress bar handler, it neither resets the tree nor calls WorkThreadDone.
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
                catch (Exception exx)
                {
                }
            }
            progressBar.Visible = false;
        }
        /// <summary>
        /// boolProcessPaused is true only for the length of this handler. After the abort, the tree
        /// is rebuilt from freshly reset data, so nothing partly downloaded stays visible. If Abort
        /// or the rebuild throws, the remaining rebuild steps are skipped without notice. The bar
        /// is hidden and WorkThreadDone(true) runs in every case.
        /// </summary>
        private void superProgressBar_ProgressStopped()
        {
            boolProcessPaused = true;
            superProgressBar.SetProgressBarMsg("正在取消……");
            if (workthread != null)
            {
                try
                {
                    workthread.Abort();
                    agAccountTree.TreeView.Nodes.Clear();
                    AccTreeData.ResetAccData();
                    agAccountTree.AccTreeData = AccTreeData.AccountTreeData;
                    agAccountTree.Init();
                }
                catch (Exception exx)
                {

                }
            }
            superProgressBar.Visible = false;
            WorkThreadDone(true);
            boolProcessPaused = false;
        }

        bool boolProcessPaused = false;

        /// <summary>
        /// Evaluates to 51200.
        /// </summary>
        int bySize = 1024 * 50;

        /// <summary>
        /// Shared across loads; newStopwatch runs at the start of each getNodeSelectedData.
        /// </summary>
        Stopwatch watch = new Stopwatch();

        /// <summary>
        /// The save button only delegates to Export.
        /// </summary>
        private void btnsave_ControlSelected(object sender)
        {
            Export();
        }




        private void Export_old()
        {
        }
        /// <summary>
        /// Fetches the table for the named sheet through getDataTable and writes it with the
        /// overload below.
        /// </summary>
        private void saveToExcel(string fileExtension, string fileName, string[] headers, string sheetName)
        {
            DataTable dt = getDataTable(sheetName);
            saveToExcel(dt, fileExtension, fileName, headers, sheetName);
        }

        /// <summary>
        /// Holds the WorkbookView lock for the whole write. Headers go into row 0, one per column,
        /// and the data is copied from A2 without its own column names, so rows line up under the
        /// manual header row. For example, three headers fill A1:C1 and the first data row lands in
        /// row 2. The extension is matched case-sensitively against three Excel formats. Any other
        /// extension, such as ".XLSX", saves nothing, but the workbook is still closed and the view
        /// disposed.
        /// </summary>
        private void saveToExcel(DataTable dt, string fileExtension, string fileName, string[] headers, string sheetName)
        {
            SpreadsheetGear.Windows.Forms.WorkbookView wv1 = new SpreadsheetGear.Windows.Forms.WorkbookView();
            wv1.GetLock();
            SpreadsheetGear.IWorksheet sheet = wv1.ActiveWorksheet;
            for (int i = 0; i < headers.Length; i++)
            {
                sheet.Cells[0, i].Value = headers[i];
            }
            sheet.Cells["A2"].CopyFromDataTable(dt, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
            sheet.Name = sheetName;
            // Draws continuous borders over every cell in use, covering both the header row and
            // the data.
            sheet.UsedRange.Borders.LineStyle = SpreadsheetGear.LineStyle.Continuous;
            switch (fileExtension)
            {
                case ".xlsx":
                    wv1.ActiveWorkbook.SaveAs(fileName, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                    break;
                case ".xls":
                    wv1.ActiveWorkbook.SaveAs(fileName, SpreadsheetGear.FileFormat.Excel8);
                    break;
                case ".xlsm":
                    wv1.ActiveWorkbook.SaveAs(fileName, SpreadsheetGear.FileFormat.OpenXMLWorkbookMacroEnabled);
                    break;
                default:
                    break;
            }
            wv1.ActiveWorkbook.Close();
            wv1.ReleaseLock();
            wv1.Dispose();
            wv1 = null;
            dt = null;
            GC.Collect();
        }

        /// <summary>
        /// Overwrites fileName with GB2312 text. Each header is followed by a tab, so {"a","b"}
        /// gives the title line "a\tb\t". sheetName picks the writer for plan, unit, keyword or
        /// creative rows; any other name writes only the header line. strTitle starts as null, and
        /// string concatenation treats null as empty.
        /// </summary>
        private void saveToFile(string fileName, string[] headers, string sheetName)
        {
            System.IO.TextWriter tw = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("GB2312"));
            string strTitle = null;
            for (int i = 0; i < headers.Length; i++)
            {
                strTitle = strTitle + headers[i] + "\t";
            }
            tw.WriteLine(strTitle);
            switch (sheetName)
            {
                case "计划":
                    savePlanDataToFile(tw);
                    break;
                case "单元":
                    saveUnitDataToFile(tw);
                    break;
                case "关键词":
                    saveKeywordDataToFile(tw);
                    break;
                case "创意":
                    saveCreativeDataToFile(tw);
                    break;
                default:
                    break;
            }
            tw.Flush();
            tw.Close();
            tw.Dispose();
            tw = null;
        }
        #region Init
        /// <summary>
        /// One table per tab; setGridNavigator reads the plan, unit, keyword and creative tables to
        /// decide whether each grid gets a navigator.
        /// </summary>
        DataTable dtplan = null;
        DataTable dtunit = null;
        DataTable dtkw = null;
        DataTable dtcreative = null;
        DataTable dtAccount = null;
        #endregion

        #region Controls
        /// <summary>
        /// Designer-created controls; InitializeComponent assigns them, so none may be used before
        /// the constructor has called it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlFill;
        private System.Windows.Forms.Label label1;
        private NorraTor.Controls.ImgButton btnDown;
        private System.Windows.Forms.Panel pnlFillTop;
        private NorraTor.Controls.ImgButton btnsave;
        private System.Windows.Forms.ImageList imglistSort;
        private NorraTor.Controls.ImgButton btnReKey;
        private System.Windows.Forms.Panel pnlBtns;
        private NorraTor.Controls.SuperProgressBar superProgressBar;
        private NorraTor.Controls.ProgressBar progressBar;
        /// <summary>
        /// The tree whose FocusedNode drives every load and whose GetParentNodeText supplies the
        /// node text passed to getAllDataOfNodeSelected.
        /// </summary>
        private AGAccountTree agAccountTree;
        private System.Windows.Forms.Label lblProgressMsg;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Shown only on the keyword and creative tabs and reset to unchecked whenever either of
        /// them is entered.
        /// </summary>
        private System.Windows.Forms.CheckBox reviewCheck;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage pageAccount;
        private DevExpress.XtraGrid.GridControl gridAccount;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAccount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cbx_switch;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox7;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox9;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox8;
        private DevExpress.XtraTab.XtraTabPage pagePlan;
        private DevExpress.XtraTab.XtraTabPage pageUnit;
        private DevExpress.XtraGrid.GridControl gridunit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewUnit;
        private DevExpress.XtraGrid.Columns.GridColumn UunitID;
        private DevExpress.XtraGrid.Columns.GridColumn UaccName;
        private DevExpress.XtraGrid.Columns.GridColumn colUPlanName;
        private DevExpress.XtraGrid.Columns.GridColumn UcurAccname;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbUnitaccid;
        private DevExpress.XtraGrid.Columns.GridColumn UplanName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbUnitdes1;
        private DevExpress.XtraGrid.Columns.GridColumn UunitName;
        private DevExpress.XtraGrid.Columns.GridColumn UunitMaxPrice;
        private DevExpress.XtraGrid.Columns.GridColumn UunitPause;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private DevExpress.XtraGrid.Columns.GridColumn UunitNegativeWords;
        private DevExpress.XtraGrid.Columns.GridColumn UunitExactNegativeWords;
        private DevExpress.XtraTab.XtraTabPage pageKeyWord;
        private DevExpress.XtraGrid.GridControl gridkeyWord;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewkeyWord;
        private DevExpress.XtraGrid.Columns.GridColumn KID;
        private DevExpress.XtraGrid.Columns.GridColumn colKAccName;
        private DevExpress.XtraGrid.Columns.GridColumn colKPlanName;
        private DevExpress.XtraGrid.Columns.GridColumn colKUnitName;
        private DevExpress.XtraGrid.Columns.GridColumn KcurAccname;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKwaccid;
        private DevExpress.XtraGrid.Columns.GridColumn KplanName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKwdes1;
        private DevExpress.XtraGrid.Columns.GridColumn KunitName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKwdes2;
        private DevExpress.XtraGrid.Columns.GridColumn KkwName;
        private DevExpress.XtraGrid.Columns.GridColumn KmatchType;
        private DevExpress.XtraGrid.Columns.GridColumn Kprice;
        private DevExpress.XtraGrid.Columns.GridColumn priceStr;
        private DevExpress.XtraGrid.Columns.GridColumn KrealUrl;
        private DevExpress.XtraGrid.Columns.GridColumn mobileURL;
        private DevExpress.XtraGrid.Columns.GridColumn Kurl;
        private DevExpress.XtraGrid.Columns.GridColumn mobileDestinationUrl;
        private DevExpress.XtraGrid.Columns.GridColumn Kpause;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox5;
        private DevExpress.XtraGrid.Columns.GridColumn Kstatus;
        private DevExpress.XtraGrid.Columns.GridColumn Kquality;
        private DevExpress.XtraGrid.Columns.GridColumn mobilequality;
        private DevExpress.XtraGrid.Columns.GridColumn Kpcreason;
        private DevExpress.XtraGrid.Columns.GridColumn Kmobilereason;
        private DevExpress.XtraGrid.Columns.GridColumn Ktemp;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox KTempCombo;
        private DevExpress.XtraTab.XtraTabPage pageCreative;
        private DevExpress.XtraGrid.GridControl gridcreative;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewcreative;
        private DevExpress.XtraGrid.Columns.GridColumn CcreavID;
        private DevExpress.XtraGrid.Columns.GridColumn colCAccName;
        private DevExpress.XtraGrid.Columns.GridColumn colCPlanName;
        private DevExpress.XtraGrid.Columns.GridColumn colCUnitName;
        private DevExpress.XtraGrid.Columns.GridColumn CcurAccname;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbCreativeaccid;
        private DevExpress.XtraGrid.Columns.GridColumn CplanName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbCreativedes1;
        private DevExpress.XtraGrid.Columns.GridColumn CunitName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbCreativedes2;
        private DevExpress.XtraGrid.Columns.GridColumn CcreavName;
        private DevExpress.XtraGrid.Columns.GridColumn Cdesc1;
        private DevExpress.XtraGrid.Columns.GridColumn Cdesc2;
        private DevExpress.XtraGrid.Columns.GridColumn CdestinationUrl;
        private DevExpress.XtraGrid.Columns.GridColumn CdisplayUrl;
        private DevExpress.XtraGrid.Columns.GridColumn CmobileUrl;
        private DevExpress.XtraGrid.Columns.GridColumn CmobileDisplayUrl;
        private DevExpress.XtraGrid.Columns.GridColumn Cpause;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox3;
        private DevExpress.XtraGrid.Columns.GridColumn Cstatus;
        private DevExpress.XtraGrid.Columns.GridColumn Ctemp;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox CtempCombo;
        /// <summary>
        /// These four grid views are not passed to CustomFilterSetting in BindFilterDialog.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.GridControl gridplan;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPlan;
        private DevExpress.XtraGrid.Columns.GridColumn PplanID;
        private DevExpress.XtraGrid.Columns.GridColumn PaccName;
        private DevExpress.XtraGrid.Columns.GridColumn PcurAccname;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbplanAccid;
        private DevExpress.XtraGrid.Columns.GridColumn PplanName;
        private DevExpress.XtraGrid.Columns.GridColumn PplanBudget;
        private DevExpress.XtraGrid.Columns.GridColumn PplanPause;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn PplanNegativeWords;
        private DevExpress.XtraGrid.Columns.GridColumn PplanExactNegativeWords;
        private DevExpress.XtraGrid.Columns.GridColumn PpriceRatio;
        private DevExpress.XtraGrid.Columns.GridColumn PshowProb;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox showProbCombo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn pcPriceRatioColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox11;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox12;
        private DevExpress.XtraGrid.Columns.GridColumn UunitPcPriceRatio;
        private DevExpress.XtraGrid.Columns.GridColumn mStatus;
        private DevExpress.XtraGrid.Columns.GridColumn CMstatus;
        private DevExpress.XtraGrid.Columns.GridColumn leftPriceGuide;
        private DevExpress.XtraGrid.Columns.GridColumn mPriceGuide;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox13;
        private DevExpress.XtraGrid.Columns.GridColumn devicepreference;
        private DevExpress.XtraGrid.Columns.GridColumn ktabs;
        private DevExpress.XtraGrid.Columns.GridColumn kminiProgramUrl;
        #endregion

    }
}

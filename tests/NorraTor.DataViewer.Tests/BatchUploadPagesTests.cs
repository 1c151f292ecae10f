/*
 * Drives the batch operation, quick upload, quick bid and tab bid pages as real Windows Forms
 * against the ad API process from AdApiProcess. Results are then checked through a CLService and
 * through the record and history files the pages leave behind. Modal questions are answered by a
 * Forms timer that Answer installs, and Until waits by pumping the message loop; private controls
 * are reached through Page.Field and reflection. The constructor points the working directory at
 * the application base, and Dispose restores it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataViewer.DataViewer.BatchOperate;
using NPOI.XSSF.UserModel;
using SEAPICommons.common;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>管理 → 批量操作, 快速上传 and 快速调价 as MainForm opens them, run against the ad-API stand-in.</summary>
    public class BatchUploadPagesTests : IClassFixture<AdApiProcess>, IDisposable
    {
        /// <summary>
        /// dir is the folder of the local account database; the sheets, BatchData and the upload
        /// records all live there. oldCwd is captured by the field initializer, which runs before
        /// the constructor changes the directory.
        /// </summary>
        private readonly string dir, oldCwd = Environment.CurrentDirectory;
        /// <summary>
        /// This client seeds data and checks results directly, outside the pages.
        /// </summary>
        private readonly CLService cls = AdApiProcess.Cls();

        public BatchUploadPagesTests(AdApiProcess api)
        {
            new BatchApiTests(api);   // signs the stand-in's Baidu account in as the client holds it
            dir = Path.GetDirectoryName(Const.DB_AGDATA);
            // NorraTor.exe runs in its own folder: the pages write temp\ and uploadrecords\ there, and
            // FrmUploadBoard reads them back from the base directory
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Restores the working directory so code outside this class sees the one it started with.
        /// </summary>
        public void Dispose() { Environment.CurrentDirectory = oldCwd; }

        /// <summary>
        /// Writes the rows into one sheet, row 0 first, so the header is the first row passed in.
        /// The tick count in the file name keeps sheets from one test or from separate runs from
        /// overwriting each other.
        /// </summary>
        private string Sheet(string name, params string[][] rows)
        {
            XSSFWorkbook wb = new XSSFWorkbook();
            var sheet = wb.CreateSheet("s");
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++) (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            string file = Path.Combine(dir, name + DateTime.Now.Ticks + ".xlsx");
            using (FileStream fs = File.Create(file)) wb.Write(fs);
            return file;
        }

        /// <summary>
        /// Only one answering timer runs at a time: each Answer call disposes the previous one, and
        /// the tab bid test disposes it to stop the answers.
        /// </summary>
        private static System.Windows.Forms.Timer answering;

        /// <summary>Until the next call, says yes to the page's questions (确定/继续/Yes) and gives back the rows its result view shows.</summary>
        private static Func<string> Answer()
        {
            // shown stays null until a result view has been read, and RunTab waits for that.
            string shown = null;
            answering?.Dispose();
            System.Windows.Forms.Timer timer = answering = new System.Windows.Forms.Timer { Interval = 100 };
            // Each tick walks a copy of the open modal forms, because a click may close a form and
            // change Application.OpenForms during the walk.
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "确定" || b.Text == "继续")?.PerformClick();
                    // Setting DialogResult on a modal message box closes it with Yes.
                    if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Yes;
                    if (!(f is NorraTor.DataViewer.BatchOperate.FrmViewResult v)) continue;
                    var ws = v.WorkBookData.ActiveWorkbook.ActiveWorksheet;
                    // The result view's used range is flattened into tab-separated cells and
                    // newline-separated rows. After RunTab splits it, the results of two input
                    // rows are lines[1] and lines[2], as the plan and unit tests read them.
                    shown = string.Join("\n", Enumerable.Range(0, ws.UsedRange.RowCount).Select(r => string.Join("\t", Enumerable.Range(0, ws.UsedRange.ColumnCount).Select(c => ws.Cells[r, c].Text))));
                    // Cancel closes the view so the page that opened it can carry on.
                    v.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            return () => shown;
        }

        private static void Until(Func<bool> done)
        {
            // Pumps the message loop between checks so timer ticks and page events run on this
            // thread. After 30 seconds it stops and fails with "timed out".
            for (DateTime stop = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < stop; Thread.Sleep(20)) Application.DoEvents();
            Assert.True(done(), "timed out");
        }

        /// <summary>Fills 快速上传 with the file, clicks 更新 and waits for the upload board to finish; gives back its log.</summary>
        private static string QuickUpload(string file, int level)
        {
            using (FrmUploadV2 frm = new FrmUploadV2())
            {
                frm.Show();
                // level is one-based: the tests pass 1 with the keyword header and 2 with the
                // creative header, so these become combo box indexes 0 and 1.
                Field<ComboBox>(frm, "cmb_materialLevel").SelectedIndex = level - 1;
                Field<Control>(frm, "lc_path").Text = file;   // as 导入 sets it, which also enables 更新
                Field<Control>(frm, "btn_update").Enabled = true;
                // ce_createplanunit is checked for every upload; the tests then expect the sheet's
                // plan and unit to exist.
                Field<DevExpress.XtraEditors.CheckEdit>(frm, "ce_createplanunit").Checked = true;
                Answer();
                Field<Button>(frm, "btn_update").PerformClick();
                FrmUploadBoard board = null;
                // The board is an owned form of the upload page. It counts as finished once
                // btn_confirm shows, and its memo text is the log that is returned.
                Until(() => (board = frm.OwnedForms.OfType<FrmUploadBoard>().FirstOrDefault()) != null && Field<Control>(board, "btn_confirm").Visible);
                string log = Field<Control>(board, "memoEdit1").Text;
                board.Close();
                return log;
            }
        }

        /// <summary>
        /// Loads the records of a record page, copies them into an array and disposes the page.
        /// </summary>
        private static System.Data.DataRow[] Records(FrmRecordList page)
        {
            using (page) { page.LoadRecords(); return page.Records.Rows.Cast<System.Data.DataRow>().ToArray(); }
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so this hook set by the tracking test never
        /// reaches the other tests.
        /// </summary>
        private Action<object> prepare;   // ticks the tab's options before RunTab fills the sheet

        /// <summary>
        /// The quick-upload keyword header. Rows are built in this column order, and one test drops
        /// 单元 to get a sheet that is rejected.
        /// </summary>
        private static readonly string[] KwHead = { "账户", "计划", "单元", "关键词", "匹配方式", "出价", "URL-PC端", "URL-移动端", "标签(百度)", "小程序url(百度)", "关键词状态", "deeplink(百度)" };

        /// <summary>
        /// Invokes the protected Control.OnClick, which raises Click on any control found by field
        /// name, including controls that have no PerformClick.
        /// </summary>
        private static void Click(object page, string button) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(page, button), new object[] { EventArgs.Empty });

        /// <summary>Opens 批量操作 as MainForm does, picks the tab, ticks 多账户, fills the sheet, clicks the
        /// button and gives back the lines of the result view.</summary>
        private string[] RunTab(string tabButton, string tab, string cell, string button, params string[][] rows)
        {
            // DataPath points at dir so the BatchData history files land where the plan and
            // negative tests read them.
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;
            Directory.CreateDirectory(Path.Combine(dir, "BatchData"));   // the client's data folder holds it (BatchData\local)
            // Answer starts before the form opens so that questions raised during the run get
            // answered; its getter later yields the result view's text.
            Func<string> shown = Answer();
            using (FrmBatchOperateControl form = new FrmBatchOperateControl())
            {
                form.Show();
                var batch = form.BatchOperateControl;
                Click(batch, tabButton);
                Field<CheckBox>(batch, "checkBox_MultiAccount").Checked = true;
                prepare?.Invoke(batch);
                Control control = Field<Control>(batch, tab);
                var ws = Field<NorraTor.Controls.AGCell>(control, cell).Workbook.ActiveWorkbook.ActiveWorksheet;
                // Data goes below the header row, from row 1 and column 0.
                for (int r = 0; r < rows.Length; r++) for (int c = 0; c < rows[r].Length; c++) ws.Cells[r + 1, c].Value = rows[r][c];
                Click(control, button);
                // The tab does its work on the private workthread; the result view is opened only
                // after that thread ends.
                Until(() => !Field<Thread>(control, "workthread").IsAlive);
                Click(control, "btnViewResult");
                Until(() => shown() != null);
            }
            return shown().Split('\n');
        }

        [Fact]
        public void BatchPage_PlanTab_AddsThePlans_ShowsEachRowsResult_AndKeepsTheHistory()
        {
            // Two rows go in, one with a plan name and one with an empty one, so the second result
            // line carries the error for the empty name.
            string[] lines = RunTab("btnPlan", "planOperate", "agCell", "btnAdd", new[] { "百度", AdApiProcess.Acc, "bo-plan", "100" }, new[] { "百度", AdApiProcess.Acc, "", "100" });

            Assert.Contains("成功", lines.Single(l => l.Contains("bo-plan")));
            Assert.Contains("计划不能为空", lines[2]);
            Assert.Single(cls.GetAllPlanV2(), p => p.PlanName == "bo-plan");
            // Exactly one Operate_ history file is expected in BatchData, holding the added plan's
            // name.
            Assert.Contains("bo-plan", File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "BatchData"), "Operate_*").Single()));
        }

        [Fact]
        public void BatchPage_PlanTab_ShowsTheBaiduPlansDeviceInTheResult()
        {
            // The eighth value sets the device, and the result line must show it as a cell of its
            // own.
            string[] lines = RunTab("btnPlan", "planOperate", "agCell", "btnAdd", new[] { "百度", AdApiProcess.Acc, "dv-plan", "100", "", "", "", "计算机" });

            string line = lines.Single(l => l.Contains("dv-plan"));
            Assert.Contains("成功", line);
            Assert.Contains("\t计算机\t", line);
        }

        [Fact]
        public void BatchPage_UnitAndCreativeTabs_AddUnderThePlans()
        {
            // The plan is seeded through the API; the unit tab then adds bu-unit under it, and the
            // creative tab adds under that new unit.
            Unit("bu-plan", "bu-old", "bu-word");

            Assert.Contains("成功", RunTab("btnUnit", "unitOperate", "agCell", "btnAdd", new[] { "百度", AdApiProcess.Acc, "bu-plan", "bu-unit", "启用", "1.5" })[1]);
            Assert.Contains("成功", RunTab("btnCreative", "creativeOperate", "agCell1", "btnAdd", new[] { "百度", AdApiProcess.Acc, "bu-plan", "bu-unit", "鲜花速递{关键词}", "当天送达的鲜花", "全城配送", "http://www.example.com/", "www.example.com", "", "", "启用", "全部" })[1]);

            // The creative is read back under the unit id that UnitId resolves from the plan and
            // unit names.
            Assert.Equal("鲜花速递{关键词}", cls.GetCreativeById(new[] { UnitId("bu-plan", "bu-unit") }, 5).Single().Title);
        }

        /// <summary>
        /// Creates a plan with budget 100, a unit with max price 1 and one keyword priced 1.2, and
        /// returns the unit id. The bid tests measure their changes from that 1.2.
        /// </summary>
        private long Unit(string plan, string unit, string word)
        {
            long p = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = plan, PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj)[0].PlanId;
            long u = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = p, UnitName = unit, UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            cls.AddKeyword(new[] { new SEKeyword { UnitId = u, Keyword = word, KeywordNameSpecified = true, Price = 1.2, PriceSpecified = true, MatchType = "1", MatchTypeSpecified = true } });
            return u;
        }

        /// <summary>
        /// Single throws if the plan name or unit name is absent or matches more than one.
        /// </summary>
        private long UnitId(string plan, string unit) =>
            cls.GetUnitByIds(new[] { cls.GetAllPlanV2().Single(p => p.PlanName == plan).PlanId }, 3).Single(u => u.UnitName == unit).UnitId;

        [Fact]
        public void BatchPage_KeywordBidTab_SetsTheBids()
        {
            long unit = Unit("kb-plan", "kb-unit", "kb-word");

            // The bid tab finds the keyword by plan, unit, word and match type and moves its price
            // from the seeded 1.2 to 2.5.
            string[] lines = RunTab("btnKeyWordBid", "keywordBidOperate", "agCell1", "btnUpdate", new[] { "百度", AdApiProcess.Acc, "kb-plan", "kb-unit", "kb-word", "精确", "2.5" });

            Assert.Contains("成功", lines.Single(l => l.Contains("kb-word")));
            Assert.Equal(2.5, ((SEKeyword[])cls.GetKeywordsV4(new[] { unit }, 5).Obj).Single().Price, 3);
        }

        [Fact]
        public void BatchPage_KeywordTab_WithTracking_AddsTheKeywordWithTheTrackingUrl()
        {
            long unit = Unit("tk-plan", "tk-unit", "tk-old");
            SEMSettings s = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings;
            s.IsChecked = "false,false,false,false,false,false,false,true,false";   // 自定义 template, as 跟踪设置 saves it
            s.Define_pc = "http://www.example.com/?kw={关键词}";
            prepare = batch => Field<CheckBox>(batch, "cb_tracking").Checked = true;
            // step tracks the tracking page: 0 until it is ready, 1 once btnsave has been clicked,
            // and 2 once btnsave is disabled again and the page is closed.
            int step = 0;
            DateTime stop = DateTime.Now.AddSeconds(60);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {   // 跟踪 page: once its Load has built the URLs, 上传 (确定 by Answer); closed when the upload is done
                Form f = Application.OpenForms.OfType<NorraTor.DataViewer.BatchOperate.FrmTrackingOprate>().FirstOrDefault();
                // After 60 seconds the page is closed, so a stuck run cannot hold RunTab beyond
                // its own wait.
                if (DateTime.Now > stop) f?.Close();
                // Nothing happens while the page's own work thread runs or its button panel is
                // disabled.
                if (f == null || Field<Thread>(f, "workthread")?.IsAlive != false || !Field<Control>(f, "pnlBtn").Enabled) return;
                // BeginInvoke posts the click to run after this tick returns; any question the
                // click raises is answered by the Answer timer.
                if (step == 0) { step = 1; f.BeginInvoke((Action)(() => Click(f, "btnsave"))); }
                else if (!Field<Control>(f, "btnsave").Enabled) { step = 2; f.Close(); }
            };
            timer.Start();
            string[] lines = RunTab("btnKW", "kwOperate", "agCell1", "btnAdd", new[] { "百度", AdApiProcess.Acc, "tk-plan", "tk-unit", "tk-word", "精确", "1.5", "http://www.example.com/", "", "启用" });
            timer.Dispose();

            Assert.Equal(2, step);
            Assert.Contains("成功", lines.Single(l => l.Contains("tk-word")));
            Assert.Equal("http://www.example.com/?kw=tk-word", ((SEKeyword[])cls.GetKeywordsV4(new[] { unit }, 5).Obj).Single(k => k.Keyword == "tk-word").PcDestinationUrl);
        }

        [Fact]
        public void BatchPage_NegativeTab_AddsTheNegativeWords()
        {
            long unit = Unit("ng-plan", "ng-unit", "ng-word");

            string[] lines = RunTab("btnNegative", "negativeOperate", "agCell", "btnAdd", new[] { "百度", AdApiProcess.Acc, "ng-plan", "ng-unit", "免费", "精确" });

            Assert.Contains("成功", lines.Single(l => l.Contains("免费")));
            // Any of the Operate_ history files may hold the word; this check does not require
            // exactly one file.
            Assert.Contains(Directory.GetFiles(Path.Combine(dir, "BatchData"), "Operate_*"), f => File.ReadAllText(f).Contains("免费"));
        }

        [Fact]
        public void QuickUpload_Keywords_CreatesPlanAndUnit_AndRecordsTheRun()
        {
            // One complete keyword row, under a plan and unit that do not exist yet.
            string file = Sheet("upkw", KwHead, new[] { AdApiProcess.Acc, "up-plan", "up-unit", "up-word", "精确", "1.5", "http://www.example.com/", "", "", "", "启用", "" });

            QuickUpload(file, 1);

            Assert.Equal(new[] { "up-word" }, ((SEKeyword[])cls.GetKeywordsV4(new[] { UnitId("up-plan", "up-unit") }, 5).Obj).Select(k => k.Keyword));
            // The record's file name starts with the sheet's name followed by _(, and the matching
            // record must report one success; that file must exist on disk.
            string record = (string)Records(new FrmUploadRecord()).Single(r => ((string)r["文件"]).Contains(Path.GetFileNameWithoutExtension(file) + "_(") && (int)r["成功数"] == 1)["文件"];
            Assert.True(File.Exists(record));
        }

        [Fact]
        public void QuickUpload_RowThatCannotBeBuilt_IsListedInTheRestFile()
        {
            // The bid cell holds text, not a number, so this row cannot be built.
            string file = Sheet("upbad", KwHead, new[] { AdApiProcess.Acc, "ub-plan", "ub-unit", "ub-word", "精确", "一元", "http://www.example.com/", "", "", "", "启用", "" });

            QuickUpload(file, 1);

            string record = (string)Records(new FrmUploadRecord()).Single(r => ((string)r["文件"]).Contains(Path.GetFileNameWithoutExtension(file) + "_("))["文件"];
            // The rest file sits beside the record file, with its .xlsx extension replaced by
            // _rest.csv.
            Assert.Contains("ub-word", File.ReadAllText(record.Substring(0, record.Length - ".xlsx".Length) + "_rest.csv"));
        }

        [Fact]
        public void QuickUpload_Creatives_CreatesPlanAndUnit()
        {
            // The creative sheet header, uploaded at level 2.
            string[] head = { "账户", "计划", "单元", "创意标题", "创意描述第一行", "创意描述第二行", "访问URL-PC端", "显示URL-PC端", "访问URL-移动端", "显示URL-移动端", "创意状态", "设备偏好", "deeplink(百度)" };
            QuickUpload(Sheet("upcr", head, new[] { AdApiProcess.Acc, "uc-plan", "uc-unit", "鲜花速递{关键词}", "当天送达的鲜花", "全城配送", "http://www.example.com/", "www.example.com", "", "", "启用", "全部", "" }), 2);

            Assert.Equal("鲜花速递{关键词}", cls.GetCreativeById(new[] { UnitId("uc-plan", "uc-unit") }, 5).Single().Title);
        }

        [Fact]
        public void QuickUpload_SheetWithoutTheUnitColumn_IsRejected()
        {
            // Dropping 单元 leaves eleven header columns, and the row has eleven values to match.
            string file = Sheet("nounit", KwHead.Where(h => h != "单元").ToArray(), new[] { AdApiProcess.Acc, "np-plan", "np-word", "精确", "1", "", "", "", "", "", "" });

            Assert.Contains("文件表头不符合要求，请按照模板填写物料！", QuickUpload(file, 1));
            // The sheet is rejected before anything is sent, so np-plan must not exist.
            Assert.DoesNotContain(cls.GetAllPlanV2(), p => p.PlanName == "np-plan");
        }

        [Fact]
        public void QuickBid_ByPlan_RaisesTheBidsOfItsKeywords_AndRecordsTheRun()
        {
            long unit = Unit("qb-plan", "qb-unit", "qb-word");
            // A sheet of account and plan only; cmb_level 2 then selects the level that the record
            // reports as 计划.
            string file = Sheet("qbid", new[] { "账户", "计划" }, new[] { AdApiProcess.Acc, "qb-plan" });

            using (FrmQuickBid frm = new FrmQuickBid())
            {
                frm.Show();
                Field<DevExpress.XtraEditors.ImageComboBoxEdit>(frm, "cmb_level").EditValue = 2;
                Field<Control>(frm, "lc_path").Text = file;
                Answer();
                Field<Button>(frm, "btn_update").PerformClick();
                // The page does its work on a BackgroundWorker, and the test waits until that
                // worker is idle.
                Until(() => !Field<System.ComponentModel.BackgroundWorker>(frm, "worker").IsBusy);
            }

            // The seeded 1.2 ends at 1.3, so the quick bid raised it by 0.1.
            Assert.Equal(1.3, ((SEKeyword[])cls.GetKeywordsV4(new[] { unit }, 5).Obj).Single().Price, 3);
            System.Data.DataRow rec = Records(new FrmUpdatePriceRecord()).Single(r => ((string)r["文件"]).Contains(Path.GetFileNameWithoutExtension(file) + "_("));
            Assert.Equal(1, rec["成功数"]);
            Assert.Equal("计划", rec["类型"]);
        }

        /// <summary>A click on a tree's check box: the stand-in TreeList raises AfterCheckNode for the user's clicks only.</summary>
        private static void ClickCheck(TreeView tree, TreeNode node)
        {
            // Checked is set first, then the protected OnAfterCheck runs with a mouse action, so
            // handlers that check the action treat it as the user's click.
            node.Checked = true;
            typeof(TreeView).GetMethod("OnAfterCheck", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
        }

        [Fact]
        public void TabsBid_RaisesTheBidsOfTheTabsKeywords_AndListsTheTask()
        {
            // tb-other has no tab, while tb-word carries tab 801, so only tb-word should be
            // raised.
            long unit = Unit("tb-plan", "tb-unit", "tb-other");
            cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "tb-word", KeywordNameSpecified = true, Price = 1.2, PriceSpecified = true, MatchType = "1", MatchTypeSpecified = true, Tabs = new[] { 801 } } });
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo[0].ChannelId = 1;   // tabs are offered for Baidu PC search accounts
            answering?.Dispose();   // the answers to other pages' questions would click 选择账户及标签's 确定 at once
            // step tracks the dialogs: 1 once the limit is set and the account and tab picker is
            // opened, 2 once the account is checked, 3 once tab 801 is checked and confirmed, and
            // 4 once the task dialog is confirmed.
            int step = 0;
            DateTime stop = DateTime.Now.AddSeconds(30);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The last modal form in OpenForms is taken as the dialog now on top.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (DateTime.Now > stop) f?.Close();
                if (f is FrmCreateTabsBid && step == 0)
                {
                    step = 1;
                    Field<Control>(f, "txtLimit").Text = "10";
                    f.BeginInvoke((Action)(() => Field<Button>(f, "selectAccTabsBtn").PerformClick()));   // 选择账户及标签
                }
                else if (f is FrmSelectTabs)
                {
                    TreeView acc = Field<TreeView>(f, "treeListAccount"), tabs = Field<TreeView>(f, "treeList");
                    if (step == 1 && acc.Nodes.Count > 0) { step = 2; ClickCheck(acc, acc.Nodes[0]); }
                    // Tab nodes are searched one level below the tree's roots, by the node text
                    // 801.
                    TreeNode tab = tabs.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).FirstOrDefault(n => n.Text == "801");
                    if (step == 2 && tab != null)
                    {
                        step = 3;
                        ClickCheck(tabs, tab);
                        f.BeginInvoke((Action)(() => Field<Button>(f, "btn_confirm").PerformClick()));
                    }
                }
                else if (f is FrmCreateTabsBid && step == 3) { step = 4; f.BeginInvoke((Action)(() => Field<Button>(f, "btn_confirm").PerformClick())); }
            };
            timer.Start();
            using (FrmTabsBid page = new FrmTabsBid())
            {
                page.Show();
                // The assertions right after this click expect the whole dialog sequence to have
                // run within it.
                Field<Button>(page, "btnNew").PerformClick();
                timer.Dispose();
                Assert.Equal(4, step);
                Assert.Contains(page.Tasks.Rows.Cast<System.Data.DataRow>(), r => (string)r["账户"] == AdApiProcess.Acc && ((string)r["任务名称"]).StartsWith(AdApiProcess.Acc + "_关键词调价_"));
            }
            SEKeyword[] words = (SEKeyword[])cls.GetKeywordsV4(new[] { unit }, 5).Obj;
            Assert.Equal(1.3, words.Single(k => k.Keyword == "tb-word").Price, 3);   // 1.2 raised by the page's 0.1
            // The keyword without a tab keeps its seeded 1.2.
            Assert.Equal(1.2, words.Single(k => k.Keyword == "tb-other").Price, 3);
        }
    }
}

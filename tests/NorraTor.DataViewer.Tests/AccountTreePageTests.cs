/*
 * Drives the account pages through their real forms, against a temporary local cache and the ad
 * API server process that the shared AdApiProcess fixture runs. The pages covered are the account
 * tree, the task scope tree, the download scope dialog, export, the repeated-keyword list and
 * account settings. The constructor gives each test its own folder and database path and one
 * signed-in Baidu account. Seed or the test then writes the cache and closes it before a page
 * opens. Reflection helpers read private fields and raise non-public handlers. A polling timer
 * from Answer closes modal dialogs while the pages' worker threads run, and WaitFor blocks until
 * those threads finish.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataViewer.AccountTree;
using NorraTor.DataViewer.DataViewer.AccSetting;
using NorraTor.DataViewer.DataViewer.AccountTree;
using NorraTor.Entity;
using SEAPICommons.common;
using Xunit;
using Node = DevExpress.XtraTreeList.Nodes.TreeListNode;
using Tree = DevExpress.XtraTreeList.TreeList;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>管理 → 账户 (as MainForm opens it) and 账户设置, over the local cache and the ad-API stand-in.</summary>
    public class AccountTreePageTests : IClassFixture<AdApiProcess>
    {
        const string Acc = AdApiProcess.Acc;
        /// <summary>
        /// DeclaredOnly limits a lookup to members declared on that exact type, so F walks the base
        /// types itself; without NonPublic, private fields would not be found.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        /// <summary>
        /// xUnit builds the class anew for each test, so every test gets a fresh folder name and
        /// therefore its own database file.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "dv_acctree_" + Guid.NewGuid().ToString("N"));

        readonly AdApiProcess api;

        public AccountTreePageTests(AdApiProcess api)
        {
            this.api = api;
            Directory.CreateDirectory(Path.Combine(dir, "BatchData", "local"));
            // The open cache is closed before the path changes, so the next open uses this test's
            // file.
            AccTreeData.CloseDB();
            Const.DB_AGDATA = Path.Combine(dir, "agdata.db");
            UserAccount a = UserInfoHelper.GetInstance().Account;
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;
            a.UserCID = 7;
            a.UseLocalAccount = true; // the account is the client's own (AccountType 1)
            // One account, media 1, whose token is encoded the way Encode does it; tests that need
            // a second account add to this list.
            a.CurUserAccountInfo = new List<TalneVan> { new TalneVan { Cid = 7, Accid = 301, Accname = Acc, Accpass = "baidu-pass", Token = AdApiProcess.Encode("baidu-token"), MediaId = 1, ChannelId = 1, ChannelTypeId = 1, AccountType = 1 } };
            NorraTor.RENTETIX.AGAPICache.InitMediaList();
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
        }

        static T F<T>(object o, string name)
        {
            // Returns the first field with that name, from the runtime type up to object, cast to
            // T; a type mismatch throws InvalidCastException.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, Any) != null) return (T)t.GetField(name, Any).GetValue(o);
            // Gives null for a missing reference-type field, which lets callers test with ?. or ==
            // null.
            return default(T);
        }

        static void WaitFor(Func<bool> done) => Page.WaitFor(done, 90);

        /// <summary>
        /// A thread field that is null counts as idle, so Open also checks that the field was set,
        /// to avoid passing before the load starts.
        /// </summary>
        static bool Idle(object o, string thread) => F<System.Threading.Thread>(o, thread)?.IsAlive != true;

        // Answers each modal window once answer returns true for it.
        static Timer Answer(Func<Form, bool> answer)
        {
            List<Form> done = new List<Form>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // The list is copied first because answering can close forms and change OpenForms;
                // a form for which answer returns false is tried again on the next tick, so a
                // dialog can be left until its data has loaded.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !done.Contains(f)).ToList())
                    if (answer(f)) done.Add(f);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Calls the protected OnClick directly, so the Click handlers run synchronously, and
        /// unlike PerformClick this does not depend on the button being selectable.
        /// </summary>
        static void Click(object page, string button) =>
            typeof(Control).GetMethod("OnClick", Any).Invoke(F<Control>(page, button), new object[] { EventArgs.Empty });

        /// <summary>
        /// Expands through the node's non-public ViewNode, a TreeNode, so that expanding fills the
        /// node's children.
        /// </summary>
        static void Expand(Node n) => ((TreeNode)typeof(Node).GetProperty("ViewNode", Any).GetValue(n)).Expand();

        static AccountTreeView Open(out FrmAccountTreeView frm)
        {
            frm = new FrmAccountTreeView { FormBorderStyle = FormBorderStyle.None, Text = "账户", ShowInTaskbar = false };
            frm.Show();
            AccountTreeView page = frm.AccountTreeView;
            // Returns only once the page's initial load thread has been created and has ended.
            WaitFor(() => F<object>(page, "workthread") != null && Idle(page, "workthread"));
            return page;
        }

        // The cache as a download leaves it: plan 11 with units 21 and 22, "flowers" in both.
        static void Seed()
        {
            AccTreeData.AddAccNameToDic(1, Acc);
            var db = new NorraTor.DataController.AccData.AGAccDBCommand();
            db.AddPlanToDB(new List<OperateInfo> { new PlanInfo { MediaID = 1, AccName = Acc, ID = "11", Name = "plan A", Pause = "false", Budget = "100" } });
            db.AddUnitToDB(new List<OperateInfo> { new UnitInfo { MediaID = 1, AccName = Acc, PID = "11", ID = "21", Name = "unit A", Pause = "false" }, new UnitInfo { MediaID = 1, AccName = Acc, PID = "11", ID = "22", Name = "unit B", Pause = "true" } }, 0);
            // Each string is split into at most three parts, so the name keeps its spaces: "22 32
            // Flowers " gives UID 22, ID 32, name "Flowers " with the trailing space.
            db.AddKeywordToDB(new[] { "21 31 flowers", "22 32 Flowers ", "22 33 roses" }.Select(k => k.Split(new[] { ' ' }, 3))
                .Select(k => (OperateInfo)new KeyWordInfo { MediaID = 1, AccName = Acc, PID = "11", UID = k[0], ID = k[1], Name = k[2], MatchType = "1", Price = "1.5", Pause = "false", Temp = "0" }).ToList(), 0);
            db.AddCreativeToDB(new List<OperateInfo> { new CreativeInfo { MediaID = 1, AccName = Acc, PID = "11", UID = "21", ID = "41", Name = "fresh flowers", Description1 = "d", Pause = "false", Temp = "0" } }, 0);
            db.UpdateDownLoadInfo(1, Acc);
            // Closed so the page opens the file through its own connection.
            db.CloseDB();
        }

        // The words (des3) of the grid that a click on the tab fills.
        static string[] Tab(AccountTreeView page, string tab, string table, string thread, string grid)
        {
            // Selecting the tab page is what starts the load; the wait then needs both the table
            // field to be set and the loading thread to have ended.
            F<DevExpress.XtraTab.XtraTabControl>(page, "tabControl1").SelectedTabPage = F<DevExpress.XtraTab.XtraTabPage>(page, tab);
            WaitFor(() => F<DataTable>(page, table) != null && Idle(page, thread));
            return ((DataTable)F<DevExpress.XtraGrid.GridControl>(page, grid).DataSource).Rows.Cast<DataRow>().Select(r => (string)r["des3"]).ToArray();
        }

        [Fact]
        public void Browse_ShowsPlansUnitsKeywordsAndCreativesFromTheCache()
        {
            Seed();
            AccountTreeView page = Open(out FrmAccountTreeView frm);
            using (frm)
            {
                Tree tree = F<AGAccountTree>(page, "agAccountTree").TreeView;
                // Single asserts that there is exactly one account root; expanding it and then its
                // only plan fills the two levels that are read below.
                Expand(tree.Nodes.Single());
                Expand(tree.Nodes[0].Nodes.Single());
                Assert.Equal(new[] { Acc, "plan A", "unit A", "unit B" }, new[] { tree.Nodes[0], tree.Nodes[0].Nodes[0] }.Concat(tree.Nodes[0].Nodes[0].Nodes.Cast<Node>()).Select(n => n.GetDisplayText(0)));
                // "flowers" and "Flowers " stay separate keywords, in cache order, with case and
                // trailing space kept.
                Assert.Equal(new[] { "flowers", "Flowers ", "roses" }, Tab(page, "pageKeyWord", "dtkw", "threadKW", "gridkeyWord"));
                Assert.Equal(new[] { "fresh flowers" }, Tab(page, "pageCreative", "dtcreative", "threadCreav", "gridcreative"));
            }
        }

        [Fact]
        public void TaskScopeTree_KeepsEachAccountsPlanNames_WhenTwoAccountsShareAPlanId()
        {
            const string Sg = "sgacc";
            // A second account on media 3; with both accounts holding plan ID 11, a tree keyed on
            // the plan ID alone would mix the plan names.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Add(new TalneVan { Cid = 7, Accid = 302, Accname = Sg, MediaId = 3, ChannelId = 1, ChannelTypeId = 1, AccountType = 1 });
            AccTreeData.AddAccNameToDic(1, Acc);
            AccTreeData.AddAccNameToDic(3, Sg);
            var db = new NorraTor.DataController.AccData.AGAccDBCommand();
            db.AddPlanToDB(new List<OperateInfo> { new PlanInfo { MediaID = 1, AccName = Acc, ID = "11", Name = "plan A", Pause = "false", Budget = "100" }, new PlanInfo { MediaID = 3, AccName = Sg, ID = "11", Name = "plan S", Pause = "false", Budget = "100" } });
            db.AddUnitToDB(new List<OperateInfo> { new UnitInfo { MediaID = 1, AccName = Acc, PID = "11", ID = "21", Name = "unit A", Pause = "false" }, new UnitInfo { MediaID = 3, AccName = Sg, PID = "11", ID = "22", Name = "unit S", Pause = "false" } }, 0);
            db.UpdateDownLoadInfo(1, Acc);
            db.UpdateDownLoadInfo(3, Sg);
            db.CloseDB();

            using (var frm = new NorraTor.DataViewer.TaskManager.TaskAccTreeFrm(NorraTor.DataViewer.TaskManager.ParticleType.Unit) { ShowInTaskbar = false })
            {
                frm.Show();
                Tree tree = F<Tree>(F<NorraTor.DataViewer.TaskManager.AccTreeControl>(frm, "accTreeControl"), "treeList1");
                // Builds account/plan/unit paths from the three levels the Unit particle type
                // shows.
                Assert.Equal(new[] { Acc + "/plan A/unit A", Sg + "/plan S/unit S" }, tree.Nodes.Cast<Node>().SelectMany(a => a.Nodes.Cast<Node>()
                    .SelectMany(p => p.Nodes.Cast<Node>().Select(u => a.GetDisplayText(0) + "/" + p.GetDisplayText(0) + "/" + u.GetDisplayText(0)))));
            }
        }

        // 下载 with every account picked in the scope dialog, after options sets the dialog's other
        // choices; gives the message shown at the end.
        static string DownloadAll(Action<Form> options)
        {
            string message = null;
            AccountTreeView page = Open(out FrmAccountTreeView frm);
            using (frm)
            using (Answer(f =>
            {
                if (f is FormAccountScope)
                {
                    // Returns false until the scope tree has loaded, so the timer tries again on a
                    // later tick.
                    if (F<Tree>(f, "treeList").Nodes.Count == 0) return false;
                    f.GetType().GetMethod("CheckAccount", Any).Invoke(f, new object[] { true }); // 全选
                    options(f);
                    F<Button>(f, "okButton").PerformClick();
                    return true;
                }
                // Any other modal is taken as the message box, and the text of its first Label is
                // the message.
                message = f.Controls.OfType<Label>().First().Text;
                f.DialogResult = DialogResult.OK;
                return true;
            }))
            {
                Click(page, "btnDown");
                // Both conditions are needed: the worker may end before the final message box has
                // been answered.
                WaitFor(() => Idle(page, "workthread") && message != null);
            }
            return message;
        }

        [Fact]
        public void Download_OfTheAccountPickedInTheScope_FillsTheCache()
        {
            // Cls signs in as the same account the client holds, so the plan is created where the
            // download will read it.
            AdApiProcess.Cls().AddPlan(new[] { new SEPlan { PlanName = "dl plan", PlanNameSpecified = true, Budget = 90, BudgetSpecified = true } });
            Assert.Contains(Acc + " 的百度账户成功下载", DownloadAll(f => { }));
            // Column des1 holds the plan name; Single asserts that the download wrote exactly one
            // plan for the account.
            Assert.Equal("dl plan", AccTreeData.DBToPlanByAccount(1, Acc).Rows.Cast<DataRow>().Single()["des1"]);
            AccTreeData.CloseDB();
        }

        [Fact]
        public void DownloadScope_OpensOnItsSecondChoice_AndKeepsTheAccountsExpandableAfterAMediaFilter()
        {
            using (var f = new FormAccountScope { ShowInTaskbar = false })
            {
                f.Show();
                Tree tree = F<Tree>(f, "treeList");
                WaitFor(() => tree.Nodes.Count > 0);
                // Index 1 is the choice the dialog opens on, and FromMedia stays false with it.
                Assert.Equal(1, F<DevExpress.XtraEditors.RadioGroup>(f, "radioGroup").SelectedIndex);
                Assert.False(f.FromMedia);
                F<DevExpress.XtraEditors.CheckEdit>(f, "sogouCheck").Checked = false;   // 搜狗 unticked: the tree is filtered again
                // The display text is cut at '[' so that only the account name is compared, and
                // sgacc no longer shows once its media is unticked.
                Assert.Equal(new[] { Acc }, tree.Nodes.Cast<Node>().Select(n => n.GetDisplayText(0).Split('[')[0]));
                Assert.True(tree.Nodes[0].HasChildren);   // its plans can still be opened
            }
        }

        [Fact]
        public void Download_WithALevelPickedAndThenUnticked_StillFetchesTheKeywords()
        {
            CLService cls = AdApiProcess.Cls();
            // On success the result's Obj is an SEPlan array, and the server assigns PlanId.
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "lv plan", PlanNameSpecified = true, Budget = 90, BudgetSpecified = true } }).Obj)[0].PlanId;
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "lv unit", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "lv word", KeywordNameSpecified = true, Price = 1.2, PriceSpecified = true, MatchType = "1", MatchTypeSpecified = true } });
            try
            {
                string message = DownloadAll(f =>
                {
                    F<DevExpress.XtraEditors.CheckEdit>(f, "chk_onlyPlan").Checked = true;    // 分批次下载 down to 单元 ...
                    // Level 2 is chosen while batch download is on; the next line turns batch
                    // download off again, and the keywords must still be fetched.
                    F<DevExpress.XtraEditors.ImageComboBoxEdit>(f, "cmb_level1").EditValue = 2;
                    F<DevExpress.XtraEditors.CheckEdit>(f, "chk_onlyPlan").Checked = false;   // ... then a full download after all
                });
                Assert.Contains(Acc + " 的百度账户成功下载", message);
                Assert.Contains("lv word", AccTreeData.DBToKeywordByAccount(1, Acc).Rows.Cast<DataRow>().Select(r => (string)r["des3"]));
            }
            finally
            {
                AccTreeData.CloseDB();
                // The plan is removed at the server so that later tests of this class, which share
                // the server process, do not see it.
                cls.DeletePlan(new[] { new SEPlan { PlanId = plan, PlanIdSpecified = true } });
            }
        }

        [Fact]
        public void Export_WritesTheCheckedAccountsKeywordsToXlsx()
        {
            Seed();
            string to = Directory.CreateDirectory(Path.Combine(dir, "export")).FullName;
            AccountTreeView page = Open(out FrmAccountTreeView frm);
            using (frm)
            using (Answer(f =>
            {
                if (f is FrmExportData)
                {
                    // Returns false until the export form's tree has loaded.
                    Tree tree = F<AGAccountTree>(f, "agAccountTree").TreeView;
                    if (tree.Nodes.Count == 0) return false;
                    tree.Nodes[0].Checked = true; // a click on the account's check box
                    // Setting Checked does not run the form's check logic, so its AfterCheck
                    // handler is invoked by hand, as a click on the box would do.
                    f.GetType().GetMethod("treeView_AfterCheck", Any).Invoke(f, new object[] { tree, new DevExpress.XtraTreeList.NodeEventArgs(tree.Nodes[0]) });
                    // BeginInvoke puts the OK click after this tick, so the export form's own
                    // modal loop handles it.
                    f.BeginInvoke((MethodInvoker)(() => Click(f, "btnOK")));
                    return true;
                }
                // A form whose private owner field is a FolderBrowserDialog is the folder picker;
                // it gets the export folder as its selected path.
                if (F<object>(f, "owner") is FolderBrowserDialog browse) browse.SelectedPath = to;
                f.DialogResult = DialogResult.OK;
                return true;
            }))
            {
                Click(page, "btnsave");
                // The wait ends only once the worker has finished and a file exists in the export
                // folder.
                WaitFor(() => Idle(page, "workthread") && Directory.GetFiles(to).Length > 0);
            }
            var words = new NPOI.XSSF.UserModel.XSSFWorkbook(Directory.GetFiles(to, "*.xlsx").Single()).GetSheet("关键词");
            int col = words.GetRow(0).Cells.First(c => c.StringCellValue == "关键词").ColumnIndex;
            // LastRowNum is zero-based, so with a header and 3 keywords it is 3 and Range(1, 3)
            // reads exactly rows 1 to 3.
            Assert.Equal(new[] { "flowers", "Flowers ", "roses" }, Enumerable.Range(1, words.LastRowNum).Select(i => words.GetRow(i).GetCell(col).StringCellValue));
        }

        [Fact]
        public void RepeatedKeywords_AreListedAndExported_AndNoNodeGetsThePagesMessage()
        {
            Seed();
            string xlsx = Path.Combine(dir, "repeat.xlsx"), message = null;
            string[] words = null;
            AccountTreeView page = Open(out FrmAccountTreeView frm);
            using (frm)
            using (Answer(f =>
            {
                if (f is FrmRepeatKeyword)
                {
                    DataTable kws = F<DataTable>(f, "dtkw");
                    // Returns false until the keyword table exists and pnlBottom is enabled, which
                    // is how the test knows the list is complete.
                    if (kws == null || !F<Control>(f, "pnlBottom").Enabled) return false;
                    words = kws.Rows.Cast<DataRow>().Select(r => (string)r["kwName"]).ToArray();
                    // The export click and the close are deferred so they run inside the dialog's
                    // modal loop, after this tick returns.
                    f.BeginInvoke((MethodInvoker)(() => { Click(f, "btnToExcel"); f.Close(); }));
                }
                else if (F<object>(f, "owner") is FileDialog save)
                {
                    // The save dialog is filled through its private file-name box and save button.
                    F<ComboBox>(save, "fileNameComboBox").Text = xlsx;
                    F<Button>(save, "openSaveButton").PerformClick();
                }
                else
                {
                    message = f.Controls.OfType<Label>().First().Text;
                    f.DialogResult = DialogResult.OK;
                }
                return true;
            }))
            {
                Click(page, "btnReKey");
                // The first click opens the repeat list for the focused node; with no focused
                // node, the second click has to produce the 请您选择节点 message.
                F<AGAccountTree>(page, "agAccountTree").TreeView.FocusedNode = null;
                Click(page, "btnReKey");
            }
            // "flowers" and "Flowers " are listed as repeats even though their case and trailing
            // space differ; "roses" is not.
            Assert.Equal(new[] { "flowers", "Flowers " }, words);
            var sheet = new NPOI.XSSF.UserModel.XSSFWorkbook(xlsx).GetSheet("重复关键词");
            // Column 3 of the header reads 关键词, and LastRowNum 2 means two data rows below the
            // header.
            Assert.Equal(new[] { "关键词", "2" }, new[] { sheet.GetRow(0).GetCell(3).StringCellValue, sheet.LastRowNum.ToString() });
            Assert.Equal("请您选择节点", message);
        }

        // 账户设置 as MainForm opens it: fill fills the grid, then 执行 (answering the confirmation and
        // the IP排除 dialog with ips) and 查看历史记录; the progress lines and the history's one row.
        static DataRowView RunSettings(Action<NorraTor.DataViewer.DataViewer.FrmAccSettingControl> fill, string ips, out List<string> progress)
        {
            List<string> lines = null;
            DataView history = null;
            string hist = NorraTor.DataController.AccSetting.SetingRecordController.HistFolder;
            // The history folder is emptied so that the single-row check below sees only this run.
            if (Directory.Exists(hist)) Directory.Delete(hist, true);
            using (var frm = new NorraTor.DataViewer.DataViewer.FrmAccSettingControl { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false })
            using (Answer(f =>
            {
                if (f is FrmExcludeIp)
                {
                    F<TextBox>(f, "txtIps").Text = ips;
                    F<Button>(f, "btnOK").PerformClick();
                }
                else if (f is FrmExecuteSetting)
                {
                    // Returns false until the finish button reads 完成, so the progress lines are
                    // read only once the task is over.
                    if (F<NorraTor.Controls.ImgButton>(f, "finishBtn").MainText != "完成") return false;
                    lines = F<DevExpress.XtraEditors.ListBoxControl>(f, "listBoxControl1").Items.Cast<object>().Select(o => o.ToString()).ToList();
                    f.BeginInvoke((MethodInvoker)(() => Click(f, "finishBtn")));
                }
                else if (f is FrmSettingHistory)
                {
                    // Returns false until the history grid has its data, and only then closes the
                    // form.
                    if ((history = F<DevExpress.XtraGrid.GridControl>(f, "gridControl1").DataSource as DataView) == null) return false;
                    f.Close();
                }
                else f.DialogResult = DialogResult.OK; // 执行
                return true;
            }))
            {
                frm.Show();
                fill(frm);
                Click(frm, "executeBtn");
                // Each click runs its handler synchronously, so execution and its dialogs are over
                // before the history opens.
                Click(frm, "historyBtn");
            }
            progress = lines;
            return history.Cast<DataRowView>().Single();
        }

        [Fact]
        public void AccountSettings_BudgetAndRegion_AreSetAtTheAdApi_AndShowInTheHistory()
        {
            DataRowView row = RunSettings(frm =>
            {
                var cells = F<NorraTor.Controls.AGCell>(frm, "inputAgCell").Workbook.ActiveWorkbook.Worksheets[0].Cells;
                cells[1, 0].Value = Acc;
                // Row 0 is left as the header; row 1 holds the account, the budget and the region.
                cells[1, 1].Value = "120";
                cells[1, 2].Value = "北京";
            }, null, out List<string> progress);
            Assert.Contains(progress, m => m.EndsWith("任务状态：成功"));
            SEAccountInfo info = AdApiProcess.Cls().GetAccountInfo();
            Assert.Equal(120, info.Budget);
            // The region reaches the API as the code that BaiduRegionMap gives for 北京.
            Assert.Equal(new[] { NorraTor.Common.Config.RegionConfig.GetInstance().BaiduRegionMap["北京"] }, info.RegionTarget);
            Assert.Equal(new object[] { Acc, "120", "北京", "成功" }, new[] { row["Account"], row["BudgetValue"], row["RegionTarget"], row["Result"] });
        }

        [Fact]
        public void AccountSettings_360ExcludedIps_AreSetAtTheAdApi_AndShowInTheHistory()
        {
            // the 360 account, and 360's API addresses as the client's appSettings give them
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Add(new TalneVan { Cid = 7, Accid = 302, Accname = "qihoo-user", Accpass = "qihoo-pass", MediaId = 10, ChannelId = 1, ChannelTypeId = 1, AccountType = 1 });
            // Cleared again because the account list changed after the constructor.
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
            typeof(SEAPICommons.API.qihoo.QihooBaseService).GetField("host_qihoo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, api.Root + "qihoo/dianjing");
            object config = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Reaches the loaded Configuration through ConfigurationManager's private
            // configSystem; the setting is added only when it is missing, because a second Add of
            // the same key would fail.
            var app = ((System.Configuration.Configuration)config.GetType().GetProperty("Configuration", Any).GetValue(config)).AppSettings.Settings;
            if (app["SEAPI.QihooLoginHost"] == null) app.Add("SEAPI.QihooLoginHost", api.Root + "qihoo");
            DataRowView row = RunSettings(frm =>
            {
                // Index 2 of the medium list is used here for the 360 medium.
                F<DevExpress.XtraEditors.ImageComboBoxEdit>(frm, "cmbMedium").SelectedIndex = 2; // 360搜索推广
                var sheet = F<NorraTor.Controls.AGCell>(frm, "inputAgCell").Workbook;
                sheet.ActiveWorkbook.Worksheets[0].Cells[1, 0].Value = "qihoo-user";
                DataGridView grid = F<DataGridView>(sheet, "grid");
                grid.ClearSelection();
                // The grid row has to be selected before btn_excludeIp is clicked, because the IP
                // dialog's result is applied to the selected row.
                grid[0, 1].Selected = true; // the row, then IP排除
                Click(frm, "btn_excludeIp");
            }, "1.2.3.4\r\n5.6.7.8", out List<string> progress);
            Assert.Contains(progress, m => m.EndsWith("任务状态：成功"));
            Assert.Equal(new[] { "1.2.3.4", "5.6.7.8" }, new CLService(new SEAuthHeader { Se = 10, User = "qihoo-user", Password = "qihoo-pass" }).GetExcludeIp());
            // The two IPs, entered on separate lines, show in the history joined by '|'.
            Assert.Equal(new object[] { "qihoo-user", "1.2.3.4|5.6.7.8", "成功" }, new[] { row["Account"], row["ExcludeIp"], row["Result"] });
        }
    }
}

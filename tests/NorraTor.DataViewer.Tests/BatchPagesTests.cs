/*
 * Drives the batch-operation pages through their real forms and controls: each test builds a page,
 * pumps its message loop with Application.DoEvents, then reads the page's tables, private fields
 * or message box. The constructor points the agdata database and the data path at one temp folder
 * and installs a single signed-in account, so the record, task and account-check tests all read
 * the same local data. Private controls are reached through Page.Field. WaitForMessageBox reads
 * and closes a modal message box while the test thread keeps pumping messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.DataViewer.BatchOperate;
using NorraTor.DataViewer.DataViewer.BatchOperate;
using NorraTor.Entity;
using NPOI.XSSF.UserModel;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>
    /// The batch pages of 管理: quick-bid and quick-upload records, the tabs-bid page,
    /// the deep-link query's template check, the keyword tab's sheet. The jobs that call the ad
    /// API wait for the ad-API stand-in fixture.
    /// </summary>
    public class BatchPagesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the static folder and this lock give every
        /// test in the class the same folder, created only once.
        /// </summary>
        private static readonly object sync = new object();
        private static string dir;

        public BatchPagesTests()
        {
            lock (sync)
            {
                if (dir == null)
                {
                    // The GUID suffix keeps this run's folder apart from any earlier run's folder.
                    dir = Path.Combine(Path.GetTempPath(), "dv_batch_" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(dir);
                }
                // These globals are set again on every construction, not only the first, because
                // other tests point them elsewhere; for example, the scheme test sets DataPath to
                // its own folder.
                Const.DB_AGDATA = Path.Combine(dir, "agdata.db");
                UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;
                UserInfoHelper.GetInstance().Account.UserCID = 7;
                // The account list holds only bdacc (account 101 under customer 7); the keyword,
                // tracking-URL and account-check tests depend on this name.
                UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
                {
                    new TalneVan { Cid = 7, Accid = 101, Accname = "bdacc", MediaId = 1, ChannelId = 80 }
                };
                // These run after the account list is replaced and inside the lock, so the media
                // list and the API cache are refreshed before the test body starts.
                NorraTor.RENTETIX.AGAPICache.InitMediaList();
                NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
            }
        }

        [Fact]
        public void QuickBidRecord_ShowsOnItsOwnRecordPageOnly()
        {
            string file = Path.Combine(dir, "bid.xlsx");
            // This is one quick-bid record (Des3 快速调价) with 3 successes out of 4, filed under
            // bid.xlsx.
            new RecordController().InsertRecord(new RecordInfo
            {
                StartTime = new DateTime(2024, 5, 1, 10, 0, 0), EndTime = new DateTime(2024, 5, 1, 10, 1, 0),
                Cnt1 = 3, Cnt2 = 4, Cnt3 = 1, FileName = file, Des1 = "按关键词", Des2 = "关键词", Des3 = "快速调价", MediaId = 1
            });
            // This upload-history row for up.xlsx goes through a different store; the upload page
            // must later show it with 成功数 8 and 类型 新增.
            new IxdatoDBController().WriterHistory(DateTime.Now, DateTime.Now, 1, "关键词", "uploadv2", "up.xlsx", 0, 9, 8);

            using (FrmUpdatePriceRecord frm = new FrmUpdatePriceRecord())
            {
                frm.Show();
                // DoEvents lets the form's load handlers fill Records before any row is read.
                Application.DoEvents();
                // Single fails if the bid record is missing or shown twice.
                var row = frm.Records.Rows.Cast<System.Data.DataRow>().Single(r => (string)r["文件"] == file);
                Assert.Equal(3, row["成功数"]);
                Assert.Equal(4, row["总数"]);
                Assert.Equal("按关键词", row["操作"]);
                // The upload-history row must not leak onto the bid-record page.
                Assert.DoesNotContain(frm.Records.Rows.Cast<System.Data.DataRow>(), r => (string)r["文件"] == "up.xlsx");
            }
            using (FrmUploadRecord frm = new FrmUploadRecord())
            {
                frm.Show();
                Application.DoEvents();
                Assert.Contains(frm.Records.Rows.Cast<System.Data.DataRow>(), r => (string)r["文件"] == "up.xlsx" && (int)r["成功数"] == 8 && (string)r["类型"] == "新增");
            }
        }

        [Fact]
        public void TabsBidPage_ListsTheTasksWithTheirState()
        {
            AGAccDBCommand db = new AGAccDBCommand();
            // The two tasks differ in their fourth, fifth and sixth arguments (0,0,0 and 1,5,5);
            // the page must show the first as 执行中 and the second as 成功.
            db.AddTabsBidTask(0, "bdacc_关键词调价_20240501_100000", "bdacc", 0, 0, 0, "关键词层级操作-修改出价", 2, "", 55);
            db.AddTabsBidTask(0, "bdacc_关键词调价_20240501_110000", "bdacc", 1, 5, 5, "关键词层级操作-修改出价", 1, "", 0);

            using (FrmTabsBid frm = new FrmTabsBid())
            {
                frm.Show();
                Application.DoEvents();
                var rows = frm.Tasks.Rows.Cast<System.Data.DataRow>().ToList();
                Assert.Equal("执行中", rows.Single(r => ((string)r["任务名称"]).EndsWith("100000"))["状态"]);
                System.Data.DataRow done = rows.Single(r => ((string)r["任务名称"]).EndsWith("110000"));
                Assert.Equal("成功", done["状态"]);
                // The count is compared as text, so the check holds whichever type the column
                // stores.
                Assert.Equal("5", done["成功数"].ToString());
            }
        }

        [Fact]
        public void DeepLinkQuery_SheetWithoutUnitIdColumn_IsRejectedWithThePagesMessage()
        {
            string xlsx = Path.Combine(dir, "units.xlsx");
            XSSFWorkbook wb = new XSSFWorkbook();
            var sheet = wb.CreateSheet("s");
            string[] head = { "账户", "计划ID", "计划", "单元" };   // 单元ID is missing
            var r0 = sheet.CreateRow(0);
            for (int i = 0; i < head.Length; i++) r0.CreateCell(i).SetCellValue(head[i]);
            var r1 = sheet.CreateRow(1);
            // Row 1 holds one data row, with each value placed by its index.
            foreach (var v in new[] { "bdacc", "1", "p", "u" }.Select((v, i) => new { v, i })) r1.CreateCell(v.i).SetCellValue(v.v);
            using (FileStream fs = File.Create(xlsx)) wb.Write(fs);

            // The form runs with dir as the working directory; the old directory is restored in
            // finally so later tests see the usual one.
            string oldCwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                using (FrmDeepLinkQuery frm = new FrmDeepLinkQuery())
                {
                    frm.Show();
                    Application.DoEvents();
                    // The path boxes are set directly instead of through the pick dialogs.
                    Field<Control>(frm, "lc_path").Text = xlsx;
                    Field<Control>(frm, "lc_export").Text = dir;
                    Field<Button>(frm, "btn_confirm").PerformClick();

                    // Confirm shows the error modally; WaitForMessageBox keeps pumping until the
                    // box has been read and closed.
                    string message = WaitForMessageBox();
                    Assert.Equal("模板信息有误，请检查", message);
                }
            }
            finally { Environment.CurrentDirectory = oldCwd; }
        }

        [Fact]
        public void TrackingUrl_ThatCannotBeBuilt_LeavesTheLandingPage()
        {
            // bdacc's channel type is not a search one, so it has no tracking suffix and the build fails
            MethodInfo gen = typeof(FrmUploadV2).Assembly.GetType("NorraTor.DataViewer.DataViewer.BatchOperate.TrackingUrlController").GetMethod("GenTrackingURL");
            // The controller is looked up by name in the FrmUploadV2 assembly and its static
            // GenTrackingURL is invoked; the expected result is the landing page passed in,
            // unchanged.
            Assert.Equal("http://www.example.com/a", gen.Invoke(null, new object[] { false, "http://www.example.com/a", 1, "bdacc", "p", "u", "kw", "精确" }));
        }

        /// <summary>
        /// Text of the next message box shown (on any thread; one shown on the test's own thread
        /// runs inside DoEvents), which a watcher thread then closes.
        /// </summary>
        internal static string WaitForMessageBox()
        {
            // The watcher writes both values, and this thread reads them after the wait loop ends.
            string msg = null;
            bool done = false;
            // The background flag means a box that never appears cannot keep the process alive;
            // the thread polls OpenForms every 50 ms for up to 60 s.
            Thread watcher = new Thread(() =>
            {
                DateTime stop = DateTime.Now.AddSeconds(60);
                while (DateTime.Now < stop)
                {
                    Form box = null;
                    // Enumerating OpenForms while another thread changes it throws
                    // InvalidOperationException; that pass is skipped and tried again.
                    try { box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated); } catch (InvalidOperationException) { }
                    if (box != null)
                    {
                        // The private msgbox_text field is read when the box type has one;
                        // otherwise the window caption is used.
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        msg = text != null ? (string)text.GetValue(box) : box.Text;
                        Thread.Sleep(200);
                        // The close is sent to the box's own thread with BeginInvoke, because a
                        // form may only be changed on the thread that created it; DialogResult OK
                        // ends its modal loop.
                        box.BeginInvoke((MethodInvoker)delegate { box.DialogResult = DialogResult.OK; box.Close(); });
                        break;
                    }
                    Thread.Sleep(50);
                }
                // This is also reached after the 60 s timeout, and then msg stays null.
                done = true;
            }) { IsBackground = true };
            watcher.Start();
            // The caller keeps pumping, so a box shown modally on this thread during DoEvents can
            // run and receive the close.
            while (!done) { Application.DoEvents(); Thread.Sleep(20); }
            return msg;
        }

        [Fact]
        public void KeywordTab_ReadsTheSheet_AndIgnoresRowsWithoutAccount()
        {
            using (Form host = new Form())
            {
                KeywordOperateControl kw = new KeywordOperateControl();
                host.Controls.Add(kw);
                kw.IsMultiAccount = true;
                // The CheckedChanged handler is called directly after setting IsMultiAccount so
                // the columns are rebuilt; multi-account mode adds 媒体 and 账户 ahead of 计划.
                kw.checkBox_MultiAccount_CheckedChanged();
                host.Show();
                Application.DoEvents();
                Assert.Equal(new[] { "媒体", "账户", "计划", "单元", "关键词", "匹配方式", "出价", "原始URL-PC端", "原始URL-移动端", "关键词状态" }, kw.Format);

                // Data are written from row 1 downward, and row 0 is left untouched.
                var ws = kw.AGCell.Workbook.ActiveWorkbook.ActiveWorksheet;
                string[] row1 = { "百度", "bdacc", "计划A", "单元A", "鲜花", "精确", "1.5", "http://a.example/", "http://m.example/", "启用" };
                string[] row2 = { "百度", "", "计划A", "单元A", "玫瑰", "短语", "2", "", "", "暂停" };
                for (int c = 0; c < row1.Length; c++) { ws.Cells[1, c].Value = row1[c]; ws.Cells[2, c].Value = row2[c]; }

                // The row with an empty account comes back marked 忽略 with a message rather than
                // being dropped, so the count is 2.
                List<OperateInfo> rows = kw.ReadSheet();

                Assert.Equal(2, rows.Count);
                KeyWordInfo first = (KeyWordInfo)rows[0];
                // The media name in the first column is turned into MediaID 1.
                Assert.Equal(1, first.MediaID);
                Assert.Equal("bdacc", first.AccName);
                Assert.Equal("鲜花", first.Name);
                // The price stays as the text 1.5.
                Assert.Equal("1.5", first.Price);
                Assert.Equal("http://a.example/", first.RealURL);
                Assert.Null(first.OperateResult);
                Assert.Equal("忽略", rows[1].OperateResult);
                Assert.Equal("请填写搜索引擎账户", rows[1].OperateMsg);
            }
        }

        [Fact]
        public void BatchPage_OpensAsMainFormDoes_AndBuildsTheKeywordTabOnFirstShow()
        {
            using (FrmBatchOperateControl form = new FrmBatchOperateControl())
            {
                // The form is made borderless and docked, the way MainForm is said to open it.
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                form.Show();
                Application.DoEvents();
                BatchOperateControl page = form.BatchOperateControl;
                // Before the keyword tab is selected, kwOperate is still null while initInfo and
                // the tab's Tag are already set, so the keyword control is built only on first
                // show.
                Assert.Null(Field<KeywordOperateControl>(page, "kwOperate"));
                Assert.NotNull(Field<object>(page, "initInfo"));
                Assert.NotNull(Field<DevExpress.XtraTab.XtraTabPage>(page, "pageKW").Tag);

                var tabs = Field<DevExpress.XtraTab.XtraTabControl>(page, "tabControl");
                // Selecting the tab followed by DoEvents triggers that build.
                tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(page, "pageKW");
                Application.DoEvents();

                KeywordOperateControl kw = Field<KeywordOperateControl>(page, "kwOperate");
                Assert.NotNull(kw);
                Assert.Same(Field<DevExpress.XtraTab.XtraTabPage>(page, "pageKW"), kw.Parent);
                // Without multi-account mode the format starts at 计划, unlike the ten columns in
                // the keyword-tab test.
                Assert.Equal("计划", kw.Format[0]);
            }
        }

        [Fact]
        public void BatchPage_AccountPickedUnderAllEngines_StaysPickedWhenItsEngineIsChosen()
        {
            // Two accounts share a media and channel, which gives the account box a second choice;
            // the constructor puts back the single-account list before the next test.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
            {
                new TalneVan { Cid = 7, Accid = 101, Accname = "bdacc", MediaId = 1, ChannelId = 1, ChannelTypeId = 1 },
                new TalneVan { Cid = 7, Accid = 102, Accname = "bdacc2", MediaId = 1, ChannelId = 1, ChannelTypeId = 1 }
            };
            using (FrmBatchOperateControl form = new FrmBatchOperateControl())
            {
                form.Show();
                Application.DoEvents();
                BatchOperateControl page = form.BatchOperateControl;
                var account = Field<DevExpress.XtraEditors.ImageComboBoxEdit>(page, "cmbAccount");
                account.Text = "bdacc2";                                                              // the second account, under 所有搜索引擎
                // Picking media index 1 after the account must not reset the account that was
                // picked.
                Field<DevExpress.XtraEditors.ImageComboBoxEdit>(page, "cmbMedium").SelectedIndex = 1;   // then 百度搜索推广

                Assert.Equal("bdacc2", account.Text);
                // The plan control follows the same account.
                Assert.Equal("bdacc2", Field<PlanOperateControl>(page, "planOperate").curAccname);
            }
        }

        [Fact]
        public void AccountCheck_NamesUnknownAndNotDownloadedAccounts()
        {
            // Both names are under media 1: bdacc is a signed-in account, while nosuch matches no
            // account.
            var map = new Dictionary<int, Dictionary<string, DateTime>>
            {
                { 1, new Dictionary<string, DateTime> { { "bdacc", DateTime.MinValue }, { "nosuch", DateTime.MinValue } } }
            };
            // Both problems are reported in one message string.
            string msg = new NorraTor.DataController.BatchOperate().CheckAccNamesList(map);
            Assert.Contains("账户“nosuch”不存在或未登录", msg);
            Assert.Contains("账户“bdacc”的数据未下载到本地", msg);
        }
    }
}

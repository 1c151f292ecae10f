/*
 * Runs the SEM tool pages against local services. The preview server on port 8090 answers the rank
 * and brand-steal monitors, the ad-API server answers the search-invalid keyword page, and Host018
 * answers the optimising groups. xUnit builds a new class instance for each test, so every test
 * gets its own data directory under the temp path and freshly set SEM settings. The preview server
 * is started only when port 8090 is closed, and Dispose kills only that started process. Monitors
 * are run through Board, which answers the result board once it reports completion. The
 * search-invalid tests first create a plan, a unit and a keyword through the API client, then run
 * the page and answer its mobile-ratio prompt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataViewer.SEMTool;
using SEAPICommons.common;
using Xunit;
using static NorraTor.DataViewer.Tests.ReportDownloadPageTests;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>
    /// The tool pages as MainForm opens them: rank and brand-steal monitoring through 008
    /// against stubs/PreviewServer (8090), search-invalid keywords over the ad-API stand-in, the
    /// optimising groups (018 refuses without a licence).
    /// </summary>
    public class ToolRunPagesTests : IDisposable, IClassFixture<NorraTor.DataController.Tests.Host018>, IClassFixture<AdApiProcess>
    {
        readonly Process preview;
        /// <summary>
        /// A fresh GUID-named directory for each test instance, so files from one test cannot
        /// affect another.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "dv_tool_" + Guid.NewGuid().ToString("N"));

        public ToolRunPagesTests(NorraTor.DataController.Tests.Host018 host, AdApiProcess api)
        {
            // The LogFile subdirectory is created up front, under the DataPath set on the next
            // line.
            Directory.CreateDirectory(Path.Combine(dir, "LogFile"));
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;
            SEMSettings s = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings;
            s.CorpSite = "www.huadian.com";
            s.CompetitorSite = "www.hunqing.com";
            // Our domain list holds just the corp site; the rank assertions below look for that
            // site and the competitor site by name.
            s.Domains = new List<string> { s.CorpSite };
            s.CheckedSearchEngines = "3";
            s.RegionCode = 1;
            if (Served()) return;
            // The executable path is resolved four directories above the test binaries.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PreviewServer/bin/Debug/PreviewServer.exe");
            preview = Process.Start(new ProcessStartInfo("mono", "\"" + Path.GetFullPath(exe) + "\"") { UseShellExecute = false });
            // WaitFor is given Served, so the constructor returns only once port 8090 accepts a
            // connection.
            WaitFor(Served);
        }

        static bool Served()
        {
            try { new System.Net.Sockets.TcpClient("127.0.0.1", 8090).Close(); return true; }
            catch (System.Net.Sockets.SocketException) { return false; }
        }

        public void Dispose()
        {
            if (preview != null && !preview.HasExited) { preview.Kill(); preview.WaitForExit(5000); }
        }

        // Runs the monitor of a page and gives back what its board showed once every page is in.
        static string Board(object page, string run)
        {
            string shown = null;
            // The board counts as finished only when its title reads "执行完毕" and the progress bar
            // has reached a nonzero maximum. Without the maximum check, an empty bar at 0 of 0
            // would also pass.
            Answer<FrmRankInfoBoard>(b => { shown = Field<TextBox>(b, "txt_output").Text; b.Close(); }, b =>
            {
                var bar = Field<DevExpress.XtraEditors.ProgressBarControl>(b, "progressBar");
                return b.Text == "执行完毕" && bar.Properties.Maximum > 0 && Convert.ToInt32(bar.EditValue) == bar.Properties.Maximum;
            });
            // The board answer is set up before the run handler is called, so the board shown by
            // the run is answered.
            Call(page, run, new object[] { null });
            return shown;
        }

        [Fact]
        public void RankMonitoring_ShowsOurAndTheCompetitorsRanksAndExportsThem()
        {
            using (FrmSEMRank frm = new FrmSEMRank())
            {
                // InitData has to run before DTCompeSite is read, since the form's competitor
                // sites come from it.
                NorraTor.Login.Function.InitData();
                frm.DtcompeSite = UserInfoHelper.GetInstance().Account.DTCompeSite;
                frm.Show();
                SEMRank page = Field<SEMRank>(frm, "semRank");
                // Cell [1,0] is the first data row, in the keyword column, under the header row.
                Field<AGCell>(page, "agCell1").Workbook.ActiveWorkbook.ActiveWorksheet.Cells[1, 0].Value = "鲜花";

                string shown = Board(page, "btnExcute_Click");
                Assert.Contains("www.huadian.com SEM排名： 1页左1", shown);
                Assert.Contains("www.hunqing.com SEO排名：无", shown);

                string xlsx = Path.Combine(dir, "rank.xlsx");
                SaveAs(xlsx);
                Call(page, "btnExport_price_Click", new object[] { null });
                using (FileStream fs = File.OpenRead(xlsx))
                {
                    var book = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                    // The exported workbook must contain exactly these four sheets, in this order.
                    Assert.Equal(new[] { "排名监测", "概览", "竞争分析", "搜狗监测结果" }, Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName));
                }
            }
        }

        [Fact]
        public void BrandStealMonitoring_DoesNotCountOurOwnAdUsingTheBrandWord()
        {
            using (FrmBrandStealControl frm = new FrmBrandStealControl())
            {
                frm.Show();
                SEMBrandStealControl page = Field<SEMBrandStealControl>(frm, "semBrandStealControl1");
                var sheet = Field<AGCell>(page, "agCell1").Workbook.ActiveWorkbook.ActiveWorksheet;
                sheet.Cells[1, 0].Value = "鲜花";
                // only our ad says 花店网 (a steal found takes a snapshot through a browser Mono can't render)
                sheet.Cells[1, 1].Value = "花店网";

                Assert.Contains("品牌词:花店网\r\n有无盗用: 无", Board(page, "btnExcute_Rank_clicked"));
                // The second worksheet is named 监测结果, which the test expects as the sheet holding
                // the monitor's results.
                Assert.Equal("监测结果", sheet.Workbook.Worksheets[1].Name);
            }
        }

        [Fact]
        public void OptimisingGroups_018RefusesWithoutALicence()
        {
            using (FrmSEMOptimizing frm = new FrmSEMOptimizing())
            {
                frm.Show();
                var page = Field<NorraTor.DataViewer.SEMTool.Opt.SEMOptimizing>(frm, "semOptimizing");
                // The page loads on initworker; adding a group before it finishes would race that
                // load.
                WaitFor(() => !Field<System.ComponentModel.BackgroundWorker>(page, "initworker").IsBusy);
                string said = null;
                Answer<NorraTor.DataViewer.SEMTool.Opt.FrmAddOpt>(dlg =>
                {
                    // The message box answer is set up inside the add dialog's handler, because
                    // the box appears while the dialog's OK handler runs.
                    Answer<Form>(box => { said = box.Controls.OfType<Label>().First().Text; box.DialogResult = DialogResult.OK; }, box => box.Text == "提示");
                    dlg.Uname = "g1";
                    Call(dlg, "btnOK_ControlSelected", new object[] { null });
                    dlg.Close();
                });
                Call(page, "btn_add_Click", null, EventArgs.Empty);

                Assert.Equal("添加失败！", said);
                // dtuname stays empty, so a refused add leaves no group in the page's list.
                Assert.Equal(0, Field<DataTable>(page, "dtuname").Rows.Count);
            }
        }

        // A keyword 鲜花 at 1.2 in a new unit whose mobile bids are half the PC bid, at the stand-in
        // BaseService.host_baidu names; gives the unit's id.
        static long AddHalfRatioUnit(out string plan)
        {
            // The single account uses the name and encoded token that AdApiProcess serves, so the
            // page and the API client reach the same account.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<NorraTor.Entity.TalneVan>
            {
                new NorraTor.Entity.TalneVan { Cid = 7, Accid = 301, Accname = AdApiProcess.Acc, Accpass = "baidu-pass", Token = AdApiProcess.Encode("baidu-token"), MediaId = 1, ChannelId = 80, ChannelTypeId = 1 }
            };
            NorraTor.RENTETIX.AGAPICache.InitMediaList();
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.StatusTarget = 1;
            var cls = AdApiProcess.Cls();
            plan = "si-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Each value is sent with its matching Specified flag set to true, which the API types
            // use to decide which fields to include. The new plan's id comes from the first
            // returned SEPlan.
            long planId = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = plan, PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj)[0].PlanId;
            // PriceRatio 0.5 makes the unit's mobile bid half of the PC bid; this is the ratio the
            // prompt lists.
            long unitId = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = planId, UnitName = "u", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true, PriceRatio = 0.5, PriceRatioSpecified = true } }).Obj)[0].UnitId;
            cls.AddKeyword(new[] { new SEKeyword { UnitId = unitId, Keyword = "鲜花", KeywordNameSpecified = true, Price = 1.2, PriceSpecified = true, MatchType = "1", MatchTypeSpecified = true } });
            return unitId;
        }

        // Runs the page on that keyword, answering the mobile ratio prompt with its button; gives the rows it listed.
        static DataTable RunSearchInvalid(string plan, string button)
        {
            using (FrmSEMSousuoWuxiao frm = new FrmSEMSousuoWuxiao())
            {
                frm.Show();
                SEMSousuoWuxiao page = Field<SEMSousuoWuxiao>(frm, "semSousuoWuxiao");
                // Multi-account mode is switched on so that the sheet's first column is read as
                // the account name.
                Field<CheckBox>(page, "chk_MultiAccount").Checked = true;
                var sheet = Field<AGCell>(page, "brineVik1").Workbook.ActiveWorkbook.Worksheets[0];
                string[] row = { AdApiProcess.Acc, plan, "u", "鲜花" };
                // Fills row 1, the first data row, with account, plan, unit and keyword in columns
                // 0 to 3.
                for (int c = 0; c < 4; c++) sheet.Cells[1, c].Value = row[c];

                DataTable listed = null;
                // The prompt's grid table is captured before the chosen button is pressed; if the
                // prompt never appears, the method returns null.
                Answer<FrmSouguoWuxiaoMsg>(msg => { listed = (DataTable)Field<DevExpress.XtraGrid.GridControl>(msg, "gridkeyWord").DataSource; Call(msg, button, new object[] { null }); });
                // The run window is closed only once its worker thread exists and has stopped;
                // while the field is still null, the condition stays false.
                Answer<FrmSEMExcute>(run => run.Close(), run => Field<System.Threading.Thread>(run, "threadSousuoWuxiao")?.IsAlive == false);
                Call(page, "btnExcute_Click", new object[] { null });
                return listed;
            }
        }

        [Fact]
        public void SearchInvalid_BidsNothingWhenTheUserCancelsAtTheMobileRatioPrompt()
        {
            AddHalfRatioUnit(out string plan);
            DataTable listed = RunSearchInvalid(plan, "btnStop_ControlSelected");

            // The prompt lists the one keyword together with its unit's 0.5 mobile ratio.
            Assert.Equal(0.5, (double)Assert.Single(listed.Rows.Cast<DataRow>())["ratio"]);
            var word = Assert.Single(NorraTor.DataController.SEMTool.BaseSEMTool.baseAGSEMToolList);
            Assert.Equal("用户取消", word.Status);
            // Cancelling leaves the bid at the 1.2 it was created with.
            Assert.Equal(1.2, word.Curbid, 2);
        }

        [Fact]
        public void SearchInvalid_RaisesTheBidStepByStepToTheMaxOnceTheUserGoesOn()
        {
            // the stand-in in-process, so the keyword can be judged "search invalid" (Baidu status 44) as the engine does
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            // The previous host_baidu is saved so the finally block can restore it for the other
            // tests.
            string root = "http://127.0.0.1:" + ((System.Net.IPEndPoint)l.LocalEndpoint).Port + "/", old = BaseService.host_baidu;
            l.Stop();
            using (var api = new AdApiServer.Server(root, new[] { "baidu " + AdApiProcess.Acc + " baidu-pass baidu-token" }))
            {
                api.Start();
                // Points the Baidu service at this in-process server, so the keyword row edited
                // below is the one the page reads.
                BaseService.host_baidu = root + "baidu/json/sms/service";
                try
                {
                    SEMSettings s = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings;
                    s.BidStep = 0.5;
                    s.MaxBid = 2;
                    // BidStep 0.5 and MaxBid 2 must be set before the run, since the raise loop
                    // reads them.
                    long unit = AddHalfRatioUnit(out string plan);
                    var kw = api.Find("baidu", AdApiProcess.Acc).Table("keyword").Single(k => (long)k["adgroupId"] == unit);
                    // The keyword row is edited directly in the server's table before the run, so
                    // the page sees it as search-invalid from the start.
                    kw["status"] = 44;
                    RunSearchInvalid(plan, "btnGoon_ControlSelected");

                    // 1.2 -> 1.7 -> 2.2 held at the max 2
                    var word = Assert.Single(NorraTor.DataController.SEMTool.BaseSEMTool.baseAGSEMToolList);
                    // Two rounds are counted: the first raise to 1.7, and the second, which is
                    // clamped to 2. The engine-side price of 2.0 confirms the clamped bid was
                    // sent.
                    Assert.Equal(2, word.RunNo);
                    Assert.Equal(2.0, word.Curbid, 2);
                    Assert.Equal(2.0, (double)kw["price"], 2);
                }
                finally { BaseService.host_baidu = old; }
            }
        }
    }
}

/*
 * Opens the report download page in its host form and drives it through its private handlers. Each
 * test queues an answer for the modal dialog a handler will open, calls the handler, then polls
 * until the task settles. The constructor points the data folder at a fresh temp directory and
 * installs the two accounts bdA and bdB. UserInfoHelper is one shared instance, so every value the
 * page reads is reset here rather than left from earlier tests. One test routes the report service
 * address through a local relay, holding the request open while it cancels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataViewer.Report.BaiduReport;
using NorraTor.Entity;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>
    /// The report download page (报表 → 报表下载) opened as MainForm opens it: a new task
    /// from the dialog, started, refused by 018 (no licence), deleted; one cancelled while 018 is slow to
    /// refuse; a finished report exported.
    /// </summary>
    public class ReportDownloadPageTests : IClassFixture<NorraTor.DataController.Tests.Host018>
    {
        /// <summary>
        /// Unique per test instance, so repeated runs never share report files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "dv_rpt_" + Guid.NewGuid().ToString("N"));

        public ReportDownloadPageTests(NorraTor.DataController.Tests.Host018 host)
        {
            Directory.CreateDirectory(Path.Combine(dir, "BaiduReport"));
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "BaiduReport"));
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;
            UserInfoHelper.GetInstance().Custom.CustomCols = new List<AGRevDef>();
            UserInfoHelper.GetInstance().Account.IsKudu = false;
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
            {
                new TalneVan { Accid = 11, Accname = "bdA", MediaId = 1, ChannelId = 1, ChannelTypeId = 1 },
                new TalneVan { Accid = 12, Accname = "bdB", MediaId = 1, ChannelId = 1, ChannelTypeId = 1 },
            };
        }

        /// <summary>
        /// Shadows Page.WaitFor within this class, so every wait here gets 90 seconds instead of
        /// the default 60.
        /// </summary>
        internal static void WaitFor(Func<bool> done) => Page.WaitFor(done, 90);

        /// <summary>
        /// Shows the form, then waits until the page has built AGReport and re-enabled itself. The
        /// extra DoEvents lets pending messages run before the test touches any control.
        /// </summary>
        static AGReportGridControl Open(FrmAGReportGridControl frm)
        {
            frm.Show();
            AGReportGridControl page = Field<AGReportGridControl>(frm, "agReportGridControl");
            WaitFor(() => page.AGReport != null && page.Enabled);
            Application.DoEvents();
            return page;
        }

        [Fact]
        public void NewTask_OfAllAccountsIsRefusedBy018AndDeleted()
        {
            using (FrmAGReportGridControl frm = new FrmAGReportGridControl())
            {
                AGReportGridControl page = Open(frm);
                // Queued before the click, because the handler opens FrmNewReporTask modally and
                // blocks. The timer in Answer fires inside that modal loop, checks every account,
                // names the report and runs it at once.
                Answer<FrmNewReporTask>(dlg =>
                {
                    Call(Field<CheckAccountList>(dlg, "checkAccountList"), "CheckAll_LinkClicked", null, null);
                    Field<DevExpress.XtraEditors.TextEdit>(dlg, "txtReportName").Text = "rpt1";
                    Call(dlg, "RunNowBtn_Click", new object[] { null });
                });
                Call(page, "btnNewTask_ControlSelected", new object[] { null });

                // Single proves the dialog added exactly one task. Its accounts and the five
                // default data items come from the dialog's selections.
                AGReportDownloadTask task = page.AGReport.DataSourceList.Single();
                Assert.Equal(new[] { "bdA", "bdB" }, task.AccountList.Select(a => a.Accname));
                Assert.Equal(new[] { "日期", "账户", "展现", "点击", "消费" }, task.SelectedDataItems.Select(i => i.Name));
                // Polls until the download gives up, then checks the error the page recorded for
                // the refused request.
                WaitFor(() => task.DownloadStatus == "fail");
                Assert.Equal("下载失败原因：服务器连接错误", task.ErrorMsg);

                // Confirms the delete prompt. The task must then be gone both from the grid's list
                // and from the saved task file.
                Answer<NorraTor.Function.FileManogement.Dialog.FrmDelPrompt>(dlg => dlg.DialogResult = DialogResult.OK);
                Call(page, "btnDelTask_ControlSelected", new object[] { null });
                Assert.Empty(page.AGReport.DataSourceList);
                Assert.DoesNotContain("rpt1", File.ReadAllText(NorraTor.DataController.Report.BaseAGReport.TaskFile));
            }
        }

        /// <summary>
        /// Port 0 gets a free loopback port. AcceptTcpClientAsync completes when the page connects,
        /// which signals that the request is in flight.
        /// </summary>
        [Fact]
        public void RunningTask_IsCancelledFromTheMenuWhile018IsSlowToRefuse()
        {
            // 018's job address as a relay that passes the request on once the user has cancelled
            var relay = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            relay.Start();
            var asked = relay.AcceptTcpClientAsync();
            // (System.Web's configuration, which Mono swaps in at its first use, takes the change)
            System.Web.HttpUtility.UrlEncode(" ");
            // AppSettings is changed in memory only. The finally block restores the old address
            // and stops the listener so later tests use the normal address.
            var app = System.Configuration.ConfigurationManager.AppSettings;
            string addr = app["AsyncReportServiceAddr"];
            app["AsyncReportServiceAddr"] = "http://127.0.0.1:" + ((System.Net.IPEndPoint)relay.LocalEndpoint).Port + "/AsyncReportService.asmx";
            try
            {
                using (FrmAGReportGridControl frm = new FrmAGReportGridControl())
                {
                    AGReportGridControl page = Open(frm);
                    Answer<FrmNewReporTask>(dlg =>
                    {
                        Call(Field<CheckAccountList>(dlg, "checkAccountList"), "CheckAll_LinkClicked", null, null);
                        Field<DevExpress.XtraEditors.TextEdit>(dlg, "txtReportName").Text = "rpt2";
                        Call(dlg, "RunNowBtn_Click", new object[] { null });
                    });
                    Call(page, "btnNewTask_ControlSelected", new object[] { null });
                    AGReportDownloadTask task = page.AGReport.DataSourceList.Single();
                    // Nothing is forwarded yet, so the connected request stays pending while the
                    // cancel is issued.
                    WaitFor(() => asked.IsCompleted);

                    ContextMenuStrip menu = Field<ContextMenuStrip>(page, "contextMenuStrip");
                    // Opening is raised before ItemClicked, as the menu would do itself. Clicking
                    // the start-download item on a running task cancels it, as the asserted status
                    // shows.
                    Call(page, "contextMenuStrip_Opening", menu, new System.ComponentModel.CancelEventArgs());
                    Call(page, "contextMenuStrip_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items["menuItemStartDownload"]));
                    // The relay is joined to the server on port 8018 only after the cancel. Its
                    // refusal therefore arrives late and must not overwrite the cancelled status.
                    var server = new System.Net.Sockets.TcpClient("127.0.0.1", 8018);
                    asked.Result.GetStream().CopyToAsync(server.GetStream());
                    server.GetStream().CopyToAsync(asked.Result.GetStream());
                    WaitFor(() => page.AGReport.WaitForDownloads(0));
                    Assert.Equal("canceldownload", task.DownloadStatus);
                    Assert.Equal("用户取消下载", task.ErrorMsg);
                }
            }
            finally { app["AsyncReportServiceAddr"] = addr; relay.Stop(); }
        }

        [Fact]
        public void SaveAs_ExportsTheFinishedReportToXlsxWithNumberFormats()
        {
            // Tab-separated despite the csv extension, and written in GB2312. The header and two
            // rows become the first three rows of the sheet.
            File.WriteAllText(Path.Combine(dir, "BaiduReport", "done.csv"), "账户\t展现\t消费\r\nbdA\t1200\t45.5\r\nbdB\t30\t2\r\n", System.Text.Encoding.GetEncoding("GB2312"));
            using (FrmAGReportGridControl frm = new FrmAGReportGridControl())
            {
                AGReportGridControl page = Open(frm);
                // A finished, non-template task named after the file is added directly, so Save As
                // finds done.csv without any download.
                page.AGReport.DataSourceList.Add(new AGReportDownloadTask { ReportName = "done", DownloadStatus = "finished", IsTemplate = "false" });
                page.AGReport.RefreshDataSource();
                string xlsx = Path.Combine(dir, "done.xlsx");
                // Queues the save dialog's answer before the menu click opens that dialog modally.
                SaveAs(xlsx);
                ContextMenuStrip menu = Field<ContextMenuStrip>(page, "contextMenuStrip");
                Call(page, "contextMenuStrip_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items["menuItemSaveAs"]));

                using (FileStream fs = File.OpenRead(xlsx))
                {
                    var sheet = new NPOI.XSSF.UserModel.XSSFWorkbook(fs).GetSheetAt(0);
                    Assert.Equal(new[] { "账户", "展现", "消费" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
                    Assert.Equal("bdB", sheet.GetRow(2).GetCell(0).ToString());
                    // 1200 under 展现 gets the integer thousands format and 45.5 under 消费 gets two
                    // decimals, so each numeric column keeps its own format.
                    Assert.Equal("#,##0", sheet.GetRow(1).GetCell(1).CellStyle.GetDataFormatString());
                    Assert.Equal("#,##0.00", sheet.GetRow(1).GetCell(2).CellStyle.GetDataFormatString());
                }
            }
        }
    }
}

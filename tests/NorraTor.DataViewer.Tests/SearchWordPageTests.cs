/*
 * Drives the search-word report page against a local Kudu REST server on port 8096 whose tables
 * are seeded through the mysql command-line client. The class fixture starts that server once per
 * class only when the port is closed, and it kills only a process it started itself. Each test
 * signs in as customer 7 through the UserInfoHelper singleton, opens the page on a borderless
 * form, fills the dates and report type, and clicks the fetch button. A background thread answers
 * the resulting "提示" message box so that the test can assert on the message text and on the grid's
 * DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorraTor.Common;
using NorraTor.DataViewer.SearchWord;
using NorraTor.Entity;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>
    /// Starts the Kudu REST stand-in (stubs/KuduRest on 8096, App.config's WebServiceAddrForKudu)
    /// unless it runs already, and seeds its tables (009's schema) through the mysql client.
    /// </summary>
    public class KuduRestFixture : IDisposable
    {
        /// <summary>
        /// Holds the server process this fixture launched; it stays null when something was already
        /// listening on 8096, so Dispose then leaves that server alone.
        /// </summary>
        Process started;

        public KuduRestFixture()
        {
            // Under Mono the first web-service call swaps ConfigurationManager over to web.config;
            // start that runtime now and give back the test's App.config (the client's appSettings).
            FieldInfo field = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            // When the field does not exist on the current runtime, client stays null and the
            // restore below is skipped.
            object client = field == null ? null : field.GetValue(null);
            // The UrlEncode call only loads System.Web, so that the configuration swap happens
            // here and not during a test.
            System.Web.HttpUtility.UrlEncode(" ");
            if (client != null) field.SetValue(null, client);
            if (PortOpen(8096)) return;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries, one directory at a time, until it reaches the
            // directory that holds Directory.Build.props, and treats that as the repository root.
            while (root != null && !File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            started = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs", "KuduRest", "bin", "KuduRest.exe") + "\" 8096")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Polls every 200 ms for up to 100 tries, about 20 seconds, and then carries on
            // whether or not the port has opened.
            for (int i = 0; i < 100 && !PortOpen(8096); i++) Thread.Sleep(200);
        }

        /// <summary>
        /// Runs a script through the mysql client by writing it to standard input. Closing stdin is
        /// what lets the client run the script and exit.
        /// </summary>
        public static void Sql(string sql)
        {
            var psi = new ProcessStartInfo("mysql", "--default-character-set=utf8mb4") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                // Standard error is read to its end before WaitForExit, so a full stderr pipe
                // cannot block the child process while the test waits for it.
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                // A nonzero exit code turns the client's error text into an exception, which fails
                // the seeding test.
                if (p.ExitCode != 0) throw new Exception(err);
            }
        }

        static bool PortOpen(int port)
        {
            // A successful TCP connect to localhost counts as the server being up; only a
            // SocketException counts as down.
            try { using (var c = new TcpClient()) { c.Connect("127.0.0.1", port); return true; } }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            if (started != null && !started.HasExited) { started.Kill(); started.WaitForExit(5000); }
        }
    }

    /// <summary>The search-word report (报表 → 搜索词) opened as MainForm opens it, its data from Kudu.</summary>
    public class SearchWordPageTests : IClassFixture<KuduRestFixture>
    {
        // Closes the next InfoBox (on any thread) and gives back its message.
        static Func<string> AnswerInfoBox()
        {
            // text stays null until a box is answered, and the returned delegate reads it, so
            // callers poll that delegate to learn when the box has been handled.
            string text = null;
            var t = new Thread(() =>
            {
                // Polls every 50 ms for at most 1200 rounds, about 60 seconds, and stops as soon
                // as a message has been taken.
                for (int i = 0; i < 1200 && text == null; i++)
                {
                    Thread.Sleep(50);
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "提示");
                    if (box == null) continue;
                    // Reads the first Label and sets DialogResult through Invoke on the box's own
                    // thread. Setting DialogResult is what closes the modal box and lets the
                    // clicked handler return.
                    box.Invoke(new MethodInvoker(() => { text = box.Controls.OfType<Label>().First().Text; box.DialogResult = DialogResult.OK; }));
                }
            }) { IsBackground = true };
            t.Start();
            return () => text;
        }

        static void Click(object button) =>
            button.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });

        static SearchWordControl Open(FrmSearchWordControl frm, List<TalneVan> chosen)
        {
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Text = "搜索词";
            frm.Show();
            // Single throws unless the form holds exactly one SearchWordControl.
            SearchWordControl page = frm.Controls.OfType<SearchWordControl>().Single();
            // The accounts chosen in FrmSelectAccountForSearchWord; null leaves the page's own list.
            if (chosen != null)
                page.GetType().GetField("accountList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, chosen);
            return page;
        }

        // Signs in as the Kudu customer 7, whose one account is bdacc (101, Baidu), and gives that account.
        static TalneVan KuduCustomer()
        {
            // Sets fields on the shared UserInfoHelper account, so every later test sees these
            // values; the tests reset IsKudu in their finally blocks.
            UserAccount account = UserInfoHelper.GetInstance().Account;
            TalneVan bd = new TalneVan { Cid = 7, Accid = 101, Accname = "bdacc", MediaId = 1, ChannelId = 80, ChannelTypeId = 1 };
            account.CurUserAccountInfo = new List<TalneVan> { bd };
            account.IsKudu = true;
            account.AuthHeader.Token = "test-token";
            account.UserCID = 7;
            return bd;
        }

        // Fetches the search words of February 2026 summed over the period; gives the message shown.
        static string FetchFebruary(SearchWordControl page)
        {
            Field<DateEdit>(page, "cmbBeginTime").DateTime = new DateTime(2026, 2, 1);
            Field<DateEdit>(page, "cmbEndTime").DateTime = new DateTime(2026, 2, 28);
            // Index 3 of the report-type combo selects the summed-over-the-period report named in
            // the comment.
            Field<ImageComboBoxEdit>(page, "cmbReportType").SelectedIndex = 3; // 请求时间段汇总

            // The box answerer is started before the click, because the click handler shows the
            // box and does not return until the box is closed.
            Func<string> message = AnswerInfoBox();
            Click(Field<object>(page, "btnGetData"));
            WaitFor(() => message() != null);
            return message();
        }

        [Fact]
        public void SearchWords_OfTheChosenAccountsAndDays()
        {
            // Seeds two rows inside February 2026 and one in December 2025. Only the two February
            // words fall inside the fetched range, which gives the count of 2.
            KuduRestFixture.Sql(
                "DELETE FROM AD_BASE.SearchWordCostAndRev WHERE cid=7; DELETE FROM AD_BASE.Account WHERE cid=7;" +
                "INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (7,101,'bdacc',1,80,0);" +
                "INSERT INTO AD_BASE.SearchWordCostAndRev (cid,accid,src3,searchword,device,dateline,impression,click,cost,orev,rev1) VALUES " +
                "(7,101,'31','买鲜花',0,'2026-02-03',100,9,4.5,20,5),(7,101,'31','鲜花速递',0,'2026-02-04',50,3,1.5,0,0),(7,101,'31','旧词',0,'2025-12-01',5,1,0.5,0,0);");
            TalneVan bd = KuduCustomer();
            try
            {
                using (var frm = new FrmSearchWordControl())
                {
                    SearchWordControl page = Open(frm, new List<TalneVan> { bd });
                    Assert.Equal("共获取数据2条", FetchFebruary(page));
                    DataTable dt = Field<NorraTor.Controls.AGGridControl>(page, "agGridControl").DtAGGrid;
                    // The words are sorted before the comparison, so the grid's row order does not
                    // matter.
                    Assert.Equal(new[] { "买鲜花", "鲜花速递" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["searchword"]).OrderBy(s => s).ToArray());
                }
            }
            finally { UserInfoHelper.GetInstance().Account.IsKudu = false; }
        }

        [Fact]
        public void SearchWords_OfTheUsersAccountsWhenTheUserPicksNone()
        {
            // Seeds a single February row. Because the page's account list is left untouched, a
            // count of 1 shows that the page fell back to the signed-in user's accounts.
            KuduRestFixture.Sql(
                "DELETE FROM AD_BASE.SearchWordCostAndRev WHERE cid=7; DELETE FROM AD_BASE.Account WHERE cid=7;" +
                "INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (7,101,'bdacc',1,80,0);" +
                "INSERT INTO AD_BASE.SearchWordCostAndRev (cid,accid,src3,searchword,device,dateline,impression,click,cost,orev,rev1) VALUES " +
                "(7,101,'31','买鲜花',0,'2026-02-03',100,9,4.5,20,5);");
            KuduCustomer();
            try
            {
                using (var frm = new FrmSearchWordControl())
                {
                    // the account picker is never opened
                    SearchWordControl page = Open(frm, null);
                    Assert.Equal("共获取数据1条", FetchFebruary(page));
                }
            }
            finally { UserInfoHelper.GetInstance().Account.IsKudu = false; }
        }

        [Fact]
        public void SearchWords_RefuseAnEndBeforeTheStart()
        {
            // Neither seeding nor the Kudu flag is needed here, because the date check refuses
            // before any data is fetched.
            TalneVan bd = new TalneVan { Cid = 7, Accid = 101, Accname = "bdacc", MediaId = 1, ChannelId = 80, ChannelTypeId = 1 };
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan> { bd };
            using (var frm = new FrmSearchWordControl())
            {
                SearchWordControl page = Open(frm, new List<TalneVan> { bd });
                Field<DateEdit>(page, "cmbBeginTime").DateTime = new DateTime(2026, 2, 10);
                Field<DateEdit>(page, "cmbEndTime").DateTime = new DateTime(2026, 2, 1);

                Func<string> message = AnswerInfoBox();
                Click(Field<object>(page, "btnGetData"));
                WaitFor(() => message() != null);

                Assert.Equal("截止时间不能小于开始时间！", message());
                // DtAGGrid may still be null when nothing was loaded; that case counts as zero
                // rows.
                Assert.Equal(0, Field<NorraTor.Controls.AGGridControl>(page, "agGridControl").DtAGGrid?.Rows.Count ?? 0);
            }
        }
    }
}

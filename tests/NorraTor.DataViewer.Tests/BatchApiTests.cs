/*
 * Runs the AdApiServer executable under mono on a free loopback port and points the client's
 * static Baidu host at it. The server stays up as one shared fixture for each test class that uses
 * it. Encode produces tokens the way the client holds them, and Cls gives a CLService signed in as
 * that same account, so tests can set up and check data at the server. BatchApiTests drives the
 * deep-link query page and the keyword tab against that server. It checks what reaches the API,
 * the record files and the history.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataViewer.BatchOperate;
using NorraTor.Entity;
using NPOI.XSSF.UserModel;
using SEAPICommons.common;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>
    /// stubs/AdApiServer (its built exe, on a free port of 127.0.0.1) with the Baidu account of
    /// its accounts.txt signed in as the client holds it: the token DES-encoded as the user
    /// centre hands it out.
    /// </summary>
    public sealed class AdApiProcess : IDisposable
    {
        public const string Acc = "baidu-user";
        private readonly Process process;
        public readonly string Root;

        public AdApiProcess()
        {
            // Under Mono the first use of System.Web swaps the configuration over to web.config:
            // start it now and put the test's App.config (the client's appSettings) back.
            FieldInfo field = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            // When the private field is absent, there is nothing to restore.
            object client = field == null ? null : field.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            if (client != null) field.SetValue(null, client);
            // Port 0 lets the OS pick a free port; the listener is stopped so the server can bind
            // to it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            // Searches upward first from the test output folder, then from this source file's
            // folder.
            string exe = FindExe(AppDomain.CurrentDomain.BaseDirectory) ?? FindExe(SourceDir());
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line, before any test makes a call.
            process.StandardOutput.ReadLine();
            BaseService.host_baidu = Root + "baidu/json/sms/service";
        }

        /// <summary>
        /// CallerFilePath is filled at compile time with this source file's path, so this returns
        /// its folder.
        /// </summary>
        private static string SourceDir([System.Runtime.CompilerServices.CallerFilePath] string file = "") { return Path.GetDirectoryName(file); }

        /// <summary>stubs/AdApiServer/bin/AdApiServer.exe in dir or a folder above it.</summary>
        private static string FindExe(string dir)
        {
            // Each step drops trailing separators and moves to the parent: "/a/b/" checks /a/b,
            // then /a, then /, and stops once "/" trims to empty.
            for (; !string.IsNullOrEmpty(dir); dir = dir.TrimEnd(Path.DirectorySeparatorChar).Length == 0 ? null : Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)))
            {
                string exe = Path.Combine(dir, "stubs", "AdApiServer", "bin", "AdApiServer.exe");
                if (File.Exists(exe)) return exe;
            }
            return null;
        }

        public static string Encode(string plain)
        {
            // The key is the first 8 characters of the Base64 of an MD5 over "SEMCLIENT" plus the
            // current year and month, so it changes each month; its ASCII bytes serve as both the
            // DES key and the IV.
            string key = Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("SEMCLIENT" + DateTime.Now.ToString("yyyyMM")))).Substring(0, 8);
            byte[] k = Encoding.ASCII.GetBytes(key);
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, new DESCryptoServiceProvider().CreateEncryptor(k, k), CryptoStreamMode.Write))
                using (StreamWriter w = new StreamWriter(cs)) w.Write(plain);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static CLService Cls()
        {
            // Se 1 matches the MediaId 1 of the accounts that the test classes set up.
            return new CLService(new SEAuthHeader { Se = 1, User = Acc, Password = "baidu-pass", Token = Encode("baidu-token") });
        }

        public void Dispose()
        {
            // Errors are ignored, for example when the process has already exited.
            try { process.Kill(); } catch { }
        }
    }

    /// <summary>The batch pages' jobs that call the Baidu API (through AGAPICache and CLService).</summary>
    public class BatchApiTests : IClassFixture<AdApiProcess>
    {
        private readonly string dir;

        public BatchApiTests(AdApiProcess api)
        {
            // Each test gets its own folder and database; the account list is replaced by this one
            // account.
            dir = Path.Combine(Path.GetTempPath(), "dv_api_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Const.DB_AGDATA = Path.Combine(dir, "agdata.db");
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
            {
                new TalneVan { Cid = 7, Accid = 301, Accname = AdApiProcess.Acc, Accpass = "baidu-pass", Token = AdApiProcess.Encode("baidu-token"), MediaId = 1, ChannelId = 80, ChannelTypeId = 1 }
            };
            NorraTor.RENTETIX.AGAPICache.InitMediaList();
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
        }

        /// <summary>Adds a plan and a unit holding one keyword "dl-word"; gives back the unit's row of a by-unit sheet.</summary>
        private static string[] UnitWithKeyword()
        {
            CLService cls = AdApiProcess.Cls();
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "dl-plan", PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj)[0].PlanId;
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "dl-unit", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            OperResult kr = cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "dl-word", KeywordNameSpecified = true, Price = 1.2, PriceSpecified = true, MatchType = "1", MatchTypeSpecified = true } });
            // Fails with the server's code when the result holds no keyword array.
            Assert.True(kr.Obj is SEKeyword[], "keyword not added: " + kr.Code);
            // Column order matches the head row of DeepLinkQuery.
            return new[] { AdApiProcess.Acc, plan.ToString(), "dl-plan", unit.ToString(), "dl-unit" };
        }

        /// <summary>Queries the rows' units' keywords on the deep-link query page; gives back the first
        /// message it shows and the record's lines.</summary>
        private string DeepLinkQuery(string name, IList<string[]> rows, out string[] lines)
        {
            string xlsx = Path.Combine(dir, name + ".xlsx");
            XSSFWorkbook wb = new XSSFWorkbook();
            var sheet = wb.CreateSheet("s");
            string[] head = { "账户", "计划ID", "计划", "单元ID", "单元" };
            var r0 = sheet.CreateRow(0);
            for (int i = 0; i < head.Length; i++) r0.CreateCell(i).SetCellValue(head[i]);
            // Data rows start at row 1, below the header in row 0.
            for (int r = 0; r < rows.Count; r++) { var row = sheet.CreateRow(r + 1); for (int i = 0; i < head.Length; i++) row.CreateCell(i).SetCellValue(rows[r][i]); }
            using (FileStream fs = File.Create(xlsx)) wb.Write(fs);

            string oldCwd = Environment.CurrentDirectory, message;
            // The page runs with dir as the current folder, and the old folder is restored in
            // finally even when the run fails.
            Environment.CurrentDirectory = dir;
            try
            {
                using (FrmDeepLinkQuery frm = new FrmDeepLinkQuery())
                {
                    frm.Show();
                    Application.DoEvents();
                    Field<Control>(frm, "lc_path").Text = xlsx;
                    Field<Control>(frm, "lc_export").Text = dir;
                    Field<Button>(frm, "btn_confirm").PerformClick();
                    // Blocks until the page shows its message box and returns that box's text.
                    message = BatchPagesTests.WaitForMessageBox();
                }
            }
            finally { Environment.CurrentDirectory = oldCwd; }
            // Exactly one record file whose name starts with name + "_(" must exist; the input
            // xlsx does not match, since its name has no "_(".
            lines = File.ReadAllLines(Directory.GetFiles(dir).Single(f => Path.GetFileName(f).StartsWith(name + "_(")));
            return message;
        }

        [Fact]
        public void DeepLinkQuery_KeywordsByUnitId_AreWrittenToTheRecord_MovingTheProgressBarOnlyOnThePagesThread()
        {
            string[] unit = UnitWithKeyword();
            string[] lines;
            // The setting is static for the whole process: any control touched off its own thread
            // now throws, so a progress bar moved from the worker fails the test; finally switches
            // it back.
            Control.CheckForIllegalCrossThreadCalls = true;
            try { Assert.Equal("已完成", DeepLinkQuery("byunit", new[] { unit }, out lines)); }
            finally { Control.CheckForIllegalCrossThreadCalls = false; }
            Assert.StartsWith("账户\t计划id", lines[0]);
            Assert.Contains(lines, l => l.Contains("dl-word") && l.Contains(unit[3]));
        }

        [Fact]
        public void DeepLinkQuery_ABatchOfUnitsWithoutKeywords_DoesNotStopTheNextBatch()
        {
            // 100 units (one batch) that hold no keyword, then the unit that holds one
            var rows = Enumerable.Range(1, 100).Select(i => new[] { AdApiProcess.Acc, "1", "p", i.ToString(), "u" + i }).ToList();
            string[] unit = UnitWithKeyword();
            rows.Add(unit);
            string[] lines;
            Assert.Equal("已完成", DeepLinkQuery("batches", rows, out lines));
            Assert.Contains(lines, l => l.Contains("dl-word") && l.Contains(unit[3]));
        }

        [Fact]
        public void KeywordTab_Add_CreatesTheKeywordsAndWritesTheHistory()
        {
            CLService cls = AdApiProcess.Cls();
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "kw-plan", PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj)[0].PlanId;
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "kw-unit", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            // The history is written under dir/BatchData.
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;

            using (Form host = new Form())
            {
                KeywordOperateControl kw = new KeywordOperateControl();
                host.Controls.Add(kw);
                kw.curAccname = AdApiProcess.Acc;
                host.Show();
                Application.DoEvents();
                var ws = kw.AGCell.Workbook.ActiveWorkbook.ActiveWorksheet;
                string[] good = { "kw-plan", "kw-unit", "kw-new", "精确", "1.5", "http://www.example.com/", "", "启用" };
                string[] bad = { "kw-plan", "kw-unit", "kw-bad", "精确", "abc", "http://www.example.com/", "", "启用" };
                // Row 0 stays the header; row 1 is valid, and row 2 has the price "abc".
                for (int c = 0; c < good.Length; c++) { ws.Cells[1, c].Value = good[c]; ws.Cells[2, c].Value = bad[c]; }
                kw.DataList = kw.ReadSheet();

                // the account is not in the local cache yet: the page asks whether to go on
                Thread clicker = new Thread(() =>
                {
                    for (int i = 0; i < 600; i++)
                    {
                        Form box = null;
                        // Enumerating OpenForms can throw while forms open or close, and such a
                        // pass is simply retried.
                        try { box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != host && f.IsHandleCreated && f.Controls.OfType<Button>().Any(b => b.Text == "继续")); } catch (InvalidOperationException) { }
                        if (box != null) { box.BeginInvoke((MethodInvoker)delegate { box.Controls.OfType<Button>().First(b => b.Text == "继续").PerformClick(); }); return; }
                        Thread.Sleep(50);
                    }
                }) { IsBackground = true };
                clicker.Start();
                kw.taskAdd();

                Assert.Equal("成功", kw.DataList[0].OperateResult);
                Assert.NotEqual("成功", kw.DataList[1].OperateResult);
                Assert.Contains("出价", kw.DataList[1].OperateMsg);
                // Only the valid row reached the server; the row with the bad price was rejected
                // before the call.
                Assert.Equal(new[] { "kw-new" }, ((SEKeyword[])cls.GetKeywordsV4(new[] { unit }, 5).Obj).Select(k => k.Keyword).ToArray());
                // Single requires exactly one Operate_ history file for this run.
                string history = Directory.GetFiles(Path.Combine(dir, "BatchData"), "Operate_*").Single();
                Assert.Contains("kw-new", File.ReadAllText(history));
            }
        }
    }
}

/*
 * Prepares, once per test process, what the WordGroup tool expects after a sign-in: a temporary
 * data folder whose agdata.db holds one Baidu account's plans, units and keywords, the shared user
 * account pointing at that account, and a keyword splitting service on port 8100. Init is guarded
 * by a lock and a ready flag, so tests can call it first and repeatedly; NewMain, TempFile and Dir
 * depend on the account list and folder it sets, so they must come after it. The "wordgroup"
 * collection definition makes its tests run one at a time, since they share this static setup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.RENTETIX;
using Xunit;

namespace WordGroup.Tests
{
    /// <summary>
    /// What WordGroup finds once a user is signed in: a Baidu account whose structure NorraTor
    /// cached in agdata.db (in a fresh temporary folder), REGNAME as Main sets it, and the
    /// keyword splitter stand-in on the address of App.config (started here unless served).
    /// </summary>
    public static class Env
    {
        /// <summary>
        /// The account name used by every seeded row and by the signed-in account list.
        /// </summary>
        public const string Acc = "bdacc";
        private static readonly object sync = new object();
        private static bool ready;
        /// <summary>
        /// Unique per process and null until Init has run.
        /// </summary>
        public static string Dir { get; private set; }

        public static void Init()
        {
            lock (sync)
            {
                // Later calls return at once, so the setup runs only the first time.
                if (ready) return;
                Dir = Path.Combine(Path.GetTempPath(), "wordgroup_tests_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Dir);
                Const.REGNAME = "AGWordGroup";
                // Done during setup, before any test creates FormMain and brings System.Web into
                // use.
                KeepClientConfiguration();
                Const.DB_AGDATA = Path.Combine(Dir, "agdata.db");
                UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = Dir;
                UserAccount account = UserInfoHelper.GetInstance().Account;
                account.UserCID = 1001;
                account.UserName = "测试客户";
                account.CurUserAccountInfo = new List<TalneVan>
                {
                    new TalneVan { Cid = 1001, Accid = 101, Accname = Acc, MediaId = 1, ChannelId = 80, ChannelTypeId = 1 },
                };
                // Drops sessions cached for any earlier account list.
                AGAPICache.ClearAPIsCache();
                AccTreeData.AddAccNameToDic(1, Acc);
                SeedAccount();
                // A service already listening on 8100 is used as it is; otherwise one is started
                // on that address.
                if (!PortOpen(8100)) KwSplit.KwSplitServer.Start("http://127.0.0.1:8100/");
                ready = true;
            }
        }

        // The account's plans, units and keywords, written by 004 as NorraTor's download does.
        private static void SeedAccount()
        {
            // The connection is closed in finally even when a write throws.
            AGAccDBCommand cmd = new AGAccDBCommand();
            try
            {
                // Plan ids 11 and 12; units 21 and 22 hang under them through PID.
                cmd.AddPlanToDB(new List<OperateInfo>
                {
                    new PlanInfo { MediaID = 1, AccName = Acc, ID = "11", Name = "鲜花", Pause = "false", Budget = "100", Status = "有效" },
                    new PlanInfo { MediaID = 1, AccName = Acc, ID = "12", Name = "手机", Pause = "false", Budget = "100", Status = "有效" },
                });
                cmd.AddUnitToDB(new List<OperateInfo>
                {
                    new UnitInfo { MediaID = 1, AccName = Acc, PID = "11", ID = "21", Name = "玫瑰", Pause = "false", MaxPrice = "2.0", Status = "有效" },
                    new UnitInfo { MediaID = 1, AccName = Acc, PID = "12", ID = "22", Name = "华为手机", Pause = "false", MaxPrice = "2.0", Status = "有效" },
                }, 0);
                // Ids run from 31: the three flower keywords get 31, 32 and 33 under unit 21, the
                // three phone keywords 34, 35 and 36 under unit 22.
                int id = 31;
                List<OperateInfo> keywords = new List<OperateInfo>();
                foreach (string kw in new[] { "红玫瑰花束", "玫瑰花快递", "玫瑰鲜花价格" })
                    keywords.Add(new KeyWordInfo { MediaID = 1, AccName = Acc, PID = "11", UID = "21", ID = (id++).ToString(), Name = kw, MatchType = "1", Price = "1.00", Pause = "false", Status = "有效", Temp = "0" });
                foreach (string kw in new[] { "华为手机报价", "华为手机官网", "华为智能手机" })
                    keywords.Add(new KeyWordInfo { MediaID = 1, AccName = Acc, PID = "12", UID = "22", ID = (id++).ToString(), Name = kw, MatchType = "1", Price = "1.00", Pause = "false", Status = "有效", Temp = "0" });
                cmd.AddKeywordToDB(keywords, 0);
            }
            finally { cmd.CloseDB(); }
        }

        // Under Mono in the test host, System.Web's first use (FormMain's HttpUtility) swaps
        // ConfigurationManager over to web.config only; give it back the test's App.config.
        private static void KeepClientConfiguration()
        {
            // Reads ConfigurationManager's private static config system; if the field is not
            // found, nothing is saved or restored.
            System.Reflection.FieldInfo field = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            object client = field == null ? null : field.GetValue(null);
            // Forces System.Web's first use now, while the saved value is at hand to put back.
            System.Web.HttpUtility.UrlEncode(" ");
            if (client != null) field.SetValue(null, client);
        }

        /// <summary>FormMain as Main creates it after sign-in.</summary>
        public static FormMain NewMain()
        {
            // The first entry stands for all accounts, followed by each account's name in list
            // order.
            List<string> names = new List<string> { "所有账户" };
            List<TalneVan> accounts = new List<TalneVan>();
            foreach (TalneVan t in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                names.Add(t.Accname);
                accounts.Add(t);
            }
            // A random user name per window, so windows made by different tests differ.
            FormMain f = new FormMain { Accounts = accounts, AccNames = names, userName = "u" + Guid.NewGuid().ToString("N").Substring(0, 8), customName = UserInfoHelper.GetInstance().Account.UserName };
            f.Show();
            // Lets the shown form process its pending messages before the test uses it.
            System.Windows.Forms.Application.DoEvents();
            return f;
        }

        public static string TempFile(string ext)
        {
            // A random file name in Dir with the given extension, so tests never collide.
            return Path.Combine(Dir, Guid.NewGuid().ToString("N") + ext);
        }

        private static bool PortOpen(int port)
        {
            try
            {
                // A successful connect means something already listens; a refused one throws
                // SocketException, while other exceptions pass up to the caller.
                using (TcpClient c = new TcpClient()) { c.Connect("127.0.0.1", port); return true; }
            }
            catch (SocketException) { return false; }
        }
    }

    /// <summary>
    /// Tests in this collection never run in parallel with each other.
    /// </summary>
    [CollectionDefinition("wordgroup", DisableParallelization = true)]
    public class WordGroupCollection { }
}

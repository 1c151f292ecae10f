/*
 * Builds, once per process, the shared state the local-db tests rely on. It makes a fresh
 * temporary folder and points both local database paths and the user's data path into it. It signs
 * in customer 7 with three accounts and fills the account-name lookup for them. A lock and a flag
 * guard Init, so every test class can call it from its constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using Xunit;

namespace NorraTor.DataController.Tests
{
    /// <summary>
    /// A signed-in user with a Baidu and a Shenma account, and the client's local files (agdata.db,
    /// agreportdata.db, DataPath) in a fresh temporary folder.
    /// </summary>
    public static class LocalEnv
    {
        /// <summary>
        /// Media ids of the three accounts; each matches the MediaId and name registered in Init.
        /// </summary>
        public const int BaiduId = 1, ShenmaId = 15, SogouId = 3;
        public const string BaiduAcc = "bdacc", ShenmaAcc = "smacc", SogouAcc = "sgacc";
        private static readonly object sync = new object();
        private static bool ready;

        public static string Dir { get; private set; }

        // Under Mono, the first web-service client call starts System.Web's runtime, which swaps
        // ConfigurationManager over to web.config only. Start that runtime now and give
        // ConfigurationManager back the test assembly's App.config (the client's appSettings).
        private static void KeepClientConfiguration()
        {
            // The configuration system is read before System.Web is touched and written back
            // afterwards; when the field is absent, nothing is restored.
            System.Reflection.FieldInfo field = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            object client = field == null ? null : field.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            if (client != null) field.SetValue(null, client);
        }

        public static void Init()
        {
            lock (sync)
            {
                // Later calls return at once, so Dir and the signed-in state stay the same for the
                // whole run.
                if (ready) return;
                KeepClientConfiguration();
                // Log output goes to dc_test.log in the temp folder only when DC_TEST_LOG is
                // exactly "1".
                if (Environment.GetEnvironmentVariable("DC_TEST_LOG") == "1")
                {
                    var layout = new log4net.Layout.PatternLayout("%level %message%newline%exception");
                    layout.ActivateOptions();
                    var app = new log4net.Appender.FileAppender { File = Path.Combine(Path.GetTempPath(), "dc_test.log"), Layout = layout, AppendToFile = true };
                    app.ActivateOptions();
                    log4net.Config.BasicConfigurator.Configure(app);
                    NorraTor.Function.CLLog.log = log4net.LogManager.GetLogger("NorraTor");
                }
                // A new GUID name per process keeps a run from reusing database files left by an
                // earlier run.
                Dir = Path.Combine(Path.GetTempPath(), "dc_tests_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Dir);
                Const.DB_AGDATA = Path.Combine(Dir, "agdata.db");
                Const.DB_AGREPORTDATA = Path.Combine(Dir, "agreportdata.db");
                UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = Dir;
                UserInfoHelper.GetInstance().Account.UserCID = 7;
                // Account ids 101, 202 and 203 under customer 7; 101 is the id that the seeded
                // server rows and the revenue files in these tests use.
                UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
                {
                    new TalneVan { Cid = 7, Accid = 101, Accname = BaiduAcc, MediaId = BaiduId, ChannelId = 80 },
                    new TalneVan { Cid = 7, Accid = 202, Accname = ShenmaAcc, MediaId = ShenmaId, ChannelId = 80 },
                    new TalneVan { Cid = 7, Accid = 203, Accname = SogouAcc, MediaId = SogouId, ChannelId = 80 },
                };
                AGAPICache.ClearAPIsCache();
                AccTreeData.AddAccNameToDic(BaiduId, BaiduAcc);
                AccTreeData.AddAccNameToDic(ShenmaId, ShenmaAcc);
                AccTreeData.AddAccNameToDic(SogouId, SogouAcc);
                // This flag is set last, so if any step above throws, the next Init starts over
                // instead of finding a half-built state.
                ready = true;
            }
        }
    }

    /// <summary>
    /// Classes in this collection run one at a time, because they share the static user, singleton
    /// state and the same database files.
    /// </summary>
    [CollectionDefinition("local db", DisableParallelization = true)]
    public class LocalDbCollection { }
}

/*
 * Brings up the ad-API server once per process and reroutes configuration to it. A free loopback
 * port is found, the server starts with a Baidu and a Shenma account, and ConfigurationManager's
 * internal config system is wrapped so appSettings comes from a mutable copy. Host addresses in
 * that copy and in BaseService then point at the server. Both accounts are appended to the
 * signed-in user's list and the API caches are reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.RENTETIX;

namespace NorraTor.DataController.Tests
{
    /// <summary>
    /// stubs/AdApiServer started once, in-process, on a free port of 127.0.0.1, with 022's address
    /// settings pointed at it, and its Baidu, 360 and Shenma accounts added to the signed-in user's
    /// accounts (LocalEnv's accounts stay).
    /// </summary>
    public static class AdApiEnv
    {
        public const string BaiduUser = "dc-baidu", ShenmaUser = "dc-shenma";
        private static readonly object sync = new object();
        public static AdApiServer.Server Server { get; private set; }
        /// <summary>The appSettings the code reads from now on.</summary>
        public static NameValueCollection App { get; private set; }

        public static void Init()
        {
            LocalEnv.Init();
            lock (sync)
            {
                // The lock plus this check make repeated Init calls from different test classes
                // start the server only once.
                if (Server != null) return;
                // Binding port 0 lets the system choose a free port, which is read back and
                // released so the server can bind it.
                TcpListener l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                int port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                string root = "http://127.0.0.1:" + port + "/";
                Server = new AdApiServer.Server(root, new[]
                {
                    "baidu " + BaiduUser + " baidu-pass baidu-token",
                    "shenma " + ShenmaUser + " shenma-pass shenma-token",
                });
                Server.Start();
                // Raises the per-host HTTP connection limit, which otherwise restricts concurrent
                // requests to the single loopback server.
                ServicePointManager.DefaultConnectionLimit = 64;

                // The copy starts from every current appSettings entry, so settings not overridden
                // below keep their values.
                NameValueCollection app = new NameValueCollection(ConfigurationManager.AppSettings);
                // Finds the non-public static field by its type and replaces it with a wrapper
                // around its old value, so later appSettings section lookups get the copy.
                FieldInfo system = typeof(ConfigurationManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).First(f => f.FieldType == typeof(IInternalConfigSystem));
                system.SetValue(null, new AppSettingsOverride((IInternalConfigSystem)system.GetValue(null), app));
                // App is the same collection object, so entries set after this line are seen
                // through ConfigurationManager as well.
                App = app;
                app["SEAPI.BaiduHost"] = root + "baidu/json/sms/service";
                app["SEAPI.ShenmaHost"] = root + "shenma";
                foreach (string s in new[] { "AccountService", "FolderService", "RankService", "KRService", "ReportService", "BulkJobService" })
                    app["BaiduAPIV3." + s] = root + "baidu/sem/sms/v3/" + s;
                // BaseService holds the Baidu host in a static field of its own, so it is assigned
                // directly as well.
                SEAPICommons.common.BaseService.host_baidu = app["SEAPI.BaiduHost"];

                // the report file names carry the signed-in user
                if (string.IsNullOrEmpty(UserInfoHelper.GetInstance().Account.AuthHeader.UserID)) UserInfoHelper.GetInstance().Account.AuthHeader.UserID = "demo";
                List<TalneVan> accs = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
                // Both accounts belong to customer 7. The Baidu token is stored in the form Encode
                // produces, while Shenma's is stored plain.
                accs.Add(new TalneVan { Cid = 7, Accid = 301, Accname = BaiduUser, Accpass = "baidu-pass", Token = Encode("baidu-token"), MediaId = 1, ChannelId = 1, ChannelTypeId = 1 });
                // Shenma's services send the stored token as it is
                accs.Add(new TalneVan { Cid = 7, Accid = 302, Accname = ShenmaUser, Accpass = "shenma-pass", Token = "shenma-token", MediaId = 15, ChannelId = 1, ChannelTypeId = 1 });
                // Reloading the media list and clearing cached API objects makes later API lookups
                // build afresh from these accounts and addresses.
                AGAPICache.InitMediaList();
                AGAPICache.ClearAPIsCache();
            }
        }

        /// <summary>A token as the account service hands it out: DES with this month's key of 022's seed.</summary>
        private static string Encode(string plain)
        {
            // The key is the first eight characters of the Base64 MD5 of a fixed prefix plus the
            // current year and month, so the encoded token changes from month to month.
            string key = Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("SEMCLIENT" + DateTime.Now.ToString("yyyyMM")))).Substring(0, 8);
            byte[] k = Encoding.ASCII.GetBytes(key);
            using (MemoryStream ms = new MemoryStream())
            {
                // The same eight bytes serve as key and IV. Disposing the writer and crypto stream
                // flushes the final block into ms, and ToArray still works on the closed memory
                // stream.
                using (CryptoStream cs = new CryptoStream(ms, new DESCryptoServiceProvider().CreateEncryptor(k, k), CryptoStreamMode.Write))
                using (StreamWriter w = new StreamWriter(cs)) w.Write(plain);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }

    /// <summary>The host's configuration with the appSettings that AdApiEnv sets.</summary>
    internal class AppSettingsOverride : IInternalConfigSystem
    {
        private readonly IInternalConfigSystem inner;
        private readonly NameValueCollection app;
        public AppSettingsOverride(IInternalConfigSystem inner, NameValueCollection app) { this.inner = inner; this.app = app; }
        /// <summary>
        /// Only the appSettings section is replaced, while every other section and each refresh
        /// goes to the wrapped system.
        /// </summary>
        public object GetSection(string name) { return name == "appSettings" ? app : inner.GetSection(name); }
        public void RefreshConfig(string sectionName) { inner.RefreshConfig(sectionName); }
        public bool SupportsUserConfig { get { return inner.SupportsUserConfig; } }
    }
}

/*
 * Runs an in-process ad API server on a free loopback port and redirects the client's
 * configuration so that the media API address settings point at it. The constructor starts the
 * server with its fixed accounts and lets System.Web set up its configuration. It then wraps
 * ConfigurationManager's internal config system in AppSettingsOverride, so the client reads later
 * writes to the copied appSettings collection. SignIn loads the user's accounts and the admin
 * accounts for each media into the account singleton and clears the API cache; tests call it again
 * because other classes change that state. Dispose stops the key host and then the server.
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
using Xunit;

namespace NorraTor.RENTETIX.Tests
{
    /// <summary>
    /// Starts stubs/AdApiServer on a free port of 127.0.0.1, points 022's address settings and 001's
    /// SogouKeyAddr at it, and signs in a user whose accounts (and the admin default accounts that
    /// DataReader.GetAGDefaultAccount keeps per media) are Baidu, Sogou and 360 accounts of the stand-in.
    /// </summary>
    public class AdApiFixture : IDisposable
    {
        public readonly AdApiServer.Server Server;
        public readonly string Root;
        public readonly AdApiServer.SogouKeyHost KeyHost;

        public AdApiFixture()
        {
            // Binding to port 0 lets the OS pick a free port. The listener only serves to learn
            // that number and is released before the server takes the port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            // Each line names a media and then an account whose fields line up with the name,
            // password and token that SignIn gives the matching client accounts.
            Server = new AdApiServer.Server(Root, new[]
            {
                "baidu baidu-user baidu-pass baidu-token",
                // accounts that AG keeps without a token (or with a stale one): the admin's developer token serves them
                "baidu baidu-notoken baidu-pass admin-token",
                "baidu baidu-badtoken baidu-pass admin-token",
                "qihoo qihoo-user qihoo-pass YOUR-QIHOO-API-SECRET-0000000000",
                "sogou sogou-user sogou-pass sogou-token",
                "sogou sogou-agent agent-pass agent-token",
                "sogou sogou-managed managed-pass managed-token",
            });
            Server.Start();
            // Raises the default per-host connection limit, because every client call goes to this
            // one loopback host.
            ServicePointManager.DefaultConnectionLimit = 64;

            // These two steps let System.Web set up its configuration now, before the override
            // below is installed, so System.Web cannot later replace that override.
            new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(0);
            MethodInfo webInit = typeof(System.Web.Configuration.WebConfigurationManager).GetMethod("Init", BindingFlags.Static | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (webInit != null) webInit.Invoke(null, null);
            // Copies the current appSettings into a writable collection. The writes below go into
            // this same object after it is installed, and GetSection hands out that object, so the
            // client sees them.
            NameValueCollection app = new NameValueCollection(ConfigurationManager.AppSettings);
            // The private static field is found by its type rather than its name; First throws if
            // there is no such field.
            FieldInfo system = typeof(ConfigurationManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).First(f => f.FieldType == typeof(IInternalConfigSystem));
            system.SetValue(null, new AppSettingsOverride((IInternalConfigSystem)system.GetValue(null), app));
            app["SEAPI.BaiduHost"] = Root + "baidu/json/sms/service";
            app["SEAPI.QihooHost"] = Root + "qihoo/dianjing";
            app["SEAPI.QihooLoginHost"] = Root + "qihoo";
            app["SEAPI.SogouHost"] = Root + "sogou";
            app["SEAPI.ShenmaHost"] = Root + "shenma";
            foreach (string s in new[] { "AccountService", "FolderService", "RankService", "KRService", "ReportService", "BulkJobService" })
                app["BaiduAPIV3." + s] = Root + "baidu/sem/sms/v3/" + s;
            app["SogouAPIV2.ReportService"] = Root + "sogou/sem/ReportService";
            // The Sogou key host is created over the same server, and its Url is what SogouKeyAddr
            // receives.
            KeyHost = new AdApiServer.SogouKeyHost(Server, 0);
            app["SogouKeyAddr"] = KeyHost.Url;
            // BaseService keeps its Baidu host in a static field, so the address is set there
            // directly as well as in appSettings.
            SEAPICommons.common.BaseService.host_baidu = app["SEAPI.BaiduHost"];
        }

        /// <summary>Signs the user in afresh (other test classes sign in other accounts) with an empty session cache.</summary>
        public void SignIn()
        {
            // Ids 11–13 are Baidu (media 1), 21–22 Sogou (3) and 31–32 Qihoo (10). Tokens go
            // through Encode as the account service would issue them. The empty tokens, the wrong
            // token and a name the server does not know cover the fallback paths.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
            {
                Acc(11, "baidu-user", "baidu-pass", Encode("baidu-token"), 1),
                Acc(12, "baidu-notoken", "baidu-pass", "", 1),
                Acc(13, "baidu-badtoken", "baidu-pass", Encode("wrong-token"), 1),
                Acc(21, "sogou-user", "sogou-pass", Encode("sogou-token"), 3),
                Acc(22, "sogou-managed", "managed-pass", "", 3),
                Acc(31, "qihoo-user", "qihoo-pass", "", 10),
                Acc(32, "qihoo-gone", "qihoo-pass", "", 10),
            };
            // The admin default accounts (the proxies) as GetAGDefaultAccount keeps them once read.
            UserInfoHelper.GetInstance().Account.SuperAccoutInfo[1] = new List<TalneVan> { Acc(0, "baidu-admin", "admin-pass", Encode("admin-token"), 1) };
            // The admin default accounts are keyed by the same media ids 1, 3 and 10 as the user's
            // accounts.
            UserInfoHelper.GetInstance().Account.SuperAccoutInfo[3] = new List<TalneVan> { Acc(0, "sogou-agent", "agent-pass", Encode("agent-token"), 3) };
            UserInfoHelper.GetInstance().Account.SuperAccoutInfo[10] = new List<TalneVan> { Acc(0, "qihoo-admin", "admin-pass", "", 10) };
            // Resets the media list and clears cached API sessions, so nothing from an earlier
            // sign-in is reused.
            AGAPICache.InitMediaList();
            AGAPICache.ClearAPIsCache();
        }

        private static TalneVan Acc(int id, string name, string pass, string token, int media)
        {
            return new TalneVan { Accid = id, Accname = name, Accpass = pass, Token = token, MediaId = media, ChannelId = 1, ChannelTypeId = 1 };
        }

        /// <summary>A token as the account service hands it out: DES with this month's key of 022's seed.</summary>
        public static string Encode(string plain)
        {
            // The key is the MD5 of "SEMCLIENT" plus the local year and month (yyyyMM),
            // Base64-encoded, cut to its first eight characters and taken as ASCII. It serves as
            // both the DES key and the IV, so a token only decodes with a key derived in the same
            // month.
            string key = Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("SEMCLIENT" + DateTime.Now.ToString("yyyyMM")))).Substring(0, 8);
            byte[] k = Encoding.ASCII.GetBytes(key);
            using (MemoryStream ms = new MemoryStream())
            {
                // Disposing the writer and then the CryptoStream writes the text as UTF-8 without
                // a BOM and flushes the final padded block. ToArray still works on the closed
                // MemoryStream.
                using (CryptoStream cs = new CryptoStream(ms, new DESCryptoServiceProvider().CreateEncryptor(k, k), CryptoStreamMode.Write))
                using (StreamWriter w = new StreamWriter(cs)) w.Write(plain);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// The key host goes first, then the server it was created over.
        /// </summary>
        public void Dispose() { KeyHost.Dispose(); Server.Dispose(); }
    }

    /// <summary>The host's configuration with the appSettings that the fixture sets.</summary>
    internal class AppSettingsOverride : IInternalConfigSystem
    {
        private readonly IInternalConfigSystem inner;
        private readonly NameValueCollection app;
        public AppSettingsOverride(IInternalConfigSystem inner, NameValueCollection app) { this.inner = inner; this.app = app; }
        /// <summary>
        /// Only the appSettings section comes from the fixture's collection; every other section,
        /// and every refresh, goes to the wrapped system.
        /// </summary>
        public object GetSection(string name) { return name == "appSettings" ? app : inner.GetSection(name); }
        public void RefreshConfig(string sectionName) { inner.RefreshConfig(sectionName); }
        public bool SupportsUserConfig { get { return inner.SupportsUserConfig; } }
    }

    /// <summary>
    /// Test classes marked [Collection("AdApi")] share a single server and configuration override.
    /// </summary>
    [CollectionDefinition("AdApi")]
    public class AdApiCollection : ICollectionFixture<AdApiFixture> { }
}

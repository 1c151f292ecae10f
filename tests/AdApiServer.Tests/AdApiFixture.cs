using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using SEAPICommons.common;
using Xunit;

// One stand-in for all tests; the services read their addresses once, so the tests run in order.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdApiServer.Tests
{
    /// <summary>
    /// Starts stubs/AdApiServer on a free port of 127.0.0.1 and points 022's address settings
    /// (appSettings SEAPI.*, BaiduAPIV3.*, the NMS proxies' applicationSettings) at it before any
    /// service reads them.
    /// </summary>
    public class AdApiFixture : IDisposable
    {
        public readonly Server Server;
        public readonly string Root;

        public AdApiFixture()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            Server = new Server(Root, new[]
            {
                "baidu baidu-user baidu-pass baidu-token",
                "qihoo qihoo-user qihoo-pass YOUR-QIHOO-API-SECRET-0000000000",
                "sogou sogou-user sogou-pass sogou-token",
                "shenma shenma-user shenma-pass shenma-token",
                "google google-user google-pass google-devtoken",
            });
            Server.Start();
            // Shenma's sender leaves its responses open; .NET gives the connection back when the
            // body is read to its end, Mono only when the response is collected: allow more than
            // the default 2 connections per host so that a test does not wait for the collector.
            ServicePointManager.DefaultConnectionLimit = 64;

            // Mono's System.Web swaps in its own configuration system on first use (the JSON
            // serializer of the Baidu services and the SOAP proxies start it): let it do so first.
            new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(0);
            MethodInfo webInit = typeof(System.Web.Configuration.WebConfigurationManager).GetMethod("Init", BindingFlags.Static | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (webInit != null) webInit.Invoke(null, null);
            NameValueCollection app = new NameValueCollection(ConfigurationManager.AppSettings);
            FieldInfo system = typeof(ConfigurationManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).First(f => f.FieldType == typeof(IInternalConfigSystem));
            system.SetValue(null, new AppSettingsOverride((IInternalConfigSystem)system.GetValue(null), app));
            app["SEAPI.BaiduHost"] = Root + "baidu/json/sms/service";
            app["SEAPI.BaiduNmsHost"] = Root + "baidu/json/nms/v2";
            app["SEAPI.QihooHost"] = Root + "qihoo/dianjing";
            app["SEAPI.QihooLoginHost"] = Root + "qihoo";
            app["SEAPI.SogouHost"] = Root + "sogou";
            app["SEAPI.ShenmaHost"] = Root + "shenma";
            app["GoogleAdWords.Server"] = Root + "google";
            foreach (string s in new[] { "AccountService", "FolderService", "RankService", "KRService", "ReportService", "BulkJobService" })
                app["BaiduAPIV3." + s] = Root + "baidu/sem/sms/v3/" + s;
            foreach (string s in new[] { "ReportService" })
                app["SogouAPIV2." + s] = Root + "sogou/sem/" + s;
            BaseService.host_baidu = app["SEAPI.BaiduHost"];

            Type settings = typeof(NMSAPIV2.AdService.AdService2).Assembly.GetType("NMSAPIV2.Properties.Settings");
            SettingsBase nms = (SettingsBase)settings.GetProperty("Default").GetValue(null, null);
            foreach (string s in new[] { "AdService_AdService2", "CampaignService_CampaignService2", "GroupConfigService_GroupConfigService", "AccountService_AccountService", "CodeService_CodeService", "GroupService_GroupService", "ReportService_ReportService" })
                nms["NMSAPIV2_" + s] = Root + "baidu/sem/nms/v2/" + s.Substring(s.IndexOf('_') + 1).Replace("CampaignService2", "CampaignService");
        }

        /// <summary>A token as the callers pass it: DES with this month's key of seed SEMCLIENT.</summary>
        public static string Encode(string plain)
        {
            string key = Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("SEMCLIENT" + DateTime.Now.ToString("yyyyMM")))).Substring(0, 8);
            byte[] k = Encoding.ASCII.GetBytes(key);
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, new DESCryptoServiceProvider().CreateEncryptor(k, k), CryptoStreamMode.Write))
                using (StreamWriter w = new StreamWriter(cs)) w.Write(plain);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static SEAuthHeader Header(int se, string user, string password, string token)
        {
            return new SEAuthHeader { Se = se, User = user, Password = password, Token = Encode(token) };
        }

        public void Dispose() { Server.Dispose(); }
    }

    /// <summary>The host's configuration with the appSettings that the fixture sets.</summary>
    internal class AppSettingsOverride : IInternalConfigSystem
    {
        private readonly IInternalConfigSystem inner;
        private readonly NameValueCollection app;
        public AppSettingsOverride(IInternalConfigSystem inner, NameValueCollection app) { this.inner = inner; this.app = app; }
        public object GetSection(string name) { return name == "appSettings" ? app : inner.GetSection(name); }
        public void RefreshConfig(string sectionName) { inner.RefreshConfig(sectionName); }
        public bool SupportsUserConfig { get { return inner.SupportsUserConfig; } }
    }

    [CollectionDefinition("AdApi")]
    public class AdApiCollection : ICollectionFixture<AdApiFixture> { }
}

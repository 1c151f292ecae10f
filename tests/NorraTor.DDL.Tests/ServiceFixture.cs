using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using NorraTor.Common;
using Xunit;

namespace NorraTor.DDL.Tests
{
    /// <summary>
    /// Starts what 005 talks to, each on the port of App.config and only when that port is not
    /// served yet: the user centre (8091), the maker's services (8093) and those the client calls (8095), the Kudu REST stand-in (8096), 018 (8018, over 009's
    /// schema), 016 (8016, with the SQL Server stand-in on 14330 and the account-service stand-in
    /// on 8002, over 016's schema) and 019 (8019, from a copy of its folder pointed at the user
    /// centre, its in-memory Mongo filled from a seed). Signs in "demo" in UserInfoHelper as the
    /// client does. Stops the processes it started.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public readonly string Root;
        readonly List<Process> started = new List<Process>();
        readonly string work = Path.Combine(Path.GetTempPath(), "ddltests-" + Guid.NewGuid().ToString("N"));

        public ServiceFixture()
        {
            KeepClientConfiguration();
            Root = FindRoot();
            Load(Path.Combine(Root, "009_FennoRix", "sql", "schema.sql"));
            Load(Path.Combine(Root, "016_AGTaskWebService", "sql", "schema.sql"));
            // 005's account list reads the media and channels first (a fresh database has none).
            Run("INSERT INTO AD_MEDIA.Media (mediaid,medianame) SELECT 1,'百度' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM AD_MEDIA.Media);"
                + " INSERT INTO AD_MEDIA.Channel (channelid,mediaid,channelname,channeltypeid) SELECT 1,1,'搜索',1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM AD_MEDIA.Channel);");
            string host = Path.Combine(Root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            Start(8091, host, "\"" + Path.Combine(Root, "stubs", "UserCenter") + "\" 8091", null, null);
            Start(8093, host, "\"" + Path.Combine(Root, "stubs", "MakerServices") + "\" 8093", null, null);
            Start(8095, host, "\"" + Path.Combine(Root, "stubs", "ClientServices") + "\" 8095", null, null);
            Start(8096, Path.Combine(Root, "stubs", "KuduRest", "bin", "KuduRest.exe"), "8096", null, null);
            Start(8018, host, "\"" + Path.Combine(Root, "018_CustomerReportWebServiceV4") + "\" 8018", null, null);
            Start(14330, Path.Combine(Root, "stubs", "TdsServer", "bin", "TdsServer.exe"), "14330", Root, null);
            Start(8002, host, ". 8002", Path.Combine(Root, "stubs", "AccountService"), null);
            Start(8016, host, ". 8016", Path.Combine(Root, "016_AGTaskWebService"), null);
            if (!PortOpen(8019))
            {
                string ws = CopyApp(Path.Combine(Root, "019_MongoDBWebService"), Path.Combine(work, "ws"));
                XDocument web = XDocument.Load(Path.Combine(ws, "Web.config"));
                foreach (XElement add in web.Root.Element("appSettings").Elements("add"))
                {
                    string key = (string)add.Attribute("key");
                    if (key == "UserWebServiceAddr") add.SetAttributeValue("value", "http://127.0.0.1:8091/UserWebService.asmx");
                    if (key == "UserCenterAddr") add.SetAttributeValue("value", "http://127.0.0.1:8091/UserCenter.asmx");
                }
                web.Save(Path.Combine(ws, "Web.config"));
                string seed = Path.Combine(work, "seed.json");
                File.WriteAllText(seed, SeedJson);
                Start(8019, host, "\"" + ws + "\" 8019", null, seed);
            }

            // The signed-in state that the client's sign-in leaves (stubs/UserCenter and
            // stubs/AccountService list demo / demo123 for customer 1001).
            UserAccount account = UserInfoHelper.GetInstance().Account;
            account.AuthHeader.UserID = "demo";
            account.AuthHeader.PassWord = "demo123";
            account.AuthHeader.Token = "demo-token-0001";
            account.AuthHeader.ProductID = 1;
            account.UserCID = 1001;
            account.UserName = "demo";
        }

        // The keyword collection of 019 (db adword) as its importer fills it.
        const string SeedJson = @"{ ""adword"": { ""keyword"": [
  { ""keyword"": ""鲜花快递"", ""words"": [""鲜花"", ""快递""], ""pv"": 100, ""epv"": 80, ""imp"": 1000, ""click"": 50, ""charge"": 25.5 },
  { ""keyword"": ""鲜花"", ""words"": [""鲜花""], ""pv"": 300, ""epv"": 20, ""imp"": 400, ""click"": 10, ""charge"": 4.0 },
  { ""keyword"": ""快递公司"", ""words"": [""快递"", ""公司""], ""pv"": 50, ""epv"": 90, ""imp"": 200, ""click"": 70, ""charge"": 10.0 }
] } }";

        // Under Mono, the first SOAP client call starts System.Web's runtime, which swaps
        // ConfigurationManager over to web.config only. Start that runtime now and give
        // ConfigurationManager back the test's App.config (the client's appSettings).
        static void KeepClientConfiguration()
        {
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object client = field == null ? null : field.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            if (client != null) field.SetValue(null, client);
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Directory.Build.props")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        static void Load(string schema)
        {
            Run(File.ReadAllText(schema));
        }

        static void Run(string sql)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mysql") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception("mysql failed: " + err);
            }
        }

        static bool PortOpen(int port)
        {
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    c.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        // Waits for the port and, for the ASP.NET host and the Kudu stand-in, for their
        // "listening on" line (the host prints it once the application has started).
        void Start(int port, string exe, string args, string workDir, string seed)
        {
            if (PortOpen(port)) return;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            if (workDir != null) psi.WorkingDirectory = workDir;
            if (seed != null) psi.EnvironmentVariables["MONGO_STANDIN_SEED"] = seed;
            bool needsLine = !exe.EndsWith("TdsServer.exe");
            ManualResetEvent ready = new ManualResetEvent(!needsLine);
            Process p = Process.Start(psi);
            started.Add(p);
            p.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("listening on ")) ready.Set(); };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            while (!(ready.WaitOne(200) && PortOpen(port)))
            {
                if (p.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException("could not start " + exe + " " + args);
            }
        }

        static string CopyApp(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string f in Directory.GetFiles(source))
                if (f.EndsWith(".asmx") || f.EndsWith(".asax") || f.EndsWith(".config"))
                    File.Copy(f, Path.Combine(target, Path.GetFileName(f)));
            CopyDir(Path.Combine(source, "bin"), Path.Combine(target, "bin"));
            return target;
        }

        static void CopyDir(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string f in Directory.GetFiles(source))
                File.Copy(f, Path.Combine(target, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(source))
                CopyDir(d, Path.Combine(target, Path.GetFileName(d)));
        }

        public void Dispose()
        {
            started.Reverse();
            foreach (Process p in started)
            {
                try
                {
                    if (!p.HasExited) p.Kill();
                    p.WaitForExit(10000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            try { Directory.Delete(work, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("services")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}

/*
 * Brings up the local services that the DataViewer tool pages need, once for each xunit collection
 * that shares this fixture, and fills the client's account singleton as a sign-in would. The
 * constructor first keeps the client configuration in place and finds the repository root. It then
 * starts each service through Start, which skips a port that already answers and otherwise
 * launches the program under mono and waits for it to come up. The word service on 8019 runs from
 * a temporary copy whose Web.config points at the user-centre host on 8091. Processes launched by
 * Start are kept in started, and Dispose kills them in reverse order and removes the temporary
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using NorraTor.Common;
using Xunit;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>
    /// Starts what the tool pages talk to, each only when its port is not served yet: the user
    /// centre (8091), the task scheduler (8095), 016 (8016, with the SQL Server stand-in on 14330 and the account service on 8002) and 019's word service (8019, a copy of its folder pointed at the user
    /// centre, its in-memory Mongo filled from a seed). Signs in "demo" as the client does.
    /// </summary>
    public class ToolServicesFixture : IDisposable
    {
        /// <summary>
        /// Repository root as found by FindRoot, the first folder above the test's base directory
        /// that holds Directory.Build.props.
        /// </summary>
        public readonly string Root;
        /// <summary>
        /// Processes launched by Start, in launch order. A service that was already running is
        /// never added, so Dispose leaves it alone.
        /// </summary>
        readonly List<Process> started = new List<Process>();
        /// <summary>
        /// Temporary folder with a unique name for each run. It holds the copied 019 app and its
        /// seed, and is only created when 8019 has to be started.
        /// </summary>
        readonly string work = Path.Combine(Path.GetTempPath(), "tooltests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Keyword records for the word service's in-memory store. They are written to a file whose
        /// path reaches the service through MONGO_STANDIN_SEED.
        /// </summary>
        const string SeedJson = @"{ ""adword"": { ""keyword"": [
  { ""keyword"": ""鲜花快递"", ""words"": [""鲜花"", ""快递""], ""pv"": 100, ""epv"": 80, ""imp"": 1000, ""click"": 50, ""charge"": 25.5 },
  { ""keyword"": ""鲜花"", ""words"": [""鲜花""], ""pv"": 300, ""epv"": 20, ""imp"": 400, ""click"": 10, ""charge"": 4.0 },
  { ""keyword"": ""快递公司"", ""words"": [""快递"", ""公司""], ""pv"": 50, ""epv"": 90, ""imp"": 200, ""click"": 70, ""charge"": 10.0 }
] } }";

        public ToolServicesFixture()
        {
            KeepClientConfiguration();
            Root = FindRoot();
            string host = Path.Combine(Root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            // These two hosts get the app folder and the port as arguments. The hosts for 8002 and
            // 8016 below get "." instead and run with the app folder as their working directory.
            Start(8091, host, "\"" + Path.Combine(Root, "stubs", "UserCenter") + "\" 8091", null);
            Start(8095, host, "\"" + Path.Combine(Root, "stubs", "ClientServices") + "\" 8095", null);
            // 016's rule service (8016) over its schema, with the SQL Server stand-in and the account service.
            ProcessStartInfo sql = new ProcessStartInfo("sh", "-c \"mysql < '" + Path.Combine(Root, "016_AGTaskWebService", "sql", "schema.sql") + "'\"") { UseShellExecute = false };
            // Waits for the mysql run to end, so the schema is loaded before the services that
            // read it come up.
            using (Process p = Process.Start(sql)) p.WaitForExit();
            // The TDS server runs from the repository root. Start does not wait for a "listening
            // on " line from it, only for its port.
            Start(14330, Path.Combine(Root, "stubs", "TdsServer", "bin", "TdsServer.exe"), "14330", null, Root);
            Start(8002, host, ". 8002", null, Path.Combine(Root, "stubs", "AccountService"));
            Start(8016, host, ". 8016", null, Path.Combine(Root, "016_AGTaskWebService"));
            // The copy, the config edit and the seed are only prepared when nothing serves 8019
            // yet.
            if (!PortOpen(8019))
            {
                string ws = Path.Combine(work, "ws");
                // The edit below works on a copy, so the repository's own Web.config is never
                // changed.
                CopyApp(Path.Combine(Root, "019_MongoDBWebService"), ws);
                XDocument web = XDocument.Load(Path.Combine(ws, "Web.config"));
                // Both user-centre address keys in appSettings are pointed at the host on 8091,
                // and every other key keeps its copied value. A Web.config without an appSettings
                // element makes this throw.
                foreach (XElement add in web.Root.Element("appSettings").Elements("add"))
                {
                    string key = (string)add.Attribute("key");
                    if (key == "UserWebServiceAddr") add.SetAttributeValue("value", "http://127.0.0.1:8091/UserWebService.asmx");
                    if (key == "UserCenterAddr") add.SetAttributeValue("value", "http://127.0.0.1:8091/UserCenter.asmx");
                }
                web.Save(Path.Combine(ws, "Web.config"));
                string seed = Path.Combine(work, "seed.json");
                File.WriteAllText(seed, SeedJson);
                Start(8019, host, "\"" + ws + "\" 8019", seed);
            }
            // The account singleton is shared by the whole process, so the pages under test send
            // these credentials as if "demo" had signed in.
            UserAccount account = UserInfoHelper.GetInstance().Account;
            account.AuthHeader.UserID = "demo";
            account.AuthHeader.PassWord = "demo123";
            account.AuthHeader.Token = "demo-token-0001";
            account.AuthHeader.ProductID = 1;
            account.UserCID = 1001;
            account.UserName = "demo";
        }

        // Under Mono the first SOAP call starts System.Web's runtime, which swaps the
        // configuration over to web.config: start it now and put the test's App.config back.
        static void KeepClientConfiguration()
        {
            // Both lookups are by name through reflection, so a missing type or field leaves
            // client null, and then nothing is restored afterwards.
            Type cm = Type.GetType("System.Configuration.ConfigurationManager, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            FieldInfo field = cm == null ? null : cm.GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object client = field == null ? null : field.GetValue(null);
            Type http = Type.GetType("System.Web.HttpUtility, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            // Calling UrlEncode loads System.Web, and System.Web swaps the configuration at that
            // point. The null result of GetType is not checked here, so the fixture cannot start
            // without System.Web.
            http.GetMethod("UrlEncode", new[] { typeof(string) }).Invoke(null, new object[] { " " });
            // Puts back the configuration system that was read before System.Web replaced it.
            if (client != null) field.SetValue(null, client);
        }

        static string FindRoot()
        {
            // Walks up one folder at a time. TrimEnd removes a trailing separator, because
            // GetDirectoryName would otherwise return the same folder rather than its parent.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Directory.Build.props")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        /// <summary>
        /// A port counts as served when a TCP connect to the loopback address succeeds. A refused
        /// connect raises SocketException and means the port is free; any other exception
        /// propagates.
        /// </summary>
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

        void Start(int port, string exe, string args, string seed, string workDir = null)
        {
            // When something already listens, that service is reused as it is and is not recorded
            // for Dispose.
            if (PortOpen(port)) return;
            // The executable path is quoted so that paths with spaces survive; args are appended
            // exactly as the caller built them.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            if (seed != null) psi.EnvironmentVariables["MONGO_STANDIN_SEED"] = seed;
            if (workDir != null) psi.WorkingDirectory = workDir;
            // For the TDS server the event starts out set, so only the port check gates it. For
            // the other services the output handler below sets it.
            ManualResetEvent ready = new ManualResetEvent(exe.EndsWith("TdsServer.exe"));
            Process p = Process.Start(psi);
            started.Add(p);
            // Both handlers are attached before BeginOutputReadLine starts reading, so no line is
            // missed. The empty error handler only drains stderr, so a full pipe cannot stall the
            // child.
            p.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("listening on ")) ready.Set(); };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            // Polls in 200 ms steps until the service has announced itself and its port accepts a
            // connection. A child that exits, or 120 seconds passing, ends the wait with an
            // exception, and the process stays in started so that Dispose still stops it.
            while (!(ready.WaitOne(200) && PortOpen(port)))
            {
                if (p.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException("could not start " + exe + " " + args);
            }
        }

        /// <summary>
        /// Takes only the .asmx, .asax and .config files from the app's top folder, plus the whole
        /// bin tree. File.Copy throws on an existing target, which cannot happen in the freshly
        /// named work folder.
        /// </summary>
        static void CopyApp(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string f in Directory.GetFiles(source))
                if (f.EndsWith(".asmx") || f.EndsWith(".asax") || f.EndsWith(".config"))
                    File.Copy(f, Path.Combine(target, Path.GetFileName(f)));
            CopyDir(Path.Combine(source, "bin"), Path.Combine(target, "bin"));
        }

        /// <summary>
        /// Recursive copy that keeps the folder structure under the target.
        /// </summary>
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
            // Reversing the list stops the services started later, such as 8016 and 8019, before
            // the ones that were started earlier.
            started.Reverse();
            foreach (Process p in started)
            {
                // A process that has already ended can throw InvalidOperationException here. The
                // exception is swallowed so that the remaining processes are still stopped.
                try
                {
                    if (!p.HasExited) p.Kill();
                    p.WaitForExit(10000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            // Deletes the folder with everything in it. An IOException is ignored, and that
            // includes the DirectoryNotFoundException raised when 8019 was already running and the
            // folder was never created.
            try { Directory.Delete(work, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Test classes marked [Collection("toolservices")] share a single instance, so the services
    /// start once for all of them.
    /// </summary>
    [CollectionDefinition("toolservices")]
    public class ToolServicesCollection : ICollectionFixture<ToolServicesFixture> { }
}

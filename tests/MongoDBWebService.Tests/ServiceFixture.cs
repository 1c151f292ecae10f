using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace MongoDBWebService.Tests
{
    // Starts, each on a free port: the user centre (stubs/UserCenter) and 019 in the ASP.NET host
    // (stubs/AspNetHost), and the Solr stand-in. 019 runs from a copy of its folder whose Web.config
    // points at those ports; its in-memory Mongo is filled at start from the seed file named by
    // MONGO_STANDIN_SEED (loaded through the stand-in's Insert).
    public class ServiceFixture : IDisposable
    {
        public const string Ns = "http://tempuri.org/";
        public readonly string BaseUrl;
        public readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(120) };
        /// <summary>
        /// Every started process is kept here so that Dispose can stop them, even when a later
        /// start fails.
        /// </summary>
        readonly List<Process> processes = new List<Process>();
        /// <summary>The console lines the started programs write once ready, 019's log among them.</summary>
        readonly List<string> log = new List<string>();
        /// <summary>
        /// A new GUID-named folder per fixture keeps runs from sharing copies or data files.
        /// </summary>
        readonly string work;

        public ServiceFixture()
        {
            string root = RepoRoot();
            work = Path.Combine(Path.GetTempPath(), "mongodbws-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);

            string ucFolder = CopyApp(Path.Combine(root, "stubs", "UserCenter"), Path.Combine(work, "uc"));
            string wsFolder = CopyApp(Path.Combine(root, "019_MongoDBWebService"), Path.Combine(work, "ws"));
            // The ports are chosen before the config is written, because the user centre's and
            // Solr's ports go into 019's Web.config.
            int ucPort = FreePort(), wsPort = FreePort(), solrPort = FreePort();

            string config = Path.Combine(wsFolder, "Web.config");
            XDocument web = XDocument.Load(config);
            Dictionary<string, string> settings = new Dictionary<string, string>
            {
                { "UserWebServiceAddr", "http://127.0.0.1:" + ucPort + "/UserWebService.asmx" },
                { "UserCenterAddr", "http://127.0.0.1:" + ucPort + "/UserCenter.asmx" },
                { "SolrURL", "http://127.0.0.1:" + solrPort + "/solr/" },
            };
            // Only appSettings entries whose key is in the dictionary are rewritten; keys missing
            // from the file are not added.
            foreach (XElement add in web.Root.Element("appSettings").Elements("add"))
                if (settings.ContainsKey((string)add.Attribute("key")))
                    add.SetAttributeValue("value", settings[(string)add.Attribute("key")]);
            web.Save(config);

            string seed = Path.Combine(work, "seed.json");
            File.WriteAllText(seed, SeedJson);
            string solrDocs = Path.Combine(work, "solr.json");
            File.WriteAllText(solrDocs, SolrJson);

            string host = Path.Combine(root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            // A failing start disposes the processes already running and the folder before
            // rethrowing, because a constructor that throws never hands the fixture to anything
            // that could dispose it.
            try
            {
                Start(Path.Combine(root, "stubs", "Solr", "bin", "Solr.exe"), solrPort + " \"" + solrDocs + "\"", "Solr stand-in on", null);
                Start(host, "\"" + ucFolder + "\" " + ucPort, "listening on ", null);
                // The same host program serves both apps, each given its folder and port, and only
                // 019 receives the seed path through MONGO_STANDIN_SEED.
                Start(host, "\"" + wsFolder + "\" " + wsPort, "listening on ", seed);
            }
            catch
            {
                Dispose();
                throw;
            }
            // This is assigned only after 019 has printed its ready line.
            BaseUrl = "http://127.0.0.1:" + wsPort + "/WordsegmentationWebservice.asmx";
        }

        // The keyword collection (db adword) as the importer outside this repository would fill it.
        // "鲜花快递" has two rows, to be summed by GetKeywordSUMInfoByName. "缺列词" has no click.
        const string SeedJson = @"{ ""adword"": { ""keyword"": [
  { ""keyword"": ""鲜花快递"", ""words"": [""鲜花"", ""快递""], ""pv"": 100, ""epv"": 80, ""imp"": 1000, ""click"": 50, ""charge"": 25.5 },
  { ""keyword"": ""鲜花快递"", ""words"": [""鲜花"", ""快递""], ""pv"": 20, ""epv"": 10, ""imp"": 600, ""click"": 30, ""charge"": 14.5 },
  { ""keyword"": ""鲜花"", ""words"": [""鲜花""], ""pv"": 300, ""epv"": 20, ""imp"": 400, ""click"": 10, ""charge"": 4.0 },
  { ""keyword"": ""鲜花速递网"", ""words"": [""鲜花"", ""速递"", ""网""], ""pv"": 60, ""epv"": 95, ""imp"": 2000, ""click"": 5, ""charge"": 2.5 },
  { ""keyword"": ""快递公司"", ""words"": [""快递"", ""公司""], ""pv"": 50, ""epv"": 90, ""imp"": 200, ""click"": 70, ""charge"": 10.0 },
  { ""keyword"": ""快递鲜花蛋糕"", ""words"": [""快递"", ""鲜花"", ""蛋糕""], ""pv"": 10, ""epv"": 5, ""imp"": 3000, ""click"": 90, ""charge"": 40.0 },
  { ""keyword"": ""无人点击"", ""words"": [""无人"", ""点击""], ""pv"": 7, ""epv"": 7, ""imp"": 0, ""click"": 0, ""charge"": 0.0 },
  { ""keyword"": ""缺列词"", ""words"": [""缺列""], ""pv"": 9, ""epv"": 9, ""imp"": 90, ""charge"": 1.0 }
] } }";

        // Documents the Solr core holds; dateline is kept as the importer writes it, a string holding {"$date":ms}.
        const string SolrJson = @"[
  { ""keyword"": [""鲜花快递""], ""pv"": 100, ""epv"": 80, ""imp"": 1000, ""click"": 50, ""charge"": 25, ""src"": 11, ""dateline"": ""{\""$date\"":1389052800000}"" },
  { ""keyword"": [""鲜花""], ""pv"": 300, ""epv"": 20, ""imp"": 400, ""click"": 10, ""charge"": 4, ""src"": 12, ""dateline"": ""{\""$date\"":1389139200000}"" },
  { ""keyword"": [""快递公司""], ""pv"": 50, ""epv"": 90, ""imp"": 200, ""click"": 70, ""charge"": 10, ""src"": 11, ""dateline"": ""{\""$date\"":1389225600000}"" }
]";

        void Start(string exe, string args, string readyLine, string seed)
        {
            // The program path is quoted so that a path containing spaces stays one argument to
            // mono.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            if (seed != null)
                psi.EnvironmentVariables["MONGO_STANDIN_SEED"] = seed;
            Process p = Process.Start(psi);
            processes.Add(p);
            // Stderr is read asynchronously and discarded, so a program writing many errors cannot
            // block on a full pipe.
            p.ErrorDataReceived += (s, e) => { };
            p.BeginErrorReadLine();
            string line;
            // Stdout is read line by line until the ready prefix appears; if the stream ends
            // first, the program has exited and control reaches the exception.
            while ((line = p.StandardOutput.ReadLine()) != null)
            {
                if (line.StartsWith(readyLine))
                {
                    // keep reading (the service logs to its console) so the pipe never fills
                    new System.Threading.Thread(() => { string l; while ((l = p.StandardOutput.ReadLine()) != null) lock (log) log.Add(l); }) { IsBackground = true }.Start();
                    return;
                }
            }
            throw new InvalidOperationException(Path.GetFileName(exe) + " " + args + " exited before it was ready");
        }

        static string CopyApp(string source, string target)
        {
            Directory.CreateDirectory(target);
            // Only the top folder's .asmx, .asax and .config files are copied, together with the
            // whole bin tree.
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

        static string RepoRoot()
        {
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test binaries' folder to the first ancestor that holds
            // stubs/AspNetHost; if none does, d ends null and d.FullName throws
            // NullReferenceException.
            while (d != null && !Directory.Exists(Path.Combine(d.FullName, "stubs", "AspNetHost")))
                d = d.Parent;
            return d.FullName;
        }

        static int FreePort()
        {
            // Binding port 0 lets the OS pick a free loopback port, which is read from the
            // endpoint before the listener closes for the child to take.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // A SOAP 1.1 call to 019; returns the element <method>Result, or null when the answer has none.
        public XElement Call(string method, string header, string body)
        {
            // The method name is used both as the body element in the tempuri namespace and,
            // prefixed by that namespace, as the quoted SOAPAction header, which is how ASMX
            // services route SOAP 1.1 calls; a null header leaves out soap:Header.
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + (header == null ? "" : "<soap:Header>" + header + "</soap:Header>")
                + "<soap:Body><" + method + " xmlns=\"" + Ns + "\">" + body + "</" + method + "></soap:Body></soap:Envelope>";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, BaseUrl);
            req.Content = new StringContent(envelope, Encoding.UTF8, "text/xml");
            req.Headers.Add("SOAPAction", "\"" + Ns + method + "\"");
            // Blocks on the result, so each call is bounded by the client's 120-second timeout.
            HttpResponseMessage resp = Http.SendAsync(req).Result;
            string text = resp.Content.ReadAsStringAsync().Result;
            // A non-OK status fails the test with the status and the body in the message, so a
            // SOAP fault can be read there.
            Assert.True(resp.StatusCode == HttpStatusCode.OK, method + " answered " + resp.StatusCode + ": " + text);
            XDocument doc = XDocument.Parse(text);
            // Single throws unless exactly one response element exists, while a missing Result
            // child only yields null.
            XElement response = doc.Descendants(XName.Get(method + "Response", Ns)).Single();
            return response.Element(XName.Get(method + "Result", Ns));
        }

        /// <summary>Whether a line of the programs' console matches, waiting up to 10 s for it to be read.</summary>
        public bool Logged(Func<string, bool> match)
        {
            // 100 tries 100 ms apart make the 10-second wait; the lock keeps the reader threads
            // from adding lines while Any walks the list.
            for (int i = 0; i < 100; i++)
            {
                lock (log)
                    if (log.Any(match))
                        return true;
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        public void Dispose()
        {
            foreach (Process p in processes)
            {
                try
                {
                    // An InvalidOperationException from one process is swallowed, so the remaining
                    // processes are still killed.
                    if (!p.HasExited)
                        p.Kill();
                    p.WaitForExit(10000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            Http.Dispose();
            // An IOException while deleting the folder is ignored, so disposal still completes.
            try { Directory.Delete(work, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Binds the name service to one shared ServiceFixture, so every class in that collection
    /// reuses the same processes, and those classes run one after another.
    /// </summary>
    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}

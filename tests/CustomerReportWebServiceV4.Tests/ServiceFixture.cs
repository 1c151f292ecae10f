/*
 * Prepares the shared test environment once. It loads the database schema through the mysql
 * command-line client, then launches up to three ASP.NET host processes under mono, each serving
 * one folder on one port, and waits until each reports that it is listening. A port that already
 * answers is left to whatever serves it, so hosts that are already running are reused and never
 * killed. Tests reach the database through Exec and Scalar and the web services through Soap;
 * Dispose stops only the processes this fixture launched.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    /// <summary>
    /// Loads 009's schema (with 018's tables) into MariaDB and starts, each only when its port is not
    /// served yet, the user-centre stand-in (8091), the maker's services stand-in (8093) and 018
    /// itself (8018) in the ASP.NET host. Stops the processes it started.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public const string Base = "http://127.0.0.1:8018/";
        /// <summary>
        /// Convert Zero Datetime makes zero dates read back as DateTime.MinValue instead of
        /// throwing.
        /// </summary>
        public const string Db = "Server=127.0.0.1;Port=3306;Uid=norrator;Pwd=norrator;CharSet=utf8mb4;SslMode=None;Convert Zero Datetime=true;commandinterceptors=MySQLPackage.CollationInterceptor,MySQLPackage";

        public readonly string Root;
        public readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(120) };
        /// <summary>
        /// Processes launched by Start, kept so that Dispose can stop them.
        /// </summary>
        readonly List<Process> started = new List<Process>();

        public ServiceFixture()
        {
            // The services ran on Chinese Windows; their SQL carries DateTime.ToString() (018's
            // Web.config sets the same culture).
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("zh-CN");
            // Must run before any SOAP client or System.Web use. Root must be set next, because
            // both the schema and the host folders are found under it.
            KeepClientConfiguration();
            Root = FindRoot();
            LoadSchema();
            string host = Path.Combine(Root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            Start(8091, host, Path.Combine(Root, "stubs", "UserCenter"));
            Start(8093, host, Path.Combine(Root, "stubs", "MakerServices"));
            Start(8018, host, Path.Combine(Root, "018_CustomerReportWebServiceV4"));
        }

        // The managers read ConfigurationManager.AppSettings. Under Mono, the first SOAP client call
        // starts System.Web's runtime, which swaps ConfigurationManager over to web.config only (none
        // here). Start that runtime once now and give ConfigurationManager back the test's App.config.
        static void KeepClientConfiguration()
        {
            // The private static field that holds the client configuration system. On a runtime
            // without this field, field is null and nothing is restored.
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object client = field == null ? null : field.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            // Puts back the object captured before System.Web started.
            if (client != null) field.SetValue(null, client);
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Directory.Build.props")))
            {
                // Trimming a trailing separator lets GetDirectoryName step up a level; for /a/b/
                // it would otherwise return /a/b again. At the filesystem root dir becomes null,
                // the loop ends and null is returned.
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        void LoadSchema()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mysql") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                // The whole schema goes to the client's standard input. Closing it ends the input
                // so the client can finish and exit.
                p.StandardInput.Write(File.ReadAllText(Path.Combine(Root, "009_FennoRix", "sql", "schema.sql")));
                p.StandardInput.Close();
                // Standard error is drained before WaitForExit, so a full pipe cannot block the
                // client.
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception("loading schema.sql failed: " + err);
            }
        }

        static bool PortOpen(int port)
        {
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    // A completed connect means something is already listening; a refused one
                    // throws SocketException.
                    c.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        void Start(int port, string exe, string folder)
        {
            // An already-served port is skipped, and its process is never added to started.
            if (PortOpen(port)) return;
            // The host path and the folder are quoted so that paths with spaces stay one argument
            // each; the port follows as the third argument.
            Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + folder + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            started.Add(p);
            ManualResetEvent ready = new ManualResetEvent(false);
            p.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("listening on ")) ready.Set(); };
            // Standard error is read and discarded so the child never blocks on a full pipe.
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            // Polls every 200 ms and fails if the host exits or 120 seconds pass without the
            // listening line.
            while (!ready.WaitOne(200))
            {
                if (p.HasExited || DateTime.UtcNow > deadline) throw new InvalidOperationException("AspNetHost did not start " + folder + " on port " + port);
            }
        }

        /// <summary>Runs statements on MariaDB (test data).</summary>
        public void Exec(string sql, params object[] values)
        {
            using (MySqlConnection c = new MySqlConnection(Db))
            {
                c.Open();
                MySqlCommand cmd = new MySqlCommand(sql, c);
                // Values bind by position: the first is @p0, the next @p1, matching the
                // placeholders the tests write.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection c = new MySqlConnection(Db))
            {
                c.Open();
                MySqlCommand cmd = new MySqlCommand(sql, c);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                // Returns the first column of the first row, or null when no row matches.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A SOAP 1.1 call to 018 in the host; header is the inner XML of soap:Header or null.</summary>
        public XDocument Soap(string asmx, string method, string header, string body)
        {
            // With a null header the Header element is left out. The method element takes the
            // service's XML namespace, which the SOAPAction header repeats.
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + (header == null ? "" : "<soap:Header>" + header + "</soap:Header>")
                + "<soap:Body><" + method + " xmlns=\"http://tempuri.org/\">" + body + "</" + method + "></soap:Body></soap:Envelope>";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, Base + asmx);
            req.Content = new StringContent(envelope, Encoding.UTF8, "text/xml");
            req.Headers.Add("SOAPAction", "\"http://tempuri.org/" + method + "\"");
            // Blocks on the send and parses whatever body comes back, an error envelope included,
            // without checking the status code.
            HttpResponseMessage resp = Http.SendAsync(req).Result;
            return XDocument.Parse(resp.Content.ReadAsStringAsync().Result);
        }

        public void Dispose()
        {
            foreach (Process p in started)
            {
                try
                {
                    // A process that is already gone, or whose state can no longer be read, throws
                    // InvalidOperationException. That exception is ignored so the remaining
                    // processes still get stopped.
                    if (!p.HasExited) p.Kill();
                    p.WaitForExit(10000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            Http.Dispose();
        }
    }

    /// <summary>
    /// Ties one ServiceFixture to the collection, so every test class in it shares a single
    /// instance.
    /// </summary>
    [CollectionDefinition("018")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }

    /// <summary>Each test runs in the services' culture (zh-CN), on the shared fixture.</summary>
    [Collection("018")]
    public abstract class TestBase
    {
        /// <summary>
        /// The namespace used to read elements out of Soap responses.
        /// </summary>
        protected static readonly XNamespace T = "http://tempuri.org/";
        protected readonly ServiceFixture F;

        protected TestBase(ServiceFixture f)
        {
            F = f;
            // Set on each instance because DefaultThreadCurrentCulture does not change threads
            // that already existed when it was set.
            CultureInfo.CurrentCulture = new CultureInfo("zh-CN");
        }
    }
}

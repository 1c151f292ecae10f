using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

namespace AGStockDocking.Tests
{
    /// <summary>
    /// Starts what the sign-in talks to, on the ports of App.config and only when a port is not
    /// served yet: the user centre (8091), the maker's services (8093) and 018 (8018, over 009's
    /// schema), all in stubs/AspNetHost. Stops the processes it started.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        readonly List<Process> started = new List<Process>();

        public ServiceFixture()
        {
            KeepClientConfiguration();
            string root = Env.Root;
            Load(Path.Combine(root, "009_FennoRix", "sql", "schema.sql"));
            string host = Path.Combine(root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            Start(8091, host, "\"" + Path.Combine(root, "stubs", "UserCenter") + "\" 8091");
            Start(8093, host, "\"" + Path.Combine(root, "stubs", "MakerServices") + "\" 8093");
            Start(8018, host, "\"" + Path.Combine(root, "018_CustomerReportWebServiceV4") + "\" 8018");
        }

        // Under Mono, the first SOAP client call starts System.Web's runtime, which swaps
        // ConfigurationManager over to web.config only. Start that runtime now and give
        // ConfigurationManager back the test's App.config (the program's appSettings).
        static void KeepClientConfiguration()
        {
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object client = field == null ? null : field.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            if (client != null) field.SetValue(null, client);
        }

        static void Load(string schema)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mysql") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(File.ReadAllText(schema));
                p.StandardInput.Close();
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception("loading " + schema + " failed: " + err);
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

        // Waits for the port and the host's "listening on" line.
        void Start(int port, string exe, string args)
        {
            if (PortOpen(port)) return;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            ManualResetEvent ready = new ManualResetEvent(false);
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
        }
    }

    [CollectionDefinition("stock", DisableParallelization = true)]
    public class StockCollection { }
}

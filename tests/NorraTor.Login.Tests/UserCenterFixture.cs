using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

namespace NorraTor.Login.Tests
{
    /// <summary>
    /// Serves the user-centre stand-in (stubs/UserCenter, users of its Web.config) on 8091 and the
    /// maker's services (stubs/MakerServices, whose user service holds the same users) on 8093 with
    /// `mono stubs/AspNetHost/bin/AspNetHost.exe <folder> <port>`, each unless its port is served
    /// already, and stops what it started.
    /// </summary>
    public class UserCenterFixture : IDisposable
    {
        readonly List<Process> processes = new List<Process>();

        public UserCenterFixture()
        {
            KeepClientConfiguration();
            Serve("UserCenter", 8091);
            Serve("MakerServices", 8093);
        }

        void Serve(string app, int port)
        {
            if (PortOpen(port)) return;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            Process process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Path.Combine(root, "stubs", app) + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            processes.Add(process);
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            while (!PortOpen(port))
            {
                if (process.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException(app + " did not start on " + port);
                Thread.Sleep(200);
            }
        }

        // Under Mono, the first SOAP call starts System.Web, which swaps ConfigurationManager over
        // to web.config only: start it now and give ConfigurationManager back the test's App.config.
        static void KeepClientConfiguration()
        {
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object client = field == null ? null : field.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            if (client != null) field.SetValue(null, client);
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

        public void Dispose()
        {
            foreach (Process process in processes)
            {
                try
                {
                    if (!process.HasExited) process.Kill();
                    process.WaitForExit(10000);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }

    [CollectionDefinition("usercenter")]
    public class UserCenterCollection : ICollectionFixture<UserCenterFixture> { }
}

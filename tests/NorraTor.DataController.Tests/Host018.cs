using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using NorraTor.Common;

namespace NorraTor.DataController.Tests
{
    /// <summary>
    /// 018_CustomerReportWebServiceV4 in stubs/AspNetHost on 127.0.0.1:8018 and the user centre
    /// (stubs/UserCenter) on 8091 that its licence check asks, each started only when its port is not
    /// served yet (018 reads 009's schema, loaded by .ci/run). Signs in "demo" as the client does.
    /// Stops only the processes it started.
    /// </summary>
    public class Host018 : IDisposable
    {
        private readonly Process[] started = new Process[2];

        public Host018()
        {
            string root = Root(), host = Path.Combine(root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            started[0] = Start(8091, host, Path.Combine(root, "stubs", "UserCenter"));
            started[1] = Start(8018, host, Path.Combine(root, "018_CustomerReportWebServiceV4"));

            UserAccount account = UserInfoHelper.GetInstance().Account;
            account.AuthHeader.UserID = "demo";
            account.AuthHeader.PassWord = "demo123";
            account.AuthHeader.Token = "demo-token-0001";
            account.AuthHeader.ProductID = 1;
        }

        internal static string Root()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            return root;
        }

        internal static Process Start(int port, string host, string app)
        {
            if (PortOpen(port)) return null;
            Process p = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" \"" + app + "\" " + port)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            ManualResetEvent ready = new ManualResetEvent(false);
            p.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("listening on ")) ready.Set(); };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            while (!(ready.WaitOne(200) && PortOpen(port)) && !p.HasExited && DateTime.UtcNow < deadline) { }
            return p;
        }

        private static bool PortOpen(int port)
        {
            try { using (TcpClient c = new TcpClient()) { c.Connect("127.0.0.1", port); return true; } }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            foreach (Process p in started)
                if (p != null && !p.HasExited) { p.Kill(); p.WaitForExit(5000); }
        }
    }

    /// <summary>
    /// stubs/ClientServices in stubs/AspNetHost on 127.0.0.1:8095 (App.config's
    /// AsyncJobWebServiceAddr), started only when that port is not served yet; stopped if started.
    /// </summary>
    public class ClientServicesHost : IDisposable
    {
        private readonly Process started = Host018.Start(8095, Path.Combine(Host018.Root(), "stubs", "AspNetHost", "bin", "AspNetHost.exe"), Path.Combine(Host018.Root(), "stubs", "ClientServices"));

        public void Dispose()
        {
            if (started != null && !started.HasExited) { started.Kill(); started.WaitForExit(5000); }
        }
    }
}

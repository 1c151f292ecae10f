/*
 * Starts the KuduRest stub under Mono on port 8096 unless something already answers there, and
 * lets tests run SQL through the mysql command-line client; Dispose kills only a process this
 * fixture started itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace NorraTor.DataController.Tests
{
    /// <summary>
    /// Starts stubs/KuduRest on 127.0.0.1:8096 (App.config's WebServiceAddrForKudu) unless that port
    /// is served already, and seeds AD_BASE (009's schema, loaded by .ci/run) through the mysql client.
    /// Stops only the process it started.
    /// </summary>
    public class KuduFixture : IDisposable
    {
        private Process started;

        public KuduFixture()
        {
            // When the port already answers, started stays null, so Dispose leaves the running
            // server alone.
            if (PortOpen(8096)) return;
            // Walks up from the test output folder to the first folder holding
            // Directory.Build.props; the stub's path is built from that folder.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(root, "stubs", "KuduRest", "bin", "KuduRest.exe");
            started = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 8096")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Polls up to 100 times at 200 ms, about 20 seconds, and returns whether or not the
            // port has opened.
            for (int i = 0; i < 100 && !PortOpen(8096); i++) Thread.Sleep(200);
        }

        public static void Sql(string sql)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mysql", "--default-character-set=utf8mb4") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                // Standard error is read to its end before WaitForExit, so a full error pipe
                // cannot stall the child; a nonzero exit code throws with that text.
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(err);
            }
        }

        private static bool PortOpen(int port)
        {
            try { using (TcpClient c = new TcpClient()) { c.Connect("127.0.0.1", port); return true; } }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            if (started != null && !started.HasExited) { started.Kill(); started.WaitForExit(5000); }
        }
    }
}

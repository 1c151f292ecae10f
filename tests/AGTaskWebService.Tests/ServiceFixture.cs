/*
 * Brings up the database schema and three local servers that the service tests call, and stops
 * what it launched when disposed. The constructor finds the repository folder from the test
 * binaries and pipes the schema file into the mysql client. It then starts each server under mono
 * in turn, waiting for a ready line on its output and an accepting port before going on to the
 * next. Launched processes go into a shared list, which Dispose kills in reverse order. A server
 * whose port already accepts connections is left alone and is never killed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace AGTaskWebService.Tests
{
    /// <summary>
    /// Loads 016's schema into MariaDB and starts what 016 runs over: the SQL Server stand-in
    /// (stubs/TdsServer, port 14330), the account-service stand-in (stubs/AccountService in the
    /// ASP.NET host, port 8002) and 016 itself in the ASP.NET host (port 8016), each only when its
    /// port is not already served. Stops the processes it started.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        /// <summary>
        /// Endpoints of the three services hosted on port 8016, the last server started.
        /// </summary>
        public const string RuleUrl = "http://127.0.0.1:8016/AGRuleService.asmx";
        public const string AuthorityUrl = "http://127.0.0.1:8016/AGAuthorityService.asmx";
        public const string TaskUrl = "http://127.0.0.1:8016/TaskService.asmx";

        /// <summary>
        /// Repository folder holding Directory.Build.props. AppFolder is its 016_AGTaskWebService
        /// subfolder, where tests find the config file and the result log folder.
        /// </summary>
        public readonly string Root;
        public readonly string AppFolder;
        /// <summary>
        /// Holds only the processes this fixture launched, so Dispose kills only those.
        /// </summary>
        readonly List<Process> started = new List<Process>();

        public ServiceFixture()
        {
            Root = FindRoot();
            AppFolder = Path.Combine(Root, "016_AGTaskWebService");
            // The schema is loaded before any server starts, so the servers see the tables from
            // their first request.
            LoadSchema();
            string host = Path.Combine(Root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            // readyLine is null here, so any output line from this server counts as ready.
            Start(14330, Path.Combine(Root, "stubs", "TdsServer", "bin", "TdsServer.exe"), "14330", Root, null);
            // Both hosted servers run the same host executable. The working folder picks which app
            // it serves and the second argument picks the port.
            Start(8002, host, ". 8002", Path.Combine(Root, "stubs", "AccountService"), "listening");
            Start(8016, host, ". 8016", AppFolder, "listening");
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one folder at a time from the test binaries. It returns null if no folder up
            // to the root holds the file.
            while (dir != null && !File.Exists(Path.Combine(dir, "Directory.Build.props")))
            {
                // BaseDirectory ends with a separator, and GetDirectoryName of "/r/tests/bin/"
                // gives "/r/tests/bin" back, so without the trim the loop would not move. After
                // the trim it yields "/r/tests".
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        void LoadSchema()
        {
            // No connection arguments are passed, so the client's own defaults choose the server
            // and account. The script arrives on standard input.
            ProcessStartInfo psi = new ProcessStartInfo("mysql")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardError = true,
            };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(File.ReadAllText(Path.Combine(AppFolder, "sql", "schema.sql")));
                // Closing standard input ends the script, so the client can finish and exit.
                p.StandardInput.Close();
                // Standard error is read to its end before waiting, so a client that writes many
                // errors cannot stall on a full pipe.
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                // A nonzero exit aborts the whole fixture with the client's error text.
                if (p.ExitCode != 0) throw new Exception("loading schema.sql failed: " + err);
            }
        }

        /// <summary>
        /// Returns true when anything accepts a TCP connection on the loopback port. A refused
        /// connection raises SocketException and gives false; other exceptions propagate.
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

        void Start(int port, string exe, string args, string workDir, string readyLine)
        {
            // A port that is already served is skipped, so that server is reused and not added to
            // started.
            if (PortOpen(port)) return;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = workDir,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            Process p = Process.Start(psi);
            // The process is recorded before the wait, so one that never becomes ready is still
            // killed in Dispose.
            started.Add(p);
            // The empty handler plus BeginErrorReadLine keep draining standard error, so the child
            // never blocks writing to it.
            p.ErrorDataReceived += (s, e) => { };
            p.BeginErrorReadLine();
            DateTime until = DateTime.Now.AddSeconds(90);
            ManualResetEvent ready = new ManualResetEvent(false);
            p.OutputDataReceived += (s, e) => { if (e.Data != null && (readyLine == null || e.Data.Contains(readyLine))) ready.Set(); };
            p.BeginOutputReadLine();
            while (DateTime.Now < until && !p.HasExited)
            {
                // Ready needs both the output line and an accepting port. Once the event is set,
                // WaitOne returns at once and the loop only re-polls the port. An exited process
                // or 90 seconds without success ends the loop and throws.
                if (ready.WaitOne(200) && PortOpen(port)) return;
            }
            throw new Exception("could not start " + exe + " on port " + port);
        }

        public void Dispose()
        {
            // The reverse order stops the 8016 host first and the 14330 server last. Kill errors,
            // such as a process exiting between the check and the kill, are ignored.
            started.Reverse();
            foreach (Process p in started)
            {
                try { if (!p.HasExited) p.Kill(); } catch (Exception) { }
            }
        }
    }

    /// <summary>
    /// xUnit builds one ServiceFixture for all classes marked [Collection("services")], runs their
    /// tests one at a time, and disposes it after the last.
    /// </summary>
    [CollectionDefinition("services")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}

/*
 * Checks the two links that end the client by running this test assembly as a child process under
 * mono; its Main clicks the named link. Afterwards it looks for any NorraTor process the click
 * left behind. A fresh GUID in NORRATOR_TEST_RUN marks the child's environment, and a client
 * started from the child inherits it, so Run finds that client by scanning /proc/<pid>/environ.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace NorraTor.Tests
{
    /// <summary>【注销】 and 【退出】 end the process (Environment.Exit), so a child process (Client.Main) clicks them.</summary>
    [Collection("client")]
    public class LogOffTests
    {
        public LogOffTests(Services s) { }

        // The NorraTor.exe left running (found by a mark in its environment), if any.
        static Process Run(string link)
        {
            string mark = Guid.NewGuid().ToString("N");
            var psi = new ProcessStartInfo("mono", AppDomain.CurrentDomain.BaseDirectory + "/NorraTor.Tests.exe " + link) { UseShellExecute = false };
            psi.EnvironmentVariables["NORRATOR_TEST_RUN"] = mark;
            using (Process p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(180000));
                // Exit code 0 must come from the link ending the process, not from Client.Main,
                // which returns 3.
                Assert.Equal(0, p.ExitCode);
            }
            // The two-second pause gives a restarted client time to appear before /proc is
            // scanned. Entries that vanish or cannot be read are skipped.
            System.Threading.Thread.Sleep(2000);
            return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit))
                .Where(d => { try { return File.ReadAllText("/proc/" + d + "/environ").Contains(mark); } catch (IOException) { return false; } catch (UnauthorizedAccessException) { return false; } })
                .Select(d => Process.GetProcessById(int.Parse(d))).FirstOrDefault();
        }

        [Fact]
        public void LogOff_RestartsTheClient()
        {
            using (Process restarted = Run("llblQuit"))
            {
                // The command line is read before Kill, while the /proc entry still exists.
                string cmdline = File.ReadAllText("/proc/" + restarted.Id + "/cmdline");
                restarted.Kill();
                Assert.Contains("NorraTor.exe", cmdline);
            }
        }

        [Fact]
        public void Quit_UploadsTheBusinessLogAndEndsTheClient()
        {
            string log = Path.GetTempFileName();
            // Set on this process before Run, so the child inherits the variable and writes its
            // business log to the temporary file.
            Environment.SetEnvironmentVariable("ANG_BUSINESSLOG_FILE", log);
            try { Assert.Null(Run("linkLogOff")); }
            finally { Environment.SetEnvironmentVariable("ANG_BUSINESSLOG_FILE", null); }
            // A tab followed by Upload in the log shows the upload step ran before the process
            // ended.
            Assert.Contains("\tUpload", File.ReadAllText(log));
        }
    }
}

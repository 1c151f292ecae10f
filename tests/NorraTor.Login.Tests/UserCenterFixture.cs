using System;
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
    /// Serves the user-centre stand-in (stubs/UserCenter, users of its Web.config) with
    /// `mono stubs/AspNetHost/bin/AspNetHost.exe stubs/UserCenter 8091` unless 8091 is served
    /// already, and stops what it started.
    /// </summary>
    public class UserCenterFixture : IDisposable
    {
        const int Port = 8091;
        readonly Process process;

        public UserCenterFixture()
        {
            KeepClientConfiguration();
            if (PortOpen()) return;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Path.Combine(root, "stubs", "UserCenter") + "\" " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            while (!PortOpen())
            {
                if (process.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException("the user centre did not start on " + Port);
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

        static bool PortOpen()
        {
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    c.Connect("127.0.0.1", Port);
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
            if (process == null) return;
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

    [CollectionDefinition("usercenter")]
    public class UserCenterCollection : ICollectionFixture<UserCenterFixture> { }
}

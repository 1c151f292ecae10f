/*
 * Starts the user-centre host on port 8091 once for the test class unless something already
 * listens there, then runs the program's entry point in-process on the shared UI thread along four
 * start paths: a valid hand-off file, a hand-off file with a bad customer id, the login form, and
 * a second copy while a same-named mutex is held. Each test runs in its own working directory. The
 * constructor records the signed-in accounts and data path, and Dispose restores them along with a
 * fixed customer id and user name and clears the API cache. After each run, FreeInstance closes
 * leftover forms and drops the program's static mutex so the next Main call can start afresh.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using Xunit;

namespace WordGroup.Tests
{
    /// <summary>The user-centre stand-in (stubs/UserCenter in stubs/AspNetHost) on 8091, unless served.</summary>
    public sealed class UserCenterHost : IDisposable
    {
        private readonly Process process;

        public UserCenterHost()
        {
            // If a listener already answers, no process is started, process stays null and Dispose
            // does nothing.
            if (PortOpen()) return;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries to the folder holding Directory.Build.props; if no
            // ancestor has it, GetDirectoryName reaches null and Path.Combine throws.
            while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Path.Combine(root, "stubs", "UserCenter") + "\" 8091")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // The empty handlers together with the Begin…ReadLine calls keep draining the
            // redirected output, so the child never blocks on a full pipe.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Polls every 200 ms for up to 120 s; a child that has already exited ends the wait at
            // once with the exception.
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            while (!PortOpen())
            {
                if (process.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException("the user centre did not start on 8091");
                Thread.Sleep(200);
            }
        }

        private static bool PortOpen()
        {
            try
            {
                // Only a completed connect counts as ready; a refused connection raises
                // SocketException and reads as not yet up.
                using (TcpClient c = new TcpClient()) { c.Connect("127.0.0.1", 8091); return true; }
            }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            if (process == null) return;
            if (!process.HasExited) process.Kill();
            // Gives a killed or exiting host up to 10 s to finish.
            process.WaitForExit(10000);
        }
    }

    // Main's start: one instance, sign-in through FrmLogin or through the wordgroup.ld hand-off
    // that 012's more-tools page writes (GB2312), then FormMain.
    [Collection("wordgroup")]
    public class SignInTests : IClassFixture<UserCenterHost>, IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the directory
        /// before the test changes it.
        /// </summary>
        private readonly string oldDir = Environment.CurrentDirectory;
        private readonly List<TalneVan> accounts;
        private readonly string dataPath;

        public SignInTests(UserCenterHost host)
        {
            Env.Init();
            // The directory is created and made current, so relative names such as wordgroup.ld
            // resolve inside it.
            string dir = Env.TempFile("");
            // Saved before any sign-in in the test replaces them.
            accounts = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            dataPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath;
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        // The sign-in replaces the signed-in state that the other tests work with: put it back.
        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            UserAccount account = UserInfoHelper.GetInstance().Account;
            account.CurUserAccountInfo = accounts;
            // Customer 1001 is what the FrmLogin test expects to see in the window title.
            account.UserCID = 1001;
            account.UserName = "测试客户";
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dataPath;
            AGAPICache.ClearAPIsCache();
        }

        /// <summary>
        /// Runs Main as the program starts, closing FormMain once shown; returns its title, or null
        /// when Main ended without it.
        /// </summary>
        private static string RunMain(Ui ui)
        {
            string title = null;
            // Keeps the caller's handler for every form except FormMain, which has its title
            // recorded and is closed.
            Func<Form, Action> other = ui.OnForm;
            ui.OnForm = form => form is FormMain ? () => { title = form.Text; Ui.CloseMain((FormMain)form); } : other(form);
            // Main returns when its message loop ends, which CloseMain brings about; if FormMain
            // never opens, title stays null.
            typeof(FormMain).Assembly.EntryPoint.Invoke(null, null);
            return title;
        }

        // Each run of the program is its own process, whose end frees the named mutex and ends a
        // splash screen left open (a failed hand-off returns without closing it); here the runs
        // share the test process, so do both between them.
        private static void FreeInstance()
        {
            NorraTor.Login.SplashScreen.CloseSplashScreen();
            // Waits up to 5 s, 50 checks 100 ms apart, for every open form to go away.
            for (int i = 0; i < 50 && Application.OpenForms.Count > 0; i++) Thread.Sleep(100);
            // Disposes and nulls the private static mutex so the next Main creates and acquires it
            // again.
            FieldInfo field = typeof(OneInstance).GetField("mutex", BindingFlags.Static | BindingFlags.NonPublic);
            ((Mutex)field.GetValue(null))?.Dispose();
            field.SetValue(null, null);
        }

        [Fact]
        public void HandOff_SignsIn_UsesTheFileUp_AndOpensFormMainForItsCustomer()
        {
            // Four lines: user name, password, customer id and customer name. Success deletes the
            // file, puts the user and customer name in the title and sets the customer id to 1002.
            File.WriteAllText("wordgroup.ld", "demo\r\ndemo123\r\n1002\r\n鲜花客户", Encoding.GetEncoding("GB2312"));
            string title = null;
            Ui.Sta(() =>
            {
                using (Ui ui = new Ui()) title = RunMain(ui);
            });
            FreeInstance();

            Assert.False(File.Exists("wordgroup.ld"));
            Assert.Equal("关键词自动分组（demo，当前客户：鲜花客户）", title);
            Assert.Equal(1002, UserInfoHelper.GetInstance().Account.UserCID);
        }

        [Fact]
        public void HandOff_WithABadCustomerId_EndsQuietly_LeavingTheFile()
        {
            // The non-numeric id makes Main return with no FormMain and no message box, and it
            // leaves the file in place.
            File.WriteAllText("wordgroup.ld", "demo\r\ndemo123\r\nabc\r\n鲜花客户", Encoding.GetEncoding("GB2312"));
            string title = "";
            List<string> messages = null;
            Ui.Sta(() =>
            {
                using (Ui ui = new Ui()) { title = RunMain(ui); messages = ui.Messages; }
            });
            FreeInstance();

            Assert.Null(title);
            Assert.Empty(messages);
            Assert.True(File.Exists("wordgroup.ld"));
        }

        [Fact]
        public void WithoutHandOff_SignsInThroughFrmLogin()
        {
            string title = null;
            Ui.Sta(() =>
            {
                using (Ui ui = new Ui())
                {
                    // Only FrmLogin gets an action; Ui.Click throws if another control covers the
                    // login button.
                    ui.OnForm = form => !(form is NorraTor.Login.FrmLogin) ? (Action)null : () =>
                    {
                        Ui.Get<TextBox>(form, "txtUserName").Text = "demo";
                        Ui.Get<TextBox>(form, "txtPassword").Text = "demo123";
                        Ui.Click(form, "btnLogin");
                    };
                    title = RunMain(ui);
                }
            });
            FreeInstance();

            Assert.Equal("关键词自动分组（demo，当前客户：1001）", title);
        }

        [Fact]
        public void ASecondCopy_IsRefused()
        {
            List<string> messages = null;
            // Holding a mutex with this name makes Main see the program as already running, so it
            // shows exactly one warning message box.
            using (new Mutex(false, "WordGroup.exe"))
            {
                Ui.Sta(() =>
                {
                    using (Ui ui = new Ui()) { RunMain(ui); messages = ui.Messages; }
                });
                FreeInstance();
            }

            Assert.Equal(new[] { "警告:程序正在运行中! 请不要重复打开!" }, messages);
        }
    }
}

/*
 * Gives UI tests a running client. Services, the fixture of the "client" collection, checks four
 * web apps on fixed local ports and starts under mono, through AspNetHost, each one whose port is
 * not yet listening; Dispose kills only the processes it started. Client starts the program
 * through its assembly entry point on a background STA thread, fills in and submits the login
 * form, and waits until the main form has registered its overview form. WaitFor, Do and Settle
 * poll from the test thread, while all form work is sent to the UI thread with Invoke or
 * BeginInvoke. Main lets this test assembly run as a child process that clicks one link.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NorraTor.Tests
{
    /// <summary>Serves the user centre, maker services, 018 and client services in the host, unless served.</summary>
    public class Services : IDisposable
    {
        readonly List<Process> started = new List<Process>();

        public Services()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            foreach (string app in new[] { "stubs/UserCenter 8091", "stubs/MakerServices 8093", "018_CustomerReportWebServiceV4 8018", "stubs/ClientServices 8095" })
            {
                // Each entry is a path and a port separated by one space. For example,
                // "stubs/UserCenter 8091" gives port 8091 and app path stubs/UserCenter.
                int port = int.Parse(app.Split(' ')[1]);
                // A port that already accepts connections counts as served. Nothing is started for
                // it, so Dispose never kills it.
                if (Open(port)) continue;
                // After starting, the port is polled every 200 ms. If the host exits before the
                // port opens, the assert fails with the app entry as its message.
                Process p = Process.Start(new ProcessStartInfo("mono", root + "/stubs/AspNetHost/bin/AspNetHost.exe " + root + "/" + app) { UseShellExecute = false });
                started.Add(p);
                while (!Open(port)) Assert.False(p.WaitForExit(200), app);
            }
        }

        static bool Open(int port)
        {
            // The using closes a successful connection at once. Only SocketException is turned
            // into false.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>
        /// Kills each started process that is still running, then waits up to ten seconds for it to
        /// exit.
        /// </summary>
        public void Dispose() => started.ForEach(p => { if (!p.HasExited) p.Kill(); p.WaitForExit(10000); });
    }

    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<Services> { }

    /// <summary>The client as its user drives it: started by its own Main, signed in through its window.</summary>
    public static class Client
    {
        public static string LoginTitle;

        public static MainForm Start()
        {
            // Invokes the program's own Main by reflection, so startup matches a real launch.
            // Windows Forms needs STA, and IsBackground lets the test process end without waiting
            // for this thread.
            Thread ui = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // Only a visible login form counts, so a form that exists but is not yet shown is
            // passed over.
            Form login = WaitFor(() => Application.OpenForms.OfType<Login.FrmLogin>().FirstOrDefault(f => f.Visible));
            // Typed once the window has loaded (its Load fills in the last user name) and is idle.
            Settle(login);
            LoginTitle = login.Text;
            // Controls may only be touched on the UI thread, hence Invoke. They are looked up by
            // name in the form's top-level Controls collection.
            login.Invoke(new MethodInvoker(() =>
            {
                login.Controls["txtUserName"].Text = "demo";
                login.Controls["txtPassword"].Text = "demo123";
                ((Button)login.Controls["btnLogin"]).PerformClick();
            }));
            MainForm main = WaitFor(() => Application.OpenForms.OfType<MainForm>().FirstOrDefault());
            // Returns main only once its private dicAllForms dictionary holds an "overview" entry;
            // until then the lambda gives null and WaitFor keeps polling.
            return WaitFor(() => Field<Dictionary<string, Form>>(main, "dicAllForms").ContainsKey("overview") ? main : null);
        }

        public static T WaitFor<T>(Func<T> get) where T : class
        {
            // Polls every 100 ms for up to 90 seconds. Null means "not yet", which is why T must
            // be a reference type.
            for (DateTime end = DateTime.UtcNow.AddSeconds(90); ; Thread.Sleep(100))
            {
                T t = get();
                if (t != null) return t;
                Assert.True(DateTime.UtcNow < end, "timed out");
            }
        }

        /// <summary>
        /// Reads a private instance field by reflection. A wrong name gives a null FieldInfo and a
        /// NullReferenceException.
        /// </summary>
        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>Runs a user's action on the UI thread, answering OK to each modal box; gives their texts.</summary>
        public static List<string> Do(Form main, Action action)
        {
            List<string> boxes = new List<string>();
            // BeginInvoke queues the action so this thread stays free to answer any modal box the
            // action opens. A synchronous Invoke would block until that box closed.
            IAsyncResult done = main.BeginInvoke(action);
            for (DateTime end = DateTime.UtcNow.AddSeconds(90); !done.AsyncWaitHandle.WaitOne(100); )
            {
                Assert.True(DateTime.UtcNow < end, "timed out");
                // Any visible modal form counts as a box. It is recorded as its title, a colon and
                // the texts of all its labels.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (box == null) continue;
                boxes.Add(box.Text + ": " + string.Join(" ", box.Controls.OfType<Label>().Select(l => l.Text)));
                // Setting DialogResult on a modal form closes it, which lets the UI thread resume
                // the action.
                box.Invoke(new MethodInvoker(() => box.DialogResult = DialogResult.OK));
                // Waits until the box is hidden before polling again, so one box is not recorded
                // twice.
                WaitFor(() => box.Visible ? null : box);
            }
            // EndInvoke rethrows any exception the action raised on the UI thread.
            main.EndInvoke(done);
            return boxes;
        }

        /// <summary>Waits until the UI thread has nothing left to do: a layout that never settles keeps it busy.</summary>
        public static void Settle(Form main)
        {
            using (ManualResetEvent idle = new ManualResetEvent(false))
            {
                // Application.Idle handlers belong to the thread that adds them, so the handler is
                // added and removed on the UI thread. It fires once that thread's message queue is
                // empty.
                EventHandler set = (s, e) => idle.Set();
                main.Invoke(new MethodInvoker(() => Application.Idle += set));
                bool settled = idle.WaitOne(30000);
                main.Invoke(new MethodInvoker(() => Application.Idle -= set));
                Assert.True(settled, "the UI thread never goes idle");
            }
        }

        /// <summary>The child process of LogOffTests: starts, signs in, clicks the link args[0] and says OK.</summary>
        static int Main(string[] args)
        {
            MainForm main = Start();
            LinkLabel link = Field<LinkLabel>(main, args[0]);
            Do(main, () => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) }));
            // Reaching this return means the click did not end the process. LogOffTests expects
            // exit code 0, so 3 fails it.
            return 3;
        }
    }
}

using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace NorraTor.Login
{
    /// <summary>
    /// The start-up window: Main runs ShowSplashScreen on a thread of its own with
    /// string[] { title, message }; CloseSplashScreen, from any thread, closes it.
    /// </summary>
    public class SplashScreen : Form
    {
        private static readonly object sync = new object();
        private static SplashScreen current;
        private static bool closeRequested;
        private static readonly ManualResetEvent drawn = new ManualResetEvent(false);
        private Thread thread;

        private SplashScreen(string title, string message)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(400, 160);
            BackColor = Color.White;
            Text = title;
            Label lblTitle = new Label { Text = title, Font = new Font(Font.FontFamily, 14F, FontStyle.Bold), AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Top, Height = 90 };
            Label lblMessage = new Label { Text = message, AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };
            Controls.Add(lblMessage);
            Controls.Add(lblTitle);
            Load += delegate
            {
                lock (sync)
                {
                    if (closeRequested) BeginInvoke(new MethodInvoker(Application.ExitThread));
                }
            };
            Shown += delegate
            {
                Refresh();
                drawn.Set();
            };
        }

        /// <summary>
        /// Waits (at most ms) until the window is drawn. Under Mono, libgdiplus is not safe to
        /// draw text on two threads at once: Main builds its own windows only after this.
        /// </summary>
        public static void WaitUntilShown(int ms)
        {
            drawn.WaitOne(ms);
        }

        /// <summary>Shows the window and runs its message loop until it is closed.</summary>
        public static void ShowSplashScreen(object obj)
        {
            string[] args = obj as string[] ?? new string[0];
            SplashScreen form = new SplashScreen(args.Length > 0 ? args[0] : string.Empty, args.Length > 1 ? args[1] : string.Empty);
            lock (sync)
            {
                // Closed before it could show (the sign-in window came up first): show nothing.
                if (closeRequested)
                {
                    drawn.Set();
                    form.Dispose();
                    return;
                }
                current = form;
                form.thread = Thread.CurrentThread;
            }
            Application.Run(form);
            lock (sync)
            {
                if (current == form) current = null;
            }
        }

        /// <summary>
        /// Closes the window if one is shown, and waits until its thread has ended; a window still
        /// starting closes as it loads, or does not show.
        /// </summary>
        public static void CloseSplashScreen()
        {
            Thread thread;
            lock (sync)
            {
                closeRequested = true;
                if (current == null) return;
                SplashScreen form = current;
                thread = form.thread;
                if (form.IsHandleCreated)
                {
                    // Ends the window's own message loop: under Mono, Close is ignored while a modal
                    // window of another thread (the sign-in) keeps this one disabled.
                    form.BeginInvoke(new MethodInvoker(Application.ExitThread));
                }
            }
            // Under Mono a window of another thread that goes while the sign-in window opens breaks
            // its list of open windows: the sign-in goes on once this one is gone.
            thread.Join(10000);
        }
    }
}

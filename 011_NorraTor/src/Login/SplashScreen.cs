using System.Drawing;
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
                    if (closeRequested) BeginInvoke(new MethodInvoker(Close));
                }
            };
        }

        /// <summary>Shows the window and runs its message loop until it is closed.</summary>
        public static void ShowSplashScreen(object obj)
        {
            string[] args = obj as string[] ?? new string[0];
            SplashScreen form = new SplashScreen(args.Length > 0 ? args[0] : string.Empty, args.Length > 1 ? args[1] : string.Empty);
            lock (sync)
            {
                closeRequested = false;
                current = form;
            }
            Application.Run(form);
            lock (sync)
            {
                if (current == form) current = null;
            }
        }

        /// <summary>Closes the window if one is shown; a window still starting closes as it loads.</summary>
        public static void CloseSplashScreen()
        {
            lock (sync)
            {
                if (current == null) return;
                closeRequested = true;
                SplashScreen form = current;
                if (form.IsHandleCreated)
                {
                    form.BeginInvoke(new MethodInvoker(form.Close));
                }
            }
        }
    }
}

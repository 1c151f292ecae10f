using System;
using System.Windows.Forms;

namespace NorraTor.Controls
{
    /// <summary>
    /// The overview page: the dashboard web page in a browser.
    /// </summary>
    public class OverviewControl : UserControl
    {
        private readonly WebBrowser browser = new WebBrowser();

        public OverviewControl()
        {
            browser.Dock = DockStyle.Fill;
            browser.ScriptErrorsSuppressed = true;
            Controls.Add(browser);
        }

        /// <summary>
        /// Opens the page at url.
        /// </summary>
        public void Init(string url)
        {
            browser.Navigate(new Uri(url));
        }
    }
}

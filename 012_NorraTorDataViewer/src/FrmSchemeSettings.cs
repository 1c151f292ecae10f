/*
 * Hosts the scheme settings control in a borderless form, starting its Init on a background thread
 * during Load and calling its CloseThread when the form closes. Child controls stay hidden from
 * Load until Shown, then are hidden on each deactivation and shown again on each activation.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using NorraTor.DataViewer.Condition;

namespace NorraTor.DataViewer
{
    /// <summary>
    /// 方案设置
    /// </summary>
    public partial class FrmSchemeSettings : Form
    {
        public FrmSchemeSettings()
        {
            InitializeComponent();
        }

        private void FrmSchemeSettings_Load(object sender, EventArgs e)
        {
            // Init runs off the UI thread so Load returns without waiting for it, and as a
            // background thread it does not keep the process alive on its own.
            Thread tInit = new Thread(new ThreadStart(schemeSettings.Init));
            tInit.IsBackground = true;
            tInit.Start();
            
            foreach (Control c in this.Controls)
            {
                c.Visible = false;
            }
            this.Deactivate += new EventHandler(FrmSchemeSettings_Deactivate);
        }
        private void FrmSchemeSettings_Deactivate(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;
            }
        }

        private void FrmSchemeSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            schemeSettings.CloseThread();
        }
        private void FrmSchemeSettings_Shown(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
            }
            // Activated is wired only once Shown has run, so activations before the first display
            // cannot reveal the controls early.
            this.Activated += new EventHandler(FrmSchemeSettings_Activated);
            
        }

        private void FrmSchemeSettings_Activated(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
            }
        }

    }
}

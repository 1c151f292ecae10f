/*
 * Wraps the SEMOptimizing control in a borderless form and ties its visibility to the form's
 * focus. Load runs the control's RunInit and then hides it. Shown reveals it and starts showing it
 * on every later activation, deactivation hides it again, and closing calls CloseThread.
 */
using System;
using System.Windows.Forms;

namespace NorraTor.DataViewer
{
    public partial class FrmSEMOptimizing : Form
    {
        public FrmSEMOptimizing()
        {
            InitializeComponent();

        }

        private void FrmSEMOptimizing_Load(object sender, EventArgs e)
        {
            // Unlike Load in the other host forms here, initialization runs before the child is
            // hidden.
            this.semOptimizing.RunInit();

            foreach (Control c in this.Controls)
            {
                c.Visible = false;
                
            }

            this.Deactivate += FrmSEMOptimizing_Deactivate;
        }

        void FrmSEMOptimizing_Deactivate(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;

            }
        }

        private void FrmSEMOptimizing_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on each close request, before the form is disposed.
            this.semOptimizing.CloseThread();
        }

        private void FrmSEMOptimizing_Shown(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;

            }

            this.Activated += FrmSEMOptimizing_Activated;

        }

        void FrmSEMOptimizing_Activated(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
            }
        }
    }
}

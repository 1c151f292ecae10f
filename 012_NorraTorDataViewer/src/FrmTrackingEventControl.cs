/*
 * Hosts the TrankingEventControl in a borderless form. Load hides it, calls Init and hooks
 * deactivation hiding. Shown makes it visible and hooks activation showing, so after the first
 * display the child is visible only while the form is active. Closing calls CloseThread on the
 * control.
 */
using System;
using System.Windows.Forms;

namespace NorraTor.DataViewer
{
    public partial class FrmTrackingEventControl : Form
    {
        public FrmTrackingEventControl()
        {
            InitializeComponent();
        }

        private void FrmTrackingEventControl_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;

            }

            // Init runs with the child already hidden, before the Deactivate handler exists.
            this.trankingEventControl.Init();

            this.Deactivate += FrmTrackingEventControl_Deactivate;
        }

        void FrmTrackingEventControl_Deactivate(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;

            }
        }

        private void FrmTrackingEventControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            /// 关闭当前控件下的所有任务
            this.trankingEventControl.CloseThread();
        }

        private void FrmTrackingEventControl_Shown(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
                
            }

            // Not subscribed in Load, so activations before the first Shown do not reveal the
            // child early.
            this.Activated += FrmTrackingEventControl_Activated;
        }

        void FrmTrackingEventControl_Activated(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
                
            }
        }
    }
}

/*
 * Hosts TrackPathControl in a borderless form whose visibility follows the form's focus. Its
 * startup logic hangs off the child control's own Load event rather than the form's and stores the
 * activation handler there. Shown then reveals the child and subscribes that handler. Closing asks
 * the control to end its thread.
 */
using System;
using System.Windows.Forms;

namespace NorraTor.DataViewer
{
    public partial class FrmTrackPathControl : Form
    {
        public FrmTrackPathControl()
        {
            InitializeComponent();
        }

        private EventHandler activatedHandler;

        private void trackPathControl_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;
                
            }

            // Until this runs the field is null, and adding a null delegate in Shown subscribes
            // nothing.
            activatedHandler = FrmTrackPathControl_Activated;

            this.Deactivate += FrmTrackPathControl_Deactivate;

        }

        private void FrmTrackPathControl_Shown(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
                
            }

            this.Activated += activatedHandler;
        }

        private void FrmTrackPathControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.trackPathControl.CloseThread();
        }

        void FrmTrackPathControl_Deactivate(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = false;
                
            }
        }

        void FrmTrackPathControl_Activated(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                c.Visible = true;
                
            }
        }
    }
}

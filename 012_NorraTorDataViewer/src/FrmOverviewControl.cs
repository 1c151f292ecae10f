/*
 * Form that hosts a docked OverviewControl and passes its Url to the control's Init during Load.
 * Url must be set before the form is first shown. Load reads it only once, and later changes to
 * the property are not forwarded to the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer {
    public class FrmOverviewControl : Form {
        private string url;
        private NorraTor.Controls.OverviewControl overviewControl;
        public string Url {
            get { return url; }
            set { url = value; }
        }

        private System.ComponentModel.IContainer components = null;
        public FrmOverviewControl() {
            InitializeComponent();
        }

        private void FrmOverviewControl_Load(object sender, EventArgs e) {
            // Init gets whatever url holds at this moment, which is null if the caller never set
            // Url.
            overviewControl.Init(url);
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
        private void InitializeComponent() {
            this.overviewControl = new NorraTor.Controls.OverviewControl();
            this.SuspendLayout();
            // 
            // overViewControl
            // 
            this.overviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overviewControl.Location = new System.Drawing.Point(0, 0);
            this.overviewControl.Name = "overviewControl";
            this.overviewControl.Size = new System.Drawing.Size(284, 262);
            this.overviewControl.TabIndex = 0;
            // 
            // FrmOverviewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.overviewControl);
            this.Name = "FrmOverviewControl";
            this.Text = "AnG概览控制";
            this.Load += new EventHandler(this.FrmOverviewControl_Load);
            this.ResumeLayout(false);

        }
    }
}

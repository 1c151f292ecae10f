/*
 * Borderless host form for a docked ExpandKWList, using the same hide-on-deactivate and
 * show-on-activate handling as the other tool host forms. Load also calls Init on the list.
 * Closing the form calls the list's AbortThread. The child is hidden from Load until Shown, and
 * from then on it follows focus changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer {
    public class FrmExpandKWList : Form {
        private NorraTor.DataViewer.SEMTool.ExpandKWList expandKWList;
       
        private System.ComponentModel.IContainer components = null;
        public FrmExpandKWList() {
            InitializeComponent();
        }

        private void FrmExpandKWList_Load(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = false;
            }
            this.Deactivate += new EventHandler(FrmExpandKWList_Deactivate);
            // Init runs during Load, while the list is still hidden and before the form is first
            // painted.
            expandKWList.Init();
        }

        private void FrmExpandKWList_Deactivate(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = false;
            }
        }

        private void FrmExpandKWList_Shown(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = true;
            }
            // Subscribed in Shown, so activations that happen before the first showing do not make
            // the control visible early.
            this.Activated += new EventHandler(FrmExpandKWList_Activated);
        }

        private void FrmExpandKWList_Activated(object sender, EventArgs e) {
            foreach (Control con in this.Controls) {
                con.Visible = true;
            }
        }

        private void FrmExpandKWList_FormClosing(object sender, FormClosingEventArgs e) {
            // Runs for every close attempt, whatever the close reason, and it does not look at
            // e.Cancel.
            expandKWList.AbortThread();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
        private void InitializeComponent() {
            this.expandKWList = new NorraTor.DataViewer.SEMTool.ExpandKWList();
            this.SuspendLayout();
            // 
            // expandKWList
            // 
            this.expandKWList.AutoScroll = true;
            this.expandKWList.BackColor = System.Drawing.Color.White;
            this.expandKWList.curAccname = "";
            this.expandKWList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandKWList.Location = new System.Drawing.Point(0, 0);
            this.expandKWList.Name = "expandKWList";
            this.expandKWList.ParentControl = null;
            this.expandKWList.Size = new System.Drawing.Size(284, 262);
            this.expandKWList.TabIndex = 0;
            // 
            // FrmExpandKWList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.expandKWList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmExpandKWList";
            this.Text = "词根拓词";
            this.Load += new EventHandler(this.FrmExpandKWList_Load);
            this.Shown += new EventHandler(this.FrmExpandKWList_Shown);
            this.FormClosing += new FormClosingEventHandler(this.FrmExpandKWList_FormClosing);
            this.ResumeLayout(false);

        }
    }
}

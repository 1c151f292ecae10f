namespace NorraTor.DataViewer
{
    partial class FrmTrackPathControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTrackPathControl));
            this.trackPathControl = new NorraTor.DataViewer.TrackPath.TrackPathControl();
            this.SuspendLayout();
            // 
            // trackPathControl
            // 
            this.trackPathControl.BackColor = System.Drawing.Color.Transparent;
            this.trackPathControl.curAccname = "";
            this.trackPathControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackPathControl.Location = new System.Drawing.Point(0, 0);
            this.trackPathControl.Name = "trackPathControl";
            this.trackPathControl.OriginalLocation = ((System.Drawing.PointF)(resources.GetObject("trackPathControl.OriginalLocation")));
            this.trackPathControl.ParentControl = null;
            this.trackPathControl.SelectedShapeKey = null;
            this.trackPathControl.Size = new System.Drawing.Size(284, 262);
            this.trackPathControl.TabIndex = 0;
            this.trackPathControl.Load += new System.EventHandler(this.trackPathControl_Load);
            // 
            // FrmTrackPathControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.trackPathControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTrackPathControl";
            this.Text = "关联分析";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTrackPathControl_FormClosing);
            this.Shown += new System.EventHandler(this.FrmTrackPathControl_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        TrackPath.TrackPathControl trackPathControl;
    }
}

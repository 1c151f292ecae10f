namespace NorraTor.DataViewer
{
    partial class FrmTrackingEventControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        NorraTor.DataViewer.TrackingEvent.TrankingEventControl trankingEventControl;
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
            this.trankingEventControl = new NorraTor.DataViewer.TrackingEvent.TrankingEventControl();
            this.SuspendLayout();
            // 
            // trankingEventControl
            // 
            this.trankingEventControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trankingEventControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.trankingEventControl.Location = new System.Drawing.Point(0, 0);
            this.trankingEventControl.Name = "trankingEventControl";
            this.trankingEventControl.Size = new System.Drawing.Size(284, 262);
            this.trankingEventControl.TabIndex = 0;
            // 
            // FrmTrackingEventControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.trankingEventControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTrackingEventControl";
            this.Text = "AnG追踪事件管理";
            this.Load += new System.EventHandler(this.FrmTrackingEventControl_Load);
            this.Shown += new System.EventHandler(this.FrmTrackingEventControl_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTrackingEventControl_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

namespace NorraTor.DataViewer
{
    partial class FrmSEMKR
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SEMTool.SEMKR semkr;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSEMKR));
            this.semkr = new NorraTor.DataViewer.SEMTool.SEMKR();
            this.SuspendLayout();
            // 
            // semkr
            // 
            this.semkr.AutoNegativeWords = ((System.Collections.Generic.List<string>)(resources.GetObject("semkr.AutoNegativeWords")));
            this.semkr.curAccname = "";
            this.semkr.DataSourceList = null;
            this.semkr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.semkr.Location = new System.Drawing.Point(0, 0);
            this.semkr.Name = "semkr";
            this.semkr.ParentControl = null;
            this.semkr.Size = new System.Drawing.Size(284, 262);
            this.semkr.TabIndex = 0;
            // 
            // FrmSEMKR
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.semkr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSEMKR";
            this.Text = "关键词推荐";
            this.Load += new System.EventHandler(this.FrmSEMKR_Load);
            this.Shown += new System.EventHandler(this.FrmSEMKR_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSEMKR_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

namespace NorraTor.DataViewer
{
    partial class FrmSEMRank
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SEMTool.SEMRank semRank;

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
            this.semRank = new NorraTor.DataViewer.SEMTool.SEMRank();
            this.SuspendLayout();
            // 
            // semRank
            // 
            this.semRank.AgentIP = "";
            this.semRank.AgentName = "";
            this.semRank.curAccname = "";
            this.semRank.Dock = System.Windows.Forms.DockStyle.Fill;
            this.semRank.DtDomains = null;
            this.semRank.Location = new System.Drawing.Point(0, 0);
            this.semRank.Name = "semRank";
            this.semRank.ParentControl = null;
            this.semRank.Password = "";
            this.semRank.SeTypeList = null;
            this.semRank.Size = new System.Drawing.Size(549, 498);
            this.semRank.TabIndex = 0;
            this.semRank.Username = "";
            // 
            // FrmSEMRank
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(549, 498);
            this.Controls.Add(this.semRank);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSEMRank";
            this.Text = "排名监测";
            this.Load += new System.EventHandler(this.FrmSEMRank_Load);
            this.Shown += new System.EventHandler(this.FrmSEMRank_Shown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

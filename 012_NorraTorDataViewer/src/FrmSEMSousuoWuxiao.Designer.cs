namespace NorraTor.DataViewer
{
    partial class FrmSEMSousuoWuxiao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SEMTool.SEMSousuoWuxiao semSousuoWuxiao;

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
            this.semSousuoWuxiao = new NorraTor.DataViewer.SEMTool.SEMSousuoWuxiao();
            this.SuspendLayout();
            // 
            // semSousuoWuxiao
            // 
            this.semSousuoWuxiao.curAccname = "";
            this.semSousuoWuxiao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.semSousuoWuxiao.Location = new System.Drawing.Point(0, 0);
            this.semSousuoWuxiao.Name = "semSousuoWuxiao";
            this.semSousuoWuxiao.ParentControl = null;
            this.semSousuoWuxiao.Size = new System.Drawing.Size(284, 262);
            this.semSousuoWuxiao.TabIndex = 0;
            // 
            // FrmSEMSousuoWuxiao
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.semSousuoWuxiao);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSEMSousuoWuxiao";
            this.Text = "搜索无效";
            this.Load += new System.EventHandler(this.FrmSEMSousuoWuxiao_Load);
            this.Shown += new System.EventHandler(this.FrmSEMSousuoWuxiao_Shown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

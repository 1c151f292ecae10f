namespace NorraTor.DataViewer
{
    partial class FrmSEMOptimizing
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SEMTool.Opt.SEMOptimizing semOptimizing;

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

            this.semOptimizing = new NorraTor.DataViewer.SEMTool.Opt.SEMOptimizing();
            this.SuspendLayout();
            // 
            // semOptimizing
            // 
            this.semOptimizing.BackColor = System.Drawing.Color.White;
            this.semOptimizing.curAccname = "";
            this.semOptimizing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.semOptimizing.Location = new System.Drawing.Point(0, 0);
            this.semOptimizing.Name = "semOptimizing";
            this.semOptimizing.ParentControl = null;
            this.semOptimizing.Size = new System.Drawing.Size(284, 262);
            this.semOptimizing.TabIndex = 0;
            // 
            // FrmSEMOptimizing
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.semOptimizing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSEMOptimizing";
            this.Text = "AnGSEM优化";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSEMOptimizing_FormClosing);
            this.Load += new System.EventHandler(this.FrmSEMOptimizing_Load);
            this.Shown += new System.EventHandler(this.FrmSEMOptimizing_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        
    }
}

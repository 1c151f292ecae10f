namespace NorraTor.DataViewer
{
    partial class FrmSchemeSettings
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.schemeSettings = new NorraTor.DataViewer.Condition.SchemeSettings();
            this.SuspendLayout();
            // 
            // schemeSettings
            // 
            this.schemeSettings.BackColor = System.Drawing.Color.White;
            this.schemeSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.schemeSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schemeSettings.Location = new System.Drawing.Point(0, 0);
            this.schemeSettings.Name = "schemeSettings";
            this.schemeSettings.Size = new System.Drawing.Size(284, 262);
            this.schemeSettings.TabIndex = 0;
            // 
            // FrmSchemeSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.schemeSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSchemeSettings";
            this.Text = "AnG方案设置";
            this.Load += new System.EventHandler(this.FrmSchemeSettings_Load);
            this.Shown += new System.EventHandler(this.FrmSchemeSettings_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSchemeSettings_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private Condition.SchemeSettings schemeSettings;

    }
}

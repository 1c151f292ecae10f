namespace NorraTor.DataViewer
{
    partial class FrmSearchWordControl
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
            this.searchWordControl = new NorraTor.DataViewer.SearchWord.SearchWordControl();
            this.SuspendLayout();
            // 
            // searchWordControl
            // 
            this.searchWordControl.BackColor = System.Drawing.Color.White;
            this.searchWordControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchWordControl.Location = new System.Drawing.Point(0, 0);
            this.searchWordControl.Name = "searchWordControl";
            this.searchWordControl.Size = new System.Drawing.Size(284, 262);
            this.searchWordControl.TabIndex = 0;
            // 
            // FrmSearchWordControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.searchWordControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSearchWordControl";
            this.Text = "AnG搜索词管理";
            this.Load += new System.EventHandler(this.FrmSearchWordControl_Load);
            this.Shown += new System.EventHandler(this.FrmSearchWordControl_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSearchWordControl_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private SearchWord.SearchWordControl searchWordControl;

    }
}

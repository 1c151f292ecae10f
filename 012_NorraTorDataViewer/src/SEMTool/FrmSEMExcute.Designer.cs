namespace NorraTor.DataViewer.SEMTool
{
    partial class FrmSEMExcute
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSEMExcute));
            this.pnlProcess_price = new System.Windows.Forms.Panel();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnStop = new NorraTor.Controls.ImgButton();
            this.btnPause = new NorraTor.Controls.ImgButton();
            this.txtoutput_price = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlProcess_price.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProcess_price
            // 
            this.pnlProcess_price.BackColor = System.Drawing.Color.Transparent;
            this.pnlProcess_price.Controls.Add(this.progressBar);
            this.pnlProcess_price.Controls.Add(this.btnStop);
            this.pnlProcess_price.Controls.Add(this.btnPause);
            this.pnlProcess_price.Controls.Add(this.txtoutput_price);
            this.pnlProcess_price.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProcess_price.Location = new System.Drawing.Point(1, 26);
            this.pnlProcess_price.Name = "pnlProcess_price";
            this.pnlProcess_price.Size = new System.Drawing.Size(772, 399);
            this.pnlProcess_price.TabIndex = 116;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(3, 351);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.progressBar.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.progressBar.Properties.EndColor = System.Drawing.Color.Lime;
            this.progressBar.Properties.LookAndFeel.SkinName = "VS2010";
            this.progressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.progressBar.Properties.NullText = "0";
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Properties.StartColor = System.Drawing.Color.Lime;
            this.progressBar.Size = new System.Drawing.Size(766, 18);
            this.progressBar.TabIndex = 120;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnStop.BodyImage")));
            this.btnStop.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnStop.BodyImage_Move")));
            this.btnStop.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnStop.BodyImage_Selected")));
            this.btnStop.ControlSize = new System.Drawing.Size(87, 26);
            this.btnStop.LeftImage = null;
            this.btnStop.LeftImage_Move = null;
            this.btnStop.LeftImage_Selected = null;
            this.btnStop.Location = new System.Drawing.Point(683, 373);
            this.btnStop.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnStop.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStop.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnStop.MainText = "退出";
            this.btnStop.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStop.MainTextPaddingLeft = 0;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(87, 26);
            this.btnStop.TabIndex = 86;
            this.btnStop.ThisControlSelected = false;
            this.btnStop.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnStop_Click);
            // 
            // btnPause
            // 
            this.btnPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPause.BackColor = System.Drawing.Color.Transparent;
            this.btnPause.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnPause.BodyImage")));
            this.btnPause.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnPause.BodyImage_Move")));
            this.btnPause.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnPause.BodyImage_Selected")));
            this.btnPause.ControlSize = new System.Drawing.Size(87, 26);
            this.btnPause.LeftImage = null;
            this.btnPause.LeftImage_Move = null;
            this.btnPause.LeftImage_Selected = null;
            this.btnPause.Location = new System.Drawing.Point(595, 373);
            this.btnPause.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnPause.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPause.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnPause.MainText = "暂停";
            this.btnPause.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPause.MainTextPaddingLeft = 0;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(87, 26);
            this.btnPause.TabIndex = 85;
            this.btnPause.ThisControlSelected = false;
            this.btnPause.Visible = false;
            this.btnPause.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnPause_Click);
            // 
            // txtoutput_price
            // 
            this.txtoutput_price.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtoutput_price.CausesValidation = false;
            this.txtoutput_price.Location = new System.Drawing.Point(3, 3);
            this.txtoutput_price.MaxLength = 9999999;
            this.txtoutput_price.Multiline = true;
            this.txtoutput_price.Name = "txtoutput_price";
            this.txtoutput_price.ReadOnly = true;
            this.txtoutput_price.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtoutput_price.Size = new System.Drawing.Size(766, 343);
            this.txtoutput_price.TabIndex = 13;
            // 
            // FrmSEMExcute
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(774, 426);
            this.Controls.Add(this.pnlProcess_price);
            this.FormText = "任务正在执行";
            this.Name = "FrmSEMExcute";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "正在执行";
            this.Load += new System.EventHandler(this.FrmSEMExcute_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSEMExcute_FormClosing);
            this.Controls.SetChildIndex(this.pnlProcess_price, 0);
            this.pnlProcess_price.ResumeLayout(false);
            this.pnlProcess_price.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlProcess_price;
        private NorraTor.Controls.ImgButton btnStop;
        private NorraTor.Controls.ImgButton btnPause;
        private System.Windows.Forms.TextBox txtoutput_price;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
    }
}

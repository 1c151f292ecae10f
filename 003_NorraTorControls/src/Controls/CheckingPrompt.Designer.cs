namespace NorraTor.Controls.Controls
{
    partial class CheckingPrompt
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckingPrompt));
            this.pnltop = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.picProgress = new System.Windows.Forms.PictureBox();
            this.pnltop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // pnltop
            // 
            this.pnltop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnltop.BackgroundImage")));
            this.pnltop.Controls.Add(this.lblText);
            this.pnltop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnltop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop.Location = new System.Drawing.Point(0, 0);
            this.pnltop.Name = "pnltop";
            this.pnltop.Size = new System.Drawing.Size(364, 24);
            this.pnltop.TabIndex = 17;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblText.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblText.ForeColor = System.Drawing.Color.Black;
            this.lblText.Location = new System.Drawing.Point(11, 2);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(35, 19);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "提示";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblMsg.ForeColor = System.Drawing.Color.Black;
            this.lblMsg.Location = new System.Drawing.Point(87, 38);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(263, 19);
            this.lblMsg.TabIndex = 119;
            this.lblMsg.Text = "正在验证账户状态.  .  .可能需要1-2分钟.  .  .";
            // 
            // picProgress
            // 
            this.picProgress.BackColor = System.Drawing.Color.Transparent;
            this.picProgress.Image = ((System.Drawing.Image)(resources.GetObject("picProgress.Image")));
            this.picProgress.Location = new System.Drawing.Point(23, 30);
            this.picProgress.Name = "picProgress";
            this.picProgress.Size = new System.Drawing.Size(46, 34);
            this.picProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picProgress.TabIndex = 120;
            this.picProgress.TabStop = false;
            // 
            // CheckingPrompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.picProgress);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.pnltop);
            this.Name = "CheckingPrompt";
            this.Size = new System.Drawing.Size(364, 70);
            this.pnltop.ResumeLayout(false);
            this.pnltop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnltop;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.PictureBox picProgress;
    }
}

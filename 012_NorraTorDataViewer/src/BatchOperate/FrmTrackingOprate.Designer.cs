namespace NorraTor.DataViewer.BatchOperate
{
    partial class FrmTrackingOprate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTrackingOprate));
            this.pnlagCell = new System.Windows.Forms.Panel();
            this.progressBar = new NorraTor.Controls.ProgressBar();
            this.keywordOperateControl = new KeywordOperateControl();
            this.pnlBtn = new System.Windows.Forms.Panel();
            this.btnexport = new NorraTor.Controls.ImgButton();
            this.closebtn = new NorraTor.Controls.ImgButton();
            this.btnscan = new NorraTor.Controls.ImgButton();
            this.btnsave = new NorraTor.Controls.ImgButton();
            this.pnlagCell.SuspendLayout();
            this.pnlBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlagCell
            // 
            this.pnlagCell.Controls.Add(this.progressBar);
            this.pnlagCell.Controls.Add(this.keywordOperateControl);
            this.pnlagCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlagCell.Location = new System.Drawing.Point(1, 26);
            this.pnlagCell.Name = "pnlagCell";
            this.pnlagCell.Size = new System.Drawing.Size(896, 410);
            this.pnlagCell.TabIndex = 119;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(241, 138);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 93;
            this.progressBar.Visible = false;
            // 
            // keywordOperateControl
            // 
            this.keywordOperateControl.AccountTree = null;
            this.keywordOperateControl.curAccname = "";
            this.keywordOperateControl.DataList = null;
            this.keywordOperateControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keywordOperateControl.Format = null;
            this.keywordOperateControl.IsConfigChecked = false;
            this.keywordOperateControl.IsMultiAccount = false;
            this.keywordOperateControl.IsTrackingChecked = true;
            this.keywordOperateControl.Location = new System.Drawing.Point(0, 0);
            this.keywordOperateControl.Name = "keywordOperateControl";
            this.keywordOperateControl.PanelBottomVisible = true;
            this.keywordOperateControl.PanelProgressBarVisible = false;
            this.keywordOperateControl.ParentControl = null;
            this.keywordOperateControl.Size = new System.Drawing.Size(896, 410);
            this.keywordOperateControl.TabIndex = 0;
            this.keywordOperateControl.KeyWordTrackingEvent += new KeyWordTrackingEventHandler(this.keywordOperateControl_KeyWordTrackingEvent);
            // 
            // pnlBtn
            // 
            this.pnlBtn.Controls.Add(this.btnexport);
            this.pnlBtn.Controls.Add(this.closebtn);
            this.pnlBtn.Controls.Add(this.btnscan);
            this.pnlBtn.Controls.Add(this.btnsave);
            this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtn.Location = new System.Drawing.Point(1, 436);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new System.Drawing.Size(896, 32);
            this.pnlBtn.TabIndex = 120;
            // 
            // btnexport
            // 
            this.btnexport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnexport.BackColor = System.Drawing.Color.Transparent;
            this.btnexport.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnexport.BodyImage")));
            this.btnexport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnexport.BodyImage_Move")));
            this.btnexport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnexport.BodyImage_Selected")));
            this.btnexport.ControlSize = new System.Drawing.Size(87, 26);
            this.btnexport.LeftImage = null;
            this.btnexport.LeftImage_Move = null;
            this.btnexport.LeftImage_Selected = null;
            this.btnexport.Location = new System.Drawing.Point(718, 3);
            this.btnexport.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnexport.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnexport.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnexport.MainText = "导出数据";
            this.btnexport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexport.MainTextPaddingLeft = 0;
            this.btnexport.Name = "btnexport";
            this.btnexport.Size = new System.Drawing.Size(87, 26);
            this.btnexport.TabIndex = 128;
            this.btnexport.ThisControlSelected = false;
            this.btnexport.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnexport_ControlSelected);
            // 
            // closebtn
            // 
            this.closebtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closebtn.BackColor = System.Drawing.Color.Transparent;
            this.closebtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("closebtn.BodyImage")));
            this.closebtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("closebtn.BodyImage_Move")));
            this.closebtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("closebtn.BodyImage_Selected")));
            this.closebtn.ControlSize = new System.Drawing.Size(87, 26);
            this.closebtn.LeftImage = null;
            this.closebtn.LeftImage_Move = null;
            this.closebtn.LeftImage_Selected = null;
            this.closebtn.Location = new System.Drawing.Point(806, 3);
            this.closebtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.closebtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.closebtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.closebtn.MainText = "关闭";
            this.closebtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.closebtn.MainTextPaddingLeft = 0;
            this.closebtn.Name = "closebtn";
            this.closebtn.Size = new System.Drawing.Size(87, 26);
            this.closebtn.TabIndex = 127;
            this.closebtn.ThisControlSelected = false;
            this.closebtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.closebtn_ControlSelected);
            // 
            // btnscan
            // 
            this.btnscan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnscan.BackColor = System.Drawing.Color.Transparent;
            this.btnscan.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnscan.BodyImage")));
            this.btnscan.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnscan.BodyImage_Move")));
            this.btnscan.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnscan.BodyImage_Selected")));
            this.btnscan.ControlSize = new System.Drawing.Size(87, 26);
            this.btnscan.LeftImage = null;
            this.btnscan.LeftImage_Move = null;
            this.btnscan.LeftImage_Selected = null;
            this.btnscan.Location = new System.Drawing.Point(542, 3);
            this.btnscan.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnscan.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnscan.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnscan.MainText = "验证URL";
            this.btnscan.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnscan.MainTextPaddingLeft = 0;
            this.btnscan.Name = "btnscan";
            this.btnscan.Size = new System.Drawing.Size(87, 26);
            this.btnscan.TabIndex = 126;
            this.btnscan.ThisControlSelected = false;
            this.btnscan.Visible = false;
            this.btnscan.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnscan_ControlSelected);
            // 
            // btnsave
            // 
            this.btnsave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsave.BackColor = System.Drawing.Color.Transparent;
            this.btnsave.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage")));
            this.btnsave.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Move")));
            this.btnsave.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Selected")));
            this.btnsave.ControlSize = new System.Drawing.Size(87, 26);
            this.btnsave.LeftImage = null;
            this.btnsave.LeftImage_Move = null;
            this.btnsave.LeftImage_Selected = null;
            this.btnsave.Location = new System.Drawing.Point(630, 3);
            this.btnsave.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnsave.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnsave.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnsave.MainText = "上传";
            this.btnsave.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnsave.MainTextPaddingLeft = 0;
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(87, 26);
            this.btnsave.TabIndex = 125;
            this.btnsave.ThisControlSelected = false;
            this.btnsave.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnsave_ControlSelected);
            // 
            // FrmTrackingOprate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(898, 495);
            this.Controls.Add(this.pnlagCell);
            this.Controls.Add(this.pnlBtn);
            this.FormText = "信息审核";
            this.Name = "FrmTrackingOprate";
            this.Text = "信息审核";
            this.Load += new System.EventHandler(this.FrmTackingOprate_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTrackingOprate_FormClosing);
            this.Controls.SetChildIndex(this.pnlBtn, 0);
            this.Controls.SetChildIndex(this.pnlagCell, 0);
            this.pnlagCell.ResumeLayout(false);
            this.pnlBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel pnlagCell;
        private System.Windows.Forms.Panel pnlBtn;
        private NorraTor.Controls.ImgButton btnsave;
        private NorraTor.Controls.ImgButton btnexport;
        private NorraTor.Controls.ImgButton closebtn;
        private NorraTor.Controls.ImgButton btnscan;
        private KeywordOperateControl keywordOperateControl;
        private NorraTor.Controls.ProgressBar progressBar;//发送进度条
    }
}

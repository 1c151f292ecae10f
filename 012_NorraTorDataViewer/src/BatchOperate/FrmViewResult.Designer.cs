namespace NorraTor.DataViewer.BatchOperate
{
    partial class FrmViewResult
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnl_Dock;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Panel pnldock_t;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkutf;
        private NorraTor.Controls.AGCell agCell;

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmViewResult));
            this.panel2 = new System.Windows.Forms.Panel();
            this.agCell = new NorraTor.Controls.AGCell();
            this.pnl_Dock = new System.Windows.Forms.Panel();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.pnldock_t = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.linkutf = new System.Windows.Forms.LinkLabel();
            this.btnClose = new NorraTor.Controls.ImgButton();
            this.btnSave = new NorraTor.Controls.ImgButton();
            this.btnCorrect = new NorraTor.Controls.ImgButton();
            this.panel2.SuspendLayout();
            this.pnl_Dock.SuspendLayout();
            this.pnldock_t.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.agCell);
            this.panel2.Controls.Add(this.pnl_Dock);
            this.panel2.Location = new System.Drawing.Point(3, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(885, 447);
            this.panel2.TabIndex = 46;
            // 
            // agCell
            // 
            this.agCell.AGCellFormat = null;
            this.agCell.AGCellFormatWidth = null;
            this.agCell.DelAsWholeRow = false;
            this.agCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agCell.LinkColumn = -1;
            this.agCell.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("agCell.LinkFileNameDic")));
            this.agCell.Location = new System.Drawing.Point(0, 0);
            this.agCell.Name = "agCell";
            this.agCell.Size = new System.Drawing.Size(885, 424);
            this.agCell.TabIndex = 47;
            // 
            // pnl_Dock
            // 
            this.pnl_Dock.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Dock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Dock.Controls.Add(this.txtInfo);
            this.pnl_Dock.Controls.Add(this.pnldock_t);
            this.pnl_Dock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Dock.Location = new System.Drawing.Point(0, 424);
            this.pnl_Dock.Name = "pnl_Dock";
            this.pnl_Dock.Size = new System.Drawing.Size(885, 23);
            this.pnl_Dock.TabIndex = 46;
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfo.BackColor = System.Drawing.Color.White;
            this.txtInfo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.txtInfo.Location = new System.Drawing.Point(3, 25);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size(875, 0);
            this.txtInfo.TabIndex = 3;
            this.txtInfo.DoubleClick += new System.EventHandler(this.txtInfo_DoubleClick);
            // 
            // pnldock_t
            // 
            this.pnldock_t.BackColor = System.Drawing.Color.Transparent;
            this.pnldock_t.Controls.Add(this.label1);
            this.pnldock_t.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnldock_t.Location = new System.Drawing.Point(1, 1);
            this.pnldock_t.Name = "pnldock_t";
            this.pnldock_t.Size = new System.Drawing.Size(66, 23);
            this.pnldock_t.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "操作结果";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.pnldock_t_Click);
            // 
            // linkutf
            // 
            this.linkutf.AutoSize = true;
            this.linkutf.Location = new System.Drawing.Point(4, 459);
            this.linkutf.Name = "linkutf";
            this.linkutf.Size = new System.Drawing.Size(0, 13);
            this.linkutf.TabIndex = 61;
            this.linkutf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkutf_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BodyImage")));
            this.btnClose.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnClose.BodyImage_Move")));
            this.btnClose.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnClose.BodyImage_Selected")));
            this.btnClose.ControlSize = new System.Drawing.Size(87, 26);
            this.btnClose.LeftImage = null;
            this.btnClose.LeftImage_Move = null;
            this.btnClose.LeftImage_Selected = null;
            this.btnClose.Location = new System.Drawing.Point(801, 456);
            this.btnClose.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnClose.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnClose.MainText = "关闭";
            this.btnClose.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.MainTextPaddingLeft = 0;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 26);
            this.btnClose.TabIndex = 93;
            this.btnClose.ThisControlSelected = false;
            this.btnClose.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BodyImage")));
            this.btnSave.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnSave.BodyImage_Move")));
            this.btnSave.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnSave.BodyImage_Selected")));
            this.btnSave.ControlSize = new System.Drawing.Size(87, 26);
            this.btnSave.LeftImage = null;
            this.btnSave.LeftImage_Move = null;
            this.btnSave.LeftImage_Selected = null;
            this.btnSave.Location = new System.Drawing.Point(711, 456);
            this.btnSave.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnSave.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSave.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnSave.MainText = "导出数据";
            this.btnSave.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.MainTextPaddingLeft = 0;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 26);
            this.btnSave.TabIndex = 92;
            this.btnSave.ThisControlSelected = false;
            this.btnSave.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnSave_Click);
            // 
            // btnCorrect
            // 
            this.btnCorrect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCorrect.BackColor = System.Drawing.Color.Transparent;
            this.btnCorrect.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnCorrect.BodyImage")));
            this.btnCorrect.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnCorrect.BodyImage_Move")));
            this.btnCorrect.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnCorrect.BodyImage_Selected")));
            this.btnCorrect.ControlSize = new System.Drawing.Size(140, 26);
            this.btnCorrect.LeftImage = null;
            this.btnCorrect.LeftImage_Move = null;
            this.btnCorrect.LeftImage_Selected = null;
            this.btnCorrect.Location = new System.Drawing.Point(567, 456);
            this.btnCorrect.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCorrect.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCorrect.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCorrect.MainText = "重新编辑出错条目";
            this.btnCorrect.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCorrect.MainTextPaddingLeft = 10;
            this.btnCorrect.Name = "btnCorrect";
            this.btnCorrect.Size = new System.Drawing.Size(140, 26);
            this.btnCorrect.TabIndex = 91;
            this.btnCorrect.ThisControlSelected = false;
            this.btnCorrect.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnCorrect_Click);
            // 
            // FrmViewResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(891, 486);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCorrect);
            this.Controls.Add(this.linkutf);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmViewResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看操作结果";
            this.panel2.ResumeLayout(false);
            this.pnl_Dock.ResumeLayout(false);
            this.pnl_Dock.PerformLayout();
            this.pnldock_t.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorraTor.Controls.ImgButton btnClose;
        private NorraTor.Controls.ImgButton btnSave;
        private NorraTor.Controls.ImgButton btnCorrect;

    }
}

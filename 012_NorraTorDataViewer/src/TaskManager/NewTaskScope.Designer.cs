namespace NorraTor.DataViewer.TaskManager
{
    partial class NewTaskScope
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTaskScope));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.keyWordListTextBox = new System.Windows.Forms.TextBox();
            this.scopeAccountBt = new System.Windows.Forms.Button();
            this.scopePlanBt = new System.Windows.Forms.Button();
            this.scopeUnitBt = new System.Windows.Forms.Button();
            this.scopeKeywordBt = new System.Windows.Forms.Button();
            this.scopeIdeaBt = new System.Windows.Forms.Button();
            this.importBt = new System.Windows.Forms.Button();
            this.linkHistory = new System.Windows.Forms.LinkLabel();
            this.linkScopeListClean = new System.Windows.Forms.LinkLabel();
            this.lblCloseHistory = new System.Windows.Forms.Label();
            this.lblOpenHistory = new System.Windows.Forms.Label();
            this.recordLb = new LinkListControl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.keyWordListTextBox);
            this.panel1.Location = new System.Drawing.Point(0, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(424, 389);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(189, 220, 238);
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(422, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "执行范围";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // keyWordListTextBox
            // 
            this.keyWordListTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keyWordListTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.keyWordListTextBox.Location = new System.Drawing.Point(-1, 25);
            this.keyWordListTextBox.MaxLength = 0;
            this.keyWordListTextBox.Multiline = true;
            this.keyWordListTextBox.Name = "keyWordListTextBox";
            this.keyWordListTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.keyWordListTextBox.Size = new System.Drawing.Size(424, 362);
            this.keyWordListTextBox.TabIndex = 1;
            this.keyWordListTextBox.WordWrap = false;
            // 
            // scopeAccountBt
            // 
            this.scopeAccountBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scopeAccountBt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.scopeAccountBt.Location = new System.Drawing.Point(462, 39);
            this.scopeAccountBt.Name = "scopeAccountBt";
            this.scopeAccountBt.Size = new System.Drawing.Size(72, 27);
            this.scopeAccountBt.TabIndex = 2;
            this.scopeAccountBt.Text = "+ 账户";
            this.scopeAccountBt.UseVisualStyleBackColor = true;
            this.scopeAccountBt.Click += new System.EventHandler(this.scopeAccountBt_Click);
            // 
            // scopePlanBt
            // 
            this.scopePlanBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scopePlanBt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.scopePlanBt.Location = new System.Drawing.Point(462, 75);
            this.scopePlanBt.Name = "scopePlanBt";
            this.scopePlanBt.Size = new System.Drawing.Size(72, 27);
            this.scopePlanBt.TabIndex = 3;
            this.scopePlanBt.Text = "+ 计划";
            this.scopePlanBt.UseVisualStyleBackColor = true;
            this.scopePlanBt.Click += new System.EventHandler(this.scopePlanBt_Click);
            // 
            // scopeUnitBt
            // 
            this.scopeUnitBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scopeUnitBt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.scopeUnitBt.Location = new System.Drawing.Point(462, 110);
            this.scopeUnitBt.Name = "scopeUnitBt";
            this.scopeUnitBt.Size = new System.Drawing.Size(72, 27);
            this.scopeUnitBt.TabIndex = 4;
            this.scopeUnitBt.Text = "+ 单元";
            this.scopeUnitBt.UseVisualStyleBackColor = true;
            this.scopeUnitBt.Click += new System.EventHandler(this.scopeUnitBt_Click);
            // 
            // scopeKeywordBt
            // 
            this.scopeKeywordBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scopeKeywordBt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.scopeKeywordBt.Location = new System.Drawing.Point(462, 145);
            this.scopeKeywordBt.Name = "scopeKeywordBt";
            this.scopeKeywordBt.Size = new System.Drawing.Size(72, 27);
            this.scopeKeywordBt.TabIndex = 5;
            this.scopeKeywordBt.Text = "+ 关键词";
            this.scopeKeywordBt.UseVisualStyleBackColor = true;
            this.scopeKeywordBt.Click += new System.EventHandler(this.scopeKeywordBt_Click);
            // 
            // scopeIdeaBt
            // 
            this.scopeIdeaBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scopeIdeaBt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.scopeIdeaBt.Location = new System.Drawing.Point(462, 181);
            this.scopeIdeaBt.Name = "scopeIdeaBt";
            this.scopeIdeaBt.Size = new System.Drawing.Size(72, 27);
            this.scopeIdeaBt.TabIndex = 6;
            this.scopeIdeaBt.Text = "+ 创意";
            this.scopeIdeaBt.UseVisualStyleBackColor = true;
            this.scopeIdeaBt.Click += new System.EventHandler(this.scopeIdeaBt_Click);
            // 
            // importBt
            // 
            this.importBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.importBt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.importBt.Location = new System.Drawing.Point(462, 378);
            this.importBt.Name = "importBt";
            this.importBt.Size = new System.Drawing.Size(72, 27);
            this.importBt.TabIndex = 7;
            this.importBt.Text = "导入";
            this.importBt.UseVisualStyleBackColor = true;
            this.importBt.Click += new System.EventHandler(this.importBt_Click);
            // 
            // linkHistory
            // 
            this.linkHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkHistory.AutoSize = true;
            this.linkHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkHistory.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkHistory.LinkColor = System.Drawing.Color.FromArgb(72, 137, 239);
            this.linkHistory.Location = new System.Drawing.Point(612, 36);
            this.linkHistory.Name = "linkHistory";
            this.linkHistory.Size = new System.Drawing.Size(113, 19);
            this.linkHistory.TabIndex = 9;
            this.linkHistory.TabStop = true;
            this.linkHistory.Text = "最近使用应用范围";
            this.linkHistory.Click += new System.EventHandler(this.linkHistory_Click);
            // 
            // linkScopeListClean
            // 
            this.linkScopeListClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkScopeListClean.AutoSize = true;
            this.linkScopeListClean.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkScopeListClean.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkScopeListClean.LinkColor = System.Drawing.Color.FromArgb(72, 137, 239);
            this.linkScopeListClean.Location = new System.Drawing.Point(481, 220);
            this.linkScopeListClean.Name = "linkScopeListClean";
            this.linkScopeListClean.Size = new System.Drawing.Size(35, 19);
            this.linkScopeListClean.TabIndex = 11;
            this.linkScopeListClean.TabStop = true;
            this.linkScopeListClean.Text = "清空";
            this.linkScopeListClean.Click += new System.EventHandler(this.scopeListClean_Click);
            // 
            // lblCloseHistory
            // 
            this.lblCloseHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCloseHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCloseHistory.Image = ((System.Drawing.Image)(resources.GetObject("lblCloseHistory.Image")));
            this.lblCloseHistory.Location = new System.Drawing.Point(602, 43);
            this.lblCloseHistory.Name = "lblCloseHistory";
            this.lblCloseHistory.Size = new System.Drawing.Size(7, 9);
            this.lblCloseHistory.TabIndex = 12;
            this.lblCloseHistory.Click += new System.EventHandler(this.linkHistory_Click);
            // 
            // lblOpenHistory
            // 
            this.lblOpenHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOpenHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOpenHistory.Image = ((System.Drawing.Image)(resources.GetObject("lblOpenHistory.Image")));
            this.lblOpenHistory.Location = new System.Drawing.Point(601, 43);
            this.lblOpenHistory.Name = "lblOpenHistory";
            this.lblOpenHistory.Size = new System.Drawing.Size(9, 7);
            this.lblOpenHistory.TabIndex = 13;
            this.lblOpenHistory.Visible = false;
            this.lblOpenHistory.Click += new System.EventHandler(this.linkHistory_Click);
            // 
            // recordLb
            // 
            this.recordLb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.recordLb.AutoScroll = true;
            this.recordLb.BackColor = System.Drawing.Color.Transparent;
            this.recordLb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.recordLb.Location = new System.Drawing.Point(600, 63);
            this.recordLb.Name = "recordLb";
            this.recordLb.Size = new System.Drawing.Size(229, 231);
            this.recordLb.TabIndex = 14;
            this.recordLb.TaskInfoList = null;
            this.recordLb.Visible = false;
            this.recordLb.TaskSelected += new TaskSelectedEventHandler(this.recordLb_TaskSelected);
            // 
            // NewTaskScope
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.recordLb);
            this.Controls.Add(this.lblCloseHistory);
            this.Controls.Add(this.lblOpenHistory);
            this.Controls.Add(this.linkScopeListClean);
            this.Controls.Add(this.linkHistory);
            this.Controls.Add(this.importBt);
            this.Controls.Add(this.scopeIdeaBt);
            this.Controls.Add(this.scopeKeywordBt);
            this.Controls.Add(this.scopeUnitBt);
            this.Controls.Add(this.scopePlanBt);
            this.Controls.Add(this.scopeAccountBt);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.Name = "NewTaskScope";
            this.Size = new System.Drawing.Size(872, 407);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox keyWordListTextBox;
        private System.Windows.Forms.Button scopeAccountBt;
        private System.Windows.Forms.Button scopePlanBt;
        private System.Windows.Forms.Button scopeUnitBt;
        private System.Windows.Forms.Button scopeKeywordBt;
        private System.Windows.Forms.Button scopeIdeaBt;
        private System.Windows.Forms.Button importBt;
        private System.Windows.Forms.LinkLabel linkHistory;
        private System.Windows.Forms.LinkLabel linkScopeListClean;
        private System.Windows.Forms.Label lblCloseHistory;
        private System.Windows.Forms.Label lblOpenHistory;
        private LinkListControl recordLb;
    }
}

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    partial class MysteryFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.signB = new DevExpress.XtraEditors.TextEdit();
            this.signS = new DevExpress.XtraEditors.TextEdit();
            this.sign3 = new DevExpress.XtraEditors.TextEdit();
            this.resetLink = new System.Windows.Forms.LinkLabel();
            this.applyLink = new System.Windows.Forms.LinkLabel();
            this.defaultLink = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.signB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sign3.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.Location = new System.Drawing.Point(17, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 19);
            this.label2.TabIndex = 119;
            this.label2.Text = "百度通配符：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.Location = new System.Drawing.Point(17, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 19);
            this.label1.TabIndex = 119;
            this.label1.Text = "搜狗通配符：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label3.Location = new System.Drawing.Point(18, 165);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 19);
            this.label3.TabIndex = 119;
            this.label3.Text = "360通配符：";
            // 
            // signB
            // 
            this.signB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.signB.Location = new System.Drawing.Point(21, 61);
            this.signB.Name = "signB";
            this.signB.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.signB.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.signB.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.signB.Properties.Appearance.Options.UseBackColor = true;
            this.signB.Properties.Appearance.Options.UseFont = true;
            this.signB.Properties.Appearance.Options.UseForeColor = true;
            this.signB.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.signB.Size = new System.Drawing.Size(353, 26);
            this.signB.TabIndex = 2;
            // 
            // signS
            // 
            this.signS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.signS.Location = new System.Drawing.Point(21, 126);
            this.signS.Name = "signS";
            this.signS.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.signS.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.signS.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.signS.Properties.Appearance.Options.UseBackColor = true;
            this.signS.Properties.Appearance.Options.UseFont = true;
            this.signS.Properties.Appearance.Options.UseForeColor = true;
            this.signS.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.signS.Size = new System.Drawing.Size(353, 26);
            this.signS.TabIndex = 3;
            // 
            // sign3
            // 
            this.sign3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sign3.Location = new System.Drawing.Point(21, 191);
            this.sign3.Name = "sign3";
            this.sign3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.sign3.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.sign3.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.sign3.Properties.Appearance.Options.UseBackColor = true;
            this.sign3.Properties.Appearance.Options.UseFont = true;
            this.sign3.Properties.Appearance.Options.UseForeColor = true;
            this.sign3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.sign3.Size = new System.Drawing.Size(353, 26);
            this.sign3.TabIndex = 4;
            // 
            // resetLink
            // 
            this.resetLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resetLink.AutoSize = true;
            this.resetLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.resetLink.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.resetLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.resetLink.Location = new System.Drawing.Point(339, 228);
            this.resetLink.Name = "resetLink";
            this.resetLink.Size = new System.Drawing.Size(35, 19);
            this.resetLink.TabIndex = 172;
            this.resetLink.TabStop = true;
            this.resetLink.Text = "重置";
            this.resetLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.resetLink_LinkClicked);
            // 
            // applyLink
            // 
            this.applyLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyLink.AutoSize = true;
            this.applyLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.applyLink.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.applyLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.applyLink.Location = new System.Drawing.Point(272, 228);
            this.applyLink.Name = "applyLink";
            this.applyLink.Size = new System.Drawing.Size(61, 19);
            this.applyLink.TabIndex = 1;
            this.applyLink.TabStop = true;
            this.applyLink.Text = "应用更改";
            this.applyLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.applyLink_LinkClicked);
            // 
            // defaultLink
            // 
            this.defaultLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultLink.AutoSize = true;
            this.defaultLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.defaultLink.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.defaultLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.defaultLink.LinkColor = System.Drawing.Color.Red;
            this.defaultLink.Location = new System.Drawing.Point(17, 228);
            this.defaultLink.Name = "defaultLink";
            this.defaultLink.Size = new System.Drawing.Size(48, 19);
            this.defaultLink.TabIndex = 172;
            this.defaultLink.TabStop = true;
            this.defaultLink.Text = "默认值";
            this.defaultLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.defaultLink_LinkClicked);
            // 
            // MysteryFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 284);
            this.Controls.Add(this.applyLink);
            this.Controls.Add(this.defaultLink);
            this.Controls.Add(this.resetLink);
            this.Controls.Add(this.sign3);
            this.Controls.Add(this.signS);
            this.Controls.Add(this.signB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.FormText = "设置通配符";
            this.Name = "MysteryFrm";
            this.Text = "设置通配符";
            this.Load += new System.EventHandler(this.MysteryFrm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MysteryFrm_FormClosing);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.signB, 0);
            this.Controls.SetChildIndex(this.signS, 0);
            this.Controls.SetChildIndex(this.sign3, 0);
            this.Controls.SetChildIndex(this.resetLink, 0);
            this.Controls.SetChildIndex(this.defaultLink, 0);
            this.Controls.SetChildIndex(this.applyLink, 0);
            ((System.ComponentModel.ISupportInitialize)(this.signB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sign3.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit signB;
        private DevExpress.XtraEditors.TextEdit signS;
        private DevExpress.XtraEditors.TextEdit sign3;
        private System.Windows.Forms.LinkLabel resetLink;
        private System.Windows.Forms.LinkLabel applyLink;
        private System.Windows.Forms.LinkLabel defaultLink;
    }
}

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    partial class FrmTabsSettings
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTabsSettings));
            this.groupUnit = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.pnlTabsSetting = new System.Windows.Forms.Panel();
            this.pnlTabs = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAccount = new System.Windows.Forms.Label();
            this.cmbAccount = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.linkAllCheck = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            this.groupUnit.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.pnlTabsSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupUnit
            // 
            this.groupUnit.Controls.Add(this.label4);
            this.groupUnit.Controls.Add(this.label3);
            this.groupUnit.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupUnit.Location = new System.Drawing.Point(15, 341);
            this.groupUnit.Name = "groupUnit";
            this.groupUnit.Size = new System.Drawing.Size(613, 80);
            this.groupUnit.TabIndex = 121;
            this.groupUnit.TabStop = false;
            this.groupUnit.Text = "说明：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(3, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(429, 27);
            this.label4.TabIndex = 28;
            this.label4.Text = "2.选择不设置标签，会清除已设置的所有标签。";
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(3, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(607, 48);
            this.label3.TabIndex = 19;
            this.label3.Text = "1.选中多个标签后，会自动增加不存在的标签，已有标签不变，每个关键词仅支持设置31个标签。";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioGroup1);
            this.panel1.Controls.Add(this.pnlTabsSetting);
            this.panel1.Location = new System.Drawing.Point(12, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(617, 303);
            this.panel1.TabIndex = 122;
            // 
            // radioGroup1
            // 
            this.radioGroup1.EditValue = 0;
            this.radioGroup1.Location = new System.Drawing.Point(23, 0);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioGroup1.Properties.Appearance.Options.UseFont = true;
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "不设置标签"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "自定义标签")});
            this.radioGroup1.Size = new System.Drawing.Size(499, 27);
            this.radioGroup1.TabIndex = 134;
            // 
            // pnlTabsSetting
            // 
            this.pnlTabsSetting.Controls.Add(this.pnlTabs);
            this.pnlTabsSetting.Controls.Add(this.label2);
            this.pnlTabsSetting.Controls.Add(this.lblAccount);
            this.pnlTabsSetting.Controls.Add(this.cmbAccount);
            this.pnlTabsSetting.Location = new System.Drawing.Point(0, 33);
            this.pnlTabsSetting.Name = "pnlTabsSetting";
            this.pnlTabsSetting.Size = new System.Drawing.Size(613, 267);
            this.pnlTabsSetting.TabIndex = 133;
            // 
            // pnlTabs
            // 
            this.pnlTabs.BackColor = System.Drawing.Color.White;
            this.pnlTabs.Location = new System.Drawing.Point(115, 51);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Size = new System.Drawing.Size(495, 180);
            this.pnlTabs.TabIndex = 173;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.Location = new System.Drawing.Point(18, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 27);
            this.label2.TabIndex = 172;
            this.label2.Text = "      标签";
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblAccount.Location = new System.Drawing.Point(18, 14);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(92, 27);
            this.lblAccount.TabIndex = 171;
            this.lblAccount.Text = "账查询户";
            // 
            // cmbAccount
            // 
            this.cmbAccount.Location = new System.Drawing.Point(115, 11);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Properties.AllowMouseWheel = false;
            this.cmbAccount.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbAccount.Properties.Appearance.Options.UseFont = true;
            this.cmbAccount.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbAccount.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbAccount.Size = new System.Drawing.Size(268, 34);
            this.cmbAccount.TabIndex = 170;
            this.cmbAccount.SelectedIndexChanged += new System.EventHandler(this.cmbAccount_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "请选择您的账户.png");
            this.imageList1.Images.SetKeyName(1, "baidu.png");
            this.imageList1.Images.SetKeyName(2, "google.png");
            this.imageList1.Images.SetKeyName(3, "sogou.png");
            this.imageList1.Images.SetKeyName(4, "qihoo.png");
            this.imageList1.Images.SetKeyName(5, "神马图标.png");
            // 
            // linkAllCheck
            // 
            this.linkAllCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkAllCheck.AutoSize = true;
            this.linkAllCheck.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkAllCheck.Location = new System.Drawing.Point(30, 311);
            this.linkAllCheck.Name = "linkAllCheck";
            this.linkAllCheck.Size = new System.Drawing.Size(52, 27);
            this.linkAllCheck.TabIndex = 123;
            this.linkAllCheck.TabStop = true;
            this.linkAllCheck.Text = "全选";
            this.linkAllCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAllCheck_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.Location = new System.Drawing.Point(100, 311);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(72, 27);
            this.linkLabel1.TabIndex = 124;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "全不选";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.Location = new System.Drawing.Point(538, 444);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 126;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_confirm
            // 
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Location = new System.Drawing.Point(445, 444);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_confirm.TabIndex = 125;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // FrmTabsSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 500);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.linkAllCheck);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupUnit);
            this.FormText = "标签设置";
            this.Name = "FrmTabsSettings";
            this.Text = "标签设置";
            this.Load += new System.EventHandler(this.FrmTabsSettings_Load);
            this.Controls.SetChildIndex(this.groupUnit, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.linkAllCheck, 0);
            this.Controls.SetChildIndex(this.linkLabel1, 0);
            this.Controls.SetChildIndex(this.btn_confirm, 0);
            this.Controls.SetChildIndex(this.btn_cancel, 0);
            this.groupUnit.ResumeLayout(false);
            this.groupUnit.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.pnlTabsSetting.ResumeLayout(false);
            this.pnlTabsSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupUnit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlTabsSetting;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbAccount;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlTabs;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.LinkLabel linkAllCheck;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
    }
}

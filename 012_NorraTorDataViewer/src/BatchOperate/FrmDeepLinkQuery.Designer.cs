namespace NorraTor.DataViewer.BatchOperate
{
    partial class FrmDeepLinkQuery
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.ll_template = new DevExpress.XtraEditors.LabelControl();
            this.lc_path = new DevExpress.XtraEditors.LabelControl();
            this.btn_import = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cmb_materialLevel = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmb_media = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.btn_export = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            this.lblc_path = new DevExpress.XtraEditors.LabelControl();
            this.cmb_uploadType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lc_export = new DevExpress.XtraEditors.LabelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_materialLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_media.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_uploadType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(330, 114);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(153, 20);
            this.labelControl7.TabIndex = 145;
            this.labelControl7.Text = "（目前仅支持按id查询）";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(22, 294);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(36, 20);
            this.labelControl5.TabIndex = 142;
            this.labelControl5.Text = "step2";
            // 
            // ll_template
            // 
            this.ll_template.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ll_template.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.ll_template.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ll_template.Location = new System.Drawing.Point(105, 150);
            this.ll_template.Name = "ll_template";
            this.ll_template.Size = new System.Drawing.Size(113, 20);
            this.ll_template.TabIndex = 140;
            this.ll_template.Text = "按单元ID查询模板";
            // 
            // lc_path
            // 
            this.lc_path.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_path.Location = new System.Drawing.Point(105, 249);
            this.lc_path.Name = "lc_path";
            this.lc_path.Size = new System.Drawing.Size(0, 20);
            this.lc_path.TabIndex = 139;
            // 
            // btn_import
            // 
            this.btn_import.AllowFocus = false;
            this.btn_import.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_import.Appearance.Options.UseFont = true;
            this.btn_import.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_import.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_import.Location = new System.Drawing.Point(103, 185);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(97, 23);
            this.btn_import.TabIndex = 138;
            this.btn_import.Text = "选择文件";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(24, 185);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(36, 20);
            this.labelControl4.TabIndex = 137;
            this.labelControl4.Text = "step1";
            // 
            // cmb_materialLevel
            // 
            this.cmb_materialLevel.EditValue = 1;
            this.cmb_materialLevel.Location = new System.Drawing.Point(103, 70);
            this.cmb_materialLevel.Name = "cmb_materialLevel";
            this.cmb_materialLevel.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_materialLevel.Properties.Appearance.Options.UseFont = true;
            this.cmb_materialLevel.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_materialLevel.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_materialLevel.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_materialLevel.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_materialLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_materialLevel.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("关键词", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("创意", 2, -1)});
            this.cmb_materialLevel.Size = new System.Drawing.Size(192, 24);
            this.cmb_materialLevel.TabIndex = 134;
            this.cmb_materialLevel.SelectedIndexChanged += new System.EventHandler(this.cmb_materialLevel_SelectedIndexChanged);
            // 
            // cmb_media
            // 
            this.cmb_media.EditValue = 1;
            this.cmb_media.Location = new System.Drawing.Point(103, 31);
            this.cmb_media.Name = "cmb_media";
            this.cmb_media.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_media.Properties.Appearance.Options.UseFont = true;
            this.cmb_media.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_media.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_media.Properties.AppearanceFocused.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_media.Properties.AppearanceFocused.Options.UseFont = true;
            this.cmb_media.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_media.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("百度搜索账户", 1, -1)});
            this.cmb_media.Size = new System.Drawing.Size(192, 24);
            this.cmb_media.TabIndex = 133;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(24, 70);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(56, 20);
            this.labelControl3.TabIndex = 132;
            this.labelControl3.Text = "输出内容";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(24, 110);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 20);
            this.labelControl2.TabIndex = 131;
            this.labelControl2.Text = "查询方式";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(24, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(56, 20);
            this.labelControl1.TabIndex = 130;
            this.labelControl1.Text = "媒体类型";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Location = new System.Drawing.Point(206, 188);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(410, 20);
            this.labelControl8.TabIndex = 151;
            this.labelControl8.Text = "设置操作范围。如果选择按单元id查询，账户，单元id/单元必填。";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Location = new System.Drawing.Point(302, 214);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(494, 20);
            this.labelControl9.TabIndex = 152;
            this.labelControl9.Text = "如果选择按关键词/创意id查询，账户，关键词id/创意id,关键词/创意标题必填。";
            // 
            // btn_export
            // 
            this.btn_export.AllowFocus = false;
            this.btn_export.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_export.Appearance.Options.UseFont = true;
            this.btn_export.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_export.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_export.Location = new System.Drawing.Point(103, 294);
            this.btn_export.Name = "btn_export";
            this.btn_export.Size = new System.Drawing.Size(97, 23);
            this.btn_export.TabIndex = 153;
            this.btn_export.Text = "选择生成位置";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Location = new System.Drawing.Point(22, 346);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(36, 20);
            this.labelControl10.TabIndex = 154;
            this.labelControl10.Text = "step3";
            // 
            // btn_confirm
            // 
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Location = new System.Drawing.Point(103, 343);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_confirm.TabIndex = 155;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // lblc_path
            // 
            this.lblc_path.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblc_path.Location = new System.Drawing.Point(235, 258);
            this.lblc_path.Name = "lblc_path";
            this.lblc_path.Size = new System.Drawing.Size(0, 20);
            this.lblc_path.TabIndex = 156;
            // 
            // cmb_uploadType
            // 
            this.cmb_uploadType.EditValue = "按单元id查询";
            this.cmb_uploadType.Location = new System.Drawing.Point(103, 110);
            this.cmb_uploadType.Name = "cmb_uploadType";
            this.cmb_uploadType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_uploadType.Properties.Items.AddRange(new object[] {
            "按单元id查询",
            "按关键词id查询"});
            this.cmb_uploadType.Size = new System.Drawing.Size(192, 20);
            this.cmb_uploadType.TabIndex = 157;
            this.cmb_uploadType.SelectedIndexChanged += new System.EventHandler(this.cmb_uploadType_SelectedIndexChanged);
            // 
            // lc_export
            // 
            this.lc_export.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_export.Location = new System.Drawing.Point(206, 297);
            this.lc_export.Name = "lc_export";
            this.lc_export.Size = new System.Drawing.Size(0, 20);
            this.lc_export.TabIndex = 158;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(22, 391);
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
            this.progressBar.Size = new System.Drawing.Size(693, 18);
            this.progressBar.TabIndex = 159;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl6.Location = new System.Drawing.Point(305, 35);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(269, 20);
            this.labelControl6.TabIndex = 160;
            this.labelControl6.Text = "仅开通deeplink权限的百度账户能正常使用";
            // 
            // FrmDeepLinkQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 447);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lc_export);
            this.Controls.Add(this.cmb_uploadType);
            this.Controls.Add(this.lblc_path);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.btn_export);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.ll_template);
            this.Controls.Add(this.lc_path);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.cmb_materialLevel);
            this.Controls.Add(this.cmb_media);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "FrmDeepLinkQuery";
            this.Text = "查询DeepLink";
            ((System.ComponentModel.ISupportInitialize)(this.cmb_materialLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_media.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_uploadType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl ll_template;
        private DevExpress.XtraEditors.LabelControl lc_path;
        private DevExpress.XtraEditors.SimpleButton btn_import;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_materialLevel;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_media;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SimpleButton btn_export;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
        private DevExpress.XtraEditors.LabelControl lblc_path;
        private DevExpress.XtraEditors.ComboBoxEdit cmb_uploadType;
        private DevExpress.XtraEditors.LabelControl lc_export;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl labelControl6;
    }
}

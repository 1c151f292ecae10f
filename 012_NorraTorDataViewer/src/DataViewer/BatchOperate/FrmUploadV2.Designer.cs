namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    partial class FrmUploadV2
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmb_media = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmb_materialLevel = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmb_uploadType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.ce_createplanunit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btn_import = new DevExpress.XtraEditors.SimpleButton();
            this.lc_path = new DevExpress.XtraEditors.LabelControl();
            this.ll_template1 = new DevExpress.XtraEditors.LabelControl();
            this.ll_template2 = new DevExpress.XtraEditors.LabelControl();
            this.btn_genTrackingurl = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.btn_update = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btn_delete = new DevExpress.XtraEditors.SimpleButton();
            this.lc_record = new DevExpress.XtraEditors.LabelControl();
            this.lc_openimportfile1 = new DevExpress.XtraEditors.LabelControl();
            this.lc_opentracking = new DevExpress.XtraEditors.LabelControl();
            this.lc_planunitset = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_media.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_materialLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_uploadType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_createplanunit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(31, 27);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(56, 20);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "媒体类型";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(31, 106);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 20);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "操作方式";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(31, 66);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(56, 20);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "操作层级";
            // 
            // cmb_media
            // 
            this.cmb_media.EditValue = 1;
            this.cmb_media.Location = new System.Drawing.Point(110, 27);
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
            this.cmb_media.TabIndex = 3;
            // 
            // cmb_materialLevel
            // 
            this.cmb_materialLevel.EditValue = 1;
            this.cmb_materialLevel.Location = new System.Drawing.Point(110, 66);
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
            this.cmb_materialLevel.TabIndex = 4;
            // 
            // cmb_uploadType
            // 
            this.cmb_uploadType.EditValue = 1;
            this.cmb_uploadType.Location = new System.Drawing.Point(110, 106);
            this.cmb_uploadType.Name = "cmb_uploadType";
            this.cmb_uploadType.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_uploadType.Properties.Appearance.Options.UseFont = true;
            this.cmb_uploadType.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_uploadType.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_uploadType.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_uploadType.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_uploadType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_uploadType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("按账户结构操作", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("按ID更新", 2, -1)});
            this.cmb_uploadType.Size = new System.Drawing.Size(192, 24);
            this.cmb_uploadType.TabIndex = 5;
            // 
            // ce_createplanunit
            // 
            this.ce_createplanunit.Location = new System.Drawing.Point(316, 108);
            this.ce_createplanunit.Name = "ce_createplanunit";
            this.ce_createplanunit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ce_createplanunit.Properties.Appearance.Options.UseFont = true;
            this.ce_createplanunit.Properties.Caption = "添加不存在的计划和单元";
            this.ce_createplanunit.Size = new System.Drawing.Size(160, 21);
            this.ce_createplanunit.TabIndex = 6;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(31, 181);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(36, 20);
            this.labelControl4.TabIndex = 7;
            this.labelControl4.Text = "step1";
            // 
            // btn_import
            // 
            this.btn_import.AllowFocus = false;
            this.btn_import.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_import.Appearance.Options.UseFont = true;
            this.btn_import.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_import.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_import.Location = new System.Drawing.Point(110, 181);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(97, 23);
            this.btn_import.TabIndex = 8;
            this.btn_import.Text = "导入文件";
            // 
            // lc_path
            // 
            this.lc_path.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_path.Location = new System.Drawing.Point(110, 210);
            this.lc_path.Name = "lc_path";
            this.lc_path.Size = new System.Drawing.Size(4, 20);
            this.lc_path.TabIndex = 9;
            this.lc_path.Text = " ";
            // 
            // ll_template1
            // 
            this.ll_template1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ll_template1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.ll_template1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ll_template1.Location = new System.Drawing.Point(112, 146);
            this.ll_template1.Name = "ll_template1";
            this.ll_template1.Size = new System.Drawing.Size(126, 20);
            this.ll_template1.TabIndex = 10;
            this.ll_template1.Text = "按账户结构更新模板";
            // 
            // ll_template2
            // 
            this.ll_template2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ll_template2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.ll_template2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ll_template2.Location = new System.Drawing.Point(257, 146);
            this.ll_template2.Name = "ll_template2";
            this.ll_template2.Size = new System.Drawing.Size(85, 20);
            this.ll_template2.TabIndex = 11;
            this.ll_template2.Text = "按ID更新模板";
            // 
            // btn_genTrackingurl
            // 
            this.btn_genTrackingurl.AllowFocus = false;
            this.btn_genTrackingurl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_genTrackingurl.Appearance.Options.UseFont = true;
            this.btn_genTrackingurl.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_genTrackingurl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_genTrackingurl.Enabled = false;
            this.btn_genTrackingurl.Location = new System.Drawing.Point(110, 234);
            this.btn_genTrackingurl.Name = "btn_genTrackingurl";
            this.btn_genTrackingurl.Size = new System.Drawing.Size(97, 23);
            this.btn_genTrackingurl.TabIndex = 13;
            this.btn_genTrackingurl.Text = "增加追踪代码";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(31, 234);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(36, 20);
            this.labelControl5.TabIndex = 12;
            this.labelControl5.Text = "step2";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(31, 273);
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
            this.progressBar.Size = new System.Drawing.Size(689, 18);
            this.progressBar.TabIndex = 122;
            // 
            // btn_update
            // 
            this.btn_update.AllowFocus = false;
            this.btn_update.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_update.Appearance.Options.UseFont = true;
            this.btn_update.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_update.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_update.Enabled = false;
            this.btn_update.Location = new System.Drawing.Point(110, 307);
            this.btn_update.Name = "btn_update";
            this.btn_update.Size = new System.Drawing.Size(97, 23);
            this.btn_update.TabIndex = 124;
            this.btn_update.Text = "更新/新增";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(31, 307);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 20);
            this.labelControl7.TabIndex = 123;
            this.labelControl7.Text = "step3";
            // 
            // btn_delete
            // 
            this.btn_delete.AllowFocus = false;
            this.btn_delete.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_delete.Appearance.Options.UseFont = true;
            this.btn_delete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_delete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_delete.Enabled = false;
            this.btn_delete.Location = new System.Drawing.Point(217, 307);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(97, 23);
            this.btn_delete.TabIndex = 125;
            this.btn_delete.Text = "删除";
            // 
            // lc_record
            // 
            this.lc_record.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lc_record.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_record.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lc_record.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lc_record.Location = new System.Drawing.Point(724, 12);
            this.lc_record.Name = "lc_record";
            this.lc_record.Size = new System.Drawing.Size(84, 20);
            this.lc_record.TabIndex = 126;
            this.lc_record.Text = "查看操作历史";
            // 
            // lc_openimportfile1
            // 
            this.lc_openimportfile1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_openimportfile1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lc_openimportfile1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lc_openimportfile1.Location = new System.Drawing.Point(214, 183);
            this.lc_openimportfile1.Name = "lc_openimportfile1";
            this.lc_openimportfile1.Size = new System.Drawing.Size(28, 20);
            this.lc_openimportfile1.TabIndex = 127;
            this.lc_openimportfile1.Text = "打开";
            this.lc_openimportfile1.Visible = false;
            // 
            // lc_opentracking
            // 
            this.lc_opentracking.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lc_opentracking.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_opentracking.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lc_opentracking.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lc_opentracking.Location = new System.Drawing.Point(731, 271);
            this.lc_opentracking.Name = "lc_opentracking";
            this.lc_opentracking.Size = new System.Drawing.Size(84, 20);
            this.lc_opentracking.TabIndex = 128;
            this.lc_opentracking.Text = "检查追踪信息";
            // 
            // lc_planunitset
            // 
            this.lc_planunitset.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_planunitset.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lc_planunitset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lc_planunitset.Location = new System.Drawing.Point(482, 107);
            this.lc_planunitset.Name = "lc_planunitset";
            this.lc_planunitset.Size = new System.Drawing.Size(112, 20);
            this.lc_planunitset.TabIndex = 129;
            this.lc_planunitset.Text = "计划单元默认设置";
            // 
            // FrmUploadV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 491);
            this.Controls.Add(this.lc_planunitset);
            this.Controls.Add(this.lc_opentracking);
            this.Controls.Add(this.lc_openimportfile1);
            this.Controls.Add(this.lc_record);
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_update);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btn_genTrackingurl);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.ll_template2);
            this.Controls.Add(this.ll_template1);
            this.Controls.Add(this.lc_path);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.ce_createplanunit);
            this.Controls.Add(this.cmb_uploadType);
            this.Controls.Add(this.cmb_materialLevel);
            this.Controls.Add(this.cmb_media);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "FrmUploadV2";
            this.Text = "FrmUploadV2";
            ((System.ComponentModel.ISupportInitialize)(this.cmb_media.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_materialLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_uploadType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_createplanunit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_media;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_materialLevel;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_uploadType;
        private DevExpress.XtraEditors.CheckEdit ce_createplanunit;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btn_import;
        private DevExpress.XtraEditors.LabelControl lc_path;
        private DevExpress.XtraEditors.LabelControl ll_template1;
        private DevExpress.XtraEditors.LabelControl ll_template2;
        private DevExpress.XtraEditors.SimpleButton btn_genTrackingurl;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.SimpleButton btn_update;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SimpleButton btn_delete;
        private DevExpress.XtraEditors.LabelControl lc_record;
        private DevExpress.XtraEditors.LabelControl lc_openimportfile1;
        private DevExpress.XtraEditors.LabelControl lc_opentracking;
        private DevExpress.XtraEditors.LabelControl lc_planunitset;
    }
}

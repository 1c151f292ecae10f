namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    partial class FrmQuickBid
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
            this.cmb_level = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmb_media = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lc_record = new DevExpress.XtraEditors.LabelControl();
            this.lc_openimportfile1 = new DevExpress.XtraEditors.LabelControl();
            this.btn_exporttemplate = new DevExpress.XtraEditors.LabelControl();
            this.btn_import = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.se_value3 = new DevExpress.XtraEditors.SpinEdit();
            this.se_filtValue = new DevExpress.XtraEditors.SpinEdit();
            this.se_value2 = new DevExpress.XtraEditors.SpinEdit();
            this.se_value1 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.cmb_addType3 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cmb_addType2 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmb_addType1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.btn_update = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lc_path = new DevExpress.XtraEditors.LabelControl();
            this.lc_info = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_level.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_media.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.se_value3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_filtValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_value2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_value1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmb_level
            // 
            this.cmb_level.EditValue = 1;
            this.cmb_level.Location = new System.Drawing.Point(117, 64);
            this.cmb_level.Name = "cmb_level";
            this.cmb_level.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_level.Properties.Appearance.Options.UseFont = true;
            this.cmb_level.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_level.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_level.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_level.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_level.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_level.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("账户", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计划", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("单元", 3, -1)});
            this.cmb_level.Size = new System.Drawing.Size(192, 24);
            this.cmb_level.TabIndex = 8;
            // 
            // cmb_media
            // 
            this.cmb_media.EditValue = 1;
            this.cmb_media.Location = new System.Drawing.Point(117, 25);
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
            this.cmb_media.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(38, 64);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(56, 20);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "操作层级";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(38, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(56, 20);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "媒体类型";
            // 
            // lc_record
            // 
            this.lc_record.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lc_record.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_record.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lc_record.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lc_record.Location = new System.Drawing.Point(837, 12);
            this.lc_record.Name = "lc_record";
            this.lc_record.Size = new System.Drawing.Size(84, 20);
            this.lc_record.TabIndex = 127;
            this.lc_record.Text = "查看操作历史";
            // 
            // lc_openimportfile1
            // 
            this.lc_openimportfile1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_openimportfile1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lc_openimportfile1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lc_openimportfile1.Location = new System.Drawing.Point(221, 141);
            this.lc_openimportfile1.Name = "lc_openimportfile1";
            this.lc_openimportfile1.Size = new System.Drawing.Size(28, 20);
            this.lc_openimportfile1.TabIndex = 132;
            this.lc_openimportfile1.Text = "打开";
            this.lc_openimportfile1.Visible = false;
            // 
            // btn_exporttemplate
            // 
            this.btn_exporttemplate.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_exporttemplate.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.btn_exporttemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_exporttemplate.Location = new System.Drawing.Point(119, 115);
            this.btn_exporttemplate.Name = "btn_exporttemplate";
            this.btn_exporttemplate.Size = new System.Drawing.Size(56, 20);
            this.btn_exporttemplate.TabIndex = 130;
            this.btn_exporttemplate.Text = "导出模板";
            // 
            // btn_import
            // 
            this.btn_import.AllowFocus = false;
            this.btn_import.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_import.Appearance.Options.UseFont = true;
            this.btn_import.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_import.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_import.Location = new System.Drawing.Point(117, 139);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(97, 23);
            this.btn_import.TabIndex = 129;
            this.btn_import.Text = "导入文件";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(38, 139);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(36, 20);
            this.labelControl4.TabIndex = 128;
            this.labelControl4.Text = "step1";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(119, 172);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(700, 20);
            this.labelControl2.TabIndex = 133;
            this.labelControl2.Text = "设置操作范围。如果选择账户层级，账户必填。计划层级：账户、计划必填。单元层级：账户、计划、单元必填。";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(38, 210);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(36, 20);
            this.labelControl5.TabIndex = 134;
            this.labelControl5.Text = "step2";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(117, 210);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(84, 20);
            this.labelControl6.TabIndex = 135;
            this.labelControl6.Text = "设置调价规则";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(117, 236);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(252, 20);
            this.labelControl7.TabIndex = 136;
            this.labelControl7.Text = "将范围内的关键词出价按下面规则调整：";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.se_value3);
            this.panelControl1.Controls.Add(this.se_filtValue);
            this.panelControl1.Controls.Add(this.se_value2);
            this.panelControl1.Controls.Add(this.se_value1);
            this.panelControl1.Controls.Add(this.labelControl12);
            this.panelControl1.Controls.Add(this.labelControl11);
            this.panelControl1.Controls.Add(this.cmb_addType3);
            this.panelControl1.Controls.Add(this.labelControl10);
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.cmb_addType2);
            this.panelControl1.Controls.Add(this.cmb_addType1);
            this.panelControl1.Controls.Add(this.radioGroup1);
            this.panelControl1.Location = new System.Drawing.Point(112, 262);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(774, 113);
            this.panelControl1.TabIndex = 138;
            // 
            // se_value3
            // 
            this.se_value3.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.se_value3.Location = new System.Drawing.Point(389, 72);
            this.se_value3.Name = "se_value3";
            this.se_value3.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.se_value3.Properties.Appearance.Options.UseFont = true;
            this.se_value3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.se_value3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.se_value3.Properties.DisplayFormat.FormatString = "#.##";
            this.se_value3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_value3.Properties.EditFormat.FormatString = "0.00";
            this.se_value3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_value3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.se_value3.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.se_value3.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.se_value3.Size = new System.Drawing.Size(62, 24);
            this.se_value3.TabIndex = 154;
            // 
            // se_filtValue
            // 
            this.se_filtValue.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.se_filtValue.Enabled = false;
            this.se_filtValue.Location = new System.Drawing.Point(217, 72);
            this.se_filtValue.Name = "se_filtValue";
            this.se_filtValue.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.se_filtValue.Properties.Appearance.Options.UseFont = true;
            this.se_filtValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.se_filtValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.se_filtValue.Properties.DisplayFormat.FormatString = "#.##";
            this.se_filtValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_filtValue.Properties.EditFormat.FormatString = "0.00";
            this.se_filtValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_filtValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.se_filtValue.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.se_filtValue.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.se_filtValue.Size = new System.Drawing.Size(62, 24);
            this.se_filtValue.TabIndex = 153;
            // 
            // se_value2
            // 
            this.se_value2.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.se_value2.Location = new System.Drawing.Point(172, 42);
            this.se_value2.Name = "se_value2";
            this.se_value2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.se_value2.Properties.Appearance.Options.UseFont = true;
            this.se_value2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.se_value2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.se_value2.Properties.DisplayFormat.FormatString = "#.##";
            this.se_value2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_value2.Properties.EditFormat.FormatString = "0.00";
            this.se_value2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_value2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.se_value2.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.se_value2.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.se_value2.Size = new System.Drawing.Size(100, 24);
            this.se_value2.TabIndex = 152;
            // 
            // se_value1
            // 
            this.se_value1.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.se_value1.Location = new System.Drawing.Point(172, 12);
            this.se_value1.Name = "se_value1";
            this.se_value1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.se_value1.Properties.Appearance.Options.UseFont = true;
            this.se_value1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.se_value1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.se_value1.Properties.DisplayFormat.FormatString = "#.##";
            this.se_value1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_value1.Properties.EditFormat.FormatString = "0.00";
            this.se_value1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.se_value1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.se_value1.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.se_value1.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.se_value1.Size = new System.Drawing.Size(100, 24);
            this.se_value1.TabIndex = 151;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl12.Location = new System.Drawing.Point(457, 75);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(14, 20);
            this.labelControl12.TabIndex = 150;
            this.labelControl12.Text = "元";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Location = new System.Drawing.Point(285, 76);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(98, 20);
            this.labelControl11.TabIndex = 148;
            this.labelControl11.Text = "的词出价调整为";
            // 
            // cmb_addType3
            // 
            this.cmb_addType3.EditValue = 1;
            this.cmb_addType3.Location = new System.Drawing.Point(143, 72);
            this.cmb_addType3.Name = "cmb_addType3";
            this.cmb_addType3.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_addType3.Properties.Appearance.Options.UseFont = true;
            this.cmb_addType3.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_addType3.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_addType3.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_addType3.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_addType3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_addType3.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("全部", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("大于", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("大于等于", 3, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("小于", 4, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("小于等于", 5, -1)});
            this.cmb_addType3.Size = new System.Drawing.Size(68, 24);
            this.cmb_addType3.TabIndex = 146;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Location = new System.Drawing.Point(95, 72);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(42, 20);
            this.labelControl10.TabIndex = 145;
            this.labelControl10.Text = "将出价";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Location = new System.Drawing.Point(285, 42);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(325, 20);
            this.labelControl9.TabIndex = 144;
            this.labelControl9.Text = "%（输入范围0~1000.结果按四舍五入保留2位小数）";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Location = new System.Drawing.Point(285, 15);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(14, 20);
            this.labelControl8.TabIndex = 143;
            this.labelControl8.Text = "元";
            // 
            // cmb_addType2
            // 
            this.cmb_addType2.EditValue = 1;
            this.cmb_addType2.Location = new System.Drawing.Point(95, 42);
            this.cmb_addType2.Name = "cmb_addType2";
            this.cmb_addType2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_addType2.Properties.Appearance.Options.UseFont = true;
            this.cmb_addType2.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_addType2.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_addType2.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_addType2.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_addType2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_addType2.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("上涨", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("下降", 2, -1)});
            this.cmb_addType2.Size = new System.Drawing.Size(68, 24);
            this.cmb_addType2.TabIndex = 140;
            // 
            // cmb_addType1
            // 
            this.cmb_addType1.EditValue = 1;
            this.cmb_addType1.Location = new System.Drawing.Point(95, 12);
            this.cmb_addType1.Name = "cmb_addType1";
            this.cmb_addType1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_addType1.Properties.Appearance.Options.UseFont = true;
            this.cmb_addType1.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_addType1.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_addType1.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_addType1.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_addType1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_addType1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("上涨", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("下降", 2, -1)});
            this.cmb_addType1.Size = new System.Drawing.Size(68, 24);
            this.cmb_addType1.TabIndex = 139;
            // 
            // radioGroup1
            // 
            this.radioGroup1.EditValue = 1;
            this.radioGroup1.Location = new System.Drawing.Point(5, 5);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.Appearance.Options.UseFont = true;
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "按价格："),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "按百分比："),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "指定出价：")});
            this.radioGroup1.Size = new System.Drawing.Size(84, 96);
            this.radioGroup1.TabIndex = 138;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl13.Location = new System.Drawing.Point(38, 396);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(36, 20);
            this.labelControl13.TabIndex = 139;
            this.labelControl13.Text = "step2";
            // 
            // btn_update
            // 
            this.btn_update.AllowFocus = false;
            this.btn_update.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_update.Appearance.Options.UseFont = true;
            this.btn_update.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_update.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_update.Location = new System.Drawing.Point(112, 393);
            this.btn_update.Name = "btn_update";
            this.btn_update.Size = new System.Drawing.Size(97, 23);
            this.btn_update.TabIndex = 140;
            this.btn_update.Text = "执行";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(112, 441);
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
            this.progressBar.Size = new System.Drawing.Size(797, 18);
            this.progressBar.TabIndex = 141;
            // 
            // lc_path
            // 
            this.lc_path.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_path.Location = new System.Drawing.Point(271, 142);
            this.lc_path.Name = "lc_path";
            this.lc_path.Size = new System.Drawing.Size(4, 20);
            this.lc_path.TabIndex = 142;
            this.lc_path.Text = " ";
            // 
            // lc_info
            // 
            this.lc_info.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_info.Location = new System.Drawing.Point(114, 418);
            this.lc_info.Name = "lc_info";
            this.lc_info.Size = new System.Drawing.Size(0, 20);
            this.lc_info.TabIndex = 143;
            // 
            // FrmQuickBid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 550);
            this.Controls.Add(this.lc_info);
            this.Controls.Add(this.lc_path);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btn_update);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lc_openimportfile1);
            this.Controls.Add(this.btn_exporttemplate);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.lc_record);
            this.Controls.Add(this.cmb_level);
            this.Controls.Add(this.cmb_media);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Name = "FrmQuickBid";
            this.Text = "快速调价";
            ((System.ComponentModel.ISupportInitialize)(this.cmb_level.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_media.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.se_value3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_filtValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_value2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_value1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_level;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_media;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lc_record;
        private DevExpress.XtraEditors.LabelControl lc_openimportfile1;
        private DevExpress.XtraEditors.LabelControl btn_exporttemplate;
        private DevExpress.XtraEditors.SimpleButton btn_import;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_addType2;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_addType1;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_addType3;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.SimpleButton btn_update;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.SpinEdit se_value1;
        private DevExpress.XtraEditors.SpinEdit se_value3;
        private DevExpress.XtraEditors.SpinEdit se_filtValue;
        private DevExpress.XtraEditors.SpinEdit se_value2;
        private DevExpress.XtraEditors.LabelControl lc_path;
        private DevExpress.XtraEditors.LabelControl lc_info;
    }
}

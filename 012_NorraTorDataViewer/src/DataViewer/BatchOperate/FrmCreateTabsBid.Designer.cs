namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    partial class FrmCreateTabsBid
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cmb_media = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.se_value2 = new DevExpress.XtraEditors.SpinEdit();
            this.se_value1 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cmb_addType2 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmb_addType1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.panelTabs = new System.Windows.Forms.Panel();
            this.dgViewTabs = new System.Windows.Forms.DataGridView();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            this.txtLimit = new DevExpress.XtraEditors.TextEdit();
            this.lcLimit = new DevExpress.XtraEditors.LabelControl();
            this.selectAccTabsBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_media.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_value2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_value1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.panelTabs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewTabs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLimit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmb_media
            // 
            this.cmb_media.EditValue = 1;
            this.cmb_media.Location = new System.Drawing.Point(113, 24);
            this.cmb_media.Name = "cmb_media";
            this.cmb_media.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmb_media.Properties.Appearance.Options.UseFont = true;
            this.cmb_media.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmb_media.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_media.Properties.AppearanceFocused.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmb_media.Properties.AppearanceFocused.Options.UseFont = true;
            this.cmb_media.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_media.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("百度搜索账户", 1, -1)});
            this.cmb_media.Size = new System.Drawing.Size(192, 24);
            this.cmb_media.TabIndex = 11;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelControl3.Location = new System.Drawing.Point(34, 55);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(56, 20);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "操作层级";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelControl1.Location = new System.Drawing.Point(34, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(56, 20);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "媒体类型";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelControl2.Location = new System.Drawing.Point(34, 96);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 20);
            this.labelControl2.TabIndex = 13;
            this.labelControl2.Text = "调价标签";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelControl4.Location = new System.Drawing.Point(41, 297);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(56, 20);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "调价规则";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelControl6.Location = new System.Drawing.Point(127, 297);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(280, 20);
            this.labelControl6.TabIndex = 16;
            this.labelControl6.Text = "将带选中标签的关键词出价按下面规则调整：";
            // 
            // se_value2
            // 
            this.se_value2.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.se_value2.Location = new System.Drawing.Point(289, 362);
            this.se_value2.Name = "se_value2";
            this.se_value2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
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
            this.se_value2.TabIndex = 164;
            // 
            // se_value1
            // 
            this.se_value1.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.se_value1.Location = new System.Drawing.Point(289, 330);
            this.se_value1.Name = "se_value1";
            this.se_value1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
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
            this.se_value1.TabIndex = 163;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelControl9.Location = new System.Drawing.Point(403, 362);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(325, 20);
            this.labelControl9.TabIndex = 159;
            this.labelControl9.Text = "%（输入范围0~1000.结果按四舍五入保留2位小数）";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelControl8.Location = new System.Drawing.Point(403, 330);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(14, 20);
            this.labelControl8.TabIndex = 158;
            this.labelControl8.Text = "元";
            // 
            // cmb_addType2
            // 
            this.cmb_addType2.EditValue = 1;
            this.cmb_addType2.Location = new System.Drawing.Point(205, 362);
            this.cmb_addType2.Name = "cmb_addType2";
            this.cmb_addType2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmb_addType2.Properties.Appearance.Options.UseFont = true;
            this.cmb_addType2.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmb_addType2.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_addType2.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmb_addType2.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_addType2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_addType2.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("上涨", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("下降", 2, -1)});
            this.cmb_addType2.Size = new System.Drawing.Size(68, 24);
            this.cmb_addType2.TabIndex = 157;
            this.cmb_addType2.SelectedIndexChanged += new System.EventHandler(this.cmb_addType2_SelectedIndexChanged);
            // 
            // cmb_addType1
            // 
            this.cmb_addType1.EditValue = 1;
            this.cmb_addType1.Location = new System.Drawing.Point(205, 328);
            this.cmb_addType1.Name = "cmb_addType1";
            this.cmb_addType1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmb_addType1.Properties.Appearance.Options.UseFont = true;
            this.cmb_addType1.Properties.AppearanceDisabled.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmb_addType1.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmb_addType1.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmb_addType1.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmb_addType1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_addType1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("上涨", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("下降", 2, -1)});
            this.cmb_addType1.Size = new System.Drawing.Size(68, 24);
            this.cmb_addType1.TabIndex = 156;
            this.cmb_addType1.SelectedIndexChanged += new System.EventHandler(this.cmb_addType1_SelectedIndexChanged);
            // 
            // radioGroup1
            // 
            this.radioGroup1.EditValue = 1;
            this.radioGroup1.Location = new System.Drawing.Point(123, 324);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.Appearance.Options.UseFont = true;
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "按价格："),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "按百分比：")});
            this.radioGroup1.Size = new System.Drawing.Size(84, 67);
            this.radioGroup1.TabIndex = 155;
            this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
            // 
            // panelTabs
            // 
            this.panelTabs.AutoScroll = true;
            this.panelTabs.Controls.Add(this.dgViewTabs);
            this.panelTabs.Location = new System.Drawing.Point(113, 96);
            this.panelTabs.Margin = new System.Windows.Forms.Padding(2);
            this.panelTabs.Name = "panelTabs";
            this.panelTabs.Size = new System.Drawing.Size(616, 197);
            this.panelTabs.TabIndex = 169;
            // 
            // dgViewTabs
            // 
            this.dgViewTabs.BackgroundColor = System.Drawing.Color.White;
            this.dgViewTabs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgViewTabs.ColumnHeadersVisible = false;
            this.dgViewTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgViewTabs.Location = new System.Drawing.Point(0, 0);
            this.dgViewTabs.Name = "dgViewTabs";
            this.dgViewTabs.RowHeadersVisible = false;
            this.dgViewTabs.RowTemplate.Height = 23;
            this.dgViewTabs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgViewTabs.Size = new System.Drawing.Size(616, 197);
            this.dgViewTabs.TabIndex = 1;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.Location = new System.Drawing.Point(639, 433);
            this.btn_cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(60, 20);
            this.btn_cancel.TabIndex = 171;
            this.btn_cancel.Text = "取   消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_confirm
            // 
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Location = new System.Drawing.Point(515, 433);
            this.btn_confirm.Margin = new System.Windows.Forms.Padding(2);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(60, 20);
            this.btn_confirm.TabIndex = 170;
            this.btn_confirm.Text = "确   定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // txtLimit
            // 
            this.txtLimit.Location = new System.Drawing.Point(205, 389);
            this.txtLimit.Margin = new System.Windows.Forms.Padding(2);
            this.txtLimit.Name = "txtLimit";
            this.txtLimit.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtLimit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtLimit.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtLimit.Properties.Appearance.Options.UseBackColor = true;
            this.txtLimit.Properties.Appearance.Options.UseFont = true;
            this.txtLimit.Properties.Appearance.Options.UseForeColor = true;
            this.txtLimit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txtLimit.Size = new System.Drawing.Size(80, 26);
            this.txtLimit.TabIndex = 174;
            // 
            // lcLimit
            // 
            this.lcLimit.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lcLimit.Location = new System.Drawing.Point(127, 391);
            this.lcLimit.Name = "lcLimit";
            this.lcLimit.Size = new System.Drawing.Size(56, 20);
            this.lcLimit.TabIndex = 175;
            this.lcLimit.Text = "上涨上限";
            // 
            // selectAccTabsBtn
            // 
            this.selectAccTabsBtn.Location = new System.Drawing.Point(113, 55);
            this.selectAccTabsBtn.Name = "selectAccTabsBtn";
            this.selectAccTabsBtn.Size = new System.Drawing.Size(106, 26);
            this.selectAccTabsBtn.TabIndex = 176;
            this.selectAccTabsBtn.Text = "选择账户及标签";
            this.selectAccTabsBtn.UseVisualStyleBackColor = true;
            this.selectAccTabsBtn.Click += new System.EventHandler(this.selectAccTabsBtn_Click);
            // 
            // FrmCreateTabsBid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 503);
            this.Controls.Add(this.selectAccTabsBtn);
            this.Controls.Add(this.lcLimit);
            this.Controls.Add(this.txtLimit);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.panelTabs);
            this.Controls.Add(this.se_value2);
            this.Controls.Add(this.se_value1);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.cmb_addType2);
            this.Controls.Add(this.cmb_addType1);
            this.Controls.Add(this.radioGroup1);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.cmb_media);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmCreateTabsBid";
            this.Text = "标签调价";
            this.Load += new System.EventHandler(this.FrmCreateTabsBid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmb_media.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_value2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_value1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_addType1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.panelTabs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgViewTabs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLimit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_media;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SpinEdit se_value2;
        private DevExpress.XtraEditors.SpinEdit se_value1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_addType2;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_addType1;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private System.Windows.Forms.Panel panelTabs;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
        private DevExpress.XtraEditors.TextEdit txtLimit;
        private DevExpress.XtraEditors.LabelControl lcLimit;
        private System.Windows.Forms.Button selectAccTabsBtn;
        private System.Windows.Forms.DataGridView dgViewTabs;
    }
}

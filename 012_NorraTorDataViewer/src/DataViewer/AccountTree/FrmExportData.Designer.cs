namespace NorraTor.DataViewer.DataViewer.AccountTree
{
    partial class FrmExportData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportData));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.chkPlan = new System.Windows.Forms.CheckBox();
            this.chkUnit = new System.Windows.Forms.CheckBox();
            this.chkKeyword = new System.Windows.Forms.CheckBox();
            this.chkCreative = new System.Windows.Forms.CheckBox();
            this.btnCancel = new NorraTor.Controls.ImgButton();
            this.btnOK = new NorraTor.Controls.ImgButton();
            this.label2 = new System.Windows.Forms.Label();
            this.filetype = new System.Windows.Forms.ComboBox();
            this.reviewCheck_export = new System.Windows.Forms.CheckBox();
            this.chkAccount = new System.Windows.Forms.CheckBox();
            this.cmb_merge = new System.Windows.Forms.CheckBox();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.checkNoneLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.checkAllLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.googleCheck = new DevExpress.XtraEditors.CheckEdit();
            this.sogouCheck = new DevExpress.XtraEditors.CheckEdit();
            this.qihooCheck = new DevExpress.XtraEditors.CheckEdit();
            this.baiduCheck = new DevExpress.XtraEditors.CheckEdit();
            this.allCheck = new DevExpress.XtraEditors.CheckEdit();
            this.agAccountTree = new NorraTor.DataViewer.AccountTree.AGAccountTree();
            this.smCheck = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.googleCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogouCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qihooCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baiduCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkPlan
            // 
            this.chkPlan.AutoSize = true;
            this.chkPlan.Checked = true;
            this.chkPlan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPlan.Location = new System.Drawing.Point(80, 259);
            this.chkPlan.Name = "chkPlan";
            this.chkPlan.Size = new System.Drawing.Size(48, 16);
            this.chkPlan.TabIndex = 120;
            this.chkPlan.Text = "计划";
            this.chkPlan.UseVisualStyleBackColor = true;
            // 
            // chkUnit
            // 
            this.chkUnit.AutoSize = true;
            this.chkUnit.Checked = true;
            this.chkUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUnit.Location = new System.Drawing.Point(134, 259);
            this.chkUnit.Name = "chkUnit";
            this.chkUnit.Size = new System.Drawing.Size(48, 16);
            this.chkUnit.TabIndex = 121;
            this.chkUnit.Text = "单元";
            this.chkUnit.UseVisualStyleBackColor = true;
            // 
            // chkKeyword
            // 
            this.chkKeyword.AutoSize = true;
            this.chkKeyword.Checked = true;
            this.chkKeyword.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKeyword.Location = new System.Drawing.Point(194, 259);
            this.chkKeyword.Name = "chkKeyword";
            this.chkKeyword.Size = new System.Drawing.Size(60, 16);
            this.chkKeyword.TabIndex = 122;
            this.chkKeyword.Text = "关键词";
            this.chkKeyword.UseVisualStyleBackColor = true;
            // 
            // chkCreative
            // 
            this.chkCreative.AutoSize = true;
            this.chkCreative.Checked = true;
            this.chkCreative.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreative.Location = new System.Drawing.Point(260, 259);
            this.chkCreative.Name = "chkCreative";
            this.chkCreative.Size = new System.Drawing.Size(48, 16);
            this.chkCreative.TabIndex = 123;
            this.chkCreative.Text = "创意";
            this.chkCreative.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage")));
            this.btnCancel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage_Move")));
            this.btnCancel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage_Selected")));
            this.btnCancel.ControlSize = new System.Drawing.Size(87, 26);
            this.btnCancel.LeftImage = null;
            this.btnCancel.LeftImage_Move = null;
            this.btnCancel.LeftImage_Selected = null;
            this.btnCancel.Location = new System.Drawing.Point(312, 376);
            this.btnCancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCancel.MainText = "取消";
            this.btnCancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.MainTextPaddingLeft = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 125;
            this.btnCancel.ThisControlSelected = false;
            this.btnCancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnCancel_ControlSelected);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage")));
            this.btnOK.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Move")));
            this.btnOK.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Selected")));
            this.btnOK.ControlSize = new System.Drawing.Size(87, 26);
            this.btnOK.LeftImage = null;
            this.btnOK.LeftImage_Move = null;
            this.btnOK.LeftImage_Selected = null;
            this.btnOK.Location = new System.Drawing.Point(193, 376);
            this.btnOK.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOK.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOK.MainText = "确定";
            this.btnOK.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.MainTextPaddingLeft = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 124;
            this.btnOK.ThisControlSelected = false;
            this.btnOK.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOK_ControlSelected);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(24, 317);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 12);
            this.label2.TabIndex = 126;
            this.label2.Text = "数据类型：";
            // 
            // filetype
            // 
            this.filetype.FormattingEnabled = true;
            this.filetype.Items.AddRange(new object[] {
            "Excel(*.xlsx)",
            "Excel97(*.xls)",
            "XLSM(*.xlsm)"});
            this.filetype.Location = new System.Drawing.Point(100, 314);
            this.filetype.Name = "filetype";
            this.filetype.Size = new System.Drawing.Size(235, 20);
            this.filetype.TabIndex = 128;
            this.filetype.SelectedIndexChanged += new System.EventHandler(this.filetype_SelectedIndexChanged);
            // 
            // reviewCheck_export
            // 
            this.reviewCheck_export.AutoSize = true;
            this.reviewCheck_export.Location = new System.Drawing.Point(28, 286);
            this.reviewCheck_export.Name = "reviewCheck_export";
            this.reviewCheck_export.Size = new System.Drawing.Size(288, 16);
            this.reviewCheck_export.TabIndex = 129;
            this.reviewCheck_export.Text = "显示正在审核的url信息（360账户不支持此功能）";
            this.reviewCheck_export.UseVisualStyleBackColor = true;
            // 
            // chkAccount
            // 
            this.chkAccount.AutoSize = true;
            this.chkAccount.Checked = true;
            this.chkAccount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAccount.Location = new System.Drawing.Point(26, 259);
            this.chkAccount.Name = "chkAccount";
            this.chkAccount.Size = new System.Drawing.Size(48, 16);
            this.chkAccount.TabIndex = 130;
            this.chkAccount.Text = "账户";
            this.chkAccount.UseVisualStyleBackColor = true;
            // 
            // cmb_merge
            // 
            this.cmb_merge.AutoSize = true;
            this.cmb_merge.Location = new System.Drawing.Point(26, 340);
            this.cmb_merge.Name = "cmb_merge";
            this.cmb_merge.Size = new System.Drawing.Size(330, 16);
            this.cmb_merge.TabIndex = 131;
            this.cmb_merge.Text = "将导出内容合并到1个文件，仅支持账户、计划、单元文件";
            this.cmb_merge.UseVisualStyleBackColor = true;
            this.cmb_merge.CheckedChanged += new System.EventHandler(this.cmb_merge_CheckedChanged);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(374, 31);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::NorraTor.DataViewer.Properties.Resources.searchButtonEdit_Properties_Search, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.buttonEdit1.Properties.NullValuePrompt = "请输入关键词搜索";
            this.buttonEdit1.Size = new System.Drawing.Size(98, 22);
            this.buttonEdit1.TabIndex = 139;
            this.buttonEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.buttonEdit1_EditValueChanging);
            // 
            // checkNoneLink
            // 
            this.checkNoneLink.EditValue = "取消全选";
            this.checkNoneLink.Location = new System.Drawing.Point(412, 103);
            this.checkNoneLink.Name = "checkNoneLink";
            this.checkNoneLink.Properties.AllowFocused = false;
            this.checkNoneLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkNoneLink.Properties.Appearance.Options.UseFont = true;
            this.checkNoneLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkNoneLink.Size = new System.Drawing.Size(60, 24);
            this.checkNoneLink.TabIndex = 138;
            this.checkNoneLink.Tag = "none";
            // 
            // checkAllLink
            // 
            this.checkAllLink.EditValue = "全部选中";
            this.checkAllLink.Location = new System.Drawing.Point(412, 73);
            this.checkAllLink.Name = "checkAllLink";
            this.checkAllLink.Properties.AllowFocused = false;
            this.checkAllLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkAllLink.Properties.Appearance.Options.UseFont = true;
            this.checkAllLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkAllLink.Size = new System.Drawing.Size(60, 24);
            this.checkAllLink.TabIndex = 137;
            this.checkAllLink.Tag = "all";
            // 
            // googleCheck
            // 
            this.googleCheck.EditValue = true;
            this.googleCheck.Location = new System.Drawing.Point(251, 30);
            this.googleCheck.Name = "googleCheck";
            this.googleCheck.Properties.AllowFocused = false;
            this.googleCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.googleCheck.Properties.Appearance.Options.UseFont = true;
            this.googleCheck.Properties.AutoWidth = true;
            this.googleCheck.Properties.Caption = "谷歌账户";
            this.googleCheck.Size = new System.Drawing.Size(70, 21);
            this.googleCheck.TabIndex = 136;
            this.googleCheck.Tag = "2";
            // 
            // sogouCheck
            // 
            this.sogouCheck.EditValue = true;
            this.sogouCheck.Location = new System.Drawing.Point(198, 30);
            this.sogouCheck.Name = "sogouCheck";
            this.sogouCheck.Properties.AllowFocused = false;
            this.sogouCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sogouCheck.Properties.Appearance.Options.UseFont = true;
            this.sogouCheck.Properties.AutoWidth = true;
            this.sogouCheck.Properties.Caption = "搜狗";
            this.sogouCheck.Size = new System.Drawing.Size(46, 21);
            this.sogouCheck.TabIndex = 135;
            this.sogouCheck.Tag = "3";
            // 
            // qihooCheck
            // 
            this.qihooCheck.EditValue = true;
            this.qihooCheck.Location = new System.Drawing.Point(148, 30);
            this.qihooCheck.Name = "qihooCheck";
            this.qihooCheck.Properties.AllowFocused = false;
            this.qihooCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qihooCheck.Properties.Appearance.Options.UseFont = true;
            this.qihooCheck.Properties.AutoWidth = true;
            this.qihooCheck.Properties.Caption = "360";
            this.qihooCheck.Size = new System.Drawing.Size(43, 21);
            this.qihooCheck.TabIndex = 134;
            this.qihooCheck.Tag = "10";
            // 
            // baiduCheck
            // 
            this.baiduCheck.EditValue = true;
            this.baiduCheck.Location = new System.Drawing.Point(95, 30);
            this.baiduCheck.Name = "baiduCheck";
            this.baiduCheck.Properties.AllowFocused = false;
            this.baiduCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baiduCheck.Properties.Appearance.Options.UseFont = true;
            this.baiduCheck.Properties.AutoWidth = true;
            this.baiduCheck.Properties.Caption = "百度";
            this.baiduCheck.Size = new System.Drawing.Size(46, 21);
            this.baiduCheck.TabIndex = 133;
            this.baiduCheck.Tag = "1";
            // 
            // allCheck
            // 
            this.allCheck.EditValue = true;
            this.allCheck.Location = new System.Drawing.Point(18, 30);
            this.allCheck.Name = "allCheck";
            this.allCheck.Properties.AllowFocused = false;
            this.allCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allCheck.Properties.Appearance.Options.UseFont = true;
            this.allCheck.Properties.AutoWidth = true;
            this.allCheck.Properties.Caption = "全部媒体";
            this.allCheck.Size = new System.Drawing.Size(70, 21);
            this.allCheck.TabIndex = 132;
            this.allCheck.Tag = "0";
            // 
            // agAccountTree
            // 
            this.agAccountTree.AccTreeData = null;
            this.agAccountTree.AllowRecursiveNodeChecking = true;
            this.agAccountTree.CheckBoxes = true;
            this.agAccountTree.IsSelected = ((System.Collections.Generic.List<string>)(resources.GetObject("agAccountTree.IsSelected")));
            this.agAccountTree.Location = new System.Drawing.Point(14, 59);
            this.agAccountTree.Name = "agAccountTree";
            this.agAccountTree.Size = new System.Drawing.Size(385, 194);
            this.agAccountTree.TabIndex = 119;
            // 
            // smCheck
            // 
            this.smCheck.EditValue = true;
            this.smCheck.Location = new System.Drawing.Point(327, 30);
            this.smCheck.Name = "smCheck";
            this.smCheck.Properties.AllowFocused = false;
            this.smCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smCheck.Properties.Appearance.Options.UseFont = true;
            this.smCheck.Properties.AutoWidth = true;
            this.smCheck.Properties.Caption = "神马";
            this.smCheck.Size = new System.Drawing.Size(46, 21);
            this.smCheck.TabIndex = 140;
            this.smCheck.Tag = "15";
            this.smCheck.Visible = false;
            // 
            // FrmExportData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(481, 435);
            this.Controls.Add(this.smCheck);
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.checkNoneLink);
            this.Controls.Add(this.checkAllLink);
            this.Controls.Add(this.googleCheck);
            this.Controls.Add(this.sogouCheck);
            this.Controls.Add(this.qihooCheck);
            this.Controls.Add(this.baiduCheck);
            this.Controls.Add(this.allCheck);
            this.Controls.Add(this.cmb_merge);
            this.Controls.Add(this.chkAccount);
            this.Controls.Add(this.reviewCheck_export);
            this.Controls.Add(this.filetype);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkCreative);
            this.Controls.Add(this.chkKeyword);
            this.Controls.Add(this.chkUnit);
            this.Controls.Add(this.chkPlan);
            this.Controls.Add(this.agAccountTree);
            this.FormText = "数据导出";
            this.Name = "FrmExportData";
            this.Text = "数据导出";
            this.Load += new System.EventHandler(this.FrmExportData_Load);
            this.Controls.SetChildIndex(this.agAccountTree, 0);
            this.Controls.SetChildIndex(this.chkPlan, 0);
            this.Controls.SetChildIndex(this.chkUnit, 0);
            this.Controls.SetChildIndex(this.chkKeyword, 0);
            this.Controls.SetChildIndex(this.chkCreative, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.filetype, 0);
            this.Controls.SetChildIndex(this.reviewCheck_export, 0);
            this.Controls.SetChildIndex(this.chkAccount, 0);
            this.Controls.SetChildIndex(this.cmb_merge, 0);
            this.Controls.SetChildIndex(this.allCheck, 0);
            this.Controls.SetChildIndex(this.baiduCheck, 0);
            this.Controls.SetChildIndex(this.qihooCheck, 0);
            this.Controls.SetChildIndex(this.sogouCheck, 0);
            this.Controls.SetChildIndex(this.googleCheck, 0);
            this.Controls.SetChildIndex(this.checkAllLink, 0);
            this.Controls.SetChildIndex(this.checkNoneLink, 0);
            this.Controls.SetChildIndex(this.buttonEdit1, 0);
            this.Controls.SetChildIndex(this.smCheck, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.googleCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogouCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qihooCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baiduCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smCheck.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorraTor.DataViewer.AccountTree.AGAccountTree agAccountTree;
        private System.Windows.Forms.CheckBox chkPlan;
        private System.Windows.Forms.CheckBox chkUnit;
        private System.Windows.Forms.CheckBox chkKeyword;
        private System.Windows.Forms.CheckBox chkCreative;
        private NorraTor.Controls.ImgButton btnCancel;
        private NorraTor.Controls.ImgButton btnOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox filetype;
        private System.Windows.Forms.CheckBox reviewCheck_export;
        private System.Windows.Forms.CheckBox chkAccount;
        private System.Windows.Forms.CheckBox cmb_merge;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.HyperLinkEdit checkNoneLink;
        private DevExpress.XtraEditors.HyperLinkEdit checkAllLink;
        private DevExpress.XtraEditors.CheckEdit googleCheck;
        private DevExpress.XtraEditors.CheckEdit sogouCheck;
        private DevExpress.XtraEditors.CheckEdit qihooCheck;
        private DevExpress.XtraEditors.CheckEdit baiduCheck;
        private DevExpress.XtraEditors.CheckEdit allCheck;
        private DevExpress.XtraEditors.CheckEdit smCheck;
    }
}

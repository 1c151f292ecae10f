namespace NorraTor.DataViewer.DataViewer
{
    partial class FrmSelectAccount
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectAccount));
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkNoneLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.checkAllLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.column = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection();
            this.splitLineLabel = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkList)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit1.Location = new System.Drawing.Point(528, 7);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::NorraTor.DataViewer.Properties.Resources.searchButtonEdit_Properties_Search, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.buttonEdit1.Properties.NullValuePrompt = "请输入关键词搜索";
            this.buttonEdit1.Size = new System.Drawing.Size(143, 28);
            this.buttonEdit1.TabIndex = 23;
            this.buttonEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.buttonEdit1_EditValueChanging);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 17);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "显示：";
            // 
            // checkNoneLink
            // 
            this.checkNoneLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkNoneLink.EditValue = "取消全选";
            this.checkNoneLink.Location = new System.Drawing.Point(563, 74);
            this.checkNoneLink.Name = "checkNoneLink";
            this.checkNoneLink.Properties.AllowFocused = false;
            this.checkNoneLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkNoneLink.Properties.Appearance.Options.UseFont = true;
            this.checkNoneLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkNoneLink.Size = new System.Drawing.Size(92, 32);
            this.checkNoneLink.TabIndex = 26;
            this.checkNoneLink.Tag = "none";
            this.checkNoneLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.checkNoneLink_OpenLink);
            // 
            // checkAllLink
            // 
            this.checkAllLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAllLink.EditValue = "全部选中";
            this.checkAllLink.Location = new System.Drawing.Point(563, 44);
            this.checkAllLink.Name = "checkAllLink";
            this.checkAllLink.Properties.AllowFocused = false;
            this.checkAllLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkAllLink.Properties.Appearance.Options.UseFont = true;
            this.checkAllLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkAllLink.Size = new System.Drawing.Size(108, 32);
            this.checkAllLink.TabIndex = 25;
            this.checkAllLink.Tag = "all";
            this.checkAllLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.checkAllLink_OpenLink);
            // 
            // treeList
            // 
            this.treeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeList.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeList.Appearance.Row.Options.UseFont = true;
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.column});
            this.treeList.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeList.KeyFieldName = "Id";
            this.treeList.Location = new System.Drawing.Point(12, 53);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList.OptionsBehavior.AutoFocusNewNode = true;
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.ShowCheckBoxes = true;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowFocusedFrame = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.ParentFieldName = "Pid";
            this.treeList.PreviewFieldName = "Des";
            this.treeList.SelectImageList = this.imageCollection;
            this.treeList.Size = new System.Drawing.Size(519, 253);
            this.treeList.TabIndex = 24;
            // 
            // column
            // 
            this.column.Caption = "Des";
            this.column.FieldName = "Des";
            this.column.MinWidth = 65;
            this.column.Name = "column";
            this.column.Visible = true;
            this.column.VisibleIndex = 0;
            this.column.Width = 92;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "baidu.png");
            this.imageCollection.Images.SetKeyName(1, "google.png");
            this.imageCollection.Images.SetKeyName(2, "sogou.png");
            this.imageCollection.Images.SetKeyName(3, "plan_green.png");
            this.imageCollection.Images.SetKeyName(4, "plan_grey.png");
            this.imageCollection.Images.SetKeyName(5, "unit_green.png");
            this.imageCollection.Images.SetKeyName(6, "unit_grey.png");
            this.imageCollection.Images.SetKeyName(7, "qihoo.png");
            this.imageCollection.Images.SetKeyName(8, "shenma.png");
            // 
            // splitLineLabel
            // 
            this.splitLineLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitLineLabel.Appearance.BackColor = System.Drawing.Color.DarkGray;
            this.splitLineLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.splitLineLabel.Location = new System.Drawing.Point(-1, 319);
            this.splitLineLabel.Name = "splitLineLabel";
            this.splitLineLabel.Size = new System.Drawing.Size(687, 1);
            this.splitLineLabel.TabIndex = 27;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Appearance.Options.UseFont = true;
            this.cancelButton.Location = new System.Drawing.Point(596, 347);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 29;
            this.cancelButton.Text = "取消";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Appearance.Options.UseFont = true;
            this.okButton.Location = new System.Drawing.Point(484, 347);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 28;
            this.okButton.Text = "确定";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // checkList
            // 
            this.checkList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkList.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkList.Appearance.Options.UseFont = true;
            this.checkList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkList.CheckOnClick = true;
            this.checkList.HorzScrollStep = 1;
            this.checkList.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "全部媒体"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "百度"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "360"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "搜狗"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "谷歌账户")});
            this.checkList.Location = new System.Drawing.Point(72, 11);
            this.checkList.MultiColumn = true;
            this.checkList.Name = "checkList";
            this.checkList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.checkList.Size = new System.Drawing.Size(450, 36);
            this.checkList.TabIndex = 200;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.progressPanel1.Caption = "请稍等";
            this.progressPanel1.Description = "正在加载 ...";
            this.progressPanel1.Location = new System.Drawing.Point(202, 126);
            this.progressPanel1.LookAndFeel.SkinName = "VS2010";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(124, 66);
            this.progressPanel1.TabIndex = 31;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // FrmSelectAccount
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(688, 394);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.checkList);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.splitLineLabel);
            this.Controls.Add(this.checkNoneLink);
            this.Controls.Add(this.checkAllLink);
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSelectAccount";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "账户树";
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.HyperLinkEdit checkNoneLink;
        private DevExpress.XtraEditors.HyperLinkEdit checkAllLink;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn column;
        private DevExpress.XtraEditors.LabelControl splitLineLabel;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.CheckedListBoxControl checkList;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
    }
}

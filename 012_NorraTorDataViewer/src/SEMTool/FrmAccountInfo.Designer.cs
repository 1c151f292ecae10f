namespace NorraTor.DataViewer.SEMTool
{
    partial class FrmAccountInfo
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAccountInfo));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.cancelButton = new NorraTor.Controls.ImgButton();
            this.confirmButton = new NorraTor.Controls.ImgButton();
            this.accountTreeList = new DevExpress.XtraTreeList.TreeList();
            this.desColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelControl = new DevExpress.XtraEditors.LabelControl();
            this.searchButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.selectAllLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.selectNoneLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.warnLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.accountTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectAllLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectNoneLink.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.BodyImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BodyImage")));
            this.cancelButton.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("cancelButton.BodyImage_Move")));
            this.cancelButton.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("cancelButton.BodyImage_Selected")));
            this.cancelButton.ControlSize = new System.Drawing.Size(87, 26);
            this.cancelButton.LeftImage = null;
            this.cancelButton.LeftImage_Move = null;
            this.cancelButton.LeftImage_Selected = null;
            this.cancelButton.Location = new System.Drawing.Point(289, 295);
            this.cancelButton.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cancelButton.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.cancelButton.MainForeColor_Selected = System.Drawing.Color.Black;
            this.cancelButton.MainText = "取消";
            this.cancelButton.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cancelButton.MainTextPaddingLeft = 0;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(87, 26);
            this.cancelButton.TabIndex = 124;
            this.cancelButton.ThisControlSelected = false;
            this.cancelButton.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.cancelButton_ControlSelected);
            // 
            // confirmButton
            // 
            this.confirmButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.confirmButton.BackColor = System.Drawing.Color.Transparent;
            this.confirmButton.BodyImage = ((System.Drawing.Image)(resources.GetObject("confirmButton.BodyImage")));
            this.confirmButton.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("confirmButton.BodyImage_Move")));
            this.confirmButton.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("confirmButton.BodyImage_Selected")));
            this.confirmButton.ControlSize = new System.Drawing.Size(87, 26);
            this.confirmButton.LeftImage = null;
            this.confirmButton.LeftImage_Move = null;
            this.confirmButton.LeftImage_Selected = null;
            this.confirmButton.Location = new System.Drawing.Point(188, 295);
            this.confirmButton.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.confirmButton.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.confirmButton.MainForeColor_Selected = System.Drawing.Color.Black;
            this.confirmButton.MainText = "确定";
            this.confirmButton.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.confirmButton.MainTextPaddingLeft = 0;
            this.confirmButton.Name = "confirmButton";
            this.confirmButton.Size = new System.Drawing.Size(87, 26);
            this.confirmButton.TabIndex = 123;
            this.confirmButton.ThisControlSelected = false;
            this.confirmButton.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.confirmButton_ControlSelected);
            // 
            // accountTreeList
            // 
            this.accountTreeList.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.accountTreeList.Appearance.Row.Options.UseFont = true;
            this.accountTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.accountTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.desColumn});
            this.accountTreeList.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.accountTreeList.KeyFieldName = "Id";
            this.accountTreeList.Location = new System.Drawing.Point(12, 64);
            this.accountTreeList.Name = "accountTreeList";
            this.accountTreeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.accountTreeList.OptionsBehavior.AutoFocusNewNode = true;
            this.accountTreeList.OptionsBehavior.Editable = false;
            this.accountTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.accountTreeList.OptionsView.ShowCheckBoxes = true;
            this.accountTreeList.OptionsView.ShowColumns = false;
            this.accountTreeList.OptionsView.ShowFocusedFrame = false;
            this.accountTreeList.OptionsView.ShowHorzLines = false;
            this.accountTreeList.OptionsView.ShowIndicator = false;
            this.accountTreeList.OptionsView.ShowVertLines = false;
            this.accountTreeList.ParentFieldName = "ParentId";
            this.accountTreeList.Size = new System.Drawing.Size(356, 205);
            this.accountTreeList.TabIndex = 1;
            // 
            // desColumn
            // 
            this.desColumn.FieldName = "Des";
            this.desColumn.MinWidth = 49;
            this.desColumn.Name = "desColumn";
            this.desColumn.Visible = true;
            this.desColumn.VisibleIndex = 0;
            // 
            // labelControl
            // 
            this.labelControl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl.Location = new System.Drawing.Point(14, 38);
            this.labelControl.Name = "labelControl";
            this.labelControl.Size = new System.Drawing.Size(60, 17);
            this.labelControl.TabIndex = 125;
            this.labelControl.Text = "请选择账户";
            // 
            // searchButtonEdit
            // 
            this.searchButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButtonEdit.Location = new System.Drawing.Point(201, 34);
            this.searchButtonEdit.Name = "searchButtonEdit";
            this.searchButtonEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.searchButtonEdit.Properties.Appearance.Options.UseFont = true;
            this.searchButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.searchButtonEdit.Properties.EditValueChangedDelay = 500;
            this.searchButtonEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.searchButtonEdit.Size = new System.Drawing.Size(167, 24);
            this.searchButtonEdit.TabIndex = 126;
            this.searchButtonEdit.Tag = "edit";
            this.searchButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.searchButtonEdit_ButtonClick);
            this.searchButtonEdit.EditValueChanged += new System.EventHandler(this.searchButtonEdit_EditValueChanged);
            // 
            // selectAllLink
            // 
            this.selectAllLink.EditValue = "全部选择";
            this.selectAllLink.Location = new System.Drawing.Point(14, 276);
            this.selectAllLink.Name = "selectAllLink";
            this.selectAllLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectAllLink.Properties.Appearance.Options.UseFont = true;
            this.selectAllLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.selectAllLink.Size = new System.Drawing.Size(60, 22);
            this.selectAllLink.TabIndex = 127;
            this.selectAllLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.selectAllLink_OpenLink);
            // 
            // selectNoneLink
            // 
            this.selectNoneLink.EditValue = "全部取消";
            this.selectNoneLink.Location = new System.Drawing.Point(74, 276);
            this.selectNoneLink.Name = "selectNoneLink";
            this.selectNoneLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectNoneLink.Properties.Appearance.Options.UseFont = true;
            this.selectNoneLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.selectNoneLink.Size = new System.Drawing.Size(60, 22);
            this.selectNoneLink.TabIndex = 128;
            this.selectNoneLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.selectNoneLink_OpenLink);
            // 
            // warnLabel
            // 
            this.warnLabel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.warnLabel.Appearance.ForeColor = System.Drawing.Color.Red;
            this.warnLabel.Location = new System.Drawing.Point(14, 304);
            this.warnLabel.Name = "warnLabel";
            this.warnLabel.Size = new System.Drawing.Size(168, 17);
            this.warnLabel.TabIndex = 129;
            this.warnLabel.Text = "仅支持本地已下载的账户数据。";
            // 
            // FrmAccountInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 358);
            this.Controls.Add(this.warnLabel);
            this.Controls.Add(this.selectNoneLink);
            this.Controls.Add(this.selectAllLink);
            this.Controls.Add(this.searchButtonEdit);
            this.Controls.Add(this.labelControl);
            this.Controls.Add(this.accountTreeList);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.confirmButton);
            this.FormText = "账户信息";
            this.Name = "FrmAccountInfo";
            this.Text = "账户信息";
            this.Load += new System.EventHandler(this.FrmAccountInfo_Load);
            this.Controls.SetChildIndex(this.confirmButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.accountTreeList, 0);
            this.Controls.SetChildIndex(this.labelControl, 0);
            this.Controls.SetChildIndex(this.searchButtonEdit, 0);
            this.Controls.SetChildIndex(this.selectAllLink, 0);
            this.Controls.SetChildIndex(this.selectNoneLink, 0);
            this.Controls.SetChildIndex(this.warnLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.accountTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectAllLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectNoneLink.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Controls.ImgButton cancelButton;
        private Controls.ImgButton confirmButton;
        private DevExpress.XtraTreeList.TreeList accountTreeList;
        private DevExpress.XtraEditors.LabelControl labelControl;
        private DevExpress.XtraEditors.ButtonEdit searchButtonEdit;
        private DevExpress.XtraEditors.HyperLinkEdit selectAllLink;
        private DevExpress.XtraEditors.HyperLinkEdit selectNoneLink;
        private DevExpress.XtraEditors.LabelControl warnLabel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn desColumn;
    }
}

namespace NorraTor.DataViewer.DataViewer.Graph
{
    partial class AccountListControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountListControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.baiduCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.sougouCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.googleCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.check = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.icon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.account = new DevExpress.XtraGrid.Columns.GridColumn();
            this.type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.alllinkLabel = new System.Windows.Forms.LinkLabel();
            this.revreselinkLabel = new System.Windows.Forms.LinkLabel();
            this.showaccCheckedEdit = new DevExpress.XtraEditors.CheckEdit();
            this.confirmBtn = new NorraTor.Controls.ImgButton();
            this.cancelBtn = new NorraTor.Controls.ImgButton();
            this.searchButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.qihooCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.shenmaCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.baiduCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sougouCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.googleCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showaccCheckedEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qihooCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shenmaCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // baiduCheckEdit
            // 
            this.baiduCheckEdit.EditValue = true;
            this.baiduCheckEdit.Enabled = false;
            this.baiduCheckEdit.Location = new System.Drawing.Point(14, 4);
            this.baiduCheckEdit.Name = "baiduCheckEdit";
            this.baiduCheckEdit.Properties.Caption = "百度";
            this.baiduCheckEdit.Size = new System.Drawing.Size(53, 19);
            this.baiduCheckEdit.TabIndex = 1;
            this.baiduCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
            // 
            // sougouCheckEdit
            // 
            this.sougouCheckEdit.EditValue = true;
            this.sougouCheckEdit.Enabled = false;
            this.sougouCheckEdit.Location = new System.Drawing.Point(66, 5);
            this.sougouCheckEdit.Name = "sougouCheckEdit";
            this.sougouCheckEdit.Properties.Caption = "搜狗";
            this.sougouCheckEdit.Size = new System.Drawing.Size(53, 19);
            this.sougouCheckEdit.TabIndex = 1;
            this.sougouCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
            // 
            // googleCheckEdit
            // 
            this.googleCheckEdit.EditValue = true;
            this.googleCheckEdit.Enabled = false;
            this.googleCheckEdit.Location = new System.Drawing.Point(167, 5);
            this.googleCheckEdit.Name = "googleCheckEdit";
            this.googleCheckEdit.Properties.Caption = "谷歌";
            this.googleCheckEdit.Size = new System.Drawing.Size(53, 19);
            this.googleCheckEdit.TabIndex = 1;
            this.googleCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
            // 
            // gridControl1
            // 
            gridLevelNode1.RelationName = "Level1";
            this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl1.Location = new System.Drawing.Point(14, 32);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemPictureEdit1,
            this.repositoryItemImageComboBox1});
            this.gridControl1.Size = new System.Drawing.Size(460, 159);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.check,
            this.icon,
            this.account,
            this.type});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // check
            // 
            this.check.Caption = "选择";
            this.check.ColumnEdit = this.repositoryItemCheckEdit1;
            this.check.FieldName = "check";
            this.check.Name = "check";
            this.check.OptionsColumn.AllowMove = false;
            this.check.OptionsColumn.AllowSize = false;
            this.check.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.check.Visible = true;
            this.check.VisibleIndex = 0;
            this.check.Width = 35;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.QueryCheckStateByValue += new DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler(this.checkEdit1_QueryCheckStateByValue);
            this.repositoryItemCheckEdit1.QueryValueByCheckState += new DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler(this.checkEdit1_QueryValueByCheckState);
            // 
            // icon
            // 
            this.icon.AppearanceHeader.Options.UseTextOptions = true;
            this.icon.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.icon.Caption = "媒体";
            this.icon.ColumnEdit = this.repositoryItemImageComboBox1;
            this.icon.FieldName = "icon";
            this.icon.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.icon.Name = "icon";
            this.icon.OptionsColumn.AllowEdit = false;
            this.icon.OptionsColumn.AllowFocus = false;
            this.icon.OptionsColumn.AllowMove = false;
            this.icon.OptionsColumn.AllowSize = false;
            this.icon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.icon.Visible = true;
            this.icon.VisibleIndex = 1;
            this.icon.Width = 35;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4)});
            this.repositoryItemImageComboBox1.LargeImages = this.imageList1;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "baidu.png");
            this.imageList1.Images.SetKeyName(1, "google.png");
            this.imageList1.Images.SetKeyName(2, "sogou.png");
            this.imageList1.Images.SetKeyName(3, "qihoo.png");
            this.imageList1.Images.SetKeyName(4, "shenma.png");
            // 
            // account
            // 
            this.account.Caption = "账户";
            this.account.FieldName = "account";
            this.account.Name = "account";
            this.account.OptionsColumn.AllowEdit = false;
            this.account.Visible = true;
            this.account.VisibleIndex = 2;
            this.account.Width = 307;
            // 
            // type
            // 
            this.type.Caption = "账户类型";
            this.type.FieldName = "type";
            this.type.Name = "type";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.ErrorImage = null;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // alllinkLabel
            // 
            this.alllinkLabel.AutoSize = true;
            this.alllinkLabel.LinkColor = System.Drawing.Color.Black;
            this.alllinkLabel.Location = new System.Drawing.Point(20, 204);
            this.alllinkLabel.Name = "alllinkLabel";
            this.alllinkLabel.Size = new System.Drawing.Size(29, 12);
            this.alllinkLabel.TabIndex = 4;
            this.alllinkLabel.TabStop = true;
            this.alllinkLabel.Text = "全选";
            this.alllinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.alllinkLabel_LinkClicked);
            // 
            // revreselinkLabel
            // 
            this.revreselinkLabel.AutoSize = true;
            this.revreselinkLabel.LinkColor = System.Drawing.Color.Black;
            this.revreselinkLabel.Location = new System.Drawing.Point(69, 204);
            this.revreselinkLabel.Name = "revreselinkLabel";
            this.revreselinkLabel.Size = new System.Drawing.Size(29, 12);
            this.revreselinkLabel.TabIndex = 4;
            this.revreselinkLabel.TabStop = true;
            this.revreselinkLabel.Text = "反选";
            this.revreselinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.revreselinkLabel_LinkClicked);
            // 
            // showaccCheckedEdit
            // 
            this.showaccCheckedEdit.Location = new System.Drawing.Point(388, 199);
            this.showaccCheckedEdit.Name = "showaccCheckedEdit";
            this.showaccCheckedEdit.Properties.Caption = "显示已选账户";
            this.showaccCheckedEdit.Size = new System.Drawing.Size(98, 19);
            this.showaccCheckedEdit.TabIndex = 1;
            this.showaccCheckedEdit.CheckedChanged += new System.EventHandler(this.showaccCheckedEdit_CheckedChanged);
            // 
            // confirmBtn
            // 
            this.confirmBtn.BackColor = System.Drawing.Color.Transparent;
            this.confirmBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("confirmBtn.BodyImage")));
            this.confirmBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("confirmBtn.BodyImage_Move")));
            this.confirmBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("confirmBtn.BodyImage_Selected")));
            this.confirmBtn.ControlSize = new System.Drawing.Size(87, 26);
            this.confirmBtn.LeftImage = null;
            this.confirmBtn.LeftImage_Move = null;
            this.confirmBtn.LeftImage_Selected = null;
            this.confirmBtn.Location = new System.Drawing.Point(195, 225);
            this.confirmBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.confirmBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.confirmBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.confirmBtn.MainText = "确定";
            this.confirmBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.confirmBtn.MainTextPaddingLeft = 0;
            this.confirmBtn.Margin = new System.Windows.Forms.Padding(4);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new System.Drawing.Size(87, 26);
            this.confirmBtn.TabIndex = 117;
            this.confirmBtn.Tag = "";
            this.confirmBtn.ThisControlSelected = false;
            this.confirmBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.confirmBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.cancelBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("cancelBtn.BodyImage")));
            this.cancelBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("cancelBtn.BodyImage_Move")));
            this.cancelBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("cancelBtn.BodyImage_Selected")));
            this.cancelBtn.ControlSize = new System.Drawing.Size(87, 26);
            this.cancelBtn.LeftImage = null;
            this.cancelBtn.LeftImage_Move = null;
            this.cancelBtn.LeftImage_Selected = null;
            this.cancelBtn.Location = new System.Drawing.Point(311, 225);
            this.cancelBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cancelBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.cancelBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.cancelBtn.MainText = "取消";
            this.cancelBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cancelBtn.MainTextPaddingLeft = 0;
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(4);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(87, 26);
            this.cancelBtn.TabIndex = 118;
            this.cancelBtn.Tag = "";
            this.cancelBtn.ThisControlSelected = false;
            this.cancelBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.cancelBtn_Click);
            // 
            // searchButtonEdit
            // 
            this.searchButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButtonEdit.EditValue = "搜索账户";
            this.searchButtonEdit.Location = new System.Drawing.Point(330, 4);
            this.searchButtonEdit.Name = "searchButtonEdit";
            this.searchButtonEdit.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.searchButtonEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.searchButtonEdit.Properties.Appearance.Options.UseFont = true;
            this.searchButtonEdit.Properties.Appearance.Options.UseForeColor = true;
            this.searchButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("searchButtonEdit.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.searchButtonEdit.Properties.EditValueChangedDelay = 500;
            this.searchButtonEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.searchButtonEdit.Size = new System.Drawing.Size(179, 30);
            this.searchButtonEdit.TabIndex = 119;
            this.searchButtonEdit.Tag = "";
            this.searchButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.searchButtonEdit_ButtonClick);
            this.searchButtonEdit.EditValueChanged += new System.EventHandler(this.searchButtonEdit_EditValueChanged);
            this.searchButtonEdit.Enter += new System.EventHandler(this.searchButtonEdit_Enter);
            this.searchButtonEdit.Leave += new System.EventHandler(this.searchButtonEdit_Leave);
            // 
            // qihooCheckEdit
            // 
            this.qihooCheckEdit.EditValue = true;
            this.qihooCheckEdit.Enabled = false;
            this.qihooCheckEdit.Location = new System.Drawing.Point(118, 5);
            this.qihooCheckEdit.Name = "qihooCheckEdit";
            this.qihooCheckEdit.Properties.Caption = "360";
            this.qihooCheckEdit.Size = new System.Drawing.Size(53, 19);
            this.qihooCheckEdit.TabIndex = 1;
            this.qihooCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
            // 
            // shenmaCheckEdit
            // 
            this.shenmaCheckEdit.EditValue = true;
            this.shenmaCheckEdit.Location = new System.Drawing.Point(226, 5);
            this.shenmaCheckEdit.Name = "shenmaCheckEdit";
            this.shenmaCheckEdit.Properties.Caption = "神马";
            this.shenmaCheckEdit.Size = new System.Drawing.Size(70, 19);
            this.shenmaCheckEdit.TabIndex = 120;
            this.shenmaCheckEdit.Visible = false;
            this.shenmaCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
            // 
            // AccountListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.shenmaCheckEdit);
            this.Controls.Add(this.searchButtonEdit);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.confirmBtn);
            this.Controls.Add(this.revreselinkLabel);
            this.Controls.Add(this.alllinkLabel);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.showaccCheckedEdit);
            this.Controls.Add(this.qihooCheckEdit);
            this.Controls.Add(this.googleCheckEdit);
            this.Controls.Add(this.sougouCheckEdit);
            this.Controls.Add(this.baiduCheckEdit);
            this.Name = "AccountListControl";
            this.Size = new System.Drawing.Size(525, 328);
            this.VisibleChanged += new System.EventHandler(this.AccountListControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.baiduCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sougouCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.googleCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showaccCheckedEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qihooCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shenmaCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit baiduCheckEdit;
        private DevExpress.XtraEditors.CheckEdit sougouCheckEdit;
        private DevExpress.XtraEditors.CheckEdit googleCheckEdit;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.LinkLabel alllinkLabel;
        private System.Windows.Forms.LinkLabel revreselinkLabel;
        private DevExpress.XtraEditors.CheckEdit showaccCheckedEdit;
        private DevExpress.XtraGrid.Columns.GridColumn check;
        private DevExpress.XtraGrid.Columns.GridColumn account;
        private DevExpress.XtraGrid.Columns.GridColumn type;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private NorraTor.Controls.ImgButton confirmBtn;
        private NorraTor.Controls.ImgButton cancelBtn;
        private DevExpress.XtraGrid.Columns.GridColumn icon;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.ButtonEdit searchButtonEdit;
        private DevExpress.XtraEditors.CheckEdit qihooCheckEdit;
        private DevExpress.XtraEditors.CheckEdit shenmaCheckEdit;
    }
}

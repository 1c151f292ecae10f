namespace NorraTor.Controls
{
    partial class CheckAccountList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckAccountList));
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.checkAllLink = new System.Windows.Forms.LinkLabel();
            this.inverseCheckLink = new System.Windows.Forms.LinkLabel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.containerPanel = new System.Windows.Forms.Panel();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.col_media = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList = new System.Windows.Forms.ImageList();
            this.col_accname = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.col_accid = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.bottomPanel.SuspendLayout();
            this.containerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // checkAllLink
            // 
            this.checkAllLink.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.checkAllLink.AutoSize = true;
            this.checkAllLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkAllLink.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.checkAllLink.Location = new System.Drawing.Point(176, 8);
            this.checkAllLink.Name = "checkAllLink";
            this.checkAllLink.Size = new System.Drawing.Size(92, 27);
            this.checkAllLink.TabIndex = 0;
            this.checkAllLink.TabStop = true;
            this.checkAllLink.Text = "全部选择";
            this.toolTip.SetToolTip(this.checkAllLink, "全部选择");
            this.checkAllLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CheckAll_LinkClicked);
            // 
            // inverseCheckLink
            // 
            this.inverseCheckLink.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.inverseCheckLink.AutoSize = true;
            this.inverseCheckLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.inverseCheckLink.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.inverseCheckLink.Location = new System.Drawing.Point(239, 8);
            this.inverseCheckLink.Name = "inverseCheckLink";
            this.inverseCheckLink.Size = new System.Drawing.Size(92, 27);
            this.inverseCheckLink.TabIndex = 1;
            this.inverseCheckLink.TabStop = true;
            this.inverseCheckLink.Text = "全选取消";
            this.toolTip.SetToolTip(this.inverseCheckLink, "全选取消");
            this.inverseCheckLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InverseCheck_LinkClicked);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.inverseCheckLink);
            this.bottomPanel.Controls.Add(this.checkAllLink);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 209);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(303, 35);
            this.bottomPanel.TabIndex = 1;
            // 
            // containerPanel
            // 
            this.containerPanel.AutoScroll = true;
            this.containerPanel.Controls.Add(this.treeList);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(303, 209);
            this.containerPanel.TabIndex = 2;
            // 
            // treeList
            // 
            this.treeList.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeList.Appearance.Row.Options.UseFont = true;
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.col_media,
            this.col_accname,
            this.col_accid});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeList.KeyFieldName = "NodeId";
            this.treeList.Location = new System.Drawing.Point(0, 0);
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
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemPictureEdit1,
            this.repositoryItemImageComboBox1});
            this.treeList.Size = new System.Drawing.Size(303, 209);
            this.treeList.TabIndex = 2;
            // 
            // col_media
            // 
            this.col_media.Caption = "media";
            this.col_media.ColumnEdit = this.repositoryItemImageComboBox1;
            this.col_media.FieldName = "Media";
            this.col_media.MinWidth = 32;
            this.col_media.Name = "col_media";
            this.col_media.OptionsColumn.AllowEdit = false;
            this.col_media.Visible = true;
            this.col_media.VisibleIndex = 0;
            this.col_media.Width = 32;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 15, 10)});
            this.repositoryItemImageComboBox1.LargeImages = this.imageList;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.ReadOnly = true;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "baidu.png");
            this.imageList.Images.SetKeyName(1, "google.png");
            this.imageList.Images.SetKeyName(2, "sogou.png");
            this.imageList.Images.SetKeyName(3, "qihoo.png");
            this.imageList.Images.SetKeyName(4, "14.png");
            this.imageList.Images.SetKeyName(5, "6.png");
            this.imageList.Images.SetKeyName(6, "5.png");
            this.imageList.Images.SetKeyName(7, "4.png");
            this.imageList.Images.SetKeyName(8, "11.png");
            this.imageList.Images.SetKeyName(9, "13.png");
            this.imageList.Images.SetKeyName(10, "15.png");
            this.imageList.Images.SetKeyName(11, "edm.png");
            this.imageList.Images.SetKeyName(12, "8.png");
            // 
            // col_accname
            // 
            this.col_accname.Caption = "accname";
            this.col_accname.FieldName = "Accname";
            this.col_accname.MinWidth = 16;
            this.col_accname.Name = "col_accname";
            this.col_accname.Visible = true;
            this.col_accname.VisibleIndex = 1;
            this.col_accname.Width = 270;
            // 
            // col_accid
            // 
            this.col_accid.FieldName = "Accid";
            this.col_accid.Name = "col_accid";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // CheckAccountList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.containerPanel);
            this.Controls.Add(this.bottomPanel);
            this.Name = "CheckAccountList";
            this.Size = new System.Drawing.Size(303, 244);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.containerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.LinkLabel checkAllLink;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel containerPanel;
        private System.Windows.Forms.LinkLabel inverseCheckLink;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col_media;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col_accname;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col_accid;
    }
}

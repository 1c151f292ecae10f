namespace NorraTor.DataViewer.TrackPath
{
    partial class Pplan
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pplan));
            this.cmbplanAccid = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridplan = new DevExpress.XtraGrid.GridControl();
            this.gridViewPlan = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PMedia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.PcurAccname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PplanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.iptSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.progressImage = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.picProgress = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmbplanAccid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridplan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.progressImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbplanAccid
            // 
            this.cmbplanAccid.AutoHeight = false;
            this.cmbplanAccid.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbplanAccid.Name = "cmbplanAccid";
            // 
            // gridplan
            // 
            this.gridplan.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridplan.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridplan.EmbeddedNavigator.TextStringFormat = " {0} / {1}";
            this.gridplan.Location = new System.Drawing.Point(1, 56);
            this.gridplan.MainView = this.gridViewPlan;
            this.gridplan.Name = "gridplan";
            this.gridplan.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.gridplan.Size = new System.Drawing.Size(452, 313);
            this.gridplan.TabIndex = 1;
            this.gridplan.UseEmbeddedNavigator = true;
            this.gridplan.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPlan,
            this.gridView2});
            // 
            // gridViewPlan
            // 
            this.gridViewPlan.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.gridViewPlan.Appearance.FocusedCell.BackColor2 = System.Drawing.Color.White;
            this.gridViewPlan.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewPlan.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.PMedia,
            this.PcurAccname,
            this.PplanName});
            this.gridViewPlan.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewPlan.GridControl = this.gridplan;
            this.gridViewPlan.Name = "gridViewPlan";
            this.gridViewPlan.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewPlan.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewPlan.OptionsView.ColumnAutoWidth = false;
            this.gridViewPlan.OptionsView.ShowGroupPanel = false;
            this.gridViewPlan.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewPlan_RowClick);
            this.gridViewPlan.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewPlan_RowCellClick);
            // 
            // PMedia
            // 
            this.PMedia.AppearanceHeader.Options.UseTextOptions = true;
            this.PMedia.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PMedia.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PMedia.Caption = "媒体";
            this.PMedia.ColumnEdit = this.repositoryItemImageComboBox1;
            this.PMedia.FieldName = "Media";
            this.PMedia.Name = "PMedia";
            this.PMedia.OptionsColumn.AllowEdit = false;
            this.PMedia.OptionsColumn.AllowMove = false;
            this.PMedia.OptionsColumn.AllowShowHide = false;
            this.PMedia.Visible = true;
            this.PMedia.VisibleIndex = 0;
            this.PMedia.Width = 35;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 15, 4)});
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
            // PcurAccname
            // 
            this.PcurAccname.AppearanceHeader.Options.UseTextOptions = true;
            this.PcurAccname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PcurAccname.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PcurAccname.Caption = "账户";
            this.PcurAccname.ColumnEdit = this.cmbplanAccid;
            this.PcurAccname.FieldName = "accid";
            this.PcurAccname.Name = "PcurAccname";
            this.PcurAccname.OptionsColumn.AllowEdit = false;
            this.PcurAccname.OptionsColumn.AllowMove = false;
            this.PcurAccname.OptionsColumn.AllowShowHide = false;
            this.PcurAccname.Visible = true;
            this.PcurAccname.VisibleIndex = 1;
            this.PcurAccname.Width = 170;
            // 
            // PplanName
            // 
            this.PplanName.AppearanceHeader.Options.UseTextOptions = true;
            this.PplanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PplanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PplanName.Caption = "计划";
            this.PplanName.FieldName = "des1";
            this.PplanName.Name = "PplanName";
            this.PplanName.OptionsColumn.AllowEdit = false;
            this.PplanName.OptionsColumn.AllowMove = false;
            this.PplanName.OptionsColumn.AllowShowHide = false;
            this.PplanName.Visible = true;
            this.PplanName.VisibleIndex = 2;
            this.PplanName.Width = 220;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridplan;
            this.gridView2.Name = "gridView2";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(284, 374);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 2;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(369, 374);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // iptSearch
            // 
            this.iptSearch.ImeMode = System.Windows.Forms.ImeMode.On;
            this.iptSearch.Location = new System.Drawing.Point(45, 30);
            this.iptSearch.Name = "iptSearch";
            this.iptSearch.Size = new System.Drawing.Size(151, 28);
            this.iptSearch.TabIndex = 4;
            this.iptSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.iptSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(207, 28);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "搜索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "计划";
            // 
            // progressImage
            // 
            this.progressImage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.progressImage.Controls.Add(this.label2);
            this.progressImage.Controls.Add(this.picProgress);
            this.progressImage.Location = new System.Drawing.Point(141, 180);
            this.progressImage.Name = "progressImage";
            this.progressImage.Size = new System.Drawing.Size(152, 30);
            this.progressImage.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(41, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "正在获取数据";
            // 
            // picProgress
            // 
            this.picProgress.BackColor = System.Drawing.Color.Transparent;
            this.picProgress.Dock = System.Windows.Forms.DockStyle.Left;
            this.picProgress.Image = ((System.Drawing.Image)(resources.GetObject("picProgress.Image")));
            this.picProgress.Location = new System.Drawing.Point(0, 0);
            this.picProgress.Name = "picProgress";
            this.picProgress.Size = new System.Drawing.Size(37, 30);
            this.picProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picProgress.TabIndex = 4;
            this.picProgress.TabStop = false;
            // 
            // Pplan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(454, 428);
            this.Controls.Add(this.progressImage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.iptSearch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.gridplan);
            this.FormText = "设置信息";
            this.MaximumSize = new System.Drawing.Size(454, 428);
            this.MinimumSize = new System.Drawing.Size(454, 428);
            this.Name = "Pplan";
            this.Text = "设置信息";
            this.Load += new System.EventHandler(this.Pplan_Load);
            this.Controls.SetChildIndex(this.gridplan, 0);
            this.Controls.SetChildIndex(this.btnConfirm, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.iptSearch, 0);
            this.Controls.SetChildIndex(this.btnSearch, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.progressImage, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cmbplanAccid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridplan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.progressImage.ResumeLayout(false);
            this.progressImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridplan;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPlan;
        private DevExpress.XtraGrid.Columns.GridColumn PcurAccname;
        private DevExpress.XtraGrid.Columns.GridColumn PplanName;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox iptSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel progressImage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox picProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbplanAccid;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn PMedia;
    }
}

namespace NorraTor.DataViewer.TrackPath
{
    partial class Punit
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Punit));
            this.gridunit = new DevExpress.XtraGrid.GridControl();
            this.gridViewUnit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PMedia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.UcurAccname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbUnitaccid = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.UplanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbUnitdes1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.UunitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.iptSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.progressImage = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.picProgress = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridunit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUnitaccid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUnitdes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            this.progressImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // gridunit
            // 
            this.gridunit.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridunit.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridunit.EmbeddedNavigator.TextStringFormat = " {0}/ {1}";
            this.gridunit.Location = new System.Drawing.Point(2, 60);
            this.gridunit.MainView = this.gridViewUnit;
            this.gridunit.Name = "gridunit";
            this.gridunit.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox2,
            this.cmbUnitdes1,
            this.cmbUnitaccid,
            this.repositoryItemImageComboBox1});
            this.gridunit.Size = new System.Drawing.Size(467, 344);
            this.gridunit.TabIndex = 1;
            this.gridunit.UseEmbeddedNavigator = true;
            this.gridunit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUnit});
            // 
            // gridViewUnit
            // 
            this.gridViewUnit.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.PMedia,
            this.UcurAccname,
            this.UplanName,
            this.UunitName});
            this.gridViewUnit.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewUnit.GridControl = this.gridunit;
            this.gridViewUnit.Name = "gridViewUnit";
            this.gridViewUnit.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewUnit.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewUnit.OptionsSelection.MultiSelect = true;
            this.gridViewUnit.OptionsView.ColumnAutoWidth = false;
            this.gridViewUnit.OptionsView.ShowGroupPanel = false;
            this.gridViewUnit.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewUnit_RowClick);
            this.gridViewUnit.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewUnit_RowCellClick);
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
            // UcurAccname
            // 
            this.UcurAccname.AppearanceHeader.Options.UseTextOptions = true;
            this.UcurAccname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UcurAccname.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.UcurAccname.Caption = "账户";
            this.UcurAccname.ColumnEdit = this.cmbUnitaccid;
            this.UcurAccname.FieldName = "accid";
            this.UcurAccname.Name = "UcurAccname";
            this.UcurAccname.OptionsColumn.AllowEdit = false;
            this.UcurAccname.OptionsColumn.AllowMove = false;
            this.UcurAccname.OptionsColumn.AllowShowHide = false;
            this.UcurAccname.Visible = true;
            this.UcurAccname.VisibleIndex = 1;
            this.UcurAccname.Width = 150;
            // 
            // cmbUnitaccid
            // 
            this.cmbUnitaccid.AutoHeight = false;
            this.cmbUnitaccid.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbUnitaccid.Name = "cmbUnitaccid";
            // 
            // UplanName
            // 
            this.UplanName.AppearanceHeader.Options.UseTextOptions = true;
            this.UplanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UplanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.UplanName.Caption = "计划";
            this.UplanName.ColumnEdit = this.cmbUnitdes1;
            this.UplanName.FieldName = "src1";
            this.UplanName.Name = "UplanName";
            this.UplanName.OptionsColumn.AllowEdit = false;
            this.UplanName.OptionsColumn.AllowMove = false;
            this.UplanName.OptionsColumn.AllowShowHide = false;
            this.UplanName.Visible = true;
            this.UplanName.VisibleIndex = 2;
            this.UplanName.Width = 132;
            // 
            // cmbUnitdes1
            // 
            this.cmbUnitdes1.AutoHeight = false;
            this.cmbUnitdes1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbUnitdes1.Name = "cmbUnitdes1";
            // 
            // UunitName
            // 
            this.UunitName.AppearanceHeader.Options.UseTextOptions = true;
            this.UunitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UunitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.UunitName.Caption = "单元";
            this.UunitName.FieldName = "des2";
            this.UunitName.Name = "UunitName";
            this.UunitName.OptionsColumn.AllowEdit = false;
            this.UunitName.OptionsColumn.AllowMove = false;
            this.UunitName.OptionsColumn.AllowShowHide = false;
            this.UunitName.Visible = true;
            this.UunitName.VisibleIndex = 3;
            this.UunitName.Width = 132;
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.AutoHeight = false;
            this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // iptSearch
            // 
            this.iptSearch.ImeMode = System.Windows.Forms.ImeMode.On;
            this.iptSearch.Location = new System.Drawing.Point(54, 33);
            this.iptSearch.Name = "iptSearch";
            this.iptSearch.Size = new System.Drawing.Size(164, 28);
            this.iptSearch.TabIndex = 2;
            this.iptSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.iptSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(232, 32);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "搜索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(302, 410);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 4;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(387, 411);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "单元";
            // 
            // progressImage
            // 
            this.progressImage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.progressImage.Controls.Add(this.label2);
            this.progressImage.Controls.Add(this.picProgress);
            this.progressImage.Location = new System.Drawing.Point(155, 216);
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
            // Punit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(470, 464);
            this.Controls.Add(this.progressImage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.iptSearch);
            this.Controls.Add(this.gridunit);
            this.Controls.Add(this.btnSearch);
            this.FormText = "设置信息";
            this.MaximumSize = new System.Drawing.Size(470, 464);
            this.MinimumSize = new System.Drawing.Size(470, 464);
            this.Name = "Punit";
            this.Text = "设置信息";
            this.Load += new System.EventHandler(this.Punit_Load);
            this.Controls.SetChildIndex(this.btnSearch, 0);
            this.Controls.SetChildIndex(this.gridunit, 0);
            this.Controls.SetChildIndex(this.iptSearch, 0);
            this.Controls.SetChildIndex(this.btnConfirm, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.progressImage, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridunit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUnitaccid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUnitdes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            this.progressImage.ResumeLayout(false);
            this.progressImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridunit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewUnit;
        private DevExpress.XtraGrid.Columns.GridColumn UcurAccname;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbUnitaccid;
        private DevExpress.XtraGrid.Columns.GridColumn UplanName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbUnitdes1;
        private DevExpress.XtraGrid.Columns.GridColumn UunitName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private System.Windows.Forms.TextBox iptSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel progressImage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox picProgress;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraGrid.Columns.GridColumn PMedia;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
    }
}

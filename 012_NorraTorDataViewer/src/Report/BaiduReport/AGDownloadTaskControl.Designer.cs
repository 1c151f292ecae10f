namespace NorraTor.DataViewer.Report.BaiduReport {
	partial class AGDownloadTaskControl {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AGDownloadTaskControl));
			this.grid = new DevExpress.XtraGrid.GridControl();
			this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.fileName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.newBuiltDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.reportTypeCN = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.reportGrainCN = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.accNames = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.statementTypeCN = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.reportTimeRange = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.downloadProgress = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.downloadStatus = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.fileSize = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.finishedTime = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.openFile = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.openLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.saveFile = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.saveLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.reportType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.reportGrain = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.statementType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.downloadTimeConsum = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.fileType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.errorMsg = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.isTemplate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.openLink)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.saveLink)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.First.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.Last.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.Next.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.NextPage.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.Prev.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
			this.grid.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.grid.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.MainView = this.bandedGridView;
			this.grid.Name = "grid";
			this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.repositoryItemProgressBar1,
            this.openLink,
            this.saveLink,
            this.repositoryItemTextEdit1,
            this.repositoryItemHyperLinkEdit1});
			this.grid.Size = new System.Drawing.Size(810, 403);
			this.grid.TabIndex = 0;
			this.grid.UseEmbeddedNavigator = true;
			this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
			// 
			// bandedGridView
			// 
			this.bandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand});
			this.bandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.fileName,
            this.newBuiltDate,
            this.reportType,
            this.reportGrain,
            this.accNames,
            this.statementType,
            this.reportTimeRange,
            this.downloadProgress,
            this.downloadTimeConsum,
            this.downloadStatus,
            this.fileType,
            this.fileSize,
            this.finishedTime,
            this.errorMsg,
            this.isTemplate,
            this.reportTypeCN,
            this.reportGrainCN,
            this.statementTypeCN,
            this.openFile,
            this.saveFile});
			this.bandedGridView.GridControl = this.grid;
			this.bandedGridView.Name = "bandedGridView1";
			this.bandedGridView.OptionsFilter.AllowFilterEditor = false;
			this.bandedGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
			this.bandedGridView.OptionsSelection.MultiSelect = true;
			this.bandedGridView.OptionsView.ShowBands = false;
			this.bandedGridView.OptionsView.ShowGroupPanel = false;
			// 
			// gridBand
			// 
			this.gridBand.Caption = "gridBand1";
			this.gridBand.Columns.Add(this.fileName);
			this.gridBand.Columns.Add(this.newBuiltDate);
			this.gridBand.Columns.Add(this.reportTypeCN);
			this.gridBand.Columns.Add(this.reportGrainCN);
			this.gridBand.Columns.Add(this.accNames);
			this.gridBand.Columns.Add(this.statementTypeCN);
			this.gridBand.Columns.Add(this.reportTimeRange);
			this.gridBand.Columns.Add(this.downloadProgress);
			this.gridBand.Columns.Add(this.downloadStatus);
			this.gridBand.Columns.Add(this.fileSize);
			this.gridBand.Columns.Add(this.finishedTime);
			this.gridBand.Columns.Add(this.openFile);
			this.gridBand.Columns.Add(this.saveFile);
			this.gridBand.Name = "gridBand1";
			this.gridBand.Width = 1164;
			// 
			// fileName
			// 
			this.fileName.Caption = "报表名称";
			this.fileName.FieldName = "ReportName";
			this.fileName.Name = "fileName";
			this.fileName.OptionsColumn.AllowEdit = false;
			this.fileName.OptionsColumn.AllowFocus = false;
			this.fileName.OptionsColumn.AllowShowHide = false;
			this.fileName.OptionsColumn.FixedWidth = true;
			this.fileName.Visible = true;
			this.fileName.Width = 138;
			// 
			// newBuiltDate
			// 
			this.newBuiltDate.Caption = "生成时间";
			this.newBuiltDate.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm:ss ";
			this.newBuiltDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.newBuiltDate.FieldName = "NewBuiltDate";
			this.newBuiltDate.Name = "newBuiltDate";
			this.newBuiltDate.OptionsColumn.AllowEdit = false;
			this.newBuiltDate.OptionsColumn.AllowFocus = false;
			this.newBuiltDate.OptionsColumn.AllowShowHide = false;
			this.newBuiltDate.OptionsColumn.FixedWidth = true;
			this.newBuiltDate.Visible = true;
			this.newBuiltDate.Width = 107;
			// 
			// reportTypeCN
			// 
			this.reportTypeCN.Caption = "报表类型";
			this.reportTypeCN.FieldName = "ReportTypeCN";
			this.reportTypeCN.Name = "reportTypeCN";
			this.reportTypeCN.OptionsColumn.AllowEdit = false;
			this.reportTypeCN.OptionsColumn.AllowFocus = false;
			this.reportTypeCN.OptionsColumn.AllowShowHide = false;
			this.reportTypeCN.OptionsColumn.FixedWidth = true;
			this.reportTypeCN.Visible = true;
			this.reportTypeCN.Width = 81;
			// 
			// reportGrainCN
			// 
			this.reportGrainCN.Caption = "报表粒度";
			this.reportGrainCN.FieldName = "ReportGrainCN";
			this.reportGrainCN.Name = "reportGrainCN";
			this.reportGrainCN.OptionsColumn.AllowEdit = false;
			this.reportGrainCN.OptionsColumn.AllowFocus = false;
			this.reportGrainCN.OptionsColumn.AllowShowHide = false;
			this.reportGrainCN.OptionsColumn.FixedWidth = true;
			this.reportGrainCN.Visible = true;
			this.reportGrainCN.Width = 55;
			// 
			// accNames
			// 
			this.accNames.Caption = "报表范围";
			this.accNames.FieldName = "AccNames";
			this.accNames.Name = "accNames";
			this.accNames.OptionsColumn.AllowEdit = false;
			this.accNames.OptionsColumn.AllowFocus = false;
			this.accNames.OptionsColumn.AllowShowHide = false;
			this.accNames.OptionsColumn.FixedWidth = true;
			this.accNames.Visible = true;
			this.accNames.Width = 129;
			// 
			// statementTypeCN
			// 
			this.statementTypeCN.Caption = "时间粒度";
			this.statementTypeCN.FieldName = "StatementTypeCN";
			this.statementTypeCN.Name = "statementTypeCN";
			this.statementTypeCN.OptionsColumn.AllowEdit = false;
			this.statementTypeCN.OptionsColumn.AllowFocus = false;
			this.statementTypeCN.OptionsColumn.AllowShowHide = false;
			this.statementTypeCN.OptionsColumn.FixedWidth = true;
			this.statementTypeCN.Visible = true;
			this.statementTypeCN.Width = 56;
			// 
			// reportTimeRange
			// 
			this.reportTimeRange.Caption = "时间范围";
			this.reportTimeRange.FieldName = "ReportTimeRange";
			this.reportTimeRange.Name = "reportTimeRange";
			this.reportTimeRange.OptionsColumn.AllowEdit = false;
			this.reportTimeRange.OptionsColumn.AllowFocus = false;
			this.reportTimeRange.OptionsColumn.AllowShowHide = false;
			this.reportTimeRange.OptionsColumn.FixedWidth = true;
			this.reportTimeRange.Visible = true;
			this.reportTimeRange.Width = 125;
			// 
			// downloadProgress
			// 
			this.downloadProgress.Caption = "下载进度";
			this.downloadProgress.ColumnEdit = this.repositoryItemProgressBar1;
			this.downloadProgress.FieldName = "DownloadProgress";
			this.downloadProgress.Name = "downloadProgress";
			this.downloadProgress.OptionsColumn.AllowEdit = false;
			this.downloadProgress.OptionsColumn.AllowFocus = false;
			this.downloadProgress.OptionsColumn.AllowShowHide = false;
			this.downloadProgress.Visible = true;
			this.downloadProgress.Width = 121;
			// 
			// repositoryItemProgressBar1
			// 
			this.repositoryItemProgressBar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.repositoryItemProgressBar1.EditValueChangedDelay = 1;
			this.repositoryItemProgressBar1.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.repositoryItemProgressBar1.EndColor = System.Drawing.Color.Lime;
			this.repositoryItemProgressBar1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.repositoryItemProgressBar1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			this.repositoryItemProgressBar1.ShowTitle = true;
			this.repositoryItemProgressBar1.StartColor = System.Drawing.Color.Lime;
			this.repositoryItemProgressBar1.Step = 1;
			// 
			// downloadStatus
			// 
			this.downloadStatus.Caption = "下载状态";
			this.downloadStatus.ColumnEdit = this.repositoryItemImageComboBox1;
			this.downloadStatus.FieldName = "DownloadStatus";
			this.downloadStatus.Name = "downloadStatus";
			this.downloadStatus.OptionsColumn.AllowFocus = false;
			this.downloadStatus.OptionsColumn.AllowShowHide = false;
			this.downloadStatus.OptionsColumn.FixedWidth = true;
			this.downloadStatus.Visible = true;
			this.downloadStatus.Width = 98;
			// 
			// repositoryItemImageComboBox1
			// 
			this.repositoryItemImageComboBox1.AutoHeight = false;
			this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("未开始", "unBegin", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("等待下载", "wait", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("正在下载", "downloading", 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("已完成", "finished", 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("下载失败", "fail", 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("等待服务器生成", "waitserverbuilt", 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("取消下载", "canceldownload", 6)});
			this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
			this.repositoryItemImageComboBox1.SmallImages = this.imageList1;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "等待-01.png");
			this.imageList1.Images.SetKeyName(1, "开始1-01.png");
			this.imageList1.Images.SetKeyName(2, "删除-01.png");
			this.imageList1.Images.SetKeyName(3, "下载中-01.png");
			this.imageList1.Images.SetKeyName(4, "已完成-01.png");
			this.imageList1.Images.SetKeyName(5, "等待服务器生成.png");
			this.imageList1.Images.SetKeyName(6, "取消下载-01-01.png");
			// 
			// fileSize
			// 
			this.fileSize.Caption = "大小";
			this.fileSize.FieldName = "FileSize";
			this.fileSize.Name = "fileSize";
			this.fileSize.OptionsColumn.AllowEdit = false;
			this.fileSize.OptionsColumn.AllowFocus = false;
			this.fileSize.OptionsColumn.AllowShowHide = false;
			this.fileSize.Visible = true;
			this.fileSize.Width = 77;
			// 
			// finishedTime
			// 
			this.finishedTime.Caption = "完成时间";
			this.finishedTime.FieldName = "FinishedTime";
			this.finishedTime.Name = "finishedTime";
			this.finishedTime.OptionsColumn.AllowEdit = false;
			this.finishedTime.OptionsColumn.AllowFocus = false;
			this.finishedTime.OptionsColumn.AllowShowHide = false;
			this.finishedTime.Visible = true;
			this.finishedTime.Width = 106;
			// 
			// openFile
			// 
			this.openFile.Caption = "查看报表";
			this.openFile.ColumnEdit = this.openLink;
			this.openFile.FieldName = "OpenFileLinkText";
			this.openFile.Name = "openFile";
			this.openFile.Visible = true;
			this.openFile.Width = 71;
			// 
			// openLink
			// 
			this.openLink.AutoHeight = false;
			this.openLink.Name = "openLink";
			this.openLink.Click += new System.EventHandler(this.openLink_Click);
			// 
			// saveFile
			// 
			this.saveFile.AppearanceCell.BorderColor = System.Drawing.Color.White;
			this.saveFile.Caption = "保存报表";
			this.saveFile.ColumnEdit = this.saveLink;
			this.saveFile.FieldName = "SaveAsFileLinkText";
			this.saveFile.Name = "saveFile";
			this.saveFile.Width = 86;
			// 
			// saveLink
			// 
			this.saveLink.AutoHeight = false;
			this.saveLink.Name = "saveLink";
			this.saveLink.Click += new System.EventHandler(this.saveLink_Click);
			// 
			// reportType
			// 
			this.reportType.Caption = "报表类型";
			this.reportType.FieldName = "ReportType";
			this.reportType.Name = "reportType";
			this.reportType.OptionsColumn.AllowEdit = false;
			this.reportType.OptionsColumn.AllowFocus = false;
			this.reportType.OptionsColumn.AllowShowHide = false;
			// 
			// reportGrain
			// 
			this.reportGrain.Caption = "报表粒度";
			this.reportGrain.FieldName = "ReportGrain";
			this.reportGrain.Name = "reportGrain";
			this.reportGrain.OptionsColumn.AllowEdit = false;
			this.reportGrain.OptionsColumn.AllowFocus = false;
			this.reportGrain.OptionsColumn.AllowShowHide = false;
			this.reportGrain.Width = 200;
			// 
			// statementType
			// 
			this.statementType.Caption = "时间粒度";
			this.statementType.FieldName = "StatementType";
			this.statementType.Name = "statementType";
			this.statementType.OptionsColumn.AllowEdit = false;
			this.statementType.OptionsColumn.AllowFocus = false;
			this.statementType.OptionsColumn.AllowShowHide = false;
			// 
			// downloadTimeConsum
			// 
			this.downloadTimeConsum.Caption = "下载时间";
			this.downloadTimeConsum.FieldName = "DownloadTimeConsum";
			this.downloadTimeConsum.Name = "downloadTimeConsum";
			this.downloadTimeConsum.OptionsColumn.AllowEdit = false;
			this.downloadTimeConsum.OptionsColumn.AllowFocus = false;
			this.downloadTimeConsum.OptionsColumn.AllowShowHide = false;
			// 
			// fileType
			// 
			this.fileType.Caption = "类型";
			this.fileType.FieldName = "FileType";
			this.fileType.Name = "fileType";
			this.fileType.OptionsColumn.AllowEdit = false;
			this.fileType.OptionsColumn.AllowFocus = false;
			this.fileType.OptionsColumn.AllowShowHide = false;
			// 
			// errorMsg
			// 
			this.errorMsg.Caption = "下载详细信息";
			this.errorMsg.FieldName = "ErrorMsg";
			this.errorMsg.Name = "errorMsg";
			this.errorMsg.OptionsColumn.AllowEdit = false;
			this.errorMsg.OptionsColumn.AllowFocus = false;
			this.errorMsg.OptionsColumn.AllowShowHide = false;
			// 
			// isTemplate
			// 
			this.isTemplate.Caption = "是模板";
			this.isTemplate.FieldName = "IsTemplate";
			this.isTemplate.Name = "isTemplate";
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// repositoryItemHyperLinkEdit1
			// 
			this.repositoryItemHyperLinkEdit1.AutoHeight = false;
			this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
			// 
			// toolTipController1
			// 
			this.toolTipController1.ReshowDelay = 1;
			// 
			// AGDownloadTaskControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.grid);
			this.Name = "AGDownloadTaskControl";
			this.Size = new System.Drawing.Size(810, 403);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.openLink)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.saveLink)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraGrid.GridControl grid;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn fileName;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn newBuiltDate;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn reportType;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn reportGrain;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn accNames;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn statementType;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn reportTimeRange;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn downloadProgress;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn downloadTimeConsum;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn downloadStatus;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn fileType;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn fileSize;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn finishedTime;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn errorMsg;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn isTemplate;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn reportTypeCN;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn reportGrainCN;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn statementTypeCN;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn openFile;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn saveFile;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit openLink;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit saveLink;
		private DevExpress.Utils.ToolTipController toolTipController1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
	}
}

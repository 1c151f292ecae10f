namespace NorraTor.DataViewer.SearchWord
{
    partial class SearchWordControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchWordControl));
            this.panelleft = new System.Windows.Forms.Panel();
            this.cmbReportType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbEndTime = new DevExpress.XtraEditors.DateEdit();
            this.cmbBeginTime = new DevExpress.XtraEditors.DateEdit();
            this.btnGetData = new NorraTor.Controls.ImgButton();
            this.labelBeginTime = new System.Windows.Forms.Label();
            this.labelEndTime = new System.Windows.Forms.Label();
            this.labelReportType = new System.Windows.Forms.Label();
            this.labelAccountList = new System.Windows.Forms.Label();
            this.panelRight = new System.Windows.Forms.Panel();
            this.agGridControl = new NorraTor.Controls.AGGridControl();
            this.labeltip = new System.Windows.Forms.Label();
            this.progressBar = new NorraTor.Controls.ProgressBar();
            this.checkNoneLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.panelleft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEndTime.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBeginTime.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBeginTime.Properties)).BeginInit();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelleft
            // 
            this.panelleft.BackColor = System.Drawing.Color.White;
            this.panelleft.Controls.Add(this.checkNoneLink);
            this.panelleft.Controls.Add(this.cmbReportType);
            this.panelleft.Controls.Add(this.cmbEndTime);
            this.panelleft.Controls.Add(this.cmbBeginTime);
            this.panelleft.Controls.Add(this.btnGetData);
            this.panelleft.Controls.Add(this.labelBeginTime);
            this.panelleft.Controls.Add(this.labelEndTime);
            this.panelleft.Controls.Add(this.labelReportType);
            this.panelleft.Controls.Add(this.labelAccountList);
            this.panelleft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelleft.Location = new System.Drawing.Point(0, 0);
            this.panelleft.Name = "panelleft";
            this.panelleft.Size = new System.Drawing.Size(225, 487);
            this.panelleft.TabIndex = 0;
            // 
            // cmbReportType
            // 
            this.cmbReportType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbReportType.Location = new System.Drawing.Point(90, 37);
            this.cmbReportType.Name = "cmbReportType";
            this.cmbReportType.Properties.AllowMouseWheel = false;
            this.cmbReportType.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbReportType.Properties.Appearance.Options.UseFont = true;
            this.cmbReportType.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbReportType.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbReportType.Size = new System.Drawing.Size(122, 26);
            this.cmbReportType.TabIndex = 168;
            this.cmbReportType.SelectedValueChanged += new System.EventHandler(this.ChangeDefaultExportFileName);
            // 
            // cmbEndTime
            // 
            this.cmbEndTime.EditValue = new System.DateTime(0L);
            this.cmbEndTime.Location = new System.Drawing.Point(90, 104);
            this.cmbEndTime.Name = "cmbEndTime";
            this.cmbEndTime.Properties.AllowMouseWheel = false;
            this.cmbEndTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbEndTime.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            this.cmbEndTime.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbEndTime.Properties.Appearance.Options.UseFont = true;
            this.cmbEndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbEndTime.Properties.NullDate = new System.DateTime(2012, 7, 3, 10, 26, 3, 0);
            this.cmbEndTime.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cmbEndTime.Size = new System.Drawing.Size(122, 26);
            this.cmbEndTime.TabIndex = 146;
            // 
            // cmbBeginTime
            // 
            this.cmbBeginTime.EditValue = new System.DateTime(0L);
            this.cmbBeginTime.Location = new System.Drawing.Point(90, 71);
            this.cmbBeginTime.Name = "cmbBeginTime";
            this.cmbBeginTime.Properties.AllowMouseWheel = false;
            this.cmbBeginTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbBeginTime.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            this.cmbBeginTime.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbBeginTime.Properties.Appearance.Options.UseFont = true;
            this.cmbBeginTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBeginTime.Properties.NullDate = new System.DateTime(2012, 7, 3, 10, 26, 3, 0);
            this.cmbBeginTime.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cmbBeginTime.Size = new System.Drawing.Size(122, 26);
            this.cmbBeginTime.TabIndex = 145;
            this.cmbBeginTime.EditValueChanged += new System.EventHandler(this.ChangeDefaultExportFileName);
            // 
            // btnGetData
            // 
            this.btnGetData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetData.BackColor = System.Drawing.Color.Transparent;
            this.btnGetData.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnGetData.BodyImage")));
            this.btnGetData.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnGetData.BodyImage_Move")));
            this.btnGetData.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnGetData.BodyImage_Selected")));
            this.btnGetData.ControlSize = new System.Drawing.Size(87, 26);
            this.btnGetData.LeftImage = null;
            this.btnGetData.LeftImage_Move = null;
            this.btnGetData.LeftImage_Selected = null;
            this.btnGetData.Location = new System.Drawing.Point(125, 456);
            this.btnGetData.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetData.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGetData.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnGetData.MainText = "获取数据";
            this.btnGetData.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetData.MainTextPaddingLeft = 0;
            this.btnGetData.Name = "btnGetData";
            this.btnGetData.Size = new System.Drawing.Size(87, 26);
            this.btnGetData.TabIndex = 124;
            this.btnGetData.ThisControlSelected = false;
            this.btnGetData.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnGetData_ControlSelected);
            // 
            // labelBeginTime
            // 
            this.labelBeginTime.AutoSize = true;
            this.labelBeginTime.BackColor = System.Drawing.Color.Transparent;
            this.labelBeginTime.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelBeginTime.Location = new System.Drawing.Point(9, 74);
            this.labelBeginTime.Name = "labelBeginTime";
            this.labelBeginTime.Size = new System.Drawing.Size(74, 19);
            this.labelBeginTime.TabIndex = 100;
            this.labelBeginTime.Text = "开始时间：";
            // 
            // labelEndTime
            // 
            this.labelEndTime.AutoSize = true;
            this.labelEndTime.BackColor = System.Drawing.Color.Transparent;
            this.labelEndTime.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelEndTime.Location = new System.Drawing.Point(9, 107);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new System.Drawing.Size(74, 19);
            this.labelEndTime.TabIndex = 101;
            this.labelEndTime.Text = "截止时间：";
            // 
            // labelReportType
            // 
            this.labelReportType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelReportType.AutoSize = true;
            this.labelReportType.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelReportType.Location = new System.Drawing.Point(9, 40);
            this.labelReportType.Name = "labelReportType";
            this.labelReportType.Size = new System.Drawing.Size(74, 19);
            this.labelReportType.TabIndex = 85;
            this.labelReportType.Text = "报表类型：";
            // 
            // labelAccountList
            // 
            this.labelAccountList.AutoSize = true;
            this.labelAccountList.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelAccountList.Location = new System.Drawing.Point(9, 14);
            this.labelAccountList.Name = "labelAccountList";
            this.labelAccountList.Size = new System.Drawing.Size(74, 19);
            this.labelAccountList.TabIndex = 0;
            this.labelAccountList.Text = "账户列表：";
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.White;
            this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRight.Controls.Add(this.agGridControl);
            this.panelRight.Controls.Add(this.labeltip);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(225, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(724, 487);
            this.panelRight.TabIndex = 1;
            // 
            // agGridControl
            // 
            this.agGridControl.AGGridHeader = null;
            this.agGridControl.BackColor = System.Drawing.Color.White;
            this.agGridControl.BtnExportEnable = true;
            this.agGridControl.BtnExportVisible = true;
            this.agGridControl.DefaultExportFileName = "";
            this.agGridControl.DeleteColumnNameList = null;
            this.agGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agGridControl.DtAGGrid = null;
            this.agGridControl.ExportWorkSheetName = "导出文件";
            this.agGridControl.FilterCollection = null;
            this.agGridControl.FilterColumnList = null;
            this.agGridControl.LabelTipText = "";
            this.agGridControl.Location = new System.Drawing.Point(0, 0);
            this.agGridControl.Name = "agGridControl";
            this.agGridControl.Size = new System.Drawing.Size(722, 485);
            this.agGridControl.SortColumn = "";
            this.agGridControl.TabIndex = 159;
            // 
            // labeltip
            // 
            this.labeltip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labeltip.AutoSize = true;
            this.labeltip.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labeltip.Location = new System.Drawing.Point(5, 458);
            this.labeltip.Name = "labeltip";
            this.labeltip.Size = new System.Drawing.Size(0, 19);
            this.labeltip.TabIndex = 158;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(290, 207);
            this.progressBar.Name = "progressBar";
            this.progressBar.PauseButtonVisible = false;
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 155;
            this.progressBar.Visible = false;
            // 
            // checkNoneLink
            // 
            this.checkNoneLink.EditValue = "请选择账户";
            this.checkNoneLink.Location = new System.Drawing.Point(89, 12);
            this.checkNoneLink.Name = "checkNoneLink";
            this.checkNoneLink.Properties.AllowFocused = false;
            this.checkNoneLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkNoneLink.Properties.Appearance.Options.UseFont = true;
            this.checkNoneLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkNoneLink.Size = new System.Drawing.Size(123, 24);
            this.checkNoneLink.TabIndex = 169;
            this.checkNoneLink.Tag = "none";
            this.checkNoneLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.checkNoneLink_OpenLink);
            // 
            // SearchWordControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelleft);
            this.Name = "SearchWordControl";
            this.Size = new System.Drawing.Size(949, 487);
            this.panelleft.ResumeLayout(false);
            this.panelleft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEndTime.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBeginTime.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBeginTime.Properties)).EndInit();
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelleft;
        private System.Windows.Forms.Label labelAccountList;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Label labelReportType;
        private System.Windows.Forms.Label labelBeginTime;
        private System.Windows.Forms.Label labelEndTime;
        private NorraTor.Controls.ImgButton btnGetData;
        private System.Windows.Forms.Label labeltip;
        private NorraTor.Controls.ProgressBar progressBar;
        private NorraTor.Controls.AGGridControl agGridControl;
        private DevExpress.XtraEditors.DateEdit cmbEndTime;
        private DevExpress.XtraEditors.DateEdit cmbBeginTime;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbReportType;
        private DevExpress.XtraEditors.HyperLinkEdit checkNoneLink;
    }
}

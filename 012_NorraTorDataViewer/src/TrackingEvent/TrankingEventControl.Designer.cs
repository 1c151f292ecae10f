namespace NorraTor.DataViewer.TrackingEvent
{
    partial class TrankingEventControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrankingEventControl));
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlpicture = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlTracking = new System.Windows.Forms.Panel();
            this.cmbTrackingEvtTimeLevel = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbItems = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.timeEnd_TrackingEvt = new DevExpress.XtraEditors.DateEdit();
            this.timeBegin_TrackingEvt = new DevExpress.XtraEditors.DateEdit();
            this.btngetData = new NorraTor.Controls.ImgButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.agGridControl = new NorraTor.Controls.AGGridControl();
            this.progressBar = new NorraTor.Controls.ProgressBar();
            this.pnlLeft.SuspendLayout();
            this.pnlpicture.SuspendLayout();
            this.pnlTracking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTrackingEvtTimeLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbItems.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEnd_TrackingEvt.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEnd_TrackingEvt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBegin_TrackingEvt.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBegin_TrackingEvt.Properties)).BeginInit();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.Controls.Add(this.pnlpicture);
            this.pnlLeft.Controls.Add(this.pnlTracking);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(225, 487);
            this.pnlLeft.TabIndex = 0;
            this.pnlLeft.Tag = "max";
            // 
            // pnlpicture
            // 
            this.pnlpicture.BackColor = System.Drawing.Color.Gray;
            this.pnlpicture.Controls.Add(this.lblTitle);
            this.pnlpicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlpicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlpicture.Location = new System.Drawing.Point(225, 0);
            this.pnlpicture.Name = "pnlpicture";
            this.pnlpicture.Size = new System.Drawing.Size(0, 487);
            this.pnlpicture.TabIndex = 124;
            this.pnlpicture.Click += new System.EventHandler(this.pnlpicture_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(-1, 100);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(18, 276);
            this.lblTitle.TabIndex = 98;
            this.lblTitle.Text = "点击隐藏条件";
            this.lblTitle.Click += new System.EventHandler(this.pnlpicture_Click);
            // 
            // pnlTracking
            // 
            this.pnlTracking.Controls.Add(this.cmbTrackingEvtTimeLevel);
            this.pnlTracking.Controls.Add(this.cmbItems);
            this.pnlTracking.Controls.Add(this.timeEnd_TrackingEvt);
            this.pnlTracking.Controls.Add(this.timeBegin_TrackingEvt);
            this.pnlTracking.Controls.Add(this.btngetData);
            this.pnlTracking.Controls.Add(this.label10);
            this.pnlTracking.Controls.Add(this.label8);
            this.pnlTracking.Controls.Add(this.label9);
            this.pnlTracking.Controls.Add(this.label11);
            this.pnlTracking.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTracking.Location = new System.Drawing.Point(0, 0);
            this.pnlTracking.Name = "pnlTracking";
            this.pnlTracking.Size = new System.Drawing.Size(225, 487);
            this.pnlTracking.TabIndex = 122;
            // 
            // cmbTrackingEvtTimeLevel
            // 
            this.cmbTrackingEvtTimeLevel.Location = new System.Drawing.Point(99, 54);
            this.cmbTrackingEvtTimeLevel.Name = "cmbTrackingEvtTimeLevel";
            this.cmbTrackingEvtTimeLevel.Properties.AllowMouseWheel = false;
            this.cmbTrackingEvtTimeLevel.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbTrackingEvtTimeLevel.Properties.Appearance.Options.UseFont = true;
            this.cmbTrackingEvtTimeLevel.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbTrackingEvtTimeLevel.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbTrackingEvtTimeLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTrackingEvtTimeLevel.Size = new System.Drawing.Size(107, 26);
            this.cmbTrackingEvtTimeLevel.TabIndex = 169;
            this.cmbTrackingEvtTimeLevel.SelectedValueChanged += new System.EventHandler(this.ChangeDefaultExportFileName);
            // 
            // cmbItems
            // 
            this.cmbItems.Location = new System.Drawing.Point(99, 22);
            this.cmbItems.Name = "cmbItems";
            this.cmbItems.Properties.AllowMouseWheel = false;
            this.cmbItems.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbItems.Properties.Appearance.Options.UseFont = true;
            this.cmbItems.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbItems.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbItems.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbItems.Size = new System.Drawing.Size(107, 26);
            this.cmbItems.TabIndex = 168;
            // 
            // timeEnd_TrackingEvt
            // 
            this.timeEnd_TrackingEvt.EditValue = new System.DateTime(0);
            this.timeEnd_TrackingEvt.Location = new System.Drawing.Point(99, 118);
            this.timeEnd_TrackingEvt.Name = "timeEnd_TrackingEvt";
            this.timeEnd_TrackingEvt.Properties.AllowMouseWheel = false;
            this.timeEnd_TrackingEvt.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.timeEnd_TrackingEvt.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            this.timeEnd_TrackingEvt.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.timeEnd_TrackingEvt.Properties.Appearance.Options.UseFont = true;
            this.timeEnd_TrackingEvt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeEnd_TrackingEvt.Properties.NullDate = new System.DateTime(2012, 7, 3, 10, 26, 3, 0);
            this.timeEnd_TrackingEvt.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEnd_TrackingEvt.Size = new System.Drawing.Size(107, 26);
            this.timeEnd_TrackingEvt.TabIndex = 160;
            this.timeEnd_TrackingEvt.EditValueChanged += new System.EventHandler(this.ChangeDefaultExportFileName);
            // 
            // timeBegin_TrackingEvt
            // 
            this.timeBegin_TrackingEvt.EditValue = new System.DateTime(0);
            this.timeBegin_TrackingEvt.Location = new System.Drawing.Point(99, 86);
            this.timeBegin_TrackingEvt.Name = "timeBegin_TrackingEvt";
            this.timeBegin_TrackingEvt.Properties.AllowMouseWheel = false;
            this.timeBegin_TrackingEvt.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.timeBegin_TrackingEvt.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            this.timeBegin_TrackingEvt.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.timeBegin_TrackingEvt.Properties.Appearance.Options.UseFont = true;
            this.timeBegin_TrackingEvt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeBegin_TrackingEvt.Properties.NullDate = new System.DateTime(2012, 7, 3, 10, 26, 3, 0);
            this.timeBegin_TrackingEvt.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeBegin_TrackingEvt.Size = new System.Drawing.Size(107, 26);
            this.timeBegin_TrackingEvt.TabIndex = 159;
            this.timeBegin_TrackingEvt.EditValueChanged += new System.EventHandler(this.ChangeDefaultExportFileName);
            // 
            // btngetData
            // 
            this.btngetData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btngetData.BackColor = System.Drawing.Color.Transparent;
            this.btngetData.BodyImage = ((System.Drawing.Image)(resources.GetObject("btngetData.BodyImage")));
            this.btngetData.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btngetData.BodyImage_Move")));
            this.btngetData.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btngetData.BodyImage_Selected")));
            this.btngetData.ControlSize = new System.Drawing.Size(87, 26);
            this.btngetData.LeftImage = null;
            this.btngetData.LeftImage_Move = null;
            this.btngetData.LeftImage_Selected = null;
            this.btngetData.Location = new System.Drawing.Point(119, 455);
            this.btngetData.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btngetData.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btngetData.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btngetData.MainText = "获取数据";
            this.btngetData.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btngetData.MainTextPaddingLeft = 0;
            this.btngetData.Name = "btngetData";
            this.btngetData.Size = new System.Drawing.Size(87, 26);
            this.btngetData.TabIndex = 125;
            this.btngetData.ThisControlSelected = false;
            this.btngetData.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btngetData_ControlSelected);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(20, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 19);
            this.label10.TabIndex = 102;
            this.label10.Text = "转化项目:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label8.Location = new System.Drawing.Point(20, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 19);
            this.label8.TabIndex = 86;
            this.label8.Text = "转化时长:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label9.Location = new System.Drawing.Point(20, 89);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 19);
            this.label9.TabIndex = 94;
            this.label9.Text = "开始时间:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label11.Location = new System.Drawing.Point(20, 121);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 19);
            this.label11.TabIndex = 97;
            this.label11.Text = "截止时间:";
            // 
            // pnlRight
            // 
            this.pnlRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRight.Controls.Add(this.agGridControl);
            this.pnlRight.Location = new System.Drawing.Point(225, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(724, 487);
            this.pnlRight.TabIndex = 156;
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
            this.agGridControl.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(271, 195);
            this.progressBar.Name = "progressBar";
            this.progressBar.PauseButtonVisible = false;
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 158;
            this.progressBar.Visible = false;
            // 
            // TrankingEventControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "TrankingEventControl";
            this.Size = new System.Drawing.Size(949, 487);
            this.pnlLeft.ResumeLayout(false);
            this.pnlpicture.ResumeLayout(false);
            this.pnlTracking.ResumeLayout(false);
            this.pnlTracking.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTrackingEvtTimeLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbItems.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEnd_TrackingEvt.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEnd_TrackingEvt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBegin_TrackingEvt.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBegin_TrackingEvt.Properties)).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlpicture;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlRight;
        private Controls.AGGridControl agGridControl;
        private System.Windows.Forms.Panel pnlTracking;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private Controls.ImgButton btngetData;
        private Controls.ProgressBar progressBar;
        private DevExpress.XtraEditors.DateEdit timeEnd_TrackingEvt;
        private DevExpress.XtraEditors.DateEdit timeBegin_TrackingEvt;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTrackingEvtTimeLevel;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbItems;



    }
}

namespace NorraTor.DataViewer.Report.BaiduReport
{
    partial class FrmNewReporTask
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewReporTask));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelWhole = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.nocacheCheckBox = new System.Windows.Forms.CheckBox();
            this.baiduSearchRptAlertTwo = new System.Windows.Forms.Label();
            this.baiduSearchRptAlertOne = new System.Windows.Forms.Label();
            this.runNowBtn = new NorraTor.Controls.ImgButton();
            this.panelReportBase = new System.Windows.Forms.Panel();
            this.devicePanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.deviceCmb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.transDurationCmb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.transDurationLbl = new System.Windows.Forms.Label();
            this.reportGrainCmb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.timeGrainCmb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.timeSpanCmb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.reportTypeCmb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.endTimeCmb = new DevExpress.XtraEditors.DateEdit();
            this.startTimeCmb = new DevExpress.XtraEditors.DateEdit();
            this.lblTimeRange = new System.Windows.Forms.Label();
            this.labelTimeGrain = new System.Windows.Forms.Label();
            this.reportGrainLbl = new System.Windows.Forms.Label();
            this.lblReportType = new System.Windows.Forms.Label();
            this.panelReportRange = new System.Windows.Forms.Panel();
            this.shenmaCheck = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.googleCheck = new DevExpress.XtraEditors.CheckEdit();
            this.sogouCheck = new DevExpress.XtraEditors.CheckEdit();
            this.qihooCheck = new DevExpress.XtraEditors.CheckEdit();
            this.baiduCheck = new DevExpress.XtraEditors.CheckEdit();
            this.allCheck = new DevExpress.XtraEditors.CheckEdit();
            this.checkAccountList = new NorraTor.Controls.CheckAccountList();
            this.labelReportRange = new System.Windows.Forms.Label();
            this.panelDataItem = new System.Windows.Forms.Panel();
            this.agTransItemsControl = new AGTransItemsControl();
            this.agReportRevenueDataItemsControl = new AGReportDataItemsControl();
            this.agReportDataItemsControl = new AGReportDataItemsControl();
            this.labelDataItemChoice = new System.Windows.Forms.Label();
            this.btnCancel = new NorraTor.Controls.ImgButton();
            this.panelOtherChoice = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSendMailBox = new DevExpress.XtraEditors.TextEdit();
            this.txtReportName = new DevExpress.XtraEditors.TextEdit();
            this.labelSendMailBox = new System.Windows.Forms.Label();
            this.checkBoxSaveTemplate = new System.Windows.Forms.CheckBox();
            this.labelReportName = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.listBoxTemplate = new System.Windows.Forms.ListBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.lblReportGrain = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.panelWhole.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelReportBase.SuspendLayout();
            this.devicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCmb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transDurationCmb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportGrainCmb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeGrainCmb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanCmb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportTypeCmb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeCmb.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeCmb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeCmb.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeCmb.Properties)).BeginInit();
            this.panelReportRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shenmaCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.googleCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogouCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qihooCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baiduCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allCheck.Properties)).BeginInit();
            this.panelDataItem.SuspendLayout();
            this.panelOtherChoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSendMailBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportName.Properties)).BeginInit();
            this.panelLeft.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelWhole
            // 
            this.panelWhole.Controls.Add(this.panelRight);
            this.panelWhole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWhole.Location = new System.Drawing.Point(0, 0);
            this.panelWhole.Name = "panelWhole";
            this.panelWhole.Size = new System.Drawing.Size(640, 663);
            this.panelWhole.TabIndex = 161;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.nocacheCheckBox);
            this.panelRight.Controls.Add(this.baiduSearchRptAlertTwo);
            this.panelRight.Controls.Add(this.baiduSearchRptAlertOne);
            this.panelRight.Controls.Add(this.runNowBtn);
            this.panelRight.Controls.Add(this.panelReportBase);
            this.panelRight.Controls.Add(this.panelReportRange);
            this.panelRight.Controls.Add(this.panelDataItem);
            this.panelRight.Controls.Add(this.btnCancel);
            this.panelRight.Controls.Add(this.panelOtherChoice);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(0, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(640, 663);
            this.panelRight.TabIndex = 161;
            // 
            // nocacheCheckBox
            // 
            this.nocacheCheckBox.AutoSize = true;
            this.nocacheCheckBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nocacheCheckBox.Location = new System.Drawing.Point(16, 596);
            this.nocacheCheckBox.Name = "nocacheCheckBox";
            this.nocacheCheckBox.Size = new System.Drawing.Size(259, 21);
            this.nocacheCheckBox.TabIndex = 167;
            this.nocacheCheckBox.Text = "强制从webservice重新生成（下载速度慢）";
            this.nocacheCheckBox.UseVisualStyleBackColor = true;
            this.nocacheCheckBox.Visible = false;
            // 
            // baiduSearchRptAlertTwo
            // 
            this.baiduSearchRptAlertTwo.AutoSize = true;
            this.baiduSearchRptAlertTwo.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.baiduSearchRptAlertTwo.ForeColor = System.Drawing.Color.Red;
            this.baiduSearchRptAlertTwo.Location = new System.Drawing.Point(51, 637);
            this.baiduSearchRptAlertTwo.Name = "baiduSearchRptAlertTwo";
            this.baiduSearchRptAlertTwo.Size = new System.Drawing.Size(302, 19);
            this.baiduSearchRptAlertTwo.TabIndex = 166;
            this.baiduSearchRptAlertTwo.Text = "昨日展现数据每日中午12时起开始提供搜索词报表 ";
            this.baiduSearchRptAlertTwo.Visible = false;
            // 
            // baiduSearchRptAlertOne
            // 
            this.baiduSearchRptAlertOne.AutoSize = true;
            this.baiduSearchRptAlertOne.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.baiduSearchRptAlertOne.ForeColor = System.Drawing.Color.Red;
            this.baiduSearchRptAlertOne.Location = new System.Drawing.Point(12, 617);
            this.baiduSearchRptAlertOne.Name = "baiduSearchRptAlertOne";
            this.baiduSearchRptAlertOne.Size = new System.Drawing.Size(181, 19);
            this.baiduSearchRptAlertOne.TabIndex = 165;
            this.baiduSearchRptAlertOne.Text = "提醒：仅提供最近30天的数据";
            this.baiduSearchRptAlertOne.Visible = false;
            // 
            // runNowBtn
            // 
            this.runNowBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.runNowBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.runNowBtn.BackColor = System.Drawing.Color.Transparent;
            this.runNowBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("runNowBtn.BodyImage")));
            this.runNowBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("runNowBtn.BodyImage_Move")));
            this.runNowBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("runNowBtn.BodyImage_Selected")));
            this.runNowBtn.ControlSize = new System.Drawing.Size(106, 26);
            this.runNowBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.runNowBtn.LeftImage = null;
            this.runNowBtn.LeftImage_Move = null;
            this.runNowBtn.LeftImage_Selected = null;
            this.runNowBtn.Location = new System.Drawing.Point(441, 631);
            this.runNowBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.runNowBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.runNowBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.runNowBtn.MainText = "确认并开始运行";
            this.runNowBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.runNowBtn.MainTextPaddingLeft = 0;
            this.runNowBtn.Name = "runNowBtn";
            this.runNowBtn.Size = new System.Drawing.Size(106, 26);
            this.runNowBtn.TabIndex = 164;
            this.runNowBtn.ThisControlSelected = false;
            this.runNowBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.RunNowBtn_Click);
            // 
            // panelReportBase
            // 
            this.panelReportBase.Controls.Add(this.devicePanel);
            this.panelReportBase.Controls.Add(this.transDurationCmb);
            this.panelReportBase.Controls.Add(this.transDurationLbl);
            this.panelReportBase.Controls.Add(this.reportGrainCmb);
            this.panelReportBase.Controls.Add(this.timeGrainCmb);
            this.panelReportBase.Controls.Add(this.timeSpanCmb);
            this.panelReportBase.Controls.Add(this.reportTypeCmb);
            this.panelReportBase.Controls.Add(this.endTimeCmb);
            this.panelReportBase.Controls.Add(this.startTimeCmb);
            this.panelReportBase.Controls.Add(this.lblTimeRange);
            this.panelReportBase.Controls.Add(this.labelTimeGrain);
            this.panelReportBase.Controls.Add(this.reportGrainLbl);
            this.panelReportBase.Controls.Add(this.lblReportType);
            this.panelReportBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelReportBase.Location = new System.Drawing.Point(0, 0);
            this.panelReportBase.Name = "panelReportBase";
            this.panelReportBase.Size = new System.Drawing.Size(640, 80);
            this.panelReportBase.TabIndex = 160;
            // 
            // devicePanel
            // 
            this.devicePanel.Controls.Add(this.label4);
            this.devicePanel.Controls.Add(this.deviceCmb);
            this.devicePanel.Location = new System.Drawing.Point(430, 12);
            this.devicePanel.Name = "devicePanel";
            this.devicePanel.Size = new System.Drawing.Size(197, 26);
            this.devicePanel.TabIndex = 174;
            this.devicePanel.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label4.Location = new System.Drawing.Point(3, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 19);
            this.label4.TabIndex = 172;
            this.label4.Text = "投放设备:";
            // 
            // deviceCmb
            // 
            this.deviceCmb.EditValue = 2;
            this.deviceCmb.Location = new System.Drawing.Point(83, 0);
            this.deviceCmb.Name = "deviceCmb";
            this.deviceCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.deviceCmb.Properties.Appearance.Options.UseFont = true;
            this.deviceCmb.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.deviceCmb.Properties.AppearanceDropDown.Options.UseFont = true;
            this.deviceCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deviceCmb.Size = new System.Drawing.Size(112, 26);
            this.deviceCmb.TabIndex = 173;
            this.deviceCmb.SelectedIndexChanged += new System.EventHandler(this.DeviceCmb_SelectedIndexChanged);
            // 
            // transDurationCmb
            // 
            this.transDurationCmb.Location = new System.Drawing.Point(90, 48);
            this.transDurationCmb.Name = "transDurationCmb";
            this.transDurationCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.transDurationCmb.Properties.Appearance.Options.UseFont = true;
            this.transDurationCmb.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.transDurationCmb.Properties.AppearanceDropDown.Options.UseFont = true;
            this.transDurationCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.transDurationCmb.Size = new System.Drawing.Size(127, 26);
            this.transDurationCmb.TabIndex = 171;
            this.transDurationCmb.SelectedValueChanged += new System.EventHandler(this.transDurationCmb_SelectedValueChanged);
            // 
            // transDurationLbl
            // 
            this.transDurationLbl.AutoSize = true;
            this.transDurationLbl.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.transDurationLbl.Location = new System.Drawing.Point(11, 52);
            this.transDurationLbl.Name = "transDurationLbl";
            this.transDurationLbl.Size = new System.Drawing.Size(64, 19);
            this.transDurationLbl.TabIndex = 170;
            this.transDurationLbl.Text = "转化时长:";
            // 
            // reportGrainCmb
            // 
            this.reportGrainCmb.Location = new System.Drawing.Point(90, 48);
            this.reportGrainCmb.Name = "reportGrainCmb";
            this.reportGrainCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.reportGrainCmb.Properties.Appearance.Options.UseFont = true;
            this.reportGrainCmb.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.reportGrainCmb.Properties.AppearanceDropDown.Options.UseFont = true;
            this.reportGrainCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reportGrainCmb.Size = new System.Drawing.Size(127, 26);
            this.reportGrainCmb.TabIndex = 169;
            this.reportGrainCmb.SelectedValueChanged += new System.EventHandler(this.ReportGrainCmb_SelectedValueChanged);
            // 
            // timeGrainCmb
            // 
            this.timeGrainCmb.Location = new System.Drawing.Point(332, 14);
            this.timeGrainCmb.Name = "timeGrainCmb";
            this.timeGrainCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.timeGrainCmb.Properties.Appearance.Options.UseFont = true;
            this.timeGrainCmb.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.timeGrainCmb.Properties.AppearanceDropDown.Options.UseFont = true;
            this.timeGrainCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeGrainCmb.Size = new System.Drawing.Size(85, 26);
            this.timeGrainCmb.TabIndex = 168;
            this.timeGrainCmb.SelectedValueChanged += new System.EventHandler(this.TimeGrainCmb_SelectedValueChanged);
            // 
            // timeSpanCmb
            // 
            this.timeSpanCmb.Location = new System.Drawing.Point(332, 50);
            this.timeSpanCmb.Name = "timeSpanCmb";
            this.timeSpanCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.timeSpanCmb.Properties.Appearance.Options.UseFont = true;
            this.timeSpanCmb.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.timeSpanCmb.Properties.AppearanceDropDown.Options.UseFont = true;
            this.timeSpanCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeSpanCmb.Size = new System.Drawing.Size(85, 26);
            this.timeSpanCmb.TabIndex = 168;
            this.timeSpanCmb.SelectedIndexChanged += new System.EventHandler(this.TimeSpanCmb_SelectedIndexChanged);
            // 
            // reportTypeCmb
            // 
            this.reportTypeCmb.Location = new System.Drawing.Point(90, 13);
            this.reportTypeCmb.Name = "reportTypeCmb";
            this.reportTypeCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.reportTypeCmb.Properties.Appearance.Options.UseFont = true;
            this.reportTypeCmb.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.reportTypeCmb.Properties.AppearanceDropDown.Options.UseFont = true;
            this.reportTypeCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reportTypeCmb.Size = new System.Drawing.Size(127, 26);
            this.reportTypeCmb.TabIndex = 167;
            this.reportTypeCmb.SelectedValueChanged += new System.EventHandler(this.ReportTypeCmb_SelectedValueChanged);
            // 
            // endTimeCmb
            // 
            this.endTimeCmb.EditValue = null;
            this.endTimeCmb.Location = new System.Drawing.Point(530, 50);
            this.endTimeCmb.Name = "endTimeCmb";
            this.endTimeCmb.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.endTimeCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.endTimeCmb.Properties.Appearance.Options.UseFont = true;
            this.endTimeCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endTimeCmb.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.endTimeCmb.Size = new System.Drawing.Size(100, 20);
            this.endTimeCmb.TabIndex = 164;
            this.endTimeCmb.EditValueChanged += new System.EventHandler(this.TimeSpanChanged);
            // 
            // startTimeCmb
            // 
            this.startTimeCmb.EditValue = null;
            this.startTimeCmb.Location = new System.Drawing.Point(425, 50);
            this.startTimeCmb.Name = "startTimeCmb";
            this.startTimeCmb.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.startTimeCmb.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            this.startTimeCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.startTimeCmb.Properties.Appearance.Options.UseFont = true;
            this.startTimeCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startTimeCmb.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.startTimeCmb.Size = new System.Drawing.Size(100, 20);
            this.startTimeCmb.TabIndex = 142;
            this.startTimeCmb.EditValueChanged += new System.EventHandler(this.TimeSpanChanged);
            // 
            // lblTimeRange
            // 
            this.lblTimeRange.AutoSize = true;
            this.lblTimeRange.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblTimeRange.Location = new System.Drawing.Point(252, 52);
            this.lblTimeRange.Name = "lblTimeRange";
            this.lblTimeRange.Size = new System.Drawing.Size(64, 19);
            this.lblTimeRange.TabIndex = 139;
            this.lblTimeRange.Text = "时间范围:";
            // 
            // labelTimeGrain
            // 
            this.labelTimeGrain.AutoSize = true;
            this.labelTimeGrain.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelTimeGrain.Location = new System.Drawing.Point(252, 18);
            this.labelTimeGrain.Name = "labelTimeGrain";
            this.labelTimeGrain.Size = new System.Drawing.Size(64, 19);
            this.labelTimeGrain.TabIndex = 136;
            this.labelTimeGrain.Text = "时间粒度:";
            // 
            // reportGrainLbl
            // 
            this.reportGrainLbl.AutoSize = true;
            this.reportGrainLbl.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.reportGrainLbl.Location = new System.Drawing.Point(11, 52);
            this.reportGrainLbl.Name = "reportGrainLbl";
            this.reportGrainLbl.Size = new System.Drawing.Size(64, 19);
            this.reportGrainLbl.TabIndex = 133;
            this.reportGrainLbl.Text = "报表粒度:";
            // 
            // lblReportType
            // 
            this.lblReportType.AutoSize = true;
            this.lblReportType.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblReportType.Location = new System.Drawing.Point(11, 16);
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Size = new System.Drawing.Size(64, 19);
            this.lblReportType.TabIndex = 138;
            this.lblReportType.Text = "报表类型:";
            // 
            // panelReportRange
            // 
            this.panelReportRange.Controls.Add(this.shenmaCheck);
            this.panelReportRange.Controls.Add(this.buttonEdit1);
            this.panelReportRange.Controls.Add(this.googleCheck);
            this.panelReportRange.Controls.Add(this.sogouCheck);
            this.panelReportRange.Controls.Add(this.qihooCheck);
            this.panelReportRange.Controls.Add(this.baiduCheck);
            this.panelReportRange.Controls.Add(this.allCheck);
            this.panelReportRange.Controls.Add(this.checkAccountList);
            this.panelReportRange.Controls.Add(this.labelReportRange);
            this.panelReportRange.Location = new System.Drawing.Point(0, 76);
            this.panelReportRange.Name = "panelReportRange";
            this.panelReportRange.Size = new System.Drawing.Size(642, 187);
            this.panelReportRange.TabIndex = 161;
            // 
            // shenmaCheck
            // 
            this.shenmaCheck.EditValue = true;
            this.shenmaCheck.Location = new System.Drawing.Point(385, 15);
            this.shenmaCheck.Name = "shenmaCheck";
            this.shenmaCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shenmaCheck.Properties.Appearance.Options.UseFont = true;
            this.shenmaCheck.Properties.Caption = "神马";
            this.shenmaCheck.Size = new System.Drawing.Size(70, 21);
            this.shenmaCheck.TabIndex = 162;
            this.shenmaCheck.Tag = "15";
            this.shenmaCheck.Visible = false;
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(458, 15);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::NorraTor.DataViewer.Properties.Resources.searchButtonEdit_Properties_Search, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.buttonEdit1.Properties.NullValuePrompt = "请输入关键词搜索";
            this.buttonEdit1.Size = new System.Drawing.Size(175, 22);
            this.buttonEdit1.TabIndex = 161;
            this.buttonEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.buttonEdit1_EditValueChanging);
            // 
            // googleCheck
            // 
            this.googleCheck.EditValue = true;
            this.googleCheck.Location = new System.Drawing.Point(313, 15);
            this.googleCheck.Name = "googleCheck";
            this.googleCheck.Properties.AllowFocused = false;
            this.googleCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.googleCheck.Properties.Appearance.Options.UseFont = true;
            this.googleCheck.Properties.AutoWidth = true;
            this.googleCheck.Properties.Caption = "谷歌账户";
            this.googleCheck.Size = new System.Drawing.Size(70, 21);
            this.googleCheck.TabIndex = 159;
            this.googleCheck.Tag = "2";
            // 
            // sogouCheck
            // 
            this.sogouCheck.EditValue = true;
            this.sogouCheck.Location = new System.Drawing.Point(260, 15);
            this.sogouCheck.Name = "sogouCheck";
            this.sogouCheck.Properties.AllowFocused = false;
            this.sogouCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sogouCheck.Properties.Appearance.Options.UseFont = true;
            this.sogouCheck.Properties.AutoWidth = true;
            this.sogouCheck.Properties.Caption = "搜狗";
            this.sogouCheck.Size = new System.Drawing.Size(46, 21);
            this.sogouCheck.TabIndex = 158;
            this.sogouCheck.Tag = "3";
            // 
            // qihooCheck
            // 
            this.qihooCheck.EditValue = true;
            this.qihooCheck.Location = new System.Drawing.Point(210, 15);
            this.qihooCheck.Name = "qihooCheck";
            this.qihooCheck.Properties.AllowFocused = false;
            this.qihooCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qihooCheck.Properties.Appearance.Options.UseFont = true;
            this.qihooCheck.Properties.AutoWidth = true;
            this.qihooCheck.Properties.Caption = "360";
            this.qihooCheck.Size = new System.Drawing.Size(43, 21);
            this.qihooCheck.TabIndex = 157;
            this.qihooCheck.Tag = "10";
            // 
            // baiduCheck
            // 
            this.baiduCheck.EditValue = true;
            this.baiduCheck.Location = new System.Drawing.Point(160, 15);
            this.baiduCheck.Name = "baiduCheck";
            this.baiduCheck.Properties.AllowFocused = false;
            this.baiduCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baiduCheck.Properties.Appearance.Options.UseFont = true;
            this.baiduCheck.Properties.AutoWidth = true;
            this.baiduCheck.Properties.Caption = "百度";
            this.baiduCheck.Size = new System.Drawing.Size(46, 21);
            this.baiduCheck.TabIndex = 156;
            this.baiduCheck.Tag = "1";
            // 
            // allCheck
            // 
            this.allCheck.EditValue = true;
            this.allCheck.Location = new System.Drawing.Point(89, 15);
            this.allCheck.Name = "allCheck";
            this.allCheck.Properties.AllowFocused = false;
            this.allCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allCheck.Properties.Appearance.Options.UseFont = true;
            this.allCheck.Properties.AutoWidth = true;
            this.allCheck.Properties.Caption = "全部媒体";
            this.allCheck.Size = new System.Drawing.Size(70, 21);
            this.allCheck.TabIndex = 155;
            this.allCheck.Tag = "0";
            // 
            // checkAccountList
            // 
            this.checkAccountList.AutoScroll = true;
            this.checkAccountList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkAccountList.IsCheckOrRadio = true;
            this.checkAccountList.Location = new System.Drawing.Point(92, 44);
            this.checkAccountList.Name = "checkAccountList";
            this.checkAccountList.ShowPausedAccount = false;
            this.checkAccountList.Size = new System.Drawing.Size(495, 140);
            this.checkAccountList.TabIndex = 154;
            // 
            // labelReportRange
            // 
            this.labelReportRange.AutoSize = true;
            this.labelReportRange.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelReportRange.Location = new System.Drawing.Point(11, 14);
            this.labelReportRange.Name = "labelReportRange";
            this.labelReportRange.Size = new System.Drawing.Size(64, 19);
            this.labelReportRange.TabIndex = 153;
            this.labelReportRange.Text = "报表范围:";
            // 
            // panelDataItem
            // 
            this.panelDataItem.Controls.Add(this.agTransItemsControl);
            this.panelDataItem.Controls.Add(this.agReportRevenueDataItemsControl);
            this.panelDataItem.Controls.Add(this.agReportDataItemsControl);
            this.panelDataItem.Controls.Add(this.labelDataItemChoice);
            this.panelDataItem.Location = new System.Drawing.Point(1, 264);
            this.panelDataItem.Name = "panelDataItem";
            this.panelDataItem.Size = new System.Drawing.Size(591, 261);
            this.panelDataItem.TabIndex = 162;
            // 
            // agTransItemsControl
            // 
            this.agTransItemsControl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.agTransItemsControl.Location = new System.Drawing.Point(89, 5);
            this.agTransItemsControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.agTransItemsControl.Name = "agTransItemsControl";
            this.agTransItemsControl.Size = new System.Drawing.Size(232, 252);
            this.agTransItemsControl.TabIndex = 150;
            // 
            // agReportRevenueDataItemsControl
            // 
            this.agReportRevenueDataItemsControl.ColsDataItems = null;
            this.agReportRevenueDataItemsControl.Location = new System.Drawing.Point(331, 5);
            this.agReportRevenueDataItemsControl.Name = "agReportRevenueDataItemsControl";
            this.agReportRevenueDataItemsControl.Size = new System.Drawing.Size(232, 252);
            this.agReportRevenueDataItemsControl.TabIndex = 149;
            this.agReportRevenueDataItemsControl.UnSelectedDataItems = ((System.Collections.Generic.List<string>)(resources.GetObject("agReportRevenueDataItemsControl.UnSelectedDataItems")));
            // 
            // agReportDataItemsControl
            // 
            this.agReportDataItemsControl.ColsDataItems = null;
            this.agReportDataItemsControl.Location = new System.Drawing.Point(89, 5);
            this.agReportDataItemsControl.Name = "agReportDataItemsControl";
            this.agReportDataItemsControl.Size = new System.Drawing.Size(232, 252);
            this.agReportDataItemsControl.TabIndex = 148;
            this.agReportDataItemsControl.UnSelectedDataItems = ((System.Collections.Generic.List<string>)(resources.GetObject("agReportDataItemsControl.UnSelectedDataItems")));
            // 
            // labelDataItemChoice
            // 
            this.labelDataItemChoice.AutoSize = true;
            this.labelDataItemChoice.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelDataItemChoice.Location = new System.Drawing.Point(10, 15);
            this.labelDataItemChoice.Name = "labelDataItemChoice";
            this.labelDataItemChoice.Size = new System.Drawing.Size(77, 19);
            this.labelDataItemChoice.TabIndex = 147;
            this.labelDataItemChoice.Text = "数据项选择:";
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
            this.btnCancel.Location = new System.Drawing.Point(549, 631);
            this.btnCancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCancel.MainText = "取消";
            this.btnCancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.MainTextPaddingLeft = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 156;
            this.btnCancel.ThisControlSelected = false;
            this.btnCancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.CancelBtn_Click);
            // 
            // panelOtherChoice
            // 
            this.panelOtherChoice.Controls.Add(this.label3);
            this.panelOtherChoice.Controls.Add(this.txtSendMailBox);
            this.panelOtherChoice.Controls.Add(this.txtReportName);
            this.panelOtherChoice.Controls.Add(this.labelSendMailBox);
            this.panelOtherChoice.Controls.Add(this.checkBoxSaveTemplate);
            this.panelOtherChoice.Controls.Add(this.labelReportName);
            this.panelOtherChoice.Location = new System.Drawing.Point(2, 527);
            this.panelOtherChoice.Name = "panelOtherChoice";
            this.panelOtherChoice.Size = new System.Drawing.Size(498, 66);
            this.panelOtherChoice.TabIndex = 163;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(326, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(169, 19);
            this.label3.TabIndex = 165;
            this.label3.Text = "多个邮箱地址请使用' ; '分隔";
            // 
            // txtSendMailBox
            // 
            this.txtSendMailBox.Location = new System.Drawing.Point(88, 33);
            this.txtSendMailBox.Name = "txtSendMailBox";
            this.txtSendMailBox.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtSendMailBox.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtSendMailBox.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtSendMailBox.Properties.Appearance.Options.UseBackColor = true;
            this.txtSendMailBox.Properties.Appearance.Options.UseFont = true;
            this.txtSendMailBox.Properties.Appearance.Options.UseForeColor = true;
            this.txtSendMailBox.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txtSendMailBox.Size = new System.Drawing.Size(232, 26);
            this.txtSendMailBox.TabIndex = 156;
            // 
            // txtReportName
            // 
            this.txtReportName.Location = new System.Drawing.Point(88, 3);
            this.txtReportName.Name = "txtReportName";
            this.txtReportName.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtReportName.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtReportName.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtReportName.Properties.Appearance.Options.UseBackColor = true;
            this.txtReportName.Properties.Appearance.Options.UseFont = true;
            this.txtReportName.Properties.Appearance.Options.UseForeColor = true;
            this.txtReportName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txtReportName.Size = new System.Drawing.Size(232, 26);
            this.txtReportName.TabIndex = 155;
            // 
            // labelSendMailBox
            // 
            this.labelSendMailBox.AutoSize = true;
            this.labelSendMailBox.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelSendMailBox.Location = new System.Drawing.Point(9, 37);
            this.labelSendMailBox.Name = "labelSendMailBox";
            this.labelSendMailBox.Size = new System.Drawing.Size(64, 19);
            this.labelSendMailBox.TabIndex = 153;
            this.labelSendMailBox.Text = "发送邮箱:";
            // 
            // checkBoxSaveTemplate
            // 
            this.checkBoxSaveTemplate.AutoSize = true;
            this.checkBoxSaveTemplate.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.checkBoxSaveTemplate.Location = new System.Drawing.Point(330, 8);
            this.checkBoxSaveTemplate.Name = "checkBoxSaveTemplate";
            this.checkBoxSaveTemplate.Size = new System.Drawing.Size(71, 20);
            this.checkBoxSaveTemplate.TabIndex = 152;
            this.checkBoxSaveTemplate.Text = "保存模板";
            this.checkBoxSaveTemplate.UseVisualStyleBackColor = true;
            // 
            // labelReportName
            // 
            this.labelReportName.AutoSize = true;
            this.labelReportName.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelReportName.Location = new System.Drawing.Point(9, 6);
            this.labelReportName.Name = "labelReportName";
            this.labelReportName.Size = new System.Drawing.Size(64, 19);
            this.labelReportName.TabIndex = 150;
            this.labelReportName.Text = "报表名称:";
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.listBoxTemplate);
            this.panelLeft.Controls.Add(this.label1);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(240, 663);
            this.panelLeft.TabIndex = 162;
            // 
            // listBoxTemplate
            // 
            this.listBoxTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxTemplate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxTemplate.ContextMenuStrip = this.contextMenuStrip;
            this.listBoxTemplate.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.listBoxTemplate.FormattingEnabled = true;
            this.listBoxTemplate.HorizontalScrollbar = true;
            this.listBoxTemplate.ItemHeight = 19;
            this.listBoxTemplate.Location = new System.Drawing.Point(3, 48);
            this.listBoxTemplate.Name = "listBoxTemplate";
            this.listBoxTemplate.Size = new System.Drawing.Size(234, 513);
            this.listBoxTemplate.TabIndex = 0;
            this.listBoxTemplate.SelectedValueChanged += new System.EventHandler(this.TemplateList_SelectedValueChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameMenuItem,
            this.deleteMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(113, 48);
            this.contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_ItemClicked);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.Name = "renameMenuItem";
            this.renameMenuItem.Size = new System.Drawing.Size(112, 22);
            this.renameMenuItem.Text = "重命名";
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new System.Drawing.Size(112, 22);
            this.deleteMenuItem.Text = "删除";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "报表模板";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(1, 26);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelLeft);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelWhole);
            this.splitContainer1.Size = new System.Drawing.Size(888, 665);
            this.splitContainer1.SplitterDistance = 242;
            this.splitContainer1.TabIndex = 162;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.Location = new System.Drawing.Point(169, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 19);
            this.label2.TabIndex = 170;
            this.label2.Text = "转化时长:";
            // 
            // lblReportGrain
            // 
            this.lblReportGrain.AutoSize = true;
            this.lblReportGrain.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblReportGrain.Location = new System.Drawing.Point(11, 52);
            this.lblReportGrain.Name = "lblReportGrain";
            this.lblReportGrain.Size = new System.Drawing.Size(64, 19);
            this.lblReportGrain.TabIndex = 133;
            this.lblReportGrain.Text = "报表粒度:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(45, 618);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(328, 19);
            this.label5.TabIndex = 166;
            this.label5.Text = "昨日展现数据每日中午12时起开始提供百度搜索词报表 ";
            // 
            // imageComboBoxEdit1
            // 
            this.imageComboBoxEdit1.Location = new System.Drawing.Point(82, 0);
            this.imageComboBoxEdit1.Name = "imageComboBoxEdit1";
            this.imageComboBoxEdit1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.imageComboBoxEdit1.Properties.Appearance.Options.UseFont = true;
            this.imageComboBoxEdit1.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.imageComboBoxEdit1.Properties.AppearanceDropDown.Options.UseFont = true;
            this.imageComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboBoxEdit1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("PC端+移动端", ((short)(2)), -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("PC端", ((short)(0)), -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动端", ((short)(1)), -1)});
            this.imageComboBoxEdit1.Size = new System.Drawing.Size(85, 26);
            this.imageComboBoxEdit1.TabIndex = 173;
            // 
            // FrmNewReporTask
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(890, 718);
            this.Controls.Add(this.splitContainer1);
            this.FormText = "新建任务";
            this.Name = "FrmNewReporTask";
            this.Text = "新建任务";
            this.Load += new System.EventHandler(this.FrmNewReporTask_Load);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.panelWhole.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            this.panelReportBase.ResumeLayout(false);
            this.panelReportBase.PerformLayout();
            this.devicePanel.ResumeLayout(false);
            this.devicePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCmb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transDurationCmb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportGrainCmb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeGrainCmb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanCmb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportTypeCmb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeCmb.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeCmb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeCmb.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeCmb.Properties)).EndInit();
            this.panelReportRange.ResumeLayout(false);
            this.panelReportRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shenmaCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.googleCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogouCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qihooCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baiduCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allCheck.Properties)).EndInit();
            this.panelDataItem.ResumeLayout(false);
            this.panelDataItem.PerformLayout();
            this.panelOtherChoice.ResumeLayout(false);
            this.panelOtherChoice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSendMailBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportName.Properties)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelWhole;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panelReportBase;
        private System.Windows.Forms.Label lblTimeRange;
        private System.Windows.Forms.Label labelTimeGrain;
        private System.Windows.Forms.Label reportGrainLbl;
        private System.Windows.Forms.Label lblReportType;
        private System.Windows.Forms.Panel panelReportRange;
        private System.Windows.Forms.Panel panelDataItem;
        private System.Windows.Forms.Label labelDataItemChoice;
        private System.Windows.Forms.Panel panelOtherChoice;
        private System.Windows.Forms.Label labelSendMailBox;
        private System.Windows.Forms.CheckBox checkBoxSaveTemplate;
        private System.Windows.Forms.Label labelReportName;
        private NorraTor.Controls.ImgButton btnCancel;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelReportRange;
        private NorraTor.Controls.CheckAccountList checkAccountList;
        private System.Windows.Forms.ListBox listBoxTemplate;
        private AGReportDataItemsControl agReportRevenueDataItemsControl;
        private AGReportDataItemsControl agReportDataItemsControl;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.TextEdit txtSendMailBox;
        private DevExpress.XtraEditors.TextEdit txtReportName;
        private DevExpress.XtraEditors.DateEdit startTimeCmb;
        private DevExpress.XtraEditors.DateEdit endTimeCmb;
        private DevExpress.XtraEditors.ImageComboBoxEdit reportTypeCmb;
        private DevExpress.XtraEditors.ImageComboBoxEdit timeGrainCmb;
        private DevExpress.XtraEditors.ImageComboBoxEdit timeSpanCmb;
        private DevExpress.XtraEditors.ImageComboBoxEdit reportGrainCmb;
        private NorraTor.Controls.ImgButton runNowBtn;
        private AGTransItemsControl agTransItemsControl;
        private System.Windows.Forms.Label transDurationLbl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblReportGrain;
        private DevExpress.XtraEditors.ImageComboBoxEdit transDurationCmb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label baiduSearchRptAlertTwo;
        private System.Windows.Forms.Label baiduSearchRptAlertOne;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.ImageComboBoxEdit deviceCmb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel devicePanel;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.CheckBox nocacheCheckBox;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.CheckEdit googleCheck;
        private DevExpress.XtraEditors.CheckEdit sogouCheck;
        private DevExpress.XtraEditors.CheckEdit qihooCheck;
        private DevExpress.XtraEditors.CheckEdit baiduCheck;
        private DevExpress.XtraEditors.CheckEdit allCheck;
        private DevExpress.XtraEditors.CheckEdit shenmaCheck;
    }
}

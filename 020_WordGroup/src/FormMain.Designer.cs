using SpreadsheetGear;
namespace WordGroup
{
    partial class FormMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.wizardPageRules = new DevExpress.XtraWizard.WizardPage();
            this.label2 = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditRules = new DevExpress.XtraEditors.SimpleButton();
            this.buttonAddRules = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOpenRules = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlRules = new DevExpress.XtraGrid.GridControl();
            this.gridViewRules = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GroupA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GroupB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GroupC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Seq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Tag1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Tag2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.wizardPagePrepareWaiting = new DevExpress.XtraWizard.WizardPage();
            this.labelClearWaiting = new System.Windows.Forms.Label();
            this.labelWaitingCount = new System.Windows.Forms.Label();
            this.labelWaitingTips = new System.Windows.Forms.Label();
            this.checkBoxDelRepeat = new System.Windows.Forms.CheckBox();
            this.buttonOpenWaiting = new System.Windows.Forms.Button();
            this.labelWaiting = new System.Windows.Forms.Label();
            this.textBoxWaiting = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.wizardPageGrouping = new DevExpress.XtraWizard.WizardPage();
            this.labelControlRate = new DevExpress.XtraEditors.LabelControl();
            this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.wizardPageChooseGroupType = new DevExpress.XtraWizard.WizardPage();
            this.labelLoadAccountData = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelReadingSampleFromExcel = new System.Windows.Forms.Label();
            this.buttonOpenSample = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSampleFileName = new System.Windows.Forms.Label();
            this.pictureBoxDelSample = new System.Windows.Forms.PictureBox();
            this.comboBoxAccName = new System.Windows.Forms.ComboBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.wizardPageFinish = new DevExpress.XtraWizard.WizardPage();
            this.gridControlResult = new DevExpress.XtraGrid.GridControl();
            this.gridViewResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pictureBoxTitle = new System.Windows.Forms.PictureBox();
            this.labelAccountTips = new System.Windows.Forms.Label();
            this.buttonSaveResult = new System.Windows.Forms.Button();
            this.wizardControlWordGroup = new DevExpress.XtraWizard.WizardControl();
            this.labelCover = new System.Windows.Forms.Label();
            this.linkLabelHelp = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            this.wizardPageRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.wizardPagePrepareWaiting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.wizardPageGrouping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.wizardPageChooseGroupType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelSample)).BeginInit();
            this.wizardPageFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlWordGroup)).BeginInit();
            this.wizardControlWordGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // wizardPageRules
            // 
            this.wizardPageRules.AllowCancel = false;
            this.wizardPageRules.Controls.Add(this.label2);
            this.wizardPageRules.Controls.Add(this.labelControl1);
            this.wizardPageRules.Controls.Add(this.buttonEditRules);
            this.wizardPageRules.Controls.Add(this.buttonAddRules);
            this.wizardPageRules.Controls.Add(this.buttonOpenRules);
            this.wizardPageRules.Controls.Add(this.gridControlRules);
            this.wizardPageRules.Controls.Add(this.pictureBox1);
            this.wizardPageRules.DescriptionText = "";
            this.wizardPageRules.Name = "wizardPageRules";
            this.wizardPageRules.Size = new System.Drawing.Size(712, 379);
            this.wizardPageRules.Text = "导入规则";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
            this.label2.Location = new System.Drawing.Point(5, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(287, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "分组规则（分组规则遵循优先级，编号01为最优先） ";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Location = new System.Drawing.Point(4, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(0, 14);
            this.labelControl1.TabIndex = 4;
            // 
            // buttonEditRules
            // 
            this.buttonEditRules.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonEditRules.Appearance.Options.UseBackColor = true;
            this.buttonEditRules.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.buttonEditRules.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonEditRules.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditRules.Image")));
            this.buttonEditRules.Location = new System.Drawing.Point(222, 349);
            this.buttonEditRules.Name = "buttonEditRules";
            this.buttonEditRules.Size = new System.Drawing.Size(89, 24);
            this.buttonEditRules.TabIndex = 3;
            this.buttonEditRules.Text = "simpleButton3";
            this.buttonEditRules.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // buttonAddRules
            // 
            this.buttonAddRules.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonAddRules.Appearance.Options.UseBackColor = true;
            this.buttonAddRules.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.buttonAddRules.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonAddRules.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddRules.Image")));
            this.buttonAddRules.Location = new System.Drawing.Point(111, 350);
            this.buttonAddRules.Name = "buttonAddRules";
            this.buttonAddRules.Size = new System.Drawing.Size(90, 24);
            this.buttonAddRules.TabIndex = 2;
            this.buttonAddRules.Text = "simpleButton2";
            this.buttonAddRules.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // buttonOpenRules
            // 
            this.buttonOpenRules.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonOpenRules.Appearance.Options.UseBackColor = true;
            this.buttonOpenRules.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.buttonOpenRules.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOpenRules.Image = ((System.Drawing.Image)(resources.GetObject("buttonOpenRules.Image")));
            this.buttonOpenRules.Location = new System.Drawing.Point(6, 350);
            this.buttonOpenRules.Name = "buttonOpenRules";
            this.buttonOpenRules.Size = new System.Drawing.Size(83, 23);
            this.buttonOpenRules.TabIndex = 1;
            this.buttonOpenRules.Text = "simpleButton1";
            this.buttonOpenRules.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // gridControlRules
            // 
            this.gridControlRules.Location = new System.Drawing.Point(0, 25);
            this.gridControlRules.MainView = this.gridViewRules;
            this.gridControlRules.Name = "gridControlRules";
            this.gridControlRules.Size = new System.Drawing.Size(712, 314);
            this.gridControlRules.TabIndex = 0;
            this.gridControlRules.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRules});
            // 
            // gridViewRules
            // 
            this.gridViewRules.ActiveFilterEnabled = false;
            this.gridViewRules.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ID,
            this.GroupA,
            this.GroupB,
            this.GroupC,
            this.Seq,
            this.Tag1,
            this.Tag2});
            this.gridViewRules.GridControl = this.gridControlRules;
            this.gridViewRules.Name = "gridViewRules";
            this.gridViewRules.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRules.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRules.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRules.OptionsBehavior.Editable = false;
            this.gridViewRules.OptionsBehavior.ReadOnly = true;
            this.gridViewRules.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewRules.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewRules.OptionsCustomization.AllowFilter = false;
            this.gridViewRules.OptionsCustomization.AllowGroup = false;
            this.gridViewRules.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewRules.OptionsCustomization.AllowRowSizing = true;
            this.gridViewRules.OptionsCustomization.AllowSort = false;
            this.gridViewRules.OptionsView.ShowGroupPanel = false;
            this.gridViewRules.OptionsView.ShowIndicator = false;
            // 
            // ID
            // 
            this.ID.Caption = "编号";
            this.ID.FieldName = "ID";
            this.ID.Name = "ID";
            this.ID.OptionsColumn.AllowEdit = false;
            this.ID.OptionsColumn.AllowFocus = false;
            this.ID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.ID.OptionsColumn.AllowMove = false;
            this.ID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ID.OptionsColumn.ReadOnly = true;
            this.ID.OptionsFilter.AllowAutoFilter = false;
            this.ID.OptionsFilter.AllowFilter = false;
            this.ID.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.ID.Visible = true;
            this.ID.VisibleIndex = 0;
            this.ID.Width = 40;
            // 
            // GroupA
            // 
            this.GroupA.Caption = "元素A";
            this.GroupA.FieldName = "GroupA";
            this.GroupA.Name = "GroupA";
            this.GroupA.OptionsColumn.AllowEdit = false;
            this.GroupA.OptionsColumn.AllowFocus = false;
            this.GroupA.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.GroupA.OptionsColumn.AllowMove = false;
            this.GroupA.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GroupA.OptionsColumn.ReadOnly = true;
            this.GroupA.OptionsFilter.AllowAutoFilter = false;
            this.GroupA.OptionsFilter.AllowFilter = false;
            this.GroupA.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.GroupA.Visible = true;
            this.GroupA.VisibleIndex = 1;
            this.GroupA.Width = 108;
            // 
            // GroupB
            // 
            this.GroupB.Caption = "元素B";
            this.GroupB.FieldName = "GroupB";
            this.GroupB.Name = "GroupB";
            this.GroupB.OptionsColumn.AllowEdit = false;
            this.GroupB.OptionsColumn.AllowFocus = false;
            this.GroupB.OptionsColumn.AllowMove = false;
            this.GroupB.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GroupB.OptionsColumn.ReadOnly = true;
            this.GroupB.OptionsFilter.AllowAutoFilter = false;
            this.GroupB.OptionsFilter.AllowFilter = false;
            this.GroupB.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.GroupB.Visible = true;
            this.GroupB.VisibleIndex = 2;
            this.GroupB.Width = 108;
            // 
            // GroupC
            // 
            this.GroupC.Caption = "元素C";
            this.GroupC.FieldName = "GroupC";
            this.GroupC.Name = "GroupC";
            this.GroupC.OptionsColumn.AllowEdit = false;
            this.GroupC.OptionsColumn.AllowFocus = false;
            this.GroupC.OptionsColumn.AllowMove = false;
            this.GroupC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GroupC.OptionsColumn.ReadOnly = true;
            this.GroupC.OptionsFilter.AllowAutoFilter = false;
            this.GroupC.OptionsFilter.AllowFilter = false;
            this.GroupC.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.GroupC.Visible = true;
            this.GroupC.VisibleIndex = 3;
            this.GroupC.Width = 108;
            // 
            // Seq
            // 
            this.Seq.Caption = "顺序匹配";
            this.Seq.ColumnEdit = this.repositoryItemComboBox1;
            this.Seq.FieldName = "Seq";
            this.Seq.Name = "Seq";
            this.Seq.OptionsColumn.AllowEdit = false;
            this.Seq.OptionsColumn.AllowFocus = false;
            this.Seq.OptionsColumn.AllowMove = false;
            this.Seq.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Seq.OptionsColumn.ReadOnly = true;
            this.Seq.OptionsFilter.AllowAutoFilter = false;
            this.Seq.OptionsFilter.AllowFilter = false;
            this.Seq.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.Seq.Visible = true;
            this.Seq.VisibleIndex = 4;
            this.Seq.Width = 57;
            // 
            // Tag1
            // 
            this.Tag1.Caption = "一级标签";
            this.Tag1.FieldName = "Tag1";
            this.Tag1.Name = "Tag1";
            this.Tag1.OptionsColumn.AllowEdit = false;
            this.Tag1.OptionsColumn.AllowFocus = false;
            this.Tag1.OptionsColumn.AllowMove = false;
            this.Tag1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Tag1.OptionsColumn.ReadOnly = true;
            this.Tag1.OptionsFilter.AllowAutoFilter = false;
            this.Tag1.OptionsFilter.AllowFilter = false;
            this.Tag1.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.Tag1.Visible = true;
            this.Tag1.VisibleIndex = 5;
            this.Tag1.Width = 132;
            // 
            // Tag2
            // 
            this.Tag2.Caption = "二级标签";
            this.Tag2.FieldName = "Tag2";
            this.Tag2.Name = "Tag2";
            this.Tag2.OptionsColumn.AllowEdit = false;
            this.Tag2.OptionsColumn.AllowFocus = false;
            this.Tag2.OptionsColumn.AllowMove = false;
            this.Tag2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Tag2.OptionsColumn.ReadOnly = true;
            this.Tag2.OptionsFilter.AllowAutoFilter = false;
            this.Tag2.OptionsFilter.AllowFilter = false;
            this.Tag2.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.Tag2.Visible = true;
            this.Tag2.VisibleIndex = 6;
            this.Tag2.Width = 141;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(712, 25);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // wizardPagePrepareWaiting
            // 
            this.wizardPagePrepareWaiting.AllowCancel = false;
            this.wizardPagePrepareWaiting.Controls.Add(this.labelClearWaiting);
            this.wizardPagePrepareWaiting.Controls.Add(this.labelWaitingCount);
            this.wizardPagePrepareWaiting.Controls.Add(this.labelWaitingTips);
            this.wizardPagePrepareWaiting.Controls.Add(this.checkBoxDelRepeat);
            this.wizardPagePrepareWaiting.Controls.Add(this.buttonOpenWaiting);
            this.wizardPagePrepareWaiting.Controls.Add(this.labelWaiting);
            this.wizardPagePrepareWaiting.Controls.Add(this.textBoxWaiting);
            this.wizardPagePrepareWaiting.Controls.Add(this.pictureBox2);
            this.wizardPagePrepareWaiting.Controls.Add(this.pictureBox3);
            this.wizardPagePrepareWaiting.DescriptionText = "";
            this.wizardPagePrepareWaiting.Name = "wizardPagePrepareWaiting";
            this.wizardPagePrepareWaiting.Size = new System.Drawing.Size(712, 379);
            this.wizardPagePrepareWaiting.Text = "准备关键词";
            // 
            // labelClearWaiting
            // 
            this.labelClearWaiting.AutoSize = true;
            this.labelClearWaiting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelClearWaiting.ForeColor = System.Drawing.Color.Black;
            this.labelClearWaiting.Location = new System.Drawing.Point(436, 297);
            this.labelClearWaiting.Name = "labelClearWaiting";
            this.labelClearWaiting.Size = new System.Drawing.Size(65, 12);
            this.labelClearWaiting.TabIndex = 8;
            this.labelClearWaiting.Text = "清空关键词";
            this.labelClearWaiting.MouseLeave += new System.EventHandler(this.labelClearWaiting_MouseLeave);
            this.labelClearWaiting.Click += new System.EventHandler(this.labelClearWaiting_Click);
            this.labelClearWaiting.MouseHover += new System.EventHandler(this.labelClearWaiting_MouseHover);
            // 
            // labelWaitingCount
            // 
            this.labelWaitingCount.AutoSize = true;
            this.labelWaitingCount.Image = ((System.Drawing.Image)(resources.GetObject("labelWaitingCount.Image")));
            this.labelWaitingCount.Location = new System.Drawing.Point(206, 18);
            this.labelWaitingCount.Name = "labelWaitingCount";
            this.labelWaitingCount.Size = new System.Drawing.Size(107, 12);
            this.labelWaitingCount.TabIndex = 5;
            this.labelWaitingCount.Text = "共有10000个关键词";
            this.labelWaitingCount.Visible = false;
            // 
            // labelWaitingTips
            // 
            this.labelWaitingTips.AutoSize = true;
            this.labelWaitingTips.Location = new System.Drawing.Point(340, 325);
            this.labelWaitingTips.Name = "labelWaitingTips";
            this.labelWaitingTips.Size = new System.Drawing.Size(311, 12);
            this.labelWaitingTips.TabIndex = 4;
            this.labelWaitingTips.Text = "【说明】读取文件格式可以为: .xls, .xlsx, .csv, .txt";
            // 
            // checkBoxDelRepeat
            // 
            this.checkBoxDelRepeat.AutoSize = true;
            this.checkBoxDelRepeat.Checked = true;
            this.checkBoxDelRepeat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDelRepeat.Location = new System.Drawing.Point(342, 348);
            this.checkBoxDelRepeat.Name = "checkBoxDelRepeat";
            this.checkBoxDelRepeat.Size = new System.Drawing.Size(108, 16);
            this.checkBoxDelRepeat.TabIndex = 3;
            this.checkBoxDelRepeat.Text = "删除重复关键词";
            this.checkBoxDelRepeat.UseVisualStyleBackColor = true;
            // 
            // buttonOpenWaiting
            // 
            this.buttonOpenWaiting.Location = new System.Drawing.Point(342, 292);
            this.buttonOpenWaiting.Name = "buttonOpenWaiting";
            this.buttonOpenWaiting.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenWaiting.TabIndex = 2;
            this.buttonOpenWaiting.Text = "导入关键词";
            this.buttonOpenWaiting.UseVisualStyleBackColor = true;
            this.buttonOpenWaiting.Click += new System.EventHandler(this.buttonOpenWaiting_Click);
            // 
            // labelWaiting
            // 
            this.labelWaiting.AutoSize = true;
            this.labelWaiting.BackColor = System.Drawing.Color.Transparent;
            this.labelWaiting.ForeColor = System.Drawing.Color.Black;
            this.labelWaiting.Image = ((System.Drawing.Image)(resources.GetObject("labelWaiting.Image")));
            this.labelWaiting.Location = new System.Drawing.Point(25, 18);
            this.labelWaiting.Name = "labelWaiting";
            this.labelWaiting.Size = new System.Drawing.Size(77, 12);
            this.labelWaiting.TabIndex = 1;
            this.labelWaiting.Text = "待分组关键词";
            // 
            // textBoxWaiting
            // 
            this.textBoxWaiting.AcceptsReturn = true;
            this.textBoxWaiting.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxWaiting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxWaiting.ForeColor = System.Drawing.Color.Silver;
            this.textBoxWaiting.Location = new System.Drawing.Point(21, 37);
            this.textBoxWaiting.MaxLength = 0;
            this.textBoxWaiting.Multiline = true;
            this.textBoxWaiting.Name = "textBoxWaiting";
            this.textBoxWaiting.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxWaiting.Size = new System.Drawing.Size(299, 334);
            this.textBoxWaiting.TabIndex = 0;
            this.textBoxWaiting.Text = "手动输入时，\r\n每一行只能有一个关键词";
            this.textBoxWaiting.TextChanged += new System.EventHandler(this.textBoxWaiting_TextChanged);
            this.textBoxWaiting.MouseLeave += new System.EventHandler(this.textBoxWaiting_MouseLeave);
            this.textBoxWaiting.Click += new System.EventHandler(this.textBoxWaiting_Enter);
            this.textBoxWaiting.Leave += new System.EventHandler(this.textBoxWaiting_MouseLeave);
            this.textBoxWaiting.Enter += new System.EventHandler(this.textBoxWaiting_Enter);
            this.textBoxWaiting.MouseEnter += new System.EventHandler(this.textBoxWaiting_Enter);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(21, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(300, 25);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(21, 37);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(300, 335);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            // 
            // wizardPageGrouping
            // 
            this.wizardPageGrouping.AllowCancel = false;
            this.wizardPageGrouping.Controls.Add(this.labelControlRate);
            this.wizardPageGrouping.Controls.Add(this.labelControlStatus);
            this.wizardPageGrouping.Controls.Add(this.progressBarControl);
            this.wizardPageGrouping.DescriptionText = "";
            this.wizardPageGrouping.Name = "wizardPageGrouping";
            this.wizardPageGrouping.Size = new System.Drawing.Size(712, 379);
            this.wizardPageGrouping.Text = "";
            // 
            // labelControlRate
            // 
            this.labelControlRate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlRate.Location = new System.Drawing.Point(611, 209);
            this.labelControlRate.Name = "labelControlRate";
            this.labelControlRate.Size = new System.Drawing.Size(19, 14);
            this.labelControlRate.TabIndex = 9;
            this.labelControlRate.Text = "0%";
            // 
            // labelControlStatus
            // 
            this.labelControlStatus.Location = new System.Drawing.Point(80, 209);
            this.labelControlStatus.Name = "labelControlStatus";
            this.labelControlStatus.Size = new System.Drawing.Size(44, 14);
            this.labelControlStatus.TabIndex = 8;
            this.labelControlStatus.Text = "正在……";
            // 
            // progressBarControl
            // 
            this.progressBarControl.Location = new System.Drawing.Point(80, 176);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new System.Drawing.Size(543, 19);
            this.progressBarControl.TabIndex = 7;
            // 
            // wizardPageChooseGroupType
            // 
            this.wizardPageChooseGroupType.AllowCancel = false;
            this.wizardPageChooseGroupType.Controls.Add(this.labelLoadAccountData);
            this.wizardPageChooseGroupType.Controls.Add(this.panelControl1);
            this.wizardPageChooseGroupType.Controls.Add(this.comboBoxAccName);
            this.wizardPageChooseGroupType.Controls.Add(this.radioButton4);
            this.wizardPageChooseGroupType.Controls.Add(this.radioButton3);
            this.wizardPageChooseGroupType.Controls.Add(this.radioButton2);
            this.wizardPageChooseGroupType.Controls.Add(this.radioButton1);
            this.wizardPageChooseGroupType.DescriptionText = "";
            this.wizardPageChooseGroupType.Name = "wizardPageChooseGroupType";
            this.wizardPageChooseGroupType.Size = new System.Drawing.Size(712, 379);
            this.wizardPageChooseGroupType.Text = "选择分组方式";
            // 
            // labelLoadAccountData
            // 
            this.labelLoadAccountData.AutoSize = true;
            this.labelLoadAccountData.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelLoadAccountData.Location = new System.Drawing.Point(470, 56);
            this.labelLoadAccountData.Name = "labelLoadAccountData";
            this.labelLoadAccountData.Size = new System.Drawing.Size(0, 12);
            this.labelLoadAccountData.TabIndex = 38;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.AutoSize = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelReadingSampleFromExcel);
            this.panelControl1.Controls.Add(this.buttonOpenSample);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.labelSampleFileName);
            this.panelControl1.Controls.Add(this.pictureBoxDelSample);
            this.panelControl1.Location = new System.Drawing.Point(213, 101);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(376, 90);
            this.panelControl1.TabIndex = 37;
            this.panelControl1.Visible = false;
            // 
            // labelReadingSampleFromExcel
            // 
            this.labelReadingSampleFromExcel.AutoSize = true;
            this.labelReadingSampleFromExcel.Location = new System.Drawing.Point(111, 18);
            this.labelReadingSampleFromExcel.Name = "labelReadingSampleFromExcel";
            this.labelReadingSampleFromExcel.Size = new System.Drawing.Size(197, 24);
            this.labelReadingSampleFromExcel.TabIndex = 39;
            this.labelReadingSampleFromExcel.Text = "\r\n正在读取数据……                ";
            this.labelReadingSampleFromExcel.Visible = false;
            // 
            // buttonOpenSample
            // 
            this.buttonOpenSample.AutoSize = true;
            this.buttonOpenSample.Location = new System.Drawing.Point(18, 12);
            this.buttonOpenSample.Name = "buttonOpenSample";
            this.buttonOpenSample.Size = new System.Drawing.Size(87, 23);
            this.buttonOpenSample.TabIndex = 33;
            this.buttonOpenSample.Text = "打开样本文件";
            this.buttonOpenSample.UseVisualStyleBackColor = true;
            this.buttonOpenSample.Click += new System.EventHandler(this.buttonOpenSample_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(287, 12);
            this.label1.TabIndex = 36;
            this.label1.Text = "【说明】样本格式可以为: .xlsx, .xls, .csv, .txt";
            // 
            // labelSampleFileName
            // 
            this.labelSampleFileName.AutoSize = true;
            this.labelSampleFileName.Location = new System.Drawing.Point(125, 23);
            this.labelSampleFileName.Name = "labelSampleFileName";
            this.labelSampleFileName.Size = new System.Drawing.Size(0, 12);
            this.labelSampleFileName.TabIndex = 34;
            this.labelSampleFileName.Visible = false;
            // 
            // pictureBoxDelSample
            // 
            this.pictureBoxDelSample.BackColor = System.Drawing.Color.White;
            this.pictureBoxDelSample.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDelSample.BackgroundImage")));
            this.pictureBoxDelSample.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxDelSample.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDelSample.Image")));
            this.pictureBoxDelSample.Location = new System.Drawing.Point(208, 23);
            this.pictureBoxDelSample.Name = "pictureBoxDelSample";
            this.pictureBoxDelSample.Size = new System.Drawing.Size(19, 19);
            this.pictureBoxDelSample.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxDelSample.TabIndex = 35;
            this.pictureBoxDelSample.TabStop = false;
            this.pictureBoxDelSample.Visible = false;
            this.pictureBoxDelSample.Click += new System.EventHandler(this.pictureBoxDelSample_Click);
            // 
            // comboBoxAccName
            // 
            this.comboBoxAccName.BackColor = System.Drawing.Color.White;
            this.comboBoxAccName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccName.ForeColor = System.Drawing.Color.Black;
            this.comboBoxAccName.FormattingEnabled = true;
            this.comboBoxAccName.Location = new System.Drawing.Point(245, 52);
            this.comboBoxAccName.Name = "comboBoxAccName";
            this.comboBoxAccName.Size = new System.Drawing.Size(212, 20);
            this.comboBoxAccName.TabIndex = 4;
            this.comboBoxAccName.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccName_SelectedIndexChanged);
            this.comboBoxAccName.SelectedValueChanged += new System.EventHandler(this.comboBoxAccName_SelectedValueChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(60, 181);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(83, 16);
            this.radioButton4.TabIndex = 3;
            this.radioButton4.Text = "无样本分组";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(60, 142);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(71, 16);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Text = "规则分组";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(60, 101);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(95, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "导入分组样本";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(60, 56);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(155, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "选择账户结构为分组样本";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // wizardPageFinish
            // 
            this.wizardPageFinish.AllowCancel = false;
            this.wizardPageFinish.Controls.Add(this.gridControlResult);
            this.wizardPageFinish.DescriptionText = "";
            this.wizardPageFinish.Name = "wizardPageFinish";
            this.wizardPageFinish.Size = new System.Drawing.Size(712, 379);
            this.wizardPageFinish.Text = "分组已完成";
            // 
            // gridControlResult
            // 
            this.gridControlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlResult.Location = new System.Drawing.Point(0, 0);
            this.gridControlResult.MainView = this.gridViewResult;
            this.gridControlResult.Name = "gridControlResult";
            this.gridControlResult.Size = new System.Drawing.Size(712, 379);
            this.gridControlResult.TabIndex = 0;
            this.gridControlResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewResult});
            // 
            // gridViewResult
            // 
            this.gridViewResult.GridControl = this.gridControlResult;
            this.gridViewResult.Name = "gridViewResult";
            this.gridViewResult.OptionsBehavior.Editable = false;
            this.gridViewResult.OptionsBehavior.ReadOnly = true;
            this.gridViewResult.OptionsView.ShowGroupPanel = false;
            this.gridViewResult.OptionsView.ShowIndicator = false;
            // 
            // pictureBoxTitle
            // 
            this.pictureBoxTitle.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTitle.Image")));
            this.pictureBoxTitle.Location = new System.Drawing.Point(-2, 13);
            this.pictureBoxTitle.Name = "pictureBoxTitle";
            this.pictureBoxTitle.Size = new System.Drawing.Size(251, 31);
            this.pictureBoxTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxTitle.TabIndex = 10;
            this.pictureBoxTitle.TabStop = false;
            // 
            // labelAccountTips
            // 
            this.labelAccountTips.AutoSize = true;
            this.labelAccountTips.Location = new System.Drawing.Point(16, 500);
            this.labelAccountTips.Name = "labelAccountTips";
            this.labelAccountTips.Size = new System.Drawing.Size(0, 12);
            this.labelAccountTips.TabIndex = 15;
            this.labelAccountTips.Visible = false;
            // 
            // buttonSaveResult
            // 
            this.buttonSaveResult.AutoSize = true;
            this.buttonSaveResult.Location = new System.Drawing.Point(18, 488);
            this.buttonSaveResult.Name = "buttonSaveResult";
            this.buttonSaveResult.Size = new System.Drawing.Size(87, 23);
            this.buttonSaveResult.TabIndex = 20;
            this.buttonSaveResult.Text = "导出分组数据";
            this.buttonSaveResult.UseVisualStyleBackColor = true;
            this.buttonSaveResult.Visible = false;
            this.buttonSaveResult.Click += new System.EventHandler(this.buttonSaveResult_Click);
            // 
            // wizardControlWordGroup
            // 
            this.wizardControlWordGroup.Appearance.Page.BackColor = System.Drawing.Color.White;
            this.wizardControlWordGroup.Appearance.Page.BorderColor = System.Drawing.Color.White;
            this.wizardControlWordGroup.Appearance.Page.Options.UseBackColor = true;
            this.wizardControlWordGroup.Appearance.Page.Options.UseBorderColor = true;
            this.wizardControlWordGroup.Appearance.PageTitle.BackColor = System.Drawing.Color.Transparent;
            this.wizardControlWordGroup.Appearance.PageTitle.Options.UseBackColor = true;
            this.wizardControlWordGroup.CancelText = "取消";
            this.wizardControlWordGroup.Controls.Add(this.labelCover);
            this.wizardControlWordGroup.Controls.Add(this.linkLabelHelp);
            this.wizardControlWordGroup.Controls.Add(this.buttonSaveResult);
            this.wizardControlWordGroup.Controls.Add(this.labelAccountTips);
            this.wizardControlWordGroup.Controls.Add(this.pictureBoxTitle);
            this.wizardControlWordGroup.Controls.Add(this.wizardPageFinish);
            this.wizardControlWordGroup.Controls.Add(this.wizardPageChooseGroupType);
            this.wizardControlWordGroup.Controls.Add(this.wizardPageGrouping);
            this.wizardControlWordGroup.Controls.Add(this.wizardPagePrepareWaiting);
            this.wizardControlWordGroup.Controls.Add(this.wizardPageRules);
            this.wizardControlWordGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControlWordGroup.FinishText = "完成";
            this.wizardControlWordGroup.Location = new System.Drawing.Point(0, 0);
            this.wizardControlWordGroup.LookAndFeel.SkinName = "VS2010";
            this.wizardControlWordGroup.Name = "wizardControlWordGroup";
            this.wizardControlWordGroup.NextText = "下一步";
            this.wizardControlWordGroup.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wizardPageChooseGroupType,
            this.wizardPageRules,
            this.wizardPagePrepareWaiting,
            this.wizardPageGrouping,
            this.wizardPageFinish});
            this.wizardControlWordGroup.PreviousText = "上一步";
            this.wizardControlWordGroup.Size = new System.Drawing.Size(744, 524);
            this.wizardControlWordGroup.Text = "Wizard Page Title";
            this.wizardControlWordGroup.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControlWordGroup_PrevClick);
            this.wizardControlWordGroup.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControlWordGroup_FinishClick);
            this.wizardControlWordGroup.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControlWordGroup_NextClick);
            this.wizardControlWordGroup.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControlWordGroup_CancelClick);
            // 
            // labelCover
            // 
            this.labelCover.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelCover.Location = new System.Drawing.Point(653, 486);
            this.labelCover.Name = "labelCover";
            this.labelCover.Size = new System.Drawing.Size(88, 35);
            this.labelCover.TabIndex = 44;
            this.labelCover.Text = "                     \r\n                     \r\n";
            this.labelCover.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabelHelp
            // 
            this.linkLabelHelp.AutoSize = true;
            this.linkLabelHelp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(137)))), ((int)(((byte)(239)))));
            this.linkLabelHelp.Location = new System.Drawing.Point(655, 15);
            this.linkLabelHelp.Name = "linkLabelHelp";
            this.linkLabelHelp.Size = new System.Drawing.Size(77, 12);
            this.linkLabelHelp.TabIndex = 38;
            this.linkLabelHelp.TabStop = true;
            this.linkLabelHelp.Text = "用户使用手册";
            this.linkLabelHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHelp_LinkClicked);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 524);
            this.Controls.Add(this.wizardControlWordGroup);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关键词自动分组";
            this.Load += new System.EventHandler(this.FormLogin_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            this.wizardPageRules.ResumeLayout(false);
            this.wizardPageRules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.wizardPagePrepareWaiting.ResumeLayout(false);
            this.wizardPagePrepareWaiting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.wizardPageGrouping.ResumeLayout(false);
            this.wizardPageGrouping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.wizardPageChooseGroupType.ResumeLayout(false);
            this.wizardPageChooseGroupType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelSample)).EndInit();
            this.wizardPageFinish.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlWordGroup)).EndInit();
            this.wizardControlWordGroup.ResumeLayout(false);
            this.wizardControlWordGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardPage wizardPageRules;
        private DevExpress.XtraWizard.WizardPage wizardPagePrepareWaiting;
        private System.Windows.Forms.Label labelWaitingTips;
        private System.Windows.Forms.CheckBox checkBoxDelRepeat;
        private System.Windows.Forms.Button buttonOpenWaiting;
        private System.Windows.Forms.Label labelWaiting;
        private System.Windows.Forms.TextBox textBoxWaiting;
        private DevExpress.XtraWizard.WizardPage wizardPageGrouping;
        private DevExpress.XtraWizard.WizardPage wizardPageChooseGroupType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxDelSample;
        private System.Windows.Forms.Label labelSampleFileName;
        private System.Windows.Forms.Button buttonOpenSample;
        private System.Windows.Forms.ComboBox comboBoxAccName;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private DevExpress.XtraWizard.WizardPage wizardPageFinish;
        private System.Windows.Forms.PictureBox pictureBoxTitle;
        private System.Windows.Forms.Label labelAccountTips;
        private System.Windows.Forms.Button buttonSaveResult;
        private DevExpress.XtraWizard.WizardControl wizardControlWordGroup;
        private DevExpress.XtraGrid.GridControl gridControlRules;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRules;
        private DevExpress.XtraGrid.Columns.GridColumn ID;
        private DevExpress.XtraGrid.Columns.GridColumn GroupA;
        private DevExpress.XtraGrid.Columns.GridColumn GroupB;
        private DevExpress.XtraGrid.Columns.GridColumn GroupC;
        private DevExpress.XtraGrid.Columns.GridColumn Seq;
        private DevExpress.XtraGrid.Columns.GridColumn Tag1;
        private DevExpress.XtraGrid.Columns.GridColumn Tag2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonOpenRules;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.SimpleButton buttonEditRules;
        private DevExpress.XtraEditors.SimpleButton buttonAddRules;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Label labelWaitingCount;
        private DevExpress.XtraGrid.GridControl gridControlResult;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewResult;
        private DevExpress.XtraEditors.LabelControl labelControlStatus;
        private DevExpress.XtraEditors.LabelControl labelControlRate;
        private System.Windows.Forms.Label labelLoadAccountData;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label labelReadingSampleFromExcel;
        private System.Windows.Forms.Label labelClearWaiting;
        private System.Windows.Forms.LinkLabel linkLabelHelp;
        private System.Windows.Forms.Label labelCover;


    }
}

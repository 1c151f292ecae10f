namespace NorraTor.DataViewer.AccountTree
{
    partial class AccountTreeView
    {
      
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.Columns.GridColumn UunitpriceRatio;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountTreeView));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnDown = new NorraTor.Controls.ImgButton();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.agAccountTree = new NorraTor.DataViewer.AccountTree.AGAccountTree();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.lblProgressMsg = new System.Windows.Forms.Label();
            this.pnlFillTop = new System.Windows.Forms.Panel();
            this.btnReKey = new NorraTor.Controls.ImgButton();
            this.btnsave = new NorraTor.Controls.ImgButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.pageAccount = new DevExpress.XtraTab.XtraTabPage();
            this.gridAccount = new DevExpress.XtraGrid.GridControl();
            this.gridViewAccount = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox10 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox6 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox7 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox9 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox8 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.cbx_switch = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pagePlan = new DevExpress.XtraTab.XtraTabPage();
            this.gridplan = new DevExpress.XtraGrid.GridControl();
            this.gridViewPlan = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PplanID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PaccName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PcurAccname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbplanAccid = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.PplanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PplanBudget = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PplanPause = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.PplanNegativeWords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PplanExactNegativeWords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PpriceRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pcPriceRatioColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox12 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.PshowProb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.showProbCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox11 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pageUnit = new DevExpress.XtraTab.XtraTabPage();
            this.gridunit = new DevExpress.XtraGrid.GridControl();
            this.gridViewUnit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.UunitID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UaccName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUPlanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UcurAccname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbUnitaccid = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.UplanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbUnitdes1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.UunitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UunitMaxPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UunitPause = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.UunitNegativeWords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UunitExactNegativeWords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UunitPcPriceRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox13 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pageKeyWord = new DevExpress.XtraTab.XtraTabPage();
            this.gridkeyWord = new DevExpress.XtraGrid.GridControl();
            this.gridViewkeyWord = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.KID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKAccName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKPlanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKUnitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KcurAccname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbKwaccid = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.KplanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbKwdes1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.KunitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbKwdes2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.KkwName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KmatchType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kprice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.priceStr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.leftPriceGuide = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mPriceGuide = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KrealUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mobileURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kurl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mobileDestinationUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kstatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ktabs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.kminiProgramUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kpause = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.Kquality = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mobilequality = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kpcreason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Kmobilereason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Ktemp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KTempCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pageCreative = new DevExpress.XtraTab.XtraTabPage();
            this.gridcreative = new DevExpress.XtraGrid.GridControl();
            this.gridViewcreative = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CcreavID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCAccName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCPlanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCUnitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CcurAccname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbCreativeaccid = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.CplanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbCreativedes1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.CunitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbCreativedes2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.CcreavName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Cdesc1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Cdesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CdestinationUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CdisplayUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CmobileUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CmobileDisplayUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Cpause = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.devicepreference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Cstatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CMstatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Ctemp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CtempCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.reviewCheck = new System.Windows.Forms.CheckBox();
            this.imglistSort = new System.Windows.Forms.ImageList(this.components);
            this.superProgressBar = new NorraTor.Controls.SuperProgressBar();
            this.progressBar = new NorraTor.Controls.ProgressBar();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            UunitpriceRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlTop.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.pnlFillTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.pageAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_switch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.pagePlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridplan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbplanAccid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showProbCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.pageUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridunit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUnitaccid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUnitdes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.pageKeyWord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridkeyWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewkeyWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwaccid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KTempCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.pageCreative.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridcreative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewcreative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCreativeaccid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCreativedes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCreativedes2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CtempCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.pnlBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // UunitpriceRatio
            // 
            UunitpriceRatio.Name = "UunitpriceRatio";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnDown);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(930, 35);
            this.pnlTop.TabIndex = 4;
            // 
            // btnDown
            // 
            this.btnDown.BackColor = System.Drawing.Color.Transparent;
            this.btnDown.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnDown.BodyImage")));
            this.btnDown.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnDown.BodyImage_Move")));
            this.btnDown.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnDown.BodyImage_Selected")));
            this.btnDown.ControlSize = new System.Drawing.Size(106, 26);
            this.btnDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDown.LeftImage = null;
            this.btnDown.LeftImage_Move = null;
            this.btnDown.LeftImage_Selected = null;
            this.btnDown.Location = new System.Drawing.Point(3, 4);
            this.btnDown.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDown.MainForeColor = System.Drawing.Color.Black;
            this.btnDown.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnDown.MainText = "下载账户";
            this.btnDown.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDown.MainTextPaddingLeft = 0;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(106, 26);
            this.btnDown.TabIndex = 3;
            this.btnDown.ThisControlSelected = false;
            this.btnDown.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDown_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.Location = new System.Drawing.Point(290, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 23);
            this.label1.TabIndex = 0;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.agAccountTree);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 35);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(290, 483);
            this.pnlLeft.TabIndex = 5;
            // 
            // agAccountTree
            // 
            this.agAccountTree.AccTreeData = null;
            this.agAccountTree.AllowRecursiveNodeChecking = false;
            this.agAccountTree.CheckBoxes = false;
            this.agAccountTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agAccountTree.IsSelected = ((System.Collections.Generic.List<string>)(resources.GetObject("agAccountTree.IsSelected")));
            this.agAccountTree.Location = new System.Drawing.Point(0, 0);
            this.agAccountTree.Name = "agAccountTree";
            this.agAccountTree.Size = new System.Drawing.Size(290, 483);
            this.agAccountTree.TabIndex = 0;
            // 
            // pnlFill
            // 
            this.pnlFill.Controls.Add(this.lblProgressMsg);
            this.pnlFill.Controls.Add(this.pnlFillTop);
            this.pnlFill.Controls.Add(this.tabControl1);
            this.pnlFill.Controls.Add(this.pnlBtns);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(290, 35);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(640, 483);
            this.pnlFill.TabIndex = 6;
            // 
            // lblProgressMsg
            // 
            this.lblProgressMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgressMsg.AutoSize = true;
            this.lblProgressMsg.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblProgressMsg.Location = new System.Drawing.Point(370, 29);
            this.lblProgressMsg.Name = "lblProgressMsg";
            this.lblProgressMsg.Size = new System.Drawing.Size(0, 23);
            this.lblProgressMsg.TabIndex = 5;
            // 
            // pnlFillTop
            // 
            this.pnlFillTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFillTop.Controls.Add(this.btnReKey);
            this.pnlFillTop.Controls.Add(this.btnsave);
            this.pnlFillTop.Location = new System.Drawing.Point(256, 0);
            this.pnlFillTop.Name = "pnlFillTop";
            this.pnlFillTop.Size = new System.Drawing.Size(381, 26);
            this.pnlFillTop.TabIndex = 4;
            // 
            // btnReKey
            // 
            this.btnReKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReKey.BackColor = System.Drawing.Color.Transparent;
            this.btnReKey.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnReKey.BodyImage")));
            this.btnReKey.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnReKey.BodyImage_Move")));
            this.btnReKey.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnReKey.BodyImage_Selected")));
            this.btnReKey.ControlSize = new System.Drawing.Size(106, 26);
            this.btnReKey.LeftImage = null;
            this.btnReKey.LeftImage_Move = null;
            this.btnReKey.LeftImage_Selected = null;
            this.btnReKey.Location = new System.Drawing.Point(275, 0);
            this.btnReKey.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnReKey.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnReKey.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnReKey.MainText = "查找重复关键字";
            this.btnReKey.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReKey.MainTextPaddingLeft = 0;
            this.btnReKey.Name = "btnReKey";
            this.btnReKey.Size = new System.Drawing.Size(106, 26);
            this.btnReKey.TabIndex = 8;
            this.btnReKey.ThisControlSelected = false;
            this.btnReKey.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnReKey_ControlSelected);
            // 
            // btnsave
            // 
            this.btnsave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsave.BackColor = System.Drawing.Color.Transparent;
            this.btnsave.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage")));
            this.btnsave.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Move")));
            this.btnsave.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Selected")));
            this.btnsave.ControlSize = new System.Drawing.Size(87, 26);
            this.btnsave.LeftImage = null;
            this.btnsave.LeftImage_Move = null;
            this.btnsave.LeftImage_Selected = null;
            this.btnsave.Location = new System.Drawing.Point(187, 0);
            this.btnsave.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnsave.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnsave.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnsave.MainText = "导出数据";
            this.btnsave.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnsave.MainTextPaddingLeft = 0;
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(87, 26);
            this.btnsave.TabIndex = 7;
            this.btnsave.ThisControlSelected = false;
            this.btnsave.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnsave_ControlSelected);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.tabControl1.Location = new System.Drawing.Point(0, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.pageAccount;
            this.tabControl1.Size = new System.Drawing.Size(640, 457);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageAccount,
            this.pagePlan,
            this.pageUnit,
            this.pageKeyWord,
            this.pageCreative});
            this.tabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedPageChanged);
            this.tabControl1.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // pageAccount
            // 
            this.pageAccount.Controls.Add(this.gridAccount);
            this.pageAccount.Name = "pageAccount";
            this.pageAccount.Size = new System.Drawing.Size(634, 424);
            this.pageAccount.Text = "账户";
            // 
            // gridAccount
            // 
            this.gridAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.gridAccount.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridAccount.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridAccount.EmbeddedNavigator.TextStringFormat = " {0} / {1}";
            this.gridAccount.Location = new System.Drawing.Point(0, 0);
            this.gridAccount.MainView = this.gridViewAccount;
            this.gridAccount.Name = "gridAccount";
            this.gridAccount.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox7,
            this.repositoryItemImageComboBox6,
            this.repositoryItemImageComboBox9,
            this.repositoryItemImageComboBox8,
            this.repositoryItemImageComboBox10,
            this.cbx_switch});
            this.gridAccount.Size = new System.Drawing.Size(634, 424);
            this.gridAccount.TabIndex = 1;
            this.gridAccount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAccount,
            this.gridView5});
            // 
            // gridViewAccount
            // 
            this.gridViewAccount.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn17,
            this.gridColumn18});
            this.gridViewAccount.GridControl = this.gridAccount;
            this.gridViewAccount.Name = "gridViewAccount";
            this.gridViewAccount.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewAccount.OptionsSelection.MultiSelect = true;
            this.gridViewAccount.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewAccount.OptionsView.ColumnAutoWidth = false;
            this.gridViewAccount.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "媒体";
            this.gridColumn1.ColumnEdit = this.repositoryItemImageComboBox10;
            this.gridColumn1.FieldName = "mediaId";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowMove = false;
            this.gridColumn1.OptionsColumn.AllowShowHide = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // repositoryItemImageComboBox10
            // 
            this.repositoryItemImageComboBox10.AutoHeight = false;
            this.repositoryItemImageComboBox10.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox10.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("百度", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("360", 10, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("搜狗", 3, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("神马", 15, -1)});
            this.repositoryItemImageComboBox10.Name = "repositoryItemImageComboBox10";
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn2.Caption = "账户";
            this.gridColumn2.FieldName = "accname";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowMove = false;
            this.gridColumn2.OptionsColumn.AllowShowHide = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 150;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn3.Caption = "预算类型";
            this.gridColumn3.ColumnEdit = this.repositoryItemImageComboBox6;
            this.gridColumn3.FieldName = "budgetType";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowMove = false;
            this.gridColumn3.OptionsColumn.AllowShowHide = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 150;
            // 
            // repositoryItemImageComboBox6
            // 
            this.repositoryItemImageComboBox6.AutoHeight = false;
            this.repositoryItemImageComboBox6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox6.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("未设置预算", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("日预算", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("周预算", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("日预算", -1, -1)});
            this.repositoryItemImageComboBox6.Name = "repositoryItemImageComboBox6";
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn4.Caption = "预算";
            this.gridColumn4.FieldName = "budget";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.AllowMove = false;
            this.gridColumn4.OptionsColumn.AllowShowHide = false;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 132;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn5.Caption = "账户余额";
            this.gridColumn5.FieldName = "balance";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.OptionsColumn.AllowMove = false;
            this.gridColumn5.OptionsColumn.AllowShowHide = false;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 60;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn6.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn6.Caption = "推广地域";
            this.gridColumn6.FieldName = "regionTarget";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.AllowMove = false;
            this.gridColumn6.OptionsColumn.AllowShowHide = false;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            this.gridColumn6.Width = 120;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn7.Caption = "账户状态";
            this.gridColumn7.FieldName = "userStat";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.OptionsColumn.AllowMove = false;
            this.gridColumn7.OptionsColumn.AllowShowHide = false;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 6;
            this.gridColumn7.Width = 60;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn8.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn8.Caption = "预算下线时间";
            this.gridColumn8.FieldName = "offlinetime";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.OptionsColumn.AllowMove = false;
            this.gridColumn8.OptionsColumn.AllowShowHide = false;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 7;
            this.gridColumn8.Width = 90;
            // 
            // gridColumn17
            // 
            this.gridColumn17.Caption = "用户星级";
            this.gridColumn17.FieldName = "userlevel";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsColumn.AllowEdit = false;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 8;
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "媒体账户ID";
            this.gridColumn18.FieldName = "userid";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.AllowEdit = false;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 9;
            // 
            // repositoryItemImageComboBox7
            // 
            this.repositoryItemImageComboBox7.AutoHeight = false;
            this.repositoryItemImageComboBox7.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox7.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.repositoryItemImageComboBox7.Name = "repositoryItemImageComboBox7";
            // 
            // repositoryItemImageComboBox9
            // 
            this.repositoryItemImageComboBox9.AutoHeight = false;
            this.repositoryItemImageComboBox9.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox9.Name = "repositoryItemImageComboBox9";
            // 
            // repositoryItemImageComboBox8
            // 
            this.repositoryItemImageComboBox8.AutoHeight = false;
            this.repositoryItemImageComboBox8.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox8.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("优选", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("轮替", 2, -1)});
            this.repositoryItemImageComboBox8.Name = "repositoryItemImageComboBox8";
            // 
            // cbx_switch
            // 
            this.cbx_switch.AutoHeight = false;
            this.cbx_switch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbx_switch.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("开启", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("关闭", 0, -1)});
            this.cbx_switch.Name = "cbx_switch";
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.gridAccount;
            this.gridView5.Name = "gridView5";
            // 
            // pagePlan
            // 
            this.pagePlan.Controls.Add(this.gridplan);
            this.pagePlan.Controls.Add(this.panelControl1);
            this.pagePlan.Name = "pagePlan";
            this.pagePlan.Size = new System.Drawing.Size(634, 424);
            this.pagePlan.TabStop = true;
            this.pagePlan.Tag = "pagePlan";
            this.pagePlan.Text = "计划";
            // 
            // gridplan
            // 
            this.gridplan.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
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
            this.gridplan.Location = new System.Drawing.Point(0, 0);
            this.gridplan.MainView = this.gridViewPlan;
            this.gridplan.Name = "gridplan";
            this.gridplan.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.cmbplanAccid,
            this.repositoryItemImageComboBox4,
            this.showProbCombo,
            this.repositoryItemImageComboBox11,
            this.repositoryItemImageComboBox12});
            this.gridplan.Size = new System.Drawing.Size(634, 380);
            this.gridplan.TabIndex = 2;
            this.gridplan.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPlan,
            this.gridView4});
            // 
            // gridViewPlan
            // 
            this.gridViewPlan.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.PplanID,
            this.PaccName,
            this.PcurAccname,
            this.PplanName,
            this.PplanBudget,
            this.PplanPause,
            this.PplanNegativeWords,
            this.PplanExactNegativeWords,
            this.PpriceRatio,
            this.pcPriceRatioColumn,
            this.gridColumn15,
            this.gridColumn16,
            this.PshowProb,
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn9});
            this.gridViewPlan.GridControl = this.gridplan;
            this.gridViewPlan.Name = "gridViewPlan";
            this.gridViewPlan.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewPlan.OptionsSelection.MultiSelect = true;
            this.gridViewPlan.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewPlan.OptionsView.ColumnAutoWidth = false;
            this.gridViewPlan.OptionsView.ShowGroupPanel = false;
            // 
            // PplanID
            // 
            this.PplanID.Caption = "计划ID";
            this.PplanID.FieldName = "src1";
            this.PplanID.Name = "PplanID";
            this.PplanID.OptionsColumn.AllowEdit = false;
            this.PplanID.OptionsColumn.AllowMove = false;
            this.PplanID.OptionsColumn.AllowShowHide = false;
            this.PplanID.Visible = true;
            this.PplanID.VisibleIndex = 0;
            // 
            // PaccName
            // 
            this.PaccName.AppearanceHeader.Options.UseTextOptions = true;
            this.PaccName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PaccName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PaccName.Caption = "账户";
            this.PaccName.FieldName = "accName";
            this.PaccName.Name = "PaccName";
            this.PaccName.OptionsColumn.AllowEdit = false;
            this.PaccName.OptionsColumn.AllowMove = false;
            this.PaccName.OptionsColumn.AllowShowHide = false;
            this.PaccName.Visible = true;
            this.PaccName.VisibleIndex = 1;
            this.PaccName.Width = 150;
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
            this.PcurAccname.Width = 150;
            // 
            // cmbplanAccid
            // 
            this.cmbplanAccid.AutoHeight = false;
            this.cmbplanAccid.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbplanAccid.Name = "cmbplanAccid";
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
            this.PplanName.Width = 132;
            // 
            // PplanBudget
            // 
            this.PplanBudget.AppearanceHeader.Options.UseTextOptions = true;
            this.PplanBudget.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PplanBudget.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PplanBudget.Caption = "每日预算";
            this.PplanBudget.FieldName = "budget";
            this.PplanBudget.Name = "PplanBudget";
            this.PplanBudget.OptionsColumn.AllowEdit = false;
            this.PplanBudget.OptionsColumn.AllowMove = false;
            this.PplanBudget.OptionsColumn.AllowShowHide = false;
            this.PplanBudget.Visible = true;
            this.PplanBudget.VisibleIndex = 3;
            this.PplanBudget.Width = 60;
            // 
            // PplanPause
            // 
            this.PplanPause.AppearanceHeader.Options.UseTextOptions = true;
            this.PplanPause.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PplanPause.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PplanPause.Caption = "计划状态";
            this.PplanPause.ColumnEdit = this.repositoryItemImageComboBox1;
            this.PplanPause.FieldName = "pause";
            this.PplanPause.Name = "PplanPause";
            this.PplanPause.OptionsColumn.AllowEdit = false;
            this.PplanPause.OptionsColumn.AllowMove = false;
            this.PplanPause.OptionsColumn.AllowShowHide = false;
            this.PplanPause.Visible = true;
            this.PplanPause.VisibleIndex = 4;
            this.PplanPause.Width = 60;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // PplanNegativeWords
            // 
            this.PplanNegativeWords.AppearanceHeader.Options.UseTextOptions = true;
            this.PplanNegativeWords.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PplanNegativeWords.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PplanNegativeWords.Caption = "否定词";
            this.PplanNegativeWords.FieldName = "negativeWords";
            this.PplanNegativeWords.Name = "PplanNegativeWords";
            this.PplanNegativeWords.OptionsColumn.AllowEdit = false;
            this.PplanNegativeWords.OptionsColumn.AllowMove = false;
            this.PplanNegativeWords.OptionsColumn.AllowShowHide = false;
            this.PplanNegativeWords.Visible = true;
            this.PplanNegativeWords.VisibleIndex = 5;
            this.PplanNegativeWords.Width = 60;
            // 
            // PplanExactNegativeWords
            // 
            this.PplanExactNegativeWords.AppearanceHeader.Options.UseTextOptions = true;
            this.PplanExactNegativeWords.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PplanExactNegativeWords.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PplanExactNegativeWords.Caption = "精确否定词";
            this.PplanExactNegativeWords.FieldName = "exactNegativeWords";
            this.PplanExactNegativeWords.Name = "PplanExactNegativeWords";
            this.PplanExactNegativeWords.OptionsColumn.AllowEdit = false;
            this.PplanExactNegativeWords.OptionsColumn.AllowMove = false;
            this.PplanExactNegativeWords.OptionsColumn.AllowShowHide = false;
            this.PplanExactNegativeWords.Visible = true;
            this.PplanExactNegativeWords.VisibleIndex = 6;
            // 
            // PpriceRatio
            // 
            this.PpriceRatio.AppearanceHeader.Options.UseTextOptions = true;
            this.PpriceRatio.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PpriceRatio.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PpriceRatio.Caption = "移动出价比例";
            this.PpriceRatio.FieldName = "priceRatio";
            this.PpriceRatio.Name = "PpriceRatio";
            this.PpriceRatio.OptionsColumn.AllowEdit = false;
            this.PpriceRatio.OptionsColumn.AllowMove = false;
            this.PpriceRatio.OptionsColumn.AllowShowHide = false;
            this.PpriceRatio.Visible = true;
            this.PpriceRatio.VisibleIndex = 6;
            // 
            // pcPriceRatioColumn
            // 
            this.pcPriceRatioColumn.Name = "pcPriceRatioColumn";
            // 
            // gridColumn15
            // 
            this.gridColumn15.Name = "gridColumn15";
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "设备类型";
            this.gridColumn16.ColumnEdit = this.repositoryItemImageComboBox12;
            this.gridColumn16.FieldName = "device";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 7;
            // 
            // repositoryItemImageComboBox12
            // 
            this.repositoryItemImageComboBox12.AutoHeight = false;
            this.repositoryItemImageComboBox12.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox12.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计算机", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动端", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("不限", 2, -1)});
            this.repositoryItemImageComboBox12.Name = "repositoryItemImageComboBox12";
            // 
            // PshowProb
            // 
            this.PshowProb.Caption = "创意展现方式";
            this.PshowProb.ColumnEdit = this.showProbCombo;
            this.PshowProb.FieldName = "showProb";
            this.PshowProb.Name = "PshowProb";
            this.PshowProb.OptionsColumn.AllowEdit = false;
            this.PshowProb.OptionsColumn.AllowMove = false;
            this.PshowProb.OptionsColumn.AllowShowHide = false;
            this.PshowProb.Visible = true;
            this.PshowProb.VisibleIndex = 8;
            this.PshowProb.Width = 84;
            // 
            // showProbCombo
            // 
            this.showProbCombo.AutoHeight = false;
            this.showProbCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.showProbCombo.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("优选", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("轮替", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("轮选", 0, -1)});
            this.showProbCombo.Name = "showProbCombo";
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "推广地域";
            this.gridColumn13.FieldName = "regions";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 9;
            this.gridColumn13.Width = 120;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "推广时段(暂停时段)";
            this.gridColumn14.FieldName = "schedule_paused";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 10;
            this.gridColumn14.Width = 130;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "搜索状态";
            this.gridColumn9.FieldName = "status";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 11;
            // 
            // repositoryItemImageComboBox4
            // 
            this.repositoryItemImageComboBox4.AutoHeight = false;
            this.repositoryItemImageComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox4.Name = "repositoryItemImageComboBox4";
            // 
            // repositoryItemImageComboBox11
            // 
            this.repositoryItemImageComboBox11.AutoHeight = false;
            this.repositoryItemImageComboBox11.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox11.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计算机设备优先", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动设备优先", 2, -1)});
            this.repositoryItemImageComboBox11.Name = "repositoryItemImageComboBox11";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridplan;
            this.gridView4.Name = "gridView4";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 380);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(634, 44);
            this.panelControl1.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(7, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(614, 36);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "推广时段说明：暂停的时段以#分隔，**后为暂停时段开始时间和结束时间。\r\n" +
    "示例  周一**2**6##周一**12**18##  表示：周一的暂停推广时段为2点至6点，12点至18点";
            // 
            // pageUnit
            // 
            this.pageUnit.Controls.Add(this.gridunit);
            this.pageUnit.Name = "pageUnit";
            this.pageUnit.Size = new System.Drawing.Size(634, 424);
            this.pageUnit.TabStop = true;
            this.pageUnit.Tag = "pageUnit";
            this.pageUnit.Text = "单元";
            // 
            // gridunit
            // 
            this.gridunit.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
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
            this.gridunit.Location = new System.Drawing.Point(0, 0);
            this.gridunit.MainView = this.gridViewUnit;
            this.gridunit.Name = "gridunit";
            this.gridunit.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox2,
            this.cmbUnitdes1,
            this.cmbUnitaccid,
            this.repositoryItemImageComboBox13});
            this.gridunit.Size = new System.Drawing.Size(634, 424);
            this.gridunit.TabIndex = 0;
            this.gridunit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUnit,
            this.gridView3});
            // 
            // gridViewUnit
            // 
            this.gridViewUnit.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.UunitID,
            this.UaccName,
            this.colUPlanName,
            this.UcurAccname,
            this.UplanName,
            this.UunitName,
            this.UunitMaxPrice,
            this.UunitPause,
            this.UunitNegativeWords,
            this.UunitExactNegativeWords,
            UunitpriceRatio,
            this.UunitPcPriceRatio,
            this.gridColumn10,
            this.gridColumn11});
            this.gridViewUnit.GridControl = this.gridunit;
            this.gridViewUnit.Name = "gridViewUnit";
            this.gridViewUnit.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewUnit.OptionsSelection.MultiSelect = true;
            this.gridViewUnit.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewUnit.OptionsView.ColumnAutoWidth = false;
            this.gridViewUnit.OptionsView.ShowGroupPanel = false;
            // 
            // UunitID
            // 
            this.UunitID.Caption = "单元ID";
            this.UunitID.FieldName = "src2";
            this.UunitID.Name = "UunitID";
            this.UunitID.OptionsColumn.AllowEdit = false;
            this.UunitID.OptionsColumn.AllowMove = false;
            this.UunitID.OptionsColumn.AllowShowHide = false;
            this.UunitID.Visible = true;
            this.UunitID.VisibleIndex = 0;
            // 
            // UaccName
            // 
            this.UaccName.AppearanceHeader.Options.UseTextOptions = true;
            this.UaccName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UaccName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.UaccName.Caption = "账户";
            this.UaccName.FieldName = "accName";
            this.UaccName.Name = "UaccName";
            this.UaccName.OptionsColumn.AllowEdit = false;
            this.UaccName.OptionsColumn.AllowMove = false;
            this.UaccName.OptionsColumn.AllowShowHide = false;
            this.UaccName.Visible = true;
            this.UaccName.VisibleIndex = 1;
            this.UaccName.Width = 152;
            // 
            // colUPlanName
            // 
            this.colUPlanName.AppearanceHeader.Options.UseTextOptions = true;
            this.colUPlanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colUPlanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colUPlanName.Caption = "计划";
            this.colUPlanName.FieldName = "planName";
            this.colUPlanName.Name = "colUPlanName";
            this.colUPlanName.OptionsColumn.AllowEdit = false;
            this.colUPlanName.OptionsColumn.AllowMove = false;
            this.colUPlanName.OptionsColumn.AllowShowHide = false;
            this.colUPlanName.Visible = true;
            this.colUPlanName.VisibleIndex = 2;
            this.colUPlanName.Width = 132;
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
            this.UunitName.Width = 144;
            // 
            // UunitMaxPrice
            // 
            this.UunitMaxPrice.AppearanceHeader.Options.UseTextOptions = true;
            this.UunitMaxPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UunitMaxPrice.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.UunitMaxPrice.Caption = "最高出价";
            this.UunitMaxPrice.FieldName = "maxPrice";
            this.UunitMaxPrice.Name = "UunitMaxPrice";
            this.UunitMaxPrice.OptionsColumn.AllowEdit = false;
            this.UunitMaxPrice.OptionsColumn.AllowMove = false;
            this.UunitMaxPrice.OptionsColumn.AllowShowHide = false;
            this.UunitMaxPrice.Visible = true;
            this.UunitMaxPrice.VisibleIndex = 4;
            this.UunitMaxPrice.Width = 60;
            // 
            // UunitPause
            // 
            this.UunitPause.AppearanceHeader.Options.UseTextOptions = true;
            this.UunitPause.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UunitPause.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.UunitPause.Caption = "单元状态";
            this.UunitPause.ColumnEdit = this.repositoryItemImageComboBox2;
            this.UunitPause.FieldName = "pause";
            this.UunitPause.Name = "UunitPause";
            this.UunitPause.OptionsColumn.AllowEdit = false;
            this.UunitPause.OptionsColumn.AllowMove = false;
            this.UunitPause.OptionsColumn.AllowShowHide = false;
            this.UunitPause.Visible = true;
            this.UunitPause.VisibleIndex = 5;
            this.UunitPause.Width = 60;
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
            // UunitNegativeWords
            // 
            this.UunitNegativeWords.AppearanceHeader.Options.UseTextOptions = true;
            this.UunitNegativeWords.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UunitNegativeWords.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.UunitNegativeWords.Caption = "否定词";
            this.UunitNegativeWords.FieldName = "negativeWords";
            this.UunitNegativeWords.Name = "UunitNegativeWords";
            this.UunitNegativeWords.OptionsColumn.AllowEdit = false;
            this.UunitNegativeWords.OptionsColumn.AllowMove = false;
            this.UunitNegativeWords.OptionsColumn.AllowShowHide = false;
            this.UunitNegativeWords.Visible = true;
            this.UunitNegativeWords.VisibleIndex = 6;
            this.UunitNegativeWords.Width = 60;
            // 
            // UunitExactNegativeWords
            // 
            this.UunitExactNegativeWords.AppearanceHeader.Options.UseTextOptions = true;
            this.UunitExactNegativeWords.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UunitExactNegativeWords.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.UunitExactNegativeWords.Caption = "精确否定词";
            this.UunitExactNegativeWords.FieldName = "exactNegativeWords";
            this.UunitExactNegativeWords.Name = "UunitExactNegativeWords";
            this.UunitExactNegativeWords.OptionsColumn.AllowEdit = false;
            this.UunitExactNegativeWords.OptionsColumn.AllowMove = false;
            this.UunitExactNegativeWords.OptionsColumn.AllowShowHide = false;
            this.UunitExactNegativeWords.Visible = true;
            this.UunitExactNegativeWords.VisibleIndex = 7;
            // 
            // UunitPcPriceRatio
            // 
            this.UunitPcPriceRatio.Name = "UunitPcPriceRatio";
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "搜索状态";
            this.gridColumn10.FieldName = "status";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 8;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "广告投放系统";
            this.gridColumn11.ColumnEdit = this.repositoryItemImageComboBox13;
            this.gridColumn11.FieldName = "adPlatformOS";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 9;
            // 
            // repositoryItemImageComboBox13
            // 
            this.repositoryItemImageComboBox13.AutoHeight = false;
            this.repositoryItemImageComboBox13.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox13.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("IOS", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Android", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("IOS,Android", 3, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("其他", 4, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("IOS,其他", 5, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Android,其他", 6, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("全部", 7, -1)});
            this.repositoryItemImageComboBox13.Name = "repositoryItemImageComboBox13";
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridunit;
            this.gridView3.Name = "gridView3";
            // 
            // pageKeyWord
            // 
            this.pageKeyWord.Controls.Add(this.gridkeyWord);
            this.pageKeyWord.Name = "pageKeyWord";
            this.pageKeyWord.Size = new System.Drawing.Size(634, 424);
            this.pageKeyWord.TabStop = true;
            this.pageKeyWord.Tag = "pageKeyWord";
            this.pageKeyWord.Text = "关键词";
            // 
            // gridkeyWord
            // 
            this.gridkeyWord.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.gridkeyWord.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.TextStringFormat = " {0}/ {1}";
            this.gridkeyWord.Location = new System.Drawing.Point(0, 0);
            this.gridkeyWord.MainView = this.gridViewkeyWord;
            this.gridkeyWord.Name = "gridkeyWord";
            this.gridkeyWord.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbKwaccid,
            this.cmbKwdes1,
            this.cmbKwdes2,
            this.repositoryItemImageComboBox5,
            this.KTempCombo});
            this.gridkeyWord.Size = new System.Drawing.Size(634, 424);
            this.gridkeyWord.TabIndex = 0;
            this.gridkeyWord.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewkeyWord,
            this.gridView2});
            // 
            // gridViewkeyWord
            // 
            this.gridViewkeyWord.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.KID,
            this.colKAccName,
            this.colKPlanName,
            this.colKUnitName,
            this.KcurAccname,
            this.KplanName,
            this.KunitName,
            this.KkwName,
            this.KmatchType,
            this.Kprice,
            this.priceStr,
            this.leftPriceGuide,
            this.mPriceGuide,
            this.KrealUrl,
            this.mobileURL,
            this.Kurl,
            this.mobileDestinationUrl,
            this.Kstatus,
            this.mStatus,
            this.ktabs,
            this.kminiProgramUrl,
            this.Kpause,
            this.Kquality,
            this.mobilequality,
            this.Kpcreason,
            this.Kmobilereason,
            this.Ktemp});
            this.gridViewkeyWord.GridControl = this.gridkeyWord;
            this.gridViewkeyWord.Name = "gridViewkeyWord";
            this.gridViewkeyWord.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewkeyWord.OptionsSelection.MultiSelect = true;
            this.gridViewkeyWord.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewkeyWord.OptionsView.ColumnAutoWidth = false;
            this.gridViewkeyWord.OptionsView.ShowGroupPanel = false;
            // 
            // KID
            // 
            this.KID.Caption = "关键词ID";
            this.KID.FieldName = "src3";
            this.KID.Name = "KID";
            this.KID.OptionsColumn.AllowEdit = false;
            this.KID.OptionsColumn.AllowMove = false;
            this.KID.OptionsColumn.AllowShowHide = false;
            this.KID.Visible = true;
            this.KID.VisibleIndex = 0;
            // 
            // colKAccName
            // 
            this.colKAccName.AppearanceHeader.Options.UseTextOptions = true;
            this.colKAccName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKAccName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKAccName.Caption = "账户";
            this.colKAccName.FieldName = "accName";
            this.colKAccName.Name = "colKAccName";
            this.colKAccName.OptionsColumn.AllowEdit = false;
            this.colKAccName.OptionsColumn.AllowMove = false;
            this.colKAccName.OptionsColumn.AllowShowHide = false;
            this.colKAccName.Visible = true;
            this.colKAccName.VisibleIndex = 1;
            this.colKAccName.Width = 150;
            // 
            // colKPlanName
            // 
            this.colKPlanName.AppearanceHeader.Options.UseTextOptions = true;
            this.colKPlanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKPlanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKPlanName.Caption = "计划";
            this.colKPlanName.FieldName = "planName";
            this.colKPlanName.Name = "colKPlanName";
            this.colKPlanName.OptionsColumn.AllowEdit = false;
            this.colKPlanName.OptionsColumn.AllowMove = false;
            this.colKPlanName.OptionsColumn.AllowShowHide = false;
            this.colKPlanName.Visible = true;
            this.colKPlanName.VisibleIndex = 2;
            this.colKPlanName.Width = 132;
            // 
            // colKUnitName
            // 
            this.colKUnitName.AppearanceHeader.Options.UseTextOptions = true;
            this.colKUnitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colKUnitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colKUnitName.Caption = "单元";
            this.colKUnitName.FieldName = "unitName";
            this.colKUnitName.Name = "colKUnitName";
            this.colKUnitName.OptionsColumn.AllowEdit = false;
            this.colKUnitName.OptionsColumn.AllowMove = false;
            this.colKUnitName.OptionsColumn.AllowShowHide = false;
            this.colKUnitName.Visible = true;
            this.colKUnitName.VisibleIndex = 3;
            this.colKUnitName.Width = 132;
            // 
            // KcurAccname
            // 
            this.KcurAccname.AppearanceHeader.Options.UseTextOptions = true;
            this.KcurAccname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KcurAccname.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KcurAccname.Caption = "账户";
            this.KcurAccname.ColumnEdit = this.cmbKwaccid;
            this.KcurAccname.FieldName = "accid";
            this.KcurAccname.Name = "KcurAccname";
            this.KcurAccname.OptionsColumn.AllowEdit = false;
            this.KcurAccname.OptionsColumn.AllowMove = false;
            this.KcurAccname.OptionsColumn.AllowShowHide = false;
            this.KcurAccname.Width = 150;
            // 
            // cmbKwaccid
            // 
            this.cmbKwaccid.AutoHeight = false;
            this.cmbKwaccid.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKwaccid.Name = "cmbKwaccid";
            // 
            // KplanName
            // 
            this.KplanName.AppearanceHeader.Options.UseTextOptions = true;
            this.KplanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KplanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KplanName.Caption = "计划";
            this.KplanName.ColumnEdit = this.cmbKwdes1;
            this.KplanName.FieldName = "src1";
            this.KplanName.Name = "KplanName";
            this.KplanName.OptionsColumn.AllowEdit = false;
            this.KplanName.OptionsColumn.AllowMove = false;
            this.KplanName.OptionsColumn.AllowShowHide = false;
            this.KplanName.Width = 132;
            // 
            // cmbKwdes1
            // 
            this.cmbKwdes1.AutoHeight = false;
            this.cmbKwdes1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKwdes1.Name = "cmbKwdes1";
            // 
            // KunitName
            // 
            this.KunitName.AppearanceHeader.Options.UseTextOptions = true;
            this.KunitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KunitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KunitName.Caption = "单元";
            this.KunitName.ColumnEdit = this.cmbKwdes2;
            this.KunitName.FieldName = "src2";
            this.KunitName.Name = "KunitName";
            this.KunitName.OptionsColumn.AllowEdit = false;
            this.KunitName.OptionsColumn.AllowMove = false;
            this.KunitName.OptionsColumn.AllowShowHide = false;
            this.KunitName.Width = 132;
            // 
            // cmbKwdes2
            // 
            this.cmbKwdes2.AutoHeight = false;
            this.cmbKwdes2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKwdes2.Name = "cmbKwdes2";
            // 
            // KkwName
            // 
            this.KkwName.AppearanceHeader.Options.UseTextOptions = true;
            this.KkwName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KkwName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KkwName.Caption = "关键词";
            this.KkwName.FieldName = "des3";
            this.KkwName.Name = "KkwName";
            this.KkwName.OptionsColumn.AllowEdit = false;
            this.KkwName.OptionsColumn.AllowMove = false;
            this.KkwName.OptionsColumn.AllowShowHide = false;
            this.KkwName.Visible = true;
            this.KkwName.VisibleIndex = 4;
            this.KkwName.Width = 132;
            // 
            // KmatchType
            // 
            this.KmatchType.AppearanceHeader.Options.UseTextOptions = true;
            this.KmatchType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KmatchType.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KmatchType.Caption = "匹配方式";
            this.KmatchType.FieldName = "matchType";
            this.KmatchType.Name = "KmatchType";
            this.KmatchType.OptionsColumn.AllowEdit = false;
            this.KmatchType.OptionsColumn.AllowMove = false;
            this.KmatchType.OptionsColumn.AllowShowHide = false;
            this.KmatchType.Visible = true;
            this.KmatchType.VisibleIndex = 5;
            this.KmatchType.Width = 70;
            // 
            // Kprice
            // 
            this.Kprice.AppearanceHeader.Options.UseTextOptions = true;
            this.Kprice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kprice.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kprice.Caption = "出价";
            this.Kprice.DisplayFormat.FormatString = "0.00";
            this.Kprice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Kprice.FieldName = "price";
            this.Kprice.Name = "Kprice";
            this.Kprice.OptionsColumn.AllowEdit = false;
            this.Kprice.OptionsColumn.AllowMove = false;
            this.Kprice.OptionsColumn.AllowShowHide = false;
            this.Kprice.Width = 50;
            // 
            // priceStr
            // 
            this.priceStr.AppearanceHeader.Options.UseTextOptions = true;
            this.priceStr.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.priceStr.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.priceStr.Caption = "出价";
            this.priceStr.FieldName = "strPrice";
            this.priceStr.Name = "priceStr";
            this.priceStr.OptionsColumn.AllowEdit = false;
            this.priceStr.OptionsColumn.AllowMove = false;
            this.priceStr.OptionsColumn.AllowShowHide = false;
            this.priceStr.Visible = true;
            this.priceStr.VisibleIndex = 6;
            this.priceStr.Width = 50;
            // 
            // leftPriceGuide
            // 
            this.leftPriceGuide.Caption = "计算机指导价";
            this.leftPriceGuide.FieldName = "leftPriceGuide";
            this.leftPriceGuide.Name = "leftPriceGuide";
            this.leftPriceGuide.Visible = true;
            this.leftPriceGuide.VisibleIndex = 21;
            // 
            // mPriceGuide
            // 
            this.mPriceGuide.Caption = "移动指导价";
            this.mPriceGuide.FieldName = "mPriceGuide";
            this.mPriceGuide.Name = "mPriceGuide";
            this.mPriceGuide.Visible = true;
            this.mPriceGuide.VisibleIndex = 22;
            // 
            // KrealUrl
            // 
            this.KrealUrl.AppearanceHeader.Options.UseTextOptions = true;
            this.KrealUrl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KrealUrl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KrealUrl.Caption = "原始URL-PC端";
            this.KrealUrl.FieldName = "url";
            this.KrealUrl.Name = "KrealUrl";
            this.KrealUrl.OptionsColumn.AllowEdit = false;
            this.KrealUrl.OptionsColumn.AllowMove = false;
            this.KrealUrl.OptionsColumn.AllowShowHide = false;
            this.KrealUrl.Visible = true;
            this.KrealUrl.VisibleIndex = 7;
            this.KrealUrl.Width = 265;
            // 
            // mobileURL
            // 
            this.mobileURL.AppearanceHeader.Options.UseTextOptions = true;
            this.mobileURL.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mobileURL.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.mobileURL.Caption = "原始URL-移动端";
            this.mobileURL.FieldName = "mobileURL";
            this.mobileURL.Name = "mobileURL";
            this.mobileURL.OptionsColumn.AllowEdit = false;
            this.mobileURL.OptionsColumn.AllowMove = false;
            this.mobileURL.OptionsColumn.AllowShowHide = false;
            this.mobileURL.Visible = true;
            this.mobileURL.VisibleIndex = 8;
            this.mobileURL.Width = 265;
            // 
            // Kurl
            // 
            this.Kurl.AppearanceHeader.Options.UseTextOptions = true;
            this.Kurl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kurl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kurl.Caption = "访问URL-PC端";
            this.Kurl.FieldName = "trackingUrl";
            this.Kurl.Name = "Kurl";
            this.Kurl.OptionsColumn.AllowEdit = false;
            this.Kurl.OptionsColumn.AllowMove = false;
            this.Kurl.OptionsColumn.AllowShowHide = false;
            this.Kurl.Visible = true;
            this.Kurl.VisibleIndex = 9;
            this.Kurl.Width = 265;
            // 
            // mobileDestinationUrl
            // 
            this.mobileDestinationUrl.AppearanceHeader.Options.UseTextOptions = true;
            this.mobileDestinationUrl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mobileDestinationUrl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.mobileDestinationUrl.Caption = "访问URL-移动端";
            this.mobileDestinationUrl.FieldName = "mobileDestinationUrl";
            this.mobileDestinationUrl.Name = "mobileDestinationUrl";
            this.mobileDestinationUrl.OptionsColumn.AllowEdit = false;
            this.mobileDestinationUrl.OptionsColumn.AllowMove = false;
            this.mobileDestinationUrl.OptionsColumn.AllowShowHide = false;
            this.mobileDestinationUrl.Visible = true;
            this.mobileDestinationUrl.VisibleIndex = 10;
            this.mobileDestinationUrl.Width = 265;
            // 
            // Kstatus
            // 
            this.Kstatus.AppearanceHeader.Options.UseTextOptions = true;
            this.Kstatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kstatus.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kstatus.Caption = "搜索状态";
            this.Kstatus.FieldName = "status";
            this.Kstatus.Name = "Kstatus";
            this.Kstatus.OptionsColumn.AllowEdit = false;
            this.Kstatus.OptionsColumn.AllowMove = false;
            this.Kstatus.OptionsColumn.AllowShowHide = false;
            this.Kstatus.Visible = true;
            this.Kstatus.VisibleIndex = 14;
            this.Kstatus.Width = 60;
            // 
            // mStatus
            // 
            this.mStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.mStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mStatus.Caption = "移动搜索状态(360)";
            this.mStatus.FieldName = "mobileStatus";
            this.mStatus.Name = "mStatus";
            this.mStatus.OptionsColumn.AllowEdit = false;
            this.mStatus.OptionsColumn.AllowShowHide = false;
            this.mStatus.Visible = true;
            this.mStatus.VisibleIndex = 15;
            // 
            // ktabs
            // 
            this.ktabs.Caption = "标签(百度)";
            this.ktabs.FieldName = "tabs";
            this.ktabs.Name = "ktabs";
            this.ktabs.Visible = true;
            this.ktabs.VisibleIndex = 11;
            // 
            // kminiProgramUrl
            // 
            this.kminiProgramUrl.Caption = "小程序url(百度)";
            this.kminiProgramUrl.FieldName = "miniProgramUrl";
            this.kminiProgramUrl.Name = "kminiProgramUrl";
            this.kminiProgramUrl.Visible = true;
            this.kminiProgramUrl.VisibleIndex = 12;
            // 
            // Kpause
            // 
            this.Kpause.AppearanceHeader.Options.UseTextOptions = true;
            this.Kpause.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kpause.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kpause.Caption = "关键词状态";
            this.Kpause.ColumnEdit = this.repositoryItemImageComboBox5;
            this.Kpause.FieldName = "pause";
            this.Kpause.Name = "Kpause";
            this.Kpause.OptionsColumn.AllowEdit = false;
            this.Kpause.OptionsColumn.AllowMove = false;
            this.Kpause.OptionsColumn.AllowShowHide = false;
            this.Kpause.Visible = true;
            this.Kpause.VisibleIndex = 13;
            this.Kpause.Width = 70;
            // 
            // repositoryItemImageComboBox5
            // 
            this.repositoryItemImageComboBox5.AutoHeight = false;
            this.repositoryItemImageComboBox5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox5.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.repositoryItemImageComboBox5.Name = "repositoryItemImageComboBox5";
            // 
            // Kquality
            // 
            this.Kquality.AppearanceHeader.Options.UseTextOptions = true;
            this.Kquality.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Kquality.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Kquality.Caption = "质量度-PC端";
            this.Kquality.FieldName = "quality";
            this.Kquality.Name = "Kquality";
            this.Kquality.OptionsColumn.AllowEdit = false;
            this.Kquality.OptionsColumn.AllowMove = false;
            this.Kquality.OptionsColumn.AllowShowHide = false;
            this.Kquality.Visible = true;
            this.Kquality.VisibleIndex = 16;
            this.Kquality.Width = 85;
            // 
            // mobilequality
            // 
            this.mobilequality.AppearanceHeader.Options.UseTextOptions = true;
            this.mobilequality.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mobilequality.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.mobilequality.Caption = "质量度-移动端";
            this.mobilequality.FieldName = "mobilequality";
            this.mobilequality.Name = "mobilequality";
            this.mobilequality.OptionsColumn.AllowEdit = false;
            this.mobilequality.OptionsColumn.AllowMove = false;
            this.mobilequality.OptionsColumn.AllowShowHide = false;
            this.mobilequality.Visible = true;
            this.mobilequality.VisibleIndex = 18;
            this.mobilequality.Width = 90;
            // 
            // Kpcreason
            // 
            this.Kpcreason.Caption = "质量度原因-PC端";
            this.Kpcreason.FieldName = "pcreason";
            this.Kpcreason.Name = "Kpcreason";
            this.Kpcreason.OptionsColumn.AllowEdit = false;
            this.Kpcreason.OptionsColumn.AllowShowHide = false;
            this.Kpcreason.Visible = true;
            this.Kpcreason.VisibleIndex = 17;
            this.Kpcreason.Width = 100;
            // 
            // Kmobilereason
            // 
            this.Kmobilereason.Caption = "质量度原因-移动端";
            this.Kmobilereason.FieldName = "mobilereason";
            this.Kmobilereason.Name = "Kmobilereason";
            this.Kmobilereason.OptionsColumn.AllowEdit = false;
            this.Kmobilereason.OptionsColumn.AllowMove = false;
            this.Kmobilereason.OptionsColumn.AllowShowHide = false;
            this.Kmobilereason.Visible = true;
            this.Kmobilereason.VisibleIndex = 19;
            this.Kmobilereason.Width = 110;
            // 
            // Ktemp
            // 
            this.Ktemp.Caption = "审核状态";
            this.Ktemp.ColumnEdit = this.KTempCombo;
            this.Ktemp.FieldName = "temp";
            this.Ktemp.Name = "Ktemp";
            this.Ktemp.OptionsColumn.AllowEdit = false;
            this.Ktemp.OptionsColumn.AllowMove = false;
            this.Ktemp.OptionsColumn.AllowShowHide = false;
            this.Ktemp.Visible = true;
            this.Ktemp.VisibleIndex = 20;
            // 
            // KTempCombo
            // 
            this.KTempCombo.AutoHeight = false;
            this.KTempCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.KTempCombo.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("修改前", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("修改后", 1, -1)});
            this.KTempCombo.Name = "KTempCombo";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridkeyWord;
            this.gridView2.Name = "gridView2";
            // 
            // pageCreative
            // 
            this.pageCreative.Controls.Add(this.gridcreative);
            this.pageCreative.Name = "pageCreative";
            this.pageCreative.Size = new System.Drawing.Size(634, 424);
            this.pageCreative.TabStop = true;
            this.pageCreative.Tag = "pageCreative";
            this.pageCreative.Text = "创意";
            // 
            // gridcreative
            // 
            this.gridcreative.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.gridcreative.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridcreative.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridcreative.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            this.gridcreative.Location = new System.Drawing.Point(0, 0);
            this.gridcreative.MainView = this.gridViewcreative;
            this.gridcreative.Name = "gridcreative";
            this.gridcreative.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbCreativeaccid,
            this.cmbCreativedes1,
            this.cmbCreativedes2,
            this.repositoryItemImageComboBox3,
            this.CtempCombo});
            this.gridcreative.Size = new System.Drawing.Size(634, 424);
            this.gridcreative.TabIndex = 0;
            this.gridcreative.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewcreative,
            this.gridView1});
            // 
            // gridViewcreative
            // 
            this.gridViewcreative.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CcreavID,
            this.colCAccName,
            this.colCPlanName,
            this.colCUnitName,
            this.CcurAccname,
            this.CplanName,
            this.CunitName,
            this.CcreavName,
            this.Cdesc1,
            this.Cdesc2,
            this.CdestinationUrl,
            this.CdisplayUrl,
            this.CmobileUrl,
            this.CmobileDisplayUrl,
            this.Cpause,
            this.devicepreference,
            this.Cstatus,
            this.CMstatus,
            this.Ctemp});
            this.gridViewcreative.GridControl = this.gridcreative;
            this.gridViewcreative.Name = "gridViewcreative";
            this.gridViewcreative.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewcreative.OptionsSelection.MultiSelect = true;
            this.gridViewcreative.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewcreative.OptionsView.ColumnAutoWidth = false;
            this.gridViewcreative.OptionsView.ShowGroupPanel = false;
            // 
            // CcreavID
            // 
            this.CcreavID.AppearanceHeader.Options.UseTextOptions = true;
            this.CcreavID.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CcreavID.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CcreavID.Caption = "创意ID";
            this.CcreavID.FieldName = "src3";
            this.CcreavID.Name = "CcreavID";
            this.CcreavID.OptionsColumn.AllowEdit = false;
            this.CcreavID.OptionsColumn.AllowMove = false;
            this.CcreavID.OptionsColumn.AllowShowHide = false;
            this.CcreavID.Visible = true;
            this.CcreavID.VisibleIndex = 0;
            this.CcreavID.Width = 70;
            // 
            // colCAccName
            // 
            this.colCAccName.AppearanceHeader.Options.UseTextOptions = true;
            this.colCAccName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCAccName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colCAccName.Caption = "账户";
            this.colCAccName.FieldName = "accName";
            this.colCAccName.Name = "colCAccName";
            this.colCAccName.OptionsColumn.AllowEdit = false;
            this.colCAccName.OptionsColumn.AllowMove = false;
            this.colCAccName.OptionsColumn.AllowShowHide = false;
            this.colCAccName.Visible = true;
            this.colCAccName.VisibleIndex = 1;
            this.colCAccName.Width = 150;
            // 
            // colCPlanName
            // 
            this.colCPlanName.AppearanceHeader.Options.UseTextOptions = true;
            this.colCPlanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCPlanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colCPlanName.Caption = "计划";
            this.colCPlanName.FieldName = "planName";
            this.colCPlanName.Name = "colCPlanName";
            this.colCPlanName.OptionsColumn.AllowEdit = false;
            this.colCPlanName.OptionsColumn.AllowMove = false;
            this.colCPlanName.OptionsColumn.AllowShowHide = false;
            this.colCPlanName.Visible = true;
            this.colCPlanName.VisibleIndex = 2;
            this.colCPlanName.Width = 132;
            // 
            // colCUnitName
            // 
            this.colCUnitName.AppearanceHeader.Options.UseTextOptions = true;
            this.colCUnitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCUnitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colCUnitName.Caption = "单元";
            this.colCUnitName.FieldName = "unitName";
            this.colCUnitName.Name = "colCUnitName";
            this.colCUnitName.OptionsColumn.AllowEdit = false;
            this.colCUnitName.OptionsColumn.AllowMove = false;
            this.colCUnitName.OptionsColumn.AllowShowHide = false;
            this.colCUnitName.Visible = true;
            this.colCUnitName.VisibleIndex = 3;
            this.colCUnitName.Width = 132;
            // 
            // CcurAccname
            // 
            this.CcurAccname.AppearanceHeader.Options.UseTextOptions = true;
            this.CcurAccname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CcurAccname.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CcurAccname.Caption = "账户";
            this.CcurAccname.ColumnEdit = this.cmbCreativeaccid;
            this.CcurAccname.FieldName = "accid";
            this.CcurAccname.Name = "CcurAccname";
            this.CcurAccname.OptionsColumn.AllowEdit = false;
            this.CcurAccname.OptionsColumn.AllowMove = false;
            this.CcurAccname.OptionsColumn.AllowShowHide = false;
            this.CcurAccname.Width = 150;
            // 
            // cmbCreativeaccid
            // 
            this.cmbCreativeaccid.AutoHeight = false;
            this.cmbCreativeaccid.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCreativeaccid.Name = "cmbCreativeaccid";
            // 
            // CplanName
            // 
            this.CplanName.AppearanceHeader.Options.UseTextOptions = true;
            this.CplanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CplanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CplanName.Caption = "计划";
            this.CplanName.ColumnEdit = this.cmbCreativedes1;
            this.CplanName.FieldName = "src1";
            this.CplanName.Name = "CplanName";
            this.CplanName.OptionsColumn.AllowEdit = false;
            this.CplanName.OptionsColumn.AllowMove = false;
            this.CplanName.OptionsColumn.AllowShowHide = false;
            this.CplanName.Width = 132;
            // 
            // cmbCreativedes1
            // 
            this.cmbCreativedes1.AutoHeight = false;
            this.cmbCreativedes1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCreativedes1.Name = "cmbCreativedes1";
            // 
            // CunitName
            // 
            this.CunitName.AppearanceHeader.Options.UseTextOptions = true;
            this.CunitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CunitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CunitName.Caption = "单元";
            this.CunitName.ColumnEdit = this.cmbCreativedes2;
            this.CunitName.FieldName = "src2";
            this.CunitName.Name = "CunitName";
            this.CunitName.OptionsColumn.AllowEdit = false;
            this.CunitName.OptionsColumn.AllowMove = false;
            this.CunitName.OptionsColumn.AllowShowHide = false;
            this.CunitName.Width = 132;
            // 
            // cmbCreativedes2
            // 
            this.cmbCreativedes2.AutoHeight = false;
            this.cmbCreativedes2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCreativedes2.Name = "cmbCreativedes2";
            // 
            // CcreavName
            // 
            this.CcreavName.AppearanceHeader.Options.UseTextOptions = true;
            this.CcreavName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CcreavName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CcreavName.Caption = "创意标题";
            this.CcreavName.FieldName = "des3";
            this.CcreavName.Name = "CcreavName";
            this.CcreavName.OptionsColumn.AllowEdit = false;
            this.CcreavName.OptionsColumn.AllowMove = false;
            this.CcreavName.OptionsColumn.AllowShowHide = false;
            this.CcreavName.Visible = true;
            this.CcreavName.VisibleIndex = 4;
            this.CcreavName.Width = 265;
            // 
            // Cdesc1
            // 
            this.Cdesc1.AppearanceHeader.Options.UseTextOptions = true;
            this.Cdesc1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Cdesc1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Cdesc1.Caption = "创意描述第一行";
            this.Cdesc1.FieldName = "des4";
            this.Cdesc1.Name = "Cdesc1";
            this.Cdesc1.OptionsColumn.AllowEdit = false;
            this.Cdesc1.OptionsColumn.AllowMove = false;
            this.Cdesc1.OptionsColumn.AllowShowHide = false;
            this.Cdesc1.Visible = true;
            this.Cdesc1.VisibleIndex = 5;
            this.Cdesc1.Width = 265;
            // 
            // Cdesc2
            // 
            this.Cdesc2.AppearanceHeader.Options.UseTextOptions = true;
            this.Cdesc2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Cdesc2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Cdesc2.Caption = "创意描述第二行";
            this.Cdesc2.FieldName = "des5";
            this.Cdesc2.Name = "Cdesc2";
            this.Cdesc2.OptionsColumn.AllowEdit = false;
            this.Cdesc2.OptionsColumn.AllowMove = false;
            this.Cdesc2.OptionsColumn.AllowShowHide = false;
            this.Cdesc2.Visible = true;
            this.Cdesc2.VisibleIndex = 6;
            this.Cdesc2.Width = 265;
            // 
            // CdestinationUrl
            // 
            this.CdestinationUrl.AppearanceHeader.Options.UseTextOptions = true;
            this.CdestinationUrl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CdestinationUrl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CdestinationUrl.Caption = "访问URL--PC端";
            this.CdestinationUrl.FieldName = "url";
            this.CdestinationUrl.Name = "CdestinationUrl";
            this.CdestinationUrl.OptionsColumn.AllowEdit = false;
            this.CdestinationUrl.OptionsColumn.AllowMove = false;
            this.CdestinationUrl.OptionsColumn.AllowShowHide = false;
            this.CdestinationUrl.Visible = true;
            this.CdestinationUrl.VisibleIndex = 7;
            this.CdestinationUrl.Width = 265;
            // 
            // CdisplayUrl
            // 
            this.CdisplayUrl.AppearanceHeader.Options.UseTextOptions = true;
            this.CdisplayUrl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CdisplayUrl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CdisplayUrl.Caption = "显示URL--PC端";
            this.CdisplayUrl.FieldName = "displayUrl";
            this.CdisplayUrl.Name = "CdisplayUrl";
            this.CdisplayUrl.OptionsColumn.AllowEdit = false;
            this.CdisplayUrl.OptionsColumn.AllowMove = false;
            this.CdisplayUrl.OptionsColumn.AllowShowHide = false;
            this.CdisplayUrl.Visible = true;
            this.CdisplayUrl.VisibleIndex = 8;
            this.CdisplayUrl.Width = 265;
            // 
            // CmobileUrl
            // 
            this.CmobileUrl.Caption = "访问URL--移动端";
            this.CmobileUrl.FieldName = "mobileDestinationUrl";
            this.CmobileUrl.Name = "CmobileUrl";
            this.CmobileUrl.Visible = true;
            this.CmobileUrl.VisibleIndex = 9;
            this.CmobileUrl.Width = 265;
            // 
            // CmobileDisplayUrl
            // 
            this.CmobileDisplayUrl.Caption = "显示URL--移动端";
            this.CmobileDisplayUrl.FieldName = "mobileDisplayUrl";
            this.CmobileDisplayUrl.Name = "CmobileDisplayUrl";
            this.CmobileDisplayUrl.Visible = true;
            this.CmobileDisplayUrl.VisibleIndex = 10;
            this.CmobileDisplayUrl.Width = 265;
            // 
            // Cpause
            // 
            this.Cpause.AppearanceHeader.Options.UseTextOptions = true;
            this.Cpause.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Cpause.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Cpause.Caption = "创意状态";
            this.Cpause.ColumnEdit = this.repositoryItemImageComboBox3;
            this.Cpause.FieldName = "pause";
            this.Cpause.Name = "Cpause";
            this.Cpause.OptionsColumn.AllowEdit = false;
            this.Cpause.OptionsColumn.AllowMove = false;
            this.Cpause.OptionsColumn.AllowShowHide = false;
            this.Cpause.Visible = true;
            this.Cpause.VisibleIndex = 11;
            this.Cpause.Width = 60;
            // 
            // repositoryItemImageComboBox3
            // 
            this.repositoryItemImageComboBox3.AutoHeight = false;
            this.repositoryItemImageComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox3.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.repositoryItemImageComboBox3.Name = "repositoryItemImageComboBox3";
            // 
            // devicepreference
            // 
            this.devicepreference.Caption = "设备偏好";
            this.devicepreference.FieldName = "devicepreference";
            this.devicepreference.Name = "devicepreference";
            this.devicepreference.OptionsColumn.AllowEdit = false;
            this.devicepreference.Visible = true;
            this.devicepreference.VisibleIndex = 12;
            // 
            // Cstatus
            // 
            this.Cstatus.Caption = "搜索状态";
            this.Cstatus.FieldName = "status";
            this.Cstatus.Name = "Cstatus";
            this.Cstatus.OptionsColumn.AllowEdit = false;
            this.Cstatus.OptionsColumn.AllowMove = false;
            this.Cstatus.OptionsColumn.AllowShowHide = false;
            this.Cstatus.Visible = true;
            this.Cstatus.VisibleIndex = 13;
            this.Cstatus.Width = 60;
            // 
            // CMstatus
            // 
            this.CMstatus.AppearanceHeader.Options.UseTextOptions = true;
            this.CMstatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CMstatus.Caption = "移动搜索状态(360)";
            this.CMstatus.FieldName = "mobileStatus";
            this.CMstatus.Name = "CMstatus";
            this.CMstatus.OptionsColumn.AllowEdit = false;
            this.CMstatus.OptionsColumn.AllowShowHide = false;
            this.CMstatus.Visible = true;
            this.CMstatus.VisibleIndex = 14;
            // 
            // Ctemp
            // 
            this.Ctemp.Caption = "审核状态";
            this.Ctemp.ColumnEdit = this.CtempCombo;
            this.Ctemp.FieldName = "temp";
            this.Ctemp.Name = "Ctemp";
            this.Ctemp.OptionsColumn.AllowEdit = false;
            this.Ctemp.OptionsColumn.AllowMove = false;
            this.Ctemp.OptionsColumn.AllowShowHide = false;
            this.Ctemp.Visible = true;
            this.Ctemp.VisibleIndex = 15;
            // 
            // CtempCombo
            // 
            this.CtempCombo.AutoHeight = false;
            this.CtempCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CtempCombo.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("修改前", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("修改后", 1, -1)});
            this.CtempCombo.Name = "CtempCombo";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridcreative;
            this.gridView1.Name = "gridView1";
            // 
            // pnlBtns
            // 
            this.pnlBtns.Controls.Add(this.reviewCheck);
            this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBtns.Location = new System.Drawing.Point(0, 0);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(640, 26);
            this.pnlBtns.TabIndex = 1;
            // 
            // reviewCheck
            // 
            this.reviewCheck.AutoSize = true;
            this.reviewCheck.BackColor = System.Drawing.Color.Transparent;
            this.reviewCheck.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.reviewCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.reviewCheck.Location = new System.Drawing.Point(73, 0);
            this.reviewCheck.Name = "reviewCheck";
            this.reviewCheck.Size = new System.Drawing.Size(321, 27);
            this.reviewCheck.TabIndex = 106;
            this.reviewCheck.Text = "显示正在审核的url信息（360不支持）";
            this.reviewCheck.UseVisualStyleBackColor = false;
            this.reviewCheck.Visible = false;
            this.reviewCheck.CheckedChanged += new System.EventHandler(this.reviewCheck_CheckedChanged);
            // 
            // imglistSort
            // 
            this.imglistSort.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglistSort.ImageStream")));
            this.imglistSort.TransparentColor = System.Drawing.Color.Transparent;
            this.imglistSort.Images.SetKeyName(0, "排顺序上图标.png");
            this.imglistSort.Images.SetKeyName(1, "排序下图标.png");
            // 
            // superProgressBar
            // 
            this.superProgressBar.BackColor = System.Drawing.Color.White;
            this.superProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.superProgressBar.Location = new System.Drawing.Point(298, 190);
            this.superProgressBar.Margin = new System.Windows.Forms.Padding(4);
            this.superProgressBar.Name = "superProgressBar";
            this.superProgressBar.PauseButtonVisible = true;
            this.superProgressBar.Size = new System.Drawing.Size(407, 136);
            this.superProgressBar.TabIndex = 1;
            this.superProgressBar.Visible = false;
            this.superProgressBar.ProgressStopped += new NorraTor.Controls.ProgressStoppedEventHandler(this.superProgressBar_ProgressStopped);
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(298, 211);
            this.progressBar.Margin = new System.Windows.Forms.Padding(4);
            this.progressBar.Name = "progressBar";
            this.progressBar.PauseButtonVisible = false;
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.progressPanel.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Appearance.Options.UseForeColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Description = "";
            this.progressPanel.Location = new System.Drawing.Point(430, 225);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(200, 72);
            this.progressPanel.TabIndex = 9;
            this.progressPanel.Text = "progressPanel1";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AccountTreeView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.superProgressBar);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.Name = "AccountTreeView";
            this.Size = new System.Drawing.Size(930, 518);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.pnlFill.PerformLayout();
            this.pnlFillTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.pageAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_switch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.pagePlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridplan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbplanAccid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showProbCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.pageUnit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridunit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUnitaccid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUnitdes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.pageKeyWord.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridkeyWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewkeyWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwaccid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KTempCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.pageCreative.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridcreative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewcreative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCreativeaccid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCreativedes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCreativedes2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CtempCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.pnlBtns.ResumeLayout(false);
            this.pnlBtns.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

namespace NorraTor
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pnlMainTop = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.llblset = new System.Windows.Forms.LinkLabel();
            this.lbltxt = new System.Windows.Forms.Label();
            this.pnlQuitBtns = new System.Windows.Forms.Panel();
            this.cmbAvdUserName = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.lblAdv = new System.Windows.Forms.Label();
            this.linkChangeCid = new System.Windows.Forms.LinkLabel();
            this.llblQuit = new System.Windows.Forms.LinkLabel();
            this.uiTabMain = new DevExpress.XtraTab.XtraTabControl();
            this.pageOverview = new DevExpress.XtraTab.XtraTabPage();
            this.pnlOverview = new System.Windows.Forms.Panel();
            this.pageManage = new DevExpress.XtraTab.XtraTabPage();
            this.pnlManage = new System.Windows.Forms.Panel();
            this.panel31 = new System.Windows.Forms.Panel();
            this.panel33 = new System.Windows.Forms.Panel();
            this.btn_quitckbid = new NorraTor.Controls.ImgButton();
            this.btn_tabsbid = new NorraTor.Controls.ImgButton();
            this.btn_deeplinkquery = new NorraTor.Controls.ImgButton();
            this.btn_newBatch = new NorraTor.Controls.ImgButton();
            this.btnAccSetting = new NorraTor.Controls.ImgButton();
            this.panel30 = new System.Windows.Forms.Panel();
            this.btnTask = new NorraTor.Controls.ImgButton();
            this.btnBatchOperate = new NorraTor.Controls.ImgButton();
            this.btnAccTreeView = new NorraTor.Controls.ImgButton();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel32 = new System.Windows.Forms.Panel();
            this.pageReport = new DevExpress.XtraTab.XtraTabPage();
            this.pnlReportBar = new System.Windows.Forms.Panel();
            this.btnAccTreemap = new NorraTor.Controls.ImgButton();
            this.btnNewAGReport = new NorraTor.Controls.ImgButton();
            this.panel28 = new System.Windows.Forms.Panel();
            this.btnTrackingEvent = new NorraTor.Controls.ImgButton();
            this.btnSearchWord = new NorraTor.Controls.ImgButton();
            this.panel25 = new System.Windows.Forms.Panel();
            this.panel26 = new System.Windows.Forms.Panel();
            this.panel27 = new System.Windows.Forms.Panel();
            this.panel29 = new System.Windows.Forms.Panel();
            this.pageAnalyse = new DevExpress.XtraTab.XtraTabPage();
            this.pnlAnalyse = new System.Windows.Forms.Panel();
            this.btnAnalyseTime = new NorraTor.Controls.ImgButton();
            this.btnTrackPath = new NorraTor.Controls.ImgButton();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.pageOpt = new DevExpress.XtraTab.XtraTabPage();
            this.pnlOptBar = new System.Windows.Forms.Panel();
            this.btnOptSettings = new NorraTor.Controls.ImgButton();
            this.btnRuleOpt = new NorraTor.Controls.ImgButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pageTools = new DevExpress.XtraTab.XtraTabPage();
            this.pnlSEMOpr = new System.Windows.Forms.Panel();
            this.panel24 = new System.Windows.Forms.Panel();
            this.btnMoreTools_Price = new NorraTor.Controls.ImgButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnMntBrandSteal = new NorraTor.Controls.ImgButton();
            this.pnltlLine6 = new System.Windows.Forms.Panel();
            this.pnltlLine5 = new System.Windows.Forms.Panel();
            this.pnltlLine4 = new System.Windows.Forms.Panel();
            this.pnltlLine2 = new System.Windows.Forms.Panel();
            this.pnltlLine1 = new System.Windows.Forms.Panel();
            this.pnlNext = new System.Windows.Forms.Panel();
            this.pnlRightDefault = new System.Windows.Forms.Panel();
            this.pnlPre = new System.Windows.Forms.Panel();
            this.pnlLeftDefault = new System.Windows.Forms.Panel();
            this.btnRank_Price = new NorraTor.Controls.ImgButton();
            this.btnExpandKWList_price = new NorraTor.Controls.ImgButton();
            this.btnKR_Price = new NorraTor.Controls.ImgButton();
            this.btnSouSuoWuXiao_Price = new NorraTor.Controls.ImgButton();
            this.pageSettings = new DevExpress.XtraTab.XtraTabPage();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.btnAdvertiserAcc = new NorraTor.Controls.ImgButton();
            this.btnAnGAcc = new NorraTor.Controls.ImgButton();
            this.panel16 = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panel18 = new System.Windows.Forms.Panel();
            this.linkLogOff = new System.Windows.Forms.LinkLabel();
            this.lblInfo = new System.Windows.Forms.LinkLabel();
            this.pnlOpr = new System.Windows.Forms.Panel();
            this.panel23 = new System.Windows.Forms.Panel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel21 = new System.Windows.Forms.Panel();
            this.panel20 = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.btnSettings = new NorraTor.Controls.ImgButton();
            this.btnTools = new NorraTor.Controls.ImgButton();
            this.btnOpt = new NorraTor.Controls.ImgButton();
            this.btnAnalyse = new NorraTor.Controls.ImgButton();
            this.btnReport = new NorraTor.Controls.ImgButton();
            this.btnManage = new NorraTor.Controls.ImgButton();
            this.btnOverview = new NorraTor.Controls.ImgButton();
            this.pnlMainline = new System.Windows.Forms.Panel();
            this.pnlMainBottom = new System.Windows.Forms.Panel();
            this.lblMainversion = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.progressBar = new NorraTor.Controls.ProgressBar();
            this.pnlMainTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlQuitBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAvdUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiTabMain)).BeginInit();
            this.uiTabMain.SuspendLayout();
            this.pageOverview.SuspendLayout();
            this.pageManage.SuspendLayout();
            this.pnlManage.SuspendLayout();
            this.pageReport.SuspendLayout();
            this.pnlReportBar.SuspendLayout();
            this.pageAnalyse.SuspendLayout();
            this.pnlAnalyse.SuspendLayout();
            this.pageOpt.SuspendLayout();
            this.pnlOptBar.SuspendLayout();
            this.pageTools.SuspendLayout();
            this.pnlSEMOpr.SuspendLayout();
            this.pageSettings.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.pnlOpr.SuspendLayout();
            this.pnlMainBottom.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMainTop
            // 
            this.pnlMainTop.Controls.Add(this.pictureBox1);
            this.pnlMainTop.Controls.Add(this.llblset);
            this.pnlMainTop.Controls.Add(this.lbltxt);
            this.pnlMainTop.Controls.Add(this.pnlQuitBtns);
            this.pnlMainTop.Controls.Add(this.llblQuit);
            this.pnlMainTop.Controls.Add(this.uiTabMain);
            this.pnlMainTop.Controls.Add(this.linkLogOff);
            this.pnlMainTop.Controls.Add(this.lblInfo);
            this.pnlMainTop.Controls.Add(this.pnlOpr);
            this.pnlMainTop.Controls.Add(this.pnlMainline);
            this.pnlMainTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMainTop.Location = new System.Drawing.Point(0, 0);
            this.pnlMainTop.Name = "pnlMainTop";
            this.pnlMainTop.Size = new System.Drawing.Size(1084, 84);
            this.pnlMainTop.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(14, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(109, 48);
            this.pictureBox1.TabIndex = 119;
            this.pictureBox1.TabStop = false;
            // 
            // llblset
            // 
            this.llblset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.llblset.AutoSize = true;
            this.llblset.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llblset.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(137)))), ((int)(((byte)(239)))));
            this.llblset.Location = new System.Drawing.Point(1041, 38);
            this.llblset.Name = "llblset";
            this.llblset.Size = new System.Drawing.Size(38, 18);
            this.llblset.TabIndex = 118;
            this.llblset.TabStop = true;
            this.llblset.Text = "设置";
            this.llblset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblset_LinkClicked);
            this.llblset.MouseEnter += new System.EventHandler(this.llblset_MouseEnter);
            this.llblset.MouseLeave += new System.EventHandler(this.llblset_MouseLeave);
            // 
            // lbltxt
            // 
            this.lbltxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbltxt.AutoSize = true;
            this.lbltxt.Location = new System.Drawing.Point(723, 9);
            this.lbltxt.Name = "lbltxt";
            this.lbltxt.Size = new System.Drawing.Size(65, 12);
            this.lbltxt.TabIndex = 117;
            this.lbltxt.Text = "当前用户：";
            // 
            // pnlQuitBtns
            // 
            this.pnlQuitBtns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlQuitBtns.Controls.Add(this.cmbAvdUserName);
            this.pnlQuitBtns.Controls.Add(this.lblAdv);
            this.pnlQuitBtns.Controls.Add(this.linkChangeCid);
            this.pnlQuitBtns.Location = new System.Drawing.Point(882, 2);
            this.pnlQuitBtns.Name = "pnlQuitBtns";
            this.pnlQuitBtns.Size = new System.Drawing.Size(197, 25);
            this.pnlQuitBtns.TabIndex = 7;
            // 
            // cmbAvdUserName
            // 
            this.cmbAvdUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAvdUserName.Location = new System.Drawing.Point(66, 3);
            this.cmbAvdUserName.Name = "cmbAvdUserName";
            this.cmbAvdUserName.Properties.AllowMouseWheel = false;
            this.cmbAvdUserName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbAvdUserName.Size = new System.Drawing.Size(128, 20);
            this.cmbAvdUserName.TabIndex = 119;
            // 
            // lblAdv
            // 
            this.lblAdv.AutoSize = true;
            this.lblAdv.Location = new System.Drawing.Point(1, 6);
            this.lblAdv.Name = "lblAdv";
            this.lblAdv.Size = new System.Drawing.Size(65, 12);
            this.lblAdv.TabIndex = 118;
            this.lblAdv.Text = "管理广告主";
            // 
            // linkChangeCid
            // 
            this.linkChangeCid.AutoSize = true;
            this.linkChangeCid.BackColor = System.Drawing.Color.Transparent;
            this.linkChangeCid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkChangeCid.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkChangeCid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.linkChangeCid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkChangeCid.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
            this.linkChangeCid.Location = new System.Drawing.Point(0, 0);
            this.linkChangeCid.Name = "linkChangeCid";
            this.linkChangeCid.Size = new System.Drawing.Size(54, 17);
            this.linkChangeCid.TabIndex = 117;
            this.linkChangeCid.TabStop = true;
            this.linkChangeCid.Tag = "quit";
            this.linkChangeCid.Text = "【切换】";
            this.linkChangeCid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkChangeCid.UseCompatibleTextRendering = true;
            this.linkChangeCid.Visible = false;
            // 
            // llblQuit
            // 
            this.llblQuit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.llblQuit.AutoSize = true;
            this.llblQuit.BackColor = System.Drawing.Color.Transparent;
            this.llblQuit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.llblQuit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.llblQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llblQuit.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
            this.llblQuit.Location = new System.Drawing.Point(949, 7);
            this.llblQuit.Name = "llblQuit";
            this.llblQuit.Size = new System.Drawing.Size(54, 17);
            this.llblQuit.TabIndex = 116;
            this.llblQuit.TabStop = true;
            this.llblQuit.Tag = "logoff";
            this.llblQuit.Text = "【注销】";
            this.llblQuit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llblQuit.UseCompatibleTextRendering = true;
            this.llblQuit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLogOff_LinkClicked);
            // 
            // uiTabMain
            // 
            this.uiTabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiTabMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uiTabMain.Appearance.Options.UseBackColor = true;
            this.uiTabMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.uiTabMain.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.uiTabMain.Location = new System.Drawing.Point(0, 59);
            this.uiTabMain.Name = "uiTabMain";
            this.uiTabMain.SelectedTabPage = this.pageOverview;
            this.uiTabMain.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.uiTabMain.Size = new System.Drawing.Size(1088, 35);
            this.uiTabMain.TabIndex = 99;
            this.uiTabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageOverview,
            this.pageManage,
            this.pageReport,
            this.pageAnalyse,
            this.pageOpt,
            this.pageTools,
            this.pageSettings});
            this.uiTabMain.Tag = "";
            // 
            // pageOverview
            // 
            this.pageOverview.Controls.Add(this.pnlOverview);
            this.pageOverview.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.pageOverview.Name = "pageOverview";
            this.pageOverview.Size = new System.Drawing.Size(1082, 29);
            this.pageOverview.TabStop = true;
            this.pageOverview.Tag = "overview";
            this.pageOverview.Text = "概览";
            // 
            // pnlOverview
            // 
            this.pnlOverview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.pnlOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOverview.Location = new System.Drawing.Point(0, 0);
            this.pnlOverview.Name = "pnlOverview";
            this.pnlOverview.Size = new System.Drawing.Size(1082, 24);
            this.pnlOverview.TabIndex = 118;
            // 
            // pageManage
            // 
            this.pageManage.Controls.Add(this.pnlManage);
            this.pageManage.Name = "pageManage";
            this.pageManage.Size = new System.Drawing.Size(1082, 29);
            this.pageManage.TabStop = true;
            this.pageManage.Tag = "manage";
            this.pageManage.Text = "管理";
            // 
            // pnlManage
            // 
            this.pnlManage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.pnlManage.Controls.Add(this.panel31);
            this.pnlManage.Controls.Add(this.btn_quitckbid);
            this.pnlManage.Controls.Add(this.btn_deeplinkquery);
            this.pnlManage.Controls.Add(this.btn_tabsbid);
            this.pnlManage.Controls.Add(this.btn_newBatch);
            this.pnlManage.Controls.Add(this.btnAccSetting);
            this.pnlManage.Controls.Add(this.panel30);
            this.pnlManage.Controls.Add(this.btnTask);
            this.pnlManage.Controls.Add(this.btnBatchOperate);
            this.pnlManage.Controls.Add(this.btnAccTreeView);
            this.pnlManage.Controls.Add(this.panel11);
            this.pnlManage.Controls.Add(this.panel12);
            this.pnlManage.Controls.Add(this.panel13);
            this.pnlManage.Controls.Add(this.panel14);
            this.pnlManage.Controls.Add(this.panel32);
            this.pnlManage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlManage.Location = new System.Drawing.Point(0, 0);
            this.pnlManage.Name = "pnlManage";
            this.pnlManage.Size = new System.Drawing.Size(1082, 23);
            this.pnlManage.TabIndex = 130;
            // 
            // panel31
            // 
            this.panel31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel31.Location = new System.Drawing.Point(446, 6);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(1, 12);
            this.panel31.TabIndex = 138;
            // 
            // panel33
            // 
            this.panel33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel33.Location = new System.Drawing.Point(604, 6);
            this.panel33.Name = "panel33";
            this.panel33.Size = new System.Drawing.Size(1, 12);
            this.panel33.TabIndex = 139;
            // 
            // btn_quitckbid
            // 
            this.btn_quitckbid.BackColor = System.Drawing.Color.Transparent;
            this.btn_quitckbid.BodyImage = null;
            this.btn_quitckbid.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btn_quitckbid.BodyImage_Move")));
            this.btn_quitckbid.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btn_quitckbid.BodyImage_Selected")));
            this.btn_quitckbid.ControlSize = new System.Drawing.Size(66, 20);
            this.btn_quitckbid.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_quitckbid.LeftImage = null;
            this.btn_quitckbid.LeftImage_Move = null;
            this.btn_quitckbid.LeftImage_Selected = null;
            this.btn_quitckbid.Location = new System.Drawing.Point(375, 2);
            this.btn_quitckbid.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_quitckbid.MainForeColor = System.Drawing.Color.White;
            this.btn_quitckbid.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btn_quitckbid.MainText = "快速调价";
            this.btn_quitckbid.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_quitckbid.MainTextPaddingLeft = 0;
            this.btn_quitckbid.Margin = new System.Windows.Forms.Padding(4);
            this.btn_quitckbid.Name = "btn_quitckbid";
            this.btn_quitckbid.Size = new System.Drawing.Size(66, 20);
            this.btn_quitckbid.TabIndex = 137;
            this.btn_quitckbid.Tag = "quickbid";
            this.btn_quitckbid.ThisControlSelected = false;
            this.btn_quitckbid.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlManage_ControlSelected);
            // 
            // btn_tabsbid
            // 
            this.btn_tabsbid.BackColor = System.Drawing.Color.Transparent;
            this.btn_tabsbid.BodyImage = null;
            this.btn_tabsbid.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btn_tabsbid.BodyImage_Move")));
            this.btn_tabsbid.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btn_tabsbid.BodyImage_Selected")));
            this.btn_tabsbid.ControlSize = new System.Drawing.Size(66, 20);
            this.btn_tabsbid.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_tabsbid.LeftImage = null;
            this.btn_tabsbid.LeftImage_Move = null;
            this.btn_tabsbid.LeftImage_Selected = null;
            this.btn_tabsbid.Location = new System.Drawing.Point(535, 2);
            this.btn_tabsbid.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_tabsbid.MainForeColor = System.Drawing.Color.White;
            this.btn_tabsbid.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btn_tabsbid.MainText = "标签调价";
            this.btn_tabsbid.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_tabsbid.MainTextPaddingLeft = 0;
            this.btn_tabsbid.Margin = new System.Windows.Forms.Padding(4);
            this.btn_tabsbid.Name = "btn_tabsbid";
            this.btn_tabsbid.Size = new System.Drawing.Size(66, 20);
            this.btn_tabsbid.TabIndex = 138;
            this.btn_tabsbid.Tag = "tabsbid";
            this.btn_tabsbid.ThisControlSelected = false;
            this.btn_tabsbid.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlManage_ControlSelected);
            // 
            // btn_deeplinkquery
            // 
            this.btn_deeplinkquery.BackColor = System.Drawing.Color.Transparent;
            this.btn_deeplinkquery.BodyImage = null;
            this.btn_deeplinkquery.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btn_deeplinkquery.BodyImage_Move")));
            this.btn_deeplinkquery.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btn_deeplinkquery.BodyImage_Selected")));
            this.btn_deeplinkquery.ControlSize = new System.Drawing.Size(66, 20);
            this.btn_deeplinkquery.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_deeplinkquery.LeftImage = null;
            this.btn_deeplinkquery.LeftImage_Move = null;
            this.btn_deeplinkquery.LeftImage_Selected = null;
            this.btn_deeplinkquery.Location = new System.Drawing.Point(455, 2);
            this.btn_deeplinkquery.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_deeplinkquery.MainForeColor = System.Drawing.Color.White;
            this.btn_deeplinkquery.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btn_deeplinkquery.MainText = "查询dp";
            this.btn_deeplinkquery.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_deeplinkquery.MainTextPaddingLeft = 0;
            this.btn_deeplinkquery.Margin = new System.Windows.Forms.Padding(4);
            this.btn_deeplinkquery.Name = "btn_deeplinkquery";
            this.btn_deeplinkquery.Size = new System.Drawing.Size(66, 20);
            this.btn_deeplinkquery.TabIndex = 139;
            this.btn_deeplinkquery.Tag = "deeplinkquery";
            this.btn_deeplinkquery.ThisControlSelected = false;
            this.btn_deeplinkquery.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlManage_ControlSelected);
            // 
            // btn_newBatch
            // 
            this.btn_newBatch.BackColor = System.Drawing.Color.Transparent;
            this.btn_newBatch.BodyImage = null;
            this.btn_newBatch.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btn_newBatch.BodyImage_Move")));
            this.btn_newBatch.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btn_newBatch.BodyImage_Selected")));
            this.btn_newBatch.ControlSize = new System.Drawing.Size(66, 20);
            this.btn_newBatch.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_newBatch.LeftImage = null;
            this.btn_newBatch.LeftImage_Move = null;
            this.btn_newBatch.LeftImage_Selected = null;
            this.btn_newBatch.Location = new System.Drawing.Point(289, 1);
            this.btn_newBatch.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_newBatch.MainForeColor = System.Drawing.Color.White;
            this.btn_newBatch.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btn_newBatch.MainText = "快速上传";
            this.btn_newBatch.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_newBatch.MainTextPaddingLeft = 0;
            this.btn_newBatch.Margin = new System.Windows.Forms.Padding(4);
            this.btn_newBatch.Name = "btn_newBatch";
            this.btn_newBatch.Size = new System.Drawing.Size(66, 20);
            this.btn_newBatch.TabIndex = 136;
            this.btn_newBatch.Tag = "newbatch";
            this.btn_newBatch.ThisControlSelected = false;
            this.btn_newBatch.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlManage_ControlSelected);
            // 
            // btnAccSetting
            // 
            this.btnAccSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnAccSetting.BodyImage = null;
            this.btnAccSetting.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAccSetting.BodyImage_Move")));
            this.btnAccSetting.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAccSetting.BodyImage_Selected")));
            this.btnAccSetting.ControlSize = new System.Drawing.Size(71, 20);
            this.btnAccSetting.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAccSetting.LeftImage = null;
            this.btnAccSetting.LeftImage_Move = null;
            this.btnAccSetting.LeftImage_Selected = null;
            this.btnAccSetting.Location = new System.Drawing.Point(202, 2);
            this.btnAccSetting.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAccSetting.MainForeColor = System.Drawing.Color.White;
            this.btnAccSetting.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnAccSetting.MainText = "账户设置";
            this.btnAccSetting.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccSetting.MainTextPaddingLeft = 0;
            this.btnAccSetting.Margin = new System.Windows.Forms.Padding(4);
            this.btnAccSetting.Name = "btnAccSetting";
            this.btnAccSetting.Size = new System.Drawing.Size(71, 20);
            this.btnAccSetting.TabIndex = 135;
            this.btnAccSetting.Tag = "accSetting";
            this.btnAccSetting.ThisControlSelected = false;
            this.btnAccSetting.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlManage_ControlSelected);
            // 
            // panel30
            // 
            this.panel30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel30.Location = new System.Drawing.Point(367, 8);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(1, 12);
            this.panel30.TabIndex = 134;
            // 
            // btnTask
            // 
            this.btnTask.BackColor = System.Drawing.Color.Transparent;
            this.btnTask.BodyImage = null;
            this.btnTask.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnTask.BodyImage_Move")));
            this.btnTask.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnTask.BodyImage_Selected")));
            this.btnTask.ControlSize = new System.Drawing.Size(71, 20);
            this.btnTask.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnTask.LeftImage = null;
            this.btnTask.LeftImage_Move = null;
            this.btnTask.LeftImage_Selected = null;
            this.btnTask.Location = new System.Drawing.Point(202, 2);
            this.btnTask.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnTask.MainForeColor = System.Drawing.Color.White;
            this.btnTask.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnTask.MainText = "任务管理";
            this.btnTask.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTask.MainTextPaddingLeft = 0;
            this.btnTask.Margin = new System.Windows.Forms.Padding(4);
            this.btnTask.Name = "btnTask";
            this.btnTask.Size = new System.Drawing.Size(71, 20);
            this.btnTask.TabIndex = 133;
            this.btnTask.Tag = "task";
            this.btnTask.ThisControlSelected = false;
            this.btnTask.Visible = false;
            this.btnTask.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlManage_ControlSelected);
            // 
            // btnBatchOperate
            // 
            this.btnBatchOperate.BackColor = System.Drawing.Color.Transparent;
            this.btnBatchOperate.BodyImage = null;
            this.btnBatchOperate.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnBatchOperate.BodyImage_Move")));
            this.btnBatchOperate.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnBatchOperate.BodyImage_Selected")));
            this.btnBatchOperate.ControlSize = new System.Drawing.Size(71, 20);
            this.btnBatchOperate.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnBatchOperate.LeftImage = null;
            this.btnBatchOperate.LeftImage_Move = null;
            this.btnBatchOperate.LeftImage_Selected = null;
            this.btnBatchOperate.Location = new System.Drawing.Point(118, 2);
            this.btnBatchOperate.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnBatchOperate.MainForeColor = System.Drawing.Color.White;
            this.btnBatchOperate.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnBatchOperate.MainText = "批量操作";
            this.btnBatchOperate.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBatchOperate.MainTextPaddingLeft = 0;
            this.btnBatchOperate.Margin = new System.Windows.Forms.Padding(4);
            this.btnBatchOperate.Name = "btnBatchOperate";
            this.btnBatchOperate.Size = new System.Drawing.Size(71, 20);
            this.btnBatchOperate.TabIndex = 130;
            this.btnBatchOperate.Tag = "batchoperate";
            this.btnBatchOperate.ThisControlSelected = false;
            this.btnBatchOperate.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlManage_ControlSelected);
            // 
            // btnAccTreeView
            // 
            this.btnAccTreeView.BackColor = System.Drawing.Color.Transparent;
            this.btnAccTreeView.BodyImage = null;
            this.btnAccTreeView.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAccTreeView.BodyImage_Move")));
            this.btnAccTreeView.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAccTreeView.BodyImage_Selected")));
            this.btnAccTreeView.ControlSize = new System.Drawing.Size(71, 20);
            this.btnAccTreeView.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAccTreeView.LeftImage = null;
            this.btnAccTreeView.LeftImage_Move = null;
            this.btnAccTreeView.LeftImage_Selected = null;
            this.btnAccTreeView.Location = new System.Drawing.Point(32, 2);
            this.btnAccTreeView.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAccTreeView.MainForeColor = System.Drawing.Color.White;
            this.btnAccTreeView.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnAccTreeView.MainText = "账户";
            this.btnAccTreeView.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccTreeView.MainTextPaddingLeft = 0;
            this.btnAccTreeView.Margin = new System.Windows.Forms.Padding(4);
            this.btnAccTreeView.Name = "btnAccTreeView";
            this.btnAccTreeView.Size = new System.Drawing.Size(71, 20);
            this.btnAccTreeView.TabIndex = 129;
            this.btnAccTreeView.Tag = "acctreeview";
            this.btnAccTreeView.ThisControlSelected = false;
            this.btnAccTreeView.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlManage_ControlSelected);
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel11.Location = new System.Drawing.Point(278, 7);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1, 12);
            this.panel11.TabIndex = 120;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel12.Location = new System.Drawing.Point(26, 7);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(1, 12);
            this.panel12.TabIndex = 116;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel13.Location = new System.Drawing.Point(194, 7);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(1, 12);
            this.panel13.TabIndex = 114;
            this.panel13.Tag = "task";
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel14.Location = new System.Drawing.Point(110, 7);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(1, 12);
            this.panel14.TabIndex = 113;
            this.panel14.Tag = "batchoperate";
            // 
            // panel32
            // 
            this.panel32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel32.Location = new System.Drawing.Point(525, 6);
            this.panel32.Name = "panel32";
            this.panel32.Size = new System.Drawing.Size(1, 12);
            this.panel32.TabIndex = 139;
            this.panel32.Tag = "tabsbid";
            // 
            // pageReport
            // 
            this.pageReport.Controls.Add(this.pnlReportBar);
            this.pageReport.Margin = new System.Windows.Forms.Padding(4);
            this.pageReport.Name = "pageReport";
            this.pageReport.Size = new System.Drawing.Size(1082, 29);
            this.pageReport.TabStop = true;
            this.pageReport.Tag = "report";
            this.pageReport.Text = "报表";
            // 
            // pnlReportBar
            // 
            this.pnlReportBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.pnlReportBar.Controls.Add(this.btnAccTreemap);
            this.pnlReportBar.Controls.Add(this.btnNewAGReport);
            this.pnlReportBar.Controls.Add(this.panel28);
            this.pnlReportBar.Controls.Add(this.btnTrackingEvent);
            this.pnlReportBar.Controls.Add(this.btnSearchWord);
            this.pnlReportBar.Controls.Add(this.panel25);
            this.pnlReportBar.Controls.Add(this.panel26);
            this.pnlReportBar.Controls.Add(this.panel27);
            this.pnlReportBar.Controls.Add(this.panel29);
            this.pnlReportBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReportBar.Location = new System.Drawing.Point(0, 0);
            this.pnlReportBar.Name = "pnlReportBar";
            this.pnlReportBar.Size = new System.Drawing.Size(1082, 23);
            this.pnlReportBar.TabIndex = 126;
            // 
            // btnAccTreemap
            // 
            this.btnAccTreemap.BackColor = System.Drawing.Color.Transparent;
            this.btnAccTreemap.BodyImage = null;
            this.btnAccTreemap.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAccTreemap.BodyImage_Move")));
            this.btnAccTreemap.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAccTreemap.BodyImage_Selected")));
            this.btnAccTreemap.ControlSize = new System.Drawing.Size(84, 20);
            this.btnAccTreemap.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAccTreemap.LeftImage = null;
            this.btnAccTreemap.LeftImage_Move = null;
            this.btnAccTreemap.LeftImage_Selected = null;
            this.btnAccTreemap.Location = new System.Drawing.Point(31, 1);
            this.btnAccTreemap.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAccTreemap.MainForeColor = System.Drawing.Color.White;
            this.btnAccTreemap.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnAccTreemap.MainText = "账户全景图";
            this.btnAccTreemap.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccTreemap.MainTextPaddingLeft = 0;
            this.btnAccTreemap.Margin = new System.Windows.Forms.Padding(4);
            this.btnAccTreemap.Name = "btnAccTreemap";
            this.btnAccTreemap.Size = new System.Drawing.Size(84, 20);
            this.btnAccTreemap.TabIndex = 137;
            this.btnAccTreemap.Tag = "accTreemap";
            this.btnAccTreemap.ThisControlSelected = false;
            this.btnAccTreemap.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlReport_ControlSelected);
            // 
            // btnNewAGReport
            // 
            this.btnNewAGReport.BackColor = System.Drawing.Color.Transparent;
            this.btnNewAGReport.BodyImage = null;
            this.btnNewAGReport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnNewAGReport.BodyImage_Move")));
            this.btnNewAGReport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnNewAGReport.BodyImage_Selected")));
            this.btnNewAGReport.ControlSize = new System.Drawing.Size(71, 20);
            this.btnNewAGReport.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnNewAGReport.LeftImage = null;
            this.btnNewAGReport.LeftImage_Move = null;
            this.btnNewAGReport.LeftImage_Selected = null;
            this.btnNewAGReport.Location = new System.Drawing.Point(125, 1);
            this.btnNewAGReport.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnNewAGReport.MainForeColor = System.Drawing.Color.White;
            this.btnNewAGReport.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnNewAGReport.MainText = "报表下载";
            this.btnNewAGReport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewAGReport.MainTextPaddingLeft = 0;
            this.btnNewAGReport.Margin = new System.Windows.Forms.Padding(4);
            this.btnNewAGReport.Name = "btnNewAGReport";
            this.btnNewAGReport.Size = new System.Drawing.Size(71, 20);
            this.btnNewAGReport.TabIndex = 134;
            this.btnNewAGReport.Tag = "newagreport";
            this.btnNewAGReport.ThisControlSelected = false;
            this.btnNewAGReport.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlReport_ControlSelected);
            // 
            // panel28
            // 
            this.panel28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel28.Location = new System.Drawing.Point(280, 7);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(1, 12);
            this.panel28.TabIndex = 132;
            // 
            // btnTrackingEvent
            // 
            this.btnTrackingEvent.BackColor = System.Drawing.Color.Transparent;
            this.btnTrackingEvent.BodyImage = null;
            this.btnTrackingEvent.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnTrackingEvent.BodyImage_Move")));
            this.btnTrackingEvent.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnTrackingEvent.BodyImage_Selected")));
            this.btnTrackingEvent.ControlSize = new System.Drawing.Size(71, 20);
            this.btnTrackingEvent.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnTrackingEvent.LeftImage = null;
            this.btnTrackingEvent.LeftImage_Move = null;
            this.btnTrackingEvent.LeftImage_Selected = null;
            this.btnTrackingEvent.Location = new System.Drawing.Point(208, 2);
            this.btnTrackingEvent.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnTrackingEvent.MainForeColor = System.Drawing.Color.White;
            this.btnTrackingEvent.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnTrackingEvent.MainText = "转化明细";
            this.btnTrackingEvent.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTrackingEvent.MainTextPaddingLeft = 0;
            this.btnTrackingEvent.Margin = new System.Windows.Forms.Padding(4);
            this.btnTrackingEvent.Name = "btnTrackingEvent";
            this.btnTrackingEvent.Size = new System.Drawing.Size(71, 20);
            this.btnTrackingEvent.TabIndex = 128;
            this.btnTrackingEvent.Tag = "trackingevent";
            this.btnTrackingEvent.ThisControlSelected = false;
            this.btnTrackingEvent.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlReport_ControlSelected);
            // 
            // btnSearchWord
            // 
            this.btnSearchWord.BackColor = System.Drawing.Color.Transparent;
            this.btnSearchWord.BodyImage = null;
            this.btnSearchWord.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnSearchWord.BodyImage_Move")));
            this.btnSearchWord.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnSearchWord.BodyImage_Selected")));
            this.btnSearchWord.ControlSize = new System.Drawing.Size(71, 20);
            this.btnSearchWord.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnSearchWord.LeftImage = null;
            this.btnSearchWord.LeftImage_Move = null;
            this.btnSearchWord.LeftImage_Selected = null;
            this.btnSearchWord.Location = new System.Drawing.Point(283, 1);
            this.btnSearchWord.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnSearchWord.MainForeColor = System.Drawing.Color.White;
            this.btnSearchWord.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnSearchWord.MainText = "搜索词";
            this.btnSearchWord.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearchWord.MainTextPaddingLeft = 0;
            this.btnSearchWord.Margin = new System.Windows.Forms.Padding(4);
            this.btnSearchWord.Name = "btnSearchWord";
            this.btnSearchWord.Size = new System.Drawing.Size(71, 20);
            this.btnSearchWord.TabIndex = 127;
            this.btnSearchWord.Tag = "searchword";
            this.btnSearchWord.ThisControlSelected = false;
            this.btnSearchWord.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlReport_ControlSelected);
            // 
            // panel25
            // 
            this.panel25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel25.Location = new System.Drawing.Point(356, 7);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(1, 12);
            this.panel25.TabIndex = 122;
            // 
            // panel26
            // 
            this.panel26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel26.Location = new System.Drawing.Point(202, 7);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(1, 12);
            this.panel26.TabIndex = 120;
            // 
            // panel27
            // 
            this.panel27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel27.Location = new System.Drawing.Point(26, 7);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(1, 12);
            this.panel27.TabIndex = 116;
            // 
            // panel29
            // 
            this.panel29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel29.Location = new System.Drawing.Point(119, 7);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(1, 12);
            this.panel29.TabIndex = 113;
            // 
            // pageAnalyse
            // 
            this.pageAnalyse.Controls.Add(this.pnlAnalyse);
            this.pageAnalyse.Name = "pageAnalyse";
            this.pageAnalyse.Size = new System.Drawing.Size(1082, 29);
            this.pageAnalyse.TabStop = true;
            this.pageAnalyse.Tag = "analyse";
            this.pageAnalyse.Text = "分析";
            // 
            // pnlAnalyse
            // 
            this.pnlAnalyse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.pnlAnalyse.Controls.Add(this.btnAnalyseTime);
            this.pnlAnalyse.Controls.Add(this.btnTrackPath);
            this.pnlAnalyse.Controls.Add(this.panel8);
            this.pnlAnalyse.Controls.Add(this.panel9);
            this.pnlAnalyse.Controls.Add(this.panel10);
            this.pnlAnalyse.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAnalyse.Location = new System.Drawing.Point(0, 0);
            this.pnlAnalyse.Name = "pnlAnalyse";
            this.pnlAnalyse.Size = new System.Drawing.Size(1082, 23);
            this.pnlAnalyse.TabIndex = 127;
            // 
            // btnAnalyseTime
            // 
            this.btnAnalyseTime.BackColor = System.Drawing.Color.Transparent;
            this.btnAnalyseTime.BodyImage = null;
            this.btnAnalyseTime.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAnalyseTime.BodyImage_Move")));
            this.btnAnalyseTime.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAnalyseTime.BodyImage_Selected")));
            this.btnAnalyseTime.ControlSize = new System.Drawing.Size(84, 20);
            this.btnAnalyseTime.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAnalyseTime.LeftImage = null;
            this.btnAnalyseTime.LeftImage_Move = null;
            this.btnAnalyseTime.LeftImage_Selected = null;
            this.btnAnalyseTime.Location = new System.Drawing.Point(32, 2);
            this.btnAnalyseTime.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAnalyseTime.MainForeColor = System.Drawing.Color.White;
            this.btnAnalyseTime.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnAnalyseTime.MainText = "时间段对比";
            this.btnAnalyseTime.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAnalyseTime.MainTextPaddingLeft = 0;
            this.btnAnalyseTime.Margin = new System.Windows.Forms.Padding(4);
            this.btnAnalyseTime.Name = "btnAnalyseTime";
            this.btnAnalyseTime.Size = new System.Drawing.Size(84, 20);
            this.btnAnalyseTime.TabIndex = 129;
            this.btnAnalyseTime.Tag = "analysetime";
            this.btnAnalyseTime.ThisControlSelected = false;
            this.btnAnalyseTime.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlAnalyse_ControlSelected);
            // 
            // btnTrackPath
            // 
            this.btnTrackPath.BackColor = System.Drawing.Color.Transparent;
            this.btnTrackPath.BodyImage = null;
            this.btnTrackPath.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnTrackPath.BodyImage_Move")));
            this.btnTrackPath.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnTrackPath.BodyImage_Selected")));
            this.btnTrackPath.ControlSize = new System.Drawing.Size(84, 20);
            this.btnTrackPath.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnTrackPath.LeftImage = null;
            this.btnTrackPath.LeftImage_Move = null;
            this.btnTrackPath.LeftImage_Selected = null;
            this.btnTrackPath.Location = new System.Drawing.Point(128, 2);
            this.btnTrackPath.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnTrackPath.MainForeColor = System.Drawing.Color.White;
            this.btnTrackPath.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnTrackPath.MainText = "关联分析";
            this.btnTrackPath.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTrackPath.MainTextPaddingLeft = 0;
            this.btnTrackPath.Margin = new System.Windows.Forms.Padding(4);
            this.btnTrackPath.Name = "btnTrackPath";
            this.btnTrackPath.Size = new System.Drawing.Size(84, 20);
            this.btnTrackPath.TabIndex = 130;
            this.btnTrackPath.Tag = "trackpathanalyse";
            this.btnTrackPath.ThisControlSelected = false;
            this.btnTrackPath.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlAnalyse_ControlSelected);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel8.Location = new System.Drawing.Point(26, 7);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1, 12);
            this.panel8.TabIndex = 116;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel9.Location = new System.Drawing.Point(217, 7);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1, 12);
            this.panel9.TabIndex = 122;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel10.Location = new System.Drawing.Point(122, 7);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1, 12);
            this.panel10.TabIndex = 113;
            // 
            // pageOpt
            // 
            this.pageOpt.Controls.Add(this.pnlOptBar);
            this.pageOpt.Name = "pageOpt";
            this.pageOpt.Size = new System.Drawing.Size(1082, 29);
            this.pageOpt.TabStop = true;
            this.pageOpt.Text = "优化";
            // 
            // pnlOptBar
            // 
            this.pnlOptBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.pnlOptBar.Controls.Add(this.btnOptSettings);
            this.pnlOptBar.Controls.Add(this.btnRuleOpt);
            this.pnlOptBar.Controls.Add(this.panel3);
            this.pnlOptBar.Controls.Add(this.panel4);
            this.pnlOptBar.Controls.Add(this.panel6);
            this.pnlOptBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOptBar.Location = new System.Drawing.Point(0, 0);
            this.pnlOptBar.Name = "pnlOptBar";
            this.pnlOptBar.Size = new System.Drawing.Size(1082, 23);
            this.pnlOptBar.TabIndex = 127;
            // 
            // btnOptSettings
            // 
            this.btnOptSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnOptSettings.BodyImage = null;
            this.btnOptSettings.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOptSettings.BodyImage_Move")));
            this.btnOptSettings.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOptSettings.BodyImage_Selected")));
            this.btnOptSettings.ControlSize = new System.Drawing.Size(92, 20);
            this.btnOptSettings.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOptSettings.LeftImage = null;
            this.btnOptSettings.LeftImage_Move = null;
            this.btnOptSettings.LeftImage_Selected = null;
            this.btnOptSettings.Location = new System.Drawing.Point(34, 2);
            this.btnOptSettings.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOptSettings.MainForeColor = System.Drawing.Color.White;
            this.btnOptSettings.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnOptSettings.MainText = "优化组设置";
            this.btnOptSettings.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOptSettings.MainTextPaddingLeft = 0;
            this.btnOptSettings.Margin = new System.Windows.Forms.Padding(4);
            this.btnOptSettings.Name = "btnOptSettings";
            this.btnOptSettings.Size = new System.Drawing.Size(92, 20);
            this.btnOptSettings.TabIndex = 128;
            this.btnOptSettings.Tag = "optSettings";
            this.btnOptSettings.ThisControlSelected = false;
            this.btnOptSettings.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOptSettings_ControlSelected);
            // 
            // btnRuleOpt
            // 
            this.btnRuleOpt.BackColor = System.Drawing.Color.Transparent;
            this.btnRuleOpt.BodyImage = null;
            this.btnRuleOpt.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnRuleOpt.BodyImage_Move")));
            this.btnRuleOpt.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnRuleOpt.BodyImage_Selected")));
            this.btnRuleOpt.ControlSize = new System.Drawing.Size(84, 20);
            this.btnRuleOpt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnRuleOpt.LeftImage = null;
            this.btnRuleOpt.LeftImage_Move = null;
            this.btnRuleOpt.LeftImage_Selected = null;
            this.btnRuleOpt.Location = new System.Drawing.Point(139, 1);
            this.btnRuleOpt.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnRuleOpt.MainForeColor = System.Drawing.Color.White;
            this.btnRuleOpt.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnRuleOpt.MainText = "规则优化";
            this.btnRuleOpt.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRuleOpt.MainTextPaddingLeft = 0;
            this.btnRuleOpt.Margin = new System.Windows.Forms.Padding(4);
            this.btnRuleOpt.Name = "btnRuleOpt";
            this.btnRuleOpt.Size = new System.Drawing.Size(84, 20);
            this.btnRuleOpt.TabIndex = 127;
            this.btnRuleOpt.Tag = "ruleOpt";
            this.btnRuleOpt.ThisControlSelected = false;
            this.btnRuleOpt.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOptSettings_ControlSelected);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel3.Location = new System.Drawing.Point(226, 7);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 12);
            this.panel3.TabIndex = 122;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel4.Location = new System.Drawing.Point(133, 7);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 12);
            this.panel4.TabIndex = 120;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel6.Location = new System.Drawing.Point(26, 7);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1, 12);
            this.panel6.TabIndex = 114;
            // 
            // pageTools
            // 
            this.pageTools.Controls.Add(this.pnlSEMOpr);
            this.pageTools.Name = "pageTools";
            this.pageTools.Size = new System.Drawing.Size(1082, 29);
            this.pageTools.TabStop = true;
            this.pageTools.Tag = "tools";
            this.pageTools.Text = "工具";
            // 
            // pnlSEMOpr
            // 
            this.pnlSEMOpr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.pnlSEMOpr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSEMOpr.Controls.Add(this.panel24);
            this.pnlSEMOpr.Controls.Add(this.btnMoreTools_Price);
            this.pnlSEMOpr.Controls.Add(this.panel5);
            this.pnlSEMOpr.Controls.Add(this.btnMntBrandSteal);
            this.pnlSEMOpr.Controls.Add(this.pnltlLine6);
            this.pnlSEMOpr.Controls.Add(this.pnltlLine5);
            this.pnlSEMOpr.Controls.Add(this.pnltlLine4);
            this.pnlSEMOpr.Controls.Add(this.pnltlLine2);
            this.pnlSEMOpr.Controls.Add(this.pnltlLine1);
            this.pnlSEMOpr.Controls.Add(this.pnlNext);
            this.pnlSEMOpr.Controls.Add(this.pnlRightDefault);
            this.pnlSEMOpr.Controls.Add(this.pnlPre);
            this.pnlSEMOpr.Controls.Add(this.pnlLeftDefault);
            this.pnlSEMOpr.Controls.Add(this.btnRank_Price);
            this.pnlSEMOpr.Controls.Add(this.btnExpandKWList_price);
            this.pnlSEMOpr.Controls.Add(this.btnKR_Price);
            this.pnlSEMOpr.Controls.Add(this.btnSouSuoWuXiao_Price);
            this.pnlSEMOpr.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSEMOpr.Location = new System.Drawing.Point(0, 0);
            this.pnlSEMOpr.Name = "pnlSEMOpr";
            this.pnlSEMOpr.Size = new System.Drawing.Size(1082, 23);
            this.pnlSEMOpr.TabIndex = 79;
            // 
            // panel24
            // 
            this.panel24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel24.Location = new System.Drawing.Point(584, 7);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(1, 12);
            this.panel24.TabIndex = 91;
            // 
            // btnMoreTools_Price
            // 
            this.btnMoreTools_Price.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreTools_Price.BodyImage = null;
            this.btnMoreTools_Price.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnMoreTools_Price.BodyImage_Move")));
            this.btnMoreTools_Price.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnMoreTools_Price.BodyImage_Selected")));
            this.btnMoreTools_Price.ControlSize = new System.Drawing.Size(85, 20);
            this.btnMoreTools_Price.LeftImage = null;
            this.btnMoreTools_Price.LeftImage_Move = null;
            this.btnMoreTools_Price.LeftImage_Selected = null;
            this.btnMoreTools_Price.Location = new System.Drawing.Point(498, 1);
            this.btnMoreTools_Price.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnMoreTools_Price.MainForeColor = System.Drawing.Color.White;
            this.btnMoreTools_Price.MainForeColor_Selected = System.Drawing.SystemColors.GrayText;
            this.btnMoreTools_Price.MainText = "更多工具";
            this.btnMoreTools_Price.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMoreTools_Price.MainTextPaddingLeft = 0;
            this.btnMoreTools_Price.Name = "btnMoreTools_Price";
            this.btnMoreTools_Price.Size = new System.Drawing.Size(85, 20);
            this.btnMoreTools_Price.TabIndex = 90;
            this.btnMoreTools_Price.Tag = "moretools";
            this.btnMoreTools_Price.ThisControlSelected = false;
            this.btnMoreTools_Price.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlTools_ControlSelected);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel5.Location = new System.Drawing.Point(493, 7);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1, 12);
            this.panel5.TabIndex = 89;
            // 
            // btnMntBrandSteal
            // 
            this.btnMntBrandSteal.BackColor = System.Drawing.Color.Transparent;
            this.btnMntBrandSteal.BodyImage = null;
            this.btnMntBrandSteal.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnMntBrandSteal.BodyImage_Move")));
            this.btnMntBrandSteal.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnMntBrandSteal.BodyImage_Selected")));
            this.btnMntBrandSteal.ControlSize = new System.Drawing.Size(76, 20);
            this.btnMntBrandSteal.LeftImage = null;
            this.btnMntBrandSteal.LeftImage_Move = null;
            this.btnMntBrandSteal.LeftImage_Selected = null;
            this.btnMntBrandSteal.Location = new System.Drawing.Point(407, 1);
            this.btnMntBrandSteal.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnMntBrandSteal.MainForeColor = System.Drawing.Color.White;
            this.btnMntBrandSteal.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnMntBrandSteal.MainText = "嵌套监测";
            this.btnMntBrandSteal.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMntBrandSteal.MainTextPaddingLeft = 0;
            this.btnMntBrandSteal.Name = "btnMntBrandSteal";
            this.btnMntBrandSteal.Size = new System.Drawing.Size(76, 20);
            this.btnMntBrandSteal.TabIndex = 89;
            this.btnMntBrandSteal.Tag = "mntBrandSteal";
            this.btnMntBrandSteal.ThisControlSelected = false;
            this.btnMntBrandSteal.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlTools_ControlSelected);
            // 
            // pnltlLine6
            // 
            this.pnltlLine6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.pnltlLine6.Location = new System.Drawing.Point(402, 7);
            this.pnltlLine6.Name = "pnltlLine6";
            this.pnltlLine6.Size = new System.Drawing.Size(1, 12);
            this.pnltlLine6.TabIndex = 86;
            // 
            // pnltlLine5
            // 
            this.pnltlLine5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.pnltlLine5.Location = new System.Drawing.Point(311, 7);
            this.pnltlLine5.Name = "pnltlLine5";
            this.pnltlLine5.Size = new System.Drawing.Size(1, 12);
            this.pnltlLine5.TabIndex = 85;
            // 
            // pnltlLine4
            // 
            this.pnltlLine4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.pnltlLine4.Location = new System.Drawing.Point(198, 7);
            this.pnltlLine4.Name = "pnltlLine4";
            this.pnltlLine4.Size = new System.Drawing.Size(1, 12);
            this.pnltlLine4.TabIndex = 84;
            // 
            // pnltlLine2
            // 
            this.pnltlLine2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.pnltlLine2.Location = new System.Drawing.Point(112, 8);
            this.pnltlLine2.Name = "pnltlLine2";
            this.pnltlLine2.Size = new System.Drawing.Size(1, 12);
            this.pnltlLine2.TabIndex = 82;
            this.pnltlLine2.Tag = "sousuowuxiao";
            // 
            // pnltlLine1
            // 
            this.pnltlLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.pnltlLine1.Location = new System.Drawing.Point(26, 7);
            this.pnltlLine1.Name = "pnltlLine1";
            this.pnltlLine1.Size = new System.Drawing.Size(1, 12);
            this.pnltlLine1.TabIndex = 1;
            // 
            // pnlNext
            // 
            this.pnlNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlNext.Location = new System.Drawing.Point(1078, 0);
            this.pnlNext.Name = "pnlNext";
            this.pnlNext.Size = new System.Drawing.Size(9, 22);
            this.pnlNext.TabIndex = 81;
            this.pnlNext.Visible = false;
            // 
            // pnlRightDefault
            // 
            this.pnlRightDefault.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightDefault.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlRightDefault.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlRightDefault.Location = new System.Drawing.Point(1087, 0);
            this.pnlRightDefault.Name = "pnlRightDefault";
            this.pnlRightDefault.Size = new System.Drawing.Size(9, 22);
            this.pnlRightDefault.TabIndex = 80;
            this.pnlRightDefault.Visible = false;
            // 
            // pnlPre
            // 
            this.pnlPre.BackColor = System.Drawing.Color.Transparent;
            this.pnlPre.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlPre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlPre.Location = new System.Drawing.Point(10, 0);
            this.pnlPre.Name = "pnlPre";
            this.pnlPre.Size = new System.Drawing.Size(10, 22);
            this.pnlPre.TabIndex = 78;
            this.pnlPre.Visible = false;
            // 
            // pnlLeftDefault
            // 
            this.pnlLeftDefault.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlLeftDefault.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftDefault.Name = "pnlLeftDefault";
            this.pnlLeftDefault.Size = new System.Drawing.Size(10, 22);
            this.pnlLeftDefault.TabIndex = 79;
            this.pnlLeftDefault.Visible = false;
            // 
            // btnRank_Price
            // 
            this.btnRank_Price.BackColor = System.Drawing.Color.Transparent;
            this.btnRank_Price.BodyImage = null;
            this.btnRank_Price.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnRank_Price.BodyImage_Move")));
            this.btnRank_Price.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnRank_Price.BodyImage_Selected")));
            this.btnRank_Price.ControlSize = new System.Drawing.Size(71, 20);
            this.btnRank_Price.LeftImage = null;
            this.btnRank_Price.LeftImage_Move = null;
            this.btnRank_Price.LeftImage_Selected = null;
            this.btnRank_Price.Location = new System.Drawing.Point(33, 1);
            this.btnRank_Price.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnRank_Price.MainForeColor = System.Drawing.Color.White;
            this.btnRank_Price.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnRank_Price.MainText = "排名监测";
            this.btnRank_Price.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRank_Price.MainTextPaddingLeft = 0;
            this.btnRank_Price.Name = "btnRank_Price";
            this.btnRank_Price.Size = new System.Drawing.Size(71, 20);
            this.btnRank_Price.TabIndex = 11;
            this.btnRank_Price.Tag = "rank";
            this.btnRank_Price.ThisControlSelected = false;
            this.btnRank_Price.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlTools_ControlSelected);
            // 
            // btnExpandKWList_price
            // 
            this.btnExpandKWList_price.BackColor = System.Drawing.Color.Transparent;
            this.btnExpandKWList_price.BodyImage = null;
            this.btnExpandKWList_price.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExpandKWList_price.BodyImage_Move")));
            this.btnExpandKWList_price.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExpandKWList_price.BodyImage_Selected")));
            this.btnExpandKWList_price.ControlSize = new System.Drawing.Size(71, 20);
            this.btnExpandKWList_price.LeftImage = null;
            this.btnExpandKWList_price.LeftImage_Move = null;
            this.btnExpandKWList_price.LeftImage_Selected = null;
            this.btnExpandKWList_price.Location = new System.Drawing.Point(321, 1);
            this.btnExpandKWList_price.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnExpandKWList_price.MainForeColor = System.Drawing.Color.White;
            this.btnExpandKWList_price.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnExpandKWList_price.MainText = "词根拓词";
            this.btnExpandKWList_price.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExpandKWList_price.MainTextPaddingLeft = 0;
            this.btnExpandKWList_price.Name = "btnExpandKWList_price";
            this.btnExpandKWList_price.Size = new System.Drawing.Size(71, 20);
            this.btnExpandKWList_price.TabIndex = 16;
            this.btnExpandKWList_price.Tag = "expandkwlist";
            this.btnExpandKWList_price.ThisControlSelected = false;
            this.btnExpandKWList_price.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlTools_ControlSelected);
            // 
            // btnKR_Price
            // 
            this.btnKR_Price.BackColor = System.Drawing.Color.Transparent;
            this.btnKR_Price.BodyImage = null;
            this.btnKR_Price.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnKR_Price.BodyImage_Move")));
            this.btnKR_Price.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnKR_Price.BodyImage_Selected")));
            this.btnKR_Price.ControlSize = new System.Drawing.Size(100, 20);
            this.btnKR_Price.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnKR_Price.LeftImage = null;
            this.btnKR_Price.LeftImage_Move = null;
            this.btnKR_Price.LeftImage_Selected = null;
            this.btnKR_Price.Location = new System.Drawing.Point(206, 1);
            this.btnKR_Price.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnKR_Price.MainForeColor = System.Drawing.Color.White;
            this.btnKR_Price.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnKR_Price.MainText = "关键词推荐 ";
            this.btnKR_Price.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKR_Price.MainTextPaddingLeft = 0;
            this.btnKR_Price.Name = "btnKR_Price";
            this.btnKR_Price.Size = new System.Drawing.Size(100, 20);
            this.btnKR_Price.TabIndex = 15;
            this.btnKR_Price.Tag = "semkr";
            this.btnKR_Price.ThisControlSelected = false;
            this.btnKR_Price.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlTools_ControlSelected);
            // 
            // btnSouSuoWuXiao_Price
            // 
            this.btnSouSuoWuXiao_Price.BackColor = System.Drawing.Color.Transparent;
            this.btnSouSuoWuXiao_Price.BodyImage = null;
            this.btnSouSuoWuXiao_Price.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnSouSuoWuXiao_Price.BodyImage_Move")));
            this.btnSouSuoWuXiao_Price.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnSouSuoWuXiao_Price.BodyImage_Selected")));
            this.btnSouSuoWuXiao_Price.ControlSize = new System.Drawing.Size(71, 20);
            this.btnSouSuoWuXiao_Price.LeftImage = null;
            this.btnSouSuoWuXiao_Price.LeftImage_Move = null;
            this.btnSouSuoWuXiao_Price.LeftImage_Selected = null;
            this.btnSouSuoWuXiao_Price.Location = new System.Drawing.Point(121, 1);
            this.btnSouSuoWuXiao_Price.MainFont = new System.Drawing.Font("微软雅黑", 9.755F);
            this.btnSouSuoWuXiao_Price.MainForeColor = System.Drawing.Color.White;
            this.btnSouSuoWuXiao_Price.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnSouSuoWuXiao_Price.MainText = "搜索无效";
            this.btnSouSuoWuXiao_Price.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSouSuoWuXiao_Price.MainTextPaddingLeft = 0;
            this.btnSouSuoWuXiao_Price.Name = "btnSouSuoWuXiao_Price";
            this.btnSouSuoWuXiao_Price.Size = new System.Drawing.Size(71, 20);
            this.btnSouSuoWuXiao_Price.TabIndex = 13;
            this.btnSouSuoWuXiao_Price.Tag = "sousuowuxiao";
            this.btnSouSuoWuXiao_Price.ThisControlSelected = false;
            this.btnSouSuoWuXiao_Price.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlTools_ControlSelected);
            // 
            // pageSettings
            // 
            this.pageSettings.Controls.Add(this.pnlSettings);
            this.pageSettings.Name = "pageSettings";
            this.pageSettings.Size = new System.Drawing.Size(1082, 29);
            this.pageSettings.TabStop = true;
            this.pageSettings.Tag = "settings";
            this.pageSettings.Text = "设置";
            // 
            // pnlSettings
            // 
            this.pnlSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.pnlSettings.Controls.Add(this.btnAdvertiserAcc);
            this.pnlSettings.Controls.Add(this.btnAnGAcc);
            this.pnlSettings.Controls.Add(this.panel16);
            this.pnlSettings.Controls.Add(this.panel17);
            this.pnlSettings.Controls.Add(this.panel18);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(1082, 23);
            this.pnlSettings.TabIndex = 128;
            // 
            // btnAdvertiserAcc
            // 
            this.btnAdvertiserAcc.BackColor = System.Drawing.Color.Transparent;
            this.btnAdvertiserAcc.BodyImage = null;
            this.btnAdvertiserAcc.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAdvertiserAcc.BodyImage_Move")));
            this.btnAdvertiserAcc.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAdvertiserAcc.BodyImage_Selected")));
            this.btnAdvertiserAcc.ControlSize = new System.Drawing.Size(100, 20);
            this.btnAdvertiserAcc.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAdvertiserAcc.LeftImage = null;
            this.btnAdvertiserAcc.LeftImage_Move = null;
            this.btnAdvertiserAcc.LeftImage_Selected = null;
            this.btnAdvertiserAcc.Location = new System.Drawing.Point(34, 2);
            this.btnAdvertiserAcc.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAdvertiserAcc.MainForeColor = System.Drawing.Color.White;
            this.btnAdvertiserAcc.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnAdvertiserAcc.MainText = "广告账户管理";
            this.btnAdvertiserAcc.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdvertiserAcc.MainTextPaddingLeft = 0;
            this.btnAdvertiserAcc.Margin = new System.Windows.Forms.Padding(4);
            this.btnAdvertiserAcc.Name = "btnAdvertiserAcc";
            this.btnAdvertiserAcc.Size = new System.Drawing.Size(100, 20);
            this.btnAdvertiserAcc.TabIndex = 128;
            this.btnAdvertiserAcc.Tag = "advertiseracc";
            this.btnAdvertiserAcc.ThisControlSelected = false;
            this.btnAdvertiserAcc.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlSettings_ControlSelected);
            // 
            // btnAnGAcc
            // 
            this.btnAnGAcc.BackColor = System.Drawing.Color.Transparent;
            this.btnAnGAcc.BodyImage = null;
            this.btnAnGAcc.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAnGAcc.BodyImage_Move")));
            this.btnAnGAcc.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAnGAcc.BodyImage_Selected")));
            this.btnAnGAcc.ControlSize = new System.Drawing.Size(100, 20);
            this.btnAnGAcc.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAnGAcc.LeftImage = null;
            this.btnAnGAcc.LeftImage_Move = null;
            this.btnAnGAcc.LeftImage_Selected = null;
            this.btnAnGAcc.Location = new System.Drawing.Point(144, 2);
            this.btnAnGAcc.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAnGAcc.MainForeColor = System.Drawing.Color.White;
            this.btnAnGAcc.MainForeColor_Selected = System.Drawing.Color.Gray;
            this.btnAnGAcc.MainText = "AnG账户管理";
            this.btnAnGAcc.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAnGAcc.MainTextPaddingLeft = 0;
            this.btnAnGAcc.Margin = new System.Windows.Forms.Padding(4);
            this.btnAnGAcc.Name = "btnAnGAcc";
            this.btnAnGAcc.Size = new System.Drawing.Size(100, 20);
            this.btnAnGAcc.TabIndex = 127;
            this.btnAnGAcc.Tag = "angacc";
            this.btnAnGAcc.ThisControlSelected = false;
            this.btnAnGAcc.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlSettings_ControlSelected);
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel16.Location = new System.Drawing.Point(249, 7);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(1, 12);
            this.panel16.TabIndex = 122;
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel17.Location = new System.Drawing.Point(136, 7);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(1, 12);
            this.panel17.TabIndex = 120;
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel18.Location = new System.Drawing.Point(26, 7);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(1, 12);
            this.panel18.TabIndex = 114;
            // 
            // linkLogOff
            // 
            this.linkLogOff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLogOff.AutoSize = true;
            this.linkLogOff.BackColor = System.Drawing.Color.Transparent;
            this.linkLogOff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLogOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.linkLogOff.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLogOff.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
            this.linkLogOff.Location = new System.Drawing.Point(1001, 7);
            this.linkLogOff.Name = "linkLogOff";
            this.linkLogOff.Size = new System.Drawing.Size(54, 17);
            this.linkLogOff.TabIndex = 115;
            this.linkLogOff.TabStop = true;
            this.linkLogOff.Tag = "quit";
            this.linkLogOff.Text = "【退出】";
            this.linkLogOff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLogOff.UseCompatibleTextRendering = true;
            this.linkLogOff.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLogOff_LinkClicked);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.AutoSize = true;
            this.lblInfo.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(137)))), ((int)(((byte)(239)))));
            this.lblInfo.Location = new System.Drawing.Point(788, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(53, 12);
            this.lblInfo.TabIndex = 114;
            this.lblInfo.TabStop = true;
            this.lblInfo.Text = "欢迎您，";
            this.lblInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblInfo_LinkClicked);
            this.lblInfo.MouseEnter += new System.EventHandler(this.lblInfo_MouseEnter);
            this.lblInfo.MouseLeave += new System.EventHandler(this.lblInfo_MouseLeave);
            // 
            // pnlOpr
            // 
            this.pnlOpr.Controls.Add(this.panel23);
            this.pnlOpr.Controls.Add(this.panel22);
            this.pnlOpr.Controls.Add(this.panel15);
            this.pnlOpr.Controls.Add(this.panel21);
            this.pnlOpr.Controls.Add(this.panel20);
            this.pnlOpr.Controls.Add(this.panel19);
            this.pnlOpr.Controls.Add(this.btnSettings);
            this.pnlOpr.Controls.Add(this.btnTools);
            this.pnlOpr.Controls.Add(this.btnOpt);
            this.pnlOpr.Controls.Add(this.btnAnalyse);
            this.pnlOpr.Controls.Add(this.btnReport);
            this.pnlOpr.Controls.Add(this.btnManage);
            this.pnlOpr.Controls.Add(this.btnOverview);
            this.pnlOpr.Location = new System.Drawing.Point(160, 28);
            this.pnlOpr.Name = "pnlOpr";
            this.pnlOpr.Size = new System.Drawing.Size(777, 32);
            this.pnlOpr.TabIndex = 3;
            // 
            // panel23
            // 
            this.panel23.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel23.BackgroundImage")));
            this.panel23.Location = new System.Drawing.Point(665, 1);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(2, 31);
            this.panel23.TabIndex = 132;
            this.panel23.Tag = "settings";
            this.panel23.Visible = false;
            // 
            // panel22
            // 
            this.panel22.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel22.BackgroundImage")));
            this.panel22.Location = new System.Drawing.Point(554, 1);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(2, 31);
            this.panel22.TabIndex = 131;
            this.panel22.Tag = "tools";
            // 
            // panel15
            // 
            this.panel15.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel15.BackgroundImage")));
            this.panel15.Location = new System.Drawing.Point(443, 1);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(2, 31);
            this.panel15.TabIndex = 130;
            this.panel15.Tag = "opt";
            // 
            // panel21
            // 
            this.panel21.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel21.BackgroundImage")));
            this.panel21.Location = new System.Drawing.Point(332, 1);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(2, 31);
            this.panel21.TabIndex = 132;
            this.panel21.Tag = "analyse";
            // 
            // panel20
            // 
            this.panel20.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel20.BackgroundImage")));
            this.panel20.Location = new System.Drawing.Point(221, 1);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(2, 31);
            this.panel20.TabIndex = 131;
            this.panel20.Tag = "report";
            // 
            // panel19
            // 
            this.panel19.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel19.BackgroundImage")));
            this.panel19.Location = new System.Drawing.Point(110, 1);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(2, 31);
            this.panel19.TabIndex = 129;
            this.panel19.Tag = "manage";
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnSettings.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnSettings.BodyImage")));
            this.btnSettings.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnSettings.BodyImage_Move")));
            this.btnSettings.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnSettings.BodyImage_Selected")));
            this.btnSettings.ControlSize = new System.Drawing.Size(109, 31);
            this.btnSettings.LeftImage = null;
            this.btnSettings.LeftImage_Move = null;
            this.btnSettings.LeftImage_Selected = null;
            this.btnSettings.Location = new System.Drawing.Point(667, 1);
            this.btnSettings.MainFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSettings.MainForeColor = System.Drawing.Color.White;
            this.btnSettings.MainForeColor_Selected = System.Drawing.Color.White;
            this.btnSettings.MainText = "设置";
            this.btnSettings.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSettings.MainTextPaddingLeft = 0;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(109, 31);
            this.btnSettings.TabIndex = 6;
            this.btnSettings.Tag = "settings";
            this.btnSettings.ThisControlSelected = false;
            this.btnSettings.Visible = false;
            this.btnSettings.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnTools
            // 
            this.btnTools.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTools.BackColor = System.Drawing.Color.Transparent;
            this.btnTools.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnTools.BodyImage")));
            this.btnTools.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnTools.BodyImage_Move")));
            this.btnTools.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnTools.BodyImage_Selected")));
            this.btnTools.ControlSize = new System.Drawing.Size(109, 31);
            this.btnTools.LeftImage = null;
            this.btnTools.LeftImage_Move = null;
            this.btnTools.LeftImage_Selected = null;
            this.btnTools.Location = new System.Drawing.Point(445, 1);
            this.btnTools.MainFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTools.MainForeColor = System.Drawing.Color.White;
            this.btnTools.MainForeColor_Selected = System.Drawing.Color.White;
            this.btnTools.MainText = "工具";
            this.btnTools.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTools.MainTextPaddingLeft = 0;
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(109, 31);
            this.btnTools.TabIndex = 5;
            this.btnTools.Tag = "tools";
            this.btnTools.ThisControlSelected = false;
            this.btnTools.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnOpt
            // 
            this.btnOpt.AllowDrop = true;
            this.btnOpt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOpt.BackColor = System.Drawing.Color.Transparent;
            this.btnOpt.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOpt.BodyImage")));
            this.btnOpt.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOpt.BodyImage_Move")));
            this.btnOpt.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOpt.BodyImage_Selected")));
            this.btnOpt.ControlSize = new System.Drawing.Size(109, 31);
            this.btnOpt.LeftImage = null;
            this.btnOpt.LeftImage_Move = null;
            this.btnOpt.LeftImage_Selected = null;
            this.btnOpt.Location = new System.Drawing.Point(445, 1);
            this.btnOpt.MainFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpt.MainForeColor = System.Drawing.Color.White;
            this.btnOpt.MainForeColor_Selected = System.Drawing.Color.White;
            this.btnOpt.MainText = "优化";
            this.btnOpt.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpt.MainTextPaddingLeft = 0;
            this.btnOpt.Name = "btnOpt";
            this.btnOpt.Size = new System.Drawing.Size(109, 31);
            this.btnOpt.TabIndex = 4;
            this.btnOpt.Tag = "opt";
            this.btnOpt.ThisControlSelected = false;
            this.btnOpt.Visible = false;
            this.btnOpt.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnAnalyse
            // 
            this.btnAnalyse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAnalyse.BackColor = System.Drawing.Color.Transparent;
            this.btnAnalyse.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnAnalyse.BodyImage")));
            this.btnAnalyse.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAnalyse.BodyImage_Move")));
            this.btnAnalyse.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAnalyse.BodyImage_Selected")));
            this.btnAnalyse.ControlSize = new System.Drawing.Size(109, 31);
            this.btnAnalyse.LeftImage = null;
            this.btnAnalyse.LeftImage_Move = null;
            this.btnAnalyse.LeftImage_Selected = null;
            this.btnAnalyse.Location = new System.Drawing.Point(334, 1);
            this.btnAnalyse.MainFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnalyse.MainForeColor = System.Drawing.Color.White;
            this.btnAnalyse.MainForeColor_Selected = System.Drawing.Color.White;
            this.btnAnalyse.MainText = "分析";
            this.btnAnalyse.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAnalyse.MainTextPaddingLeft = 0;
            this.btnAnalyse.Name = "btnAnalyse";
            this.btnAnalyse.Size = new System.Drawing.Size(109, 31);
            this.btnAnalyse.TabIndex = 3;
            this.btnAnalyse.Tag = "analyse";
            this.btnAnalyse.ThisControlSelected = false;
            this.btnAnalyse.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReport.BackColor = System.Drawing.Color.Transparent;
            this.btnReport.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnReport.BodyImage")));
            this.btnReport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnReport.BodyImage_Move")));
            this.btnReport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnReport.BodyImage_Selected")));
            this.btnReport.ControlSize = new System.Drawing.Size(109, 31);
            this.btnReport.LeftImage = null;
            this.btnReport.LeftImage_Move = null;
            this.btnReport.LeftImage_Selected = null;
            this.btnReport.Location = new System.Drawing.Point(223, 1);
            this.btnReport.MainFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReport.MainForeColor = System.Drawing.Color.White;
            this.btnReport.MainForeColor_Selected = System.Drawing.Color.White;
            this.btnReport.MainText = "报表";
            this.btnReport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReport.MainTextPaddingLeft = 0;
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(109, 31);
            this.btnReport.TabIndex = 2;
            this.btnReport.Tag = "report";
            this.btnReport.ThisControlSelected = false;
            this.btnReport.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnManage
            // 
            this.btnManage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnManage.BackColor = System.Drawing.Color.Transparent;
            this.btnManage.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnManage.BodyImage")));
            this.btnManage.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnManage.BodyImage_Move")));
            this.btnManage.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnManage.BodyImage_Selected")));
            this.btnManage.ControlSize = new System.Drawing.Size(109, 31);
            this.btnManage.LeftImage = null;
            this.btnManage.LeftImage_Move = null;
            this.btnManage.LeftImage_Selected = null;
            this.btnManage.Location = new System.Drawing.Point(112, 1);
            this.btnManage.MainFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManage.MainForeColor = System.Drawing.Color.White;
            this.btnManage.MainForeColor_Selected = System.Drawing.Color.White;
            this.btnManage.MainText = "管理";
            this.btnManage.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnManage.MainTextPaddingLeft = 0;
            this.btnManage.Name = "btnManage";
            this.btnManage.Size = new System.Drawing.Size(109, 31);
            this.btnManage.TabIndex = 1;
            this.btnManage.Tag = "manage";
            this.btnManage.ThisControlSelected = false;
            this.btnManage.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnOverview
            // 
            this.btnOverview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOverview.BackColor = System.Drawing.Color.Transparent;
            this.btnOverview.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOverview.BodyImage")));
            this.btnOverview.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOverview.BodyImage_Move")));
            this.btnOverview.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOverview.BodyImage_Selected")));
            this.btnOverview.ControlSize = new System.Drawing.Size(109, 31);
            this.btnOverview.LeftImage = null;
            this.btnOverview.LeftImage_Move = null;
            this.btnOverview.LeftImage_Selected = null;
            this.btnOverview.Location = new System.Drawing.Point(1, 1);
            this.btnOverview.MainFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOverview.MainForeColor = System.Drawing.Color.White;
            this.btnOverview.MainForeColor_Selected = System.Drawing.Color.White;
            this.btnOverview.MainText = "概览";
            this.btnOverview.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOverview.MainTextPaddingLeft = 0;
            this.btnOverview.Name = "btnOverview";
            this.btnOverview.Size = new System.Drawing.Size(109, 31);
            this.btnOverview.TabIndex = 0;
            this.btnOverview.Tag = "overview";
            this.btnOverview.ThisControlSelected = false;
            this.btnOverview.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // pnlMainline
            // 
            this.pnlMainline.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMainline.BackgroundImage")));
            this.pnlMainline.Location = new System.Drawing.Point(129, 4);
            this.pnlMainline.Name = "pnlMainline";
            this.pnlMainline.Size = new System.Drawing.Size(1, 52);
            this.pnlMainline.TabIndex = 2;
            // 
            // pnlMainBottom
            // 
            this.pnlMainBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlMainBottom.Controls.Add(this.lblMainversion);
            this.pnlMainBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMainBottom.Location = new System.Drawing.Point(0, 631);
            this.pnlMainBottom.Name = "pnlMainBottom";
            this.pnlMainBottom.Size = new System.Drawing.Size(1084, 31);
            this.pnlMainBottom.TabIndex = 2;
            // 
            // lblMainversion
            // 
            this.lblMainversion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMainversion.AutoSize = true;
            this.lblMainversion.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainversion.Location = new System.Drawing.Point(855, 7);
            this.lblMainversion.Name = "lblMainversion";
            this.lblMainversion.Size = new System.Drawing.Size(66, 16);
            this.lblMainversion.TabIndex = 1;
            this.lblMainversion.Text = "当前版本号:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1004, 17);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1004, 295);
            this.panel2.TabIndex = 98;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.panel7.Location = new System.Drawing.Point(40, 68);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1, 12);
            this.panel7.TabIndex = 99;
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1008, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(272, 234);
            this.progressBar.Name = "progressBar";
            this.progressBar.PauseButtonVisible = false;
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 4;
            this.progressBar.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1084, 662);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.pnlMainTop);
            this.Controls.Add(this.pnlMainBottom);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(1100, 0);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AG广告系统(旗舰版)";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.pnlMainTop.ResumeLayout(false);
            this.pnlMainTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlQuitBtns.ResumeLayout(false);
            this.pnlQuitBtns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAvdUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiTabMain)).EndInit();
            this.uiTabMain.ResumeLayout(false);
            this.pageOverview.ResumeLayout(false);
            this.pageManage.ResumeLayout(false);
            this.pnlManage.ResumeLayout(false);
            this.pageReport.ResumeLayout(false);
            this.pnlReportBar.ResumeLayout(false);
            this.pageAnalyse.ResumeLayout(false);
            this.pnlAnalyse.ResumeLayout(false);
            this.pageOpt.ResumeLayout(false);
            this.pnlOptBar.ResumeLayout(false);
            this.pageTools.ResumeLayout(false);
            this.pnlSEMOpr.ResumeLayout(false);
            this.pageSettings.ResumeLayout(false);
            this.pnlSettings.ResumeLayout(false);
            this.pnlOpr.ResumeLayout(false);
            this.pnlMainBottom.ResumeLayout(false);
            this.pnlMainBottom.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

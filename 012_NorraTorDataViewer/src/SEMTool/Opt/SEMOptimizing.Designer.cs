namespace NorraTor.DataViewer.SEMTool.Opt
{
    partial class SEMOptimizing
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SEMOptimizing));
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.btn_batchadd = new DevExpress.XtraEditors.SimpleButton();
            this.btn_del = new DevExpress.XtraEditors.SimpleButton();
            this.btn_add = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.be_search = new DevExpress.XtraEditors.ButtonEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButton_rename = new DevExpress.XtraBars.BarButtonItem();
            this.griduname = new DevExpress.XtraGrid.GridControl();
            this.gridunameView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ce_uname = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colUID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkUpdate = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.linkDel = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.btnsave = new NorraTor.Controls.ImgButton();
            this.pnlRightBottom = new System.Windows.Forms.Panel();
            this.oPtSetControl = new OPtSetControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tabData = new DevExpress.XtraTab.XtraTabControl();
            this.keyword = new DevExpress.XtraTab.XtraTabPage();
            this.gridkwd = new DevExpress.XtraGrid.GridControl();
            this.gridkwdView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMedia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.colUName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDes3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDes4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDes5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMatchType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDecodetrackingurl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTrackingurl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPause = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbKWPause = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbKWStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colQS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.creative = new DevExpress.XtraTab.XtraTabPage();
            this.gridcrev = new DevExpress.XtraGrid.GridControl();
            this.gridcrevView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMedia_crt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSRC5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbIdeaPause = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.pnlRightUp = new System.Windows.Forms.Panel();
            this.kwddel = new NorraTor.Controls.ImgButton();
            this.kwdadd = new NorraTor.Controls.ImgButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.be_search.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.griduname)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridunameView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_uname)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkDel)).BeginInit();
            this.pnlRightBottom.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabData)).BeginInit();
            this.tabData.SuspendLayout();
            this.keyword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridkwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridkwdView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKWPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKWStatus)).BeginInit();
            this.creative.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridcrev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridcrevView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdeaPause)).BeginInit();
            this.pnlRightUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.AutoScroll = true;
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.Controls.Add(this.btn_batchadd);
            this.pnlLeft.Controls.Add(this.btn_del);
            this.pnlLeft.Controls.Add(this.btn_add);
            this.pnlLeft.Controls.Add(this.panelControl1);
            this.pnlLeft.Controls.Add(this.griduname);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(282, 524);
            this.pnlLeft.TabIndex = 0;
            // 
            // btn_batchadd
            // 
            this.btn_batchadd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_batchadd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_batchadd.Appearance.Options.UseFont = true;
            this.btn_batchadd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_batchadd.Location = new System.Drawing.Point(9, 494);
            this.btn_batchadd.Name = "btn_batchadd";
            this.btn_batchadd.Size = new System.Drawing.Size(81, 26);
            this.btn_batchadd.TabIndex = 170;
            this.btn_batchadd.Text = "批量添加";
            // 
            // btn_del
            // 
            this.btn_del.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_del.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_del.Appearance.Options.UseFont = true;
            this.btn_del.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_del.Location = new System.Drawing.Point(186, 494);
            this.btn_del.Name = "btn_del";
            this.btn_del.Size = new System.Drawing.Size(81, 26);
            this.btn_del.TabIndex = 169;
            this.btn_del.Text = "删除";
            // 
            // btn_add
            // 
            this.btn_add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_add.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_add.Appearance.Options.UseFont = true;
            this.btn_add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_add.Location = new System.Drawing.Point(97, 494);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(81, 26);
            this.btn_add.TabIndex = 168;
            this.btn_add.Text = "添加";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.be_search);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(282, 33);
            this.panelControl1.TabIndex = 167;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(15, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(90, 24);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "优化组名称";
            // 
            // be_search
            // 
            this.be_search.Location = new System.Drawing.Point(80, 5);
            this.be_search.MenuManager = this.barManager1;
            this.be_search.Name = "be_search";
            this.be_search.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.be_search.Properties.Appearance.Options.UseFont = true;
            this.be_search.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up)});
            this.be_search.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.be_search.Size = new System.Drawing.Size(196, 30);
            this.be_search.TabIndex = 0;
            this.be_search.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButton_rename});
            this.barManager1.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(974, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 524);
            this.barDockControlBottom.Size = new System.Drawing.Size(974, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 524);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(974, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 524);
            // 
            // barButton_rename
            // 
            this.barButton_rename.Caption = "重命名";
            this.barButton_rename.Id = 0;
            this.barButton_rename.Name = "barButton_rename";
            this.barButton_rename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_rename_ItemClick);
            // 
            // griduname
            // 
            this.griduname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.griduname.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.First.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.griduname.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.griduname.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            this.griduname.Location = new System.Drawing.Point(2, 33);
            this.griduname.MainView = this.gridunameView;
            this.griduname.Name = "griduname";
            this.griduname.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.linkUpdate,
            this.linkDel,
            this.ce_uname});
            this.griduname.Size = new System.Drawing.Size(278, 458);
            this.griduname.TabIndex = 166;
            this.griduname.Tag = "keyword";
            this.griduname.UseEmbeddedNavigator = true;
            this.griduname.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridunameView});
            // 
            // gridunameView
            // 
            this.gridunameView.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.gridunameView.Appearance.FocusedRow.Options.UseFont = true;
            this.gridunameView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colUID,
            this.colName});
            this.gridunameView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridunameView.GridControl = this.griduname;
            this.gridunameView.Name = "gridunameView";
            this.gridunameView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridunameView.OptionsSelection.UseIndicatorForSelection = false;
            this.gridunameView.OptionsView.ShowColumnHeaders = false;
            this.gridunameView.OptionsView.ShowGroupPanel = false;
            this.gridunameView.OptionsView.ShowIndicator = false;
            this.gridunameView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colCheck
            // 
            this.colCheck.Caption = " ";
            this.colCheck.ColumnEdit = this.ce_uname;
            this.colCheck.FieldName = "UnameChecked";
            this.colCheck.MinWidth = 10;
            this.colCheck.Name = "colCheck";
            this.colCheck.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colCheck.Visible = true;
            this.colCheck.VisibleIndex = 0;
            this.colCheck.Width = 30;
            // 
            // ce_uname
            // 
            this.ce_uname.AutoHeight = false;
            this.ce_uname.Name = "ce_uname";
            this.ce_uname.ValueChecked = "1";
            this.ce_uname.ValueGrayed = "";
            this.ce_uname.ValueUnchecked = "0";
            // 
            // colUID
            // 
            this.colUID.FieldName = "uid";
            this.colUID.Name = "colUID";
            // 
            // colName
            // 
            this.colName.AppearanceHeader.Options.UseTextOptions = true;
            this.colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colName.Caption = "优化组名称";
            this.colName.FieldName = "uname";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowShowHide = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 172;
            // 
            // linkUpdate
            // 
            this.linkUpdate.AutoHeight = false;
            this.linkUpdate.Name = "linkUpdate";
            // 
            // linkDel
            // 
            this.linkDel.AutoHeight = false;
            this.linkDel.Name = "linkDel";
            // 
            // btnsave
            // 
            this.btnsave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsave.BackColor = System.Drawing.Color.Transparent;
            this.btnsave.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage")));
            this.btnsave.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Move")));
            this.btnsave.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Selected")));
            this.btnsave.ControlSize = new System.Drawing.Size(87, 26);
            this.btnsave.LeftImage = null;
            this.btnsave.LeftImage_Move = null;
            this.btnsave.LeftImage_Selected = null;
            this.btnsave.Location = new System.Drawing.Point(600, 275);
            this.btnsave.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnsave.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnsave.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnsave.MainText = "导出数据";
            this.btnsave.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnsave.MainTextPaddingLeft = 0;
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(87, 26);
            this.btnsave.TabIndex = 100;
            this.btnsave.ThisControlSelected = false;
            this.btnsave.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnsave_ControlSelected);
            // 
            // pnlRightBottom
            // 
            this.pnlRightBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRightBottom.Controls.Add(this.oPtSetControl);
            this.pnlRightBottom.Controls.Add(this.panel4);
            this.pnlRightBottom.Location = new System.Drawing.Point(286, 310);
            this.pnlRightBottom.Name = "pnlRightBottom";
            this.pnlRightBottom.Size = new System.Drawing.Size(684, 214);
            this.pnlRightBottom.TabIndex = 106;
            // 
            // oPtSetControl
            // 
            this.oPtSetControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.oPtSetControl.Location = new System.Drawing.Point(0, 30);
            this.oPtSetControl.Name = "oPtSetControl";
            this.oPtSetControl.OptGroup = null;
            this.oPtSetControl.Size = new System.Drawing.Size(684, 181);
            this.oPtSetControl.TabIndex = 2;
            this.oPtSetControl.Uid = 0;
            this.oPtSetControl.Uname = "";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Gainsboro;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(684, 30);
            this.panel4.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "优化组参数设置";
            // 
            // tabData
            // 
            this.tabData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabData.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabData.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabData.Appearance.Options.UseBackColor = true;
            this.tabData.Appearance.Options.UseForeColor = true;
            this.tabData.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.tabData.Location = new System.Drawing.Point(4, 0);
            this.tabData.Name = "tabData";
            this.tabData.SelectedTabPage = this.keyword;
            this.tabData.Size = new System.Drawing.Size(688, 266);
            this.tabData.TabIndex = 126;
            this.tabData.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.keyword,
            this.creative});
            this.tabData.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabData_SelectedPageChanged);
            // 
            // keyword
            // 
            this.keyword.Controls.Add(this.gridkwd);
            this.keyword.Name = "keyword";
            this.keyword.Size = new System.Drawing.Size(682, 229);
            this.keyword.TabStop = true;
            this.keyword.Tag = "keyword";
            this.keyword.Text = "关键词";
            // 
            // gridkwd
            // 
            this.gridkwd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridkwd.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridkwd.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridkwd.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            this.gridkwd.Location = new System.Drawing.Point(-1, 0);
            this.gridkwd.MainView = this.gridkwdView;
            this.gridkwd.Name = "gridkwd";
            this.gridkwd.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbKWPause,
            this.cmbKWStatus,
            this.repositoryItemImageComboBox1});
            this.gridkwd.Size = new System.Drawing.Size(682, 231);
            this.gridkwd.TabIndex = 167;
            this.gridkwd.Tag = "keyword";
            this.gridkwd.UseEmbeddedNavigator = true;
            this.gridkwd.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridkwdView});
            // 
            // gridkwdView
            // 
            this.gridkwdView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMedia,
            this.colUName,
            this.colAccName,
            this.colDes3,
            this.colDes4,
            this.colDes5,
            this.colMatchType,
            this.colPrice,
            this.colDecodetrackingurl,
            this.colTrackingurl,
            this.colPause,
            this.colStatus,
            this.colQS});
            this.gridkwdView.GridControl = this.gridkwd;
            this.gridkwdView.Name = "gridkwdView";
            this.gridkwdView.OptionsView.ColumnAutoWidth = false;
            this.gridkwdView.OptionsView.ShowGroupPanel = false;
            // 
            // colMedia
            // 
            this.colMedia.Caption = "媒体";
            this.colMedia.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colMedia.FieldName = "MediaId";
            this.colMedia.Name = "colMedia";
            this.colMedia.OptionsColumn.AllowEdit = false;
            this.colMedia.OptionsColumn.AllowMove = false;
            this.colMedia.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colMedia.Visible = true;
            this.colMedia.VisibleIndex = 1;
            this.colMedia.Width = 35;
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
            // colUName
            // 
            this.colUName.AppearanceHeader.Options.UseTextOptions = true;
            this.colUName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colUName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colUName.Caption = "优化组名称";
            this.colUName.FieldName = "Uname";
            this.colUName.Name = "colUName";
            this.colUName.OptionsColumn.AllowEdit = false;
            this.colUName.OptionsColumn.AllowMove = false;
            this.colUName.OptionsColumn.AllowShowHide = false;
            this.colUName.Visible = true;
            this.colUName.VisibleIndex = 0;
            this.colUName.Width = 132;
            // 
            // colAccName
            // 
            this.colAccName.AppearanceHeader.Options.UseTextOptions = true;
            this.colAccName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAccName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colAccName.Caption = "账户";
            this.colAccName.FieldName = "AccName";
            this.colAccName.Name = "colAccName";
            this.colAccName.OptionsColumn.AllowEdit = false;
            this.colAccName.OptionsColumn.AllowMove = false;
            this.colAccName.OptionsColumn.AllowShowHide = false;
            this.colAccName.Visible = true;
            this.colAccName.VisibleIndex = 2;
            this.colAccName.Width = 150;
            // 
            // colDes3
            // 
            this.colDes3.AppearanceHeader.Options.UseTextOptions = true;
            this.colDes3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDes3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDes3.Caption = "计划";
            this.colDes3.FieldName = "Des3";
            this.colDes3.Name = "colDes3";
            this.colDes3.OptionsColumn.AllowEdit = false;
            this.colDes3.OptionsColumn.AllowMove = false;
            this.colDes3.OptionsColumn.AllowShowHide = false;
            this.colDes3.Visible = true;
            this.colDes3.VisibleIndex = 3;
            this.colDes3.Width = 132;
            // 
            // colDes4
            // 
            this.colDes4.AppearanceHeader.Options.UseTextOptions = true;
            this.colDes4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDes4.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDes4.Caption = "单元";
            this.colDes4.FieldName = "Des4";
            this.colDes4.Name = "colDes4";
            this.colDes4.OptionsColumn.AllowEdit = false;
            this.colDes4.OptionsColumn.AllowMove = false;
            this.colDes4.OptionsColumn.AllowShowHide = false;
            this.colDes4.Visible = true;
            this.colDes4.VisibleIndex = 4;
            this.colDes4.Width = 132;
            // 
            // colDes5
            // 
            this.colDes5.AppearanceHeader.Options.UseTextOptions = true;
            this.colDes5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDes5.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDes5.Caption = "关键词";
            this.colDes5.FieldName = "Des5";
            this.colDes5.Name = "colDes5";
            this.colDes5.OptionsColumn.AllowEdit = false;
            this.colDes5.OptionsColumn.AllowMove = false;
            this.colDes5.OptionsColumn.AllowShowHide = false;
            this.colDes5.Visible = true;
            this.colDes5.VisibleIndex = 5;
            this.colDes5.Width = 132;
            // 
            // colMatchType
            // 
            this.colMatchType.AppearanceHeader.Options.UseTextOptions = true;
            this.colMatchType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMatchType.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colMatchType.Caption = "匹配方式";
            this.colMatchType.FieldName = "MatchType_CN";
            this.colMatchType.Name = "colMatchType";
            this.colMatchType.OptionsColumn.AllowEdit = false;
            this.colMatchType.OptionsColumn.AllowMove = false;
            this.colMatchType.OptionsColumn.AllowShowHide = false;
            this.colMatchType.Visible = true;
            this.colMatchType.VisibleIndex = 6;
            this.colMatchType.Width = 70;
            // 
            // colPrice
            // 
            this.colPrice.AppearanceHeader.Options.UseTextOptions = true;
            this.colPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPrice.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPrice.Caption = "出价";
            this.colPrice.DisplayFormat.FormatString = "0.00";
            this.colPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.OptionsColumn.AllowEdit = false;
            this.colPrice.OptionsColumn.AllowMove = false;
            this.colPrice.OptionsColumn.AllowShowHide = false;
            this.colPrice.Visible = true;
            this.colPrice.VisibleIndex = 7;
            this.colPrice.Width = 50;
            // 
            // colDecodetrackingurl
            // 
            this.colDecodetrackingurl.AppearanceHeader.Options.UseTextOptions = true;
            this.colDecodetrackingurl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDecodetrackingurl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDecodetrackingurl.Caption = "原始URL";
            this.colDecodetrackingurl.FieldName = "URL";
            this.colDecodetrackingurl.Name = "colDecodetrackingurl";
            this.colDecodetrackingurl.OptionsColumn.AllowEdit = false;
            this.colDecodetrackingurl.OptionsColumn.AllowMove = false;
            this.colDecodetrackingurl.OptionsColumn.AllowShowHide = false;
            this.colDecodetrackingurl.Visible = true;
            this.colDecodetrackingurl.VisibleIndex = 8;
            this.colDecodetrackingurl.Width = 265;
            // 
            // colTrackingurl
            // 
            this.colTrackingurl.AppearanceHeader.Options.UseTextOptions = true;
            this.colTrackingurl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTrackingurl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colTrackingurl.Caption = "访问URL";
            this.colTrackingurl.FieldName = "TrackingURL";
            this.colTrackingurl.Name = "colTrackingurl";
            this.colTrackingurl.OptionsColumn.AllowEdit = false;
            this.colTrackingurl.OptionsColumn.AllowMove = false;
            this.colTrackingurl.OptionsColumn.AllowShowHide = false;
            this.colTrackingurl.Visible = true;
            this.colTrackingurl.VisibleIndex = 9;
            this.colTrackingurl.Width = 265;
            // 
            // colPause
            // 
            this.colPause.AppearanceHeader.Options.UseTextOptions = true;
            this.colPause.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPause.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPause.Caption = "关键词状态";
            this.colPause.ColumnEdit = this.cmbKWPause;
            this.colPause.FieldName = "Pause";
            this.colPause.Name = "colPause";
            this.colPause.OptionsColumn.AllowEdit = false;
            this.colPause.OptionsColumn.AllowMove = false;
            this.colPause.OptionsColumn.AllowShowHide = false;
            this.colPause.Visible = true;
            this.colPause.VisibleIndex = 10;
            this.colPause.Width = 70;
            // 
            // cmbKWPause
            // 
            this.cmbKWPause.AutoHeight = false;
            this.cmbKWPause.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKWPause.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("已删除", -1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.cmbKWPause.Name = "cmbKWPause";
            // 
            // colStatus
            // 
            this.colStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.colStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStatus.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colStatus.Caption = "搜索状态";
            this.colStatus.ColumnEdit = this.cmbKWStatus;
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.AllowMove = false;
            this.colStatus.OptionsColumn.AllowShowHide = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 11;
            this.colStatus.Width = 60;
            // 
            // cmbKWStatus
            // 
            this.cmbKWStatus.AutoHeight = false;
            this.cmbKWStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKWStatus.Name = "cmbKWStatus";
            // 
            // colQS
            // 
            this.colQS.AppearanceHeader.Options.UseTextOptions = true;
            this.colQS.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colQS.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colQS.Caption = "质量度";
            this.colQS.FieldName = "QS";
            this.colQS.Name = "colQS";
            this.colQS.OptionsColumn.AllowEdit = false;
            this.colQS.OptionsColumn.AllowMove = false;
            this.colQS.OptionsColumn.AllowShowHide = false;
            this.colQS.Visible = true;
            this.colQS.VisibleIndex = 12;
            this.colQS.Width = 60;
            // 
            // creative
            // 
            this.creative.Controls.Add(this.gridcrev);
            this.creative.Name = "creative";
            this.creative.Size = new System.Drawing.Size(682, 229);
            this.creative.TabStop = true;
            this.creative.Tag = "creative";
            this.creative.Text = "创意";
            // 
            // gridcrev
            // 
            this.gridcrev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridcrev.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridcrev.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridcrev.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            this.gridcrev.Location = new System.Drawing.Point(-1, 0);
            this.gridcrev.MainView = this.gridcrevView;
            this.gridcrev.Name = "gridcrev";
            this.gridcrev.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbIdeaPause});
            this.gridcrev.Size = new System.Drawing.Size(682, 231);
            this.gridcrev.TabIndex = 168;
            this.gridcrev.Tag = "creative";
            this.gridcrev.UseEmbeddedNavigator = true;
            this.gridcrev.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridcrevView});
            // 
            // gridcrevView
            // 
            this.gridcrevView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.colMedia_crt,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.colSRC5,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn13,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10});
            this.gridcrevView.GridControl = this.gridcrev;
            this.gridcrevView.Name = "gridcrevView";
            this.gridcrevView.OptionsView.ColumnAutoWidth = false;
            this.gridcrevView.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn1.Caption = "优化组名称";
            this.gridColumn1.FieldName = "Uname";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowMove = false;
            this.gridColumn1.OptionsColumn.AllowShowHide = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 132;
            // 
            // colMedia_crt
            // 
            this.colMedia_crt.Caption = "媒体";
            this.colMedia_crt.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colMedia_crt.FieldName = "MediaId";
            this.colMedia_crt.Name = "colMedia_crt";
            this.colMedia_crt.OptionsColumn.AllowEdit = false;
            this.colMedia_crt.OptionsColumn.AllowMove = false;
            this.colMedia_crt.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colMedia_crt.Visible = true;
            this.colMedia_crt.VisibleIndex = 1;
            this.colMedia_crt.Width = 35;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn2.Caption = "账户";
            this.gridColumn2.FieldName = "AccName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowMove = false;
            this.gridColumn2.OptionsColumn.AllowShowHide = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 150;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn3.Caption = "计划";
            this.gridColumn3.FieldName = "Des3";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowMove = false;
            this.gridColumn3.OptionsColumn.AllowShowHide = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 132;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn4.Caption = "单元";
            this.gridColumn4.FieldName = "Des4";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.AllowMove = false;
            this.gridColumn4.OptionsColumn.AllowShowHide = false;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 132;
            // 
            // colSRC5
            // 
            this.colSRC5.AppearanceHeader.Options.UseTextOptions = true;
            this.colSRC5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSRC5.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colSRC5.Caption = "创意ID";
            this.colSRC5.FieldName = "Seid";
            this.colSRC5.Name = "colSRC5";
            this.colSRC5.OptionsColumn.AllowEdit = false;
            this.colSRC5.OptionsColumn.AllowMove = false;
            this.colSRC5.OptionsColumn.AllowShowHide = false;
            this.colSRC5.Visible = true;
            this.colSRC5.VisibleIndex = 5;
            this.colSRC5.Width = 70;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn5.Caption = "创意标题";
            this.gridColumn5.FieldName = "Des5";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.OptionsColumn.AllowMove = false;
            this.gridColumn5.OptionsColumn.AllowShowHide = false;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 6;
            this.gridColumn5.Width = 265;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn6.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn6.Caption = "创意描述第一行";
            this.gridColumn6.FieldName = "Des6";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.AllowMove = false;
            this.gridColumn6.OptionsColumn.AllowShowHide = false;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 7;
            this.gridColumn6.Width = 265;
            // 
            // gridColumn13
            // 
            this.gridColumn13.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn13.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn13.Caption = "创意描述第二行";
            this.gridColumn13.FieldName = "Des7";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            this.gridColumn13.OptionsColumn.AllowMove = false;
            this.gridColumn13.OptionsColumn.AllowShowHide = false;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 8;
            this.gridColumn13.Width = 265;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn8.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn8.Caption = "访问URL";
            this.gridColumn8.FieldName = "URL";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.OptionsColumn.AllowMove = false;
            this.gridColumn8.OptionsColumn.AllowShowHide = false;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 9;
            this.gridColumn8.Width = 265;
            // 
            // gridColumn9
            // 
            this.gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn9.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn9.Caption = "显示URL";
            this.gridColumn9.FieldName = "TrackingURL";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.OptionsColumn.AllowMove = false;
            this.gridColumn9.OptionsColumn.AllowShowHide = false;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 10;
            this.gridColumn9.Width = 265;
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn10.Caption = "创意状态";
            this.gridColumn10.ColumnEdit = this.cmbIdeaPause;
            this.gridColumn10.FieldName = "Pause";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.OptionsColumn.AllowMove = false;
            this.gridColumn10.OptionsColumn.AllowShowHide = false;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 11;
            this.gridColumn10.Width = 60;
            // 
            // cmbIdeaPause
            // 
            this.cmbIdeaPause.AutoHeight = false;
            this.cmbIdeaPause.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIdeaPause.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("已删除", -1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.cmbIdeaPause.Name = "cmbIdeaPause";
            // 
            // pnlRightUp
            // 
            this.pnlRightUp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRightUp.Controls.Add(this.kwddel);
            this.pnlRightUp.Controls.Add(this.kwdadd);
            this.pnlRightUp.Controls.Add(this.tabData);
            this.pnlRightUp.Controls.Add(this.btnsave);
            this.pnlRightUp.Location = new System.Drawing.Point(282, 0);
            this.pnlRightUp.Name = "pnlRightUp";
            this.pnlRightUp.Size = new System.Drawing.Size(688, 308);
            this.pnlRightUp.TabIndex = 107;
            // 
            // kwddel
            // 
            this.kwddel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.kwddel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kwddel.BackColor = System.Drawing.Color.Transparent;
            this.kwddel.BodyImage = ((System.Drawing.Image)(resources.GetObject("kwddel.BodyImage")));
            this.kwddel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("kwddel.BodyImage_Move")));
            this.kwddel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("kwddel.BodyImage_Selected")));
            this.kwddel.ControlSize = new System.Drawing.Size(106, 26);
            this.kwddel.Enabled = false;
            this.kwddel.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.kwddel.LeftImage = null;
            this.kwddel.LeftImage_Move = null;
            this.kwddel.LeftImage_Selected = null;
            this.kwddel.Location = new System.Drawing.Point(493, 275);
            this.kwddel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kwddel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.kwddel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.kwddel.MainText = "删除关键词";
            this.kwddel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.kwddel.MainTextPaddingLeft = 0;
            this.kwddel.Name = "kwddel";
            this.kwddel.Size = new System.Drawing.Size(106, 26);
            this.kwddel.TabIndex = 138;
            this.kwddel.ThisControlSelected = false;
            this.kwddel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.kwddel_ControlSelected);
            // 
            // kwdadd
            // 
            this.kwdadd.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.kwdadd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kwdadd.BackColor = System.Drawing.Color.Transparent;
            this.kwdadd.BodyImage = ((System.Drawing.Image)(resources.GetObject("kwdadd.BodyImage")));
            this.kwdadd.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("kwdadd.BodyImage_Move")));
            this.kwdadd.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("kwdadd.BodyImage_Selected")));
            this.kwdadd.ControlSize = new System.Drawing.Size(106, 26);
            this.kwdadd.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.kwdadd.LeftImage = null;
            this.kwdadd.LeftImage_Move = null;
            this.kwdadd.LeftImage_Selected = null;
            this.kwdadd.Location = new System.Drawing.Point(386, 275);
            this.kwdadd.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kwdadd.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.kwdadd.MainForeColor_Selected = System.Drawing.Color.Black;
            this.kwdadd.MainText = "增加关键词";
            this.kwdadd.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.kwdadd.MainTextPaddingLeft = 0;
            this.kwdadd.Name = "kwdadd";
            this.kwdadd.Size = new System.Drawing.Size(106, 26);
            this.kwdadd.TabIndex = 139;
            this.kwdadd.ThisControlSelected = false;
            this.kwdadd.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.kwdadd_ControlSelected);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_rename)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // SEMOptimizing
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlRightBottom);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRightUp);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SEMOptimizing";
            this.Size = new System.Drawing.Size(974, 524);
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.be_search.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.griduname)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridunameView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_uname)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkDel)).EndInit();
            this.pnlRightBottom.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabData)).EndInit();
            this.tabData.ResumeLayout(false);
            this.keyword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridkwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridkwdView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKWPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKWStatus)).EndInit();
            this.creative.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridcrev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridcrevView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdeaPause)).EndInit();
            this.pnlRightUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private NorraTor.Controls.ImgButton btnsave;
        private DevExpress.XtraTab.XtraTabPage creative;
        private DevExpress.XtraTab.XtraTabPage keyword;
        private DevExpress.XtraTab.XtraTabControl tabData;
        private System.Windows.Forms.Panel pnlRightBottom;
        private System.Windows.Forms.Panel pnlRightUp;
        private NorraTor.Controls.ImgButton kwddel;
        private NorraTor.Controls.ImgButton kwdadd;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private OPtSetControl oPtSetControl;
        private DevExpress.XtraGrid.GridControl griduname;
        private DevExpress.XtraGrid.Views.Grid.GridView gridunameView;
        private DevExpress.XtraGrid.Columns.GridColumn colUID;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit linkUpdate;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit linkDel;
        private DevExpress.XtraGrid.GridControl gridkwd;
        private DevExpress.XtraGrid.Views.Grid.GridView gridkwdView;
        private DevExpress.XtraGrid.Columns.GridColumn colUName;
        private DevExpress.XtraGrid.Columns.GridColumn colAccName;
        private DevExpress.XtraGrid.Columns.GridColumn colDes3;
        private DevExpress.XtraGrid.Columns.GridColumn colDes4;
        private DevExpress.XtraGrid.Columns.GridColumn colDes5;
        private DevExpress.XtraGrid.Columns.GridColumn colMatchType;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colDecodetrackingurl;
        private DevExpress.XtraGrid.Columns.GridColumn colTrackingurl;
        private DevExpress.XtraGrid.Columns.GridColumn colPause;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colQS;
        private DevExpress.XtraGrid.GridControl gridcrev;
        private DevExpress.XtraGrid.Views.Grid.GridView gridcrevView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn colSRC5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbIdeaPause;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKWPause;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKWStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colMedia_kw;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn colMedia_crt;
        private DevExpress.XtraGrid.Columns.GridColumn colMedia;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButton_rename;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ButtonEdit be_search;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ce_uname;
        private DevExpress.XtraEditors.SimpleButton btn_del;
        private DevExpress.XtraEditors.SimpleButton btn_add;
        private DevExpress.XtraEditors.SimpleButton btn_batchadd;
    }
}

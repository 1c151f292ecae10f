namespace NorraTor.DataViewer.Condition
{
    partial class SchemeSettings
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchemeSettings));
            this.lblScope = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.gridSchema = new DevExpress.XtraGrid.GridControl();
            this.gridSchemaView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSchemakey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkUpdate = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.linkDel = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.btnAddScheme = new NorraTor.Controls.ImgButton();
            this.btnDelScheme = new NorraTor.Controls.ImgButton();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSummary = new System.Windows.Forms.Label();
            this.btndownLoading = new NorraTor.Controls.ImgButton();
            this.btnupLoading = new NorraTor.Controls.ImgButton();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.panelRightBottom = new System.Windows.Forms.Panel();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSortIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRuleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colApplyScope = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEdit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCopy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCondition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOperation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelRightLeft = new System.Windows.Forms.Panel();
            this.btnCopy = new NorraTor.Controls.ImgButton();
            this.btnDel = new NorraTor.Controls.ImgButton();
            this.btnEdit = new NorraTor.Controls.ImgButton();
            this.btnNew = new NorraTor.Controls.ImgButton();
            this.btnTop = new NorraTor.Controls.ImgButton();
            this.btnDown = new NorraTor.Controls.ImgButton();
            this.btnRun = new NorraTor.Controls.ImgButton();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.btnImport = new NorraTor.Controls.ImgButton();
            this.btnSaveScheme = new NorraTor.Controls.ImgButton();
            this.progressBar = new NorraTor.Controls.ProgressBar();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchemaView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkDel)).BeginInit();
            this.pnlRight.SuspendLayout();
            this.panelRightBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panelRightLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblScope
            // 
            this.lblScope.AutoSize = true;
            this.lblScope.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblScope.Location = new System.Drawing.Point(335, 8);
            this.lblScope.Name = "lblScope";
            this.lblScope.Size = new System.Drawing.Size(139, 19);
            this.lblScope.TabIndex = 156;
            this.lblScope.Text = "应用范围：（未设置）";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.Location = new System.Drawing.Point(4, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 19);
            this.label2.TabIndex = 158;
            this.label2.Text = "优化方案：";
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.groupBox.Controls.Add(this.gridSchema);
            this.groupBox.Controls.Add(this.btnAddScheme);
            this.groupBox.Controls.Add(this.btnDelScheme);
            this.groupBox.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupBox.Location = new System.Drawing.Point(3, 7);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(263, 499);
            this.groupBox.TabIndex = 159;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "优化方案列表";
            // 
            // gridSchema
            // 
            this.gridSchema.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.gridSchema.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridSchema.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridSchema.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            this.gridSchema.Location = new System.Drawing.Point(3, 21);
            this.gridSchema.MainView = this.gridSchemaView;
            this.gridSchema.Name = "gridSchema";
            this.gridSchema.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.linkUpdate,
            this.linkDel});
            this.gridSchema.Size = new System.Drawing.Size(257, 444);
            this.gridSchema.TabIndex = 167;
            this.gridSchema.Tag = "keyword";
            this.gridSchema.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridSchemaView});
            // 
            // gridSchemaView
            // 
            this.gridSchemaView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSchemakey,
            this.colName});
            this.gridSchemaView.GridControl = this.gridSchema;
            this.gridSchemaView.Name = "gridSchemaView";
            this.gridSchemaView.OptionsView.ShowColumnHeaders = false;
            this.gridSchemaView.OptionsView.ShowGroupPanel = false;
            this.gridSchemaView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridSchemaView_FocusedRowChanged);
            // 
            // colSchemakey
            // 
            this.colSchemakey.Caption = "schemakey";
            this.colSchemakey.FieldName = "schemakey";
            this.colSchemakey.Name = "colSchemakey";
            // 
            // colName
            // 
            this.colName.AppearanceHeader.Options.UseTextOptions = true;
            this.colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colName.Caption = "优化方案名称";
            this.colName.FieldName = "name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowShowHide = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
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
            // btnAddScheme
            // 
            this.btnAddScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddScheme.BackColor = System.Drawing.Color.Transparent;
            this.btnAddScheme.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnAddScheme.BodyImage")));
            this.btnAddScheme.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAddScheme.BodyImage_Move")));
            this.btnAddScheme.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAddScheme.BodyImage_Selected")));
            this.btnAddScheme.ControlSize = new System.Drawing.Size(87, 26);
            this.btnAddScheme.LeftImage = null;
            this.btnAddScheme.LeftImage_Move = null;
            this.btnAddScheme.LeftImage_Selected = null;
            this.btnAddScheme.Location = new System.Drawing.Point(173, 468);
            this.btnAddScheme.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAddScheme.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddScheme.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnAddScheme.MainText = "新建";
            this.btnAddScheme.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddScheme.MainTextPaddingLeft = 0;
            this.btnAddScheme.Name = "btnAddScheme";
            this.btnAddScheme.Size = new System.Drawing.Size(87, 26);
            this.btnAddScheme.TabIndex = 154;
            this.btnAddScheme.ThisControlSelected = false;
            this.btnAddScheme.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnAddScheme_ControlSelected);
            // 
            // btnDelScheme
            // 
            this.btnDelScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelScheme.BackColor = System.Drawing.Color.Transparent;
            this.btnDelScheme.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnDelScheme.BodyImage")));
            this.btnDelScheme.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnDelScheme.BodyImage_Move")));
            this.btnDelScheme.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnDelScheme.BodyImage_Selected")));
            this.btnDelScheme.ControlSize = new System.Drawing.Size(87, 26);
            this.btnDelScheme.LeftImage = null;
            this.btnDelScheme.LeftImage_Move = null;
            this.btnDelScheme.LeftImage_Selected = null;
            this.btnDelScheme.Location = new System.Drawing.Point(85, 468);
            this.btnDelScheme.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDelScheme.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelScheme.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnDelScheme.MainText = "删除";
            this.btnDelScheme.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelScheme.MainTextPaddingLeft = 0;
            this.btnDelScheme.Name = "btnDelScheme";
            this.btnDelScheme.Size = new System.Drawing.Size(87, 26);
            this.btnDelScheme.TabIndex = 156;
            this.btnDelScheme.ThisControlSelected = false;
            this.btnDelScheme.Visible = false;
            this.btnDelScheme.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDelScheme_ControlSelected);
            // 
            // pnlRight
            // 
            this.pnlRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRight.Controls.Add(this.label1);
            this.pnlRight.Controls.Add(this.txtSummary);
            this.pnlRight.Controls.Add(this.btndownLoading);
            this.pnlRight.Controls.Add(this.btnupLoading);
            this.pnlRight.Controls.Add(this.pnlLine);
            this.pnlRight.Controls.Add(this.panelRightBottom);
            this.pnlRight.Controls.Add(this.btnRun);
            this.pnlRight.Controls.Add(this.txtName);
            this.pnlRight.Controls.Add(this.label2);
            this.pnlRight.Controls.Add(this.btnImport);
            this.pnlRight.Controls.Add(this.lblScope);
            this.pnlRight.Controls.Add(this.btnSaveScheme);
            this.pnlRight.Location = new System.Drawing.Point(270, 6);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(711, 497);
            this.pnlRight.TabIndex = 161;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.Location = new System.Drawing.Point(2, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 19);
            this.label1.TabIndex = 168;
            this.label1.Text = " 摘      要：";
            // 
            // txtSummary
            // 
            this.txtSummary.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtSummary.Location = new System.Drawing.Point(78, 37);
            this.txtSummary.Name = "txtSummary";
            this.txtSummary.Size = new System.Drawing.Size(617, 25);
            this.txtSummary.TabIndex = 167;
            // 
            // btndownLoading
            // 
            this.btndownLoading.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btndownLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btndownLoading.BackColor = System.Drawing.Color.Transparent;
            this.btndownLoading.BodyImage = ((System.Drawing.Image)(resources.GetObject("btndownLoading.BodyImage")));
            this.btndownLoading.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btndownLoading.BodyImage_Move")));
            this.btndownLoading.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btndownLoading.BodyImage_Selected")));
            this.btndownLoading.ControlSize = new System.Drawing.Size(106, 26);
            this.btndownLoading.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btndownLoading.LeftImage = null;
            this.btndownLoading.LeftImage_Move = null;
            this.btndownLoading.LeftImage_Selected = null;
            this.btndownLoading.Location = new System.Drawing.Point(386, 469);
            this.btndownLoading.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btndownLoading.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btndownLoading.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btndownLoading.MainText = "服务器下载";
            this.btndownLoading.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btndownLoading.MainTextPaddingLeft = 0;
            this.btndownLoading.Name = "btndownLoading";
            this.btndownLoading.Size = new System.Drawing.Size(106, 26);
            this.btndownLoading.TabIndex = 166;
            this.btndownLoading.ThisControlSelected = false;
            this.btndownLoading.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btndownLoading_ControlSelected);
            // 
            // btnupLoading
            // 
            this.btnupLoading.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnupLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnupLoading.BackColor = System.Drawing.Color.Transparent;
            this.btnupLoading.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnupLoading.BodyImage")));
            this.btnupLoading.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnupLoading.BodyImage_Move")));
            this.btnupLoading.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnupLoading.BodyImage_Selected")));
            this.btnupLoading.ControlSize = new System.Drawing.Size(106, 26);
            this.btnupLoading.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnupLoading.LeftImage = null;
            this.btnupLoading.LeftImage_Move = null;
            this.btnupLoading.LeftImage_Selected = null;
            this.btnupLoading.Location = new System.Drawing.Point(493, 469);
            this.btnupLoading.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnupLoading.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnupLoading.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnupLoading.MainText = "上传服务器";
            this.btnupLoading.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnupLoading.MainTextPaddingLeft = 0;
            this.btnupLoading.Name = "btnupLoading";
            this.btnupLoading.Size = new System.Drawing.Size(106, 26);
            this.btnupLoading.TabIndex = 165;
            this.btnupLoading.ThisControlSelected = false;
            this.btnupLoading.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnupLoading_ControlSelected);
            // 
            // pnlLine
            // 
            this.pnlLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLine.Location = new System.Drawing.Point(4, 67);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(702, 1);
            this.pnlLine.TabIndex = 164;
            // 
            // panelRightBottom
            // 
            this.panelRightBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRightBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRightBottom.Controls.Add(this.grid);
            this.panelRightBottom.Controls.Add(this.panelRightLeft);
            this.panelRightBottom.Location = new System.Drawing.Point(0, 80);
            this.panelRightBottom.Name = "panelRightBottom";
            this.panelRightBottom.Size = new System.Drawing.Size(708, 386);
            this.panelRightBottom.TabIndex = 163;
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.grid.Location = new System.Drawing.Point(3, 4);
            this.grid.MainView = this.gridView1;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(587, 377);
            this.grid.TabIndex = 168;
            this.grid.Tag = "keyword";
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSortIndex,
            this.colRKey,
            this.colRuleName,
            this.colApplyScope,
            this.colDel,
            this.colEdit,
            this.colCopy,
            this.colCondition,
            this.colOperation});
            this.gridView1.GridControl = this.grid;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // colSortIndex
            // 
            this.colSortIndex.Caption = "sortindex";
            this.colSortIndex.FieldName = "sortindex";
            this.colSortIndex.Name = "colSortIndex";
            // 
            // colRKey
            // 
            this.colRKey.Caption = "rulekey";
            this.colRKey.FieldName = "rkey";
            this.colRKey.Name = "colRKey";
            // 
            // colRuleName
            // 
            this.colRuleName.AppearanceHeader.Options.UseTextOptions = true;
            this.colRuleName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRuleName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colRuleName.Caption = "规则名称";
            this.colRuleName.FieldName = "rulename";
            this.colRuleName.Name = "colRuleName";
            this.colRuleName.OptionsColumn.AllowEdit = false;
            this.colRuleName.OptionsColumn.AllowMove = false;
            this.colRuleName.OptionsColumn.AllowShowHide = false;
            this.colRuleName.Visible = true;
            this.colRuleName.VisibleIndex = 0;
            this.colRuleName.Width = 204;
            // 
            // colApplyScope
            // 
            this.colApplyScope.AppearanceHeader.Options.UseTextOptions = true;
            this.colApplyScope.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colApplyScope.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colApplyScope.Caption = "应用范围";
            this.colApplyScope.FieldName = "applyscope";
            this.colApplyScope.Name = "colApplyScope";
            this.colApplyScope.OptionsColumn.AllowEdit = false;
            this.colApplyScope.OptionsColumn.AllowMove = false;
            this.colApplyScope.OptionsColumn.AllowShowHide = false;
            this.colApplyScope.Visible = true;
            this.colApplyScope.VisibleIndex = 1;
            this.colApplyScope.Width = 316;
            // 
            // colDel
            // 
            this.colDel.AppearanceHeader.Options.UseTextOptions = true;
            this.colDel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDel.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDel.Caption = "删除";
            this.colDel.FieldName = "del";
            this.colDel.Name = "colDel";
            this.colDel.OptionsColumn.AllowEdit = false;
            this.colDel.OptionsColumn.AllowMove = false;
            this.colDel.OptionsColumn.AllowShowHide = false;
            // 
            // colEdit
            // 
            this.colEdit.AppearanceHeader.Options.UseTextOptions = true;
            this.colEdit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEdit.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colEdit.Caption = "编辑";
            this.colEdit.FieldName = "edit";
            this.colEdit.Name = "colEdit";
            this.colEdit.OptionsColumn.AllowEdit = false;
            this.colEdit.OptionsColumn.AllowMove = false;
            this.colEdit.OptionsColumn.AllowShowHide = false;
            // 
            // colCopy
            // 
            this.colCopy.AppearanceHeader.Options.UseTextOptions = true;
            this.colCopy.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCopy.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colCopy.Caption = "复制";
            this.colCopy.FieldName = "copy";
            this.colCopy.Name = "colCopy";
            this.colCopy.OptionsColumn.AllowEdit = false;
            this.colCopy.OptionsColumn.AllowMove = false;
            this.colCopy.OptionsColumn.AllowShowHide = false;
            // 
            // colCondition
            // 
            this.colCondition.AppearanceHeader.Options.UseTextOptions = true;
            this.colCondition.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCondition.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colCondition.Caption = "条件";
            this.colCondition.FieldName = "condition";
            this.colCondition.Name = "colCondition";
            this.colCondition.OptionsColumn.AllowEdit = false;
            this.colCondition.OptionsColumn.AllowMove = false;
            this.colCondition.OptionsColumn.AllowShowHide = false;
            this.colCondition.Visible = true;
            this.colCondition.VisibleIndex = 2;
            this.colCondition.Width = 232;
            // 
            // colOperation
            // 
            this.colOperation.AppearanceHeader.Options.UseTextOptions = true;
            this.colOperation.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOperation.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colOperation.Caption = "操作";
            this.colOperation.FieldName = "operation";
            this.colOperation.Name = "colOperation";
            this.colOperation.OptionsColumn.AllowEdit = false;
            this.colOperation.OptionsColumn.AllowMove = false;
            this.colOperation.OptionsColumn.AllowShowHide = false;
            this.colOperation.Visible = true;
            this.colOperation.VisibleIndex = 3;
            this.colOperation.Width = 140;
            // 
            // panelRightLeft
            // 
            this.panelRightLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRightLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRightLeft.Controls.Add(this.btnCopy);
            this.panelRightLeft.Controls.Add(this.btnDel);
            this.panelRightLeft.Controls.Add(this.btnEdit);
            this.panelRightLeft.Controls.Add(this.btnNew);
            this.panelRightLeft.Controls.Add(this.btnTop);
            this.panelRightLeft.Controls.Add(this.btnDown);
            this.panelRightLeft.Location = new System.Drawing.Point(594, 4);
            this.panelRightLeft.Name = "panelRightLeft";
            this.panelRightLeft.Size = new System.Drawing.Size(109, 377);
            this.panelRightLeft.TabIndex = 161;
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.BackColor = System.Drawing.Color.Transparent;
            this.btnCopy.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnCopy.BodyImage")));
            this.btnCopy.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnCopy.BodyImage_Move")));
            this.btnCopy.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnCopy.BodyImage_Selected")));
            this.btnCopy.ControlSize = new System.Drawing.Size(87, 26);
            this.btnCopy.LeftImage = null;
            this.btnCopy.LeftImage_Move = null;
            this.btnCopy.LeftImage_Selected = null;
            this.btnCopy.Location = new System.Drawing.Point(10, 151);
            this.btnCopy.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCopy.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCopy.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCopy.MainText = "复制";
            this.btnCopy.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCopy.MainTextPaddingLeft = 0;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(87, 26);
            this.btnCopy.TabIndex = 158;
            this.btnCopy.ThisControlSelected = false;
            this.btnCopy.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnCopy_ControlSelected);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage")));
            this.btnDel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage_Move")));
            this.btnDel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage_Selected")));
            this.btnDel.ControlSize = new System.Drawing.Size(87, 26);
            this.btnDel.LeftImage = null;
            this.btnDel.LeftImage_Move = null;
            this.btnDel.LeftImage_Selected = null;
            this.btnDel.Location = new System.Drawing.Point(10, 124);
            this.btnDel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnDel.MainText = "删除";
            this.btnDel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.MainTextPaddingLeft = 0;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(87, 26);
            this.btnDel.TabIndex = 157;
            this.btnDel.ThisControlSelected = false;
            this.btnDel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDel_ControlSelected);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnEdit.BodyImage")));
            this.btnEdit.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnEdit.BodyImage_Move")));
            this.btnEdit.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnEdit.BodyImage_Selected")));
            this.btnEdit.ControlSize = new System.Drawing.Size(87, 26);
            this.btnEdit.LeftImage = null;
            this.btnEdit.LeftImage_Move = null;
            this.btnEdit.LeftImage_Selected = null;
            this.btnEdit.Location = new System.Drawing.Point(10, 97);
            this.btnEdit.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnEdit.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEdit.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnEdit.MainText = "编辑";
            this.btnEdit.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEdit.MainTextPaddingLeft = 0;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(87, 26);
            this.btnEdit.TabIndex = 156;
            this.btnEdit.ThisControlSelected = false;
            this.btnEdit.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnEdit_ControlSelected);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnNew.BodyImage")));
            this.btnNew.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnNew.BodyImage_Move")));
            this.btnNew.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnNew.BodyImage_Selected")));
            this.btnNew.ControlSize = new System.Drawing.Size(87, 26);
            this.btnNew.LeftImage = null;
            this.btnNew.LeftImage_Move = null;
            this.btnNew.LeftImage_Selected = null;
            this.btnNew.Location = new System.Drawing.Point(10, 70);
            this.btnNew.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnNew.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNew.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnNew.MainText = "新建";
            this.btnNew.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNew.MainTextPaddingLeft = 0;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(87, 26);
            this.btnNew.TabIndex = 154;
            this.btnNew.ThisControlSelected = false;
            this.btnNew.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnNew_ControlSelected);
            // 
            // btnTop
            // 
            this.btnTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTop.BackColor = System.Drawing.Color.Transparent;
            this.btnTop.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnTop.BodyImage")));
            this.btnTop.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnTop.BodyImage_Move")));
            this.btnTop.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnTop.BodyImage_Selected")));
            this.btnTop.ControlSize = new System.Drawing.Size(87, 26);
            this.btnTop.LeftImage = null;
            this.btnTop.LeftImage_Move = null;
            this.btnTop.LeftImage_Selected = null;
            this.btnTop.Location = new System.Drawing.Point(10, 254);
            this.btnTop.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnTop.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnTop.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnTop.MainText = "上移";
            this.btnTop.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTop.MainTextPaddingLeft = 0;
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(87, 26);
            this.btnTop.TabIndex = 152;
            this.btnTop.ThisControlSelected = false;
            this.btnTop.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnTop_ControlSelected);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.BackColor = System.Drawing.Color.Transparent;
            this.btnDown.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnDown.BodyImage")));
            this.btnDown.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnDown.BodyImage_Move")));
            this.btnDown.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnDown.BodyImage_Selected")));
            this.btnDown.ControlSize = new System.Drawing.Size(87, 26);
            this.btnDown.LeftImage = null;
            this.btnDown.LeftImage_Move = null;
            this.btnDown.LeftImage_Selected = null;
            this.btnDown.Location = new System.Drawing.Point(10, 281);
            this.btnDown.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDown.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDown.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnDown.MainText = "下移";
            this.btnDown.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDown.MainTextPaddingLeft = 0;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(87, 26);
            this.btnDown.TabIndex = 155;
            this.btnDown.ThisControlSelected = false;
            this.btnDown.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDown_ControlSelected);
            // 
            // btnRun
            // 
            this.btnRun.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.BackColor = System.Drawing.Color.Transparent;
            this.btnRun.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnRun.BodyImage")));
            this.btnRun.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnRun.BodyImage_Move")));
            this.btnRun.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnRun.BodyImage_Selected")));
            this.btnRun.ControlSize = new System.Drawing.Size(106, 26);
            this.btnRun.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnRun.LeftImage = null;
            this.btnRun.LeftImage_Move = null;
            this.btnRun.LeftImage_Selected = null;
            this.btnRun.Location = new System.Drawing.Point(600, 469);
            this.btnRun.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRun.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRun.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnRun.MainText = "运行优化方案";
            this.btnRun.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRun.MainTextPaddingLeft = 0;
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(106, 26);
            this.btnRun.TabIndex = 162;
            this.btnRun.ThisControlSelected = false;
            this.btnRun.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnRun_ControlSelected);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(78, 7);
            this.txtName.Name = "txtName";
            this.txtName.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtName.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtName.Properties.Appearance.Options.UseBackColor = true;
            this.txtName.Properties.Appearance.Options.UseFont = true;
            this.txtName.Properties.Appearance.Options.UseForeColor = true;
            this.txtName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txtName.Size = new System.Drawing.Size(236, 26);
            this.txtName.TabIndex = 169;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnImport.BodyImage")));
            this.btnImport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnImport.BodyImage_Move")));
            this.btnImport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnImport.BodyImage_Selected")));
            this.btnImport.ControlSize = new System.Drawing.Size(87, 26);
            this.btnImport.LeftImage = null;
            this.btnImport.LeftImage_Move = null;
            this.btnImport.LeftImage_Selected = null;
            this.btnImport.Location = new System.Drawing.Point(608, 6);
            this.btnImport.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnImport.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnImport.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnImport.MainText = "设置范围";
            this.btnImport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImport.MainTextPaddingLeft = 0;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(87, 26);
            this.btnImport.TabIndex = 157;
            this.btnImport.ThisControlSelected = false;
            this.btnImport.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnImport_ControlSelected);
            // 
            // btnSaveScheme
            // 
            this.btnSaveScheme.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnSaveScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveScheme.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveScheme.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnSaveScheme.BodyImage")));
            this.btnSaveScheme.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnSaveScheme.BodyImage_Move")));
            this.btnSaveScheme.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnSaveScheme.BodyImage_Selected")));
            this.btnSaveScheme.ControlSize = new System.Drawing.Size(106, 26);
            this.btnSaveScheme.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnSaveScheme.LeftImage = null;
            this.btnSaveScheme.LeftImage_Move = null;
            this.btnSaveScheme.LeftImage_Selected = null;
            this.btnSaveScheme.Location = new System.Drawing.Point(279, 469);
            this.btnSaveScheme.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveScheme.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveScheme.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnSaveScheme.MainText = "保存优化方案";
            this.btnSaveScheme.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveScheme.MainTextPaddingLeft = 0;
            this.btnSaveScheme.Name = "btnSaveScheme";
            this.btnSaveScheme.Size = new System.Drawing.Size(106, 26);
            this.btnSaveScheme.TabIndex = 147;
            this.btnSaveScheme.ThisControlSelected = false;
            this.btnSaveScheme.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(291, 206);
            this.progressBar.Name = "progressBar";
            this.progressBar.PauseButtonVisible = false;
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 164;
            this.progressBar.Visible = false;
            // 
            // SchemeSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.pnlRight);
            this.Name = "SchemeSettings";
            this.Size = new System.Drawing.Size(989, 509);
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSchema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchemaView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkDel)).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.panelRightBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panelRightLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NorraTor.Controls.ImgButton btnSaveScheme;
        private NorraTor.Controls.ImgButton btnTop;
        private NorraTor.Controls.ImgButton btnDown;
        private System.Windows.Forms.Label lblScope;
        private NorraTor.Controls.ImgButton btnImport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox;
        private NorraTor.Controls.ImgButton btnAddScheme;
        private NorraTor.Controls.ImgButton btnDelScheme;
        private DevExpress.XtraEditors.TextEdit txtName;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel panelRightLeft;
        private NorraTor.Controls.ImgButton btnCopy;
        private NorraTor.Controls.ImgButton btnEdit;
        private NorraTor.Controls.ImgButton btnNew;
        private NorraTor.Controls.ImgButton btnRun;
        private System.Windows.Forms.Panel panelRightBottom;
        private System.Windows.Forms.Panel pnlLine;
        private NorraTor.Controls.ImgButton btnupLoading;
        private NorraTor.Controls.ImgButton btndownLoading;
        private System.Windows.Forms.Label txtSummary;
        private System.Windows.Forms.Label label1;
        private NorraTor.Controls.ImgButton btnDel;
        private NorraTor.Controls.ProgressBar progressBar;
        private DevExpress.XtraGrid.GridControl gridSchema;
        private DevExpress.XtraGrid.Views.Grid.GridView gridSchemaView;
        private DevExpress.XtraGrid.Columns.GridColumn colSchemakey;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit linkUpdate;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit linkDel;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colSortIndex;
        private DevExpress.XtraGrid.Columns.GridColumn colRuleName;
        private DevExpress.XtraGrid.Columns.GridColumn colRKey;
        private DevExpress.XtraGrid.Columns.GridColumn colApplyScope;
        private DevExpress.XtraGrid.Columns.GridColumn colDel;
        private DevExpress.XtraGrid.Columns.GridColumn colEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colCopy;
        private DevExpress.XtraGrid.Columns.GridColumn colCondition;
        private DevExpress.XtraGrid.Columns.GridColumn colOperation;
    }
}

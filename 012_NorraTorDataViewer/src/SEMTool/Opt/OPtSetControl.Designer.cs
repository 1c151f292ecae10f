namespace NorraTor.DataViewer.SEMTool.Opt
{
    partial class OPtSetControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPtSetControl));
            this.btnmodify = new NorraTor.Controls.ImgButton();
            this.btnadd = new NorraTor.Controls.ImgButton();
            this.btndel = new NorraTor.Controls.ImgButton();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colparvalue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colupdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkUpdate = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.colDel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkDel = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkDel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnmodify
            // 
            this.btnmodify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnmodify.BackColor = System.Drawing.Color.Transparent;
            this.btnmodify.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnmodify.BodyImage")));
            this.btnmodify.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnmodify.BodyImage_Move")));
            this.btnmodify.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnmodify.BodyImage_Selected")));
            this.btnmodify.ControlSize = new System.Drawing.Size(87, 26);
            this.btnmodify.Enabled = false;
            this.btnmodify.LeftImage = null;
            this.btnmodify.LeftImage_Move = null;
            this.btnmodify.LeftImage_Selected = null;
            this.btnmodify.Location = new System.Drawing.Point(361, 185);
            this.btnmodify.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnmodify.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnmodify.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnmodify.MainText = "修改";
            this.btnmodify.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnmodify.MainTextPaddingLeft = 0;
            this.btnmodify.Name = "btnmodify";
            this.btnmodify.Size = new System.Drawing.Size(87, 26);
            this.btnmodify.TabIndex = 122;
            this.btnmodify.ThisControlSelected = false;
            this.btnmodify.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnmodify_ControlSelected);
            // 
            // btnadd
            // 
            this.btnadd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnadd.BackColor = System.Drawing.Color.Transparent;
            this.btnadd.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnadd.BodyImage")));
            this.btnadd.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnadd.BodyImage_Move")));
            this.btnadd.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnadd.BodyImage_Selected")));
            this.btnadd.ControlSize = new System.Drawing.Size(87, 26);
            this.btnadd.LeftImage = null;
            this.btnadd.LeftImage_Move = null;
            this.btnadd.LeftImage_Selected = null;
            this.btnadd.Location = new System.Drawing.Point(185, 185);
            this.btnadd.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnadd.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnadd.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnadd.MainText = "添加";
            this.btnadd.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnadd.MainTextPaddingLeft = 0;
            this.btnadd.Name = "btnadd";
            this.btnadd.Size = new System.Drawing.Size(87, 26);
            this.btnadd.TabIndex = 123;
            this.btnadd.ThisControlSelected = false;
            this.btnadd.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnAdd_ControlSelected);
            // 
            // btndel
            // 
            this.btndel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btndel.BackColor = System.Drawing.Color.Transparent;
            this.btndel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btndel.BodyImage")));
            this.btndel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btndel.BodyImage_Move")));
            this.btndel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btndel.BodyImage_Selected")));
            this.btndel.ControlSize = new System.Drawing.Size(87, 26);
            this.btndel.Enabled = false;
            this.btndel.LeftImage = null;
            this.btndel.LeftImage_Move = null;
            this.btndel.LeftImage_Selected = null;
            this.btndel.Location = new System.Drawing.Point(273, 185);
            this.btndel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btndel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btndel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btndel.MainText = "删除";
            this.btndel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btndel.MainTextPaddingLeft = 0;
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(87, 26);
            this.btndel.TabIndex = 124;
            this.btndel.ThisControlSelected = false;
            this.btndel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btndel_ControlSelected);
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MainView = this.gridView1;
            this.grid.Name = "grid";
            this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.linkUpdate,
            this.linkDel});
            this.grid.Size = new System.Drawing.Size(448, 182);
            this.grid.TabIndex = 165;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUID,
            this.colName,
            this.colPar,
            this.colparvalue,
            this.colupdate,
            this.colDel});
            this.gridView1.GridControl = this.grid;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = true;
            // 
            // colUID
            // 
            this.colUID.Caption = "优化组ID";
            this.colUID.FieldName = "uid";
            this.colUID.Name = "colUID";
            // 
            // colName
            // 
            this.colName.AppearanceHeader.Options.UseTextOptions = true;
            this.colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colName.Caption = "优化组";
            this.colName.FieldName = "name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowShowHide = false;
            this.colName.Width = 172;
            // 
            // colPar
            // 
            this.colPar.AppearanceHeader.Options.UseTextOptions = true;
            this.colPar.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPar.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colPar.Caption = "参数";
            this.colPar.FieldName = "par";
            this.colPar.Name = "colPar";
            this.colPar.OptionsColumn.AllowEdit = false;
            this.colPar.OptionsColumn.AllowMove = false;
            this.colPar.OptionsColumn.AllowShowHide = false;
            this.colPar.Visible = true;
            this.colPar.VisibleIndex = 0;
            this.colPar.Width = 69;
            // 
            // colparvalue
            // 
            this.colparvalue.AppearanceHeader.Options.UseTextOptions = true;
            this.colparvalue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colparvalue.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colparvalue.Caption = "参数值";
            this.colparvalue.FieldName = "parvalue";
            this.colparvalue.Name = "colparvalue";
            this.colparvalue.OptionsColumn.AllowEdit = false;
            this.colparvalue.OptionsColumn.AllowMove = false;
            this.colparvalue.OptionsColumn.AllowShowHide = false;
            this.colparvalue.Visible = true;
            this.colparvalue.VisibleIndex = 1;
            this.colparvalue.Width = 69;
            // 
            // colupdate
            // 
            this.colupdate.AppearanceHeader.Options.UseTextOptions = true;
            this.colupdate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colupdate.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colupdate.Caption = "修改";
            this.colupdate.ColumnEdit = this.linkUpdate;
            this.colupdate.FieldName = "update";
            this.colupdate.Name = "colupdate";
            this.colupdate.OptionsColumn.AllowEdit = false;
            this.colupdate.OptionsColumn.AllowMove = false;
            this.colupdate.OptionsColumn.AllowShowHide = false;
            this.colupdate.Width = 53;
            // 
            // linkUpdate
            // 
            this.linkUpdate.AutoHeight = false;
            this.linkUpdate.Name = "linkUpdate";
            // 
            // colDel
            // 
            this.colDel.AppearanceHeader.Options.UseTextOptions = true;
            this.colDel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDel.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDel.Caption = "删除";
            this.colDel.ColumnEdit = this.linkDel;
            this.colDel.FieldName = "del";
            this.colDel.Name = "colDel";
            this.colDel.OptionsColumn.AllowEdit = false;
            this.colDel.OptionsColumn.AllowMove = false;
            this.colDel.OptionsColumn.AllowShowHide = false;
            this.colDel.Width = 57;
            // 
            // linkDel
            // 
            this.linkDel.AutoHeight = false;
            this.linkDel.Name = "linkDel";
            // 
            // OPtSetControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btndel);
            this.Controls.Add(this.btnadd);
            this.Controls.Add(this.btnmodify);
            this.Name = "OPtSetControl";
            this.Size = new System.Drawing.Size(448, 213);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkDel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NorraTor.Controls.ImgButton btnmodify;
        private NorraTor.Controls.ImgButton btnadd;
        private NorraTor.Controls.ImgButton btndel;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colUID;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colPar;
        private DevExpress.XtraGrid.Columns.GridColumn colparvalue;
        private DevExpress.XtraGrid.Columns.GridColumn colupdate;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit linkUpdate;
        private DevExpress.XtraGrid.Columns.GridColumn colDel;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit linkDel;
    }
}

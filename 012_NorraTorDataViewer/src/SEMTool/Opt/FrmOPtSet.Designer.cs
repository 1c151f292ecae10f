namespace NorraTor.DataViewer.SEMTool.Opt
{
    partial class FrmOPtSet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOPtSet));
            this.btnAdd = new NorraTor.Controls.ImgButton();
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
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BodyImage")));
            this.btnAdd.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAdd.BodyImage_Move")));
            this.btnAdd.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAdd.BodyImage_Selected")));
            this.btnAdd.ControlSize = new System.Drawing.Size(87, 26);
            this.btnAdd.LeftImage = null;
            this.btnAdd.LeftImage_Move = null;
            this.btnAdd.LeftImage_Selected = null;
            this.btnAdd.Location = new System.Drawing.Point(357, 192);
            this.btnAdd.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAdd.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnAdd.MainText = "添加";
            this.btnAdd.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.MainTextPaddingLeft = 0;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(87, 26);
            this.btnAdd.TabIndex = 122;
            this.btnAdd.ThisControlSelected = false;
            this.btnAdd.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnAdd_ControlSelected);
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.First.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.grid.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            this.grid.Location = new System.Drawing.Point(6, 28);
            this.grid.MainView = this.gridView1;
            this.grid.Name = "grid";
            this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.linkUpdate,
            this.linkDel});
            this.grid.Size = new System.Drawing.Size(438, 158);
            this.grid.TabIndex = 164;
            this.grid.UseEmbeddedNavigator = true;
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
            this.gridView1.OptionsMenu.EnableColumnMenu = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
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
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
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
            this.colPar.VisibleIndex = 1;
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
            this.colparvalue.VisibleIndex = 2;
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
            this.colupdate.Visible = true;
            this.colupdate.VisibleIndex = 3;
            this.colupdate.Width = 53;
            // 
            // linkUpdate
            // 
            this.linkUpdate.AutoHeight = false;
            this.linkUpdate.Name = "linkUpdate";
            this.linkUpdate.Click += new System.EventHandler(this.linkUpdate_Click);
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
            this.colDel.Visible = true;
            this.colDel.VisibleIndex = 4;
            this.colDel.Width = 57;
            // 
            // linkDel
            // 
            this.linkDel.AutoHeight = false;
            this.linkDel.Name = "linkDel";
            this.linkDel.Click += new System.EventHandler(this.linkDel_Click);
            // 
            // FrmOPtSet
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(448, 249);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAdd);
            this.FormText = "优化组配置";
            this.Name = "FrmOPtSet";
            this.Text = "优化组配置";
            this.Load += new System.EventHandler(this.FrmOPtSet_Load);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.grid, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkDel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NorraTor.Controls.ImgButton btnAdd;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colUID;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colPar;
        private DevExpress.XtraGrid.Columns.GridColumn colparvalue;
        private DevExpress.XtraGrid.Columns.GridColumn colupdate;
        private DevExpress.XtraGrid.Columns.GridColumn colDel;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit linkUpdate;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit linkDel;
    }
}

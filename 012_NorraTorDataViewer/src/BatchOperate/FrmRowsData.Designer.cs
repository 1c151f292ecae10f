namespace NorraTor.DataViewer.BatchOperate
{
    partial class FrmRowsData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRowsData));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new NorraTor.Controls.ImgButton();
            this.gridBatchHistory = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOperateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessRecords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllRecords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnExport = new NorraTor.Controls.ImgButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBatchHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(1, 204);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(481, 31);
            this.panel1.TabIndex = 120;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage")));
            this.btnOK.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Move")));
            this.btnOK.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Selected")));
            this.btnOK.ControlSize = new System.Drawing.Size(87, 26);
            this.btnOK.LeftImage = null;
            this.btnOK.LeftImage_Move = null;
            this.btnOK.LeftImage_Selected = null;
            this.btnOK.Location = new System.Drawing.Point(115, 3);
            this.btnOK.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOK.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOK.MainText = "查看";
            this.btnOK.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.MainTextPaddingLeft = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 108;
            this.btnOK.Tag = "creative";
            this.btnOK.ThisControlSelected = false;
            this.btnOK.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOK_ControlSelected);
            // 
            // gridBatchHistory
            // 
            this.gridBatchHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBatchHistory.Location = new System.Drawing.Point(1, 26);
            this.gridBatchHistory.MainView = this.gridView1;
            this.gridBatchHistory.Name = "gridBatchHistory";
            this.gridBatchHistory.Size = new System.Drawing.Size(481, 178);
            this.gridBatchHistory.TabIndex = 170;
            this.gridBatchHistory.Tag = "keyword";
            this.gridBatchHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOperateTime,
            this.colSuccessRecords,
            this.colAllRecords});
            this.gridView1.GridControl = this.gridBatchHistory;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colOperateTime
            // 
            this.colOperateTime.AppearanceHeader.Options.UseTextOptions = true;
            this.colOperateTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOperateTime.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colOperateTime.Caption = "操作时间";
            this.colOperateTime.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm";
            this.colOperateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colOperateTime.FieldName = "operateTime";
            this.colOperateTime.Name = "colOperateTime";
            this.colOperateTime.OptionsColumn.AllowEdit = false;
            this.colOperateTime.OptionsColumn.AllowMove = false;
            this.colOperateTime.OptionsColumn.AllowShowHide = false;
            this.colOperateTime.Visible = true;
            this.colOperateTime.VisibleIndex = 0;
            this.colOperateTime.Width = 444;
            // 
            // colSuccessRecords
            // 
            this.colSuccessRecords.AppearanceHeader.Options.UseTextOptions = true;
            this.colSuccessRecords.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSuccessRecords.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colSuccessRecords.Caption = "成功记录数";
            this.colSuccessRecords.FieldName = "successRecords";
            this.colSuccessRecords.Name = "colSuccessRecords";
            this.colSuccessRecords.OptionsColumn.AllowEdit = false;
            this.colSuccessRecords.OptionsColumn.AllowMove = false;
            this.colSuccessRecords.OptionsColumn.AllowShowHide = false;
            this.colSuccessRecords.Visible = true;
            this.colSuccessRecords.VisibleIndex = 1;
            this.colSuccessRecords.Width = 225;
            // 
            // colAllRecords
            // 
            this.colAllRecords.AppearanceHeader.Options.UseTextOptions = true;
            this.colAllRecords.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAllRecords.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colAllRecords.Caption = "所有记录数";
            this.colAllRecords.FieldName = "allRecords";
            this.colAllRecords.Name = "colAllRecords";
            this.colAllRecords.OptionsColumn.AllowEdit = false;
            this.colAllRecords.OptionsColumn.AllowMove = false;
            this.colAllRecords.OptionsColumn.AllowShowHide = false;
            this.colAllRecords.Visible = true;
            this.colAllRecords.VisibleIndex = 2;
            this.colAllRecords.Width = 223;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage")));
            this.btnExport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage_Move")));
            this.btnExport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage_Selected")));
            this.btnExport.ControlSize = new System.Drawing.Size(87, 26);
            this.btnExport.LeftImage = null;
            this.btnExport.LeftImage_Move = null;
            this.btnExport.LeftImage_Selected = null;
            this.btnExport.Location = new System.Drawing.Point(273, 3);
            this.btnExport.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnExport.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExport.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnExport.MainText = "导出文件";
            this.btnExport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport.MainTextPaddingLeft = 0;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(87, 26);
            this.btnExport.TabIndex = 109;
            this.btnExport.Tag = "creative";
            this.btnExport.ThisControlSelected = false;
            this.btnExport.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnExport_ControlSelected);
            // 
            // FrmRowsData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(483, 262);
            this.Controls.Add(this.gridBatchHistory);
            this.Controls.Add(this.panel1);
            this.Name = "FrmRowsData";
            this.Text = "FrmRowsData";
            this.Load += new System.EventHandler(this.FrmRowsData_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gridBatchHistory, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBatchHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private Controls.ImgButton btnOK;
        private DevExpress.XtraGrid.GridControl gridBatchHistory;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colOperateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessRecords;
        private DevExpress.XtraGrid.Columns.GridColumn colAllRecords;
        private Controls.ImgButton btnExport;
    }
}

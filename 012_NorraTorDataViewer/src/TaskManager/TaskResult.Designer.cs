namespace NorraTor.DataViewer.TaskManager
{
    partial class TaskResult
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label taskTypeLb;
        private System.Windows.Forms.Label taskNameLb;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn excuteTime;
        private DevExpress.XtraGrid.Columns.GridColumn resultDetail;
        private DevExpress.XtraGrid.Columns.GridColumn downLoad;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;

        /// <summary>
        /// Clean used resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.taskTypeLb = new System.Windows.Forms.Label();
            this.taskNameLb = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.excuteTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.resultDetail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.downLoad = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "任务类别：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "任务名称：";
            // 
            // taskTypeLb
            // 
            this.taskTypeLb.AutoSize = true;
            this.taskTypeLb.Location = new System.Drawing.Point(130, 42);
            this.taskTypeLb.Name = "taskTypeLb";
            this.taskTypeLb.Size = new System.Drawing.Size(41, 12);
            this.taskTypeLb.TabIndex = 2;
            this.taskTypeLb.Text = "label3";
            // 
            // taskNameLb
            // 
            this.taskNameLb.AutoSize = true;
            this.taskNameLb.Location = new System.Drawing.Point(130, 73);
            this.taskNameLb.Name = "taskNameLb";
            this.taskNameLb.Size = new System.Drawing.Size(41, 12);
            this.taskNameLb.TabIndex = 3;
            this.taskNameLb.Text = "label4";
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 99);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit1});
            this.gridControl1.Size = new System.Drawing.Size(803, 331);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.excuteTime,
            this.resultDetail,
            this.downLoad});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsPrint.PrintHorzLines = false;
            this.gridView1.OptionsPrint.PrintVertLines = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
            // 
            // excuteTime
            // 
            this.excuteTime.AppearanceCell.Options.UseTextOptions = true;
            this.excuteTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.excuteTime.AppearanceHeader.Options.UseTextOptions = true;
            this.excuteTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.excuteTime.Caption = "运行时间";
            this.excuteTime.FieldName = "ExcuteTime";
            this.excuteTime.Name = "excuteTime";
            this.excuteTime.OptionsColumn.AllowEdit = false;
            this.excuteTime.OptionsFilter.AllowFilter = false;
            this.excuteTime.Visible = true;
            this.excuteTime.VisibleIndex = 0;
            // 
            // resultDetail
            // 
            this.resultDetail.AppearanceCell.Options.UseTextOptions = true;
            this.resultDetail.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.resultDetail.AppearanceHeader.Options.UseTextOptions = true;
            this.resultDetail.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.resultDetail.Caption = "运行结果";
            this.resultDetail.FieldName = "ResultDetail";
            this.resultDetail.Name = "resultDetail";
            this.resultDetail.OptionsColumn.AllowEdit = false;
            this.resultDetail.OptionsFilter.AllowFilter = false;
            this.resultDetail.Visible = true;
            this.resultDetail.VisibleIndex = 1;
            // 
            // downLoad
            // 
            this.downLoad.AppearanceCell.Options.UseTextOptions = true;
            this.downLoad.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.downLoad.AppearanceHeader.Options.UseTextOptions = true;
            this.downLoad.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.downLoad.Caption = "详细信息";
            this.downLoad.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.downLoad.FieldName = "DownLoad";
            this.downLoad.Name = "downLoad";
            this.downLoad.OptionsColumn.AllowEdit = false;
            this.downLoad.OptionsFilter.AllowFilter = false;
            this.downLoad.Visible = true;
            this.downLoad.VisibleIndex = 2;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // TaskResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(827, 442);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.taskNameLb);
            this.Controls.Add(this.taskTypeLb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormText = "查看运行结果";
            this.Name = "TaskResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看运行结果";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.taskTypeLb, 0);
            this.Controls.SetChildIndex(this.taskNameLb, 0);
            this.Controls.SetChildIndex(this.gridControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

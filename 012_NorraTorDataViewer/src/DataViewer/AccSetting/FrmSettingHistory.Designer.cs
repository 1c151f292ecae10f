namespace NorraTor.DataViewer.DataViewer.AccSetting
{
    partial class FrmSettingHistory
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSettingHistory));
            this.btnExport = new NorraTor.Controls.ImgButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.history_gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.time = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.account = new DevExpress.XtraGrid.Columns.GridColumn();
            this.budgetType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.budgetValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.regionTarget = new DevExpress.XtraGrid.Columns.GridColumn();
            this.result = new DevExpress.XtraGrid.Columns.GridColumn();
            this.errMsg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.timeSelector = new NorraTor.DataViewer.DataViewer.AccSetting.RecordTimeComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new NorraTor.Controls.ImgButton();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.history_gv)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage")));
            this.btnExport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage_Move")));
            this.btnExport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage_Selected")));
            this.btnExport.ControlSize = new System.Drawing.Size(106, 26);
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnExport.LeftImage = null;
            this.btnExport.LeftImage_Move = null;
            this.btnExport.LeftImage_Selected = null;
            this.btnExport.Location = new System.Drawing.Point(766, 39);
            this.btnExport.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExport.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnExport.MainText = "导出";
            this.btnExport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport.MainTextPaddingLeft = 0;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(106, 26);
            this.btnExport.TabIndex = 123;
            this.btnExport.ThisControlSelected = false;
            this.btnExport.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnExport_ControlSelected);
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(15, 78);
            this.gridControl1.MainView = this.history_gv;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(886, 357);
            this.gridControl1.TabIndex = 124;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.history_gv});
            // 
            // history_gv
            // 
            this.history_gv.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.history_gv.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.history_gv.Appearance.EvenRow.Options.UseBackColor = true;
            this.history_gv.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.history_gv.Appearance.FocusedCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.history_gv.Appearance.FocusedCell.Options.UseBackColor = true;
            this.history_gv.Appearance.FocusedCell.Options.UseForeColor = true;
            this.history_gv.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.history_gv.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.history_gv.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.history_gv.Appearance.FocusedRow.Options.UseBackColor = true;
            this.history_gv.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.history_gv.Appearance.FocusedRow.Options.UseForeColor = true;
            this.history_gv.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.history_gv.Appearance.HeaderPanel.Options.UseFont = true;
            this.history_gv.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.history_gv.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.history_gv.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.history_gv.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.history_gv.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.history_gv.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.history_gv.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.history_gv.Appearance.Row.Options.UseFont = true;
            this.history_gv.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.history_gv.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.history_gv.Appearance.SelectedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.history_gv.Appearance.SelectedRow.Options.UseBackColor = true;
            this.history_gv.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.history_gv.Appearance.SelectedRow.Options.UseForeColor = true;
            this.history_gv.ColumnPanelRowHeight = 25;
            this.history_gv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.time,
            this.gridColumn2,
            this.account,
            this.budgetType,
            this.budgetValue,
            this.gridColumn1,
            this.regionTarget,
            this.result,
            this.errMsg});
            this.history_gv.GridControl = this.gridControl1;
            this.history_gv.Name = "history_gv";
            this.history_gv.OptionsBehavior.Editable = false;
            this.history_gv.OptionsMenu.EnableColumnMenu = false;
            this.history_gv.OptionsView.ColumnAutoWidth = false;
            this.history_gv.OptionsView.ShowGroupPanel = false;
            // 
            // time
            // 
            this.time.Caption = "执行时间";
            this.time.FieldName = "Time";
            this.time.Name = "time";
            this.time.Visible = true;
            this.time.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "媒体";
            this.gridColumn2.FieldName = "MediaName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // account
            // 
            this.account.Caption = "账户";
            this.account.FieldName = "Account";
            this.account.Name = "account";
            this.account.Visible = true;
            this.account.VisibleIndex = 2;
            // 
            // budgetValue
            // 
            this.budgetValue.Caption = "预算限制";
            this.budgetValue.FieldName = "BudgetValue";
            this.budgetValue.Name = "budgetValue";
            this.budgetValue.Visible = true;
            this.budgetValue.VisibleIndex = 4;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "IP排除";
            this.gridColumn1.FieldName = "ExcludeIp";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 5;
            // 
            // regionTarget
            // 
            this.regionTarget.Caption = "推广地域";
            this.regionTarget.FieldName = "RegionTarget";
            this.regionTarget.Name = "regionTarget";
            this.regionTarget.Visible = true;
            this.regionTarget.VisibleIndex = 6;
            // 
            // result
            // 
            this.result.Caption = "执行结果";
            this.result.FieldName = "Result";
            this.result.Name = "result";
            this.result.Visible = true;
            this.result.VisibleIndex = 7;
            // 
            // errMsg
            // 
            this.errMsg.Caption = "错误信息";
            this.errMsg.FieldName = "ErrMsg";
            this.errMsg.Name = "errMsg";
            this.errMsg.Visible = true;
            this.errMsg.VisibleIndex = 8;
            // 
            // timeSelector
            // 
            this.timeSelector.BackColor = System.Drawing.SystemColors.Window;
            this.timeSelector.Location = new System.Drawing.Point(97, 41);
            this.timeSelector.Name = "timeSelector";
            this.timeSelector.Size = new System.Drawing.Size(148, 22);
            this.timeSelector.TabIndex = 126;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(13, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.TabIndex = 125;
            this.label1.Text = "时间范围：";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage")));
            this.btnOK.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Move")));
            this.btnOK.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Selected")));
            this.btnOK.ControlSize = new System.Drawing.Size(106, 26);
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOK.LeftImage = null;
            this.btnOK.LeftImage_Move = null;
            this.btnOK.LeftImage_Selected = null;
            this.btnOK.Location = new System.Drawing.Point(794, 441);
            this.btnOK.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOK.MainText = "关闭";
            this.btnOK.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.MainTextPaddingLeft = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(106, 26);
            this.btnOK.TabIndex = 122;
            this.btnOK.ThisControlSelected = false;
            this.btnOK.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOK_ControlSelected);
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Appearance.Options.UseFont = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Caption = "正在导出...";
            this.progressPanel1.Description = "请稍后";
            this.progressPanel1.Location = new System.Drawing.Point(386, 194);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(149, 66);
            this.progressPanel1.TabIndex = 127;
            this.progressPanel1.Text = "正在导出...";
            this.progressPanel1.Visible = false;
            // 
            // FrmSettingHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(915, 500);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.timeSelector);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.FormText = "操作记录";
            this.Name = "FrmSettingHistory";
            this.Text = "操作记录";
            this.Shown += new System.EventHandler(this.FrmSettingHistory_Shown);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.timeSelector, 0);
            this.Controls.SetChildIndex(this.gridControl1, 0);
            this.Controls.SetChildIndex(this.btnExport, 0);
            this.Controls.SetChildIndex(this.progressPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.history_gv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorraTor.Controls.ImgButton btnExport;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView history_gv;
        private DevExpress.XtraGrid.Columns.GridColumn time;
        private DevExpress.XtraGrid.Columns.GridColumn account;
        private DevExpress.XtraGrid.Columns.GridColumn budgetType;
        private DevExpress.XtraGrid.Columns.GridColumn budgetValue;
        private DevExpress.XtraGrid.Columns.GridColumn regionTarget;
        private DevExpress.XtraGrid.Columns.GridColumn result;
        private DevExpress.XtraGrid.Columns.GridColumn errMsg;
        private RecordTimeComboBoxEdit timeSelector;
        private System.Windows.Forms.Label label1;
        private NorraTor.Controls.ImgButton btnOK;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    }
}

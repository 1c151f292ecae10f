namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    partial class FrmSelectTabs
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.lc_cancel = new DevExpress.XtraEditors.LabelControl();
            this.lc_checkall = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.treeListAccount = new DevExpress.XtraTreeList.TreeList();
            this.column = new DevExpress.XtraTreeList.Columns.TreeListColumn();

            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListAccount)).BeginInit();
            this.SuspendLayout();

            // 
            // treeList
            // 
            this.treeList.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.treeList.Appearance.FocusedCell.Options.UseFont = true;
            this.treeList.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.treeList.Appearance.SelectedRow.Options.UseFont = true;
            this.treeList.Location = new System.Drawing.Point(343, 73);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsView.ShowCheckBoxes = true;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.Size = new System.Drawing.Size(300, 369);
            this.treeList.TabIndex = 0;
            this.treeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList_AfterCheckNode);

            // 
            // btn_confirm
            // 
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Location = new System.Drawing.Point(425, 497);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_confirm.TabIndex = 3;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.Location = new System.Drawing.Point(535, 497);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // lc_cancel
            // 
            this.lc_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_cancel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lc_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lc_cancel.Location = new System.Drawing.Point(416, 448);
            this.lc_cancel.Name = "lc_cancel";
            this.lc_cancel.Size = new System.Drawing.Size(48, 17);
            this.lc_cancel.TabIndex = 7;
            this.lc_cancel.Text = "全部取消";
            this.lc_cancel.Click += new System.EventHandler(this.lc_cancel_Click);
            // 
            // lc_checkall
            // 
            this.lc_checkall.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_checkall.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lc_checkall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lc_checkall.Location = new System.Drawing.Point(343, 448);
            this.lc_checkall.Name = "lc_checkall";
            this.lc_checkall.Size = new System.Drawing.Size(48, 17);
            this.lc_checkall.TabIndex = 8;
            this.lc_checkall.Text = "全部选中";
            this.lc_checkall.Click += new System.EventHandler(this.lc_checkall_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl6.Location = new System.Drawing.Point(13, 13);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(132, 17);
            this.labelControl6.TabIndex = 174;
            this.labelControl6.Text = "具有标签调价权限的账户";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl3.Location = new System.Drawing.Point(343, 16);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(180, 17);
            this.labelControl3.TabIndex = 175;
            this.labelControl3.Text = "请选择账户内需要执行调价的标签";
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(13, 45);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::NorraTor.DataViewer.Properties.Resources.searchButtonEdit_Properties_Search, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.buttonEdit1.Properties.NullValuePrompt = "请输入关键词搜索";
            this.buttonEdit1.Size = new System.Drawing.Size(299, 22);
            this.buttonEdit1.TabIndex = 176;
            this.buttonEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.buttonEdit1_EditValueChanging);
            // 
            // treeListAccount
            // 
            this.treeListAccount.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeListAccount.Appearance.Row.Options.UseFont = true;
            this.treeListAccount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.treeListAccount.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.column});
            this.treeListAccount.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeListAccount.KeyFieldName = "NodeId";
            this.treeListAccount.Location = new System.Drawing.Point(13, 73);
            this.treeListAccount.Name = "treeListAccount";
            this.treeListAccount.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeListAccount.OptionsBehavior.AutoFocusNewNode = true;
            this.treeListAccount.OptionsBehavior.Editable = false;
            this.treeListAccount.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListAccount.OptionsView.ShowCheckBoxes = true;
            this.treeListAccount.OptionsView.ShowColumns = false;
            this.treeListAccount.OptionsView.ShowFocusedFrame = false;
            this.treeListAccount.OptionsView.ShowHorzLines = false;
            this.treeListAccount.OptionsView.ShowIndicator = false;
            this.treeListAccount.OptionsView.ShowVertLines = false;
            this.treeListAccount.ParentFieldName = "ParentId";
            this.treeListAccount.Size = new System.Drawing.Size(299, 369);
            this.treeListAccount.TabIndex = 177;
            this.treeListAccount.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListAccount_AfterCheckNode);
            // 
            // column
            // 
            this.column.Caption = "column";
            this.column.FieldName = "Des";
            this.column.MinWidth = 49;
            this.column.Name = "column";
            this.column.Visible = true;
            this.column.VisibleIndex = 0;
            this.column.Width = 91;
            // 
            // FrmSelectTabs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(664, 543);
            this.Controls.Add(this.treeListAccount);
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.lc_checkall);
            this.Controls.Add(this.lc_cancel);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.treeList);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSelectTabs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择账户及标签";
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListAccount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private DevExpress.XtraEditors.LabelControl lc_cancel;
        private DevExpress.XtraEditors.LabelControl lc_checkall;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraTreeList.TreeList treeListAccount;
        private DevExpress.XtraTreeList.Columns.TreeListColumn column;
    }
}

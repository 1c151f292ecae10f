namespace WordGroup
{
    partial class FormRules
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRules));
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveRules = new System.Windows.Forms.Button();
            this.gridControlRules = new DevExpress.XtraGrid.GridControl();
            this.gridViewRules = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GroupA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditGroupA = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.GroupB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditGroupB = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.GroupC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditGroupC = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.Seq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxSeq = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.Tag1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditTag1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.Tag2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditTag2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEditID = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.labelControlTips = new DevExpress.XtraEditors.LabelControl();
            this.buttonApplyRules = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditGroupA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditGroupB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditGroupC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditTag1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditTag2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditID)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(677, 172);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(55, 23);
            this.buttonDelete.TabIndex = 66;
            this.buttonDelete.Text = "删除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Location = new System.Drawing.Point(677, 134);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(55, 23);
            this.buttonMoveDown.TabIndex = 65;
            this.buttonMoveDown.Text = "下移";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Location = new System.Drawing.Point(677, 93);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(55, 23);
            this.buttonMoveUp.TabIndex = 64;
            this.buttonMoveUp.Text = "上移";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(599, 262);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(55, 23);
            this.buttonCancel.TabIndex = 68;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSaveRules
            // 
            this.buttonSaveRules.Location = new System.Drawing.Point(431, 262);
            this.buttonSaveRules.Name = "buttonSaveRules";
            this.buttonSaveRules.Size = new System.Drawing.Size(81, 23);
            this.buttonSaveRules.TabIndex = 67;
            this.buttonSaveRules.Text = "保存到本地";
            this.buttonSaveRules.UseVisualStyleBackColor = true;
            this.buttonSaveRules.Click += new System.EventHandler(this.buttonSaveRules_Click);
            // 
            // gridControlRules
            // 
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode3.RelationName = "Level3";
            this.gridControlRules.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2,
            gridLevelNode3});
            this.gridControlRules.Location = new System.Drawing.Point(0, 0);
            this.gridControlRules.MainView = this.gridViewRules;
            this.gridControlRules.Name = "gridControlRules";
            this.gridControlRules.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditGroupA,
            this.repositoryItemComboBoxSeq,
            this.repositoryItemTextEditGroupB,
            this.repositoryItemTextEditGroupC,
            this.repositoryItemTextEditTag1,
            this.repositoryItemTextEditTag2,
            this.repositoryItemTextEditID});
            this.gridControlRules.Size = new System.Drawing.Size(658, 251);
            this.gridControlRules.TabIndex = 70;
            this.gridControlRules.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRules});
            // 
            // gridViewRules
            // 
            this.gridViewRules.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.gridViewRules.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewRules.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.gridViewRules.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GroupA,
            this.GroupB,
            this.GroupC,
            this.Seq,
            this.Tag1,
            this.Tag2});
            this.gridViewRules.DetailTabHeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.gridViewRules.FixedLineWidth = 3;
            this.gridViewRules.GridControl = this.gridControlRules;
            this.gridViewRules.Name = "gridViewRules";
            this.gridViewRules.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewRules.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewRules.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewRules.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewRules.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewRules.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridViewRules.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewRules.OptionsView.ShowGroupPanel = false;
            this.gridViewRules.OptionsView.ShowIndicator = false;
            // 
            // GroupA
            // 
            this.GroupA.Caption = "元素A";
            this.GroupA.ColumnEdit = this.repositoryItemTextEditGroupA;
            this.GroupA.FieldName = "GroupA";
            this.GroupA.Name = "GroupA";
            this.GroupA.OptionsColumn.AllowMove = false;
            this.GroupA.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GroupA.OptionsFilter.AllowAutoFilter = false;
            this.GroupA.OptionsFilter.AllowFilter = false;
            this.GroupA.Visible = true;
            this.GroupA.VisibleIndex = 0;
            this.GroupA.Width = 99;
            // 
            // repositoryItemTextEditGroupA
            // 
            this.repositoryItemTextEditGroupA.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemTextEditGroupA.AutoHeight = false;
            this.repositoryItemTextEditGroupA.Name = "repositoryItemTextEditGroupA";
            // 
            // GroupB
            // 
            this.GroupB.Caption = "元素B";
            this.GroupB.ColumnEdit = this.repositoryItemTextEditGroupB;
            this.GroupB.FieldName = "GroupB";
            this.GroupB.Name = "GroupB";
            this.GroupB.OptionsColumn.AllowMove = false;
            this.GroupB.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GroupB.OptionsFilter.AllowAutoFilter = false;
            this.GroupB.OptionsFilter.AllowFilter = false;
            this.GroupB.Visible = true;
            this.GroupB.VisibleIndex = 1;
            this.GroupB.Width = 99;
            // 
            // repositoryItemTextEditGroupB
            // 
            this.repositoryItemTextEditGroupB.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemTextEditGroupB.AutoHeight = false;
            this.repositoryItemTextEditGroupB.Name = "repositoryItemTextEditGroupB";
            // 
            // GroupC
            // 
            this.GroupC.Caption = "元素C";
            this.GroupC.ColumnEdit = this.repositoryItemTextEditGroupC;
            this.GroupC.FieldName = "GroupC";
            this.GroupC.Name = "GroupC";
            this.GroupC.OptionsColumn.AllowMove = false;
            this.GroupC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GroupC.OptionsFilter.AllowAutoFilter = false;
            this.GroupC.OptionsFilter.AllowFilter = false;
            this.GroupC.Visible = true;
            this.GroupC.VisibleIndex = 2;
            this.GroupC.Width = 99;
            // 
            // repositoryItemTextEditGroupC
            // 
            this.repositoryItemTextEditGroupC.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemTextEditGroupC.AutoHeight = false;
            this.repositoryItemTextEditGroupC.Name = "repositoryItemTextEditGroupC";
            // 
            // Seq
            // 
            this.Seq.Caption = "顺序匹配";
            this.Seq.ColumnEdit = this.repositoryItemComboBoxSeq;
            this.Seq.FieldName = "Seq";
            this.Seq.Name = "Seq";
            this.Seq.OptionsColumn.AllowMove = false;
            this.Seq.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Seq.OptionsFilter.AllowAutoFilter = false;
            this.Seq.OptionsFilter.AllowFilter = false;
            this.Seq.Visible = true;
            this.Seq.VisibleIndex = 3;
            this.Seq.Width = 60;
            // 
            // repositoryItemComboBoxSeq
            // 
            this.repositoryItemComboBoxSeq.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemComboBoxSeq.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemComboBoxSeq.AutoHeight = false;
            this.repositoryItemComboBoxSeq.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxSeq.Items.AddRange(new object[] {
            "否",
            "是"});
            this.repositoryItemComboBoxSeq.Name = "repositoryItemComboBoxSeq";
            this.repositoryItemComboBoxSeq.NullValuePromptShowForEmptyValue = true;
            this.repositoryItemComboBoxSeq.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // Tag1
            // 
            this.Tag1.Caption = "一级标签";
            this.Tag1.ColumnEdit = this.repositoryItemTextEditTag1;
            this.Tag1.FieldName = "Tag1";
            this.Tag1.Name = "Tag1";
            this.Tag1.OptionsColumn.AllowMove = false;
            this.Tag1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Tag1.OptionsFilter.AllowAutoFilter = false;
            this.Tag1.OptionsFilter.AllowFilter = false;
            this.Tag1.Visible = true;
            this.Tag1.VisibleIndex = 4;
            this.Tag1.Width = 117;
            // 
            // repositoryItemTextEditTag1
            // 
            this.repositoryItemTextEditTag1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemTextEditTag1.AutoHeight = false;
            this.repositoryItemTextEditTag1.Name = "repositoryItemTextEditTag1";
            // 
            // Tag2
            // 
            this.Tag2.Caption = "二级标签";
            this.Tag2.ColumnEdit = this.repositoryItemTextEditTag2;
            this.Tag2.FieldName = "Tag2";
            this.Tag2.Name = "Tag2";
            this.Tag2.OptionsColumn.AllowMove = false;
            this.Tag2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Tag2.OptionsFilter.AllowAutoFilter = false;
            this.Tag2.OptionsFilter.AllowFilter = false;
            this.Tag2.Visible = true;
            this.Tag2.VisibleIndex = 5;
            this.Tag2.Width = 125;
            // 
            // repositoryItemTextEditTag2
            // 
            this.repositoryItemTextEditTag2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemTextEditTag2.AutoHeight = false;
            this.repositoryItemTextEditTag2.Name = "repositoryItemTextEditTag2";
            // 
            // repositoryItemTextEditID
            // 
            this.repositoryItemTextEditID.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemTextEditID.AutoHeight = false;
            this.repositoryItemTextEditID.Name = "repositoryItemTextEditID";
            // 
            // labelControlTips
            // 
            this.labelControlTips.Location = new System.Drawing.Point(5, 257);
            this.labelControlTips.Name = "labelControlTips";
            this.labelControlTips.Size = new System.Drawing.Size(401, 28);
            this.labelControlTips.TabIndex = 71;
            this.labelControlTips.Text = "小贴士：1. 输入多个词根时，用逗号隔开。\r\n            2. 顺序匹配=“是”，按顺序匹配；顺序匹配" +
    "=“否”，不按顺序匹配。";
            // 
            // buttonApplyRules
            // 
            this.buttonApplyRules.Location = new System.Drawing.Point(530, 262);
            this.buttonApplyRules.Name = "buttonApplyRules";
            this.buttonApplyRules.Size = new System.Drawing.Size(55, 23);
            this.buttonApplyRules.TabIndex = 72;
            this.buttonApplyRules.Text = "确定";
            this.buttonApplyRules.UseVisualStyleBackColor = true;
            this.buttonApplyRules.Click += new System.EventHandler(this.buttonApplyRules_Click);
            // 
            // FormRules
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(744, 298);
            this.Controls.Add(this.buttonApplyRules);
            this.Controls.Add(this.labelControlTips);
            this.Controls.Add(this.gridControlRules);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveRules);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonMoveDown);
            this.Controls.Add(this.buttonMoveUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormRules";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建和编辑规则";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditGroupA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditGroupB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditGroupC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxSeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditTag1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditTag2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSaveRules;
        public DevExpress.XtraGrid.GridControl gridControlRules;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRules;
        private DevExpress.XtraEditors.LabelControl labelControlTips;
        private DevExpress.XtraGrid.Columns.GridColumn GroupA;
        private DevExpress.XtraGrid.Columns.GridColumn GroupB;
        private DevExpress.XtraGrid.Columns.GridColumn GroupC;
        private DevExpress.XtraGrid.Columns.GridColumn Seq;
        private DevExpress.XtraGrid.Columns.GridColumn Tag1;
        private DevExpress.XtraGrid.Columns.GridColumn Tag2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditGroupA;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxSeq;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditID;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditGroupB;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditGroupC;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditTag1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditTag2;
        private System.Windows.Forms.Button buttonApplyRules;
        
    }
}

namespace NorraTor.DataViewer.Condition
{
    partial class RuleConditionControl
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblcopy = new System.Windows.Forms.Label();
            this.lbldel = new System.Windows.Forms.Label();
            this.lblSortIndex = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtvalue = new DevExpress.XtraEditors.TextEdit();
            this.cmbFilterOpr = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbFilterCol = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbTimeRange = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtvalue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterOpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterCol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeRange.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblcopy
            // 
            this.lblcopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lblcopy.AutoSize = true;
            this.lblcopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblcopy.Location = new System.Drawing.Point(448, 7);
            this.lblcopy.Name = "lblcopy";
            this.lblcopy.Size = new System.Drawing.Size(31, 13);
            this.lblcopy.TabIndex = 128;
            this.lblcopy.Text = "复制";
            this.lblcopy.Click += new System.EventHandler(this.lblcopy_Click);
            // 
            // lbldel
            // 
            this.lbldel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lbldel.AutoSize = true;
            this.lbldel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbldel.Location = new System.Drawing.Point(489, 7);
            this.lbldel.Name = "lbldel";
            this.lbldel.Size = new System.Drawing.Size(31, 13);
            this.lbldel.TabIndex = 129;
            this.lbldel.Text = "删除";
            this.lbldel.Click += new System.EventHandler(this.lbldel_Click_1);
            // 
            // lblSortIndex
            // 
            this.lblSortIndex.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSortIndex.Location = new System.Drawing.Point(0, 0);
            this.lblSortIndex.Name = "lblSortIndex";
            this.lblSortIndex.Size = new System.Drawing.Size(19, 27);
            this.lblSortIndex.TabIndex = 130;
            this.lblSortIndex.Text = "1.";
            this.lblSortIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbTimeRange);
            this.panel1.Controls.Add(this.cmbFilterCol);
            this.panel1.Controls.Add(this.cmbFilterOpr);
            this.panel1.Controls.Add(this.txtvalue);
            this.panel1.Controls.Add(this.lbldel);
            this.panel1.Controls.Add(this.lblcopy);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(19, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(558, 27);
            this.panel1.TabIndex = 131;
            // 
            // txtvalue
            // 
            this.txtvalue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.txtvalue.EditValue = "数值";
            this.txtvalue.Location = new System.Drawing.Point(311, 3);
            this.txtvalue.Name = "txtvalue";
            this.txtvalue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtvalue.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtvalue.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.txtvalue.Properties.Appearance.Options.UseBackColor = true;
            this.txtvalue.Properties.Appearance.Options.UseFont = true;
            this.txtvalue.Properties.Appearance.Options.UseForeColor = true;
            this.txtvalue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txtvalue.Size = new System.Drawing.Size(117, 20);
            this.txtvalue.TabIndex = 156;
            this.txtvalue.EditValueChanged += new System.EventHandler(this.txtvalue_Click);
            // 
            // cmbFilterOpr
            // 
            this.cmbFilterOpr.Location = new System.Drawing.Point(209, 3);
            this.cmbFilterOpr.Name = "cmbFilterOpr";
            this.cmbFilterOpr.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbFilterOpr.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.cmbFilterOpr.Properties.Appearance.Options.UseFont = true;
            this.cmbFilterOpr.Properties.Appearance.Options.UseForeColor = true;
            this.cmbFilterOpr.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbFilterOpr.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbFilterOpr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFilterOpr.Properties.NullText = "数值关系";
            this.cmbFilterOpr.Size = new System.Drawing.Size(101, 20);
            this.cmbFilterOpr.TabIndex = 168;
            // 
            // cmbFilterCol
            // 
            this.cmbFilterCol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbFilterCol.Location = new System.Drawing.Point(106, 3);
            this.cmbFilterCol.Name = "cmbFilterCol";
            this.cmbFilterCol.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbFilterCol.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.cmbFilterCol.Properties.Appearance.Options.UseFont = true;
            this.cmbFilterCol.Properties.Appearance.Options.UseForeColor = true;
            this.cmbFilterCol.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbFilterCol.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbFilterCol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFilterCol.Properties.NullText = "指标";
            this.cmbFilterCol.Size = new System.Drawing.Size(102, 20);
            this.cmbFilterCol.TabIndex = 169;
            this.cmbFilterCol.SelectedIndexChanged += new System.EventHandler(this.cmbFilterCol_SelectedIndexChanged);
            // 
            // cmbTimeRange
            // 
            this.cmbTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbTimeRange.Location = new System.Drawing.Point(3, 3);
            this.cmbTimeRange.Name = "cmbTimeRange";
            this.cmbTimeRange.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbTimeRange.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.cmbTimeRange.Properties.Appearance.Options.UseFont = true;
            this.cmbTimeRange.Properties.Appearance.Options.UseForeColor = true;
            this.cmbTimeRange.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbTimeRange.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbTimeRange.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTimeRange.Properties.NullText = "时间范围";
            this.cmbTimeRange.Size = new System.Drawing.Size(102, 20);
            this.cmbTimeRange.TabIndex = 170;
            // 
            // RuleConditionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblSortIndex);
            this.Name = "RuleConditionControl";
            this.Size = new System.Drawing.Size(577, 27);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtvalue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterOpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterCol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeRange.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    
        private System.Windows.Forms.Label lblcopy;
        private System.Windows.Forms.Label lbldel;
        private System.Windows.Forms.Label lblSortIndex;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.TextEdit txtvalue;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFilterCol;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFilterOpr;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTimeRange;
    }
}

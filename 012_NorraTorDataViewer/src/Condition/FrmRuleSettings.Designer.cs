namespace NorraTor.DataViewer.Condition
{
    partial class FrmRuleSettings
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRuleSettings));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panelCondition = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.radioAllConditions = new System.Windows.Forms.RadioButton();
            this.radioOneCondition = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.radioActivation = new System.Windows.Forms.RadioButton();
            this.radioPause = new System.Windows.Forms.RadioButton();
            this.radioBid = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnOK = new NorraTor.Controls.ImgButton();
            this.btncancel = new NorraTor.Controls.ImgButton();
            this.lblscoperange = new System.Windows.Forms.Label();
            this.btnModifyScope = new NorraTor.Controls.ImgButton();
            this.panelBig = new System.Windows.Forms.Panel();
            this.linkAdd = new System.Windows.Forms.LinkLabel();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.txtPercent = new DevExpress.XtraEditors.TextEdit();
            this.cmbplusminus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelBig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbplusminus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.Location = new System.Drawing.Point(16, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "规则名称：";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(0, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(605, 1);
            this.label2.TabIndex = 127;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label3.Location = new System.Drawing.Point(16, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 19);
            this.label3.TabIndex = 128;
            this.label3.Text = "应用范围：";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(0, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(605, 1);
            this.label4.TabIndex = 130;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label5.Location = new System.Drawing.Point(7, 1);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 19);
            this.label5.TabIndex = 131;
            this.label5.Text = "条件列表：";
            // 
            // panelCondition
            // 
            this.panelCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCondition.AutoScroll = true;
            this.panelCondition.Location = new System.Drawing.Point(2, 23);
            this.panelCondition.Name = "panelCondition";
            this.panelCondition.Size = new System.Drawing.Size(583, 112);
            this.panelCondition.TabIndex = 132;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Location = new System.Drawing.Point(0, 307);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(605, 1);
            this.label6.TabIndex = 133;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label7.Location = new System.Drawing.Point(16, 318);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 19);
            this.label7.TabIndex = 134;
            this.label7.Text = "满足：";
            // 
            // radioAllConditions
            // 
            this.radioAllConditions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioAllConditions.AutoSize = true;
            this.radioAllConditions.Checked = true;
            this.radioAllConditions.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radioAllConditions.Location = new System.Drawing.Point(9, 6);
            this.radioAllConditions.Name = "radioAllConditions";
            this.radioAllConditions.Size = new System.Drawing.Size(105, 23);
            this.radioAllConditions.TabIndex = 135;
            this.radioAllConditions.TabStop = true;
            this.radioAllConditions.Text = "以上所有条件";
            this.radioAllConditions.UseVisualStyleBackColor = true;
            // 
            // radioOneCondition
            // 
            this.radioOneCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioOneCondition.AutoSize = true;
            this.radioOneCondition.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radioOneCondition.Location = new System.Drawing.Point(120, 6);
            this.radioOneCondition.Name = "radioOneCondition";
            this.radioOneCondition.Size = new System.Drawing.Size(118, 23);
            this.radioOneCondition.TabIndex = 136;
            this.radioOneCondition.Text = "以上任一个条件";
            this.radioOneCondition.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label9.Location = new System.Drawing.Point(16, 350);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 19);
            this.label9.TabIndex = 138;
            this.label9.Text = "执行以下操作：";
            // 
            // radioActivation
            // 
            this.radioActivation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioActivation.AutoSize = true;
            this.radioActivation.Checked = true;
            this.radioActivation.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radioActivation.Location = new System.Drawing.Point(10, 10);
            this.radioActivation.Name = "radioActivation";
            this.radioActivation.Size = new System.Drawing.Size(53, 23);
            this.radioActivation.TabIndex = 139;
            this.radioActivation.TabStop = true;
            this.radioActivation.Text = "启用";
            this.radioActivation.UseVisualStyleBackColor = true;
            // 
            // radioPause
            // 
            this.radioPause.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioPause.AutoSize = true;
            this.radioPause.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radioPause.Location = new System.Drawing.Point(69, 10);
            this.radioPause.Name = "radioPause";
            this.radioPause.Size = new System.Drawing.Size(53, 23);
            this.radioPause.TabIndex = 140;
            this.radioPause.Text = "暂停";
            this.radioPause.UseVisualStyleBackColor = true;
            // 
            // radioBid
            // 
            this.radioBid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioBid.AutoSize = true;
            this.radioBid.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radioBid.Location = new System.Drawing.Point(128, 10);
            this.radioBid.Name = "radioBid";
            this.radioBid.Size = new System.Drawing.Size(53, 23);
            this.radioBid.TabIndex = 141;
            this.radioBid.Text = "调价";
            this.radioBid.UseVisualStyleBackColor = true;
            this.radioBid.CheckedChanged += new System.EventHandler(this.radioBid_CheckedChanged);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label10.Location = new System.Drawing.Point(281, 407);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(152, 17);
            this.label10.TabIndex = 144;
            this.label10.Text = "小贴士：填写数值或百分比";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.Controls.Add(this.radioBid);
            this.panel2.Controls.Add(this.radioPause);
            this.panel2.Controls.Add(this.radioActivation);
            this.panel2.Location = new System.Drawing.Point(10, 373);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(187, 39);
            this.panel2.TabIndex = 147;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.Controls.Add(this.radioOneCondition);
            this.panel3.Controls.Add(this.radioAllConditions);
            this.panel3.Location = new System.Drawing.Point(70, 311);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(262, 36);
            this.panel3.TabIndex = 148;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage")));
            this.btnOK.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Move")));
            this.btnOK.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Selected")));
            this.btnOK.ControlSize = new System.Drawing.Size(87, 26);
            this.btnOK.LeftImage = null;
            this.btnOK.LeftImage_Move = null;
            this.btnOK.LeftImage_Selected = null;
            this.btnOK.Location = new System.Drawing.Point(426, 432);
            this.btnOK.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOK.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOK.MainText = "确定";
            this.btnOK.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.MainTextPaddingLeft = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 146;
            this.btnOK.ThisControlSelected = false;
            this.btnOK.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOK_ControlSelected);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btncancel.BackColor = System.Drawing.Color.Transparent;
            this.btncancel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btncancel.BodyImage")));
            this.btncancel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btncancel.BodyImage_Move")));
            this.btncancel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btncancel.BodyImage_Selected")));
            this.btncancel.ControlSize = new System.Drawing.Size(87, 26);
            this.btncancel.LeftImage = null;
            this.btncancel.LeftImage_Move = null;
            this.btncancel.LeftImage_Selected = null;
            this.btncancel.Location = new System.Drawing.Point(514, 432);
            this.btncancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btncancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btncancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btncancel.MainText = "取消";
            this.btncancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btncancel.MainTextPaddingLeft = 0;
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(87, 26);
            this.btncancel.TabIndex = 145;
            this.btncancel.ThisControlSelected = false;
            this.btncancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btncancel_ControlSelected);
            // 
            // lblscoperange
            // 
            this.lblscoperange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblscoperange.AutoSize = true;
            this.lblscoperange.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblscoperange.Location = new System.Drawing.Point(82, 88);
            this.lblscoperange.Name = "lblscoperange";
            this.lblscoperange.Size = new System.Drawing.Size(165, 19);
            this.lblscoperange.TabIndex = 149;
            this.lblscoperange.Text = "同优化方案的应用范围设置";
            // 
            // btnModifyScope
            // 
            this.btnModifyScope.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnModifyScope.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModifyScope.BackColor = System.Drawing.Color.Transparent;
            this.btnModifyScope.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnModifyScope.BodyImage")));
            this.btnModifyScope.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnModifyScope.BodyImage_Move")));
            this.btnModifyScope.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnModifyScope.BodyImage_Selected")));
            this.btnModifyScope.ControlSize = new System.Drawing.Size(106, 26);
            this.btnModifyScope.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnModifyScope.LeftImage = null;
            this.btnModifyScope.LeftImage_Move = null;
            this.btnModifyScope.LeftImage_Selected = null;
            this.btnModifyScope.Location = new System.Drawing.Point(495, 85);
            this.btnModifyScope.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModifyScope.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnModifyScope.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnModifyScope.MainText = "更改应用范围";
            this.btnModifyScope.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnModifyScope.MainTextPaddingLeft = 0;
            this.btnModifyScope.Name = "btnModifyScope";
            this.btnModifyScope.Size = new System.Drawing.Size(106, 26);
            this.btnModifyScope.TabIndex = 150;
            this.btnModifyScope.ThisControlSelected = false;
            this.btnModifyScope.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnModifyScope_ControlSelected);
            // 
            // panelBig
            // 
            this.panelBig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBig.Controls.Add(this.linkAdd);
            this.panelBig.Controls.Add(this.label5);
            this.panelBig.Controls.Add(this.panelCondition);
            this.panelBig.Location = new System.Drawing.Point(8, 130);
            this.panelBig.Name = "panelBig";
            this.panelBig.Size = new System.Drawing.Size(588, 170);
            this.panelBig.TabIndex = 0;
            // 
            // linkAdd
            // 
            this.linkAdd.AutoSize = true;
            this.linkAdd.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkAdd.Location = new System.Drawing.Point(547, 140);
            this.linkAdd.Name = "linkAdd";
            this.linkAdd.Size = new System.Drawing.Size(35, 19);
            this.linkAdd.TabIndex = 0;
            this.linkAdd.TabStop = true;
            this.linkAdd.Text = "增加";
            this.linkAdd.Click += new System.EventHandler(this.linkAdd_Click);
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtName.Location = new System.Drawing.Point(86, 39);
            this.txtName.Name = "txtName";
            this.txtName.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtName.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtName.Properties.Appearance.Options.UseBackColor = true;
            this.txtName.Properties.Appearance.Options.UseFont = true;
            this.txtName.Properties.Appearance.Options.UseForeColor = true;
            this.txtName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txtName.Size = new System.Drawing.Size(149, 26);
            this.txtName.TabIndex = 151;
            // 
            // txtPercent
            // 
            this.txtPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPercent.Location = new System.Drawing.Point(284, 381);
            this.txtPercent.Name = "txtPercent";
            this.txtPercent.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtPercent.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtPercent.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtPercent.Properties.Appearance.Options.UseBackColor = true;
            this.txtPercent.Properties.Appearance.Options.UseFont = true;
            this.txtPercent.Properties.Appearance.Options.UseForeColor = true;
            this.txtPercent.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txtPercent.Size = new System.Drawing.Size(147, 26);
            this.txtPercent.TabIndex = 152;
            // 
            // cmbplusminus
            // 
            this.cmbplusminus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbplusminus.Location = new System.Drawing.Point(190, 381);
            this.cmbplusminus.Name = "cmbplusminus";
            this.cmbplusminus.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbplusminus.Properties.Appearance.Options.UseFont = true;
            this.cmbplusminus.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbplusminus.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbplusminus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbplusminus.Size = new System.Drawing.Size(93, 26);
            this.cmbplusminus.TabIndex = 168;
            // 
            // FrmRuleSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(603, 491);
            this.Controls.Add(this.cmbplusminus);
            this.Controls.Add(this.txtPercent);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnModifyScope);
            this.Controls.Add(this.lblscoperange);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelBig);
            this.FormText = "设置规则 ";
            this.Name = "FrmRuleSettings";
            this.Text = "设置规则 ";
            this.Load += new System.EventHandler(this.RuleSettings_Load);
            this.Controls.SetChildIndex(this.panelBig, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.btncancel, 0);
            this.Controls.SetChildIndex(this.lblscoperange, 0);
            this.Controls.SetChildIndex(this.btnModifyScope, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.txtPercent, 0);
            this.Controls.SetChildIndex(this.cmbplusminus, 0);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelBig.ResumeLayout(false);
            this.panelBig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbplusminus.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelCondition;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton radioAllConditions;
        private System.Windows.Forms.RadioButton radioOneCondition;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton radioActivation;
        private System.Windows.Forms.RadioButton radioPause;
        private System.Windows.Forms.RadioButton radioBid;
        private System.Windows.Forms.Label label10;
        private NorraTor.Controls.ImgButton btncancel;
        private NorraTor.Controls.ImgButton btnOK;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblscoperange;
        private NorraTor.Controls.ImgButton btnModifyScope;
        private System.Windows.Forms.Panel panelBig;
        private System.Windows.Forms.LinkLabel linkAdd;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.TextEdit txtPercent;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbplusminus;
    }
}

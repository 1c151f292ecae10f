namespace NorraTor.DataViewer.BatchOperate
{
    partial class FrmKWManagerSet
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKWManagerSet));
            this.chkGA = new System.Windows.Forms.CheckBox();
            this.chkAnG = new System.Windows.Forms.CheckBox();
            this.pnlTab = new System.Windows.Forms.Panel();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageGAAndAnG = new DevExpress.XtraTab.XtraTabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlDatasource = new System.Windows.Forms.Panel();
            this.chkcampaign = new System.Windows.Forms.CheckBox();
            this.chkcontent = new System.Windows.Forms.CheckBox();
            this.chkterm = new System.Windows.Forms.CheckBox();
            this.chkmedium = new System.Windows.Forms.CheckBox();
            this.chksource = new System.Windows.Forms.CheckBox();
            this.cmbname = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbcontent = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbword = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbmedium = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbsource = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.pageDefine = new DevExpress.XtraTab.XtraTabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_define_mobile = new DevExpress.XtraEditors.MemoEdit();
            this.txtdefine_pc = new DevExpress.XtraEditors.MemoEdit();
            this.llblDetail = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnsave = new NorraTor.Controls.ImgButton();
            this.btncancel = new NorraTor.Controls.ImgButton();
            this.radioGAAndAnG = new System.Windows.Forms.RadioButton();
            this.radioDefine = new System.Windows.Forms.RadioButton();
            this.mystery = new System.Windows.Forms.Panel();
            this.awesomeTimer = new System.Windows.Forms.Timer(this.components);
            this.chkisconvert = new System.Windows.Forms.CheckBox();
            this.pnlTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageGAAndAnG.SuspendLayout();
            this.pnlDatasource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbcontent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbmedium.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbsource.Properties)).BeginInit();
            this.pageDefine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_define_mobile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdefine_pc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkGA
            // 
            this.chkGA.AutoSize = true;
            this.chkGA.BackColor = System.Drawing.Color.Transparent;
            this.chkGA.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGA.Location = new System.Drawing.Point(144, 11);
            this.chkGA.Name = "chkGA";
            this.chkGA.Size = new System.Drawing.Size(107, 31);
            this.chkGA.TabIndex = 119;
            this.chkGA.Text = "GA追踪";
            this.chkGA.UseVisualStyleBackColor = false;
            this.chkGA.CheckedChanged += new System.EventHandler(this.chkGA_CheckedChanged);
            // 
            // chkAnG
            // 
            this.chkAnG.AutoSize = true;
            this.chkAnG.BackColor = System.Drawing.Color.Transparent;
            this.chkAnG.Checked = true;
            this.chkAnG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAnG.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAnG.Location = new System.Drawing.Point(15, 11);
            this.chkAnG.Name = "chkAnG";
            this.chkAnG.Size = new System.Drawing.Size(119, 31);
            this.chkAnG.TabIndex = 120;
            this.chkAnG.Text = "AnG追踪";
            this.chkAnG.UseVisualStyleBackColor = false;
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.tabControl);
            this.pnlTab.Location = new System.Drawing.Point(10, 62);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Size = new System.Drawing.Size(274, 297);
            this.pnlTab.TabIndex = 122;
            // 
            // tabControl
            // 
            this.tabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabControl.Appearance.Options.UseBackColor = true;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageGAAndAnG;
            this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl.Size = new System.Drawing.Size(274, 297);
            this.tabControl.TabIndex = 2;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageGAAndAnG,
            this.pageDefine});
            // 
            // pageGAAndAnG
            // 
            this.pageGAAndAnG.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.pageGAAndAnG.Controls.Add(this.label1);
            this.pageGAAndAnG.Controls.Add(this.chkAnG);
            this.pageGAAndAnG.Controls.Add(this.chkGA);
            this.pageGAAndAnG.Controls.Add(this.pnlDatasource);
            this.pageGAAndAnG.Name = "pageGAAndAnG";
            this.pageGAAndAnG.Size = new System.Drawing.Size(268, 291);
            this.pageGAAndAnG.TabStop = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(3, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(345, 20);
            this.label1.TabIndex = 129;
            this.label1.Text = "....................................................................................";
            // 
            // pnlDatasource
            // 
            this.pnlDatasource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatasource.BackColor = System.Drawing.Color.Transparent;
            this.pnlDatasource.Controls.Add(this.chkisconvert);
            this.pnlDatasource.Controls.Add(this.chkcampaign);
            this.pnlDatasource.Controls.Add(this.chkcontent);
            this.pnlDatasource.Controls.Add(this.chkterm);
            this.pnlDatasource.Controls.Add(this.chkmedium);
            this.pnlDatasource.Controls.Add(this.chksource);
            this.pnlDatasource.Controls.Add(this.cmbname);
            this.pnlDatasource.Controls.Add(this.cmbcontent);
            this.pnlDatasource.Controls.Add(this.cmbword);
            this.pnlDatasource.Controls.Add(this.cmbmedium);
            this.pnlDatasource.Controls.Add(this.cmbsource);
            this.pnlDatasource.Enabled = false;
            this.pnlDatasource.Location = new System.Drawing.Point(-1, 51);
            this.pnlDatasource.Name = "pnlDatasource";
            this.pnlDatasource.Size = new System.Drawing.Size(271, 237);
            this.pnlDatasource.TabIndex = 162;
            // 
            // chkcampaign
            // 
            this.chkcampaign.AutoSize = true;
            this.chkcampaign.BackColor = System.Drawing.Color.White;
            this.chkcampaign.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkcampaign.Location = new System.Drawing.Point(14, 147);
            this.chkcampaign.Name = "chkcampaign";
            this.chkcampaign.Size = new System.Drawing.Size(150, 31);
            this.chkcampaign.TabIndex = 171;
            this.chkcampaign.Text = "Campaign=";
            this.chkcampaign.UseVisualStyleBackColor = false;
            // 
            // chkcontent
            // 
            this.chkcontent.AutoSize = true;
            this.chkcontent.BackColor = System.Drawing.Color.White;
            this.chkcontent.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkcontent.Location = new System.Drawing.Point(14, 113);
            this.chkcontent.Name = "chkcontent";
            this.chkcontent.Size = new System.Drawing.Size(128, 31);
            this.chkcontent.TabIndex = 170;
            this.chkcontent.Text = "Content=";
            this.chkcontent.UseVisualStyleBackColor = false;
            // 
            // chkterm
            // 
            this.chkterm.AutoSize = true;
            this.chkterm.BackColor = System.Drawing.Color.White;
            this.chkterm.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkterm.Location = new System.Drawing.Point(14, 79);
            this.chkterm.Name = "chkterm";
            this.chkterm.Size = new System.Drawing.Size(102, 31);
            this.chkterm.TabIndex = 169;
            this.chkterm.Text = "Term=";
            this.chkterm.UseVisualStyleBackColor = false;
            // 
            // chkmedium
            // 
            this.chkmedium.AutoSize = true;
            this.chkmedium.BackColor = System.Drawing.Color.White;
            this.chkmedium.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkmedium.Location = new System.Drawing.Point(14, 45);
            this.chkmedium.Name = "chkmedium";
            this.chkmedium.Size = new System.Drawing.Size(133, 31);
            this.chkmedium.TabIndex = 168;
            this.chkmedium.Text = "Medium=";
            this.chkmedium.UseVisualStyleBackColor = false;
            // 
            // chksource
            // 
            this.chksource.AutoSize = true;
            this.chksource.BackColor = System.Drawing.Color.White;
            this.chksource.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chksource.Location = new System.Drawing.Point(14, 11);
            this.chksource.Name = "chksource";
            this.chksource.Size = new System.Drawing.Size(119, 31);
            this.chksource.TabIndex = 162;
            this.chksource.Text = "Source=";
            this.chksource.UseVisualStyleBackColor = false;
            // 
            // cmbname
            // 
            this.cmbname.Location = new System.Drawing.Point(114, 146);
            this.cmbname.Name = "cmbname";
            this.cmbname.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbname.Properties.Appearance.Options.UseFont = true;
            this.cmbname.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbname.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbname.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbname.Size = new System.Drawing.Size(134, 34);
            this.cmbname.TabIndex = 167;
            // 
            // cmbcontent
            // 
            this.cmbcontent.Location = new System.Drawing.Point(114, 112);
            this.cmbcontent.Name = "cmbcontent";
            this.cmbcontent.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbcontent.Properties.Appearance.Options.UseFont = true;
            this.cmbcontent.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbcontent.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbcontent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbcontent.Size = new System.Drawing.Size(134, 34);
            this.cmbcontent.TabIndex = 166;
            // 
            // cmbword
            // 
            this.cmbword.Location = new System.Drawing.Point(114, 78);
            this.cmbword.Name = "cmbword";
            this.cmbword.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbword.Properties.Appearance.Options.UseFont = true;
            this.cmbword.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbword.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbword.Size = new System.Drawing.Size(134, 34);
            this.cmbword.TabIndex = 165;
            // 
            // cmbmedium
            // 
            this.cmbmedium.Location = new System.Drawing.Point(114, 44);
            this.cmbmedium.Name = "cmbmedium";
            this.cmbmedium.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbmedium.Properties.Appearance.Options.UseFont = true;
            this.cmbmedium.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbmedium.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbmedium.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbmedium.Size = new System.Drawing.Size(134, 34);
            this.cmbmedium.TabIndex = 164;
            // 
            // cmbsource
            // 
            this.cmbsource.Location = new System.Drawing.Point(114, 10);
            this.cmbsource.Name = "cmbsource";
            this.cmbsource.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbsource.Properties.Appearance.Options.UseFont = true;
            this.cmbsource.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbsource.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbsource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbsource.Size = new System.Drawing.Size(134, 34);
            this.cmbsource.TabIndex = 163;
            // 
            // pageDefine
            // 
            this.pageDefine.Controls.Add(this.label4);
            this.pageDefine.Controls.Add(this.label2);
            this.pageDefine.Controls.Add(this.txt_define_mobile);
            this.pageDefine.Controls.Add(this.txtdefine_pc);
            this.pageDefine.Controls.Add(this.llblDetail);
            this.pageDefine.Controls.Add(this.label3);
            this.pageDefine.Name = "pageDefine";
            this.pageDefine.Size = new System.Drawing.Size(268, 291);
            this.pageDefine.TabStop = true;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(4, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 25);
            this.label4.TabIndex = 126;
            this.label4.Text = "移动端";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 25);
            this.label2.TabIndex = 125;
            this.label2.Text = "PC端";
            // 
            // txt_define_mobile
            // 
            this.txt_define_mobile.Location = new System.Drawing.Point(4, 139);
            this.txt_define_mobile.Name = "txt_define_mobile";
            this.txt_define_mobile.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txt_define_mobile.Properties.Appearance.Options.UseFont = true;
            this.txt_define_mobile.Size = new System.Drawing.Size(261, 62);
            this.txt_define_mobile.TabIndex = 124;
            // 
            // txtdefine_pc
            // 
            this.txtdefine_pc.Location = new System.Drawing.Point(5, 36);
            this.txtdefine_pc.Name = "txtdefine_pc";
            this.txtdefine_pc.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtdefine_pc.Properties.Appearance.Options.UseFont = true;
            this.txtdefine_pc.Size = new System.Drawing.Size(261, 62);
            this.txtdefine_pc.TabIndex = 121;
            // 
            // llblDetail
            // 
            this.llblDetail.AutoSize = true;
            this.llblDetail.BackColor = System.Drawing.Color.White;
            this.llblDetail.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llblDetail.Location = new System.Drawing.Point(48, 268);
            this.llblDetail.Name = "llblDetail";
            this.llblDetail.Size = new System.Drawing.Size(52, 27);
            this.llblDetail.TabIndex = 123;
            this.llblDetail.TabStop = true;
            this.llblDetail.Text = "详情";
            this.llblDetail.Click += new System.EventHandler(this.llblDetail_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(2, 212);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(269, 83);
            this.label3.TabIndex = 122;
            this.label3.Text = "可在自定义跟踪字符串中嵌入 {变量名} 的形式，在最终生成的跟踪URL中将被替换成相应的变量值(中文字符会强制转码)，其余格式则保留。";
            // 
            // btnsave
            // 
            this.btnsave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsave.BackColor = System.Drawing.Color.Transparent;
            this.btnsave.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage")));
            this.btnsave.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Move")));
            this.btnsave.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Selected")));
            this.btnsave.ControlSize = new System.Drawing.Size(87, 26);
            this.btnsave.LeftImage = null;
            this.btnsave.LeftImage_Move = null;
            this.btnsave.LeftImage_Selected = null;
            this.btnsave.Location = new System.Drawing.Point(109, 378);
            this.btnsave.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnsave.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnsave.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnsave.MainText = "确定";
            this.btnsave.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnsave.MainTextPaddingLeft = 0;
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(87, 26);
            this.btnsave.TabIndex = 124;
            this.btnsave.ThisControlSelected = false;
            this.btnsave.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnsave_ControlSelected);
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
            this.btncancel.Location = new System.Drawing.Point(197, 378);
            this.btncancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btncancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btncancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btncancel.MainText = "取消";
            this.btncancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btncancel.MainTextPaddingLeft = 0;
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(87, 26);
            this.btncancel.TabIndex = 128;
            this.btncancel.ThisControlSelected = false;
            this.btncancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btncancel_ControlSelected);
            // 
            // radioGAAndAnG
            // 
            this.radioGAAndAnG.AutoSize = true;
            this.radioGAAndAnG.Checked = true;
            this.radioGAAndAnG.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioGAAndAnG.Location = new System.Drawing.Point(26, 33);
            this.radioGAAndAnG.Name = "radioGAAndAnG";
            this.radioGAAndAnG.Size = new System.Drawing.Size(156, 31);
            this.radioGAAndAnG.TabIndex = 129;
            this.radioGAAndAnG.TabStop = true;
            this.radioGAAndAnG.Text = "AnG/GA追踪";
            this.radioGAAndAnG.UseVisualStyleBackColor = true;
            this.radioGAAndAnG.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // radioDefine
            // 
            this.radioDefine.AutoSize = true;
            this.radioDefine.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDefine.Location = new System.Drawing.Point(155, 33);
            this.radioDefine.Name = "radioDefine";
            this.radioDefine.Size = new System.Drawing.Size(137, 31);
            this.radioDefine.TabIndex = 130;
            this.radioDefine.TabStop = true;
            this.radioDefine.Text = "自定义追踪";
            this.radioDefine.UseVisualStyleBackColor = true;
            this.radioDefine.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // mystery
            // 
            this.mystery.BackColor = System.Drawing.Color.Transparent;
            this.mystery.Location = new System.Drawing.Point(3, 365);
            this.mystery.Name = "mystery";
            this.mystery.Size = new System.Drawing.Size(100, 36);
            this.mystery.TabIndex = 131;
            this.mystery.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mystery_MouseDown);
            this.mystery.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mystery_MouseUp);
            // 
            // awesomeTimer
            // 
            this.awesomeTimer.Interval = 7000;
            this.awesomeTimer.Tick += new System.EventHandler(this.awesomeTimer_Tick);
            // 
            // chkisconvert
            // 
            this.chkisconvert.AutoSize = true;
            this.chkisconvert.BackColor = System.Drawing.Color.White;
            this.chkisconvert.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkisconvert.ForeColor = System.Drawing.Color.Red;
            this.chkisconvert.Location = new System.Drawing.Point(14, 186);
            this.chkisconvert.Name = "chkisconvert";
            this.chkisconvert.Size = new System.Drawing.Size(380, 31);
            this.chkisconvert.TabIndex = 173;
            this.chkisconvert.Text = "勾选后文本信息中含空格自动转为%20";
            this.chkisconvert.UseVisualStyleBackColor = false;
            // 
            // FrmKWManagerSet
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(290, 437);
            this.Controls.Add(this.mystery);
            this.Controls.Add(this.radioDefine);
            this.Controls.Add(this.radioGAAndAnG);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.pnlTab);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormText = "设置跟踪信息";
            this.Name = "FrmKWManagerSet";
            this.Text = "设置跟踪信息";
            this.Load += new System.EventHandler(this.FrmKWManagerSet_Load);
            this.Controls.SetChildIndex(this.pnlTab, 0);
            this.Controls.SetChildIndex(this.btnsave, 0);
            this.Controls.SetChildIndex(this.btncancel, 0);
            this.Controls.SetChildIndex(this.radioGAAndAnG, 0);
            this.Controls.SetChildIndex(this.radioDefine, 0);
            this.Controls.SetChildIndex(this.mystery, 0);
            this.pnlTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageGAAndAnG.ResumeLayout(false);
            this.pageGAAndAnG.PerformLayout();
            this.pnlDatasource.ResumeLayout(false);
            this.pnlDatasource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbcontent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbmedium.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbsource.Properties)).EndInit();
            this.pageDefine.ResumeLayout(false);
            this.pageDefine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_define_mobile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdefine_pc.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkGA;
        private System.Windows.Forms.CheckBox chkAnG;
        private System.Windows.Forms.Panel pnlTab;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private NorraTor.Controls.ImgButton btnsave;
        private NorraTor.Controls.ImgButton btncancel;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTab.XtraTabPage pageGAAndAnG;
        private DevExpress.XtraTab.XtraTabPage pageDefine;
        private DevExpress.XtraEditors.MemoEdit txtdefine_pc;
        private System.Windows.Forms.RadioButton radioGAAndAnG;
        private System.Windows.Forms.RadioButton radioDefine;
        private System.Windows.Forms.Panel pnlDatasource;
        private System.Windows.Forms.CheckBox chkcampaign;
        private System.Windows.Forms.CheckBox chkcontent;
        private System.Windows.Forms.CheckBox chkterm;
        private System.Windows.Forms.CheckBox chkmedium;
        private System.Windows.Forms.CheckBox chksource;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbname;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbcontent;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbword;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbmedium;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbsource;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel llblDetail;
        private System.Windows.Forms.Panel mystery;
        private System.Windows.Forms.Timer awesomeTimer;
        private DevExpress.XtraEditors.MemoEdit txt_define_mobile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkisconvert;
    }
}

namespace NorraTor.DataViewer.SEMTool
{
    partial class SEMKR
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SEMKR));
            this.btnGetData = new NorraTor.Controls.ImgButton();
            this.txtNegativeWord = new System.Windows.Forms.TextBox();
            this.txtkeyword = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.link_selectAccount = new DevExpress.XtraEditors.HyperLinkEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoDevice = new DevExpress.XtraEditors.RadioGroup();
            this.label4 = new System.Windows.Forms.Label();
            this.lblAccName = new System.Windows.Forms.Label();
            this.btnNagetiveWords = new NorraTor.Controls.ImgButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkBaidu = new System.Windows.Forms.CheckBox();
            this.chkAG = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioBroadMatch = new System.Windows.Forms.RadioButton();
            this.radioPhraseMatch = new System.Windows.Forms.RadioButton();
            this.radioExactMatch = new System.Windows.Forms.RadioButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelRight = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnEmpty = new NorraTor.Controls.ImgButton();
            this.btnExcel = new NorraTor.Controls.ImgButton();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SeedWords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KeyWord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Searches = new DevExpress.XtraGrid.Columns.GridColumn();
            this.hot = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GroupLable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Source = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AVGCPC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.progressBar = new NorraTor.Controls.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.SuspendLayout();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.link_selectAccount.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoDevice.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnGetData
            // 
            this.btnGetData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetData.BackColor = System.Drawing.Color.Transparent;
            this.btnGetData.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnGetData.BodyImage")));
            this.btnGetData.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnGetData.BodyImage_Move")));
            this.btnGetData.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnGetData.BodyImage_Selected")));
            this.btnGetData.ControlSize = new System.Drawing.Size(87, 26);
            this.btnGetData.LeftImage = null;
            this.btnGetData.LeftImage_Move = null;
            this.btnGetData.LeftImage_Selected = null;
            this.btnGetData.Location = new System.Drawing.Point(185, 493);
            this.btnGetData.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetData.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGetData.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnGetData.MainText = "获取推荐";
            this.btnGetData.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetData.MainTextPaddingLeft = 0;
            this.btnGetData.Name = "btnGetData";
            this.btnGetData.Size = new System.Drawing.Size(87, 26);
            this.btnGetData.TabIndex = 98;
            this.btnGetData.ThisControlSelected = false;
            this.btnGetData.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnGetData_ControlSelected);
            // 
            // txtNegativeWord
            // 
            this.txtNegativeWord.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtNegativeWord.Location = new System.Drawing.Point(9, 361);
            this.txtNegativeWord.Multiline = true;
            this.txtNegativeWord.Name = "txtNegativeWord";
            this.txtNegativeWord.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNegativeWord.Size = new System.Drawing.Size(263, 93);
            this.txtNegativeWord.TabIndex = 2;
            // 
            // txtkeyword
            // 
            this.txtkeyword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtkeyword.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtkeyword.Location = new System.Drawing.Point(9, 71);
            this.txtkeyword.Multiline = true;
            this.txtkeyword.Name = "txtkeyword";
            this.txtkeyword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtkeyword.Size = new System.Drawing.Size(263, 139);
            this.txtkeyword.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(974, 473);
            this.splitContainer1.SplitterDistance = 282;
            this.splitContainer1.TabIndex = 104;
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.White;
            this.panelLeft.Controls.Add(this.link_selectAccount);
            this.panelLeft.Controls.Add(this.panel1);
            this.panelLeft.Controls.Add(this.label4);
            this.panelLeft.Controls.Add(this.btnGetData);
            this.panelLeft.Controls.Add(this.lblAccName);
            this.panelLeft.Controls.Add(this.btnNagetiveWords);
            this.panelLeft.Controls.Add(this.panel2);
            this.panelLeft.Controls.Add(this.label2);
            this.panelLeft.Controls.Add(this.label1);
            this.panelLeft.Controls.Add(this.label3);
            this.panelLeft.Controls.Add(this.radioBroadMatch);
            this.panelLeft.Controls.Add(this.txtkeyword);
            this.panelLeft.Controls.Add(this.txtNegativeWord);
            this.panelLeft.Controls.Add(this.radioPhraseMatch);
            this.panelLeft.Controls.Add(this.radioExactMatch);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(282, 524);
            this.panelLeft.TabIndex = 2;
            // 
            // link_selectAccount
            // 
            this.link_selectAccount.EditValue = "请选择账户";
            this.link_selectAccount.Location = new System.Drawing.Point(54, 16);
            this.link_selectAccount.Name = "link_selectAccount";
            this.link_selectAccount.Properties.AllowFocused = false;
            this.link_selectAccount.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.link_selectAccount.Properties.Appearance.Options.UseFont = true;
            this.link_selectAccount.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.link_selectAccount.Size = new System.Drawing.Size(228, 24);
            this.link_selectAccount.TabIndex = 176;
            this.link_selectAccount.Tag = "none";
            this.link_selectAccount.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.link_selectAccount_OpenLink);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rdoDevice);
            this.panel1.Location = new System.Drawing.Point(9, 301);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(261, 37);
            this.panel1.TabIndex = 171;
            // 
            // rdoDevice
            // 
            this.rdoDevice.EditValue = 0;
            this.rdoDevice.Location = new System.Drawing.Point(2, 1);
            this.rdoDevice.Name = "rdoDevice";
            this.rdoDevice.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoDevice.Properties.Appearance.Options.UseFont = true;
            this.rdoDevice.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdoDevice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "全设备"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "PC"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "移动")});
            this.rdoDevice.Size = new System.Drawing.Size(254, 33);
            this.rdoDevice.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label4.Location = new System.Drawing.Point(12, 279);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 19);
            this.label4.TabIndex = 170;
            this.label4.Text = "设备：";
            // 
            // lblAccName
            // 
            this.lblAccName.AutoSize = true;
            this.lblAccName.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblAccName.Location = new System.Drawing.Point(12, 19);
            this.lblAccName.Name = "lblAccName";
            this.lblAccName.Size = new System.Drawing.Size(35, 19);
            this.lblAccName.TabIndex = 114;
            this.lblAccName.Text = "账户";
            // 
            // btnNagetiveWords
            // 
            this.btnNagetiveWords.BackColor = System.Drawing.Color.Transparent;
            this.btnNagetiveWords.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnNagetiveWords.BodyImage")));
            this.btnNagetiveWords.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnNagetiveWords.BodyImage_Move")));
            this.btnNagetiveWords.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnNagetiveWords.BodyImage_Selected")));
            this.btnNagetiveWords.ControlSize = new System.Drawing.Size(106, 26);
            this.btnNagetiveWords.LeftImage = null;
            this.btnNagetiveWords.LeftImage_Move = null;
            this.btnNagetiveWords.LeftImage_Selected = null;
            this.btnNagetiveWords.Location = new System.Drawing.Point(9, 458);
            this.btnNagetiveWords.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNagetiveWords.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNagetiveWords.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnNagetiveWords.MainText = "应用否定词";
            this.btnNagetiveWords.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNagetiveWords.MainTextPaddingLeft = 0;
            this.btnNagetiveWords.Name = "btnNagetiveWords";
            this.btnNagetiveWords.Size = new System.Drawing.Size(106, 26);
            this.btnNagetiveWords.TabIndex = 112;
            this.btnNagetiveWords.ThisControlSelected = false;
            this.btnNagetiveWords.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnNagetiveWords_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.chkBaidu);
            this.panel2.Controls.Add(this.chkAG);
            this.panel2.Location = new System.Drawing.Point(9, 240);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(261, 37);
            this.panel2.TabIndex = 111;
            // 
            // chkBaidu
            // 
            this.chkBaidu.AutoSize = true;
            this.chkBaidu.Checked = true;
            this.chkBaidu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBaidu.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.chkBaidu.Location = new System.Drawing.Point(48, 10);
            this.chkBaidu.Name = "chkBaidu";
            this.chkBaidu.Size = new System.Drawing.Size(54, 23);
            this.chkBaidu.TabIndex = 105;
            this.chkBaidu.Text = "百度";
            this.chkBaidu.UseVisualStyleBackColor = true;
            // 
            // chkAG
            // 
            this.chkAG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAG.AutoSize = true;
            this.chkAG.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.chkAG.Location = new System.Drawing.Point(142, 10);
            this.chkAG.Name = "chkAG";
            this.chkAG.Size = new System.Drawing.Size(73, 23);
            this.chkAG.TabIndex = 106;
            this.chkAG.Text = "AG词库";
            this.chkAG.UseVisualStyleBackColor = true;
            this.chkAG.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.Location = new System.Drawing.Point(12, 218);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 19);
            this.label2.TabIndex = 110;
            this.label2.Text = "来源：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.Location = new System.Drawing.Point(12, 338);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 19);
            this.label1.TabIndex = 109;
            this.label1.Text = "否定词";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label3.Location = new System.Drawing.Point(12, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 19);
            this.label3.TabIndex = 108;
            this.label3.Text = "种子词";
            // 
            // radioBroadMatch
            // 
            this.radioBroadMatch.AutoSize = true;
            this.radioBroadMatch.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radioBroadMatch.Location = new System.Drawing.Point(79, 249);
            this.radioBroadMatch.Name = "radioBroadMatch";
            this.radioBroadMatch.Size = new System.Drawing.Size(53, 23);
            this.radioBroadMatch.TabIndex = 3;
            this.radioBroadMatch.Tag = "3";
            this.radioBroadMatch.Text = "广泛";
            this.radioBroadMatch.UseVisualStyleBackColor = true;
            this.radioBroadMatch.Visible = false;
            // 
            // radioPhraseMatch
            // 
            this.radioPhraseMatch.AutoSize = true;
            this.radioPhraseMatch.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radioPhraseMatch.Location = new System.Drawing.Point(142, 249);
            this.radioPhraseMatch.Name = "radioPhraseMatch";
            this.radioPhraseMatch.Size = new System.Drawing.Size(53, 23);
            this.radioPhraseMatch.TabIndex = 2;
            this.radioPhraseMatch.TabStop = true;
            this.radioPhraseMatch.Tag = "2";
            this.radioPhraseMatch.Text = "短语";
            this.radioPhraseMatch.UseVisualStyleBackColor = true;
            this.radioPhraseMatch.Visible = false;
            // 
            // radioExactMatch
            // 
            this.radioExactMatch.AutoSize = true;
            this.radioExactMatch.Checked = true;
            this.radioExactMatch.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radioExactMatch.Location = new System.Drawing.Point(16, 249);
            this.radioExactMatch.Name = "radioExactMatch";
            this.radioExactMatch.Size = new System.Drawing.Size(53, 23);
            this.radioExactMatch.TabIndex = 1;
            this.radioExactMatch.TabStop = true;
            this.radioExactMatch.Tag = "1";
            this.radioExactMatch.Text = "精确";
            this.radioExactMatch.UseVisualStyleBackColor = true;
            this.radioExactMatch.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "请选择您的账户.png");
            this.imageList1.Images.SetKeyName(1, "baidu.png");
            this.imageList1.Images.SetKeyName(2, "google.png");
            this.imageList1.Images.SetKeyName(3, "sogou.png");
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.panel3);
            this.panelRight.Controls.Add(this.grid);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(282, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(692, 524);
            this.panelRight.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.btnEmpty);
            this.panel3.Controls.Add(this.btnExcel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 487);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(692, 37);
            this.panel3.TabIndex = 101;
            // 
            // btnEmpty
            // 
            this.btnEmpty.BackColor = System.Drawing.Color.Transparent;
            this.btnEmpty.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnEmpty.BodyImage")));
            this.btnEmpty.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnEmpty.BodyImage_Move")));
            this.btnEmpty.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnEmpty.BodyImage_Selected")));
            this.btnEmpty.ControlSize = new System.Drawing.Size(106, 26);
            this.btnEmpty.LeftImage = null;
            this.btnEmpty.LeftImage_Move = null;
            this.btnEmpty.LeftImage_Selected = null;
            this.btnEmpty.Location = new System.Drawing.Point(0, 6);
            this.btnEmpty.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmpty.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEmpty.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnEmpty.MainText = "清空输入信息";
            this.btnEmpty.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEmpty.MainTextPaddingLeft = 0;
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.Size = new System.Drawing.Size(106, 26);
            this.btnEmpty.TabIndex = 101;
            this.btnEmpty.ThisControlSelected = false;
            this.btnEmpty.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnEmpty_ControlSelected);
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcel.BackColor = System.Drawing.Color.Transparent;
            this.btnExcel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnExcel.BodyImage")));
            this.btnExcel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExcel.BodyImage_Move")));
            this.btnExcel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExcel.BodyImage_Selected")));
            this.btnExcel.ControlSize = new System.Drawing.Size(87, 26);
            this.btnExcel.LeftImage = null;
            this.btnExcel.LeftImage_Move = null;
            this.btnExcel.LeftImage_Selected = null;
            this.btnExcel.Location = new System.Drawing.Point(602, 6);
            this.btnExcel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExcel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnExcel.MainText = "导出数据";
            this.btnExcel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExcel.MainTextPaddingLeft = 0;
            this.btnExcel.Margin = new System.Windows.Forms.Padding(4);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(87, 26);
            this.btnExcel.TabIndex = 100;
            this.btnExcel.ThisControlSelected = false;
            this.btnExcel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnExcel_Click);
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.First.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.grid.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid.EmbeddedNavigator.TextStringFormat = "{0}/{1}";
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MainView = this.gridView1;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(692, 487);
            this.grid.TabIndex = 103;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SeedWords,
            this.KeyWord,
            this.Searches,
            this.hot,
            this.GroupLable,
            this.Source,
            this.AVGCPC});
            this.gridView1.GridControl = this.grid;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // SeedWords
            // 
            this.SeedWords.Caption = "种子词";
            this.SeedWords.FieldName = "SeedWords";
            this.SeedWords.Name = "SeedWords";
            this.SeedWords.Visible = true;
            this.SeedWords.VisibleIndex = 0;
            // 
            // KeyWord
            // 
            this.KeyWord.Caption = "关键词";
            this.KeyWord.FieldName = "KeyWord";
            this.KeyWord.Name = "KeyWord";
            this.KeyWord.Visible = true;
            this.KeyWord.VisibleIndex = 1;
            // 
            // Searches
            // 
            this.Searches.Caption = "搜索量";
            this.Searches.FieldName = "Searches";
            this.Searches.Name = "Searches";
            this.Searches.Visible = true;
            this.Searches.VisibleIndex = 2;
            // 
            // hot
            // 
            this.hot.Caption = "热度";
            this.hot.DisplayFormat.FormatString = "0.00%";
            this.hot.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.hot.FieldName = "Hot";
            this.hot.GroupFormat.FormatString = "0.00%";
            this.hot.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.hot.Name = "hot";
            this.hot.Visible = true;
            this.hot.VisibleIndex = 3;
            // 
            // GroupLable
            // 
            this.GroupLable.Caption = "分组标签";
            this.GroupLable.FieldName = "GroupLable";
            this.GroupLable.Name = "GroupLable";
            this.GroupLable.Visible = true;
            this.GroupLable.VisibleIndex = 4;
            // 
            // Source
            // 
            this.Source.Caption = "来源";
            this.Source.FieldName = "Source";
            this.Source.Name = "Source";
            this.Source.Visible = true;
            this.Source.VisibleIndex = 5;
            // 
            // AVGCPC
            // 
            this.AVGCPC.Caption = "预估平均CPC";
            this.AVGCPC.FieldName = "AVGCPC";
            this.AVGCPC.Name = "AVGCPC";
            this.AVGCPC.Visible = true;
            this.AVGCPC.VisibleIndex = 6;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(232, 209);
            this.progressBar.Name = "progressBar";
            this.progressBar.PauseButtonVisible = false;
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 103;
            this.progressBar.Visible = false;
            // 
            // SEMKR
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Location = new System.Drawing.Point(283, 208);
            this.Name = "SEMKR";
            this.Size = new System.Drawing.Size(974, 524);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.link_selectAccount.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdoDevice.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private NorraTor.Controls.ImgButton btnGetData;
        private System.Windows.Forms.TextBox txtNegativeWord;
        private System.Windows.Forms.TextBox txtkeyword;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.CheckBox chkAG;
        private System.Windows.Forms.CheckBox chkBaidu;
        private System.Windows.Forms.RadioButton radioBroadMatch;
        private System.Windows.Forms.RadioButton radioPhraseMatch;
        private System.Windows.Forms.RadioButton radioExactMatch;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        private NorraTor.Controls.ImgButton btnExcel;
        private NorraTor.Controls.ImgButton btnEmpty;
        private NorraTor.Controls.ImgButton btnNagetiveWords;
        private System.Windows.Forms.Label lblAccName;
        private System.Windows.Forms.ImageList imageList1;
        private NorraTor.Controls.ProgressBar progressBar;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn SeedWords;
        private DevExpress.XtraGrid.Columns.GridColumn KeyWord;
        private DevExpress.XtraGrid.Columns.GridColumn Searches;
        private DevExpress.XtraGrid.Columns.GridColumn hot;
        private DevExpress.XtraGrid.Columns.GridColumn GroupLable;
        private DevExpress.XtraGrid.Columns.GridColumn Source;
        private DevExpress.XtraGrid.Columns.GridColumn AVGCPC;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.RadioGroup rdoDevice;
        private DevExpress.XtraEditors.HyperLinkEdit link_selectAccount;
    }
}

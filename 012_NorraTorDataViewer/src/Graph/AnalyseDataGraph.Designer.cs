namespace NorraTor.DataViewer.Graph
{
    partial class AnalyseDataGraph
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyseDataGraph));
            panelLeft = new System.Windows.Forms.Panel();
            accoutText = new DevExpress.XtraEditors.LabelControl();
            settingLinkLabel = new System.Windows.Forms.LinkLabel();
            deviceCmb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            label2 = new System.Windows.Forms.Label();
            linkRefresh = new System.Windows.Forms.LinkLabel();
            lblRange = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            btnReset = new NorraTor.Controls.ImgButton();
            timeEnd2 = new DevExpress.XtraEditors.DateEdit();
            label5 = new System.Windows.Forms.Label();
            timeEnd1 = new DevExpress.XtraEditors.DateEdit();
            label1 = new System.Windows.Forms.Label();
            btnCompare = new NorraTor.Controls.ImgButton();
            label3 = new System.Windows.Forms.Label();
            timeBegin2 = new DevExpress.XtraEditors.DateEdit();
            timeBegin1 = new DevExpress.XtraEditors.DateEdit();
            label4 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            cmbDataType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            accountListChooser = new NorraTor.DataViewer.DataViewer.Graph.AccountListControl();
            imageList1 = new System.Windows.Forms.ImageList(components);
            btnDown = new NorraTor.Controls.ImgButton();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tabGraph = new DevExpress.XtraTab.XtraTabControl();
            pageGraph = new DevExpress.XtraTab.XtraTabPage();
            agGraph = new NorraTor.Controls.Graph.AGLineGraph();
            lnkLblBack = new System.Windows.Forms.LinkLabel();
            lnkLblNext = new System.Windows.Forms.LinkLabel();
            lblPage = new System.Windows.Forms.Label();
            tabData = new DevExpress.XtraTab.XtraTabControl();
            pageOverAll = new DevExpress.XtraTab.XtraTabPage();
            gridAll = new DevExpress.XtraGrid.GridControl();
            bandedGridAllView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            col_all_grainName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_all_planName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_all_unitName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_all_account = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            pageAccount = new DevExpress.XtraTab.XtraTabPage();
            gridAccount = new DevExpress.XtraGrid.GridControl();
            bandedGridAccountView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            col_account_selected = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            chk_account_selected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            col_account_media = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            col_account_grainName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_account_planName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_account_unitName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_account_account = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            pagePlan = new DevExpress.XtraTab.XtraTabPage();
            gridPlan = new DevExpress.XtraGrid.GridControl();
            bandedGridPlanView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            col_plan_selected = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            col_plan_media = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_plan_account = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_plan_planName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_plan_unitName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_plan_grainName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            pageUnit = new DevExpress.XtraTab.XtraTabPage();
            gridUnit = new DevExpress.XtraGrid.GridControl();
            bandedGridUnitView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            col_unit_selected = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_unit_media = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_unit_account = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_unit_planName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_unit_unitName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_unit_grainName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            pageKeyword = new DevExpress.XtraTab.XtraTabPage();
            gridKeyword = new DevExpress.XtraGrid.GridControl();
            bandedGridKeywordView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            gridBand5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            col_keyword_selected = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_keyword_media = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_keyword_account = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_keyword_planName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_keyword_unitName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_keyword_grainName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_keyword_matchType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            pageCreative = new DevExpress.XtraTab.XtraTabPage();
            gridCreative = new DevExpress.XtraGrid.GridControl();
            bandedGridCreativeView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            col_creative_selected = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_creative_media = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_creative_account = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_creative_planName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_creative_unitName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_creative_grainName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_creative_description1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            col_creative_description2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            panel1 = new System.Windows.Forms.Panel();
            linkSetItem = new System.Windows.Forms.LinkLabel();
            cmbTop = new DevExpress.XtraEditors.ImageComboBoxEdit();
            progressBar = new NorraTor.Controls.ProgressBar();
            panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)deviceCmb.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)timeEnd2.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)timeEnd2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)timeEnd1.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)timeEnd1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)timeBegin2.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)timeBegin2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)timeBegin1.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)timeBegin1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbDataType.Properties).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabGraph).BeginInit();
            tabGraph.SuspendLayout();
            pageGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabData).BeginInit();
            tabData.SuspendLayout();
            pageOverAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridAll).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridAllView).BeginInit();
            pageAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridAccount).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridAccountView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chk_account_selected).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemImageComboBox1).BeginInit();
            pagePlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPlan).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridPlanView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            pageUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridUnit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridUnitView).BeginInit();
            pageKeyword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridKeyword).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridKeywordView).BeginInit();
            pageCreative.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCreative).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridCreativeView).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cmbTop.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelLeft
            // 
            panelLeft.Controls.Add(accoutText);
            panelLeft.Controls.Add(settingLinkLabel);
            panelLeft.Controls.Add(deviceCmb);
            panelLeft.Controls.Add(label2);
            panelLeft.Controls.Add(linkRefresh);
            panelLeft.Controls.Add(lblRange);
            panelLeft.Controls.Add(label9);
            panelLeft.Controls.Add(label8);
            panelLeft.Controls.Add(label7);
            panelLeft.Controls.Add(btnReset);
            panelLeft.Controls.Add(timeEnd2);
            panelLeft.Controls.Add(label5);
            panelLeft.Controls.Add(timeEnd1);
            panelLeft.Controls.Add(label1);
            panelLeft.Controls.Add(btnCompare);
            panelLeft.Controls.Add(label3);
            panelLeft.Controls.Add(timeBegin2);
            panelLeft.Controls.Add(timeBegin1);
            panelLeft.Controls.Add(label4);
            panelLeft.Controls.Add(label6);
            panelLeft.Controls.Add(cmbDataType);
            panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            panelLeft.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            panelLeft.Location = new System.Drawing.Point(0, 0);
            panelLeft.Name = "panelLeft";
            panelLeft.Size = new System.Drawing.Size(282, 529);
            panelLeft.TabIndex = 3;
            // 
            // accoutText
            // 
            accoutText.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            accoutText.Location = new System.Drawing.Point(100, 24);
            accoutText.Name = "accoutText";
            accoutText.Size = new System.Drawing.Size(56, 20);
            accoutText.TabIndex = 175;
            accoutText.Text = "所有账户";
            // 
            // settingLinkLabel
            // 
            settingLinkLabel.AutoSize = true;
            settingLinkLabel.Location = new System.Drawing.Point(229, 26);
            settingLinkLabel.Name = "settingLinkLabel";
            settingLinkLabel.Size = new System.Drawing.Size(35, 19);
            settingLinkLabel.TabIndex = 174;
            settingLinkLabel.TabStop = true;
            settingLinkLabel.Text = "设置";
            settingLinkLabel.LinkClicked += settingLinkLabel_LinkClicked;
            // 
            // deviceCmb
            // 
            deviceCmb.EditValue = ((short)2);
            deviceCmb.Location = new System.Drawing.Point(100, 89);
            deviceCmb.Name = "deviceCmb";
            deviceCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            deviceCmb.Properties.Appearance.Options.UseFont = true;
            deviceCmb.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            deviceCmb.Properties.AppearanceDropDown.Options.UseFont = true;
            deviceCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            deviceCmb.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem("PC端+移动端", (short)2, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("PC端", (short)0, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动端", (short)1, -1) });
            deviceCmb.Size = new System.Drawing.Size(168, 26);
            deviceCmb.TabIndex = 173;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            label2.Location = new System.Drawing.Point(30, 92);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(64, 19);
            label2.TabIndex = 172;
            label2.Text = "投放设备:";
            // 
            // linkRefresh
            // 
            linkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            linkRefresh.AutoSize = true;
            linkRefresh.Location = new System.Drawing.Point(3, 507);
            linkRefresh.Name = "linkRefresh";
            linkRefresh.Size = new System.Drawing.Size(108, 19);
            linkRefresh.TabIndex = 126;
            linkRefresh.TabStop = true;
            linkRefresh.Text = "加载近3个月数据";
            linkRefresh.LinkClicked += linkRefresh_LinkClicked;
            // 
            // lblRange
            // 
            lblRange.AutoSize = true;
            lblRange.BackColor = System.Drawing.Color.Transparent;
            lblRange.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            lblRange.Location = new System.Drawing.Point(30, 250);
            lblRange.Name = "lblRange";
            lblRange.Size = new System.Drawing.Size(61, 19);
            lblRange.TabIndex = 125;
            lblRange.Text = "时长：天";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            label9.Location = new System.Drawing.Point(30, 58);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(48, 19);
            label9.TabIndex = 124;
            label9.Text = "指标：";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            label8.Location = new System.Drawing.Point(100, 193);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(22, 19);
            label8.TabIndex = 123;
            label8.Text = "自";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            label7.Location = new System.Drawing.Point(100, 126);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(22, 19);
            label7.TabIndex = 122;
            label7.Text = "自";
            // 
            // btnReset
            // 
            btnReset.BackColor = System.Drawing.Color.Transparent;
            btnReset.BodyImage = (System.Drawing.Image)resources.GetObject("btnReset.BodyImage");
            btnReset.BodyImage_Move = (System.Drawing.Image)resources.GetObject("btnReset.BodyImage_Move");
            btnReset.BodyImage_Selected = (System.Drawing.Image)resources.GetObject("btnReset.BodyImage_Selected");
            btnReset.ControlSize = new System.Drawing.Size(87, 26);
            btnReset.LeftImage = null;
            btnReset.LeftImage_Move = null;
            btnReset.LeftImage_Selected = null;
            btnReset.Location = new System.Drawing.Point(157, 280);
            btnReset.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            btnReset.MainForeColor = System.Drawing.SystemColors.ControlText;
            btnReset.MainForeColor_Selected = System.Drawing.Color.Black;
            btnReset.MainText = "重设";
            btnReset.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnReset.MainTextPaddingLeft = 0;
            btnReset.Margin = new System.Windows.Forms.Padding(4);
            btnReset.Name = "btnReset";
            btnReset.Size = new System.Drawing.Size(87, 26);
            btnReset.TabIndex = 121;
            btnReset.Tag = "";
            btnReset.ThisControlSelected = false;
            btnReset.ControlSelected += btnReset_ControlSelected;
            // 
            // timeEnd2
            // 
            timeEnd2.EditValue = null;
            timeEnd2.Location = new System.Drawing.Point(138, 222);
            timeEnd2.Name = "timeEnd2";
            timeEnd2.Properties.AllowMouseWheel = false;
            timeEnd2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            timeEnd2.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            timeEnd2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            timeEnd2.Properties.Appearance.Options.UseFont = true;
            timeEnd2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            timeEnd2.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            timeEnd2.Size = new System.Drawing.Size(130, 26);
            timeEnd2.TabIndex = 146;
            timeEnd2.EditValueChanged += time_ValueChanged;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            label5.Location = new System.Drawing.Point(100, 225);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(22, 19);
            label5.TabIndex = 120;
            label5.Text = "至";
            // 
            // timeEnd1
            // 
            timeEnd1.EditValue = null;
            timeEnd1.Location = new System.Drawing.Point(138, 155);
            timeEnd1.Name = "timeEnd1";
            timeEnd1.Properties.AllowMouseWheel = false;
            timeEnd1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            timeEnd1.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            timeEnd1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            timeEnd1.Properties.Appearance.Options.UseFont = true;
            timeEnd1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            timeEnd1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            timeEnd1.Size = new System.Drawing.Size(130, 26);
            timeEnd1.TabIndex = 144;
            timeEnd1.EditValueChanged += time_ValueChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            label1.Location = new System.Drawing.Point(100, 159);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(22, 19);
            label1.TabIndex = 118;
            label1.Text = "至";
            // 
            // btnCompare
            // 
            btnCompare.BackColor = System.Drawing.Color.Transparent;
            btnCompare.BodyImage = (System.Drawing.Image)resources.GetObject("btnCompare.BodyImage");
            btnCompare.BodyImage_Move = (System.Drawing.Image)resources.GetObject("btnCompare.BodyImage_Move");
            btnCompare.BodyImage_Selected = (System.Drawing.Image)resources.GetObject("btnCompare.BodyImage_Selected");
            btnCompare.ControlSize = new System.Drawing.Size(87, 26);
            btnCompare.LeftImage = null;
            btnCompare.LeftImage_Move = null;
            btnCompare.LeftImage_Selected = null;
            btnCompare.Location = new System.Drawing.Point(28, 280);
            btnCompare.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            btnCompare.MainForeColor = System.Drawing.SystemColors.ControlText;
            btnCompare.MainForeColor_Selected = System.Drawing.Color.Black;
            btnCompare.MainText = "开始对比";
            btnCompare.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnCompare.MainTextPaddingLeft = 0;
            btnCompare.Margin = new System.Windows.Forms.Padding(4);
            btnCompare.Name = "btnCompare";
            btnCompare.Size = new System.Drawing.Size(87, 26);
            btnCompare.TabIndex = 116;
            btnCompare.Tag = "";
            btnCompare.ThisControlSelected = false;
            btnCompare.ControlSelected += btnCompare_ControlSelected;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            label3.Location = new System.Drawing.Point(30, 23);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(48, 19);
            label3.TabIndex = 114;
            label3.Text = "账户：";
            // 
            // timeBegin2
            // 
            timeBegin2.EditValue = null;
            timeBegin2.Location = new System.Drawing.Point(138, 189);
            timeBegin2.Name = "timeBegin2";
            timeBegin2.Properties.AllowMouseWheel = false;
            timeBegin2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            timeBegin2.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            timeBegin2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            timeBegin2.Properties.Appearance.Options.UseFont = true;
            timeBegin2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            timeBegin2.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            timeBegin2.Size = new System.Drawing.Size(130, 26);
            timeBegin2.TabIndex = 145;
            timeBegin2.EditValueChanged += time_ValueChanged;
            // 
            // timeBegin1
            // 
            timeBegin1.EditValue = null;
            timeBegin1.Location = new System.Drawing.Point(138, 123);
            timeBegin1.Name = "timeBegin1";
            timeBegin1.Properties.AllowMouseWheel = false;
            timeBegin1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            timeBegin1.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            timeBegin1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            timeBegin1.Properties.Appearance.Options.UseFont = true;
            timeBegin1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            timeBegin1.Properties.NullDate = new System.DateTime(2012, 7, 3, 10, 26, 3, 0);
            timeBegin1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            timeBegin1.Size = new System.Drawing.Size(130, 26);
            timeBegin1.TabIndex = 143;
            timeBegin1.EditValueChanged += time_ValueChanged;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.FromArgb(253, 143, 70);
            label4.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            label4.Location = new System.Drawing.Point(29, 126);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(59, 19);
            label4.TabIndex = 108;
            label4.Text = "时间段1:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = System.Drawing.Color.FromArgb(72, 218, 255);
            label6.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            label6.Location = new System.Drawing.Point(29, 193);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(59, 19);
            label6.TabIndex = 109;
            label6.Text = "时间段2:";
            // 
            // cmbDataType
            // 
            cmbDataType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cmbDataType.Location = new System.Drawing.Point(100, 55);
            cmbDataType.Name = "cmbDataType";
            cmbDataType.Properties.AllowMouseWheel = false;
            cmbDataType.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            cmbDataType.Properties.Appearance.Options.UseFont = true;
            cmbDataType.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            cmbDataType.Properties.AppearanceDropDown.Options.UseFont = true;
            cmbDataType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbDataType.Properties.NullText = "请选择图示对比指标";
            cmbDataType.Size = new System.Drawing.Size(168, 26);
            cmbDataType.TabIndex = 169;
            // 
            // accountListChooser
            // 
            accountListChooser.AllChooseAcc = "";
            accountListChooser.AllChooseAccid = "";
            accountListChooser.AutoSize = true;
            accountListChooser.BackColor = System.Drawing.Color.White;
            accountListChooser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            accountListChooser.Location = new System.Drawing.Point(74, 45);
            accountListChooser.Name = "accountListChooser";
            accountListChooser.Size = new System.Drawing.Size(421, 257);
            accountListChooser.TabIndex = 176;
            accountListChooser.Visible = false;
            // 
            // imageList1
            // 
            imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "请选择您的账户.png");
            imageList1.Images.SetKeyName(1, "baidu.png");
            imageList1.Images.SetKeyName(2, "google.png");
            imageList1.Images.SetKeyName(3, "sogou.png");
            imageList1.Images.SetKeyName(4, "qihoo.png");
            // 
            // btnDown
            // 
            btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnDown.AutoSize = true;
            btnDown.BackColor = System.Drawing.Color.Transparent;
            btnDown.BodyImage = (System.Drawing.Image)resources.GetObject("btnDown.BodyImage");
            btnDown.BodyImage_Move = (System.Drawing.Image)resources.GetObject("btnDown.BodyImage_Move");
            btnDown.BodyImage_Selected = (System.Drawing.Image)resources.GetObject("btnDown.BodyImage_Selected");
            btnDown.ControlSize = new System.Drawing.Size(87, 26);
            btnDown.Enabled = false;
            btnDown.LeftImage = null;
            btnDown.LeftImage_Move = null;
            btnDown.LeftImage_Selected = null;
            btnDown.Location = new System.Drawing.Point(650, 0);
            btnDown.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            btnDown.MainForeColor = System.Drawing.SystemColors.ControlText;
            btnDown.MainForeColor_Selected = System.Drawing.Color.Black;
            btnDown.MainText = "导出数据";
            btnDown.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnDown.MainTextPaddingLeft = 0;
            btnDown.Margin = new System.Windows.Forms.Padding(4);
            btnDown.Name = "btnDown";
            btnDown.Size = new System.Drawing.Size(87, 26);
            btnDown.TabIndex = 117;
            btnDown.Tag = "";
            btnDown.ThisControlSelected = false;
            btnDown.ControlSelected += btnDown_ControlSelected;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(282, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(tabGraph);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(lnkLblBack);
            splitContainer1.Panel2.Controls.Add(lnkLblNext);
            splitContainer1.Panel2.Controls.Add(lblPage);
            splitContainer1.Panel2.Controls.Add(tabData);
            splitContainer1.Panel2.Controls.Add(panel1);
            splitContainer1.Size = new System.Drawing.Size(740, 529);
            splitContainer1.SplitterDistance = 266;
            splitContainer1.TabIndex = 4;
            // 
            // tabGraph
            // 
            tabGraph.Appearance.BackColor = System.Drawing.Color.Transparent;
            tabGraph.Appearance.Options.UseBackColor = true;
            tabGraph.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
            tabGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            tabGraph.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            tabGraph.Location = new System.Drawing.Point(0, 0);
            tabGraph.Name = "tabGraph";
            tabGraph.SelectedTabPage = pageGraph;
            tabGraph.Size = new System.Drawing.Size(740, 266);
            tabGraph.TabIndex = 95;
            tabGraph.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { pageGraph });
            // 
            // pageGraph
            // 
            pageGraph.Controls.Add(agGraph);
            pageGraph.Name = "pageGraph";
            pageGraph.ShowCloseButton = DevExpress.Utils.DefaultBoolean.False;
            pageGraph.Size = new System.Drawing.Size(734, 237);
            pageGraph.TabStop = true;
            pageGraph.Tag = "graph";
            pageGraph.Text = "显示数据";
            // 
            // agGraph
            // 
            agGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            agGraph.EndValue = null;
            agGraph.IsCompareSetStyle = true;
            agGraph.IsEnableDrawFullRectangle = false;
            agGraph.IsEnableDrawRealRectangle = false;
            agGraph.Label = "小贴士:按住Shift键，可以拖动折线图，查看3个月内的数据";
            agGraph.LineVisible = false;
            agGraph.Location = new System.Drawing.Point(0, 0);
            agGraph.MaxValue = null;
            agGraph.MinValue = null;
            agGraph.Name = "agGraph";
            agGraph.Size = new System.Drawing.Size(734, 237);
            agGraph.StartValue = null;
            agGraph.TabIndex = 0;
            agGraph.Title = "";
            agGraph.XAxisType = ZedGraph.AxisType.Ordinal;
            agGraph.XTitle = "";
            agGraph.Y2Title = "";
            agGraph.YTitle = "";
            agGraph.CompareDataSetted += new Controls.Graph.AGLineGraph.CompareDataSettedEventHandler(agGraph_CompareDataSetted);
            // 
            // lnkLblBack
            // 
            lnkLblBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lnkLblBack.AutoSize = true;
            lnkLblBack.Location = new System.Drawing.Point(596, 33);
            lnkLblBack.Name = "lnkLblBack";
            lnkLblBack.Size = new System.Drawing.Size(41, 12);
            lnkLblBack.TabIndex = 122;
            lnkLblBack.TabStop = true;
            lnkLblBack.Text = "上一页";
            lnkLblBack.LinkClicked += lnkLblBack_LinkClicked;
            // 
            // lnkLblNext
            // 
            lnkLblNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lnkLblNext.AutoSize = true;
            lnkLblNext.Location = new System.Drawing.Point(690, 33);
            lnkLblNext.Name = "lnkLblNext";
            lnkLblNext.Size = new System.Drawing.Size(41, 12);
            lnkLblNext.TabIndex = 121;
            lnkLblNext.TabStop = true;
            lnkLblNext.Text = "下一页";
            lnkLblNext.LinkClicked += lnkLblNext_LinkClicked;
            // 
            // lblPage
            // 
            lblPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblPage.AutoSize = true;
            lblPage.Location = new System.Drawing.Point(646, 33);
            lblPage.Name = "lblPage";
            lblPage.Size = new System.Drawing.Size(23, 12);
            lblPage.TabIndex = 120;
            lblPage.Text = "1/1";
            // 
            // tabData
            // 
            tabData.Appearance.BackColor = System.Drawing.Color.Transparent;
            tabData.Appearance.Options.UseBackColor = true;
            tabData.Dock = System.Windows.Forms.DockStyle.Fill;
            tabData.Location = new System.Drawing.Point(0, 28);
            tabData.Name = "tabData";
            tabData.SelectedTabPage = pageOverAll;
            tabData.Size = new System.Drawing.Size(740, 231);
            tabData.TabIndex = 96;
            tabData.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { pageOverAll, pageAccount, pagePlan, pageUnit, pageKeyword, pageCreative });
            tabData.SelectedPageChanged += tabData_SelectedPageChanged;
            // 
            // pageOverAll
            // 
            pageOverAll.Controls.Add(gridAll);
            pageOverAll.Name = "pageOverAll";
            pageOverAll.Size = new System.Drawing.Size(734, 202);
            pageOverAll.TabStop = true;
            pageOverAll.Tag = "all";
            pageOverAll.Text = "总览";
            // 
            // gridAll
            // 
            gridAll.Dock = System.Windows.Forms.DockStyle.Fill;
            gridAll.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.First.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.Last.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.Next.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.Prev.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            gridAll.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridAll.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            gridAll.Location = new System.Drawing.Point(0, 0);
            gridAll.MainView = bandedGridAllView;
            gridAll.Name = "gridAll";
            gridAll.Size = new System.Drawing.Size(734, 202);
            gridAll.TabIndex = 166;
            gridAll.Tag = "all";
            gridAll.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { bandedGridAllView });
            // 
            // bandedGridAllView
            // 
            bandedGridAllView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBand1 });
            bandedGridAllView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] { col_all_grainName, col_all_planName, col_all_unitName, col_all_account });
            bandedGridAllView.GridControl = gridAll;
            bandedGridAllView.Name = "bandedGridAllView";
            bandedGridAllView.OptionsView.ShowBands = false;
            bandedGridAllView.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            gridBand1.Caption = "gridBand1";
            gridBand1.Name = "gridBand1";
            gridBand1.Width = 300;
            // 
            // col_all_grainName
            // 
            col_all_grainName.AppearanceHeader.Options.UseTextOptions = true;
            col_all_grainName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_all_grainName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_all_grainName.Caption = "账户";
            col_all_grainName.FieldName = "grainName";
            col_all_grainName.Name = "col_all_grainName";
            col_all_grainName.OptionsColumn.AllowEdit = false;
            col_all_grainName.OptionsColumn.AllowMove = false;
            col_all_grainName.OptionsColumn.AllowShowHide = false;
            col_all_grainName.Visible = true;
            // 
            // col_all_planName
            // 
            col_all_planName.AppearanceHeader.Options.UseTextOptions = true;
            col_all_planName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_all_planName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_all_planName.Caption = "planName";
            col_all_planName.FieldName = "planName";
            col_all_planName.Name = "col_all_planName";
            col_all_planName.OptionsColumn.AllowEdit = false;
            col_all_planName.OptionsColumn.AllowMove = false;
            col_all_planName.OptionsColumn.AllowShowHide = false;
            col_all_planName.Visible = true;
            // 
            // col_all_unitName
            // 
            col_all_unitName.AppearanceHeader.Options.UseTextOptions = true;
            col_all_unitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_all_unitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_all_unitName.Caption = "unitName";
            col_all_unitName.FieldName = "unitName";
            col_all_unitName.Name = "col_all_unitName";
            col_all_unitName.OptionsColumn.AllowEdit = false;
            col_all_unitName.OptionsColumn.AllowMove = false;
            col_all_unitName.OptionsColumn.AllowShowHide = false;
            col_all_unitName.Visible = true;
            // 
            // col_all_account
            // 
            col_all_account.AppearanceHeader.Options.UseTextOptions = true;
            col_all_account.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_all_account.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_all_account.Caption = "account";
            col_all_account.FieldName = "account";
            col_all_account.Name = "col_all_account";
            col_all_account.OptionsColumn.AllowEdit = false;
            col_all_account.OptionsColumn.AllowMove = false;
            col_all_account.OptionsColumn.AllowShowHide = false;
            col_all_account.Visible = true;
            // 
            // pageAccount
            // 
            pageAccount.Controls.Add(gridAccount);
            pageAccount.Name = "pageAccount";
            pageAccount.Size = new System.Drawing.Size(734, 202);
            pageAccount.TabStop = true;
            pageAccount.Tag = "account";
            pageAccount.Text = "账户";
            // 
            // gridAccount
            // 
            gridAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            gridAccount.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.First.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.Last.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.Next.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.Prev.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            gridAccount.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridAccount.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            gridAccount.Location = new System.Drawing.Point(0, 0);
            gridAccount.MainView = bandedGridAccountView;
            gridAccount.Name = "gridAccount";
            gridAccount.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { chk_account_selected, repositoryItemImageComboBox1 });
            gridAccount.Size = new System.Drawing.Size(734, 202);
            gridAccount.TabIndex = 169;
            gridAccount.Tag = "account";
            gridAccount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { bandedGridAccountView });
            // 
            // bandedGridAccountView
            // 
            bandedGridAccountView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBand2 });
            bandedGridAccountView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] { col_account_selected, col_account_media, col_account_grainName, col_account_planName, col_account_unitName, col_account_account });
            bandedGridAccountView.GridControl = gridAccount;
            bandedGridAccountView.Name = "bandedGridAccountView";
            bandedGridAccountView.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand2
            // 
            gridBand2.Caption = "gridBand1";
            gridBand2.Name = "gridBand2";
            gridBand2.Width = 410;
            // 
            // col_account_selected
            // 
            col_account_selected.AppearanceHeader.Options.UseTextOptions = true;
            col_account_selected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_account_selected.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_account_selected.Caption = "选择";
            col_account_selected.ColumnEdit = chk_account_selected;
            col_account_selected.FieldName = "selected";
            col_account_selected.Name = "col_account_selected";
            col_account_selected.OptionsColumn.AllowMove = false;
            col_account_selected.OptionsColumn.AllowShowHide = false;
            col_account_selected.Visible = true;
            // 
            // chk_account_selected
            // 
            chk_account_selected.Name = "chk_account_selected";
            chk_account_selected.ValueChecked = 1;
            chk_account_selected.ValueUnchecked = 0;
            chk_account_selected.CheckedChanged += chk_selected_CheckedChanged;
            // 
            // col_account_media
            // 
            col_account_media.AppearanceHeader.Options.UseTextOptions = true;
            col_account_media.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_account_media.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_account_media.Caption = "媒体";
            col_account_media.ColumnEdit = repositoryItemImageComboBox1;
            col_account_media.FieldName = "media";
            col_account_media.Name = "col_account_media";
            col_account_media.OptionsColumn.AllowEdit = false;
            col_account_media.OptionsColumn.AllowMove = false;
            col_account_media.OptionsColumn.AllowShowHide = false;
            col_account_media.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            col_account_media.Visible = true;
            col_account_media.Width = 35;
            // 
            // repositoryItemImageComboBox1
            // 
            repositoryItemImageComboBox1.AutoHeight = false;
            repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem("百度", 1, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("谷歌", 2, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("搜狗", 3, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("360", 10, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("神马", 15, -1) });
            repositoryItemImageComboBox1.LargeImages = imageList1;
            repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // col_account_grainName
            // 
            col_account_grainName.AppearanceHeader.Options.UseTextOptions = true;
            col_account_grainName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_account_grainName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_account_grainName.Caption = "账户";
            col_account_grainName.FieldName = "grainName";
            col_account_grainName.Name = "col_account_grainName";
            col_account_grainName.OptionsColumn.AllowEdit = false;
            col_account_grainName.OptionsColumn.AllowMove = false;
            col_account_grainName.OptionsColumn.AllowShowHide = false;
            col_account_grainName.Visible = true;
            // 
            // col_account_planName
            // 
            col_account_planName.AppearanceHeader.Options.UseTextOptions = true;
            col_account_planName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_account_planName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_account_planName.Caption = "planName";
            col_account_planName.FieldName = "planName";
            col_account_planName.Name = "col_account_planName";
            col_account_planName.OptionsColumn.AllowEdit = false;
            col_account_planName.OptionsColumn.AllowMove = false;
            col_account_planName.OptionsColumn.AllowShowHide = false;
            col_account_planName.Visible = true;
            // 
            // col_account_unitName
            // 
            col_account_unitName.AppearanceHeader.Options.UseTextOptions = true;
            col_account_unitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_account_unitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_account_unitName.Caption = "unitName";
            col_account_unitName.FieldName = "unitName";
            col_account_unitName.Name = "col_account_unitName";
            col_account_unitName.OptionsColumn.AllowEdit = false;
            col_account_unitName.OptionsColumn.AllowMove = false;
            col_account_unitName.OptionsColumn.AllowShowHide = false;
            col_account_unitName.Visible = true;
            // 
            // col_account_account
            // 
            col_account_account.AppearanceHeader.Options.UseTextOptions = true;
            col_account_account.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_account_account.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_account_account.Caption = "account";
            col_account_account.FieldName = "account";
            col_account_account.Name = "col_account_account";
            col_account_account.OptionsColumn.AllowEdit = false;
            col_account_account.OptionsColumn.AllowMove = false;
            col_account_account.OptionsColumn.AllowShowHide = false;
            col_account_account.Visible = true;
            // 
            // pagePlan
            // 
            pagePlan.Controls.Add(gridPlan);
            pagePlan.Name = "pagePlan";
            pagePlan.Size = new System.Drawing.Size(734, 202);
            pagePlan.TabStop = true;
            pagePlan.Tag = "plan";
            pagePlan.Text = "计划";
            // 
            // gridPlan
            // 
            gridPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            gridPlan.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.First.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.Last.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.Next.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.Prev.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            gridPlan.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridPlan.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            gridPlan.Location = new System.Drawing.Point(0, 0);
            gridPlan.MainView = bandedGridPlanView;
            gridPlan.Name = "gridPlan";
            gridPlan.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1 });
            gridPlan.Size = new System.Drawing.Size(734, 202);
            gridPlan.TabIndex = 170;
            gridPlan.Tag = "plan";
            gridPlan.UseEmbeddedNavigator = true;
            gridPlan.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { bandedGridPlanView });
            // 
            // bandedGridPlanView
            // 
            bandedGridPlanView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBand3 });
            bandedGridPlanView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] { col_plan_selected, col_plan_media, col_plan_account, col_plan_planName, col_plan_unitName, col_plan_grainName });
            bandedGridPlanView.GridControl = gridPlan;
            bandedGridPlanView.Name = "bandedGridPlanView";
            bandedGridPlanView.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand3
            // 
            gridBand3.Caption = "gridBand1";
            gridBand3.Name = "gridBand3";
            gridBand3.Width = 410;
            // 
            // col_plan_selected
            // 
            col_plan_selected.AppearanceHeader.Options.UseTextOptions = true;
            col_plan_selected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_plan_selected.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_plan_selected.Caption = "选择";
            col_plan_selected.ColumnEdit = repositoryItemCheckEdit1;
            col_plan_selected.FieldName = "selected";
            col_plan_selected.Name = "col_plan_selected";
            col_plan_selected.OptionsColumn.AllowMove = false;
            col_plan_selected.OptionsColumn.AllowShowHide = false;
            col_plan_selected.Visible = true;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.ValueChecked = 1;
            repositoryItemCheckEdit1.ValueUnchecked = 0;
            repositoryItemCheckEdit1.CheckedChanged += chk_selected_CheckedChanged;
            // 
            // col_plan_media
            // 
            col_plan_media.AppearanceHeader.Options.UseTextOptions = true;
            col_plan_media.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_plan_media.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_plan_media.Caption = "媒体";
            col_plan_media.ColumnEdit = repositoryItemImageComboBox1;
            col_plan_media.FieldName = "media";
            col_plan_media.Name = "col_plan_media";
            col_plan_media.OptionsColumn.AllowEdit = false;
            col_plan_media.OptionsColumn.AllowMove = false;
            col_plan_media.OptionsColumn.AllowShowHide = false;
            col_plan_media.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            col_plan_media.Visible = true;
            col_plan_media.Width = 35;
            // 
            // col_plan_account
            // 
            col_plan_account.AppearanceHeader.Options.UseTextOptions = true;
            col_plan_account.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_plan_account.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_plan_account.Caption = "账户";
            col_plan_account.FieldName = "account";
            col_plan_account.Name = "col_plan_account";
            col_plan_account.OptionsColumn.AllowEdit = false;
            col_plan_account.OptionsColumn.AllowMove = false;
            col_plan_account.OptionsColumn.AllowShowHide = false;
            col_plan_account.Visible = true;
            // 
            // col_plan_planName
            // 
            col_plan_planName.AppearanceHeader.Options.UseTextOptions = true;
            col_plan_planName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_plan_planName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_plan_planName.Caption = "计划";
            col_plan_planName.FieldName = "planName";
            col_plan_planName.Name = "col_plan_planName";
            col_plan_planName.OptionsColumn.AllowEdit = false;
            col_plan_planName.OptionsColumn.AllowMove = false;
            col_plan_planName.OptionsColumn.AllowShowHide = false;
            col_plan_planName.Visible = true;
            // 
            // col_plan_unitName
            // 
            col_plan_unitName.AppearanceHeader.Options.UseTextOptions = true;
            col_plan_unitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_plan_unitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_plan_unitName.Caption = "单元";
            col_plan_unitName.FieldName = "unitName";
            col_plan_unitName.Name = "col_plan_unitName";
            col_plan_unitName.OptionsColumn.AllowEdit = false;
            col_plan_unitName.OptionsColumn.AllowMove = false;
            col_plan_unitName.OptionsColumn.AllowShowHide = false;
            col_plan_unitName.Visible = true;
            // 
            // col_plan_grainName
            // 
            col_plan_grainName.AppearanceHeader.Options.UseTextOptions = true;
            col_plan_grainName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_plan_grainName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_plan_grainName.Caption = "计划";
            col_plan_grainName.FieldName = "grainName";
            col_plan_grainName.Name = "col_plan_grainName";
            col_plan_grainName.OptionsColumn.AllowEdit = false;
            col_plan_grainName.OptionsColumn.AllowMove = false;
            col_plan_grainName.OptionsColumn.AllowShowHide = false;
            col_plan_grainName.Visible = true;
            // 
            // pageUnit
            // 
            pageUnit.Controls.Add(gridUnit);
            pageUnit.Name = "pageUnit";
            pageUnit.Size = new System.Drawing.Size(734, 202);
            pageUnit.TabStop = true;
            pageUnit.Tag = "unit";
            pageUnit.Text = "单元";
            // 
            // gridUnit
            // 
            gridUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            gridUnit.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.First.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.Last.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.Next.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.Prev.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            gridUnit.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridUnit.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            gridUnit.Location = new System.Drawing.Point(0, 0);
            gridUnit.MainView = bandedGridUnitView;
            gridUnit.Name = "gridUnit";
            gridUnit.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1 });
            gridUnit.Size = new System.Drawing.Size(734, 202);
            gridUnit.TabIndex = 171;
            gridUnit.Tag = "unit";
            gridUnit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { bandedGridUnitView });
            // 
            // bandedGridUnitView
            // 
            bandedGridUnitView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBand4 });
            bandedGridUnitView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] { col_unit_selected, col_unit_media, col_unit_account, col_unit_planName, col_unit_unitName, col_unit_grainName });
            bandedGridUnitView.GridControl = gridUnit;
            bandedGridUnitView.Name = "bandedGridUnitView";
            bandedGridUnitView.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand4
            // 
            gridBand4.Caption = "gridBand1";
            gridBand4.Name = "gridBand4";
            gridBand4.Width = 410;
            // 
            // col_unit_selected
            // 
            col_unit_selected.AppearanceHeader.Options.UseTextOptions = true;
            col_unit_selected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_unit_selected.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_unit_selected.Caption = "选择";
            col_unit_selected.ColumnEdit = repositoryItemCheckEdit1;
            col_unit_selected.FieldName = "selected";
            col_unit_selected.Name = "col_unit_selected";
            col_unit_selected.OptionsColumn.AllowMove = false;
            col_unit_selected.OptionsColumn.AllowShowHide = false;
            col_unit_selected.Visible = true;
            // 
            // col_unit_media
            // 
            col_unit_media.AppearanceHeader.Options.UseTextOptions = true;
            col_unit_media.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_unit_media.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_unit_media.Caption = "媒体";
            col_unit_media.ColumnEdit = repositoryItemImageComboBox1;
            col_unit_media.FieldName = "media";
            col_unit_media.Name = "col_unit_media";
            col_unit_media.OptionsColumn.AllowEdit = false;
            col_unit_media.OptionsColumn.AllowMove = false;
            col_unit_media.OptionsColumn.AllowShowHide = false;
            col_unit_media.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            col_unit_media.Visible = true;
            col_unit_media.Width = 35;
            // 
            // col_unit_account
            // 
            col_unit_account.AppearanceHeader.Options.UseTextOptions = true;
            col_unit_account.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_unit_account.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_unit_account.Caption = "账户";
            col_unit_account.FieldName = "account";
            col_unit_account.Name = "col_unit_account";
            col_unit_account.OptionsColumn.AllowEdit = false;
            col_unit_account.OptionsColumn.AllowMove = false;
            col_unit_account.OptionsColumn.AllowShowHide = false;
            col_unit_account.Visible = true;
            // 
            // col_unit_planName
            // 
            col_unit_planName.AppearanceHeader.Options.UseTextOptions = true;
            col_unit_planName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_unit_planName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_unit_planName.Caption = "计划";
            col_unit_planName.FieldName = "planName";
            col_unit_planName.Name = "col_unit_planName";
            col_unit_planName.OptionsColumn.AllowEdit = false;
            col_unit_planName.OptionsColumn.AllowMove = false;
            col_unit_planName.OptionsColumn.AllowShowHide = false;
            col_unit_planName.Visible = true;
            // 
            // col_unit_unitName
            // 
            col_unit_unitName.AppearanceHeader.Options.UseTextOptions = true;
            col_unit_unitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_unit_unitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_unit_unitName.Caption = "单元";
            col_unit_unitName.FieldName = "unitName";
            col_unit_unitName.Name = "col_unit_unitName";
            col_unit_unitName.OptionsColumn.AllowEdit = false;
            col_unit_unitName.OptionsColumn.AllowMove = false;
            col_unit_unitName.OptionsColumn.AllowShowHide = false;
            col_unit_unitName.Visible = true;
            // 
            // col_unit_grainName
            // 
            col_unit_grainName.AppearanceHeader.Options.UseTextOptions = true;
            col_unit_grainName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_unit_grainName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_unit_grainName.Caption = "单元";
            col_unit_grainName.FieldName = "grainName";
            col_unit_grainName.Name = "col_unit_grainName";
            col_unit_grainName.OptionsColumn.AllowEdit = false;
            col_unit_grainName.OptionsColumn.AllowMove = false;
            col_unit_grainName.OptionsColumn.AllowShowHide = false;
            col_unit_grainName.Visible = true;
            // 
            // pageKeyword
            // 
            pageKeyword.Controls.Add(gridKeyword);
            pageKeyword.Name = "pageKeyword";
            pageKeyword.Size = new System.Drawing.Size(734, 202);
            pageKeyword.TabStop = true;
            pageKeyword.Tag = "keyword";
            pageKeyword.Text = "关键词";
            // 
            // gridKeyword
            // 
            gridKeyword.Dock = System.Windows.Forms.DockStyle.Fill;
            gridKeyword.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.First.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.Last.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.Next.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.Prev.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            gridKeyword.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridKeyword.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            gridKeyword.Location = new System.Drawing.Point(0, 0);
            gridKeyword.MainView = bandedGridKeywordView;
            gridKeyword.Name = "gridKeyword";
            gridKeyword.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1 });
            gridKeyword.Size = new System.Drawing.Size(734, 202);
            gridKeyword.TabIndex = 172;
            gridKeyword.Tag = "keyword";
            gridKeyword.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { bandedGridKeywordView });
            // 
            // bandedGridKeywordView
            // 
            bandedGridKeywordView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBand5 });
            bandedGridKeywordView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] { col_keyword_selected, col_keyword_media, col_keyword_account, col_keyword_planName, col_keyword_unitName, col_keyword_grainName, col_keyword_matchType });
            bandedGridKeywordView.GridControl = gridKeyword;
            bandedGridKeywordView.Name = "bandedGridKeywordView";
            bandedGridKeywordView.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand5
            // 
            gridBand5.Caption = "gridBand1";
            gridBand5.Name = "gridBand5";
            gridBand5.Width = 410;
            // 
            // col_keyword_selected
            // 
            col_keyword_selected.AppearanceHeader.Options.UseTextOptions = true;
            col_keyword_selected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_keyword_selected.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_keyword_selected.Caption = "选择";
            col_keyword_selected.ColumnEdit = repositoryItemCheckEdit1;
            col_keyword_selected.FieldName = "selected";
            col_keyword_selected.Name = "col_keyword_selected";
            col_keyword_selected.OptionsColumn.AllowMove = false;
            col_keyword_selected.OptionsColumn.AllowShowHide = false;
            col_keyword_selected.Visible = true;
            // 
            // col_keyword_media
            // 
            col_keyword_media.AppearanceHeader.Options.UseTextOptions = true;
            col_keyword_media.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_keyword_media.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_keyword_media.Caption = "媒体";
            col_keyword_media.ColumnEdit = repositoryItemImageComboBox1;
            col_keyword_media.FieldName = "media";
            col_keyword_media.Name = "col_keyword_media";
            col_keyword_media.OptionsColumn.AllowEdit = false;
            col_keyword_media.OptionsColumn.AllowMove = false;
            col_keyword_media.OptionsColumn.AllowShowHide = false;
            col_keyword_media.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            col_keyword_media.Visible = true;
            col_keyword_media.Width = 35;
            // 
            // col_keyword_account
            // 
            col_keyword_account.AppearanceHeader.Options.UseTextOptions = true;
            col_keyword_account.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_keyword_account.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_keyword_account.Caption = "账户";
            col_keyword_account.FieldName = "account";
            col_keyword_account.Name = "col_keyword_account";
            col_keyword_account.OptionsColumn.AllowEdit = false;
            col_keyword_account.OptionsColumn.AllowMove = false;
            col_keyword_account.OptionsColumn.AllowShowHide = false;
            col_keyword_account.Visible = true;
            // 
            // col_keyword_planName
            // 
            col_keyword_planName.AppearanceHeader.Options.UseTextOptions = true;
            col_keyword_planName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_keyword_planName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_keyword_planName.Caption = "计划";
            col_keyword_planName.FieldName = "planName";
            col_keyword_planName.Name = "col_keyword_planName";
            col_keyword_planName.OptionsColumn.AllowEdit = false;
            col_keyword_planName.OptionsColumn.AllowMove = false;
            col_keyword_planName.OptionsColumn.AllowShowHide = false;
            col_keyword_planName.Visible = true;
            // 
            // col_keyword_unitName
            // 
            col_keyword_unitName.AppearanceHeader.Options.UseTextOptions = true;
            col_keyword_unitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_keyword_unitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_keyword_unitName.Caption = "单元";
            col_keyword_unitName.FieldName = "unitName";
            col_keyword_unitName.Name = "col_keyword_unitName";
            col_keyword_unitName.OptionsColumn.AllowEdit = false;
            col_keyword_unitName.OptionsColumn.AllowMove = false;
            col_keyword_unitName.OptionsColumn.AllowShowHide = false;
            col_keyword_unitName.Visible = true;
            // 
            // col_keyword_grainName
            // 
            col_keyword_grainName.AppearanceHeader.Options.UseTextOptions = true;
            col_keyword_grainName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_keyword_grainName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_keyword_grainName.Caption = "关键词";
            col_keyword_grainName.FieldName = "grainName";
            col_keyword_grainName.Name = "col_keyword_grainName";
            col_keyword_grainName.OptionsColumn.AllowEdit = false;
            col_keyword_grainName.OptionsColumn.AllowMove = false;
            col_keyword_grainName.OptionsColumn.AllowShowHide = false;
            col_keyword_grainName.Visible = true;
            // 
            // col_keyword_matchType
            // 
            col_keyword_matchType.AppearanceHeader.Options.UseTextOptions = true;
            col_keyword_matchType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_keyword_matchType.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_keyword_matchType.Caption = "匹配方式";
            col_keyword_matchType.FieldName = "matchType";
            col_keyword_matchType.Name = "col_keyword_matchType";
            col_keyword_matchType.OptionsColumn.AllowEdit = false;
            col_keyword_matchType.OptionsColumn.AllowMove = false;
            col_keyword_matchType.OptionsColumn.AllowShowHide = false;
            col_keyword_matchType.Visible = true;
            // 
            // pageCreative
            // 
            pageCreative.Controls.Add(gridCreative);
            pageCreative.Name = "pageCreative";
            pageCreative.Size = new System.Drawing.Size(734, 202);
            pageCreative.TabStop = true;
            pageCreative.Tag = "creative";
            pageCreative.Text = "创意";
            // 
            // gridCreative
            // 
            gridCreative.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCreative.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.First.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.Last.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.Next.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.Prev.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            gridCreative.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridCreative.EmbeddedNavigator.TextStringFormat = "{0}/ {1}";
            gridCreative.Location = new System.Drawing.Point(0, 0);
            gridCreative.MainView = bandedGridCreativeView;
            gridCreative.Name = "gridCreative";
            gridCreative.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1 });
            gridCreative.Size = new System.Drawing.Size(734, 202);
            gridCreative.TabIndex = 173;
            gridCreative.Tag = "creative";
            gridCreative.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { bandedGridCreativeView });
            // 
            // bandedGridCreativeView
            // 
            bandedGridCreativeView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBand6 });
            bandedGridCreativeView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] { col_creative_selected, col_creative_media, col_creative_account, col_creative_planName, col_creative_unitName, col_creative_grainName, col_creative_description1, col_creative_description2 });
            bandedGridCreativeView.GridControl = gridCreative;
            bandedGridCreativeView.Name = "bandedGridCreativeView";
            bandedGridCreativeView.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand6
            // 
            gridBand6.Caption = "gridBand1";
            gridBand6.Name = "gridBand6";
            gridBand6.Width = 560;
            // 
            // col_creative_selected
            // 
            col_creative_selected.AppearanceHeader.Options.UseTextOptions = true;
            col_creative_selected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_creative_selected.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_creative_selected.Caption = "选择";
            col_creative_selected.ColumnEdit = repositoryItemCheckEdit1;
            col_creative_selected.FieldName = "selected";
            col_creative_selected.Name = "col_creative_selected";
            col_creative_selected.OptionsColumn.AllowMove = false;
            col_creative_selected.OptionsColumn.AllowShowHide = false;
            col_creative_selected.Visible = true;
            // 
            // col_creative_media
            // 
            col_creative_media.AppearanceHeader.Options.UseTextOptions = true;
            col_creative_media.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_creative_media.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_creative_media.Caption = "媒体";
            col_creative_media.ColumnEdit = repositoryItemImageComboBox1;
            col_creative_media.FieldName = "media";
            col_creative_media.Name = "col_creative_media";
            col_creative_media.OptionsColumn.AllowEdit = false;
            col_creative_media.OptionsColumn.AllowMove = false;
            col_creative_media.OptionsColumn.AllowShowHide = false;
            col_creative_media.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            col_creative_media.Visible = true;
            col_creative_media.Width = 35;
            // 
            // col_creative_account
            // 
            col_creative_account.AppearanceHeader.Options.UseTextOptions = true;
            col_creative_account.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_creative_account.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_creative_account.Caption = "账户";
            col_creative_account.FieldName = "account";
            col_creative_account.Name = "col_creative_account";
            col_creative_account.OptionsColumn.AllowEdit = false;
            col_creative_account.OptionsColumn.AllowMove = false;
            col_creative_account.OptionsColumn.AllowShowHide = false;
            col_creative_account.Visible = true;
            // 
            // col_creative_planName
            // 
            col_creative_planName.AppearanceHeader.Options.UseTextOptions = true;
            col_creative_planName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_creative_planName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_creative_planName.Caption = "计划";
            col_creative_planName.FieldName = "planName";
            col_creative_planName.Name = "col_creative_planName";
            col_creative_planName.OptionsColumn.AllowEdit = false;
            col_creative_planName.OptionsColumn.AllowMove = false;
            col_creative_planName.OptionsColumn.AllowShowHide = false;
            col_creative_planName.Visible = true;
            // 
            // col_creative_unitName
            // 
            col_creative_unitName.AppearanceHeader.Options.UseTextOptions = true;
            col_creative_unitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_creative_unitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_creative_unitName.Caption = "单元";
            col_creative_unitName.FieldName = "unitName";
            col_creative_unitName.Name = "col_creative_unitName";
            col_creative_unitName.OptionsColumn.AllowEdit = false;
            col_creative_unitName.OptionsColumn.AllowMove = false;
            col_creative_unitName.OptionsColumn.AllowShowHide = false;
            col_creative_unitName.Visible = true;
            // 
            // col_creative_grainName
            // 
            col_creative_grainName.AppearanceHeader.Options.UseTextOptions = true;
            col_creative_grainName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_creative_grainName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_creative_grainName.Caption = "创意";
            col_creative_grainName.FieldName = "grainName";
            col_creative_grainName.Name = "col_creative_grainName";
            col_creative_grainName.OptionsColumn.AllowEdit = false;
            col_creative_grainName.OptionsColumn.AllowMove = false;
            col_creative_grainName.OptionsColumn.AllowShowHide = false;
            col_creative_grainName.Visible = true;
            // 
            // col_creative_description1
            // 
            col_creative_description1.AppearanceHeader.Options.UseTextOptions = true;
            col_creative_description1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_creative_description1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_creative_description1.Caption = "描述1";
            col_creative_description1.FieldName = "description1";
            col_creative_description1.Name = "col_creative_description1";
            col_creative_description1.OptionsColumn.AllowEdit = false;
            col_creative_description1.OptionsColumn.AllowMove = false;
            col_creative_description1.OptionsColumn.AllowShowHide = false;
            col_creative_description1.Visible = true;
            // 
            // col_creative_description2
            // 
            col_creative_description2.AppearanceHeader.Options.UseTextOptions = true;
            col_creative_description2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col_creative_description2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            col_creative_description2.Caption = "描述2";
            col_creative_description2.FieldName = "description2";
            col_creative_description2.Name = "col_creative_description2";
            col_creative_description2.OptionsColumn.AllowEdit = false;
            col_creative_description2.OptionsColumn.AllowMove = false;
            col_creative_description2.OptionsColumn.AllowShowHide = false;
            col_creative_description2.Visible = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(linkSetItem);
            panel1.Controls.Add(cmbTop);
            panel1.Controls.Add(btnDown);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(740, 28);
            panel1.TabIndex = 0;
            // 
            // linkSetItem
            // 
            linkSetItem.AutoSize = true;
            linkSetItem.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            linkSetItem.Location = new System.Drawing.Point(6, 5);
            linkSetItem.Name = "linkSetItem";
            linkSetItem.Size = new System.Drawing.Size(113, 19);
            linkSetItem.TabIndex = 171;
            linkSetItem.TabStop = true;
            linkSetItem.Text = "设置列表显示指标";
            linkSetItem.LinkClicked += linkSetItem_LinkClicked;
            // 
            // cmbTop
            // 
            cmbTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cmbTop.Location = new System.Drawing.Point(569, 0);
            cmbTop.Name = "cmbTop";
            cmbTop.Properties.AllowMouseWheel = false;
            cmbTop.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            cmbTop.Properties.Appearance.Options.UseFont = true;
            cmbTop.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            cmbTop.Properties.AppearanceDropDown.Options.UseFont = true;
            cmbTop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbTop.Properties.NullText = "显示行数";
            cmbTop.Size = new System.Drawing.Size(77, 26);
            cmbTop.TabIndex = 170;
            cmbTop.SelectedIndexChanged += cmbTop_SelectedIndexChanged;
            // 
            // progressBar
            // 
            progressBar.BackColor = System.Drawing.Color.White;
            progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            progressBar.Location = new System.Drawing.Point(88, 82);
            progressBar.Name = "progressBar";
            progressBar.PauseButtonVisible = false;
            progressBar.Size = new System.Drawing.Size(407, 96);
            progressBar.TabIndex = 1;
            progressBar.Visible = false;
            // 
            // AnalyseDataGraph
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(splitContainer1);
            Controls.Add(panelLeft);
            Controls.Add(accountListChooser);
            Controls.Add(progressBar);
            Name = "AnalyseDataGraph";
            Size = new System.Drawing.Size(1022, 529);
            panelLeft.ResumeLayout(false);
            panelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)deviceCmb.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)timeEnd2.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)timeEnd2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)timeEnd1.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)timeEnd1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)timeBegin2.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)timeBegin2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)timeBegin1.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)timeBegin1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbDataType.Properties).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabGraph).EndInit();
            tabGraph.ResumeLayout(false);
            pageGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabData).EndInit();
            tabData.ResumeLayout(false);
            pageOverAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridAll).EndInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridAllView).EndInit();
            pageAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridAccount).EndInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridAccountView).EndInit();
            ((System.ComponentModel.ISupportInitialize)chk_account_selected).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemImageComboBox1).EndInit();
            pagePlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPlan).EndInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridPlanView).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            pageUnit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridUnit).EndInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridUnitView).EndInit();
            pageKeyword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridKeyword).EndInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridKeywordView).EndInit();
            pageCreative.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridCreative).EndInit();
            ((System.ComponentModel.ISupportInitialize)bandedGridCreativeView).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cmbTop.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

    }
}

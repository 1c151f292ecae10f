using NorraTor.Controls;
using NorraTor.DataController.SEMTool;
using NorraTor.Entity;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace NorraTor.DataViewer.SEMTool
{
    partial class SEMSousuoWuxiao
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SEMSousuoWuxiao));
            this.btnExport_price_SousuoWuxiao = new NorraTor.Controls.ImgButton();
            this.btnExcute_SousuoWuxiao = new NorraTor.Controls.ImgButton();
            this.group_bidbyrule2 = new System.Windows.Forms.GroupBox();
            this.deviceCmb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_maxbid2 = new DevExpress.XtraEditors.TextEdit();
            this.textBox_bidstep2 = new DevExpress.XtraEditors.TextEdit();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.contextMenuSort = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.linkutf = new System.Windows.Forms.LinkLabel();
            this.lblutf = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imglistdelete = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.llbl = new System.Windows.Forms.LinkLabel();
            this.chk_MultiAccount = new System.Windows.Forms.CheckBox();
            this.lblAccName = new System.Windows.Forms.Label();
            this.btnSaveConfig = new NorraTor.Controls.ImgButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imgButton1 = new NorraTor.Controls.ImgButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnGetFile = new NorraTor.Controls.ImgButton();
            this.imgButton3 = new NorraTor.Controls.ImgButton();
            this.btnEmpty = new NorraTor.Controls.ImgButton();
            this.brineVik1 = new NorraTor.Controls.AGCell();
            this.link_selectAccount = new DevExpress.XtraEditors.HyperLinkEdit();
            this.group_bidbyrule2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCmb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_maxbid2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_bidstep2.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.link_selectAccount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExport_price_SousuoWuxiao
            // 
            this.btnExport_price_SousuoWuxiao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport_price_SousuoWuxiao.BackColor = System.Drawing.Color.Transparent;
            this.btnExport_price_SousuoWuxiao.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnExport_price_SousuoWuxiao.BodyImage")));
            this.btnExport_price_SousuoWuxiao.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExport_price_SousuoWuxiao.BodyImage_Move")));
            this.btnExport_price_SousuoWuxiao.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExport_price_SousuoWuxiao.BodyImage_Selected")));
            this.btnExport_price_SousuoWuxiao.ControlSize = new System.Drawing.Size(87, 26);
            this.btnExport_price_SousuoWuxiao.LeftImage = null;
            this.btnExport_price_SousuoWuxiao.LeftImage_Move = null;
            this.btnExport_price_SousuoWuxiao.LeftImage_Selected = null;
            this.btnExport_price_SousuoWuxiao.Location = new System.Drawing.Point(602, 6);
            this.btnExport_price_SousuoWuxiao.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport_price_SousuoWuxiao.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExport_price_SousuoWuxiao.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnExport_price_SousuoWuxiao.MainText = "导出数据";
            this.btnExport_price_SousuoWuxiao.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport_price_SousuoWuxiao.MainTextPaddingLeft = 0;
            this.btnExport_price_SousuoWuxiao.Margin = new System.Windows.Forms.Padding(5);
            this.btnExport_price_SousuoWuxiao.Name = "btnExport_price_SousuoWuxiao";
            this.btnExport_price_SousuoWuxiao.Size = new System.Drawing.Size(87, 26);
            this.btnExport_price_SousuoWuxiao.TabIndex = 87;
            this.btnExport_price_SousuoWuxiao.ThisControlSelected = false;
            this.btnExport_price_SousuoWuxiao.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnExport_price_Click);
            // 
            // btnExcute_SousuoWuxiao
            // 
            this.btnExcute_SousuoWuxiao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcute_SousuoWuxiao.BackColor = System.Drawing.Color.Transparent;
            this.btnExcute_SousuoWuxiao.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnExcute_SousuoWuxiao.BodyImage")));
            this.btnExcute_SousuoWuxiao.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExcute_SousuoWuxiao.BodyImage_Move")));
            this.btnExcute_SousuoWuxiao.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExcute_SousuoWuxiao.BodyImage_Selected")));
            this.btnExcute_SousuoWuxiao.ControlSize = new System.Drawing.Size(87, 26);
            this.btnExcute_SousuoWuxiao.LeftImage = null;
            this.btnExcute_SousuoWuxiao.LeftImage_Move = null;
            this.btnExcute_SousuoWuxiao.LeftImage_Selected = null;
            this.btnExcute_SousuoWuxiao.Location = new System.Drawing.Point(514, 6);
            this.btnExcute_SousuoWuxiao.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnExcute_SousuoWuxiao.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExcute_SousuoWuxiao.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnExcute_SousuoWuxiao.MainText = "开始执行";
            this.btnExcute_SousuoWuxiao.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExcute_SousuoWuxiao.MainTextPaddingLeft = 0;
            this.btnExcute_SousuoWuxiao.Name = "btnExcute_SousuoWuxiao";
            this.btnExcute_SousuoWuxiao.Size = new System.Drawing.Size(87, 26);
            this.btnExcute_SousuoWuxiao.TabIndex = 86;
            this.btnExcute_SousuoWuxiao.ThisControlSelected = false;
            this.btnExcute_SousuoWuxiao.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnExcute_Click);
            // 
            // group_bidbyrule2
            // 
            this.group_bidbyrule2.BackColor = System.Drawing.Color.Transparent;
            this.group_bidbyrule2.Controls.Add(this.deviceCmb);
            this.group_bidbyrule2.Controls.Add(this.label1);
            this.group_bidbyrule2.Controls.Add(this.textBox_maxbid2);
            this.group_bidbyrule2.Controls.Add(this.textBox_bidstep2);
            this.group_bidbyrule2.Controls.Add(this.label34);
            this.group_bidbyrule2.Controls.Add(this.label35);
            this.group_bidbyrule2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.group_bidbyrule2.Location = new System.Drawing.Point(4, 82);
            this.group_bidbyrule2.Name = "group_bidbyrule2";
            this.group_bidbyrule2.Size = new System.Drawing.Size(274, 107);
            this.group_bidbyrule2.TabIndex = 10;
            this.group_bidbyrule2.TabStop = false;
            this.group_bidbyrule2.Text = "调价规则";
            // 
            // deviceCmb
            // 
            this.deviceCmb.EditValue = ((short)(2));
            this.deviceCmb.Location = new System.Drawing.Point(120, 78);
            this.deviceCmb.Name = "deviceCmb";
            this.deviceCmb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.deviceCmb.Properties.Appearance.Options.UseFont = true;
            this.deviceCmb.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.deviceCmb.Properties.AppearanceDropDown.Options.UseFont = true;
            this.deviceCmb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deviceCmb.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("PC/移动均有效", ((short)(2)), -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("PC端有效", ((short)(0)), -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("移动端有效", ((short)(1)), -1)});
            this.deviceCmb.Size = new System.Drawing.Size(121, 26);
            this.deviceCmb.TabIndex = 174;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(27, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 19);
            this.label1.TabIndex = 112;
            this.label1.Text = "调整目标";
            // 
            // textBox_maxbid2
            // 
            this.textBox_maxbid2.Location = new System.Drawing.Point(120, 50);
            this.textBox_maxbid2.Name = "textBox_maxbid2";
            this.textBox_maxbid2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_maxbid2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_maxbid2.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.textBox_maxbid2.Properties.Appearance.Options.UseBackColor = true;
            this.textBox_maxbid2.Properties.Appearance.Options.UseFont = true;
            this.textBox_maxbid2.Properties.Appearance.Options.UseForeColor = true;
            this.textBox_maxbid2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.textBox_maxbid2.Size = new System.Drawing.Size(121, 26);
            this.textBox_maxbid2.TabIndex = 111;
            // 
            // textBox_bidstep2
            // 
            this.textBox_bidstep2.Location = new System.Drawing.Point(120, 22);
            this.textBox_bidstep2.Name = "textBox_bidstep2";
            this.textBox_bidstep2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_bidstep2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_bidstep2.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.textBox_bidstep2.Properties.Appearance.Options.UseBackColor = true;
            this.textBox_bidstep2.Properties.Appearance.Options.UseFont = true;
            this.textBox_bidstep2.Properties.Appearance.Options.UseForeColor = true;
            this.textBox_bidstep2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.textBox_bidstep2.Size = new System.Drawing.Size(121, 26);
            this.textBox_bidstep2.TabIndex = 110;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label34.Location = new System.Drawing.Point(26, 54);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(91, 19);
            this.label34.TabIndex = 12;
            this.label34.Text = "PC端最高限价";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label35.Location = new System.Drawing.Point(26, 27);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(61, 19);
            this.label35.TabIndex = 11;
            this.label35.Text = "调价步长";
            // 
            // contextMenuSort
            // 
            this.contextMenuSort.Name = "contextMenuSort";
            this.contextMenuSort.Size = new System.Drawing.Size(61, 4);
            this.contextMenuSort.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuSort_ItemClicked);
            // 
            // linkutf
            // 
            this.linkutf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkutf.AutoSize = true;
            this.linkutf.Location = new System.Drawing.Point(507, 10);
            this.linkutf.Name = "linkutf";
            this.linkutf.Size = new System.Drawing.Size(0, 12);
            this.linkutf.TabIndex = 93;
            this.linkutf.Visible = false;
            this.linkutf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkutf_LinkClicked);
            // 
            // lblutf
            // 
            this.lblutf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblutf.AutoSize = true;
            this.lblutf.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblutf.Location = new System.Drawing.Point(382, 15);
            this.lblutf.Name = "lblutf";
            this.lblutf.Size = new System.Drawing.Size(68, 17);
            this.lblutf.TabIndex = 92;
            this.lblutf.Text = "结果文件:";
            this.lblutf.Visible = false;
            // 
            // imglistdelete
            // 
            this.imglistdelete.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglistdelete.ImageStream")));
            this.imglistdelete.TransparentColor = System.Drawing.Color.Transparent;
            this.imglistdelete.Images.SetKeyName(0, "88.png");
            this.imglistdelete.Images.SetKeyName(1, "请选择您的账户.png");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.link_selectAccount);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.llbl);
            this.panel1.Controls.Add(this.chk_MultiAccount);
            this.panel1.Controls.Add(this.lblAccName);
            this.panel1.Controls.Add(this.btnSaveConfig);
            this.panel1.Controls.Add(this.group_bidbyrule2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(282, 473);
            this.panel1.TabIndex = 94;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(3, 229);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(273, 187);
            this.label2.TabIndex = 174;
            this.label2.Text = "提示：\r\n移动出价=PC出价*移动出价比例\r\n\r\n移动出价比例较低的情况下，提高关键词出价，会导致关键词出价升高";
            // 
            // llbl
            // 
            this.llbl.AutoSize = true;
            this.llbl.Location = new System.Drawing.Point(102, 207);
            this.llbl.Name = "llbl";
            this.llbl.Size = new System.Drawing.Size(89, 12);
            this.llbl.TabIndex = 173;
            this.llbl.TabStop = true;
            this.llbl.Text = "导入搜索无效词";
            this.llbl.Click += new System.EventHandler(this.llbl_Click);
            // 
            // chk_MultiAccount
            // 
            this.chk_MultiAccount.AutoSize = true;
            this.chk_MultiAccount.BackColor = System.Drawing.Color.Transparent;
            this.chk_MultiAccount.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.chk_MultiAccount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chk_MultiAccount.Location = new System.Drawing.Point(51, 52);
            this.chk_MultiAccount.Name = "chk_MultiAccount";
            this.chk_MultiAccount.Size = new System.Drawing.Size(93, 23);
            this.chk_MultiAccount.TabIndex = 106;
            this.chk_MultiAccount.Text = "多账户操作";
            this.chk_MultiAccount.UseVisualStyleBackColor = false;
            this.chk_MultiAccount.CheckedChanged += new System.EventHandler(this.chk_MultiAccount_CheckedChanged);
            // 
            // lblAccName
            // 
            this.lblAccName.AutoSize = true;
            this.lblAccName.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblAccName.Location = new System.Drawing.Point(12, 24);
            this.lblAccName.Name = "lblAccName";
            this.lblAccName.Size = new System.Drawing.Size(35, 19);
            this.lblAccName.TabIndex = 104;
            this.lblAccName.Text = "账户";
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveConfig.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnSaveConfig.BodyImage")));
            this.btnSaveConfig.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnSaveConfig.BodyImage_Move")));
            this.btnSaveConfig.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnSaveConfig.BodyImage_Selected")));
            this.btnSaveConfig.ControlSize = new System.Drawing.Size(81, 26);
            this.btnSaveConfig.LeftImage = null;
            this.btnSaveConfig.LeftImage_Move = null;
            this.btnSaveConfig.LeftImage_Selected = null;
            this.btnSaveConfig.Location = new System.Drawing.Point(4, 194);
            this.btnSaveConfig.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveConfig.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveConfig.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnSaveConfig.MainText = "应用";
            this.btnSaveConfig.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveConfig.MainTextPaddingLeft = 0;
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(81, 26);
            this.btnSaveConfig.TabIndex = 101;
            this.btnSaveConfig.ThisControlSelected = false;
            this.btnSaveConfig.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnSaveConfig_Click);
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
            // imgButton1
            // 
            this.imgButton1.BackColor = System.Drawing.Color.Transparent;
            this.imgButton1.BodyImage = ((System.Drawing.Image)(resources.GetObject("imgButton1.BodyImage")));
            this.imgButton1.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("imgButton1.BodyImage_Move")));
            this.imgButton1.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("imgButton1.BodyImage_Selected")));
            this.imgButton1.ControlSize = new System.Drawing.Size(119, 32);
            this.imgButton1.LeftImage = null;
            this.imgButton1.LeftImage_Move = null;
            this.imgButton1.LeftImage_Selected = null;
            this.imgButton1.Location = new System.Drawing.Point(0, 0);
            this.imgButton1.MainFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.imgButton1.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.imgButton1.MainForeColor_Selected = System.Drawing.Color.Black;
            this.imgButton1.MainText = "label1";
            this.imgButton1.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.imgButton1.MainTextPaddingLeft = 10;
            this.imgButton1.Name = "imgButton1";
            this.imgButton1.Size = new System.Drawing.Size(119, 32);
            this.imgButton1.TabIndex = 0;
            this.imgButton1.ThisControlSelected = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btnGetFile);
            this.panel2.Controls.Add(this.imgButton3);
            this.panel2.Controls.Add(this.btnEmpty);
            this.panel2.Controls.Add(this.lblutf);
            this.panel2.Controls.Add(this.linkutf);
            this.panel2.Controls.Add(this.btnExcute_SousuoWuxiao);
            this.panel2.Controls.Add(this.btnExport_price_SousuoWuxiao);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(282, 436);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(692, 37);
            this.panel2.TabIndex = 15;
            // 
            // btnGetFile
            // 
            this.btnGetFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGetFile.BackColor = System.Drawing.Color.Transparent;
            this.btnGetFile.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnGetFile.BodyImage")));
            this.btnGetFile.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnGetFile.BodyImage_Move")));
            this.btnGetFile.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnGetFile.BodyImage_Selected")));
            this.btnGetFile.ControlSize = new System.Drawing.Size(87, 26);
            this.btnGetFile.LeftImage = null;
            this.btnGetFile.LeftImage_Move = null;
            this.btnGetFile.LeftImage_Selected = null;
            this.btnGetFile.Location = new System.Drawing.Point(107, 6);
            this.btnGetFile.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGetFile.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGetFile.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnGetFile.MainText = "获取文件";
            this.btnGetFile.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetFile.MainTextPaddingLeft = 0;
            this.btnGetFile.Name = "btnGetFile";
            this.btnGetFile.Size = new System.Drawing.Size(87, 26);
            this.btnGetFile.TabIndex = 102;
            this.btnGetFile.ThisControlSelected = false;
            this.btnGetFile.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnGetFile_ControlSelected);
            // 
            // imgButton3
            // 
            this.imgButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgButton3.BackColor = System.Drawing.Color.Transparent;
            this.imgButton3.BodyImage = null;
            this.imgButton3.BodyImage_Move = null;
            this.imgButton3.BodyImage_Selected = null;
            this.imgButton3.ControlSize = new System.Drawing.Size(65, 32);
            this.imgButton3.LeftImage = null;
            this.imgButton3.LeftImage_Move = null;
            this.imgButton3.LeftImage_Selected = null;
            this.imgButton3.Location = new System.Drawing.Point(5, 494);
            this.imgButton3.MainFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imgButton3.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.imgButton3.MainForeColor_Selected = System.Drawing.Color.Black;
            this.imgButton3.MainText = "应用";
            this.imgButton3.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.imgButton3.MainTextPaddingLeft = 10;
            this.imgButton3.Name = "imgButton3";
            this.imgButton3.Size = new System.Drawing.Size(65, 32);
            this.imgButton3.TabIndex = 101;
            this.imgButton3.ThisControlSelected = false;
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
            this.btnEmpty.TabIndex = 100;
            this.btnEmpty.ThisControlSelected = false;
            this.btnEmpty.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnEmpty_ControlSelected);
            // 
            // brineVik1
            // 
            this.brineVik1.AGCellFormat = null;
            this.brineVik1.AGCellFormatWidth = null;
            this.brineVik1.AutoScroll = true;
            this.brineVik1.DelAsWholeRow = false;
            this.brineVik1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.brineVik1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.brineVik1.LinkColumn = -1;
            this.brineVik1.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("brineVik1.LinkFileNameDic")));
            this.brineVik1.Location = new System.Drawing.Point(282, 0);
            this.brineVik1.Margin = new System.Windows.Forms.Padding(4);
            this.brineVik1.Name = "brineVik1";
            this.brineVik1.Size = new System.Drawing.Size(692, 436);
            this.brineVik1.TabIndex = 95;
            // 
            // link_selectAccount
            // 
            this.link_selectAccount.EditValue = "请选择账户";
            this.link_selectAccount.Location = new System.Drawing.Point(51, 22);
            this.link_selectAccount.Name = "link_selectAccount";
            this.link_selectAccount.Properties.AllowFocused = false;
            this.link_selectAccount.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.link_selectAccount.Properties.Appearance.Options.UseFont = true;
            this.link_selectAccount.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.link_selectAccount.Size = new System.Drawing.Size(228, 24);
            this.link_selectAccount.TabIndex = 175;
            this.link_selectAccount.Tag = "none";
            this.link_selectAccount.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.link_selectAccount_OpenLink);
            // 
            // SEMSousuoWuxiao
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.brineVik1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "SEMSousuoWuxiao";
            this.Size = new System.Drawing.Size(974, 473);
            this.group_bidbyrule2.ResumeLayout(false);
            this.group_bidbyrule2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceCmb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_maxbid2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_bidstep2.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.link_selectAccount.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BaseSEMCompeSite basesemcompesite = new BaseSEMCompeSite();

        private ImgButton btnExport_price_SousuoWuxiao;

        private ImgButton btnExcute_SousuoWuxiao;

        private GroupBox group_bidbyrule2;

        private Label label34;

        private Label label35;

        private LinkLabel linkutf;

        private Label lblutf;

        private ToolTip toolTip1;

        private ImageList imglistdelete;

        private ContextMenuStrip contextMenuSort;

        private TalneVan curAccInfo = null;

        private Panel panel1;

        private Panel panel2;

        private NorraTor.Controls.AGCell brineVik1;

        private Label lblAccName;

        private ImgButton imgButton1;

        private ImgButton btnSaveConfig;

        private ImgButton imgButton3;

        private ImgButton btnEmpty;

        private ImageList imageList1;

        private ImgButton btnGetFile;

        private CheckBox chk_MultiAccount;

        private TextEdit textBox_bidstep2;

        private TextEdit textBox_maxbid2;

        private LinkLabel llbl;

        private Label label1;

        private ImageComboBoxEdit deviceCmb;

        private Label label2;

        private HyperLinkEdit link_selectAccount;
    }
}

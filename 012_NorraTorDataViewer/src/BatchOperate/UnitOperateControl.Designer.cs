namespace NorraTor.DataViewer.BatchOperate
{
    partial class UnitOperateControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitOperateControl));
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlprogressBar_baidu = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlCloseProgressPanel_Baidu = new System.Windows.Forms.Panel();
            this.btnViewResult = new NorraTor.Controls.ImgButton();
            this.lblProcessValue = new System.Windows.Forms.Label();
            this.progressBar_Baidu = new System.Windows.Forms.ProgressBar();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.agCell = new NorraTor.Controls.AGCell();
            this.contextMenuSort = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ascToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.descToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelbottom = new System.Windows.Forms.Panel();
            this.btnBatchHistory = new NorraTor.Controls.ImgButton();
            this.lkReadFromExcel = new NorraTor.Controls.ImgButton();
            this.linkemptyBaidu = new NorraTor.Controls.ImgButton();
            this.btnDel = new NorraTor.Controls.ImgButton();
            this.btnAdd = new NorraTor.Controls.ImgButton();
            this.btnUpdate = new NorraTor.Controls.ImgButton();
            this.panel2.SuspendLayout();
            this.pnlprogressBar_baidu.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuSort.SuspendLayout();
            this.panelbottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.pnlprogressBar_baidu);
            this.panel2.Controls.Add(this.agCell);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(961, 476);
            this.panel2.TabIndex = 93;
            // 
            // pnlprogressBar_baidu
            // 
            this.pnlprogressBar_baidu.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlprogressBar_baidu.Controls.Add(this.panel6);
            this.pnlprogressBar_baidu.Controls.Add(this.panel3);
            this.pnlprogressBar_baidu.Controls.Add(this.btnViewResult);
            this.pnlprogressBar_baidu.Controls.Add(this.lblProcessValue);
            this.pnlprogressBar_baidu.Controls.Add(this.progressBar_Baidu);
            this.pnlprogressBar_baidu.Controls.Add(this.txtInfo);
            this.pnlprogressBar_baidu.Location = new System.Drawing.Point(231, 85);
            this.pnlprogressBar_baidu.Name = "pnlprogressBar_baidu";
            this.pnlprogressBar_baidu.Size = new System.Drawing.Size(472, 233);
            this.pnlprogressBar_baidu.TabIndex = 9;
            this.pnlprogressBar_baidu.Visible = false;
            // 
            // panel6
            // 
            this.panel6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel6.BackgroundImage")));
            this.panel6.Controls.Add(this.label11);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Controls.Add(this.label5);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Controls.Add(this.label6);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 202);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(472, 31);
            this.panel6.TabIndex = 92;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label11.Location = new System.Drawing.Point(283, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 4;
            this.label11.Text = "”，可以使关键词排名符合您的要求";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label7.Location = new System.Drawing.Point(120, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "“ 中有 ”";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label5.Location = new System.Drawing.Point(4, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "小贴士：“";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label8.ForeColor = System.Drawing.Color.DarkRed;
            this.label8.Location = new System.Drawing.Point(174, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 16);
            this.label8.TabIndex = 3;
            this.label8.Text = " 按排名规则调价功能";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label6.ForeColor = System.Drawing.Color.DarkRed;
            this.label6.Location = new System.Drawing.Point(67, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "SEM工具";
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.pnlCloseProgressPanel_Baidu);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(472, 39);
            this.panel3.TabIndex = 91;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(12, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 19);
            this.label4.TabIndex = 0;
            this.label4.Text = "数据操作中";
            // 
            // pnlCloseProgressPanel_Baidu
            // 
            this.pnlCloseProgressPanel_Baidu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCloseProgressPanel_Baidu.BackColor = System.Drawing.Color.White;
            this.pnlCloseProgressPanel_Baidu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCloseProgressPanel_Baidu.BackgroundImage")));
            this.pnlCloseProgressPanel_Baidu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlCloseProgressPanel_Baidu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlCloseProgressPanel_Baidu.Location = new System.Drawing.Point(444, 8);
            this.pnlCloseProgressPanel_Baidu.Name = "pnlCloseProgressPanel_Baidu";
            this.pnlCloseProgressPanel_Baidu.Size = new System.Drawing.Size(15, 16);
            this.pnlCloseProgressPanel_Baidu.TabIndex = 59;
            this.pnlCloseProgressPanel_Baidu.Tag = " ";
            this.pnlCloseProgressPanel_Baidu.Click += new System.EventHandler(this.pnlCloseProgressPanel_Baidu_Click);
            // 
            // btnViewResult
            // 
            this.btnViewResult.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnViewResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewResult.BackColor = System.Drawing.Color.Transparent;
            this.btnViewResult.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnViewResult.BodyImage")));
            this.btnViewResult.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnViewResult.BodyImage_Move")));
            this.btnViewResult.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnViewResult.BodyImage_Selected")));
            this.btnViewResult.ControlSize = new System.Drawing.Size(106, 26);
            this.btnViewResult.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnViewResult.LeftImage = null;
            this.btnViewResult.LeftImage_Move = null;
            this.btnViewResult.LeftImage_Selected = null;
            this.btnViewResult.Location = new System.Drawing.Point(335, 175);
            this.btnViewResult.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewResult.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnViewResult.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnViewResult.MainText = "查看操作结果";
            this.btnViewResult.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewResult.MainTextPaddingLeft = 0;
            this.btnViewResult.Name = "btnViewResult";
            this.btnViewResult.Size = new System.Drawing.Size(106, 26);
            this.btnViewResult.TabIndex = 90;
            this.btnViewResult.ThisControlSelected = false;
            this.btnViewResult.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnViewResult_Click);
            // 
            // lblProcessValue
            // 
            this.lblProcessValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lblProcessValue.AutoSize = true;
            this.lblProcessValue.BackColor = System.Drawing.Color.LightGray;
            this.lblProcessValue.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessValue.Location = new System.Drawing.Point(208, 108);
            this.lblProcessValue.Name = "lblProcessValue";
            this.lblProcessValue.Size = new System.Drawing.Size(55, 16);
            this.lblProcessValue.TabIndex = 9;
            this.lblProcessValue.Text = "100/5000";
            // 
            // progressBar_Baidu
            // 
            this.progressBar_Baidu.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar_Baidu.Location = new System.Drawing.Point(103, 105);
            this.progressBar_Baidu.Name = "progressBar_Baidu";
            this.progressBar_Baidu.Size = new System.Drawing.Size(233, 20);
            this.progressBar_Baidu.TabIndex = 8;
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.Color.White;
            this.txtInfo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.txtInfo.Location = new System.Drawing.Point(32, 61);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size(409, 110);
            this.txtInfo.TabIndex = 10;
            // 
            // agCell
            // 
            this.agCell.AGCellFormat = null;
            this.agCell.AGCellFormatWidth = null;
            this.agCell.DelAsWholeRow = false;
            this.agCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agCell.LinkColumn = -1;
            this.agCell.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("agCell.LinkFileNameDic")));
            this.agCell.Location = new System.Drawing.Point(0, 0);
            this.agCell.Name = "agCell";
            this.agCell.Size = new System.Drawing.Size(961, 476);
            this.agCell.TabIndex = 0;
            // 
            // contextMenuSort
            // 
            this.contextMenuSort.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ascToolStripMenuItem,
            this.descToolStripMenuItem});
            this.contextMenuSort.Name = "contextMenuSort";
            this.contextMenuSort.Size = new System.Drawing.Size(125, 48);
            this.contextMenuSort.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuSort_ItemClicked);
            // 
            // ascToolStripMenuItem
            // 
            this.ascToolStripMenuItem.Name = "ascToolStripMenuItem";
            this.ascToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ascToolStripMenuItem.Text = "升序排列";
            // 
            // descToolStripMenuItem
            // 
            this.descToolStripMenuItem.Name = "descToolStripMenuItem";
            this.descToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.descToolStripMenuItem.Text = "降序排列";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "请选择您的账户.png");
            // 
            // panelbottom
            // 
            this.panelbottom.BackColor = System.Drawing.Color.White;
            this.panelbottom.Controls.Add(this.btnBatchHistory);
            this.panelbottom.Controls.Add(this.lkReadFromExcel);
            this.panelbottom.Controls.Add(this.linkemptyBaidu);
            this.panelbottom.Controls.Add(this.btnDel);
            this.panelbottom.Controls.Add(this.btnAdd);
            this.panelbottom.Controls.Add(this.btnUpdate);
            this.panelbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelbottom.Location = new System.Drawing.Point(0, 476);
            this.panelbottom.Name = "panelbottom";
            this.panelbottom.Size = new System.Drawing.Size(961, 38);
            this.panelbottom.TabIndex = 111;
            // 
            // btnBatchHistory
            // 
            this.btnBatchHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBatchHistory.BackColor = System.Drawing.Color.Transparent;
            this.btnBatchHistory.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnBatchHistory.BodyImage")));
            this.btnBatchHistory.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnBatchHistory.BodyImage_Move")));
            this.btnBatchHistory.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnBatchHistory.BodyImage_Selected")));
            this.btnBatchHistory.ControlSize = new System.Drawing.Size(106, 26);
            this.btnBatchHistory.LeftImage = null;
            this.btnBatchHistory.LeftImage_Move = null;
            this.btnBatchHistory.LeftImage_Selected = null;
            this.btnBatchHistory.Location = new System.Drawing.Point(324, 3);
            this.btnBatchHistory.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnBatchHistory.MainForeColor = System.Drawing.Color.Black;
            this.btnBatchHistory.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnBatchHistory.MainText = "获取操作历史";
            this.btnBatchHistory.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBatchHistory.MainTextPaddingLeft = 0;
            this.btnBatchHistory.Name = "btnBatchHistory";
            this.btnBatchHistory.Size = new System.Drawing.Size(106, 26);
            this.btnBatchHistory.TabIndex = 114;
            this.btnBatchHistory.Tag = "unit";
            this.btnBatchHistory.ThisControlSelected = false;
            this.btnBatchHistory.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnBatchHistory_ControlSelected);
            // 
            // lkReadFromExcel
            // 
            this.lkReadFromExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lkReadFromExcel.BackColor = System.Drawing.Color.Transparent;
            this.lkReadFromExcel.BodyImage = ((System.Drawing.Image)(resources.GetObject("lkReadFromExcel.BodyImage")));
            this.lkReadFromExcel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("lkReadFromExcel.BodyImage_Move")));
            this.lkReadFromExcel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("lkReadFromExcel.BodyImage_Selected")));
            this.lkReadFromExcel.ControlSize = new System.Drawing.Size(106, 26);
            this.lkReadFromExcel.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lkReadFromExcel.LeftImage = null;
            this.lkReadFromExcel.LeftImage_Move = null;
            this.lkReadFromExcel.LeftImage_Selected = null;
            this.lkReadFromExcel.Location = new System.Drawing.Point(217, 3);
            this.lkReadFromExcel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lkReadFromExcel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.lkReadFromExcel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.lkReadFromExcel.MainText = "读取文件";
            this.lkReadFromExcel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lkReadFromExcel.MainTextPaddingLeft = 0;
            this.lkReadFromExcel.Name = "lkReadFromExcel";
            this.lkReadFromExcel.Size = new System.Drawing.Size(106, 26);
            this.lkReadFromExcel.TabIndex = 113;
            this.lkReadFromExcel.ThisControlSelected = false;
            this.lkReadFromExcel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.lkReadFromExcel_Click);
            // 
            // linkemptyBaidu
            // 
            this.linkemptyBaidu.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.linkemptyBaidu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkemptyBaidu.BackColor = System.Drawing.Color.Transparent;
            this.linkemptyBaidu.BodyImage = ((System.Drawing.Image)(resources.GetObject("linkemptyBaidu.BodyImage")));
            this.linkemptyBaidu.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("linkemptyBaidu.BodyImage_Move")));
            this.linkemptyBaidu.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("linkemptyBaidu.BodyImage_Selected")));
            this.linkemptyBaidu.ControlSize = new System.Drawing.Size(106, 26);
            this.linkemptyBaidu.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkemptyBaidu.LeftImage = null;
            this.linkemptyBaidu.LeftImage_Move = null;
            this.linkemptyBaidu.LeftImage_Selected = null;
            this.linkemptyBaidu.Location = new System.Drawing.Point(110, 3);
            this.linkemptyBaidu.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkemptyBaidu.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.linkemptyBaidu.MainForeColor_Selected = System.Drawing.Color.Black;
            this.linkemptyBaidu.MainText = "清空输入信息";
            this.linkemptyBaidu.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkemptyBaidu.MainTextPaddingLeft = 0;
            this.linkemptyBaidu.Name = "linkemptyBaidu";
            this.linkemptyBaidu.Size = new System.Drawing.Size(106, 26);
            this.linkemptyBaidu.TabIndex = 112;
            this.linkemptyBaidu.ThisControlSelected = false;
            this.linkemptyBaidu.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.linkempty_Rank_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage")));
            this.btnDel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage_Move")));
            this.btnDel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage_Selected")));
            this.btnDel.ControlSize = new System.Drawing.Size(106, 26);
            this.btnDel.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDel.LeftImage = null;
            this.btnDel.LeftImage_Move = null;
            this.btnDel.LeftImage_Selected = null;
            this.btnDel.Location = new System.Drawing.Point(3, 3);
            this.btnDel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnDel.MainText = "删除单元";
            this.btnDel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.MainTextPaddingLeft = 0;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(106, 26);
            this.btnDel.TabIndex = 111;
            this.btnDel.ThisControlSelected = false;
            this.btnDel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BodyImage")));
            this.btnAdd.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAdd.BodyImage_Move")));
            this.btnAdd.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAdd.BodyImage_Selected")));
            this.btnAdd.ControlSize = new System.Drawing.Size(106, 26);
            this.btnAdd.LeftImage = null;
            this.btnAdd.LeftImage_Move = null;
            this.btnAdd.LeftImage_Selected = null;
            this.btnAdd.Location = new System.Drawing.Point(852, 3);
            this.btnAdd.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAdd.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnAdd.MainText = " 增加单元";
            this.btnAdd.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.MainTextPaddingLeft = 0;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(106, 26);
            this.btnAdd.TabIndex = 105;
            this.btnAdd.ThisControlSelected = false;
            this.btnAdd.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnAdd_ControlSelected);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnUpdate.BodyImage")));
            this.btnUpdate.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnUpdate.BodyImage_Move")));
            this.btnUpdate.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnUpdate.BodyImage_Selected")));
            this.btnUpdate.ControlSize = new System.Drawing.Size(106, 26);
            this.btnUpdate.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnUpdate.LeftImage = null;
            this.btnUpdate.LeftImage_Move = null;
            this.btnUpdate.LeftImage_Selected = null;
            this.btnUpdate.Location = new System.Drawing.Point(745, 3);
            this.btnUpdate.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnUpdate.MainText = "更新单元";
            this.btnUpdate.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.MainTextPaddingLeft = 0;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(106, 26);
            this.btnUpdate.TabIndex = 104;
            this.btnUpdate.ThisControlSelected = false;
            this.btnUpdate.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnUpdate_ControlSelected);
            // 
            // UnitOperateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelbottom);
            this.Name = "UnitOperateControl";
            this.Size = new System.Drawing.Size(961, 514);
            this.panel2.ResumeLayout(false);
            this.pnlprogressBar_baidu.ResumeLayout(false);
            this.pnlprogressBar_baidu.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.contextMenuSort.ResumeLayout(false);
            this.panelbottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NorraTor.Controls.ImgButton btnAdd;
        private NorraTor.Controls.ImgButton btnUpdate;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlprogressBar_baidu;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlCloseProgressPanel_Baidu;
        private NorraTor.Controls.ImgButton btnViewResult;
        private System.Windows.Forms.Label lblProcessValue;
        private System.Windows.Forms.ProgressBar progressBar_Baidu;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuSort;
        private System.Windows.Forms.ToolStripMenuItem ascToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem descToolStripMenuItem;
        private System.Windows.Forms.Panel panelbottom;
        private NorraTor.Controls.AGCell agCell;
        private NorraTor.Controls.ImgButton linkemptyBaidu;
        private NorraTor.Controls.ImgButton lkReadFromExcel;
        private NorraTor.Controls.ImgButton btnDel;
        private NorraTor.Controls.ImgButton btnBatchHistory;
    }
}

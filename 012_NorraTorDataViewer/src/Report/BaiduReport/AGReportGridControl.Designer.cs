namespace NorraTor.DataViewer.Report.BaiduReport
{
    partial class AGReportGridControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AGReportGridControl));
            this.panelWhole = new System.Windows.Forms.Panel();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageAllTask = new DevExpress.XtraTab.XtraTabPage();
            this.taskAllGridControl = new AGDownloadTaskControl();
            this.tabPageDownloading = new DevExpress.XtraTab.XtraTabPage();
            this.taskDownloadingGridControl = new AGDownloadTaskControl();
            this.tabPageFinishedTask = new DevExpress.XtraTab.XtraTabPage();
            this.taskFinishedGridControl = new AGDownloadTaskControl();
            this.panelTopToolBar = new System.Windows.Forms.Panel();
            this.btnDelTask = new NorraTor.Controls.ImgButton();
            this.btnStartTask = new NorraTor.Controls.ImgButton();
            this.btnNewTask = new NorraTor.Controls.ImgButton();
            this.lblDelTask = new System.Windows.Forms.Label();
            this.lblStartTask = new System.Windows.Forms.Label();
            this.lblnewTask = new System.Windows.Forms.Label();
            this.panelBtnTool = new System.Windows.Forms.Panel();
            this.btnFinished = new NorraTor.Controls.ImgButton();
            this.btnDownloading = new NorraTor.Controls.ImgButton();
            this.btnAllTask = new NorraTor.Controls.ImgButton();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOpenFilePath = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStartDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDelTask = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.panelWhole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageAllTask.SuspendLayout();
            this.tabPageDownloading.SuspendLayout();
            this.tabPageFinishedTask.SuspendLayout();
            this.panelTopToolBar.SuspendLayout();
            this.panelBtnTool.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWhole
            // 
            this.panelWhole.Controls.Add(this.tabControl);
            this.panelWhole.Controls.Add(this.panelTopToolBar);
            this.panelWhole.Controls.Add(this.panelBtnTool);
            this.panelWhole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWhole.Location = new System.Drawing.Point(0, 0);
            this.panelWhole.Name = "panelWhole";
            this.panelWhole.Size = new System.Drawing.Size(688, 361);
            this.panelWhole.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.Color.Transparent;
            this.tabControl.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.tabControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabControl.Location = new System.Drawing.Point(0, 41);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(688, 319);
            this.tabControl.TabIndex = 127;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageAllTask,
            this.tabPageDownloading,
            this.tabPageFinishedTask});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // tabPageAllTask
            // 
            this.tabPageAllTask.Controls.Add(this.taskAllGridControl);
            this.tabPageAllTask.Location = new System.Drawing.Point(1, 27);
            this.tabPageAllTask.Name = "tabPageAllTask";
            this.tabPageAllTask.Size = new System.Drawing.Size(684, 289);
            this.tabPageAllTask.TabStop = true;
            this.tabPageAllTask.Tag = "";
            this.tabPageAllTask.Text = "全部任务";
            // 
            // taskAllGridControl
            // 
            this.taskAllGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskAllGridControl.Location = new System.Drawing.Point(0, 0);
            this.taskAllGridControl.Margin = new System.Windows.Forms.Padding(4);
            this.taskAllGridControl.Name = "taskAllGridControl";
            this.taskAllGridControl.Size = new System.Drawing.Size(684, 289);
            this.taskAllGridControl.TabIndex = 0;
            // 
            // tabPageDownloading
            // 
            this.tabPageDownloading.Controls.Add(this.taskDownloadingGridControl);
            this.tabPageDownloading.Location = new System.Drawing.Point(1, 27);
            this.tabPageDownloading.Name = "tabPageDownloading";
            this.tabPageDownloading.Size = new System.Drawing.Size(684, 289);
            this.tabPageDownloading.TabStop = true;
            this.tabPageDownloading.Tag = "";
            this.tabPageDownloading.Text = "下载中";
            // 
            // taskDownloadingGridControl
            // 
            this.taskDownloadingGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskDownloadingGridControl.Location = new System.Drawing.Point(0, 0);
            this.taskDownloadingGridControl.Margin = new System.Windows.Forms.Padding(4);
            this.taskDownloadingGridControl.Name = "taskDownloadingGridControl";
            this.taskDownloadingGridControl.Size = new System.Drawing.Size(684, 289);
            this.taskDownloadingGridControl.TabIndex = 0;
            // 
            // tabPageFinishedTask
            // 
            this.tabPageFinishedTask.Controls.Add(this.taskFinishedGridControl);
            this.tabPageFinishedTask.Location = new System.Drawing.Point(1, 27);
            this.tabPageFinishedTask.Name = "tabPageFinishedTask";
            this.tabPageFinishedTask.Size = new System.Drawing.Size(684, 289);
            this.tabPageFinishedTask.TabStop = true;
            this.tabPageFinishedTask.Text = "已完成 ";
            // 
            // taskFinishedGridControl
            // 
            this.taskFinishedGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskFinishedGridControl.Location = new System.Drawing.Point(0, 0);
            this.taskFinishedGridControl.Margin = new System.Windows.Forms.Padding(4);
            this.taskFinishedGridControl.Name = "taskFinishedGridControl";
            this.taskFinishedGridControl.Size = new System.Drawing.Size(684, 289);
            this.taskFinishedGridControl.TabIndex = 0;
            // 
            // panelTopToolBar
            // 
            this.panelTopToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTopToolBar.BackColor = System.Drawing.Color.Transparent;
            this.panelTopToolBar.Controls.Add(this.btnDelTask);
            this.panelTopToolBar.Controls.Add(this.btnStartTask);
            this.panelTopToolBar.Controls.Add(this.btnNewTask);
            this.panelTopToolBar.Controls.Add(this.lblDelTask);
            this.panelTopToolBar.Controls.Add(this.lblStartTask);
            this.panelTopToolBar.Controls.Add(this.lblnewTask);
            this.panelTopToolBar.Location = new System.Drawing.Point(1, 1);
            this.panelTopToolBar.Name = "panelTopToolBar";
            this.panelTopToolBar.Size = new System.Drawing.Size(685, 40);
            this.panelTopToolBar.TabIndex = 5;
            // 
            // btnDelTask
            // 
            this.btnDelTask.BackColor = System.Drawing.Color.Transparent;
            this.btnDelTask.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnDelTask.BodyImage")));
            this.btnDelTask.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnDelTask.BodyImage_Move")));
            this.btnDelTask.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnDelTask.BodyImage_Selected")));
            this.btnDelTask.ControlSize = new System.Drawing.Size(87, 26);
            this.btnDelTask.LeftImage = null;
            this.btnDelTask.LeftImage_Move = null;
            this.btnDelTask.LeftImage_Selected = null;
            this.btnDelTask.Location = new System.Drawing.Point(181, 8);
            this.btnDelTask.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDelTask.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelTask.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnDelTask.MainText = "删除";
            this.btnDelTask.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelTask.MainTextPaddingLeft = 0;
            this.btnDelTask.Name = "btnDelTask";
            this.btnDelTask.Size = new System.Drawing.Size(87, 26);
            this.btnDelTask.TabIndex = 104;
            this.btnDelTask.Tag = "btnFinished";
            this.btnDelTask.ThisControlSelected = false;
            this.btnDelTask.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDelTask_ControlSelected);
            // 
            // btnStartTask
            // 
            this.btnStartTask.BackColor = System.Drawing.Color.Transparent;
            this.btnStartTask.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnStartTask.BodyImage")));
            this.btnStartTask.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnStartTask.BodyImage_Move")));
            this.btnStartTask.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnStartTask.BodyImage_Selected")));
            this.btnStartTask.ControlSize = new System.Drawing.Size(87, 26);
            this.btnStartTask.LeftImage = null;
            this.btnStartTask.LeftImage_Move = null;
            this.btnStartTask.LeftImage_Selected = null;
            this.btnStartTask.Location = new System.Drawing.Point(93, 8);
            this.btnStartTask.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnStartTask.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStartTask.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnStartTask.MainText = "开始";
            this.btnStartTask.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartTask.MainTextPaddingLeft = 0;
            this.btnStartTask.Name = "btnStartTask";
            this.btnStartTask.Size = new System.Drawing.Size(87, 26);
            this.btnStartTask.TabIndex = 103;
            this.btnStartTask.Tag = "btnFinished";
            this.btnStartTask.ThisControlSelected = false;
            this.btnStartTask.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnStartTask_ControlSelected);
            // 
            // btnNewTask
            // 
            this.btnNewTask.BackColor = System.Drawing.Color.Transparent;
            this.btnNewTask.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnNewTask.BodyImage")));
            this.btnNewTask.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnNewTask.BodyImage_Move")));
            this.btnNewTask.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnNewTask.BodyImage_Selected")));
            this.btnNewTask.ControlSize = new System.Drawing.Size(87, 26);
            this.btnNewTask.LeftImage = null;
            this.btnNewTask.LeftImage_Move = null;
            this.btnNewTask.LeftImage_Selected = null;
            this.btnNewTask.Location = new System.Drawing.Point(5, 8);
            this.btnNewTask.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnNewTask.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNewTask.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnNewTask.MainText = "新建";
            this.btnNewTask.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewTask.MainTextPaddingLeft = 0;
            this.btnNewTask.Name = "btnNewTask";
            this.btnNewTask.Size = new System.Drawing.Size(87, 26);
            this.btnNewTask.TabIndex = 102;
            this.btnNewTask.Tag = "btnFinished";
            this.btnNewTask.ThisControlSelected = false;
            this.btnNewTask.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnNewTask_ControlSelected);
            // 
            // lblDelTask
            // 
            this.lblDelTask.AutoSize = true;
            this.lblDelTask.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblDelTask.Location = new System.Drawing.Point(270, 13);
            this.lblDelTask.Name = "lblDelTask";
            this.lblDelTask.Size = new System.Drawing.Size(35, 19);
            this.lblDelTask.TabIndex = 2;
            this.lblDelTask.Text = "删除";
            this.lblDelTask.Visible = false;
            // 
            // lblStartTask
            // 
            this.lblStartTask.AutoSize = true;
            this.lblStartTask.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblStartTask.Location = new System.Drawing.Point(146, 13);
            this.lblStartTask.Name = "lblStartTask";
            this.lblStartTask.Size = new System.Drawing.Size(35, 19);
            this.lblStartTask.TabIndex = 1;
            this.lblStartTask.Text = "开始";
            this.lblStartTask.Visible = false;
            // 
            // lblnewTask
            // 
            this.lblnewTask.AutoSize = true;
            this.lblnewTask.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lblnewTask.Location = new System.Drawing.Point(28, 13);
            this.lblnewTask.Name = "lblnewTask";
            this.lblnewTask.Size = new System.Drawing.Size(35, 19);
            this.lblnewTask.TabIndex = 0;
            this.lblnewTask.Text = "新建";
            this.lblnewTask.Visible = false;
            // 
            // panelBtnTool
            // 
            this.panelBtnTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBtnTool.Controls.Add(this.btnFinished);
            this.panelBtnTool.Controls.Add(this.btnDownloading);
            this.panelBtnTool.Controls.Add(this.btnAllTask);
            this.panelBtnTool.Location = new System.Drawing.Point(3, 3);
            this.panelBtnTool.Name = "panelBtnTool";
            this.panelBtnTool.Size = new System.Drawing.Size(685, 41);
            this.panelBtnTool.TabIndex = 4;
            // 
            // btnFinished
            // 
            this.btnFinished.BackColor = System.Drawing.Color.Transparent;
            this.btnFinished.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnFinished.BodyImage")));
            this.btnFinished.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnFinished.BodyImage_Move")));
            this.btnFinished.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnFinished.BodyImage_Selected")));
            this.btnFinished.ControlSize = new System.Drawing.Size(87, 26);
            this.btnFinished.LeftImage = null;
            this.btnFinished.LeftImage_Move = null;
            this.btnFinished.LeftImage_Selected = null;
            this.btnFinished.Location = new System.Drawing.Point(199, 9);
            this.btnFinished.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnFinished.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFinished.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnFinished.MainText = "已完成";
            this.btnFinished.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFinished.MainTextPaddingLeft = 0;
            this.btnFinished.Name = "btnFinished";
            this.btnFinished.Size = new System.Drawing.Size(87, 26);
            this.btnFinished.TabIndex = 101;
            this.btnFinished.Tag = "btnFinished";
            this.btnFinished.ThisControlSelected = false;
            this.btnFinished.Visible = false;
            // 
            // btnDownloading
            // 
            this.btnDownloading.BackColor = System.Drawing.Color.Transparent;
            this.btnDownloading.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnDownloading.BodyImage")));
            this.btnDownloading.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnDownloading.BodyImage_Move")));
            this.btnDownloading.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnDownloading.BodyImage_Selected")));
            this.btnDownloading.ControlSize = new System.Drawing.Size(87, 26);
            this.btnDownloading.LeftImage = null;
            this.btnDownloading.LeftImage_Move = null;
            this.btnDownloading.LeftImage_Selected = null;
            this.btnDownloading.Location = new System.Drawing.Point(106, 9);
            this.btnDownloading.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDownloading.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDownloading.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnDownloading.MainText = "下载中";
            this.btnDownloading.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDownloading.MainTextPaddingLeft = 0;
            this.btnDownloading.Name = "btnDownloading";
            this.btnDownloading.Size = new System.Drawing.Size(87, 26);
            this.btnDownloading.TabIndex = 100;
            this.btnDownloading.Tag = "btnDownloading";
            this.btnDownloading.ThisControlSelected = false;
            this.btnDownloading.Visible = false;
            // 
            // btnAllTask
            // 
            this.btnAllTask.BackColor = System.Drawing.Color.Transparent;
            this.btnAllTask.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnAllTask.BodyImage")));
            this.btnAllTask.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAllTask.BodyImage_Move")));
            this.btnAllTask.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAllTask.BodyImage_Selected")));
            this.btnAllTask.ControlSize = new System.Drawing.Size(87, 26);
            this.btnAllTask.LeftImage = null;
            this.btnAllTask.LeftImage_Move = null;
            this.btnAllTask.LeftImage_Selected = null;
            this.btnAllTask.Location = new System.Drawing.Point(13, 9);
            this.btnAllTask.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAllTask.MainForeColor = System.Drawing.Color.Black;
            this.btnAllTask.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnAllTask.MainText = "全部任务";
            this.btnAllTask.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAllTask.MainTextPaddingLeft = 0;
            this.btnAllTask.Name = "btnAllTask";
            this.btnAllTask.Size = new System.Drawing.Size(87, 26);
            this.btnAllTask.TabIndex = 99;
            this.btnAllTask.Tag = "btnAllTask";
            this.btnAllTask.ThisControlSelected = true;
            this.btnAllTask.Visible = false;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpenFile,
            this.menuItemOpenFilePath,
            this.menuItemStartDownload,
            this.menuItemDelTask,
            this.menuItemSaveAs});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(173, 136);
            this.contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_ItemClicked);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // menuItemOpenFile
            // 
            this.menuItemOpenFile.Name = "menuItemOpenFile";
            this.menuItemOpenFile.Size = new System.Drawing.Size(172, 22);
            this.menuItemOpenFile.Text = "打开文件";
            // 
            // menuItemOpenFilePath
            // 
            this.menuItemOpenFilePath.Name = "menuItemOpenFilePath";
            this.menuItemOpenFilePath.Size = new System.Drawing.Size(172, 22);
            this.menuItemOpenFilePath.Text = "打开文件所在目录";
            // 
            // menuItemStartDownload
            // 
            this.menuItemStartDownload.Name = "menuItemStartDownload";
            this.menuItemStartDownload.Size = new System.Drawing.Size(172, 22);
            this.menuItemStartDownload.Text = "开始下载";
            // 
            // menuItemDelTask
            // 
            this.menuItemDelTask.Name = "menuItemDelTask";
            this.menuItemDelTask.Size = new System.Drawing.Size(172, 22);
            this.menuItemDelTask.Text = "删除任务";
            // 
            // menuItemSaveAs
            // 
            this.menuItemSaveAs.Name = "menuItemSaveAs";
            this.menuItemSaveAs.Size = new System.Drawing.Size(172, 22);
            this.menuItemSaveAs.Text = "另存为";
            // 
            // AGReportGridControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.panelWhole);
            this.Name = "AGReportGridControl";
            this.Size = new System.Drawing.Size(688, 361);
            this.panelWhole.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageAllTask.ResumeLayout(false);
            this.tabPageDownloading.ResumeLayout(false);
            this.tabPageFinishedTask.ResumeLayout(false);
            this.panelTopToolBar.ResumeLayout(false);
            this.panelTopToolBar.PerformLayout();
            this.panelBtnTool.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelWhole;
        private System.Windows.Forms.Panel panelBtnTool;
        private NorraTor.Controls.ImgButton btnFinished;
        private NorraTor.Controls.ImgButton btnDownloading;
        private NorraTor.Controls.ImgButton btnAllTask;
        private System.Windows.Forms.Panel panelTopToolBar;
        private System.Windows.Forms.Label lblDelTask;
        private System.Windows.Forms.Label lblStartTask;
        private System.Windows.Forms.Label lblnewTask;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageAllTask;
        private DevExpress.XtraTab.XtraTabPage tabPageDownloading;
        private DevExpress.XtraTab.XtraTabPage tabPageFinishedTask;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpenFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpenFilePath;
        private System.Windows.Forms.ToolStripMenuItem menuItemStartDownload;
        private System.Windows.Forms.ToolStripMenuItem menuItemDelTask;
        private NorraTor.Controls.ImgButton btnDelTask;
        private NorraTor.Controls.ImgButton btnStartTask;
        private NorraTor.Controls.ImgButton btnNewTask;
        private AGDownloadTaskControl taskAllGridControl;
        private AGDownloadTaskControl taskDownloadingGridControl;
        private AGDownloadTaskControl taskFinishedGridControl;
        private System.Windows.Forms.ToolStripMenuItem menuItemSaveAs;
    }
}

namespace NorraTor.DataViewer.TaskManager
{
    partial class EditTaskForm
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageType = new System.Windows.Forms.TabPage();
            this.emailTip = new System.Windows.Forms.Label();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.taskTypeRd = new System.Windows.Forms.RadioButton();
            this.taskNameLabel = new System.Windows.Forms.Label();
            this.emailAddrTb = new System.Windows.Forms.TextBox();
            this.sendEmailCb = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pageSchedule = new System.Windows.Forms.TabPage();
            this.newTaskSchedule1 = new NorraTor.DataViewer.TaskManager.NewTaskSchedule();
            this.pageScope = new System.Windows.Forms.TabPage();
            this.newRankMonitorTaskControl1 = new NorraTor.DataViewer.TaskManager.NewRankMonitorTaskControl();
            this.newTaskScope1 = new NorraTor.DataViewer.TaskManager.NewTaskScope();
            this.sureBt = new System.Windows.Forms.Button();
            this.cancelBt = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.pageType.SuspendLayout();
            this.pageSchedule.SuspendLayout();
            this.pageScope.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.pageType);
            this.tabControl1.Controls.Add(this.pageSchedule);
            this.tabControl1.Controls.Add(this.pageScope);
            this.tabControl1.Location = new System.Drawing.Point(9, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(877, 477);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabStop = false;
            // 
            // pageType
            // 
            this.pageType.Controls.Add(this.emailTip);
            this.pageType.Controls.Add(this.progressPanel1);
            this.pageType.Controls.Add(this.taskTypeRd);
            this.pageType.Controls.Add(this.taskNameLabel);
            this.pageType.Controls.Add(this.emailAddrTb);
            this.pageType.Controls.Add(this.sendEmailCb);
            this.pageType.Controls.Add(this.label2);
            this.pageType.Controls.Add(this.label1);
            this.pageType.Location = new System.Drawing.Point(4, 22);
            this.pageType.Name = "pageType";
            this.pageType.Padding = new System.Windows.Forms.Padding(3);
            this.pageType.Size = new System.Drawing.Size(869, 451);
            this.pageType.TabIndex = 0;
            this.pageType.Text = "我的任务";
            this.pageType.UseVisualStyleBackColor = true;
            // 
            // emailTip
            // 
            this.emailTip.AutoSize = true;
            this.emailTip.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.emailTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(56)))), ((int)(((byte)(39)))));
            this.emailTip.Location = new System.Drawing.Point(187, 322);
            this.emailTip.Name = "emailTip";
            this.emailTip.Size = new System.Drawing.Size(234, 20);
            this.emailTip.TabIndex = 18;
            this.emailTip.Text = "输入多个邮箱，请用英文分号隔开";
            // 
            // progressPanel1
            // 
            this.progressPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Location = new System.Drawing.Point(379, 160);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(200, 66);
            this.progressPanel1.TabIndex = 7;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // taskTypeRd
            // 
            this.taskTypeRd.AutoSize = true;
            this.taskTypeRd.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.taskTypeRd.Location = new System.Drawing.Point(98, 47);
            this.taskTypeRd.Name = "taskTypeRd";
            this.taskTypeRd.Size = new System.Drawing.Size(99, 24);
            this.taskTypeRd.TabIndex = 6;
            this.taskTypeRd.TabStop = true;
            this.taskTypeRd.Text = "正在加载...";
            this.taskTypeRd.UseVisualStyleBackColor = true;
            // 
            // taskNameLabel
            // 
            this.taskNameLabel.AutoSize = true;
            this.taskNameLabel.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.taskNameLabel.Location = new System.Drawing.Point(94, 86);
            this.taskNameLabel.Name = "taskNameLabel";
            this.taskNameLabel.Size = new System.Drawing.Size(81, 20);
            this.taskNameLabel.TabIndex = 5;
            this.taskNameLabel.Text = "正在加载...";
            // 
            // emailAddrTb
            // 
            this.emailAddrTb.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.emailAddrTb.Location = new System.Drawing.Point(191, 289);
            this.emailAddrTb.Name = "emailAddrTb";
            this.emailAddrTb.Size = new System.Drawing.Size(402, 27);
            this.emailAddrTb.TabIndex = 3;
            this.emailAddrTb.TextChanged += new System.EventHandler(this.emailAddrTb_TextChanged);
            // 
            // sendEmailCb
            // 
            this.sendEmailCb.AutoSize = true;
            this.sendEmailCb.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.sendEmailCb.Location = new System.Drawing.Point(17, 289);
            this.sendEmailCb.Name = "sendEmailCb";
            this.sendEmailCb.Size = new System.Drawing.Size(172, 24);
            this.sendEmailCb.TabIndex = 2;
            this.sendEmailCb.Text = "执行结果发送到email";
            this.sendEmailCb.UseVisualStyleBackColor = true;
            this.sendEmailCb.CheckedChanged += new System.EventHandler(this.sendEmailCb_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label2.Location = new System.Drawing.Point(13, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "任务名称:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label1.Location = new System.Drawing.Point(13, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "任务类型:";
            // 
            // pageSchedule
            // 
            this.pageSchedule.Controls.Add(this.newTaskSchedule1);
            this.pageSchedule.Location = new System.Drawing.Point(4, 22);
            this.pageSchedule.Name = "pageSchedule";
            this.pageSchedule.Padding = new System.Windows.Forms.Padding(3);
            this.pageSchedule.Size = new System.Drawing.Size(869, 451);
            this.pageSchedule.TabIndex = 1;
            this.pageSchedule.Text = "执行时间";
            this.pageSchedule.UseVisualStyleBackColor = true;
            // 
            // newTaskSchedule1
            // 
            this.newTaskSchedule1.BackColor = System.Drawing.Color.Transparent;
            this.newTaskSchedule1.Location = new System.Drawing.Point(21, 20);
            this.newTaskSchedule1.Name = "newTaskSchedule1";
            this.newTaskSchedule1.Size = new System.Drawing.Size(415, 253);
            this.newTaskSchedule1.TabIndex = 0;
            // 
            // pageScope
            // 
            this.pageScope.Controls.Add(this.newRankMonitorTaskControl1);
            this.pageScope.Controls.Add(this.newTaskScope1);
            this.pageScope.Location = new System.Drawing.Point(4, 22);
            this.pageScope.Name = "pageScope";
            this.pageScope.Padding = new System.Windows.Forms.Padding(3);
            this.pageScope.Size = new System.Drawing.Size(869, 451);
            this.pageScope.TabIndex = 2;
            this.pageScope.Text = "执行范围";
            this.pageScope.UseVisualStyleBackColor = true;
            // 
            // newRankMonitorTaskControl1
            // 
            this.newRankMonitorTaskControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.newRankMonitorTaskControl1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.newRankMonitorTaskControl1.Location = new System.Drawing.Point(3, 6);
            this.newRankMonitorTaskControl1.Name = "newRankMonitorTaskControl1";
            this.newRankMonitorTaskControl1.Size = new System.Drawing.Size(866, 449);
            this.newRankMonitorTaskControl1.TabIndex = 1;
            this.newRankMonitorTaskControl1.Tckey = null;
            // 
            // newTaskScope1
            // 
            this.newTaskScope1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.newTaskScope1.BackColor = System.Drawing.Color.Transparent;
            this.newTaskScope1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.newTaskScope1.Location = new System.Drawing.Point(3, 3);
            this.newTaskScope1.Name = "newTaskScope1";
            this.newTaskScope1.Size = new System.Drawing.Size(808, 411);
            this.newTaskScope1.TabIndex = 0;
            // 
            // sureBt
            // 
            this.sureBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sureBt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.sureBt.Location = new System.Drawing.Point(701, 518);
            this.sureBt.Name = "sureBt";
            this.sureBt.Size = new System.Drawing.Size(72, 27);
            this.sureBt.TabIndex = 1;
            this.sureBt.Text = "确定";
            this.sureBt.UseVisualStyleBackColor = true;
            this.sureBt.Click += new System.EventHandler(this.sureBt_Click);
            // 
            // cancelBt
            // 
            this.cancelBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cancelBt.Location = new System.Drawing.Point(796, 518);
            this.cancelBt.Name = "cancelBt";
            this.cancelBt.Size = new System.Drawing.Size(72, 27);
            this.cancelBt.TabIndex = 2;
            this.cancelBt.Text = "取消";
            this.cancelBt.UseVisualStyleBackColor = true;
            this.cancelBt.Click += new System.EventHandler(this.cancelBt_Click);
            // 
            // EditTaskForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(900, 557);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cancelBt);
            this.Controls.Add(this.sureBt);
            this.FormText = "编辑任务";
            this.MaximizeBox = false;
            this.Name = "EditTaskForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑任务";
            this.Load += new System.EventHandler(this.EditTaskForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditTaskForm_FormClosing);
            this.Controls.SetChildIndex(this.sureBt, 0);
            this.Controls.SetChildIndex(this.cancelBt, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0); 
            this.tabControl1.ResumeLayout(false);
            this.pageType.ResumeLayout(false);
            this.pageType.PerformLayout();
            this.pageSchedule.ResumeLayout(false);
            this.pageScope.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage pageType;
        private System.Windows.Forms.TabPage pageSchedule;
        private System.Windows.Forms.TabPage pageScope;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox sendEmailCb;
        private System.Windows.Forms.TextBox emailAddrTb;
        private System.Windows.Forms.Button sureBt;
        private System.Windows.Forms.Button cancelBt;
        private System.Windows.Forms.Label taskNameLabel;
        private NewTaskSchedule newTaskSchedule1;
        private NewTaskScope newTaskScope1;
        private NewRankMonitorTaskControl newRankMonitorTaskControl1;
        private System.Windows.Forms.RadioButton taskTypeRd;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private System.Windows.Forms.Label emailTip;     
    }
}

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    partial class FrmSchedule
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchedule));
            this.img_week = new System.Windows.Forms.ImageList(this.components);
            this.img_hour = new System.Windows.Forms.ImageList(this.components);
            this.img_pauseStatus = new System.Windows.Forms.ImageList(this.components);
            this.lblPnl = new System.Windows.Forms.Label();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.lb_holiday = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lb_workday = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.lb_allPause = new DevExpress.XtraEditors.LabelControl();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.lb_allUnpause = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.pnl_week = new DevExpress.XtraEditors.PanelControl();
            this.pnl_date = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_week)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_date)).BeginInit();
            this.SuspendLayout();
            // 
            // img_week
            // 
            this.img_week.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_week.ImageStream")));
            this.img_week.TransparentColor = System.Drawing.Color.Transparent;
            this.img_week.Images.SetKeyName(0, "星期一-pressed.png");
            this.img_week.Images.SetKeyName(1, "星期二-pressed.png");
            this.img_week.Images.SetKeyName(2, "星期三-pressed.png");
            this.img_week.Images.SetKeyName(3, "星期四-pressed.png");
            this.img_week.Images.SetKeyName(4, "星期五-pressed.png");
            this.img_week.Images.SetKeyName(5, "星期六-pressed.png");
            this.img_week.Images.SetKeyName(6, "星期日-pressed.png");
            this.img_week.Images.SetKeyName(7, "星期一.png");
            this.img_week.Images.SetKeyName(8, "星期二.png");
            this.img_week.Images.SetKeyName(9, "星期三.png");
            this.img_week.Images.SetKeyName(10, "星期四.png");
            this.img_week.Images.SetKeyName(11, "星期五.png");
            this.img_week.Images.SetKeyName(12, "星期六.png");
            this.img_week.Images.SetKeyName(13, "星期日.png");
            // 
            // img_hour
            // 
            this.img_hour.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_hour.ImageStream")));
            this.img_hour.TransparentColor = System.Drawing.Color.Transparent;
            this.img_hour.Images.SetKeyName(0, "0-pressed.png");
            this.img_hour.Images.SetKeyName(1, "1-pressed.png");
            this.img_hour.Images.SetKeyName(2, "2-pressed.png");
            this.img_hour.Images.SetKeyName(3, "3-pressed.png");
            this.img_hour.Images.SetKeyName(4, "4-pressed.png");
            this.img_hour.Images.SetKeyName(5, "5-pressed.png");
            this.img_hour.Images.SetKeyName(6, "6-pressed.png");
            this.img_hour.Images.SetKeyName(7, "7-pressed.png");
            this.img_hour.Images.SetKeyName(8, "8-pressed.png");
            this.img_hour.Images.SetKeyName(9, "9-pressed.png");
            this.img_hour.Images.SetKeyName(10, "10-pressed.png");
            this.img_hour.Images.SetKeyName(11, "11-pressed.png");
            this.img_hour.Images.SetKeyName(12, "12-pressed.png");
            this.img_hour.Images.SetKeyName(13, "13-pressed.png");
            this.img_hour.Images.SetKeyName(14, "14-pressed.png");
            this.img_hour.Images.SetKeyName(15, "15-pressed.png");
            this.img_hour.Images.SetKeyName(16, "16-pressed.png");
            this.img_hour.Images.SetKeyName(17, "17-pressed.png");
            this.img_hour.Images.SetKeyName(18, "18-pressed.png");
            this.img_hour.Images.SetKeyName(19, "19-pressed.png");
            this.img_hour.Images.SetKeyName(20, "20-pressed.png");
            this.img_hour.Images.SetKeyName(21, "21-pressed.png");
            this.img_hour.Images.SetKeyName(22, "22-pressed.png");
            this.img_hour.Images.SetKeyName(23, "23-pressed.png");
            this.img_hour.Images.SetKeyName(24, "0.png");
            this.img_hour.Images.SetKeyName(25, "1.png");
            this.img_hour.Images.SetKeyName(26, "2.png");
            this.img_hour.Images.SetKeyName(27, "3.png");
            this.img_hour.Images.SetKeyName(28, "4.png");
            this.img_hour.Images.SetKeyName(29, "5.png");
            this.img_hour.Images.SetKeyName(30, "6.png");
            this.img_hour.Images.SetKeyName(31, "7.png");
            this.img_hour.Images.SetKeyName(32, "8.png");
            this.img_hour.Images.SetKeyName(33, "9.png");
            this.img_hour.Images.SetKeyName(34, "10.png");
            this.img_hour.Images.SetKeyName(35, "11.png");
            this.img_hour.Images.SetKeyName(36, "12.png");
            this.img_hour.Images.SetKeyName(37, "13.png");
            this.img_hour.Images.SetKeyName(38, "14.png");
            this.img_hour.Images.SetKeyName(39, "15.png");
            this.img_hour.Images.SetKeyName(40, "16.png");
            this.img_hour.Images.SetKeyName(41, "17.png");
            this.img_hour.Images.SetKeyName(42, "18.png");
            this.img_hour.Images.SetKeyName(43, "19.png");
            this.img_hour.Images.SetKeyName(44, "20.png");
            this.img_hour.Images.SetKeyName(45, "21.png");
            this.img_hour.Images.SetKeyName(46, "22.png");
            this.img_hour.Images.SetKeyName(47, "23.png");
            // 
            // img_pauseStatus
            // 
            this.img_pauseStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_pauseStatus.ImageStream")));
            this.img_pauseStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.img_pauseStatus.Images.SetKeyName(0, "bg-启用.png");
            this.img_pauseStatus.Images.SetKeyName(1, "bg-暂停.png");
            // 
            // lblPnl
            // 
            this.lblPnl.BackColor = System.Drawing.Color.LightGray;
            this.lblPnl.Location = new System.Drawing.Point(-2, 370);
            this.lblPnl.Name = "lblPnl";
            this.lblPnl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblPnl.Size = new System.Drawing.Size(720, 1);
            this.lblPnl.TabIndex = 148;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl9.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelControl9.Location = new System.Drawing.Point(132, 3);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(48, 17);
            this.labelControl9.TabIndex = 127;
            this.labelControl9.Text = "暂停时段";
            // 
            // lb_holiday
            // 
            this.lb_holiday.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_holiday.Appearance.ForeColor = System.Drawing.Color.FromArgb(3, 129, 178);
            this.lb_holiday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_holiday.Location = new System.Drawing.Point(358, 32);
            this.lb_holiday.Name = "lb_holiday";
            this.lb_holiday.Size = new System.Drawing.Size(36, 17);
            this.lb_holiday.TabIndex = 142;
            this.lb_holiday.Text = "周六日";
            this.lb_holiday.Click += new System.EventHandler(this.lb_holiday_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.FromArgb(3, 129, 178);
            this.labelControl8.Appearance.ImageIndex = 1;
            this.labelControl8.Appearance.ImageList = this.imageList1;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelControl8.Location = new System.Drawing.Point(92, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(31, 17);
            this.labelControl8.TabIndex = 126;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "bg-启用.png");
            this.imageList1.Images.SetKeyName(1, "bg-暂停.png");
            // 
            // lb_workday
            // 
            this.lb_workday.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_workday.Appearance.ForeColor = System.Drawing.Color.FromArgb(3, 129, 178);
            this.lb_workday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_workday.Location = new System.Drawing.Point(290, 32);
            this.lb_workday.Name = "lb_workday";
            this.lb_workday.Size = new System.Drawing.Size(36, 17);
            this.lb_workday.TabIndex = 143;
            this.lb_workday.Text = "工作日";
            this.lb_workday.Click += new System.EventHandler(this.lb_workday_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl7.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelControl7.Location = new System.Drawing.Point(36, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(48, 17);
            this.labelControl7.TabIndex = 125;
            this.labelControl7.Text = "投放时段";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(3, 129, 178);
            this.labelControl6.Appearance.ImageIndex = 0;
            this.labelControl6.Appearance.ImageList = this.imageList1;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelControl6.Location = new System.Drawing.Point(3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(31, 17);
            this.labelControl6.TabIndex = 122;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_cancel.Location = new System.Drawing.Point(618, 385);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 147;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.labelControl2.Location = new System.Drawing.Point(29, 347);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(489, 17);
            this.labelControl2.TabIndex = 145;
            this.labelControl2.Text = "可用鼠标点击小方格开启、暂停该时段的推广（提示：360不支持设置推广时段为全部暂停）";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Location = new System.Drawing.Point(251, 307);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(185, 25);
            this.panelControl1.TabIndex = 144;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "0-pressed.png");
            this.imageList2.Images.SetKeyName(1, "1-pressed.png");
            this.imageList2.Images.SetKeyName(2, "2-pressed.png");
            this.imageList2.Images.SetKeyName(3, "3-pressed.png");
            this.imageList2.Images.SetKeyName(4, "4-pressed.png");
            this.imageList2.Images.SetKeyName(5, "5-pressed.png");
            this.imageList2.Images.SetKeyName(6, "6-pressed.png");
            this.imageList2.Images.SetKeyName(7, "7-pressed.png");
            this.imageList2.Images.SetKeyName(8, "8-pressed.png");
            this.imageList2.Images.SetKeyName(9, "9-pressed.png");
            this.imageList2.Images.SetKeyName(10, "10-pressed.png");
            this.imageList2.Images.SetKeyName(11, "11-pressed.png");
            this.imageList2.Images.SetKeyName(12, "12-pressed.png");
            this.imageList2.Images.SetKeyName(13, "13-pressed.png");
            this.imageList2.Images.SetKeyName(14, "14-pressed.png");
            this.imageList2.Images.SetKeyName(15, "15-pressed.png");
            this.imageList2.Images.SetKeyName(16, "16-pressed.png");
            this.imageList2.Images.SetKeyName(17, "17-pressed.png");
            this.imageList2.Images.SetKeyName(18, "18-pressed.png");
            this.imageList2.Images.SetKeyName(19, "19-pressed.png");
            this.imageList2.Images.SetKeyName(20, "20-pressed.png");
            this.imageList2.Images.SetKeyName(21, "21-pressed.png");
            this.imageList2.Images.SetKeyName(22, "22-pressed.png");
            this.imageList2.Images.SetKeyName(23, "23-pressed.png");
            this.imageList2.Images.SetKeyName(24, "0.png");
            this.imageList2.Images.SetKeyName(25, "1.png");
            this.imageList2.Images.SetKeyName(26, "2.png");
            this.imageList2.Images.SetKeyName(27, "3.png");
            this.imageList2.Images.SetKeyName(28, "4.png");
            this.imageList2.Images.SetKeyName(29, "5.png");
            this.imageList2.Images.SetKeyName(30, "6.png");
            this.imageList2.Images.SetKeyName(31, "7.png");
            this.imageList2.Images.SetKeyName(32, "8.png");
            this.imageList2.Images.SetKeyName(33, "9.png");
            this.imageList2.Images.SetKeyName(34, "10.png");
            this.imageList2.Images.SetKeyName(35, "11.png");
            this.imageList2.Images.SetKeyName(36, "12.png");
            this.imageList2.Images.SetKeyName(37, "13.png");
            this.imageList2.Images.SetKeyName(38, "14.png");
            this.imageList2.Images.SetKeyName(39, "15.png");
            this.imageList2.Images.SetKeyName(40, "16.png");
            this.imageList2.Images.SetKeyName(41, "17.png");
            this.imageList2.Images.SetKeyName(42, "18.png");
            this.imageList2.Images.SetKeyName(43, "19.png");
            this.imageList2.Images.SetKeyName(44, "20.png");
            this.imageList2.Images.SetKeyName(45, "21.png");
            this.imageList2.Images.SetKeyName(46, "22.png");
            this.imageList2.Images.SetKeyName(47, "23.png");
            // 
            // lb_allPause
            // 
            this.lb_allPause.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_allPause.Appearance.ForeColor = System.Drawing.Color.FromArgb(3, 129, 178);
            this.lb_allPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_allPause.Location = new System.Drawing.Point(213, 32);
            this.lb_allPause.Name = "lb_allPause";
            this.lb_allPause.Size = new System.Drawing.Size(48, 17);
            this.lb_allPause.TabIndex = 141;
            this.lb_allPause.Text = "全部暂停";
            this.lb_allPause.Click += new System.EventHandler(this.lb_allPause_Click);
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "星期一-pressed.png");
            this.imageList3.Images.SetKeyName(1, "星期二-pressed.png");
            this.imageList3.Images.SetKeyName(2, "星期三-pressed.png");
            this.imageList3.Images.SetKeyName(3, "星期四-pressed.png");
            this.imageList3.Images.SetKeyName(4, "星期五-pressed.png");
            this.imageList3.Images.SetKeyName(5, "星期六-pressed.png");
            this.imageList3.Images.SetKeyName(6, "星期日-pressed.png");
            this.imageList3.Images.SetKeyName(7, "星期一.png");
            this.imageList3.Images.SetKeyName(8, "星期二.png");
            this.imageList3.Images.SetKeyName(9, "星期三.png");
            this.imageList3.Images.SetKeyName(10, "星期四.png");
            this.imageList3.Images.SetKeyName(11, "星期五.png");
            this.imageList3.Images.SetKeyName(12, "星期六.png");
            this.imageList3.Images.SetKeyName(13, "星期日.png");
            // 
            // lb_allUnpause
            // 
            this.lb_allUnpause.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_allUnpause.Appearance.ForeColor = System.Drawing.Color.FromArgb(3, 129, 178);
            this.lb_allUnpause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_allUnpause.Location = new System.Drawing.Point(131, 32);
            this.lb_allUnpause.Name = "lb_allUnpause";
            this.lb_allUnpause.Size = new System.Drawing.Size(48, 17);
            this.lb_allUnpause.TabIndex = 140;
            this.lb_allUnpause.Text = "全部时段";
            this.lb_allUnpause.Click += new System.EventHandler(this.lb_allUnpause_Click);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl11.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.labelControl11.Location = new System.Drawing.Point(29, 32);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(60, 17);
            this.labelControl11.TabIndex = 139;
            this.labelControl11.Text = "快速选择：";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelControl1.Location = new System.Drawing.Point(6, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(98, 20);
            this.labelControl1.TabIndex = 138;
            this.labelControl1.Text = "请选择投放时段";
            // 
            // panelControl8
            // 
            this.panelControl8.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl8.Appearance.Options.UseBackColor = true;
            this.panelControl8.Location = new System.Drawing.Point(111, 88);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(582, 204);
            this.panelControl8.TabIndex = 137;
            // 
            // pnl_week
            // 
            this.pnl_week.Location = new System.Drawing.Point(29, 88);
            this.pnl_week.Name = "pnl_week";
            this.pnl_week.Size = new System.Drawing.Size(65, 204);
            this.pnl_week.TabIndex = 136;
            // 
            // pnl_date
            // 
            this.pnl_date.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnl_date.Appearance.Options.UseBackColor = true;
            this.pnl_date.Location = new System.Drawing.Point(111, 57);
            this.pnl_date.Name = "pnl_date";
            this.pnl_date.Size = new System.Drawing.Size(582, 25);
            this.pnl_date.TabIndex = 135;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButton1.Location = new System.Drawing.Point(537, 385);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 149;
            this.simpleButton1.Text = "确定";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // FrmSchedule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(717, 417);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.lblPnl);
            this.Controls.Add(this.lb_holiday);
            this.Controls.Add(this.lb_workday);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.lb_allPause);
            this.Controls.Add(this.lb_allUnpause);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.panelControl8);
            this.Controls.Add(this.pnl_week);
            this.Controls.Add(this.pnl_date);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSchedule";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "推广时段管理";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_week)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_date)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList img_week;
        private System.Windows.Forms.ImageList img_hour;
        private System.Windows.Forms.ImageList img_pauseStatus;
        private System.Windows.Forms.Label lblPnl;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl lb_holiday;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.LabelControl lb_workday;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraEditors.LabelControl lb_allPause;
        private System.Windows.Forms.ImageList imageList3;
        private DevExpress.XtraEditors.LabelControl lb_allUnpause;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.PanelControl pnl_week;
        private DevExpress.XtraEditors.PanelControl pnl_date;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
    }
}

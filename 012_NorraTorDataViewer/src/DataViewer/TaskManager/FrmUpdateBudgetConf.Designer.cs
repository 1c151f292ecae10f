namespace NorraTor.DataViewer.DataViewer.TaskManager
{
    partial class FrmUpdateBudgetConf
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdateBudgetConf));
            this.btn_finishi = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lb_name = new DevExpress.XtraEditors.LabelControl();
            this.lb_time = new DevExpress.XtraEditors.LabelControl();
            this.agCell1 = new NorraTor.Controls.AGCell();
            this.SuspendLayout();
            // 
            // btn_finishi
            // 
            this.btn_finishi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_finishi.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_finishi.Appearance.Options.UseFont = true;
            this.btn_finishi.Location = new System.Drawing.Point(389, 426);
            this.btn_finishi.Name = "btn_finishi";
            this.btn_finishi.Size = new System.Drawing.Size(78, 31);
            this.btn_finishi.TabIndex = 11;
            this.btn_finishi.Text = "完成";
            this.btn_finishi.Click += new System.EventHandler(this.btn_finishi_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(17, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 17);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "任务名称：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(17, 35);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 17);
            this.labelControl2.TabIndex = 13;
            this.labelControl2.Text = "执行时间：";
            // 
            // lb_name
            // 
            this.lb_name.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_name.Location = new System.Drawing.Point(93, 12);
            this.lb_name.Name = "lb_name";
            this.lb_name.Size = new System.Drawing.Size(0, 17);
            this.lb_name.TabIndex = 14;
            // 
            // lb_time
            // 
            this.lb_time.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_time.Location = new System.Drawing.Point(93, 35);
            this.lb_time.Name = "lb_time";
            this.lb_time.Size = new System.Drawing.Size(0, 17);
            this.lb_time.TabIndex = 15;
            // 
            // agCell1
            // 
            this.agCell1.AGCellFormat = null;
            this.agCell1.AGCellFormatWidth = null;
            this.agCell1.DelAsWholeRow = false;
            this.agCell1.LinkColumn = -1;
            this.agCell1.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("agCell1.LinkFileNameDic")));
            this.agCell1.Location = new System.Drawing.Point(17, 58);
            this.agCell1.Name = "agCell1";
            this.agCell1.Size = new System.Drawing.Size(450, 342);
            this.agCell1.TabIndex = 0;
            this.agCell1.Load += new System.EventHandler(this.agCell1_Load);
            // 
            // FrmUpdateBudgetConf
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(479, 471);
            this.Controls.Add(this.lb_time);
            this.Controls.Add(this.lb_name);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btn_finishi);
            this.Controls.Add(this.agCell1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmUpdateBudgetConf";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑任务";
            this.Shown += new System.EventHandler(this.FrmUpdateBudgetConf_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NorraTor.Controls.AGCell agCell1;
        private DevExpress.XtraEditors.SimpleButton btn_finishi;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lb_name;
        private DevExpress.XtraEditors.LabelControl lb_time;
    }
}

using NorraTor.Common;

namespace NorraTor.DataViewer.TrackPath
{
    partial class Paccount_event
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Paccount_event));
            this.listItem_Container = new System.Windows.Forms.ListBox();
            this.btn_confirm = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.progressImage = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.picProgress = new System.Windows.Forms.PictureBox();
            this.itemCnt = new System.Windows.Forms.Label();
            this.progressImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // listItem_Container
            // 
            this.listItem_Container.FormattingEnabled = true;
            this.listItem_Container.ItemHeight = 12;
            this.listItem_Container.Location = new System.Drawing.Point(1, 26);
            this.listItem_Container.Name = "listItem_Container";
            this.listItem_Container.Size = new System.Drawing.Size(309, 292);
            this.listItem_Container.TabIndex = 0;
            this.listItem_Container.DoubleClick += new System.EventHandler(this.dbclick_listItems);
            // 
            // btn_confirm
            // 
            this.btn_confirm.Location = new System.Drawing.Point(150, 326);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_confirm.TabIndex = 1;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.UseVisualStyleBackColor = true;
            this.btn_confirm.Click += new System.EventHandler(this.click_btn_confirm);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(231, 326);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.click_btn_cancel);
            // 
            // progressImage
            // 
            this.progressImage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.progressImage.Controls.Add(this.label1);
            this.progressImage.Controls.Add(this.picProgress);
            this.progressImage.Location = new System.Drawing.Point(91, 152);
            this.progressImage.Name = "progressImage";
            this.progressImage.Size = new System.Drawing.Size(152, 30);
            this.progressImage.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(41, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "正在获取数据";
            // 
            // picProgress
            // 
            this.picProgress.BackColor = System.Drawing.Color.Transparent;
            this.picProgress.Dock = System.Windows.Forms.DockStyle.Left;
            this.picProgress.Image = ((System.Drawing.Image)(resources.GetObject("picProgress.Image")));
            this.picProgress.Location = new System.Drawing.Point(0, 0);
            this.picProgress.Name = "picProgress";
            this.picProgress.Size = new System.Drawing.Size(37, 30);
            this.picProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picProgress.TabIndex = 4;
            this.picProgress.TabStop = false;
            // 
            // itemCnt
            // 
            this.itemCnt.AutoSize = true;
            this.itemCnt.Location = new System.Drawing.Point(12, 300);
            this.itemCnt.Name = "itemCnt";
            this.itemCnt.Size = new System.Drawing.Size(0, 12);
            this.itemCnt.TabIndex = 6;
            // 
            // Paccount_event
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(311, 378);
            this.Controls.Add(this.itemCnt);
            this.Controls.Add(this.progressImage);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.listItem_Container);
            this.FormText = "设置信息";
            this.Name = "Paccount_event";
            this.Text = "设置信息";
            this.Shown += new System.EventHandler(this.Paccount_event_Shown);
            this.Controls.SetChildIndex(this.listItem_Container, 0);
            this.Controls.SetChildIndex(this.btn_confirm, 0);
            this.Controls.SetChildIndex(this.btn_cancel, 0);
            this.Controls.SetChildIndex(this.progressImage, 0);
            this.Controls.SetChildIndex(this.itemCnt, 0);
            this.progressImage.ResumeLayout(false);
            this.progressImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listItem_Container;
        private System.Windows.Forms.Button btn_confirm;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Panel progressImage;
        private System.Windows.Forms.PictureBox picProgress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label itemCnt;
    }
}

namespace AGStockDocking {
    partial class FrmOperateResult {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOperateResult));
            this.adjustResultPage_AGCell = new NorraTor.Controls.AGCell();
            this.exportData = new System.Windows.Forms.Button();
            this.close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // adjustResultPage_AGCell
            // 
            this.adjustResultPage_AGCell.AGCellFormat = null;
            this.adjustResultPage_AGCell.AGCellFormatWidth = null;
            this.adjustResultPage_AGCell.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.adjustResultPage_AGCell.AutoScroll = true;
            this.adjustResultPage_AGCell.BackColor = System.Drawing.Color.White;
            this.adjustResultPage_AGCell.DelAsWholeRow = false;
            this.adjustResultPage_AGCell.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.adjustResultPage_AGCell.LinkColumn = -1;
            this.adjustResultPage_AGCell.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("adjustResultPage_AGCell.LinkFileNameDic")));
            this.adjustResultPage_AGCell.Location = new System.Drawing.Point(0, 0);
            this.adjustResultPage_AGCell.Name = "adjustResultPage_AGCell";
            this.adjustResultPage_AGCell.Size = new System.Drawing.Size(1114, 240);
            this.adjustResultPage_AGCell.TabIndex = 3;
            // 
            // exportData
            // 
            this.exportData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportData.Location = new System.Drawing.Point(936, 246);
            this.exportData.Name = "exportData";
            this.exportData.Size = new System.Drawing.Size(75, 23);
            this.exportData.TabIndex = 4;
            this.exportData.Text = "导出数据";
            this.exportData.UseVisualStyleBackColor = true;
            this.exportData.Click += new System.EventHandler(this.exportData_Click);
            // 
            // close
            // 
            this.close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.close.Location = new System.Drawing.Point(1027, 246);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(75, 23);
            this.close.TabIndex = 5;
            this.close.Text = "关闭";
            this.close.UseVisualStyleBackColor = true;
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // FrmOperateResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1114, 277);
            this.Controls.Add(this.close);
            this.Controls.Add(this.exportData);
            this.Controls.Add(this.adjustResultPage_AGCell);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOperateResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "上传结果详情";
            this.ResumeLayout(false);

        }

        #endregion

    }
}

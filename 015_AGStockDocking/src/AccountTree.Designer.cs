namespace AGStockDocking
{
    partial class AccountTree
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
            this.accTree = new DevExpress.XtraTreeList.TreeList();
            this.cancelAll = new System.Windows.Forms.LinkLabel();
            this.selectAll = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.accTree)).BeginInit();
            this.SuspendLayout();
            // 
            // accTree
            // 
            this.accTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accTree.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.accTree.Location = new System.Drawing.Point(0, 0);
            this.accTree.Name = "accTree";
            this.accTree.OptionsBehavior.Editable = false;
            this.accTree.OptionsView.ShowCheckBoxes = true;
            this.accTree.OptionsView.ShowColumns = false;
            this.accTree.OptionsView.ShowHorzLines = false;
            this.accTree.OptionsView.ShowIndicator = false;
            this.accTree.Size = new System.Drawing.Size(313, 425);
            this.accTree.TabIndex = 3;
            this.accTree.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.accTree_AfterCheckNode);
            // 
            // cancelAll
            // 
            this.cancelAll.AutoSize = true;
            this.cancelAll.BackColor = System.Drawing.Color.Transparent;
            this.cancelAll.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cancelAll.Location = new System.Drawing.Point(252, 403);
            this.cancelAll.Name = "cancelAll";
            this.cancelAll.Size = new System.Drawing.Size(56, 17);
            this.cancelAll.TabIndex = 5;
            this.cancelAll.TabStop = true;
            this.cancelAll.Text = "全部取消";
            this.cancelAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cancelAll_LinkClicked);
            // 
            // selectAll
            // 
            this.selectAll.AutoSize = true;
            this.selectAll.BackColor = System.Drawing.Color.Transparent;
            this.selectAll.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.selectAll.Location = new System.Drawing.Point(190, 403);
            this.selectAll.Name = "selectAll";
            this.selectAll.Size = new System.Drawing.Size(56, 17);
            this.selectAll.TabIndex = 4;
            this.selectAll.TabStop = true;
            this.selectAll.Text = "全部选择";
            this.selectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAll_LinkClicked);
            // 
            // AccountTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cancelAll);
            this.Controls.Add(this.selectAll);
            this.Controls.Add(this.accTree);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AccountTree";
            this.Size = new System.Drawing.Size(313, 425);
            ((System.ComponentModel.ISupportInitialize)(this.accTree)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList accTree;
        private System.Windows.Forms.LinkLabel cancelAll;
        private System.Windows.Forms.LinkLabel selectAll;
    }
}

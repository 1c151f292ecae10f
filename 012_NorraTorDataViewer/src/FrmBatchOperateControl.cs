using System.Windows.Forms;
using NorraTor.DataViewer.AccountTree;
using NorraTor.DataViewer.BatchOperate;

namespace NorraTor.DataViewer
{
    /// <summary>
    /// The page MainForm opens for 批量操作: hosts BatchOperate/BatchOperateControl (tabs for
    /// plans, units, keywords, keyword bids, creatives and negative words), with the account
    /// tree that MainForm hands it.
    /// </summary>
    public class FrmBatchOperateControl : Form
    {
        private BatchOperateControl batchOperateControl;
        private System.ComponentModel.IContainer components = null;

        public FrmBatchOperateControl()
        {
            InitializeComponent();
            // the page fills its engine and account selectors and builds its plan tab
            batchOperateControl.Init();
        }

        /// <summary>The account tree of the account page, handed on to every tab.</summary>
        public AccountTreeView AccountTree
        {
            set { batchOperateControl.AccountTree = value; }
        }

        /// <summary>The hosted page.</summary>
        public BatchOperateControl BatchOperateControl
        {
            get { return batchOperateControl; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            batchOperateControl.CloseThread();
            base.OnFormClosing(e);
        }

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
            this.batchOperateControl = new BatchOperateControl();
            this.SuspendLayout();
            // 
            // batchOperateControl
            // 
            this.batchOperateControl.Dock = DockStyle.Fill;
            this.batchOperateControl.Location = new System.Drawing.Point(0, 0);
            this.batchOperateControl.Name = "batchOperateControl";
            this.batchOperateControl.Size = new System.Drawing.Size(1265, 560);
            this.batchOperateControl.TabIndex = 0;
            // 
            // FrmBatchOperateControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1265, 560);
            this.Controls.Add(this.batchOperateControl);
            this.Name = "FrmBatchOperateControl";
            this.Text = "批量操作";
            this.ResumeLayout(false);
        }
    }
}

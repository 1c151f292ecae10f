namespace NorraTor.DataViewer.Graph
{
    partial class frmSetItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetItem));
            this.btnCancel = new NorraTor.Controls.ImgButton();
            this.btnOk = new NorraTor.Controls.ImgButton();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage")));
            this.btnCancel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage_Move")));
            this.btnCancel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage_Selected")));
            this.btnCancel.ControlSize = new System.Drawing.Size(87, 26);
            this.btnCancel.LeftImage = null;
            this.btnCancel.LeftImage_Move = null;
            this.btnCancel.LeftImage_Selected = null;
            this.btnCancel.Location = new System.Drawing.Point(216, 225);
            this.btnCancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCancel.MainText = "取消";
            this.btnCancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.MainTextPaddingLeft = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 153;
            this.btnCancel.ThisControlSelected = false;
            this.btnCancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnCancel_ControlSelected);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BodyImage")));
            this.btnOk.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOk.BodyImage_Move")));
            this.btnOk.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOk.BodyImage_Selected")));
            this.btnOk.ControlSize = new System.Drawing.Size(87, 26);
            this.btnOk.LeftImage = null;
            this.btnOk.LeftImage_Move = null;
            this.btnOk.LeftImage_Selected = null;
            this.btnOk.Location = new System.Drawing.Point(94, 225);
            this.btnOk.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOk.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOk.MainText = "确认";
            this.btnOk.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.MainTextPaddingLeft = 0;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(87, 26);
            this.btnOk.TabIndex = 152;
            this.btnOk.ThisControlSelected = false;
            this.btnOk.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOk_ControlSelected);
            // 
            // frmSetItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(402, 284);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormText = "选择列表显示指标";
            this.Name = "frmSetItem";
            this.Text = "选择列表显示指标";
            this.Load += new System.EventHandler(this.frmSetItem_Load);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.ResumeLayout(false);
        }

        private NorraTor.Controls.ImgButton btnCancel;
        private NorraTor.Controls.ImgButton btnOk;
    }
}

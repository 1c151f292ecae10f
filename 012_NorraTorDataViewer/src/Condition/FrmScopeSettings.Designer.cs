using NorraTor.Controls;

namespace NorraTor.DataViewer.Condition
{
    partial class FrmScopeSettings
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmScopeSettings));
            this.agCell = new NorraTor.Controls.AGCell();
            this.btnImportAccTree = new NorraTor.Controls.ImgButton();
            this.resetinfo = new NorraTor.Controls.ImgButton();
            this.btnOptImport = new NorraTor.Controls.ImgButton();
            this.btncancel = new NorraTor.Controls.ImgButton();
            this.btnsave = new NorraTor.Controls.ImgButton();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // agCell
            // 
            this.agCell.AGCellFormat = null;
            this.agCell.AGCellFormatWidth = null;
            this.agCell.DelAsWholeRow = false;
            this.agCell.LinkColumn = -1;
            this.agCell.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("agCell.LinkFileNameDic")));
            this.agCell.Location = new System.Drawing.Point(0, 25);
            this.agCell.Name = "agCell";
            this.agCell.Size = new System.Drawing.Size(730, 310);
            this.agCell.TabIndex = 119;
            // 
            // btnImportAccTree
            // 
            this.btnImportAccTree.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnImportAccTree.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnImportAccTree.BackColor = System.Drawing.Color.Transparent;
            this.btnImportAccTree.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnImportAccTree.BodyImage")));
            this.btnImportAccTree.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnImportAccTree.BodyImage_Move")));
            this.btnImportAccTree.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnImportAccTree.BodyImage_Selected")));
            this.btnImportAccTree.ControlSize = new System.Drawing.Size(106, 26);
            this.btnImportAccTree.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnImportAccTree.LeftImage = null;
            this.btnImportAccTree.LeftImage_Move = null;
            this.btnImportAccTree.LeftImage_Selected = null;
            this.btnImportAccTree.Location = new System.Drawing.Point(2, 342);
            this.btnImportAccTree.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnImportAccTree.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnImportAccTree.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnImportAccTree.MainText = "从账户树导入";
            this.btnImportAccTree.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImportAccTree.MainTextPaddingLeft = 0;
            this.btnImportAccTree.Name = "btnImportAccTree";
            this.btnImportAccTree.Size = new System.Drawing.Size(106, 26);
            this.btnImportAccTree.TabIndex = 148;
            this.btnImportAccTree.ThisControlSelected = false;
            this.btnImportAccTree.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnImportAccTree_ControlSelected);
            // 
            // resetinfo
            // 
            this.resetinfo.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.resetinfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.resetinfo.BackColor = System.Drawing.Color.Transparent;
            this.resetinfo.BodyImage = ((System.Drawing.Image)(resources.GetObject("resetinfo.BodyImage")));
            this.resetinfo.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("resetinfo.BodyImage_Move")));
            this.resetinfo.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("resetinfo.BodyImage_Selected")));
            this.resetinfo.ControlSize = new System.Drawing.Size(106, 26);
            this.resetinfo.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.resetinfo.LeftImage = null;
            this.resetinfo.LeftImage_Move = null;
            this.resetinfo.LeftImage_Selected = null;
            this.resetinfo.Location = new System.Drawing.Point(216, 342);
            this.resetinfo.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.resetinfo.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.resetinfo.MainForeColor_Selected = System.Drawing.Color.Black;
            this.resetinfo.MainText = "清空输入信息";
            this.resetinfo.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.resetinfo.MainTextPaddingLeft = 0;
            this.resetinfo.Name = "resetinfo";
            this.resetinfo.Size = new System.Drawing.Size(106, 26);
            this.resetinfo.TabIndex = 147;
            this.resetinfo.ThisControlSelected = false;
            this.resetinfo.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.resetinfo_ControlSelected);
            // 
            // btnOptImport
            // 
            this.btnOptImport.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnOptImport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnOptImport.BackColor = System.Drawing.Color.Transparent;
            this.btnOptImport.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOptImport.BodyImage")));
            this.btnOptImport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOptImport.BodyImage_Move")));
            this.btnOptImport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOptImport.BodyImage_Selected")));
            this.btnOptImport.ControlSize = new System.Drawing.Size(106, 26);
            this.btnOptImport.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOptImport.LeftImage = null;
            this.btnOptImport.LeftImage_Move = null;
            this.btnOptImport.LeftImage_Selected = null;
            this.btnOptImport.Location = new System.Drawing.Point(109, 342);
            this.btnOptImport.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOptImport.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOptImport.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOptImport.MainText = "从优化组导入";
            this.btnOptImport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOptImport.MainTextPaddingLeft = 0;
            this.btnOptImport.Name = "btnOptImport";
            this.btnOptImport.Size = new System.Drawing.Size(106, 26);
            this.btnOptImport.TabIndex = 149;
            this.btnOptImport.ThisControlSelected = false;
            this.btnOptImport.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOptImport_ControlSelected);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btncancel.BackColor = System.Drawing.Color.Transparent;
            this.btncancel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btncancel.BodyImage")));
            this.btncancel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btncancel.BodyImage_Move")));
            this.btncancel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btncancel.BodyImage_Selected")));
            this.btncancel.ControlSize = new System.Drawing.Size(87, 26);
            this.btncancel.LeftImage = null;
            this.btncancel.LeftImage_Move = null;
            this.btncancel.LeftImage_Selected = null;
            this.btncancel.Location = new System.Drawing.Point(641, 343);
            this.btncancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btncancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btncancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btncancel.MainText = "取消";
            this.btncancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btncancel.MainTextPaddingLeft = 0;
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(87, 26);
            this.btncancel.TabIndex = 151;
            this.btncancel.ThisControlSelected = false;
            this.btncancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btncancel_ControlSelected);
            // 
            // btnsave
            // 
            this.btnsave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnsave.BackColor = System.Drawing.Color.Transparent;
            this.btnsave.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage")));
            this.btnsave.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Move")));
            this.btnsave.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnsave.BodyImage_Selected")));
            this.btnsave.ControlSize = new System.Drawing.Size(87, 26);
            this.btnsave.LeftImage = null;
            this.btnsave.LeftImage_Move = null;
            this.btnsave.LeftImage_Selected = null;
            this.btnsave.Location = new System.Drawing.Point(553, 343);
            this.btnsave.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnsave.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnsave.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnsave.MainText = "确定";
            this.btnsave.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnsave.MainTextPaddingLeft = 0;
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(87, 26);
            this.btnsave.TabIndex = 150;
            this.btnsave.ThisControlSelected = false;
            this.btnsave.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnsave_ControlSelected);
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.Location = new System.Drawing.Point(162, 153);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(407, 96);
            this.progressBar.TabIndex = 152;
            this.progressBar.Visible = false;
            // 
            // FrmScopeSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(730, 402);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.btnOptImport);
            this.Controls.Add(this.btnImportAccTree);
            this.Controls.Add(this.resetinfo);
            this.Controls.Add(this.agCell);
            this.FormText = "设置应用范围";
            this.Name = "FrmScopeSettings";
            this.Text = "设置应用范围";
            this.Load += new System.EventHandler(this.FrmScopeSettings_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmScopeSettings_FormClosing);
            this.Controls.SetChildIndex(this.agCell, 0);
            this.Controls.SetChildIndex(this.resetinfo, 0);
            this.Controls.SetChildIndex(this.btnImportAccTree, 0);
            this.Controls.SetChildIndex(this.btnOptImport, 0);
            this.Controls.SetChildIndex(this.btnsave, 0);
            this.Controls.SetChildIndex(this.btncancel, 0);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.ResumeLayout(false);

        }

        #endregion
        private NorraTor.Controls.AGCell agCell;
        private ImgButton btnImportAccTree;
        private ImgButton resetinfo;
        private ImgButton btnOptImport;
        private ImgButton btncancel;
        private ImgButton btnsave;
        private ProgressBar progressBar;
    }
}

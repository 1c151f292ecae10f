using System.Windows.Forms;
namespace NorraTor.DataViewer.AccountTree
{
    partial class FrmInfo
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
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInfo));
            this.radioAG = new System.Windows.Forms.RadioButton();
            this.radiomedia = new System.Windows.Forms.RadioButton();
            this.btnCancel = new NorraTor.Controls.ImgButton();
            this.btnOK = new NorraTor.Controls.ImgButton();
            this.checkAccountList = new NorraTor.Controls.CheckAccountList();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioAG
            // 
            this.radioAG.AutoSize = true;
            this.radioAG.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radioAG.Location = new System.Drawing.Point(62, 49);
            this.radioAG.Name = "radioAG";
            this.radioAG.Size = new System.Drawing.Size(182, 23);
            this.radioAG.TabIndex = 0;
            this.radioAG.Text = "AnG(非实时状态,下载更快)";
            this.radioAG.UseVisualStyleBackColor = true;
            // 
            // radiomedia
            // 
            this.radiomedia.AutoSize = true;
            this.radiomedia.Checked = true;
            this.radiomedia.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.radiomedia.Location = new System.Drawing.Point(250, 49);
            this.radiomedia.Name = "radiomedia";
            this.radiomedia.Size = new System.Drawing.Size(139, 23);
            this.radiomedia.TabIndex = 1;
            this.radiomedia.TabStop = true;
            this.radiomedia.Text = "搜索引擎(实时状态)";
            this.radiomedia.UseVisualStyleBackColor = true;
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
            this.btnCancel.Location = new System.Drawing.Point(218, 294);
            this.btnCancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCancel.MainText = "取消";
            this.btnCancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.MainTextPaddingLeft = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 120;
            this.btnCancel.ThisControlSelected = false;
            this.btnCancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnCancel_ControlSelected);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage")));
            this.btnOK.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Move")));
            this.btnOK.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Selected")));
            this.btnOK.ControlSize = new System.Drawing.Size(87, 26);
            this.btnOK.LeftImage = null;
            this.btnOK.LeftImage_Move = null;
            this.btnOK.LeftImage_Selected = null;
            this.btnOK.Location = new System.Drawing.Point(117, 294);
            this.btnOK.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOK.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOK.MainText = "确定";
            this.btnOK.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.MainTextPaddingLeft = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 119;
            this.btnOK.ThisControlSelected = false;
            this.btnOK.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOK_ControlSelected);
            // 
            // checkAccountList
            // 
            this.checkAccountList.AutoScroll = true;
            this.checkAccountList.IsCheckOrRadio = true;
            this.checkAccountList.Location = new System.Drawing.Point(6, 19);
            this.checkAccountList.Name = "checkAccountList";
            this.checkAccountList.ShowPausedAccount = false;
            this.checkAccountList.Size = new System.Drawing.Size(321, 165);
            this.checkAccountList.TabIndex = 121;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkAccountList);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.groupBox1.Location = new System.Drawing.Point(46, 78);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(333, 190);
            this.groupBox1.TabIndex = 122;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "请选择账户";
            // 
            // FrmInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(425, 349);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.radioAG);
            this.Controls.Add(this.radiomedia);
            this.FormText = "下载账户";
            this.Name = "FrmInfo";
            this.Text = "下载账户";
            this.Load += new System.EventHandler(this.FrmInfo_Load);
            this.Controls.SetChildIndex(this.radiomedia, 0);
            this.Controls.SetChildIndex(this.radioAG, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }        
        #endregion

        private RadioButton radioAG;
        private RadioButton radiomedia;
        private Controls.ImgButton btnCancel;
        private Controls.ImgButton btnOK;
        private Controls.CheckAccountList checkAccountList;
        private GroupBox groupBox1;
    }
}

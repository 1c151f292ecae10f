/*
 * Confirmation dialog for deleting tasks: the caller sets PromptMsg, shows the form, and
 * afterwards reads DialogResult and IsDelFile. The 确定 button sets DialogResult to OK, which closes
 * a form shown with ShowDialog. The 取消 button only calls Close, which leaves the result as Cancel.
 * The checkbox state is read back through IsDelFile.
 */
using System.Windows.Forms;
using NorraTor.Common;

namespace NorraTor.Function.FileManogement.Dialog
{
    /// <summary>
    /// 删除提示
    /// </summary>
    public class FrmDelPrompt : FrmBase
    {
        private CheckBox checkBox;
        private DevExpress.XtraEditors.TextEdit txtMsg;
        private Controls.ImgButton btnDel;
        private Controls.ImgButton btnOK;
        private System.ComponentModel.IContainer components = null;

        public FrmDelPrompt()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Write-only; replaces the designer's default question text in txtMsg before the dialog is
        /// shown.
        /// </summary>
        public string PromptMsg
        {
            set
            {
                this.txtMsg.Text = value;               
            }
        }

        /// <summary>
        /// 是否删除文件
        /// </summary>
        public bool IsDelFile
        {
            // Starts unchecked because the designer never sets Checked, so callers get false
            // unless the user ticks it.
            get { return this.checkBox.Checked; }
        }


        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        private void btnOK_ControlSelected(object sender)
        {
            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        private void btnDel_ControlSelected(object sender)
        {
            // On a modal form, Close yields DialogResult.Cancel, so callers must test for OK
            // rather than for any non-OK value.
            this.Close();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDelPrompt));
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.txtMsg = new DevExpress.XtraEditors.TextEdit();
            this.btnDel = new NorraTor.Controls.ImgButton();
            this.btnOK = new NorraTor.Controls.ImgButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsg.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox
            // 
            this.checkBox.AutoSize = true;
            this.checkBox.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.checkBox.Location = new System.Drawing.Point(102, 76);
            this.checkBox.Name = "checkBox";
            this.checkBox.Size = new System.Drawing.Size(106, 23);
            this.checkBox.TabIndex = 119;
            this.checkBox.Text = "同时删除文件";
            this.checkBox.UseVisualStyleBackColor = true;
            // 
            // txtMsg
            // 
            this.txtMsg.EditValue = "确定要删除所选中的任务吗？";
            this.txtMsg.Location = new System.Drawing.Point(100, 47);
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtMsg.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtMsg.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtMsg.Properties.Appearance.Options.UseBackColor = true;
            this.txtMsg.Properties.Appearance.Options.UseFont = true;
            this.txtMsg.Properties.Appearance.Options.UseForeColor = true;
            this.txtMsg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtMsg.Size = new System.Drawing.Size(234, 24);
            this.txtMsg.TabIndex = 122;
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage")));
            this.btnDel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage_Move")));
            this.btnDel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage_Selected")));
            this.btnDel.ControlSize = new System.Drawing.Size(87, 26);
            this.btnDel.LeftImage = null;
            this.btnDel.LeftImage_Move = null;
            this.btnDel.LeftImage_Selected = null;
            this.btnDel.Location = new System.Drawing.Point(190, 138);
            this.btnDel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnDel.MainText = "取消";
            this.btnDel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.MainTextPaddingLeft = 0;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(87, 26);
            this.btnDel.TabIndex = 124;
            this.btnDel.Tag = "btnFinished";
            this.btnDel.ThisControlSelected = false;
            this.btnDel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDel_ControlSelected);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage")));
            this.btnOK.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Move")));
            this.btnOK.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOK.BodyImage_Selected")));
            this.btnOK.ControlSize = new System.Drawing.Size(87, 26);
            this.btnOK.LeftImage = null;
            this.btnOK.LeftImage_Move = null;
            this.btnOK.LeftImage_Selected = null;
            this.btnOK.Location = new System.Drawing.Point(102, 138);
            this.btnOK.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOK.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOK.MainText = "确定";
            this.btnOK.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.MainTextPaddingLeft = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 123;
            this.btnOK.Tag = "btnDownloading";
            this.btnOK.ThisControlSelected = false;
            this.btnOK.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOK_ControlSelected);
            // 
            // FrmDelPrompt
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(382, 198);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.checkBox);
            this.FormText = "删除任务";
            this.Name = "FrmDelPrompt";
            this.Text = "删除任务";
            this.Controls.SetChildIndex(this.checkBox, 0);
            this.Controls.SetChildIndex(this.txtMsg, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnDel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtMsg.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

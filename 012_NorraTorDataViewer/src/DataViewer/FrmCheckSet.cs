/*
 * Shows a fixed-size modal prompt whose label text is replaced by the message passed to the
 * constructor. The caller reads DialogResult afterwards: the execute button sets OK and the other
 * image button sets Cancel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorraTor.DataViewer.DataViewer {
    public class FrmCheckSet : Form {
        private LabelControl lc_message;
        private Controls.ImgButton executeBtn;
        private Controls.ImgButton imgButton1;
        private LabelControl labelControl2;

        private System.ComponentModel.IContainer components = null;
        public FrmCheckSet(string message) {
            InitializeComponent();

            // This assignment must come after InitializeComponent, because lc_message is only
            // created there. It overwrites the designer's default label text.
            this.lc_message.Text = message;
        }

        private void imgButton1_ControlSelected(object sender) {
            // When the form was opened with ShowDialog, setting DialogResult closes it and returns
            // this value to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void executeBtn_ControlSelected(object sender) {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCheckSet));
            this.lc_message = new DevExpress.XtraEditors.LabelControl();
            this.executeBtn = new NorraTor.Controls.ImgButton();
            this.imgButton1 = new NorraTor.Controls.ImgButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lc_message
            // 
            this.lc_message.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_message.Location = new System.Drawing.Point(5, 9);
            this.lc_message.Name = "lc_message";
            this.lc_message.Size = new System.Drawing.Size(224, 40);
            this.lc_message.TabIndex = 0;
            this.lc_message.Text = "预算设置类型错误，请验证后上传。\r\n忽略后将不会对预算类型进行更改。";
            // 
            // executeBtn
            // 
            this.executeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.executeBtn.BackColor = System.Drawing.Color.Transparent;
            this.executeBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("executeBtn.BodyImage")));
            this.executeBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("executeBtn.BodyImage_Move")));
            this.executeBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("executeBtn.BodyImage_Selected")));
            this.executeBtn.ControlSize = new System.Drawing.Size(106, 26);
            this.executeBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.executeBtn.LeftImage = null;
            this.executeBtn.LeftImage_Move = null;
            this.executeBtn.LeftImage_Selected = null;
            this.executeBtn.Location = new System.Drawing.Point(115, 88);
            this.executeBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.executeBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.executeBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.executeBtn.MainText = "忽略并继续上传";
            this.executeBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.executeBtn.MainTextPaddingLeft = 0;
            this.executeBtn.Name = "executeBtn";
            this.executeBtn.Size = new System.Drawing.Size(106, 26);
            this.executeBtn.TabIndex = 113;
            this.executeBtn.ThisControlSelected = false;
            this.executeBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.executeBtn_ControlSelected);
            // 
            // imgButton1
            // 
            this.imgButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgButton1.BackColor = System.Drawing.Color.Transparent;
            this.imgButton1.BodyImage = ((System.Drawing.Image)(resources.GetObject("imgButton1.BodyImage")));
            this.imgButton1.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("imgButton1.BodyImage_Move")));
            this.imgButton1.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("imgButton1.BodyImage_Selected")));
            this.imgButton1.ControlSize = new System.Drawing.Size(106, 26);
            this.imgButton1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.imgButton1.LeftImage = null;
            this.imgButton1.LeftImage_Move = null;
            this.imgButton1.LeftImage_Selected = null;
            this.imgButton1.Location = new System.Drawing.Point(227, 88);
            this.imgButton1.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imgButton1.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.imgButton1.MainForeColor_Selected = System.Drawing.Color.Black;
            this.imgButton1.MainText = "取消";
            this.imgButton1.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.imgButton1.MainTextPaddingLeft = 0;
            this.imgButton1.Name = "imgButton1";
            this.imgButton1.Size = new System.Drawing.Size(106, 26);
            this.imgButton1.TabIndex = 114;
            this.imgButton1.ThisControlSelected = false;
            this.imgButton1.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.imgButton1_ControlSelected);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl2.Location = new System.Drawing.Point(0, 76);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(346, 1);
            this.labelControl2.TabIndex = 115;
            // 
            // FrmCheckSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 126);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.imgButton1);
            this.Controls.Add(this.executeBtn);
            this.Controls.Add(this.lc_message);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmCheckSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "提示信息";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}

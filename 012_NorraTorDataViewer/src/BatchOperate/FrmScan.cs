/*
 * A modal dialog where the user picks a full scan or a sampled scan with a positive count. Value
 * returns "true" when the full option is checked, otherwise the trimmed count text. OK validates
 * that count only while its box is enabled. Both radio buttons share one handler, which enables
 * the box only for the sampled option, so callers should read Value after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Controls;

namespace NorraTor.DataViewer.BatchOperate
{
    public class FrmScan : FrmBase
    {
        private ImgButton btnOk;
        private ImgButton btnCancel;
        private Label label2;
        private RadioButton rbtnAllScan;
        private Label label3;
        private RadioButton rbtnPart;
        private DevExpress.XtraEditors.TextEdit txtpart;
        private string value = string.Empty;
        private IContainer components = null;
        public FrmScan()
        {
            InitializeComponent();
        }
        public string Value
        {
            get
            {
                if (rbtnAllScan.Checked)
                {
                    value = "true";
                }
                else
                {
                    // For example, with the sampled option checked and " 50 " typed, this returns
                    // "50".
                    value = txtpart.Text.Trim();
                }
                return value;
            }
        }
        private void btnOk_ControlSelected(object sender)
        {
            if (txtpart.Enabled)
            {
                int t = -1;
                // Inputs such as "0", "-3" or "abc" show a message and keep the dialog open.
                if (!int.TryParse(txtpart.Text.Trim(), out t) || t <= 0)
                {
                    InfoBox.Show("请输入大于零的数字！");
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
        private void btnCancel_ControlSelected(object sender)
        {
            // On a modal dialog, closing without a result makes ShowDialog return Cancel.
            Close();
        }
        private void rbtnAllScan_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise this handler, so the count box tracks the pair.
            txtpart.Enabled = rbtnPart.Checked;
        }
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmScan));
            this.btnOk = new NorraTor.Controls.ImgButton();
            this.btnCancel = new NorraTor.Controls.ImgButton();
            this.label2 = new System.Windows.Forms.Label();
            this.rbtnAllScan = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.rbtnPart = new System.Windows.Forms.RadioButton();
            this.txtpart = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtpart.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BodyImage")));
            this.btnOk.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnOk.BodyImage_Move")));
            this.btnOk.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnOk.BodyImage_Selected")));
            this.btnOk.ControlSize = new System.Drawing.Size(87, 26);
            this.btnOk.LeftImage = null;
            this.btnOk.LeftImage_Move = null;
            this.btnOk.LeftImage_Selected = null;
            this.btnOk.Location = new System.Drawing.Point(27, 151);
            this.btnOk.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOk.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnOk.MainText = "确认";
            this.btnOk.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.MainTextPaddingLeft = 0;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(87, 26);
            this.btnOk.TabIndex = 150;
            this.btnOk.ThisControlSelected = false;
            this.btnOk.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnOk_ControlSelected);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage")));
            this.btnCancel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage_Move")));
            this.btnCancel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnCancel.BodyImage_Selected")));
            this.btnCancel.ControlSize = new System.Drawing.Size(87, 26);
            this.btnCancel.LeftImage = null;
            this.btnCancel.LeftImage_Move = null;
            this.btnCancel.LeftImage_Selected = null;
            this.btnCancel.Location = new System.Drawing.Point(149, 151);
            this.btnCancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCancel.MainText = "取消";
            this.btnCancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.MainTextPaddingLeft = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 151;
            this.btnCancel.ThisControlSelected = false;
            this.btnCancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnCancel_ControlSelected);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(203, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 19);
            this.label2.TabIndex = 154;
            this.label2.Text = "条";
            // 
            // rbtnAllScan
            // 
            this.rbtnAllScan.AutoSize = true;
            this.rbtnAllScan.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnAllScan.Location = new System.Drawing.Point(44, 95);
            this.rbtnAllScan.Name = "rbtnAllScan";
            this.rbtnAllScan.Size = new System.Drawing.Size(53, 23);
            this.rbtnAllScan.TabIndex = 156;
            this.rbtnAllScan.TabStop = true;
            this.rbtnAllScan.Text = "全部";
            this.rbtnAllScan.UseVisualStyleBackColor = true;
            this.rbtnAllScan.CheckedChanged += new System.EventHandler(this.rbtnAllScan_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(94, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 19);
            this.label3.TabIndex = 157;
            this.label3.Text = "（速度较慢，不推荐）";
            // 
            // rbtnPart
            // 
            this.rbtnPart.AutoSize = true;
            this.rbtnPart.Checked = true;
            this.rbtnPart.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnPart.Location = new System.Drawing.Point(44, 55);
            this.rbtnPart.Name = "rbtnPart";
            this.rbtnPart.Size = new System.Drawing.Size(53, 23);
            this.rbtnPart.TabIndex = 157;
            this.rbtnPart.TabStop = true;
            this.rbtnPart.Text = "抽查";
            this.rbtnPart.UseVisualStyleBackColor = true;
            this.rbtnPart.CheckedChanged += new System.EventHandler(this.rbtnAllScan_CheckedChanged);
            // 
            // txtpart
            // 
            this.txtpart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtpart.Location = new System.Drawing.Point(100, 55);
            this.txtpart.Name = "txtpart";
            this.txtpart.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtpart.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.txtpart.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtpart.Properties.Appearance.Options.UseBackColor = true;
            this.txtpart.Properties.Appearance.Options.UseFont = true;
            this.txtpart.Properties.Appearance.Options.UseForeColor = true;
            this.txtpart.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.txtpart.Size = new System.Drawing.Size(97, 26);
            this.txtpart.TabIndex = 170;
            // 
            // FrmScan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(265, 210);
            this.Controls.Add(this.txtpart);
            this.Controls.Add(this.rbtnPart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rbtnAllScan);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormText = "扫描设置";
            this.Name = "FrmScan";
            this.Text = "扫描设置";
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.rbtnAllScan, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.rbtnPart, 0);
            this.Controls.SetChildIndex(this.txtpart, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtpart.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

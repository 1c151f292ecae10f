/*
 * Shows a rename dialog that starts with the current name filled in. Confirm checks the typed text
 * in order: it must not be empty, must differ from the original name, and must not be in the
 * supplied list. Any failure shows a red warning and keeps the dialog open. Otherwise DialogResult
 * becomes OK and the caller reads NewName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorraTor.DataViewer.DataViewer.Report.BaiduReport
{
    public class FrmReName : Form
    {
        private string originalName;
        private List<string> existNames;
        /// <summary>
        /// Assigned on every confirm click, even when a check then fails, so it holds the last
        /// typed text.
        /// </summary>
        private string name;

        private SimpleButton confirmButton;
        private SimpleButton cancelButton;
        private TextEdit nameText;
        private LabelControl warnStaticText;
        private IContainer components = null;

        public FrmReName(string originalName, List<string> existNames )
        {
            InitializeComponent();
            this.originalName = originalName;
            this.existNames = existNames;
            nameText.Text = originalName;
        }

        public string NewName
        {
            get { return name; }
        }

        /// <summary>
        /// Uses ==, an exact case-sensitive match. A null or empty list means no clash.
        /// </summary>
        private bool ExistedName(string name)
        {
            if (existNames == null || existNames.Count == 0)
                return false;
            foreach (string n in existNames)
            {
                if (n == name)
                    return true;
            }
            return false;
        }

        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            name = nameText.Text;
            if (string.IsNullOrEmpty(name))
            {
                warnStaticText.Text = "名称不能为空";
                return;
            }
            // Checked before the list, so an unchanged name gets this message even when the list
            // contains it.
            if (name == originalName)
            {
                warnStaticText.Text = "该名称与原始名称相同";
                return;
            }
            if (ExistedName(name))
            {
                warnStaticText.Text = "已存在的名称";
                return;
            }
            // Only path to OK; an early return leaves DialogResult unset, so the dialog stays
            // open.
            this.DialogResult = DialogResult.OK;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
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
            this.confirmButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.nameText = new TextEdit();
            this.warnStaticText = new LabelControl();
            ((ISupportInitialize)(this.nameText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // confirmButton
            // 
            this.confirmButton.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.confirmButton.Appearance.Options.UseFont = true;
            this.confirmButton.Location = new Point(155, 73);
            this.confirmButton.Margin = new Padding(3, 4, 3, 4);
            this.confirmButton.Name = "confirmButton";
            this.confirmButton.Size = new Size(60, 28);
            this.confirmButton.TabIndex = 0;
            this.confirmButton.Text = "确定";
            this.confirmButton.Click += new EventHandler(this.ConfirmButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cancelButton.Appearance.Options.UseFont = true;
            this.cancelButton.Location = new Point(232, 73);
            this.cancelButton.Margin = new Padding(3, 4, 3, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(60, 28);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "取消";
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // nameText
            // 
            this.nameText.Location = new Point(27, 24);
            this.nameText.Margin = new Padding(3, 4, 3, 4);
            this.nameText.Name = "nameText";
            this.nameText.Properties.Appearance.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.nameText.Properties.Appearance.Options.UseFont = true;
            this.nameText.Size = new Size(258, 24);
            this.nameText.TabIndex = 2;
            // 
            // warnStaticText
            // 
            this.warnStaticText.Appearance.Font = new Font("微软雅黑", 8F);
            this.warnStaticText.Appearance.ForeColor = Color.Red;
            this.warnStaticText.Location = new Point(27, 48);
            this.warnStaticText.Margin = new Padding(3, 4, 3, 4);
            this.warnStaticText.Name = "warnStaticText";
            this.warnStaticText.Size = new Size(0, 16);
            this.warnStaticText.TabIndex = 3;
            // 
            // FrmReName
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(307, 114);
            this.Controls.Add(this.warnStaticText);
            this.Controls.Add(this.nameText);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.confirmButton);
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FrmReName";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "重命名模板名称";
            ((ISupportInitialize)(this.nameText.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

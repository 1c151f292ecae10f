/*
 * A name dialog: OptName fills and reads the text box trimmed, and OK closes it only for a name of
 * 1 to 50 characters, otherwise showing a message and staying open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer.SEMTool.Opt
{
    /// <summary>Renames an optimisation group: OptName in, the new name out on OK.</summary>
    public class FrmOptRename : Form
    {
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public FrmOptRename()
        {
            InitializeComponent();
        }

        public string OptName
        {
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The trimmed text is checked, so a name of only spaces counts as empty.
            if (OptName.Length == 0)
            {
                InfoBox.ShowOKMessageBox("优化组名称不能为空！");
                return;
            }
            if (OptName.Length > 50)
            {
                InfoBox.ShowOKMessageBox("优化组名称不能超过50个字！");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.txtName = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            Label lbl = new Label { Text = "优化组名称：", Location = new Point(12, 18), AutoSize = true };
            this.SuspendLayout();
            this.txtName.Name = "txtName";
            this.txtName.Location = new Point(100, 14);
            this.txtName.Size = new Size(200, 22);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new Point(144, 52);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(226, 52);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(316, 88);
            this.Controls.AddRange(new Control[] { lbl, this.txtName, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmOptRename";
            this.Text = "重命名";
            this.ResumeLayout(false);
        }
    }
}

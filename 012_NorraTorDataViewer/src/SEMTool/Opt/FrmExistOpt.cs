/*
 * A fixed-size dialog that shows a DataTable in a read-only grid and closes with OK or Cancel
 * through the DialogResult values set on its two buttons.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer.SEMTool.Opt
{
    /// <summary>
    /// Lists rows of a batch import: before adding, those already in a group (OK goes on and
    /// moves them); after adding, every row with its result (LabelVisible false).
    /// </summary>
    public class FrmExistOpt : Form
    {
        private Label lblInfo;
        private DataGridView grid;
        private Button btnOK;
        private Button btnCancel;

        public FrmExistOpt()
        {
            InitializeComponent();
        }

        public DataTable Datasource
        {
            // Because of the `as` cast, the getter returns null when the grid holds anything other
            // than a DataTable.
            get { return grid.DataSource as DataTable; }
            set { grid.DataSource = value; }
        }

        /// <summary>Shows the question (and the "go on" button); false for a plain result list.</summary>
        public bool LabelVisible
        {
            get { return lblInfo.Visible; }
            set { lblInfo.Visible = value; btnCancel.Visible = value; btnOK.Text = value ? "继续添加" : "确定"; }
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.grid = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();
            this.SuspendLayout();
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "以下物料已在其他优化组中存在，继续添加将把它们移入新的优化组。";
            this.lblInfo.Location = new Point(8, 8);
            this.lblInfo.Size = new Size(560, 20);
            this.grid.Name = "grid";
            this.grid.Location = new Point(8, 32);
            this.grid.Size = new Size(560, 300);
            this.grid.ReadOnly = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "继续添加";
            this.btnOK.Location = new Point(390, 340);
            this.btnOK.Size = new Size(90, 24);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(488, 340);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(576, 372);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.grid, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmExistOpt";
            this.Text = "已存在的物料";
            ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();
            this.ResumeLayout(false);
        }
    }
}

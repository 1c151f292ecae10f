using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NorraTor.Common.Library.Grid.CommonGridView
{
    /// <summary>
    /// Dialog of the analysis grids that picks which target columns are shown: one check box per
    /// target (Targets), checked as CheckedFields says; OK hands the checked targets back in
    /// CheckedFields, in the order of Targets.
    /// </summary>
    public class FrmAnalysisSetColumnVisible : Form
    {
        private readonly CheckedListBox lstTargets = new CheckedListBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public FrmAnalysisSetColumnVisible()
        {
            Text = "设置显示列";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(260, 320);

            lstTargets.CheckOnClick = true;
            lstTargets.SetBounds(10, 10, 240, 260);
            btnOK.Text = "确定";
            btnOK.SetBounds(90, 282, 75, 26);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(175, 282, 75, 26);

            Controls.Add(lstTargets);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += (s, e) => FillTargets();
        }

        /// <summary>All targets that can be shown.</summary>
        public string[] Targets { get; set; }

        /// <summary>The targets shown.</summary>
        public List<string> CheckedFields { get; set; }

        private void FillTargets()
        {
            lstTargets.Items.Clear();
            if (Targets == null) return;
            foreach (string target in Targets)
            {
                lstTargets.Items.Add(target, CheckedFields != null && CheckedFields.Contains(target));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> result = new List<string>();
            foreach (object item in lstTargets.CheckedItems)
            {
                result.Add(item.ToString());
            }
            CheckedFields = result;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer.Condition
{
    /// <summary>
    /// One optimisation group as a row of a list: a check box with the group's name (Uid is the
    /// group), and the parameter and delete links of the group page, which the rule scope hides.
    /// </summary>
    public class CtrlOptimizing : UserControl
    {
        private readonly CheckBox chkName = new CheckBox();
        private readonly LinkLabel lnkPar = new LinkLabel();
        private readonly LinkLabel lnkDel = new LinkLabel();

        public CtrlOptimizing()
        {
            chkName.Location = new Point(4, 2);
            chkName.Size = new Size(220, 20);
            lnkPar.Text = "参数";
            lnkPar.Location = new Point(230, 4);
            lnkPar.AutoSize = true;
            lnkDel.Text = "删除";
            lnkDel.Location = new Point(270, 4);
            lnkDel.AutoSize = true;
            Controls.Add(chkName);
            Controls.Add(lnkPar);
            Controls.Add(lnkDel);
            Size = new Size(310, 24);
        }

        /// <summary>Whether the group is ticked.</summary>
        public bool CheckBox
        {
            get { return chkName.Checked; }
            set { chkName.Checked = value; }
        }

        public string LblOpName
        {
            get { return chkName.Text; }
            set { chkName.Text = value; }
        }

        public int Uid { get; set; }

        /// <summary>Shows the parameter link.</summary>
        public bool SetParVisible
        {
            get { return lnkPar.Visible; }
            set { lnkPar.Visible = value; }
        }

        /// <summary>Shows the delete link greyed (disabled).</summary>
        public bool DelGray
        {
            get { return lnkDel.Visible && !lnkDel.Enabled; }
            set { lnkDel.Visible = value || DelRed; lnkDel.Enabled = !value; }
        }

        /// <summary>Shows the delete link active (red).</summary>
        public bool DelRed
        {
            get { return lnkDel.Visible && lnkDel.Enabled; }
            set { lnkDel.Visible = value; lnkDel.Enabled = value; lnkDel.LinkColor = Color.Red; }
        }
    }
}

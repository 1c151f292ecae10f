/*
 * Lets the user tick nodes of the account tree at one fixed level and returns them through
 * nodeList. The level given to the constructor is stored and only applied to the tree on Load,
 * after InitializeComponent has created the control. OK closes the dialog only when at least one
 * node is ticked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace NorraTor.DataViewer.TaskManager
{
    /// <summary>
    /// Picks a task's scope in the account tree at one level (accounts, plans, units, keywords
    /// or creatives); nodeList holds the ticked nodes of that level once the dialog returns OK.
    /// </summary>
    public class TaskAccTreeFrm : Form
    {
        private AccTreeControl accTreeControl;
        private Button btnOK;
        private Button btnCancel;
        private readonly ParticleType particleType;

        /// <summary>The ticked nodes (their Tag is the node's '|'-separated path).</summary>
        public List<TreeListNode> nodeList = new List<TreeListNode>();

        public TaskAccTreeFrm(ParticleType type)
        {
            particleType = type;
            InitializeComponent();
        }

        private void TaskAccTreeFrm_Load(object sender, EventArgs e)
        {
            accTreeControl.ParticleType = particleType;
            accTreeControl.drawTree(particleType);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // nodeList is replaced on each OK press, so after a refused press it holds an empty
            // list. The dialog stays open because btnOK has no DialogResult of its own and none is
            // set here.
            nodeList = accTreeControl.getCheckedNodes();
            if (nodeList.Count == 0)
            {
                InfoBox.ShowOKMessageBox("请勾选执行范围！");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.accTreeControl = new AccTreeControl();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.accTreeControl.Name = "accTreeControl";
            this.accTreeControl.Location = new Point(8, 8);
            this.accTreeControl.Size = new Size(360, 400);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new Point(210, 416);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(292, 416);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(376, 448);
            this.Controls.Add(this.accTreeControl);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "TaskAccTreeFrm";
            this.Text = "选择执行范围";
            this.Load += new EventHandler(this.TaskAccTreeFrm_Load);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Builds a two-level tree from RegionConfig's SourceTable. Rows with pid 0 become top nodes, and
 * the rows whose pid equals a top node's id become its children; rows nested any deeper are not
 * shown. Every node carries its id as an int Tag. Pressing OK or double-clicking a node copies the
 * selected node's Tag into RegionCode and closes the dialog with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer.DataViewer.SEMTool
{
    /// <summary>
    /// Picks the region a rank check searches from (the regions of RegionConfig, provinces with
    /// their cities); RegionCode is the picked region's id once the dialog returns OK.
    /// </summary>
    public class FrmRankRegion : Form
    {
        private TreeView treeRegion;
        private Button btnOK;
        private Button btnCancel;

        public FrmRankRegion()
        {
            InitializeComponent();
            DataTable source = RegionConfig.GetInstance().SourceTable;
            foreach (DataRow dr in source.Select("pid = 0"))
            {
                TreeNode node = new TreeNode(dr["name"].ToString()) { Tag = Convert.ToInt32(dr["id"]) };
                foreach (DataRow child in source.Select("pid = " + Convert.ToInt32(dr["id"])))
                    node.Nodes.Add(new TreeNode(child["name"].ToString()) { Tag = Convert.ToInt32(child["id"]) });
                treeRegion.Nodes.Add(node);
            }
        }

        /// <summary>The picked region's id (0 until one is picked).</summary>
        public int RegionCode { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, the dialog warns the user and stays open.
            if (treeRegion.SelectedNode == null)
            {
                InfoBox.ShowOKMessageBox("请选择地域！");
                return;
            }
            // The cast holds because the constructor sets every node's Tag to an int.
            RegionCode = (int)treeRegion.SelectedNode.Tag;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.treeRegion = new TreeView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.treeRegion.Name = "treeRegion";
            this.treeRegion.Location = new Point(8, 8);
            this.treeRegion.Size = new Size(260, 320);
            this.treeRegion.HideSelection = false;
            this.treeRegion.NodeMouseDoubleClick += (s, e) => { treeRegion.SelectedNode = e.Node; btnOK_Click(s, e); };
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new Point(110, 336);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(192, 336);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(276, 368);
            this.Controls.Add(this.treeRegion);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmRankRegion";
            this.Text = "选择地域";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows accounts and their child rows in a checkable tree, lets the user filter the children by
 * text, and returns the checked accounts with the ids of their checked children. The caller sets
 * TreeDataSource, then the Load handler binds it to the tree. Each buffered search edit builds a
 * filtered table through Find and rebinds the tree to it. Confirm walks the checked top-level
 * nodes into SelectedInfo objects, exposes them through SelectedDataSource and closes the dialog
 * with OK.
 */
using NorraTor.DataController.SEMTool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace NorraTor.DataViewer.SEMTool
{
    public partial class FrmAccountInfo : FrmBase
    {
        /// <summary>
        /// The unfiltered table. Find always filters from this table, so each search starts from
        /// the full data rather than narrowing the last result.
        /// </summary>
        private DataTable treeDataSource;
        /// <summary>
        /// Assigned only by the confirm handler; read it after the dialog has returned OK.
        /// </summary>
        private List<SelectedInfo> selectedDataSource;

        public FrmAccountInfo()
        {
            InitializeComponent();
        }

        private void FrmAccountInfo_Load(object sender, EventArgs e)
        {
            // The tree is bound here at load, so a TreeDataSource set after Load is not shown
            // until a search rebinds the tree.
            accountTreeList.DataSource = treeDataSource;
        }

        public DataTable TreeDataSource
        {
            set
            {
                treeDataSource = value;
            }
        }

        public List<SelectedInfo> SelectedDataSource
        {
            get
            {
                return selectedDataSource;
            }
        }

        /// <summary>
        /// Any button click clears the text, which raises EditValueChanged after the 500 ms buffer
        /// and so restores the full tree. The button state matches an empty search.
        /// </summary>
        private void searchButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.searchButtonEdit.EditValue = null;
            this.searchButtonEdit.Properties.Buttons[0].Visible = true;
            this.searchButtonEdit.Properties.Buttons[1].Visible = false;
        }

        /// <summary>
        /// Button 0 shows while the box is empty and button 1 while it has text. The tree is then
        /// rebound to Find's result.
        /// </summary>
        private void searchButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string searchWord = this.searchButtonEdit.Text;
            if (string.IsNullOrEmpty(searchWord))
            {
                this.searchButtonEdit.Properties.Buttons[0].Visible = true;
                this.searchButtonEdit.Properties.Buttons[1].Visible = false;
            }
            else
            {
                this.searchButtonEdit.Properties.Buttons[0].Visible = false;
                this.searchButtonEdit.Properties.Buttons[1].Visible = true;
            }
            DataTable table = Find(searchWord);
            this.accountTreeList.DataSource = table;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns null when there is no source and the source table itself when the word is empty.
        /// Otherwise, rows with ParentId -1 are kept as top-level accounts, and other rows are kept
        /// only if Des contains the word, ignoring case. For example, "ab" keeps "MyABC" but not
        /// "xyz", and an account with no matching rows stays without children.
        /// </summary>
        private DataTable Find(string searchWord)
        {
            if (this.treeDataSource == null) return null;
            if (string.IsNullOrEmpty(searchWord)) return this.treeDataSource;

            DataTable table = new DataTable();
            // The new columns take the tree's own field names, so the same ParentFieldName,
            // KeyFieldName and column settings bind this table.
            table.Columns.Add(accountTreeList.ParentFieldName, typeof(long));
            table.Columns.Add(accountTreeList.KeyFieldName, typeof(long));
            table.Columns.Add(desColumn.FieldName, typeof(string));

            int parentId;
            long id;
            string des;
            foreach (DataRow row in treeDataSource.Rows)
            {
                parentId = Convert.ToInt32(row[accountTreeList.ParentFieldName]);
                id = Convert.ToInt64(row[accountTreeList.KeyFieldName]);
                des = Convert.ToString(row[desColumn.FieldName]);
                if (parentId == -1)
                {
                    table.Rows.Add(parentId, id, des);
                }
                else
                {
                    if (des.ToLower().Contains(searchWord.ToLower()))
                    {
                        table.Rows.Add(parentId, id, des);
                    }
                }
            }
            return table;
        }

        private List<SelectedInfo> GetSelectedDataSource()
        {
            List<SelectedInfo> selectedDS = null;
            // An entry is made only for top-level nodes that are checked or partly checked. Only
            // their direct children are examined.
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nodeParent in accountTreeList.Nodes)
            {
                if (nodeParent.CheckState == CheckState.Checked || nodeParent.CheckState == CheckState.Indeterminate)
                {
                    List<long> planIdList = null;
                    // Taken from the account node's key. If an account is checked but none of
                    // its shown children are, PlanIdList stays null.
                    int accid = 0;
                    DataRowView parentRow = accountTreeList.GetDataRecordByNode(nodeParent) as DataRowView;
                    if (parentRow != null) accid = Convert.ToInt32(parentRow[accountTreeList.KeyFieldName]);
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nodeChild in nodeParent.Nodes)
                    {
                        if (nodeChild.CheckState == CheckState.Checked)
                        {
                            DataRowView childRow = accountTreeList.GetDataRecordByNode(nodeChild) as DataRowView;
                            if (childRow == null) continue;
                            accid = Convert.ToInt32(childRow[accountTreeList.ParentFieldName]);
                            if (planIdList == null) planIdList = new List<long>();
                            planIdList.Add(Convert.ToInt64(childRow[accountTreeList.KeyFieldName]));
                        }
                    }

                    if (selectedDS == null) selectedDS = new List<SelectedInfo>();
                    // AccName is the node's text in column 0, the Des column.
                    selectedDS.Add(new SelectedInfo { Accid = accid, AccName = nodeParent.GetDisplayText(0), PlanIdList = planIdList });
                }
            }
            return selectedDS;
        }

        private void confirmButton_ControlSelected(object sender)
        {
            this.selectedDataSource = GetSelectedDataSource();
            // If nothing is checked, GetSelectedDataSource returns null, a message is shown and
            // the dialog stays open.
            if (selectedDataSource == null || selectedDataSource.Count == 0)
            {
                InfoBox.Show("至少选择一个节点！");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void cancelButton_ControlSelected(object sender)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void selectAllLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            CheckTreeNode(accountTreeList, true);
        }

        private void selectNoneLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            CheckTreeNode(accountTreeList, false);
        }

        /// <summary>
        /// Checks or unchecks the top-level nodes and their direct children only; any deeper levels
        /// are left unchanged. An empty tree returns at once.
        /// </summary>
        private void CheckTreeNode(DevExpress.XtraTreeList.TreeList tree, bool check)
        {
            if (tree == null || tree.Nodes.Count == 0) return;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nodeParent in tree.Nodes)
            {
                nodeParent.Checked = check;
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nodeChild in nodeParent.Nodes)
                {
                    nodeChild.Checked = check;
                }
            }
        }
    }
}

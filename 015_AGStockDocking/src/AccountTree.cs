/*
 * Shows accounts and their plans as a two-level checkable tree and reports which ones the user has
 * checked. The constructor fills the tree once from the shared account data: for each account
 * whose name exists in the database, it loads that account's plan and unit data, adds the plan
 * nodes, then clears those caches. Check changes flow in two directions: checking an account
 * pushes its state down to its plans, and checking a plan recomputes its account's state.
 * GetAllCheckedNode then turns the check states into a list of account-level or plan-level
 * selections.
 */
namespace AGStockDocking
{
    #region using
    using NorraTor.Common;
    using NorraTor.DataController;
    using NorraTor.Interface;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    #endregion

    public partial class AccountTree : UserControl
    {
        #region 构造函数
        public AccountTree()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because init adds columns and nodes to the
            // accTree control created there.
            init();
        }
     
        #endregion

        #region 事件
        /// <summary>
        /// 单击一个节点的复选框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e" >更改选中状态的节点</param>
        private void accTree_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // The handler is detached while it changes other nodes' check states, so those
            // programmatic changes do not fire it again, and it is attached again at the end.
            accTree.AfterCheckNode -= accTree_AfterCheckNode;
            if (getCurNode(e.Node) == "account")
            {
                selectChildNode(e.Node, e.Node.Checked);
            }
            else if (getCurNode(e.Node) == "plan")
            {
                selectParentNode(e.Node, e.Node.Checked);
            }

            accTree.AfterCheckNode += accTree_AfterCheckNode;
        }

        private void selectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Detaching the handler means setting each root's Checked does not also run
            // selectChildNode through the event, and the children are set directly below instead.
            accTree.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(this.accTree_AfterCheckNode);
            foreach (TreeListNode node in this.accTree.Nodes)
            {
                node.Checked = true;
                // Roots and their plans end up fully checked, so GetAllCheckedNode reports each
                // account at account level.
                selectChildNode(node, true);
            }
            accTree.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.accTree_AfterCheckNode);
        }

        private void cancelAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            accTree.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(this.accTree_AfterCheckNode);
            foreach (TreeListNode node in this.accTree.Nodes)
            {
                // Unchecking a root and all its plans leaves no node checked, so GetAllCheckedNode
                // then returns an empty list.
                node.Checked = false;
                selectChildNode(node, false);
            }
            accTree.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.accTree_AfterCheckNode);
        }

        #endregion

        #region 方法
        private void init()
        {
            this.accTreeData = NorraTor.DataController.AccTreeData.AccountTreeData;
            accTree.Columns.Clear();
            // A single display column is created only when the data has at least one key; with
            // empty data the tree gets no column and no nodes.
            if (this.accTreeData.Keys.Count > 0)
            {
                TreeListColumn treeListcolumn = this.accTree.Columns.Add();
                treeListcolumn.Caption = "账户树";
                treeListcolumn.FieldName = "column";
                treeListcolumn.Name = "column";
                treeListcolumn.Visible = true;
            }

            // Only the entries under the EnumIswse.wse key are shown, and without that key the
            // tree stays empty.
            if (!this.accTreeData.ContainsKey((int)EnumIswse.wse))
            {
                return;
            }

            foreach (IAccountTreeData account in accTreeData[(int)EnumIswse.wse].Values)
            {
                if (NorraTor.DataController.AccTreeData.AccnameIsExistInDB((int)EnumIswse.wse, account.AccName))
                {
                    // The account name is the node text and also its Tag, which GetAllCheckedNode
                    // later reads back as the account name; every account starts checked.
                    TreeListNode node = this.accTree.AppendNode(new object[] { account.AccName, account.AccName }, -1, -1, -1, account.SE, CheckState.Checked);
                    node.Tag = account.AccName;
                    // Plan and unit data are loaded from the database before addPlanNode reads
                    // this account's PlanMap. The caches are cleared only after the plan nodes are
                    // built.
                    NorraTor.DataController.AccTreeData.DBToPlanDataByAccount((int)EnumIswse.wse, account.AccName);
                    NorraTor.DataController.AccTreeData.DBToUnitDataByAccount((int)EnumIswse.wse, account.AccName);
                    this.addPlanNode(node, account.AccName);
                    NorraTor.DataController.AccTreeData.ClearPlanCache((int)EnumIswse.wse, account.AccName);
                    NorraTor.DataController.AccTreeData.ClearUnitCache((int)EnumIswse.wse, account.AccName);
                }
            }
        }

        private void addPlanNode(TreeListNode node, string curAccname)
        {
            // Only account-level nodes get children; any existing children are cleared first, so
            // calling it again rebuilds the plan list instead of duplicating it.
            if (getCurNode(node) == "account")
            {
                if (node == null || node.Tag == null)
                {
                    return;
                }

                node.Nodes.Clear();
                // The map is looked up by the node's display text here and by curAccname below;
                // from init both are the same account name.
                foreach (string planId in accTreeData[(int)EnumIswse.wse][node.GetDisplayText(0)].PlanMap.Keys)
                {
                    if (!string.IsNullOrEmpty(planId) && accTreeData[(int)EnumIswse.wse][node.GetDisplayText(0)].PlanMap.ContainsKey(planId))
                    {
                        // Each plan node starts checked, shows the plan's Name, and keeps the plan
                        // id in Tag for GetAllCheckedNode.
                        TreeListNode childNode = this.accTree.AppendNode(new object[] { this.accTreeData[(int)EnumIswse.wse][curAccname].PlanMap[planId].Name }, node, CheckState.Checked);
                        childNode.Tag = planId;
                        // A Pause value of "false", in any letter case, selects state image 4, and
                        // any other value selects image 5.
                        if (accTreeData[(int)EnumIswse.wse][curAccname].PlanMap[planId].Pause.ToLower() == "false")
                        {
                            //pic.img 暂停 启用的图表;
                            childNode.StateImageIndex = 4;
                        }
                        else
                        {
                            childNode.StateImageIndex = 5;
                        }
                    }
                }
            }
        }

        private void selectChildNode(TreeListNode node, bool isChecked)
        {
            // Only direct children are changed, which covers the whole tree because it has only
            // two levels.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = isChecked;
            }
        }

        /// <summary>
        /// Requires a plan node that has a parent. The parent becomes Checked or Unchecked only
        /// when all its plans agree, and Indeterminate otherwise. Example: with three plans,
        /// checking the last one while the other two are checked gives Checked; if one is still
        /// unchecked the result is Indeterminate.
        /// </summary>
        private void selectParentNode(TreeListNode node, bool isChecked)
        {
            CheckState state;
            if (isChecked)
            {
                state = CheckState.Checked;
                for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                {
                    if (!node.ParentNode.Nodes[i].Checked)
                    {
                        state = CheckState.Indeterminate;
                        break;
                    }
                }

                node.ParentNode.CheckState = state;
            }
            else
            {
                state = CheckState.Unchecked;
                for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                {
                    if (node.ParentNode.Nodes[i].Checked)
                    {
                        state = CheckState.Indeterminate;
                        break;
                    }
                }

                node.ParentNode.CheckState = state;
            }
        }

        /// <summary>
        /// Maps tree depth to the node kind that the check handlers branch on: level 0 gives
        /// "account", level 1 gives "plan", and deeper levels give null.
        /// </summary>
        private string getCurNode(TreeListNode node)
        {
            if (node.Level == 0)
            {
                return "account";
            }
            else if (node.Level == 1)
            {
                return "plan";
            }

            return null;
        }

        #endregion

        /// <summary>
        /// 获取的账户的DS树数据
        /// </summary>
        public Dictionary<int, Dictionary<string, IAccountTreeData>> AccTreeData
        {
            get { return this.accTreeData; }
            // Assigning this replaces the dictionary but does not rebuild the nodes, which are
            // built only in init.
            set { this.accTreeData = value; }
        }

        #region 成员变量
        /// <summary>
        /// 账户的DS树数据
        /// </summary>
        private Dictionary<int, Dictionary<string, IAccountTreeData>> accTreeData = null;
        #endregion

        /// <summary>
        /// A fully checked account yields one account-level entry and stands for all its plans. A
        /// partly checked account yields one plan-level entry per checked plan, with plan name and
        /// id. Unchecked accounts add nothing.
        /// </summary>
        public List<AccTreeNode> GetAllCheckedNode()
        {
            List<AccTreeNode> checkedNodes = new List<AccTreeNode>();
            foreach (TreeListNode node in accTree.Nodes)
            {
                string accName = node.Tag.ToString();
                AccTreeNode accTreeNode;
                
                if (node.CheckState == CheckState.Checked)
                {
                    accTreeNode = new AccTreeNode();
                    accTreeNode.NodeLevel = (int)EnumTreeListNode.账户层;
                    accTreeNode.AccName = accName;
                    checkedNodes.Add(accTreeNode);
                }
                else if (node.CheckState == CheckState.Indeterminate)
                {
                    foreach (TreeListNode childNode in node.Nodes)
                    {
                        if (childNode.Checked)
                        {
                            accTreeNode = new AccTreeNode();
                            accTreeNode.NodeLevel = (int)EnumTreeListNode.计划层;
                            accTreeNode.AccName = node.Tag.ToString();
                            accTreeNode.PlanName = childNode.GetDisplayText(0);
                            accTreeNode.PlanId = childNode.Tag.ToString();
                            checkedNodes.Add(accTreeNode);
                        }
                    }
                }
            }

            return checkedNodes;
        }
    }
}

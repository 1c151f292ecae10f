/*
 * Lets the user check Baidu accounts in the left tree and, for each checked account, the tags to
 * adjust in the right tree, then saves that choice in the static Intent.dicSelectTabs. The
 * constructor builds the three-column table and starts a BackgroundWorker that gathers eligible
 * accounts off the UI thread. When it completes, the accounts are bound to treeListAccount, and
 * any account already in Intent.dicSelectTabs is re-checked along with its saved tags. Checking or
 * unchecking an account calls GetTabsByAccname, which fetches that account's tags once, caches
 * them, and adds or removes the account's rows in dtTree. Confirming rebuilds Intent.dicSelectTabs
 * from the checked tag nodes; cancelling leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Function;
using SEAPICommons.common;
using NorraTor.Entity;
using System.ComponentModel;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public partial class FrmSelectTabs : Form
    {

        /// <summary>
        /// Eligible accounts produced by the background worker; every entry has ParentId -1, so the
        /// account tree is a flat list of roots.
        /// </summary>
        private List<NodeInfo> _accountData;
        /// <summary>
        /// Tag cache keyed by account name. An entry is written on the first lookup even when the
        /// API returns null or an empty array, so later checks of the same account never call the
        /// API again.
        /// </summary>
        public Dictionary<string, SETabs[]> dicAccountTabs = new Dictionary<string, SETabs[]>();

        /// <summary>
        /// Names of the accounts currently checked in treeListAccount; GetTabsByAccname reads
        /// membership here to decide whether to add or remove an account's rows.
        /// </summary>
        public List<string> checkAccountList = new List<string>();
        /// <summary>
        /// 账户范围List
        /// </summary>
        public List<AccountScopeInfo> AccountScopeData;
        /// <summary>
        /// 绑定数据
        /// </summary>
        public DataTable dtTree = new DataTable();

        private bool ls;
        /// <summary>
        /// 打开右侧账户树子节点搜索功能
        /// </summary>
        public bool SearchEnabled
        {
            get => ls;
            set => ls = value;
        }

        List<string> lstCheckedOfficeID = new List<string>();
        List<TalneVan> lt;
        public List<TalneVan> SelectedList
        {
            get => lt;
            set => lt = value;
        }
        public FrmSelectTabs()
        {
            InitializeComponent();

            // Columns are defined before the worker starts so that its completion handler, which
            // may add rows through GetTabsByAccname, finds KeyId, Name and ParentId already
            // present.
            InitDataTable();
            InitializeEventHandlers();
        }

        private void InitializeEventHandlers()
        {

            // The account scan runs in DoWork on a worker thread, and the completed handler runs
            // back on the thread that created the form, which is where the tree can be bound.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += Worker_LoadAccountNode;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        void Worker_LoadAccountNode(object sender, DoWorkEventArgs e)
        {
            e.Result = GetAccountData();
        }

        /// <summary>
        /// Builds the account list without touching any control, since it runs inside DoWork. An
        /// account is kept only if all four hold: it is not paused, its SE is Baidu, the API for
        /// that SE is loaded, and its MediaId is Baidu with ChannelId 1.
        /// </summary>
        List<NodeInfo> GetAccountData()
        {
            List<NodeInfo> data = new List<NodeInfo>();
            foreach (var accountInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (accountInfo.IsPaused)
                    continue;
                if (accountInfo.SE != (int)MediaType.Baidu) continue;//百度账户才有标签
                if (!AGAPICache.MediaList.Contains(accountInfo.SE)) continue; //对应的api没有加载成功，那么这个账户不能操作。
                if (accountInfo.MediaId == (int)MediaType.Baidu && accountInfo.ChannelId == 1)     //默认选择百度的pc搜索账户
                    data.Add(new NodeInfo() { Media = accountInfo.SE, ParentId = -1, NodeId = accountInfo.Accid, Des = accountInfo.Accname, IsLocalAccount = accountInfo.IsLocalAccount });
            }

            return data;
        }

        void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Binding must come before InitAccountTabsData, because that method walks
            // treeListAccount.Nodes, which stays empty until the data source is set.
            this._accountData = e.Result as List<NodeInfo>;
            treeListAccount.DataSource = _accountData;
            InitAccountTabsData();
        }

        private void InitAccountTabsData()
        {
            try 
            {
                // i is the 1-based position of the root account node; it becomes the KeyId of the
                // account's row in dtTree and the prefix of its tag keys, e.g. the third account
                // gets KeyId 3 and tag keys of the form 3_ followed by the tab id.
                int i = 1;
                foreach (TreeListNode tn in treeListAccount.Nodes)
                {
                    RecursionGetAccount(i, tn);
                    i++;
                }
            } 
            catch (Exception ex) 
            {
                CLLog.Error("FrmSelectTabs---InitAccountTabsData报错：", ex);
            }
        }

        /// <summary>
        /// 根据账户名称获取标签并初始化选中的标签
        /// </summary>
        /// <param name="i"></param>
        /// <param name="accname"></param>
        private void InintSelectedTabs(int i, string accname)
        {
            // The name must be in checkAccountList before GetTabsByAccname runs, because that
            // method adds the account's rows only when the name is listed.
            checkAccountList.Add(accname);

            GetTabsByAccname(i, accname, checkAccountList);
            // Once the rows exist, this loop finds the account's own root in treeList and ticks
            // the tags saved for it.
            foreach (TreeListNode tn in treeList.Nodes)
            {
                // Only the root row added for this account (KeyId i) is walked.
                DataRowView rootDrv = treeList.GetDataRecordByNode(tn) as DataRowView;
                if (rootDrv != null && (string)rootDrv.Row[0] == i.ToString())
                {
                    DiGui(accname, tn);
                }
            }
        }

        /// <summary>
        /// 递归获取账户名称
        /// </summary>
        /// <param name="tn"></param>
        private void RecursionGetAccount(int i, TreeListNode tn)
        {
            // Account names come from the display text of the first visible column (Des) and serve
            // as the key into Intent.dicSelectTabs, dicAccountTabs and checkAccountList.
            string accname = tn.GetDisplayText(treeListAccount.GetColumnByVisibleIndex(0));
            // Only leaf accounts saved by an earlier confirm are re-checked here; child nodes
            // reuse the same i as their root.
            if (!tn.HasChildren && Intent.dicSelectTabs.ContainsKey(accname))
            {
                tn.Checked = true;

                InintSelectedTabs(i, accname);
            }
            foreach (TreeListNode currentTn in tn.Nodes)
            {
                RecursionGetAccount(i, currentTn);
            }
        }

        private void DiGui(string accname, TreeListNode tn)
        {
            if (!tn.HasChildren && Intent.dicSelectTabs.ContainsKey(accname))//选择的账户没有下级节点才需要处理
            {
                // Saved tags are matched by tag name (the dictionary values), not by the stored
                // KeyId, so the match still holds when the account's position i differs from the
                // session that saved it.
                DataRowView drv = treeList.GetDataRecordByNode(tn) as DataRowView;
                if (drv != null && drv.DataView.Count > 0)
                {
                    // Only the subtree of this account is walked, so tags of the same name under
                    // other accounts are not affected.
                    if (Intent.dicSelectTabs[accname].ContainsValue((string)drv.Row[1]))
                    {
                        tn.Checked = true;
                    }
                }
                
            }
            // Recursion reaches the tag rows below the account root; the root itself has children
            // and so is never ticked here.
            foreach (TreeListNode currenttn in tn.Nodes)
            {
                DiGui(accname, currenttn);
            }
        }

        /// <summary>
        /// All three columns are strings so that tag keys such as 2_5 fit beside account keys such
        /// as 2; account rows use ParentId 0, which matches no KeyId because counting starts at 1.
        /// </summary>
        private void InitDataTable()
        {

            DataColumn dc1 = new DataColumn("KeyId", Type.GetType("System.String"));
            DataColumn dc2 = new DataColumn("Name", Type.GetType("System.String"));
            DataColumn dc3 = new DataColumn("ParentId", Type.GetType("System.String"));

            dtTree.Columns.Add(dc1);
            dtTree.Columns.Add(dc2);
            dtTree.Columns.Add(dc3);
        }


        /// <summary>
        /// 根据账户名称获取标签：1.将结果缓存起来
        /// </summary>
        /// <param name="accname"></param>
        private void GetTabsByAccname(int i, string accname, List<string> list)
        {
            try
            {
                // First lookup for this account: fetch and cache its tags. Rows are added only
                // when the account is checked and has at least one tag.
                if (!dicAccountTabs.ContainsKey(accname))
                {
                    string message = string.Empty;
                    AGAPI.AGAPI api = AGAPICache.GetAPIPro(1, accname.Trim(), ref message);
                    int accountId = AGAPICache.GetAccID(1, accname);
                    //获取账户下所有标签
                    SETabs[] setabs = api.GetAccountTabs(11);
                    dicAccountTabs.Add(accname, setabs);
                    if (setabs != null && setabs.Length > 0 && list.Contains(accname))
                    {
                        DataRow dr = dtTree.NewRow();
                        dr["KeyId"] = i.ToString();
                        dr["Name"] = accname;
                        dr["ParentId"] = "0";
                        dtTree.Rows.Add(dr);
                        foreach (SETabs temp in setabs)
                        {
                            DataRow tabRow = dtTree.NewRow();
                            // Example: account i = 2 with TabId 5 gives KeyId 2_5 and ParentId 2,
                            // so the tag hangs under the account row whose KeyId is 2.
                            tabRow["KeyId"] = i.ToString() + "_" + temp.TabId.ToString();
                            tabRow["Name"] = temp.TabName;
                            tabRow["ParentId"] = i.ToString();
                            dtTree.Rows.Add(tabRow);
                        }
                    }
                }
                else
                {
                    // Cached account: a listed name re-adds its rows, which were removed when it
                    // was unchecked; an unlisted name has its rows removed.
                    SETabs[] setabs = dicAccountTabs[accname];
                    if (setabs != null && setabs.Length > 0)
                    {
                        if (list.Contains(accname))
                        {
                            DataRow dr = dtTree.NewRow();
                            dr["KeyId"] = i.ToString();
                            dr["Name"] = accname;
                            dr["ParentId"] = "0";
                            dtTree.Rows.Add(dr);
                            foreach (SETabs temp in setabs)
                            {
                                DataRow tabRow = dtTree.NewRow();
                                tabRow["KeyId"] = i.ToString() + "_" + temp.TabId.ToString();
                                tabRow["Name"] = temp.TabName;
                                tabRow["ParentId"] = i.ToString();
                                dtTree.Rows.Add(tabRow);
                            }
                        }
                        else
                        {
                            //反选时，减去这部分的数据
                            DataRow[] drs = dtTree.Select("KeyId = '" + i + "' or ParentId = '" + i + "'");
                            // For i = 2 the filter is KeyId = '2' or ParentId = '2', matching the
                            // account row and all its tags; drs is a separate array, so removing
                            // rows from the table does not disturb this loop.
                            for (int k = 0; k <= drs.Length - 1; k++)
                            {
                                dtTree.Rows.Remove(drs[k]);
                            }
                        }
                    }
                }


                // The table is rebound after every change so treeList rebuilds its hierarchy from
                // KeyId and ParentId.
                treeList.DataSource = dtTree;
                treeList.KeyFieldName = "KeyId";
                treeList.ParentFieldName = "ParentId";
                treeList.Columns[0].Caption = "标签";
            }
            catch (Exception ex)
            {
                CLLog.Error("FrmSelectTabs---GetTabsByAccname报错：", ex);
            }
        }
        private void btn_confirm_Click(object sender, EventArgs e)
        {
            // Clearing first makes the saved choice reflect exactly the tags checked now; an
            // account with no checked tag drops out entirely.
            Intent.dicSelectTabs.Clear();
            if (treeList.Nodes.Count > 0)
            {
                foreach (TreeListNode node in treeList.Nodes)
                {
                    GetCheckedOfficeID(node);
                }
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 获取选中账户
        /// </summary>
        /// <param name="parentNode"></param>
        private void GetCheckedOfficeID(TreeListNode parentNode)
        {
            if (parentNode.Nodes.Count == 0) return;
            foreach (TreeListNode node in parentNode.Nodes)
            {
                if (node.CheckState == CheckState.Checked)
                {
                    // Level 1 is a tag directly under an account root. Only fully Checked tags
                    // count, and the account name is read from the parent row's Name column.
                    int level = node.Level;
                    if (level == 1)
                    {
                        string accname = string.Empty;
                        DataRowView drvParent = treeList.GetDataRecordByNode(node.ParentNode) as DataRowView;
                        if (drvParent != null)
                        {
                            accname = (string)drvParent.Row[1];
                        }
                        DataRowView drv = treeList.GetDataRecordByNode(node) as DataRowView;
                        if (drv != null && !string.IsNullOrEmpty(accname))
                        {

                            if (Intent.dicSelectTabs.ContainsKey(accname))
                            {
                                if(Intent.dicSelectTabs[accname] != null)
                                {
                                    // Each entry maps the tag KeyId, e.g. 2_5, to the tag name;
                                    // DiGui later matches on the name.
                                    Intent.dicSelectTabs[accname].Add((string)drv.Row[0], (string)drv.Row[1]);
                                }
                                else
                                {
                                    Dictionary<string, string> dic = new Dictionary<string, string>();
                                    dic.Add((string)drv.Row[0], (string)drv.Row[1]);
                                    Intent.dicSelectTabs.Add(accname, dic);
                                }
                            }
                            else
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                dic.Add((string)drv.Row[0], (string)drv.Row[1]);
                                Intent.dicSelectTabs.Add(accname, dic);
                            }
                        }
                    }
                }
                // Recursion continues below every child, checked or not, although dtTree only ever
                // holds two levels.
                GetCheckedOfficeID(node);
            }
        }


        private void treeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // A change on one node pushes its state to all descendants first, then recomputes each
            // ancestor.
            SetCheckedChildNodes(e.Node, e.Node.CheckState);
            SetCheckedParentNodes(e.Node, e.Node.CheckState);

        }

        /// <summary>
        /// 选中子节点：根节点一起被选中，子节点选中根节点
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="check">选中状态</param>
        private void SetCheckedChildNodes(TreeListNode node, CheckState check)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].CheckState = check;
                SetCheckedChildNodes(node.Nodes[i], check);
            }
        }

        /// <summary>
        /// 勾选父节点，子节点一起被选中，子节点全部选中，父节点一起被选中
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="check">选中状态</param>
        private void SetCheckedParentNodes(TreeListNode node, CheckState check)
        {
            if (node.ParentNode != null)
            {
                CheckState checkState = node.ParentNode.CheckState;
                // The parent takes the new state only when every sibling already has it; any
                // mismatch sets it Unchecked, never Indeterminate. Example: with two of three tags
                // checked, checking the third marks the account Checked; with none checked,
                // checking one leaves the account Unchecked.
                for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                {
                    CheckState currentState = node.ParentNode.Nodes[i].CheckState;
                    if (!check.Equals(currentState))
                    {
                        checkState = CheckState.Unchecked;
                        break;
                    }
                    else
                        checkState = check;
                }
                node.ParentNode.CheckState = checkState;
                // The same check value is passed upward, so each grandparent's children are
                // compared against it as well.
                SetCheckedParentNodes(node.ParentNode, check);
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Intent.dicSelectTabs is not touched, so the previous saved choice stays in effect.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 全部取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lc_cancel_Click(object sender, EventArgs e)
        {

            treeList.UncheckAll();   //全部取消
        }

        /// <summary>
        /// 全部选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lc_checkall_Click(object sender, EventArgs e)
        {

            treeList.CheckAll();   //全部选中
        }

        private void buttonEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Filters only the root account nodes by a case-sensitive substring of the display
            // name, and empty text shows all of them again. Hiding a node leaves its check state
            // and checkAccountList as they are.
            string text = e.NewValue.ToString();

            foreach (TreeListNode item in treeListAccount.Nodes)
            {
                string currentNodeName = item.GetDisplayText(treeListAccount.GetColumnByVisibleIndex(0));
                int media = Convert.ToInt32(item.GetValue("Media"));


                if (string.IsNullOrEmpty(text))
                {
                    item.Visible = true;
                }
                else
                {
                    item.Visible = currentNodeName.Contains(text);
                }

            }
        }

        private void treeListAccount_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // The name is added or removed before GetTabsByAccname runs, so that method sees the
            // new membership and adds or removes this account's rows to match.
            string currentNodeName = e.Node.GetDisplayText(treeListAccount.GetColumnByVisibleIndex(0));

            if (e.Node.Checked)
            {
               
                checkAccountList.Add(currentNodeName);
            }
            else
            {
                checkAccountList.Remove(currentNodeName);
            }
            // Node ids start at 0, so Id + 1 lines up with the 1-based i that InitAccountTabsData
            // uses for the same root account.
            GetTabsByAccname(e.Node.Id + 1, currentNodeName, checkAccountList);
        }



    }

    /// <summary>
    /// Static, so the selection outlives the form: confirm writes it, and the next FrmSelectTabs
    /// reads it to pre-check accounts and tags. Outer keys are account names, inner keys are tag
    /// KeyIds, and inner values are tag names.
    /// </summary>
    class Intent
    {
        public static Dictionary<string, Dictionary<string, string>> dicSelectTabs = new Dictionary<string, Dictionary<string, string>>();
    }
}

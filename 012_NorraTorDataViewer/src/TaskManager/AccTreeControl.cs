/*
 * Fills a checkbox tree with the current user's advertising accounts and, depending on the chosen
 * granularity, their plans, units, keywords or creatives. It then reports which nodes at that
 * granularity are checked. drawTree picks one construct method, which clears the tree and walks
 * CurUserAccountInfo with a shared set of account filters. For each account it loads a table
 * through AccTreeData and passes it to an add method through a delegate field and Control.Invoke,
 * so the nodes are created on the control's thread. Unit, keyword and creative trees first build
 * planDic and unitDic, which are cross-account id-to-name maps keyed by DicKey. Nodes below each
 * account root carry a pipe-joined Tag path, and getCheckedNodes relies on ParticleType matching
 * the type last drawn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorraTor.DataController;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using DevExpress.XtraTreeList.Nodes;
using NorraTor.RES;
using NorraTor.RENTETIX;
using DevExpress.XtraTreeList;

namespace NorraTor.DataViewer.TaskManager
{
    /// <summary>
    /// User control around treeList1. The construct methods route every tree change through
    /// this.Invoke, so they may run on a worker thread while the node work happens on the control's
    /// thread.
    /// </summary>
    public class AccTreeControl : UserControl
    {
        /// <summary>
        /// Granularity that getCheckedNodes reads to pick its node level. Only the ParticleType
        /// setter assigns it, so callers keep it in step with what they pass to drawTree.
        /// </summary>
        private ParticleType pType;
        /// <summary>
        /// Delegates bound in the constructor to the add methods. Control.Invoke takes a Delegate
        /// plus an object[] of arguments, and that array must match the bound method's parameter
        /// order and types.
        /// </summary>
        private AppendUnitNodes appendUnitNodes;
        private AppendKeywordIdeaNodes appendKeywordNodes;
        private AppendKeywordIdeaNodes appendIdeaNodes;
        private AppendPlanNodes appendPlanNodes;
        private AppendAccNodes appendAccNodes;
        private TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn col1;
        private ImageList imageList1;
        private System.ComponentModel.IContainer components = null;
        public ParticleType ParticleType { get { return pType; } set { pType = value; } }
        /// <summary>
        /// Exposes treeList1. Replacing it through the setter changes the tree that the construct,
        /// add and getCheckedNodes methods use, but the replacement is not added to Controls.
        /// </summary>
        public TreeList TreeList { get { return this.treeList1; } set { this.treeList1 = value; } }
        /// <summary>
        /// InitializeComponent must run first so that treeList1 and imageList1 exist. The keyword
        /// and idea delegates share the AppendKeywordIdeaNodes type but are bound to different
        /// methods.
        /// </summary>
        public AccTreeControl()
        {
            InitializeComponent();
            appendUnitNodes = new AppendUnitNodes(addUnitNodes);
            appendKeywordNodes = new AppendKeywordIdeaNodes(addKeywordNodes);
            appendIdeaNodes = new AppendKeywordIdeaNodes(addIdeaNodes);
            appendPlanNodes = new AppendPlanNodes(addPlanNodes);
            appendAccNodes = new AppendAccNodes(addAccNodes);
        }
        /// <summary>
        /// Adds one account root to treeList and builds a plan &gt; unit &gt; keyword hierarchy
        /// under it from keywordTable. In each row, src1 is the plan id, src2 the unit id and des3
        /// the keyword text. planNodeDic and unitNodeDic are keyed by raw id and must be fresh for
        /// each account.
        /// </summary>
        public void addKeywordNodes(TreeList treeList, DataTable keywordTable, Dictionary<string, string> planDic, Dictionary<string, string> unitDic, Dictionary<string, TreeListNode> planNodeDic, Dictionary<string, TreeListNode> unitNodeDic, TalneVan accInfo)
        {
            // AppendNode with parent -1 makes a top-level node whose single value fills col1. No
            // Tag is set on this root.
            TreeListNode root = treeList.AppendNode(new object[] { accInfo.Accname }, -1);
            // The StateImageIndex values follow the key order in imageList1 (0 baidu, 1 google, 2
            // qihoo, 3 sogou). Any other media leaves the index unset.
            if (accInfo.MediaId == (int)MediaType.Baidu)
                root.StateImageIndex = 0;
            else if (accInfo.MediaId == (int)MediaType.Google)
                root.StateImageIndex = 1;
            else if (accInfo.MediaId == (int)MediaType.Sogou)
                root.StateImageIndex =3;
            else if (accInfo.MediaId == (int)MediaType.Qihoo)
                root.StateImageIndex = 2;
            // A null or empty table still leaves the bare account root in the tree.
            if (keywordTable != null && keywordTable.Rows.Count > 0)
            {
                for (int i = 0; i < keywordTable.Rows.Count; i++)
                {
                    DataRow row = keywordTable.Rows[i];
                    string src1 = row["src1"].ToString();
                    string src2 = row["src2"].ToString();
                    string des3 = row["des3"].ToString();
                    // The name lookups use the indexer, so a plan or unit id missing from the maps
                    // throws KeyNotFoundException. Control.Invoke rethrows it in the caller, whose
                    // catch logs it and stops building the remaining accounts.
                    string unitname = unitDic[DicKey(accInfo, src2)];
                    string planName = planDic[DicKey(accInfo, src1)];
                    // Converts the row's matchType with MatchTypeService using accInfo.SE. The
                    // result is used only in the keyword Tag.
                    string match = MatchTypeService.TransMatchType_CN(accInfo.SE, row["matchType"].ToString());
                    // The first row seen for a plan id creates that plan's node under the root,
                    // and later rows reuse it, so the rows need not be sorted by plan.
                    if (!planNodeDic.ContainsKey(row["src1"].ToString()))
                    {
                        planNodeDic.Add(src1, root.Nodes.Add(new object[] { planName }));
                        // Tag example: a Baidu account acc1 with plan P gives 百度|acc1|P. Deeper
                        // nodes append their own names to the same path.
                        planNodeDic[src1].Tag = GetMediaName(accInfo.MediaId) + "|" + accInfo.Accname + "|" + planName;
                    }
                    // Unit nodes are keyed by unit id alone and placed under the plan of the first
                    // row that names them. A later row with the same unit id but another plan id
                    // still lands under that first plan.
                    if (!unitNodeDic.ContainsKey(src2))
                    {
                        unitNodeDic.Add(src2, planNodeDic[src1].Nodes.Add(new object[] { unitname }));
                        unitNodeDic[src2].Tag = GetMediaName(accInfo.MediaId) + "|" + accInfo.Accname + "|" + planName + "|" + unitname;
                    }
                    // Each row becomes one leaf, so duplicate rows give duplicate keywords. Leaves
                    // sit at level 3, the level getCheckedNodes uses for Keyword.
                    TreeListNode kwNode = unitNodeDic[src2].Nodes.Add(new object[] { des3 });
                    // The leaf Tag has six fields: media|account|plan|unit|keyword|match.
                    kwNode.Tag = GetMediaName(accInfo.MediaId) + "|" + accInfo.Accname + "|" + planName + "|" + unitname + "|" + des3 + "|" + match;
                }
            }
        }
        /// <summary>
        /// Follows the same walk as addKeywordNodes but over creative rows. des3 becomes the leaf
        /// text, and the creative's other columns go only into the leaf Tag.
        /// </summary>
        private void addIdeaNodes(TreeList treeList, DataTable keywordTable, Dictionary<string, string> planDic, Dictionary<string, string> unitDic, Dictionary<string, TreeListNode> planNodeDic, Dictionary<string, TreeListNode> unitNodeDic, TalneVan accInfo)
        {
            TreeListNode root = treeList.AppendNode(new object[] { accInfo.Accname }, -1);
            if (accInfo.MediaId == (int)MediaType.Baidu)
                root.StateImageIndex = 0;
            else if (accInfo.MediaId == (int)MediaType.Google)
                root.StateImageIndex = 1;
            else if (accInfo.MediaId == (int)MediaType.Sogou)
                root.StateImageIndex =3;
            else if (accInfo.MediaId == (int)MediaType.Qihoo)
                root.StateImageIndex =2;
            if (keywordTable != null && keywordTable.Rows.Count > 0)
            {
                for (int i = 0; i < keywordTable.Rows.Count; i++)
                {
                    DataRow row = keywordTable.Rows[i];
                    string src1 = row["src1"].ToString();
                    string src2 = row["src2"].ToString();
                    string planName = planDic[DicKey(accInfo, src1)];
                    string unitname = unitDic[DicKey(accInfo, src2)];
                    string des3 = row["des3"].ToString();
                    string des4 = row["des4"].ToString();
                    string des5 = row["des5"].ToString();
                    string url = row["url"].ToString();
                    string displayUrl = row["displayUrl"].ToString();
                    if (!planNodeDic.ContainsKey(src1))
                    {
                        planNodeDic.Add(src1, root.Nodes.Add(new object[] { planName }));
                        planNodeDic[src1].Tag = GetMediaName(accInfo.MediaId) + "|" + accInfo.Accname+"|"+planName;
                    }
                    if (!unitNodeDic.ContainsKey(src2))
                    {
                        unitNodeDic.Add(src2, planNodeDic[src1].Nodes.Add(new object[] { unitname }));
                        unitNodeDic[src2].Tag =GetMediaName(accInfo.MediaId) + "|" +accInfo.Accname+"|"+planName+"|"+ unitname;
                    }
                    TreeListNode kwNode = unitNodeDic[src2].Nodes.Add(new object[] { des3 });
                    // Creative leaf Tag: media|account|plan|unit|des3|des4|des5|url.
                    kwNode.Tag = GetMediaName(accInfo.MediaId) + "|" + accInfo.Accname + "|" + planName + "|" +unitname+"|"+des3+"|"+des4+"|"+des5+"|"+url;
                }
            }
        }
        /// <summary>
        /// Builds account &gt; plan &gt; unit for one account from unitTable, where src1 is the
        /// plan id and des2 the unit name. Unlike the keyword path, planNodeDic here is keyed by
        /// plan name, so two plans with the same name in one account share one node.
        /// </summary>
        private void addUnitNodes(TreeList treeList, DataTable unitTable, Dictionary<string, string> planDic, Dictionary<string, TreeListNode> planNodeDic,  TalneVan accInfo)
        {
            // Nodes go to treeList1 whatever treeList is passed. constructUnitTree passes
            // treeList1, so in that path both refer to the same tree.
            TreeListNode root = treeList1.AppendNode(new object[] { accInfo.Accname }, -1);
            if (accInfo.MediaId == (int)MediaType.Baidu)
                root.StateImageIndex = 0;
            else if (accInfo.MediaId == (int)MediaType.Google)
                root.StateImageIndex = 1;
            else if (accInfo.MediaId == (int)MediaType.Sogou)
                root.StateImageIndex = 3;
            else if (accInfo.MediaId == (int)MediaType.Qihoo)
                root.StateImageIndex = 2;
            if (unitTable != null && unitTable.Rows.Count > 0)
            {
                for (int i = 0; i < unitTable.Rows.Count; i++)
                {
                    DataRow row = unitTable.Rows[i];
                    string unitName = row["des2"].ToString();
                    // The plan name comes from planDic through DicKey, so a plan id missing from
                    // planDic throws and ends the build, as in addKeywordNodes.
                    string planName = planDic[DicKey(accInfo, row["src1"].ToString())];
                    if (!planNodeDic.ContainsKey(planName))
                    {
                        planNodeDic.Add(planName, root.Nodes.Add(new object[] { planName }));
                        planNodeDic[planName].Tag = GetMediaName(accInfo.MediaId) + "|" + accInfo.Accname + "|"+planName; ;
                    }
                    // Each row adds one unit leaf at level 2. Units are not deduplicated.
                    TreeListNode unitNode = planNodeDic[planName].Nodes.Add(new object[] { unitName });
                    unitNode.Tag = GetMediaName(accInfo.MediaId) + "|" + accInfo.Accname +"|"+planName+"|"+unitName;
                }
            }
        }
        /// <summary>
        /// Adds an account root and one level-1 child per planTable row, using des1 as the plan
        /// name. No node maps are needed because plans hang directly on the root.
        /// </summary>
        public void addPlanNodes(TreeList treeList, DataTable planTable, TalneVan accInfo)
        {
            // As in addUnitNodes, the nodes are added to treeList1.
            TreeListNode root = treeList1.AppendNode(new object[] { accInfo.Accname }, -1);
            if (accInfo.MediaId == (int)MediaType.Baidu)
                root.StateImageIndex = 0;
            else if (accInfo.MediaId == (int)MediaType.Google)
                root.StateImageIndex = 1;
            else if (accInfo.MediaId == (int)MediaType.Sogou)
                root.StateImageIndex = 3;
            else if (accInfo.MediaId == (int)MediaType.Qihoo)
                root.StateImageIndex = 2;
            if (planTable != null && planTable.Rows.Count > 0)
            {
                for (int i = 0; i < planTable.Rows.Count; i++)
                {
                    DataRow row = planTable.Rows[i];
                    string planName = row["des1"].ToString();
                    TreeListNode planNode = root.Nodes.Add(new object[] { planName });
                    planNode.Tag = GetMediaName(accInfo.MediaId) + "|" + accInfo.Accname + "|" + planName;
                }
            }
        }
        /// <summary>
        /// Supplies the first Tag field. Baidu, Sogou and Qihoo get fixed names, while any other
        /// id, Google included, falls to the default branch and gets an empty first field.
        /// </summary>
        private string GetMediaName(int mediaId)
        {
            string medianame = "";
            switch (mediaId)
            {
                case (int)MediaType.Baidu:
                    medianame = "百度";
                    break;
                case (int)MediaType.Sogou:
                    medianame = "搜狗";
                    break;
                case (int)MediaType.Qihoo:
                    medianame = "360";
                    break;
                default:
                    break;
            }
            return medianame;
        }
        /// <summary>
        /// Account granularity: adds one top-level node per call with no children. Unlike the roots
        /// from the other add methods, this one carries a Tag of media|account.
        /// </summary>
        public void addAccNodes(TreeList treeList, TalneVan accInfo)
        {
            TreeListNode accNode = treeList1.AppendNode(new object[] { accInfo.Accname }, -1);
            accNode.Tag = GetMediaName(accInfo.MediaId) + "|" + accInfo.Accname;
            if (accInfo.MediaId == (int)MediaType.Baidu)
                accNode.StateImageIndex = 0;
            else if (accInfo.MediaId == (int)MediaType.Google)
                accNode.StateImageIndex = 1;
            else if (accInfo.MediaId == (int)MediaType.Sogou)
                accNode.StateImageIndex = 3;
            else if (accInfo.MediaId == (int)MediaType.Qihoo)
                accNode.StateImageIndex = 2;
        }
        /// <summary>
        /// The key of an id in planDic and unitDic: media|account|id, since ids repeat across accounts.
        /// </summary>
        private static string DicKey(TalneVan accInfo, string id)
        {
            // Example: MediaId 2, account a and id 100 give 2|a|100, while the same id under
            // account b gives a different key.
            return accInfo.MediaId + "|" + accInfo.Accname + "|" + id;
        }

        /// <summary>
        /// 获取推广计划的 计划话id 和计划名的对应树形
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> getPlanDic()
        {
            // Applies the paused, local and media filters but not the channel checks in the
            // construct loops, so planDic also holds plans of accounts that are never drawn.
            Dictionary<string, string> planDic = new Dictionary<string, string>();

            foreach (TalneVan accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (accInfo.IsPaused) continue;

                // Local accounts are skipped unless UseLocalAccount is set.
                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount)//非本地账户 
                {
                    if (accInfo.IsLocalAccount) continue;
                }
                // This media filter tests SE, while the table queries and DicKey use MediaId.
                if (!(accInfo.SE == (int)MediaType.Baidu || accInfo.SE == (int)MediaType.Google || accInfo.SE == (int)MediaType.Sogou || accInfo.SE == (int)MediaType.Qihoo)) continue;

                int AccountId = accInfo.Accid;
                // Loads the id/name pairs for one account. A null result adds nothing for it.
                System.Data.DataTable planTable = AccTreeData.DBToPlanIDAndName(accInfo.MediaId, accInfo.Accname);
                if (planTable != null)
                {
                    // Assigns through the indexer rather than Add, so a repeated key within one
                    // table overwrites the earlier name instead of throwing.
                    foreach (DataRow r_p in planTable.Rows)
                    {
                        // planDic spans every included account, so the key is DicKey of the plan id
                        // and a plan id that repeats across accounts keeps each account's name.
                        planDic[DicKey(accInfo, r_p["src1"].ToString())] = r_p["des1"].ToString();
                    }
                }

            }
            return planDic; ;
        }
        /// <summary>
        /// 获取推广单元的  单元id 和 单元名字的对应关系
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> getUnitDic()
        {
            // Mirrors getPlanDic for units: the same account filters, ids from src2, names from
            // des2, all keyed by DicKey.
            Dictionary<string, string> unitDic = new Dictionary<string, string>();
            foreach (TalneVan accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (accInfo.IsPaused) continue;

                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount)//非本地账户 
                {
                    if (accInfo.IsLocalAccount) continue;
                }
                if (!(accInfo.SE == (int)MediaType.Baidu || accInfo.SE == (int)MediaType.Google || accInfo.SE == (int)MediaType.Sogou || accInfo.SE == (int)MediaType.Qihoo)) continue;

                int AccountId = accInfo.Accid;
                // Units are read one account at a time, and a null table contributes nothing.
                System.Data.DataTable unitTable = AccTreeData.DBToUnitIDAndNameByAccount(accInfo.MediaId, accInfo.Accname);
                if (unitTable != null)
                {
                    foreach (DataRow r_u in unitTable.Rows)
                    {
                        // Same rule as planDic: the key is DicKey of the unit id.
                        unitDic[DicKey(accInfo, r_u["src2"].ToString())] = r_u["des2"].ToString();
                    }
                }
            }
            return unitDic;
        }
        /// <summary>
        /// Creative granularity: clears the tree, builds both name maps, then loads each drawn
        /// account's creatives and adds them through appendIdeaNodes. Map building and data loading
        /// run on the calling thread; only the node work is marshalled.
        /// </summary>
        public void constructIdeaTree()
        {
            try
            {
                // Control.Invoke blocks until ClearNodes has run on the control's thread, so the
                // tree is empty before any account is added.
                this.Invoke(new MethodInvoker(treeList1.ClearNodes));

                Dictionary<string, string> planDic = getPlanDic();
                Dictionary<string, string> unitDic = getUnitDic();
                // Empty maps only trigger a notice. The loop still runs: accounts whose tables
                // have no rows get bare roots, and any row whose id is missing from the maps
                // throws.
                if (planDic.Count == 0 || unitDic.Count == 0)
                {
                    InfoBox.Show("未读取到该账户的数据！\r\n请到管理->账户树下载数据！");
                }

                foreach (TalneVan accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    if (accInfo.IsPaused) continue;

                    if (!UserInfoHelper.GetInstance().Account.UseLocalAccount)//非本地账户 
                    {
                        if (accInfo.IsLocalAccount) continue;
                    }
                    if (!(accInfo.SE == (int)MediaType.Baidu || accInfo.SE == (int)MediaType.Google || accInfo.SE == (int)MediaType.Sogou || accInfo.SE == (int)MediaType.Qihoo)) continue;
                    #region 验证数据结构
                    // These media and channel pairs drop an account from the tree only. planDic
                    // and unitDic have already included it.
                    if (accInfo.MediaId == (int)MediaType.Baidu && accInfo.ChannelId == 47) continue;
                    if (accInfo.MediaId == (int)MediaType.Sogou && accInfo.ChannelId == 19) continue;
                    if (accInfo.MediaId == (int)MediaType.Qihoo && accInfo.ChannelId != 51) continue;
                    if (accInfo.MediaId == (int)MediaType.Shenma && accInfo.ChannelId == 80) continue;
                    #endregion
                    // The node maps are new for each account because they are keyed by raw ids,
                    // which may repeat across accounts.
                    Dictionary<string, TreeListNode> planNodeDic = new Dictionary<string, TreeListNode>();
                    Dictionary<string, TreeListNode> unitNodeDic = new Dictionary<string, TreeListNode>();
                    DataTable creativeTable = AccTreeData.DBToCreativeByAccount(accInfo.MediaId, accInfo.Accname);
                    // The object[] order must match addIdeaNodes' parameters. Invoke returns after
                    // this account's nodes are built, so the next iteration starts with a finished
                    // subtree.
                    this.Invoke(appendIdeaNodes, new object[] { treeList1, creativeTable, planDic, unitDic, planNodeDic, unitNodeDic, accInfo });
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown inside an add method through Invoke, is
                // logged here and ends the build. The accounts added so far stay in the tree.
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Keyword granularity: the same steps as constructIdeaTree, but with keyword tables and
        /// appendKeywordNodes.
        /// </summary>
        public void constructKeywordTree()
        {
            try
            {
                this.Invoke(new MethodInvoker(treeList1.ClearNodes));
                Dictionary<string, string> planDic = getPlanDic();
                Dictionary<string, string> unitDic = getUnitDic();
                if (planDic.Count == 0 || unitDic.Count == 0)
                {
                    InfoBox.Show("未读取到该账户的数据！\r\n请到管理->账户树下载数据！");
                }

                foreach (TalneVan accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    if (accInfo.IsPaused) continue;

                    if (!UserInfoHelper.GetInstance().Account.UseLocalAccount)//非本地账户 
                    {
                        if (accInfo.IsLocalAccount) continue;
                    }
                    if (!(accInfo.SE == (int)MediaType.Baidu || accInfo.SE == (int)MediaType.Google || accInfo.SE == (int)MediaType.Sogou || accInfo.SE == (int)MediaType.Qihoo)) continue;

                    if (accInfo.MediaId == (int)MediaType.Baidu && accInfo.ChannelId == 47) continue;
                    if (accInfo.MediaId == (int)MediaType.Sogou && accInfo.ChannelId == 19) continue;
                    if (accInfo.MediaId == (int)MediaType.Qihoo && accInfo.ChannelId != 51) continue;
                    if (accInfo.MediaId == (int)MediaType.Shenma && accInfo.ChannelId == 80) continue;

                    Dictionary<string, TreeListNode> planNodeDic = new Dictionary<string, TreeListNode>();
                    Dictionary<string, TreeListNode> unitNodeDic = new Dictionary<string, TreeListNode>();
                    DataTable keywordTable = AccTreeData.DBToKeywordByAccount(accInfo.MediaId, accInfo.Accname);
                    this.Invoke(appendKeywordNodes, new object[] { treeList1, keywordTable, planDic, unitDic, planNodeDic, unitNodeDic, accInfo });
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Unit granularity: only planDic is needed, because unit names come from the unit rows
        /// themselves.
        /// </summary>
        public void constructUnitTree()
        {
            try
            {
                this.Invoke(new MethodInvoker(treeList1.ClearNodes));
                //planName作为key，treenode作为value,用于直接找到父节点加子节点
                Dictionary<string, string> planDic = getPlanDic();
                // Here the empty-data notice depends on planDic alone.
                if (planDic.Count == 0)
                {
                    InfoBox.Show("未读取到该账户的数据！\r\n请到管理->账户树下载数据！");
                }
                foreach (TalneVan accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    if (accInfo.IsPaused) continue;

                    if (!UserInfoHelper.GetInstance().Account.UseLocalAccount)//非本地账户 
                    {
                        if (accInfo.IsLocalAccount) continue;
                    }
                    if (!(accInfo.SE == (int)MediaType.Baidu || accInfo.SE == (int)MediaType.Google || accInfo.SE == (int)MediaType.Sogou || accInfo.SE == (int)MediaType.Qihoo)) continue;

                    if (accInfo.MediaId == (int)MediaType.Baidu && accInfo.ChannelId == 47) continue;
                    if (accInfo.MediaId == (int)MediaType.Sogou && accInfo.ChannelId == 19) continue;
                    if (accInfo.MediaId == (int)MediaType.Qihoo && accInfo.ChannelId != 51) continue;
                    if (accInfo.MediaId == (int)MediaType.Shenma && accInfo.ChannelId == 80) continue;

                    // Only a plan node map is needed, and addUnitNodes keys it by plan name.
                    Dictionary<string, TreeListNode> planNodeDic = new Dictionary<string, TreeListNode>();
                    DataTable unitTable = AccTreeData.DBToUnitByAccount(accInfo.MediaId, accInfo.Accname);
                    this.Invoke(appendUnitNodes, new object[] { treeList1, unitTable, planDic, planNodeDic, accInfo });
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Plan granularity needs no name maps. Whether to show the empty-data notice is decided
        /// after the loop from what the tables returned.
        /// </summary>
        public void constructPlanTree()
        {
            try
            {
                this.Invoke(new MethodInvoker(treeList1.ClearNodes));
                // Becomes true once any drawn account returns at least one plan row. The notice
                // after the loop shows only while it is still false.
                bool flagNotExistPlan = false;
                foreach (TalneVan accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    if (accInfo.IsPaused) continue;

                    if (!UserInfoHelper.GetInstance().Account.UseLocalAccount)//非本地账户 
                    {
                        if (accInfo.IsLocalAccount) continue;
                    }
                    if (!(accInfo.SE == (int)MediaType.Baidu || accInfo.SE == (int)MediaType.Google || accInfo.SE == (int)MediaType.Sogou || accInfo.SE == (int)MediaType.Qihoo)) continue;

                    if (accInfo.MediaId == (int)MediaType.Baidu && accInfo.ChannelId == 47) continue;
                    if (accInfo.MediaId == (int)MediaType.Sogou && accInfo.ChannelId == 19) continue;
                    if (accInfo.MediaId == (int)MediaType.Qihoo && accInfo.ChannelId != 51) continue;
                    if (accInfo.MediaId == (int)MediaType.Shenma && accInfo.ChannelId == 80) continue;

                    DataTable planTable = AccTreeData.DBToPlanByAccount(accInfo.MediaId, accInfo.Accname);
                    if (planTable != null && planTable.Rows.Count != 0)
                    {
                        flagNotExistPlan = true;
                    }
                    // Called even for null or empty tables, so every drawn account still gets its
                    // root node.
                    this.Invoke(appendPlanNodes, new object[] { treeList1, planTable, accInfo });
                }
                if (flagNotExistPlan == false)
                {
                    InfoBox.Show("未读取到该账户的数据！\r\n请到管理->账户树下载数据！");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Account granularity: one root per drawn account, with no data queries and no empty-data
        /// notice. It is private and reached only through drawTree.
        /// </summary>
        private void constructAccTree()
        {
            try
            {
                this.Invoke(new MethodInvoker(treeList1.ClearNodes));
                foreach (TalneVan accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    if (accInfo.IsPaused) continue;

                    if (!UserInfoHelper.GetInstance().Account.UseLocalAccount)//非本地账户 
                    {
                        if (accInfo.IsLocalAccount) continue;
                    }
                    if (!(accInfo.SE == (int)MediaType.Baidu || accInfo.SE == (int)MediaType.Google || accInfo.SE == (int)MediaType.Sogou || accInfo.SE == (int)MediaType.Qihoo)) continue;

                    if (accInfo.MediaId == (int)MediaType.Baidu && accInfo.ChannelId == 47) continue;
                    if (accInfo.MediaId == (int)MediaType.Sogou && accInfo.ChannelId == 19) continue;
                    if (accInfo.MediaId == (int)MediaType.Qihoo && accInfo.ChannelId != 51) continue;
                    if (accInfo.MediaId == (int)MediaType.Shenma && accInfo.ChannelId == 80) continue;

                    this.Invoke(appendAccNodes, new object[] { treeList1, accInfo });
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// Dispatches on type to one construct method, and an unmatched value leaves the tree as it
        /// is. It does not set ParticleType, so callers set that too for getCheckedNodes to use the
        /// right level.
        /// </summary>
        public void drawTree(ParticleType type)
        {

            if (type == ParticleType.Plan)
                constructPlanTree();
            else if (type == ParticleType.Unit)
                constructUnitTree();
            else if (type == ParticleType.Keyword)
                constructKeywordTree();
            else if (type == ParticleType.Idea)
                constructIdeaTree();
            else if (type == ParticleType.Acc)
                constructAccTree();
        }
        /// <summary>
        /// Collects checked nodes at the ParticleType level by recursing from each top-level node.
        /// An empty tree gives an empty list.
        /// </summary>
        public List<TreeListNode> getCheckedNodes()
        {
            List<TreeListNode> checkedNodes = new List<TreeListNode>();
            TreeListNodes nodes = treeList1.Nodes;
            if (nodes != null && nodes.Count > 0)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    checkedNodes.AddRange(getCheckedNodes(nodes[i]));
                }
            }
            return checkedNodes;
        }
        /// <summary>
        /// 获取选定的节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public List<TreeListNode> getCheckedNodes(TreeListNode node)
        {
            List<TreeListNode> checkedNodes = new List<TreeListNode>();
            // Target level by granularity: Acc 0, Plan 1, Unit 2, Keyword and Idea 3, matching the
            // depth each add method builds. Any other value keeps 0.
            int level = 0;
            if (this.ParticleType == ParticleType.Acc)
                level = 0;
            else if (this.ParticleType == ParticleType.Plan)
                level = 1;
            else if (this.ParticleType == ParticleType.Unit)
                level = 2;
            else if (this.ParticleType == ParticleType.Keyword)
                level = 3;
            else if (this.ParticleType == ParticleType.Idea)
                level = 3;
            // Only nodes at the target level are collected. A checked parent above that level is
            // not returned, though recursive checking also ticks its children.
            if(node.Level ==level&&node.Checked)
                checkedNodes.Add(node);
            // The walk also descends below the target level, where nothing is collected. The order
            // is depth-first, with each parent before its children.
            TreeListNodes nodes = node.Nodes;
            if (nodes != null && nodes.Count > 0)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    checkedNodes.AddRange(getCheckedNodes(nodes[i]));
                }
            }
            return checkedNodes;
        }

        /// <summary>
        /// Disposes the designer container, which owns imageList1. treeList1, as a child control,
        /// is released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: a headerless, non-editable single-column tree that fills the control,
        /// with checkboxes and recursive checking. imageList1 is loaded from the resource stream as
        /// its state image list, in the index order the add methods use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccTreeControl));
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.col1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.col1});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsView.ShowCheckBoxes = true;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowFocusedFrame = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.Size = new System.Drawing.Size(315, 354);
            this.treeList1.StateImageList = this.imageList1;
            this.treeList1.TabIndex = 0;
            // 
            // col1
            // 
            this.col1.Caption = "treeListColumn1";
            this.col1.FieldName = "col1";
            this.col1.MinWidth = 86;
            this.col1.Name = "col1";
            this.col1.Visible = true;
            this.col1.VisibleIndex = 0;
            this.col1.Width = 84;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "baidu.png");
            this.imageList1.Images.SetKeyName(1, "google.png");
            this.imageList1.Images.SetKeyName(2, "qihoo.png");
            this.imageList1.Images.SetKeyName(3, "sogou.png");
            // 
            // AccTreeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.treeList1);
            this.Name = "AccTreeControl";
            this.Size = new System.Drawing.Size(315, 354);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}

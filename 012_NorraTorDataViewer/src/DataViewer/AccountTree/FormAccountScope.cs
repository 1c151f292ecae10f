/*
 * Lets the user pick which accounts, and optionally which of their plans, to download data for.
 * The current user's accounts are loaded on a background worker, filtered by pause state, media
 * and channel, and bound as a flat NodeInfo list; the tree nests it through NodeId/ParentId.
 * Expanding an account loads its plans on a second worker and merges them into the same list. The
 * media check boxes, display-mode radio group and search box rebuild the tree or hide nodes,
 * keeping checked roots checked. OK turns checked nodes into AccountScopeInfo items plus level
 * options, which the caller reads after DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using SEAPICommons;
using SEAPICommons.common;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

/// <summary>
/// FormAccountScope是数据下载的账户选取窗口
/// </summary>
namespace NorraTor.DataViewer.DataViewer.AccountTree
{
    public class FormAccountScope : Form
    {
        /// <summary>
        /// Every account node loaded at startup, plus plan nodes appended as accounts are expanded;
        /// FilterNodeByMedia always filters from this list, so plans loaded earlier survive a media
        /// or mode change.
        /// </summary>
        private List<NodeInfo> _accountData;
        /// <summary>
        /// Set only by the OK button; it stays null when no node is checked, because
        /// GetAccountScopeData never creates the list in that case.
        /// </summary>
        public List<AccountScopeInfo> AccountScopeData;

        private RadioGroup radioGroup;
        private CheckEdit allCheck;
        private CheckEdit baiduCheck;
        private CheckEdit qihooCheck;
        private CheckEdit sogouCheck;
        private CheckEdit googleCheck;
        private LabelControl labelControl1;
        private TreeList treeList;
        private TreeListColumn column;
        private DevExpress.Utils.ImageCollection imageCollection;
        private HyperLinkEdit checkAllLink;
        private HyperLinkEdit checkNoneLink;
        private LabelControl splitLineLabel;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private CheckEdit chk_onlyPlan;
        private ImageComboBoxEdit cmb_level1;
        private ButtonEdit buttonEdit1;
        private CheckEdit smCheck;
        /// <summary>
        /// Backing field for DownloadByLevel, copied from chk_onlyPlan when OK is pressed.
        /// </summary>
        private bool downloadByLevel;
        private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormAccountScope"/> class.
        /// </summary>
        public FormAccountScope()
        {
            // Controls must exist before the default mode is chosen and before any handler is
            // attached.
            InitializeComponent();

            //默认按AnG（非实时状态）方式显示
            radioGroup.SelectedIndex = 1;
            // Handlers are wired after SelectedIndex is set, so the default selection does not run
            // RadioGroup_SelectedIndexChanged; the first tree is the unfiltered load result.
            InitializeEventHandlers();
        }

        /// <summary>
        /// Initializes the event handlers.
        /// </summary>
        private void InitializeEventHandlers()
        {
            AddCheckEventHandlers();
            checkAllLink.OpenLink += Link_OpenLink;
            checkNoneLink.OpenLink += Link_OpenLink;
            Shown += FormAccountScope_Shown;
            treeList.BeforeExpand += TreeList_BeforeExpand;
            okButton.Click += OkButton_Click;
            cancelButton.Click += CancelButton_Click;
            radioGroup.SelectedIndexChanged += RadioGroup_SelectedIndexChanged;
        
            //异步获取所有账户数据
            var worker = new BackgroundWorker();
            // The account list is built off the UI thread; the completed handler then binds it on
            // the thread that started the worker.
            worker.DoWork += Worker_LoadAccountNode;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 绑定媒体复选框（全部、搜索、搜狗、360）事件
        /// </summary>
        private void AddCheckEventHandlers()
        {
            allCheck.CheckedChanged += MediaCheck_CheckedChanged;
            baiduCheck.CheckedChanged += MediaCheck_CheckedChanged;
            googleCheck.CheckedChanged += MediaCheck_CheckedChanged;
            sogouCheck.CheckedChanged += MediaCheck_CheckedChanged;
            qihooCheck.CheckedChanged += MediaCheck_CheckedChanged;
            smCheck.CheckedChanged += MediaCheck_CheckedChanged;
        }

        /// <summary>
        /// 解除绑定媒体复选框（全部、搜索、搜狗、360）事件
        /// </summary>
        private void RemoveCheckEventHandlers()
        {
            // Detached while MediaCheck_CheckedChanged sets the other boxes in code, so those
            // assignments do not re-enter the handler recursively.
            allCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            baiduCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            googleCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            sogouCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            qihooCheck.CheckedChanged -= MediaCheck_CheckedChanged;
            smCheck.CheckedChanged -= MediaCheck_CheckedChanged;
        }

        /// <summary>
        /// 加载账户数据
        /// </summary>
        private void Worker_LoadAccountNode(object sender, DoWorkEventArgs e)
        {
            // The list travels to Worker_RunWorkerCompleted through e.Result.
            e.Result = GetAccountData();
        }
        /// <summary>
        /// 获取账户数据
        /// </summary>
        private List<NodeInfo> GetAccountData()
        {
            var nodes = new List<NodeInfo>();
            // Each account of the current user runs through a chain of skips; only those that pass
            // all of them become root nodes.
            foreach (TalneVan accountInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                //过滤“暂停”账户
                if (accountInfo.IsPaused) continue;
               
                //过滤非实时账户
                if (!AGAPICache.MediaList.Contains(accountInfo.SE)) continue;

                // These media/channel pairs are skipped outright, so channel 80 below can only
                // pass for media other than Shenma.
                if (accountInfo.MediaId == (int)MediaType.Baidu && accountInfo.ChannelId == 47)
                    continue;
                if (accountInfo.MediaId == (int)MediaType.Sogou && accountInfo.ChannelId == 19)
                    continue;
                if (accountInfo.MediaId == (int)MediaType.Shenma && accountInfo.ChannelId == 80)
                    continue;

                var isDeepLink = false;
                string reportType = accountInfo.ReportType;
                // ToLower makes the "deeplink" test case-insensitive; a null or empty ReportType
                // leaves the flag false.
                if (!string.IsNullOrEmpty(reportType) && reportType.ToLower().Contains("deeplink"))
                {
                    isDeepLink = true;
                }

                //过滤非有权限账户
                if (accountInfo.ChannelId == 1 ||
                    accountInfo.ChannelId == 5 ||
                    accountInfo.ChannelId == 51 ||
                    accountInfo.ChannelId == 80)
                {
                    // ParentId -1 makes the account a root, since the tree's ParentFieldName is
                    // ParentId and KeyFieldName is NodeId. Des joins name and channel, e.g. "A"
                    // and "B" give "A[B]".
                    nodes.Add(
                        new NodeInfo
                        {
                            Media = accountInfo.SE,
                            ParentId = -1,
                            NodeId = accountInfo.Accid,
                            Des = accountInfo.Accname + "[" + accountInfo.ChannelName + "]",
                            IsLocalAccount = accountInfo.IsLocalAccount,
                            IsDeepLink = isDeepLink
                        });
                }
            }
            return nodes;
        }

        /// <summary>
        /// 异步加载账户数据回调
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // With no usable accounts the OK button is hidden, so the dialog can only be
            // cancelled.
            _accountData = e.Result as List<NodeInfo>;
            treeList.DataSource = _accountData;
            progressPanel.Visible = false;
            if (_accountData == null || _accountData.Count == 0)
            {
                okButton.Visible = false;
            }
        }

        /// <summary>
        /// 展现账户数据事件
        /// </summary>
        private void FormAccountScope_Shown(object sender, EventArgs e)
        {
            //设置一级节点默认可展开
            foreach (TreeListNode node in treeList.Nodes)
            {
                // Forcing HasChildren shows an expand button on every account, which is what
                // triggers TreeList_BeforeExpand to load plans on demand; the shown handler then
                // checks every node.
                node.HasChildren = true;
            }
            //TreeList节点默认选中状态
            CheckAccount(true);
        }

        /// <summary>
        /// 节点展开前置事件，用于查询并加载此节点下计划级别数据
        /// </summary>
        private void TreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            //展开时判断选中的搜索引擎
            if (e.Node.HasChildren && e.Node.Nodes.Count > 0) return;
            // Refresh repaints the panel at once, because the UI thread keeps running while the
            // worker loads. A node that already has child nodes returns above, so plans load once
            // per node.
            progressPanel.Visible = true;
            progressPanel.Refresh();
            //异步获取计划级数据
            var worker = new BackgroundWorker();
            worker.DoWork += Worker_LoadPlanNode;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted2;
            // The tree node is passed in and handed back in the result so the completed handler
            // can refocus it.
            worker.RunWorkerAsync(e.Node);
        }

        /// <summary>
        /// 加载计划数据并添加至已经加载的账户数据中
        /// </summary>
        private void Worker_LoadPlanNode(object sender, DoWorkEventArgs e)
        {
            var eNode = e.Argument as TreeListNode;
            // Maps the tree node back to the NodeInfo it was bound from, giving the media and Des
            // used to find the API.
            var node = treeList.GetDataRecordByNode(eNode) as NodeInfo;
            if (node == null)
            {
                CLLog.Error("执行Worker_LoadPlanNode时发生错误，错误原因：e.Node 转换为 NodeInfo 时出错。");
                return;
            }

            // The API is looked up by media and by Des, which is the "name[channel]" text built in
            // GetAccountData.
            AGAPI.AGAPI api = AGAPICache.GetAPIPro(node.Media, node.Des);

            // Each early return leaves e.Result null, so Worker_RunWorkerCompleted2 only hides the
            // progress panel.
            if (api == null)
            {
                CLLog.Error(String.Format("GetAPIPro忽略 se = {0} accname = {1}", node.Media, node.Des));
                return;
            }

            //获取账户下的计划数据
            SEPlan[] plans = api.clService.GetAllPlan();

            if (plans == null)
            {
                CLLog.Error("执行GetAllPlan时发生错误。");
                return;
            }
            //将计划加入到添加账户下
            var planNodes = new List<NodeInfo>();
            foreach (var plan in plans)
            {
                // Every plan is read as SEPlanBaiduV2; ParentId set to the account's NodeId nests
                // the plan under that account.
                planNodes.Add(new NodeInfo { ParentId = node.NodeId, NodeId = ((SEPlanBaiduV2)plan).PlanId, Des = ((SEPlanBaiduV2)plan).PlanName, Media = node.Media });
            }
            // Result is a pair: index 0 the expanded node, index 1 its plan nodes.
            e.Result = new List<object> { eNode, planNodes };
        }

        /// <summary>
        /// 加载计划数据回调事件
        /// </summary>
        private void Worker_RunWorkerCompleted2(object sender, RunWorkerCompletedEventArgs e)
        {
            var nodeObjs = e.Result as List<object>;
            if (nodeObjs != null)
            {
                var node = nodeObjs[0] as TreeListNode;
                var planNodes = nodeObjs[1] as List<NodeInfo>;
                if (planNodes != null)
                {
                    // Appending to _accountData keeps the plans when FilterNodeByMedia later
                    // rebuilds the data source.
                    _accountData.AddRange(planNodes);
                    var self = treeList.DataSource as List<NodeInfo>;
                    // A plan is added to the bound list only when no entry has the same NodeId and
                    // ParentId, so re-expanding after a rebind does not duplicate plans.
                    foreach (var pn in planNodes)
                    {
                        bool exist = false;
                        foreach (var tsn in self)
                        {
                            if (pn.NodeId == tsn.NodeId && pn.ParentId == tsn.ParentId)
                                exist = true;
                        }
                        if (exist == false)
                            self.Add(pn);
                    }
                    // Refreshing rebuilds the tree nodes, so expand buttons and child check states
                    // must be set again below.
                    treeList.RefreshDataSource();
                    foreach (TreeListNode item in treeList.Nodes)
                    {
                        item.HasChildren = true;
                        // Plans under an account that was already checked start checked, so the
                        // new plans join the account's selection.
                        if (item.Checked && item.Nodes != null)
                        {
                            foreach (TreeListNode child in item.Nodes)
                            {
                                child.Checked = true;
                            }
                        }
                    }
                    // Restores focus to the node the user expanded, since the refresh rebuilt the
                    // nodes.
                    treeList.FocusedNode = node;
                }
            }
            progressPanel.Visible = false;
        }

        #region 账户选择和排序

        /// <summary>
        /// 账户选择（全部、搜索、搜狗、360）事件
        /// </summary>
        private void MediaCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Tags carry meaning: allCheck has "0", the other boxes carry a media id.
            var chk = sender as CheckEdit;
            if (chk == null) return;

            //联动屏蔽其它媒体选择状态
            RemoveCheckEventHandlers();
            // Tag 0 (allCheck) copies its state to every media box; any other box changes only
            // itself and allCheck becomes the AND of all five. E.g. clearing Sogou leaves allCheck
            // false; clearing allCheck clears all five, leaving medias empty and the tree empty.
            int rSelectTag = Convert.ToInt32(chk.Tag);
            baiduCheck.Checked = rSelectTag == 0 ? chk.Checked : baiduCheck.Checked;
            googleCheck.Checked = rSelectTag == 0 ? chk.Checked : googleCheck.Checked;
            sogouCheck.Checked = rSelectTag == 0 ? chk.Checked : sogouCheck.Checked;
            qihooCheck.Checked = rSelectTag == 0 ? chk.Checked : qihooCheck.Checked;
            smCheck.Checked = rSelectTag == 0 ? chk.Checked : smCheck.Checked;
            allCheck.Checked = baiduCheck.Checked && qihooCheck.Checked && sogouCheck.Checked && googleCheck.Checked && smCheck.Checked;
            // levels lists the allowed NodeInfo.Level values: mode 0 allows only 0, mode 1 allows
            // 0 and 1.
            var levels = radioGroup.SelectedIndex == 0 ? new List<int> { 0 } : new List<int> { 0, 1 };
            // Media ids 1, 2, 3 and 10 match the Tag values of the Baidu, Google, Sogou and 360
            // boxes.
            var medias = new List<int>();
            if (baiduCheck.Checked)
                medias.Add(1);
            if (googleCheck.Checked)
                medias.Add(2);
            if (sogouCheck.Checked)
                medias.Add(3);
            if (qihooCheck.Checked)
                medias.Add(10);
            if (smCheck.Checked)
                medias.Add(15);

            // Expand buttons are restored only in mode 1.
            FilterNodeByMedia(medias, levels, radioGroup.SelectedIndex == 1);

            // Reattached only after every programmatic Checked change above has finished.
            AddCheckEventHandlers();
        }

        /// <summary>
        /// 加载账户树形数据
        /// </summary>
        private void FilterNodeByMedia(List<int> medias, List<int> levels, bool showExpand)
        {
            // Does nothing while the startup load is still running.
            if (_accountData == null) return;
            // Stays null when nothing matches, so the tree is bound to null and shows no nodes; a
            // null medias list matches nothing.
            List<NodeInfo> accountNodes = null;
            foreach (NodeInfo ni in
                _accountData.Where(ni => medias != null && medias.Contains(ni.Media) && levels.Contains(ni.Level)))
            {
                //是否过滤客户账户（暂时不过滤）
                if (accountNodes == null)
                    accountNodes = new List<NodeInfo>();
                accountNodes.Add(ni);
            }


            //应用过滤
            string buff = buttonEdit1.Text;
            // Ids of roots that are fully Checked, taken before rebinding, so the selection
            // survives the new data source; partly checked roots are not recorded.
            List<Int64> checkIds = new List<Int64>();
            foreach (TreeListNode node in treeList.Nodes)
            {
                if (node.CheckState == CheckState.Checked)
                {
                    Int64 check_NodeID = Convert.ToInt64(node.GetValue("NodeId"));
                    checkIds.Add(check_NodeID);
                }
                string nodeText = Convert.ToString(node.GetValue("Des"));

                // An empty search text leaves visibility untouched; otherwise only nodes whose Des
                // contains the text stay visible.
                if (!string.IsNullOrEmpty(buff))
                {
                    node.Visible = (nodeText).Contains(buff) == true;
                }
            }
            // Rebinding creates new tree nodes, which is why the search filter is applied again
            // below.
            treeList.DataSource = accountNodes;

            //从原始数据集中再进行过滤
            foreach (TreeListNode node in treeList.Nodes)
            {
                string nodeText = Convert.ToString(node.GetValue("Des"));

                // Same case-sensitive substring test, applied to the rebound nodes.
                if (!string.IsNullOrEmpty(buff))
                {
                    node.Visible = (nodeText).Contains(buff) == true;
                }
            }

            //重置节点选择状态
            okButton.Enabled = false;
            //设置一级节点默认可展开
            if (showExpand)
            {
                // Rebinding loses the forced expand buttons, so they are restored here when
                // requested.
                foreach (TreeListNode node in treeList.Nodes)
                {
                    node.HasChildren = true;
                }
            }
            foreach (TreeListNode node in treeList.Nodes)
            {
                // OK was disabled above and is re-enabled only when at least one recorded root is
                // found again in the new data.
                Int64 NodeID= Convert.ToInt64(node.GetValue("NodeId"));
                if (checkIds.Contains(NodeID))
                {
                    node.Checked = true;
                    okButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 排序方式（按媒体排序|按实时状态排序）事件
        /// </summary>
        private void RadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            //选择级别
            var levels = radioGroup.SelectedIndex == 0 ? new List<int> { 0 } : new List<int> { 0, 1 };
            //选择bai+ qi + sogou
            var medias = new List<int>();
            // Same media ids as MediaCheck_CheckedChanged, except that Shenma (15) is included
            // only in mode 1.
            if (baiduCheck.Checked)
                medias.Add(1);
            if (googleCheck.Checked)
                medias.Add(2);
            if (sogouCheck.Checked)
                medias.Add(3);
            if (qihooCheck.Checked)
                medias.Add(10);
            if (radioGroup.SelectedIndex == 1)
            {
                if (smCheck.Checked)
                    medias.Add(15);
            }
            // Mode 1 also restores the expand buttons on every root.
            FilterNodeByMedia(medias, levels, radioGroup.SelectedIndex == 1);
        }

        /// <summary>
        /// 全选/去掉全选事件
        /// </summary>
        private void Link_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // The Tag values "all" and "none" are set on the two links in InitializeComponent; any
            // other tag does nothing.
            var link = sender as HyperLinkEdit;
            if (link == null) return;

            string tag = Convert.ToString(link.Tag);
            if (string.IsNullOrEmpty(tag)) return;

            switch (tag)
            {
                case "all":
                    CheckAccount(true);
                    break;
                case "none":
                    CheckAccount(false);
                    break;
            }
        }

        /// <summary>
        /// 选择账户
        /// </summary>
        private void CheckAccount(bool check)
        {
            // CheckAll and UncheckAll act on each root and its descendants, and OK is enabled
            // exactly when checking.
            foreach (TreeListNode node in treeList.Nodes)
            {
                if (check)
                    node.CheckAll();
                else
                    node.UncheckAll();
            }

            //设置“确定”按钮状态
            okButton.Enabled = check;
        }
        #endregion

        /// <summary>
        /// 账户选择数据下载方式
        /// true-按部门下载
        /// false-按账户下载
        /// </summary>
        public bool FromMedia
        {
            // True when the first radio option, the real-time search engine mode, is selected.
            get { return radioGroup.SelectedIndex == 0; }
        }

        /// <summary>
        /// 分批次下载
        /// </summary>
        public bool DownloadByLevel { get => downloadByLevel; set => downloadByLevel = value; }

        /// <summary>
        /// 确认数据下载
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Selection and the level flag are stored before DialogResult is set, because setting
            // it closes the modal dialog and the caller reads them next.
            AccountScopeData = GetAccountScopeData();
            DownloadByLevel = chk_onlyPlan.Checked;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 获取选择账户数据
        /// </summary>
        private List<AccountScopeInfo> GetAccountScopeData()
        {
            // Stays null if every root is unchecked or unbound, which makes AccountScopeData null.
            List<AccountScopeInfo> nodes = null;
            foreach (TreeListNode node in treeList.Nodes)
            {
                // Both Checked and Indeterminate roots are kept; Indeterminate appears when only
                // some plans are checked.
                if (node.CheckState == CheckState.Unchecked) continue;
                NodeInfo ni = treeList.GetDataRecordByNode(node) as NodeInfo;
                if (ni == null)
                {
                    continue;
                }
                if (nodes == null)
                    nodes = new List<AccountScopeInfo>();
                var item = new AccountScopeInfo
                   {
                       Se = ni.Media,
                       AccountName = ni.Des,
                       AccountId = (int)ni.NodeId,
                       IsLocalAccount = ni.IsLocalAccount,
                       IsDeepLink = ni.IsDeepLink
                   };
                // CampaignIds gets only checked plan ids and stays null when no plan is loaded or
                // checked. E.g. plans 11, 12, 13 with only 12 checked give a partly checked root
                // and CampaignIds [12].
                if (node.HasChildren && node.Nodes != null)
                {
                    foreach (TreeListNode child in node.Nodes)
                    {
                        if (!child.Checked) continue;
                        var childNi = treeList.GetDataRecordByNode(child) as NodeInfo;
                        if (childNi == null)
                        {
                            continue;
                        }
                        if (item.CampaignIds == null) item.CampaignIds = new List<long>();
                        item.CampaignIds.Add(childNi.NodeId);
                    }
                }

                nodes.Add(item);
            }
            return nodes;
        }

        /// <summary>
        /// 取消账户数据选择
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Closes the modal dialog; AccountScopeData keeps whatever it held before.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 分批次设置下载等级
        /// </summary>
        public int DowloadLevel
        {
            // EditValue holds the value of the chosen combo item: 0 账户, 1 计划, 2 单元; it starts at
            // 0.
            get { return Convert.ToInt32(this.cmb_level1.EditValue); }
        }

        /// <summary>
        /// 分批次下载
        /// </summary>
        private void chk_onlyPlan_CheckedChanged(object sender, EventArgs e)
        {
            // The level combo can be used only while "只下载" is checked.
            cmb_level1.Enabled = chk_onlyPlan.Checked;
        }

        /// <summary>
        /// 树形节点复选框
        /// </summary>
        private void treeList_BeforeCheckNode(object sender, NodeEventArgs e)
        {
            // Wired to AfterCheckNode, so it sees check states after the change. It looks at roots
            // and their direct children and stops at the first whose state is not Unchecked; OK is
            // enabled only if one is found.
            bool haschild = false;
            foreach (TreeListNode node in treeList.Nodes)
            {
                bool abcd = false;
                if (node.CheckState != CheckState.Unchecked)
                {
                    haschild = true;
                    abcd = true;
                }
                if (node.Nodes != null)
                {
                    foreach (TreeListNode child in node.Nodes)
                    {
                        if (child.CheckState != CheckState.Unchecked)
                        {
                            haschild = true;
                            abcd = true;
                            break;
                        }
                    }
                }
                if (abcd)
                {
                    break;
                }
            }

            okButton.Enabled = haschild;
        }

        /// <summary>
        /// 按计划名称搜索
        /// </summary>
        private void buttonEdit1_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // NewValue is the text about to be committed, so filtering follows each keystroke.
            string condition = e.NewValue.ToString();
            // Shenma (15) is not added, so Shenma nodes keep their visibility whatever is typed.
            HashSet<int> medias = new HashSet<int>();
            if (baiduCheck.Checked) medias.Add(1);
            if (qihooCheck.Checked) medias.Add(10);
            if (sogouCheck.Checked) medias.Add(3);
            if (googleCheck.Checked) medias.Add(2);

            foreach (TreeListNode n in treeList.Nodes)
            {
                // Display text of the first visible column, the Des field.
                string name = n.GetDisplayText(treeList.GetColumnByVisibleIndex(0));//得到树形节点的值
                int media = Convert.ToInt32(n.GetValue("Media"));
                if (medias.Contains(media))
                {
                    if (String.IsNullOrEmpty(condition))
                    {
                        n.Visible = true;
                    }
                    else
                    {
                        // Case-sensitive substring match; clearing the text makes the matching
                        // roots visible again.
                        n.Visible = name.Contains(condition);
                    }
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the image collection created with it; the other
            // controls are released through the form's control collection in base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗口控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccountScope));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.radioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.allCheck = new DevExpress.XtraEditors.CheckEdit();
            this.baiduCheck = new DevExpress.XtraEditors.CheckEdit();
            this.qihooCheck = new DevExpress.XtraEditors.CheckEdit();
            this.sogouCheck = new DevExpress.XtraEditors.CheckEdit();
            this.googleCheck = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.column = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.checkAllLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.checkNoneLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.splitLineLabel = new DevExpress.XtraEditors.LabelControl();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.chk_onlyPlan = new DevExpress.XtraEditors.CheckEdit();
            this.cmb_level1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.smCheck = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baiduCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qihooCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogouCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.googleCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            this.treeList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_onlyPlan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_level1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroup
            // 
            this.radioGroup.Location = new System.Drawing.Point(8, 294);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.Properties.AllowFocused = false;
            this.radioGroup.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioGroup.Properties.Appearance.Options.UseFont = true;
            this.radioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup.Properties.Columns = 2;
            this.radioGroup.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.radioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "搜索引擎（实时状态）"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "AnG（非实时状态，下载更快）")});
            this.radioGroup.Size = new System.Drawing.Size(394, 30);
            this.radioGroup.TabIndex = 1;
            // 
            // allCheck
            // 
            this.allCheck.EditValue = true;
            this.allCheck.Location = new System.Drawing.Point(52, 10);
            this.allCheck.Name = "allCheck";
            this.allCheck.Properties.AllowFocused = false;
            this.allCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allCheck.Properties.Appearance.Options.UseFont = true;
            this.allCheck.Properties.AutoWidth = true;
            this.allCheck.Properties.Caption = "全部媒体";
            this.allCheck.Size = new System.Drawing.Size(82, 24);
            this.allCheck.TabIndex = 2;
            this.allCheck.Tag = "0";
            // 
            // baiduCheck
            // 
            this.baiduCheck.EditValue = true;
            this.baiduCheck.Location = new System.Drawing.Point(129, 10);
            this.baiduCheck.Name = "baiduCheck";
            this.baiduCheck.Properties.AllowFocused = false;
            this.baiduCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baiduCheck.Properties.Appearance.Options.UseFont = true;
            this.baiduCheck.Properties.AutoWidth = true;
            this.baiduCheck.Properties.Caption = "百度";
            this.baiduCheck.Size = new System.Drawing.Size(52, 24);
            this.baiduCheck.TabIndex = 3;
            this.baiduCheck.Tag = "1";
            // 
            // qihooCheck
            // 
            this.qihooCheck.EditValue = true;
            this.qihooCheck.Location = new System.Drawing.Point(182, 10);
            this.qihooCheck.Name = "qihooCheck";
            this.qihooCheck.Properties.AllowFocused = false;
            this.qihooCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qihooCheck.Properties.Appearance.Options.UseFont = true;
            this.qihooCheck.Properties.AutoWidth = true;
            this.qihooCheck.Properties.Caption = "360";
            this.qihooCheck.Size = new System.Drawing.Size(49, 24);
            this.qihooCheck.TabIndex = 4;
            this.qihooCheck.Tag = "10";
            // 
            // sogouCheck
            // 
            this.sogouCheck.EditValue = true;
            this.sogouCheck.Location = new System.Drawing.Point(232, 10);
            this.sogouCheck.Name = "sogouCheck";
            this.sogouCheck.Properties.AllowFocused = false;
            this.sogouCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sogouCheck.Properties.Appearance.Options.UseFont = true;
            this.sogouCheck.Properties.AutoWidth = true;
            this.sogouCheck.Properties.Caption = "搜狗";
            this.sogouCheck.Size = new System.Drawing.Size(52, 24);
            this.sogouCheck.TabIndex = 5;
            this.sogouCheck.Tag = "3";
            // 
            // googleCheck
            // 
            this.googleCheck.EditValue = true;
            this.googleCheck.Location = new System.Drawing.Point(285, 10);
            this.googleCheck.Name = "googleCheck";
            this.googleCheck.Properties.AllowFocused = false;
            this.googleCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.googleCheck.Properties.Appearance.Options.UseFont = true;
            this.googleCheck.Properties.AutoWidth = true;
            this.googleCheck.Properties.Caption = "谷歌账户";
            this.googleCheck.Size = new System.Drawing.Size(82, 24);
            this.googleCheck.TabIndex = 6;
            this.googleCheck.Tag = "2";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(45, 20);
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "显示：";
            // 
            // treeList
            // 
            this.treeList.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeList.Appearance.Row.Options.UseFont = true;
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.column});
            this.treeList.Controls.Add(this.progressPanel);
            this.treeList.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeList.KeyFieldName = "NodeId";
            this.treeList.Location = new System.Drawing.Point(12, 42);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList.OptionsBehavior.AutoFocusNewNode = true;
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.ShowCheckBoxes = true;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowFocusedFrame = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.ParentFieldName = "ParentId";
            this.treeList.SelectImageList = this.imageCollection;
            this.treeList.Size = new System.Drawing.Size(487, 246);
            this.treeList.TabIndex = 1;
            this.treeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList_BeforeCheckNode);
            // 
            // column
            // 
            this.column.Caption = "column";
            this.column.FieldName = "Des";
            this.column.MinWidth = 49;
            this.column.Name = "column";
            this.column.Visible = true;
            this.column.VisibleIndex = 0;
            this.column.Width = 91;
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Appearance.Options.UseFont = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressPanel.Caption = "";
            this.progressPanel.Description = "";
            this.progressPanel.Location = new System.Drawing.Point(165, 89);
            this.progressPanel.LookAndFeel.SkinName = "Office 2010 Silver";
            this.progressPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(35, 39);
            this.progressPanel.TabIndex = 13;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "1.png");
            this.imageCollection.Images.SetKeyName(1, "2.png");
            this.imageCollection.Images.SetKeyName(2, "3.png");
            this.imageCollection.Images.SetKeyName(3, "4.png");
            this.imageCollection.Images.SetKeyName(4, "5.png");
            this.imageCollection.Images.SetKeyName(5, "6.png");
            this.imageCollection.Images.SetKeyName(6, "8.png");
            this.imageCollection.Images.SetKeyName(7, "10.png");
            this.imageCollection.Images.SetKeyName(8, "11.png");
            this.imageCollection.Images.SetKeyName(9, "13.png");
            this.imageCollection.Images.SetKeyName(10, "14.png");
            this.imageCollection.Images.SetKeyName(11, "15.png");
            this.imageCollection.Images.SetKeyName(12, "edm.png");
            this.imageCollection.Images.SetKeyName(13, "plan.png");
            // 
            // checkAllLink
            // 
            this.checkAllLink.EditValue = "全部选中";
            this.checkAllLink.Location = new System.Drawing.Point(505, 51);
            this.checkAllLink.Name = "checkAllLink";
            this.checkAllLink.Properties.AllowFocused = false;
            this.checkAllLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkAllLink.Properties.Appearance.Options.UseFont = true;
            this.checkAllLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkAllLink.Size = new System.Drawing.Size(60, 28);
            this.checkAllLink.TabIndex = 8;
            this.checkAllLink.Tag = "all";
            // 
            // checkNoneLink
            // 
            this.checkNoneLink.EditValue = "取消全选";
            this.checkNoneLink.Location = new System.Drawing.Point(505, 81);
            this.checkNoneLink.Name = "checkNoneLink";
            this.checkNoneLink.Properties.AllowFocused = false;
            this.checkNoneLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkNoneLink.Properties.Appearance.Options.UseFont = true;
            this.checkNoneLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkNoneLink.Size = new System.Drawing.Size(60, 28);
            this.checkNoneLink.TabIndex = 9;
            this.checkNoneLink.Tag = "none";
            // 
            // splitLineLabel
            // 
            this.splitLineLabel.Appearance.BackColor = System.Drawing.Color.Black;
            this.splitLineLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.splitLineLabel.Location = new System.Drawing.Point(0, 367);
            this.splitLineLabel.Name = "splitLineLabel";
            this.splitLineLabel.Size = new System.Drawing.Size(570, 1);
            this.splitLineLabel.TabIndex = 10;
            // 
            // okButton
            // 
            this.okButton.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Appearance.Options.UseFont = true;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(399, 384);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 11;
            this.okButton.Text = "开始下载";
            // 
            // cancelButton
            // 
            this.cancelButton.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Appearance.Options.UseFont = true;
            this.cancelButton.Location = new System.Drawing.Point(480, 384);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "取消";
            // 
            // chk_onlyPlan
            // 
            this.chk_onlyPlan.Location = new System.Drawing.Point(12, 330);
            this.chk_onlyPlan.Name = "chk_onlyPlan";
            this.chk_onlyPlan.Properties.AllowFocused = false;
            this.chk_onlyPlan.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_onlyPlan.Properties.Appearance.Options.UseFont = true;
            this.chk_onlyPlan.Properties.AutoWidth = true;
            this.chk_onlyPlan.Properties.Caption = "只下载";
            this.chk_onlyPlan.Size = new System.Drawing.Size(67, 24);
            this.chk_onlyPlan.TabIndex = 13;
            this.chk_onlyPlan.Tag = "2";
            this.chk_onlyPlan.CheckedChanged += new System.EventHandler(this.chk_onlyPlan_CheckedChanged);
            // 
            // cmb_level1
            // 
            this.cmb_level1.EditValue = 0;
            this.cmb_level1.Enabled = false;
            this.cmb_level1.Location = new System.Drawing.Point(72, 329);
            this.cmb_level1.Name = "cmb_level1";
            this.cmb_level1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_level1.Properties.Appearance.Options.UseFont = true;
            this.cmb_level1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_level1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("账户", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("计划", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("单元", 2, -1)});
            this.cmb_level1.Size = new System.Drawing.Size(60, 26);
            this.cmb_level1.TabIndex = 14;
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(417, 11);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::NorraTor.DataViewer.Properties.Resources.searchButtonEdit_Properties_Search, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.buttonEdit1.Properties.NullValuePrompt = "请输入关键词搜索";
            this.buttonEdit1.Size = new System.Drawing.Size(143, 24);
            this.buttonEdit1.TabIndex = 16;
            this.buttonEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.buttonEdit1_EditValueChanging);
            // 
            // smCheck
            // 
            this.smCheck.EditValue = true;
            this.smCheck.Location = new System.Drawing.Point(358, 10);
            this.smCheck.Name = "smCheck";
            this.smCheck.Properties.AllowFocused = false;
            this.smCheck.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smCheck.Properties.Appearance.Options.UseFont = true;
            this.smCheck.Properties.AutoWidth = true;
            this.smCheck.Properties.Caption = "神马";
            this.smCheck.Size = new System.Drawing.Size(52, 24);
            this.smCheck.TabIndex = 17;
            this.smCheck.Tag = "3";
            this.smCheck.Visible = false;
            // 
            // FormAccountScope
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(572, 423);
            this.Controls.Add(this.smCheck);
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.cmb_level1);
            this.Controls.Add(this.chk_onlyPlan);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.splitLineLabel);
            this.Controls.Add(this.checkNoneLink);
            this.Controls.Add(this.checkAllLink);
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.googleCheck);
            this.Controls.Add(this.sogouCheck);
            this.Controls.Add(this.qihooCheck);
            this.Controls.Add(this.baiduCheck);
            this.Controls.Add(this.allCheck);
            this.Controls.Add(this.radioGroup);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormAccountScope";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载账户";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baiduCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qihooCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogouCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.googleCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            this.treeList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_onlyPlan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_level1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smCheck.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Collects the user's export choices in a dialog: which accounts, plans and units to export, which
 * data levels, the file extension, whether to merge, and the destination folder. Checking or
 * unchecking a node in the account tree runs treeView_AfterCheck, which keeps a nested map from
 * media id to account name to plans to unit ids. The caller reads that map through CheckedData
 * after the dialog returns OK. The media check boxes and the search box each build a media id list
 * and pass it, with the search text, to the tree's FilterAccount. The tree's check handler is
 * attached only after the tree is loaded, and the select-all and select-none links send their
 * changes through that same handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorraTor.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using NorraTor.Interface;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DataViewer.AccountTree;


namespace NorraTor.DataViewer.DataViewer.AccountTree
{
    public partial class FrmExportData : FrmBase
    {
        /// <summary>
        /// Holds the extension taken from the file type combo, for example ".xlsx". It stays null
        /// until the first SelectedIndexChanged, which the Load handler triggers by selecting index
        /// 0.
        /// </summary>
        string extendName;
        public string ExtendName
        {
            get { return extendName; }
            set { extendName = value; }
        }
        /// <summary>
        /// Set only when the folder dialog returns OK, so it is null if the user never picks a
        /// folder.
        /// </summary>
        string filepath;
        public string Filepath
        {
            get { return filepath; }
        }

        //是否合并导出
        public bool Merge
        {
            // While this is checked, cmb_merge_CheckedChanged keeps the keyword and creative boxes
            // cleared and disabled.
            get { return cmb_merge.Checked; }
        }

        /// <summary>
        /// Selections are keyed first by media id, then by account name. Each AccountDataMap holds
        /// Plans by plan id, and each PlanDataMap holds UnitIDMap with every unit id stored as both
        /// key and value. The map stays null until the first node check event.
        /// </summary>
        Dictionary<int, Dictionary<string, AccountDataMap>> _accountDataMapDic = null;
        /// <summary>
        /// 所有已经check的数据
        /// </summary>
        public Dictionary<int, Dictionary<string, AccountDataMap>> CheckedData
        {
            get { return _accountDataMapDic; }
        }

        /// <summary>
        /// 所有已经check的计划
        /// </summary>
        public bool CheckedPlanLevel
        {
            get { return this.chkPlan.Checked; }
        }
        /// <summary>
        /// 所有已经check的单元
        /// </summary>
        public bool CheckedUnitLevel
        {
            get { return this.chkUnit.Checked; }
        }
        /// <summary>
        /// 所有已经check的关键词
        /// </summary>
        public bool CheckedKeywordLevel
        {
            get { return this.chkKeyword.Checked; }
        }
        /// <summary>
        /// 所有已经check的创意
        /// </summary>
        public bool CheckedCreativeLevel
        {
            get { return this.chkCreative.Checked; }
        }

        public bool CheckedTempLevel
        {
            // Unlike the level boxes, this box starts unchecked.
            get { return this.reviewCheck_export.Checked; }
        }

        public bool CheckedAccountLevel
        {
            get { return this.chkAccount.Checked; }
        }


        public FrmExportData()
        {
            InitializeComponent();
            // The media handlers are attached through AddCheckEventHandlers, so
            // MediaCheck_CheckedChanged can detach exactly the same set while it changes the boxes
            // itself.
            AddCheckEventHandlers();
            // Both links share one handler, which tells them apart by their Tag values "all" and
            // "none".
            this.checkAllLink.OpenLink += new OpenLinkEventHandler(Link_OpenLink);
            this.checkNoneLink.OpenLink += new OpenLinkEventHandler(Link_OpenLink);
        }

        private void FrmExportData_Load(object sender, EventArgs e)
        {
            //注销AfterCheckNode事件，防止加载AccTreeData重进时触发
            agAccountTree.TreeView.AfterCheckNode -= treeView_AfterCheck;

            agAccountTree.AccTreeData = NorraTor.DataController.AccTreeData.AccountTreeData;
            // Init builds the tree nodes from the account tree data assigned just above.
            agAccountTree.Init();

            agAccountTree.TreeView.AfterCheckNode += treeView_AfterCheck;
            // Setting the index fires filetype_SelectedIndexChanged, which sets ExtendName to
            // ".xlsx" from the first item.
            filetype.SelectedIndex = 0;

        }

        private void btnOK_ControlSelected(object sender)
        {
            // Choosing a folder sets Filepath and closes the modal form with OK. Cancelling the
            // folder browser leaves this form open and Filepath unchanged.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                filepath = dialog.SelectedPath;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_ControlSelected(object sender)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 联动效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_AfterCheck(object sender, NodeEventArgs e)
        {
            // Every node resolves to its account by walking up to level 0. The account node's Tag
            // is the account name, and the media id is parsed from that node's column 1 display
            // text.
            string accountName = GetAccountName(e.Node);
            int mediaId = GetParentAccountMedia(e.Node);

            if (_accountDataMapDic == null)
            {
                _accountDataMapDic = new Dictionary<int, Dictionary<string, AccountDataMap>>();
            }

            //保存当前帐户
            AccountDataMap map = new AccountDataMap();
            map.AccName = accountName;
            map.MediaId = mediaId;

            // The media and account entries are created before the branches below, so every event,
            // check or uncheck, finds them present when it indexes the dictionaries.
            if (!_accountDataMapDic.ContainsKey(mediaId))
            {
                _accountDataMapDic.Add(mediaId, new Dictionary<string, AccountDataMap>());
            }

            if (!_accountDataMapDic[mediaId].ContainsKey(accountName))
            {
                _accountDataMapDic[mediaId].Add(accountName, map);
            }

            // Level 0 is an account, level 1 a plan and level 2 a unit; deeper nodes change
            // nothing beyond the entries created above. Checking a unit first records its parent
            // plan, because SaveUnit writes into the PlanDataMap that SavePlan returns.
            if (e.Node.Checked)//check节点
            {
                // Checking an account stores the fresh map with Plans left null, which replaces
                // any plans recorded for that account earlier.
                if (e.Node.Level == 0) // 帐户
                {
                    //取消所有勾选的计划,不需要后续处理，赋空值，全部导出
                    _accountDataMapDic[mediaId][accountName] = map;
                }
                else if (e.Node.Level == 1)//计划
                {
                    //保存当前计划
                    SavePlan(_accountDataMapDic[mediaId][accountName],e.Node); 
                }
                else if (e.Node.Level == 2)//单元
                {
                    //保存父计划
                    PlanDataMap plan= SavePlan(_accountDataMapDic[mediaId][accountName], e.Node.ParentNode);
                    //保存单元
                    SaveUnit(plan,e.Node);
                }
            }
            else//取消check节点
            {
                // Unchecking an account drops its whole entry, plans included. The media entry
                // stays even if it becomes empty.
                if (e.Node.Level == 0) // 帐户
                {
                    //取消帐号节点下的所有计划
                    _accountDataMapDic[mediaId].Remove(accountName);
                }
                else if (e.Node.Level == 1)//计划
                {
                    //移除当前计划
                    DeletePlan(_accountDataMapDic[mediaId][accountName], e.Node);
                }
                else if (e.Node.Level == 2)//单元
                {
                    //查找父计划
                    AccountDataMap account = _accountDataMapDic[mediaId][accountName];
                    // A unit is removed only if its parent plan is recorded; otherwise the event
                    // changes nothing further.
                    string planID = e.Node.ParentNode.Tag.ToString();
                    //移除单元
                    if (account.Plans != null && account.Plans.ContainsKey(planID))
                        DeleteUnit(account.Plans[planID], e.Node);
                }
            }

        }

        /// <summary>
        /// 保存选中的计划
        /// </summary>
        /// <param name="account"></param>
        /// <param name="nodePlan"></param>
        private PlanDataMap SavePlan(AccountDataMap account, TreeListNode nodePlan)
        {
            // Plan ids come from the node's Tag. The plan is added once, and later calls for the
            // same id return the same PlanDataMap, so units already stored under it are kept.
            string planID = nodePlan.Tag.ToString();
            if (account.Plans == null)
            {
                account.Plans = new Dictionary<string, PlanDataMap>();
            }

            //保存当前计划
            if (!account.Plans.ContainsKey(planID))
            {
                PlanDataMap plan = new PlanDataMap();
                plan.PlanID = planID;
                account.Plans.Add(planID, plan);
            }
            return account.Plans[planID];
        }

        /// <summary>
        /// 移除选中的计划
        /// </summary>
        /// <param name="account"></param>
        /// <param name="nodePlan"></param>
        private void DeletePlan(AccountDataMap account, TreeListNode nodePlan)
        {
            // Removing a plan also drops all of its recorded units. A missing Plans dictionary or
            // plan id is ignored.
            string planID = nodePlan.Tag.ToString();

            if (account.Plans == null)
                return;

            if (account.Plans.ContainsKey(planID))
            {
                account.Plans.Remove(planID);
            }
        }

        /// <summary>
        /// 保存选中的单元
        /// </summary>
        /// <param name="plan"></param>
        /// <param name="nodeUnit"></param>
        private void SaveUnit(PlanDataMap plan, TreeListNode nodeUnit)
        {
            // Unit ids come from the node's Tag. A duplicate id is ignored, so checking the same
            // unit twice does not throw.
            string unitID = nodeUnit.Tag.ToString();

            //保存当前单元
            if (plan.UnitIDMap == null)
            {
                plan.UnitIDMap = new Dictionary<string, string>();
            }

            if (!plan.UnitIDMap.ContainsKey(unitID))
            {
                plan.UnitIDMap.Add(unitID, unitID);
            }
        }

        /// <summary>
        /// 移除选中单元
        /// </summary>
        /// <param name="plan"></param>
        /// <param name="nodeUnit"></param>
        private void DeleteUnit(PlanDataMap plan, TreeListNode nodeUnit)
        {
            string unitID = nodeUnit.Tag.ToString();

            if (plan.UnitIDMap == null)
                return;

            if (plan.UnitIDMap.ContainsKey(unitID))
            {
                plan.UnitIDMap.Remove(unitID);
            }
        }

        // 获取帐户名称
        private string GetAccountName(TreeListNode node)
        {
            // Returns the Tag of the level 0 ancestor. A null node, or a node deeper than level 2,
            // gives an empty string.
            if (node == null) return string.Empty;

            string accountName = string.Empty;
            // level 0 is account
            if (node.Level == 0)
            {
                accountName = node.Tag.ToString();
            }
            else if (node.Level == 1)
            {
                accountName = node.ParentNode.Tag.ToString();
            }
            else if (node.Level == 2)
            {
                accountName = node.ParentNode.ParentNode.Tag.ToString();
            }

            return accountName;
        }


        /// <summary>
        /// 获取媒体
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public int GetParentAccountMedia(TreeListNode node)
        {
            // Returns -1 for a null node; otherwise it parses column 1 of the level 0 ancestor, so
            // non-numeric display text makes Convert throw.
            if (node == null) return -1;
            if (node.Level == 1)
            {
                return Convert.ToInt32(node.ParentNode.GetDisplayText(1));
            }
            else if (node.Level == 2)
            {
                return Convert.ToInt32(node.ParentNode.ParentNode.GetDisplayText(1));
            }

            return Convert.ToInt16(node.GetDisplayText(1));
        }



        private void filetype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items look like "Excel(*.xlsx)". Splitting on '*' gives "Excel(" and ".xlsx)", and
            // dropping the last character of the second part leaves ".xlsx".
            string[] st = filetype.Items[filetype.SelectedIndex].ToString().Split('*');
            ExtendName = st[1].Substring(0, st[1].Length - 1);
        }

        private void cmb_merge_CheckedChanged(object sender, EventArgs e)
        {
            // Checking merge clears and disables the keyword and creative boxes. Unchecking it
            // checks and enables them again, whatever state they had before.
            this.chkKeyword.Checked = this.chkCreative.Checked = !(this.cmb_merge.Checked);
            this.chkKeyword.Enabled = this.chkCreative.Enabled = !(this.cmb_merge.Checked);
        }

        #region 媒体筛选

        private void AddCheckEventHandlers()
        {
            this.allCheck.CheckedChanged += this.MediaCheck_CheckedChanged;
            this.baiduCheck.CheckedChanged += this.MediaCheck_CheckedChanged;
            this.googleCheck.CheckedChanged += this.MediaCheck_CheckedChanged;
            this.sogouCheck.CheckedChanged += this.MediaCheck_CheckedChanged;
            this.qihooCheck.CheckedChanged += this.MediaCheck_CheckedChanged;
            this.smCheck.CheckedChanged += this.MediaCheck_CheckedChanged;
        }
        private void RemoveCheckEventHandlers()
        {
            this.allCheck.CheckedChanged -= this.MediaCheck_CheckedChanged;
            this.baiduCheck.CheckedChanged -= this.MediaCheck_CheckedChanged;
            this.googleCheck.CheckedChanged -= this.MediaCheck_CheckedChanged;
            this.sogouCheck.CheckedChanged -= this.MediaCheck_CheckedChanged;
            this.qihooCheck.CheckedChanged -= this.MediaCheck_CheckedChanged;
            this.smCheck.CheckedChanged -= this.MediaCheck_CheckedChanged;
        }

        private void MediaCheck_CheckedChanged(object sender, EventArgs e)
        {
            var checker = sender as CheckEdit;
            if (checker == null)
                return;

            // The handlers are detached because the assignments below raise CheckedChanged on the
            // other boxes, which would re-enter this method.
            this.RemoveCheckEventHandlers();

            // Tag 0 marks the all box, whose state is copied to every media box. A change to any
            // other box leaves the boxes as they are, and the all box is then recomputed as the
            // AND of the five. For example, unchecking the box tagged 3 leaves the others checked
            // and clears the all box; checking it again sets the all box again.
            var tagId = Convert.ToInt32(checker.Tag);
            this.baiduCheck.Checked = tagId == 0 ? checker.Checked : this.baiduCheck.Checked;
            this.googleCheck.Checked = tagId == 0 ? checker.Checked : this.googleCheck.Checked;
            this.sogouCheck.Checked = tagId == 0 ? checker.Checked : this.sogouCheck.Checked;
            this.qihooCheck.Checked = tagId == 0 ? checker.Checked : this.qihooCheck.Checked;
            this.smCheck.Checked = tagId == 0 ? checker.Checked : this.smCheck.Checked;
            this.allCheck.Checked = this.baiduCheck.Checked && this.qihooCheck.Checked && this.sogouCheck.Checked && this.googleCheck.Checked && this.smCheck.Checked;

            string filterText = this.buttonEdit1.Text;
            // Each checked box adds the media id that equals its Tag. The list goes to
            // FilterAccount together with the current search text.
            var mediaArray = new List<int>();
            if (baiduCheck.Checked) mediaArray.Add(1);
            if (googleCheck.Checked) mediaArray.Add(2);
            if (sogouCheck.Checked) mediaArray.Add(3);
            if (qihooCheck.Checked) mediaArray.Add(10);
            if (smCheck.Checked) mediaArray.Add(15);

            this.agAccountTree.FilterAccount(filterText, mediaArray);

            // The handlers are reattached only after filtering is done, so the next user click on
            // a box is handled again.
            this.AddCheckEventHandlers();
        }
        #endregion

        #region 关键字搜索
        private void buttonEdit1_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // The new value comes from the event args because the editor's Text still holds the
            // previous value while EditValueChanging runs.
            string filterText = e.NewValue.ToString();
            // The media list is built from the same boxes and ids as in MediaCheck_CheckedChanged,
            // only in a different order.
            var mediaArray = new List<int>();
            if (baiduCheck.Checked) mediaArray.Add(1);
            if (qihooCheck.Checked) mediaArray.Add(10);
            if (sogouCheck.Checked) mediaArray.Add(3);
            if (googleCheck.Checked) mediaArray.Add(2);
            if (smCheck.Checked) mediaArray.Add(15);

            this.agAccountTree.FilterAccount(filterText, mediaArray);
        }
        #endregion

        private void Link_OpenLink(object sender, OpenLinkEventArgs e)
        {
            var link = sender as HyperLinkEdit;
            if (link == null)
                return;

            // Tags other than "all" and "none" fall through the switch and do nothing.
            var tag = Convert.ToString(link.Tag);
            if (string.IsNullOrEmpty(tag))
                return;
            switch (tag)
            {
                case "all":
                    this.CheckAccount(true);
                    break;
                case "none":
                    this.CheckAccount(false);
                    break;
            }
        }

        private void CheckAccount(bool check)
        {
            // Only the root account nodes are set here. After each change, the check handler is
            // called directly with that node, so CheckedData records or removes the account as a
            // user check would. Checking all therefore stores each account with no plans.
            foreach (TreeListNode node in this.agAccountTree.TreeView.Nodes)
            {
                node.Checked = check;
                var nodeArgs = new NodeEventArgs(node);
                this.treeView_AfterCheck(null, nodeArgs);
            }
        }
    }
}

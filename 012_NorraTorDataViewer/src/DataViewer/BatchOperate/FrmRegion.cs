/*
 * Runs a modal region picker: a tree of region groups and regions on the left, and a checked list
 * of the focused region's sub-regions on the right. When the form is shown, it builds dataCache
 * from the shared RegionConfig source with every sub-region starting checked, binds the tree,
 * applies the radio mode, attaches the tree handlers and then replays InitList into both the tree
 * and the cache. Checking a tree node pushes its state down into dataCache and the right list, and
 * checking a list item pushes state back up into the region and group nodes. On confirm, the tree
 * and cache are read back into SelectedRegion.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity.Config;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Function;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public class FrmRegion : Form
    {
        /// <summary>
        /// Previous selection fed in by the caller: either a single sentinel ("全部地域" or "使用账户地域")
        /// or a mix of region and sub-region names. It is only read by Init during Shown, so it
        /// must be set before the form is shown.
        /// </summary>
        public List<string> InitList { get; set; }
        /// <summary>
        /// Result, written only by btn_confirm_Click; it holds the same shapes of value that
        /// InitList accepts, so it can be passed back in on the next opening.
        /// </summary>
        public List<string> SelectedRegion { get; set; }
        public bool SearchEnabled { get; set; }  //是否开启搜索功能
        /// <summary>
        /// Sub-region check flags keyed as group Id, then region Des, then sub-region Des.
        /// Sub-regions have no tree nodes of their own, so this is the only place their checked
        /// state survives while another region is focused.
        /// </summary>
        private Dictionary<int, Dictionary<string, Dictionary<string, CheckNode>>> dataCache = new Dictionary<int, Dictionary<string, Dictionary<string, CheckNode>>>();

        /// <summary>
        /// Compared with MediaType.Sogou in FrmRegion_Shown; it must be set before the form is
        /// shown to have any effect.
        /// </summary>
        public int MediaId = 0;//投放媒体

        /// <summary>
        /// The rt argument is stored in type and read again in FrmRegion_Shown, so it also decides
        /// the Sogou handling there.
        /// </summary>
        public FrmRegion(RegionType rt)
        {
            InitializeComponent();
            this.Shown += new EventHandler(FrmRegion_Shown);
            radioGroup1.SelectedIndexChanged += new EventHandler(radioGroup1_SelectedIndexChanged);
            type = rt;
            if (type == RegionType.Account)
            {
                // Index 2 is the "使用账户地域" item, so an Account picker offers only all-regions and
                // custom modes, and Init must not be given that sentinel for this type.
                radioGroup1.Properties.Items.RemoveAt(2);
            }
        }

        /// <summary>
        /// Restores InitList into the controls and must run after dataCache is built. A lone
        /// sentinel string only selects a radio mode; any other list switches to custom mode and
        /// rebuilds the check states from nothing.
        /// </summary>
        private void Init()
        {
            if (InitList != null && InitList.Count > 0)
            {
                //全选
                if (InitList.Count == 1 && InitList[0] == "全部地域")
                {
                    radioGroup1.SelectedIndex = 0;
                }
                //使用账户配置
                else if (InitList.Count == 1 && InitList[0] == "使用账户地域")
                {
                    radioGroup1.SelectedIndex = 2;
                }
                else
                {
                    radioGroup1.SelectedIndex = 1;
                    // Clears the tree and every cache flag first, because GenerateCache and the
                    // all-regions mode have left everything checked.
                    labelControl2_Click(null, null);
                    foreach (TreeListNode node in treeList1.Nodes)
                    {
                        int cnt = 0;
                        int ind_cnt = 0;
                        foreach (TreeListNode n in node.Nodes)
                        {
                            RegionNode rn = (treeList1.GetDataRecordByNode(n)) as RegionNode;
                            // A region's own name in the list means the whole region was chosen,
                            // so all of its sub-regions are flagged as well.
                            if (InitList.Contains(rn.Des))
                            {
                                cnt++;
                                n.CheckState = CheckState.Checked;
                                if (rn.Children != null)
                                {
                                    foreach (string key in dataCache[rn.Pid][rn.Des].Keys)
                                    {
                                        dataCache[rn.Pid][rn.Des][key].Checked = true;
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise the list may name some of the region's sub-regions.
                                // For example, with 4 sub-regions of which 2 are listed,
                                // checkCount is 2 and the region becomes Indeterminate; with all 4
                                // listed, it becomes Checked.
                                int checkCount = 0;
                                foreach (string s in InitList)
                                {
                                    if (dataCache[rn.Pid][rn.Des].ContainsKey(s))
                                    {
                                        dataCache[rn.Pid][rn.Des][s].Checked = true;
                                        checkCount++;
                                    }
                                }

                                if (checkCount > 0 && checkCount == rn.Children.Count)
                                {
                                    n.CheckState = CheckState.Checked;
                                    cnt++;
                                }
                                else if (checkCount == 0)
                                    n.CheckState = CheckState.Unchecked;
                                else
                                {
                                    n.CheckState = CheckState.Indeterminate;
                                    ind_cnt++;
                                }
                            }
                        }


                        // The group's state counts only fully checked regions, so a group whose
                        // regions are all Indeterminate ends Unchecked here.
                        if (cnt > 0 && cnt == node.Nodes.Count)
                            node.CheckState = CheckState.Checked;
                        else if (cnt == 0)
                            node.CheckState = CheckState.Unchecked;
                        else
                            node.CheckState = CheckState.Indeterminate;

                    }
                }
            }
        }

        /// <summary>
        /// Index 0 checks every tree node and cache flag and locks the controls. Index 1 only
        /// unlocks them, keeping whatever is checked. Index 2 locks them without changing any check
        /// state. Also called directly from Shown with null arguments.
        /// </summary>
        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //全选
            if (radioGroup1.SelectedIndex == 0)
            {

                treeList1.CheckAll();
                foreach (int first in dataCache.Keys)
                {
                    foreach (string second in dataCache[first].Keys)
                    {
                        foreach (string third in dataCache[first][second].Keys)
                        {
                            dataCache[first][second][third].Checked = true;
                        }
                    }
                }

                lc_cancel.Enabled = checkedListBoxControl1.Enabled = treeList1.Enabled = false;
            }
            //自定义
            else if (radioGroup1.SelectedIndex == 1)
            {
                treeList1.Enabled = checkedListBoxControl1.Enabled = lc_cancel.Enabled = true;
            }
            //账户
            else if (radioGroup1.SelectedIndex == 2)
            {
                treeList1.Enabled = checkedListBoxControl1.Enabled = lc_cancel.Enabled = false;
            }
        }

        /// <summary>
        /// 选中父节点后更新子节点选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeList1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Rebuilds the right list with every sub-region at the node's new state; a node with
            // null Children leaves the list empty.
            RegionNode node = (treeList1.GetDataRecordByNode(e.Node)) as RegionNode;
            checkedListBoxControl1.Items.Clear();
            checkedListBoxControl1.Items.AddRange(GetCheckItems(node.Children, e.Node.Checked).ToArray());
            checkedListBoxControl1.Refresh();
            // A negative Id marks a group node, whose cache entry spans all of its regions. A
            // region node updates only its own sub-regions.
            if (node.Id < 0)
            {
                //将此地域下所有二级地域对应的dataCache设置为Checked=node的checkstate                
                SetRegion0CheckState(node.Id, e.Node.Checked);
            }
            else
            {
                //将此地域下所有二级地域对应的dataCache设置为Checked=node的checkstate                
                SetRegion1CheckState(node.Pid, node.Des, e.Node.Checked);
            }

        }
        /// <summary>
        /// 根据父节点名称，构建右侧节点集合
        /// </summary>
        /// <param name="rList"></param>
        /// <returns></returns>
        private List<CheckedListBoxItem> GetCheckItems(List<RegionNode> rList, bool check)
        {
            // Gives every item the same state and ignores dataCache, which suits a whole-region
            // check that has just overwritten the cache.
            List<CheckedListBoxItem> list = new List<CheckedListBoxItem>();
            if (rList != null)
            {
                foreach (RegionNode r in rList)
                {
                    CheckedListBoxItem item = new CheckedListBoxItem();
                    item.CheckState = check ? CheckState.Checked : CheckState.Unchecked;
                    item.Description = r.Des;//显示地域
                    item.Value = r.Des;//值地域
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// 点击节点展示右侧二级地域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            RegionNode node = (treeList1.GetDataRecordByNode(e.Node)) as RegionNode;
            checkedListBoxControl1.Items.Clear();

            checkedListBoxControl1.Items.AddRange(GetCheckItems(node.Pid, node.Des, node.Children).ToArray());
            checkedListBoxControl1.Refresh();

        }

        /// <summary>
        /// Unlike the overload above, this reads each item's state from dataCache, so a partial
        /// selection made earlier shows again. The cache is only looked up when list is non-null,
        /// and a sub-region missing from the cache throws KeyNotFoundException.
        /// </summary>
        private List<CheckedListBoxItem> GetCheckItems(int pid, string des, List<RegionNode> list)
        {
            List<CheckedListBoxItem> rList = new List<CheckedListBoxItem>();
            if (list != null)
            {
                Dictionary<string, CheckNode> dic = dataCache[pid][des];
                foreach (RegionNode node in list)
                {
                    CheckedListBoxItem item = new CheckedListBoxItem();
                    item.CheckState = dic[node.Des].Checked ? CheckState.Checked : CheckState.Unchecked;
                    item.Description = node.Des;//显示地域
                    item.Value = node.Des;//值地域
                    rList.Add(item);
                }
            }
            return rList;
        }

        RegionType type;



        /// <summary>
        /// The order matters: the cache is built before binding, the radio mode is applied before
        /// the handlers are attached, and Init runs last, after everything it depends on exists.
        /// </summary>
        void FrmRegion_Shown(object sender, EventArgs e)
        {
            RegionConfig instance = RegionConfig.GetInstance();
            dataCache = GenerateCache(instance.TreeListSource);
            treeList1.DataSource = instance.TreeListSource;
            treeList1.RefreshDataSource();

            radioGroup1_SelectedIndexChanged(null, null);

            treeList1.BeforeCheckNode += new CheckNodeEventHandler(treeList1_BeforeCheckNode);
            treeList1.AfterCheckNode += new NodeEventHandler(treeList1_AfterCheckNode);
            treeList1.FocusedNodeChanged += new FocusedNodeChangedEventHandler(treeList1_FocusedNodeChanged);

            // For Sogou ad regions, tree checks no longer reach the cache or the right list, and
            // focusing a node no longer shows sub-regions, in line with the form's tip that Sogou
            // accounts do not support second-level regions.
            if (type == RegionType.Ad && MediaId == (int)MediaType.Sogou)
            {
                treeList1.AfterCheckNode -= treeList1_AfterCheckNode;
                treeList1.FocusedNodeChanged -= treeList1_FocusedNodeChanged;
            }

            Init();
        }

        /// <summary>
        /// Expects group nodes (Id &lt; 0) to come before their regions in the list: a region met
        /// first creates the group entry, and the group's own Add then throws. Duplicate region
        /// names under one group, or duplicate sub-region names under one region, also throw
        /// ArgumentException. A region without children gets an empty inner dictionary, so later
        /// lookups by Pid and Des still succeed.
        /// </summary>
        private Dictionary<int, Dictionary<string, Dictionary<string, CheckNode>>> GenerateCache(List<RegionNode> list)
        {
            Dictionary<int, Dictionary<string, Dictionary<string, CheckNode>>> dic = new Dictionary<int, Dictionary<string, Dictionary<string, CheckNode>>>();
            foreach (RegionNode node in list)
            {
                if (node.Id < 0)
                {
                    dic.Add(node.Id, new Dictionary<string, Dictionary<string, CheckNode>>());

                }
                else
                {
                    if (!dic.ContainsKey(node.Pid))
                    {
                        dic.Add(node.Pid, new Dictionary<string, Dictionary<string, CheckNode>>());
                    }
                    dic[node.Pid].Add(node.Des, new Dictionary<string, CheckNode>());
                    if (node.Children != null && node.Children.Count > 0)
                    {
                        foreach (RegionNode n in node.Children)
                        {
                            CheckNode cn = new CheckNode();
                            cn.Checked = true;
                            dic[node.Pid][node.Des].Add(n.Des, cn);
                        }
                    }
                }
            }
            return dic;
        }


        /// <summary>
        /// Makes a click toggle only between Checked and Unchecked, so an Indeterminate node goes
        /// to Checked or Unchecked depending on the tree's default handling.
        /// </summary>
        void treeList1_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            if (e.PrevState == CheckState.Unchecked)
            {
                e.State = CheckState.Checked;
            }
            else if (e.PrevState == CheckState.Checked)
            {
                e.State = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Takes a group Id and applies check to every sub-region of every region in that group.
        /// </summary>
        private void SetRegion0CheckState(int id, bool check)
        {
            foreach (string l2 in dataCache[id].Keys)
            {
                if (dataCache[id][l2] != null && dataCache[id][l2].Count > 0)
                {
                    foreach (string l1 in dataCache[id][l2].Keys)
                    {
                        dataCache[id][l2][l1].Checked = check;
                    }

                }
            }
        }

        /// <summary>
        /// Same as SetRegion0CheckState, but limited to the sub-regions of the one region named des
        /// in group pid.
        /// </summary>
        private void SetRegion1CheckState(int pid, string des, bool check)
        {

            if ((dataCache)[pid][des] != null && (dataCache)[pid][des].Count > 0)
            {
                foreach (string l1 in (dataCache)[pid][des].Keys)
                {
                    (dataCache)[pid][des][l1].Checked = check;
                }
            }
        }
        /// <summary>
        /// 二级地域选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkedListBoxControl1_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Runs after an item in the right list has changed. Its parent region is found by the
            // item's name, then the region's and group's tree states are recomputed from the list
            // and the cache is synced. Any exception, including a name not found in GetRegionNode,
            // is only logged.
            try
            {

                string des = checkedListBoxControl1.Items[e.Index].Description;
                RegionNode rm = GetRegionNode(des);

                foreach (TreeListNode node in treeList1.Nodes)
                {
                    int cnt = 0;
                    int ind_cnt = 0;
                    bool isParent = false;
                    foreach (TreeListNode n in node.Nodes)
                    {
                        RegionNode rn = (treeList1.GetDataRecordByNode(n)) as RegionNode;


                        if (rn.Id == rm.Pid)
                        {
                            // States come from the whole list, not from the item that changed. For
                            // example, with 5 items of which 2 are checked, the region becomes
                            // Indeterminate.
                            int pcnt = checkedListBoxControl1.Items.Count;
                            int checkedCnt = CheckListCheckedCnt();
                            if (checkedCnt == 0)
                                n.CheckState = CheckState.Unchecked;
                            else if (checkedCnt == pcnt)
                            {
                                n.CheckState = CheckState.Checked;
                            }
                            else
                            {
                                n.CheckState = CheckState.Indeterminate;
                            }

                            // Copies every visible item's state into the cache for this region, so
                            // GetRegionNameList and later refocusing see the change.
                            SetRegion2CheckState(rn.Pid, rn.Des);

                            isParent = true;
                        }

                        if (n.CheckState == CheckState.Checked) cnt++;
                        else if (n.CheckState == CheckState.Indeterminate) ind_cnt++;

                    }

                    // Unlike Init, Indeterminate regions are counted here: a group with 3 regions,
                    // one Indeterminate and two Unchecked, becomes Indeterminate. The loop stops
                    // once the owning group has been handled.
                    if (isParent)
                    {
                        if (cnt > 0 && cnt == node.Nodes.Count)
                            node.CheckState = CheckState.Checked;
                        else if (cnt == 0 && ind_cnt == 0)
                            node.CheckState = CheckState.Unchecked;
                        else
                            node.CheckState = CheckState.Indeterminate;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }


        }

        /// <summary>
        /// Items whose name is not under group p, region p_2 are skipped rather than added.
        /// </summary>
        private void SetRegion2CheckState(int p, string p_2)
        {
            foreach (CheckedListBoxItem node in checkedListBoxControl1.Items)
            {
                if (dataCache[p][p_2].ContainsKey(node.Description))
                {
                    dataCache[p][p_2][node.Description].Checked = node.CheckState == CheckState.Checked ? true : false;
                }
            }
        }

        /// <summary>
        /// 获取右侧列表选中的个数
        /// </summary>
        /// <returns></returns>
        private int CheckListCheckedCnt()
        {
            int cnt = 0;
            foreach (CheckedListBoxItem node in checkedListBoxControl1.Items)
            {
                if (node.CheckState == CheckState.Checked) cnt++;
            }
            return cnt;
        }

        /// <summary>
        /// Searches the sub-regions of every source entry and returns the first name match, so a
        /// name used under two regions resolves to the earlier one. It returns null when nothing
        /// matches.
        /// </summary>
        private RegionNode GetRegionNode(string des)
        {
            RegionConfig instance = RegionConfig.GetInstance();

            foreach (RegionNode n in instance.TreeListSource)
            {
                if (n.Children != null)
                {
                    foreach (RegionNode m in n.Children)
                    {
                        if (m.Des == des)
                        {
                            return m;

                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Setting DialogResult closes the modal form. The empty-custom branch returns before that,
        /// so the form stays open.
        /// </summary>
        private void btn_confirm_Click(object sender, EventArgs e)
        {
            if (radioGroup1.SelectedIndex == 0)
                SelectedRegion = new List<string>() { "全部地域" };
            else if (radioGroup1.SelectedIndex == 1)
            {
                SelectedRegion = GetRegionNameList();
                if (SelectedRegion == null || SelectedRegion.Count == 0)
                {
                    DialogResult dr = XtraMessageBox.Show("推广地域不能为空", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
            }
            else if (radioGroup1.SelectedIndex == 2)
                SelectedRegion = new List<string>() { "使用账户地域" };
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 获取选中的地域信息
        /// </summary>
        /// <returns></returns>
        private List<string> GetRegionNameList()
        {
            // A Checked region contributes only its own name; an Indeterminate one contributes its
            // checked sub-region names from the cache; group names are never added. For example,
            // region A checked plus region B with only x of x and y checked yields [A, x], which
            // Init can read back.
            List<string> list = new List<string>();
            foreach (TreeListNode node in treeList1.Nodes)
            {
                foreach (TreeListNode n in node.Nodes)
                {
                    RegionNode rn = (treeList1.GetDataRecordByNode(n)) as RegionNode;
                    if (n.CheckState == CheckState.Checked)
                    {
                        list.Add(rn.Des);
                    }
                    else if (n.CheckState == CheckState.Indeterminate)
                    {
                        Dictionary<string, CheckNode> dc = dataCache[rn.Pid][rn.Des];
                        foreach (string key in dc.Keys)
                        {
                            if (dc[key].Checked)
                            {
                                list.Add(key);
                            }
                        }
                    }

                }
            }
            return list;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Wired to the "全部取消" label and also called by Init. It clears the tree and every cache
        /// flag but leaves the radio mode unchanged.
        /// </summary>
        private void labelControl2_Click(object sender, EventArgs e)
        {
            this.treeList1.UncheckAll();
            foreach (int key1 in dataCache.Keys)
            {
                foreach (string key2 in dataCache[key1].Keys)
                {
                    foreach (string key3 in dataCache[key1][key2].Keys)
                    {
                        dataCache[key1][key2][key3].Checked = false;
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lc_cancel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            this.treeList1.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.treeList1.Appearance.FocusedCell.Options.UseFont = true;
            this.treeList1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.treeList1.Appearance.SelectedRow.Options.UseFont = true;
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn3,
            this.treeListColumn2,
            this.treeListColumn4});
            this.treeList1.KeyFieldName = "Id";
            this.treeList1.Location = new System.Drawing.Point(12, 41);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.treeList1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsView.ShowCheckBoxes = true;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.ParentFieldName = "Pid";
            this.treeList1.Size = new System.Drawing.Size(301, 402);
            this.treeList1.TabIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "Pid";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "treeListColumn3";
            this.treeListColumn3.FieldName = "Des";
            this.treeListColumn3.MinWidth = 32;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "treeListColumn2";
            this.treeListColumn2.FieldName = "Id";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "treeListColumn4";
            this.treeListColumn4.FieldName = "Children";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // checkedListBoxControl1
            // 
            this.checkedListBoxControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkedListBoxControl1.Appearance.Options.UseFont = true;
            this.checkedListBoxControl1.CheckOnClick = true;
            this.checkedListBoxControl1.DisplayMember = "Des";
            this.checkedListBoxControl1.Location = new System.Drawing.Point(337, 41);
            this.checkedListBoxControl1.Name = "checkedListBoxControl1";
            this.checkedListBoxControl1.Size = new System.Drawing.Size(315, 402);
            this.checkedListBoxControl1.TabIndex = 1;
            this.checkedListBoxControl1.ValueMember = "Checked";
            this.checkedListBoxControl1.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListBoxControl1_ItemCheck);
            // 
            // radioGroup1
            // 
            this.radioGroup1.EditValue = 0;
            this.radioGroup1.Location = new System.Drawing.Point(12, 8);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioGroup1.Properties.Appearance.Options.UseFont = true;
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "全部地域"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "自定义地域"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "使用账户地域")});
            this.radioGroup1.Size = new System.Drawing.Size(499, 27);
            this.radioGroup1.TabIndex = 2;
            // 
            // btn_confirm
            // 
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Location = new System.Drawing.Point(496, 508);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_confirm.TabIndex = 3;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.Location = new System.Drawing.Point(577, 508);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl1.Location = new System.Drawing.Point(12, 470);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(156, 17);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "tips:搜狗账户不支持二级地域";
            // 
            // lc_cancel
            // 
            this.lc_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_cancel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lc_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lc_cancel.Enabled = false;
            this.lc_cancel.Location = new System.Drawing.Point(12, 449);
            this.lc_cancel.Name = "lc_cancel";
            this.lc_cancel.Size = new System.Drawing.Size(48, 17);
            this.lc_cancel.TabIndex = 6;
            this.lc_cancel.Text = "全部取消";
            this.lc_cancel.Click += new System.EventHandler(this.labelControl2_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl2.Location = new System.Drawing.Point(12, 493);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(105, 17);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "360账户不支持国外";
            // 
            // FrmRegion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(664, 543);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lc_cancel);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.radioGroup1);
            this.Controls.Add(this.checkedListBoxControl1);
            this.Controls.Add(this.treeList1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmRegion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "地域设置";
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Bound to RegionConfig.TreeListSource; only the Des column is visible.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        /// <summary>
        /// Holds only the focused or last-checked region's sub-regions; it is rebuilt on each focus
        /// change or tree check.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lc_cancel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}

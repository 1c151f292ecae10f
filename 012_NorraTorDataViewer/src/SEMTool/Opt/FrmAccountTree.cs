/*
 * Lets the user tick accounts, plans and units in a checkbox account tree, then turns those ticks
 * into a map from media ID and account name to lists of selected plan/unit rows. The Load event
 * runs Init, which binds the shared tree data and hooks the check handler that keeps parent and
 * child ticks in step. The import button loads plan and unit data for each root account. It
 * expands plan and unit nodes under that account through AddPlanNode and AddUnitNode, collects
 * ticked units into unitDic, and then clears those caches. AgAccountTree.IsSelected records
 * expanded nodes as "mediaId~tag" keys, so a node already listed is not rebuilt.
 */
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataController;
using NorraTor.Entity;
using NorraTor.Function;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace NorraTor.DataViewer.SEMTool.Opt
{
    public class FrmAccountTree : FrmBase
    {
        private ImgButton btncancel;
        private ImgButton btnimport;
        private AccountTree.AGAccountTree agAccountTree;

        private string filepath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\local\\";
        private DateTime updateTime = DateTime.MinValue;
        private string workSheetName = string.Empty;
        /// <summary>
        /// Result of an import: media ID → account display text → rows of {plan ID, plan name, unit
        /// ID, unit name}. It stays null until the import button creates it.
        /// </summary>
        private Dictionary<int, Dictionary<string, List<string[]>>> unitDic = null;//批量修改
        private System.ComponentModel.IContainer components = null;

        public FrmAccountTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前选中页的表名称
        /// </summary>
        public string WorkSheetName
        {
            set { workSheetName = value; }
            get { return workSheetName; }
        }

        //获取树选中的账户下计划及单元
        public Dictionary<int, Dictionary<string, List<string[]>>> UnitDic
        {
            // Read by the caller once the dialog returns OK. The import handler replaces the whole
            // dictionary, so a value assigned here is discarded when an import runs.
            set { unitDic = value; }
            get { return unitDic; }
        }

        /// <summary>
        /// Adds an account's rows only when that media/account pair is absent; a later call for the
        /// same pair keeps the first list and ignores the new one. Requires unitDic to exist, which
        /// the import handler ensures before walking the tree.
        /// </summary>
        public void AddValuesToUnitDic(int mediaId, string accName, List<string[]> keyValues)
        {
            if (!UnitDic.ContainsKey(mediaId))
                unitDic.Add(mediaId, new Dictionary<string, List<string[]>>());
            if (!unitDic[mediaId].ContainsKey(accName))
                unitDic[mediaId].Add(accName, keyValues);
        }

        /// <summary>
        /// Tree data is bound only when AccountTreeData is already loaded; checkboxes are turned on
        /// in either case. The check handler is hooked here, once per Load.
        /// </summary>
        private void Init()
        {
            agAccountTree.TreeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(treeView_AfterCheck);
            if (AccTreeData.AccountTreeData != null)
            {
                agAccountTree.AccTreeData = AccTreeData.AccountTreeData;
                agAccountTree.Init();
            }
            agAccountTree.CheckBoxes = true;
        }

        private void FrmAccountTree_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Starts from an empty dictionary, so each press yields only the current ticks. For each
        /// root node, the plan and unit data for that account must be loaded before getAllNodes
        /// runs, because AddPlanNode and AddUnitNode read AccountTreeData for it; the caches are
        /// cleared afterwards. Invoke runs the walk on the form's thread and waits for it to
        /// finish.
        /// </summary>
        private void btnimport_ControlSelected(object sender)
        {
            unitDic = new Dictionary<int, Dictionary<string, List<string[]>>>();
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in agAccountTree.TreeView.Nodes)
            {
                MethodInvoker m = null;
                string curAccname = agAccountTree.GetParentNodeText(node);
                int mediaId = agAccountTree.GetParentAccountMedia(node);
                AccTreeData.DBToPlanDataByAccount(mediaId, curAccname);
                AccTreeData.DBToUnitDataByAccount(mediaId, curAccname);
                if (m == null) m = new MethodInvoker(delegate { getAllNodes(node); });
                Invoke(m);
                AccTreeData.ClearPlanCache(mediaId, curAccname);
                AccTreeData.ClearUnitCache(mediaId, curAccname);
            }
            // Setting DialogResult on a modally shown form closes it and returns OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btncancel_ControlSelected(object sender)
        {
            this.Close();
        }

        /// <summary>
        /// The handler is detached while it sets Checked on other nodes, so those changes cannot
        /// re-enter it; it is reattached afterwards. Children are updated before parents, so the
        /// parent check counts the new child states.
        /// </summary>
        private void treeView_AfterCheck(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            agAccountTree.TreeView.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(treeView_AfterCheck);
            SelectChildNode(e.Node, e.Node.Checked);
            SelectParentNode(e.Node, e.Node.Checked);
            agAccountTree.TreeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(treeView_AfterCheck);
        }

        /// <summary>
        /// Pushes the state to every descendant, depth-first. A null node ends the walk.
        /// </summary>
        private void SelectChildNode(TreeListNode node, bool isChecked)//选中父节点同步选中子节点
        {
            if (node == null) return;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = isChecked;
                SelectChildNode(node.Nodes[i], node.Nodes[i].Checked);
            }
        }

        /// <summary>
        /// A parent is ticked only when all of its children share the ticked state; otherwise it is
        /// cleared, and the same rule is then applied up to the root. Example: ticking the second
        /// of three children while one is still clear counts 2 of 3, so the parent is cleared;
        /// ticking the third counts 3 of 3, so the parent is ticked. Clearing any child always
        /// leaves the parent clear.
        /// </summary>
        private void SelectParentNode(TreeListNode node, bool isChecked)//选中子节点同步选中父节点
        {
            if (node.ParentNode == null) return;
            int checkedChild = 0;
            for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
            {
                if (node.ParentNode.Nodes[i].Checked == isChecked)
                {
                    checkedChild++;
                }
            }
            if (checkedChild == node.ParentNode.Nodes.Count)
            {
                node.ParentNode.Checked = isChecked;
            }
            else
            {
                node.ParentNode.Checked = false;
            }
            SelectParentNode(node.ParentNode, node.ParentNode.Checked);
        }

        /// <summary>
        /// Works on one root account node. It first expands the account into plan nodes, then
        /// expands each ticked plan into unit nodes, and finally gathers the ticked units into rows
        /// for unitDic.
        /// </summary>
        private void getAllNodes(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            int mediaId = agAccountTree.GetParentAccountMedia(node);
            AddPlanNode(node, agAccountTree.GetParentNodeText(node)); //选中账户是添加计划
            List<string[]> keyValues = new List<string[]>();
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childnode in node.Nodes)
            {
                // mediaId is re-read for each plan, and the value from the last plan is the one
                // used for the final insert.
                mediaId = agAccountTree.GetParentAccountMedia(childnode);
                // The empty, untagged placeholder children created by AddPlanNode fail this test
                // and are not expanded. The account key passed on is the parent node's Tag, not
                // its text.
                if (!string.IsNullOrEmpty(childnode.GetDisplayText(0)) && childnode.Tag != null && childnode.Checked)
                {
                    AddUnitNode(childnode, childnode.ParentNode.Tag.ToString()); //选中计划是添加单元
                }

                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode chilchildnode in childnode.Nodes)
                {
                    #region Filter
                    // Skips placeholder nodes, which have neither text nor tag.
                    if (string.IsNullOrEmpty(chilchildnode.GetDisplayText(0)) && chilchildnode.Tag == null)
                    {
                        continue;
                    }
                    #endregion
                    // Once rows for this media ID and account are in unitDic, no more are
                    // gathered.
                    if ((unitDic.ContainsKey(mediaId) && unitDic[mediaId].ContainsKey(node.GetDisplayText(0)))) continue;
                    if (chilchildnode.Checked)
                    {
                        // The row layout is fixed: plan ID, plan name, unit ID, unit name.
                        string[] keyValue = new string[] { childnode.Tag.ToString(), childnode.GetDisplayText(0), chilchildnode.Tag.ToString(), chilchildnode.GetDisplayText(0) }; //计划ID,计划名,单元ID，单元名
                        keyValues.Add(keyValue);//在账户下取选中的计划下的单元信息
                    }
                }
            }

            // Accounts with no ticked units add nothing, so they are absent from unitDic.
            if ((!unitDic.ContainsKey(mediaId) || !unitDic[mediaId].ContainsKey(node.GetDisplayText(0))) && keyValues.Count > 0)
                AddValuesToUnitDic(mediaId, node.GetDisplayText(0), keyValues);//插入树选中账户下选中的计划下的单元信息

        }

        /// <summary>
        /// Replaces the children of an account node with one node per plan in its PlanMap, each
        /// tagged with the plan ID. New plans take the account's tick, so ticking an account
        /// selects all its plans. A plan that has units gets an empty child so the tree can show it
        /// as expandable; AddUnitNode later clears that child. Nodes of any other kind are left
        /// unchanged.
        /// </summary>
        private void AddPlanNode(DevExpress.XtraTreeList.Nodes.TreeListNode node, string curAccname)
        {
            agAccountTree.TreeView.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(treeView_AfterCheck);
            if (node == null || node.Tag == null) return;
            int mediaId = agAccountTree.GetParentAccountMedia(node);//找该账户所属的媒体
            // Keys combine the media ID and the node tag; for example, media 3 and tag "A1" give
            // "3~A1". A listed key means this account was already expanded.
            if (agAccountTree.IsSelected.Contains(mediaId + "~" + node.Tag.ToString()))//判断该账户下的计划是否已经被添加进去
            {
                agAccountTree.TreeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(treeView_AfterCheck);
                return;
            }
            if (agAccountTree.GetCurNode(node) == "account")//当前选择节点等于账户
            {
                node.Nodes.Clear();
                foreach (string planID in AccTreeData.AccountTreeData[mediaId][curAccname].PlanMap.Keys)//遍历该账户下所有的计划ID，将计划添加进去
                {
                    MethodInvoker m = null;
                    if (!string.IsNullOrEmpty(planID) && AccTreeData.AccountTreeData[mediaId][curAccname].PlanMap.ContainsKey(planID))
                    {
                        if (m == null) m = new MethodInvoker(delegate
                        {
                            DevExpress.XtraTreeList.Nodes.TreeListNode newNode = agAccountTree.TreeView.AppendNode(
                                                        new object[] { AccTreeData.AccountTreeData[mediaId][curAccname].PlanMap[planID].Name },
                                                        node);
                            newNode.Tag = planID;
                            // Pause is compared as lower-cased text: "false" selects one state
                            // image, and anything else selects the other.
                            if (AccTreeData.AccountTreeData[mediaId][curAccname].PlanMap[planID].Pause.ToLower() == "false")
                                newNode.StateImageIndex = 4;
                            else
                                newNode.StateImageIndex = 5;
                            if (node.Checked)
                            {
                                newNode.Checked = true;
                            }
                            if (AccTreeData.AccountTreeData[mediaId][curAccname].PlanUnitMap[planID].Count != 0)//为计划添加“备用”结束结点，用来控制展开
                            {
                                agAccountTree.TreeView.AppendNode("", newNode);
                            }
                        });
                        Invoke(m);
                    }
                }
                agAccountTree.IsSelected.Add(mediaId + "~" + node.Tag.ToString());
                agAccountTree.TreeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(treeView_AfterCheck);
            }
        }

        /// <summary>
        /// Replaces the children of a plan node with its units, in PlanUnitMap order, each tagged
        /// with the unit ID and ticked. A unit whose combined key is missing from UnitMap is
        /// skipped. The node is recorded in IsSelected whether or not it was a plan.
        /// </summary>
        private void AddUnitNode(DevExpress.XtraTreeList.Nodes.TreeListNode node, string curAccname)
        {
            agAccountTree.TreeView.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(treeView_AfterCheck);
            if (node == null || node.Tag == null) return;
            int mediaId = agAccountTree.GetParentAccountMedia(node);
            if (agAccountTree.IsSelected.Contains(mediaId + "~" + node.Tag.ToString())) //判断是否已有计划
            {
                agAccountTree.TreeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(treeView_AfterCheck);
                return;
            }
            if (agAccountTree.GetCurNode(node) == "plan")//当前选择节点为计划
            {
                node.Nodes.Clear();
                if (AccTreeData.AccountTreeData[mediaId][curAccname].PlanUnitMap[node.Tag.ToString()].Count != 0)
                {
                    for (int i = 0; i < AccTreeData.AccountTreeData[mediaId][curAccname].PlanUnitMap[node.Tag.ToString()].Count; i++)
                    {
                        string unitID = AccTreeData.AccountTreeData[mediaId][curAccname].PlanUnitMap[node.Tag.ToString()][i].ToString();
                        // UnitMap is keyed by plan ID and unit ID joined with an underscore; for
                        // example, plan "P1" and unit "U9" give "P1_U9".
                        string PUID = node.Tag.ToString() + "_" + unitID;
                        Invoke(new MethodInvoker(delegate
                        {
                            if (AccTreeData.AccountTreeData[mediaId][curAccname].UnitMap.ContainsKey(PUID))
                            {
                                DevExpress.XtraTreeList.Nodes.TreeListNode newNode = agAccountTree.TreeView.AppendNode(new object[] { AccTreeData.AccountTreeData[mediaId][curAccname].UnitMap[PUID].Name }, node);
                                newNode.Tag = unitID;
                                newNode.Checked = true;
                                if (AccTreeData.AccountTreeData[mediaId][curAccname].UnitMap[PUID].Pause.ToLower() == "false")
                                    newNode.StateImageIndex = 6;
                                else
                                    newNode.StateImageIndex = 7; 
                            }
                        }));
                    }
                }
            }
            agAccountTree.IsSelected.Add(mediaId + "~" + node.Tag.ToString());
            agAccountTree.TreeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(treeView_AfterCheck);
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAccountTree));
            this.btncancel = new NorraTor.Controls.ImgButton();
            this.btnimport = new NorraTor.Controls.ImgButton();
            this.agAccountTree = new NorraTor.DataViewer.AccountTree.AGAccountTree();
            this.SuspendLayout();
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btncancel.BackColor = System.Drawing.Color.Transparent;
            this.btncancel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btncancel.BodyImage")));
            this.btncancel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btncancel.BodyImage_Move")));
            this.btncancel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btncancel.BodyImage_Selected")));
            this.btncancel.ControlSize = new System.Drawing.Size(87, 26);
            this.btncancel.LeftImage = null;
            this.btncancel.LeftImage_Move = null;
            this.btncancel.LeftImage_Selected = null;
            this.btncancel.Location = new System.Drawing.Point(141, 377);
            this.btncancel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btncancel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btncancel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btncancel.MainText = "取消";
            this.btncancel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btncancel.MainTextPaddingLeft = 0;
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(87, 26);
            this.btncancel.TabIndex = 149;
            this.btncancel.ThisControlSelected = false;
            this.btncancel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btncancel_ControlSelected);
            // 
            // btnimport
            // 
            this.btnimport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnimport.BackColor = System.Drawing.Color.Transparent;
            this.btnimport.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnimport.BodyImage")));
            this.btnimport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnimport.BodyImage_Move")));
            this.btnimport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnimport.BodyImage_Selected")));
            this.btnimport.ControlSize = new System.Drawing.Size(87, 26);
            this.btnimport.LeftImage = null;
            this.btnimport.LeftImage_Move = null;
            this.btnimport.LeftImage_Selected = null;
            this.btnimport.Location = new System.Drawing.Point(53, 377);
            this.btnimport.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnimport.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnimport.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnimport.MainText = "导入";
            this.btnimport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnimport.MainTextPaddingLeft = 0;
            this.btnimport.Name = "btnimport";
            this.btnimport.Size = new System.Drawing.Size(87, 26);
            this.btnimport.TabIndex = 148;
            this.btnimport.ThisControlSelected = false;
            this.btnimport.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnimport_ControlSelected);
            // 
            // agAccountTree
            // 
            this.agAccountTree.AccTreeData = null;
            this.agAccountTree.CheckBoxes = false;
            this.agAccountTree.Location = new System.Drawing.Point(10, 35);
            this.agAccountTree.Name = "agAccountTree";
            this.agAccountTree.Size = new System.Drawing.Size(259, 336);
            this.agAccountTree.TabIndex = 150;
            // 
            // FrmAccountTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(280, 436);
            this.Controls.Add(this.agAccountTree);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnimport);
            this.FormText = "账户树";
            this.Name = "FrmAccountTree";
            this.Text = "账户树";
            this.Load += new System.EventHandler(this.FrmAccountTree_Load);
            this.Controls.SetChildIndex(this.btnimport, 0);
            this.Controls.SetChildIndex(this.btncancel, 0);
            this.Controls.SetChildIndex(this.agAccountTree, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

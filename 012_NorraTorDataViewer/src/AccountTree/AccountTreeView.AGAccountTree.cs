/*
 * Shows advertising accounts as a lazily filled tree: one root per account, plan nodes under an
 * account and unit nodes under a plan. Init builds the root nodes from AccTreeData. It gives each
 * root a hidden media column and, if the account exists in the database, an empty placeholder
 * child so that it can be expanded. Each BeforeExpand loads data through the DataController,
 * replaces the placeholder with real children by tree level, then clears that account's caches. A
 * shared list of "media~tag" keys records which nodes are already filled, so each node is built
 * once until Init runs again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorraTor.DataController;
using NorraTor.Interface;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NorraTor.Entity;
using NorraTor.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using NorraTor.DDL;
using NorraTor.RES;
using System.Drawing.Drawing2D;

namespace NorraTor.DataViewer.AccountTree
{
    public partial class AccountTreeView : UserControl
    {
        private static object loadTreeLock = new object();
        #region 异步执行
        /// <summary>
        /// 舆情关键词
        /// </summary>
        private delegate void BindKeywordDelegate();

        /// <summary>
        /// 计划
        /// </summary>
        private delegate void BindPlanDelegate();

        /// <summary>
        /// 单元
        /// </summary>
        private delegate void BindUnitDelegate();

        /// <summary>
        /// 创意
        /// </summary>
        private delegate void BingCreativeDelegate();
        #endregion 异步执行
    }
    #region 数据结构
    /// <summary>
    /// 账户Map对象
    /// </summary>
    public class AccountDataMap
    {
        /// <summary>
        /// Default values for an account entry: an empty name and a media id of -1.
        /// </summary>
        private string accName = string.Empty;
        private int mediaId = -1;
        /// <summary>
        /// 媒体Id
        /// </summary>
        public int MediaId
        {
            get { return mediaId; }
            set { mediaId = value; }
        }

        /// <summary>
        /// 账户名
        /// </summary>
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }

        private Dictionary<string, PlanDataMap> planMap = null;
        /// <summary>
        /// 计划Map
        /// </summary>
        public Dictionary<string, PlanDataMap> Plans
        {
            get { return planMap; }
            set { planMap = value; }
        }
    }

    /// <summary>
    /// 计划Map对象
    /// </summary>
    public class PlanDataMap
    {

        /// <summary>
        /// A plan id, and a map of its units whose keys and values are both strings.
        /// </summary>
        private string planID = string.Empty;
        /// <summary>
        /// 计划Id
        /// </summary>
        public string PlanID
        {
            get { return planID; }
            set { planID = value; }
        }
        private Dictionary<string, string> unitIDMap = null;
        /// <summary>
        /// 单元Map
        /// </summary>
        public Dictionary<string, string> UnitIDMap
        {
            get { return unitIDMap; }
            set { unitIDMap = value; }
        }
    }
    #endregion 数据结构

    /// <summary>
    /// 账户树控件
    /// </summary>
    public class AGAccountTree : UserControl
    {
        /// <summary>
        /// The TreeList hosted by this control; it fills the whole control and is read-only to the
        /// user.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeView;
        private DevExpress.Utils.ImageCollection imageCollection;
        private System.ComponentModel.IContainer components = null;

        public AGAccountTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 账户树数据
        /// </summary>
        private Dictionary<int, Dictionary<string, IAccountTreeData>> accTreeData = null;
        /// <summary>
        /// 账户树数据
        /// </summary>
        public Dictionary<int, Dictionary<string, IAccountTreeData>> AccTreeData
        {
            // The outer key is the media id and the inner key is the account name: addPlanNode
            // looks up [media][account display text], so Init must see the same data that later
            // expansions see.
            set { accTreeData = value; }
            get { return accTreeData; }
        }


        /// <summary>
        /// 已选择的账户媒体名
        /// </summary>
        List<string> isSelected = new List<string>();
        /// <summary>
        /// 已选择的账户媒体名
        /// </summary>
        public List<string> IsSelected
        {
            // Holds "media~Tag" keys for nodes whose children are already built. Accounts use the
            // account name as Tag and plans use the plan id, so "m~shop" marks account shop of
            // media m as loaded.
            get { return isSelected; }
            set { isSelected = value; }
        } 

        /// <summary>
        /// 获取账户树视图
        /// </summary>
        public TreeList TreeView
        {
            get { return this.treeView; }
        }

        /// <summary>
        /// 是否有选择框
        /// </summary>
        public bool CheckBoxes
        {
            // Passes straight through to the TreeList's view option, so it can be set before or
            // after Init.
            set { treeView.OptionsView.ShowCheckBoxes = value; }
            get { return treeView.OptionsView.ShowCheckBoxes; }
        }

        /// <summary>
        /// 子节点的checkbox是否联动
        /// </summary>
        public bool AllowRecursiveNodeChecking
        {
            set { treeView.OptionsBehavior.AllowRecursiveNodeChecking = value; }
            get { return treeView.OptionsBehavior.AllowRecursiveNodeChecking; }
        }
        

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Init rebuilds from scratch: old nodes and columns are removed even if AccTreeData is
            // now empty.
            treeView.Nodes.Clear();
            treeView.Columns.Clear();

            // The two columns exist only when there is at least one media key. The "media" column
            // is never shown, but it carries each root's media id, which GetParentAccountMedia
            // reads back as column 1.
            if (accTreeData.Keys.Count > 0)
            {
                //创建账户名列
                TreeListColumn tlcol = treeView.Columns.Add();
                tlcol.Caption = "账户树";
                tlcol.FieldName = "col";
                tlcol.Name = "col";
                tlcol.Visible = true;

                //创建媒体列
                tlcol = treeView.Columns.Add();
                tlcol.Caption = "媒体";
                tlcol.FieldName = "media";
                tlcol.Name = "media";
                tlcol.Visible = false;
            }
            foreach (var item in accTreeData.Keys)
            {
               //根据媒体，循环遍历创建账户名列
                foreach (var strAccData in accTreeData[item].Values)
                {
                    // This empties the loaded-key list, so after a rebuild each account and plan
                    // loads its children again on its first expand.
                    IsSelected.Clear();
                    // The values follow the column order (name, then media). The last argument is
                    // the state image index, so the media icon comes from imageCollection, and -1
                    // means no icon. The Tag holds the account name, which is part of the loaded
                    // key.
                    TreeListNode node = treeView.AppendNode(new object[] { strAccData.AccName, strAccData.SE }, -1, -1, -1, GetImageIndex(strAccData.SE));
                    node.Tag = strAccData.AccName;

                    //添加一级时，先把下级节点添加上
                    if (NorraTor.DataController.AccTreeData.AccnameIsExistInDB(strAccData.SE, strAccData.AccName))
                    {
                        // An empty child is added only so the expand button appears; addPlanNode
                        // clears it on the first expand. Accounts not found in the database get no
                        // expander.
                        treeView.AppendNode("", node);
                    }
                }
            }

        }

        /// <summary>
        /// 通过搜索媒体来获得树节点图片的Index
        /// </summary>
        /// <param name="mediaId"></param>
        /// <returns></returns>
        private int GetImageIndex(int mediaId)
        {
            // Maps a media type to its icon's position in imageCollection; any other media returns
            // -1 and shows no icon.
            int imgIndex = -1;
            switch(mediaId)
            { 
                case (int)MEDIA_TYPE.Baidu:
                    imgIndex = 1;
                    break;
                case (int)MEDIA_TYPE.Sogou:
                    imgIndex = 3;
                    break;
                case (int)MEDIA_TYPE.Qihu:
                    imgIndex = 10;
                    break;
                case (int)MEDIA_TYPE.Google:
                    imgIndex = 2;
                    break;
                case (int)MEDIA_TYPE.Shenma:
                    imgIndex = 11;
                    break;
            }
            return imgIndex;
        }

        /// <summary>
        /// 添加子节点-计划
        /// </summary>
        /// <param name="node"></param>
        /// <param name="curAccname"></param>
        private void addPlanNode(TreeListNode node, string curAccname)
        {
            // This acts only on root (account) nodes, so BeforeExpand can call both builders and
            // only the one matching the node's level adds children.
            if (GetCurNode(node) == "account")
            {
                if (node == null || node.Tag == null)
                    return;
                //同一个账户下面的“媒体-账户名”相同，所以这里需要把“媒体”也要加上
                int mediaId = GetParentAccountMedia(node);
                // The key includes the media id because the same account name can exist under more
                // than one media.
                if (isSelected.Contains(mediaId + "~" + node.Tag.ToString()))//判断该账户是否已选过
                    return;
                //清空子节点
                node.Nodes.Clear();
                    // For a root node the display text equals curAccname, because
                    // GetParentNodeText returns the node's own text at level 0.
                    foreach (string planId in accTreeData[mediaId][node.GetDisplayText(0)].PlanMap.Keys)
                    {
                        if (!string.IsNullOrEmpty(planId) && accTreeData[mediaId][node.GetDisplayText(0)].PlanMap.ContainsKey(planId))
                        {
                            TreeListNode childNode = treeView.AppendNode(new object[] { accTreeData[mediaId][curAccname].PlanMap[planId].Name }, node);
                            childNode.Tag = planId;
                            // Pause is compared without regard to case; only "false" (active) gets
                            // the green plan icon at index 4, and any other value gets the grey
                            // one at 5.
                            if (accTreeData[mediaId][curAccname].PlanMap[planId].Pause.ToLower() == "false")
                            {
                                childNode.StateImageIndex = 4;
                            }
                            else
                            {
                                childNode.StateImageIndex = 5;
                            }
                            //添加一级时，先把下级节点添加上
                            if (accTreeData[mediaId][curAccname].PlanUnitMap[planId].Count != 0)
                            {
                                // A plan gets a placeholder only if it has units, so plans without
                                // units show no expander.
                                treeView.AppendNode("", childNode);
                            }

                        }
                    }
                // The key is recorded only after all children are added, so an exception part way
                // through leaves the node to be rebuilt on the next expand.
                isSelected.Add(mediaId + "~" + node.Tag.ToString());
            }
        }

        /// <summary>
        /// 添加子节点-单元
        /// </summary>
        /// <param name="node"></param>
        /// <param name="curAccname"></param>
        private void addUnitNode(TreeListNode node, string curAccname)
        {
            // This acts only on level-1 (plan) nodes, whose Tag is the plan id.
            if (GetCurNode(node) == "plan")
            {
                if (node == null || node.Tag == null)
                    return;
                //同一个账户下面的“媒体-计划名”完全相同，所以这里需要把“媒体”和“账户名”也要加上
                int mediaId = GetParentAccountMedia(node);
                if (isSelected.Contains(mediaId + "~" + node.Tag.ToString()))
                    return;
                //清空子节点
                node.Nodes.Clear();
                // PlanUnitMap lists unit ids per plan; with none, the node is left empty once the
                // placeholder is cleared.
                if (accTreeData[mediaId][curAccname].PlanUnitMap[node.Tag.ToString()].Count != 0)
                {
                    for (int i = 0; i < accTreeData[mediaId][curAccname].PlanUnitMap[node.Tag.ToString()].Count; i++)
                    {
                        string unitId = accTreeData[mediaId][curAccname].PlanUnitMap[node.Tag.ToString()][i].ToString();
                        // UnitMap keys join plan and unit ids with an underscore, e.g. plan p1 and
                        // unit u7 give "p1_u7".
                        string unitMapText = node.Tag.ToString() + "_" + unitId;
                        // Unit ids with no UnitMap entry are skipped without a node.
                        if (!string.IsNullOrEmpty(unitMapText) && accTreeData[mediaId][curAccname].UnitMap.ContainsKey(unitMapText))
                        {
                            TreeListNode childNode = treeView.AppendNode(new object[] { accTreeData[mediaId][curAccname].UnitMap[unitMapText].Name }, node);
                            childNode.Tag = unitId;
                            if (accTreeData[mediaId][curAccname].UnitMap[unitMapText].Pause.ToLower() == "false")
                            {
                                // Unit icons follow the plan rule: green at 6 when Pause is
                                // "false", grey at 7 otherwise. Units get no placeholder, so level
                                // 2 is the deepest level.
                                childNode.StateImageIndex = 6;
                            }
                            else
                            {
                                childNode.StateImageIndex = 7;
                            }
                            //判断父节点是否被选中，是则子节点也选中
                            if (node.Checked)
                            {
                                // Newly built units copy a checked parent, so they are not left
                                // unchecked under a checked plan.
                                childNode.Checked = true;
                            }
                        }
                    }
                }
                isSelected.Add(mediaId + "~" + node.Tag.ToString());
            }
        }

        private void treeList1_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            // Expansion is refused while the control shows the wait cursor, so no database load
            // starts while it is busy.
            if (this.Cursor == System.Windows.Forms.Cursors.WaitCursor)
            {
                e.CanExpand = false;
                return;
            }
            //读取数据库中的账户，计划，单元数据
            string strAccname = GetParentNodeText(e.Node);
            int intMedia = GetParentAccountMedia(e.Node);
            // The database load is skipped for nodes already recorded, because the builders below
            // would return early anyway. The plan and unit loads run before the builders so that
            // the data they read is present.
            if (!isSelected.Contains(intMedia + "~" + e.Node.Tag.ToString()))
            {
                NorraTor.DataController.AccTreeData.DBToPlanDataByAccount(intMedia, strAccname);
                NorraTor.DataController.AccTreeData.DBToUnitDataByAccount(intMedia, strAccname);
            }

            addPlanNode(e.Node, strAccname);
            addUnitNode(e.Node, strAccname);

            //判断父节点是否被选中，是则子节点也选中
            if (e.Node.CheckState == CheckState.Checked)
                e.Node.CheckAll();

            //doexpand完毕后清空缓存
           NorraTor.DataController.AccTreeData.ClearPlanCache(intMedia, strAccname);
           // Both caches are cleared for this media and account after nodes are built and checks
           // are passed down; a later expand of another node in the same account reloads them.
           NorraTor.DataController.AccTreeData.ClearUnitCache(intMedia, strAccname);

            
        }

        /// <summary>
        /// 通过控件内部的节点对象，判断当前节点属于哪级节点，从而获取所属账户的text值
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public string GetParentNodeText(TreeListNode node)
        {
            // The method climbs one or two parents depending on depth, so a plan or unit node
            // returns its owning account's name. A root node, or any deeper node, returns its own
            // first-column text.
            if (node == null)
                return string.Empty;
            else if (node.Level == 1)
            {
                return node.ParentNode.GetDisplayText(0);
            }
            else if (node.Level == 2)
            {
                return node.ParentNode.ParentNode.GetDisplayText(0);
            }
            else
                return node.GetDisplayText(0);
        }

        
        /// <summary>
        /// 通过控件内部的节点对象，判断当前账户属于哪个媒体
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public int GetParentAccountMedia(TreeListNode node)
        {
            // The media id is parsed from the hidden second column of the owning root. A null node
            // gives -1.
            if (node == null)
                return -1;
            else if (node.Level == 1)
            {
                return Convert.ToInt32(node.ParentNode.GetDisplayText(1));
            }
            else if (node.Level == 2)
            {
                return Convert.ToInt32(node.ParentNode.ParentNode.GetDisplayText(1));
            }
            else
                return Convert.ToInt16(node.GetDisplayText(1));
        }
        /// <summary>
        /// 获取节点层级显示
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public string GetCurNode(TreeListNode node)
        {
            // Level 0 maps to "account", 1 to "plan" and 2 to "unit"; a null node gives an empty
            // string and deeper levels give null.
            if (node == null)
                return string.Empty;
            else if (node.Level == 0)
            {
                return "account";
            }
            else if (node.Level == 1)
            {
                return "plan";
            }
            else if (node.Level == 2)
            {
                return "unit";
            }
            else
                return null;
        }

        /// <summary>
        /// 账户查询
        /// </summary>
        /// <param name="filtertext"></param>
        /// <param name="medias"></param>
        internal void FilterAccount(string filtertext, List<int> medias)
        {
            // Only root nodes are toggled, and a hidden root hides its plans and units with it.
            foreach (TreeListNode item in treeView.Nodes)
            {
                int media = Convert.ToInt32(item.GetValue("media"));
                string accName = item.GetValue("col").ToString();

                // A root stays visible only if its media is in the list and, when a filter is
                // given, its name contains the filter as a case-sensitive substring. For example,
                // with medias {m} and filter "shop", "myshop" under m is shown, while "Shop1" and
                // any account of another media are hidden.
                item.Visible = medias.Contains(media);
                if (item.Visible)
                {
                    if (!string.IsNullOrEmpty(filtertext))
                    {
                        item.Visible = accName.Contains(filtertext);
                    }
                }
            }
            
        }

        /// <summary>
        /// 账户全选
        /// </summary>
        /// <param name="check"></param>
        internal void CheckAccount(bool check)
        {
            // Checks or unchecks each root along with the child nodes already built under it;
            // children built later copy the parent's state when they are expanded.
            foreach (TreeListNode item in treeView.Nodes)
            {
                if (check)
                    item.CheckAll();
                else
                    item.UncheckAll();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes imageCollection, which was created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the image list is used for state images, so GetImageIndex and the plan
        /// and unit icon numbers index into it. BeforeExpand is wired here to drive the lazy
        /// loading.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AGAccountTree));
            this.treeView = new DevExpress.XtraTreeList.TreeList();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.treeView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(194, 225, 253);
            this.treeView.Appearance.FocusedCell.BackColor2 = System.Drawing.Color.FromArgb(194, 225, 253);
            this.treeView.Appearance.FocusedCell.BorderColor = System.Drawing.Color.FromArgb(91, 143, 190);
            this.treeView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeView.Appearance.FocusedCell.Options.UseBorderColor = true;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.OptionsBehavior.Editable = false;
            this.treeView.OptionsView.ShowColumns = false;
            this.treeView.OptionsView.ShowHorzLines = false;
            this.treeView.OptionsView.ShowIndicator = false;
            this.treeView.Size = new System.Drawing.Size(334, 454);
            this.treeView.StateImageList = this.imageCollection;
            this.treeView.TabIndex = 0;
            this.treeView.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.treeList1_BeforeExpand);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "baidu.png");
            this.imageCollection.Images.SetKeyName(1, "baidu.png");
            this.imageCollection.Images.SetKeyName(2, "google.png");
            this.imageCollection.Images.SetKeyName(3, "sogou.png");
            this.imageCollection.Images.SetKeyName(4, "plan_green.png");
            this.imageCollection.Images.SetKeyName(5, "plan_grey.png");
            this.imageCollection.Images.SetKeyName(6, "unit_green.png");
            this.imageCollection.Images.SetKeyName(7, "unit_grey.png");
            this.imageCollection.Images.SetKeyName(8, "qihoo.png");
            this.imageCollection.Images.SetKeyName(9, "qihoo.png");
            this.imageCollection.Images.SetKeyName(10, "qihoo.png");
            this.imageCollection.Images.SetKeyName(11, "神马图标.png");
            // 
            // AGAccountTree
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.treeView);
            this.Name = "AGAccountTree";
            this.Size = new System.Drawing.Size(334, 454);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lets the user pick accounts, or the units under them, from a three-level check tree of accounts,
 * plans and units, with a media filter list and a text search above it. When the form is shown it
 * fills the media filter from MediaList and starts a BackgroundWorker that builds a flat
 * DataTable. Once the worker completes, the tree turns that table into a hierarchy through its Id
 * and Pid columns. Flag picks the source: "del" builds the tree from the UnitDictionary keys, and
 * any other value reads the current user's accounts, plus their plans and units when ShowPlans or
 * ShowUnits is set. Callers set these properties, and SelectedList for preselection, before
 * showing the form. On OK the result is left in ListNode, UnitDic or SelectedList, depending on
 * Flag and ShowUnits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using NorraTor.DataController.AccData;
using NorraTor.DataViewer.Properties;
using DevExpress.XtraTreeList.Nodes;

namespace NorraTor.DataViewer.DataViewer
{
    public partial class FrmSelectAccount : XtraForm
    {
        #region 字段
        /// <summary>
        /// 显示暂停不计划的账户
        /// </summary>
        private bool showPaused = false;
        /// <summary>
        /// Holds the checked unit nodes that okButton_Click collects when Flag is "del". It is
        /// replaced by a new list on every OK click.
        /// </summary>
        private List<TreeListNode> listnode = null;
        private Dictionary<int, List<string>> accnamelist=null;
        private Dictionary<string, string> plandictionary = null;
        /// <summary>
        /// Only the keys are read, by TransABC, and each key is split on '~' into media id, account
        /// name, plan name and unit name; the values are ignored. It must be set before the form is
        /// shown when Flag is "del".
        /// </summary>
        private Dictionary<string, string> unitdictionary = null;
        /// <summary>
        /// Runs the data load off the UI thread. It is created once in the constructor and started
        /// once from the Shown handler.
        /// </summary>
        private BackgroundWorker worker = null;
        /// <summary>
        /// 显示暂停不计划的账户
        /// </summary>
        public bool ShowPaused
        {
            get
            {
                return showPaused;
            }
            set
            {
                showPaused = value;
            }
        }
        #endregion

        #region 属性

        /// <summary>
        /// "del" changes both the data source (GetDatasourceV2) and what OK returns (checked unit
        /// nodes in ListNode). Any other value, null included, takes the account-based path.
        /// </summary>
        private string flag;
       
        /// <summary>
        /// 复选框属性：true显示，false不显示
        /// </summary>
        public bool ShowCheckBoxs
        {
            get
            {
                return treeList.OptionsView.ShowCheckBoxes;
            }
            set
            {
                // The check-all and uncheck-all links only make sense with check boxes, so they
                // are shown and hidden together with them. With check boxes off, GetCheckedList
                // uses the selected root node instead.
                treeList.OptionsView.ShowCheckBoxes = value;
                checkAllLink.Visible = checkNoneLink.Visible = value;
            }
        }
        public string Flag
        {
            get { return flag; }
            set { flag = value; }
        }
        /// <summary>
        /// Serves as both input and output. Before the form is shown it lists the accounts whose
        /// root nodes start checked; after OK (ShowUnits false, Flag not "del") it holds the
        /// accounts matched from the checked roots.
        /// </summary>
        private List<TalneVan> selectedList;
        /// <summary>
        /// 选中的账户列表
        /// </summary>
        public List<TalneVan> SelectedList
        {
            get { return selectedList; }
            set { selectedList = value; }
        }

        /// <summary>
        /// These media ids limit which accounts GetDatasourceV1 loads and also build the media
        /// filter items. The list must be non-null, and each id must be a key of mediaDic, before
        /// the form is shown.
        /// </summary>
        private List<int> mediaList;
        /// <summary>
        /// 搜索媒体的范围
        /// </summary>
        public List<int> MediaList
        {
            get { return mediaList; }
            set { mediaList = value; }
        }

        /// <summary>
        /// GetDatasourceV1 reads this on the worker thread, so it has to be set before Shown fires.
        /// </summary>
        private bool showPlans;
        /// <summary>
        /// 节点第二级是否显示计划数据
        /// </summary>
        public bool ShowPlans
        {
            get { return showPlans; }
            set { showPlans = value; }
        }

        /// <summary>
        /// Also switches okButton_Click from returning accounts in SelectedList to returning
        /// checked units in UnitDic.
        /// </summary>
        private bool showUnits;
        /// <summary>
        /// 节点第三级是否显示单元数据
        /// </summary>
        public bool ShowUnits
        {
            get { return showUnits; }
            set { showUnits = value; }
        }

        /// <summary>
        /// Maps media id to account name to one array per checked unit, holding plan id, plan name,
        /// unit id and unit name in that order; GetCheckedUnit fills it.
        /// </summary>
        private Dictionary<int,Dictionary<string,List<string[]>>> unitDic;
        public Dictionary<int,Dictionary<string,List<string[]>>> UnitDic
        {
            get { return unitDic; }
            set { unitDic = value; }
        }
        public List<TreeListNode> ListNode
        {
            get { return listnode; }
            set { listnode = value; }
        }
        public Dictionary<int, List<string>> AccnameList
        {
            get { return accnamelist; }
            set { accnamelist = value; }
        }
        public Dictionary<string, string> PlanDictionary
        {
            get { return plandictionary; }
            set { plandictionary = value; }
        }
        public Dictionary<string, string> UnitDictionary
        {
            get { return unitdictionary; }
            set { unitdictionary = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSelectAccount()
        {
            InitializeComponent();

            // Both default to off, so a caller that sets nothing gets a one-level account list.
            ShowPlans = ShowUnits = false;

            this.Shown += new EventHandler(FrmSelectAccount_Shown);
            this.treeList.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(treeList_CustomDrawNodeImages);

            // The worker is wired up here but only started from FrmSelectAccount_Shown, after
            // InitCheckGroups.
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        /// <summary>
        /// 异步加载账户数据完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // BackgroundWorker raises this event on the thread that started it, here the UI
                // thread. That is why binding the table and hiding the progress panel happen here
                // and not in worker_DoWork.
                this.progressPanel1.Visible = false;
                DataTable dt = e.Result as DataTable;
                // Binding the flat table lets the tree build the hierarchy itself from
                // KeyFieldName (Id) and ParentFieldName (Pid).
                treeList.DataSource = dt;
                // Selecting the first root matters when check boxes are off, because
                // GetCheckedList then returns the account of the selected root.
                if (treeList.Nodes.Count > 0)
                    treeList.Nodes[0].Selected = true;

                #region 选中已选账户
                //选中已选账户
                if (this.SelectedList != null && this.SelectedList.Count > 0 && ShowCheckBoxs)
                {
                    // Each requested account is compared by media id and account name against
                    // every root. The name is the part of Des before '[': "shop[search]" gives
                    // "shop", and a Des that doesn't split into exactly two parts is used whole.
                    foreach (TalneVan acc in this.SelectedList)
                    {
                        foreach (TreeListNode mediaNode in treeList.Nodes)
                        {
                            string des = Convert.ToString(mediaNode.GetValue("Des"));
                            string[] pars = des.Split(new char[] { '[' });
                            string accname = pars.Length == 2 ? pars[0] : des;
                            int mediaId = Convert.ToInt32(mediaNode.GetValue("MediaId"));
                            TalneVan accInfo = FindAccount(mediaId, accname);
                            if (acc.Accname == accname && acc.MediaId == mediaId)
                            {
                                // Only roots are checked here; with AllowRecursiveNodeChecking on,
                                // their plan and unit nodes follow.
                                mediaNode.Checked = true;
                            }
                        }
                    }
                }
                else if (Flag == "del")
                {
                    // Each unit node's Tag becomes "mediaId~account~plan~unit", the same four-part
                    // tilde layout that TransABC splits out of the UnitDictionary keys. Each unit
                    // node therefore carries the key it was built from.
                    foreach (TreeListNode mediaNode in treeList.Nodes)
                    {
                        string accname = Convert.ToString(mediaNode.GetValue("Des"));
                        int mediaId = Convert.ToInt32(mediaNode.GetValue("MediaId"));

                        //处理second层 更新标志（所有子节点都需要更新）
                        foreach (TreeListNode item_2 in mediaNode.Nodes)
                        {
                            string _accname = item_2.GetValue("Des").ToString();   //现阶段该值即accname

                            //处理third层（所有子节点都需要更新）
                            foreach (TreeListNode item_3 in item_2.Nodes)
                            {
                                string _planname = item_3.GetValue("Des").ToString();   //现阶段该值即planname
                                //设置数据
                                item_3.Tag = string.Format("{0}~{1}~{2}~{3}", mediaId, accname, _accname, _planname);
                            }
                        }
                    }
                }
                #endregion
                
            }
            catch (Exception ex)
            {
                // A failure while binding or preselecting is only logged, and the form stays open
                // with whatever was bound.
                CLLog.Error(ex.Message, ex);
            }
        }

        DataTable GetTempTable()
        {
            // The columns are added without a type, so they hold strings, and readers convert
            // MediaId and pause back with Convert.ToInt32. Only root rows fill MediaId.
            DataTable dt = new DataTable();
            dt.Columns.Add("Pid");
            dt.Columns.Add("Id");
            dt.Columns.Add("Des");
            dt.Columns.Add("MediaId");
            dt.Columns.Add("pause");
            dt.Columns.Add("accid");
            return dt;
        }

        /// <summary>
        /// 异步加载账户数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, so both builders only fill a DataTable and hand it
            // over through e.Result.
            if (Flag != "del")
                e.Result = GetDatasourceV1();
            else
                e.Result = GetDatasourceV2();
        }

        /// <summary>
        /// Groups the UnitDictionary keys into media, then account, then plan, then a list of unit
        /// names. For example, "1~a~p~u1" and "1~a~p~u2" give {1: {a: {p: [u1, u2]}}}. A repeated
        /// unit name within one plan is appended again. RemoveEmptyEntries drops empty parts, so a
        /// key with an empty part has its later parts shifted left.
        /// </summary>
        private Dictionary<int, Dictionary<string, Dictionary<string, List<string>>>> TransABC()
        {
            Dictionary<int, Dictionary<string, Dictionary<string, List<string>>>> dic =
                new Dictionary<int, Dictionary<string, Dictionary<string, List<string>>>>();
            foreach (string key in unitdictionary.Keys)
            {
                string[] arys = key.Split("~".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int mediaId = Convert.ToInt32(arys[0]);
                string accname = arys[1];
                string planname = arys[2];
                string unitname = arys[3];
                if (!dic.ContainsKey(mediaId))
                {
                    dic.Add(mediaId, new Dictionary<string, Dictionary<string, List<string>>>());
                }
                if (!dic[mediaId].ContainsKey(accname))
                {
                    dic[mediaId].Add(accname, new Dictionary<string, List<string>>());
                }
                if (!dic[mediaId][accname].ContainsKey(planname))
                {
                    dic[mediaId][accname].Add(planname, new List<string>());
                }
                dic[mediaId][accname][planname].Add(unitname);
            }
            return dic;
        }

        private object GetDatasourceV2()
        {
            // Ids come from a counter starting at 1 in depth-first order, so each row's Pid points
            // at a row added before it. One key "1~a~p~u" yields a (Id 1, Pid 0, MediaId 1), p (Id
            // 2, Pid 1) and u (Id 3, Pid 2).
            DataTable dtsource = GetTempTable();
            try
            {
                int id = 1;
                var dic = TransABC();
                foreach (int mediaId in dic.Keys)
                {
                    foreach (string accname in dic[mediaId].Keys)
                    {
                        DataRow dr = dtsource.NewRow();
                        dr["Pid"] = 0;
                        dr["Id"] = id;
                        dr["Des"] = accname;
                        dr["MediaId"] = mediaId;
                        dtsource.Rows.Add(dr);
                        id++;
                        foreach (string planname in dic[mediaId][accname].Keys)
                        {
                            DataRow drplan = dtsource.NewRow();
                            drplan["Pid"] = dr["Id"];
                            drplan["Id"] = id;
                            drplan["Des"] = planname;
                            // pause is fixed at 0, so every plan and unit in this mode is drawn
                            // with the green image.
                            drplan["pause"] = 0;
                            dtsource.Rows.Add(drplan);
                            id++;
                            var unitnames = dic[mediaId][accname][planname];
                            foreach (string unitname in unitnames)
                            {
                                DataRow drunit = dtsource.NewRow();
                                drunit["Pid"] = drplan["Id"];
                                drunit["Id"] = id;
                                drunit["Des"] = unitname;
                                drunit["pause"] = 0;
                                dtsource.Rows.Add(drunit);
                                id++;
                            }
                        }
                    }
                }
            }

            catch (Exception e)
            {
                // On an exception the error is logged and the rows added so far are still
                // returned.
                CLLog.Error(e.Message, e);
            }
            return dtsource;
        }

        private DataTable GetDatasourceV1()
        {
            // Each account that passes the filters below becomes a root row keyed by its Accid.
            // Its plans and units, when requested, hang under it through the ids returned by
            // GetPlanTable and GetUnitTable.
            DataTable dtsource = GetTempTable();
            try
            {
                AGAccDBCommand accAdapter = new AGAccDBCommand();
                foreach (TalneVan account in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    // Paused accounts are skipped unless ShowPaused was set before the form was
                    // shown.
                    if (!this.showPaused)
                    {
                        if (account.IsPaused)
                        {
                            continue;
                        }
                    }
                    //媒体如果不是百度、360、谷歌、搜狗、神马则继续
                    if (account.SE != (int)MediaType.Baidu && account.SE != (int)MediaType.Google && account.SE != (int)MediaType.Sogou && account.SE != (int)MediaType.Qihoo && account.SE != (int)MediaType.Shenma)
                    {
                        continue;
                    }
                    //如果搜索的媒体没有、则继续
                    if (!MediaList.Contains(account.MediaId))
                    {
                        continue;
                    }
                    //百度：47闭测推广,  默认过滤掉
                    if (account.MediaId == (int)MediaType.Baidu && account.ChannelId == 47)
                    {
                        continue;
                    }
                    //搜狗：19超链推广,  默认过滤掉
                    if (account.MediaId == (int)MediaType.Sogou && account.ChannelId == 19)
                    {
                        continue;
                    }
                    //神马：80频道,  默认过滤掉
                    if (account.MediaId == (int)MediaType.Shenma && account.ChannelId == 80)
                    {
                        continue;
                    }
                    //只有百度、搜狗、360账户
                    if (account.ChannelId == 1 || account.ChannelId == 5 || account.ChannelId == 51)
                    {
                        // Only ChannelId 1, 5 or 51 reaches this point; every other channel that
                        // passed the filters above is dropped without a row.
                        DataRow dr = dtsource.NewRow();
                        dr["Pid"] = 0;
                        dr["Id"] = account.Accid;
                        dr["MediaId"] = account.MediaId;
                        // The channel name is appended in brackets for display. The preselection
                        // step, GetCheckedList and GetCheckedUnit strip it again by splitting on
                        // '['.
                        dr["Des"] = account.Accname + "[" + account.ChannelName + "]";
                        dr["accid"] = account.Accid;
                        dtsource.Rows.Add(dr);

                        if (ShowPlans)
                        {
                            DataTable dt_plan = accAdapter.GetPlanTable(account.Accid);
                            if (dt_plan != null)
                            {
                                foreach (DataRow dr_plan in dt_plan.Rows)
                                {
                                    DataRow drNew = dtsource.NewRow();
                                    // Plan rows attach to the account through Pid = Accid and use
                                    // src1 as their own Id. Unit rows below use src1 as their Pid,
                                    // so each unit lands under the plan with that src1.
                                    drNew["Pid"] = account.Accid;
                                    drNew["Id"] = dr_plan["src1"];
                                    drNew["Des"] = dr_plan["des1"];
                                    drNew["pause"] = dr_plan["pause"];
                                    dtsource.Rows.Add(drNew);
                                }
                            }
                        }
                        // Units are added even when ShowPlans is false; in that case no plan row
                        // carries the src1 value their Pid refers to.
                        if (ShowUnits)
                        {
                            DataTable dt = accAdapter.GetUnitTable(account.Accid);
                            if (dt != null)
                            {
                                foreach (DataRow unitRow in dt.Rows)
                                {
                                    DataRow drNew = dtsource.NewRow();
                                    drNew["Pid"] = unitRow["src1"];
                                    drNew["Id"] = unitRow["src2"];
                                    drNew["Des"] = unitRow["des2"];
                                    drNew["pause"] = unitRow["pause"];
                                    dtsource.Rows.Add(drNew);
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and the partly built table is returned, so a failure part way
                // through shows only the accounts read up to then.
                CLLog.Error(e.Message, e);
            }
            return dtsource;
        }

        /// <summary>
        /// Holds the captions for the media filter items. InitCheckGroups looks up every MediaList
        /// id here.
        /// </summary>
        Dictionary<int, string> mediaDic = new Dictionary<int, string>() { { 1, "百度" }, { 2, "谷歌" }, { 3, "搜狗" }, { 10, "360" }, { 15, "神马" } };

        private void InitCheckGroups()
        {
            // Replaces the designer's fixed items with an "all media" item valued -1, followed by
            // one checked item per MediaList id, so every media starts visible. The ItemCheck
            // handler is attached only after the items are added, so filling the list doesn't
            // trigger filtering.
            checkList.Items.Clear();
            this.checkList.Items.Add(-1, "全部媒体", CheckState.Checked, true);
            foreach (var item in this.MediaList)
            {
                this.checkList.Items.Add(item, mediaDic[item], CheckState.Checked, true);
            }
            this.checkList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(checkList_ItemCheck);
        }

        void checkList_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // The handler detaches itself first because CheckAll, UnCheckAll and setting
            // Items[0].CheckState each raise ItemCheck again. Without this the handler would
            // re-enter itself. It is reattached at the end.
            this.checkList.ItemCheck -= new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(checkList_ItemCheck);
            int index = e.Index;
            int value = Convert.ToInt32(this.checkList.Items[index].Value); 
            CheckState state = e.State;
            if (value == -1)
            {
                if (state == CheckState.Checked)
                {
                    this.checkList.CheckAll();
                }
                else
                {
                    this.checkList.UnCheckAll();
                }
            }
            else
            {
                // For example, with MediaList {1, 3} and both media items checked, i is 2 and the
                // "all" item becomes checked. Unchecking one makes i 1 and clears it.
                int i = 0;
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in this.checkList.Items)
                {
                    if (Convert.ToInt32(item.Value) > 0)
                    {
                        //是否被选中
                        if (item.CheckState == CheckState.Checked)
                        {
                            i++;
                        }
                    }
                }
                this.checkList.Items[0].CheckState = (i == MediaList.Count) ? CheckState.Checked : CheckState.Unchecked;
            }
            // Visibility is then rebuilt from the checked items other than -1 and applied to root
            // nodes only. A root is shown when its media is checked and, if search text is
            // present, its Des contains that text.
            var hstMedias = new HashSet<int>();
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in this.checkList.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    int mediaId = Convert.ToInt32(item.Value);
                    if (mediaId != -1)
                        hstMedias.Add(mediaId);
                }
            }
            string stext = this.buttonEdit1.Text;
            foreach (TreeListNode item in this.treeList.Nodes)
            {
                int mediaId = Convert.ToInt32(item.GetValue("MediaId"));
                item.Visible = hstMedias.Contains(mediaId);
                if (!string.IsNullOrEmpty(stext))
                {
                    var sname = item.GetValue("Des").ToString();
                    // string.Contains matches ordinally and is case-sensitive.
                    if (!sname.Contains(stext))
                    {
                        item.Visible = false;
                    }
                }
            }
            this.checkList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(checkList_ItemCheck);
        }

        /// <summary>
        /// 显示节点的图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            // Images are picked by level. Roots use MediaId and imageCollection indices 0, 1, 2, 7
            // and 8. Plans (level 1) and units (level 2) use pause, where 1 selects the grey image
            // and 0 the green one. Any other value keeps the default image.
            if (e.Node.Level == 0)
            {
                switch (Convert.ToInt32(e.Node.GetValue("MediaId")))
                {
                    case (int)MediaType.Baidu:
                        e.SelectImageIndex = 0;
                        break;
                    case (int)MediaType.Google:
                        e.SelectImageIndex = 1;
                        break;
                    case (int)MediaType.Sogou:
                        e.SelectImageIndex = 2;
                        break;
                    case (int)MediaType.Qihoo:
                        e.SelectImageIndex = 7;
                        break;
                        case (int)MediaType.Shenma:
                        e.SelectImageIndex = 8;
                        break;
                    default:
                        break;
                }
            }
            else if (e.Node.Level == 1)
            {
                switch (Convert.ToInt32(e.Node.GetValue("pause")))
                {
                    case 1:
                        e.SelectImageIndex = 4;
                        break;
                    case 0:
                        e.SelectImageIndex = 3;
                        break;
                    default:
                        break;
                }
            }
            else if (e.Node.Level == 2)
            {
                switch (Convert.ToInt32(e.Node.GetValue("pause")))
                {
                    case 1:
                        e.SelectImageIndex = 6;
                        break;
                    case 0:
                        e.SelectImageIndex = 5;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 窗口打开时，调用加载树上的账户数据方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FrmSelectAccount_Shown(object sender, EventArgs e)
        {
            // The media filter is built before loading starts. The designer's progress panel stays
            // visible until worker_RunWorkerCompleted hides it.
            this.InitCheckGroups();
            //异步加载账户数据
            worker.RunWorkerAsync();
        }

        private void checkAllLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            treeList.CheckAll();
        }

        private void checkNoneLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            treeList.UncheckAll();
        }

        private void buttonEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // The new text is read from e.NewValue because the editor still holds the old value
            // while EditValueChanging runs. The "all" item's -1 can land in this set but matches
            // no root.
            var hstMedias = new HashSet<int>();
            foreach (var item in this.checkList.CheckedItems)
            {
                var cItem = item as DevExpress.XtraEditors.Controls.CheckedListBoxItem;
                int mediaId = Convert.ToInt32(cItem.Value);
                hstMedias.Add(mediaId);
            }
            string stext = e.NewValue.ToString();
            foreach (TreeListNode item in this.treeList.Nodes)
            {
                // The tree's only column shows Des, so this is the text the search matches
                // against.
                string sname = item.GetDisplayText(this.treeList.GetColumnByVisibleIndex(0));
                int mediaId = Convert.ToInt32(item.GetValue("MediaId"));
                // Roots whose media is unchecked are left as they are, so they stay hidden by the
                // media filter whatever the search text.
                if (hstMedias.Contains(mediaId))
                {
                    if (string.IsNullOrEmpty(stext))
                    {
                        item.Visible = true;
                    }
                    else
                    {
                        item.Visible = sname.Contains(stext);
                    }
                }
            }
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // ListNode is reset on every click, whichever branch runs.
            listnode = new List<TreeListNode>();
            if (Flag == "del")
            {
                // In "del" mode every checked node at the third level is returned, with no
                // minimum, and the dialog closes even if none is checked.
                foreach (TreeListNode item_1 in treeList.Nodes)
                {
                    foreach (TreeListNode item_2 in item_1.Nodes)
                    {
                        foreach (TreeListNode item_3 in item_2.Nodes)
                        {
                            if (item_3.Checked == true)
                            {
                                listnode.Add(item_3);  
                            }
                        }
                    }
                }
            }
            else
            {
                if (ShowUnits)
                {
                    UnitDic = GetCheckedUnit();
                    // Every root adds an account entry, so the check looks for at least one
                    // unit across all entries.
                    if (UnitDic.Values.SelectMany(d => d.Values).All(l => l.Count == 0))
                    {
                        XtraMessageBox.Show("请选择单元", "提示", MessageBoxButtons.OK);
                        return;
                    }
                }
                else
                {
                    // Only accounts that FindAccount can match again are returned. A checked root
                    // with no match is left out, so the count can be lower than the number of
                    // checked roots.
                    SelectedList = GetCheckedList();
                    //时刻需要账户
                    if (SelectedList.Count == 0)
                    {
                        XtraMessageBox.Show("请选择账户", "提示", MessageBoxButtons.OK);
                        return;
                    }
                }
            }
            // Setting DialogResult closes the modal dialog with OK. The early returns above keep
            // it open so the user can change the selection.
            this.DialogResult = DialogResult.OK;
        }

        private Dictionary<int, Dictionary<string, List<string[]>>> GetCheckedUnit()
        {
            // Walks roots, plans and units and records only checked units; a plan's own check
            // state is ignored. With recursive checking, checking a plan checks its units, so they
            // are counted. Roots with the same media and stripped account name share one list, so
            // their units merge.
            Dictionary<int, Dictionary<string, List<string[]>>> dicUnitInfo = new Dictionary<int, Dictionary<string, List<string[]>>>();
            foreach (TreeListNode item in treeList.Nodes)
            {
                {
                    string txt = item.GetValue("Des").ToString();
                    string[] vls = txt.Split(new char[] { '[' });
                    string accname = vls.Length == 2 ? vls[0] : txt;
                    int mediaId = Convert.ToInt32(item.GetValue("MediaId"));
                    if (!dicUnitInfo.ContainsKey(mediaId))
                        dicUnitInfo.Add(mediaId, new Dictionary<string, List<string[]>>());
                    if (!dicUnitInfo[mediaId].ContainsKey(accname))
                        dicUnitInfo[mediaId].Add(accname, new List<string[]>());
                    foreach (TreeListNode item_2 in item.Nodes)
                    {
                        string planname = Convert.ToString(item_2.GetValue("Des"));
                        string planid = Convert.ToString(item_2.GetValue("Id"));
                        foreach (TreeListNode item_3 in item_2.Nodes)
                        {
                            //计划数据有缺失，应该取单元的选中状态
                            if (item_3.Checked)
                            {

                                string unitname = Convert.ToString(item_3.GetValue("Des"));
                                string unitid = Convert.ToString(item_3.GetValue("Id"));
                                dicUnitInfo[mediaId][accname].Add(new string[] { planid, planname, unitid, unitname });
                            }
                        }
                    }
                }
            }
            return dicUnitInfo;

        }

        private List<TalneVan> GetCheckedList()
        {
            // The new list is assigned to SelectedList at once, so the property is replaced even
            // before okButton_Click stores the return value. Only root nodes count: the Checked
            // state decides with check boxes on, the Selected state without them.
            SelectedList = new List<TalneVan>();
            foreach (TreeListNode item in treeList.Nodes)
            {
                var tvalue = item.GetValue("Des").ToString();
                string[] pars = tvalue.Split(new char[] { '[' });
                var accname = pars.Length==2?pars[0]:tvalue;
                int mediaId = Convert.ToInt32(item.GetValue("MediaId"));
                var addtask = false;
                if (ShowCheckBoxs)
                {
                    if (item.Checked) addtask = true;
                }
                else if (item.Selected)
                {
                    addtask = true;
                }
                if (addtask)
                {
                    TalneVan accInfo = FindAccount(mediaId, accname);
                    if (accInfo != null)
                        SelectedList.Add(accInfo);
                }
            }
            return SelectedList;
        }

        /// <summary>
        /// 获取账户
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="accname"></param>
        /// <returns></returns>
        private TalneVan FindAccount(int mediaId, string accname)
        {
            // Searches the user's accounts in order, applying the same media and channel
            // exclusions as GetDatasourceV1 but not its paused, MediaList or channel 1/5/51
            // checks. The first account with matching media id and name wins.
            foreach (var accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                //媒体如果不是百度、360、谷歌、搜狗、神马则继续
                if (accInfo.SE != (int)MediaType.Baidu && accInfo.SE != (int)MediaType.Google && accInfo.SE != (int)MediaType.Sogou && accInfo.SE != (int)MediaType.Qihoo && accInfo.SE != (int)MediaType.Shenma)
                {
                    continue;
                }
                //百度：47闭测推广,  默认过滤掉
                if (accInfo.MediaId == (int)MediaType.Baidu && accInfo.ChannelId == 47)
                {
                    continue;
                }
                //搜狗：19超链推广,  默认过滤掉
                if (accInfo.MediaId == (int)MediaType.Sogou && accInfo.ChannelId == 19)
                {
                    continue;
                }
                //神马：80频道,  默认过滤掉
                if (accInfo.MediaId == (int)MediaType.Shenma && accInfo.ChannelId == 80)
                {
                    continue;
                }
                if (accInfo.MediaId == mediaId && accInfo.Accname == accname)
                    return accInfo;
            }
            return null;
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Closing a modal dialog without setting DialogResult leaves it as Cancel, so callers
            // that test for OK don't read the selection properties.
            this.Close();
        }
        #endregion
    }
}

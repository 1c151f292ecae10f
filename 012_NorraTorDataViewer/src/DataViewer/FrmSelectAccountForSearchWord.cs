/*
 * Shows a modal dialog in which the user picks advertising accounts, or the units or keywords
 * under them, from a tree and returns the choice through public properties. When the form is first
 * shown it builds the media filter checkboxes, then a BackgroundWorker fills a flat DataTable that
 * the TreeList nests through its Id and Pid columns. With Flag not equal to "del", the rows come
 * from the current user's accounts, plus plans and units read per account when ShowPlans or
 * ShowUnits is set. With Flag equal to "del", the rows are rebuilt from the '~'-joined keys of
 * UnitDictionary. The media checkboxes and the search box hide or show top-level nodes. OK gathers
 * the checked nodes into ListNode, UnitDic or SelectedList, depending on Flag and ShowUnits.
 */
namespace NorraTor.DataViewer.DataViewer
{
    using NorraTor.Common;
    using NorraTor.DataController.AccData;
    using NorraTor.Entity;
    using NorraTor.Function;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using System.Linq;
    using NorraTor.RES;

    /// <summary>
    /// Callers set MediaList and the other options after construction and before showing the form.
    /// They read the results after the dialog returns OK.
    /// </summary>
    public class FrmSelectAccountForSearchWord : XtraForm
    {
        private ButtonEdit buttonEdit1;
        private LabelControl labelControl1;
        private HyperLinkEdit checkNoneLink;
        private HyperLinkEdit checkAllLink;
        private TreeList treeList;
        private TreeListColumn column;
        private LabelControl splitLineLabel;
        private SimpleButton cancelButton;
        private SimpleButton okButton;
        private ImageCollection imageCollection;
        private CheckedListBoxControl checkList;
        /// <summary>
        /// Display labels for the media ids offered in the filter list. InitCheckGroups looks up
        /// every id in MediaList here.
        /// </summary>
        private Dictionary<int, string> mediaDic = new Dictionary<int, string> { { 1, "百度" }, { 2, "谷歌" },{ 3, "搜狗" }, {10, "360" }, { 15, "神马" }   };
        /// <summary>
        /// Builds the tree data off the UI thread. It is started once, from the Shown handler.
        /// </summary>
        private BackgroundWorker worker = null;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private IContainer components = null;

        public FrmSelectAccountForSearchWord()
        {
            this.InitializeComponent();
            // Both default to false, so a caller that sets neither gets account nodes only.
            ShowPlans = ShowUnits = false;
            this.Shown += FrmSelectAccount_Shown;
            treeList.CustomDrawNodeImages += treeList_CustomDrawNodeImages;

            worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        /// <summary>
        /// Runs on the UI thread after worker_DoWork, so it may bind the table and touch nodes.
        /// Exceptions are logged, not thrown, which can leave the tree partly prepared.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                progressPanel1.Visible = false;
                // If DoWork threw, reading e.Result throws here and the handler's catch logs it.
                DataTable result = e.Result as DataTable;
                this.treeList.DataSource = result;
                if (treeList.Nodes.Count > 0)
                    treeList.Nodes[0].Selected = true;
                // Pre-checks accounts the caller passed in SelectedList, but only in checkbox
                // mode. Only top-level nodes are compared, because those are the account rows.
                if (SelectedList != null && SelectedList.Count > 0 && ShowCheckBoxs)
                {
                    foreach (TalneVan acc in SelectedList)
                    {
                        foreach (TreeListNode node in treeList.Nodes)
                        {
                            string strAcc = Convert.ToString(node.GetValue("Des"));
                            string[] arrAcc = strAcc.Split(new char[] { '[' });
                            string SelectedText = arrAcc.Length == 2 ? arrAcc[0] : strAcc;
                            int MediaId = Convert.ToInt32(node.GetValue("MediaId"));
                            TalneVan info = FindAccount(MediaId, SelectedText);
                            // The node's Des is Accname plus "[channel]"; the suffix is removed
                            // above, so this compares the bare account name.
                            if (acc.Accname == SelectedText && acc.MediaId == MediaId)
                            {
                                node.Checked = true;
                            }            
                        }
                    }
                }
                else if (Flag == "del")
                {
                    // In delete mode each keyword node is tagged with
                    // "mediaId~accountName~planName~keyword", the same four-part shape that
                    // TransABC splits from UnitDictionary keys. Callers that read ListNode can
                    // then recover the full path of each checked keyword.
                    foreach (TreeListNode ddd in treeList.Nodes)
                    {
                        string ddName = Convert.ToString(ddd.GetValue("Des"));
                        int ddId = Convert.ToInt32(ddd.GetValue("MediaId"));

                        foreach (TreeListNode ad in ddd.Nodes)
                        {
                            string adName = ad.GetValue("Des").ToString();

                            foreach (TreeListNode key in ad.Nodes)
                            {
                                string keyName = key.GetValue("Des").ToString();
                                key.Tag = string.Format("{0}~{1}~{2}~{3}", ddId, ddName, adName, keyName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Every tree source uses this one column set. A row leaves unused columns DBNull, for
        /// example MediaId on plan and keyword rows in delete mode.
        /// </summary>
        private DataTable GetTempTable()
        {
            DataTable dt = new DataTable
            {
                Columns = { "Pid", "Id", "Des", "MediaId","pause","accid"}
            };
            return dt;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any Flag value other than "del", including null, takes the account path.
            if (Flag != "del")
                e.Result = GetDatasourceV1();
            else
                e.Result = GetDatasourceV2();
        }

        /// <summary>
        /// Turns the flat UnitDictionary keys into media → account → plan → keyword lists. For
        /// example, the keys "1~A~P~k1" and "1~A~P~k2" give dic[1]["A"]["P"] = ["k1","k2"]. Each
        /// key needs at least four non-empty parts split on '~', and the first part must parse as
        /// an int. Only the keys are used, not the values. Repeated keywords are appended again.
        /// </summary>
        private Dictionary<int,Dictionary<string,Dictionary<string,List<string>>>> TransABC()
        {
            Dictionary<int, Dictionary<string, Dictionary<string, List<string>>>> dic = new Dictionary<int, Dictionary<string, Dictionary<string, List<string>>>>();
            foreach (var r in unitdictionary.Keys)
            {
                string[] arr = r.Split("~".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int mediaId = Convert.ToInt32(arr[0]);
                string name_a = arr[1];
                string name_d = arr[2];
                string name_k = arr[3];

                if (!dic.ContainsKey(mediaId))
                {
                    dic.Add(mediaId, new Dictionary<string, Dictionary<string, List<string>>>());
                }
                if (!dic[mediaId].ContainsKey(name_a))
                {
                    dic[mediaId].Add(name_a, new Dictionary<string, List<string>>());
                }
                if (!dic[mediaId][name_a].ContainsKey(name_d))
                {
                    dic[mediaId][name_a].Add(name_d, new List<string>());
                }
                dic[mediaId][name_a][name_d].Add(name_k);
            }
            return dic;
        }

        /// <summary>
        /// Builds a three-level table for delete mode, using ids made up from a running counter.
        /// For example, one account with one plan and two keywords gives Ids 1,2,3,4 with Pids
        /// 0,1,2,2. Only the top-level rows carry MediaId. On an exception it logs and returns
        /// whatever rows were added so far.
        /// </summary>
        private object GetDatasourceV2()
        {
            DataTable dt = GetTempTable();
            try
            {
                // Starts at 1 because Pid 0 marks the root rows, so no generated Id can collide
                // with it.
                int tempId = 1;
                Dictionary<int, Dictionary<string, Dictionary<string, List<string>>>> dic = TransABC();
                foreach (int m in dic.Keys)
                {
                    foreach (string a in dic[m].Keys)
                    {
                        DataRow r_1 = dt.NewRow();
                        r_1["Pid"] = 0;
                        r_1["Id"] = tempId;
                        r_1["Des"] = a;
                        r_1["MediaId"] = m;
                        dt.Rows.Add(r_1);
                        tempId++;
                        foreach (string d in dic[m][a].Keys)
                        {
                            DataRow r_2 = dt.NewRow();
                            r_2["Pid"] = r_1["Id"];
                            r_2["Id"] = tempId;
                            r_2["Des"] = d;
                            r_2["pause"] = 0;
                            dt.Rows.Add(r_2);
                            tempId++;

                            List<string> keywords = dic[m][a][d];
                            foreach (string k in keywords)
                            {
                                DataRow r_3 = dt.NewRow();
                                r_3["Pid"] = r_2["Id"];
                                r_3["Id"] = tempId;
                                r_3["Des"] = k;
                                r_3["pause"] = 0;
                                dt.Rows.Add(r_3);
                                tempId++;
                            }
                        }
                    }
                }
            }
            catch (System.Exception x)
            { 
                CLLog.Error(x.Message, x);
            }
            return dt;
        }

        /// <summary>
        /// Builds the account tree from the current user's accounts. A top-level row uses Accid as
        /// its Id. A plan row points to its account through Pid = Accid and uses src1 as its Id. A
        /// unit row uses Pid = src1, so it nests under its plan row. Plans and units are read with
        /// one query per account.
        /// </summary>
        private DataTable GetDatasourceV1()
        {
            DataTable dt = GetTempTable();
            try
            {
                AGAccDBCommand dbComment = new AGAccDBCommand();
                foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    //过滤暂停状态的账户
                    if (item.IsPaused && !ShowPaused)
                        continue;
                    //过滤dap账户
                    if (item.SE != (int)MediaType.Baidu && item.SE != (int)MediaType.Google && item.SE != (int)MediaType.Sogou && item.SE != (int)MediaType.Qihoo && item.SE != (int)MediaType.Shenma)
                        continue;
                    // MediaList must be non-null here. Otherwise the exception is logged and the
                    // tree stays empty.
                    if (!MediaList.Contains(item.MediaId))
                        continue;
                    //避免百度推广网站推广客户选中
                    if (item.MediaId == (int)MediaType.Baidu && item.ChannelId == 47)
                        continue;
                    //避免搜狗网站搜索客户选中
                    if (item.MediaId == (int)MediaType.Sogou && item.ChannelId == 19)
                        continue;
                    //避免神马展示客户选中
                    if (item.MediaId == (int)MediaType.Shenma && item.ChannelId == 80)
                        continue;
                    // Only these channel ids become tree rows. Channel 80 can pass only for media
                    // other than the one excluded just above.
                    if (item.ChannelId == 1 || item.ChannelId == 5 
                        || item.ChannelId == 51 || item.ChannelId == 80)
                    {
                        DataRow parentRow = dt.NewRow();
                        parentRow["Pid"] = 0;
                        parentRow["Id"] = item.Accid;
                        parentRow["MediaId"] = item.MediaId;
                        // The "[channel]" suffix is display text only. Each reader splits it off
                        // at '[' before matching account names.
                        parentRow["Des"] = item.Accname + "[" + item.ChannelName + "]";
                        parentRow["accid"] = item.Accid;
                        dt.Rows.Add(parentRow);

                        if (ShowPlans)
                        {
                            // Only non-null tables are read. A null plan or unit table adds no
                            // child rows for that account.
                            DataTable dtPlans = dbComment.GetPlanTable(item.Accid);
                            if (dtPlans != null)
                            {
                                foreach (DataRow row in dtPlans.Rows)
                                {
                                    DataRow childRow = dt.NewRow();
                                    childRow["Pid"] = item.Accid;
                                    childRow["Id"] = row["src1"];
                                    childRow["Des"] = row["des1"];
                                    childRow["pause"] = row["pause"];
                                    dt.Rows.Add(childRow);
                                }
                            }
                        }
                        if (ShowUnits)
                        {
                            DataTable dtUnits = dbComment.GetUnitTable(item.Accid);
                            if (dtUnits != null)
                            {
                                foreach (DataRow row in dtUnits.Rows)
                                {
                                    DataRow childRow = dt.NewRow();
                                    childRow["Pid"] = row["src1"];
                                    childRow["Id"] = row["src2"];
                                    childRow["Des"] = row["des2"];
                                    childRow["pause"] = row["pause"];
                                    dt.Rows.Add(childRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                CLLog.Error(x.Message, x);
            }
            return dt;
        }

        /// <summary>
        /// Replaces the designer's placeholder items with a "select all" item whose value is -1,
        /// followed by one item per MediaList id. All items start checked.
        /// </summary>
        private void InitCheckGroups()
        {
            checkList.Items.Clear();
            checkList.Items.Add(-1, "全部媒体", CheckState.Checked, true);
            foreach (int mediaId in MediaList)
            {
                // Every MediaList id must be a key in mediaDic, or this throws
                // KeyNotFoundException. The ItemCheck handler is
                // attached after the items are added, so adding them does not fire filtering.
                checkList.Items.Add(mediaId, mediaDic[mediaId], CheckState.Checked, true);
            }
            checkList.ItemCheck += checkList_ItemCheck;
        }

        /// <summary>
        /// Keeps the "all" item and the media items consistent, then reapplies the media and
        /// keyword filters to the top-level nodes. The handler detaches itself first, because
        /// CheckAll, UnCheckAll and setting item 0's state would fire ItemCheck again and recurse.
        /// It is reattached at the end.
        /// </summary>
        private void checkList_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            checkList.ItemCheck -= checkList_ItemCheck;
            int mediaId = Convert.ToInt32((checkList.Items[e.Index] as ListBoxItem).Value);
            CheckState state = e.State;
            if (mediaId == -1)
            {
                if (state == CheckState.Checked)
                    checkList.CheckAll();
                else
                    checkList.UnCheckAll();
            }
            else
            {
                // Counts checked media items, those with value > 0, to decide whether "all" should
                // show as checked. For example, with MediaList [1,3] and item 3 unchecked, count
                // is 1, not 2, so "all" is unchecked.
                int count = 0;
                foreach (CheckedListBoxItem item in checkList.Items)
                {
                    if (Convert.ToInt32((item as ListBoxItem).Value) > 0 && item.CheckState == CheckState.Checked)
                    {
                        count++;
                    }
                }
                checkList.Items[0].CheckState = count == MediaList.Count ? CheckState.Checked : CheckState.Unchecked;
            }
            // Collects the checked media ids, leaving out the -1 "all" marker. A node's visibility
            // is based only on this set.
            HashSet<int> hash = new HashSet<int>();
            foreach (CheckedListBoxItem item in checkList.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    int id = Convert.ToInt32((item as ListBoxItem).Value);
                    if (id == -1)
                        continue;
                    hash.Add(id);
                }
            }
            string keyword = buttonEdit1.Text;
            // Only top-level account nodes are shown or hidden. Their children follow their
            // parent.
            foreach (TreeListNode node in treeList.Nodes)
            {
                var medid = Convert.ToInt32(node.GetValue("MediaId"));
                node.Visible = hash.Contains(medid);
                if (!string.IsNullOrEmpty(keyword))
                {
                    string k = node.GetValue("Des").ToString();
                    // string.Contains is case-sensitive and ordinal, so the keyword must match the
                    // display text exactly.
                    if (!k.Contains(keyword))
                    {
                        node.Visible = false;
                    }
                }
            }
            checkList.ItemCheck += checkList_ItemCheck;
        }

        /// <summary>
        /// Picks an icon by tree depth. Level 0 uses the account's media. Levels 1 and 2 use the
        /// pause flag, where 0 and 1 select a pair of images. The indices refer to the order set in
        /// imageCollection. Other values leave the default image.
        /// </summary>
        private void treeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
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
        /// The filter list is built before loading begins, so MediaList must be set before the form
        /// is shown.
        /// </summary>
        private void FrmSelectAccount_Shown(object sender, EventArgs e)
        {
            InitCheckGroups();
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// AllowRecursiveNodeChecking is on in the designer, so checking a node also checks its
        /// descendants.
        /// </summary>
        private void checkAllLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            treeList.CheckAll();
        }

        private void checkNoneLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            treeList.UncheckAll();
        }

        /// <summary>
        /// Uses e.NewValue because the editor's Text still holds the old value while
        /// EditValueChanging runs. Nodes whose media is unchecked are left as they are. Those nodes
        /// stay hidden by checkList_ItemCheck and are not shown again here.
        /// </summary>
        private void buttonEdit1_EditValueChanging(object sender, ChangingEventArgs e)
        {
            HashSet<int> hash = new HashSet<int>();
            foreach (CheckedListBoxItem item in checkList.CheckedItems)
            {
                int mediaId = Convert.ToInt32((item as ListBoxItem).Value);
                hash.Add(mediaId);
            }
            // Throws if NewValue is null, since ToString is called on it directly.
            string keyword = e.NewValue.ToString();
            foreach (TreeListNode r in treeList.Nodes)
            {
                // The first visible column is the Des column, so this matches against the account
                // text including its "[channel]" suffix.
                string text = r.GetDisplayText(treeList.GetColumnByVisibleIndex(0));
                var mediaId = Convert.ToInt32(r.GetValue("MediaId"));
                if (hash.Contains(mediaId))
                {
                    if (string.IsNullOrEmpty(keyword))
                    {
                        r.Visible = true;
                    }
                    else
                    {
                        r.Visible = text.Contains(keyword);
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the result for the current mode. When nothing is selected in unit or account
        /// mode, it shows a message and returns without setting DialogResult, so the dialog stays
        /// open. Setting DialogResult to OK closes a modally shown form.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            listnode = new List<TreeListNode>();
            if (Flag == "del")
            {
                // Delete mode collects only checked third-level keyword nodes. Their Tag strings
                // were set in worker_RunWorkerCompleted.
                foreach (TreeListNode ddd in treeList.Nodes)
                {
                    foreach (TreeListNode ad in ddd.Nodes)
                    {
                        foreach (TreeListNode key in ad.Nodes)
                        {
                            if (key.Checked == true)
                            {
                                listnode.Add(key);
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
                    if (UnitDic.Count == 0)
                    {
                        XtraMessageBox.Show("请选择单元", "提示", MessageBoxButtons.OK);
                        return;
                    }
                }
                else
                {
                    SelectedList = GetCheckedList();
                    if (SelectedList.Count == 0)
                    {
                        XtraMessageBox.Show("请选择账户", "提示", MessageBoxButtons.OK);
                        return;
                    }
                }
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Groups checked unit nodes as media → account name → arrays of [planId, planName, unitId,
        /// unitName]. Only third-level nodes (account → plan → unit) are read. Every top-level node
        /// gets a media entry and an account entry, even when none of its units is checked.
        /// </summary>
        private Dictionary<int, Dictionary<string, List<string[]>>> GetCheckedUnit()
        {
            Dictionary<int, Dictionary<string, List<string[]>>> dic = new Dictionary<int, Dictionary<string, List<string[]>>>();
            foreach (TreeListNode pnode in treeList.Nodes)
            {
                string strAcc = pnode.GetValue("Des").ToString();
                string[] arrAcc = strAcc.Split(new char[] { '[' });
                // Removes the "[channel]" suffix. If the text does not split into exactly two
                // parts, the whole text is kept.
                string AccuName = arrAcc.Length == 2 ? arrAcc[0] : strAcc;


                int MediaId = Convert.ToInt32(pnode.GetValue("MediaId"));
                if (!dic.ContainsKey(MediaId))
                {
                    dic.Add(MediaId, new Dictionary<string, List<string[]>>());
                }
                if (!dic[MediaId].ContainsKey(AccuName))
                {
                    dic[MediaId].Add(AccuName, new List<string[]>());
                }
                foreach (TreeListNode node in pnode.Nodes)
                {
                    string SID = Convert.ToString(node.GetValue("Des"));
                    string SUNITID = Convert.ToString(node.GetValue("Id"));
                        foreach (TreeListNode unitnode in node.Nodes)
                        {
                            if (unitnode.Checked)
                            {
                                string UNITNAME = Convert.ToString(unitnode.GetValue("Des"));
                                string UNITID = Convert.ToString(unitnode.GetValue("Id"));
                                dic[MediaId][AccuName].Add(new string[] { SUNITID, SID, UNITID, UNITNAME });
                            }
                        }

                }
            }
            return dic;
        }

        /// <summary>
        /// Returns the top-level nodes that are checked in checkbox mode, or selected otherwise, as
        /// account objects. As a side effect it replaces the SelectedList field. Nodes whose name
        /// and media match no account are skipped.
        /// </summary>
        private List<TalneVan> GetCheckedList()
        {
            SelectedList = new List<TalneVan>();

            foreach (TreeListNode node in treeList.Nodes)
            {
                string strAcc = node.GetValue("Des").ToString();
                string[] arrAcc = strAcc.Split(new char[] { '[' });
                string accName = arrAcc.Length == 2 ? arrAcc[0] : strAcc;
                
                int MediaId = Convert.ToInt32(node.GetValue("MediaId"));
                bool needAdd = false;
                if (ShowCheckBoxs)
                {
                    if (node.Checked)
                        needAdd = true;
                }
                else
                {
                    if (node.Selected)
                    {
                        needAdd = true;
                    }

                }
                if (needAdd)
                {
                    TalneVan info = FindAccount(MediaId, accName);
                    if (info != null)
                        SelectedList.Add(info);
                }
            }
            return SelectedList;
        }

        /// <summary>
        /// Looks up the first account of the current user with this media id and exact name. It
        /// applies the same media and channel exclusions as GetDatasourceV1, but not the paused,
        /// MediaList or channel-id filters. Returns null when nothing matches.
        /// </summary>
        private TalneVan FindAccount(int mediaId, string accname)
        {
            foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                //过滤dap账户
                if (item.SE != (int)MediaType.Baidu && item.SE != (int)MediaType.Google && item.SE != (int)MediaType.Sogou && item.SE != (int)MediaType.Qihoo && item.SE != (int)MediaType.Shenma)
                    continue;
                //避免百度推广网站推广客户选中
                if (item.MediaId == (int)MediaType.Baidu && item.ChannelId == 47)
                    continue;
                //避免搜狗网站搜索客户选中
                if (item.MediaId == (int)MediaType.Sogou && item.ChannelId == 19)
                    continue;
                //避免神马展示客户选中
                if (item.MediaId == (int)MediaType.Shenma && item.ChannelId == 80)
                    continue;
                if (item.MediaId == mediaId && item.Accname == accname)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Closes without setting DialogResult, so a modal caller sees Cancel and the result
        /// properties keep whatever they held.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// components owns the imageCollection created with it, so disposing the container releases
        /// the images as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The tree nests rows through KeyFieldName "Id" and ParentFieldName "Pid"
        /// and takes node icons from imageCollection. The checkList items added here are cleared by
        /// InitCheckGroups when the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectAccountForSearchWord));
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkNoneLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.checkAllLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.column = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.splitLineLabel = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkList)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit1.Location = new System.Drawing.Point(528, 7);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::NorraTor.DataViewer.Properties.Resources.searchButtonEdit_Properties_Search, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.buttonEdit1.Properties.NullValuePrompt = "请输入关键词搜索";
            this.buttonEdit1.Size = new System.Drawing.Size(143, 28);
            this.buttonEdit1.TabIndex = 23;
            this.buttonEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.buttonEdit1_EditValueChanging);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 17);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "显示：";
            // 
            // checkNoneLink
            // 
            this.checkNoneLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkNoneLink.EditValue = "取消全选";
            this.checkNoneLink.Location = new System.Drawing.Point(563, 74);
            this.checkNoneLink.Name = "checkNoneLink";
            this.checkNoneLink.Properties.AllowFocused = false;
            this.checkNoneLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkNoneLink.Properties.Appearance.Options.UseFont = true;
            this.checkNoneLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkNoneLink.Size = new System.Drawing.Size(92, 32);
            this.checkNoneLink.TabIndex = 26;
            this.checkNoneLink.Tag = "none";
            this.checkNoneLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.checkNoneLink_OpenLink);
            // 
            // checkAllLink
            // 
            this.checkAllLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAllLink.EditValue = "全部选中";
            this.checkAllLink.Location = new System.Drawing.Point(563, 44);
            this.checkAllLink.Name = "checkAllLink";
            this.checkAllLink.Properties.AllowFocused = false;
            this.checkAllLink.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkAllLink.Properties.Appearance.Options.UseFont = true;
            this.checkAllLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkAllLink.Size = new System.Drawing.Size(108, 32);
            this.checkAllLink.TabIndex = 25;
            this.checkAllLink.Tag = "all";
            this.checkAllLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.checkAllLink_OpenLink);
            // 
            // treeList
            // 
            this.treeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeList.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeList.Appearance.Row.Options.UseFont = true;
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.column});
            this.treeList.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.treeList.KeyFieldName = "Id";
            this.treeList.Location = new System.Drawing.Point(12, 53);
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
            this.treeList.ParentFieldName = "Pid";
            this.treeList.PreviewFieldName = "Des";
            this.treeList.SelectImageList = this.imageCollection;
            this.treeList.Size = new System.Drawing.Size(519, 253);
            this.treeList.TabIndex = 24;
            // 
            // column
            // 
            this.column.Caption = "Des";
            this.column.FieldName = "Des";
            this.column.MinWidth = 65;
            this.column.Name = "column";
            this.column.Visible = true;
            this.column.VisibleIndex = 0;
            this.column.Width = 92;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "baidu.png");
            this.imageCollection.Images.SetKeyName(1, "google.png");
            this.imageCollection.Images.SetKeyName(2, "sogou.png");
            this.imageCollection.Images.SetKeyName(3, "plan_green.png");
            this.imageCollection.Images.SetKeyName(4, "plan_grey.png");
            this.imageCollection.Images.SetKeyName(5, "unit_green.png");
            this.imageCollection.Images.SetKeyName(6, "unit_grey.png");
            this.imageCollection.Images.SetKeyName(7, "qihoo.png");
            this.imageCollection.Images.SetKeyName(8, "shenma.png");
            // 
            // splitLineLabel
            // 
            this.splitLineLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitLineLabel.Appearance.BackColor = System.Drawing.Color.DarkGray;
            this.splitLineLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.splitLineLabel.Location = new System.Drawing.Point(-1, 319);
            this.splitLineLabel.Name = "splitLineLabel";
            this.splitLineLabel.Size = new System.Drawing.Size(687, 1);
            this.splitLineLabel.TabIndex = 27;
            
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Appearance.Options.UseFont = true;
            this.cancelButton.Location = new System.Drawing.Point(596, 347);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 29;
            this.cancelButton.Text = "取消";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Appearance.Options.UseFont = true;
            this.okButton.Location = new System.Drawing.Point(484, 347);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 28;
            this.okButton.Text = "确定";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // checkList
            // 
            this.checkList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkList.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkList.Appearance.Options.UseFont = true;
            this.checkList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkList.CheckOnClick = true;
            this.checkList.HorzScrollStep = 1;
            this.checkList.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "全部媒体"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "百度"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "360"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "搜狗"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "谷歌账户")});
            this.checkList.Location = new System.Drawing.Point(72, 11);
            this.checkList.MultiColumn = true;
            this.checkList.Name = "checkList";
            this.checkList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.checkList.Size = new System.Drawing.Size(450, 36);
            this.checkList.TabIndex = 200;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.progressPanel1.Caption = "请稍等";
            this.progressPanel1.Description = "正在加载 ...";
            this.progressPanel1.Location = new System.Drawing.Point(202, 126);
            this.progressPanel1.LookAndFeel.SkinName = "VS2010";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(124, 66);
            this.progressPanel1.TabIndex = 31;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // FrmSelectAccountForSearchWord
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(688, 394);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.checkList);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.splitLineLabel);
            this.Controls.Add(this.checkNoneLink);
            this.Controls.Add(this.checkAllLink);
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSelectAccountForSearchWord";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "账户树";
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNoneLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Backing fields for the public options and results below.
        /// </summary>
        private string flag;
        private List<TalneVan> selectedList;
        private List<int> mediaList;
        private bool showPlans;
        private bool showUnits;
        /// <summary>
        /// Result of GetCheckedUnit, set only when OK is pressed in unit mode.
        /// </summary>
        private Dictionary<int, Dictionary<string, List<string[]>>> unitDic;
        /// <summary>
        /// Shows or hides both the tree checkboxes and the check-all/check-none links. In
        /// non-checkbox mode, OK uses the selected node instead of the checked ones.
        /// </summary>
        public bool ShowCheckBoxs
        {
            get
            {
                return treeList.OptionsView.ShowCheckBoxes;
            }
            set
            {
                treeList.OptionsView.ShowCheckBoxes = value;
                checkAllLink.Visible = checkNoneLink.Visible = value;
            }
        }

        /// <summary>
        /// The value "del" switches both loading and OK handling to the keyword-deletion tree. Any
        /// other value uses the account tree.
        /// </summary>
        public string Flag { get => flag; set => flag = value; }

        /// <summary>
        /// When false, paused accounts are left out of the account tree.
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

        /// <summary>
        /// Input: accounts to pre-check. Output: the accounts chosen on OK.
        /// </summary>
        public List<TalneVan> SelectedList { get => selectedList; set => selectedList = value; }

        /// <summary>
        /// Media ids offered in the filter list and allowed in the account tree. It must be set
        /// before the form is shown.
        /// </summary>
        public List<int> MediaList { get => mediaList; set => mediaList = value; }

        public bool ShowPlans { get => showPlans; set => showPlans = value; }

        public bool ShowUnits { get => showUnits; set => showUnits = value; }

        public Dictionary<int, Dictionary<string, List<string[]>>> UnitDic { get => unitDic; set => unitDic = value; }

        /// <summary>
        /// Checked keyword nodes from delete mode, each carrying the path Tag set after loading.
        /// </summary>
        public List<TreeListNode> ListNode
        {
            get
            {
                return listnode;
            }

            set
            {
                listnode = value;
            }
        }

        public Dictionary<int, List<string>> AccnameList
        {
            get
            {
                return accnamelist;
            }

            set
            {
                accnamelist = value;
            }
        }

        public Dictionary<string, string> PlanDictionary
        {
            get
            {
                return plandictionary;
            }

            set
            {
                plandictionary = value;
            }
        }

        /// <summary>
        /// Delete-mode input. The tree is built from its keys, each "mediaId~account~plan~keyword".
        /// </summary>
        public Dictionary<string, string> UnitDictionary
        {
            get
            {
                return unitdictionary;
            }

            set
            {
                unitdictionary = value;
            }
        }

        /// <summary>
        /// Paused accounts are hidden unless a caller sets ShowPaused.
        /// </summary>
        private bool showPaused = false;
        /// <summary>
        /// Null until OK is pressed. Then a new list is created for every mode, and it is filled
        /// only in delete mode.
        /// </summary>
        private List<TreeListNode> listnode = null;
        private Dictionary<int, List<string>> accnamelist = null;
        private Dictionary<string, string> plandictionary = null;
        private Dictionary<string, string> unitdictionary = null;
    }
}

/*
 * Implements the optimization-group screen. A left grid lists the groups loaded through
 * baseSEMOptimizing. For the focused group, a tabbed pair of keyword and creative grids and a
 * parameter editor (oPtSetControl) fill the right side. RunInit reloads everything through a
 * BackgroundWorker: its progress callback resets the grids on the UI thread while Init fetches the
 * group table in the background, and its completion binds that table and focuses the first row.
 * Focusing a group goes through griduname_FocusedRowChanged to selectUName, which clears both
 * binding lists, refetches the group's keywords and creatives, and takes its parameters from a
 * per-uid cache. Add, delete, batch-import and rename actions work through dialogs, then either
 * patch local data or call RunInit again; export runs on a separate STA thread that writes both
 * lists into a two-sheet workbook.
 */
#region 引用名称空间
using System;
using System.Windows.Forms;

using System.IO;
using System.Data;
using DevExpress.XtraTreeList.Nodes;
using System.Threading;

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using SpreadsheetGear;
using System.Diagnostics;
using System.Xml.Serialization;
using NorraTor.Function;
using DevExpress.XtraTab;
using NorraTor.Entity;
using SEAPICommons.common;
using NorraTor.RENTETIX;
using NorraTor.Common;
using DevExpress.XtraGrid.Views.Base;
using SEAPICommons.API.baiduV3;
using SEAPICommons.API.google;
using SEAPICommons.API.qihoo;
using SEAPICommons.API.shenma;
using SEAPICommons.API.sogou;
using FennoRix.Entity;
using NorraTor.DataViewer.DataViewer;
using NorraTor.DataController.SEMTool;
using NorraTor.DataViewer.DataViewer.SEMTool.Opt;
using DevExpress.XtraBars;
#endregion
namespace NorraTor.DataViewer.SEMTool.Opt
{
    public partial class SEMOptimizing : NorraTor.Controls.BaseOperationControl
    {
        /// <summary>
        /// Keyed by group uid. taskGetData recreates it on every group change, so it holds at most
        /// the focused group's entry, and KwdAddOperate swaps that entry after an add or delete.
        /// </summary>
        Dictionary<int, List<AGDescription>> DicKw = null;// 存储优化组下的关键词、创意
        /// <summary>
        /// Same shape as DicKw but for creatives; taskGetData rebuilds it and CreavAddOperate
        /// refreshes it.
        /// </summary>
        Dictionary<int, List<AGDescription>> DicC = null;
        /// <summary>
        /// Cache of parameter lists per group uid. selectUName fills it lazily and Init empties it
        /// on each reload, so switching back to a group reuses the stored list instead of querying
        /// again.
        /// </summary>
        Dictionary<int, List<AGOptimizing>> bufferOptParameter = null;
        /// <summary>
        /// Group table returned by GetAllOpt. Its rows carry uid, uname and the UnameChecked flag,
        /// which btn_del_Click reads and btn_add_Click writes as "0".
        /// </summary>
        DataTable dtuname = null;
        /// <summary>
        /// Binding list shown in gridkwd. initGridKW replaces it on each reload, getData clears it
        /// before each refill, and exportData and KwdBeforeDelOperate read it.
        /// </summary>
        BindingList<AGDescription> dataSourceKeyword = null;
        /// <summary>
        /// Creative counterpart bound to gridcrev, with the same lifecycle as dataSourceKeyword.
        /// </summary>
        BindingList<AGDescription> dataSourceCreative = null;
        /// <summary>
        /// Lookups built from the visible list just before a delete dialog opens. AccnameList maps
        /// a media id to its distinct account names; the plan and unit maps are keyed by "~"-joined
        /// paths, described at KwdBeforeDelOperate.
        /// </summary>
        Dictionary<int, List<string>> AccnameList = null;
        Dictionary<string, string> PlanDictionary = null;
        Dictionary<string, string> UnitDictionary = null;
        /// <summary>
        /// KwdList and CreavList map a full keyword or creative path to the extra values the delete
        /// dialog needs.
        /// </summary>
        Dictionary<string, List<string>> KwdList = null;
        Dictionary<string, List<string>> CreavList = null;
        /// <summary>
        /// Service wrapper for every group read and write on this screen: listing, delete, rename,
        /// keyword and creative data, and parameter data.
        /// </summary>
        BaseSEMOptimizing baseSEMOptimizing = new BaseSEMOptimizing();
        /// <summary>
        /// Export thread started by btnsave_ControlSelected; CloseThread aborts it only if one was
        /// created.
        /// </summary>
        private Thread workThread = null;
        public SEMOptimizing()
        {
            // Designer setup must come first, because every handler wired below targets controls
            // it creates.
            InitializeComponent();

            BindFilterEvent();   

            // Releasing the right button on a focused group row opens the rename popup. Focus
            // changes drive the data refresh for the newly focused group.
            gridunameView.MouseUp += new System.Windows.Forms.MouseEventHandler(gridunameView_MouseUp);
            gridunameView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(griduname_FocusedRowChanged);

            // The reload worker is built here rather than in the designer. ReportProgress throws
            // unless WorkerReportsProgress is true, and RunInit relies on that progress call to
            // reset the UI before loading.
            initworker = new System.ComponentModel.BackgroundWorker();
            this.initworker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.initworker_DoWork);
            this.initworker.WorkerReportsProgress = true;
            this.initworker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.initworker_RunWorkerCompleted);
            this.initworker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(initworker_ProgressChanged);

            btn_add.Click += new EventHandler(btn_add_Click);
            btn_del.Click += new EventHandler(btn_del_Click);
            btn_batchadd.Click += new EventHandler(btn_batchadd_Click);
        }

        /// <summary>
        /// Batch import is a chain of modal dialogs, and any of them can stop it: pick the data,
        /// confirm creating missing groups, check existing material, confirm overlaps, then perform
        /// the add and show the results.
        /// </summary>
        void btn_batchadd_Click(object sender, EventArgs e)
        {
            // 1 means keywords and 2 means creatives. This value flows into FrmImprtGroup,
            // FrmOptProgress and the table builders, which all switch on the same two values.
            int optType=tabData.SelectedTabPage == keyword ? 1 : 2;

            FrmImprtGroup frm = new FrmImprtGroup(optType);            
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var datas = frm.Datas;
                // Name-to-uid map of the groups already loaded; an imported name missing from it
                // counts as a new group. When names repeat, a name resolves to the first uid,
                // because GetDtDic_KEYNAME keeps the first.
                var dicLst = GetDtDic_KEYNAME();
                var optNames = new List<string>();
                foreach (var item in datas.Keys)
                {//优化组下的关键词Dictionary Key=优化组名，Value=关键词集合(AGDescription)
                    if (!dicLst.ContainsKey(item))
                    {//存在不存在的优化组                        
                        optNames.Add(item);
                    }
                }
                // goAhead becomes false as soon as the user cancels a step or the check fails,
                // which skips every later step.
                bool goAhead = true;
                FrmNewGroup frmNewGroup;
                if (optNames.Count > 0)
                {
                    frmNewGroup = new FrmNewGroup(optNames);
                    if (frmNewGroup.ShowDialog() != DialogResult.OK)
                    {//不创建优化组
                        goAhead = false;
                    }
                }
                FrmOptProgress frmProgress;
                if (goAhead)
                {//调用接口

                    // Mode 1 only checks the material. Its ExistedLists holds entries that are
                    // already present, and those must be confirmed before mode 2 runs.
                    frmProgress = new FrmOptProgress(datas, dicLst, optType, 1);
                    frmProgress.Text = "检查物料";
                    if (frmProgress.ShowDialog() == System.Windows.Forms.DialogResult.OK)//开始待检查物料
                    {
                        var existedList = frmProgress.ExistedLists;
                        // Only a non-empty existing list needs confirmation; when there is none,
                        // the add proceeds directly.
                        if (existedList != null && existedList.Count > 0)
                        {//如果有已存在的，则 打开提示窗口
                            var vResultDT = TransToKeywordTable(existedList, optType);
                            FrmExistOpt frmExist = new FrmExistOpt()
                            {
                                Datasource = vResultDT
                            };
                            // Cancelling the overlap dialog stops the add.
                            if (frmExist.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            {
                                goAhead = false;
                            }

                        }
                    }
                    else
                    {
                        // A non-OK check result stops the import. An error message appears only
                        // when the progress form supplied one, so a plain cancel stays silent.
                        goAhead = false;

                        if (!string.IsNullOrEmpty(frmProgress.Errmsg))
                        {
                            XtraMessageBox.Show(frmProgress.Errmsg, "出错", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }

                    //执行开始新增优化组
                    if (goAhead)
                    {
                        // Mode 2 performs the add with the same inputs. BatchDatas returns every
                        // entry with its per-item Result for the summary table.
                        frmProgress = new FrmOptProgress(datas, dicLst, optType, 2);
                        if (frmProgress.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {//开始待添加优化组
                            var results = frmProgress.BatchDatas;
                            var resultDT = TransToResultTable(results, optType);
                            FrmExistOpt frmExist = new FrmExistOpt();
                            //不显示创建完成按钮
                            frmExist.LabelVisible = false;
                            frmExist.Text = "结果";
                            frmExist.Datasource = resultDT;
                            frmExist.ShowDialog();

                            // The reload starts only after the result dialog closes. RunInit
                            // returns at once, and the grids refill when the worker completes.
                            RunInit();

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(frmProgress.Errmsg))
                            {
                                XtraMessageBox.Show(frmProgress.Errmsg, "出错", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flattens the per-group result lists into one DataTable for display, one row per entry.
        /// Columns come from GetTemplateTable with the extra 结果 column, so every column name
        /// assigned below must exist there, or the DataRow indexer throws.
        /// </summary>
        private DataTable TransToResultTable(Dictionary<string, List<AGDescription>> datas, int opType)
        {
            var vResult = GetTemplateTable(opType,true);
            var accDic = GetAccDic();
            foreach (var item in datas.Keys)
            {
                var lst = datas[item];

                foreach (var keys in lst)
                {
                    var vrw = vResult.NewRow();
                    // Keyword rows take plan, unit and keyword from Des1 to Des3. Creative rows
                    // also fill the ID and take the two description lines from Des4 and Des5. Any
                    // other opType sets only the 结果 cell.
                    if (opType == 1)
                    {
                        vrw["账户"] =keys.AccName;
                        vrw["媒体"] = GetmediaName(keys.MediaId);
                        vrw["优化组"] = keys.Uname;
                        vrw["计划"] = keys.Des1;
                        vrw["单元"] = keys.Des2;
                        vrw["关键词"] = keys.Des3;
                    }
                    else if (opType == 2)
                    {
                        vrw["优化组"] = keys.Uname;
                        vrw["创意ID"] = keys.Seid;
                        vrw["账户"] = keys.AccName;
                        vrw["媒体"] = GetmediaName(keys.MediaId);
                        vrw["计划"] = keys.Des1;
                        vrw["单元"] = keys.Des2;
                        vrw["创意标题"] =keys.Des3;
                        vrw["创意描述第一行"] = keys.Des4;
                        vrw["创意描述第二行"] = keys.Des5;
                    }
                    vrw["结果"] = keys.Result;
                    vResult.Rows.Add(vrw);
                }
            }
            return vResult;
        }
        /// <summary>
        /// Maps a media id to the Chinese display name used in the check and result tables. Only
        /// the Baidu, Qihoo, Sogou and Shenma ids are matched; any other id yields an empty string.
        /// </summary>
        private object GetmediaName(int mediaId)
        {
            string retVal=string.Empty;

            if (mediaId == (int)MediaType.Baidu)
            {
                retVal = "百度";
            }
            else if (mediaId == (int)MediaType.Qihoo)
            {
                retVal = "360";
            }
            else if (mediaId == (int)MediaType.Sogou)
            {
                retVal = "搜狗";
            }
            else if (mediaId == (int)MediaType.Shenma)
            {
                retVal = "神马";
            }
            return retVal;
        }

        /// <summary>
        /// Indexes the current user's accounts by Accid, keeping the first account when an id
        /// repeats. TransToKeywordTable uses it to turn an Accid into an account name.
        /// </summary>
        private Dictionary<int, TalneVan> GetAccDic()
        {
            var accs=UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            Dictionary<int, TalneVan> accDic = new Dictionary<int, TalneVan>();
            foreach (var acc in accs)
            {
                if(!accDic.ContainsKey(acc.Accid)){
                    accDic.Add(acc.Accid, acc);
                }
            }
            return accDic;
        }

        /// <summary>
        /// Builds the empty column layout shared by the check and result tables: six columns for
        /// keywords (type 1), nine for creatives (type 2), and none for other types.
        /// </summary>
        private DataTable GetTemplateTable(int type,bool isResult)
        {
            var dt = new DataTable();
            if (type == 1)
            {
                dt.Columns.Add("优化组");
                dt.Columns.Add("媒体");
                dt.Columns.Add("账户");
                dt.Columns.Add("计划");
                dt.Columns.Add("单元");
                dt.Columns.Add("关键词");
            }
            else if (type == 2)
            {
                dt.Columns.Add("优化组");
                dt.Columns.Add("媒体");
                dt.Columns.Add("创意ID");
                dt.Columns.Add("账户");
                dt.Columns.Add("计划");
                dt.Columns.Add("单元");
                dt.Columns.Add("创意标题");
                dt.Columns.Add("创意描述第一行");
                dt.Columns.Add("创意描述第二行");
            }
            
            // 结果 is appended after the data columns, only for the result table.
            if (isResult) dt.Columns.Add("结果");
            return dt;
        }

        /// <summary>
        /// Builds the table of already-existing entries shown before the add proceeds. Unlike
        /// TransToResultTable, it looks account names up by Accid, so each item's Accid must be
        /// among the current user's accounts or the indexer throws KeyNotFoundException.
        /// </summary>
        private DataTable TransToKeywordTable(List<AGDescription> existedList,int opType)
        {
            var uNameDic = GetDtDic();
            var accDic = GetAccDic();
            var dt = GetTemplateTable(opType,false);


            if (opType == 1)
            {
                foreach (var item in existedList)
                {
                    var vrw = dt.NewRow();
                    vrw["账户"] = accDic[item.Accid].Accname;
                    vrw["媒体"] = GetmediaName(item.MediaId);
                    vrw["优化组"] = item.Uname;
                    vrw["计划"] = item.Des1;
                    vrw["单元"] = item.Des2;
                    vrw["关键词"] = item.Des3;
                    dt.Rows.Add(vrw);
                }
            }
            else if (opType == 2)
            {
                foreach (var item in existedList)
                {
                    var vrw = dt.NewRow();
                    vrw["优化组"] = item.Uname;
                    vrw["媒体"] = GetmediaName(item.MediaId);
                    vrw["创意ID"] = item.Seid;
                    vrw["账户"] = accDic[item.Accid].Accname;
                    vrw["计划"] = item.Des1;
                    vrw["单元"] = item.Des2;
                    vrw["创意标题"] = item.Des3;
                    vrw["创意描述第一行"] = item.Des4;
                    vrw["创意描述第二行"] = item.Des5;
                    dt.Rows.Add(vrw);
                }
            }
            return dt;
        }
        #region 删除优化组

        /// <summary>
        /// Deletes every checked group through the service one at a time, logging each result, then
        /// reloads the screen. Nothing happens if no row is checked or the user cancels.
        /// </summary>
        void btn_del_Click(object sender, EventArgs e)
        {
            // Moving focus to the button takes it off the grid, so a check box still being edited
            // is closed and its value written before the rows are read. The two refreshes then
            // make the view reflect the table.
            btn_del.Focus();
            griduname.RefreshDataSource();
            gridunameView.RefreshData();

            // RowCount counts only the rows the view currently shows, so checked groups hidden by
            // the search filter are not collected.
            int rowsCount = gridunameView.RowCount;
            List<int> uidLst = new List<int>();
            for (int i = 0; i < rowsCount; i++)
            {
                DataRowView dr = gridunameView.GetRow(i) as DataRowView;
                int iuid = Convert.ToInt32(dr["uid"]);
                // The check editor stores "1" for checked and "0" for unchecked (ValueChecked and
                // ValueUnchecked in the designer), so the flag is compared as text.
                bool check = dr["UnameChecked"].ToString() == "1";
                if (check)
                {

                    uidLst.Add(iuid);
                }
            }

            if (uidLst.Count == 0) return;
            if (InfoBox.Show("确定要删除您勾选的优化组吗？", "提示", "确定", "取消") == System.Windows.Forms.DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                foreach (int item in uidLst)
                {
                    int iuid = item;
                    // Each return value is only logged, not checked, so the loop moves on to the
                    // next uid whatever a call returns.
                    int del = baseSEMOptimizing.DelOpt(iuid);
                    CLLog.Info(string.Format("del opt =>uid={0}\tdel={1}", iuid, del));
                }
                this.Cursor = Cursors.Default;
                RunInit();
            }
        }
        #endregion

        #region 添加优化组
        /// <summary>
        /// Creates a group through FrmAddOpt and appends it to the local table instead of
        /// reloading. AcceptChanges marks the new row as unchanged, so the table holds no pending
        /// edits.
        /// </summary>
        void btn_add_Click(object sender, EventArgs e)
        {
            FrmAddOpt frm = new FrmAddOpt();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DataRow dr = dtuname.NewRow();
                dr["uid"] = frm.Uid;
                dr["uname"] = frm.Uname;
                dr["UnameChecked"] = "0";

                dtuname.Rows.Add(dr);
                dtuname.AcceptChanges();

                // Once a group exists, the parameter panel, delete button and add-keyword button
                // are enabled; the table always has at least one row here because one was just
                // added.
                if (dtuname.Rows.Count > 0)
                {
                    pnlRightBottom.Enabled = true;
                    btn_del.Enabled = kwdadd.Enabled = true;
                }
            }
        }

        #endregion 

        /// <summary>
        /// Drives RunInit; its event wiring is in the constructor.
        /// </summary>
        private System.ComponentModel.BackgroundWorker initworker = null;

        /// <summary>
        /// Starts a full reload. BackgroundWorker throws InvalidOperationException if this is
        /// called while a previous reload is still running.
        /// </summary>
        public void RunInit()
        {
            initworker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread once DoWork reports 1. It disables the action controls, unbinds
        /// the group grid, rebuilds the media service map and fresh keyword and creative binding
        /// lists, and reinitialises the parameter control. Because this is posted while DoWork
        /// continues, Init may already be loading the group table at the same time.
        /// </summary>
        void initworker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 1)
            {
                kwdadd.Enabled = kwddel.Enabled = pnlRightBottom.Enabled = btn_del.Enabled = btn_batchadd.Enabled = false;

                griduname.DataSource = null;
                griduname.Refresh();

                // initSeService must run before initGridKW, which reads seService to fill the
                // search-status combo.
                initSeService();
                initGridKW();
                initGridCreative();
                oPtSetControl.init();
            }
        }

        /// <summary>
        /// Runs on the UI thread after Init returns: it re-enables the controls and binds the
        /// freshly loaded table. Moving focus to row 0 raises FocusedRowChanged when the focused
        /// row actually changes, and that loads the group through selectUName.
        /// </summary>
        private void initworker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            kwdadd.Enabled = kwddel.Enabled = pnlRightBottom.Enabled = btn_del.Enabled = btn_batchadd.Enabled = true;
            setGridUNameDataSource();
            //加载完毕后，默认选中第一行
            gridunameView.MoveFirst();
            gridunameView.FocusedRowHandle = 0;
            
        }

        /// <summary>
        /// Background part of the reload. The progress report is sent first so that the UI is
        /// cleared before the new table arrives.
        /// </summary>
        private void initworker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            initworker.ReportProgress(1);
            Init();
        }

        /// <summary>
        /// Opens the rename popup at the cursor on a right-button release, but only while some
        /// group row has focus.
        /// </summary>
        void gridunameView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var dataRow=this.gridunameView.GetFocusedDataRow();
            if(null != dataRow &&e.Button==System.Windows.Forms.MouseButtons.Right)
            {//右键弹出菜单
                this.popupMenu1.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Applies the shared custom column-filter setup to all three grid views.
        /// </summary>
        private void BindFilterEvent()
        {
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(gridcrevView);
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(gridkwdView);
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(gridunameView);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Runs on the worker thread. Resetting the parameter cache here makes each reload
            // refetch group parameters on the next focus, and initDtuname replaces the table that
            // RunWorkerCompleted then binds.
            bufferOptParameter=new Dictionary<int, List<AGOptimizing>>();
            initDtuname();
        }

        /// <summary>
        /// Stops an export still running on workThread; does nothing if no export was ever started.
        /// </summary>
        public void CloseThread()
        {
            if (workThread != null)
            {
                workThread.Abort();
            }
        }

        /// <summary>
        /// 【多账户优化】
        /// </summary>
        private void initSeService()
        {
            // Maps media ids to their API service objects. The keys 1, 2, 3, 10 and 15 are the
            // same values the designer's media image combo maps to icons, so they line up with the
            // MediaId shown in the grids.
            seService = new Dictionary<int, IAPIInfoService>();
            seService.Add(1,new BaiduV3APIInfoService());
            seService.Add(2, new GoogleAPIInfoService());
            seService.Add(3, new SogouAPIInfoService());
            seService.Add(10, new QihooAPIInfoService());
            seService.Add(15, new ShenmaAPIInfoService());
        }

        /// <summary>
        /// 初始化关键词
        /// </summary>
        private delegate void InitGridKWDelegate();
        /// <summary>
        /// Must run on the UI thread because it binds a control; when called from another thread it
        /// re-posts itself with BeginInvoke and returns at once.
        /// </summary>
        private void initGridKW()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitGridKWDelegate(initGridKW));
            }
            else
            {
                // A new binding list on each reload, so rows from the previous load are dropped.
                dataSourceKeyword = new BindingList<AGDescription>();
                gridkwd.DataSource = dataSourceKeyword;
                // Fills the search-status combo with every media's status labels, so a row's
                // Status value shows as text. Keys that are not integers become 0, because
                // int.TryParse writes 0 on failure despite the -1 start value.
                foreach (int mediaId in seService.Keys)
                {
                    if (seService[mediaId].KeywordStatusMap != null)
                    {
                        foreach (var key in seService[mediaId].KeywordStatusMap.Keys)
                        {
                            int iKey = -1;
                            int.TryParse(key, out iKey);
                            cmbKWStatus.Items.Add(new ImageComboBoxItem(seService[mediaId].KeywordStatusMap[key], iKey, -1));
                        }
                    }
                }
            }
        }

        private delegate void InitGridCreativeDelegate();

        /// <summary>
        /// 初始化创意
        /// </summary>
        private void initGridCreative()
        {
            // Same thread marshalling as initGridKW. Creatives need no status map, since their
            // state column uses the fixed cmbIdeaPause items.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitGridCreativeDelegate(initGridCreative));
            }
            else
            {
                dataSourceCreative = new BindingList<AGDescription>();
                gridcrev.DataSource = dataSourceCreative;
            }
        }

        /// <summary>
        /// Export chunks built by rebuiltListDataTable and consumed right away by
        /// CopyFromDataTable; each sheet overwrites them.
        /// </summary>
        List<DataTable> _dtAllList = null;
        Dictionary<int, IAPIInfoService> seService = null;

        
        /// <summary>
        /// Loads all groups. It is called from Init on the worker thread, and the table is bound to
        /// the grid only later, in RunWorkerCompleted.
        /// </summary>
        private void initDtuname()
        {
            dtuname = baseSEMOptimizing.GetAllOpt();
        }

        /// <summary>
        /// uid-to-name map over the group table; when a uid repeats, the first name wins.
        /// </summary>
        private Dictionary<int, string> GetDtDic()
        {
            Dictionary<int, string> Optname = new Dictionary<int, string>();
            foreach (DataRow row in dtuname.Rows)
            {
                int uid = Convert.ToInt32(row["uid"]);
                string opt = row["uname"].ToString();
                if (!Optname.ContainsKey(uid))
                {
                    Optname.Add(uid, opt);
                }
            }
            return Optname;
        }

        /// <summary>
        /// Reverse name-to-uid map that batch import uses to spot new group names. The first uid
        /// wins when names repeat: two rows named "A" with uids 5 and 9 give "A" mapped to 5.
        /// </summary>
        private Dictionary<string, int> GetDtDic_KEYNAME()
        {
            Dictionary<string, int> Optname = new Dictionary<string, int>();
            foreach (DataRow row in dtuname.Rows)
            {
                int uid = Convert.ToInt32(row["uid"]);
                string opt = row["uname"].ToString();
                if (!Optname.ContainsKey(opt))
                {
                    Optname.Add(opt, uid);
                }
            }
            return Optname;
        }
        private delegate void SetGridUNameDSDelegate();
        private void setGridUNameDataSource()
        {
            // Binding must happen on the UI thread; calls from other threads re-post themselves
            // and return.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetGridUNameDSDelegate(setGridUNameDataSource));
            }
            else
            {
                griduname.DataSource = dtuname;                
            }
        }

        /// <summary>
        /// Fetches the focused group's keywords and creatives and appends them to the binding
        /// lists, which getData has already cleared. A failure in either fetch is logged and leaves
        /// that list empty.
        /// </summary>
        private void taskGetData()
        {
            // Without a focused row it returns early, leaving both lists as getData cleared them.
            DataRow drSe = gridunameView.GetFocusedDataRow();
            if (drSe == null) return;

            DicKw = new Dictionary<int, List<AGDescription>>();
            DicC = new Dictionary<int, List<AGDescription>>();

            // The uid is parsed from text, so the row's uid must hold an integer or int.Parse
            // throws.
            int iuid = int.Parse(drSe["uid"].ToString());

            #region 关键词
            try
            {
                if (!DicKw.ContainsKey(iuid))
                {
                    List<AGDescription> descriptionList = baseSEMOptimizing.GetOptKwData(iuid, drSe["uname"].ToString());
                    if (descriptionList != null)
                    {
                        DicKw.Add(iuid, descriptionList);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Debug("SEMOptimizing.taskGetData.GetOptKwZip()失败！", ex);
            }
            #endregion

            #region 创意
            try
            {
                if (!DicC.ContainsKey(iuid))
                {
                    List<AGDescription> descriptionList = baseSEMOptimizing.GetOptIdeaData(iuid, drSe["uname"].ToString());
                    if (descriptionList != null)
                    {
                        DicC.Add(iuid, descriptionList);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Debug("SEMOptimizing.taskGetData.GetOptIdeaZip()失败！", ex);
            }
            #endregion
            foreach (int mainKey in DicKw.Keys)
            {
                int key = mainKey;
                for (int i = 0; i < DicKw[key].Count; i++)
                {
                    // Rows with an empty URL get one by decoding TrackingURL; rows that already
                    // carry a URL keep it.
                    if (string.IsNullOrEmpty(DicKw[key][i].URL))//SOGOU已获取
                    {
                        DicKw[key][i].URL = NorraTor.Common.Function.DecodeURL(DicKw[key][i].TrackingURL);
                    }

                    dataSourceKeyword.Add(DicKw[key][i]);
                }
            }

            foreach (int mainKey in DicC.Keys)
            {
                int key = mainKey;
                for (int i = 0; i < DicC[key].Count; i++)
                {
                    dataSourceCreative.Add(DicC[key][i]);
                }
            }

            // The delete button follows whichever tab is visible and is enabled only when that
            // tab's list has rows. Invoke marshals the update when this runs off the UI thread and
            // runs it directly otherwise.
            if (tabData.SelectedTabPage != null && tabData.SelectedTabPage.Text == "关键词")
            {
                Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    kwddel.Enabled = dataSourceKeyword.Count > 0;
                }));
            }
            else
            {
                Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    kwddel.Enabled = dataSourceCreative.Count > 0;
                }));
            }
        }


        /// <summary>
        /// Splits dt into tables of at most maxCount rows each and stores them in _dtAllList; for
        /// example, 5 rows with maxCount 2 give chunks of 2, 2 and 1. Copy is taken before Clear,
        /// so each stored chunk keeps its rows.
        /// </summary>
        private void rebuiltListDataTable(DataTable dt, int maxCount)
        {
            _dtAllList = new List<DataTable>();

            DataTable _dtNew = dt.Clone();

            int count = 0;
            foreach (DataRow row in dt.Rows)
            {
                _dtNew.ImportRow(row);

                count++;

                if (count == maxCount)
                {
                    _dtAllList.Add(_dtNew.Copy());
                    _dtNew.Clear();
                    count = 0;
                }
            }

            // Stores the final partial chunk; an empty dt leaves the list empty.
            if (_dtNew.Rows.Count > 0)
            {
                _dtAllList.Add(_dtNew.Copy());
                _dtNew.Clear();
            }
        }

        /// <summary>
        /// 定制化类转换导出字段
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        private string transPause(int pause)
        {
            // Maps the pause code to the same labels as the grid's pause combos: 1 is paused, 0 is
            // enabled, -1 is deleted, and any other value falls back to enabled.
            string out_pause = "启用";
            switch (pause)
            {
                case 1: out_pause = "暂停"; break;
                case 0: out_pause = "启用"; break;
                case -1: out_pause = "已删除"; break;
            }

            return out_pause;
        }

        /// <summary>
        /// 数据导出到Excel
        /// </summary>
        private void exportData()
        {
            // Runs on the export thread. Access to the WorkbookView is wrapped in GetLock and
            // ReleaseLock, and the binding lists are read through Invoke on the UI thread.
            SpreadsheetGear.Windows.Forms.WorkbookView wbview = new SpreadsheetGear.Windows.Forms.WorkbookView();

            if (dataSourceKeyword != null)
            {
                DataTable dataSourceK = new DataTable();
                dataSourceK.Columns.Add("标签");
                dataSourceK.Columns.Add("媒体");
                dataSourceK.Columns.Add("账户");
                dataSourceK.Columns.Add("计划");
                dataSourceK.Columns.Add("单元");
                dataSourceK.Columns.Add("关键词");
                dataSourceK.Columns.Add("匹配方式");
                dataSourceK.Columns.Add("出价");
                dataSourceK.Columns.Add("原始URL");
                dataSourceK.Columns.Add("访问URL");
                dataSourceK.Columns.Add("关键词状态");
                dataSourceK.Columns.Add("搜索状态");
                dataSourceK.Columns.Add("质量度");
                // ToList runs inside Invoke on the UI thread, giving this thread a snapshot that
                // later grid changes cannot alter mid-loop.
                foreach (AGDescription item in (List<AGDescription>)Invoke(new Func<List<AGDescription>>(() => dataSourceKeyword.ToList())))
                {
                    AGDescription description = item as AGDescription;
                    // Values must follow the header order above. Price uses "##.###", so 1.5
                    // prints as "1.5", 2 as "2" and 0.25 as ".25", with no leading zero. The
                    // MatchType is cast to the enum, and its name is passed to TransMatchType_CN
                    // together with the media id.
                    dataSourceK.Rows.Add(description.Uname,
                        NorraTor.Common.Function.GetMediaCHText(description.MediaId),
                        description.AccName,
                        description.Des3,
                        description.Des4,
                        description.Des5,
                        MatchTypeService.TransMatchType_CN(description.MediaId, ((FennoRix.Entity.Keyword.MATCH_TYPE)description.MatchType).ToString()),
                        description.Price.ToString("##.###"),
                        description.URL,
                        description.TrackingURL,
                        transPause(description.Pause),
                        CLFunction.GetAGStatusDes(description.Status),
                        description.QS
                                           );
                }
                wbview.GetLock();

                // The keyword sheet reuses the workbook's initial active sheet, while the creative
                // sheet below is added as a new one.
                IWorksheet iSheetK = wbview.ActiveWorksheet;
                if (dataSourceK != null)
                {
                    rebuiltListDataTable(dataSourceK, Common.Const.MaxCount);
                    CLFunction.CopyFromDataTable(iSheetK, _dtAllList, Common.Const.MaxCount, false);
                }
                iSheetK.Name = "关键词";

                int cols = dataSourceK.Columns.Count;
                // Centers the first row across every data column; the 13 keyword columns span
                // indices 0 to 12.
                iSheetK.Cells[0, 0, 0, cols - 1].HorizontalAlignment = SpreadsheetGear.HAlign.Center;
                iSheetK.Cells[0, 0, 0, cols - 1].VerticalAlignment = SpreadsheetGear.VAlign.Center;

                iSheetK.UsedRange.Columns.AutoFit();
                iSheetK.UsedRange.Borders.LineStyle = SpreadsheetGear.LineStyle.Continuous;


                wbview.ReleaseLock();
            }

            if (dataSourceCreative != null)
            {
                DataTable dataSourceK = new DataTable();
                dataSourceK.Columns.Add("标签");
                dataSourceK.Columns.Add("媒体");
                dataSourceK.Columns.Add("账户");
                dataSourceK.Columns.Add("计划");
                dataSourceK.Columns.Add("单元");
                dataSourceK.Columns.Add("创意ID");
                dataSourceK.Columns.Add("创意标题");
                dataSourceK.Columns.Add("创意描述第一行");
                dataSourceK.Columns.Add("创意描述第二行");
                dataSourceK.Columns.Add("访问URL");
                dataSourceK.Columns.Add("显示URL");
                dataSourceK.Columns.Add("创意状态");
                foreach (AGDescription item in (List<AGDescription>)Invoke(new Func<List<AGDescription>>(() => dataSourceCreative.ToList())))
                {
                    AGDescription description = item as AGDescription;
                    // Des3 and Des4 fill plan and unit, Seid fills the ID, and Des5 to Des7 fill
                    // the title and two description lines, matching the creative grid's columns.
                    dataSourceK.Rows.Add(description.Uname,
                        NorraTor.Common.Function.GetMediaCHText(description.MediaId),
                        description.AccName,
                        description.Des3,
                        description.Des4,
                        description.Seid,
                        description.Des5,
                        description.Des6,
                        description.Des7,
                        description.URL,
                        description.TrackingURL,
                        transPause(description.Pause))
                          ;
                }

                wbview.GetLock();

                // Creatives go on a newly added worksheet, so the keyword sheet written above is
                // kept.
                IWorksheet iSheetC = wbview.ActiveWorkbook.Worksheets.Add();
                if (dataSourceK != null)
                {
                    rebuiltListDataTable(dataSourceK, Common.Const.MaxCount);
                    CLFunction.CopyFromDataTable(iSheetC, _dtAllList, Common.Const.MaxCount, false);
                }
                iSheetC.Name = "创意";
                iSheetC.UsedRange.Columns.AutoFit();
                iSheetC.UsedRange.Borders.LineStyle = SpreadsheetGear.LineStyle.Continuous;

                wbview.ReleaseLock();

                // Selects the first sheet tab, the keyword sheet, when both sheets exist.
                wbview.ActiveTabIndex = 0;
            }

            // The workbook name joins the user name, a fixed label and today's date in yyyyMMdd
            // form with underscores.
            string bookName = string.Format("{0}_{1}_{2}", Common.UserInfoHelper.GetInstance().Account.UserName, "优化组设置", DateTime.Now.ToString("yyyyMMdd"));
            CLFunction.SaveAsExcel(wbview, bookName);
        }

        #region 事件定义

        private void btnsave_ControlSelected(object sender)
        {
            // Export runs on its own thread so the UI stays responsive. The apartment state must
            // be set before Start, because WinForms components such as WorkbookView need a
            // single-threaded apartment. As a background thread it does not keep the process
            // alive.
            workThread = new Thread(new ThreadStart(exportData));
            workThread.IsBackground = true;
            workThread.SetApartmentState(ApartmentState.STA);
            workThread.Start();
        }

        private void btndel_ControlSelected(object sender)
        {

        }

        private void btnAdd_ControlSelected(object sender)
        {

        }

        /// <summary>
        /// Shows the wait cursor around the synchronous refresh that selectUName performs.
        /// </summary>
        private void griduname_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            selectUName();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 设置UI为操作状态
        /// </summary>
        private void setMainControlUnenable()
        {
            // Disables the whole screen during a group refresh, so no action starts against
            // half-loaded lists.
            this.Cursor = Cursors.WaitCursor;
            btn_del.Enabled = pnlRightUp.Enabled =
                pnlRightBottom.Enabled = btn_add.Enabled = btn_batchadd.Enabled = pnlLeft.Enabled = false;
        }
        /// <summary>
        /// 设置UI为可用状态
        /// </summary>
        private void setMainControlEnable()
        {
            // Re-enables the screen and returns focus to the group grid. kwddel keeps the state
            // taskGetData gave it, since only its containing panel is toggled here.
            this.Cursor = Cursors.Default;
            btn_del.Enabled = pnlRightUp.Enabled =
                pnlRightBottom.Enabled = btn_add.Enabled = btn_batchadd.Enabled = pnlLeft.Enabled = true;
            gridunameView.Focus();
        }
        /// <summary>
        /// 获取卡片数据
        /// </summary>
        private void getData()
        {
            // Clearing first keeps the previous group's rows out of the grids, since taskGetData
            // only appends.
            dataSourceKeyword.Clear();
            dataSourceCreative.Clear();
            taskGetData();
        }

        /// <summary>
        /// 选择优化组时，刷新数据
        /// </summary>
        private void selectUName()
        {
            // Runs on the UI thread from FocusedRowChanged, so the Invokes below run synchronously
            // and the screen stays disabled from before the fetch until after the parameters are
            // set.
            DataRow drSel = gridunameView.GetFocusedDataRow();
            if (drSel == null) return;

            Invoke(new Action(setMainControlUnenable));
            getData();
            int iuid = int.Parse(drSel["uid"].ToString());
            // The control receives the group's uid and name first, then its parameter list.
            oPtSetControl.Uid = iuid;
            oPtSetControl.Uname = drSel["uname"].ToString();
            // The first visit fetches the parameters; a null result is stored as an empty list, so
            // that group is not queried again until the next reload clears the cache. The cache
            // holds the same list object that is given to the control.
            if (!bufferOptParameter.ContainsKey(iuid))
            {
                var lstAgOpt = baseSEMOptimizing.GetOptAttribData(iuid);
                if (lstAgOpt != null)
                {
                    oPtSetControl.OptGroup = lstAgOpt.ToList();
                }
                else
                {
                    oPtSetControl.OptGroup = new List<AGOptimizing>();
                }
                bufferOptParameter.Add(iuid, oPtSetControl.OptGroup);
            }
            else
            {
                oPtSetControl.OptGroup = bufferOptParameter[iuid];
            }
            Invoke(new Action(setMainControlEnable));
        }

        #endregion 
        /// <summary>
        /// 增加优化组里的关键词
        /// </summary>
        private void kwdadd_ControlSelected(object sender)
        {
            //选择哪个优化组后 再进行增加操作
            DataRow drSel = gridunameView.GetFocusedDataRow();
            // Nothing happens without a focused group.
            if (drSel == null) return;
            int iuid = int.Parse(drSel["uid"].ToString());
            FrmOptUpdate frm = new FrmOptUpdate();
            // The dialog gets the visible tab's caption, 关键词 or 创意, and the same caption picks the
            // keyword or creative branch below.
            frm.WorkSheetName = tabData.SelectedTabPage.Text;
            frm.UName = drSel["uname"].ToString();

            if (tabData.SelectedTabPage.Text == "关键词")
            {
                frm.FormText = string.Format("增加优化组{0}的关键词", frm.UName);
            }
            else
            {
                frm.FormText = string.Format("增加优化组{0}的创意", frm.UName);
            }

            frm.DtUname = dtuname;
            // After OK, the focused group's list is refetched from the service rather than patched
            // locally.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (tabData.SelectedTabPage.Text == "关键词")
                {
                    KwdAddOperate(iuid, drSel["uname"].ToString());
                }
                else
                {
                    CreavAddOperate(iuid, drSel["uname"].ToString());
                }
            }
        }
        /// <summary>
        /// 从优化组里删除关键词
        /// </summary>
        private void kwddel_ControlSelected(object sender)
        {
            //选择哪个优化组后 再进行删除操作
            DataRow drSel = gridunameView.GetFocusedDataRow();
            // Nothing happens without a focused group.
            if (drSel == null) return;
            int iuid = int.Parse(drSel["uid"].ToString());

            FrmOptUpdate frm = new FrmOptUpdate();
            frm.WorkSheetName = tabData.SelectedTabPage.Text;
            frm.UName = drSel["uname"].ToString();
            frm.DtUname = dtuname;
            //删除操作时
            if (tabData.SelectedTabPage.Text == "关键词")
            {
                // The lookup dictionaries are rebuilt from the rows currently displayed each time,
                // so the dialog offers exactly what the grid shows for this group.
                KwdBeforeDelOperate();
                frm.AccnameList = AccnameList;
                frm.PlanDictionary = PlanDictionary;
                frm.UnitDictionary = UnitDictionary;
                frm.KwdList = KwdList;
                frm.FormText = string.Format("删除优化组{0}的关键词", frm.UName);
            }
            else
            {
                CreavBeforeDelOperate();
                frm.AccnameList = AccnameList;
                frm.PlanDictionary = PlanDictionary;
                frm.UnitDictionary = UnitDictionary;
                frm.CreavList = CreavList;
                frm.FormText = string.Format("删除优化组{0}的创意", frm.UName);
            }
            // "del" puts the dialog in delete mode; the add path leaves flag unset.
            frm.flag = "del";
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (tabData.SelectedTabPage.Text == "关键词")
                {
                    KwdDelOperate(iuid, drSel["uname"].ToString());
                }
                else
                {
                    CreavDelOperate(iuid, drSel["uname"].ToString());
                }
            }
        }
        /// <summary>
        /// 从优化组里删除关键词之前
        /// </summary>
        private void KwdBeforeDelOperate()
        {
            // Builds cascading lookups for the delete dialog from the keyword rows, keyed by
            // "~"-joined paths: a plan key is "media~account~plan", a unit key adds "~unit", and a
            // keyword key adds "~keyword". For media 1, account "a", plan "P", unit "U" and
            // keyword "k", the keyword key is "1~a~P~U~k" and maps to [Seid, MatchType]. When a
            // key repeats, the first row wins.
            AccnameList = new Dictionary<int, List<string>>();
            PlanDictionary = new Dictionary<string, string>();
            UnitDictionary = new Dictionary<string, string>();
            KwdList = new Dictionary<string, List<string>>();

            for (int i = 0; i < dataSourceKeyword.Count; i++)
            {
                int mediaId = dataSourceKeyword[i].MediaId;
                string acname = dataSourceKeyword[i].AccName;

                if (!AccnameList.ContainsKey(mediaId))
                {
                    AccnameList.Add(mediaId, new List<string>());
                }
                if (!AccnameList[mediaId].Contains(acname))
                {
                    AccnameList[mediaId].Add(acname);
                }

                if (!PlanDictionary.ContainsKey(mediaId + "~" + acname + "~" + dataSourceKeyword[i].Des3))
                {
                    PlanDictionary.Add(mediaId + "~" + acname + "~" + dataSourceKeyword[i].Des3, dataSourceKeyword[i].Des3);
                }
                if (!UnitDictionary.ContainsKey(mediaId + "~" + acname + "~" + dataSourceKeyword[i].Des3 + "~" + dataSourceKeyword[i].Des4))
                {
                    UnitDictionary.Add(mediaId + "~" + acname + "~" + dataSourceKeyword[i].Des3 + "~" + dataSourceKeyword[i].Des4, dataSourceKeyword[i].Des4);
                }
                if (!KwdList.ContainsKey(mediaId + "~" + acname + "~" + dataSourceKeyword[i].Des3 + "~" + dataSourceKeyword[i].Des4 + "~" + dataSourceKeyword[i].Des5))
                {
                    var valueList = new List<string>();
                    valueList.Add(dataSourceKeyword[i].Seid);
                    valueList.Add(dataSourceKeyword[i].MatchType.ToString());
                    KwdList.Add(mediaId + "~" + acname + "~" + dataSourceKeyword[i].Des3 + "~" + dataSourceKeyword[i].Des4 + "~" + dataSourceKeyword[i].Des5, valueList);
                }
            }
        }

        /// <summary>
        /// 从优化组里删除创意之前
        /// </summary>
        private void CreavBeforeDelOperate()
        {
            // Same lookups for creatives, except that the last level ends with the creative's Seid
            // instead of a keyword text and maps to its title and two description lines (Des5 to
            // Des7).
            AccnameList = new Dictionary<int, List<string>>();
            PlanDictionary = new Dictionary<string, string>();
            UnitDictionary = new Dictionary<string, string>();
            CreavList = new Dictionary<string, List<string>>();

            for (int i = 0; i < dataSourceCreative.Count; i++)
            {
                int mediaId = dataSourceCreative[i].MediaId;
                string acname = dataSourceCreative[i].AccName;

                if (!AccnameList.ContainsKey(mediaId))
                {
                    AccnameList.Add(mediaId, new List<string>());
                }
                if (!AccnameList[mediaId].Contains(acname))
                {
                    AccnameList[mediaId].Add(acname);
                }

                if (!PlanDictionary.ContainsKey(mediaId + "~" + acname + "~" + dataSourceCreative[i].Des3))
                {
                    PlanDictionary.Add(mediaId + "~" + acname + "~" + dataSourceCreative[i].Des3, dataSourceCreative[i].Des3);
                }
                if (!UnitDictionary.ContainsKey(mediaId + "~" + acname + "~" + dataSourceCreative[i].Des3 + "~" + dataSourceCreative[i].Des4))
                {
                    UnitDictionary.Add(mediaId + "~" + acname + "~" + dataSourceCreative[i].Des3 + "~" + dataSourceCreative[i].Des4, dataSourceCreative[i].Des4);
                }
                if (!CreavList.ContainsKey(mediaId + "~" + acname + "~" + dataSourceCreative[i].Des3 + "~" + dataSourceCreative[i].Des4 + "~" + dataSourceCreative[i].Seid))
                {
                    var valueList = new List<string>();
                    valueList.Add(dataSourceCreative[i].Des5);
                    valueList.Add(dataSourceCreative[i].Des6);
                    valueList.Add(dataSourceCreative[i].Des7);
                    CreavList.Add(mediaId + "~" + acname + "~" + dataSourceCreative[i].Des3 + "~" + dataSourceCreative[i].Des4 + "~" + dataSourceCreative[i].Seid, valueList);
                }
            }
        }

        #region 优化组操作对关键词界面的增删
        /// <summary>
        /// 优化组操作完成新增关键字
        /// </summary>
        /// <param name="iuid"></param>
        /// <param name="uname"></param>
        private void KwdAddOperate(int iuid, string uname)
        {
            // Reloads the group's keywords after an add or delete: it clears the list, replaces
            // the cached entry with a fresh service result, and re-adds every row with URLs
            // decoded as in taskGetData. Any exception is logged and leaves the list as far as it
            // got.
            dataSourceKeyword.Clear();

            try
            {
                DicKw.Remove(iuid);
                List<AGDescription> descriptionList = baseSEMOptimizing.GetOptKwData(iuid, uname);
                DicKw.Add(iuid, descriptionList);

                foreach (int mainKey in DicKw.Keys)
                {
                    // An empty result disables the delete button; otherwise the button is enabled
                    // once the first row arrives.
                    if (DicKw[mainKey].Count == 0)
                    {
                        kwddel.Enabled = false;
                        continue;
                    }
                    for (int i = 0; i < DicKw[mainKey].Count; i++)
                    {
                        if (string.IsNullOrEmpty(DicKw[mainKey][i].URL))//SOGOU已获取
                        {
                            DicKw[mainKey][i].URL = NorraTor.Common.Function.DecodeURL(DicKw[mainKey][i].TrackingURL);
                        }

                        dataSourceKeyword.Add(DicKw[mainKey][i]);
                        kwddel.Enabled = dataSourceKeyword.Count > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Debug("SEMOptimizing.taskGetData.KwdAddOperate()失败！", ex);
            }
        }
        /// <summary>
        /// 优化组操作完成新增创意
        /// </summary>
        /// <param name="iuid"></param>
        /// <param name="uname"></param>
        private void CreavAddOperate(int iuid, string uname)
        {
            // Creative counterpart of KwdAddOperate, without URL decoding. It also drives kwddel,
            // which serves the creative tab as well.
            dataSourceCreative.Clear();

            try
            {
                DicC.Remove(iuid);
                List<AGDescription> descriptionList = baseSEMOptimizing.GetOptIdeaData(iuid, uname);
                DicC.Add(iuid, descriptionList);

                foreach (int mainKey in DicC.Keys)
                {
                    if (DicC[mainKey].Count == 0)
                    {
                        kwddel.Enabled = false;
                        continue;
                    }
                    for (int i = 0; i < DicC[mainKey].Count; i++)
                    {
                        dataSourceCreative.Add(DicC[mainKey][i]);
                        kwddel.Enabled = dataSourceCreative.Count > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Debug("SEMOptimizing.taskGetData.CreavAddOperate()失败！", ex);
            }
        }
        #endregion

        #region 优化组操作删除/新增完成后的数据处理
        /// <summary>
        /// 关键词操作完成后执行删除
        /// </summary>
        /// <param name="iuid"></param>
        /// <param name="uname"></param>
        private void KwdDelOperate(int iuid, string uname)
        {
            // A delete needs the same refresh as an add, so this only refetches the list.
            KwdAddOperate(iuid, uname);
        }
        /// <summary>
        /// 创意操作完成后执行删除
        /// </summary>
        /// <param name="iuid"></param>
        /// <param name="uname"></param>
        private void CreavDelOperate(int iuid, string uname)
        {
            // Same refetch as after adding a creative.
            CreavAddOperate(iuid, uname);
        }
        #endregion

        /// <summary>
        /// Relabels the shared add and delete buttons for the selected tab. Delete is enabled only
        /// when that tab's list exists and has rows; both lists are null before the first reload.
        /// </summary>
        private void tabData_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (tabData.SelectedTabPage.Text == "关键词")
            {
                kwdadd.MainText = "增加关键词";
                kwddel.MainText = "删除关键词";
                kwddel.Enabled = dataSourceKeyword == null ? false : dataSourceKeyword.Count > 0;
            }
            else
            {
                kwdadd.MainText = "增加创意";
                kwddel.MainText = "删除创意";
                kwddel.Enabled = dataSourceCreative == null ? false : dataSourceCreative.Count > 0;
            }
        }

        /// <summary>
        /// 重命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButton_rename_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Renames on the service first. The grid row and every displayed keyword and creative
            // with that Uid are updated only when the service reports success.
            var drSel = gridunameView.GetFocusedDataRow();
            FrmOptRename frm = new FrmOptRename();
            if (drSel != null)
            {
                int iskey = Convert.ToInt32(drSel["uid"]);
                frm.OptName = drSel["uname"].ToString();
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {                    
                    bool updateResult = baseSEMOptimizing.UpdateUname(iskey, frm.OptName);
                    if (updateResult)
                    {
                        #region 本地数据修改同步
                        string nname = frm.OptName;
                        // The focused row is edited through its DataRowView, so the underlying
                        // table changes and the view reflects it after RefreshData.
                        DataRowView dr = gridunameView.GetFocusedRow() as DataRowView;
                        dr.BeginEdit();
                        dr["uname"] = nname;
                        dr.EndEdit();
                        gridunameView.RefreshData();

                        #region 修改关键词页的名称
                        var vOptNameDC = gridkwd.DataSource as BindingList<AGDescription>;

                        if (null != vOptNameDC)
                        {
                            // Items are updated in place, and both grids are refreshed explicitly
                            // afterwards to redraw them.
                            foreach (var item in vOptNameDC)
                            {
                                var vItem = item;
                                if (vItem.Uid == iskey)
                                {
                                    vItem.Uname = nname;
                                }
                            }
                        }
                       

                        #endregion

                        #region 修改创意页的名称
                        var creativeData = gridcrev.DataSource as BindingList<AGDescription>;
                        if (null != creativeData)
                        {
                            foreach (var item in creativeData)
                            {
                                var vItem = item;
                                if (vItem.Uid == iskey)
                                {
                                    vItem.Uname = nname;
                                }
                            }
                        }
                        #endregion
                        gridkwd.RefreshDataSource();
                        gridcrev.RefreshDataSource();
                        gridcrevView.RefreshData();
                        gridcrevView.RefreshData();
                        #endregion



                    }
                }
            }
        }

        /// <summary>
        /// Applies the search box text as the group grid's find filter; an empty box clears the
        /// filter and shows all groups again.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var strWhere = be_search.Text;
            if (!string.IsNullOrEmpty(strWhere))
                gridunameView.FindFilterText = strWhere;
            else
                gridunameView.FindFilterText = null;
        }
    }
}

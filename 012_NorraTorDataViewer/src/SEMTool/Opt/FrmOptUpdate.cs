/*
 * Builds a spreadsheet grid of keyword or creative rows for one optimization group, sends those
 * rows to BaseSEMOptimizing as adds or deletes, and shows the per-row outcome. WorkSheetName picks
 * the keyword or creative branch everywhere, and flag picks add or delete. The caller sets
 * WorkSheetName, UName and DtUname, plus the existing-entry lists when deleting, before the form
 * loads. Rows reach the grid from account-tree selections or from the group's current entries,
 * through chunked DataTable copies. Importing and saving run on background threads, so every UI
 * update goes through Invoke; rows that failed are put back into the grid afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SpreadsheetGear;
using DevExpress.XtraTreeList.Nodes;
using System.Threading;

using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.DataController.SEMTool;
using NorraTor.Function;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

namespace NorraTor.DataViewer.SEMTool.Opt
{
    public partial class FrmOptUpdate : FrmBase
    {
        /// <summary>
        /// Header texts of the keyword sheet. Its six entries match the six columns of dtkwd in
        /// order, so a row copied from that table lands under the right header.
        /// </summary>
        private String[] formatKw = { "媒体(必填)", "账户(必填)", "计划(必填)", "单元(必填)", "关键词(必填)", "匹配方式(必填)" };
        /// <summary>
        /// Holds seven widths for six headers. getAllData reads as many cells per row as this array
        /// has entries, so each keyword row is read as seven strings.
        /// </summary>
        private Double[] formatWidthKw = { 12, 22, 22, 12, 12, 16, 12 };
        /// <summary>
        /// Header texts of the creative sheet. Its eight entries line up with the eight columns
        /// that initData gives dtcreav.
        /// </summary>
        private String[] formatC = { "创意ID(必填)", "媒体(必填)", "账户(必填)", "计划(必填)", "单元(必填)", "创意标题", "创意描述第一行", "创意描述第二行" };
        /// <summary>
        /// Holds nine widths for eight headers. getAllData reads nine cells per creative row
        /// because it loops over this array's length.
        /// </summary>
        private Double[] formatWidthC = { 15, 12, 25, 22, 12, 12, 20, 20, 20 };
        /// <summary>
        /// A single reference shared by every background task: import, save and delete. Each start
        /// overwrites it, and FrmOptUpdate_FormClosing aborts whichever thread it last held.
        /// </summary>
        private Thread workthread;

        /// <summary>
        /// Keywords gathered from the selected tree nodes, keyed by Seid so that a keyword matched
        /// through two nodes is listed once. taskGetDelData creates it again on every run.
        /// </summary>
        private Dictionary<String, AGDescription> dicKW = null;
        /// <summary>
        /// Creatives gathered from the selected nodes, keyed by the text form of Src5, which
        /// removes duplicates in the same way as dicKW.
        /// </summary>
        private Dictionary<String, AGDescription> dicIdea = null;
        /// <summary>
        /// Nodes chosen in FrmSelectAccount during a delete import. Each node's Tag is compared
        /// with the first four '~' parts of the kwdlist or creavlist keys.
        /// </summary>
        private List<TreeListNode> listnode = null;
        /// <summary>
        /// One OptData per grid row of the last keyword submission. setResult writes each row's
        /// outcome into it, and save2File and viewKwResult read those outcomes back.
        /// </summary>
        private OptDataCollection allData_KW = null;
        private OptDataCollection allData_Creative = null;

        /// <summary>
        /// Nine result headers: the six input columns, one blank spacer, then result and detail.
        /// This matches the 6 + 3 columns that save2File builds for keywords.
        /// </summary>
        private String[] formatKwResult = { "媒体(必填)", "账户", "计划", "单元", "关键词", "匹配方式", "", "结果", "详细信息" };
        private Double[] formatWidthKwResult = { 12, 22, 12, 12, 16, 8, 8, 8, 10 };
        /// <summary>
        /// Eleven result headers, matching the 8 + 3 columns that save2File builds for creatives.
        /// </summary>
        private String[] formatCResult = { "创意ID", "媒体(必填)", "账户", "计划", "单元", "创意标题", "创意描述第一行", "创意描述第二行", "", "结果", "详细信息" };
        private Double[] formatWidthCResult = { 22, 12, 12, 12, 16, 20, 20, 20, 8, 8, 10 };

        /// <summary>
        /// Compared against the keyword and creative sheet names. A value equal to neither makes
        /// displayData report that no data was found.
        /// </summary>
        String workSheetName = null;
        String uname = null;
        /// <summary>
        /// Must hold uid and uname columns, because getUID and getUName filter it on those names.
        /// </summary>
        DataTable dtuname = null;

        /// <summary>
        /// Result table built by save2File, handed to FrmResult, and cleared after the result
        /// dialog returns.
        /// </summary>
        DataTable dt = null;

        /// <summary>
        /// These maps are only passed to FrmSelectAccount for a delete import. Note that
        /// plandictionary is passed through its field and the others through their properties.
        /// </summary>
        Dictionary<Int32, List<String>> accnamelist = null;
        Dictionary<String, String> plandictionary = null;
        Dictionary<String, String> unitdictionary = null;
        /// <summary>
        /// Keys have five '~' parts that fill the media id, account, plan, unit and keyword
        /// columns. Item 0 of each value is the Seid and item 1 is the match type as number text.
        /// </summary>
        Dictionary<String, List<String>> kwdlist = null;
        /// <summary>
        /// Keys have five '~' parts, the last being the creative id that is parsed into Src5. Items
        /// 0 to 2 of each value fill the title and the two description columns.
        /// </summary>
        Dictionary<String, List<String>> creavlist = null;

        /// <summary>
        /// Import only checks for "del". saveOptData treats every value other than "add" as a
        /// delete, so any third value would run the delete path on save.
        /// </summary>
        public String flag = "add";

        #region 更新

        /// <summary>
        /// Filled only by the creative branch of addagCellData. It is created in taskGetDelData
        /// before any node is processed, so that branch must not run before it.
        /// </summary>
        List<AGDescription> desTaskList = null;
        /// <summary>
        /// Staging tables for chunked copies into the grid. save2File also clones their schema, so
        /// the column order here must keep matching the header arrays.
        /// </summary>
        DataTable dtkwd = new DataTable();
        DataTable dtcreav = new DataTable();
        BaseSEMOptimizing baseSEMOptimizing = new BaseSEMOptimizing();
        /// <summary>
        /// Selection returned by FrmSelectAccount on an add import: media id, then account name,
        /// then one string array per selected unit.
        /// </summary>
        Dictionary<int, Dictionary<string, List<string[]>>> unitDic = null;

        /// <summary>
        /// Only builds the designer controls. Sheet naming and header setup wait for init, which
        /// runs on Load.
        /// </summary>
        public FrmOptUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs from the Load handler, so WorkSheetName must be set before the form is shown. Any
        /// value other than the keyword sheet name gets the creative headers.
        /// </summary>
        public void init()
        {
            initData();
            // The sheet is renamed before InitWorkbookFormat runs, and the sheet name passed to
            // that call matches the one set here.
            agCell.Workbook.ActiveWorkbook.Worksheets[0].Name = WorkSheetName;
            if (WorkSheetName == "关键词")
            {
                agCell.InitWorkbookFormat("关键词", formatKw, formatWidthKw);
            }
            else
            {
                agCell.InitWorkbookFormat("创意", formatC, formatWidthC);
            }
        }

        public String WorkSheetName
        {
            get
            {
                return workSheetName;
            }
            set
            {
                workSheetName = value;
            }
        }

        public String UName
        {
            get
            {
                return uname;
            }
            set
            {
                uname = value;
            }
        }

        public DataTable DtUname
        {
            get
            {
                return dtuname;
            }
            set
            {
                dtuname = value;
            }
        }

        /// <summary>
        /// Replaces both staging tables with empty ones. Rows are later added by position, so
        /// CopyFromDataTable and save2File rely on this exact column order, not on the column
        /// names.
        /// </summary>
        private void initData()
        {
            dtkwd = new DataTable();
            dtkwd.Columns.Add("media");
            dtkwd.Columns.Add("accname");
            dtkwd.Columns.Add("des3");
            dtkwd.Columns.Add("des4");
            dtkwd.Columns.Add("des5");
            dtkwd.Columns.Add("matchtype");
            dtcreav = new DataTable();
            dtcreav.Columns.Add("src5");
            dtcreav.Columns.Add("media");
            dtcreav.Columns.Add("accname");
            dtcreav.Columns.Add("des3");
            dtcreav.Columns.Add("des4");
            dtcreav.Columns.Add("des5");
            dtcreav.Columns.Add("des6");
            dtcreav.Columns.Add("des7");
        }

        public Dictionary<Int32, List<String>> AccnameList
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

        public Dictionary<String, String> PlanDictionary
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

        public Dictionary<String, String> UnitDictionary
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

        public Dictionary<String, List<String>> KwdList
        {
            get
            {
                return kwdlist;
            }
            set
            {
                kwdlist = value;
            }
        }

        public Dictionary<String, List<String>> CreavList
        {
            get
            {
                return creavlist;
            }
            set
            {
                creavlist = value;
            }
        }

        /// <summary>
        /// Toggles the whole form, which also blocks closing through the cancel button while an
        /// import runs.
        /// </summary>
        private void setUIEnable(Boolean isEnable)
        {
            this.Enabled = isEnable;
        }

        /// <summary>
        /// Runs on a worker thread and touches the form only through Invoke. It empties the grid,
        /// locks the form, starts a progress bar with a maximum of 100, fills the grid, and then
        /// unlocks the form.
        /// </summary>
        private void taskGetDelData()
        {
            Invoke(new Action<Int32>(agCell.EmptyWorkbookView), 0);
            Invoke(new Action<Boolean>(setUIEnable), false);
            dicKW = new Dictionary<String, AGDescription>();
            dicIdea = new Dictionary<String, AGDescription>();
            Invoke(new Action<String, String, Int32>(initAGProgressBar), "获取数据", "获取数据", 100);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 10);
            // Rows are collected only for a delete import. Otherwise the run just reformats the
            // empty grid and hides the progress bar.
            if (flag == "del")
            {
                if (listnode != null && listnode.Count > 0)
                {
                    desTaskList = new List<AGDescription>();
                    for (int i = 0; i < listnode.Count; i++)
                    {
                        // Each node adds its matching entries to dicKW or dicIdea and raises the
                        // progress bar by 20.
                        addagCellData(listnode[i]);
                    }
                    if (WorkSheetName == "关键词")
                    {
                        savekwdToDataTable();
                    }
                    else
                    {
                        savecreavToDataTable();
                    }
                }
            }
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 20);
            // Rewrites the header row after the data rows are copied, then hides the progress bar.
            displayData();
            Invoke(new Action<Boolean>(setUIEnable), true);
        }

        /// <summary>
        /// Worker-thread body for an add import. It reads the account-tree rows for the units
        /// chosen in unitDic straight into the grid, then reformats the header.
        /// </summary>
        private void taskGetAddData()
        {
            Invoke(new Action<int>(agCell.EmptyWorkbookView), 0);
            if (WorkSheetName == "关键词")
            {
                getKeywordTreeData(unitDic);
            }
            else
            {
                getIdeaTreeData(unitDic);
            }
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 20);
            displayData();
        }

        private void setProgressVisible(bool isVisible)
        {
            this.progressBar.Visible = isVisible;
        }

        /// <summary>
        /// Runs on the worker thread and marshals each grid and progress call to the UI thread.
        /// Both known sheet names are handled the same way apart from their header arrays.
        /// </summary>
        private void displayData()
        {
            if (WorkSheetName == "关键词")
            {
                Invoke(new Action<SpreadsheetGear.Windows.Forms.WorkbookView, string, string[], double[]>(initFormat), agCell.Workbook, "关键词", formatKw, formatWidthKw);
                Invoke(new Action<int>(progressBar.SetProgressBarValue), 100);
                Invoke(new Action<bool>(setProgressVisible), false);
            }
            else if (WorkSheetName == "创意")
            {
                Invoke(new Action<SpreadsheetGear.Windows.Forms.WorkbookView, string, string[], double[]>(initFormat), agCell.Workbook, "创意", formatC, formatWidthC);
                Invoke(new Action<int>(progressBar.SetProgressBarValue), 100);
                Invoke(new Action<bool>(setProgressVisible), false);
            }
            else
            {
                Invoke(new Action<int>(progressBar.SetProgressBarValue), 100);
                Invoke(new Action<bool>(setProgressVisible), false);
                Invoke(new MethodInvoker(() =>
                {
                    InfoBox.Show("没有获取到任何数据！");
                }));
            }
        }

        /// <summary>
        /// Copies dicKW into the grid in chunks of Const.MaxCount rows, starting under the header
        /// row. If Const.MaxCount were 1000, the first chunk would land at row 1 and the second at
        /// row 1001.
        /// </summary>
        private void savekwdToDataTable()
        {
            int count = 0;
            int index = 0;
            dtkwd.Clear();
            foreach (string str in dicKW.Keys)
            {
                // The stored integer match type is cast to the MATCH_TYPE enum, and its name is
                // translated to display text for that media.
                dtkwd.Rows.Add(
                    new object[] {
                        Common.Function.GetMediaCHText(dicKW[str].MediaId),
                        dicKW[str].AccName,
                        dicKW[str].Des3,
                        dicKW[str].Des4,
                        dicKW[str].Des5,
                        AGAPI.MatchTypeService.TransMatchType_CN(dicKW[str].MediaId,((FennoRix.Entity.Keyword.MATCH_TYPE)dicKW[str].MatchType).ToString())
                    });
                count++;
                // A full chunk is written and the table emptied, so the staging table never holds
                // more than Const.MaxCount rows.
                if (count == Const.MaxCount)
                {
                    agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dtkwd);
                    count = 0;
                    dtkwd.Clear();
                    index++;
                }
            }
            // Flushes the last partial chunk. With no entries nothing is copied and the grid stays
            // empty below the header.
            if (dtkwd.Rows.Count > 0)
            {
                agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dtkwd);
                dtkwd.Clear();
            }
        }

        /// <summary>
        /// Same chunking as savekwdToDataTable, using dicIdea and the eight creative columns.
        /// </summary>
        private void savecreavToDataTable()
        {
            int count = 0;
            int index = 0;
            dtcreav.Clear();
            foreach (string str in dicIdea.Keys)
            {
                dtcreav.Rows.Add(
                    new object[] { 
                        dicIdea[str].Src5,
                        Common.Function.GetMediaCHText(dicIdea[str].MediaId),
                        dicIdea[str].AccName,
                        dicIdea[str].Des3,
                        dicIdea[str].Des4,
                        dicIdea[str].Des5,
                        dicIdea[str].Des6,
                        dicIdea[str].Des7
                    });
                count++;
                if (count == Const.MaxCount)
                {
                    agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dtcreav);
                    dtcreav.Clear();
                    count = 0;
                    index++;
                }
            }
            if (dtcreav.Rows.Count > 0)
            {
                agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dtcreav);
                dtcreav.Clear();
            }
        }

        /// <summary>
        /// Clears row 0 under the workbook lock, releases the lock, and then lets
        /// InitWorkbookFormat write the header texts and widths.
        /// </summary>
        private void initFormat(SpreadsheetGear.Windows.Forms.WorkbookView wbv, String sheetname, String[] format, Double[] formatWidth)
        {
            wbv.GetLock();
            wbv.ActiveWorkbook.Worksheets[0].Name = sheetname;
            wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireRow.Clear();
            wbv.ReleaseLock();
            agCell.InitWorkbookFormat(sheetname, format, formatWidth);
        }

        /// <summary>
        /// Adds every list entry whose first four '~' parts equal the node's Tag. Each key
        /// therefore needs at least five parts, or the indexing below throws.
        /// </summary>
        private void addagCellData(TreeListNode node)
        {
            if (WorkSheetName == "关键词")
            {
                if (kwdlist != null)
                {
                    foreach (String key in kwdlist.Keys)
                    {
                        string[] keys = key.Split('~');
                        // Rebuilds the media~account~plan~unit prefix. For example, key
                        // "1~a~p~u~kw" gives "1~a~p~u", which must equal node.Tag exactly.
                        string keystr = keys[0] + "~" + keys[1] + "~" + keys[2] + "~" + keys[3];
                        if (keystr == node.Tag.ToString())
                        {
                            AGDescription d = new AGDescription();
                            d.AccName = keys[1];
                            d.MediaId = Convert.ToInt32(keys[0]);
                            d.Des3 = keys[2];
                            d.Des4 = keys[3];
                            d.Des5 = keys[4];
                            d.Seid = kwdlist[key][0].ToString();
                            int matchtype = -1;
                            // When the text is not a number, TryParse sets matchtype to 0, so the
                            // -1 written just above never reaches MatchType.
                            int.TryParse(kwdlist[key][1], out matchtype);
                            d.MatchType = matchtype;
                            // When a Seid is already present, the first entry is kept and later
                            // ones are dropped.
                            if (!dicKW.ContainsKey(d.Seid.ToString()))
                            {
                                dicKW.Add(d.Seid.ToString(), d);
                            }
                        }
                    }
                }
                // Raises the progress bar by 20 for each node, whether or not it matched anything.
                Invoke(new Action<int>(progressBar.AddProgressBarValue), 20);
            }
            else if (WorkSheetName == "创意")
            {
                if (creavlist != null)
                {
                    foreach (String key in creavlist.Keys)
                    {
                        string[] keys = key.Split('~');
                        string keystr = keys[0] + "~" + keys[1] + "~" + keys[2] + "~" + keys[3];
                        if (keystr == node.Tag.ToString())
                        {
                            AGDescription d = new AGDescription();
                            d.AccName = keys[1];
                            d.MediaId = Convert.ToInt32(keys[0]);
                            d.Des3 = keys[2];
                            d.Des4 = keys[3];
                            // If the fifth key part is not a number, Src5 is left as AGDescription
                            // set it.
                            long src5 = -1;
                            if (long.TryParse(keys[4], out src5))
                            {
                                d.Src5 = src5;
                            }
                            d.Des5 = creavlist[key][0];
                            d.Des6 = creavlist[key][1];
                            d.Des7 = creavlist[key][2];
                            // Duplicates are dropped from dicIdea by Src5, but desTaskList still
                            // receives every match, duplicates included.
                            if (!dicIdea.ContainsKey(d.Src5.ToString()))
                            {
                                dicIdea.Add(d.Src5.ToString(), d);
                            }
                            desTaskList.Add(d);
                        }
                    }
                }
                Invoke(new Action<int>(progressBar.AddProgressBarValue), 20);
            }
        }
        #endregion

        /// <summary>
        /// The grid is cleared only after the user confirms. Header formatting is not restored
        /// here.
        /// </summary>
        private void resetinfo_ControlSelected(object sender)
        {
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == DialogResult.OK)
            {
                agCell.EmptyWorkbookView(0);
            }
        }

        /// <summary>
        /// Centres the bar on the form from the current form and bar sizes, then shows it.
        /// </summary>
        private void initAGProgressBar(String progressBarName, String msg, Int32 progressBarValue)
        {
            this.progressBar.Init(progressBarName, msg, 0, 0, progressBarValue);
            this.progressBar.Location = new Point((this.Size.Width - this.progressBar.Size.Width) / 2, (this.Size.Height - this.progressBar.Size.Height) / 2);
            this.progressBar.Visible = true;
        }

        /// <summary>
        /// Locks the buttons and grid during a save but leaves the form itself enabled, unlike
        /// setUIEnable.
        /// </summary>
        private void setPageUnEnable()
        {
            this.resetinfo.Enabled
                = this.btnsave.Enabled
                = this.btnImportAccTree.Enabled
                = this.btncancel.Enabled
                = this.agCell.Enabled
                = false;
        }

        private void setPageEnable()
        {
            this.resetinfo.Enabled
                = this.btnsave.Enabled
                = this.btnImportAccTree.Enabled
                = this.btncancel.Enabled
                = this.agCell.Enabled
                = true;
        }

        /// <summary>
        /// Worker-thread body of the save button. It reads the grid twice, checks for conflicts or
        /// missing entries, submits the add or delete, and unlocks the controls at the end. Dialogs
        /// and progress updates are marshalled with Invoke.
        /// </summary>
        private void saveOptData()
        {
            Invoke(new Action<String, String, Int32>(initAGProgressBar), "更新数据", "正在更新优化组数据", 100);

            // Both reads walk the same rows in the same order, so row i of allDataList and item i
            // of agDescriptionList describe the same grid line.
            List<List<String>> allDataList = getAllData();
            List<AGDescription> agDescriptionList = getAllData2();
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 10);
            // A grid holding only the header yields zero descriptions, which ends the save with a
            // prompt and no server call.
            if (agDescriptionList.Count == 0)
            {
                Invoke(new MethodInvoker(() =>
                {
                    InfoBox.Show("请输入信息！");
                    this.progressBar.Visible = false;
                }));
            }
            else
            {
                Invoke(new Action(setPageUnEnable));

                // getUID returns -2 when UName is not in DtUname, and that value is still passed
                // on to the check and submit calls.
                int uid = getUID(uname);
                if (WorkSheetName == "关键词")
                {
                    if (flag == "add")
                    {
                        string msg = string.Empty;
                        // allData_KW must be built before addOptKw, because setResult and
                        // save2File write into and read from it.
                        allData_KW = getAllData(allDataList);
                        Invoke(new Action<int>(progressBar.AddProgressBarValue), 5);
                        msg = checkAddKwInfo(agDescriptionList, uid);
                        Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);
                        if (msg != string.Empty)
                        {
                            bool doAddOptKW = false;
                            // Invoke blocks until the dialog is answered, so doAddOptKW is set
                            // before it is read below. Cancelling here closes the whole form.
                            Invoke(new MethodInvoker(() =>
                            {
                                if (InfoBox.Show(msg, "提示", "确定", "取消") == DialogResult.OK)
                                {
                                    doAddOptKW = true;
                                }
                                else
                                {
                                    this.Close();
                                }
                            }));

                            if (doAddOptKW)
                            {
                                addOptKw(uid, agDescriptionList);
                            }
                        }
                        else
                        {
                            addOptKw(uid, agDescriptionList);
                        }
                    }
                    else
                    {
                        // Every row must exist in KwdList before anything is deleted. A single
                        // missing row stops the whole delete.
                        if (checkDelKwInfo(agDescriptionList))
                        {
                            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);
                            allData_KW = getAllData(allDataList);
                            Invoke(new Action<int>(progressBar.AddProgressBarValue), 5);
                            delOptKw(uid, agDescriptionList);
                        }
                    }
                }
                else if (WorkSheetName == "创意")
                {
                    if (flag == "add")
                    {
                        string msg = string.Empty;
                        allData_Creative = getAllData(allDataList);
                        Invoke(new Action<int>(progressBar.AddProgressBarValue), 5);
                        msg = checkAddIdeaInfo(agDescriptionList, uid);
                        Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);
                        if (msg != string.Empty)
                        {
                            bool doAddOptIdea = false;
                            // Unlike the keyword branch, cancelling here only skips the add and
                            // leaves the form open.
                            Invoke(new MethodInvoker(() =>
                            {
                                if (InfoBox.Show(msg, "提示", "确定", "取消") == DialogResult.OK)
                                {
                                    doAddOptIdea = true;
                                }
                            }));

                            if (doAddOptIdea)
                            {
                                addOptIdea(uid, agDescriptionList);
                            }
                        }
                        else
                        {
                            addOptIdea(uid, agDescriptionList);
                        }
                    }
                    else
                    {
                        // Same all-or-nothing check as for keywords, keyed on the creative id
                        // instead of the keyword text.
                        if (checkDelIdeaInfo(agDescriptionList))
                        {
                            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);
                            allData_Creative = getAllData(allDataList);
                            Invoke(new Action<int>(progressBar.AddProgressBarValue), 5);
                            delOptIdea(uid, agDescriptionList);
                        }
                    }
                }
                // Reached after both paths, including the rejected delete check and a cancelled
                // add.
                Invoke(new Action(setPageEnable));
            }
        }

        private void btnsave_ControlSelected(object sender)
        {
            // Every click starts a new thread and overwrites workthread. As a background thread it
            // does not keep the process alive after the UI exits.
            workthread = new Thread(new ThreadStart(saveOptData));
            workthread.IsBackground = true;
            workthread.Start();
        }

        /// <summary>
        /// Attached to FrmResult. When that dialog closes, this form is marked OK and closed before
        /// ShowDialog returns in viewKwResult or viewIdeaResult.
        /// </summary>
        private void frmresult_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <returns></returns>
        private List<List<string>> getAllData()
        {
            // Reads from row 1 up to UsedRange.RowCount - 1, skipping the header. For example, a
            // header plus three rows gives a RowCount of 4, so rows 1 to 3 are read. Cell Text
            // returns the displayed text.
            List<List<string>> datalist = new List<List<string>>();
            // The lock is held for the whole loop so the grid cannot change mid-read.
            agCell.Workbook.GetLock();
            for (int i = 1;
                i < agCell.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                i++)
            {
                List<string> rowdata = new List<string>();
                if (WorkSheetName == "关键词")
                {
                    for (int j = 0; j < formatWidthKw.Length; j++)
                    {
                        rowdata.Add(agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, j].Text);
                    }
                }
                else
                {
                    for (int j = 0; j < formatWidthC.Length; j++)
                    {
                        rowdata.Add(agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, j].Text);
                    }
                }
                datalist.Add(rowdata);
            }
            agCell.Workbook.ReleaseLock();
            return datalist;
        }

        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <returns></returns>
        private List<AGDescription> getAllData2()
        {
            // Turns each grid row into an AGDescription, mapping sheet columns to fields. The
            // keyword sheet's columns 2 to 4 become Des1 to Des3, which the delete check uses to
            // rebuild KwdList keys.
            List<AGDescription> datalist = new List<AGDescription>();
            string accname = null;
            string key = null;
            string matchtype = null;
            agCell.Workbook.GetLock();
            for (int i = 1;
                i < agCell.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                i++)
            {
                AGDescription desc = new AGDescription();
                if (WorkSheetName == "关键词")
                {
                    accname = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 1].Text;
                    key = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 0].Text;
                    matchtype = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 5].Text;
                    desc.AccName = accname;
                    // The media cell holds display text. GetMediaId turns it back into the id that
                    // GetMediaCHText produced when the row was imported.
                    desc.MediaId = Common.Function.GetMediaId(key);
                    // Accid is looked up from the media id and account name in the cache, so a
                    // misspelt account name gives whatever GetAccID returns for an unknown pair.
                    desc.Accid = AGAPI.AGAPICache.GetAccID(desc.MediaId, accname);
                    desc.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                    desc.Des1 = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 2].Text;
                    desc.Des2 = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 3].Text;
                    desc.Des3 = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 4].Text;
                    // The displayed match type text is parsed back into the enum and stored as its
                    // integer value.
                    desc.MatchType = (int)FennoRix.Entity.Keyword.GetMatchType(matchtype);
                }
                else
                {
                    accname = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 2].Text;
                    key = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 1].Text;
                    desc.AccName = accname;
                    desc.MediaId = Common.Function.GetMediaId(key);
                    desc.Accid = AGAPI.AGAPICache.GetAccID(desc.MediaId, accname);
                    desc.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                    // Column 0 of the creative sheet holds the creative id, and the delete check
                    // uses it as the fifth part of the CreavList key.
                    desc.Seid = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 0].Text;
                    desc.Des1 = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 3].Text;
                    desc.Des2 = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 4].Text;
                    desc.Des3 = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 5].Text;
                    desc.Des4 = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 6].Text;
                    desc.Des5 = agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[i, 7].Text;
                }
                datalist.Add(desc);
            }
            agCell.Workbook.ReleaseLock();
            return datalist;
        }

        /// <summary>
        /// 得到任务队列
        /// </summary>
        /// <returns></returns>
        private OptDataCollection getAllData(List<List<string>> allDataList)
        {
            // Wraps each row in an OptData that carries the group uid and a 1-based LineNo. Items
            // keep row order, which lets setResult pair them with server results by index.
            int uid = getUID(UName);
            OptDataCollection datalist = new OptDataCollection();
            for (int i = 0; i < allDataList.Count; i++)
            {
                List<string> data = allDataList[i];
                OptData optdata = new OptData();
                optdata.Uid = uid;
                optdata.LineNo = i + 1;
                optdata.ListK = data;
                datalist.Add(optdata);
            }
            return datalist;
        }

        /// <summary>
        /// 校验修改关键词信息
        /// </summary>
        /// <param name="agDescriptionList"></param>
        /// <param name="uid"></param>
        /// <returns>检验结果</returns>
        private String checkAddKwInfo(List<AGDescription> agDescriptionList, Int32 uid)
        {
            // Asks the server which groups already hold the keywords being added and builds one
            // warning per foreign group. It returns an empty string when there is no conflict, and
            // the caller then adds without asking.
            string msg = string.Empty;
            Dictionary<int, string> optgroup = new Dictionary<int, string>();//key为uid、value为此uid下的关键词

            //获取所有要添加的Src3
            string[] key3 = baseSEMOptimizing.GetSrc3ByKeyWord(agDescriptionList);

            // One uid is returned per entry that parses from GetUkeyKw, in the order those entries
            // arrive.
            List<int> uids = CheckOptKwd(key3);
            Invoke(new MethodInvoker(() =>
            {
                this.progressBar.AddProgressBarValue(5);
            }));

            //获取所有关键字已存在的UID
            for (int j = 0; j < uids.Count; j++)
            {
                string uname = getUName(uids[j]);
                if (!string.IsNullOrEmpty(uname)
                    && uids[j] != uid)
                {
                    if (!optgroup.ContainsKey(uids[j]))
                    {
                        optgroup.Add(uids[j], string.Empty);
                    }
                    optgroup[uids[j]] += agDescriptionList[j].Des3 + "、";
                }
            }

            if (optgroup.Count > 0)
            {
                foreach (int agd in optgroup.Keys)
                {
                    // For example, a group named G holding keywords x and y produces
                    // "关键词x、y已在G优化组中存在。"; the trailing separator is trimmed first.
                    msg = msg + string.Format("关键词{0}已在{1}优化组中存在。\r\n", optgroup[agd].TrimEnd('、'), getUName(agd));
                }
                msg = msg + "若继续，则覆盖原优化组。是否继续？";
            }

            // Hides the progress bar before the caller may show the overwrite question. The caller
            // still adds progress values afterwards.
            Invoke(new Action<bool>(setProgressVisible), false);
            return msg;
        }

        /// <summary>
        /// 校验修改创意信息
        /// </summary>
        /// <param name="agDescriptionList"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        private String checkAddIdeaInfo(List<AGDescription> agDescriptionList, Int32 uid)
        {
            // Same conflict check as checkAddKwInfo, but for creatives: rows are identified by
            // Seid, and only uids above 20 that differ from the current group are reported. The
            // progress bar is not hidden here.
            string msg = string.Empty;
            Dictionary<int, string> optgroup = new Dictionary<int, string>();//key为uid、value为此uid下的创意

            //获取所有要添加的Src5
            string[] key5 = baseSEMOptimizing.GetSrc3ByIdea(agDescriptionList);
            this.progressBar.AddProgressBarValue(5);

            //获取所有创意已存在的UID
            List<int> uids = CheckOptCreav(key5);
            for (int j = 0; j < uids.Count; j++)
            {
                if (uids[j] > 20
                    && uids[j] != uid)
                {
                    if (!optgroup.ContainsKey(uids[j]))
                    {
                        optgroup.Add(uids[j], String.Empty);
                    }
                    optgroup[uids[j]] += agDescriptionList[j].Seid + "、";
                }
            }

            if (optgroup.Count > 0)
            {
                foreach (int agd in optgroup.Keys)
                {
                    msg = msg + string.Format("创意{0}已在{1}优化组中存在。\r\n", optgroup[agd].TrimEnd('、'), getUName(agd));
                }
                msg = msg + "若继续，则覆盖原优化组。是否继续？";
            }
            return msg;
        }

        /// <summary>
        /// 校验删除关键词信息
        /// </summary>
        /// <param name="agDescriptionList"></param>
        /// <returns></returns>
        private Boolean checkDelKwInfo(List<AGDescription> agDescriptionList)
        {
            // Each row's key is rebuilt as MediaId~AccName~Des1~Des2~Des3 and must equal a KwdList
            // key exactly. The keyword texts of all rows that do not match are listed in one
            // message.
            string msg = string.Empty;
            for (int i = 0; i < agDescriptionList.Count; i++)
            {
                string key = agDescriptionList[i].MediaId + "~"
                    + agDescriptionList[i].AccName + "~"
                    + agDescriptionList[i].Des1 + "~"
                    + agDescriptionList[i].Des2 + "~"
                    + agDescriptionList[i].Des3;
                if (!KwdList.ContainsKey(key))
                {
                    msg = msg + agDescriptionList[i].Des3 + "、";
                }
            }
            if (msg != string.Empty)
            {
                msg = msg.TrimEnd('、');
                // Runs on the calling thread and shows the message there. A false return stops the
                // delete before any server call.
                InfoBox.Show(String.Format("关键词{0}在{1}优化组中不存在。", msg, UName));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 校验删除创意信息
        /// </summary>
        /// <param name="agDescriptionList"></param>
        /// <returns></returns>
        private Boolean checkDelIdeaInfo(List<AGDescription> agDescriptionList)
        {
            // Builds the key with Seid as the last part. For example, media 1, account a, plan p,
            // unit u and creative 55 give "1~a~p~u~55".
            string msg = string.Empty;
            for (int i = 0; i < agDescriptionList.Count; i++)
            {
                string key = agDescriptionList[i].MediaId + "~" + agDescriptionList[i].AccName + "~" + agDescriptionList[i].Des1 + "~" + agDescriptionList[i].Des2 + "~" + agDescriptionList[i].Seid;
                if (!CreavList.ContainsKey(key))
                {
                    msg = msg + agDescriptionList[i].Seid + "、";
                }
            }
            if (msg != string.Empty)
            {
                msg = msg.TrimEnd('、');
                InfoBox.Show(String.Format("创意{0}不在{1}优化组中存在。", msg, UName));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 显示操作关键词结果
        /// </summary>
        private void viewKwResult()
        {
            // Shows the result table modally. Closing it also closes this form through
            // frmresult_FormClosed.
            FrmResult frm = new FrmResult("关键词", formatKwResult, formatWidthKwResult, dt);
            frm.FormClosed += new FormClosedEventHandler(frmresult_FormClosed);
            frm.ShowDialog();
            // When the result dialog returns OK, only rows marked 失败 or 错误 are written back,
            // packed from row 1. For example, failures on data rows 2 and 5 land in grid rows 1
            // and 2.
            if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                agCell.EmptyWorkbookView(0);
                int k = 1;
                for (int i = 0; i < allData_KW.Count; i++)
                {
                    if (allData_KW[i].OpResult == "失败"
                    || allData_KW[i].OpResult == "错误")
                    {
                        for (int j = 0; j < allData_KW[i].ListK.Count; j++)
                        {
                            agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[k, j].Value = allData_KW[i].ListK[j];
                        }
                        k++;
                    }
                }
            }
            // Empties the result table so the next save's save2File starts from a new clone.
            dt.Clear();
        }

        /// <summary>
        /// 显示操作创意结果
        /// </summary>
        private void viewIdeaResult()
        {
            // Same flow as viewKwResult, using the creative result headers and allData_Creative.
            FrmResult frm = new FrmResult("创意", formatCResult, formatWidthCResult, dt);
            frm.FormClosed += new FormClosedEventHandler(frmresult_FormClosed);
            frm.ShowDialog();
            if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Creative results are cleared and refilled on worksheet 0.
                agCell.EmptyWorkbookView(0);
                int k = 1;
                for (int i = 0; i < allData_Creative.Count; i++)
                {
                    if (allData_Creative[i].OpResult == "失败"
                    || allData_Creative[i].OpResult == "错误")
                    {
                        for (int j = 0; j < allData_Creative[i].ListK.Count; j++)
                        {
                            agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[k, j].Value = allData_Creative[i].ListK[j];
                        }
                        k++;
                    }
                }
            }
            dt.Clear();
        }

        /// <summary>
        /// 增加优化组关键词
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="agDescriptionList"></param>
        private void addOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            int failCount = 0;
            int sucCount = 0;
            int h = 0;

            int optcount = agDescriptionList.Count;
            int n = 1000;
            // The submission is split into batches of n. For 2500 rows, fullBatchCount is 2 and remainder is 500, so
            // the batches are rows 0-999, 1000-1999 and then 2000-2499.
            int fullBatchCount = optcount / n;//循环次数
            int remainder = optcount % n; //最后一次循环次数

            NorraTor.Function.CLLog.Error("agDescriptionList.count=" + agDescriptionList.Count);

            // Batch results are appended in batch order, so ret[i] still lines up with
            // allData_KW[i].
            List<int> rlist = new List<int>();
            for (int i = 0; i < fullBatchCount; i++)
            {
                List<AGDescription> ltDs = agDescriptionList.GetRange(i * n, n);
                // A null return from a batch adds nothing. If that happens, ret is shorter than
                // allData_KW and setResult marks no row.
                int[] r = baseSEMOptimizing.AddOptKw(uid, ltDs);
                if (r != null) NorraTor.Function.CLLog.Error("r.length=" + r.Length);
                if (r != null) rlist.AddRange(r);
                NorraTor.Function.CLLog.Error("index=" + (i * n) + "\tcount:" + ltDs.Count);
            }
            if (remainder > 0)
            {
                List<AGDescription> ltDs = agDescriptionList.GetRange(fullBatchCount * n, remainder);
                int[] r = baseSEMOptimizing.AddOptKw(uid, ltDs);
                if (r != null) NorraTor.Function.CLLog.Error("r.length=" + r.Length);
                if (r != null) rlist.AddRange(r);
                NorraTor.Function.CLLog.Error("index=" + (fullBatchCount * n) + "\tcount=" + remainder);
            }

            int[] ret = rlist.ToArray();
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 5);

            // 修改返回结果集
            setResult(0, ret, allData_KW, ref sucCount, ref failCount);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);
            //保存记录文件
            save2File(allData_KW, formatKw.Length);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);

            //增加日志
            String type = "优化组管理";
            Int32 cid = UserInfoHelper.GetInstance().Account.UserCID;
            String subtype = "增加优化组关键词";
            // Summary of counts saved to the log under the group-management type.
            String result = String.Format("共处理{0}条，成功{1}条，失败{2}条，设置错误{3}条。",
                allData_KW.Count, sucCount, failCount, h);
            Common.Function.SaveLog(new LogData(type, cid, subtype, result));

            // The final dialog and the result view run together on the UI thread after the
            // progress bar is hidden.
            Invoke(new MethodInvoker(() =>
            {
                this.progressBar.SetProgressBarValue(100);
                this.progressBar.Visible = false;
                InfoBox.Show("优化组更新完毕！");
                viewKwResult();
            }));
        }

        /// <summary>
        /// 删除优化组关键词
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="agDescriptionList"></param>
        private void delOptKw(int uid, List<AGDescription> agDescriptionList)
        {
            // Sends every row in one call with no batching, then records results, the file table
            // and the log in the same order as addOptKw.
            int failCount = 0;
            int sucCount = 0;
            int h = 0;

            int[] ret = baseSEMOptimizing.DelOptKw(uid, agDescriptionList);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 5);

            // 修改返回结果集
            setResult(0, ret, allData_KW, ref sucCount, ref failCount);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);
            //保存记录文件
            save2File(allData_KW, formatKw.Length);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);

            //增加日志
            String type = "优化组管理";
            Int32 cid = UserInfoHelper.GetInstance().Account.UserCID;
            String subtype = "删除优化组关键词";
            String result = String.Format("共处理{0}条，成功{1}条，失败{2}条，设置错误{3}条。",
                allData_KW.Count, sucCount, failCount, h);
            Common.Function.SaveLog(new LogData(type, cid, subtype, result));

            Invoke(new MethodInvoker(() =>
            {
                this.progressBar.SetProgressBarValue(100);
                this.progressBar.Visible = false;
                InfoBox.Show("优化组更新完毕！");
                viewKwResult();
            }));
        }

        /// <summary>
        /// 增加优化组创意
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="agDescriptionList"></param>
        private void addOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            int failCount = 0;
            int sucCount = 0;
            int h = 0;

            // One call for all creative rows. Results use sheet 1 so the failure detail names
            // creatives.
            int[] ret = baseSEMOptimizing.AddOptIdea(uid, agDescriptionList);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 5);

            // 修改返回结果集
            setResult(1, ret, allData_Creative, ref sucCount, ref failCount);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);

            //保存记录文件
            save2File(allData_Creative, formatC.Length);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);

            //增加日志
            String type = "优化组管理";
            Int32 cid = UserInfoHelper.GetInstance().Account.UserCID;
            String subtype = "增加优化组创意";
            String result = String.Format("共处理{0}条，成功{1}条，失败{2}条，设置错误{3}条。",
                allData_Creative.Count, sucCount, failCount, h);
            Common.Function.SaveLog(new LogData(type, cid, subtype, result));

            Invoke(new Action<int>(progressBar.SetProgressBarValue), 100);
            // Hidden through Invoke, like the progress value set just above.
            Invoke(new Action<bool>(setProgressVisible), false);
            Invoke(new MethodInvoker(() =>
            {
                InfoBox.Show("优化组更新完毕！");
            }));
            // The result view is invoked on the UI thread because it opens a modal dialog and
            // rewrites the grid.
            Invoke(new Action(viewIdeaResult));
        }

        /// <summary>
        /// 删除优化组创意
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="agDescriptionList"></param>
        private void delOptIdea(int uid, List<AGDescription> agDescriptionList)
        {
            int failCount = 0;
            int sucCount = 0;
            int h = 0;

            // Same flow as addOptIdea, but with the delete call and the delete log subtype.
            int[] ret = baseSEMOptimizing.DelOptIdea(uid, agDescriptionList);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 5);

            // 修改返回结果集
            setResult(1, ret, allData_Creative, ref sucCount, ref failCount);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);

            //保存记录文件
            save2File(allData_Creative, formatC.Length);
            Invoke(new Action<int>(progressBar.AddProgressBarValue), 3);

            //增加日志
            String type = "优化组管理";
            Int32 cid = UserInfoHelper.GetInstance().Account.UserCID;
            String subtype = "删除优化组创意";
            String result = String.Format("共处理{0}条，成功{1}条，失败{2}条，设置错误{3}条。",
                allData_Creative.Count, sucCount, failCount, h);
            Common.Function.SaveLog(new LogData(type, cid, subtype, result));

            Invoke(new Action<int>(progressBar.SetProgressBarValue), 100);
            Invoke(new Action<bool>(setProgressVisible), false);
            Invoke(new MethodInvoker(() =>
            {
                InfoBox.Show("优化组更新完毕！");
            }));
            Invoke(new Action(viewIdeaResult));
        }

        /// <summary>
        /// 获取所有UKEY
        /// </summary>
        /// <param name="kwC"></param>
        /// <returns></returns>
        private string[] getUkeys(OptDataCollection kwC)
        {
            // Returns null rather than an empty array when there are no rows; otherwise it returns
            // each row's Ukey in row order.
            if (kwC == null || kwC.Count == 0) return null;
            string[] Ukeys = new string[kwC.Count];
            for (int i = 0; i < kwC.Count; i++)
            {
                Ukeys[i] = kwC[i].Ukey;
            }
            return Ukeys;
        }

        /// <summary>
        /// 获取返回信息
        /// </summary>
        /// <param name="sheet">0-关键词 1-创意</param>
        /// <param name="ret">0失败 1成功 其他优化组不存在</param>
        /// <returns></returns>
        private string[] result(int sheet, int ret)
        {
            // Maps a server code to outcome text and detail: 0 is failure, 1 is success, and any
            // other value is an error whose detail says the group does not exist.
            string[] res = new string[2];
            if (ret == 0)
            {
                res[0] = "失败";
                res[1] = string.Format("当前账户{0}未进行同步，请等待同步后再进行操作", sheet == 0 ? "关键词" : "创意");
                return res;
            }
            else if (ret == 1)
            {
                res[0] = "成功";
                res[1] = "";
                return res;
            }
            else
            {
                res[0] = "错误";
                res[1] = "优化组不存在";
                return res;
            }
        }

        /// <summary>
        /// 将结果保存到结果表中
        /// </summary>
        /// <param name="allData"></param>
        /// <param name="length"></param>
        private void save2File(OptDataCollection allData, int length)
        {
            // Builds dt from the submitted rows, leaving dt as it was when there are none.
            if (allData == null || allData.Count == 0) return;
            // Six is the keyword column count. Any other length, such as the creative count of
            // eight, takes the creative schema.
            if (length == 6)
            {
                dt = dtkwd.Clone();
            }
            else
            {
                dt = dtcreav.Clone();
            }
            // Adds three columns after the inputs. For keywords, input columns 0 to 5 are followed
            // by the spacer at 6, the result at 7 and the detail at 8.
            dt.Columns.Add("");
            dt.Columns.Add("result");
            dt.Columns.Add("detail");
            for (int i = 0; i < allData.Count; i++)
            {
                DataRow dr = dt.NewRow();
                for (int j = 0; j < length; j++)
                {
                    // Copies only the first length strings of each row, so the extra seventh or
                    // ninth cell read by getAllData is dropped.
                    dr[j] = allData[i].ListK[j];
                }
                dr[length] = "";
                dr[length + 1] = allData[i].OpResult;
                dr[length + 2] = allData[i].ResultDetail;
                dt.Rows.Add(dr);
            }
        }

        private void setResult(int sheet, int[] ret, OptDataCollection kwC, ref int sucCount, ref int failCount)
        {
            // Returns without marking anything when either side is empty or the counts differ,
            // which leaves both counters at zero.
            if (kwC == null || kwC.Count == 0 || ret == null || ret.Length == 0 || kwC.Count != ret.Length) return;
            for (int i = 0; i < ret.Length; i++)
            {
                // Codes other than 0 and 1 are counted in neither counter but are still marked as
                // errors.
                if (ret[i] == 1) sucCount++;
                else if (ret[i] == 0) failCount++;
                string[] res = result(sheet, ret[i]);
                kwC[i].OpResult = res[0];
                kwC[i].ResultDetail = res[1];
            }
        }

        private string getUName(int uid)
        {
            // Returns an empty string when no row has that uid, which checkAddKwInfo uses to skip
            // unknown groups.
            DataRow[] drs = DtUname.Select("uid='" + uid + "'");
            if (drs != null && drs.Length > 0)
            {
                return drs[0]["uname"].ToString();
            }
            return string.Empty;
        }

        private Int32 getUID(string uName)
        {
            // Doubles single quotes so a name containing a quote still forms a valid filter, and
            // treats a null name as empty.
            DataRow[] drs = DtUname.Select("uname='" + (uName ?? string.Empty).Replace("'", "''") + "'");

            if (drs != null && drs.Length > 0)
            {
                int uid = -1;
                // Returns -2 both when no row matches and when the stored uid is not an integer.
                if (int.TryParse(drs[0]["uid"].ToString(), out uid))
                {
                    return uid;
                }
            }
            return -2;
        }

        /// <summary>
        /// Closing raises FormClosing, which aborts any running worker thread.
        /// </summary>
        private void btncancel_ControlSelected(object sender)
        {
            this.Close();
        }

        private void FrmOptUpdate_Load(object sender, EventArgs e)
        {
            init();
        }

        /// <summary>
        /// A delete import picks from the group's existing entries. Any other flag picks units from
        /// the downloaded account tree.
        /// </summary>
        private void btnImportAccTree_ControlSelected(object sender)
        {
            if (flag == "del")
            {
                // Hands the group's own account, plan and unit maps to the selector, so only
                // entries already in the group can be chosen.
                DataViewer.FrmSelectAccount frm = new DataViewer.FrmSelectAccount();
                frm.MediaList = new List<int> { 1, 3, 10, 15 };
                frm.AccnameList = AccnameList;
                frm.PlanDictionary = plandictionary;
                frm.UnitDictionary = UnitDictionary;
                frm.Flag = "del";
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The selected nodes are stored before the thread starts, because
                    // taskGetDelData reads listnode.
                    listnode = frm.ListNode;
                    workthread = new Thread(new ThreadStart(taskGetDelData));
                    workthread.IsBackground = true;
                    workthread.Start();
                }
            }
            else
            {
                DataController.AccTreeData.AccountTreeData = DataController.AccTreeData.AccountTreeData;
                if (DataController.AccTreeData.IsNotNullValue)
                {
                    InfoBox.Show("账户树没有数据，请到管理->账户树下载数据！");                    
                    return;
                }
                // The selector shows plans and units, and its UnitDic result drives the rows that
                // get imported.
                DataViewer.FrmSelectAccount frm = new DataViewer.FrmSelectAccount();
                frm.MediaList = new List<int> { 1, 3, 10, 15 };
                frm.ShowPlans = true;
                frm.ShowUnits = true;
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // unitDic is set before the thread starts, because taskGetAddData reads it.
                    unitDic = frm.UnitDic;
                    workthread = new Thread(new ThreadStart(taskGetAddData));
                    workthread.IsBackground = true;
                    workthread.Start();
                }
            }
        }

        /// <summary>
        /// Loads each selected account's data from the local store, writes the keywords under every
        /// selected unit into the grid in chunks, and frees that account's cache before moving on.
        /// </summary>
        private void getKeywordTreeData(Dictionary<int, Dictionary<string, List<string[]>>> unitDic)
        {
            int count = 0;
            int index = 0;
            dtkwd.Clear();

            foreach (int media in unitDic.Keys)
            {
                foreach (string accname in unitDic[media].Keys)
                {
                    // Plan, unit and keyword data must be loaded before the maps below are read
                    // for this account.
                    DataController.AccTreeData.DBToPlanDataByAccount(media, accname);
                    DataController.AccTreeData.DBToUnitDataByAccount(media, accname);
                    DataController.AccTreeData.DBToKeywordDataByAccount(media, accname);
                    for (int j = 0; j < unitDic[media][accname].Count; j++)
                    {
                        string[] str = unitDic[media][accname][j];
                        // Elements 0 and 2 of each selected unit form the lookup key, while
                        // elements 1 and 3 fill the plan and unit columns.
                        string skey = str[0] + "_" + str[2];
                        if (DataController.AccTreeData.AccountTreeData[media][accname].UnitKeywordMap.ContainsKey(skey))
                        {
                            for (int i = 0; i < DataController.AccTreeData.AccountTreeData[media][accname].UnitKeywordMap[skey].Count; i++)
                            {
                                string keyword = string.Empty;
                                string skeywordid = DataController.AccTreeData.AccountTreeData[media][accname].UnitKeywordMap[skey][i].ToString();
                                // Keyword entries are keyed by the unit key plus the keyword id.
                                // For example, unit key "7_42" and id 9 give "7_42_9".
                                string skeyword = skey + "_" + skeywordid;
                                keyword = DataController.AccTreeData.AccountTreeData[media][accname].KeywordMap[skeyword].Name;
                                string matchType = string.Empty;
                                // Here the match type arrives as text and is translated straight
                                // to display text for the media.
                                matchType = AGAPI.MatchTypeService.TransMatchType_CN(media, DataController.AccTreeData.AccountTreeData[media][accname].KeywordMap[skeyword].MatchType);

                                // Positional values in dtkwd order: media text, account, plan,
                                // unit, keyword, match type.
                                dtkwd.Rows.Add(new object[] { Common.Function.GetMediaCHText(media), accname, str[1], str[3], keyword, matchType });
                                count++;
                                if (count == Const.MaxCount)
                                {
                                    agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dtkwd);
                                    count = 0;
                                    index++;
                                    dtkwd.Clear();
                                }
                            }
                        }
                    }
                    // Clearing the caches after each account means only one account's tree data is
                    // held at a time.
                    DataController.AccTreeData.ClearPlanCache(media, accname);
                    DataController.AccTreeData.ClearUnitCache(media, accname);
                    DataController.AccTreeData.ClearKeywordCache(media, accname);
                }
            }
            // The database is closed once, after every account has been read.
            DataController.AccTreeData.CloseDB();
            if (dtkwd.Rows.Count > 0)
            {
                agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dtkwd);
                dtkwd.Clear();
            }
        }

        /// <summary>
        /// Same account walk as getKeywordTreeData, but it reads creative maps and writes
        /// eight-column rows.
        /// </summary>
        private void getIdeaTreeData(Dictionary<int, Dictionary<string, List<string[]>>> unitDic)
        {
            int count = 0;
            int index = 0;
            dtcreav.Clear();
            foreach (int media in unitDic.Keys)
            {
                foreach (string accname in unitDic[media].Keys)
                {
                    DataController.AccTreeData.DBToPlanDataByAccount(media, accname);
                    DataController.AccTreeData.DBToUnitDataByAccount(media, accname);
                    DataController.AccTreeData.DBToCreativeDataByAccount(media, accname);
                    for (int j = 0; j < unitDic[media][accname].Count; j++)
                    {
                        string[] str = unitDic[media][accname][j];
                        string skey = str[0] + "_" + str[2];
                        if (DataController.AccTreeData.AccountTreeData[media][accname].UnitCreativeMap.ContainsKey(skey))
                        {
                            for (int i = 0; i < DataController.AccTreeData.AccountTreeData[media][accname].UnitCreativeMap[skey].Count; i++)
                            {
                                string scid = string.Empty;
                                string cname = string.Empty;
                                string desc1 = string.Empty;
                                string desc2 = string.Empty;
                                scid = DataController.AccTreeData.AccountTreeData[media][accname].UnitCreativeMap[skey][i].ToString();
                                string skeyid = skey + "_" + scid;
                                // Creative entries use the unit key plus the creative id, the same
                                // pattern as keywords.
                                cname = DataController.AccTreeData.AccountTreeData[media][accname].CreativeMap[skeyid].Name;
                                desc1 = DataController.AccTreeData.AccountTreeData[media][accname].CreativeMap[skeyid].Description1;
                                desc2 = DataController.AccTreeData.AccountTreeData[media][accname].CreativeMap[skeyid].Description2;

                                // Positional values in dtcreav order: creative id, media text,
                                // account, plan, unit, title, description 1, description 2.
                                dtcreav.Rows.Add(new object[] { scid, Common.Function.GetMediaCHText(media), accname, str[1], str[3], cname, desc1, desc2 });
                                count++;
                                if (count == Const.MaxCount)
                                {
                                    agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dtcreav);
                                    dtcreav.Clear();
                                    count = 0;
                                    index++;
                                }
                            }
                        }
                    }
                    DataController.AccTreeData.ClearPlanCache(media, accname);
                    DataController.AccTreeData.ClearUnitCache(media, accname);
                    DataController.AccTreeData.ClearCreativeCache(media, accname);
                }
            }
            if (dtcreav.Rows.Count > 0)
            {
                agCell.CopyFromDataTable(index * Const.MaxCount + 1, 0, dtcreav);
                dtcreav.Clear();
            }
            DataController.AccTreeData.CloseDB();
        }

        /// <summary>
        /// Takes the part after the first '_' of each returned entry as a uid. Entries whose part
        /// does not parse are skipped, so the list can be shorter than the rows.
        /// </summary>
        private List<int> CheckOptKwd(string[] ukeys)
        {
            List<string> ukeykws = null;
            string[] s = null;
            ukeykws = baseSEMOptimizing.GetUkeyKw(ukeys);
            List<int> list = new List<int>();
            int u = -1;
            if (ukeykws != null)
            {
                for (int i = 0; i < ukeykws.Count; i++)
                {
                    //supplykwid_uid
                    s = ukeykws[i].Split('_');
                    if (int.TryParse(s[1], out u))
                    {
                        list.Add(u);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Same parsing as CheckOptKwd, applied to the creative entries from GetUkeyIdea.
        /// </summary>
        private List<int> CheckOptCreav(string[] ukeys)
        {
            List<string> ukeyideas = null;
            string[] s = null;
            ukeyideas = baseSEMOptimizing.GetUkeyIdea(ukeys);
            List<int> list = new List<int>();
            int u = -1;
            if (ukeyideas != null)
            {
                for (int i = 0; i < ukeyideas.Count; i++)
                {
                    //supplycreavid_uid
                    s = ukeyideas[i].Split('_');
                    if (int.TryParse(s[1], out u))
                    {
                        list.Add(u);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Aborts the last started worker thread when the form closes, including one that is still
        /// importing or saving.
        /// </summary>
        private void FrmOptUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (workthread != null) workthread.Abort();
        }
    }
}

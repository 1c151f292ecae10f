/*
 * Lets a user type or import rows describing ad units into a spreadsheet grid and then add, update
 * or delete those units in bulk. The Add, Update and Delete buttons disable the screen and start a
 * background thread running taskAdd, taskUpdate or taskDel. Each task rebuilds dataList from the
 * grid through getMessage, getData and GetExcelData, then asks for confirmation on the UI thread.
 * It loads account data, optionally prechecks existing units, and sends dataList in chunks,
 * writing a history file and reporting progress through Invoke. When the run ends, btnViewResult
 * switches from pause to showing results, and only rows that did not succeed are copied back into
 * the grid. The column layout in every step follows isMultiAccount and isIdStyle, so those flags
 * and formatBaidu must agree with what the grid actually shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using NorraTor.DataController;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using SpreadsheetGear;
using NorraTor.Controls;
using NorraTor.Function;
using System.IO;
using System.Diagnostics;
using NorraTor.RES;
using NorraTor.DataViewer.AccountTree;
using NorraTor.RENTETIX.Operate;
using NorraTor.RENTETIX;
using NorraTor.DataController;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

namespace NorraTor.DataViewer.BatchOperate
{
    public partial class UnitOperateControl : BaseOperationControl
    {
        /// <summary>
        /// The most recent worker thread. Each Add, Update or Delete click replaces it, and
        /// CloseThread and the progress panel's close icon abort whichever thread it holds.
        /// </summary>
        Thread workthread;
        #region
        /// <summary>
        /// itemName is the grain key passed to the history writer and to FrmRowsData. itemNameCN
        /// names the worksheet and titles the result window.
        /// </summary>
        private string itemName = "unit";
        private string itemNameCN = "单元";

        /// <summary>
        /// Current header row of the input grid and its column widths. formatBaidu.Length sets the
        /// column count for file import and for copying results back.
        /// </summary>
        string[] formatBaidu = null;
        double[] formatBaiduWidth = null;


        /// <summary>
        /// isMultiAccount adds leading media and account columns and makes each row carry its own
        /// media and account. isConfigChecked disables update and delete, and turns on the summary
        /// text after an add.
        /// </summary>
        bool isMultiAccount = false;
        bool isConfigChecked = false;

        AccountTreeView _accountTree = null;

        int unitmediumIndex = -2;
        /// <summary>
        /// Compared with 0 in btnBatchHistory_ControlSelected to decide whether the history dialog
        /// starts with everything selected.
        /// </summary>
        int curSE = -1;
        /// <summary>
        /// When true, rows name units by unit ID instead of by plan name. Update and delete then
        /// call the ById operations, and adding is disabled.
        /// </summary>
        bool isIdStyle = false;
        /// <summary>
        /// Media id → account name → time, rebuilt by getData with DateTime.MinValue for every
        /// account seen. The map is handed to CheckAccNamesList, and saveDataToCache skips any
        /// account whose value is still MinValue.
        /// </summary>
        Dictionary<int, Dictionary<string, DateTime>> accNameDownTimeMap = null;
        /// <summary>
        /// Keys of the form media_account_plan_unit already seen in this run, used by GetExcelData
        /// to mark repeated rows as ignored.
        /// </summary>
        Dictionary<string, string> accPlanUnitMap = null;
        /// <summary>
        /// Media id stamped on every row when isMultiAccount is false; each row's own 媒体 cell is
        /// used otherwise.
        /// </summary>
        int curMediaId = 0;


        /// <summary>
        /// Setting this to true disables btnAdd. WorkThreadDone_pageBaidu applies the same rule
        /// again whenever it re-enables the buttons.
        /// </summary>
        public bool IsIdStyle
        {
            get { return isIdStyle; }
            set
            {
                isIdStyle = value;

                btnAdd.Enabled = !value;
            }
        }

        public bool IsMultiAccount
        {
            get { return isMultiAccount; }
            set { isMultiAccount = value; }
        }

        /// <summary>
        /// Setting this to true disables both delete and update, and WorkThreadDone_pageBaidu keeps
        /// that rule when it re-enables controls.
        /// </summary>
        public bool IsConfigChecked
        {
            get { return isConfigChecked; }
            set
            {
                isConfigChecked = value;
                btnDel.Enabled = btnUpdate.Enabled = !value;
            }
        }

        public AccountTreeView AccountTree
        {
            get { return _accountTree; }
            set { _accountTree = value; }
        }

        public int MediumIndex
        {
            get { return unitmediumIndex; }
            set { unitmediumIndex = value; }
        }

        public int SE
        {
            get { return curSE; }
            set { curSE = value; }
        }

        public int CurMediaId
        {
            get { return curMediaId; }
            set { curMediaId = value; }
        }

        /// <summary>
        /// Rows of the current run, one UnitInfo each, in grid order. getData rebuilds the list on
        /// every run, and saveData2File and the task loops index into it.
        /// </summary>
        List<OperateInfo> dataList = null;

        #endregion

        string message = null;
        /// <summary>
        /// Set by btnViewResult while its text is 暂停. Each task loop checks it before starting a
        /// chunk, so the chunk already sent still finishes. clearResultValue and endOperation reset
        /// it to false.
        /// </summary>
        bool pauseItem = false;
        /// <summary>
        /// Written inside delegates run on the UI thread. Control.Invoke waits for the delegate to
        /// finish, so the worker reads the user's answer right after each Invoke.
        /// </summary>
        bool doOperate = false;
        /// <summary>
        /// API handle fetched per account or per row through AGAPICache.GetAPIPro. Every use checks
        /// it for null, since no handle may exist for that media and account.
        /// </summary>
        private AGAPI.AGAPI agAPI = null;
        /// <summary>
        /// Starts as a detached Panel, so WorkThreadDone_pageBaidu can set Enabled even if OprPanel
        /// was never assigned.
        /// </summary>
        Panel oprPanel = new Panel();
        public Panel OprPanel
        {
            set { oprPanel = value; }
        }

        public UnitOperateControl()
        {
            InitializeComponent();
        }

        #region 执行线程
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // The workbook lock is taken for the renaming and text format and released in finally
            // even if they throw. Number format "@" makes cells keep typed values such as long IDs
            // as text. The header row is built only after the lock is released.
            try
            {
                agCell.Workbook.GetLock();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Name = "单元";
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.NumberFormat = "@";
            }
            catch (Exception ex)
            {
                CLLog.Error("执行批量操作页面初始化时发生错误！", ex);
            }
            finally
            {
                agCell.Workbook.ReleaseLock();
            }
            initItemFormat();
        }

        /// <summary>
        /// Thread.Abort raises ThreadAbortException inside the worker. The thread can then stop
        /// between any two steps, including in the middle of writing the history file.
        /// </summary>
        public void CloseThread()
        {
            if (workthread != null)
            {
                workthread.Abort();
            }
        }

        /// <summary>
        /// Refuses to start on an empty grid, then disables the screen before starting the thread
        /// so no second run can begin. As a background thread, it does not keep the process alive
        /// on exit.
        /// </summary>
        private void btnAdd_ControlSelected(object sender)
        {
            if (agCell.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
                return;
            }

            WorkThreadDone_pageBaidu(false);

            workthread = new Thread(new ThreadStart(taskAdd));
            workthread.IsBackground = true;
            workthread.SetApartmentState(ApartmentState.STA);
            workthread.Start();
        }

        /// <summary>
        /// Same flow as adding, but runs taskUpdate.
        /// </summary>
        private void btnUpdate_ControlSelected(object sender)
        {
            if (agCell.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
                return;
            }

            WorkThreadDone_pageBaidu(false);


            workthread = new Thread(new ThreadStart(taskUpdate));
            workthread.IsBackground = true;
            workthread.SetApartmentState(ApartmentState.STA);
            workthread.Start();
        }

        /// <summary>
        /// Same flow as adding, but runs taskDel.
        /// </summary>
        private void btnDel_Click(object sender)
        {
            if (agCell.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
                return;
            }

            WorkThreadDone_pageBaidu(false);

            workthread = new Thread(new ThreadStart(taskDel));
            workthread.IsBackground = true;
            workthread.SetApartmentState(ApartmentState.STA);
            workthread.Start();
        }
        #endregion;

        #region 事件
        /// <summary>
        /// Clears the grid only after the user confirms. InfoBox returns DialogResult.OK for the
        /// first button, labelled 是.
        /// </summary>
        private void linkempty_Rank_Click(object sender)
        {
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == DialogResult.OK)
            {
                agCell.EmptyWorkbookView(0);
            }
        }

        /// <summary>
        /// Aborting the worker can throw, for example if the thread has already ended, and that is
        /// ignored. After it, the panel is hidden, the result button text is reset and every
        /// control is re-enabled. btnViewResult_Click also calls this with null arguments.
        /// </summary>
        private void pnlCloseProgressPanel_Baidu_Click(object sender, EventArgs e)
        {
            if (workthread != null)
            {
                try
                {
                    workthread.Abort();
                }
                catch
                {
                }
            }
            pnlprogressBar_baidu.Visible = false;
            pnlCloseProgressPanel_Baidu.Visible = false;
            btnViewResult.MainText = "查看操作结果";
            WorkThreadDone_pageBaidu(true);
        }
        /// <summary>
        /// The button's caption acts as its state: 暂停 while a task runs (set by clearResultValue)
        /// and 查看操作结果 after endOperation. So one click either pauses or opens the results.
        /// </summary>
        private void btnViewResult_Click(object sender)
        {
            if (btnViewResult.MainText == "查看操作结果")
            {
                // Built before the progress panel closes. saveData2File reads dataList and the row
                // results that the finished task left in it.
                DataTable data2File = saveData2File();

                pnlCloseProgressPanel_Baidu_Click(null, null);

                int removeIndex = -1;
                string[] format = null;
                double[] width = null;
                // In ID style the result headers come from GetColumnNames. That list already has
                // 单元ID and no 计划, so no column needs removing later.
                if (isIdStyle)
                {
                    List<string> headers = this.GetColumnNames();
                    format = headers.ToArray();
                    width = GetWidths(headers).ToArray();
                }
                else
                {
                    // The V2 layout adds a 单元ID column, matching the "id-" column written by
                    // saveData2File. removeIndex is where that column sits: 2 after 媒体 and 账户 in
                    // multi-account mode, otherwise 0.
                    format = getBaiduFomatV2(true, ref width, ref removeIndex);
                }

                FrmViewResult frmViewResult = new FrmViewResult(itemNameCN, format, width, txtInfo.Text, data2File);
                frmViewResult.ProtectWorkBook();
                // getBaiduFomatV2 had set agCell's format to the result layout. Calling
                // getBaiduFomat restores the input layout, and its length bounds the copy loop
                // below.
                formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
                if (frmViewResult.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        agCell.Workbook.GetLock();
                        frmViewResult.WorkBookData.GetLock();

                        // The result sheet is protected by ProtectWorkBook. It must be unprotected
                        // to delete the ID column, then protected again.
                        frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.Unprotect(null);
                        if (!isIdStyle && removeIndex > -1)
                        {
                            frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.Cells[0, removeIndex].EntireColumn.Delete();
                        }

                        frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.Protect((string)null);

                        // The grid is emptied and refilled from the result sheet. The counter
                        // index packs the kept rows together with no gaps.
                        agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.Clear();
                        int index = 0;

                        // readMap maps header text to column index. It is built after the ID
                        // column is removed, so 执行结果 resolves to its shifted position.
                        var readMap = GetReadMap(frmViewResult.WorkBookData.ActiveWorkbook);
                        // Row 0 is the header. Other rows whose 执行结果 is 成功 are dropped. For
                        // example, header, 成功, 错误, 忽略 becomes grid rows 0, 1 and 2 holding the
                        // header, the 错误 row and the 忽略 row.
                        for (int i = 0; i <= frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount - 1; i++)
                        {
                            // Reads formatBaidu.Length + 3 columns: the input columns plus 自定义列,
                            // 执行结果 and 详细信息. With one account in plan-name style this is 4 + 3 = 7
                            // columns.
                            IRange res = frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.Cells[i, 0, i, formatBaidu.Length + 2];
                            if ((i > 0) && res[0, readMap["执行结果"]].Text == "成功")
                            {
                                continue;
                            }
                            for (int j = 0; j <= formatBaidu.Length + 2; j++)
                            {
                                // An empty result cell is skipped, so the matching grid cell stays
                                // cleared.
                                if (res[0, j].Value == null) continue;
                                agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[index, j].Value = res[0, j].Value;

                                // Only the header row carries over fill colour and borders. Column
                                // widths are copied for every row.
                                if (i == 0)
                                {
                                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[index, j].Interior.Color = res[0, j].Interior.Color;
                                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[index, j].Borders.LineStyle = res[0, j].Borders.LineStyle;
                                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[index, j].Borders.Color = res[0, j].Borders.Color;
                                }
                                agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[index, j].EntireColumn.ColumnWidth = res[0, j].EntireColumn.ColumnWidth;
                            }
                            index++;
                        }
                        agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.AutoFilter();
                    }
                    finally
                    {
                        agCell.Workbook.ReleaseLock();
                        frmViewResult.WorkBookData.ReleaseLock();
                    }


                }
            }
            else
                if (btnViewResult.MainText == "暂停")
                {
                    pauseItem = true;
                }
        }




        #endregion

        /// <summary>
        /// Sort direction is chosen by the clicked item's text. 升序排列 sorts ascending; any other
        /// item sorts descending.
        /// </summary>
        private void contextMenuSort_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            agCell.SortData(e.ClickedItem.Text == "升序排列");
        }

        /// <summary>
        /// Passes the current header count, so the import follows the column layout in use.
        /// </summary>
        private void lkReadFromExcel_Click(object sender)
        {
            agCell.OpenFile(0, formatBaidu.Length);
        }

        /// <summary>
        /// 获取excel中的数据
        /// </summary>
        private void getData(SpreadsheetGear.Windows.Forms.WorkbookView wbv, ref Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            // All per-run collections are recreated here, so results, duplicate keys and account
            // maps from the previous run never carry over. accNameDic uses its inner dictionary as
            // a set of account names per media id.
            accNameDic = new Dictionary<int, Dictionary<string, string>>();
            dataList = new List<OperateInfo>();
            accNameDownTimeMap = new Dictionary<int, Dictionary<string, DateTime>>();
            accPlanUnitMap = new Dictionary<string, string>();

            wbv.GetLock();
            int rowCount = wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount;
            var readMap = GetReadMap(agCell.Workbook.ActiveWorkbook);
            // Row 0 is the header, so a used range of 4 rows gives rows 1 to 3 and three UnitInfo
            // entries. Rows that only have a blank account are still added and marked ignored.
            for (int i = 1; i < rowCount; i++)
            {
                UnitInfo ui = GetExcelData(wbv, i, readMap);
                dataList.Add(ui);

                if (!accNameDic.ContainsKey(ui.MediaID))
                {
                    accNameDic.Add(ui.MediaID, new Dictionary<string, string>());
                }
                if (!accNameDic[ui.MediaID].ContainsKey(ui.AccName))
                {
                    accNameDic[ui.MediaID].Add(ui.AccName, ui.AccName);
                }

                // Every account starts at MinValue, which saveDataToCache treats as "skip" unless
                // the entry is changed before the precheck.
                if (!accNameDownTimeMap.ContainsKey(ui.MediaID))
                {
                    accNameDownTimeMap.Add(ui.MediaID, new Dictionary<string, DateTime>());
                }
                if (!accNameDownTimeMap[ui.MediaID].ContainsKey(ui.AccName))
                {
                    accNameDownTimeMap[ui.MediaID].Add(ui.AccName, DateTime.MinValue);
                }
            }
            wbv.ReleaseLock();
        }

        /// <summary>
        ///     获取excel信息并返回
        /// </summary>
        /// <param name="wbv"></param>
        /// <returns></returns>
        private UnitInfo GetExcelData(SpreadsheetGear.Windows.Forms.WorkbookView wbv, int i, Dictionary<string, int> readMap)
        {
            // Most text cells are trimmed of spaces, CR, LF and tab, so pasted cells with trailing
            // line breaks still match names. Media and account use plain Trim().
            char[] DEFINE_SPLIT_CHAR = new char[4] { ' ', '\r', '\n', '\t' };

            UnitInfo ui = new UnitInfo();
            IRange ir = wbv.ActiveWorkbook.ActiveWorksheet.Cells;






            // With one account every row gets curMediaId. In multi-account mode the media name in
            // the 媒体 column is converted to an id.
            if (!this.isMultiAccount)
            {
                ui.MediaID = curMediaId;
            }
            else
            {
                ui.MediaID = NorraTor.Function.CLFunction.GetMediaId(ir[i, readMap["媒体"]].Text.Trim());
            }
            ui.AccName = (this.isMultiAccount ? ir[i, readMap["账户"]].Text : curAccname).Trim();




            // Plan-name style reads 计划, and ID style reads 单元ID through GetFilterContainIdString.
            // The Dictionary indexer throws KeyNotFoundException if the header text is missing
            // from readMap.
            if (!isIdStyle)
                ui.PlanName = ir[i, readMap["计划"]].Text.Trim(DEFINE_SPLIT_CHAR);
            else
                ui.ID= Common.Function.GetFilterContainIdString(ir[i, readMap["单元ID"]].Text.Trim(DEFINE_SPLIT_CHAR));



            ui.Name = ir[i, readMap["单元"]].Text.Trim(DEFINE_SPLIT_CHAR);
            ui.Pause = ir[i, readMap["单元状态"]].Text.Trim(DEFINE_SPLIT_CHAR);


            // Special characters are removed after trimming, so the duplicate key and all later
            // name matching use the cleaned values.
            ui.AccName = CLFunction.RemoveSpecialChars(specialList, ui.AccName);
            ui.PlanName = CLFunction.RemoveSpecialChars(specialList, ui.PlanName);
            ui.Name = CLFunction.RemoveSpecialChars(specialList, ui.Name);








            //最大出价
            ui.LineNum = i;

            ui.MaxPrice = ir[i, readMap["最高出价"]].Text.Trim(DEFINE_SPLIT_CHAR);





            // A row with no account is marked 忽略 and never enters accPlanUnitMap, so blank-account
            // rows are never reported as duplicates.
            if (string.IsNullOrEmpty(ui.AccName))
            {
                ui.OperateResult = "忽略";
                ui.OperateMsg = "请填写搜索引擎账户";
            }
            else
            {
                // For example, media 1, account a, plan p and unit u give key 1_a_p_u. A second
                // row with the same four values is marked 忽略, 重复的单元, while the first row stays
                // unmarked.
                string accKeyNamePlanName = string.Format("{0}_{1}_{2}_{3}", ui.MediaID, ui.AccName, ui.PlanName, ui.Name);
                if (accPlanUnitMap.ContainsKey(accKeyNamePlanName))
                {
                    ui.OperateResult = "忽略";
                    ui.OperateMsg = "重复的单元";
                }
                else
                {
                    accPlanUnitMap.Add(accKeyNamePlanName, accKeyNamePlanName);
                }
            }



            return ui;
        }

        /// <summary>
        /// Account data held in AccTreeData is cleared, then reloaded from the local database once
        /// per distinct media and account. Each step is logged to txtInfo through Invoke because
        /// this runs on the worker thread.
        /// </summary>
        private void InitDataFromDB(Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            AccTreeData.DelDataToDic();
            foreach (int mediaID in accNameDic.Keys)
            {
                foreach (string accName in accNameDic[mediaID].Keys)
                {
                    this.Invoke(new Action<TextBox, string>(OutputLog), txtInfo,
                    "初始化账户“" + accName + "”信息……\r\n");
                    AccTreeData.InitDataFromDB(mediaID, accName, 2);
                }
            }

        }

        /// <summary>
        /// Precheck before the operation. For each loaded account whose time is not MinValue, plans
        /// and units are loaded from the database. Each input row is matched to an existing unit
        /// and its ID copied onto the row, and the distinct IDs are fetched through the API in
        /// batches. Caches are cleared per account.
        /// </summary>
        private void saveDataToCache()
        {
            Action<TextBox, string> actionOutputLog = new Action<TextBox, string>(this.OutputLog);
            this.Invoke(actionOutputLog, txtInfo, "开始预检所有单元……\r\n");
            List<long> dataIDs = null;
            PlanInfo plan = null;
            UnitInfo unit = null;
            long iID = 0;
            HashSet<long> unitIDs = new HashSet<long>();
            foreach (int mediaID in accNameDownTimeMap.Keys)
            {
                // Most unit IDs sent in one GetUnitById call for this media.
                int limitCount = NorraTor.Common.Function.GetLimitCount(mediaID, 2);
                foreach (string accName in accNameDownTimeMap[mediaID].Keys)
                {
                    if (!AccTreeData.AccountTreeData.ContainsKey(mediaID)
                        || !AccTreeData.AccountTreeData[mediaID].ContainsKey(accName)
                        || accNameDownTimeMap[mediaID][accName] == DateTime.MinValue) continue;

                    AccTreeData.DBToPlanDataByAccount(mediaID, accName);
                    AccTreeData.DBToUnitDataByAccount(mediaID, accName);

                    Action<TextBox, string> actionOutputLog1 = new Action<TextBox, string>(this.OutputLog);
                    this.Invoke(actionOutputLog1, txtInfo, String.Format("开始预检账户“{0}”中的单元……\r\n", accName));

                    dataIDs = new List<long>();
                    Dictionary<string, PlanInfo> planMap = AccTreeData.AccountTreeData[mediaID][accName].PlanMap;
                    Dictionary<string, UnitInfo> unitMap = AccTreeData.AccountTreeData[mediaID][accName].UnitMap;
                    // A row matches a unit when the account, the plan name, the unit name and the
                    // unit's parent ID equal to the plan's ID all agree. Only the first plan with
                    // a matching name is searched, and the search stops at the first matching
                    // unit.
                    foreach (UnitInfo ui in dataList)
                    {
                        if (ui.AccName != accName) continue;

                        foreach (string planKey in planMap.Keys)
                        {
                            plan = planMap[planKey];
                            if (ui.AccName != plan.AccName || ui.PlanName != plan.Name) continue;
                            foreach (string unitKey in unitMap.Keys)
                            {
                                unit = unitMap[unitKey];
                                if (ui.AccName != unit.AccName || ui.Name != unit.Name || plan.ID != unit.PID) continue;

                                ui.ID = unit.ID;
                                long.TryParse(unit.ID, out iID);
                                // List.Contains keeps dataIDs free of duplicates, at a cost that
                                // grows with the list size.
                                if (!dataIDs.Contains(iID))
                                {
                                    dataIDs.Add(iID);
                                }
                                break;
                            }
                            break;
                        }

                    }
                    // Without an API handle the account gets no fetch, but its caches are still
                    // cleared below.
                    agAPI = AGAPI.AGAPICache.GetAPIPro(mediaID, accName);
                    if (agAPI != null)
                    {
                        int cnt = dataIDs.Count;
                        // Chunks are counted by rounding up. With 250 IDs and 100 per operation
                        // that is 2 + 1 = 3 chunks: [0,100), [100,200) and [200,250).
                        for (int i = 0, iCount = cnt / countPerOperation + (cnt % countPerOperation == 0 ? 0 : 1); i < iCount; i++)
                        {
                            try
                            {
                                int startPos = countPerOperation * i;
                                int endPos = Math.Min((countPerOperation * (i + 1)), cnt);
                                List<long> list = getPerOperateData(dataIDs, startPos, endPos);
                                if (list != null && list.Count > 0)
                                {
                                    // IDs gather in the shared set unitIDs and are sent whenever
                                    // it reaches limitCount, and again at the end of the chunk.
                                    // With limitCount 50 and a chunk of 120 IDs the calls carry
                                    // 50, 50 and 20.
                                    foreach (long id in list)
                                    {
                                        unitIDs.Add(id);
                                        if (unitIDs.Count == limitCount)
                                        {
                                            agAPI.clService.GetUnitById(unitIDs.ToArray());
                                            unitIDs.Clear();
                                        }

                                    }
                                    if (unitIDs.Count > 0)
                                    {
                                        agAPI.clService.GetUnitById(unitIDs.ToArray());
                                        unitIDs.Clear();
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                // A failing chunk is only logged, and the following chunks are
                                // still fetched.
                                CLLog.Error(ex.Message, ex);
                                continue;
                            }
                        }

                    }

                    dataIDs.Clear();
                    AccTreeData.ClearPlanCache(mediaID, accName);
                    AccTreeData.ClearUnitCache(mediaID, accName);

                    Action<TextBox, string> actionOutputLog2 = new Action<TextBox, string>(this.OutputLog);
                    this.Invoke(actionOutputLog2, txtInfo, String.Format("账户“{0}”中的单元预检完成！\r\n", accName));

                }
            }
            Action<TextBox, string> actionOutputLog3 = new Action<TextBox, string>(this.OutputLog);
            this.Invoke(actionOutputLog3, txtInfo, "所有单元预检完成！\r\n");

        }

        /// <summary>
        /// 检查是否存在空白账户名以及过期账户名
        /// </summary>
        /// <returns></returns>
        private string checkAccNamesList()
        {
            // A non-empty return is shown by each task as a warning the user may ignore to go on.
            NorraTor.DataController.BatchOperate batch = new NorraTor.DataController.BatchOperate();
            return batch.CheckAccNamesList(accNameDownTimeMap);
        }

        /// <summary>
        /// One DataTable row per dataList entry, in grid order. Rows.Add fills columns by position,
        /// so the values appended here must follow the headers of getBaiduFomatV2 or
        /// GetColumnNames, not the DataTable column names.
        /// </summary>
        DataTable saveData2File()
        {
            DataTable dt = initDataTable();
            List<string> list = new List<string>();
            for (int i = 0; i < dataList.Count; i++)
            {
                list = new List<string>();
                UnitInfo ui = dataList[i] as UnitInfo;


                if (isMultiAccount)
                {
                    list.Add(CLFunction.GetMediaName(ui.MediaID));
                    list.Add(ui.AccName);
                }

                // The unit ID goes in with an "id-" prefix, so ID 123 becomes "id-123".
                list.Add("id-" + ui.ID);

                // In ID style no plan value is appended, so each row is one value shorter,
                // matching GetColumnNames where 计划 is removed.
                if (!isIdStyle)
                {
                    list.Add(ui.PlanName);
                }
                list.Add(ui.Name);
                list.Add(ui.Pause);

                if (ui.MediaID == (int)MediaType.Qihoo)
                {
                    list.Add(ui.MaxPrice);
                }
                else
                {
                    list.Add(ui.MaxPrice);
                }
                // Empty value for the 自定义列 column, which keeps 执行结果 and 详细信息 in their header
                // positions.
                list.Add("");
                list.Add(ui.OperateResult);
                list.Add(ui.OperateMsg);


                dt.Rows.Add(list.ToArray());
            }
            return dt;
        }


        //根据客户端类型ID获取客户端类型
        private string GetAdPlatfromosName(int adplatformos)
        {
            // Codes combine 1 for ios, 2 for android and 4 for other, so 3 gives "ios,android" and
            // 7 gives 全部. -1 and any unlisted code give an empty string.
            if (adplatformos == -1)
                return "";
            string adplatformosName = string.Empty;
            switch (adplatformos)
            {
                case 1:
                    adplatformosName = "ios";
                    break;
                case 2:
                    adplatformosName = "android";
                    break;
                case 3:
                    adplatformosName = "ios,android";
                    break;
                case 4:
                    adplatformosName = "其他";
                    break;
                case 5:
                    adplatformosName = "ios,其他";
                    break;
                case 6:
                    adplatformosName = "android,其他";
                    break;
                case 7:
                    adplatformosName = "全部";
                    break;
            }
            return adplatformosName;


        }
        /// <summary>
        /// With no rows the table gets no columns at all. Otherwise it always has these nine, plus
        /// media and account in multi-account mode.
        /// </summary>
        DataTable initDataTable()
        {
            DataTable dt = new DataTable();
            if (dataList.Count > 0)
            {
                if (isMultiAccount)
                {
                    dt.Columns.Add("mediaName");
                    dt.Columns.Add("AccName");
                }
                dt.Columns.Add("ID");
                dt.Columns.Add("PlanName");
                dt.Columns.Add("Name");
                dt.Columns.Add("Pause");
                dt.Columns.Add("adplantformos");
                dt.Columns.Add("maxprice");
                dt.Columns.Add("col");
                dt.Columns.Add("OperateResult");
                dt.Columns.Add("OperateMsg");
            }
            return dt;
        }

        /// <summary>
        /// A negative column index means no column and is ignored.
        /// </summary>
        public void Sort(int col, bool ascending)
        {
            if (col < 0) return;
            agCell.SortData(col, ascending);
        }

        /// <summary>
        /// Must run right after isMultiAccount changes, and only when it does. Turning it on
        /// inserts 账户 and then 媒体 at column 0, giving 媒体, 账户, … with header styling. Turning it off
        /// deletes column 0 twice, which would remove data columns if they were absent.
        /// </summary>
        public void checkBox_MultiAccount_CheckedChanged()
        {
            agCell.Workbook.GetLock();

            if (isMultiAccount)
            {
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "账户";
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20d;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Interior.Color = Color.FromArgb(225, 225, 225);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.LineStyle = LineStyle.Continuous;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.Color = Color.FromArgb(150, 150, 150);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();

                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "媒体";
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20d;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Interior.Color = Color.FromArgb(225, 225, 225);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.LineStyle = LineStyle.Continuous;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.Color = Color.FromArgb(150, 150, 150);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
            }
            else
            {
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Delete();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Delete();
            }

            agCell.Workbook.ReleaseLock();
            // Recomputed after the lock is released, so formatBaidu and agCell's format match the
            // new column count.
            formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
        }
        /// <summary>
        /// Runs on the worker thread, so the prompt is shown through Invoke. With one account, an
        /// empty name or the placeholder 请选择账户 stops the run.
        /// </summary>
        private bool accountValidate()
        {
            if (isMultiAccount)
            {
                return true;
            }

            else
            {
                if (string.IsNullOrEmpty(curAccname) || curAccname == "请选择账户")
                {
                    Invoke(new Func<string, string, DialogResult>(InfoBox.Show), "请选择帐户！", "提示");
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        #region  界面状态

        /// <summary>
        /// All controls are first set to done. When re-enabling, the config and ID-style rules then
        /// switch delete, update and add back off as needed.
        /// </summary>
        void WorkThreadDone_pageBaidu(bool done)
        {
            btnDel.Enabled = btnUpdate.Enabled = btnAdd.Enabled = done;
            agCell.Workbook.Enabled = done;
            lkReadFromExcel.Enabled = linkemptyBaidu.Enabled = btnBatchHistory.Enabled = done;

            if (done)
            {
                btnUpdate.Enabled = !IsConfigChecked;
                btnDel.Enabled = !IsConfigChecked;
                btnAdd.Enabled = !isIdStyle;
            }

            oprPanel.Enabled = done;
        }

        /// <summary>
        /// 初始化表格格式
        /// </summary>
        void initItemFormat()
        {
            // Builds the input layout, without result columns, and writes it as the grid header.
            formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
            agCell.InitWorkbookFormat(itemNameCN, formatBaidu, formatBaiduWidth);
        }

        /// <summary>
        /// Picks a slice of the nine names. start skips 媒体 and 账户 with one account, and end drops
        /// the three result columns unless resultFormat is set. One account, not result: indices
        /// 2–5 give 计划, 单元, 单元状态, 最高出价. Also stores the slice as agCell's format.
        /// </summary>
        string[] getBaiduFomat(bool resultFormat, ref double[] width)
        {
            string[] localFormat = null;
            string[] baiduItems = new string[9]{
                "媒体",
                "账户",
                "计划",
                "单元",
                "单元状态",
                "最高出价",
                "自定义列",
                "执行结果",
                "详细信息"
            };

            List<double> baiduItemsWidth = new List<double>();
            foreach (string item in baiduItems)
            {
                baiduItemsWidth.Add(20d);
            }
            double[] baiduItemsWidth_arr = baiduItemsWidth.ToArray();


           
            int start = isMultiAccount ? 0 : 2;
            // Every width is 20, so only the slice bounds matter. end - start is the new array
            // length: 9 - 3 - 2 = 4 in the example above.
            int end = resultFormat ? baiduItems.Length : baiduItems.Length - 3;

            localFormat = new string[end - start];
            width = new double[localFormat.Length];


            for (int i = start; i < end; i++)
            {
                localFormat[i - start] = baiduItems[i];
                width[i - start] = baiduItemsWidth_arr[i];
            }

            agCell.AGCellFormat = localFormat;
            agCell.AGCellFormatWidth = width;


            return localFormat;
        }

        /// <summary>
        /// Same slicing over ten names that include 单元ID. With one account and resultFormat,
        /// indices 2–9 give 8 names beginning with 单元ID. It also overwrites agCell's format, which
        /// the caller later restores.
        /// </summary>
        string[] getBaiduFomatV2(bool resultFormat, ref double[] width, ref int removeIndex)
        {
            removeIndex = -1;
            string[] localFormat = null;
            string[] baiduItems = new string[10]{
                "媒体",
                "账户",
                "单元ID",
                "计划",
                "单元",
                "单元状态",
                "最高出价",
                "自定义列",
                "执行结果",
                "详细信息"
            };

            List<double> baiduItemsWidth = new List<double>();
            foreach (string item in baiduItems)
            {
                baiduItemsWidth.Add(20d);
            }
            double[] baiduItemsWidth_arr = baiduItemsWidth.ToArray();



            int start = isMultiAccount ? 0 : 2;
            int end = resultFormat ? baiduItems.Length : baiduItems.Length - 3;

            localFormat = new string[end - start];
            width = new double[localFormat.Length];


            for (int i = start; i < end; i++)
            {
                localFormat[i - start] = baiduItems[i];
                width[i - start] = baiduItemsWidth_arr[i];
            }
            if (isMultiAccount)
            {
                removeIndex = 2;
            }
            else
            {
                removeIndex = 0;
            }
            agCell.AGCellFormat = localFormat;
            agCell.AGCellFormatWidth = width;


            return localFormat;
        }
        #endregion

        #region 具体任务----增加


        /// <summary>
        /// Flow: validate the account, read the grid and confirm, check account names, then reset
        /// the progress panel. Next it loads account data, prechecks, writes the source rows to the
        /// history file and sends chunks. It records the real IDs, writes successful rows to the
        /// local database, writes the history summary, and ends the operation.
        /// </summary>
        private void taskAdd()
        {
            Stopwatch sw = Stopwatch.StartNew();

            if (!accountValidate())
            {
                this.Invoke(new Action<bool>(WorkThreadDone_pageBaidu), true);
                return;
            }


            Dictionary<int, Dictionary<string, string>> accNameDic = null;
            // Rebuilds dataList and accNameDic from the grid and sets countPerOperation for this
            // run's size.
            message = getMessage(isMultiAccount, "增加", ref accNameDic);




            // The return inside the delegate only leaves the delegate. The doOperate check after
            // Invoke is what stops the worker after a cancel.
            this.Invoke((MethodInvoker)delegate
            {
                if (InfoBox.Show(message, "提示", "确定", "取消", false) != DialogResult.OK)
                {
                    WorkThreadDone_pageBaidu(true);
                    doOperate = false;
                    return;
                }
                else
                    doOperate = true;
            });
            if (doOperate == false) return;
            // Only shown when there is something to report. DialogResult.Ignore from ShowAsGoOn
            // means the user chose to continue.
            string checkMessage = checkAccNamesList();
            if (!string.IsNullOrEmpty(checkMessage))
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (InfoBox.ShowAsGoOn(checkMessage) != DialogResult.Ignore)
                    {
                        WorkThreadDone_pageBaidu(true);
                        doOperate = false;
                        return;
                    }
                    else
                        doOperate = true;
                });
            }

            if (doOperate == false) return;

            int rowCount = dataList.Count;
            int i = 0;
            int iStartRow = 0;
            int ionceNum = 0;
            int iAllOpLines = 0;

            // Rounds up: 250 rows at 100 per operation give 2 + 1 = 3 chunks.
            int iCount = rowCount / countPerOperation + (dataList.Count % countPerOperation == 0 ? 0 : 1);
            int unitCnt = 0;
            int successUnitCnt = 0, ignoreUnitCnt = 0, failUnitCnt = 0;
            if (formatBaidu == null) return;

            // Runs on the UI thread and must come before any Invoke'd progress update: it sizes
            // the bar to the row count and resets pauseItem.
            this.Invoke(new Action<int>(clearResultValue), dataList.Count);
            InitDataFromDB(accNameDic);
            saveDataToCache();

            //执行批量操作
            DateTime currentTime = DateTime.Now;
            //生成历史记录文件
            string fileSaveTime = currentTime.ToString("yyyyMMddHHmmss");
            string fileSaveName = NorraTor.Common.Function.GetBatchFileName(fileSaveTime);
            // The file goes under DataPath\BatchData, in append mode and UTF-8. The using block
            // closes it before endOperation even if the loop breaks early.
            using (StreamWriter _writer = new StreamWriter(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + fileSaveName, true, Encoding.UTF8))
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug("Unit--Writer--taskAdd--Start--" + DateTime.Now.ToString());
                // Source rows are written before any chunk runs, so the history file holds the
                // full input even if the run is paused or stopped.
                history.SaveSourceData(currentTime, curAccname, itemName, isMultiAccount, false, "add", dataList, false, _writer);
                CLLog.Debug("Unit--Writer--taskAdd--End--" + DateTime.Now.ToString());
                ResetNum();
                CLLog.Debug("Unit--taskAdd--Start" + DateTime.Now.ToString());
                while (ionceNum < iCount)
                {
                    if (pauseItem)
                    {
                        break;
                    };
                    // With 250 rows and 100 per operation, chunk 2 covers rows 200 up to 250.
                    iStartRow = ionceNum * countPerOperation;
                    int iEndRow = Math.Min(rowCount, (countPerOperation) * (ionceNum + 1));

                    List<NorraTor.Entity.OperateInfo> perData = getPerOperateData(dataList, iStartRow, iEndRow);

                    NorraTor.RENTETIX.Operate.UnitOperate opr = new NorraTor.RENTETIX.Operate.UnitOperate();
                    int aplanCnt = 0,
                            aunitCnt = 0, successAUnitCnt = 0, ignoreAUnitCnt = 0, failAUnitCnt = 0;
                    // Rows marked ignored during reading are part of perData as well. The out
                    // count added to i is reported as new plans in Summarize.
                    OperateInfo result = opr.AddUnit(perData, IsConfigChecked, out aplanCnt);
                    i += aplanCnt;
                    // Counts come from each row's OperateResult after the call, separate from the
                    // chunk totals kept in failNum, errorNum and succeedNum.
                    SummarizeUnit(perData, out aunitCnt, out successAUnitCnt, out ignoreAUnitCnt, out failAUnitCnt);
                    unitCnt += aunitCnt;
                    successUnitCnt += successAUnitCnt;
                    ignoreUnitCnt += ignoreAUnitCnt;
                    failUnitCnt += failAUnitCnt;


                    // Invoke waits until the UI update finishes, so the loop values captured here
                    // are still current when the text and bar are drawn.
                    this.Invoke((MethodInvoker)delegate
                    {

                        this.SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, dataList.Count);

                        failNum += result.FailNum;
                        errorNum += result.ErrorNum;
                        succeedNum += result.SucceedNum;
                        this.getTxtInfo(txtInfo, ionceNum, iCount, iStartRow, iEndRow, dataList.Count, result, "添加单元");
                    });

                    if (result.OperateResult == "错误")
                    {

                        // A chunk-level 错误 marks the chunk's rows as failed. If SetFailedResult
                        // returns false, every row from this chunk to the end is marked 用户终止 and
                        // the loop stops.
                        if (!SetFailedResult("添加单元", "错误", result.OperateMsg, iStartRow, iEndRow, dataList))
                        {
                            SetStopedResult("添加单元", "错误", "用户终止", iStartRow, rowCount, dataList);
                            ionceNum = iCount;
                            break;
                        }
                        ionceNum++;
                    }
                    else
                    {
                        // 记录下实际 PlanID 和 UnitID
                        try
                        {
                            // Only rows that succeeded get the plan and unit IDs the API now
                            // assigns to their names. An empty price ratio is filled with the
                            // media's default.
                            foreach (UnitInfo entity in perData)
                            {
                                if (entity.OperateResult != "成功")
                                {
                                    continue;
                                }
                                agAPI = AGAPI.AGAPICache.GetAPIPro(entity.MediaID, entity.AccName);
                                if (agAPI != null)
                                {
                                    entity.PID = agAPI.clService.GetPlanIdByName(entity.PlanName).ToString();
                                    entity.ID = agAPI.clService.GetUnitIdByName(entity.PlanName, entity.Name).ToString();
                                    if (string.IsNullOrEmpty(entity.PriceRatio))
                                        entity.PriceRatio = NorraTor.Common.Config.DefaultSettings.GetDefaultRatio(entity.MediaID).ToString();
                                }

                            }
                            // Results are appended chunk by chunk. The processed line count is the
                            // sum of the three running totals.
                            history.SaveResultData(_writer, perData, itemName);
                            iAllOpLines = failNum + errorNum + succeedNum;
                        }
                        catch (Exception ex)
                        {
                            // An error while looking up IDs or writing results is logged, and the
                            // loop still moves on to the next chunk.
                            CLLog.Error("UnitOperateControl.UpdateDataID Error.", ex);
                        }
                        // The batch counter moves on here after a batch that did not return 错误,
                        // and in the 错误 branch when the user chooses to go on.
                        ionceNum++;
                    }
                }
                // Writes text only when IsConfigChecked is set.
                Summarize(i, unitCnt, successUnitCnt, ignoreUnitCnt, failUnitCnt);
                List<OperateInfo> list = getSuccessPerOperateData(dataList);
                // Only rows marked as succeeded are added to the local database, and the database
                // is closed after that.
                AccTreeData.AddUnitToDB(list);
                AccTreeData.CloseDB();
                history.WriterHistory(currentTime, curMediaId, curAccname, itemName, "add", fileSaveName, iAllOpLines, succeedNum, isMultiAccount, false, false);
                CLLog.Debug("Unit--taskAdd--End" + DateTime.Now.ToString());
            }

            // Called after the history file is closed. It leaves the panel open with the log, and
            // the controls stay disabled until the panel is closed.
            endOperation();
            sw.Stop();
            CLLog.Error("UnitOperateControl.taskAdd   ellapsed = " + sw.Elapsed.TotalSeconds + "  unit size = " + dataList.Count);
        }

        /// <summary>
        /// Counts 成功, 忽略 and 错误. A row with any other result text, including none, is counted only
        /// in the total.
        /// </summary>
        private void SummarizeUnit(List<OperateInfo> list, out int unitCnt, out int successUnitCnt, out int ignoreUnitCnt, out int failUnitCnt)
        {
            failUnitCnt = ignoreUnitCnt = successUnitCnt = unitCnt = 0;
            if (list != null && list.Count > 0)
            {
                foreach (OperateInfo op in list)
                {
                    if (op.OperateResult == "成功")
                        successUnitCnt++;
                    else if (op.OperateResult == "忽略")
                        ignoreUnitCnt++;
                    else if (op.OperateResult == "错误")
                        failUnitCnt++;

                    unitCnt++;
                }
            }
        }

        /// <summary>
        /// The summary lines are only written when IsConfigChecked. They go through Invoke because
        /// txtInfo belongs to the UI thread.
        /// </summary>
        private void Summarize(int newPlanCnt, int unitCnt, int successUnitCnt, int ignoreUnitCnt, int failUnitCnt)
        {

            MethodInvoker method = null;
            if (IsConfigChecked)
            {
                if (method == null) method = delegate
                {
                    this.SummerizePlan(newPlanCnt);
                    this.SummarizeUnit(unitCnt, successUnitCnt, ignoreUnitCnt, failUnitCnt);
                };
                this.Invoke(method);
            }
        }

        private void SummerizePlan(int newPlantCnt)
        {

            if (IsConfigChecked)
            {
                txtInfo.Text += "\r\n本次操作总计：";
                // {0} fills both the total and the success count, so every new plan is reported as
                // succeeded with zero ignored and zero errors.
                txtInfo.Text += string.Format("\r\n【新增计划】操作：【{0}】个，其中成功：【{0}】个，忽略【0】个，错误【0】个；", newPlantCnt);
            }
            
        }

        private void SummarizeUnit(int unitCnt, int successUnitCnt, int ignoreUnitCnt, int failUnitCnt)
        {
            txtInfo.Text += string.Format("\r\n【增加单元】操作：【{0}】个，其中成功：【{1}】个，忽略【{2}】个，错误【{3}】个；", unitCnt, successUnitCnt, ignoreUnitCnt, failUnitCnt);
        }

        #endregion

        #region 具体任务----修改状态
        /// <summary>
        /// This local countPerOperation shadows the field, so update chunks are fixed at 100.
        /// saveDataToCache still batches with the field value set by getMessage.
        /// </summary>
        private void taskUpdate()
        {
            int countPerOperation = 100;
            Stopwatch sw = Stopwatch.StartNew();
            if (!accountValidate())
            {
                this.Invoke(new Action<bool>(WorkThreadDone_pageBaidu), true);
                return;
            }
            Dictionary<int, Dictionary<string, string>> accNameDic = null;
            message = getMessage(isMultiAccount, "更新", ref accNameDic);


            this.Invoke((MethodInvoker)delegate
            {
                if (InfoBox.Show(message, "提示", "确定", "取消", false) != DialogResult.OK)
                {
                    WorkThreadDone_pageBaidu(true);
                    doOperate = false;
                    return;
                }
                else
                    doOperate = true;
            });
            if (doOperate == false) return;
            string checkMessage = checkAccNamesList();
            if (!string.IsNullOrEmpty(checkMessage))
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (InfoBox.ShowAsGoOn(checkMessage) != DialogResult.Ignore)
                    {
                        WorkThreadDone_pageBaidu(true);
                        doOperate = false;
                        return;
                    }
                    else
                        doOperate = true;
                });
            }

            if (doOperate == false) return;

            int rowCount = dataList.Count;
            int iAllOpLines = 0;
            int iStartRow = 0;
            int ionceNum = 0;

            int iCount = rowCount / countPerOperation + (dataList.Count % countPerOperation == 0 ? 0 : 1);

            if (formatBaidu == null) return;

            this.Invoke(new Action<int>(clearResultValue), dataList.Count);
            InitDataFromDB(accNameDic);
            // In ID style the rows already carry unit IDs, so the name-based precheck is skipped.
            if (!isIdStyle)
            {
                saveDataToCache();
            }

            //执行批量操作
            DateTime currentTime = DateTime.Now;
            //生成历史记录文件
            string fileSaveTime = currentTime.ToString("yyyyMMddHHmmss");
            string fileSaveName = NorraTor.Common.Function.GetBatchFileName(fileSaveTime);
            using (StreamWriter _writer = new StreamWriter(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + fileSaveName, true, Encoding.UTF8))
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug("Unit--Writer--taskUpdate--Start--" + DateTime.Now.ToString());
                history.SaveSourceData(currentTime, curAccname, itemName, isMultiAccount, false, "update", dataList, isIdStyle, _writer);
                CLLog.Debug("Unit--Writer--taskUpdate--End--" + DateTime.Now.ToString());
                ResetNum();
                CLLog.Debug("Unit--taskUpdate--Start" + DateTime.Now.ToString());
                while (ionceNum < iCount)
                {
                    if (pauseItem)
                    {
                        break;
                    };
                    iStartRow = ionceNum * countPerOperation;
                    int iEndRow = Math.Min(rowCount, (countPerOperation) * (ionceNum + 1));
                    List<NorraTor.Entity.OperateInfo> perData = getPerOperateData(dataList, iStartRow, iEndRow);
                    NorraTor.RENTETIX.Operate.UnitOperate opr = new NorraTor.RENTETIX.Operate.UnitOperate();

                    OperateInfo result = null;
                    // ID style updates by each row's unit ID; plan-name style updates by plan and
                    // unit names.
                    if (isIdStyle)
                        result = opr.UpdateUnitById(perData);
                    else
                        result = opr.UpdateUnit(perData);
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, dataList.Count);

                        failNum += result.FailNum;
                        errorNum += result.ErrorNum;
                        succeedNum += result.SucceedNum;
                        this.getTxtInfo(txtInfo, ionceNum, iCount, iStartRow, iEndRow, dataList.Count, result, "修改单元");
                    });

                    if (result.OperateResult == "错误")
                    {
                        if (!SetFailedResult("修改单元", "错误", result.OperateMsg, iStartRow, iEndRow, dataList))
                        {
                            SetStopedResult("修改单元", "错误", "用户终止", iStartRow, rowCount, dataList);
                            ionceNum = iCount;
                            break;
                        }
                        ionceNum++;
                    }
                    else
                    {
                        // 记录下实际 PlanID 和 UnitID
                        try
                        {
                            // IDs are looked up by name only in plan-name style. ID-style rows
                            // keep the IDs read from the grid.
                            if (!isIdStyle)
                            {
                                foreach (UnitInfo entity in perData)
                                {
                                    if (entity.OperateResult != "成功")
                                    {
                                        continue;
                                    }
                                    agAPI = AGAPI.AGAPICache.GetAPIPro(entity.MediaID, entity.AccName);
                                    if (agAPI != null)
                                    {
                                        entity.PID = agAPI.clService.GetPlanIdByName(entity.PlanName).ToString();
                                        entity.ID = agAPI.clService.GetUnitIdByName(entity.PlanName, entity.Name).ToString();
                                    }
                                }
                            }

                            history.SaveResultData(_writer, perData, itemName);
                            iAllOpLines = failNum + errorNum + succeedNum;
                        }

                        catch (Exception ex)
                        {
                            CLLog.Error("UnitOperateControl.UpdateDataID Error.", ex);
                        }
                        ionceNum++;
                    }
                }

                List<OperateInfo> list = getSuccessPerOperateData(dataList);
                // Only succeeded rows are updated in the local database.
                AccTreeData.UpdateUnitToDB(list);
                AccTreeData.CloseDB();
                history.WriterHistory(currentTime, curMediaId, curAccname, itemName, "update", fileSaveName, iAllOpLines, succeedNum, isMultiAccount, false, isIdStyle);
                CLLog.Debug("Unit--taskUpdate--End" + DateTime.Now.ToString());
            }

            endOperation();

            sw.Stop();
            CLLog.Error("UnitOperateControl.taskUpdate   ellapsed = " + sw.Elapsed.TotalSeconds + "  unit size = " + dataList.Count);
        }
        #endregion

        #region 具体任务----删除
        private void taskDel()
        {
            // Local chunk size of 100, shadowing the field as in taskUpdate.
            int countPerOperation = 100;
            Stopwatch sw = Stopwatch.StartNew();
            if (!accountValidate())
            {
                this.Invoke(new Action<bool>(WorkThreadDone_pageBaidu), true);
                return;
            }

            Dictionary<int, Dictionary<string, string>> accNameDic = null;
            message = getMessage(isMultiAccount, "删除", ref accNameDic);
            this.Invoke((MethodInvoker)delegate
            {
                if (InfoBox.Show(message, "提示", "确定", "取消", false) != DialogResult.OK)
                {
                    WorkThreadDone_pageBaidu(true);
                    doOperate = false;
                    return;
                }
                else
                    doOperate = true;
            });
            if (doOperate == false) return;
            string checkMessage = checkAccNamesList();
            if (!string.IsNullOrEmpty(checkMessage))
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (InfoBox.ShowAsGoOn(checkMessage) != DialogResult.Ignore)
                    {
                        WorkThreadDone_pageBaidu(true);
                        doOperate = false;
                        return;
                    }
                    else
                        doOperate = true;
                });
            }

            if (doOperate == false) return;

            int rowCount = dataList.Count;
            int iAllOpLines = 0;
            int iStartRow = 0;
            int ionceNum = 0;

            int iCount = rowCount / countPerOperation + (dataList.Count % countPerOperation == 0 ? 0 : 1);
            if (formatBaidu == null) return;

            this.Invoke(new Action<int>(clearResultValue), dataList.Count);
            InitDataFromDB(accNameDic);
            saveDataToCache();

            //执行批量操作
            DateTime currentTime = DateTime.Now;
            //生成历史记录文件
            string fileSaveTime = currentTime.ToString("yyyyMMddHHmmss");
            string fileSaveName = NorraTor.Common.Function.GetBatchFileName(fileSaveTime);
            using (StreamWriter _writer = new StreamWriter(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + fileSaveName, true, Encoding.UTF8))
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug("Unit--Writer--taskDel--Start--" + DateTime.Now.ToString());
                history.SaveSourceData(currentTime, curAccname, itemName, isMultiAccount, false, "delete", dataList, isIdStyle, _writer);
                CLLog.Debug("Unit--Writer--taskDel--End--" + DateTime.Now.ToString());
                ResetNum();
                CLLog.Debug("Unit--taskDel--Start" + DateTime.Now.ToString());
                while (ionceNum < iCount)
                {
                    if (pauseItem)
                    {
                        break;
                    };
                    iStartRow = ionceNum * countPerOperation;
                    int iEndRow = Math.Min(rowCount, (countPerOperation) * (ionceNum + 1));
                    List<NorraTor.Entity.OperateInfo> perData = getPerOperateData(dataList, iStartRow, iEndRow);
                    NorraTor.RENTETIX.Operate.UnitOperate opr = new NorraTor.RENTETIX.Operate.UnitOperate();

                    OperateInfo result = null;
                    if (isIdStyle)
                        result = opr.DeleteUnitById(perData);
                    else
                        result = opr.DeleteUnit(perData);
                    this.Invoke((MethodInvoker)delegate
                    {

                        this.SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, dataList.Count);

                        failNum += result.FailNum;
                        errorNum += result.ErrorNum;
                        succeedNum += result.SucceedNum;
                        this.getTxtInfo(txtInfo, ionceNum, iCount, iStartRow, iEndRow, dataList.Count, result, "删除单元");
                    });

                    if (result.OperateResult == "错误")
                    {
                        if (!SetFailedResult("删除单元", "错误", result.OperateMsg, iStartRow, iEndRow, dataList))
                        {
                            SetStopedResult("删除单元", "错误", "用户终止", iStartRow, rowCount, dataList);
                            ionceNum = iCount;
                            break;
                        }
                        ionceNum++;
                    }
                    else
                    {
                        // 记录下实际 PlanID 和 UnitID
                        try
                        {
                            foreach (UnitInfo entity in perData)
                            {
                                if (entity.OperateResult != "成功")
                                {
                                    continue;
                                }
                                // In ID style the row's own PID and ID are used for the local
                                // delete.
                                if (!isIdStyle)
                                {
                                    agAPI = AGAPI.AGAPICache.GetAPIPro(entity.MediaID, entity.AccName);
                                    if (agAPI != null)
                                    {
                                        entity.PID = agAPI.clService.GetPlanIdByName(entity.PlanName).ToString();
                                        entity.ID = agAPI.clService.GetUnitIdByName(entity.PlanName, entity.Name).ToString();
                                    }
                                }
                                // Each succeeded row is deleted locally inside the loop, so no
                                // bulk database call follows the loop for deletes.
                                AccTreeData.DeleteUnitToDB(entity.MediaID, entity.AccName, entity.PID, entity.ID);
                            }

                            history.SaveResultData(_writer, perData, itemName);
                            iAllOpLines = failNum + errorNum + succeedNum;
                        }

                        catch (Exception ex)
                        {
                            CLLog.Error("UnitOperateControl.UpdateDataID Error.", ex);
                        }
                        ionceNum++;
                    }
                }
                AccTreeData.CloseDB();
                history.WriterHistory(currentTime, curMediaId, curAccname, itemName, "delete", fileSaveName, iAllOpLines, succeedNum, isMultiAccount, false, false);
                CLLog.Debug("Unit--taskDel--End" + DateTime.Now.ToString());
            }
            endOperation();
            sw.Stop();
            CLLog.Error("UnitOperateControl.taskDel   ellapsed = " + sw.Elapsed.TotalSeconds + "  unit size = " + dataList.Count);
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread at the start of a run. It resets the log, sizes the bar so that
        /// for example 250 rows show 0/250, shows the panel and turns the result button into a
        /// pause button.
        /// </summary>
        private void clearResultValue(int iCount)
        {
            txtInfo.Text = "开始执行……\r\n";
            progressBar_Baidu.Value = 0;
            progressBar_Baidu.Minimum = 0;
            progressBar_Baidu.Maximum = iCount;
            lblProcessValue.Text = "0/" + iCount.ToString();
            pnlprogressBar_baidu.Visible = lblProcessValue.Visible = progressBar_Baidu.Visible = pnlCloseProgressPanel_Baidu.Visible = true;
            btnViewResult.MainText = "暂停";
            pauseItem = false;

            // Clearing the API cache makes GetAPIPro in this run fetch fresh handles.
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
        }

        /// <summary>
        /// Clears AccTreeData and, on the UI thread, turns the button back into 查看操作结果 and hides
        /// the bar and counter. The panel and its close icon stay visible. Controls are re-enabled
        /// only when that icon is clicked or the results are viewed.
        /// </summary>
        private void endOperation()
        {
            try
            {
                AccTreeData.DelDataToDic();
                this.Invoke((MethodInvoker)(() =>
                {
                    btnViewResult.MainText = "查看操作结果";
                    pnlCloseProgressPanel_Baidu.Visible = true;
                    pauseItem = lblProcessValue.Visible = progressBar_Baidu.Visible = false;
                }));
                if (_accountTree != null)
                    this.Invoke((MethodInvoker)(() =>
                    {
                    }));
            }
            catch (Exception ex)
            {
                CLLog.Error("UnitOperate.endOperation()时发生错误！", ex);
            }
        }

        /// <summary>
        /// Renames the first sheet to grain and clears its header row, then rebuilds the header in
        /// the result layout. The formatWidth passed in is replaced by the widths getBaiduFomat
        /// produces.
        /// </summary>
        private void initFormat(SpreadsheetGear.Windows.Forms.WorkbookView wbv, string grain, string[] format, double[] formatWidth)
        {
            wbv.GetLock();
            wbv.ActiveWorkbook.Worksheets[0].Name = grain;
            wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireRow.Clear();
            wbv.ReleaseLock();
            agCell.InitWorkbookFormat(grain, getBaiduFomat(true, ref formatWidth), formatWidth);
        }

        /// <summary>
        /// Reads the grid as a side effect, so dataList and the account maps are fresh before every
        /// run.
        /// </summary>
        private string getMessage(bool IsMultiAccount, string MethedType, ref Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            getData(agCell.Workbook, ref accNameDic);
            string accName = isMultiAccount ? "多账户" : curAccname;
            // With one account acc, 增加 and 3 rows, the text names acc and says 3 lines will be
            // processed; multi-account shows 多账户.
            string msg = string.Format("                    账户：{0}\r\n                    {1}单元：将处理{2}行输入信息\r\n\r\n                    您确认执行此操作吗？", accName, MethedType, dataList.Count);
            countPerOperation = getCountPerOperation(dataList.Count, accNameDic);
            return msg;
        }



        /// <summary>
        /// Opens the history dialog for this grain. It either exports the chosen history to Excel
        /// or loads it into the grid, after syncing the parent's account checkboxes.
        /// </summary>
        private void btnBatchHistory_ControlSelected(object sender)
        {
            FrmRowsData frm = new FrmRowsData(curMediaId);




            frm.Grain = itemName;
            frm.AccName = curAccname;
            frm.ISMultiAccount = isMultiAccount;

            // Everything is preselected only when SE is 0, a single account is used and the
            // placeholder is still chosen.
            if (curSE == 0 && !isMultiAccount && curAccname == "请选择账户")
            {
                frm.IsAllSelect = true;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {

                // The parent's account checkboxes are updated to match the account mode chosen in
                // the dialog.
                if (this.ParentControl != null
                     && this.ParentControl is BatchOperateControl)
                {
                    if (!frm.ISMultiAccount)
                    {
                        (this.ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.AccName, false, frm.AccName);
                    }
                    (this.ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.MultiAccount, frm.ISMultiAccount, null);

                }

                if (frm.Export)
                {


                    // For example, customer id 42 with grain unit on a given day gives 42_历史记录单元
                    // followed by that date as yyyyMMdd.
                    string outName = string.Format("{0}_历史记录{1}{2}",
                        UserInfoHelper.GetInstance().Account.CustomerCID,
                        itemName == "keyword" ? "关键词" : itemName == "unit" ? "单元" : "推广计划",
                        DateTime.Now.ToString("yyyyMMdd"));



                    this.SaveToExcel(frm.DataDt, outName);





                }
                else
                {
                    // The history rows are loaded into the grid using the current header layout.
                    base.LoadOperResult(agCell, itemNameCN, formatBaidu, formatBaiduWidth, frm.DataDt);
                }
            }
        }


        /// <summary>
        /// Rebuilds the header row from GetColumnNames under the workbook lock. This layout
        /// includes the result columns and an empty-named custom column.
        /// </summary>
        internal void ChangedColumnByStaticValue()
        {
            agCell.Workbook.GetLock();


            var headers = GetColumnNames();

            formatBaidu = headers.ToArray();
            var headerswidth = GetWidths(headers);
            formatBaiduWidth = headerswidth.ToArray();
            agCell.InitWorkbookFormat(formatBaidu, formatBaiduWidth);



            agCell.Workbook.ReleaseLock();
        }

        /// <summary>
        /// Single account in plan-name style leaves 计划, 单元, 单元状态, 最高出价, "", 执行结果, 详细信息, which is 7
        /// headers. ID style swaps 计划 for 单元ID.
        /// </summary>
        private List<string> GetColumnNames()
        {
            List<string> headers = GetAllHeaders();

            if (!IsIdStyle)
            {
                headers.Remove("单元ID");
            }
            else
            {
                headers.Remove("计划");
            }
            if (!isMultiAccount)
            {
                headers.Remove("媒体");
                headers.Remove("账户");
            }

            return headers;
        }

        /// <summary>
        /// A new list on each call, so the removals in GetColumnNames never change later calls.
        /// </summary>
        private List<string> GetAllHeaders()
        {
            return new List<string>()
            {
                "媒体","账户",
                "计划",
                "单元ID",
                "单元",
                "单元状态",
                "最高出价",
                "",
                "执行结果",
                "详细信息"
            };
        }

        /// <summary>
        /// One width of 20 per header, so 7 headers give seven widths of 20.
        /// </summary>
        private List<double> GetWidths(List<string> hlist)
        {
            var headerswidth = new List<double>();
            int cnt = hlist.Count;
            for (int i = 0; i < cnt; i++)
            {
                headerswidth.Add(20.00);
            }

            return headerswidth;
        }

    }
}

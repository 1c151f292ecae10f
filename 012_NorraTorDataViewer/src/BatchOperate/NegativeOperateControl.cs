/*
 * Provides a WinForms control for adding or deleting negative keywords in bulk, at plan level or,
 * when the unit option is on, at unit level, using rows typed or loaded into a SpreadsheetGear
 * grid (agCell). The add and delete buttons start a background thread in taskUpdate. That thread
 * parses the grid into dataList, asks for confirmation on the UI thread, loads plan or unit lists
 * from the local store, and sends the rows in chunks of countPerOperation through NegativeOperate,
 * while Invoke pushes progress and counters to the UI. After each successful chunk, the current
 * negative words are fetched back through AGAPICache and written to the local database, and
 * results go to a batch file and the operation history. The grid layout depends on isMultiAccount
 * (media and account columns first) and isSetNegativeChecked (unit column after plan), so
 * getBaiduFormat, getData, saveData2File and initDataTable must all keep the same column order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SEAPICommons.common;
using NorraTor.RENTETIX;
using NorraTor.Entity;
using NorraTor.RENTETIX.Operate;
using NorraTor.Function;
using NorraTor.Common;
using SpreadsheetGear;
using System.IO;
using System.Threading;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Diagnostics;

using SEUnitBaiduV2 = SEAPICommons.common.SEUnit; // the callers name 022's SEUnit by its V2 name
namespace NorraTor.DataViewer.BatchOperate
{
    /// <summary>
    /// 否定词操作用户控件
    /// </summary>
    public class NegativeOperateControl : NorraTor.Controls.BaseOperationControl
    {
        #region attribute

        /// <summary>
        /// Most recent worker thread running taskUpdate; each add or delete click replaces it, and
        /// CloseThread and the progress-panel close button abort it.
        /// </summary>
        private Thread workthread = null;
        /// <summary>
        /// Grain key passed to OperateHistory when saving source data, results and the history
        /// entry.
        /// </summary>
        string itemName = "negative";
        /// <summary>
        /// Used as the sheet name, the workbook format title and the title of the result window.
        /// </summary>
        string itemNameCN = "否定词";
        /// <summary>
        /// Header of the input grid as last built by getBaiduFormat(false, ...); its Length is the
        /// input column count used when reading a file and when copying results back.
        /// </summary>
        string[] formatBaidu = null;
        double[] formatBaiduWidth = null;
        /// <summary>
        /// When true, each grid row carries its own media and account in columns 0 and 1; otherwise
        /// every row uses curAccname and curMediaId.
        /// </summary>
        bool isMultiAccount = false;
        /// <summary>
        /// When true, rows target units: a unit column follows the plan column, and the worker
        /// calls UpdateUnit instead of UpdatePlan.
        /// </summary>
        bool isSetNegativeChecked = false;

        public bool IsSetNegativeChecked
        {
            get { return isSetNegativeChecked; }
            set { isSetNegativeChecked = value; }
        }

        NorraTor.DataViewer.AccountTree.AccountTreeView _accountTree = null;

        /// <summary>
        /// Rows parsed from the grid by getData, rebuilt on every run; taskUpdate, saveData2File
        /// and initDataTable all read it, and it stays null until the first run.
        /// </summary>
        List<OperateInfo> dataList = null;
        /// <summary>
        /// Rebuilt for every successful chunk by updateNegativeWordForPlan or
        /// updateNegativeWordForUnit before being written to the database.
        /// </summary>
        List<OperateInfo> successPerdata = null;  //每页的修改成功的计划名称和id
        string message = null;

        /// <summary>
        /// Set on the UI thread by the result button while it reads 暂停, and read by the worker at
        /// the top of each chunk; clearResultValue and RefreshResult01 reset it.
        /// </summary>
        bool pauseItem = false;
        /// <summary>
        /// Written inside the confirmation Invoke and read by the worker afterward; Invoke blocks
        /// until the dialog closes, so the value is set before it is read.
        /// </summary>
        bool doOperate = false;

        NorraTor.RENTETIX.AGAPI agAPI = null;

        /// <summary>
        /// Outer panel that is disabled together with this control's buttons while a run is active.
        /// </summary>
        Panel oprPanel = new Panel();

        int planmediumIndex = -2;

        /// <summary>
        /// true:增加  false:删除
        /// </summary>
        bool isAdd = true;

        /// <summary>
        /// Compared with 0 by the history button to decide whether all accounts are selected.
        /// </summary>
        int curSE = -1;
        /// <summary>
        /// Media id given to every row in single-account mode and recorded in the history entry.
        /// </summary>
        int curMediaId = 0;      ///当前页查询的媒体ID
        private int executeNum = 0;   // rows handled, for the history file
        #endregion

        #region constructor 构造函数
        /// <summary>
        /// Only builds the designer layout; Init must be called afterward to name the sheet and
        /// apply the column format.
        /// </summary>
        public NegativeOperateControl()
            : base()
        {
            InitializeComponent();

        }

        #endregion

        #region public methed

        public Panel OprPanel
        {
            set
            {
                this.oprPanel = value;
            }
        }

        /// <summary>
        /// Names the first sheet and makes every cell text format ("@"), so entries such as
        /// numeric-looking words are kept as typed. Then applies the header for the current flags.
        /// The workbook lock is released in finally even if setting the sheet fails.
        /// </summary>
        public void Init()
        {
            try
            {
                agCell.Workbook.GetLock();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Name = "否定词";
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.NumberFormat = "@";
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行批量操作页面初始化时发生错误！", ex);
            }
            finally
            {
                agCell.Workbook.ReleaseLock();
            }
            // Runs outside the lock, because getBaiduFormat and InitWorkbookFormat work on agCell
            // directly.
            initItemFormat();
        }

        /// <summary>
        /// Aborts the worker if one was ever started, and does not wait for it to end.
        /// </summary>
        public void CloseThread()
        {
            if (workthread != null)
            {
                workthread.Abort();
            }
        }

        public bool IsMultiAccount
        {
            get { return this.isMultiAccount; }
            set { this.isMultiAccount = value; }
        }

        /// <summary>
        /// 账户树
        /// </summary>
        public NorraTor.DataViewer.AccountTree.AccountTreeView AccountTree
        {
            get { return this._accountTree; }
            set { this._accountTree = value; }
        }

        public int MediumIndex
        {
            get { return this.planmediumIndex; }
            set { this.planmediumIndex = value; }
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

        #endregion

        #region Private methed

        /// <summary>
        /// Applies the input layout (without result columns) to the grid, for the current flag
        /// values.
        /// </summary>
        private void initItemFormat()
        {
            formatBaidu = getBaiduFormat(false, ref formatBaiduWidth);
            agCell.InitWorkbookFormat(this.itemNameCN, formatBaidu, formatBaiduWidth);
        }

        /// <summary>
        /// Picks the visible headers and widths from the fixed column list. Single-account layouts
        /// start at index 2 and skip media and account. Input layouts stop before the last three
        /// result columns. Without units, index 3 is skipped. Example for single account with no
        /// unit: start 2, count 6, length 3; i=2 gives 计划, i=3 moves start to 3, and i=4 and i=5
        /// fill 否定词 and 否定词匹配方式.
        /// </summary>
        private string[] getBaiduFormat(bool resultFormat, ref double[] width)
        {
            string[] format = null;
            string[] columns = { "媒体", "账户", "计划", "单元", "否定词", "否定词匹配方式", "自定义列", "执行结果", "详细信息" };
            double[] widthArray = { 20, 20, 12, 12, 12, 19, 12, 12, 12, 12 };
            // This offset indexes the header list; getData uses the reverse offset (2 when
            // multi-account) to index grid columns, because the media and account columns exist in
            // the grid only in multi-account mode.
            int columnstart = isMultiAccount ? 0 : 2;
            // A result layout adds 自定义列, 执行结果 and 详细信息, giving 9 entries for multi-account with
            // units and 6 for single account without.
            int columnCount = resultFormat ? columns.Length : columns.Length - 3;
            if (!IsSetNegativeChecked)
            {
                format = new string[columnCount - columnstart - 1];
            }
            else
            {
                format = new string[columnCount - columnstart];
            }
            width = new double[format.Length];
            for (int i = columnstart; i < columnCount; i++)
            {
                // Raising columnstart shifts every later header one slot left, which fills the gap
                // left by the skipped unit column and matches the array size reduced by one above.
                if (i == 3 && !IsSetNegativeChecked)
                {
                    columnstart++;
                }
                else
                {
                    format[i - columnstart] = columns[i];
                    width[i - columnstart] = widthArray[i];
                }
            }
            // Every call overwrites agCell's format and widths, including calls made with
            // resultFormat true, so callers that only want the array still change the grid's
            // format.
            agCell.AGCellFormat = format;
            agCell.AGCellFormatWidth = width;
            return format;
        }

        /// <summary>
        /// Runs on the worker thread, so the warning box is marshalled through Invoke.
        /// Multi-account mode always passes because each row names its own account.
        /// </summary>
        bool accountValidate()
        {
            if (isMultiAccount)
                return true;
            else if (string.IsNullOrEmpty(this.curAccname) || this.curAccname == "请选择账户")
            {
                // The placeholder 请选择账户 counts as no account.
                this.Invoke(new Func<string, string, DialogResult>(InfoBox.Show), new object[] { "请选择帐户！", "提示" });

                return false;
            }
            return true;
        }

        /// <summary>
        /// Enables or disables every input button, the grid and the outer panel together; it must
        /// run on the UI thread, so the worker calls it through Invoke.
        /// </summary>
        private void WorkThreadDone_pageBaidu(bool done)
        {
            this.btnUpdate.Enabled = this.btnAdd.Enabled = agCell.Workbook.Enabled = this.linkemptyBaidu.Enabled = this.lkReadFromExcel.Enabled = this.btnBatchHistory.Enabled = done;
            oprPanel.Enabled = done;
        }

        /// <summary>
        /// Worker body, in order: check the account, parse the grid and confirm, reset progress,
        /// load plan or unit data, write the source rows to a batch file, process chunks, write
        /// history, then refresh the UI. The steps depend on that order: dataList and
        /// countPerOperation come from getMessage, which must run before the chunk count.
        /// </summary>
        private void taskUpdate()
        {
            Stopwatch SWatch = Stopwatch.StartNew();
            try
            {
                if (!accountValidate())
                {
                    // The buttons were disabled before the thread started, so each early exit must
                    // re-enable them.
                    this.Invoke(new Action<bool>(WorkThreadDone_pageBaidu), new object[] { true });
                    return;
                }
                Dictionary<int, Dictionary<string, string>> accNameDic = null;
                if (isAdd)
                {
                    // Besides building the text, getMessage fills dataList and accNameDic and sets
                    // countPerOperation.
                    message = getMessage(isMultiAccount, "增加", out accNameDic);
                }
                else
                {
                    message = getMessage(isMultiAccount, "删除", out accNameDic);
                }
                // The dialog runs on the UI thread; on cancel the buttons are re-enabled there,
                // and the worker returns right after.
                this.Invoke((MethodInvoker)(() =>
                {
                    if (InfoBox.Show(message, "提示", "确定", "取消", false) != DialogResult.OK)
                    {
                        WorkThreadDone_pageBaidu(true);
                        doOperate = false;
                    }
                    else
                    {
                        doOperate = true;
                    }
                }));

                if (!doOperate)
                    return;

                int rowCount = dataList.Count;
                // inum counts chunks, and the chunk total is rowCount / countPerOperation rounded
                // up; for example, 250 rows at 100 per call give 3 chunks: rows 0–100, 100–200 and
                // 200–250.
                int inum = 0;
                ///每次操作所需条数

                int iCount = rowCount / countPerOperation + (rowCount % countPerOperation == 0 ? 0 : 1);
                // Sets the progress bar maximum to the number of rows, not chunks, because
                // SetProgressBar is later given iEndRow.
                this.Invoke(new Action<int>(clearResultValue), new object[] { dataList.Count });

                ///获取历史纪录条件
                InitDataFromDB(accNameDic);
                ///整个文件，解决创建，提交等问题

                DateTime dt = DateTime.Now;
                // Timestamp to the second, used only to derive the batch file name and the history
                // time.
                string batchId = dt.ToString("yyyyMMddHHmmss");
                var fileName = NorraTor.Common.Function.GetBatchFileName(batchId);
                // Opened in append mode under DataPath\BatchData, so an existing file with the
                // same name is extended rather than replaced.
                var writer = new StreamWriter(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\" + fileName, true, System.Text.Encoding.UTF8);
                try
                {
                    // SaveSourceData writes every input row before any call is made;
                    // SaveResultData then appends each successful chunk, and WriterHistory adds
                    // the summary entry after the loop.
                    OperateHistory oh = new OperateHistory();
                    NorraTor.Function.CLLog.Debug("Plan--Writer--taskUpdate--Start--" + System.DateTime.Now.ToString());
                    oh.SaveSourceData(dt, this.curAccname, this.itemName, this.isMultiAccount, isSetNegativeChecked, "update", dataList, false, writer);
                    NorraTor.Function.CLLog.Debug("Plan--Writer--taskUpdate--End--" + System.DateTime.Now.ToString());
                    // Runs before the loop, ahead of the failNum, errorNum and succeedNum totals
                    // that the loop adds to.
                    base.ResetNum();
                    NorraTor.Function.CLLog.Debug("Plan--taskUpdate--Start" + System.DateTime.Now.ToString());
                    while (inum < iCount)
                    {
                        // iStartRow is inclusive and iEndRow exclusive, and the last chunk is
                        // clamped to rowCount.
                        int iStartRow = countPerOperation * inum;
                        int iEndRow = Math.Min(countPerOperation * (inum + 1), rowCount);

                        // Checked only between chunks, so a pause takes effect after the current
                        // call returns; the remaining rows are left unprocessed, but history and
                        // endOperation still run.
                        if (this.pauseItem)
                        {
                            break;
                        }

                        List<OperateInfo> perData = getPerOperateData(dataList, iStartRow, iEndRow);

                        NegativeOperate planOperate = new NegativeOperate();
                        OperateInfo opr = new OperateInfo();
                        // Plan-level mode calls UpdatePlan and unit mode calls UpdateUnit; both
                        // get the add-or-delete flag and return one summary result for the chunk.
                        if (!isSetNegativeChecked)
                        {
                            opr = planOperate.UpdatePlan(perData, isAdd);
                        }
                        else
                        {
                            opr = planOperate.UpdateUnit(perData, isAdd);
                        }

                        NorraTor.Function.CLLog.Info("NegativeOperateControl.taskUpdate() inum=" + inum);
                        // The counters are updated on the UI thread; Invoke waits, so executeNum
                        // below reads totals that already include this chunk.
                        this.Invoke((MethodInvoker)(() =>
                        {
                            SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, rowCount);
                            failNum += opr.FailNum;
                            errorNum += opr.ErrorNum;
                            succeedNum += opr.SucceedNum;
                            getTxtInfo(txtInfo, inum, iCount, iStartRow, iEndRow, dataList.Count, opr, "更新计划");
                        }));

                        #region 更新DataId
                        // When SetFailedResult returns true after an error, inum advances and the
                        // next pass reads the next row range.
                        if (opr.OperateResult == "错误")
                        {
                            //错误提示是否中断
                            if (!SetFailedResult("更新计划", "错误", opr.OperateMsg, iStartRow, iEndRow, dataList))
                            {
                                // A refusal marks every row from this chunk to the end as stopped
                                // by the user; setting inum to iCount together with the break ends
                                // the loop.
                                SetStopedResult("更新计划", "错误", "用户终止", iStartRow, rowCount, dataList);
                                inum = iCount;
                                break;
                            }
                            inum++;
                        }
                        else
                        {
                            // A successful chunk refreshes the stored words only for the rows
                            // marked 成功; a failure here is logged and the loop still moves on to
                            // the next chunk.
                            try
                            {
                                //更新成功的关检词，更新内存和数据显示
                                if (!IsSetNegativeChecked)
                                {
                                    updateNegativeWordForPlan(perData);
                                }
                                else
                                {
                                    updateNegativeWordForUnit(perData);
                                }
                                oh.SaveResultData(writer, perData, itemName);    //数据保存文件

                                // Updated only after non-error chunks, so the history entry
                                // reports the total as of the last chunk that did not end with 错误.
                                executeNum = failNum + errorNum + succeedNum;    //执行总数

                            }
                            catch (Exception ex)
                            {
                                NorraTor.Function.CLLog.Error("PlanOperateControl.UpdateDataID Error.", ex);
                            }
                            inum++;
                        }
                        #endregion
                    }

                    // Written after a pause or user stop as well, and while the writer is still
                    // open.
                    oh.WriterHistory(dt, this.curMediaId, this.curAccname, this.itemName, "update", fileName, executeNum, succeedNum, isMultiAccount, false, false);
                    NorraTor.Function.CLLog.Info("Plan--taskUpdate--End" + System.DateTime.Now.ToString());
                }
                finally
                {
                    // The batch file is closed even if saving or an operation call throws.
                    if (writer != null) writer.Dispose();
                }


                // Reached only when the loop finishes without an exception; an exception goes to
                // the outer catch, which logs it and rethrows on this thread.
                endOperation();

                SWatch.Stop();
                // Elapsed time and row count are logged at Error level.
                NorraTor.Function.CLLog.Error("NegativeOperateControl.taskUpdate   ellapsed = " + SWatch.Elapsed.TotalSeconds + "  data size = " + dataList.Count);
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                throw ex;
            }
            // Not reached after the early returns for a failed account check or a cancelled
            // confirmation.
            NorraTor.Function.CLLog.Error("NegativeOperateControl.taskUpdate exit();" + System.Threading.Thread.CurrentThread.ManagedThreadId);
        }

        /// <summary>
        /// For each row marked 成功, looks up the plan by name through the cached API for that row's
        /// media and account, reads back its full negative and exact-negative lists, and stores
        /// them as ||-joined text with counts. Rows with no API or no matching plan are skipped.
        /// The whole chunk is written to the database in one call.
        /// </summary>
        private void updateNegativeWordForPlan(List<OperateInfo> perData)
        {
            successPerdata = new List<OperateInfo>();
            // The typed foreach casts each entry to NegativeInfo; getData adds only NegativeInfo
            // rows.
            foreach (NegativeInfo pInfo in perData)
            {
                if (pInfo.OperateResult != "成功")
                {
                    continue;
                }
                agAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(pInfo.MediaID, pInfo.AccName);
                if (agAPI != null)
                {
                    SEPlan[] plans = agAPI.clService.GetPlanByName(new string[] { pInfo.PlanName });
                    if (plans != null && plans.Length > 0)
                    {
                        foreach (SEPlanBaiduV2 plan in plans)
                        {
                            PlanInfo p = new PlanInfo();
                            p.AccName = pInfo.AccName;
                            p.ID = plan.PlanId.ToString();
                            // Array2String returns null for a null or empty list, which matches
                            // the count of 0 set below.
                            p.NegativeWords = Array2String(plan.NegativeWords);
                            p.ExactNegativeWords = Array2String(plan.ExactNegativeWords);
                            p.NegativeWordsCount = 0;
                            if (plan.NegativeWords != null)
                            {
                                p.NegativeWordsCount = plan.NegativeWords.Length;
                            }
                            p.ExactNegativeWordsCount = 0;
                            if (plan.ExactNegativeWords != null)
                            {
                                p.ExactNegativeWordsCount = plan.ExactNegativeWords.Length;
                            }
                            this.successPerdata.Add(p);
                        }
                    }
                }
            }

            if (successPerdata != null && successPerdata.Count > 0)
            {
                NorraTor.DataController.AccTreeData.UpdatePlanNWToDB(successPerdata);    //更新数据库
                NorraTor.DataController.AccTreeData.CloseDB();
            }
        }

        /// <summary>
        /// Same flow as the plan version, but looks the unit up by plan and unit name, and also
        /// records the unit's plan id as PID.
        /// </summary>
        private void updateNegativeWordForUnit(List<OperateInfo> perData)
        {
            successPerdata = new List<OperateInfo>();
            foreach (NegativeInfo uInfo in perData)
            {
                if (uInfo.OperateResult != "成功")
                {
                    continue;
                }
                agAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(uInfo.MediaID, uInfo.AccName);
                if (agAPI != null)
                {
                    SEUnit unit = agAPI.clService.GetUnitByUnitName(uInfo.PlanName, uInfo.UnitName);
                    if (unit != null)
                    {
                        UnitInfo u = new UnitInfo();
                        u.AccName = uInfo.AccName;
                        // The result is cast to the SEUnitBaiduV2 alias declared at the top to
                        // reach its ids and word lists.
                        u.ID = ((SEUnitBaiduV2)unit).UnitId.ToString();
                        u.PID = ((SEUnitBaiduV2)unit).PlanId.ToString();
                        u.NegativeWords = Array2String(((SEUnitBaiduV2)unit).NegativeWords);
                        u.ExactNegativeWords = Array2String(((SEUnitBaiduV2)unit).ExactNegativeWords);
                        u.NegativeWordsCount = 0;
                        if (((SEUnitBaiduV2)unit).NegativeWords != null)
                        {
                            u.NegativeWordsCount = ((SEUnitBaiduV2)unit).NegativeWords.Length;
                        }
                        u.ExactNegativeWordsCount = 0;
                        if (((SEUnitBaiduV2)unit).ExactNegativeWords != null)
                        {
                            u.ExactNegativeWordsCount = ((SEUnitBaiduV2)unit).ExactNegativeWords.Length;
                        }
                        this.successPerdata.Add(u);
                    }
                }
            }

            if (successPerdata != null && successPerdata.Count > 0)
            {
                NorraTor.DataController.AccTreeData.UpdateUnitNWToDB(successPerdata);    //更新数据库
                NorraTor.DataController.AccTreeData.CloseDB();
            }
        }

        /// <summary>
        /// Receives the row count; it sets the progress range, opens the progress panel and
        /// switches the result button to 暂停, so a click pauses instead of showing results.
        /// </summary>
        private void clearResultValue(int iCount)
        {
            this.txtInfo.Text = "开始执行……" + "\r\n";
            progressBar_Baidu.Value = 0;
            progressBar_Baidu.Minimum = 0;
            progressBar_Baidu.Maximum = iCount;
            lblProcessValue.Text = "0/" + iCount;
            this.pnlprogressBar_baidu.Visible = this.lblProcessValue.Visible = this.progressBar_Baidu.Visible = true;
            pnlCloseProgressPanel_Baidu.Visible = true;
            btnViewResult.MainText = "暂停";
            pauseItem = false;

            // Empties AGAPICache at the start of every run, before the per-row GetAPIPro lookups
            // in the update methods.
            AGAPICache.ClearAPIsCache();
        }

        /// <summary>
        /// Turns grid rows into NegativeInfo entries. Row 0 is the header; rows 1 to
        /// UsedRange.RowCount - 1 are read, including blank ones. Grid columns are offset by 2 in
        /// multi-account mode, so multi-account with units reads media 0, account 1, plan 2, unit
        /// 3, word 4, match 5, while single account without units reads plan 0, word 1, match 2.
        /// accNameDic collects each distinct account per media id.
        /// </summary>
        private void getData(SpreadsheetGear.Windows.Forms.WorkbookView wbv, out Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            accNameDic = new Dictionary<int, Dictionary<string, string>>();
            char[] charsToTirm = { ' ', '\r', '\n', '\t' };
            this.dataList = new List<OperateInfo>();
            int cell = isMultiAccount ? 2 : 0;
            wbv.GetLock();
            int rowCount = wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount;
            for (int i = 1; i < rowCount; i++)
            {
                NegativeInfo nInfo = new NegativeInfo();
                // In single-account mode every row gets the selected account name.
                nInfo.AccName = ((this.isMultiAccount == true) ? wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, 1].Text.Trim() : this.curAccname).Trim(charsToTirm);
                nInfo.PlanName = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, cell + 0].Text.Trim(charsToTirm);
                if (!string.IsNullOrEmpty(nInfo.PlanName))
                {
                    // Plan, unit and word have special characters removed; the match type is only
                    // trimmed.
                    nInfo.PlanName = CLFunction.RemoveSpecialChars(specialList, nInfo.PlanName);
                }
                if (isSetNegativeChecked)
                {
                    nInfo.UnitName = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, cell + 1].Text.Trim(charsToTirm);
                    if (!string.IsNullOrEmpty(nInfo.UnitName))
                    {
                        nInfo.UnitName = CLFunction.RemoveSpecialChars(specialList, nInfo.UnitName);
                    }
                    nInfo.NegativeWord = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, cell + 2].Text.Trim(charsToTirm);
                    if (!string.IsNullOrEmpty(nInfo.NegativeWord))
                    {
                        nInfo.NegativeWord = CLFunction.RemoveSpecialChars(specialList, nInfo.NegativeWord);
                    }
                    ///匹配方式
                    nInfo.NegativeWordMatchType = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, cell + 3].Text.Trim(charsToTirm);
                }
                else
                {
                    nInfo.NegativeWord = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, cell + 1].Text.Trim(charsToTirm);
                    if (!string.IsNullOrEmpty(nInfo.NegativeWord))
                    {
                        nInfo.NegativeWord = CLFunction.RemoveSpecialChars(specialList, nInfo.NegativeWord);
                    }
                    ///匹配方式
                    nInfo.NegativeWordMatchType = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, cell + 2].Text.Trim(charsToTirm);
                }

                nInfo.IsSetNegativeForUnit = IsSetNegativeChecked;
                // Keeps the grid row index so results can be matched back to input rows.
                nInfo.LineNum = i;
                if (!isMultiAccount)
                {
                    nInfo.MediaID = curMediaId;
                }
                else
                {
                    nInfo.MediaID = CLFunction.GetMediaId(wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Text.Trim());
                }
                // Rows without an account are pre-marked 忽略 but still added to dataList and
                // accNameDic, so they keep their place in the results.
                if (string.IsNullOrEmpty(nInfo.AccName))
                {
                    nInfo.OperateResult = "忽略";
                    nInfo.OperateMsg = "请填写搜索引擎账户";
                }
                //取账户
                this.dataList.Add(nInfo);
                if (!accNameDic.ContainsKey(nInfo.MediaID))
                {
                    accNameDic.Add(nInfo.MediaID, new Dictionary<string, string>());
                }

                if (!accNameDic[nInfo.MediaID].ContainsKey(nInfo.AccName))
                {
                    accNameDic[nInfo.MediaID].Add(nInfo.AccName, nInfo.AccName);
                }
            }
            wbv.ReleaseLock();
        }

        /// <summary>
        /// Clears the cached tree data, then loads the unit list (unit mode) or plan list (plan
        /// mode) once for each distinct media and account pair collected by getData.
        /// </summary>
        private void InitDataFromDB(Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            NorraTor.DataController.AccTreeData.DelDataToDic();
            if (isSetNegativeChecked)
            {
                //加载单元列表
                foreach (int mediaId in accNameDic.Keys)
                {
                    int curmediaId = mediaId;
                    foreach (string accName in accNameDic[mediaId].Keys)
                    {
                        string curaccName = accName;
                        NorraTor.DataController.AccTreeData.InitDataFromDB(curmediaId, curaccName, DataController.AccTreeData.EN_BDOPType.CPC_BD_OP_TYPE_GET_UNIT);
                    }
                }
            }
            else
            {
                //加载计划列表
                foreach (int mediaId in accNameDic.Keys)
                {
                    int curmediaId = mediaId;
                    foreach (string accName in accNameDic[mediaId].Keys)
                    {
                        string curaccName = accName;
                        NorraTor.DataController.AccTreeData.InitDataFromDB(curmediaId, curaccName, DataController.AccTreeData.EN_BDOPType.CPC_BD_OP_TYPE_GET_PLAN);
                    }
                }
            }
        }

        //将数据保存至文件
        private DataTable saveData2File()
        {
            DataTable dt = initDataTable();
            List<string> arrayStr = new List<string>();
            for (int i = 0; i < dataList.Count; i++)
            {
                arrayStr = new List<string>();

                NegativeInfo nInfo = dataList[i] as NegativeInfo;

                if (isMultiAccount)
                {
                    // Media is written back as a name, the reverse of the GetMediaId lookup in
                    // getData.
                    arrayStr.Add(CLFunction.GetMediaName(nInfo.MediaID));
                    arrayStr.Add(nInfo.AccName);
                }
                arrayStr.Add(nInfo.PlanName);
                if (isSetNegativeChecked)
                {
                    arrayStr.Add(nInfo.UnitName);
                }
                arrayStr.Add(nInfo.NegativeWord);
                ///匹配方式
                arrayStr.Add(nInfo.NegativeWordMatchType);
                //自定义列
                arrayStr.Add("");
                arrayStr.Add(nInfo.OperateResult);
                arrayStr.Add(nInfo.OperateMsg);
                dt.Rows.Add(arrayStr.ToArray());
            }
            return dt;
        }

        /// <summary>
        /// Creates the columns only when dataList has rows; with no rows the table has no columns.
        /// </summary>
        private DataTable initDataTable()
        {
            DataTable dt = new DataTable();

            if (dataList.Count > 0)
            {
                if (isMultiAccount)
                {
                    dt.Columns.Add("mediaName");
                    dt.Columns.Add("AccName");
                }
                dt.Columns.Add("Plan");
                if (isSetNegativeChecked)
                {
                    dt.Columns.Add("Unit");
                }
                dt.Columns.Add("NegativeWord");
                //匹配方式
                dt.Columns.Add("NegativeWordMatchType");
                dt.Columns.Add("col");
                dt.Columns.Add("OperateResult");
                dt.Columns.Add("OperateMsg");
            }
            return dt;
        }

        /// <summary>
        /// Clears the tree data loaded for the run, then resets the progress UI; a failure is
        /// logged and does not reach the worker.
        /// </summary>
        private void endOperation()
        {
            try
            {
                NorraTor.DataController.AccTreeData.DelDataToDic();
                RefreshResult01();
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("PlanOperate.endOperation()时发生错误！", ex);
            }
        }

        /// <summary>
        /// Re-invokes itself on the UI thread when called from the worker. It turns the result
        /// button back to 查看操作结果, hides the bar and counter but leaves the panel and close button
        /// visible, clears pauseItem, and rebuilds the account tree.
        /// </summary>
        private void RefreshResult01()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    RefreshResult01();
                }));
            }
            else
            {
                btnViewResult.MainText = "查看操作结果";
                pnlCloseProgressPanel_Baidu.Visible = true;
                progressBar_Baidu.Visible = lblProcessValue.Visible = this.pauseItem = false;
                if (this._accountTree != null)
                {
                    this._accountTree.InitTree();
                }
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Expects isSetNegativeChecked to already hold its new value. It inserts or deletes the
        /// grid column right after the plan column: index 1 for a single account and index 3 for
        /// multi-account. The whole column moves, so existing data stays under its header.
        /// formatBaidu is then rebuilt for the new layout.
        /// </summary>
        public void checkBox_SetNegative_CheckedChanged()
        {
            int columnstart = isMultiAccount ? 2 : 0;
            columnstart = columnstart + 1;
            agCell.Workbook.GetLock();
            if (isSetNegativeChecked)
            {
                // AutoFilter is applied before and after the insert, bracketing the column change.
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, columnstart].EntireColumn.Insert();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, columnstart].Value = "单元";
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, columnstart].EntireColumn.ColumnWidth = 12;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, columnstart].Interior.Color = Color.FromArgb(225, 225, 225);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, columnstart].Borders.LineStyle = LineStyle.Continuous;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, columnstart].Borders.Color = Color.FromArgb(150, 150, 150);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
            }
            else
            {
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, columnstart].EntireColumn.Delete();
            }
            agCell.Workbook.ReleaseLock();
            formatBaidu = getBaiduFormat(false, ref formatBaiduWidth);
        }

        /// <summary>
        /// Expects isMultiAccount to already hold its new value. It inserts 账户 at column 0 and then
        /// 媒体 in front of it, which gives the order media, account and matches getData's columns 0
        /// and 1. Unchecking deletes column 0 twice.
        /// </summary>
        public void checkBox_MultiAccount_CheckedChanged()
        {
            agCell.Workbook.GetLock();
            if (isMultiAccount)
            {
                ///增加媒体、账户列
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "账户";
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Interior.Color = Color.FromArgb(225, 225, 225);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.LineStyle = LineStyle.Continuous;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.Color = Color.FromArgb(150, 150, 150);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();

                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "媒体";
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20;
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
            formatBaidu = getBaiduFormat(false, ref formatBaiduWidth);
        }

        /// <summary>
        /// A negative column index is ignored.
        /// </summary>
        public void Sort(int col, bool ascending)
        {
            if (col < 0) return;
            agCell.SortData(col, ascending);
        }

        /// <summary>
        /// 将新的格式赋值到Excel表格中
        /// </summary>
        /// <param name="wbv"></param>
        /// <param name="format"></param>
        /// <param name="formatWidth"></param>
        private void initFormat(SpreadsheetGear.Windows.Forms.WorkbookView wbv, string grain, string[] format, double[] formatWidth)
        {
            wbv.GetLock();
            wbv.ActiveWorkbook.Worksheets[0].Name = grain;
            //清空内容
            wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireRow.Clear();
            wbv.ReleaseLock();

            agCell.InitWorkbookFormat(grain, getBaiduFormat(true, ref formatWidth), formatWidth);
        }

        /// <summary>
        /// Reads the grid into dataList and accNameDic, builds the confirmation text from the row
        /// count and the verb 增加 or 删除, and sets countPerOperation for the rows and accounts just
        /// read.
        /// </summary>
        private string getMessage(bool IsMultiAccount, string MethedType, out Dictionary<int, Dictionary<string, string>> accNameDic)
        {

            //获取当前WorkBook中数据
            getData(agCell.Workbook, out accNameDic);
            string accname = isMultiAccount ? "多账户" : this.curAccname;
            string strConfirm = string.Format("                    账户：{0}\r\n                    {1}否定词：将处理{2}行输入信息\r\n\r\n                    您确认执行此操作吗？",
                                              accname, MethedType, dataList.Count);

            countPerOperation = getCountPerOperation(dataList.Count, accNameDic);

            return strConfirm;
        }

        /// <summary>
        /// Handler for the 添加否定词 button. A single selected account on Google is rejected before
        /// anything else, and an empty grid only shows a message. Otherwise the controls are
        /// disabled before the worker starts, so no second run can be started while this one is
        /// active.
        /// </summary>
        private void btnUpdate_ControlSelected(object sender)
        {
            
            if (!isMultiAccount)
            {
                if (isGoogleAccount())
                {
                    InfoBox.Show("Google账户不支持否定词操作！", "提示");
                    return;
                }
            }
            // Must be set before the worker starts; taskUpdate reads it for the confirmation text
            // and for every chunk.
            isAdd = true;
            if (agCell.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
            }
            else
            {
                WorkThreadDone_pageBaidu(false);
                workthread = new System.Threading.Thread(new ThreadStart(this.taskUpdate));
                workthread.IsBackground = true;
                workthread.SetApartmentState(ApartmentState.STA);//解决粘贴问题
                workthread.Start();
            }
        }

        /// <summary>
        /// Handler for the btnAdd button, whose caption is 删除否定词; it repeats the add flow with
        /// isAdd set to false.
        /// </summary>
        private void btnDel_ControlSelected(object sender)
        {
            if (!isMultiAccount)
            {
                if (isGoogleAccount())
                {
                    InfoBox.Show("Google账户不支持否定词操作！", "提示");
                    return;
                }
            }
            isAdd = false;
            if (agCell.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
            }
            else
            {
                WorkThreadDone_pageBaidu(false);
                workthread = new System.Threading.Thread(new ThreadStart(this.taskUpdate));
                workthread.IsBackground = true;
                workthread.SetApartmentState(ApartmentState.STA);//解决粘贴问题
                workthread.Start();
            }
        }

        private void lkReadFromExcel_ControlSelected(object sender)
        {
            // Passes the current input column count, so a file is read with the layout the flags
            // select.
            agCell.OpenFile(0, formatBaidu.Length);
        }

        private void linkemptyBaidu_ControlSelected(object sender)
        {
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == DialogResult.OK)
            {
                agCell.EmptyWorkbookView(0);
            }
        }

        /// <summary>
        /// 关闭进度条
        /// </summary>
        private void pnlCloseProgressPanel_Baidu_Click(object sender, EventArgs e)
        {
            if (workthread != null)
            {
                try
                {
                    workthread.Abort();
                }
                catch { }
            }
            this.pnlprogressBar_baidu.Visible = false;
            this.pnlCloseProgressPanel_Baidu.Visible = false;
            btnViewResult.MainText = "查看操作结果";
            this.WorkThreadDone_pageBaidu(true);

        }

        /// <summary>
        /// The button's caption holds the state: during a run it reads 暂停 and sets pauseItem;
        /// afterward it reads 查看操作结果 and opens the results. On OK, the rows not marked 成功 are
        /// copied back into the grid with their result columns, ready for another run.
        /// </summary>
        private void btnViewResult_ControlSelected(object sender)
        {
            if (btnViewResult.MainText == "查看操作结果")
            {
                DataTable dt = saveData2File();
                this.pnlCloseProgressPanel_Baidu_Click(null, null);
                FrmViewResult frmv = new FrmViewResult(itemNameCN, getBaiduFormat(true, ref formatBaiduWidth), formatBaiduWidth, this.txtInfo.Text, dt);

                frmv.ProtectWorkBook();
                // Restores the input layout, because the result-layout call just above also
                // overwrote agCell's format.
                formatBaidu = getBaiduFormat(false, ref formatBaiduWidth);
                if (frmv.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        agCell.Workbook.GetLock();
                        frmv.WorkBookData.GetLock();
                        frmv.WorkBookData.ActiveWorkbook.ActiveWorksheet.Protect(null);
                        // The grid is cleared before copying, so rows dropped below do not remain.
                        agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.Clear();

                        int newRow = 0;

                        for (int oldRow = 0; oldRow <= frmv.WorkBookData.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount - 1; oldRow++)
                        {
                            // Takes the input columns plus the three result columns; for example,
                            // with 3 input columns the range spans 0–5 and 执行结果 sits at index 4,
                            // which is formatBaidu.Length + 1.
                            IRange rSource = frmv.WorkBookData.ActiveWorkbook.ActiveWorksheet.Cells[oldRow, 0, oldRow, formatBaidu.Length + 2];

                            // The header row is always copied; successful rows are dropped, and
                            // newRow advances only for copied rows, so the kept rows are packed
                            // together.
                            if (oldRow > 0 && rSource[0, (formatBaidu.Length + 1)].Text == "成功")
                            {
                                continue;
                            }

                            for (int j = 0; j <= (formatBaidu.Length + 2); j++)
                            {
                                if (rSource[0, j].Value == null)
                                {
                                    continue;
                                }
                                agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[newRow, j].Value = rSource[0, j].Value;

                                // Only the header row also copies the fill and border styles.
                                if (oldRow == 0)
                                {
                                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[newRow, j].Interior.Color = rSource[0, j].Interior.Color;
                                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[newRow, j].Borders.LineStyle = rSource[0, j].Borders.LineStyle;
                                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[newRow, j].Borders.Color = rSource[0, j].Borders.Color;
                                }
                                agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[newRow, j].EntireColumn.ColumnWidth = rSource[0, j].EntireColumn.ColumnWidth;
                            }

                            newRow++;
                        }


                        agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.AutoFilter();
                    }
                    finally
                    {
                        agCell.Workbook.ReleaseLock();
                        frmv.WorkBookData.ReleaseLock();
                    }
                }
            }
            else if (btnViewResult.MainText == "暂停")
            {
                pauseItem = true;
            }
        }

        /// <summary>
        /// Opens the history dialog for this grain. On OK it takes the dialog's unit and
        /// multi-account choices, pushes them to the parent's checkboxes, loads the history rows
        /// into the grid in the result layout, and exports them to Excel if the dialog requests it.
        /// </summary>
        private void btnBatchHistory_ControlSelected(object sender)
        {
            FrmRowsData f = new FrmRowsData(curMediaId);
            f.Grain = "negative";
            f.AccName = curAccname;
            f.ISMultiAccount = isMultiAccount;

            // With media 0 and no account chosen in single-account mode, the dialog is set to
            // select all accounts.
            if (curSE == 0)
            {
                if (!isMultiAccount && curAccname == "请选择账户")
                { f.IsAllSelect = true; }
            }

            if (f.ShowDialog() == DialogResult.OK)
            {
                // The flag is set directly from the dialog before the parent checkboxes are
                // updated.
                isSetNegativeChecked = f.ISTracking;
                if (this.ParentControl != null && this.ParentControl is BatchOperateControl)
                {
                    if (!f.ISMultiAccount)
                    { (this.ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.AccName, false, f.AccName); }
                    (this.ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.MultiAccount, f.ISMultiAccount);
                    (this.ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.SetUnitNegative, f.ISTracking);
                }
                //初始化表格
                LoadOperResult(agCell, itemNameCN, formatBaidu, formatBaiduWidth, f.DataDt);
                initFormat(agCell.Workbook, itemNameCN, formatBaidu, formatBaiduWidth);
                if (f.Export)
                {
                    // The export name combines the customer CID, 历史记录否定词 and today's date.
                    string fileName = string.Format("{0}_历史记录否定词{1}", NorraTor.Common.UserInfoHelper.GetInstance().Account.CustomerCID, DateTime.Now.ToString("yyyyMMdd"));
                    SaveToExcel(f.DataDt, fileName);
                }
            }
        }

        /// <summary>
        /// Joins the entries with "||" and returns null for a null or empty array; for example,
        /// {"a","b","c"} gives "a||b||c", and one entry gives that entry with no separator.
        /// </summary>
        private string Array2String(string[] strArray)
        {
            if (strArray != null && strArray.Length > 0)
            {
                string rstString = string.Empty;
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (i == strArray.Length - 1)
                    {
                        rstString += strArray[i];
                    }
                    else
                    {
                        rstString += strArray[i] + "||";
                    }
                }
                return rstString;
            }
            return null;
        }

        /// <summary>
        /// 判断是否Google单账户操作
        /// </summary>
        /// <returns></returns>
        private bool isGoogleAccount()
        {
            bool isGoogle = false;
            foreach (TalneVan accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (accInfo.Accname.ToLower().Trim() == this.curAccname.ToLower().Trim())
                {
                    if (accInfo.SE == (int)MediaType.Google)
                    {
                        isGoogle = true;
                    }
                }
            }
            return isGoogle;
        }
        #endregion

        #region designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelbottom;
        private NorraTor.Controls.ImgButton lkReadFromExcel;
        private NorraTor.Controls.ImgButton linkemptyBaidu;
        /// <summary>
        /// Captioned 删除否定词 and wired to btnDel_ControlSelected, so this button starts deletion.
        /// </summary>
        private NorraTor.Controls.ImgButton btnAdd;
        private NorraTor.Controls.ImgButton btnUpdate;
        private System.Windows.Forms.Panel panel2;
        private NorraTor.Controls.AGCell agCell;
        private System.Windows.Forms.Panel pnlprogressBar_baidu;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlCloseProgressPanel_Baidu;
        /// <summary>
        /// Its MainText serves as state: 暂停 during a run and 查看操作结果 afterward, and
        /// btnViewResult_ControlSelected branches on it.
        /// </summary>
        private NorraTor.Controls.ImgButton btnViewResult;
        private System.Windows.Forms.Label lblProcessValue;
        private System.Windows.Forms.ProgressBar progressBar_Baidu;
        private System.Windows.Forms.TextBox txtInfo;
        private NorraTor.Controls.ImgButton btnBatchHistory;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a bottom bar holds history, read file, clear and the two operation
        /// buttons. btnUpdate is captioned 添加否定词, and btnAdd is captioned 删除否定词. The progress panel
        /// starts hidden over the grid and holds txtInfo, the progress bar, the counter label, the
        /// close box and the result button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NegativeOperateControl));
            this.panelbottom = new System.Windows.Forms.Panel();
            this.btnBatchHistory = new NorraTor.Controls.ImgButton();
            this.lkReadFromExcel = new NorraTor.Controls.ImgButton();
            this.linkemptyBaidu = new NorraTor.Controls.ImgButton();
            this.btnAdd = new NorraTor.Controls.ImgButton();
            this.btnUpdate = new NorraTor.Controls.ImgButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlprogressBar_baidu = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlCloseProgressPanel_Baidu = new System.Windows.Forms.Panel();
            this.btnViewResult = new NorraTor.Controls.ImgButton();
            this.lblProcessValue = new System.Windows.Forms.Label();
            this.progressBar_Baidu = new System.Windows.Forms.ProgressBar();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.agCell = new NorraTor.Controls.AGCell();
            this.panelbottom.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlprogressBar_baidu.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelbottom
            // 
            this.panelbottom.BackColor = System.Drawing.Color.White;
            this.panelbottom.Controls.Add(this.btnBatchHistory);
            this.panelbottom.Controls.Add(this.lkReadFromExcel);
            this.panelbottom.Controls.Add(this.linkemptyBaidu);
            this.panelbottom.Controls.Add(this.btnAdd);
            this.panelbottom.Controls.Add(this.btnUpdate);
            this.panelbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelbottom.Location = new System.Drawing.Point(0, 476);
            this.panelbottom.Name = "panelbottom";
            this.panelbottom.Size = new System.Drawing.Size(961, 38);
            this.panelbottom.TabIndex = 112;
            // 
            // btnBatchHistory
            // 
            this.btnBatchHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBatchHistory.BackColor = System.Drawing.Color.Transparent;
            this.btnBatchHistory.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnBatchHistory.BodyImage")));
            this.btnBatchHistory.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnBatchHistory.BodyImage_Move")));
            this.btnBatchHistory.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnBatchHistory.BodyImage_Selected")));
            this.btnBatchHistory.ControlSize = new System.Drawing.Size(106, 26);
            this.btnBatchHistory.LeftImage = null;
            this.btnBatchHistory.LeftImage_Move = null;
            this.btnBatchHistory.LeftImage_Selected = null;
            this.btnBatchHistory.Location = new System.Drawing.Point(217, 3);
            this.btnBatchHistory.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnBatchHistory.MainForeColor = System.Drawing.Color.Black;
            this.btnBatchHistory.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnBatchHistory.MainText = "获取操作历史";
            this.btnBatchHistory.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBatchHistory.MainTextPaddingLeft = 0;
            this.btnBatchHistory.Name = "btnBatchHistory";
            this.btnBatchHistory.Size = new System.Drawing.Size(106, 26);
            this.btnBatchHistory.TabIndex = 115;
            this.btnBatchHistory.Tag = "unit";
            this.btnBatchHistory.ThisControlSelected = false;
            this.btnBatchHistory.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnBatchHistory_ControlSelected);
            // 
            // lkReadFromExcel
            // 
            this.lkReadFromExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lkReadFromExcel.BackColor = System.Drawing.Color.Transparent;
            this.lkReadFromExcel.BodyImage = ((System.Drawing.Image)(resources.GetObject("lkReadFromExcel.BodyImage")));
            this.lkReadFromExcel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("lkReadFromExcel.BodyImage_Move")));
            this.lkReadFromExcel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("lkReadFromExcel.BodyImage_Selected")));
            this.lkReadFromExcel.ControlSize = new System.Drawing.Size(106, 26);
            this.lkReadFromExcel.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lkReadFromExcel.LeftImage = null;
            this.lkReadFromExcel.LeftImage_Move = null;
            this.lkReadFromExcel.LeftImage_Selected = null;
            this.lkReadFromExcel.Location = new System.Drawing.Point(110, 3);
            this.lkReadFromExcel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lkReadFromExcel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.lkReadFromExcel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.lkReadFromExcel.MainText = "读取文件";
            this.lkReadFromExcel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lkReadFromExcel.MainTextPaddingLeft = 0;
            this.lkReadFromExcel.Name = "lkReadFromExcel";
            this.lkReadFromExcel.Size = new System.Drawing.Size(106, 26);
            this.lkReadFromExcel.TabIndex = 113;
            this.lkReadFromExcel.ThisControlSelected = false;
            this.lkReadFromExcel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.lkReadFromExcel_ControlSelected);
            // 
            // linkemptyBaidu
            // 
            this.linkemptyBaidu.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.linkemptyBaidu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkemptyBaidu.BackColor = System.Drawing.Color.Transparent;
            this.linkemptyBaidu.BodyImage = ((System.Drawing.Image)(resources.GetObject("linkemptyBaidu.BodyImage")));
            this.linkemptyBaidu.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("linkemptyBaidu.BodyImage_Move")));
            this.linkemptyBaidu.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("linkemptyBaidu.BodyImage_Selected")));
            this.linkemptyBaidu.ControlSize = new System.Drawing.Size(106, 26);
            this.linkemptyBaidu.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkemptyBaidu.LeftImage = null;
            this.linkemptyBaidu.LeftImage_Move = null;
            this.linkemptyBaidu.LeftImage_Selected = null;
            this.linkemptyBaidu.Location = new System.Drawing.Point(3, 3);
            this.linkemptyBaidu.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkemptyBaidu.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.linkemptyBaidu.MainForeColor_Selected = System.Drawing.Color.Black;
            this.linkemptyBaidu.MainText = "清空输入信息";
            this.linkemptyBaidu.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkemptyBaidu.MainTextPaddingLeft = 0;
            this.linkemptyBaidu.Name = "linkemptyBaidu";
            this.linkemptyBaidu.Size = new System.Drawing.Size(106, 26);
            this.linkemptyBaidu.TabIndex = 112;
            this.linkemptyBaidu.ThisControlSelected = false;
            this.linkemptyBaidu.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.linkemptyBaidu_ControlSelected);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BodyImage")));
            this.btnAdd.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnAdd.BodyImage_Move")));
            this.btnAdd.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnAdd.BodyImage_Selected")));
            this.btnAdd.ControlSize = new System.Drawing.Size(106, 26);
            this.btnAdd.LeftImage = null;
            this.btnAdd.LeftImage_Move = null;
            this.btnAdd.LeftImage_Selected = null;
            this.btnAdd.Location = new System.Drawing.Point(852, 3);
            this.btnAdd.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAdd.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnAdd.MainText = " 删除否定词";
            this.btnAdd.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.MainTextPaddingLeft = 0;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(106, 26);
            this.btnAdd.TabIndex = 105;
            this.btnAdd.ThisControlSelected = false;
            this.btnAdd.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDel_ControlSelected);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnUpdate.BodyImage")));
            this.btnUpdate.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnUpdate.BodyImage_Move")));
            this.btnUpdate.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnUpdate.BodyImage_Selected")));
            this.btnUpdate.ControlSize = new System.Drawing.Size(106, 26);
            this.btnUpdate.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnUpdate.LeftImage = null;
            this.btnUpdate.LeftImage_Move = null;
            this.btnUpdate.LeftImage_Selected = null;
            this.btnUpdate.Location = new System.Drawing.Point(745, 3);
            this.btnUpdate.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnUpdate.MainText = "添加否定词";
            this.btnUpdate.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.MainTextPaddingLeft = 0;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(106, 26);
            this.btnUpdate.TabIndex = 104;
            this.btnUpdate.ThisControlSelected = false;
            this.btnUpdate.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnUpdate_ControlSelected);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.pnlprogressBar_baidu);
            this.panel2.Controls.Add(this.agCell);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(961, 476);
            this.panel2.TabIndex = 113;
            // 
            // pnlprogressBar_baidu
            // 
            this.pnlprogressBar_baidu.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlprogressBar_baidu.Controls.Add(this.panel6);
            this.pnlprogressBar_baidu.Controls.Add(this.panel3);
            this.pnlprogressBar_baidu.Controls.Add(this.btnViewResult);
            this.pnlprogressBar_baidu.Controls.Add(this.lblProcessValue);
            this.pnlprogressBar_baidu.Controls.Add(this.progressBar_Baidu);
            this.pnlprogressBar_baidu.Controls.Add(this.txtInfo);
            this.pnlprogressBar_baidu.Location = new System.Drawing.Point(231, 85);
            this.pnlprogressBar_baidu.Name = "pnlprogressBar_baidu";
            this.pnlprogressBar_baidu.Size = new System.Drawing.Size(472, 233);
            this.pnlprogressBar_baidu.TabIndex = 10;
            this.pnlprogressBar_baidu.Visible = false;
            // 
            // panel6
            // 
            this.panel6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel6.BackgroundImage")));
            this.panel6.Controls.Add(this.label11);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Controls.Add(this.label5);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Controls.Add(this.label6);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 202);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(472, 31);
            this.panel6.TabIndex = 92;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label11.Location = new System.Drawing.Point(283, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 4;
            this.label11.Text = "”，可以使关键词排名符合您的要求";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label7.Location = new System.Drawing.Point(120, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "“ 中有 ”";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label5.Location = new System.Drawing.Point(4, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "小贴士：“";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label8.ForeColor = System.Drawing.Color.DarkRed;
            this.label8.Location = new System.Drawing.Point(174, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 16);
            this.label8.TabIndex = 3;
            this.label8.Text = " 按排名规则调价功能";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 8.25F);
            this.label6.ForeColor = System.Drawing.Color.DarkRed;
            this.label6.Location = new System.Drawing.Point(67, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "SEM工具";
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.pnlCloseProgressPanel_Baidu);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(472, 39);
            this.panel3.TabIndex = 91;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(12, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 19);
            this.label4.TabIndex = 0;
            this.label4.Text = "数据操作中";
            // 
            // pnlCloseProgressPanel_Baidu
            // 
            this.pnlCloseProgressPanel_Baidu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCloseProgressPanel_Baidu.BackColor = System.Drawing.Color.White;
            this.pnlCloseProgressPanel_Baidu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCloseProgressPanel_Baidu.BackgroundImage")));
            this.pnlCloseProgressPanel_Baidu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlCloseProgressPanel_Baidu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlCloseProgressPanel_Baidu.Location = new System.Drawing.Point(444, 8);
            this.pnlCloseProgressPanel_Baidu.Name = "pnlCloseProgressPanel_Baidu";
            this.pnlCloseProgressPanel_Baidu.Size = new System.Drawing.Size(15, 16);
            this.pnlCloseProgressPanel_Baidu.TabIndex = 59;
            this.pnlCloseProgressPanel_Baidu.Tag = " ";
            this.pnlCloseProgressPanel_Baidu.Click += new System.EventHandler(this.pnlCloseProgressPanel_Baidu_Click);
            // 
            // btnViewResult
            // 
            this.btnViewResult.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnViewResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewResult.BackColor = System.Drawing.Color.Transparent;
            this.btnViewResult.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnViewResult.BodyImage")));
            this.btnViewResult.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnViewResult.BodyImage_Move")));
            this.btnViewResult.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnViewResult.BodyImage_Selected")));
            this.btnViewResult.ControlSize = new System.Drawing.Size(106, 26);
            this.btnViewResult.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnViewResult.LeftImage = null;
            this.btnViewResult.LeftImage_Move = null;
            this.btnViewResult.LeftImage_Selected = null;
            this.btnViewResult.Location = new System.Drawing.Point(335, 175);
            this.btnViewResult.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewResult.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnViewResult.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnViewResult.MainText = "查看操作结果";
            this.btnViewResult.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewResult.MainTextPaddingLeft = 0;
            this.btnViewResult.Name = "btnViewResult";
            this.btnViewResult.Size = new System.Drawing.Size(106, 26);
            this.btnViewResult.TabIndex = 90;
            this.btnViewResult.ThisControlSelected = false;
            this.btnViewResult.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnViewResult_ControlSelected);
            // 
            // lblProcessValue
            // 
            this.lblProcessValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lblProcessValue.AutoSize = true;
            this.lblProcessValue.BackColor = System.Drawing.Color.LightGray;
            this.lblProcessValue.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessValue.Location = new System.Drawing.Point(208, 108);
            this.lblProcessValue.Name = "lblProcessValue";
            this.lblProcessValue.Size = new System.Drawing.Size(55, 16);
            this.lblProcessValue.TabIndex = 9;
            this.lblProcessValue.Text = "100/5000";
            // 
            // progressBar_Baidu
            // 
            this.progressBar_Baidu.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar_Baidu.Location = new System.Drawing.Point(103, 105);
            this.progressBar_Baidu.Name = "progressBar_Baidu";
            this.progressBar_Baidu.Size = new System.Drawing.Size(233, 20);
            this.progressBar_Baidu.TabIndex = 8;
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.Color.White;
            this.txtInfo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.txtInfo.Location = new System.Drawing.Point(32, 61);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size(409, 110);
            this.txtInfo.TabIndex = 10;
            // 
            // agCell
            // 
            this.agCell.AGCellFormat = null;
            this.agCell.AGCellFormatWidth = null;
            this.agCell.DelAsWholeRow = false;
            this.agCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agCell.LinkColumn = -1;
            this.agCell.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("agCell.LinkFileNameDic")));
            this.agCell.Location = new System.Drawing.Point(0, 0);
            this.agCell.Name = "agCell";
            this.agCell.Size = new System.Drawing.Size(961, 476);
            this.agCell.TabIndex = 1;
            // 
            // NegativeOperateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelbottom);
            this.Name = "NegativeOperateControl";
            this.Size = new System.Drawing.Size(961, 514);
            this.panelbottom.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlprogressBar_baidu.ResumeLayout(false);
            this.pnlprogressBar_baidu.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * Lets the user type or load plan rows into a spreadsheet grid (agCell) and add, update or delete
 * those plans in batches on a background thread, then look at the results. A button handler
 * disables the controls and starts taskAdd, taskUpdate or taskDel; each of these reads the grid
 * through getMessage/getData into dataList, asks for confirmation on the UI thread via Invoke,
 * prepares local account data, logs the source rows, sends PlanOperate calls batch by batch,
 * updates progress counters, stores results and history, and finishes in endOperation. The worker
 * thread and the UI thread share dataList, doOperate, pauseItem, message and agAPI, and every
 * control change from the worker goes through Invoke. After a run, the view-result button builds a
 * DataTable from dataList, shows it in FrmViewResult and can copy the rows that did not succeed
 * back into the grid. The header arrays from getBaiduFormat and getBaiduFormatV2 must match the
 * row layout that saveData2File builds, column for column.
 */
using System;
using System.IO;
using System.Web;
using System.Threading;
using System.Data;
using System.Drawing;
using System.Linq;

using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorraTor.DataController;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Entity;
using NorraTor.Controls;
using NorraTor.RENTETIX.Operate;
using NorraTor.DataViewer.AccountTree;
using AGZip;
using NorraTor.RENTETIX;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;



using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using NPOI.POIFS.FileSystem;
using NPOI.HPSF;

using SpreadsheetGear;
using System.Data.OleDb;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)


namespace NorraTor.DataViewer.BatchOperate
{
    /// <summary>
    /// 百度计划批量操作控件
    /// </summary>
    public class PlanOperateControl : BaseOperationControl
    {
        /// <summary>
        /// 数据操作线程
        /// </summary>
        Thread workthread = null;

        /// <summary>
        /// Passed as the item name to the history writer and to the result-saving calls, so history
        /// entries for this control are filed under it; itemNameCN is the sheet and dialog title.
        /// </summary>
        string itemName = "plan";
        string itemNameCN = "计划";
        /// <summary>
        /// Current input header row used to format the grid; its Length also sets the column span
        /// for opening a file and for copying results back. ChangedColumnByStaticValue,
        /// initItemFormat, the multi-account handler and the view-result handler all rebuild it.
        /// </summary>
        string[] formatBaidu = null;
        double[] formatBaiduWidth = null;
        //格式化输入内容。
        /// <summary>
        /// 是否多账户。
        /// </summary>
        bool isMultiAccount = false; //detail

        /// <summary>
        /// 配置是否核实通过。
        /// </summary>
        bool isConfigChecked = false;
        /// <summary>
        /// 账户列表
        /// </summary>
        AccountTreeView _accountTree = null;

        /// <summary>
        /// 保存过滤，排序后的docKeyword集合。
        /// </summary>
        private List<OperateInfo> dataList = null;
        /// <summary>
        /// Shared between the worker and the UI delegates: the worker writes the confirmation or
        /// account-check text here, and the delegate passed to Invoke reads it to show the dialog.
        /// </summary>
        private string message = null;
        /// <summary>
        /// Set to true by the view-result button while it reads 暂停. Each batch loop checks it only
        /// at the top of an iteration, so the batch already sent still finishes. clearResultValue
        /// and endOperation clear it.
        /// </summary>
        private bool pauseItem = false;
        /// <summary>
        /// Written inside delegates that run on the UI thread and read by the worker right after
        /// Invoke returns. Invoke blocks until the delegate finishes, so the answer is always set
        /// before the worker reads it.
        /// </summary>
        private bool doOperate = false;

        /// <summary>
        /// Reused for every lookup: each call to AGAPICache.GetAPIPro overwrites it with the client
        /// for the current media and account, so it holds no state between rows.
        /// </summary>
        private AGAPI.AGAPI agAPI = null;

        private Panel oprPanel = new Panel();
        public Panel OprPanel
        {
            // A host can pass in a panel here so that WorkThreadDone_pageBaidu enables and
            // disables it together with this control's buttons; otherwise the empty default panel
            // gets the toggle.
            set { oprPanel = value; }
        }
        private int planmediumIndex = -2;

        /// <summary>
        /// 当前所选的搜索引擎：为-1时代表是多搜索引擎
        /// </summary>
        private int curSE = -1;

        //账户和账户的最后一次下载时间
        private Dictionary<int, Dictionary<string, DateTime>> accNameDownTimeMap = null;

        //IDStyle style
        private bool isIDStyle = false;
        /// <summary>
        /// In ID style, rows are matched by plan ID. Adding has no ID path, so the setter disables
        /// the add button, and WorkThreadDone_pageBaidu leaves it disabled when it turns the other
        /// controls back on.
        /// </summary>
        public bool IsIDStyle
        {
            get
            {
                return isIDStyle;
            }
            set
            {
                isIDStyle = value;
                btnAdd.Enabled = !value;
            }
        }
        //添加媒体ID作为后面修改媒体ID的参数
        private int curMediaId = 0;

        public PlanOperateControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Full header list including 计划ID and the three trailing result columns: a blank-titled
        /// column, 执行结果 and 详细信息, 22 entries in all.
        /// </summary>
        private List<string> GetAllHeaders()
        {
            return new List<string>() { "媒体", "账户", "计划ID", "计划", "每日预算", "计划状态", "创意展现方式", "移动出价比例", "设备类型", "推广时段", "推广地域", "搜索意图(360)", "计划拓展字段(360)", "营销目标类型", "投放广告类型", "分时段出价(360)", "出价系数(360)", "移动优质流量时段投放(360)", "溢价系数(360)", "", "执行结果", "详细信息" };
        }
        /// <summary>
        /// Trims the full list to what the grid shows. List.Remove drops the first match. Example:
        /// single-account and not ID style removes 计划ID, 媒体 and 账户, leaving 19 of the 22 headers.
        /// </summary>
        private List<string> GetColumnNames()
        {
            List<string> hlist = GetAllHeaders();
            if (!IsIDStyle)
            {
                hlist.Remove("计划ID");
            }
            if (!isMultiAccount)
            {
                hlist.Remove("媒体");
                hlist.Remove("账户");
            }
            return hlist;
        }

        /// <summary>
        /// 根据多账号状态设置工作表头
        /// </summary>
        public void ChangedColumnByStaticValue()
        {
            //设置headers
            agCell.Workbook.GetLock();
            // The workbook lock is taken just above and released after InitWorkbookFormat, so the
            // header array, the width array and the grid format change as one step.
            List<string> hList = GetColumnNames();
            formatBaidu = hList.ToArray();
            List<double> widths = GetWidths(hList);
            formatBaiduWidth = widths.ToArray();
            agCell.InitWorkbookFormat(formatBaidu, formatBaiduWidth);
            agCell.Workbook.ReleaseLock();
        }

        /// <summary>
        /// Gives every header the same width of 20 so the width array always has the same length as
        /// the header list that InitWorkbookFormat pairs it with.
        /// </summary>
        private List<double> GetWidths(List<string> hlist)
        {
            //计划： 媒体，账户，计划ID，计划，日预算，计划状态(暂停、启动)，创意展现方式(优选、轮替)，移动出价比例，设备类型（计算机、移动设备），推广时段，推广地域,搜索意图(360),计划拓展字段(360)，营销目标类型，投放广告类型    
            List<double> widths = new List<double>();
            for (int i = 0, cnt = hlist.Count; i < cnt; i++)
            {
                widths.Add(20);
            }
            return widths;
        }
        /// <summary>
        /// Names the first sheet 计划 and gives every cell the "@" text number format, so typed
        /// values are kept as text rather than converted. initItemFormat runs after the lock is
        /// released and even if this step logged an error.
        /// </summary>
        public void Init()
        {
            try
            {
                agCell.Workbook.GetLock();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Name = "计划";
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
        #region "基础操作"

        /// <summary>
        /// 关闭后台线程序
        /// </summary>
        public void CloseThread()
        {
            // Aborts the worker if one was ever started. With no run yet the field is null and
            // nothing happens.
            if (this.workthread != null)
            {
                this.workthread.Abort();
            }
        }




        #endregion

        #region "public 属性"
        /// <summary>
        /// 是否多账户。
        /// </summary>
        public bool IsMultiAccount  //detail
        {
            set
            {
                isMultiAccount = value;
            }
            get
            {
                return isMultiAccount;
            }

        }

        /// <summary>
        /// 配置是否核实通过。
        /// </summary>
        public bool IsConfigChecked
        {
            set
            {
                isConfigChecked = value;
            }
            get
            {
                return isConfigChecked;
            }

        }

        /// <summary>
        /// 账户列表
        /// </summary>
        public AccountTreeView AccountTree
        {
            set
            {
                _accountTree = value;
            }
            get
            {
                return _accountTree;
            }
        }
        /// <summary>
        /// 账户媒体
        /// </summary>
        public int MediumIndex
        {
            set
            {
                planmediumIndex = value;
            }
            get
            {
                return planmediumIndex;
            }
        }

        /// <summary>
        /// 当前所选的搜索引擎
        /// </summary>
        public int SE
        {
            set
            {
                curSE = value;
            }
            get
            {
                return curSE;
            }
        }

        public int CurMediaId
        {
            get
            {
                return curMediaId;
            }
            set
            {
                curMediaId = value;
            }
        }
        #endregion


        /// <summary>
        /// Uses getBaiduFormat(false), so the grid gets only the input columns and not the three
        /// result columns.
        /// </summary>
        private void initItemFormat()
        {
            //excel header format
            //计划： 媒体，账户，计划ID，计划，日预算，计划状态(暂停、启动)，创意展现方式(优选、轮替)，移动出价比例，设备类型（计算机、移动设备），推广时段，推广地域    
            formatBaidu = getBaiduFormat(false, ref formatBaiduWidth);
            agCell.InitWorkbookFormat(itemNameCN, formatBaidu, formatBaiduWidth);            
        }

        /// <summary>
        /// Builds the input or result header row from a 21-entry list that has no 计划ID column. It
        /// also stores the headers and widths on agCell and replaces the caller's width array
        /// through the ref parameter.
        /// </summary>
        private string[] getBaiduFormat(bool resultFormat, ref double[] width)
        {
            string[] format = null;
            //计划： 媒体，账户，计划ID，计划，日预算，计划状态(暂停、启动)，创意展现方式(优选、轮替)，移动出价比例，设备类型（计算机、移动设备），推广时段，推广地域,搜索意图(360),计划拓展字段(360)，营销目标类型，投放广告类型    
            string[] headers_full = new string[] { "媒体", "账户", "计划", "每日预算", "计划状态", "创意展现方式", "移动出价比例", "设备类型", "推广时段", "推广地域", "搜索意图(360)", "计划拓展字段(360)", "营销目标类型", "投放广告类型", "分时段出价(360)", "出价系数(360)", "移动优质流量时段投放(360)", "溢价系数(360)", "", "执行结果", "详细信息" };
            double[] widths = null;
            //计划： 媒体，账户，计划ID，计划，日预算，计划状态(暂停、启动)，创意展现方式(优选、轮替)，移动出价比例，设备类型（计算机、移动设备），推广时段，推广地域,搜索意图(360),计划拓展字段(360)，营销目标类型，投放广告类型    
            List<double> widthlist = new List<double>();
            for (int i = 0, cnt = headers_full.Length; i < cnt; i++)
            {
                widthlist.Add(20);
            }
            widths = widthlist.ToArray();
            // Starting at index 2 skips 媒体 and 账户 when only one account is in use.
            int start = isMultiAccount ? 0 : 2;
            // Leaving out the last three entries drops the blank, 执行结果 and 详细信息 columns. Example:
            // single account with resultFormat false copies indexes 2 to 17, which is 16 headers
            // from 计划 to 溢价系数(360). Multi-account with resultFormat true copies all 21.
            int end = resultFormat ? headers_full.Length : headers_full.Length - 3;
            format = new string[end - start];
            width = new double[format.Length];
            for (int i = start; i < end; i++)
            {
                format[i - start] = headers_full[i];
                width[i - start] = widths[i];
            }
            agCell.AGCellFormat = format;
            agCell.AGCellFormatWidth = width;
            return format;
        }

        /// <summary>
        /// 保存操作结果用的表头
        /// </summary>
        /// <param name="resultFormat"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private string[] getBaiduFormatV2(bool resultFormat, ref double[] width, ref int removeIndex)
        {
            // Header variant for the result window. Its 22 entries include 计划ID and name the blank
            // column 自定义列, so it lines up with the rows built by saveData2File, which always
            // writes an ID cell.
            removeIndex = -1;
            string[] format = null;
            //计划： 媒体，账户，计划ID，计划，日预算，计划状态(暂停、启动)，创意展现方式(优选、轮替)，移动出价比例，设备类型（计算机、移动设备），推广时段，推广地域,搜索意图(360),计划拓展字段(360)，营销目标类型，投放广告类型    
            string[] headers_full = new string[] { "媒体", "账户", "计划ID", "计划", "每日预算", "计划状态", "创意展现方式", "移动出价比例", "设备类型", "推广时段", "推广地域", "搜索意图(360)", "计划拓展字段(360)", "营销目标类型", "投放广告类型", "分时段出价(360)", "出价系数(360)", "移动优质流量时段投放(360)", "溢价系数(360)", "自定义列", "执行结果", "详细信息" };
            double[] widths = null;
            //计划： 媒体，账户，计划ID，计划，日预算，计划状态(暂停、启动)，创意展现方式(优选、轮替)，移动出价比例，设备类型（计算机、移动设备），推广时段，推广地域,搜索意图(360),计划拓展字段(360)，营销目标类型，投放广告类型    
            List<double> widthlist = new List<double>();
            for (int i = 0, cnt = headers_full.Length; i < cnt; i++)
            {
                widthlist.Add(20);
            }
            widths = widthlist.ToArray();
            int start = isMultiAccount ? 0 : 2;
            int end = resultFormat ? headers_full.Length : headers_full.Length - 3;
            format = new string[end - start];
            width = new double[format.Length];
            for (int i = start; i < end; i++)
            {
                format[i - start] = headers_full[i];
                width[i - start] = widths[i];
            }
            // removeIndex is where 计划ID lands in the trimmed array: 2 after 媒体 and 账户 in
            // multi-account mode, 0 otherwise because the start offset already dropped the first
            // two. Example: single account with resultFormat true gives 20 headers with 计划ID at 0.
            // The view-result handler deletes that column when not in ID style.
            if (isMultiAccount)
            {
                removeIndex = 2;
            }
            else
            {
                removeIndex = 0;
            }
            agCell.AGCellFormat = format;
            agCell.AGCellFormatWidth = width;
            return format;
        }

        #region 操作线程

        /// <summary>
        /// 账户验证。
        /// </summary>
        private bool accountValidate()
        {
            // Multi-account rows carry their own account, so no check is needed. In single-account
            // mode an empty name or the placeholder 请选择账户 stops the run. The dialog is shown
            // through Invoke because this runs on the worker thread.
            if (isMultiAccount)
                return true;
            if (string.IsNullOrEmpty(this.curAccname) || this.curAccname == "请选择账户")
            {
                this.Invoke(new Func<string, string, DialogResult>(InfoBox.Show), "请选择帐户！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 操作完成.
        /// </summary>
        /// <param name="done">已完成。</param>
        private void WorkThreadDone_pageBaidu(bool done)
        {
            //START 控件的操作
            this.btnDel.Enabled = this.btnUpdate.Enabled = done;
            // Called with false before a run starts and with true when it ends or is cancelled. It
            // changes controls, so it must run on the UI thread; the worker reaches it only
            // through Invoke. The add button stays off in ID style.
            if (!isIDStyle)
            {
                this.btnAdd.Enabled = done;
            }

            this.agCell.Workbook.Enabled = done;
            this.linkemptyBaidu.Enabled = this.lkReadFromExcel.Enabled = this.btnBatchHistory.Enabled = done;
            this.oprPanel.Enabled = done;
        }

        #region "task 添加计划"
        /// <summary>
        /// 添加计划。
        /// </summary> 
        private void taskAdd()   //detail
        {
            // Runs on the worker thread. It validates, confirms, reads and prechecks the data,
            // writes the source rows, sends the rows in batches of countPerOperation to
            // PlanOperate.AddPlan, looks up IDs for the plans that were created, then saves the
            // successes to the local account data and writes a history record.
            Stopwatch sw = Stopwatch.StartNew();
            Dictionary<int, Dictionary<string, string>> accNameDic = null;
            //stap 1: 确认框
            if (!accountValidate())   //detail
            {
                // The button handler disabled the controls before starting this thread, so every
                // early return has to turn them back on.
                this.Invoke(new Action<bool>(WorkThreadDone_pageBaidu), true);
                return;
            }

            // getMessage also reads the whole grid into dataList, fills accNameDic and
            // accNameDownTimeMap, and sets countPerOperation. Everything below depends on this
            // call happening first.
            message = getMessage(isMultiAccount, "增加", ref accNameDic);   //detail
            // Invoke waits until the dialog closes, so doOperate is final by the time the next
            // check reads it. On cancel the delegate turns the controls back on itself.
            this.Invoke(new MethodInvoker(delegate
            {
                if (InfoBox.Show(message, "提示", "确定", "取消", false) == DialogResult.OK)
                {
                    doOperate = true;
                }
                else
                {
                    WorkThreadDone_pageBaidu(true);
                    doOperate = false;
                }
            }));
            if (!doOperate) return;

            // A non-empty message means the account check found something to confirm; only 忽略
            // (Ignore) continues. An empty message leaves doOperate true from the first dialog.
            message = checkAccNamesList();    //detail
            if (!string.IsNullOrEmpty(message))
            {
                MethodInvoker doit = new MethodInvoker(delegate
                {
                    if (InfoBox.ShowAsGoOn(message) == DialogResult.Ignore)
                    {
                        doOperate = true;
                    }
                    else
                    {
                        WorkThreadDone_pageBaidu(true);
                        doOperate = false;
                    }
                });
                this.Invoke(doit);
            }
            if (!doOperate) return;
            //step 2:数据检验，标记负责数据。
            int rowCount = dataList.Count;
            int inum = 0,
                xcount = 0;

            // Ceiling division for the batch count. Example: 250 rows with countPerOperation 100
            // gives 2 + 1 = 3 batches covering rows 0-100, 100-200 and 200-250.
            int iCount = rowCount / countPerOperation + (rowCount % countPerOperation == 0 ? 0 : 1);
            // Resets the progress panel to this run's row count and empties the API client cache
            // before any account data is loaded.
            this.Invoke(new Action<int>(this.clearResultValue), dataList.Count);  //detail

            // Local account data must be loaded before saveDataToCache, which reads
            // AccTreeData.AccountTreeData and skips accounts that are missing from it.
            InitDataFromDB(accNameDic);   //detail

            saveDataToCache(); //detail
            //准备历史记录的保存
            DateTime now = DateTime.Now;
            // The timestamp string names the batch data file, and the same now value is passed to
            // the history record, so the two can be matched.
            string date = now.ToString("yyyyMMddHHmmss");

            //准备原始数据保存的文件
            string datafilename = Common.Function.GetBatchFileName(date);
            // Opened in append mode with UTF-8 under the user's data path in BatchData; the
            // finally block disposes it whether the batches succeed or throw.
            StreamWriter writer = new StreamWriter(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + datafilename, true, Encoding.UTF8);
            try
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug("Plan--Writer--taskAdd--Start--" + DateTime.Now.ToString());
                // The source rows are written before any batch is sent, so the file keeps the
                // input even if the run is paused or aborted later.
                history.SaveSourceData(now, this.curAccname, this.itemName, isMultiAccount, false, "add", dataList, this.isIDStyle, writer);
                CLLog.Debug("Plan--Writer--taskAdd--End--" + DateTime.Now.ToString());


                //当前操作第x行开始。
                this.ResetNum();
                //===分批添加===
                CLLog.Debug("Plan--taskAdd--Start" + DateTime.Now.ToString());
                // A pause breaks out of this loop, but the code after it still runs, so the
                // successes so far are saved and a history record is written.
                while (inum < iCount)
                {
                    if (pauseItem)
                    {
                        break;
                    }
                    int iStartRow = countPerOperation * inum;
                    // The last batch is clipped to rowCount, so a partial final batch is never
                    // read past the end of dataList.
                    int iEndRow = Math.Min(countPerOperation * (inum + 1), rowCount);   //detail

                    List<OperateInfo> iOList = getPerOperateData(dataList, iStartRow, iEndRow);  //detail

                    PlanOperate planOperate = new PlanOperate();
                    // Returns a batch summary with counts and an OperateResult; the loop below
                    // reads the per-row result from each PlanInfo in iOList.
                    OperateInfo opr = planOperate.AddPlan(iOList);  //detail
                    //每完成一批后更新进度表。
                    this.Invoke(new MethodInvoker(delegate    //detail
                    {
                        this.SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, rowCount); //detail
                        //flag2 :批量处理统计start
                        failNum += opr.FailNum;
                        errorNum += opr.ErrorNum;
                        succeedNum += opr.SucceedNum;
                        //flag2 :批量处理统计end

                        this.getTxtInfo(txtInfo, inum, iCount, iStartRow, iEndRow, dataList.Count, opr, "添加计划"); //detail
                    }));  //detail

                    if (opr.OperateResult == "错误")
                    {
                        // If SetFailedResult returns false, every row from iStartRow to the end is
                        // marked "用户终止" and the loop ends. If it returns true, inum advances, so the
                        // next batch is sent.
                        if (!SetFailedResult("添加计划", "错误", opr.OperateMsg, iStartRow, iEndRow, dataList))  //detail
                        {
                            // Marks every remaining row as 用户终止 and sets inum to iCount as well as
                            // breaking, so the batch loop stops here.
                            SetStopedResult("添加计划", "错误", "用户终止", iStartRow, rowCount, dataList);  //detail
                            inum = iCount;
                            break;
                        }
                        inum++;
                    }
                    else
                    {
                        //添加创建ID
                        try
                        {
                            // Plans the API reported as 成功 get their new ID looked up by name from
                            // the media client, so the result file and the local database insert
                            // carry IDs. Other rows keep whatever ID they had.
                            foreach (PlanInfo plan in iOList)
                            {
                                if (plan.OperateResult != "成功")
                                {
                                    continue;
                                }
                                agAPI = AGAPICache.GetAPIPro(plan.MediaID, plan.AccName); //根据媒体ID和账户获取搜索引擎接口类
                                if (null != agAPI)
                                {
                                    plan.ID = agAPI.clService.GetPlanIdByName(plan.Name).ToString();
                                }
                            }
                            //将结果保存到utf-8文件中              
                            history.SaveResultData(writer, iOList, this.itemName);

                            // xcount is the total number of rows handled so far and is recorded in
                            // history. It is updated only in this success branch, after the result
                            // rows are saved.
                            xcount = failNum + errorNum + succeedNum;
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error("PlanOperateControl.UpdateDataID Error.", ex);
                        }

                        inum++;

                    }

                }

                //将成功的数据保存到账户中
                List<OperateInfo> successList = getSuccessPerOperateData(dataList);
                // Only rows that succeeded are added to the local account data, and only once
                // after the loop, so a paused run still saves what already succeeded.
                AccTreeData.AddPlanToDB(successList);

                //end===
                //保存历史记录
                history.WriterHistory(now, curMediaId, this.curAccname, this.itemName, "add", datafilename, xcount, succeedNum, isMultiAccount, false, false);

                // Closed after the database insert because AddPlanToDB above uses the open
                // connection.
                AccTreeData.CloseDB();
                CLLog.Debug("Plan--taskAdd--End" + DateTime.Now.ToString());

            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }

            // Runs after the writer is disposed and restores the progress panel and the
            // view-result button.
            endOperation();
            sw.Stop();
            // Timing line logged at error level with the elapsed seconds and the number of rows
            // read.
            CLLog.Error("PlanOperateControl.taskAdd   ellapsed = " + sw.Elapsed.TotalSeconds + "  plan size = " + dataList.Count);
        }
        #endregion

        #region "task 修改计划"
        /// <summary>
        /// 更新计划。
        /// </summary>
        private void taskUpdate()
        {
            // Update batches use a fixed size of 100 instead of the countPerOperation that
            // getMessage set. Example: 250 rows gives 3 batches of 100, 100 and 50.
            int perCount = 100;
            Stopwatch sw = Stopwatch.StartNew();
            Dictionary<int, Dictionary<string, string>> accNameDic = null;

            if (!accountValidate())
            {
                this.Invoke(new Action<bool>(WorkThreadDone_pageBaidu), true);
                return;
            }
            //step 1:确认提示框。
            message = getMessage(isMultiAccount, "更新", ref accNameDic);
            this.Invoke(new MethodInvoker(delegate
            {
                if (InfoBox.Show(message, "提示", "确定", "取消", false) == DialogResult.OK)
                {
                    doOperate = true;
                }
                else
                {
                    WorkThreadDone_pageBaidu(true);
                    doOperate = false;
                }
            }));
            if (!doOperate)
            {
                return;
            }

            //step 1.5 账户列表的合法检测
            message = checkAccNamesList();
            if (!string.IsNullOrEmpty(message))
            {
                MethodInvoker doit = new MethodInvoker(delegate
                {
                    if (InfoBox.ShowAsGoOn(message) == DialogResult.Ignore)
                    {
                        doOperate = true;
                    }
                    else
                    {
                        WorkThreadDone_pageBaidu(true);
                        doOperate = false;
                    }
                });
                this.Invoke(doit);
            }
            if (!doOperate)
            {
                return;
            }

            //step 2:数据检验，标记负责数据。
            int rowCount = dataList.Count;
            int inum = 0,
                xcount = 0;
            int iCount = rowCount / perCount + (rowCount % perCount == 0 ? 0 : 1);

            this.Invoke(new Action<int>(this.clearResultValue), dataList.Count);
            InitDataFromDB(accNameDic);
            // In ID style the IDs come straight from the sheet's 计划ID column, so the name-to-ID
            // precheck against the local data is skipped.
            if (!isIDStyle)
            {
                saveDataToCache();
            }
            DateTime now = DateTime.Now;
            string date = now.ToString("yyyyMMddHHmmss");

            string datafilename = Common.Function.GetBatchFileName(date);
            StreamWriter writer = new StreamWriter(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + datafilename, true, Encoding.UTF8);
            try
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug("Plan--Writer--taskUpdate--Start--" + DateTime.Now.ToString());
                // The isIDStyle flag is passed so the saved source rows record which matching mode
                // the run used.
                history.SaveSourceData(now, this.curAccname, this.itemName, isMultiAccount, false, "update", dataList, this.isIDStyle, writer);  //detail     
                CLLog.Debug("Plan--Writer--taskUpdate--End--" + DateTime.Now.ToString());
                //当前操作第x行开始。
                this.ResetNum();
                //===分批添加===
                CLLog.Debug("Plan--taskUpdate--Start" + DateTime.Now.ToString());
                while (inum < iCount)
                {
                    if (pauseItem)
                    {
                        break;
                    }
                    int iStartRow = perCount * inum;
                    int iEndRow = Math.Min(perCount * (inum + 1), rowCount);

                    List<OperateInfo> iOList = getPerOperateData(dataList, iStartRow, iEndRow);


                    PlanOperate planOperate = new PlanOperate();
                    OperateInfo opr = null;
                    // The mode chooses the API call: by ID when the sheet supplies IDs, otherwise
                    // by name.
                    if (IsIDStyle)
                    {
                        opr = planOperate.UpdatePlanById(iOList);
                    }
                    else
                    {
                        opr = planOperate.UpdatePlan(iOList);
                    }

                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, rowCount);

                        //flag2 :批量处理统计start
                        failNum += opr.FailNum;
                        errorNum += opr.ErrorNum;
                        succeedNum += opr.SucceedNum;
                        //flag2 :批量处理统计end

                        this.getTxtInfo(txtInfo, inum, iCount, iStartRow, iEndRow, dataList.Count, opr, "更新计划");
                    }));

                    if (opr.OperateResult == "错误")
                    {
                        if (!SetFailedResult("更新计划", "错误", opr.OperateMsg, iStartRow, iEndRow, dataList))
                        {
                            SetStopedResult("更新计划", "错误", "用户终止", iStartRow, rowCount, dataList);
                            inum = iCount;
                            break;
                        }
                        inum++;
                    }
                    else
                    {
                        //添加创建ID
                        try
                        {
                            // In ID style the row already carries its ID, so the lookup by name is
                            // skipped and only the results are written.
                            if (!isIDStyle)
                            {
                                foreach (PlanInfo plan in iOList)
                                {
                                    if (plan.OperateResult != "成功")
                                    {
                                        continue;
                                    }
                                    agAPI = AGAPICache.GetAPIPro(plan.MediaID, plan.AccName); //根据媒体ID和账户获取搜索引擎接口类
                                    if (null != agAPI)
                                    {
                                        plan.ID = agAPI.clService.GetPlanIdByName(plan.Name).ToString();
                                    }
                                }
                            }
                            //将结果保存到utf-8文件中
                            history.SaveResultData(writer, iOList, this.itemName);

                            xcount = failNum + errorNum + succeedNum;
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error("PlanOperateControl.UpdateDataID Error.", ex);
                        }

                        inum++;

                    }
                }

                List<OperateInfo> successList = getSuccessPerOperateData(dataList);
                // The successes are written to the local data and the connection is closed before
                // the history record, which is written with the ID-style flag.
                AccTreeData.UpdatePlanToDB(successList);
                AccTreeData.CloseDB();
                //end===
                //保存历史记录
                history.WriterHistory(now, curMediaId, this.curAccname, this.itemName, "update", datafilename, xcount, succeedNum, isMultiAccount, false, isIDStyle);

                CLLog.Debug("Plan--taskUpdate--End" + DateTime.Now.ToString());
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }

            endOperation();
            sw.Stop();
            CLLog.Error("PlanOperateControl.taskUpdate   ellapsed = " + sw.Elapsed.TotalSeconds + "  plan size = " + dataList.Count);
        }
        #endregion

        #region "task 删除计划"

        /// <summary>
        /// 删除计划
        /// </summary>
        private void taskDel()
        {
            // Same flow as taskAdd, but it batches by countPerOperation and removes each deleted
            // plan from the local data inside the batch loop rather than after it.
            Stopwatch sw = Stopwatch.StartNew();
            Dictionary<int, Dictionary<string, string>> accNameDic = null;

            if (!accountValidate())
            {
                this.Invoke(new Action<bool>(WorkThreadDone_pageBaidu), true);
                return;
            }
            //step 1:确认提示框。
            message = getMessage(isMultiAccount, "删除", ref accNameDic);
            this.Invoke(new MethodInvoker(delegate
            {
                if (InfoBox.Show(message, "提示", "确定", "取消", false) == DialogResult.OK)
                {
                    doOperate = true;
                }
                else
                {
                    WorkThreadDone_pageBaidu(true);
                    doOperate = false;
                }
            }));
            if (!doOperate)
            {
                return;
            }

            //step 1.5 账户列表的合法检测
            message = checkAccNamesList();
            if (!string.IsNullOrEmpty(message))
            {
                MethodInvoker doit = new MethodInvoker(delegate
                {
                    if (InfoBox.ShowAsGoOn(message) == DialogResult.Ignore)
                    {
                        doOperate = true;
                    }
                    else
                    {
                        WorkThreadDone_pageBaidu(true);
                        doOperate = false;
                    }
                });
                this.Invoke(doit);
            }
            if (!doOperate)
            {
                return;
            }

            //step 2:数据检验，标记负责数据。
            int rowCount = dataList.Count;
            int inum = 0,
                xcount = 0;
            int iCount = rowCount / countPerOperation + (rowCount % countPerOperation == 0 ? 0 : 1);

            this.Invoke(new Action<int>(this.clearResultValue), dataList.Count);
            InitDataFromDB(accNameDic);
            saveDataToCache();
            DateTime now = DateTime.Now;
            string date = now.ToString("yyyyMMddHHmmss");

            string datafilename = Common.Function.GetBatchFileName(date);
            StreamWriter writer = new StreamWriter(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + datafilename, true, Encoding.UTF8);
            try
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug("Plan--Writer--taskDel--Start--" + DateTime.Now.ToString());
                history.SaveSourceData(now, this.curAccname, this.itemName, isMultiAccount, false, "delete", dataList, this.isIDStyle, writer);
                CLLog.Debug("Plan--Writer--taskDel--End--" + DateTime.Now.ToString());

                //当前操作第x行开始。
                this.ResetNum();
                //===分批添加===
                CLLog.Debug("Plan--taskDel--Start" + DateTime.Now.ToString());
                while (inum < iCount)
                {
                    if (pauseItem)
                    {
                        break;
                    }
                    int iStartRow = countPerOperation * inum;
                    int iEndRow = Math.Min(countPerOperation * (inum + 1), rowCount);

                    List<OperateInfo> iOList = getPerOperateData(dataList, iStartRow, iEndRow);



                    PlanOperate planOperate = new PlanOperate();
                    OperateInfo opr = null;
                    // ID style deletes by the IDs read from the sheet; otherwise by plan name.
                    if (isIDStyle)
                    {
                        opr = planOperate.DeletePlanById(iOList);
                    }
                    else
                    {
                        opr = planOperate.DeletePlan(iOList);
                    }

                    //每完成一批后更新进度表。
                    this.Invoke(new MethodInvoker(delegate
                    {
                    this.SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, rowCount);



                    //flag2 :批量处理统计start
                    failNum += opr.FailNum;
                    errorNum += opr.ErrorNum;
                    succeedNum += opr.SucceedNum;
                    //flag2 :批量处理统计end

                    getTxtInfo(txtInfo, inum, iCount, iStartRow, iEndRow, dataList.Count, opr, "删除计划");
                    }));

                    if (opr.OperateResult == "错误")
                    {
                        if (!SetFailedResult("删除计划", "错误", opr.OperateMsg, iStartRow, iEndRow, dataList))
                        {
                            SetStopedResult("删除计划", "错误", "用户终止", iStartRow, rowCount, dataList);
                            inum = iCount;
                            break;
                        }
                        inum++;
                    }
                    else
                    {
                        //添加创建ID
                        try
                        {
                            foreach (PlanInfo plan in iOList)
                            {
                                if (plan.OperateResult != "成功")
                                {
                                    continue;
                                }
                                // In name mode the plan ID is fetched again by name before the
                                // local delete; in ID style the sheet's ID is used as it stands.
                                if (!isIDStyle)
                                {
                                    agAPI = AGAPICache.GetAPIPro(plan.MediaID, plan.AccName); //根据媒体ID和账户获取搜索引擎接口类
                                    if (null != agAPI)
                                    {
                                        plan.ID = agAPI.clService.GetPlanIdByName(plan.Name).ToString();
                                    }
                                }
                                // The local account data is updated row by row here, so there is
                                // no success list after the loop as taskAdd and taskUpdate have.
                                AccTreeData.DeletePlanToDB(plan.MediaID, plan.AccName, plan.ID);
                            }
                            //将结果保存到utf-8文件中
                            history.SaveResultData(writer, iOList, this.itemName);

                            xcount = failNum + errorNum + succeedNum;
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error("PlanOperateControl.UpdateDataID Error.", ex);
                        }

                        inum++;
                    }
                }

                // Closed only after the loop because DeletePlanToDB runs for each successful row
                // inside it.
                AccTreeData.CloseDB();
                //保存历史记录
                history.WriterHistory(now, curMediaId, this.curAccname, this.itemName, "delete", datafilename, xcount, succeedNum, isMultiAccount, false, false);
                CLLog.Debug("Plan--taskDel--End" + DateTime.Now.ToString());
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }

            endOperation();
            sw.Stop();
            CLLog.Error("PlanOperateControl.taskDel   ellapsed = " + sw.Elapsed.TotalSeconds + "  plan size = " + dataList.Count);
        }
        #endregion
        #endregion

        #region "操作类型进度控制"

        /// <summary>
        /// 数据操作前期工作：重置进度面板。
        /// </summary>
        /// <param name="iCount">待处理的行数。</param>
        private void clearResultValue(int iCount)  //detail
        {
            // Runs on the UI thread through Invoke. The bar's maximum is the row count, so passing
            // iEndRow to SetProgressBar after each batch fills it exactly on the last batch.
            this.txtInfo.Text = "开始执行……\r\n";   //detail
            this.progressBar_Baidu.Value = 0;   //detail
            this.progressBar_Baidu.Minimum = 0;    //detail
            this.progressBar_Baidu.Maximum = iCount; //detail
            lblProcessValue.Text = "0/" + iCount;
            this.pnlprogressBar_baidu.Visible = this.lblProcessValue.Visible = this.progressBar_Baidu.Visible = true;
            this.pnlCloseProgressPanel_Baidu.Visible = true;
            // While a run is active, this button text switches the view-result handler into pause
            // mode; endOperation sets it back to 查看操作结果.
            this.btnViewResult.MainText = "暂停";
            this.pauseItem = false;
            // Clearing the cache means GetAPIPro builds fresh client objects for this run instead
            // of reusing ones from an earlier run.
            AGAPICache.ClearAPIsCache(); // 清除API缓存
        }
        #endregion

        #region "工作表的初始化和数据获取"



        #region "从Excel获取数据"

        /// <summary>
        /// Rebuilds dataList and both account maps from scratch on every call. Row 0 is the header,
        /// so reading starts at row 1. Every row is added, including rows that GetExcelData marked
        /// 忽略.
        /// </summary>
        private void getData(SpreadsheetGear.Windows.Forms.WorkbookView wbv, ref Dictionary<int, Dictionary<string, string>> accNameDic, string method)
        {
            accNameDic = new Dictionary<int, Dictionary<string, string>>();
            Dictionary<string, string> existDic = new Dictionary<string, string>();

            dataList = new List<OperateInfo>();
            accNameDownTimeMap = new Dictionary<int, Dictionary<string, DateTime>>();

            wbv.GetLock();

            try
            {
            int rowCount = wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount;
            // Columns are found by header text, not position, so column order does not matter; a
            // missing header makes the dictionary indexer in GetExcelData throw
            // KeyNotFoundException.
            Dictionary<string, int> readMap = GetReadMap(agCell.Workbook.ActiveWorkbook);
            for (int i = 1; i < rowCount; i++)
            {
                PlanInfo plan = GetExcelData(wbv, i, readMap, method, existDic);

                dataList.Add(plan);
                if (!accNameDic.ContainsKey(plan.MediaID))
                {
                    accNameDic.Add(plan.MediaID, new Dictionary<string, string>());
                }
                if (!accNameDic[plan.MediaID].ContainsKey(plan.AccName))
                {
                    // The inner dictionary works as a set of account names per media id; the value
                    // is just the key again.
                    accNameDic[plan.MediaID].Add(plan.AccName, plan.AccName);
                }

                if (!accNameDownTimeMap.ContainsKey(plan.MediaID))
                {
                    accNameDownTimeMap.Add(plan.MediaID, new Dictionary<string, DateTime>());
                }
                if (!accNameDownTimeMap[plan.MediaID].ContainsKey(plan.AccName))
                {
                    // Every account starts at DateTime.MinValue. saveDataToCache skips any account
                    // whose entry still holds that value.
                    accNameDownTimeMap[plan.MediaID].Add(plan.AccName, DateTime.MinValue);
                }
            }
            }
            finally
            {
                wbv.ReleaseLock();
            }
        }

        private PlanInfo GetExcelData(SpreadsheetGear.Windows.Forms.WorkbookView wbv, int i, Dictionary<string, int> readMap, string method, Dictionary<string, string> existDic)
        {
            // Characters stripped from schedule, region and the 360 columns. Plan name and budget
            // are not trimmed, so a trailing space makes a different name in the duplicate check.
            Char[] trim = new Char[] { ' ', '\r', '\n', '\t' };     //多余的空格、回车、换行符
            double priceRatio = 0.00;
            int showProb = 0;

            PlanInfo plan = new PlanInfo();

            SpreadsheetGear.IRange range = wbv.ActiveWorkbook.ActiveWorksheet.Cells;

            if (!isMultiAccount)
            {
                plan.MediaID = curMediaId;
            }
            else
            {
                // In multi-account mode each row names its own media, which CLFunction.GetMediaId
                // turns into an id; in single-account mode all rows share curMediaId.
                plan.MediaID = CLFunction.GetMediaId(range[i, readMap["媒体"]].Text.Trim());
            }

            plan.AccName = (isMultiAccount ? range[i, readMap["账户"]].Text : curAccname).Trim();
            plan.Name = range[i, readMap["计划"]].Text;
            plan.Budget = range[i, readMap["每日预算"]].Text;

            // The 计划ID column exists only in the ID-style layout, so the check keeps name-style
            // sheets from failing on a missing header.
            if (readMap.ContainsKey("计划ID"))
            {
                plan.ID = Common.Function.GetFilterContainIdString(range[i, readMap["计划ID"]].Text);
            }

            plan.Pause = range[i, readMap["计划状态"]].Text;

            plan.ShowProbStr = range[i, readMap["创意展现方式"]].Text;
            plan.PriceRatioStr = range[i, readMap["移动出价比例"]].Text;

            // Empty device cells are not converted, and Device keeps the default value of
            // PlanInfo.
            string device = range[i, readMap["设备类型"]].Text;//类型： pc、mobile
            if (!string.IsNullOrEmpty(device))
            {
                plan.Device = GetDevice(plan.MediaID, device);
            }
            // The promotion schedule uses segments such as 周二**8**9 joined by ##.
            // ScheduleSpecified is set only when the cell is not empty.
            string schedule = range[i, readMap["推广时段"]].Text.Trim(trim);   //格式： 周二**8**9##周二**12**15
            if (!string.IsNullOrEmpty(schedule))
            {
                plan.Schedule = GetSchedule(plan.MediaID, schedule);
                plan.ScheduleSpecified = true;
            }

            plan.RegionTarget = range[i, readMap["推广地域"]].Text.Trim(trim);//1299##1299-1280
            // Defaults depend on the method. For 增加, an unparsable ratio becomes 1 and any text
            // other than 轮替 gives display mode 1. For 更新, an unparsable ratio becomes 0 and
            // display mode stays 0 unless the cell says 优选 or 轮替. Any other method, such as 删除,
            // leaves both at 0.
            if (method == "增加")
            {
                if (!double.TryParse(plan.PriceRatioStr, out priceRatio))
                {
                    priceRatio = 1;
                }
                showProb = plan.ShowProbStr == "轮替" ? 2 : 1;
            }
            else if (method == "更新")
            {
                if (!double.TryParse(plan.PriceRatioStr, out priceRatio))
                {
                    priceRatio = 0;
                }
                if (plan.ShowProbStr == "优选")
                {
                    showProb = 1;
                }
                else if (plan.ShowProbStr == "轮替")
                {
                    showProb = 2;
                }
            }
            // Rounded to two decimals, so 1.234 is stored as 1.23.
            plan.PriceRatio = Math.Round(priceRatio, 2);
            plan.ShowProb = showProb;

            // Becomes open or close only for the Qihoo media type; GetDes1 returns null for
            // anything else.
            string searchIntention = range[i, readMap["搜索意图(360)"]].Text.Trim(trim);   //关闭、开启
            if (!string.IsNullOrEmpty(searchIntention))
            {
                plan.SearchIntention = GetDes1(plan.MediaID, searchIntention);
            }
            string marketingTargetId = range[i, readMap["营销目标类型"]].Text.Trim(trim);//网站链接0、应用推广1、门店推广2、电商店铺推广4、商品目录5
            if (!string.IsNullOrEmpty(marketingTargetId))
            {
                plan.MarketingTargetId = GetMarketingTargetId(marketingTargetId);
            }
            string adtype = range[i, readMap["投放广告类型"]].Text.Trim(trim);//0普通、6网址定向
            if (!string.IsNullOrEmpty(adtype))
            {
                plan.AdType = GetAdType(adtype);
            }
            // Only 开启 or 关闭 set the flag and mark it specified; anything else gives 0 and leaves
            // it unspecified, so saveData2File prints a blank cell.
            string hasServiceRatio = range[i, readMap["分时段出价(360)"]].Text.Trim(trim);
            if (!string.IsNullOrEmpty(hasServiceRatio) && ("开启" == hasServiceRatio || "关闭" == hasServiceRatio))
            {
                plan.HasServiceRatio = GetHasServiceRatio(hasServiceRatio);
                plan.HasServiceRatioSpecified = true;
            }
            else
            {
                plan.HasServiceRatio = 0;
            }
            string planServiceRatio = range[i, readMap["出价系数(360)"]].Text.Trim(trim);
            // The coefficient is kept only when time-of-day bidding is on (1); otherwise the cell
            // is ignored.
            if (!string.IsNullOrEmpty(planServiceRatio) && 1 == plan.HasServiceRatio)
            {
                plan.PlanServiceRatio = planServiceRatio;
            }
            // A blank or unknown switch cell defaults to 1 without being marked specified, so the
            // premium below is still read, but saveData2File prints neither of them.
            string mobilehqSwitch = range[i, readMap["移动优质流量时段投放(360)"]].Text.Trim(trim);
            if (!string.IsNullOrEmpty(mobilehqSwitch) && ("开启" == mobilehqSwitch || "关闭" == mobilehqSwitch))
            {
                plan.Mobilehq_switch = GetMobilehqSwitch(mobilehqSwitch);
                plan.MobilehqSwitchSpecified = true;
            }
            else
            {
                plan.Mobilehq_switch = 1;
            }
            string mobilehqPremium = range[i, readMap["溢价系数(360)"]].Text.Trim(trim);
            if (!string.IsNullOrEmpty(mobilehqPremium) && 1 == plan.Mobilehq_switch)
            {
                plan.Mobilehq_premium = GetMobilehqPremium(mobilehqPremium);
            }
            // LineNum is the grid row index, with the header at row 0.
            plan.LineNum = i;

            // Ignored rows stay in dataList but are marked 忽略 with a reason, so they appear in the
            // results.
            if (string.IsNullOrEmpty(plan.AccName))
            {
                plan.OperateResult = "忽略";
                plan.OperateMsg = "请填写搜索引擎账户";
            }
            else
            {
                // The key is media, account and name joined by underscores. Example: media 5,
                // account a1 and plan p1 give 5_a1_p1. The first row with a key is kept and later
                // ones are marked 重复的计划.
                string det = string.Format("{0}_{1}_{2}", plan.MediaID, plan.AccName, plan.Name);
                if (existDic.ContainsKey(det))
                {
                    plan.OperateResult = "忽略";
                    plan.OperateMsg = "重复的计划";
                }
                else
                {
                    existDic.Add(det, det);
                }
            }
            return plan;
        }

        /// <summary>
        /// 获取推广时间
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="schedule"></param>
        /// <returns></returns>
        private string GetSchedule(int mediaId, string schedule)
        {
            // Only the Shenma media type gets its schedule inverted; every other media gets the
            // text unchanged.
            if (mediaId == (int)MediaType.Shenma)
            {
                return ReverserSchedule(schedule);
            }
            else
            {
                return schedule;
            }
        }

        /// <summary>
        /// DPA时间反转
        /// </summary>
        /// <param name="schedule"></param>
        /// <returns></returns>
        private string ReverserSchedule(string schedule)
        {
            string result = null;

            // Starts with every day 1 to 7 holding all hours 0 to 23; listed hours are then
            // removed.
            Dictionary<int, List<int>> map = new Dictionary<int, List<int>>();
            int i = 1;
            for (; i <= 7; i++)
            {
                map.Add(i, new List<int>());
                for (int j = 0; j < 24; j++)
                {
                    map[i].Add(j);
                }
            }

            // 全部时段 skips removal, so the output lists every day from 0 to 24. An empty string
            // clears the map, so nothing is emitted and the result stays null.
            if (!string.IsNullOrEmpty(schedule) && schedule != "全部时段")
            {
                //1-9##2-8; 
                string[] data = schedule.Split("##".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string src in data)
                {
                    string[] items = src.Split("**".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    // A non-numeric hour makes Convert.ToInt32 throw FormatException, which leaves
                    // GetExcelData and the whole read.
                    int start = Convert.ToInt32(items[1]);
                    int end = Convert.ToInt32(items[2]);

                    // A day name outside 周一 to 周日 gives -1, which is not a key, so the map indexer
                    // throws KeyNotFoundException.
                    int week = GetWeek(items[0]);
                    List<int> copys = map[week];
                    // Removes hours from start up to end - 1. Example: 周一**8**10 removes hours 8
                    // and 9 from Monday.
                    for (int t = start; t < end; t++)
                    {
                        copys.Remove(t);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(schedule))
                {
                    map.Clear();
                }
            }

            foreach (int week in map.Keys)
            {
                List<int> copys = map[week];
                // A day whose hours were all removed has an empty list and produces no segment.
                if (copys.Count > 0)
                {
                    int allCount = copys.Count;
                    int start = 0, end = 0;
                    for (i = 1; i < allCount; i++)
                    {
                        if (copys[i] == copys[i - 1] + 1)
                        {
                            end = i;
                        }
                        else//如果数据不等于就中断了
                        {
                            // A gap ends the current run. Example: Monday left with 0-7 and 10-23
                            // reaches i = 8, where 10 does not follow 7, and emits 周一**0**8; start
                            // and end then move to index 8.
                            string res = string.Format("{0}**{1}**{2}", GetWeekDes(week), copys[start], copys[end] + 1);
                            if (null == result)
                                result = res;
                            else
                                result = result + "##" + res;
                            start = end = i;
                        }
                    }
                    // Emits the run still open after the loop. In the Monday example this is
                    // 周一**10**24, built from copys[8] = 10 and copys[21] + 1 = 24.
                    string last = string.Format("{0}**{1}**{2}", GetWeekDes(week), copys[start], copys[end] + 1);
                    if (null == result)
                        result = last;
                    else
                        result = result + "##" + last;
                }
            }
            return result;
        }

        /// <summary>
        /// Inverse of GetWeek; any number outside 1 to 7 gives an empty string.
        /// </summary>
        private string GetWeekDes(int week)
        {
            string res = "";
            switch (week)
            {
                case 1:
                    res = "周一";
                    break;
                case 2:
                    res = "周二";
                    break;
                case 3:
                    res = "周三";
                    break;
                case 4:
                    res = "周四";
                    break;
                case 5:
                    res = "周五";
                    break;
                case 6:
                    res = "周六";
                    break;
                case 7:
                    res = "周日";
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns -1 for any text that is not one of the seven day names.
        /// </summary>
        private int GetWeek(string p)
        {
            int result = -1;
            switch (p)
            {
                case "周一":
                    result = 1;
                    break;
                case "周二":
                    result = 2;
                    break;
                case "周三":
                    result = 3;
                    break;
                case "周四":
                    result = 4;
                    break;
                case "周五":
                    result = 5;
                    break;
                case "周六":
                    result = 6;
                    break;
                case "周日":
                    result = 7;
                    break;
            }
            return result;
        }


        /// <summary>
        /// Text to code: 网站链接 0, 应用推广 1, 门店推广 2, 电商店铺推广 4, 商品目录 5. Unknown text falls back to 0,
        /// the same as 网站链接.
        /// </summary>
        private int GetMarketingTargetId(string p)
        {
            int id = 0;
            switch (p)
            {
                case "网站链接":
                    id = 0;
                    break;
                case "应用推广":
                    id = 1;
                    break;
                case "门店推广":
                    id = 2;
                    break;
                case "电商店铺推广":
                    id = 4;
                    break;
                case "商品目录":
                    id = 5;
                    break;
            }
            return id;
        }

        /// <summary>
        /// Text to code: 普通计划 0, 商品计划 14, 网址定向计划 6. Unknown text falls back to 0.
        /// </summary>
        private int GetAdType(string p)
        {
            int type = 0;
            switch (p)
            {
                case "普通计划":
                    type = 0;
                    break;
                case "商品计划":
                    type = 14;
                    break;
                case "网址定向计划":
                    type = 6;
                    break;
            }
            return type;
        }
        /// <summary>
        /// 获取营销目标描述
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private string GetMarketingTarget(int p)
        {
            // Unknown codes, including 3, read back as 网站链接 because that is the starting value.
            string des = "网站链接";
            switch (p)
            {
                case 0:
                    des = "网站链接";
                    break;
                case 1:
                    des = "应用推广";
                    break;
                case 2:
                    des = "门店推广";
                    break;
                case 4:
                    des = "电商店铺推广";
                    break;
                case 5:
                    des = "商品目录";
                    break;
            }
            return des;
        }
        /// <summary>
        /// 获取计划类型描述
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private string GetAdTypeDes(int p)
        {
            // Inverse of GetAdType; unknown codes read back as 普通计划.
            string des = "普通计划";
            switch (p)
            {
                case 0:
                    des = "普通计划";
                    break;
                case 14:
                    des = "商品计划";
                    break;
                case 6:
                    des = "网址定向计划";
                    break;
            }
            return des;
        }

        /// <summary>
        /// 开启=》open 关闭=》close（仅360）
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="des"></param>
        /// <returns></returns>
        private string GetDes1(int mediaId, string des)
        {
            // Three synonyms each for on and off are accepted. For other media types, or for
            // unrecognized text, the result is null.
            string result = null;
            if (mediaId == (int)MediaType.Qihoo)
            {
                if (des == "开启" || des == "启动" || des == "启用")
                {
                    result = "open";
                }
                else if (des == "关闭" || des == "停止" || des == "暂停")
                {
                    result = "close";
                }
            }
            return result;
        }

        /// <summary>
        /// 转为数字
        /// </summary>
        /// <param name="hasServiceRatio"></param>
        /// <returns></returns>
        private int GetHasServiceRatio(string hasServiceRatio)
        {
            // GetExcelData calls this only after checking for 开启 or 关闭, so the -1 branch is not
            // reached from there.
            if ("开启" == hasServiceRatio)
            {
                return 1;
            }
            else if ("关闭" == hasServiceRatio)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 转为数字
        /// </summary>
        /// <param name="mobilehq_switch"></param>
        /// <returns></returns>
        private int GetMobilehqSwitch(string mobilehq_switch)
        {
            if ("开启" == mobilehq_switch)
            {
                return 1;
            }
            else if ("关闭" == mobilehq_switch)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 转为double
        /// </summary>
        /// <param name="mobilehq_premium"></param>
        /// <returns></returns>
        private double GetMobilehqPremium(string mobilehq_premium)
        {
            // Only values from 1 to 10 inclusive are kept; unparsable or out-of-range text gives
            // 0. Example: "10.5" gives 0 and "2" gives 2.
            double premium = 0;
            if (double.TryParse(mobilehq_premium, out premium))
            {
                if (premium >= 1 && premium <= 10)
                {
                    return premium;
                }
            }
            return 0d;
        }

        /// <summary>
        /// 获取设备类型代码
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private int GetDevice(int mediaId, string device)
        {
            // -1 means no match. Latin words are compared after ToLower, and pc is tested before
            // mobile, so text containing both gives the computer code.
            int cDevice = -1;
            // Qihoo coding: computer 0, mobile 1.
            if (mediaId == (int)MediaType.Qihoo)
            {
                if (!string.IsNullOrEmpty(device))
                {
                    if (device.ToLower().Contains("pc") || device.Contains("计算机"))
                    {
                        cDevice = 0;
                    }
                    else if (device.ToLower().Contains("mobile") || device.Contains("移动"))
                    {
                        cDevice = 1;
                    }
                }
            }
            else if (mediaId == (int)MediaType.Baidu)
            {
                //pc,1 mobile,2 不限,3
                if (!string.IsNullOrEmpty(device))
                {
                    if (device.ToLower().Contains("pc") || device.Contains("计算机"))
                    {
                        cDevice = 1;
                    }
                    else if (device.ToLower().Contains("mobile") || device.Contains("移动"))
                    {
                        cDevice = 2;
                    }
                    else if (device.Contains("不限"))
                    {
                        cDevice = 3;
                    }
                }
                else
                {
                    cDevice = 3;
                }
            }
            return cDevice;
        }



        #endregion

        #region "处理获取的数据需要的确认操作、缓存使用"

        //初始化使用到的信息
        private void InitDataFromDB(Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            // Called before loading so the run starts from empty local data; endOperation calls it
            // again when the run ends.
            AccTreeData.DelDataToDic();

            foreach (int mediaId in accNameDic.Keys)
            {
                foreach (string name in accNameDic[mediaId].Keys)
                {
                    // Progress text is written through Invoke because this runs on the worker
                    // thread.
                    this.Invoke(new Action<TextBox, string>(this.OutputLog), txtInfo, "初始化账户“" + name + "”信息……\r\n");
                    AccTreeData.InitDataFromDB(mediaId, name, (short)AGDataType.PlanDataType);
                }
            }
        }

        //将批量操作数据中的账户缓存
        private void saveDataToCache()
        {
            // For each account that has local data, fills in the IDs of input rows whose names
            // match local plans, then asks the media client for those plans by ID, at most
            // singleNum IDs per request.
            Action<TextBox, string> outputLog = new Action<TextBox, string>(this.OutputLog);
            this.Invoke(outputLog, txtInfo, "开始预检所有计划……\r\n");
            List<long> idList = null;
            PlanInfo temp = null;
            long realId = 0;
            HashSet<long> keys = new HashSet<long>();
            foreach (int mediaId in accNameDownTimeMap.Keys)
            {
                // singleNum is the per-request limit for plans on this media.
                int singleNum = Common.Function.GetLimitCount(mediaId, (short)AGDataType.PlanDataType);

                foreach (string accName in accNameDownTimeMap[mediaId].Keys)
                {
                    //检查有没有要下载的计划
                    if (!AccTreeData.AccountTreeData.ContainsKey(mediaId)
                        || !AccTreeData.AccountTreeData[mediaId].ContainsKey(accName)
                        || accNameDownTimeMap[mediaId][accName] == DateTime.MinValue
                        )
                    {
                        // Accounts with no local data, or still holding DateTime.MinValue from
                        // getData, are skipped, and their rows keep the IDs read from the sheet.
                        continue;
                    }

                    //预检本地索引文件
                    AccTreeData.DBToPlanDataByAccount(mediaId, accName);

                    this.Invoke(outputLog, txtInfo, string.Format("开始预检账户“{0}”中的计划……\r\n", accName));

                    //find noid plan
                    idList = new List<long>();
                    Dictionary<string, PlanInfo> planMap = AccTreeData.AccountTreeData[mediaId][accName].PlanMap;

                    // Rows are matched by account name and plan name only. If several local plans
                    // share a name, the row gets the last matching ID, but every matching ID is
                    // queued.
                    foreach (NorraTor.Entity.PlanInfo pi in dataList)
                    {
                        if (pi.AccName != accName)
                            continue;

                        foreach (string planId in planMap.Keys)
                        {
                            temp = planMap[planId];
                            if (temp.AccName != accName || temp.Name != pi.Name)
                            {
                                continue;
                            }
                            pi.ID = planId;
                            long.TryParse(planId, out realId);
                            if (!idList.Contains(realId))
                            {
                                idList.Add(realId);
                            }

                        }
                    }

                    agAPI = AGAPICache.GetAPIPro(mediaId, accName); //根据媒体ID和账户获取搜索引擎接口类
                    if (null != agAPI)
                    {
                        int countAll = idList.Count;
                        int countIndex = 0;
                        // Slices the ID list by countPerOperation and then groups each slice into
                        // requests of singleNum. Example: 250 IDs, slices of 100 and singleNum 30
                        // give requests of 30, 30, 30, 10 per full slice and 30, 20 for the last.
                        int countAllworkPer = countAll / countPerOperation + (countAll % countPerOperation == 0 ? 0 : 1);
                        while (countIndex < countAllworkPer)//分次数读取工作项
                        {
                            try
                            {
                                int start = countPerOperation * countIndex;
                                int end = Math.Min(countPerOperation * (countIndex + 1), countAll);   //detail

                                List<long> reidList = getPerOperateData(idList, start, end);  //detail

                                if (reidList != null && reidList.Count > 0)
                                {
                                    foreach (long pid in reidList)
                                    {
                                        keys.Add(pid);
                                        if (keys.Count == singleNum)
                                        {
                                            agAPI.clService.GetPlanById(keys.ToArray());
                                            keys.Clear();
                                        }
                                    }
                                    // Sends the remainder so keys is empty again before the next
                                    // slice or account. The HashSet also removes repeated IDs
                                    // within a request.
                                    if (keys.Count > 0)
                                    {
                                        agAPI.clService.GetPlanById(keys.ToArray());
                                        keys.Clear();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                CLLog.Error(ex.Message, ex);
                            }
                            countIndex++;
                        }//分次数读取工作项
                    }
                    idList.Clear();

                    // The account's plan cache is cleared after each account.
                    AccTreeData.ClearPlanCache(mediaId, accName);

                    this.Invoke(outputLog, txtInfo, string.Format("账户“{0}”中的计划预检完成！\r\n", accName));
                }
            }
            this.Invoke(outputLog, txtInfo, "所有计划预检完成！\r\n");
        }

        /// <summary>
        /// 检查账户列表
        /// </summary>
        /// <returns></returns>
        private string checkAccNamesList()
        {
            // Passes the account map filled by getData. A non-empty return is shown to the user,
            // who must choose 忽略 to go on.
            DataController.BatchOperate batchOpr = new DataController.BatchOperate();
            return batchOpr.CheckAccNamesList(accNameDownTimeMap);
        }

        #endregion



        /// <summary>
        /// 生成粘贴板数据。
        /// </summary>
        /// <returns></returns>
        private DataTable saveData2File()
        {
            // Row layout must match getBaiduFormatV2(true) column for column. Multi-account adds
            // media name and account, then every row has ID, 17 data cells, a blank 自定义列 cell and
            // the result pair: 22 cells, or 20 in single-account mode.
            DataTable dt = initDataTable();
            List<string> row = new List<string>();
            for (int i = 0; i < dataList.Count; i++)
            {
                row = new List<string>();
                PlanInfo plan = dataList[i] as PlanInfo;
                string marketingTargetId = "";
                string adType = "";
                if (isMultiAccount)
                {
                    row.Add(NorraTor.Function.CLFunction.GetMediaName(plan.MediaID));
                    row.Add(plan.AccName);
                }
                // The ID is always written with an id- prefix, even when empty, so a blank ID
                // shows as id-.
                row.Add("id-" + plan.ID);
                row.Add(plan.Name);
                row.Add(plan.Budget);
                row.Add(plan.Pause);
                row.Add(plan.ShowProbStr);
                row.Add(plan.PriceRatioStr);
                // Device codes mean different things per media, so Baidu rows use
                // GetDeviceDesMedia1 and all others GetDeviceDes.
                row.Add(plan.MediaID == (int)MediaType.Baidu ? GetDeviceDesMedia1(plan.Device) : GetDeviceDes(plan.Device));
                row.Add(plan.Schedule);
                row.Add(plan.RegionTarget);
                row.Add(GetDes2(plan.SearchIntention));
                row.Add(plan.Biyi);

                // Marketing target and ad type are written only for Baidu rows; other media get
                // blank cells.
                if (plan.MediaID == (int)MediaType.Baidu)
                {
                    marketingTargetId = GetMarketingTarget(plan.MarketingTargetId);
                    adType = GetAdTypeDes(plan.AdType);
                }
                row.Add(marketingTargetId);
                row.Add(adType);

                row.Add(plan.HasServiceRatioSpecified ? (plan.HasServiceRatio == 1 ? "开启" : "关闭") : "");
                row.Add(plan.PlanServiceRatio);
                row.Add(plan.MobilehqSwitchSpecified ? (plan.Mobilehq_switch == 1 ? "开启" : "关闭") : "");
                // The premium is shown only when the switch was given explicitly and is on,
                // matching the header's 溢价系数(360) column.
                row.Add(plan.MobilehqSwitchSpecified && plan.Mobilehq_switch == 1 ? plan.Mobilehq_premium.ToString() : "");
                row.Add("");
                row.Add(plan.OperateResult);
                row.Add(plan.OperateMsg);

                dt.Rows.Add(row.ToArray());
            }

            return dt;
        }

        /// <summary>
        /// Only codes 0 and 1 have text. This follows the media-10 coding. Media-1 codes are
        /// described by GetDeviceDesMedia1.
        /// </summary>
        private string GetDeviceDes(int code)
        {
            string result = null;
            if (code == 0)
                result = "计算机";
            else if (code == 1)
                result = "移动端";
            return result;
        }

        /// <summary>
        /// Decodes Baidu device codes 1, 2 and 3; any other code gives null, shown as an empty
        /// cell.
        /// </summary>
        private string GetDeviceDesMedia1(int code)
        {
            if (code == 1)
                return "计算机";
            if (code == 2)
                return "移动端";
            if (code == 3)
                return "不限";
            return null;
        }

        /// <summary>
        /// open=》开启 close=》关闭
        /// </summary>
        /// <param name="des1"></param>
        /// <returns></returns>
        private string GetDes2(string des1)
        {
            // Inverse of GetDes1 for display; anything other than open or close gives null.
            string result = null;
            if (des1 == "open")
                result = "开启";
            else if (des1 == "close")
                result = "关闭";

            return result;
        }

        /// <summary>
        /// 创建Excel的Table对象
        /// </summary>
        /// <returns></returns>
        private DataTable initDataTable()
        {
            DataTable dt = new DataTable();
            // With no rows no columns are created; saveData2File then adds no rows either. The
            // column names are internal; the header text shown comes from the format array.
            if (dataList.Count > 0)
            {
                if (isMultiAccount)
                {
                    dt.Columns.Add("mediaName");
                    dt.Columns.Add("AccName");
                }
                dt.Columns.Add("ID");
                dt.Columns.Add("Name");
                dt.Columns.Add("Budget");
                dt.Columns.Add("Pause");
                dt.Columns.Add("showProb");
                dt.Columns.Add("priceRatio");
                dt.Columns.Add("device");
                dt.Columns.Add("schedule");
                dt.Columns.Add("regionTarget");
                dt.Columns.Add("searchIntention");
                dt.Columns.Add("biyi");
                dt.Columns.Add("marketingTargetId");
                dt.Columns.Add("adType");
                dt.Columns.Add("hasServiceRatio");
                dt.Columns.Add("planServiceRatio");
                dt.Columns.Add("mobilehq_switch");
                dt.Columns.Add("mobilehq_premium");
                dt.Columns.Add("col");
                dt.Columns.Add("OperateResult");
                dt.Columns.Add("OperateMsg");

            }
            return dt;
        }

        /// <summary>
        /// 结束操作，重复统一操作。
        /// </summary>
        private void endOperation()
        {
            // Clears the local account data and, on the UI thread, switches the button back to
            // 查看操作结果 and hides the progress bar and count while keeping the close button visible.
            try
            {
                AccTreeData.DelDataToDic();
                this.Invoke(new MethodInvoker(delegate
                {
                    this.btnViewResult.MainText = "查看操作结果";
                    this.pnlCloseProgressPanel_Baidu.Visible = true;
                    // This is a chained assignment. pauseItem becomes false, and both Visible
                    // properties are set to false as well. These properties are set on the UI
                    // thread through Invoke.
                    this.lblProcessValue.Visible = this.progressBar_Baidu.Visible = this.pauseItem = false;
                }));
                if (this._accountTree != null)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                    }));
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("PlanOperate.endOperation()时发生错误！", ex);
            }

        }



        #endregion

        #region "控件事件处理"

        /// <summary>
        /// CheckBox_MultiAccount控件状态改变 detai 
        /// </summary>
        public void checkBox_MultiAccount_CheckedChanged()
        {
            // Must be called after IsMultiAccount has changed. Turning it on inserts 账户 at column
            // 0 and then 媒体 in front of it, so the final order is 媒体, 账户. Turning it off deletes
            // column 0 twice, removing both.
            agCell.Workbook.GetLock();
            if (isMultiAccount)
            {
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                //添加账户
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "账户";
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Interior.Color = Color.FromArgb(225, 225, 225);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.LineStyle = LineStyle.Continuous;
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.Color = Color.FromArgb(150, 150, 150);
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                //添加媒体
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
            // The header array is rebuilt after the lock is released so formatBaidu matches the
            // new column set.
            formatBaidu = getBaiduFormat(false, ref formatBaiduWidth);//更改表头
        }
        #endregion

        #region "excel操作的函数和事件"

        #region "方法"
        /// <summary>
        /// 对工作表哼特定的列进行排序
        /// </summary>
        /// <param name="col">需要排序的列（索引）</param>
        /// <param name="ascending">升序或降序</param>
        public void Sort(int col, bool ascending)
        {
            // A negative index means no column, so no sort is done.
            if (col < 0) return;
            agCell.SortData(col, ascending);
        }

        /// <summary>
        /// 初始化模版格式。
        /// </summary>
        /// <param name="wbv">工作表。</param>
        /// <param name="grain">粒度。</param>
        /// <param name="format">数据表头。</param>
        /// <param name="formatWidth">数据表头宽度。</param>
        private void initFormat(SpreadsheetGear.Windows.Forms.WorkbookView wbv, string grain, string[] format, double[] formatWidth)
        {
            // Renames the first sheet, clears its header row, then applies the result-format
            // headers. formatWidth is a by-value parameter, so the array that getBaiduFormat
            // returns through ref is not seen by the caller.
            wbv.GetLock();
            wbv.ActiveWorkbook.Worksheets[0].Name = grain;
            wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireRow.Clear();
            wbv.ReleaseLock();
            agCell.InitWorkbookFormat(grain, getBaiduFormat(true, ref formatWidth), formatWidth);

        }

        private string getMessage(bool IsMultiAccount, string MethedType, ref Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            // Reading the grid is a side effect of building the message: dataList, accNameDic and
            // accNameDownTimeMap are all replaced here.
            getData(agCell.Workbook, ref accNameDic, MethedType);

            string TAccount = isMultiAccount ? "多账户" : curAccname;
           
            // The count includes rows already marked 忽略 by GetExcelData, because every grid row is
            // in dataList.
            string message = "                    账户：" + TAccount + "\r\n" + "                    " + MethedType + "计划" + "：将处理" + dataList.Count.ToString() + "行输入信息\r\n" + "\r\n                    您确认执行此操作吗？";
            // countPerOperation is worked out from the row count and the accounts found, and add,
            // delete and the precheck all batch by it.
            countPerOperation = getCountPerOperation(dataList.Count, accNameDic);
            return message;
        }
        #endregion

        #region "事件"
        #region"几个操作需要的系列事件 AddBaidu、UpdateBaidu、DeleteBaidu"
        /// <summary>
        /// 添加计划
        /// </summary>
        private void btnAdd_ControlSelected(object sender)
        {

            // An empty grid stops the click before any thread starts.
            if (agCell.IsEmptyWorkbookView())  //detail
            {
                InfoBox.Show("请输入信息！", "提示");      
            }
            else
            {
                // Disables the buttons first, so another run cannot start until
                // WorkThreadDone_pageBaidu(true) runs. A background thread does not keep the
                // process alive at exit.
                WorkThreadDone_pageBaidu(false);  //detail
                workthread = new Thread(new ThreadStart(taskAdd));  //detail
                workthread.IsBackground = true;
                workthread.SetApartmentState(ApartmentState.STA);
                workthread.Start();
            }

        }

        /// <summary>
        /// 更新计划
        /// </summary>
        private void btnUpdate_ControlSelected(object sender)
        {
            if (agCell.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
            }
            else
            {
                WorkThreadDone_pageBaidu(false);
                workthread = new Thread(new ThreadStart(taskUpdate));
                workthread.IsBackground = true;
                workthread.SetApartmentState(ApartmentState.STA);
                workthread.Start();
            }
        }

        /// <summary>
        /// 删除计划
        /// </summary>
        private void btnDel_ControlSelected(object sender)
        {
            if (agCell.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
            }
            else
            {
                WorkThreadDone_pageBaidu(false);
                workthread = new Thread(new ThreadStart(taskDel));
                workthread.IsBackground = true;
                workthread.SetApartmentState(ApartmentState.STA);
                workthread.Start();
            }
        }
        #endregion

        /// <summary>
        /// 数据放入表格，以供打开。
        /// </summary>
        private void lkReadFromExcel_ControlSelected(object sender)
        {
            // The column count passed matches the current input header set, so the number of
            // columns opened follows the account and ID-style mode.
            agCell.OpenFile(0, formatBaidu.Length);
        }

        /// <summary>
        /// 清空输入信息。
        /// </summary>
        private void linkemptyBaidu_ControlSelected(object sender)
        {
            // Nothing is cleared unless the user confirms.
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == DialogResult.OK)
            {
                agCell.EmptyWorkbookView(0);
            }
        }
        /// <summary>
        /// 关闭数据解释页面
        /// </summary>
        private void pnlCloseProgressPanel_Baidu_Click(object sender, EventArgs e)
        {
            // Aborting raises ThreadAbortException in the worker, whose finally blocks still
            // dispose the batch file writer. endOperation is not reached, so the controls are
            // restored here instead.
            if (this.workthread != null)
            {
                try
                {
                    this.workthread.Abort();
                }
                catch { }
            }
            this.pnlprogressBar_baidu.Visible = false;
            pnlCloseProgressPanel_Baidu.Visible = false;
            this.btnViewResult.MainText = "查看操作结果";
            this.WorkThreadDone_pageBaidu(true);
        }

        /// <summary>
        /// 查看结果
        /// </summary>
        private void btnViewResult_ControlSelected(object sender)
        {
            // The button has two modes keyed on its text: 查看操作结果 shows the results, and 暂停, set by
            // clearResultValue during a run, requests a pause.
            if (this.btnViewResult.MainText == "查看操作结果")//如果是查看结果操作
            {
                //复制数据
                DataTable dt = saveData2File();
                //关闭解释窗口
                pnlCloseProgressPanel_Baidu_Click(null, null);
                //显示结果窗口
                int removeIndex = -1;
                // The result headers from getBaiduFormatV2 include 计划ID and the result columns;
                // removeIndex says where the ID column sits in them.
                FrmViewResult frmViewResult = new FrmViewResult(itemNameCN, getBaiduFormatV2(true, ref formatBaiduWidth, ref removeIndex), formatBaiduWidth, txtInfo.Text, dt);
                frmViewResult.ProtectWorkBook();
                // getBaiduFormatV2 overwrote agCell's format and the width array, so the input
                // headers are rebuilt for the grid before the dialog opens.
                formatBaidu = getBaiduFormat(false, ref formatBaiduWidth);
                if (DialogResult.OK == frmViewResult.ShowDialog())//粘贴结果
                {
                    try
                    {
                        agCell.Workbook.GetLock();
                        frmViewResult.WorkBookData.GetLock();
                        //展示结果数据
                        frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.Unprotect(null);
                        // Outside ID style the ID column is removed before copying, so the copied
                        // rows line up with the grid's input columns.
                        if (!isIDStyle && removeIndex > -1)
                        {
                            frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.Cells[0, removeIndex].EntireColumn.Delete();
                        }
                        frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.Protect(null);
                        agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.Clear();
                        int r = 0;
                        Dictionary<string, int> readMap = GetReadMap(frmViewResult.WorkBookData.ActiveWorkbook);
                        // Row 0 is the header and is always copied with its colors and borders;
                        // data rows whose 执行结果 is 成功 are skipped, so only rows that need another
                        // try return to the grid.
                        for (int i = 0; i <= frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount - 1; i++)
                        {
                            // Takes formatBaidu.Length + 3 columns: the input columns plus blank,
                            // 执行结果 and 详细信息. Example: single account and not ID style gives 16 + 3
                            // = 19 columns, the result sheet width after its ID column is deleted.
                            SpreadsheetGear.IRange range = frmViewResult.WorkBookData.ActiveWorkbook.ActiveWorksheet.Cells[i, 0, i, formatBaidu.Length + 2];

                            if (i > 0 && range[0, readMap["执行结果"]].Text == "成功")
                            {
                                continue;
                            }
                            for (int j = 0; j <= formatBaidu.Length + 2; j++)
                            {
                                // Null cells are skipped, so the matching grid cells stay as
                                // cleared above.
                                if (range[0, j].Value == null)
                                {
                                    continue;
                                }
                                agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[r, j].Value = range[0, j].Value;
                                if (i == 0)
                                {
                                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[r, j].Interior.Color = range[0, j].Interior.Color;
                                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[r, j].Borders.LineStyle = range[0, j].Borders.LineStyle;
                                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[r, j].Borders.Color = range[0, j].Borders.Color;
                                }
                                agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[r, j].EntireColumn.ColumnWidth = range[0, j].EntireColumn.ColumnWidth;
                            }
                            r++;
                        }

                        //排序;
                        agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.AutoFilter();
                    }
                    finally
                    {
                        agCell.Workbook.ReleaseLock();
                        frmViewResult.WorkBookData.ReleaseLock();
                    }
                }
            }
            else if (this.btnViewResult.MainText == "暂停")
            {
                // The worker reads this only between batches, so the batch in progress still
                // completes.
                pauseItem = true;
            }
        }

        private void btnBatchHistory_ControlSelected(object sender)
        {
            FrmRowsData frd = new FrmRowsData(curMediaId);
            frd.Grain = "plan";
            frd.AccName = curAccname;
            frd.ISMultiAccount = isMultiAccount;
            // IsAllSelect is set only when curSE is 0, a single account is in use and no account
            // has been chosen.
            if (curSE == 0 && !isMultiAccount && curAccname == "请选择账户")
            {
                frd.IsAllSelect = true;
            }
            if (frd.ShowDialog() == DialogResult.OK)
            {
                // Pushes the history dialog's account and multi-account choices back to the parent
                // control's check boxes; the account box is set only for single-account history.
                if (base.ParentControl != null && base.ParentControl is BatchOperateControl)
                {
                    if (!frd.ISMultiAccount)
                    {
                        (base.ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.AccName, false, frd.AccName);
                    }
                    (base.ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.MultiAccount, frd.ISMultiAccount, null);
                }
                if (frd.Export)
                {
                    // Export file name is the customer id plus today's date as yyyyMMdd; otherwise
                    // the history rows are loaded into the grid with the current input headers.
                    string fileName = string.Format("{0}_历史记录计划{1}", UserInfoHelper.GetInstance().Account.CustomerCID, DateTime.Now.ToString("yyyyMMdd"));
                    base.SaveToExcel(frd.DataDt, fileName);
                }
                else
                {
                    base.LoadOperResult(agCell, itemNameCN, formatBaidu, formatBaiduWidth, frd.DataDt);
                }
            }
        }
        #endregion

        #endregion

        #region "网盟计划选择地域功能"

        /// <summary>
        /// Joins with commas; null or empty input gives an empty string.
        /// </summary>
        private string GetRegionString(List<string> regions)
        {
            string result = string.Empty;
            if (regions != null)
            {
                foreach (string item in regions)
                {
                    if (string.IsNullOrEmpty(result))
                        result = item;
                    else
                        result = result + "," + item;
                }
            }
            return result;
        }
        /// <summary>
        /// 设置选中行的推广地域
        /// </summary>
        /// <param name="regions"></param>
        public void SetRegions(List<string> regions)
        {
            // Every selected row in every area of the selection gets the same region text in the
            // 推广地域 column, found by header name.
            SpreadsheetGear.Windows.Forms.WorkbookView wbv = this.agCell.Workbook;
            string content = GetRegionString(regions);
            wbv.GetLock();
            Dictionary<string, int> readMap = GetReadMap(agCell.Workbook.ActiveWorkbook);
            SpreadsheetGear.IRange r = agCell.Workbook.RangeSelection;
            for (int areaIndex = 0, fa = r.AreaCount; areaIndex < fa; areaIndex++)
            {
                for (int i = 0, fi = r.Areas[areaIndex].RowCount; i < fi; i++)
                {
                    // Writes to rows relative to each area's own first row.
                    wbv.ActiveWorkbook.ActiveWorksheet.Cells[i + r.Areas[areaIndex].Row, readMap["推广地域"]].Value = content;
                }
            }

            wbv.ReleaseLock();
        }
        #endregion

        #region "排期时间"

        /// <summary>
        /// Empty input is written as 全部时段, which ReverserSchedule reads as every hour. Rows are
        /// counted from r.Row, the top row of the selection, for each area.
        /// </summary>
        public void SetSchedule(string schedule)
        {
            SpreadsheetGear.Windows.Forms.WorkbookView wbv = this.agCell.Workbook;

            wbv.GetLock();

            Dictionary<string, int> readMap = GetReadMap(agCell.Workbook.ActiveWorkbook);
            SpreadsheetGear.IRange r = agCell.Workbook.RangeSelection;
            for (int areaIndex = 0, fa = r.AreaCount; areaIndex < fa; areaIndex++)
            {
                for (int i = 0, fi = r.Areas[areaIndex].RowCount; i < fi; i++)
                {
                    wbv.ActiveWorkbook.ActiveWorksheet.Cells[i + r.Row, readMap["推广时段"]].Value = string.IsNullOrEmpty(schedule) ? "全部时段" : schedule;
                }
            }
            wbv.ReleaseLock();
        }

        /// <summary>
        /// 获取Excel选中的行中推广地域中的记录
        /// </summary>
        /// <returns></returns>
        public string SelectedCellRegion
        {
            get
            {
                // result keeps the text of the last cell read. It is set to null when more than
                // one distinct non-empty value was seen, so the caller gets a value only when the
                // selected regions agree.
                string result = null;
                SpreadsheetGear.Windows.Forms.WorkbookView wbv = this.agCell.Workbook;

                wbv.GetLock();

                Dictionary<string, int> readMap = GetReadMap(agCell.Workbook.ActiveWorkbook);
                SpreadsheetGear.IRange r = agCell.Workbook.RangeSelection;
                HashSet<string> set = new HashSet<string>();
                for (int areaIndex = 0, fa = r.AreaCount; areaIndex < fa; areaIndex++)
                {
                    for (int i = 0, fi = r.Areas[areaIndex].RowCount; i < fi; i++)
                    {
                        result = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i + r.Areas[areaIndex].Row, readMap["推广地域"]].Text;
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (set.Count == 0)
                                set.Add(result);
                            else
                            {
                                if (!set.Contains(result))
                                    set.Add(result);
                            }
                        }
                    }
                }

                wbv.ReleaseLock();

                if (set.Count > 1)
                {
                    result = null;
                }

                return result;
            }
        }

        public string SelectedCellSchedule
        {
            get
            {
                // Same rule as SelectedCellRegion for 推广时段, but rows are offset from r.Row, as in
                // SetSchedule.
                string result = null;
                SpreadsheetGear.Windows.Forms.WorkbookView wbv = this.agCell.Workbook;

                wbv.GetLock();

                Dictionary<string, int> readMap = GetReadMap(agCell.Workbook.ActiveWorkbook);
                SpreadsheetGear.IRange r = agCell.Workbook.RangeSelection;
                HashSet<string> set = new HashSet<string>();
                for (int areaIndex = 0, fa = r.AreaCount; areaIndex < fa; areaIndex++)
                {
                    for (int i = 0, fi = r.Areas[areaIndex].RowCount; i < fi; i++)
                    {
                        result = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i + r.Row, readMap["推广时段"]].Text;
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (set.Count == 0)
                                set.Add(result);
                            else
                            {
                                if (!set.Contains(result))
                                    set.Add(result);
                            }
                        }
                    }
                }

                wbv.ReleaseLock();

                if (set.Count > 1)
                {
                    result = null;
                }

                return result;
            }
        }

        #endregion

        #region "错误处理"
        /// <summary>
        /// 释放正在使用的资源。
        /// </summary>
        /// <param name="disposing">成立则释放，不成立则不释放。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, before the base class
            // releases its own resources.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanOperateControl));
            this.panelbottom = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnBatchHistory = new NorraTor.Controls.ImgButton();
            this.lkReadFromExcel = new NorraTor.Controls.ImgButton();
            this.linkemptyBaidu = new NorraTor.Controls.ImgButton();
            this.btnDel = new NorraTor.Controls.ImgButton();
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
            this.panelbottom.Controls.Add(this.labelControl1);
            this.panelbottom.Controls.Add(this.btnBatchHistory);
            this.panelbottom.Controls.Add(this.lkReadFromExcel);
            this.panelbottom.Controls.Add(this.linkemptyBaidu);
            this.panelbottom.Controls.Add(this.btnDel);
            this.panelbottom.Controls.Add(this.btnAdd);
            this.panelbottom.Controls.Add(this.btnUpdate);
            this.panelbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelbottom.Location = new System.Drawing.Point(0, 456);
            this.panelbottom.Name = "panelbottom";
            this.panelbottom.Size = new System.Drawing.Size(961, 72);
            this.panelbottom.TabIndex = 112;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Location = new System.Drawing.Point(6, 29);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(697, 40);
            this.labelControl1.TabIndex = 116;
            this.labelControl1.Text = "贴士：搜狗媒体计划移动出价比例输入范围0.1~10；360搜索移动出价比例输入范围20~990，不需输入%。";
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
            this.btnBatchHistory.Location = new System.Drawing.Point(324, 3);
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
            this.lkReadFromExcel.Location = new System.Drawing.Point(217, 3);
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
            this.linkemptyBaidu.Location = new System.Drawing.Point(110, 3);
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
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage")));
            this.btnDel.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage_Move")));
            this.btnDel.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnDel.BodyImage_Selected")));
            this.btnDel.ControlSize = new System.Drawing.Size(106, 26);
            this.btnDel.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnDel.LeftImage = null;
            this.btnDel.LeftImage_Move = null;
            this.btnDel.LeftImage_Selected = null;
            this.btnDel.Location = new System.Drawing.Point(3, 3);
            this.btnDel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnDel.MainText = "删除计划";
            this.btnDel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.MainTextPaddingLeft = 0;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(106, 26);
            this.btnDel.TabIndex = 111;
            this.btnDel.ThisControlSelected = false;
            this.btnDel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDel_ControlSelected);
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
            this.btnAdd.Location = new System.Drawing.Point(852, 6);
            this.btnAdd.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnAdd.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnAdd.MainText = " 增加计划";
            this.btnAdd.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.MainTextPaddingLeft = 0;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(106, 26);
            this.btnAdd.TabIndex = 105;
            this.btnAdd.ThisControlSelected = false;
            this.btnAdd.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnAdd_ControlSelected);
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
            this.btnUpdate.Location = new System.Drawing.Point(745, 6);
            this.btnUpdate.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnUpdate.MainText = "更新计划";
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
            this.panel2.Size = new System.Drawing.Size(961, 456);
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
            this.pnlprogressBar_baidu.Location = new System.Drawing.Point(231, 75);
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
            this.agCell.Size = new System.Drawing.Size(961, 456);
            this.agCell.TabIndex = 1;
            // 
            // PlanOperateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelbottom);
            this.Name = "PlanOperateControl";
            this.Size = new System.Drawing.Size(961, 528);
            this.panelbottom.ResumeLayout(false);
            this.panelbottom.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlprogressBar_baidu.ResumeLayout(false);
            this.pnlprogressBar_baidu.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelbottom;
        private NorraTor.Controls.ImgButton lkReadFromExcel;
        private NorraTor.Controls.ImgButton linkemptyBaidu;
        private NorraTor.Controls.ImgButton btnDel;
        private NorraTor.Controls.ImgButton btnAdd;
        private NorraTor.Controls.ImgButton btnUpdate;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Grid that holds the input rows; the code here wraps every access to its Workbook in
        /// GetLock and ReleaseLock.
        /// </summary>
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
        /// Its MainText is the mode switch read by btnViewResult_ControlSelected, so any text
        /// change changes what a click does.
        /// </summary>
        private NorraTor.Controls.ImgButton btnViewResult;
        private System.Windows.Forms.Label lblProcessValue;
        /// <summary>
        /// Its Maximum is set to the row count by clearResultValue, and SetProgressBar moves it
        /// after each batch.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar_Baidu;
        /// <summary>
        /// Read-only log box; the worker writes to it only through Invoke, and its text is passed
        /// to the result window.
        /// </summary>
        private System.Windows.Forms.TextBox txtInfo;
        private NorraTor.Controls.ImgButton btnBatchHistory;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        #endregion
        #endregion

    }

}

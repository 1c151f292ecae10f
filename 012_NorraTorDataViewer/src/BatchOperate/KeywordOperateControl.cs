/*
 * Turns the sheet's rows into KeyWordInfo objects and sends them to KeywordOperate in batches of
 * countPerOperation on a background thread, reporting progress and per-row results back on the UI
 * thread. A button press goes through startTask, which checks the sheet and the account, then
 * reads the sheet and collects the accounts on the UI thread before starting the worker. run
 * clears earlier results, asks for confirmation when CheckAccNamesList reports a problem, and
 * writes the source rows and each batch's results to one timestamped file. It then records the
 * history entry and raises KeyWordTrackingEvent. The column layout built by getFormat is shared by
 * ReadSheet, ResultTable and the tracking window, so their orders must agree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataController;
using NorraTor.DataViewer.AccountTree;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.RENTETIX.Operate;
using SEAPICommons.common;
using SpreadsheetGear.Windows.Forms;

namespace NorraTor.DataViewer.BatchOperate
{
    /// <summary>
    /// The keyword tab of BatchOperateControl (and the sheet of FrmTrackingOprate): rows of
    /// keywords read from the sheet (typed, pasted or read from Excel) are added, updated or
    /// deleted through 001's KeywordOperate, like its Plan/Unit/Creative siblings. With tracking
    /// on, add and update go through FrmTrackingOprate, which builds the tracking URLs first and
    /// then runs taskAdd/taskUpdate on its own copy of this control. Each row's result goes to
    /// the result view (FrmViewResult) and, with the source rows, to the history file in
    /// DataPath\BatchData (FrmRowsData).
    /// </summary>
    public class KeywordOperateControl : BaseOperationControl
    {
        /// <summary>
        /// Grain passed to the history file, to WriterHistory and to FrmRowsData, so history
        /// entries of this tab can be told from plans, units and creatives.
        /// </summary>
        private const string itemName = "keyword";
        private const string itemNameCN = "关键词";

        private readonly AGCell agCell1;
        private readonly Panel panelbottom;
        private readonly Panel pnlprogressBar;
        private readonly System.Windows.Forms.ProgressBar progressBar;
        private readonly Label lblProcessValue;
        private readonly TextBox txtInfo;
        /// <summary>
        /// Each button's ControlSelected is wired in the constructor; 添加, 更新 and 删除 all start a
        /// worker through startTask.
        /// </summary>
        private readonly ImgButton btnAdd, btnUpdate, btnDelete, lkReadFromExcel, linkempty, btnViewResult, btnBatchHistory;

        /// <summary>
        /// Only one worker runs at a time, because startTask disables panelbottom until the
        /// worker's finally re-enables it.
        /// </summary>
        private Thread workthread;
        private string[] format;
        private double[] formatWidth;
        private List<OperateInfo> dataList;
        private List<SETabs> tabs;
        private Panel oprPanel = new Panel();
        private bool isMultiAccount;
        private bool isIDStyle;
        /// <summary>
        /// These two are only stored and returned through MediumIndex and SE in this class.
        /// </summary>
        private int mediumIndex = -2;
        private int curSE = -1;
        /// <summary>
        /// Media id given to every row in single-account mode, and the media written with the
        /// history entry.
        /// </summary>
        private int curMediaId = (int)MediaType.Baidu;
        /// <summary>
        /// Title of the result view; before any run it shows the plain item name.
        /// </summary>
        private string lastOperName = itemNameCN;

        /// <summary>Raised when a run of taskAdd/taskUpdate has finished.</summary>
        public event KeyWordTrackingEventHandler KeyWordTrackingEvent;

        /// <summary>
        /// Controls are docked in reverse order of adding: panelbottom takes the bottom strip
        /// first, pnlprogressBar the right side, and agCell1 fills what remains.
        /// </summary>
        public KeywordOperateControl()
        {
            agCell1 = new AGCell { Dock = DockStyle.Fill, Name = "agCell1" };
            txtInfo = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Name = "txtInfo" };
            progressBar = new System.Windows.Forms.ProgressBar { Dock = DockStyle.Top, Height = 16 };
            lblProcessValue = new Label { Dock = DockStyle.Top, Height = 18, Text = "0%" };
            btnViewResult = NewButton("btnViewResult", "查看操作结果");
            btnViewResult.Dock = DockStyle.Bottom;
            pnlprogressBar = new Panel { Dock = DockStyle.Right, Width = 360, Visible = false, Name = "pnlprogressBar" };
            pnlprogressBar.Controls.Add(txtInfo);
            pnlprogressBar.Controls.Add(btnViewResult);
            pnlprogressBar.Controls.Add(lblProcessValue);
            pnlprogressBar.Controls.Add(progressBar);

            btnAdd = NewButton("btnAdd", "添加");
            btnUpdate = NewButton("btnUpdate", "更新");
            btnDelete = NewButton("btnDelete", "删除");
            lkReadFromExcel = NewButton("lkReadFromExcel", "从Excel读取");
            linkempty = NewButton("linkempty", "清空");
            btnBatchHistory = NewButton("btnBatchHistory", "历史记录");
            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill };
            flow.Controls.AddRange(new Control[] { btnAdd, btnUpdate, btnDelete, lkReadFromExcel, linkempty, btnBatchHistory });
            panelbottom = new Panel { Dock = DockStyle.Bottom, Height = 34, Name = "panelbottom" };
            panelbottom.Controls.Add(flow);

            this.Controls.Add(agCell1);
            this.Controls.Add(pnlprogressBar);
            this.Controls.Add(panelbottom);

            btnAdd.ControlSelected += s => startTask(taskAddFromPage);
            btnUpdate.ControlSelected += s => startTask(taskUpdateFromPage);
            btnDelete.ControlSelected += s => startTask(taskDelete);
            // Reads an Excel file into the first sheet, passing the current column count.
            lkReadFromExcel.ControlSelected += s => agCell1.OpenFile(0, format.Length);
            linkempty.ControlSelected += s =>
            {
                if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == DialogResult.OK)
                    agCell1.EmptyWorkbookView(0);
            };
            btnViewResult.ControlSelected += s => ShowResult();
            // The history dialog is given the current media, account and mode, so it can show
            // entries made under the same layout.
            btnBatchHistory.ControlSelected += s =>
            {
                using (FrmRowsData frm = new FrmRowsData(curMediaId))
                {
                    frm.Grain = itemName;
                    frm.AccName = curAccname;
                    frm.ISMultiAccount = isMultiAccount;
                    frm.ISIdStyle = isIDStyle;
                    frm.ISTracking = IsTrackingChecked;
                    frm.ShowDialog();
                }
            };
            // Builds the sheet's header before the control is first shown; Init and the two
            // column-change methods rebuild it later.
            initItemFormat();
        }

        private static ImgButton NewButton(string name, string text)
        {
            return new ImgButton { Name = name, MainText = text, Size = new Size(90, 26) };
        }

        #region 公共属性
        public Panel OprPanel { set { oprPanel = value; } }
        public AccountTreeView AccountTree { get; set; }
        public List<OperateInfo> DataList { get { return dataList; } set { dataList = value; } }
        /// <summary>The sheet's columns (set when null: the current layout).</summary>
        public string[] Format { get { return format; } set { if (value != null) format = value; } }
        public bool IsConfigChecked { get; set; }
        public bool IsTrackingChecked { get; set; }
        public bool IsMultiAccount { get { return isMultiAccount; } set { isMultiAccount = value; } }
        public bool IsIDStyle { get { return isIDStyle; } set { isIDStyle = value; } }
        public int MediumIndex { get { return mediumIndex; } set { mediumIndex = value; } }
        public int SE { get { return curSE; } set { curSE = value; } }
        public int CurMediaId { get { return curMediaId; } set { curMediaId = value; } }
        public AGCell AGCell { get { return agCell1; } }
        public Dictionary<int, Dictionary<string, string>> AccNameDic { get; set; }
        public Dictionary<int, Dictionary<string, DateTime>> AccNameDownTimeMap { get; set; }
        public bool PanelBottomVisible { get { return panelbottom.Visible; } set { panelbottom.Visible = value; } }
        public bool PanelProgressBarVisible { get { return pnlprogressBar.Visible; } set { pnlprogressBar.Visible = value; } }
        /// <summary>The log of the last run.</summary>
        public string ResultText { get { return txtInfo.Text; } }
        #endregion

        public void Init()
        {
            initItemFormat();
        }

        /// <summary>
        /// Aborts a running worker; the batch in progress and its history entry are not finished.
        /// </summary>
        public void CloseThread()
        {
            if (workthread != null && workthread.IsAlive) workthread.Abort();
        }

        /// <summary>Account tabs (标签) given to every keyword added or updated from now on.</summary>
        public void SetTabs(List<SETabs> tabs)
        {
            this.tabs = tabs;
        }

        public void checkBox_MultiAccount_CheckedChanged()
        {
            initItemFormat();
        }

        public void ChangedColumnByStaticValue()
        {
            initItemFormat();
        }

        /// <summary>
        /// Example: multi-account with ID style gives 媒体, 账户, 关键词ID plus the six fixed columns
        /// (nine in all). Single-account name style gives 计划, 单元 plus six (eight). Widths are 18,
        /// except 40 for the two URL columns. ReadSheet and ResultTable walk the columns in this
        /// same order.
        /// </summary>
        private string[] getFormat(ref double[] width)
        {
            List<string> cols = new List<string>();
            if (isMultiAccount) { cols.Add("媒体"); cols.Add("账户"); }
            if (isIDStyle) cols.Add("关键词ID");
            else { cols.Add("计划"); cols.Add("单元"); }
            // the names FrmTrackingOprate and FrmRowsData read a keyword's columns by
            cols.AddRange(new[] { "关键词", "匹配方式", "出价", "原始URL-PC端", "原始URL-移动端", "关键词状态" });
            width = cols.Select(c => c.Contains("URL") ? 40.0 : 18.0).ToArray();
            return cols.ToArray();
        }

        /// <summary>
        /// Rebuilds both format and formatWidth, then re-initialises the sheet header; must run
        /// after any change to isMultiAccount or isIDStyle.
        /// </summary>
        private void initItemFormat()
        {
            format = getFormat(ref formatWidth);
            agCell1.InitWorkbookFormat(itemNameCN, format, formatWidth);
        }

        #region 读取表格
        /// <summary>The sheet's rows as keywords (the header row is skipped); null when the sheet is empty.</summary>
        public List<OperateInfo> ReadSheet()
        {
            List<OperateInfo> list = new List<OperateInfo>();
            WorkbookView wbv = agCell1.Workbook;
            // The view lock keeps the workbook from changing while rows are read; the finally
            // releases it even if a cell read throws.
            wbv.GetLock();
            try
            {
                SpreadsheetGear.IWorksheet ws = wbv.ActiveWorkbook.ActiveWorksheet;
                // Row 0 is the header, so reading starts at row 1; with a used range of 4 rows,
                // rows 1 to 3 are read.
                int count = ws.UsedRange.RowCount;
                for (int row = 1; row < count; row++)
                {
                    int c = 0;
                    KeyWordInfo kw = new KeyWordInfo();
                    // Defaults for single-account mode; multi-account mode overwrites both from
                    // the first two cells.
                    kw.MediaID = curMediaId;
                    kw.AccName = curAccname;
                    if (isMultiAccount)
                    {
                        // The media cell holds a media name, turned back into its id.
                        kw.MediaID = CLFunction.GetMediaId(ws.Cells[row, c++].Text.Trim());
                        kw.AccName = ws.Cells[row, c++].Text.Trim();
                    }
                    // Strips the "id-" prefix that ResultTable adds, so result rows pasted back
                    // into the sheet still read as ids.
                    if (isIDStyle) kw.ID = ws.Cells[row, c++].Text.Trim().Replace("id-", "");
                    else
                    {
                        kw.PlanName = CLFunction.RemoveSpecialChars(specialList, ws.Cells[row, c++].Text.Trim());
                        kw.UnitName = CLFunction.RemoveSpecialChars(specialList, ws.Cells[row, c++].Text.Trim());
                    }
                    kw.Name = CLFunction.RemoveSpecialChars(specialList, ws.Cells[row, c++].Text.Trim());
                    kw.MatchType = ws.Cells[row, c++].Text.Trim();
                    // Angle brackets are trimmed from the bid, so a cell such as <1.5> reads as
                    // 1.5; Price and Bid hold the same text.
                    kw.Price = kw.Bid = ws.Cells[row, c++].Text.Trim().Trim('<', '>');
                    kw.RealURL = ws.Cells[row, c++].Text.Trim();
                    kw.MobileURL = ws.Cells[row, c++].Text.Trim();
                    kw.Pause = ws.Cells[row, c++].Text.Trim();
                    // The URL fields that are sent start as the typed URLs.
                    kw.URL = kw.RealURL;
                    kw.MobileDestinationUrl = kw.MobileURL;
                    // The sheet row number, counted with the header as row 0.
                    kw.LineNum = row;
                    kw.CustomInfo = new List<string> { "", "", "", "", "" };   // no 自定义 columns here; the tracking page writes five
                    if (tabs != null && tabs.Count > 0) kw.Tabs = tabs.Select(t => t.TabId).ToArray();
                    // A row is dropped only when keyword name, ID and plan are all empty, so rows
                    // that are blank in those cells do not reach KeywordOperate.
                    if (string.IsNullOrEmpty(kw.Name) && string.IsNullOrEmpty(kw.ID) && string.IsNullOrEmpty(kw.PlanName)) continue;
                    // Only multi-account mode can reach this, since startTask refuses an empty
                    // account in single mode. The row is kept, marked 忽略, and run leaves that mark
                    // untouched.
                    if (string.IsNullOrEmpty(kw.AccName))
                    {
                        kw.OperateResult = "忽略";
                        kw.OperateMsg = "请填写搜索引擎账户";
                    }
                    list.Add(kw);
                }
            }
            finally { wbv.ReleaseLock(); }
            return list;
        }

        /// <summary>
        /// Builds one entry per distinct media and account pair, with DateTime.MinValue as the
        /// download time; a null account becomes an empty string. Both maps feed CheckAccNamesList
        /// in run and FrmTrackingOprate.
        /// </summary>
        private void collectAccounts()
        {
            AccNameDic = new Dictionary<int, Dictionary<string, string>>();
            AccNameDownTimeMap = new Dictionary<int, Dictionary<string, DateTime>>();
            foreach (KeyWordInfo kw in dataList)
            {
                if (!AccNameDic.ContainsKey(kw.MediaID)) AccNameDic.Add(kw.MediaID, new Dictionary<string, string>());
                if (!AccNameDownTimeMap.ContainsKey(kw.MediaID)) AccNameDownTimeMap.Add(kw.MediaID, new Dictionary<string, DateTime>());
                string acc = kw.AccName ?? string.Empty;
                if (!AccNameDic[kw.MediaID].ContainsKey(acc)) AccNameDic[kw.MediaID].Add(acc, acc);
                if (!AccNameDownTimeMap[kw.MediaID].ContainsKey(acc)) AccNameDownTimeMap[kw.MediaID].Add(acc, DateTime.MinValue);
            }
        }
        #endregion

        #region 批量操作
        /// <summary>
        /// Checks and the sheet read run on the UI thread before the worker starts, because they
        /// touch the controls.
        /// </summary>
        private void startTask(ThreadStart task)
        {
            if (agCell1.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
                return;
            }
            if (!isMultiAccount && string.IsNullOrEmpty(curAccname))
            {
                InfoBox.Show("请选择帐户！", "提示");
                return;
            }
            dataList = ReadSheet();
            collectAccounts();
            // Disabling the buttons blocks a second run; the worker's finally re-enables them
            // through BeginInvoke, even when the task throws.
            panelbottom.Enabled = false;
            txtInfo.Text = string.Empty;
            pnlprogressBar.Visible = true;
            workthread = new Thread(() =>
            {
                try { task(); }
                finally { BeginInvoke((MethodInvoker)delegate { panelbottom.Enabled = true; }); }
            });
            workthread.IsBackground = true;
            // The apartment state can only be set before Start.
            workthread.SetApartmentState(ApartmentState.STA);
            workthread.Start();
        }

        /// <summary>Add from the page: through FrmTrackingOprate when tracking is on.</summary>
        private void taskAddFromPage()
        {
            // The dialog is opened on the UI thread through Invoke; the worker waits until it
            // closes, and the buttons stay disabled meanwhile.
            if (IsTrackingChecked) { Invoke((MethodInvoker)delegate { openTracking("add"); }); return; }
            taskAdd();
        }

        private void taskUpdateFromPage()
        {
            if (IsTrackingChecked) { Invoke((MethodInvoker)delegate { openTracking("update"); }); return; }
            taskUpdate();
        }

        private void openTracking(string operateType)
        {
            // The tracking window gets the rows already read and the current layout; it builds the
            // tracking URLs and runs taskAdd or taskUpdate on its own copy of this control.
            using (FrmTrackingOprate frm = new FrmTrackingOprate(curAccname, isMultiAccount, IsConfigChecked, dataList, format, formatWidth))
            {
                frm.OperateType = operateType;
                frm.IsIdStyle = isIDStyle;
                frm.AccountTree = AccountTree;
                frm.AccNameDic = AccNameDic;
                frm.AccNameDownTimeMap = AccNameDownTimeMap;
                frm.ShowDialog();
            }
        }

        /// <summary>Adds DataList's keywords (creating missing plans and units when IsConfigChecked).</summary>
        public void taskAdd()
        {
            // Public so the tracking window can call it directly, skipping the tracking check in
            // taskAddFromPage.
            run("添加关键词", "add", data => new KeywordOperate().AddKeyword(data, IsConfigChecked, IsTrackingChecked));
        }

        /// <summary>Updates DataList's keywords, by ID when IsIDStyle.</summary>
        public void taskUpdate()
        {
            run("更新关键词", "update", data =>
            {
                KeywordOperate op = new KeywordOperate();
                // Name-style updates also report new plans and units through the out values; they
                // are not used here.
                if (isIDStyle) return op.UpdateKeywordById(data, IsTrackingChecked);
                int newPlan, newUnit;
                return op.UpdateKeyword(data, IsConfigChecked, IsTrackingChecked, out newPlan, out newUnit);
            });
        }

        private void taskDelete()
        {
            // Delete has no tracking branch: it always goes straight to KeywordOperate.
            run("删除关键词", "delete", data => isIDStyle ? new KeywordOperate().DeleteKeywordById(data) : new KeywordOperate().DeleteKeyword(data));
        }

        /// <summary>
        /// The rows are cut into batches. Example: with countPerOperation at 100 and 250 rows,
        /// iCount = 2 + 1 = 3, and the batches cover rows 0–100, 100–200 and 200–250.
        /// </summary>
        private void run(string operName, string operType, Func<List<OperateInfo>, OperateInfo> operate)
        {
            // With nothing to send, it returns before any file is written or the event is raised.
            if (dataList == null || dataList.Count == 0) return;
            lastOperName = operName;
            NorraTor.DataController.BatchOperate check = new NorraTor.DataController.BatchOperate();
            string message = check.CheckAccNamesList(AccNameDownTimeMap ?? new Dictionary<int, Dictionary<string, DateTime>>());
            if (!string.IsNullOrEmpty(message))
            {
                bool goOn = false;
                // The question is asked on the UI thread; only the Ignore answer lets the run
                // continue.
                Invoke((MethodInvoker)delegate { goOn = InfoBox.ShowAsGoOn(message) == DialogResult.Ignore; });
                if (!goOn) return;
            }
            // Clears results of an earlier run so each row shows only this run's outcome; rows
            // marked 忽略 by ReadSheet keep their mark.
            foreach (KeyWordInfo kw in dataList) { if (kw.OperateResult != "忽略") { kw.OperateResult = null; kw.OperateMsg = null; } }
            ResetNum();
            DateTime now = DateTime.Now;
            string dir = Path.Combine(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath, "BatchData");
            Directory.CreateDirectory(dir);
            // The file name comes from the start time to the second, and the file is opened for
            // appending.
            string fileName = NorraTor.Common.Function.GetBatchFileName(now.ToString("yyyyMMddHHmmss"));
            int rowCount = dataList.Count;
            int iCount = rowCount / countPerOperation + (rowCount % countPerOperation == 0 ? 0 : 1);
            OperateHistory history = new OperateHistory();
            using (StreamWriter sw = new StreamWriter(Path.Combine(dir, fileName), true, Encoding.UTF8))
            {
                // The source rows are written first; each batch's results are appended after it,
                // in the same file.
                history.SaveSourceData(now, curAccname, itemName, isMultiAccount, IsTrackingChecked, operType, dataList, isIDStyle, sw);
                for (int inum = 0; inum < iCount; inum++)
                {
                    int iStartRow = inum * countPerOperation;
                    int iEndRow = Math.Min(rowCount, countPerOperation * (inum + 1));
                    List<OperateInfo> data = getPerOperateData(dataList, iStartRow, iEndRow);
                    OperateInfo opr = operate(data);
                    int n = inum;
                    // Progress and the success, failure and error counters are updated on the UI
                    // thread, one call per batch.
                    Invoke((MethodInvoker)delegate
                    {
                        SetProgressBar(progressBar, lblProcessValue, iEndRow, rowCount);
                        failNum += opr.FailNum;
                        errorNum += opr.ErrorNum;
                        succeedNum += opr.SucceedNum;
                        getTxtInfo(txtInfo, n, iCount, iStartRow, iEndRow, rowCount, opr, operName);
                    });
                    // When a whole batch fails, SetFailedResult marks every row from iStartRow up
                    // to iEndRow with the batch's message.
                    if (opr.OperateResult == "错误")
                        SetFailedResult(operName, "错误", opr.OperateMsg, iStartRow, iEndRow, dataList);
                    history.SaveResultData(sw, data, itemName);
                }
            }
            // The history entry is written after the file is closed, with the success count of the
            // whole run.
            history.WriterHistory(now, curMediaId, curAccname, itemName, operType, fileName, rowCount, succeedNum, isMultiAccount, IsTrackingChecked, isIDStyle);
            // Raised only when the run reaches its end, not on the early returns above.
            if (KeyWordTrackingEvent != null) KeyWordTrackingEvent();
        }

        /// <summary>The rows with their results, as the result view shows them.</summary>
        public DataTable ResultTable()
        {
            DataTable dt = new DataTable();
            foreach (string col in format) dt.Columns.Add(col);
            dt.Columns.Add("执行结果");
            dt.Columns.Add("详细信息");
            if (dataList == null) return dt;
            foreach (KeyWordInfo kw in dataList)
            {
                List<string> v = new List<string>();
                if (isMultiAccount) { v.Add(CLFunction.GetMediaName(kw.MediaID)); v.Add(kw.AccName); }
                if (isIDStyle) v.Add("id-" + kw.ID);
                else { v.Add(kw.PlanName); v.Add(kw.UnitName); }
                v.AddRange(new[] { kw.Name, kw.MatchType, kw.Price, kw.RealURL, kw.MobileURL, kw.Pause, kw.OperateResult, kw.OperateMsg });
                dt.Rows.Add(v.ToArray());
            }
            return dt;
        }

        private void ShowResult()
        {
            string[] cols = format.Concat(new[] { "执行结果", "详细信息" }).ToArray();
            // The two result columns get widths 12 and 40 after the layout's own widths; the
            // result workbook is protected before it is shown.
            double[] widths = formatWidth.Concat(new[] { 12.0, 40.0 }).ToArray();
            using (FrmViewResult frm = new FrmViewResult(lastOperName, cols, widths, txtInfo.Text, ResultTable()))
            {
                frm.ProtectWorkBook();
                frm.ShowDialog();
            }
        }
        #endregion
    }
}

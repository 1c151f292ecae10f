/*
 * Hosts a spreadsheet grid where the user enters keyword rows and sends their new bids to the
 * accounts in batches on a background thread. Clicking update disables the inputs and starts
 * taskUpdate. taskUpdate reads the sheet into dataList through getData, asks the user to confirm,
 * and loads account data into AccTreeData. It then pre-fetches keyword IDs in saveDataToCache and
 * sends slices of countPerOperation rows through KeywordOperate, writing source and result rows to
 * a batch history file. Worker code reaches the controls only through Invoke, and endOperation
 * restores the panel at the end. dataList, formatBaidu and isMultiAccount are shared by the
 * worker, the result viewer and the error-row reload, so they must agree on column layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
using NorraTor.Entity;
using NorraTor.RENTETIX;
using NorraTor.Function;
using NorraTor.Interface;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using NorraTor.DataViewer.AccountTree;
using System.Diagnostics;
using NorraTor.RENTETIX.Operate;

namespace NorraTor.DataViewer.BatchOperate
{
    /// <summary>
    /// Batch keyword bid editor; the designer code wires the buttons, close panel and sort menu to
    /// the handlers below.
    /// </summary>
    public class keywordBidOperateControl : BaseOperationControl
    {
        /// <summary>
        /// Worker running taskUpdate; replaced on each update click and aborted by CloseThread and
        /// the progress panel's close icon.
        /// </summary>
        private Thread workthread;
        private ImageList imglistSort;
        private ImageList imageList1;
        private ContextMenuStrip contextMenuSort;
        private ToolStripMenuItem ascToolStripMenuItem;
        private ToolStripMenuItem descToolStripMenuItem;
        private Panel panelbottom;
        private AGCell agCell1;

        /// <summary>
        /// Used as the sheet name when error rows are reloaded and as the grain key written to the
        /// operation history.
        /// </summary>
        private string itemName = "keywordbid";
        private string itemNameCN = "关键词调价";
        /// <summary>
        /// Current header captions and their column widths, always rebuilt together by
        /// getBaiduFomat so both arrays have the same length; they hold the input layout except
        /// while a result view is being built.
        /// </summary>
        private string[] formatBaidu = null;
        private double[] formatBaiduWidth = null;
        /// <summary>
        /// When true the sheet carries two extra leading columns, media at 0 and account at 1,
        /// which shifts every column index in getData and the header slice in getBaiduFomat.
        /// </summary>
        private bool isMultiAccount = false;
        private AccountTreeView _accountTree = null;
        /// <summary>
        /// Rows read from the sheet for the current run; batch operations write their results into
        /// these same objects, and the result table and the error-row reload both read them
        /// afterwards.
        /// </summary>
        private List<OperateInfo> dataList = null;
        private string message = null;
        /// <summary>
        /// Set by the pause button on the UI thread and checked by the worker only at the top of
        /// each batch, so the batch in flight always finishes first.
        /// </summary>
        private bool pauseItem = false;
        /// <summary>
        /// Written inside Invoke delegates on the UI thread and read afterwards by the worker;
        /// Invoke waits for the delegate to finish, so the worker sees the user's choice.
        /// </summary>
        private bool doOperate = false;
        private NorraTor.RENTETIX.AGAPI agAPI = null;
        private Panel pnlprogressBar_baidu;
        private Panel panel6;
        private Label label11;
        private Label label7;
        private Label label5;
        private Label label8;
        private Label label6;
        private Panel panel3;
        private Label label4;
        private Panel pnlCloseProgressPanel_Baidu;
        private ImgButton btnViewResult;
        private Label lblProcessValue;
        private System.Windows.Forms.ProgressBar progressBar_Baidu;
        private TextBox txtInfo;
        private Panel panel2;
        private ImgButton lkReadFromExcel;
        private ImgButton linkemptyBaidu;
        private ImgButton btnUpdate;
        private ImgButton btnBatchHistory;
        /// <summary>
        /// Media id to account name to a time value; getData seeds every account with
        /// DateTime.MinValue, and saveDataToCache skips the keyword ID pre-check for accounts whose
        /// value is still MinValue.
        /// </summary>
        private Dictionary<int, Dictionary<string, DateTime>> accNameDownTimeMap = new Dictionary<int, Dictionary<string, DateTime>>();

        /// <summary>
        /// Host panel disabled while a run is active; it defaults to a detached Panel so
        /// WorkThreadDone_pageBaidu works even if the setter is never called.
        /// </summary>
        private Panel oprPanel = new Panel();

        /// <summary>
        /// Only stored and returned through MediumIndex; nothing else in this class reads it.
        /// </summary>
        private int kwbidmediumIndex = -2;
        /// <summary>
        /// Search engine id set by the host; btnBatchHistory_ControlSelected checks it for 0.
        /// </summary>
        private int curSE = -1;
        private int curMediaId = 0;

        public keywordBidOperateControl()
        {
            InitializeComponent();
        }

        public Panel OprPanel
        {
            set { oprPanel = value; }
        }

        /// <summary>
        /// Must run once after construction: it names the first sheet and formats every cell as
        /// text ("@"), so entries such as bids and match types stay as typed, then writes the input
        /// header.
        /// </summary>
        public void Init()
        {
            try
            {
                // The lock is released in finally so a failed rename or format does not leave the
                // workbook locked.
                this.agCell1.Workbook.GetLock();
                this.agCell1.Workbook.ActiveWorkbook.Worksheets[0].Name = "关键词调价";
                this.agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.NumberFormat = "@";
            }
            catch (Exception expInit)
            {
                CLLog.Error("执行批量操作页面初始化时发生错误！", expInit);
            }
            finally
            {
                this.agCell1.Workbook.ReleaseLock();
            }
            // Runs after the lock is released, and applies the input header that matches the
            // current isMultiAccount value.
            this.initItemFormat();
        }

        public void CloseThread()
        {
            // Aborts the worker only if one was ever started; the reference is kept, so later
            // calls target the same thread object.
            if (this.workthread != null)
            {
                this.workthread.Abort();
            }
        }

        #region //公共属性。

        /// <summary>
        ///是否为多账户
        /// </summary>
        public bool IsMultiAccount
        {
            get { return isMultiAccount; }
            set { this.isMultiAccount = value; }
        }

        /// <summary>
        /// 账户树
        /// </summary>
        public AccountTreeView AccountTree
        {
            get { return _accountTree; }
            set { _accountTree = value; }
        }

        /// <summary>
        /// 选中的媒体简称
        /// </summary>
        public int MediumIndex
        {
            get { return this.kwbidmediumIndex; }
            set { this.kwbidmediumIndex = value; }
        }

        /// <summary>
        /// 搜索引擎ID
        /// </summary>
        public int SE
        {
            get { return curSE; }
            set { curSE = value; }
        }
        /// <summary>
        /// 媒体ID
        /// </summary>
        public int CurMediaId
        {
            get { return curMediaId; }
            set { curMediaId = value; }
        }
        #endregion

        #region //批量操作。keyword。keywordBid
        private void btnUpdate_ControlSelected(object sender)
        {
            // An empty grid is rejected before anything is locked or disabled.
            if (agCell1.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
                return;
            }
            // Inputs are disabled before the thread starts so the sheet cannot change while
            // getData reads it.
            WorkThreadDone_pageBaidu(false);
            workthread = new Thread(new ThreadStart(taskUpdate));
            workthread.IsBackground = true;
            // The worker is STA and a background thread, so it does not keep the process alive on
            // exit.
            workthread.SetApartmentState(ApartmentState.STA);
            workthread.Start();
        }

        /// <summary>
        /// 清空按钮
        /// </summary>
        private void linkempty_Rank_Click(object sender)
        {
            // InfoBox returns OK for the first button, so the sheet is cleared only when the user
            // confirms.
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == DialogResult.OK)
            {
                this.agCell1.EmptyWorkbookView(0);
            }
        }

        private void pnlCloseProgressPanel_Baidu_Click(object sender, EventArgs e)
        {
            // Any exception from aborting the worker is swallowed so the panel can always be
            // closed and the inputs re-enabled.
            if (this.workthread != null)
            {
                try
                {
                    this.workthread.Abort();
                }
                catch
                {
                }
            }
            pnlprogressBar_baidu.Visible = false;
            pnlCloseProgressPanel_Baidu.Visible = false;
            // Resets the dual-purpose button to its view mode so the next click opens results
            // rather than pausing.
            btnViewResult.MainText = "查看操作结果";
            WorkThreadDone_pageBaidu(true);
        }

        /// 查看操作结果。
        private void btnViewResult_Click(object sender)
        {
            // The same button pauses during a run and shows results afterwards; its caption
            // decides which. The result table is built before the panel closes, and the panel
            // close re-enables the inputs.
            if (btnViewResult.MainText == "查看操作结果")
            {
                DataTable dt = this.saveData2File();
                this.pnlCloseProgressPanel_Baidu_Click(null, null);
                // Switches to the result header just for the viewer. In single-account mode it has
                // 10 columns, so the format calls target columns 9, 13 and 14; in multi-account
                // mode 12 columns give 11, 15 and 16.
                formatBaidu = getBaiduFomat(true, ref formatBaiduWidth);
                FrmViewResult frm = new FrmViewResult(itemNameCN, formatBaidu, formatBaiduWidth, this.txtInfo.Text, dt);
                frm.SetWorkBookColumnFormat(formatBaidu.Length - 1, "@");
                frm.SetWorkBookColumnFormat(formatBaidu.Length + 3, "0.00");
                frm.SetWorkBookColumnFormat(formatBaidu.Length + 4, "0.00");
                frm.ProtectWorkBook();
                // getBaiduFomat also sets agCell1's format properties, so the input layout is
                // restored before the dialog opens.
                formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
                // Confirming the viewer replaces the input sheet with every row that did not
                // succeed, ready to be sent again.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.saveErrorData2File();
                }
            }
            else if (btnViewResult.MainText == "暂停")
            {
                // Pausing only stops the loop from taking the next batch; endOperation runs as it
                // does after a full run.
                this.pauseItem = true;
            }
        }

        /// <summary>
        /// 保存运行结果中忽略事件，运行超时，操作失败和未处理的数据
        /// </summary>
        private void saveErrorData2File()
        {
            // The writer opens in append mode, so the old temporary file is deleted first to start
            // from an empty file.
            File.Delete(Path.GetTempPath() + "\\111111.csv");
            string strInfo = string.Empty;
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(Path.GetTempPath() + "\\111111.csv", true, Encoding.UTF8))
            {
                // The empty first line leaves row 0 free; initFormat later clears that row and
                // lays the header over it.
                sw.WriteLine();
                for (int i = 0; i < dataList.Count; i++)
                {
                    strInfo = string.Empty;
                    KeyWordInfo keyword = dataList[i] as KeyWordInfo;
                    // Every row not marked 成功 is written back to the sheet, including failed rows
                    // and rows never processed. Rows that succeeded are left out.
                    if (keyword.OperateResult != "成功")
                    {
                        if (isMultiAccount)
                        {
                            strInfo = CLFunction.GetMediaName(keyword.MediaID) + "\t" + keyword.AccName + "\t";
                        }
                        // Tab-separated in result-header order; the double tab leaves the custom
                        // column blank, and the old and new bid columns are not written.
                        strInfo += keyword.PlanName + "\t" + keyword.UnitName + "\t" + keyword.Name + "\t" + keyword.MatchType + "\t"
                            + keyword.Bid + "\t\t" + keyword.OperateResult + "\t" + keyword.OperateMsg;
                        sw.WriteLine(strInfo);
                    }
                }
            }
            // The result header is chosen before loading so its column count matches the written
            // fields, for example 10 in single-account mode.
            formatBaidu = getBaiduFomat(true, ref formatBaiduWidth);
            agCell1.Workbook.GetLock();
            // The loaded file replaces the active workbook in agCell1, so the previous sheet
            // contents are discarded.
            IWorkbook wb = Factory.GetWorkbook(Path.GetTempPath() + "\\111111.csv", System.Globalization.CultureInfo.CurrentCulture);
            agCell1.Workbook.ActiveWorkbook = wb;
            agCell1.Workbook.ActiveWorkbook.Worksheets[0].Name = this.itemName;
            this.initFormat(agCell1.Workbook, itemName, formatBaidu, formatBaiduWidth);
            agCell1.Workbook.ReleaseLock();
            File.Delete(Path.GetTempPath() + "\\111111.csv");
        }

        /// <summary>
        /// Called by the host after it flips isMultiAccount. Each call inserts or deletes two
        /// columns, so it has to run exactly once per change or the columns drift from getData's
        /// indices.
        /// </summary>
        public void checkBox_MultiAccount_CheckedChanged()
        {
            this.agCell1.Workbook.GetLock();
            if (isMultiAccount)
            {
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                // Inserting at column 0 twice puts the account column in first, then pushes it
                // right, leaving 媒体 at 0 and 账户 at 1 as getData expects.
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "账户";
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Interior.Color = System.Drawing.Color.FromArgb(225, 225, 225);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.LineStyle = LineStyle.Continuous;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.Color = System.Drawing.Color.FromArgb(150, 150, 150);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "媒体";
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Interior.Color = System.Drawing.Color.FromArgb(225, 225, 225);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.LineStyle = LineStyle.Continuous;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.Color = System.Drawing.Color.FromArgb(150, 150, 150);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
            }
            else
            {
                // Deleting column 0 twice removes the media and account columns added above,
                // whatever they contain.
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Delete();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Delete();
            }
            this.agCell1.Workbook.ReleaseLock();
            // Rebuilds the input header so formatBaidu matches the new column count: 7 columns
            // with accounts, 5 without.
            formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
        }

        private void contextMenuSort_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's caption picks the direction: 升序排列 sorts ascending and any other
            // item sorts descending.
            agCell1.SortData(e.ClickedItem.Text == "升序排列");
        }

        private void lkReadFromExcel_Click(object sender)
        {
            // Reads a file into the grid, limited to as many columns as the current input header
            // has.
            agCell1.OpenFile(0, formatBaidu.Length);
        }
        #endregion

        #region 多线程更新

        /// <summary>
        /// Rebuilds dataList and both account maps from the sheet on each run. Row 0 is the header;
        /// UsedRange.RowCount is the exclusive bound, so when the used range starts at row 0 with
        /// data in rows 1 to 5, count is 6 and rows 1 to 5 are read.
        /// </summary>
        private void getData(WorkbookView wbv, ref Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            accNameDic = new Dictionary<int, Dictionary<string, string>>();
            dataList = new List<OperateInfo>();
            accNameDownTimeMap = new Dictionary<int, Dictionary<string, DateTime>>();
            GC.Collect();
            wbv.GetLock();
            // Offset of the plan column: 2 with media and account columns, otherwise 0, so the bid
            // is at column 6 or 4.
            int columnWeitKey = isMultiAccount ? 2 : 0;
            int count = wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount;
            KeyWordInfo keyword = null;
            for (int rowNum = 1; rowNum < count; rowNum++)
            {
                keyword = new KeyWordInfo();
                // In single-account mode every row takes the selected account name from the base
                // class instead of a cell.
                keyword.AccName = isMultiAccount ? wbv.ActiveWorkbook.ActiveWorksheet.Cells[rowNum, 1].Text.Trim() : curAccname;
                keyword.PlanName = wbv.ActiveWorkbook.ActiveWorksheet.Cells[rowNum, columnWeitKey + 0].Text.Trim();
                keyword.UnitName = wbv.ActiveWorkbook.ActiveWorksheet.Cells[rowNum, columnWeitKey + 1].Text.Trim();
                keyword.Name = wbv.ActiveWorkbook.ActiveWorksheet.Cells[rowNum, columnWeitKey + 2].Text.Trim();
                keyword.MatchType = wbv.ActiveWorkbook.ActiveWorksheet.Cells[rowNum, columnWeitKey + 3].Text.Trim();
                keyword.Bid = wbv.ActiveWorkbook.ActiveWorksheet.Cells[rowNum, columnWeitKey + 4].Text.Trim();
                // Strips angle brackets from both ends, so "<1.50>" becomes "1.50".
                keyword.Bid = keyword.Bid.Trim(new char[] { '<', '>' });

                keyword.AccName = CLFunction.RemoveSpecialChars(specialList, keyword.AccName);
                keyword.PlanName = CLFunction.RemoveSpecialChars(specialList, keyword.PlanName);
                keyword.UnitName = CLFunction.RemoveSpecialChars(specialList, keyword.UnitName);
                keyword.Name = CLFunction.RemoveSpecialChars(specialList, keyword.Name);
                // LineNum keeps the sheet row of each entry, starting at 1 for the first data row.
                keyword.LineNum = rowNum;
                if (!isMultiAccount)
                {
                    keyword.MediaID = curMediaId;
                }
                else
                {
                    keyword.MediaID = CLFunction.GetMediaId(wbv.ActiveWorkbook.ActiveWorksheet.Cells[rowNum, 0].Text.Trim());
                }
                dataList.Add(keyword);

                // Rows without an account stay in dataList, marked 忽略, so results keep the sheet's
                // row order; they are also registered below under an empty account name.
                if (string.IsNullOrEmpty(keyword.AccName))
                {
                    keyword.OperateResult = "忽略";
                    keyword.OperateMsg = "请填写搜索引擎账户";
                }
                // Each distinct media and account pair is recorded once in both maps, whatever the
                // row's status.
                if (!accNameDownTimeMap.ContainsKey(keyword.MediaID))
                {
                    accNameDownTimeMap.Add(keyword.MediaID, new Dictionary<string, DateTime>());
                }
                if (!accNameDownTimeMap[keyword.MediaID].ContainsKey(keyword.AccName))
                {
                    accNameDownTimeMap[keyword.MediaID].Add(keyword.AccName, DateTime.MinValue);
                }
                if (!accNameDic.ContainsKey(keyword.MediaID))
                {
                    accNameDic.Add(keyword.MediaID, new Dictionary<string, string>());
                }
                if (!accNameDic[keyword.MediaID].ContainsKey(keyword.AccName))
                {
                    accNameDic[keyword.MediaID].Add(keyword.AccName, keyword.AccName);
                }
            }
            wbv.ReleaseLock();
        }

        private void InitDataFromDB(Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            // Empties the account-tree cache first, so only the accounts named in this run are
            // loaded.
            AccTreeData.DelDataToDic();
            foreach (int mediaId in accNameDic.Keys)
            {
                foreach (string accname in accNameDic[mediaId].Keys)
                {
                    // This runs on the worker, so log lines go through Invoke to reach the text
                    // box.
                    this.Invoke(new Action<TextBox, string>(OutputLog), txtInfo, "初始化账户“" + accname + "”信息……" + "\r\n");
                    AccTreeData.InitDataFromDB(mediaId, accname, 3);
                }
            }
        }

        /// <summary>
        /// 将操作结果生成数据表
        /// </summary>
        private DataTable saveData2File()
        {
            // Builds the result rows in memory for the viewer and writes no file. Success rows
            // carry the old and new bid with an empty detail; other rows carry the result message
            // with both bid columns empty, so every row has the same width as the schema.
            DataTable dataTable = initDataTable();
            List<string> valueList = new List<string>();
            for (int n = 0; n < dataList.Count; n++)
            {
                valueList = new List<string>();
                KeyWordInfo keyword = dataList[n] as KeyWordInfo;
                if (isMultiAccount)
                {
                    valueList.Add(CLFunction.GetMediaName(keyword.MediaID));
                    valueList.Add(keyword.AccName);
                    valueList.Add(keyword.PlanName);
                    valueList.Add(keyword.UnitName);
                    valueList.Add(keyword.Name);
                    valueList.Add(keyword.MatchType);
                    valueList.Add(keyword.Bid);
                    valueList.Add("");//自定义列，默认为空
                    if (keyword.OperateResult == "成功")
                    {
                        valueList.Add(keyword.OperateResult);
                        valueList.Add("");
                        valueList.Add(keyword.OldPrice);
                        valueList.Add(keyword.Price);          //原出价和现出价
                    }
                    else
                    {
                        valueList.Add(keyword.OperateResult);
                        valueList.Add(keyword.OperateMsg);
                        valueList.Add("");
                        valueList.Add("");//原出价和现出价列，默认为空
                    }
                }
                else
                {
                    valueList.Add(keyword.PlanName);
                    valueList.Add(keyword.UnitName);
                    valueList.Add(keyword.Name);
                    valueList.Add(keyword.MatchType);
                    valueList.Add(keyword.Bid);
                    valueList.Add("");//自定义列，默认为空
                    if (keyword.OperateResult == "成功")
                    {
                        valueList.Add(keyword.OperateResult);
                        valueList.Add("");
                        valueList.Add(keyword.OldPrice);
                        valueList.Add(keyword.Price);          //原出价和现出价
                    }
                    else
                    {
                        valueList.Add(keyword.OperateResult);
                        valueList.Add(keyword.OperateMsg);
                        valueList.Add("");
                        valueList.Add("");//原出价和现出价列，默认为空
                    }
                }
                dataTable.Rows.Add(valueList.ToArray());
            }
            return dataTable;
        }

        /// <summary>
        /// 生成datatble的结构
        /// </summary>
        private DataTable initDataTable()
        {
            // The schema is taken from the first row only and the method returns inside the loop;
            // both branches add 12 columns with accounts or 10 without and differ only in names.
            // An empty dataList gives a table with no columns.
            DataTable dataTable = new DataTable();
            for (int n = 0; n < dataList.Count; n++)
            {
                KeyWordInfo keyword = dataList[n] as KeyWordInfo;
                if (isMultiAccount)
                {
                    dataTable.Columns.Add("mediaName");
                    dataTable.Columns.Add("AccName");
                    dataTable.Columns.Add("PlanName");
                    dataTable.Columns.Add("UnitName");
                    dataTable.Columns.Add("Name");
                    dataTable.Columns.Add("MatchType");
                    dataTable.Columns.Add("Bid");
                    dataTable.Columns.Add("col");
                    if (keyword.OperateResult == "成功")
                    {
                        dataTable.Columns.Add("OperateResult");
                        dataTable.Columns.Add("col1");
                        dataTable.Columns.Add("OldPrice");
                        dataTable.Columns.Add("Price");
                    }
                    else
                    {
                        dataTable.Columns.Add("OperateResult");
                        dataTable.Columns.Add("OperateMsg");
                        dataTable.Columns.Add("col1");
                        dataTable.Columns.Add("col2");
                    }
                }
                else
                {
                    dataTable.Columns.Add("PlanName");
                    dataTable.Columns.Add("UnitName");
                    dataTable.Columns.Add("Name");
                    dataTable.Columns.Add("MatchType");
                    dataTable.Columns.Add("Bid");
                    dataTable.Columns.Add("col");
                    if (keyword.OperateResult == "成功")
                    {
                        dataTable.Columns.Add("OperateResult");
                        dataTable.Columns.Add("col1");
                        dataTable.Columns.Add("OldPrice");
                        dataTable.Columns.Add("Price");
                    }
                    else
                    {
                        dataTable.Columns.Add("OperateResult");
                        dataTable.Columns.Add("OperateMsg");
                        dataTable.Columns.Add("col1");
                        dataTable.Columns.Add("col2");
                    }
                }
                return dataTable;
            }
            dataTable = new DataTable();
            return dataTable;
        }

        /// <summary>
        /// 排序
        /// </summary>
        public void Sort(int col, bool ascending)
        {
            // A negative column index is ignored.
            if (col < 0) return;
            agCell1.SortData(col, ascending);
        }

        /// <summary>
        /// 验证多账户勾选和非多账户的开关
        /// </summary>
        /// <returns></returns>
        private bool accountValidate()
        {
            // Runs on the worker, so the message box is shown through Invoke. Multi-account mode
            // always passes; otherwise an account must be chosen and must not be the 请选择账户
            // placeholder.
            if (isMultiAccount)
                return true;
            else if (string.IsNullOrEmpty(curAccname) || curAccname == "请选择账户")
            {
                this.Invoke(new Func<string, string, DialogResult>(InfoBox.Show), "请选择帐户！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// true enables and false disables every input; it touches controls, so the worker must
        /// call it through Invoke.
        /// </summary>
        private void WorkThreadDone_pageBaidu(bool done)
        {
            btnUpdate.Enabled = done;
            agCell1.Workbook.Enabled = done;
            linkemptyBaidu.Enabled = lkReadFromExcel.Enabled = btnBatchHistory.Enabled = done;
            oprPanel.Enabled = done;
        }

        /// <summary>
        /// 加载格式
        /// </summary>
        private void initItemFormat()
        {
            // Applies the input header (no result columns) to the grid.
            formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
            agCell1.InitWorkbookFormat(itemNameCN, formatBaidu, formatBaiduWidth);
        }

        /// <summary>
        /// 设置报表格式
        /// formatBaidu
        /// 媒体、账户、计划、单元、关键词、匹配方式、出价、排名
        /// </summary>
        private string[] getBaiduFomat(Boolean resultFormat, ref double[] width)
        {
            // Slices one shared caption table. Multi-account starts at 媒体 and single-account at
            // 计划; input stops before 自定义列, results run to the end. So multi input gives 7
            // captions, single input 5, single result 10 and multi result 12. The slice also
            // becomes agCell1's format, and the widths come back through ref.
            string[] fomatBaidu = null;
            string[] format = { "媒体", "账户", "计划", "单元", "关键词", "匹配方式", "出价", "自定义列", "执行结果", "详细信息", "原出价", "现出价"};
            double[] widths = { 20, 20, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12};
            int iStart = isMultiAccount ? 0 : 2;
            int iEnd = resultFormat ? format.Length : format.Length - 5;
            fomatBaidu = new string[iEnd - iStart];
            width = new double[fomatBaidu.Length];
            for (int i = iStart; i < iEnd; i++)
            {
                fomatBaidu[i - iStart] = format[i];
                width[i - iStart] = widths[i];
            }
            agCell1.AGCellFormat = fomatBaidu;
            agCell1.AGCellFormatWidth = width;
            return fomatBaidu;
        }

        private void taskUpdate()
        {
            // Measures the whole run for the log line at the end.
            Stopwatch sw = Stopwatch.StartNew();
            if (!accountValidate())
            {
                // On a failed check the inputs are re-enabled, since the update click disabled
                // them.
                this.Invoke(new Action<bool>(WorkThreadDone_pageBaidu), true);
                return;
            }
            Dictionary<int, Dictionary<string, string>> accNameDic = null;
            // getMessage reads the sheet into dataList and the account map and sets
            // countPerOperation before the user is asked.
            message = getMessage(isMultiAccount, "更新", ref accNameDic);
            this.Invoke((MethodInvoker)delegate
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
            });
            if (doOperate == false)
                return;
            MethodInvoker method = null;
            // A non-empty text is a warning about the listed accounts; the run goes on only if the
            // user answers Ignore.
            message = checkAccNamesList();
            if (!string.IsNullOrEmpty(message))
            {
                if (method == null)
                    method = delegate
                    {
                        if (InfoBox.ShowAsGoOn(message) != DialogResult.Ignore)
                        {
                            WorkThreadDone_pageBaidu(true);
                            doOperate = false;
                        }
                        else
                        {
                            doOperate = true;
                        }
                    };
                this.Invoke(method);
            }
            if (doOperate == false)
                return;
            int rowCount = dataList.Count;
            int countAction = 0;
            int inum = 0;
            // Number of batches, rounded up: 1250 rows at 500 per batch gives 2 + 1 = 3.
            // countPerOperation must be positive here because it is a divisor.
            int iCount = rowCount / countPerOperation + (dataList.Count % countPerOperation == 0 ? 0 : 1);
            if (formatBaidu == null)
                return;
            Action<int> clearValue = new Action<int>(clearResultValue);
            // Resets the progress bar to 0 of the row count and shows the panel before any account
            // data is loaded.
            this.Invoke(clearValue, dataList.Count);
            // Account data and the keyword ID pre-check must be ready before the first batch is
            // sent.
            InitDataFromDB(accNameDic);
            saveDataToCache();
            DateTime now = DateTime.Now;
            string nowString = now.ToString("yyyyMMddHHmmss");
            string fileNameKeyword = NorraTor.Common.Function.GetBatchFileName(nowString);
            // Each run writes its own file under BatchData in the user's data path, named from the
            // start time.
            string SourceFilePath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + fileNameKeyword;

            using (StreamWriter sw1 = new StreamWriter(SourceFilePath, true, Encoding.UTF8))
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug("Keyword--Writer--taskUpdate--Start--" + DateTime.Now);
                // The source rows are written to the history file before any batch is sent.
                history.SaveSourceData(now, curAccname, itemName, isMultiAccount, false, "update", dataList, false, sw1);
                CLLog.Debug("Keyword--Writer--taskUpdate--End--" + DateTime.Now);
                ResetNum();
                CLLog.Debug("Keyword--taskUpdate--Start" + DateTime.Now);
                while (inum < iCount)
                {
                    if (pauseItem)
                    {
                        break;
                    }
                    // Batch bounds, end exclusive: with 500 per batch and 1250 rows, batch 2
                    // covers rows 1000 to 1249.
                    int iStartRow = inum * countPerOperation;
                    int iEndRow = Math.Min(rowCount, countPerOperation * (inum + 1));
                    List<OperateInfo> data = getPerOperateData(iStartRow, iEndRow);
                    KeywordOperate kwOperate = new KeywordOperate();
                    OperateInfo opr = kwOperate.UpdateKeywordBid(data);
                    // Invoke waits for this delegate, so it sees this batch's inum and bounds and
                    // adds its counts before the loop moves on.
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.SetProgressBar(this.progressBar_Baidu, this.lblProcessValue, iEndRow, rowCount);
                        this.failNum += opr.FailNum;
                        this.errorNum += opr.ErrorNum;
                        this.succeedNum += opr.SucceedNum;
                        this.getTxtInfo(this.txtInfo, inum, iCount, iStartRow, iEndRow, this.dataList.Count, opr, "修改关键词调价");
                    });
                    // If SetFailedResult returns true, inum advances, so the next batch is sent on
                    // the next pass of the loop.
                    if (opr.OperateResult == "错误")
                    {
                        if (!this.SetFailedResult("修改关键词调价", "错误", opr.OperateMsg, iStartRow, iEndRow, this.dataList))
                        {
                            // When the user declines to continue, every row from this batch's
                            // start to the last row is marked as stopped and the loop ends.
                            this.SetStopedResult("修改关键词调价", "错误", "用户终止", iStartRow, rowCount, this.dataList);
                            inum = iCount;
                            break;
                        }
                        inum++;
                    }
                    else
                    {
                        try
                        {
                            //使用保存到关键词文件内容方式
                            foreach (KeyWordInfo keyword in data)
                            {
                                // Only successful rows get their plan, unit and keyword IDs filled
                                // in, looked up by name through the cached API of their account;
                                // rows whose account has no cached API are skipped.
                                if (keyword.OperateResult != "成功")
                                {
                                    continue;
                                }
                                agAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(keyword.MediaID, keyword.AccName);
                                if (agAPI == null)
                                {
                                    continue;
                                }
                                keyword.PID = agAPI.clService.GetPlanIdByName(keyword.PlanName).ToString();
                                long uid = agAPI.clService.GetUnitIdByName(keyword.PlanName, keyword.UnitName);
                                keyword.UID = uid.ToString();
                                keyword.ID = agAPI.clService.GetKeywordIdByName(uid, keyword.Name, keyword.MatchType).ToString();
                            }

                            history.SaveResultData(sw1, data, itemName);
                            // Total of processed rows for the history summary; it is only
                            // refreshed after batches without an 错误 result.
                            countAction = failNum + errorNum +succeedNum;
                        }
                        catch (Exception exInvoke)
                        {
                            // A lookup or write failure is logged and the loop still moves to the
                            // next batch.
                            CLLog.Error("KeywordBidOperateControl.UpdateDataID Error.", exInvoke);
                        }
                        inum++;
                        continue;
                    }
                }
                // Only successful rows are written to the local database, then the database is
                // closed and one summary entry is added to the history.
                List<OperateInfo> saveList = getSuccessPerKWOperateData(dataList, false);
                AccTreeData.UpdateKeywordToDB(saveList);
                AccTreeData.CloseDB();
                history.WriterHistory(now, curMediaId, curAccname, itemName, "update", fileNameKeyword, countAction, succeedNum, isMultiAccount, false, false);
                CLLog.Debug("Keyword--taskUpdate--End" + DateTime.Now);
            }
            // Runs after a full run, a pause or a user stop alike, restoring the panel on the UI
            // thread.
            this.Invoke(new MethodInvoker(endOperation));
            sw.Stop();
            CLLog.Error("KeywordBidOperateControl.taskUpdate   ellapsed = " + sw.Elapsed.TotalSeconds + "  kwyword size = " + dataList.Count);
        }

        /// <summary>
        /// 获取要发送的数据
        /// 数据操作
        /// </summary>
        private List<OperateInfo> getPerOperateData(int iStartRow, int iEndRow)
        {
            // When one batch covers every row, dataList itself is returned. Otherwise a new list
            // holds the same KeyWordInfo objects, so results written to a batch are visible
            // through dataList.
            if (iStartRow == 0 && iEndRow == dataList.Count)
            {
                return dataList;
            }
            else
            {
                List<OperateInfo> result = new List<OperateInfo>();
                for (int i = iStartRow; i < iEndRow; i++)
                {
                    result.Add(dataList[i]);
                }
                return result;
            }
        }

        private void clearResultValue(int iCount)
        {
            // Runs on the UI thread through Invoke, clearing the log and sizing the progress bar
            // to the row count.
            this.txtInfo.Text = "开始执行……" + "\r\n";
            this.progressBar_Baidu.Value = 0;
            this.progressBar_Baidu.Minimum = 0;
            this.progressBar_Baidu.Maximum = iCount;
            this.lblProcessValue.Text = "0/" + iCount.ToString();
            this.pnlprogressBar_baidu.Visible = this.progressBar_Baidu.Visible = this.lblProcessValue.Visible = this.pnlCloseProgressPanel_Baidu.Visible = true;
            // From here until endOperation the dual-purpose button acts as pause.
            this.btnViewResult.MainText = "暂停";
            this.pauseItem = false;
            // Clearing the API cache makes the coming lookups reload account APIs for this run.
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
        }

        private string checkAccNamesList()
        {
            // Passes the per-account times collected by getData and returns warning text, empty
            // when there is nothing to report.
            NorraTor.DataController.BatchOperate bop = new NorraTor.DataController.BatchOperate();
            return bop.CheckAccNamesList(this.accNameDownTimeMap);
        }

        /// <summary>
        /// 缓存数据
        /// 根据关键词计划、单元名称，先到账户树缓存中获取计划单元数据，如果获取的数不存在在
        /// 再到数据库中获取账户下的计划单元数据，并缓存到账户树中。
        /// 之后根据计划和单元ID获取对应的关键词数据，计算当前关键词的ID，之后修改
        /// </summary>
        private void saveDataToCache()
        {
            // For each media and account already in the account tree, loads plan and unit data.
            // Accounts still at DateTime.MinValue stop there. For the rest, each row's keyword ID
            // is collected through its plan and unit, the IDs are fetched through the account's
            // API, and the plan and unit caches are cleared.
            this.Invoke(new Action<TextBox, string>(OutputLog), this.txtInfo, "开始预检所有关键词……\r\n");

            Dictionary<string, Dictionary<string, long>> keyWordDic = new Dictionary<string, Dictionary<string, long>>();
            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            Dictionary<KeyWordInfo, int> checkKeywords = new Dictionary<KeyWordInfo, int>();
            List<long> kwIds = new List<long>();
            foreach (int mediaId in this.accNameDownTimeMap.Keys)
            {
                foreach (string accname in this.accNameDownTimeMap[mediaId].Keys)
                {
                    // Accounts that InitDataFromDB did not put into the tree are skipped entirely.
                    if (!AccTreeData.AccountTreeData.ContainsKey(mediaId) || !AccTreeData.AccountTreeData[mediaId].ContainsKey(accname))
                    {
                        continue;
                    }
                    AccTreeData.DBToPlanDataByAccount(mediaId, accname);
                    AccTreeData.DBToUnitDataByAccount(mediaId, accname);
                    if (this.accNameDownTimeMap[mediaId][accname] == DateTime.MinValue)
                    {
                        continue;
                    }
                    this.Invoke(new Action<TextBox, string>(OutputLog), this.txtInfo, string.Format("开始预检账户“{0}”中的关键词……\r\n", accname));
                    NorraTor.DataController.BatchOperate bop = new NorraTor.DataController.BatchOperate();
                    bop.CurName = accname;
                    int accid = NorraTor.RENTETIX.AGAPICache.GetAccID(mediaId, accname);
                    // checkKeywords is keyed by KeyWordInfo across all accounts, so each row is
                    // looked up only once. Only rows of the current media and account are looked
                    // up in this pass.
                    foreach (KeyWordInfo keyword in this.dataList)
                    {
                        if (keyword.MediaID != mediaId || keyword.AccName != accname)
                        {
                            continue;
                        }
                        if (!checkKeywords.ContainsKey(keyword))
                        {
                            checkKeywords.Add(keyword, accid);
                            GetKeywordIdByUnitId(mediaId, accid, keyword, kwIds, keyWordDic, tableNamesDic, bop);
                        }
                    }
                    // The per-unit keyword map is reset for each account, while tableNamesDic is
                    // kept for the whole pass.
                    keyWordDic.Clear();
                    NorraTor.RENTETIX.AGAPI apiPro = NorraTor.RENTETIX.AGAPICache.GetAPIPro(mediaId, accname);
                    if (apiPro != null)
                    {
                        int total = kwIds.Count;
                        int subCount = 0;
                        int operateCount = 600;
                        // Requests go in chunks of 600 IDs with a 200 ms pause after each: 1300
                        // IDs give 3 calls of 600, 600 and 100.
                        int iCount = total / operateCount + (total % operateCount == 0 ? 0 : 1);

                        while (subCount < iCount)
                        {
                            try
                            {
                                int iStartRow = operateCount * subCount;
                                int iEndRow = Math.Min(operateCount * (subCount + 1), total);
                                List<long> data = getPerOperateData(kwIds, iStartRow, iEndRow);
                                if (data != null && data.Count > 0)
                                {
                                    apiPro.clService.GetKeywordById(data.ToArray());
                                    System.Threading.Thread.Sleep(200);
                                }
                            }
                            catch (Exception expGetKwId)
                            {
                                // A failed chunk is logged and the next chunk is still requested.
                                CLLog.Error("saveDataToCache error.", expGetKwId);
                            }
                            subCount++;
                        }
                    }
                    // The ID list is shared across accounts, so it is emptied before the next
                    // account.
                    kwIds.Clear();
                    //错误：如果连续执行关键词出价，缓存刷新后，计划和单元ID不变，关键词ID发生变化
                    AccTreeData.ClearPlanCache(mediaId, accname);
                    AccTreeData.ClearUnitCache(mediaId, accname);
                    this.Invoke(new Action<TextBox, string>(OutputLog), this.txtInfo, string.Format("账户“{0}”中的关键词预检完成！\r\n", accname));
                }
            }
            this.Invoke(new Action<TextBox, string>(OutputLog), this.txtInfo, string.Format("所有关键词预检完成！\r\n"));
        }

        /// <summary>
        /// 根据计划名和单元名获取其关键词
        /// </summary>
        private void GetKeywordIdByUnitId(int mediaId, int accid, KeyWordInfo keyword, List<long> ids, Dictionary<string, Dictionary<string, long>> keyWordDic, Dictionary<int, string> tableNamesDic, NorraTor.DataController.BatchOperate batchoperate)
        {
            // Looks up the plan and unit by name; long.TryParse leaves 0 when the text does not
            // parse. IDs are cached per unit under a "planId_unitId" key such as "12_34", mapping
            // each keyword text to its first ID. Keywords are matched by name only, not by match
            // type. A positive ID is added to ids once.
            long planId = -1;
            long unitId = -1;
            long kwId = -1;
            string planIdunitId = null;
            string des3 = null;
            Dictionary<string, long> keyWordIds = new Dictionary<string, long>();
            long.TryParse(batchoperate.GetPlanID(mediaId, keyword.PlanName), out planId);
            long.TryParse(batchoperate.GetUnitID(mediaId, keyword.PlanName, keyword.UnitName), out unitId);
            planIdunitId = planId + "_" + unitId;
            if (keyWordDic.ContainsKey(planIdunitId))
            {
                if (keyWordDic[planIdunitId].ContainsKey(keyword.Name))
                {
                    kwId = keyWordDic[planIdunitId][keyword.Name];
                }
            }
            else
            {
                // When the query returns null nothing is cached, so the next row of the same unit
                // queries again.
                DataTable dataTable = batchoperate.GetKeywordIdByUnitId(accid, planId, unitId, tableNamesDic);
                if (dataTable != null)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        des3 = dr["des3"].ToString();
                        if (!keyWordIds.ContainsKey(des3))
                        {
                            long.TryParse(dr["src3"].ToString(), out kwId);
                            keyWordIds.Add(des3, kwId);
                        }
                    }
                    keyWordDic.Add(planIdunitId, keyWordIds);
                }
                if (keyWordDic.ContainsKey(planIdunitId) && keyWordDic[planIdunitId].ContainsKey(keyword.Name))
                {
                    kwId = keyWordDic[planIdunitId][keyword.Name];
                }
            }
            if (kwId > 0)
            {
                if (!ids.Contains(kwId))
                {
                    ids.Add(kwId);
                }
            }
        }

        /// <summary>
        /// 关键词调价操作结束之后，操作界面做出变化。
        /// </summary>
        private void endOperation()
        {
            // Clears the account-tree data loaded for the run and puts the dual-purpose button
            // back into view mode.
            MethodInvoker del = null;
            try
            {
                AccTreeData.DelDataToDic();
                this.btnViewResult.MainText = "查看操作结果";
                this.pnlCloseProgressPanel_Baidu.Visible = true;
                // taskUpdate invokes this method, so these run on the UI thread. Exceptions are
                // logged and swallowed.
                this.progressBar_Baidu.Visible = this.lblProcessValue.Visible = this.pauseItem = false;
                if (this._accountTree != null)
                {
                    if (del == null)
                        del = delegate
                        {
                            this._accountTree.InitTree();
                        };
                    // This already runs on the UI thread, so Invoke runs the tree refresh right
                    // away.
                    this.Invoke(del);
                }
            }
            catch (Exception expendOperation)
            {
                CLLog.Error("keywordBidOperate.endOperation()时发生错误！", expendOperation);
            }
        }

        /// <summary>
        /// Renames the first sheet, clears row 0, and always lays the result header over it through
        /// getBaiduFomat(true), which also sets formatBaidu's counterpart on agCell1.
        /// </summary>
        private void initFormat(WorkbookView wbv, string grain, string[] format, double[] formatWidth)
        {
            wbv.GetLock();
            wbv.ActiveWorkbook.Worksheets[0].Name = grain;
            wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireRow.Clear();
            wbv.ReleaseLock();
            agCell1.InitWorkbookFormat(grain, getBaiduFomat(true, ref formatWidth), formatWidth);
        }
        #endregion
        /// <summary>
        /// Opens the history dialog for the current media. On OK it copies the dialog's account and
        /// multi-account choice back to the parent's checkboxes, then either exports the rows or
        /// loads them into the grid with the result header.
        /// </summary>
        private void btnBatchHistory_ControlSelected(object sender)
        {
            FrmRowsData frm = new FrmRowsData(curMediaId);
            frm.Grain = "keywordbid";
            frm.AccName = curAccname;
            frm.ISMultiAccount = isMultiAccount;
            // All accounts are preselected only for search engine 0 in single-account mode with no
            // account chosen.
            if (curSE == 0 && !isMultiAccount && curAccname == "请选择账户")
            {
                frm.IsAllSelect = true;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                //将历史数据中读取到的账户名和是否是多账户的信息反显到界面上
                if (ParentControl != null && ParentControl is BatchOperateControl)
                {
                    if (!frm.ISMultiAccount)
                    {
                        (ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.AccName, false, frm.AccName);
                    }
                    (ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.MultiAccount, frm.ISMultiAccount, null);
                }
                if (frm.Export)
                {
                    // The export name joins the customer id, a fixed label and the current date in
                    // yyyyMMdd form.
                    string fileNameKeyword = string.Format("{0}_历史记录关键词调价{1}", UserInfoHelper.GetInstance().Account.CustomerCID, DateTime.Now.ToString("yyyyMMdd"));
                    SaveToExcel(frm.DataDt, fileNameKeyword);
                }
                else
                {
                    // Loaded rows replace the grid contents, and initFormat then gives the sheet
                    // the result header.
                    this.LoadOperResult(agCell1, itemNameCN, formatBaidu, formatBaiduWidth, frm.DataDt);
                    this.initFormat(agCell1.Workbook, itemNameCN, formatBaidu, formatBaiduWidth);
                }
            }
        }

        /// <summary>
        /// Reads the sheet as a side effect, filling dataList and accNameDic, and sets
        /// countPerOperation from the row count and accounts. The text names the selected account,
        /// or 多账户 in multi-account mode, and the number of rows read.
        /// </summary>
        private string getMessage(bool IsMultiAccount, string MethedType, ref Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            getData(agCell1.Workbook, ref accNameDic);
            string accName = isMultiAccount ? "多账户" : curAccname;
            string message = string.Format("                    账户：{0}\r\n                    {1}关键词出价：将处理{2}行输入信息\r\n\r\n                    您确认执行此操作吗？", accName, MethedType, dataList.Count);
            countPerOperation = getCountPerOperation(dataList.Count, accNameDic);
            return message;
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose(), then lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(keywordBidOperateControl));
            this.imglistSort = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuSort = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ascToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.descToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelbottom = new System.Windows.Forms.Panel();
            this.btnBatchHistory = new NorraTor.Controls.ImgButton();
            this.btnUpdate = new NorraTor.Controls.ImgButton();
            this.lkReadFromExcel = new NorraTor.Controls.ImgButton();
            this.linkemptyBaidu = new NorraTor.Controls.ImgButton();
            this.agCell1 = new NorraTor.Controls.AGCell();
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.contextMenuSort.SuspendLayout();
            this.panelbottom.SuspendLayout();
            this.pnlprogressBar_baidu.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imglistSort
            // 
            this.imglistSort.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglistSort.ImageStream")));
            this.imglistSort.TransparentColor = System.Drawing.Color.Transparent;
            this.imglistSort.Images.SetKeyName(0, "排顺序上图标.png");
            this.imglistSort.Images.SetKeyName(1, "排序下图标.png");
            // 
            // contextMenuSort
            // 
            this.contextMenuSort.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ascToolStripMenuItem,
            this.descToolStripMenuItem});
            this.contextMenuSort.Name = "contextMenuSort";
            this.contextMenuSort.Size = new System.Drawing.Size(125, 48);
            this.contextMenuSort.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuSort_ItemClicked);
            // 
            // ascToolStripMenuItem
            // 
            this.ascToolStripMenuItem.Name = "ascToolStripMenuItem";
            this.ascToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ascToolStripMenuItem.Text = "升序排列";
            // 
            // descToolStripMenuItem
            // 
            this.descToolStripMenuItem.Name = "descToolStripMenuItem";
            this.descToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.descToolStripMenuItem.Text = "降序排列";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "请选择您的账户.png");
            // 
            // panelbottom
            // 
            this.panelbottom.BackColor = System.Drawing.Color.White;
            this.panelbottom.Controls.Add(this.btnBatchHistory);
            this.panelbottom.Controls.Add(this.btnUpdate);
            this.panelbottom.Controls.Add(this.lkReadFromExcel);
            this.panelbottom.Controls.Add(this.linkemptyBaidu);
            this.panelbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelbottom.Location = new System.Drawing.Point(0, 476);
            this.panelbottom.Name = "panelbottom";
            this.panelbottom.Size = new System.Drawing.Size(961, 38);
            this.panelbottom.TabIndex = 111;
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
            this.btnBatchHistory.TabIndex = 121;
            this.btnBatchHistory.Tag = "unit";
            this.btnBatchHistory.ThisControlSelected = false;
            this.btnBatchHistory.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnBatchHistory_ControlSelected);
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
            this.btnUpdate.Location = new System.Drawing.Point(852, 3);
            this.btnUpdate.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnUpdate.MainText = "更新出价";
            this.btnUpdate.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.MainTextPaddingLeft = 0;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(106, 26);
            this.btnUpdate.TabIndex = 120;
            this.btnUpdate.ThisControlSelected = false;
            this.btnUpdate.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnUpdate_ControlSelected);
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
            this.lkReadFromExcel.TabIndex = 119;
            this.lkReadFromExcel.ThisControlSelected = false;
            this.lkReadFromExcel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.lkReadFromExcel_Click);
            // 
            // linkemptyBaidu
            // 
            this.linkemptyBaidu.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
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
            this.linkemptyBaidu.TabIndex = 118;
            this.linkemptyBaidu.ThisControlSelected = false;
            this.linkemptyBaidu.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.linkempty_Rank_Click);
            // 
            // agCell1
            // 
            this.agCell1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agCell1.Location = new System.Drawing.Point(0, 0);
            this.agCell1.Name = "agCell1";
            this.agCell1.Size = new System.Drawing.Size(961, 476);
            this.agCell1.TabIndex = 112;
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
            this.pnlprogressBar_baidu.TabIndex = 114;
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
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(12, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 19);
            this.label4.TabIndex = 0;
            this.label4.Text = "数据操作中";
            // 
            // pnlCloseProgressPanel_Baidu
            // 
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
            this.btnViewResult.LeftImage = null;
            this.btnViewResult.LeftImage_Move = null;
            this.btnViewResult.LeftImage_Selected = null;
            this.btnViewResult.Location = new System.Drawing.Point(335, 175);
            this.btnViewResult.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnViewResult.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnViewResult.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnViewResult.MainText = "查看操作结果";
            this.btnViewResult.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewResult.MainTextPaddingLeft = 5;
            this.btnViewResult.Name = "btnViewResult";
            this.btnViewResult.Size = new System.Drawing.Size(106, 26);
            this.btnViewResult.TabIndex = 90;
            this.btnViewResult.ThisControlSelected = false;
            this.btnViewResult.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnViewResult_Click);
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
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlprogressBar_baidu);
            this.panel2.Controls.Add(this.agCell1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(961, 476);
            this.panel2.TabIndex = 115;
            // 
            // keywordBidOperate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelbottom);
            this.Name = "keywordBidOperate";
            this.Size = new System.Drawing.Size(961, 514);
            this.contextMenuSort.ResumeLayout(false);
            this.panelbottom.ResumeLayout(false);
            this.pnlprogressBar_baidu.ResumeLayout(false);
            this.pnlprogressBar_baidu.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * A WinForms user control for bulk adding, updating and deleting ad creatives that the user types
 * or loads into a spreadsheet grid (agCell1). A button handler locks the inputs and starts a
 * background thread running taskAdd, taskUpdate or taskDel. Each task follows the same path:
 * getMessage parses the grid into dataList and the per-media account maps, the user confirms
 * through Invoke, account data is loaded from the local database, existing creatives are
 * prefetched by ID, the source rows go to a history file, and then rows are sent in batches of
 * countPerOperation. Successful rows get their plan, unit and creative IDs resolved and are
 * written back to the local store, and endOperation restores the UI. The column layout depends on
 * the isMultiAccount and isIDStyle flags, so the header builders (getBaiduFomat, getBaiduFomatV2),
 * the column offsets in getData and the result table built by saveData2File must stay in step.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using NorraTor.RENTETIX;
using NorraTor.RENTETIX.Operate ;
using NorraTor.Controls ;
using NorraTor.Entity;
using NorraTor.DataViewer.DataViewer.BatchOperate;
using System.Data;
using System.Data.SqlClient;
using NorraTor.DataController;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.DataViewer.AccountTree;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

#endregion

namespace NorraTor.DataViewer.BatchOperate
{
    /// <summary>
    /// Works with members it inherits from BaseOperationControl, among them curAccname,
    /// countPerOperation, the failNum, errorNum and succeedNum counters, and AccTreeData. The
    /// worker thread and the UI thread share the fields below. The worker changes controls only
    /// through Invoke.
    /// </summary>
    public class CreativeOperateControl : BaseOperationControl
    {
        #region -- 成员变量 --
        /// <summary>
        /// The thread running the current add, update or delete task. Each button press replaces
        /// it. CloseThread and the progress panel's close handler abort it.
        /// </summary>
        private Thread workthread = null;
        /// <summary>
        /// Item key passed to the history writer and to LogCreativeOperate-related history calls as
        /// the grain of this page.
        /// </summary>
        string itemName = "creative";//Intention：意向  keyword：关键字
        /// <summary>
        /// Used as the worksheet name and as the title of the result dialog.
        /// </summary>
        string itemNameCN = "创意";//意向  关键词 创意
        /// <summary>
        /// Header labels of the current input layout. Its Length sets how many columns a file load
        /// reads and how wide a row is when results are copied back. Every layout toggle rebuilds
        /// it.
        /// </summary>
        string[] formatBaidu = null;
        /// <summary>
        /// Column widths parallel to formatBaidu, filled through the ref parameter of the header
        /// builders.
        /// </summary>
        double [] formatBaiduWidth=null;
        /// <summary>
        /// The rows parsed from the grid by getData. Every element is a CreativeInfo, which the
        /// casts in the task loops and in saveData2File rely on. Batches are slices of this list,
        /// so per-row results written during a batch are visible here.
        /// </summary>
        private List<OperateInfo> dataList = null;
        /// <summary>
        /// Confirmation or warning text. The worker thread sets it before the UI thread reads it in
        /// confirmOperate or in a prompt lambda.
        /// </summary>
        private string message = null;
        /// <summary>
        /// Set by the pause button. A task loop checks it only at the start of each batch, so the
        /// batch in flight still completes. clearResultValue and endOperation clear it.
        /// </summary>
        private bool pauseItem = false;
        /// <summary>
        /// Outcome of the confirmation dialogs. Invoke blocks until the dialog closes, so the
        /// worker reads the value only after the UI thread has set it.
        /// </summary>
        private bool doOperate = false;
        /// <summary>
        /// The API client most recently taken from AGAPICache. Prefetch and ID resolution both
        /// reuse this one field.
        /// </summary>
        private NorraTor.RENTETIX.AGAPI agAPI = null;
        #endregion

        #region -- 属性 --
        /// <summary>
        /// When true, the grid carries two leading columns, media and account, and every other
        /// column shifts right by two. Setting the property does not touch the grid;
        /// checkBox_MultiAccount_CheckedChanged does that.
        /// </summary>
        private bool isMultiAccount = false;
        /// <summary>
        /// Callers must also call checkBox_MultiAccount_CheckedChanged after changing this, so that
        /// the grid columns match the flag.
        /// </summary>
        public bool IsMultiAccount
        {
            get { return isMultiAccount; }
            set { isMultiAccount = value; }
        }
        /// <summary>
        /// Only null-checked in endOperation.
        /// </summary>
        private AccountTreeView _accountTree = null;
        public AccountTreeView AccountTree
        {
            set { _accountTree = value; }
            get { return _accountTree; }
        }

        /// <summary>
        /// When true, update and delete are disabled, AddCreative receives true, and Summerize
        /// prints the end-of-run totals.
        /// </summary>
        private bool isConfigChecked = false;
        public bool IsConfigChecked
        {
            set
            {
                isConfigChecked = value; 
                // Config mode allows only add, so the other two actions are turned off together.
                btnUpdate.Enabled = btnDel.Enabled = !value;
            }
            get { return isConfigChecked; }
        }

        /// <summary>
        /// When true, rows identify creatives by an ID column instead of by plan and unit names.
        /// The grid is reshaped by checkBox_IsUpdateStyle_CheckedChanged.
        /// </summary>
        private bool isIDStyle = false;
        public bool IsIDStyle
        {
            set
            {
                isIDStyle = value;
                // Adding needs plan and unit names, so add is turned off in ID style.
                btnAdd.Enabled = !isIDStyle;
            }
            get { return isIDStyle; }
        }

        private int ideamediumIndex = -2;//PM筛选中所选中媒体
        public int MediumIndex
        {
            set { ideamediumIndex = value; }
            get { return ideamediumIndex; }
        }
        /// <summary>
        /// Read by the history button. A value of 0 together with no chosen account makes the
        /// history dialog select all.
        /// </summary>
        private int curSE = -1;
        public int SE
        {
            set { curSE = value; }
            get { return curSE; }
        }
        /// <summary>
        /// The media ID given to every row in single-account mode, and the media passed to the
        /// history record.
        /// </summary>
        private int curMediaId = 0;
        public int CurMediaId
        {
            set { curMediaId = value; }
            get { return curMediaId; }
        }
        #endregion

        #region -- 构造函数 --

        /// <summary>
        /// Builds the designer controls only. Init must run afterwards to name the sheet and lay
        /// out the header.
        /// </summary>
        public CreativeOperateControl()
        {
            InitializeComponent();
        }

        #endregion

        
        #region -- 方法 --
        /// <summary>
        /// A placeholder panel, so WorkThreadDone_pageBaidu can toggle Enabled before a caller
        /// supplies the real operation panel through OprPanel.
        /// </summary>
        private Panel oprPanel = new Panel();
        public Panel OprPanel { set { oprPanel = value; } }

        /// <summary>
        /// Sets up the first worksheet while holding the workbook lock, then builds the input
        /// header through initItemFormat once the lock is released.
        /// </summary>
        public void Init()
        {
            try
            {
                agCell1.Workbook.GetLock();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Name = "创意";
                // The "@" number format makes every cell text, so long numeric IDs typed into the
                // grid keep all their digits.
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.NumberFormat = "@";
            }
            catch (Exception ex)
            {
                CLLog.Error("执行批量操作页面初始化时发生错误！", ex);
            }
            finally { agCell1.Workbook.ReleaseLock(); }
            initItemFormat();
        }

        /// <summary>
        /// Stops a running task from outside, for example when the hosting page closes.
        /// </summary>
        public void CloseThread()
        {
            if (workthread!=null)
            {
                workthread.Abort();
            }
        }  

        #region -- 页面按钮 --
        /// <summary>
        /// Loads a file into the grid, passing 0 and the current header count so that the load fits
        /// the active layout.
        /// </summary>
        private void lkReadFromExcel_Click(object sender)
        {
            agCell1.OpenFile(0, formatBaidu.Length);
        }

        /// <summary>
        /// The button has two roles that depend on its text. After a run it shows the results and
        /// reloads the rows that did not succeed. During a run it pauses.
        /// </summary>
        private void btnViewResult_Click(object sender)
        {
            if (btnViewResult.MainText == "查看操作结果")
            {
                // The result table is built from dataList before the panel handler runs, because
                // that handler aborts the worker and re-enables the inputs.
                DataTable result = saveData2File();
                pnlCloseProgressPanel_Baidu_Click(null, null);

                int removeIndex = -1;
                // The V2 layout always includes the creative ID column, to match the table from
                // saveData2File. In non-ID style, removeIndex points at that column (2 with
                // multi-account, 0 without) so it can be dropped before the rows return to the
                // input grid.
                formatBaidu = getBaiduFomatV2(true, ref formatBaiduWidth, ref removeIndex);
                FrmViewResult frm = new FrmViewResult(itemNameCN, formatBaidu, formatBaiduWidth, txtInfo.Text, result);
                frm.ProtectWorkBook();
                // Restores the input layout, which has no result columns, before the dialog opens,
                // so the copy loop below uses the input column count.
                formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    #region
                    try
                    {
                        agCell1.Workbook.GetLock();
                        frm.WorkBookData.GetLock();

                        // The result sheet is protected, so it is unprotected just long enough to
                        // delete the ID column.
                        frm.WorkBookData.ActiveWorkbook.ActiveWorksheet.Unprotect(null);
                        if (removeIndex > -1)
                        {
                            frm.WorkBookData.ActiveWorkbook.ActiveWorksheet.Cells[0, removeIndex].EntireColumn.Delete();
                        }
                        frm.WorkBookData.ActiveWorkbook.ActiveWorksheet.Protect(null);

                        // The input grid is cleared and refilled only with the header row and the
                        // rows that did not succeed, so the user can correct and resend them.
                        agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.Clear();
                        int iResultRow = 0;

                        for (int i = 0; i <= frm.WorkBookData.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount - 1; i++)
                        {
                            // Reads the input columns plus three more: custom, result and detail.
                            // Example: single-account, non-ID input has 12 columns, so the range
                            // covers columns 0 to 14 and the result text sits at column 13.
                            var range = frm.WorkBookData.ActiveWorkbook.ActiveWorksheet.Cells[i, 0, i, formatBaidu.Length + 2];

                            // Row 0 is the header and is always copied. A data row whose result
                            // column reads "成功" (success) is dropped.
                            if (i > 0 && range[0, formatBaidu.Length+1].Text == "成功")
                            {
                                continue;
                            }

                            for (int j = 0; j <= formatBaidu.Length + 2; j++)
                            {
                                // Cells without a value are skipped. Because the grid was just
                                // cleared, they stay empty.
                                if (range[0, j].Value == null)
                                {
                                    continue;
                                }
                                agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[iResultRow, j].Value = range[0, j].Value;
                                // Fill and border styling is copied only for the header row.
                                // Column widths are copied for every cell.
                                if (i == 0)
                                {
                                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[iResultRow, j].Interior.Color = range[0, j].Interior.Color;
                                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[iResultRow, j].Borders.LineStyle = range[0, j].Borders.LineStyle;
                                    agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[iResultRow, j].Borders.Color = range[0, j].Borders.Color;
                                }
                                agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[iResultRow, j].EntireColumn.ColumnWidth = range[0, j].EntireColumn.ColumnWidth;
                            }
                            iResultRow++;
                        }
                        // Applies the grid's filter dropdowns to the rebuilt sheet.
                        agCell1.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.AutoFilter();
                    }
                    finally
                    {
                        agCell1.Workbook.ReleaseLock();
                        frm.WorkBookData.ReleaseLock();
                    }
                    #endregion
                }
            }
            else if (btnViewResult.MainText == "暂停")
            {
                // The task loop sees this flag before its next batch and stops there.
                pauseItem = true;
            }
        }

        /// <summary>
        /// Opens the default-settings dialog modally. When the control has a parent form, that form
        /// owns the dialog.
        /// </summary>
        private void linkBaiduDefaultSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmDefaultSettings frm = new FrmDefaultSettings();
            if (ParentForm != null)
            {
                ParentForm.AddOwnedForm(frm);
            }
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
        }

        /// <summary>
        /// Refuses to start on an empty grid. Otherwise it locks the inputs first, so the user
        /// cannot edit the grid while the worker reads it, and then starts taskAdd.
        /// </summary>
        private void btnAdd_ControlSelected(object sender)
        {
            if (agCell1.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
            }
            else
            {
                WorkThreadDone_pageBaidu(false);
                workthread = new Thread(taskAdd);
                // As a background thread, it does not keep the process alive when the application
                // exits. The apartment state is set before Start, since it cannot change
                // afterwards.
                workthread.IsBackground = true;
                workthread.SetApartmentState(ApartmentState.STA);
                workthread.Start();
            }
        }

        /// <summary>
        /// Same start sequence as add, running taskUpdate.
        /// </summary>
        private void btnUpdate_ControlSelected(object sender)
        {
            if (agCell1.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");
            }
            else
            {
                WorkThreadDone_pageBaidu(false);
                workthread = new Thread(taskUpdate);
                workthread.IsBackground = true;
                workthread.SetApartmentState(ApartmentState.STA);
                workthread.Start();
            }
        }

        /// <summary>
        /// Same start sequence as add, running taskDel.
        /// </summary>
        private void btnDel_Click(object sender)
        {
            if (agCell1.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入信息！", "提示");

            }
            else
            {
                WorkThreadDone_pageBaidu(false);
                workthread = new Thread(taskDel);
                workthread.IsBackground = true;
                workthread.SetApartmentState(ApartmentState.STA);
                workthread.Start();
            }
        }

        /// <summary>
        /// Clears the grid only after the user confirms the prompt.
        /// </summary>
        private void linkempty_Rank_Click(object sender)
        {
            DialogResult d = InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否");
            if (d == DialogResult.OK) { agCell1.EmptyWorkbookView(0); }
        }

        /// <summary>
        /// Closes the progress panel. It aborts the worker if one exists, hides the panel, resets
        /// the button to its result role and re-enables the inputs. btnViewResult also calls it.
        /// </summary>
        private void pnlCloseProgressPanel_Baidu_Click(object sender, EventArgs e)
        {
            if (workthread != null)
            {
                try
                {
                    // Any exception from aborting is swallowed, so closing the panel always
                    // reaches the UI reset below.
                    workthread.Abort();
                }
                catch { }
            }
            pnlprogressBar_baidu.Visible = false;
            pnlCloseProgressPanel_Baidu.Visible = false;
            btnViewResult.MainText = "查看操作结果";
            WorkThreadDone_pageBaidu(true);
        }

        #region-----选择项设置Excel的表头样式
        /// <summary>
        /// Adds or removes the two leading columns, media and account, to match isMultiAccount,
        /// then rebuilds formatBaidu. Each call adds or deletes exactly two columns, so it expects
        /// the grid to be in the opposite layout when called.
        /// </summary>
        public void checkBox_MultiAccount_CheckedChanged()
        {
            agCell1.Workbook.GetLock();//获取锁
            if (isMultiAccount)
            {
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                // The account column is inserted first. The media column inserted next pushes it
                // to index 1, which gives the order getData reads: media at 0 and account at 1.
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "账户";
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20;
                // Header fill and border colours match those set by the other header builders.
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Interior.Color = System.Drawing.Color.FromArgb(0xE1, 0xE1, 0xE1);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.LineStyle = SpreadsheetGear.LineStyle.Continuous;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.Color = System.Drawing.Color.FromArgb(0x96, 0x96, 0x96);
                // The paired AutoFilter calls around each column edit bracket the insert, as in
                // the ID-style toggle.
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();

                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Insert();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Value = "媒体";
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.ColumnWidth = 20;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Interior.Color = System.Drawing.Color.FromArgb(0xE1, 0xE1, 0xE1);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.LineStyle = SpreadsheetGear.LineStyle.Continuous;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].Borders.Color = System.Drawing.Color.FromArgb(0x96, 0x96, 0x96);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
            }
            else
            {
                // Deleting column 0 twice removes media and then account, the former column 1
                // having shifted to index 0.
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Delete();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireColumn.Delete();
            }
            agCell1.Workbook.ReleaseLock();//释放锁
            formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
        }
        /// <summary>
        /// Switches between the name layout (plan, unit, title, ...) and the ID layout (creative
        /// ID, title, ...) at offset iFormat, which is 2 when media and account lead. Example in
        /// single-account mode: 计划, 单元, 创意标题 becomes 创意ID, 创意标题 after two deletes and one insert.
        /// </summary>
        public void checkBox_IsUpdateStyle_CheckedChanged()
        {
            agCell1.Workbook.GetLock();//获取锁
            int iFormat = 0;
            if (isIDStyle)
            {
                iFormat = isMultiAccount ? 2 : 0;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                // Deleting twice at the same index removes plan and then unit, the unit column
                // having shifted left.
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, iFormat].EntireColumn.Delete();//去掉planid和unitid列
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, iFormat].EntireColumn.Delete();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, iFormat].EntireColumn.Insert();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, iFormat].Value = "创意ID";
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, iFormat].EntireColumn.ColumnWidth = 12;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, iFormat].Interior.Color = System.Drawing.Color.FromArgb(0xE1, 0xE1, 0xE1);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, iFormat].Borders.LineStyle = SpreadsheetGear.LineStyle.Continuous;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, iFormat].Borders.Color = System.Drawing.Color.FromArgb(0x96, 0x96, 0x96);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
            }
            else
            {
                // The reverse example: 创意ID, 创意标题 becomes 创意ID, 计划, 单元, 创意标题 after the two
                // inserts. Deleting the ID column then leaves 计划, 单元, 创意标题.
                iFormat = isMultiAccount ? 2 : 0;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 1 + iFormat].EntireColumn.Insert();//增加planid和unitid列
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 1 + iFormat].Value = "计划";
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 1 + iFormat].EntireColumn.ColumnWidth = 12;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 1 + iFormat].Interior.Color = System.Drawing.Color.FromArgb(0xE1, 0xE1, 0xE1);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 1 + iFormat].Borders.LineStyle = SpreadsheetGear.LineStyle.Continuous;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 1 + iFormat].Borders.Color = System.Drawing.Color.FromArgb(0x96, 0x96, 0x96);

                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 2 + iFormat].EntireColumn.Insert();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 2 + iFormat].Value = "单元";
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 2 + iFormat].EntireColumn.ColumnWidth = 12;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 2 + iFormat].Interior.Color = System.Drawing.Color.FromArgb(0xE1, 0xE1, 0xE1);
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 2 + iFormat].Borders.LineStyle = SpreadsheetGear.LineStyle.Continuous;
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, 2 + iFormat].Borders.Color = System.Drawing.Color.FromArgb(0x96, 0x96, 0x96);

                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[0, iFormat].EntireColumn.Delete();
                agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
            }
            agCell1.Workbook.ReleaseLock();//释放锁
            // Rebuilds the header arrays so that their length matches the reshaped grid.
            formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
        }
        #endregion

        #endregion

        /// <summary>
        /// One handler serves both menu items and picks the direction from the clicked item's text.
        /// </summary>
        private void contextMenuSort_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            agCell1.SortData(e.ClickedItem.Text == "升序排列");
        }

        #endregion

        #region --开始操作 --

        #region -- taskAdd 百度 --

        /// <summary>
        /// Batch size for every task. It reads the app setting "creativecount" when present and
        /// falls back to 500.
        /// </summary>
        protected override int getCountPerOperation(int allDataCount, 
            System.Collections.Generic.Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            string[] strArrKeys = ConfigurationSettings.AppSettings.AllKeys;
            int result = 500;
            if (strArrKeys != null && strArrKeys.Contains("creativecount"))
            {
                var str = ConfigurationSettings.AppSettings["creativecount"];
                // A non-numeric value makes TryParse leave 0, which the check below replaces with
                // 500. Example: "abc" gives 0 and then 500, "-5" gives 500, and "200" gives 200.
                int.TryParse(str, out result);
                CLLog.Error("creativecount:" + str);
            }
            if (result <= 0)
                result = 500;

            return result;
        }

        #region -- 获取工作簿指定内容 --

        /// <summary>
        /// Builds an in-memory table keyed on plan, unit, title and both description lines, with
        /// media name and account added in multi-account mode. getData uses it to drop repeated
        /// name-style rows.
        /// </summary>
        private DataTable CreateTable()
        {
            var table = new DataTable();
            if (isMultiAccount)
            {
                table.Columns.Add("medianame" , typeof(string ));
                table.Columns.Add("accname" ,  typeof(string ));
            }
            table.Columns.Add("des1" ,  typeof(string ));
            table.Columns.Add("des2" , typeof(string ));
            table.Columns.Add("des3" , typeof(string ));
            table.Columns.Add("des4" , typeof(string ));
            table.Columns.Add("des5" , typeof(string ));

            if(isMultiAccount)
            {
                // A composite primary key lets Rows.Find look up an entire row in one call.
                table.PrimaryKey  = new[]{table.Columns["medianame"] , table.Columns["accname"],
                    table.Columns["des1"] , 
                    table.Columns["des2"], 
                    table.Columns["des3"] , 
                    table.Columns["des4"], 
                    table.Columns["des5"] };
            }
            else
            {
                table.PrimaryKey = new[]
                {
                    table.Columns["des1"],
                    table.Columns["des2"],
                    table.Columns["des3"],
                    table.Columns["des4"],
                    table.Columns["des5"]
                };
            }
            // With case sensitivity on, rows whose text differs only in letter case count as
            // different and are both kept.
            table.CaseSensitive = true;
            return table; 
        }

        /// <summary>
        /// Rebuilds dataList, accNameDownTimeMap and the caller's accNameDic from grid rows 1 to
        /// UsedRange.RowCount-1, with row 0 as the header. It runs on the worker thread through
        /// getMessage and holds the workbook lock for the whole pass.
        /// </summary>
        private void getData(
            SpreadsheetGear.Windows.Forms.WorkbookView wbv,
            ref Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            #region
            string destinationUrl = null, displayUrl = null, mob_destinationUrl = null, mob_displayUrl = null, deepLink = null;
            accNameDic = new Dictionary<int, Dictionary<string, string>>();
            // Spaces, tabs and line breaks are stripped from both ends of each cell, which removes
            // the line breaks a pasted multi-line cell can carry.
            char[] trimcharArr = { ' ', '\r', '\n', '\t' };
            // A second duplicate check, by key string. Rows that match an earlier key are kept in
            // dataList but marked ignored.
            Dictionary<string, string> reptDic = new Dictionary<string, string>();
            dataList = new List<OperateInfo>();
            accNameDownTimeMap = new Dictionary<int, Dictionary<string, DateTime>>();

            GC.Collect();

            wbv.GetLock();//获取锁
            int RowCount = wbv.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount;
            int iFormat = 0;
            // With multi-account on, columns 0 and 1 hold media and account, so all creative
            // fields start at column 2.
            iFormat = isMultiAccount ? 2 : 0;
            var table = CreateTable();

            for (int i = 1; i < RowCount; i++)
            {
                CreativeInfo info = new CreativeInfo();
                if (IsIDStyle)
                {
                    // In single-account mode every row belongs to the account currently selected
                    // on the page.
                    info.AccName = (isMultiAccount ? wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, 1].Text.Trim() : curAccname).Trim(trimcharArr);
                    info.ID = Common.Function.GetFilterContainIdString(wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat].Text.Trim(trimcharArr));
                    
                    info.Name = Common.Function.FullToHalfangle(wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 1].Text.Trim(trimcharArr));
                    info.Description1 = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 2].Text.Trim(trimcharArr);
                    info.Description2 = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 3].Text.Trim(trimcharArr);

                    info.PlanName = Function.CLFunction.RemoveSpecialChars(specialList, info.PlanName);
                    info.UnitName = Function.CLFunction.RemoveSpecialChars(specialList, info.UnitName);
                    info.Name = Function.CLFunction.RemoveSpecialChars(specialList, info.Name);
                    info.Description1 = Function.CLFunction.RemoveSpecialChars(specialList, info.Description1);
                    info.Description2 = Function.CLFunction.RemoveSpecialChars(specialList, info.Description2);

                    // ID-layout offsets: ID +0, title +1, descriptions +2 and +3, PC URLs +4 and
                    // +5, mobile URLs +6 and +7, status +8, device +9, deeplink +10. These match
                    // the order getBaiduFomat(false) gives in ID style.
                    destinationUrl = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 4].Text.Trim(trimcharArr);
                    displayUrl = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 5].Text.Trim(trimcharArr);
                    mob_destinationUrl = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i,iFormat + 6].Text.Trim(trimcharArr);
                    mob_displayUrl = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 7].Text.Trim(trimcharArr);
                    info.Pause = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 8].Text.Trim(trimcharArr);
                    info.DevicePreference =
                        wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 9].Text.Trim(trimcharArr);
                    deepLink = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 10].Text.Trim(trimcharArr);
                }
                else
                {
                    info.AccName = (isMultiAccount ? wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, 1].Text.Trim() : curAccname).Trim(trimcharArr);
                    // Name-layout offsets: plan +0, unit +1, title +2, descriptions +3 and +4, PC
                    // URLs +5 and +6, mobile URLs +7 and +8, status +9, device +10, deeplink +11.
                    info.PlanName = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat].Text.Trim(trimcharArr);
                    info.UnitName = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat+1].Text.Trim(trimcharArr);
                    info.Name = Common.Function.FullToHalfangle(wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 2].Text.Trim(trimcharArr));
                    info.Description1 = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 3].Text.Trim(trimcharArr);
                    info.Description2 = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 4].Text.Trim(trimcharArr);

                    info.PlanName = Function.CLFunction.RemoveSpecialChars(specialList, info.PlanName);
                    info.UnitName = Function.CLFunction.RemoveSpecialChars(specialList, info.UnitName);
                    info.Name = Function.CLFunction.RemoveSpecialChars(specialList, info.Name);
                    info.Description1 = Function.CLFunction.RemoveSpecialChars(specialList, info.Description1);
                    info.Description2 = Function.CLFunction.RemoveSpecialChars(specialList, info.Description2);

                    destinationUrl = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 5].Text.Trim(trimcharArr);
                    displayUrl = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 6].Text.Trim(trimcharArr);
                    mob_destinationUrl = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat +7].Text.Trim(trimcharArr);
                    mob_displayUrl = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 8].Text.Trim(trimcharArr);
                    info.Pause = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 9].Text.Trim(trimcharArr);
                    info.DevicePreference =
                        wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 10].Text.Trim(trimcharArr);
                    deepLink = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, iFormat + 11].Text.Trim(trimcharArr);
                    // A row whose plan, unit, title and descriptions repeat an earlier row is
                    // skipped with continue. It never enters dataList or the account maps, so it
                    // will not appear in the results. URLs are not part of this key.
                    if (!isMultiAccount)
                    {
                        var dbrow = table.Rows.Find(new object[]{
                            info.PlanName,
                            info.UnitName,
                            info.Name ,
                            info.Description1 ,
                            info.Description2
                        });
                        if (dbrow != null)
                        {
                            continue;
                        }
                        var newrow = table.NewRow();
                        newrow["des1"] = info.PlanName;
                        newrow["des2"] = info.UnitName;
                        newrow["des3"] = info.Name;
                        newrow["des4"] = info.Description1;
                        newrow["des5"] = info.Description2;

                        table.Rows.Add(newrow);
                    }
                    else
                    {
                        // The multi-account key also includes the raw media-name cell and the
                        // account, so equal text under different accounts is kept.
                        var dbrow = table.Rows.Find(new object[]{
                            wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Text.Trim(),
                            info.AccName,
                            info.PlanName,
                            info.UnitName,
                            info.Name ,
                            info.Description1 ,
                            info.Description2
                        });
                        if (dbrow != null)
                        {
                            continue;
                        }
                        var newrow = table.NewRow();
                        newrow["medianame"] = wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Text.Trim();
                        newrow["accname"] = info.AccName;
                        newrow["des1"] = info.PlanName;
                        newrow["des2"] = info.UnitName;
                        newrow["des3"] = info.Name;
                        newrow["des4"] = info.Description1;
                        newrow["des5"] = info.Description2;

                        table.Rows.Add(newrow);
                    }
                }
                info.DestinationUrl = TrimURL(destinationUrl);
                info.DisplayUrl = TrimURL(displayUrl);
                info.MobileDestinationUrl = TrimURL(mob_destinationUrl);
                info.MobileDisplayUrl = TrimURL(mob_displayUrl);
                info.DeepLink = deepLink;

                // The grid row index, with the header at 0, so the first data row is 1.
                info.LineNum = i;

                if (isMultiAccount == false)
                {
                    info.MediaID = curMediaId;
                }
                else
                {
                    // In multi-account mode the media ID comes from the media-name text in column
                    // 0.
                    info.MediaID = CLFunction.GetMediaId(wbv.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Text.Trim());
                }
                // A row without an account is marked ignored with a prompt to fill one in, but it
                // is still added to dataList and to the maps under an empty account name.
                if (string.IsNullOrEmpty(info.AccName))
                {
                    info.OperateResult = "忽略";
                    info.OperateMsg = "请填写搜索引擎账户";
                }
                else
                {
                    string key = string.Empty;
                    if (IsIDStyle)
                    {
                        // ID-style key. Example: media 1, account "a", ID "123" gives "1_a_123",
                        // and a second such row is marked 忽略 with the repeated-creative message.
                        key = info.MediaID + "_" + info.AccName + "_" + info.ID;
                    }
                    else
                    {
                        key = info.MediaID + "_" + info.AccName + "_" + info.PlanName + "_" + info.UnitName + "_" + info.Name + "_" + info.Description1
                        + "_" + info.Description2 + "_" + info.DestinationUrl + "_" + info.DisplayUrl;
                    }
                    if (reptDic.ContainsKey(key))
                    {
                        info.OperateResult = "忽略";
                        info.OperateMsg = "重复的创意";
                    }
                    else
                    {
                        reptDic.Add(key, key);
                    }
                }

                // Every row that passed the table check is appended, ignored rows included, so the
                // result view shows each of them.
                dataList.Add(info);
                // Each media and account pair starts at DateTime.MinValue. saveDataToCache skips
                // the ID prefetch for an account whose entry still holds MinValue.
                if (!accNameDownTimeMap.ContainsKey(info.MediaID))
                {
                    accNameDownTimeMap.Add(info.MediaID, new Dictionary<string, DateTime>());
                }
                if (!accNameDownTimeMap[info.MediaID].ContainsKey(info.AccName))
                {
                    accNameDownTimeMap[info.MediaID].Add(info.AccName, DateTime.MinValue);
                }
                // Media ID mapped to the set of account names. The value simply repeats the key.
                // InitDataFromDB and getCountPerOperation receive this map.
                if (!accNameDic.ContainsKey(info.MediaID))
                {
                    accNameDic.Add(info.MediaID, new Dictionary<string, string>());
                }
                if (!accNameDic[info.MediaID].ContainsKey(info.AccName))
                {
                    accNameDic[info.MediaID].Add(info.AccName, info.AccName);
                }


            }

            wbv.ReleaseLock();
            #endregion
        }
        #endregion

        #region -- GetJingtaiData --

        /// <summary>
        /// Media ID mapped to account name and a timestamp. getData fills it, checkAccNamesList and
        /// saveDataToCache read it.
        /// </summary>
        private Dictionary<int, Dictionary<string, DateTime>> accNameDownTimeMap = new Dictionary<int, Dictionary<string, DateTime>>();

        /// <summary>
        /// Clears AccTreeData's per-account dictionary, then loads unit-level data for every
        /// account named in the grid. Progress lines are appended to txtInfo through Invoke because
        /// this runs on the worker thread.
        /// </summary>
        private void InitDataFromDB(
            Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            AccTreeData.DelDataToDic();

            foreach (int mediaId in accNameDic.Keys)
            {
                foreach (string accname in accNameDic[mediaId].Keys)
                {
                    this.Invoke(new Action<TextBox, string>(OutputLog), txtInfo, string.Format("初始化账户“{0}”信息……\r\n", accname));
                    AccTreeData.InitDataFromDB(mediaId, accname, (int)Enum_NodeType.K_Unit);
                }
            }
        }

        /// <summary>
        /// Returns a warning text built from the account map. The update and delete tasks stop
        /// unless the user chooses to continue when the text is non-empty.
        /// </summary>
        private string checkAccNamesList()
        {
            NorraTor.DataController.BatchOperate b = new NorraTor.DataController.BatchOperate();
            return b.CheckAccNamesList(accNameDownTimeMap);
        }

        #endregion
        /// <summary>
        /// 将创意按账户data_dic
        /// 获取所在计划、单元，进行缓存
        /// 获取下载时间
        /// </summary>
        private void saveDataToCache()
        {
            #region
            // Prefetch pass. For each loaded account it resolves creative IDs from plan, unit and
            // title, then requests those creatives from the API in chunks. Plan and unit caches
            // are loaded for the account and cleared when it is done.
            this.Invoke ((Action<TextBox, string >)OutputLog, txtInfo, string .Format ("开始预检所有创意……\r\n"));
            //按账户 输入创意
            var dic_acc_set =new Dictionary <string ,  Dictionary<string , long  >>();
            // Passed unchanged to each database lookup in GetIdeaIdByUnitId.
            var tableNamesDic = new Dictionary<int, string>();
            var dic_form2ID = new Dictionary<CreativeInfo, int>();
            //ID去重
            List <long > ids  =new List <long> ();
            // ids collects the creative IDs found for one account. uniqueIds holds the IDs of the
            // request being filled, so no request contains the same ID twice.
            HashSet <long> uniqueIds =new HashSet <long>();
            foreach (int key in accNameDownTimeMap.Keys)
            {
                // The per-request ID limit depends on the media, so it is read once per media ID.
                var limitcount = Common.Function.GetLimitCount(key, (int)Enum_NodeType.V_CreativeSet);
                foreach (string curAccname in accNameDownTimeMap[key].Keys )
                {
                    // Accounts that InitDataFromDB did not load into the account tree are skipped.
                    if (!AccTreeData.AccountTreeData.ContainsKey(key) || !AccTreeData.AccountTreeData[key].ContainsKey(curAccname))
                        continue;

                    // Plan and unit data must be loaded before GetIdeaIdByUnitId asks BatchOperate
                    // for plan and unit IDs by name.
                    AccTreeData.DBToPlanDataByAccount(key , curAccname);
                    AccTreeData.DBToUnitDataByAccount(key, curAccname);
                    if (accNameDownTimeMap[key][curAccname] == DateTime.MinValue)
                        continue;
                    this.Invoke((Action<TextBox, string>)OutputLog, txtInfo, string.Format("开始预检账户“{0}”中的创意……\r\n", curAccname));
                    NorraTor.DataController.BatchOperate batchoperate = new NorraTor.DataController.BatchOperate();
                    batchoperate.CurName = curAccname;
                    int accid = AGAPICache.GetAccID(key, curAccname);                  
                    // Visits every row of dataList with this account's ID, and adds each positive
                    // creative ID found to ids.
                    foreach (CreativeInfo creative in dataList)
                    {
                        #region---- 得到计划id, 单元id
                        if (!dic_form2ID.ContainsKey(creative))
                        {
                            dic_form2ID.Add(creative, accid);
                        }
                        //根据计划名、单元名、创意标题、描述1 查找数据库
                        GetIdeaIdByUnitId(creative.MediaID, accid, creative, ids, dic_acc_set, tableNamesDic, batchoperate);
                        #endregion
                    }
                    // The per-unit title maps are cleared so the next account queries its own
                    // units.
                    dic_acc_set.Clear();
                    agAPI = AGAPICache.GetAPIPro(key, curAccname);
                    if (agAPI != null)
                    {
                        int total = ids.Count;
                        int num = 0;
                        int size = 600;
                        // Chunks of 600. Example: 1300 IDs give 2 + 1 = 3 sections, covering rows
                        // 0–600, 600–1200 and 1200–1300.
                        int sectionCount = total / size + (total % size == 0 ? 0 : 1);
                        for (int index = 0; index < sectionCount; index++)
                        {
                            try
                            {
                                int startRow = size * index;
                                int endRow = Math.Min(size * (index + 1), total);
                                List<long> dataLs = getPerOperateData(ids, startRow, endRow);
                                if (dataLs != null && dataLs.Count > 0)
                                {
                                    foreach (var item in dataLs)
                                    {
                                        uniqueIds.Add(item);
                                        // A request goes out each time the set reaches limitcount,
                                        // followed by a pause. Example: limit 100 with 250 unique
                                        // IDs gives two full requests, and the leftover 50 go out
                                        // after the loop.
                                        if (uniqueIds.Count == limitcount)
                                        {
                                            // The return value is not used here.
                                            agAPI.clService.GetCreativeByCreativeId(uniqueIds.ToArray());
                                            Thread.Sleep(Function.CLNetWork.DefaultWebSleepSecond);
                                            uniqueIds.Clear();;
                                        }
                                    }
                                    if (uniqueIds.Count > 0)
                                    {
                                        agAPI.clService.GetCreativeByCreativeId(uniqueIds.ToArray());
                                        Thread.Sleep(Function.CLNetWork.DefaultWebSleepSecond);
                                        uniqueIds.Clear();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failing section is logged, and the remaining sections still
                                // run.
                                CLLog.Error("saveDataToCache error.", ex);
                            }
                        }
                    }
                    // The ID list is emptied so the next account starts fresh.
                    ids.Clear();
                    AccTreeData.ClearPlanCache(key,curAccname);
                    AccTreeData.ClearUnitCache(key, curAccname);
                    this.Invoke((Action<TextBox, string>)OutputLog, txtInfo, string.Format("账户“{0}”中的创意预检完成！\r\n", curAccname));
                }
            }
            this.Invoke((Action<TextBox, string>)OutputLog, txtInfo, "所有创意预检完成！\r\n");
            #endregion
        }

        /// <summary>
        /// 根据计划名、单元名、创意标题、描述1 查找数据库
        /// </summary>
        /// <param name="creative"></param>
        /// <param name="ids"></param>
        /// <param name="ideaDic"></param>
        /// <param name="tableNamesDic"></param>
        /// <param name="batchoperate"></param>
        private void GetIdeaIdByUnitId(int mediaId, int accid, CreativeInfo creative, List<long> ids, Dictionary<string, Dictionary<string, long>> ideaDic, Dictionary<int, string> tableNamesDic, NorraTor.DataController.BatchOperate batchoperate)
        {
            #region
            // Looks up creative IDs by unit and title. The first time a unit is seen it queries
            // the database once and caches a title-to-ID map under "planId_unitId". Later
            // creatives in the same unit read the cache. Each positive ID is added to ids once.
            long planId = -1, unitId = -1, ideaId = -1;
            string unitKey = null;
            string ideaKey = null;
            Dictionary<string, long> ideaName_id = new Dictionary<string, long>();
            #region---- 得到计划id, 单元id
            // long.TryParse sets 0 when the text does not parse, so the -1 starting value is
            // replaced and an unknown plan or unit gives a key such as "0_0".
            long.TryParse(batchoperate.GetPlanID(mediaId,creative.PlanName), out planId);
            long.TryParse(batchoperate.GetUnitID(mediaId, creative.PlanName, creative.UnitName), out unitId);
            #endregion
            // Example: plan 11 and unit 22 give "11_22".
            unitKey = planId + "_" + unitId ;
            if (ideaDic.ContainsKey (unitKey )) 
            {
                if (ideaDic[unitKey].ContainsKey(creative.Name ))
                {
                    #region--只有新建情况下就会存在这种情况
                    ideaId = ideaDic[unitKey][creative.Name];
                    #endregion
                } 
            }
            else
            {
                // When the query returns null, nothing is cached, so the next creative in the same
                // unit queries again.
                DataTable dt =batchoperate.GetIdeaIdByUnitId(accid, planId, unitId,tableNamesDic);
                if (dt != null)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        // des3 holds the title and src3 the ID. When titles repeat within a unit,
                        // the first row wins.
                        ideaKey = item["des3"].ToString();
                        if (!ideaName_id.ContainsKey(ideaKey))
                        {
                            long.TryParse(item["src3"].ToString(), out ideaId);
                            ideaName_id.Add(ideaKey, ideaId);
                        }
                    }
                    // The map is stored only when the query returns a table. The lookup below
                    // checks that the key is present first.
                    ideaDic.Add(unitKey, ideaName_id);
                }
                if (ideaDic.ContainsKey(unitKey) && ideaDic[unitKey].ContainsKey(creative.Name))
                {
                    #region--只有新建情况下就会存在这种情况
                    ideaId = ideaDic[unitKey][creative.Name];
                    #endregion
                } 
                
            }
            // Only positive IDs are collected, and List.Contains keeps each ID once.
            if(ideaId >0)
            {
                if(!ids.Contains(ideaId))
                    ids.Add(ideaId);
            }
            #endregion
        }

        /// <summary>
        /// 将界面操作结果转换成DataTable,作为保存的数据
        /// </summary>
        /// <returns>保存的数据</returns>
        private DataTable saveData2File()
        {
            DataTable dt = initDataTable();
            List<string> rowValues = new List<string>();
            // Builds one DataRow per dataList entry. The column order matches initDataTable and
            // the V2 result header: media and account in multi-account mode, then the ID with an
            // "id-" prefix, then plan and unit in name style, then the creative fields, an empty
            // custom column, the result and the detail text.
            for (int i = 0; i < dataList.Count; i++)
            {
                rowValues = new List<string>();
                CreativeInfo creative = dataList[i] as CreativeInfo;
                if (isMultiAccount)
                {
                    if (IsIDStyle)
                    {
                        rowValues.Add(NorraTor.Function.CLFunction.GetMediaName(creative.MediaID));
                        rowValues.Add(creative.AccName);
                        rowValues.Add("id-" + creative.ID);
                    }
                    else
                    {
                        rowValues.Add(NorraTor.Function.CLFunction.GetMediaName(creative.MediaID));
                        rowValues.Add(creative.AccName);
                        rowValues.Add("id-" + creative.ID);
                        rowValues.Add(creative.PlanName);
                        rowValues.Add(creative.UnitName);
                    }
                }
                else
                {
                    if (IsIDStyle)
                    {
                        rowValues.Add("id-" + creative.ID);
                    }
                    else
                    {
                        rowValues.Add("id-" + creative.ID);
                        rowValues.Add(creative.PlanName);
                        rowValues.Add(creative.UnitName);
                    }
                }

                rowValues.Add(creative.Name);
                rowValues.Add(creative.Description1);
                rowValues.Add(creative.Description2);
                rowValues.Add(creative.DestinationUrl);
                rowValues.Add(creative.DisplayUrl);
                rowValues.Add(creative.MobileDestinationUrl);
                rowValues.Add(creative.MobileDisplayUrl);
                rowValues.Add(creative.Pause);
                rowValues.Add(creative.DevicePreference);
                rowValues.Add(creative.DeepLink);
                rowValues.Add("");//保存自定义列中的值：创意下方没有自定义列中的概念，所以保存时，保存空值
                rowValues.Add(creative.OperateResult);
                // The raw operation message is passed through TransCrtResultMsg before it is
                // shown.
                rowValues.Add(Common.Function.TransCrtResultMsg(creative.OperateMsg));
                dt.Rows.Add(rowValues.ToArray());
            }
            return dt;
        }

        /// <summary>
        /// Defines the columns in the same order that saveData2File fills. With an empty dataList
        /// it returns a table with no columns.
        /// </summary>
        private DataTable initDataTable()
        {
            #region
            DataTable dt = new DataTable();
            if (dataList.Count > 0)
            {
                if (isMultiAccount)
                {
                    if (IsIDStyle)
                    {
                        dt.Columns.Add("mediaName");
                        dt.Columns.Add("AccName");
                        dt.Columns.Add("ID");
                    }
                    else
                    {
                        dt.Columns.Add("mediaName");
                        dt.Columns.Add("AccName");
                        dt.Columns.Add("ID");
                        dt.Columns.Add("PlanName");
                        dt.Columns.Add("UnitName");
                    }
                }
                else
                {
                    if (IsIDStyle)
                    {
                        dt.Columns.Add("ID");
                    }
                    else
                    {
                        dt.Columns.Add("ID");
                        dt.Columns.Add("PlanName");
                        dt.Columns.Add("UnitName");
                    }
                }

                dt.Columns.Add("Name");
                dt.Columns.Add("Description1");
                dt.Columns.Add("Description2");
                dt.Columns.Add("DestinationUrl_PC");
                dt.Columns.Add("DisplayUrl_PC");
                dt.Columns.Add("DestinationUrl_Mobile");
                dt.Columns.Add("DisplayUrl_Mobile");
                dt.Columns.Add("Pause");
                dt.Columns.Add("DevicePreference");
                dt.Columns.Add("deeplink");
                dt.Columns.Add("col");
                dt.Columns.Add("OperateResult");
                dt.Columns.Add("OperateMsg");
            }
            return dt;
            #endregion
        }

        /// <summary>
        /// 按指定列排序
        /// </summary>
        /// <param name="col">列</param>
        /// <param name="ascending">true 升序</param>
        public void Sort(int col, bool ascending)
        {
            // A negative column index is ignored.
            if (col < 0) { return; }
            agCell1.SortData(col, ascending);
        }

        #region --将Excel中的有效值提交到百度--

        /// <summary>
        /// 验证百度账户
        /// </summary>
        /// <returns>true 验证通过</returns>
        private bool accountValidate()
        {
            // Multi-account runs always pass, since each row names its own account. Single-account
            // runs need a selected account other than the placeholder text. The warning is raised
            // through Invoke because this runs on the worker thread.
            string message = null;
            if (isMultiAccount) { return true; }
            if (string.IsNullOrEmpty(curAccname) || curAccname == "请选择账户")
            {
                Invoke((Func<string, string, DialogResult>)InfoBox.Show, "请选择帐户！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 展示消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        private void showMsg(string message, string caption)
        {
            // Shows a message box with the given text and caption.
            InfoBox.Show(message, caption);
        }

        /// <summary>
        /// Locks or unlocks every input control during a run. Unlocking brings back the rule that
        /// config mode disables update and delete, and the ID-style rule for btnAdd.
        /// </summary>
        private void WorkThreadDone_pageBaidu(bool done)
        {
            btnDel.Enabled = btnUpdate.Enabled = btnAdd.Enabled = done;
            agCell1.Workbook.Enabled = done;
            linkemptyBaidu.Enabled = lkReadFromExcel.Enabled = btnBatchHistory.Enabled = done;
            if (done)
            {
                btnDel.Enabled = btnUpdate.Enabled = !isConfigChecked;
                btnAdd.Enabled = !isIDStyle;
            }
            
            // The operation panel set through OprPanel is locked and unlocked together with the
            // buttons.
            oprPanel.Enabled = done;
        }
        /// <summary>
        /// Builds the input header, without result columns, and applies it to the grid.
        /// </summary>
        private void initItemFormat()
        {
            formatBaidu = getBaiduFomat(false, ref formatBaiduWidth);
            agCell1.InitWorkbookFormat(itemNameCN, formatBaidu, formatBaiduWidth);
        }
        /// <param name="resultFormat">结果页需要的格式(为true时，需要插入序号）</param>
        private string[] getBaiduFomat(bool resultFormat, ref double[] width)
        {
            // Slices one of two header tables, picked by isIDStyle. Single-account mode drops the
            // first two entries, media and account. Input layouts also drop the last three:
            // custom, result and detail. Example: non-ID single-account has 17 entries, iStart 2
            // and iEnd 14, giving 12 columns from 计划 to deeplink.
            string[] format = null;

            Dictionary<bool, string[]> formatForModel = new Dictionary<bool, string[]>();
            Dictionary<bool, double[]> widthForModel = new Dictionary<bool, double[]>();
            formatForModel.Add(false, new string[] { "媒体", "账户", "计划", "单元", "创意标题", "创意描述第一行", "创意描述第二行", "访问URL-PC端", "显示URL-PC端", "访问URL-移动端", "显示URL-移动端", "创意状态", "设备偏好", "deeplink(百度)","自定义列", "执行结果", "详细信息" });
            widthForModel.Add(false, new double[] { 20, 20, 12,12, 30, 60, 60, 30, 12, 30, 12, 12,12,12,12,12, 12 });

            formatForModel.Add(true, new string[] { "媒体", "账户", "创意ID", "创意标题", "创意描述第一行", "创意描述第二行", "访问URL-PC端", "显示URL-PC端", "访问URL-移动端", "显示URL-移动端", "创意状态", "设备偏好", "deeplink(百度)" ,"自定义列", "执行结果", "详细信息" });
            widthForModel.Add(true, new double[] { 20, 20, 12, 30, 60, 60, 30, 12, 39, 12, 12, 12,12,12,12, 12 });

            int iStart = isMultiAccount ? 0 : 2;
            int iEnd = resultFormat ? formatForModel[isIDStyle].Length : formatForModel[isIDStyle].Length - 3;//3保留列，如无运行结果
            format = new string[iEnd - iStart];
            width = new double[format.Length];
            for (int i = iStart; i < iEnd; i++)
            {
                format[i - iStart] = formatForModel[isIDStyle][i];
                width[i - iStart] = widthForModel[isIDStyle][i];
            }
            // Writes the result into the grid's format properties as well, so every call also
            // changes agCell1.
            agCell1.AGCellFormat = format;
            agCell1.AGCellFormatWidth = width;
            return format;
        }

        /// <summary>
        /// Same slicing as getBaiduFomat, but the name-style table includes a creative ID column so
        /// the header lines up with the result table from saveData2File. It does not set agCell1's
        /// format properties.
        /// </summary>
        private string[] getBaiduFomatV2(bool resultFormat, ref double[] width, ref int removeIndex)
        {
            #region
            removeIndex = -1;
            string[] format = null;

            Dictionary <bool,string []> formatForModel = new Dictionary <bool, string[]>();
            Dictionary <bool,double []> widthForModel = new  Dictionary <bool, double []>();
            formatForModel.Add(false, new string[] { "媒体", "账户", "创意ID", "计划", "单元", "创意标题", "创意描述第一行", "创意描述第二行", "访问URL-PC端", "显示URL-PC端", "访问URL-移动端", "显示URL-移动端", "创意状态", "设备偏好", "deeplink(百度)","自定义列", "执行结果", "详细信息" });
            widthForModel.Add(false, new double[] { 20, 20, 20, 12, 12,30, 60, 60, 30, 12, 30, 12, 12,12,12,12, 12,12 });

            formatForModel.Add(true, new string[] { "媒体", "账户", "创意ID", "创意标题", "创意描述第一行", "创意描述第二行", "访问URL-PC端", "显示URL-PC端", "访问URL-移动端", "显示URL-移动端", "创意状态", "设备偏好", "deeplink(百度)", "自定义列","执行结果", "详细信息" });
            widthForModel.Add(true, new double[] { 20, 20, 12,30, 60, 60, 30, 12, 39, 12, 12, 12, 12,12,12,12 });

            int iStart = isMultiAccount ? 0 : 2;
            int iEnd = resultFormat ? formatForModel[isIDStyle].Length : formatForModel[isIDStyle].Length - 3;//3保留列，如无运行结果
            format = new string[iEnd - iStart];
            width = new double[format.Length];
            for (int i = iStart; i < iEnd; i++)
            {
                format[i - iStart] = formatForModel[isIDStyle][i];
                width[i - iStart] = widthForModel[isIDStyle][i];
            }

            // removeIndex names the ID column that the name-style result holds but the name-style
            // input lacks: 2 after media and account, 0 otherwise. In ID style it stays -1.
            if (!isIDStyle)
            {
                if (isMultiAccount)
                {
                    removeIndex = 2;
                }
                else
                {
                    removeIndex = 0;
                }
            }
            return  format;
            #endregion
        }

        /// <summary>
        /// 统计创意结果情况
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ideaCnt">操作创意总数</param>
        /// <param name="successIdeaCnt">操作成功数量</param>
        /// <param name="ignoreIdeaCnt">操作忽略数量</param>
        /// <param name="failIdeaCnt">操作失败数量</param>
        private void SummerizeIdea(List<OperateInfo> list,
            out int ideaCnt, out int successIdeaCnt, out int ignoreIdeaCnt, out int failIdeaCnt)
        {
            // Counts by each row's result text. Values other than success, ignored and error add
            // only to the total. A null or empty list gives all zeros.
            successIdeaCnt = failIdeaCnt = ignoreIdeaCnt =  ideaCnt = 0;
            if (list != null && list.Count > 0)
            {
                foreach(var item in list)
                {
                     if (item.OperateResult == "成功") {successIdeaCnt += 1; }
                     else if (item.OperateResult == "忽略") { ignoreIdeaCnt += 1; }
                     else if (item.OperateResult == "错误") { failIdeaCnt += 1; }
                     ideaCnt += 1;
                }
            }
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        private void taskAdd()
        {
            // Add flow. It validates, parses and confirms, then loads accounts and prefetches,
            // writes source history, sends batches with AddCreative, resolves IDs for successful
            // rows, stores them locally and writes the history record.
            var sWatch = Stopwatch.StartNew();
            // A validation failure re-enables the inputs on the UI thread before the worker
            // returns.
            if (!accountValidate()) { this.Invoke((Action<bool>)WorkThreadDone_pageBaidu, true); return; }
            Dictionary<int, Dictionary<string, string>> accNameDic = null;//缓存

            // Parses the grid into dataList and sets countPerOperation. The remaining steps depend
            // on both.
            message = getMessage(isMultiAccount , "增加", ref accNameDic);

            // Invoke blocks until this dialog closes, so doOperate already holds the user's choice
            // when it is checked on the next line.
            this.Invoke(new MethodInvoker(
                () =>
                {
                    DialogResult dr = InfoBox.Show(message, "提示", "确定", "取消", false);
                    if (dr != DialogResult.OK)
                    {
                        WorkThreadDone_pageBaidu(true);
                        doOperate = false;
                        return;
                    }
                    doOperate = true;
                })
                );

            if (doOperate == false) { return; }

            int rowCount = dataList.Count;
            int doneNum = 0;
            int iSeq = 0;
            // Number of batches, rounded up. Example: 1234 rows in batches of 500 give 2 + 1 = 3
            // batches, ending at 500, 1000 and 1234.
            int iCount = rowCount / countPerOperation + (dataList.Count % countPerOperation == 0 ? 0 : 1);

            //获取统计信息
            int isuccessPlanCount = 0;
            int isuccessUnitCount = 0;
            int iIdeaCount = 0;
            int isuccessIdeaCount = 0;
            int iIgnoreIdeaCount = 0;
            int iErrorIdeaCount = 0;

            if (formatBaidu == null) { return; }
            // Resets the progress panel to this row count, turns the result button into the pause
            // button, clears pauseItem and empties the API client cache.
            this.Invoke(new Action<int>(clearResultValue), dataList.Count);

            #region-------初始化数据库
            // Must run before saveDataToCache, which skips any account missing from AccTreeData.
            InitDataFromDB(accNameDic);
            #endregion
            #region-------添加预处理
            saveDataToCache();
            #endregion
            #region-------保存操作历史(获取结果前)
            // The same timestamp names the batch file and is passed to the history record.
            DateTime now = DateTime.Now;
            string strTime = now.ToString("yyyyMMddHHmmss");
            string fileName = Common.Function.GetBatchFileName(strTime);
            #endregion
            // Appends UTF-8 text to a file in the user's BatchData folder. The source rows are
            // written first and each successful batch's results are appended later.
            using (StreamWriter sw = new StreamWriter(NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + fileName, true, Encoding.UTF8))
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug ("Creative--Writer--taskAdd--Start--" + DateTime.Now.ToString ());
                history.SaveSourceData(now, curAccname, itemName, isMultiAccount, false, "add", dataList, isIDStyle, sw);
                CLLog.Debug ("Creative--Writer--taskAdd--End--" + DateTime.Now.ToString ());
                // Resets the shared counters before the batches below add to them.
                ResetNum();
                CLLog.Debug ("Creative--taskAdd--Start" + DateTime.Now.ToString());
                while (iSeq < iCount)
                {
                    if (pauseItem) { break; }
                    // A local copy of the batch index for the UI lambda.
                    int iSeqTemp = iSeq;
                    int iStartRow = (iSeq) * countPerOperation;
                    int iEndRow = Math.Min(rowCount, countPerOperation * (iSeq + 1));
                    // A one-batch run gets dataList itself. Otherwise it gets a new list holding
                    // the same row objects, so results set on them also appear in dataList.
                    List<OperateInfo> dataLs = getPerOperateData(iStartRow, iEndRow);
                    int newPlanCount = 0;
                    int newUnitCount = 0;
                    // Sends the batch. The returned summary carries the batch result and counts,
                    // and each row's own result is read by SummerizeIdea below.
                    OperateInfo op = new AGAPI.Operate.CreativeOperate().AddCreative(dataLs, IsConfigChecked, out newPlanCount, out newUnitCount);
                    isuccessPlanCount += newPlanCount;
                    isuccessUnitCount += newUnitCount;

                    int currsuccessIdeaCount;
                    int currIgnoreIdeaCount;
                    int currErrorIdeaCount;
                    int curTotalCount;//总共添加了几个创意
                    SummerizeIdea(dataLs, out curTotalCount, out currsuccessIdeaCount, out currIgnoreIdeaCount, out currErrorIdeaCount);
                    iIdeaCount += curTotalCount;
                    isuccessIdeaCount += currsuccessIdeaCount;
                    iIgnoreIdeaCount += currIgnoreIdeaCount;
                    iErrorIdeaCount += currErrorIdeaCount;

                    // Counters and progress are updated on the UI thread, so all changes to the
                    // counters happen on one thread.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, rowCount);
                        this.failNum += op.FailNum;
                        this.errorNum += op.ErrorNum;
                        this.succeedNum += op.SucceedNum;
                        getTxtInfo(txtInfo, iSeqTemp, iCount, iStartRow, iEndRow, dataList.Count, op, "添加创意");
                    }));

                    // When SetFailedResult returns true, iSeq advances, so the next batch is
                    // sent. When it returns false, every row from this batch to the end
                    // is marked as stopped by the user.
                    if (op.OperateResult == "错误")
                    {
                        if (!SetFailedResult("添加创意", "错误", op.OperateMsg, iStartRow, iEndRow, dataList))
                        {
                            SetStopedResult("添加创意", "错误", "用户终止", iStartRow, rowCount, dataList);
                            iSeq = iCount;
                            break;
                        }
                        iSeq++;
                    }
                    else
                    {
                        try
                        {
                            // Only successful rows are resolved. Plan ID, unit ID and creative ID
                            // are looked up through the account's API client from the names and
                            // the first description line.
                            foreach (CreativeInfo creative in dataLs)
                            {
                                if (creative.OperateResult != "成功")
                                {
                                    continue;
                                }
                                agAPI = AGAPICache.GetAPIPro(creative.MediaID, creative.AccName);
                                if (agAPI != null)
                                {
                                    #region---根据创意名称等信息标识创意，適用于API不返回ID的修改和新建，先获取计划ID，单元ID，然后获取创意ID。
                                    creative.PID = agAPI.clService.GetPlanIdByName(creative.PlanName).ToString();
                                    long unitId = agAPI.clService.GetUnitIdByName(creative.PlanName, creative.UnitName);
                                    creative.UID = unitId.ToString();
                                    // "！" is replaced by "!" and "、" by "," before the lookup.
                                    // Example: the title 优惠！ is looked up as 优惠!.
                                    creative.ID = agAPI.clService.GetCreativeIdByTitleAndDes1(unitId,
                                        creative.Name.Replace("！", "!").Replace("、", ","),
                                        creative.Description1.Replace("！", "!").Replace("、", ",")).ToString();
                                    #endregion
                                }
                            }
                            // Result rows reach the history file only for batches that did not
                            // return an error.
                            history.SaveResultData(sw, dataLs, itemName);
                            doneNum = failNum + errorNum + succeedNum;
                        }
                        catch (Exception ex)
                        {
                            // An exception during ID lookup or the history write skips the rest of
                            // this batch's resolution, but the loop still moves to the next batch.
                            CLLog.Error("CreativeOperateControl.UpdateDataID Error.", ex);
                        }
                        iSeq++;
                    }

                    // Logged for every processed batch, whether it failed or not.
                    LogCreativeOperate(dataLs);
                }
                // Prints totals only in config mode. See Summerize.
                Summerize(isuccessPlanCount, isuccessUnitCount, iIdeaCount, isuccessIdeaCount, iIgnoreIdeaCount, iErrorIdeaCount);
                //添加到缓存（百度，成功的所有数据，多账户\单账户）
                List<OperateInfo> success = getSuccessPerOperateData(dataList);
                // Stores every successful row in the local store, then closes the database.
                AccTreeData.AddCreativeToDB(success);
                AccTreeData.CloseDB();

                // doneNum holds the counter total as of the last batch whose results were saved.
                history.WriterHistory(now, curMediaId, curAccname, itemName, "add", fileName, doneNum, succeedNum, isMultiAccount, false, isIDStyle);
                CLLog.Debug ("Creative--taskAdd--End" + DateTime.Now.ToString());
            }
            // Runs after the using block has closed the history file.
            endOperation();
            sWatch.Stop();
            CLLog.Error("CreativeOperateControl.taskAdd   ellapsed = " + sWatch.Elapsed.TotalSeconds + "  creative size = " + dataList.Count);
        }
        #region-----------拼接结果消息总结
        /// <summary>
        /// 任务的统计信息（增，改，删）
        /// </summary>
        /// <param name="newPlanCnt">新增计划</param>
        /// <param name="newUnitCnt">新增单元</param>
        /// <param name="ideaCnt">创意</param>
        private void Summerize(int newPlanCnt, int newUnitCnt, int ideaCnt, 
            int successIdeaCnt, int ignoreIdeaCnt, int failIdeaCnt)
        {
            // The totals text is written only when config mode is on, and it is appended through
            // Invoke on the UI thread.
            if (isConfigChecked != false)
            {
                Invoke(new MethodInvoker(() =>
                    {
                        txtInfo.Text += "\r\n本次操作总计：";
                        SummerizeUnitPlan(newPlanCnt, newUnitCnt);
                        SummerizeIdea(ideaCnt, successIdeaCnt, ignoreIdeaCnt, failIdeaCnt);
                    }));
            }
        }

        private void SummerizeUnitPlan(int newPlantCnt, int newUnitCnt)
        {
            // The count fills both the total and the success slot, while ignored and error are
            // fixed at zero. Example: 3 new plans print 【3】 and 【3】.
            txtInfo.Text += string.Format("\r\n【新增计划】操作：【{0}】个，其中成功：【{0}】个，忽略【0】个，错误【0】个；", newPlantCnt);
            txtInfo.Text += string.Format("\r\n【新增单元】操作：【{0}】个，其中成功：【{0}】个，忽略【0】个，错误【0】个；", newUnitCnt);
        }
        private void SummerizeIdea(int keywordCnt, 
            int successKeywordCnt, int ignoreKeywordCnt, int failKeywordCnt)
        {
            txtInfo.Text += string.Format("\r\n【增加创意】操作：【{0}】个，其中成功：【{1}】个，忽略【{2}】个，错误【{3}】个；", keywordCnt,
                successKeywordCnt, ignoreKeywordCnt, failKeywordCnt);
        }
        #endregion

        /// <summary>
        /// Returns rows iStartRow up to but not including iEndRow. When the range covers the whole
        /// list it returns dataList itself rather than a copy.
        /// </summary>
        private List<OperateInfo> getPerOperateData(int iStartRow, int iEndRow)
        {
            if (iStartRow == 0 && iEndRow == dataList.Count)
            { return dataList; }
            List<OperateInfo> list = new List<OperateInfo>();
            for (int i = iStartRow; i < iEndRow; i++)
            {
                list.Add(dataList[i]);
            }
            return list;
        }
        /// <summary>
        /// 修改任务
        /// </summary>
        private void taskUpdate()
        {
            // Update flow. It differs from add by asking through confirmOperate and then through
            // the account-list warning, by calling UpdateCreativeByID or UpdateCreative depending
            // on ID style, by printing no totals and by storing results with UpdateCreativeToDB.
            var sWatch = Stopwatch.StartNew();
            if (!accountValidate()) { this.Invoke((Action<bool>)WorkThreadDone_pageBaidu, true); return; }
            Dictionary<int, Dictionary<string, string>> accNameDic = null;//缓存

            message = getMessage(isMultiAccount, "更新", ref accNameDic);
            this.Invoke(new MethodInvoker(confirmOperate));
            if (doOperate == false) { return; }
            message = checkAccNamesList();
            // The warning stops the run unless the user answers with Ignore, which means continue.
            if (!string.IsNullOrEmpty(message))
            {
                this.Invoke(new MethodInvoker(
                    () =>
                    {
                        DialogResult dr = InfoBox.ShowAsGoOn(message);
                        if (dr != DialogResult.Ignore)
                        {
                            WorkThreadDone_pageBaidu(true);
                            doOperate = false;
                            return;
                        }
                        doOperate = true;
                    }));
            }
            if (doOperate == false) { return; }

            int rowCount = dataList.Count;
            int doneNum = 0;
            int iSeq = 0;
            int iCount = rowCount / countPerOperation + (dataList.Count % countPerOperation == 0 ? 0 : 1);
            if (formatBaidu == null) { return; }
            this.Invoke(new Action<int>(clearResultValue), dataList.Count);

            #region-------初始化数据库
            InitDataFromDB(accNameDic);
            #endregion
            #region-------添加预处理
            saveDataToCache();
            #endregion
            #region-------保存操作历史(获取结果前)
            DateTime now = DateTime.Now;
            string strTime = now.ToString("yyyyMMddHHmmss");
            string fileName = Common.Function.GetBatchFileName(strTime);
            #endregion
            using (StreamWriter sw = new StreamWriter(NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + fileName, true, Encoding.UTF8))
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug ("Creative--Writer--taskUpdate--Start--" + DateTime.Now.ToString ());
                history.SaveSourceData(now, curAccname, itemName, isMultiAccount, false, "update", dataList, isIDStyle, sw);
                CLLog.Debug ("Creative--Writer--taskUpdate--End--" + DateTime.Now.ToString ());
                ResetNum();
                CLLog.Debug ("Creative--taskUpdate--Start" + DateTime.Now.ToString());
                while (iSeq < iCount)
                {
                    if (pauseItem) { break; }
                    int iSeqTemp = iSeq;
                    int iStartRow = (iSeq) * countPerOperation;
                    int iEndRow = Math.Min(rowCount, countPerOperation * (iSeq + 1));
                    List<OperateInfo> dataLs = getPerOperateData(iStartRow, iEndRow);
                    NorraTor.RENTETIX.Operate.CreativeOperate newObj = new NorraTor.RENTETIX.Operate.CreativeOperate();
                    OperateInfo op = null;
                    // In ID style rows carry the creative ID. Otherwise the operation works from
                    // plan, unit and title names.
                    if (IsIDStyle)
                    {
                        op = newObj.UpdateCreativeByID(dataLs);
                    }
                    else
                    {
                        op = newObj.UpdateCreative(dataLs);
                    }
                    this.Invoke(new MethodInvoker(() =>
                    {
                        SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, rowCount);
                        this.failNum += op.FailNum;
                        this.errorNum += op.ErrorNum;
                        this.succeedNum += op.SucceedNum;
                        getTxtInfo(txtInfo, iSeqTemp, iCount, iStartRow, iEndRow, dataList.Count, op, "修改创意");
                    }));

                    if (op.OperateResult == "错误")
                    {
                        if (!SetFailedResult("修改创意", "错误", op.OperateMsg, iStartRow, iEndRow, dataList))
                        {
                            SetStopedResult("修改创意", "错误", "用户终止", iStartRow, rowCount, dataList);
                            iSeq = iCount;
                            break;
                        }
                        iSeq++;
                    }
                    else
                    {
                        try
                        {
                            foreach (CreativeInfo creative in dataLs)
                            {
                                if (creative.OperateResult != "成功")
                                {
                                    continue;
                                }
                                if (IsIDStyle)
                                {
                                    // In ID style, plan and unit IDs come from the local creative
                                    // record, used only when exactly one row matches. src1 holds
                                    // the plan and src2 the unit.
                                    DataTable creativeData = AccTreeData.DBToCurrentCreativeData(creative.MediaID, creative.AccName, creative.ID);
                                    if (creativeData != null && creativeData.Rows.Count == 1)
                                    {
                                        creative.PID = creativeData.Rows[0]["src1"].ToString();
                                        creative.UID = creativeData.Rows[0]["src2"].ToString();
                                        creative.ID = creative.ID;
                                    }
                                }
                                else
                                {
                                    // In name style the IDs are resolved through the API as in
                                    // add, but without the character replacement.
                                    agAPI = AGAPICache.GetAPIPro(creative.MediaID, creative.AccName);
                                    if (agAPI != null)
                                    {
                                        //根据创意名称等信息标识创意，適用于API不返回ID的修改和新建，先获取计划ID，单元ID，然后获取创意ID。
                                        creative.PID = agAPI.clService.GetPlanIdByName(creative.PlanName).ToString();
                                        long unitId = agAPI.clService.GetUnitIdByName(creative.PlanName, creative.UnitName);
                                        creative.UID = unitId.ToString();
                                        creative.ID = agAPI.clService.GetCreativeIdByTitleAndDes1(unitId,
                                            creative.Name,
                                            creative.Description1).ToString();
                                    }
                                }
                            }
                            history.SaveResultData(sw, dataLs, itemName);
                            doneNum = failNum + errorNum + succeedNum;
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error("CreativeOperateControl.UpdateDataID Error.", ex);
                        }
                        iSeq++;
                    }

                    LogCreativeOperate(dataLs);
                }

                // Successful rows from every batch are written to the local store in one call
                // after the loop.
                List<OperateInfo> success = getSuccessPerOperateData(dataList);
                AccTreeData.UpdateCreativeToDB(success);
                AccTreeData.CloseDB();

                history.WriterHistory(now, curMediaId, curAccname, itemName, "update", fileName, doneNum, succeedNum, isMultiAccount, false, isIDStyle);
                CLLog.Debug ("Creative--taskUpdate--End" + DateTime.Now.ToString());
            }
            endOperation();
            sWatch.Stop();
            CLLog.Error("CreativeOperateControl.taskUpdate    ellapsed = " + sWatch.Elapsed.TotalSeconds + "  creative size = " + dataList.Count);
        }
        /// <summary>
        /// 删除任务
        /// </summary>
        private void taskDel()
        {
            // Delete flow. It has the same confirmation steps as update, but removes each
            // successful row from the local store inside the batch loop and does not call
            // LogCreativeOperate.
            var sWatch = Stopwatch.StartNew();
            if (!accountValidate()) { this.Invoke((Action<bool>)WorkThreadDone_pageBaidu, true); return; }
            Dictionary<int, Dictionary<string, string>> accNameDic = null;//缓存

            message = getMessage(isMultiAccount, "删除", ref accNameDic);
            this.Invoke(new MethodInvoker(confirmOperate));
            if (doOperate == false) { return; }
            message = checkAccNamesList();
            if (!string.IsNullOrEmpty(message))
            {
                this.Invoke(new MethodInvoker(
                    () =>
                    {
                        DialogResult dr = InfoBox.ShowAsGoOn(message);
                        if (dr != DialogResult.Ignore)
                        {
                            WorkThreadDone_pageBaidu(true);
                            doOperate = false;
                            return;
                        }
                        doOperate = true;
                    }));
            }
            if (doOperate == false) { return; }

            int rowCount = dataList.Count;
            int doneNum = 0;
            int iSeq = 0;
            int iCount = rowCount / countPerOperation + (dataList.Count % countPerOperation == 0 ? 0 : 1);
            if (formatBaidu == null) { return; }
            this.Invoke(new Action<int>(clearResultValue), dataList.Count);

            #region-------初始化数据库
            InitDataFromDB(accNameDic);
            #endregion
            #region-------添加预处理
            saveDataToCache();
            #endregion
            #region-------保存操作历史(获取结果前)
            DateTime now = DateTime.Now;
            string strTime = now.ToString("yyyyMMddHHmmss");
            string fileName = Common.Function.GetBatchFileName(strTime);
            #endregion
            using (StreamWriter sw = new StreamWriter(NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\" + fileName, true, Encoding.UTF8))
            {
                OperateHistory history = new OperateHistory();
                CLLog.Debug ("Creative--Writer--taskDel--Start--" + DateTime.Now.ToString ());
                history.SaveSourceData(now, curAccname, itemName, isMultiAccount, false, "delete", dataList, isIDStyle, sw);
                CLLog.Debug ("Creative--Writer--taskDel--End--" + DateTime.Now.ToString ());
                ResetNum();
                CLLog.Debug ("Creative--taskDel--Start" + DateTime.Now.ToString());
                while (iSeq < iCount)
                {
                    if (pauseItem) { break; }
                    int iSeqTemp = iSeq;
                    int iStartRow = (iSeq) * countPerOperation;
                    int iEndRow = Math.Min(rowCount, countPerOperation * (iSeq + 1));
                    List<OperateInfo> dataLs = getPerOperateData(iStartRow, iEndRow);
                    NorraTor.RENTETIX.Operate.CreativeOperate newObj = new NorraTor.RENTETIX.Operate.CreativeOperate();
                    OperateInfo op = null;
                    if (IsIDStyle)
                    {
                        // In ID style rows are deleted by creative ID. Otherwise they are matched
                        // by names.
                        op = newObj.DeleteCreativeByID(dataLs);
                    }
                    else
                    {
                        op = newObj.DeleteCreative(dataLs);
                    }
                    this.Invoke(new MethodInvoker(() =>
                    {
                        SetProgressBar(progressBar_Baidu, lblProcessValue, iEndRow, rowCount);
                        this.failNum += op.FailNum;
                        this.errorNum += op.ErrorNum;
                        this.succeedNum += op.SucceedNum;
                        getTxtInfo(txtInfo, iSeqTemp, iCount, iStartRow, iEndRow, dataList.Count, op, "删除创意");
                    }));

                    if (op.OperateResult == "错误")
                    {
                        if (!SetFailedResult("删除创意", "错误", op.OperateMsg, iStartRow, iEndRow, dataList))
                        {
                            SetStopedResult("删除创意", "错误", "用户终止", iStartRow, rowCount, dataList);
                            iSeq = iCount;
                            break;
                        }
                        iSeq++;
                    }
                    else
                    {
                        try
                        {
                            foreach (CreativeInfo creative in dataLs)
                            {
                                if (creative.OperateResult != "成功")
                                {
                                    continue;
                                }

                                agAPI = AGAPICache.GetAPIPro(creative.MediaID, creative.AccName);
                                if (agAPI != null)
                                {
                                    //根据创意名称等信息标识创意，適用于API不返回ID的修改和新建，先获取计划ID，单元ID，然后获取创意ID。
                                    creative.PID = agAPI.clService.GetPlanIdByName(creative.PlanName).ToString();
                                    long unitId = agAPI.clService.GetUnitIdByName(creative.PlanName, creative.UnitName);
                                    creative.UID = unitId.ToString();
                                    // In ID style the entered ID is kept. Otherwise it is looked
                                    // up from title and first description line.
                                    if (isIDStyle)
                                        creative.ID = creative.ID;
                                    else
                                        creative.ID = agAPI.clService.GetCreativeIdByTitleAndDes1(unitId,
                                            creative.Name,
                                            creative.Description1).ToString();
                                }
                                // Runs for every successful row even when no API client was found,
                                // using whatever plan, unit and ID values the row holds.
                                AccTreeData.DeleteCreativeToDB(creative.MediaID, creative.AccName, creative.PID, creative.UID, creative.ID);
                            }
                            history.SaveResultData(sw, dataLs, itemName);
                            doneNum = failNum + errorNum + succeedNum;
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error("CreativeOperateControl.UpdateDataID Error.", ex);
                        }
                        iSeq++;
                    }
                }

                // Delete already updated the store per row, so only the close remains.
                AccTreeData.CloseDB();

                history.WriterHistory(now, curMediaId, curAccname, itemName, "delete", fileName, doneNum, succeedNum, isMultiAccount, false, isIDStyle);
                CLLog.Debug ("Creative--taskDel--End" + DateTime.Now.ToString());
            }
            endOperation();
            sWatch.Stop();
            CLLog.Error("CreativeOperateControl.taskDel    ellapsed = " + sWatch.Elapsed.TotalSeconds + "  creative size = " + dataList.Count);
        }
        #region-----修改、增加、删除时公共的方法

        /// <summary>
        /// Runs on the UI thread through Invoke. Cancelling re-enables the inputs and leaves
        /// doOperate false, so the worker returns.
        /// </summary>
        private void confirmOperate()
        {
            DialogResult dr = InfoBox.Show(message, "提示", "确定", "取消", false);
            if (dr != DialogResult.OK)
            {
                WorkThreadDone_pageBaidu(true);
                doOperate = false;
                return;
            }
            doOperate = true;
        }

        private void clearResultValue(int iCount)
        {
            txtInfo.Text = "开始执行……\r\n";
            // The bar counts rows, and the tasks advance it to each batch's end row.
            progressBar_Baidu.Value = 0; progressBar_Baidu.Minimum = 0; progressBar_Baidu.Maximum = iCount;
            lblProcessValue.Text = "0/" + iCount.ToString();
            pnlprogressBar_baidu.Visible = pnlCloseProgressPanel_Baidu.Visible = lblProcessValue.Visible = progressBar_Baidu.Visible = true;
            btnViewResult.MainText = "暂停";
            pauseItem = false;

            // Clears cached API clients so each run takes fresh ones from AGAPICache.
            AGAPICache.ClearAPIsCache();
        }

        /// <summary>
        /// Clears the account tree dictionary and restores the result button. The progress bar is
        /// hidden but the panel and its close button stay visible, so the user can open the
        /// results. Any exception is logged.
        /// </summary>
        private void endOperation()
        {
            try
            {
                AccTreeData.DelDataToDic();
                this.Invoke(new MethodInvoker(() =>
                {
                    btnViewResult.MainText = "查看操作结果";
                    pnlCloseProgressPanel_Baidu.Visible = true;
                    progressBar_Baidu.Visible = lblProcessValue.Visible = pauseItem = false;
                }));

                if (_accountTree != null)
                {
                    Invoke(new MethodInvoker(() =>
                        {
                        }));
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("CreativeOperate.endOperation()时发生错误！", ex);
            }
        }
        #endregion

        #region-----初始化工作表
        /// <summary>
        /// Renames the sheet, clears the header row, and re-initialises the grid with the
        /// result-format header so loaded history rows keep their result columns.
        /// getBaiduFomat(true) also updates agCell1's format properties. The formatBaidu field is
        /// left unchanged.
        /// </summary>
        private void initFormat(SpreadsheetGear.Windows.Forms.WorkbookView wbv, string grain, string[] format, double[] formatWidth)
        {
            wbv.GetLock();//获取锁
            wbv.ActiveWorkbook.Worksheets[0].Name = grain;
            wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireRow.Clear();
            wbv.ReleaseLock();//释放锁
            agCell1.InitWorkbookFormat(grain, getBaiduFomat(true, ref formatWidth), formatWidth);
        }

        #endregion

        /// <summary>
        /// Opens the history dialog for the current media. On OK it syncs the parent page's
        /// checkboxes to the chosen record's mode, then either exports the rows to Excel or loads
        /// them into the grid.
        /// </summary>
        private void btnBatchHistory_ControlSelected(object sender)
        {
            FrmRowsData frm = new FrmRowsData(curMediaId);
            frm.Grain = "creative";
            frm.AccName = curAccname;
            frm.MediaID = curMediaId;
            frm.ISMultiAccount = this.isMultiAccount;
            if (curSE == 0 && !isMultiAccount && curAccname == "请选择账户")
            {
                frm.IsAllSelect = true;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The account checkbox is set only for single-account records. The multi-account
                // and ID-style boxes are always synced.
                if (ParentControl != null && ParentControl is BatchOperateControl)
                {
                    if (!frm.ISMultiAccount)
                    {
                        (ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.AccName, false, frm.AccName);
                    }
                    (ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.MultiAccount, frm.ISMultiAccount, null);
                    (ParentControl as BatchOperateControl).SetCheckBoxChceked(CheckBoxName.IDCreative, frm.ISIdStyle, null);
                }
                if (frm.Export)
                {
                    // The file name combines the customer ID with today's date.
                    string filename = string.Format("{0}_历史记录创意{1}", UserInfoHelper.GetInstance().Account.CustomerCID, DateTime.Now.ToString("yyyyMMdd"));
                    SaveToExcel(frm.DataDt, filename);
                }
                else
                {
                    // Loads the history rows first, then re-applies the header with result
                    // columns.
                    LoadOperResult(agCell1, itemNameCN, formatBaidu, formatBaiduWidth, frm.DataDt);
                    initFormat(agCell1.Workbook, itemNameCN, formatBaidu, formatBaiduWidth);
                }
            }
        }

        /// <summary>
        /// Parses the grid, builds the confirmation text with the row count, and sets
        /// countPerOperation for the task that called it.
        /// </summary>
        private string getMessage(bool IsMultiAccount, string MethedType, ref Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            getData(agCell1.Workbook, ref accNameDic);

            string accName = isMultiAccount ? "多账户" : curAccname;
            string message = string.Format("                    账户：{0}\r\n                    {1}创意：将处理{2}行输入信息\r\n\r\n                    您确认执行此操作吗？", accName, MethedType, dataList.Count);
            countPerOperation = getCountPerOperation(dataList.Count, accNameDic);
            return message;
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Container for designer components such as the image lists and the context menu. Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components when disposing is true, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. A bottom bar holds the delete, clear, load, history, update and add
        /// buttons, and a hidden progress panel overlays the grid. The handlers above are wired
        /// here, including the sort menu and the panel's close icon.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreativeOperateControl));
            this.imglistSort = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuSort = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ascToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.descToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelbottom = new System.Windows.Forms.Panel();
            this.btnBatchHistory = new NorraTor.Controls.ImgButton();
            this.btnAdd = new NorraTor.Controls.ImgButton();
            this.btnUpdate = new NorraTor.Controls.ImgButton();
            this.lkReadFromExcel = new NorraTor.Controls.ImgButton();
            this.linkemptyBaidu = new NorraTor.Controls.ImgButton();
            this.btnDel = new NorraTor.Controls.ImgButton();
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
            this.agCell1 = new NorraTor.Controls.AGCell();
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
            this.panelbottom.Controls.Add(this.btnAdd);
            this.panelbottom.Controls.Add(this.btnUpdate);
            this.panelbottom.Controls.Add(this.lkReadFromExcel);
            this.panelbottom.Controls.Add(this.linkemptyBaidu);
            this.panelbottom.Controls.Add(this.btnDel);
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
            this.btnBatchHistory.Location = new System.Drawing.Point(324, 3);
            this.btnBatchHistory.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnBatchHistory.MainForeColor = System.Drawing.Color.Black;
            this.btnBatchHistory.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnBatchHistory.MainText = "获取操作历史";
            this.btnBatchHistory.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBatchHistory.MainTextPaddingLeft = 0;
            this.btnBatchHistory.Name = "btnBatchHistory";
            this.btnBatchHistory.Size = new System.Drawing.Size(106, 26);
            this.btnBatchHistory.TabIndex = 125;
            this.btnBatchHistory.Tag = "unit";
            this.btnBatchHistory.ThisControlSelected = false;
            this.btnBatchHistory.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnBatchHistory_ControlSelected);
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
            this.btnAdd.MainForeColor = System.Drawing.Color.Black;
            this.btnAdd.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnAdd.MainText = "增加创意";
            this.btnAdd.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.MainTextPaddingLeft = 0;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(106, 26);
            this.btnAdd.TabIndex = 124;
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
            this.btnUpdate.Location = new System.Drawing.Point(745, 3);
            this.btnUpdate.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnUpdate.MainText = "更新创意";
            this.btnUpdate.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.MainTextPaddingLeft = 0;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(106, 26);
            this.btnUpdate.TabIndex = 123;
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
            this.lkReadFromExcel.Location = new System.Drawing.Point(217, 3);
            this.lkReadFromExcel.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lkReadFromExcel.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.lkReadFromExcel.MainForeColor_Selected = System.Drawing.Color.Black;
            this.lkReadFromExcel.MainText = "读取文件";
            this.lkReadFromExcel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lkReadFromExcel.MainTextPaddingLeft = 0;
            this.lkReadFromExcel.Name = "lkReadFromExcel";
            this.lkReadFromExcel.Size = new System.Drawing.Size(106, 26);
            this.lkReadFromExcel.TabIndex = 122;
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
            this.linkemptyBaidu.Location = new System.Drawing.Point(110, 3);
            this.linkemptyBaidu.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkemptyBaidu.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.linkemptyBaidu.MainForeColor_Selected = System.Drawing.Color.Black;
            this.linkemptyBaidu.MainText = "清空输入信息";
            this.linkemptyBaidu.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkemptyBaidu.MainTextPaddingLeft = 0;
            this.linkemptyBaidu.Name = "linkemptyBaidu";
            this.linkemptyBaidu.Size = new System.Drawing.Size(106, 26);
            this.linkemptyBaidu.TabIndex = 121;
            this.linkemptyBaidu.ThisControlSelected = false;
            this.linkemptyBaidu.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.linkempty_Rank_Click);
            // 
            // btnDel
            // 
            this.btnDel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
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
            this.btnDel.MainText = "删除创意";
            this.btnDel.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.MainTextPaddingLeft = 0;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(106, 26);
            this.btnDel.TabIndex = 120;
            this.btnDel.ThisControlSelected = false;
            this.btnDel.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnDel_Click);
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
            this.pnlprogressBar_baidu.Location = new System.Drawing.Point(231, 86);
            this.pnlprogressBar_baidu.Name = "pnlprogressBar_baidu";
            this.pnlprogressBar_baidu.Size = new System.Drawing.Size(472, 233);
            this.pnlprogressBar_baidu.TabIndex = 113;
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
            this.panel2.TabIndex = 114;
            // 
            // agCell1
            // 
            this.agCell1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agCell1.Location = new System.Drawing.Point(0, 0);
            this.agCell1.Name = "agCell1";
            this.agCell1.Size = new System.Drawing.Size(961, 476);
            this.agCell1.TabIndex = 112;
            // 
            // CreativeOperate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelbottom);
            this.Name = "CreativeOperate";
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

        private System.Windows.Forms.ImageList imglistSort;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuSort;
        private System.Windows.Forms.ToolStripMenuItem ascToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem descToolStripMenuItem;
        private System.Windows.Forms.Panel panelbottom;
        /// <summary>
        /// The spreadsheet grid that holds the input rows and, after a run, the rows that did not
        /// succeed. Workbook access goes through its GetLock and ReleaseLock.
        /// </summary>
        private NorraTor.Controls.AGCell agCell1;
        /// <summary>
        /// Hidden until clearResultValue shows it at the start of a run. The close handler hides it
        /// again.
        /// </summary>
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
        private System.Windows.Forms.Label lblProcessValue;
        private System.Windows.Forms.ProgressBar progressBar_Baidu;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Panel panel2;
        private NorraTor.Controls.ImgButton btnViewResult;
        private NorraTor.Controls.ImgButton lkReadFromExcel;
        private NorraTor.Controls.ImgButton linkemptyBaidu;
        private NorraTor.Controls.ImgButton btnDel;
        private NorraTor.Controls.ImgButton btnAdd;
        private NorraTor.Controls.ImgButton btnUpdate;
        private NorraTor.Controls.ImgButton btnBatchHistory;
    }
}

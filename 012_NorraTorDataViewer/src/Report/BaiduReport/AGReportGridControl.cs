/*
 * Lists report download tasks on three tabs over one shared task list, and lets the user create,
 * start, cancel, delete, open and export them. Init builds a BaseAGReport from XML. It binds that
 * same BindingList to three AGDownloadTaskControl grids, each with its own filter on
 * DownloadStatus and DeletedFromTaskGrid, and then sets the toolbar buttons. Each tab change
 * refreshes the data and recomputes button and context-menu state. The menu's Opening handler
 * relabels the start item by the first selected task's status, and ItemClicked dispatches by item
 * name. Export reads a finished task's tab-separated CSV into a SpreadsheetGear workbook in
 * 1000-row blocks, spread over sheets, and hands it to CLFunction.SaveAsExcel. Init must run
 * first, because the other members use baseAGReport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using SpreadsheetGear;

using System.IO;

using System.Data;

using NorraTor.Function;
using NorraTor.Controls;
using NorraTor.Entity;
using NorraTor.DataController.Report;
using NorraTor.Common;
using NorraTor.Function.FileManogement.Dialog;

namespace NorraTor.DataViewer.Report.BaiduReport
{
    public partial class AGReportGridControl : UserControl
    {

        #region 变量定义

        /// <summary>
        /// Report object that owns the task list, the XML persistence and the download thread; it
        /// stays null until Init calls initDTData, which is why CloseThread checks it.
        /// </summary>
        private BaseAGReport baseAGReport = null;

        /// <summary>
        /// Data rows per worksheet, used by isLastIndex to map a row to a sheet; it is one less
        /// than the 1,048,576 rows of a worksheet, which leaves row 0 for the header, and
        /// isLastIndex reassigns it on every call.
        /// </summary>
        private int const_SheetRow = 1048575;

        /// <summary>
        /// Column headers that saveAsWorkbook leaves out of the integer or decimal number format;
        /// CTR is listed here and then gets a percent format of its own.
        /// </summary>
        private HashSet<string> ignoreSet = new HashSet<string> { "日期", "投放设备", "媒体", "账户", "计划", "单元", "关键词" ,"匹配方式","状态","搜索状态","优化组","创建时间","CTR","质量度-PC端","质量度-移动端" ,"账户ID","关键词ID","创意ID","推广计划ID", "推广单元ID","关键词keywordID"};

        #endregion

        #region 初始化函数

        //构造函数
        public AGReportGridControl()
        {
            // Only builds the child controls; no data is loaded until Init is called.
            InitializeComponent();
        }

        //属性
        public BaseAGReport AGReport { get { return baseAGReport; } }


        /// <summary>
        /// 初始化控件
        /// </summary>
        public void Init()
        {
            // Invoke runs the lambda on the thread that owns the handle and waits for it, so Init
            // can be called from a worker thread; the control stays disabled while the XML loads
            // and the grids are bound.
            this.Invoke(new MethodInvoker(()=>{ this.Enabled = false; }));

            // Turns off DevExpress detection of cross-thread access to bound data; the flag is
            // static, so it applies to every grid in the process.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;

            // When Init runs off the UI thread, initGridFilter and setBtnEnable each queue
            // themselves with BeginInvoke in this order, so the buttons are set after the grids
            // are bound.
            initDTData();                        
            setBtnEnable();

            this.Invoke(new MethodInvoker(() => { this.Enabled = true; }));

            tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tabControl_SelectedPageChanged);
        }
        
        //结束线程
        public void CloseThread()
        {
            // Calling this before Init does nothing, since baseAGReport is only assigned there.
            if (baseAGReport != null)
            {
                baseAGReport.CloseThread();
            }
        }

        #endregion

        #region 私有函数

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void initDTData()
        {
            // Each call replaces the report object with a new one filled from XML, and
            // initGridFilter then rebinds the grids to the new list.
            baseAGReport = new BaseAGReport();
            baseAGReport.GetDTDataFromXml();


            // Gives the grids a non-null list; an empty BindingList shows empty tabs and raises
            // change notifications for later additions.
            if (baseAGReport.DataSourceList == null)
            {
                baseAGReport.DataSourceList = new System.ComponentModel.BindingList<AGReportDownloadTask>();
            }

            //初始化Grid过滤方式
            initGridFilter();

        }


        #region 下载管理代码

        
        /// <summary>
        /// 初始化控件过滤方式
        /// </summary>
        private void initGridFilter()
        {
            // From another thread the method posts itself to the UI thread and returns at once
            // without waiting, so the grids may still be unbound when the caller continues.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitGridFilterDelegate(initGridFilter));
            }
            else
            {
                //全部下载
                taskAllGridControl.FilterString = "[DeletedFromTaskGrid]='false'";
                // All three grids bind the same list instance and differ only in FilterString, so
                // a status change moves a task between tabs without copying it.
                taskAllGridControl.DataSource = baseAGReport.DataSourceList;
                taskAllGridControl.FileSizeVisible = false;
                taskAllGridControl.FinishedTimeVisible = false;

                //下载中
                taskDownloadingGridControl.FilterString = " ([DownloadStatus]='downloading' or [DownloadStatus]='wait' or [DownloadStatus]='waitserverbuilt') and [DeletedFromTaskGrid]='false'";
                // The Downloading tab shows downloading, wait and waitserverbuilt rows and hides
                // the size, finish time, open and save columns.
                taskDownloadingGridControl.DataSource = baseAGReport.DataSourceList;
                taskDownloadingGridControl.FileSizeVisible = false;
                taskDownloadingGridControl.FinishedTimeVisible = false;
                taskDownloadingGridControl.OpenFileVisible = false;
                taskDownloadingGridControl.SaveFileVisible = false;

                //已完成
                taskFinishedGridControl.FilterString = "([DownloadStatus]='finished' or [DownloadStatus]='fail' or [DownloadStatus]='canceldownload') and [DeletedFromTaskGrid]='false'";
                // The Finished tab shows finished, fail and canceldownload rows; only the progress
                // column is hidden.
                taskFinishedGridControl.DataSource = baseAGReport.DataSourceList;
                taskFinishedGridControl.DownloadProgressVisible = false;
                
            }

        }

        /// <summary>
        /// 刷新数据源
        /// </summary>
        private void refreshDataSource()
        {
            // Delegates to BaseAGReport; it is called after task fields change and on every tab
            // switch.
            baseAGReport.RefreshDataSource();
        }

        #endregion

        #region 右键菜单代码

        /// <summary>
        /// 设置右键菜单的Item的可用状态,主要关系到开始、取消下载、重新下载和另存为是否可用
        /// </summary>
        private void setContextMenuStripItemEnable()
        {
             // Called only on tab change, so the enabled states follow the active tab and are not
             // recomputed when the menu opens; items are matched by Name, ignoring case.
             for (int i = 0; i < contextMenuStrip.Items.Count; i++)
            {
                if (contextMenuStrip.Items[i].Name.ToLower() == "menuItemStartDownload".ToLower())//开始下载
                {
                    // The start/cancel item is enabled on the All tab; on the Downloading tab it
                    // is enabled only while its text reads 取消下载, which contextMenuStrip_Opening
                    // sets; on the Finished tab it stays disabled.
                    if (tabControl.SelectedTabPage == tabPageAllTask)
                    {
                        contextMenuStrip.Items[i].Enabled = true;
                    }
                    else
                    {
                        contextMenuStrip.Items[i].Enabled = false;
                    }

                    if (tabControl.SelectedTabPage == tabPageDownloading)
                    {
                        if (contextMenuStrip.Items[i].Text == "取消下载")
                        {
                            contextMenuStrip.Items[i].Enabled = true;
                        }
                        else
                        {
                            contextMenuStrip.Items[i].Enabled = false;
                        }
                    }
                }

                if (contextMenuStrip.Items[i].Name.ToLower() == "menuItemReDownload".ToLower())//重新下载
                {
                    // The re-download item is enabled only on the All tab.
                    if (tabControl.SelectedTabPage == tabPageAllTask)
                    {
                        contextMenuStrip.Items[i].Enabled = true;
                    }
                    else
                    {
                        contextMenuStrip.Items[i].Enabled = false;
                    }
                }

                if (contextMenuStrip.Items[i].Name.ToLower() == "menuItemSaveAs".ToLower())//另存为
                {
                    // Save-as is disabled only on the Downloading tab, and enabled on All and
                    // Finished, the two tabs saveAsWorkbook reads selections from.
                    if (tabControl.SelectedTabPage == tabPageDownloading)
                    {
                        contextMenuStrip.Items[i].Enabled = false;
                    }
                    else
                    {
                        contextMenuStrip.Items[i].Enabled = true;
                    } 
                }

            }
        }

        #endregion




        /// <summary>
        /// 设置按钮是否可用
        /// </summary>
        private void setBtnEnable()
        {
            // Uses the same BeginInvoke hand-off to the UI thread as initGridFilter.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetBtnEnableDelegate(setBtnEnable));
            }
            else
            {
                int iCount;
                // The active grid's ViewRowCount decides the delete button: a Finished tab with 0
                // rows disables delete. Start is disabled on every tab but All, because
                // btnStartTask_ControlSelected reads only the All grid's selection.
                if (tabControl.SelectedTabPage == tabPageAllTask)
                {
                    iCount = taskAllGridControl.ViewRowCount;
                    if (iCount == 0)
                    {
                        btnDelTask.Enabled = false;
                        btnStartTask.Enabled = false;
                    }
                    else
                    {
                        btnStartTask.Enabled = true;
                        btnDelTask.Enabled = true;
                    }
                }
                else if (tabControl.SelectedTabPage == tabPageDownloading)
                {
                    iCount = taskDownloadingGridControl.ViewRowCount;
                    if (iCount == 0)
                    {
                        btnDelTask.Enabled = false;
                    }
                    else
                    {
                        btnDelTask.Enabled = true;
                    }
                    btnStartTask.Enabled = false;
                }
                else if (tabControl.SelectedTabPage == tabPageFinishedTask)
                {
                    iCount = taskFinishedGridControl.ViewRowCount;
                    if (iCount == 0)
                    {
                        btnDelTask.Enabled = false;
                    }
                    else
                    {
                        btnDelTask.Enabled = true;
                    }
                    btnStartTask.Enabled = false;
                }

            }
        }

        #region 右键菜单的操作

        /// <summary>
        /// Opens the first selected task's report through AGReport.exe; only index 0 is used, so
        /// with several rows selected just the first is opened.
        /// </summary>
        private void openFile()
        {
            BindingList<AGReportDownloadTask> agReportDownloadTaskList = null;
            if (tabControl.SelectedTabPage == tabPageAllTask)
            {
                agReportDownloadTaskList = taskAllGridControl.SelectedAGReportDownloadTaskList;
            }
            else if (tabControl.SelectedTabPage == tabPageDownloading)
            {
                agReportDownloadTaskList = taskDownloadingGridControl.SelectedAGReportDownloadTaskList;
            }
            else if (tabControl.SelectedTabPage == tabPageFinishedTask)
            {
                agReportDownloadTaskList = taskFinishedGridControl.SelectedAGReportDownloadTaskList;
            }

            // The list is null when no tab branch matched and empty when nothing is selected.
            if (agReportDownloadTaskList == null || agReportDownloadTaskList.Count == 0)
            {
                InfoBox.Show("请选择要打开的文件！");
                return;
            }

           
            if (agReportDownloadTaskList != null && agReportDownloadTaskList.Count > 0)
            {
                // Only a finished task has a report to open; any other status stops here.
                if (agReportDownloadTaskList[0].DownloadStatus != "finished")
                {
                    InfoBox.Show("没有找到对应的文件！");
                    return;
                }

                //打开之前清掉
                File.Delete(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\LogFile\\AGReportViewConfig.txt");

                // The config file is deleted and then opened for append, so it ends up holding
                // just one line, in GB2312: report name, user name and user ID separated by a
                // vertical bar.
                string fileName = agReportDownloadTaskList[0].ReportName;

                //写入文件数据
                TextWriter writerConfiger = new StreamWriter(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\LogFile\\AGReportViewConfig.txt", true, Encoding.GetEncoding("GB2312"));
                writerConfiger.Write(string.Format("{0}|{1}|{2}", fileName, UserInfoHelper.GetInstance().Account.UserName, UserInfoHelper.GetInstance().Account.AuthHeader.UserID));
                writerConfiger.Close();


                // The CSV check comes after the config is written, so the config is replaced even
                // when the report file is missing.
                if (!File.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BaiduReport\\" + fileName + ".csv"))
                {
                    InfoBox.Show("没有找到对应的文件！");
                    return;
                }

                // AGReport.exe is started from the application folder with no arguments; the
                // config file written above is all this method prepares for it.
                Process.Start(new ProcessStartInfo(Application.StartupPath + "\\AGReport.exe"));
                
            }
        }

        /// <summary>
        /// Turns the first selected finished task's tab-separated CSV into a workbook and passes it
        /// to CLFunction.SaveAsExcel. The Downloading tab has no branch, so from there the
        /// selection stays null and the message below is shown.
        /// </summary>
        private void saveAsWorkbook()
        {
            BindingList<AGReportDownloadTask> agReportDownloadTaskList = null;
            if (tabControl.SelectedTabPage == tabPageAllTask)
            {
                agReportDownloadTaskList = taskAllGridControl.SelectedAGReportDownloadTaskList;

            }           
            else if (tabControl.SelectedTabPage == tabPageFinishedTask)
            {
                agReportDownloadTaskList = taskFinishedGridControl.SelectedAGReportDownloadTaskList;

            }

            if (agReportDownloadTaskList == null || agReportDownloadTaskList.Count == 0)
            {
                InfoBox.Show("请选择要另存为的文件！");
                return;
            }

            if (agReportDownloadTaskList != null && agReportDownloadTaskList.Count > 0)
            {
                if (agReportDownloadTaskList[0].DownloadStatus != "finished")
                {
                    InfoBox.Show("没有找到对应的文件！");
                    return;
                }
            }
            SpreadsheetGear.Windows.Forms.WorkbookView wbv = new SpreadsheetGear.Windows.Forms.WorkbookView();
            // Locks the view's workbook set; the matching ReleaseLock is the last call before
            // SaveAsExcel, and the inner GetLock/ReleaseLock pairs nest inside it.
            wbv.GetLock();
            string fileName = agReportDownloadTaskList[0].ReportName.ToString();
            string path = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BaiduReport\\" + fileName + ".csv";


            // allNum counts data rows read so far, sheetNum counts rows buffered in dt,
            // sheetAllNum is the index of the next 1000-row block on the current sheet, isheet is
            // the target sheet, and titleFlag shows whether the header line has been read.
            int allNum = 0;
            int sheetNum = 0;
            int sheetAllNum = 0;
            int titleFlag = 0;
            int isheet = 0;


            // Block size; isLastIndex overwrites it before the first data row is counted.
            int rowCount = const_SheetRow;

            string[] strarray;
            string[] headers = null;
            DataTable dt = null;

            // headerIndexDic maps header text to its column index; headerTypeDic counts, per
            // header, how many data rows held an Int32-parsable value.
            Dictionary<string, int> headerIndexDic = null;
            Dictionary<string, int> headerTypeDic = new Dictionary<string, int>();

            // The CSV is read as GB2312, the same encoding openFile uses for its config file.
            using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding("GB2312")))
            {
                String line = string.Empty;

                while ((line = sr.ReadLine()) != null)
                {
                    // The first line is the header: it sizes dt with placeholder names column0,
                    // column1 and so on, so that CopyFromDataTable with NoColumnHeaders copies
                    // only values.
                    if (titleFlag == 0)
                    {
                        dt = new System.Data.DataTable();

                        headers = line.Split('\t');

                        headerIndexDic = GetHeaderDic(headers);


                        for (int i = 0; i < headers.Length; i++)
                        {
                            dt.Columns.Add("column" + i);
                        }
                        titleFlag++;
                    }
                    else
                    {
                        // Called before the row is added, so isheet and rowCount reflect this
                        // row's position; the returned flag tells whether the current block is the
                        // last one on its sheet.
                        bool lastBlockOfSheet = isLastIndex(wbv, allNum, ref isheet, ref rowCount);
                        strarray = line.Split('\t');
                        for (int i = 0; i < strarray.Length; i++)
                        {
                            // Strips surrounding double quotes from each field; tabs are always
                            // treated as separators, even inside quotes.
                            strarray[i] = strarray[i].Trim('"');
                        }


                        CountInt(headerTypeDic, headerIndexDic, strarray);
                        dt.Rows.Add(strarray);
                        sheetNum++;
                        // When the buffer reaches rowCount rows, it is written at row
                        // sheetAllNum*1000+1, below header row 0. With 2,500 data rows, blocks
                        // flush after the 1,000th and 2,000th rows to rows 1 and 1001 of sheet 0;
                        // the last 500 rows stay in dt and are written after the loop at row 2001.
                        if (sheetNum == rowCount)
                        {
                            wbv.GetLock();
                            wbv.ActiveWorkbook.Worksheets[isheet].Cells[sheetAllNum * 1000 + 1, 0].CopyFromDataTable(dt, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
                            wbv.ReleaseLock();
                            dt.Clear();
                            sheetNum = 0;
                            // After a sheet's shorter last block, the block index restarts at 0,
                            // so the next sheet's blocks begin again at row 1.
                            if (lastBlockOfSheet)
                            {
                                sheetAllNum = 0;
                            }
                            else
                            {
                                sheetAllNum++;
                            }
                        }


                        allNum++;

                    }
                }
                wbv.GetLock();
                // Only sheet 0 gets a header row: row 0 is cleared, filled with the raw header
                // texts, shaded grey and bordered, then auto-filtered and frozen.
                wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireRow.Clear();

                for (int i = 0; i < headers.Length; i++)
                {
                    wbv.ActiveWorkbook.Worksheets[0].Cells[0, i].Value = headers[i];
                }

                wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0, 0, headers.Length - 1].Interior.Color = System.Drawing.Color.FromArgb(225, 225, 225);
                wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0, 0, headers.Length - 1].Borders.Color = System.Drawing.Color.FromArgb(150, 150, 150);
                wbv.ActiveWorkbook.Worksheets[0].Cells.AutoFilter();
                wbv.ActiveWorkbook.Worksheets[0].WindowInfo.SplitRows = 1;
                wbv.ActiveWorkbook.Worksheets[0].WindowInfo.FreezePanes = true;

                // Writes the rows left after the last full block, at the next block position on
                // sheet isheet.
                if (dt.Rows.Count > 0)
                {
                    wbv.ActiveWorkbook.Worksheets[isheet].Cells[sheetAllNum * 1000 + 1, 0].CopyFromDataTable(dt, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
                    dt.Clear();
                }
                // A header outside ignoreSet gets #,##0 when every data row parsed as Int32 (its
                // count equals allNum), and #,##0.00 otherwise. With 2,500 rows, one "12.5"
                // switches the whole column to two decimals. Formats go to the active worksheet
                // only.
                foreach (string key in headerTypeDic.Keys)
                {
                    if (!ignoreSet.Contains(key))
                    {
                        int intRowCount = headerTypeDic[key];
                        if (allNum == intRowCount)
                        {
                            wbv.ActiveWorkbook.ActiveWorksheet.Cells[0, headerIndexDic[key]].EntireColumn.NumberFormat = "#,##0";
                        }
                        else
                        {
                            wbv.ActiveWorkbook.ActiveWorksheet.Cells[0, headerIndexDic[key]].EntireColumn.NumberFormat = "#,##0.00";
                        }
                    }
                    // CTR is in ignoreSet, so this is its only format: a two-decimal percent
                    // applied to the value as stored.
                    if (key == "CTR")
                    {
                        wbv.ActiveWorkbook.ActiveWorksheet.Cells[0, headerIndexDic[key]].EntireColumn.NumberFormat = "#,##0.00%";
                    }
                }
                wbv.ReleaseLock();
            }
            wbv.ReleaseLock();
            // Receives the filled workbook view and the report name.
            CLFunction.SaveAsExcel(wbv, fileName);


            
        }

        /// <summary>
        /// For each header, adds the key with 0 the first time and increments it when the field at
        /// that header's index parses as Int32. Default TryParse rejects thousands separators,
        /// decimals and values beyond Int32, so "1,234", "3.0" and "3000000000" all count as
        /// non-integers.
        /// </summary>
        private void CountInt(Dictionary<string, int> intCntDic, Dictionary<string, int> headerDic, string[] data)
        {
            foreach (string header in headerDic.Keys)
            {
                if (!intCntDic.ContainsKey(header))
                {
                    intCntDic.Add(header, 0);
                }
                string s = data[headerDic[header]];
                int i = -1;
                if (Int32.TryParse(s, out i))
                {
                    intCntDic[header] = intCntDic[header] + 1;
                }
            }
        }

        /// <summary>
        /// Maps each header text to its column index; for a repeated header the first index wins,
        /// so [日期, 点击, 点击] gives 点击 → 1, and counting and formatting follow column 1 only.
        /// </summary>
        private Dictionary<string, int> GetHeaderDic(string[] headers)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            int count= headers.Length;

            for (int i = 0; i < count; i++)
            {
                if (!dic.ContainsKey(headers[i]))
                    dic.Add(headers[i], i);
            }
            return dic;
        }

        /// <summary>
        /// Finds the sheet for data row allnum and adds worksheets until that sheet exists. isheet
        /// is allnum divided by const_SheetRow rounded up, minus one, and clamped at 0: allnum 0 to
        /// 1,048,575 gives sheet 0, and 1,048,576 gives sheet 1.
        /// </summary>
        private bool isLastIndex(SpreadsheetGear.Windows.Forms.WorkbookView wbv, int allnum, ref int isheet, ref int rowCount)
        {

            #region 判断是否是最后1000行的函数，涉及到总数为105000以内的问题和多个sheet的问题，算出来的各个spheet的限制
            const_SheetRow = 1048575;
            isheet = (allnum / const_SheetRow) + (allnum % const_SheetRow == 0 ? 0 : 1) - 1;
            if (isheet == -1)
            {
                isheet = 0;
            }
            wbv.GetLock();
            while (wbv.ActiveWorkbook.Worksheets.Count <= isheet)
            {

                wbv.ActiveWorkbook.Worksheets.Add();
            }
            wbv.ReleaseLock();
            // Blocks hold 1000 rows; once the row's offset on its sheet exceeds 1,048,000, the
            // block shrinks to 575. The block that starts at row 1,048,001 then ends at row
            // 1,048,575, the last worksheet row, and is reported as the sheet's last block.
            rowCount = 1000;
            int isheetLine = 0;
            isheetLine = allnum - (isheet * const_SheetRow);
            if (isheetLine > 1048000)
            {
                rowCount = 575;
                return true;
            }
            return false;
            #endregion
        }

        #endregion



        #endregion

        #region 代理及事件函数


        /// <summary>
        /// Signature initGridFilter uses to post itself to the UI thread.
        /// </summary>
        private delegate void InitGridFilterDelegate();

        #endregion

        #region 代理方法执行的函数
        /// <summary>
        /// Signature setBtnEnable uses to post itself to the UI thread.
        /// </summary>
        private delegate void SetBtnEnableDelegate();

        #endregion

        #region 事件函数

        /// <summary>
        /// 右键菜单的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // An exception from any menu action is logged with CLLog and goes no further, so the
            // action just stops.
            try
            {
                // Dispatch uses the lower-cased item Name, so the names in InitializeComponent
                // must match these literals.
                switch (e.ClickedItem.Name.ToLower())
                {
                    case "menuitemopenfile"://打开文件
                        {
                            openFile();
                        }
                        break;
                    case "menuitemopenfilepath"://打开文件所在目录
                        {
                            // Opens Explorer on BaiduReport under DataPath, the folder openFile
                            // and saveAsWorkbook read CSVs from.
                            string path = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BaiduReport\\";
                            System.Diagnostics.Process.Start("explorer.exe", path);
                        }
                        break;
                    // One item serves both start and cancel; contextMenuStrip_Opening sets its
                    // text, and the text picks the action here.
                    case "menuitemstartdownload"://开始、取消下载
                        {
                            if (e.ClickedItem.Text == "开始下载")
                            {
                                // The handler ignores sender, so null is passed; start always acts
                                // on the All tab's selection.
                                btnStartTask_ControlSelected(null);
                            }
                            if (e.ClickedItem.Text == "取消下载")
                            {
                                cancelDownload();
                            }
                        }
                        break;                    
                    case "menuitemdeltask"://删除任务
                        {
                            btnDelTask_ControlSelected(null);
                        }
                        break;
                    case "menuitemsaveas"://另存为
                        {
                            // Closes the menu first, because the import runs synchronously on the
                            // UI thread.
                            contextMenuStrip.Close();
                            saveAsWorkbook();
                        }
                        break;
                }
            }
            catch (Exception except)
            {
                CLLog.Error(except.Message, except);
            }
        }

        #region Tab页面的操作

        /// <summary>
        ///  Tab页选中状态发生变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Data is refreshed first, then buttons are set from row counts, then menu item
            // states.
            refreshDataSource();
            setBtnEnable();
            setContextMenuStripItemEnable();
        }

        #endregion


        #region btn代码

        /// <summary>
        /// 新建下载
        /// </summary>
        /// <param name="sender"></param>
        private void btnNewTask_ControlSelected(object sender)
        {
            // The dialog gets the shared report object; after it closes, the buttons are
            // recomputed from the current grid's rows.
            FrmNewReporTask dlg = new FrmNewReporTask();
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.AgReport = baseAGReport;
            dlg.ShowDialog();

            setBtnEnable();
        }

        /// <summary>
        /// 开始任务
        /// </summary>
        /// <param name="sender"></param>
        private void btnStartTask_ControlSelected(object sender)
        {
            // Reads the All grid's selection whichever tab is active.
            if (taskAllGridControl.SelectedAGReportDownloadTaskList == null || taskAllGridControl.SelectedAGReportDownloadTaskList.Count == 0)
            {
                InfoBox.Show("请选择要开始的任务！");
                return;
            }

            // The folder for deleting an old finished file is BaiduReport under
            // Application.StartupPath.
            string fileStoreFolder = Application.StartupPath + "\\BaiduReport\\";

            BindingList<AGReportDownloadTask> downloadTaskList = taskAllGridControl.SelectedAGReportDownloadTaskList;

            foreach (AGReportDownloadTask item in downloadTaskList)
            {
                // Tasks already downloading or waiting for the server build are left as they are
                // and not queued again.
                if (item.DownloadStatus == "downloading" || item.DownloadStatus == "waitserverbuilt")
                {
                    continue;
                }

                string fileName = item.ReportName.Trim();


                //如果下载完成，则之前下载的文件删除
                if (item.DownloadStatus == "finished")
                {
                    File.Delete(fileStoreFolder + fileName + ".csv");
                }
                
                //更改状态
                item.DownloadStatus = "wait";
                // Resets the row to a waiting state: zero time, progress and size, empty error and
                // link texts, with FinishedTime stamped now.
                item.DownloadTimeConsum = "00:00:00";
                item.ErrorMsg = "";
                item.DownloadProgress = "0";
                item.FileSize = "0KB";
                item.FinishedTime = DateTime.Now.ToString();                
                item.OpenFileLinkText = "";
                item.SaveAsFileLinkText = "";

                // Refreshing after each item lets the grids re-filter as statuses change.
                refreshDataSource();
                
                //添加到服务管理程序控制下载的队列
                baseAGReport.AddWaitDownloadTask(fileName);

            }

            //开始下载
            if (baseAGReport != null)
            {
                // Starts the download thread once, after all selected tasks have been queued by
                // name.
                baseAGReport.DownloadReportThread();
            }

        }

        /// <summary>
        /// 取消下载
        /// </summary>
        private void cancelDownload()
        {
            // On the Finished tab neither branch runs, and this empty list leaves nothing to
            // cancel.
            BindingList<AGReportDownloadTask> downloadTaskList = new BindingList<AGReportDownloadTask>();
            if (tabControl.SelectedTabPage == tabPageAllTask)
            {
                if (taskAllGridControl.SelectedAGReportDownloadTaskList == null || taskAllGridControl.SelectedAGReportDownloadTaskList.Count == 0)
                {
                    InfoBox.Show("请选择要取消的任务！");
                    return;
                }
                downloadTaskList = taskAllGridControl.SelectedAGReportDownloadTaskList;
            }
            else if (tabControl.SelectedTabPage == tabPageDownloading)
            {
                if (taskDownloadingGridControl.SelectedAGReportDownloadTaskList == null || taskDownloadingGridControl.SelectedAGReportDownloadTaskList.Count == 0)
                {
                    InfoBox.Show("请选择要取消的任务！");
                    return;
                }
                downloadTaskList = taskDownloadingGridControl.SelectedAGReportDownloadTaskList;
            }

            if (downloadTaskList != null && downloadTaskList.Count > 0)
            {
                foreach (AGReportDownloadTask item in downloadTaskList)
                {
                    // Only downloading and waitserverbuilt tasks are changed; waiting and finished
                    // ones are left as they are.
                    if (item.DownloadStatus == "downloading" || item.DownloadStatus == "waitserverbuilt")
                    {
                        string fileName = item.ReportName.Trim();

                        item.DownloadStatus = "canceldownload";

                        item.ErrorMsg = "用户取消下载";

                        item.FileSize = "0KB";
                        item.FinishedTime = DateTime.Now.ToString();
                        item.OpenFileLinkText = "";
                        item.SaveAsFileLinkText = "";

                        if (baseAGReport != null)
                        {
                            // ContinueDownloadFlag is one flag on the shared report object, not on
                            // the task; it is cleared for each cancelled task.
                            baseAGReport.ContinueDownloadFlag = false;
                        }
                        
                        refreshDataSource();                        
                    }

                }
            }
        }


        /// <summary>
        /// 删除选择的任务
        /// </summary>
        /// <param name="sender"></param>
        private void btnDelTask_ControlSelected(object sender)
        {
            BindingList<AGReportDownloadTask> downloadTaskList = null;
            if (tabControl.SelectedTabPage == tabPageAllTask)
            {
                downloadTaskList = taskAllGridControl.SelectedAGReportDownloadTaskList;
            }
            else if (tabControl.SelectedTabPage == tabPageDownloading)
            {
                downloadTaskList = taskDownloadingGridControl.SelectedAGReportDownloadTaskList;
            }
            else if (tabControl.SelectedTabPage == tabPageFinishedTask)
            {
                downloadTaskList = taskFinishedGridControl.SelectedAGReportDownloadTaskList;
            }

            if (downloadTaskList == null || downloadTaskList.Count == 0)
            {
                InfoBox.Show("请选择要删除的任务！");
                return;
            }

            // A single active task is refused with a message; in a multi-row selection, active
            // tasks are skipped silently by the check in the loop below.
            if (downloadTaskList.Count == 1 && (downloadTaskList[0].DownloadStatus == "downloading" || downloadTaskList[0].DownloadStatus == "waitserverbuilt"))
            {
                InfoBox.Show("正在下载中或等待服务器生成的任务不能删除！");
                return;
            }

            // FrmDelPrompt confirms the deletion and, through IsDelFile, whether report files are
            // removed too.
            FrmDelPrompt dlg = new FrmDelPrompt();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                for (int j = 0; j < downloadTaskList.Count; j++)
                {
                    string taskName = downloadTaskList[j].ReportName;

                    if (downloadTaskList[j].DownloadStatus != "downloading" && downloadTaskList[j].DownloadStatus != "waitserverbuilt")
                    {
                        //从信息列表中移除
                        baseAGReport.DelReportTask(downloadTaskList[j]);

                        if (dlg.IsDelFile)
                        {
                            baseAGReport.DelFinishedFile(taskName);

                        }
                    }
                }

                // Saves the task list to XML once, after all removals.
                baseAGReport.SaveDTDataToXml();

                // Each grid reselects its focused row after rows are removed.
                taskAllGridControl.GridViewSelFocusedRow();
                taskDownloadingGridControl.GridViewSelFocusedRow();
                taskFinishedGridControl.GridViewSelFocusedRow();
            }

            // Runs whether or not the deletion was confirmed.
            setBtnEnable();
        }
        #endregion

        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //获取右键菜单弹出时grid的选择对象
            BindingList<AGReportDownloadTask> downloadTaskList = null;
            // Only the All and Finished tabs give a selection; on the Downloading tab, or with
            // nothing selected, the menu is closed as it opens.
            if (tabControl.SelectedTabPage == tabPageAllTask)
            {
                downloadTaskList = taskAllGridControl.SelectedAGReportDownloadTaskList;
            }         
            else if (tabControl.SelectedTabPage == tabPageFinishedTask)
            {
                downloadTaskList = taskFinishedGridControl.SelectedAGReportDownloadTaskList;
            }

            if (downloadTaskList == null || downloadTaskList.Count == 0)
            {
                contextMenuStrip.Close();
                return;
            }

            if (downloadTaskList != null && downloadTaskList.Count > 0)
            { 
                // Items[2] is menuItemStartDownload, by the order in InitializeComponent. Its text
                // follows the first selected task only: 取消下载 when that task is downloading or
                // waitserverbuilt, 开始下载 otherwise.
                if (downloadTaskList[0].DownloadStatus == "downloading" || downloadTaskList[0].DownloadStatus == "waitserverbuilt")
                {
                    if ((sender as ContextMenuStrip).Items[2].Name.Trim().ToUpper() == "menuItemStartDownload".ToUpper())
                    {
                        (sender as ContextMenuStrip).Items[2].Text = "取消下载";
                    }
                }
                else
                {
                    (sender as ContextMenuStrip).Items[2].Text = "开始下载";
                }
            }       
        }
        #endregion

    } 




}

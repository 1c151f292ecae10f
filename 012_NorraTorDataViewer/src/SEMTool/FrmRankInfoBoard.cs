/*
 * Loads keyword rows from the active worksheet of the shared workbook into one list of keyword
 * records per search engine, and hands them to a RankMonitorTool on a background thread. Results
 * come back one page at a time through ShowRankInfo, which writes to the output box under a lock
 * and moves the progress bar forward on the UI thread; the bar's maximum is the sum of every
 * record's page count. When the form closes, the worker thread is aborted (and the tool is stopped
 * for the Robot agent). Then the exporter that the monitor type chose at construction writes the
 * collected records back into the same workbook. Every direct workbook access here is bracketed by
 * GetLock and ReleaseLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Text.RegularExpressions;
using NorraTor.RENTETIX;
using NorraTor.Controls;
using DevExpress.XtraEditors;
using NorraTor.Function;
using NorraTor.DataController.SEMTool;
using NorraTor.Common;
using GarraVia;
using GarraVia.Common;
using GarraVia.Entity;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using NorraTor.Function.Tools;

namespace NorraTor.DataViewer.SEMTool
{
    public partial class FrmRankInfoBoard : FrmBaseWithoutBottom
    {
        /// <summary>
        /// Keyed by search engine and filled once by initAllkeywordRecords. It is passed to
        /// RankMonitorTool and read again on closing by the Excel exporter.
        /// </summary>
        private Dictionary<SearchEngine, List<KeywordRecord>> allKeywordRecordDic = new Dictionary<SearchEngine, List<KeywordRecord>>();
        private Side side;
        /// <summary>
        /// Runs initLoad. It is aborted in FrmRankInfoBoard_FormClosing whether or not monitoring
        /// has finished.
        /// </summary>
        private Thread workThread = null;
        /// <summary>
        /// Set only by the Agent-based constructors. On closing it decides whether
        /// rankMonitorTool.Stop is called.
        /// </summary>
        private Agent agent;
        private AGCell agcell = null;
        /// <summary>
        /// When true, the analysis export adds a "搜索详情" sheet per engine. desDetailAllYn is only
        /// passed through to getMonitorSemDescription.
        /// </summary>
        private bool desDetailYn;
        private bool desDetailAllYn;
        private List<SearchEngine> seList = null;
        /// <summary>
        /// Chooses the toExcel exporter. For Steal it also makes initAllkeywordRecords read column
        /// B as the brand word.
        /// </summary>
        private MonitorType monitorType;
        /// <summary>
        /// Stamped at construction time, not at load, and passed to RankMonitorTool.
        /// </summary>
        private DateTime monitorTime;
        private RankMonitorTool rankMonitorTool = null;

        /// <summary>
        /// Stays null for monitor types other than Analysis and Steal. In that case closing writes
        /// nothing back to the workbook.
        /// </summary>
        private SetMonitorDataToExcel toExcel = null;

        /// <summary>
        /// Null when the Agent constructor is used. workbookByDataTable then builds hyperlinks to
        /// the local server instead of using the cell text as the link address.
        /// </summary>
        private RemoteRegion region = null;


        /// <summary>
        /// Serialises ShowLocalRankInfo so the messages of concurrent page reports are written one
        /// after another.
        /// </summary>
        private object dLock = new object();

        /// <summary>
        /// Stays 0 unless the RemoteRegion constructor supplies a value. It is copied into every
        /// keyword record.
        /// </summary>
        private int device = 0;

        /// <summary>
        /// Every other constructor chains here, so InitializeComponent and logger setup run exactly
        /// once per form.
        /// </summary>
        private FrmRankInfoBoard()
        {
            InitializeComponent();
            Logger.InitLog(CLLog.log);
        }

        /// <summary>
        /// 结构化方法
        /// </summary>
        /// <param name="agcell"></param>
        /// <param name="side"></param>
        /// <param name="agent"></param>
        private FrmRankInfoBoard(AGCell agcell, Side side, Agent agent, List<SearchEngine> seList, bool desDetailYn, bool desDetailAllYn)
            : this()
        {
            this.agcell = agcell;
            this.side = side;
            this.agent = agent;
            this.seList = seList;
            this.desDetailYn = desDetailYn;
            this.desDetailAllYn = desDetailAllYn;
            // agent is not assigned on this path; region is left null.
            this.monitorTime = DateTime.Now;
        }

        private FrmRankInfoBoard(AGCell agcell, Side side, RemoteRegion region, List<SearchEngine> seList, bool desDetailYn, bool desDetailAllYn)
            : this()
        {
            this.agcell = agcell;
            this.side = side;
            this.region = region;
            this.seList = seList;
            this.desDetailYn = desDetailYn;
            this.desDetailAllYn = desDetailAllYn;
            // agent is not assigned on this path.
            this.monitorTime = DateTime.Now;
        }

        /// <summary>
        /// 结构化方法
        /// </summary>
        /// <param name="agcell"></param>
        /// <param name="side"></param>
        /// <param name="agent"></param>
        /// <param name="seList"></param>
        public FrmRankInfoBoard(AGCell agcell, Side side, Agent agent, List<SearchEngine> seList, bool desDetailYn, bool desDetailAllYn, MonitorType monitorType)
            : this(agcell, side, agent, seList, desDetailYn, desDetailAllYn)
        {
            this.monitorType = monitorType;
            // Only Analysis and Steal pick an exporter; any other type leaves toExcel null.
            if (this.monitorType == MonitorType.Analysis)
                toExcel = setAnalysisDatasToExcel;
            else if (this.monitorType == MonitorType.Steal)
                toExcel = setStealInfoToExcel;
            // Settings is a shared singleton, so this prefix applies process-wide, not just to
            // this form.
            Settings.GetInstance().Prefix = "http://localhost:" + AGNestedLocalServer.DeafaultPort;
        }

        public FrmRankInfoBoard(AGCell agcell, Side side, RemoteRegion region, List<SearchEngine> seList, bool desDetailYn, bool desDetailAllYn, MonitorType monitorType, int device)
            : this(agcell, side, region, seList, desDetailYn, desDetailAllYn)
        {
            this.monitorType = monitorType;

            this.device = device;

            if (this.monitorType == MonitorType.Analysis)
                toExcel = setAnalysisDatasToExcel;
            else if (this.monitorType == MonitorType.Steal)
                toExcel = setStealInfoToExcel;
            Settings.GetInstance().Prefix = "http://localhost:" + AGNestedLocalServer.DeafaultPort;

            // Customer id, region and device also go into the shared Settings. Each new form built
            // this way overwrites the values set by earlier ones.
            var sttings = Settings.GetInstance();

            sttings.Cid = UserInfoHelper.GetInstance().Account.CustomerCID;
            sttings.GlobalRegion = region;
            sttings.Device = device;
        }

        /// <summary>
        /// 初始化 所有 关键词
        /// </summary>
        /// <param name="agcell"></param>
        /// <param name="seList"></param>
        private void initAllkeywordRecords(AGCell agcell, List<SearchEngine> seList)
        {
            // One timestamp is used for every record, so all records created in one load share the
            // same Date.
            DateTime initTime = DateTime.Now;

            try
            {
                // The lock covers the whole read. The finally block releases it even on failure. A
                // failure is only logged, so the engines already added stay in the dictionary and
                // the rest are missing.
                agcell.Workbook.GetLock();

                // Each engine gets its own record list built from the same rows, so the sheet is
                // scanned once per engine.
                for (int i = 0; i < seList.Count; i++)
                {
                    SearchEngine wd = seList[i];

                    List<KeywordRecord> keywordRecordList = new List<KeywordRecord>();

                    // Keywords are removed as duplicates per engine. The default string comparer
                    // is ordinal and case-sensitive, so "shoes" twice gives one record, while
                    // "Shoes" gives a second one.
                    var set = new System.Collections.Generic.HashSet<String>();

                    //从第二行开始读，第一行为标题
                    for (int j = 1; j < agcell.Workbook.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount; j++)
                    {
                        //特殊情况，如果关键词为空，则不包含在内
                        if (isNullOrEmptyRow(agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[j, 0], 1))
                        {
                            // Rows whose column A is null or whitespace produce no record. Only
                            // one column is checked because colCount is 1.
                            continue;
                        }

                        KeywordRecord keyowrdRecord = new KeywordRecord();
                        keyowrdRecord.Date = initTime;
                        keyowrdRecord.Status = MonitorStatus.Init;
                        keyowrdRecord.Se = wd;
                        keyowrdRecord.PageCount = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckPageNO;
                        keyowrdRecord.Region = region;
                        keyowrdRecord.Side = side;
                        keyowrdRecord.SaveLocalYn = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsExistLocal;
                        keyowrdRecord.Device = device;

                        if (agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[j, 0].Value != null)
                        {
                            keyowrdRecord.Keyword = agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[j, 0].Value.ToString();
                            // When a keyword repeats, only its first row makes a record, so that
                            // row's brand word is the one kept.
                            if (!set.Contains(keyowrdRecord.Keyword))
                                set.Add(keyowrdRecord.Keyword);
                            else
                                continue;
                        }

                        // The brand word is read from column B only for Steal monitoring. An empty
                        // cell leaves Brandword unset.
                        if (monitorType == MonitorType.Steal)
                        {
                            if (agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[j, 1].Value != null)
                                keyowrdRecord.Brandword = agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[j, 1].Value.ToString();
                        }

                        // Own and competitor domains come from the current user's settings, so
                        // every record carries the same values.
                        keyowrdRecord.OurDomain = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite;

                        string competitor = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite;

                        if (!string.IsNullOrEmpty(competitor))
                        {
                            // Splits on "|" and drops empty pieces. "a.com||b.com|" gives
                            // ["a.com","b.com"]. An input of only separators, such as "|", leaves
                            // CompetitorDomainList unset.
                            string[] competitorSites = competitor.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            if (competitorSites != null && competitorSites.Length > 0)
                                keyowrdRecord.CompetitorDomainList = competitorSites.ToList();
                        }

                        keywordRecordList.Add(keyowrdRecord);
                    }

                    // Dictionary.Add throws if seList names the same engine twice. The catch below
                    // logs that, and the remaining engines are not loaded.
                    allKeywordRecordDic.Add(wd, keywordRecordList);
                }
            }
            catch (Exception err)
            {
                CLLog.Error("初始化SEM数据时发生错误！", err);
            }
            finally
            {
                agcell.Workbook.ReleaseLock();
            }
        }

        /// <summary>
        /// 判断是不是空行
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool isNullOrEmptyRow(SpreadsheetGear.IRange row, int colCount)
        {
            // A missing range counts as empty.
            if (row == null)
            {
                return true;
            }

            // Checks the first colCount cells of the row, relative to its top-left cell. A cell
            // counts as filled only if its Value is non-null and its displayed Text has something
            // left after trimming. A cell holding only spaces therefore counts as empty.
            for (int i = 0; i < colCount; i++)
            {
                if (row[0, i].Value != null && row[0, i].Text.Trim().Length > 0)
                {
                    return false;
                }
            }

            return true;
        }

        #region 事件处理

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRankInfoBoard_Load(object sender, EventArgs e)
        {
            // Loading and monitoring run off the UI thread so the form can show and update. As a
            // background thread it does not keep the process alive.
            workThread = new Thread(new ThreadStart(this.initLoad));
            workThread.IsBackground = true;
            workThread.Start();
        }

        private void initLoad()
        {
            //初始化所有的关键词
            initAllkeywordRecords(agcell, seList);
            // Invoke is synchronous, so the progress maximum is set on the UI thread before any
            // page report can advance the bar.
            this.Invoke(new MethodInvoker(() =>
            {
                //进度条的最大值由总页数决定
                initProgressMaxValue();
            }));

            // The tool is built only after the dictionary is complete. The show and finished
            // handlers are registered before Execute starts the monitoring.
            rankMonitorTool = new RankMonitorTool(side, monitorType, monitorTime, region, allKeywordRecordDic);
            rankMonitorTool.AddShowEvent(this.ShowRankInfo);
            rankMonitorTool.AddFinishedEvent(ShowFinishedInfo);
            rankMonitorTool.Execute();
        }

        private void ShowRemoteRankInfo(KeywordRecord keywordRecord, int pageNo)
        {
            try
            {
                var pageRecord = keywordRecord.PageRecordInfoDic[pageNo]; 
                if (pageRecord != null)
                {
                    if (pageRecord.RecordItems != null)
                        this.rankMonitorTool.displayInfo(keywordRecord, this.txt_output, pageNo);
                    else
                    {
                        if (pageRecord.Description != null && pageRecord.Description.Contains("数据获取成功"))
                            pageRecord.Description = "未获取到当前页的排名";

                        this.rankMonitorTool.unFinishedOperation(keywordRecord, pageRecord.Description, this.txt_output, pageNo);
                    }
                }
                else
                {
                    this.rankMonitorTool.unFinishedOperation(keywordRecord, "未获取到当前页的排名", this.txt_output, pageNo);
                }

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            if (this.progressBar != null)
                this.progressBar.EditValue = (int)this.progressBar.EditValue + 1;
        }

        private void ShowLocalRankInfo(KeywordRecord keywordRecord, int pageNo)
        {
            // The lock is held across the display call and the queuing of the progress step.
            lock (dLock)
            {
                try
                {
                    var pageRecord = keywordRecord.PageRecordInfoDic[pageNo];
                    // A page with record items is shown as results. Otherwise exactly one failure
                    // message is written, because the two status checks below are complements.
                    if (pageRecord.RecordItems != null)
                        this.rankMonitorTool.displayInfo(keywordRecord, this.txt_output, pageNo);
                    else
                    {
                        if (pageRecord.StatusInfo == PageRecord.Status.ChineseAnalysisFail)
                        {
                            this.rankMonitorTool.unFinishedOperation(keywordRecord, pageRecord.Description, this.txt_output, pageNo);
                        }

                        if (pageRecord.StatusInfo != PageRecord.Status.ChineseAnalysisFail)
                        {
                            // For failures other than ChineseAnalysisFail, a retry hint is
                            // appended. A description of "超时" becomes "超时，请稍后重试".
                            var msg = string.Format("{0}，请稍后重试", pageRecord.Description);
                            this.rankMonitorTool.unFinishedOperation(keywordRecord, msg, this.txt_output, pageNo);
                        }
                    }

                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                }

                // The progress bar advances even when display throws, so it still reaches the
                // maximum as all pages report. Pages that report after the form is closed are
                // not shown.
                if (this.progressBar != null && this.IsHandleCreated)
                    this.BeginInvoke(new MethodInvoker(() => this.progressBar.EditValue = (int)this.progressBar.EditValue + 1));
            }
        }

        /// <summary>
        /// 显示监测明细
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="i"></param>
        public void ShowRankInfo(KeywordRecord keywordRecord, int pageNo)
        {
            // This is the handler registered with AddShowEvent, and it forwards every page report
            // to the local display path.
            ShowLocalRankInfo(keywordRecord, pageNo);
        }

        /// <summary>
        /// 监测结束调用本方法
        /// </summary>
        private void ShowFinishedInfo()
        {
            //监测完成
            if (!this.IsHandleCreated) return;
            // The title update is queued rather than waited for. The handle check above skips it
            // once the form's window no longer exists.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                this.FormText = "执行完毕";
                this.Text = this.FormText;
            }));
        }

        private void initProgressMaxValue()
        {
            // Reset first, then one step is added per page of every record of every engine. Two
            // engines with three keywords each and a PageCount of 5 give a maximum of 30, which
            // matches one increment per reported page.
            progressBar.Properties.Maximum = 0;
            foreach (var wd in allKeywordRecordDic.Keys)
            {
                for (var j = 0; j < allKeywordRecordDic[wd].Count; j++)
                {
                    progressBar.Properties.Maximum += allKeywordRecordDic[wd][j].PageCount;
                }
            }

            CLLog.Error("progressvalue=" + progressBar.Properties.Maximum);
        }

        #endregion

        private void FrmRankInfoBoard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the Robot agent gets an explicit Stop. The worker thread is aborted for every
            // agent.
            if (this.agent == Agent.Robot && this.rankMonitorTool != null)
            {
                this.rankMonitorTool.Stop();
            }

            if (this.workThread != null)
            {
                try
                {
                    this.workThread.Abort();
                }
                catch (Exception err)
                {
                    CLLog.Error(err.Message, err);
                }
            }

            // The export runs on the UI thread during closing, after the abort. It writes whatever
            // records exist at that point, including on a close before monitoring finished.
            if (this.toExcel != null)
                this.toExcel(allKeywordRecordDic);
        }

        /// <summary>
        /// 分析 并把 监测结果填充至Excel
        /// </summary>
        /// <param name="agcell"></param>
        private void setAnalysisDatasToExcel(Dictionary<SearchEngine, List<KeywordRecord>> allKeywordRecordDic)
        {
            AnalysisTool analyticsTool = new AnalysisTool();

            // Only the first engine in enumeration order is looked at. PageCnt is taken from its
            // first record and left unchanged when that list is empty.
            foreach (var wd in allKeywordRecordDic.Keys)
            {
                var keywordlist = allKeywordRecordDic[wd];

                if (keywordlist != null && keywordlist.Count > 0)
                    analyticsTool.PageCnt = keywordlist[0].PageCount;

                break;
            }

            // All tables are computed before the workbook lock is taken, so the analysis does not
            // hold the lock.
            DataTable distributionOverviewTable = analyticsTool.getDistributionOverviewTable(this.allKeywordRecordDic);
            DataTable competitionTable = analyticsTool.getCompetitionTableV2(this.allKeywordRecordDic);

            Dictionary<SearchEngine, DataTable> wdDetailTableDic = analyticsTool.getMonitorResultTableDicV2(this.allKeywordRecordDic);

            Dictionary<SearchEngine, DataTable> wdDetailDescriptionDic = null;
            if (desDetailYn)
            {
                wdDetailDescriptionDic = analyticsTool.getMonitorSemDescription(this.allKeywordRecordDic, desDetailAllYn);
            }

            //先删除原来的sheet
            try
            {
                agcell.Workbook.GetLock();

                // Deletes every sheet after the first one, keeping only the keyword sheet that was
                // read at load. A failure is logged and the export carries on.
                while (agcell.Workbook.ActiveWorkbook.Worksheets.Count > 1)
                {
                    agcell.Workbook.ActiveWorkbook.Worksheets[1].Delete();
                }
            }
            catch (Exception err)
            {
                CLLog.Error(err.Message, err);
            }
            finally
            {
                agcell.Workbook.ReleaseLock();
            }


            // GetLock is called before the try, so the finally block releases the lock only once
            // it has actually been taken.
            agcell.Workbook.GetLock();
            try
            {

            agcell.Workbook.ActiveWorkbook.Worksheets.Add();
            // The newly added sheet is taken as the last one in the collection and renamed, so it
            // can be addressed by name afterwards.
            agcell.Workbook.ActiveWorkbook.Worksheets[agcell.Workbook.ActiveWorkbook.Worksheets.Count - 1].Name = "概览";
            //将分析概览写进Excel本中
            agcell.Workbook.ActiveWorkbook.Worksheets["概览"].Cells["A1"].CopyFromDataTable(distributionOverviewTable, SetDataFlags.None);
            // SetDataFlags.None writes the DataTable column names as the first row. Deleting that
            // row leaves only the table's own rows.
            agcell.Workbook.ActiveWorkbook.Worksheets["概览"].Cells[0, 0].EntireRow.Delete();
            agcell.Workbook.ActiveWorkbook.Worksheets["概览"].Cells[0, 0].EntireColumn.ColumnWidth = 20;

            //将竞争分析写进Excel
            agcell.Workbook.ActiveWorkbook.Worksheets.Add();
            agcell.Workbook.ActiveWorkbook.Worksheets[agcell.Workbook.ActiveWorkbook.Worksheets.Count - 1].Name = "竞争分析";
            agcell.Workbook.ActiveWorkbook.Worksheets["竞争分析"].Cells["A1"].CopyFromDataTable(competitionTable, SetDataFlags.None);
            agcell.Workbook.ActiveWorkbook.Worksheets["竞争分析"].Cells[0, 0].EntireRow.Delete();
            agcell.Workbook.ActiveWorkbook.Worksheets["竞争分析"].Cells[0, 0].EntireColumn.ColumnWidth = 20;
            //将详细表写进Excel                 
            foreach (var wd in wdDetailTableDic.Keys)
            {
                var detailTable = wdDetailTableDic[wd];

                string seName = analyticsTool.getSearchEnginName(wd);

                agcell.Workbook.ActiveWorkbook.Worksheets.Add();
                agcell.Workbook.ActiveWorkbook.Worksheets[agcell.Workbook.ActiveWorkbook.Worksheets.Count - 1].Name = seName + "监测结果";
                // Passing 2 marks the first two table rows as headers: group titles in row 0 and
                // column titles in row 1. Only rows from index 2 onward get hyperlinks.
                workbookByDataTable(detailTable, agcell.Workbook.ActiveWorkbook.Worksheets[seName + "监测结果"], 2);

                //创建分组
                var columnCount = detailTable.Columns.Count;
                List<int> startCols = new List<int>();
                int maxCol = columnCount;
                // Both header rows are required. A detail table with fewer than two rows throws
                // here, the finally block releases the lock, and the exception leaves FormClosing.
                var firstRow = detailTable.Rows[0];
                var detailHeader = detailTable.Rows[1];

                //第一次循环，用来获取起始列
                for (var j = 0; j < columnCount; j++)
                {
                    // Each non-empty title in row 0 marks the first column of a group.
                    if (firstRow[j] != null && !string.IsNullOrEmpty(firstRow[j].ToString()))
                        startCols.Add(j);
                }

                //第二次循环用来获取结尾列
                for (var k = 0; k < columnCount; k++)
                {
                    // The groups end before the first column titled "监测时间". If there is none,
                    // maxCol stays at the column count.
                    if (detailHeader[k] != null && !string.IsNullOrEmpty(detailHeader[k].ToString()) && detailHeader[k].ToString() == "监测时间")
                    {
                        maxCol = k;
                        break;
                    }
                }

                // Each group runs from its start column to two columns before the next start. With
                // starts [1,5,9] and maxCol 13, columns 1–3, 5–7 and 9–11 are grouped; columns 4,
                // 8 and 12 stay ungrouped.
                for (var l = 0; l < startCols.Count; l++)
                {
                    if (l < startCols.Count - 1)
                        agcell.Workbook.ActiveWorkbook.Worksheets[seName + "监测结果"].Cells[0, startCols[l], 0, startCols[l + 1] - 2].Columns.Group();
                }
                // The last group ends at maxCol - 2. If row 0 has no titles, startCols is empty
                // and this index throws.
                agcell.Workbook.ActiveWorkbook.Worksheets[seName + "监测结果"].Cells[0, startCols[startCols.Count - 1], 0, maxCol - 2].Columns.Group(); //最后一个列组特殊处理

                //将详细链接的表数据写进Excel
                if (desDetailYn)
                {
                    // The description table has one header row, so hyperlinks start at its second
                    // row.
                    var descriptionTable = wdDetailDescriptionDic[wd];
                    agcell.Workbook.ActiveWorkbook.Worksheets.Add();
                    agcell.Workbook.ActiveWorkbook.Worksheets[agcell.Workbook.ActiveWorkbook.Worksheets.Count - 1].Name = seName + "搜索详情";
                    workbookByDataTable(descriptionTable, agcell.Workbook.ActiveWorkbook.Worksheets[seName + "搜索详情"], 1);
                }
            }

            // Makes the overview the selected sheet once all sheets are written.
            agcell.Workbook.ActiveWorkbook.Worksheets["概览"].Select();
            }
            finally
            {
                agcell.Workbook.ReleaseLock();
            }
        }

        /// <summary>
        /// 分析 并把 监测结果填充至Excel
        /// </summary>
        /// <param name="agcell"></param>
        private void setStealInfoToExcel(Dictionary<SearchEngine, List<KeywordRecord>> allKeywordRecordDic)
        {
            AnalysisTool analyticsTool = new AnalysisTool();
            // The whole Steal export is done by AnalysisTool. No workbook lock is taken and no
            // sheets are cleared in this method.
            analyticsTool.setBrandStealMonitorResultToExcel(allKeywordRecordDic, agcell);
        }

        private void btnStop_ControlSelected(object sender)
        {
            // Closing the form runs FormClosing, which stops the monitoring and performs the
            // export.
            this.Close();
        }

        #region 本地链接
        /// <summary>
        /// 将URL改成本地链接
        /// </summary>
        /// <param name="resultTable"></param>
        private void refreshURL(DataTable resultTable, string prefix)
        {
            List<string> colNameList = new List<string>();

            var realtimePath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath;
            realtimePath = realtimePath.Replace("\\", "/");

            try
            {
                if (resultTable != null && resultTable.Rows.Count > 2)
                {
                    var row = resultTable.Rows[1];

                    foreach (DataColumn col in resultTable.Columns)
                    {
                        if (!row.IsNull(col.ColumnName) && row[col.ColumnName].ToString().Contains("快照文件"))
                        {
                            colNameList.Add(col.ColumnName);
                        }
                    }
                }

                if (colNameList.Count > 0)
                {
                    int columnCnt = colNameList.Count;
                    foreach (DataRow row in resultTable.Rows)
                    {
                        for (int i = 0; i < columnCnt; i++)
                        {
                            if (!row.IsNull(colNameList[i]))
                            {
                                var filePath = row[colNameList[i]].ToString();
                                filePath = filePath.Replace("\\", "/");
                                var localFilePath = filePath.Replace(realtimePath, prefix);

                                row[colNameList[i]] = localFilePath;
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
        /// 批量改写URL本地链接
        /// </summary>
        /// <param name="resultDic"></param>
        private void refreshURL(Dictionary<SearchEngine, DataTable> resultDic, string prefix)
        {
            try
            {
                if (resultDic != null)
                {
                    foreach (var wd in resultDic.Keys)
                    {
                        refreshURL(resultDic[wd], prefix);
                    }
                }
            }
            catch (Exception err)
            {
                CLLog.Error(err.Message, err);
            }
        }

        /// <summary>
        /// 获取本地链接路径
        /// </summary>
        /// <param name="realtimePath"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string getLocalURL(string filePath, string prefix)
        {
            // Backslashes are turned into slashes in both the file path and the data root, then
            // the root is swapped for the prefix. With the root C:\Data and the file
            // C:\Data\snap\1.html, the result is prefix + "/snap/1.html". Replace is
            // case-sensitive and replaces every occurrence. If anything throws, null is returned.
            string localURL = null;
            try
            {
                filePath = filePath.Replace("\\", "/");

                var realtimePath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath;
                realtimePath = realtimePath.Replace("\\", "/");

                localURL = filePath.Replace(realtimePath, prefix);
            }
            catch (Exception err)
            {
                CLLog.Error(err.Message, err);
            }
            return localURL;
        }
        #endregion

        #region DataTable处理
        /// <summary>
        /// 将DataTable写进sheet
        /// </summary>
        /// <param name="table"></param>
        /// <param name="iWorksheet"></param>
        private void workbookByDataTable(DataTable table, IWorksheet iWorksheet, int row)
        {
            try
            {
                /// 需要插入的超链接列名集合
                List<string> urlColNames = getUrlColList(table, row);

                // Cells are written by position from A1, row by row. Every value goes in as its
                // ToString text, so numbers arrive as strings. Null fields leave their cell
                // untouched.
                var rowIndex = 0;
                foreach (DataRow drow in table.Rows)
                {
                    var columnIndex = 0;
                    foreach (DataColumn dcol in table.Columns)
                    {
                        if (!drow.IsNull(dcol.ColumnName))
                        {
                            string colValue = drow[dcol.ColumnName].ToString();
                            iWorksheet.Cells[rowIndex, columnIndex].Value = colValue;

                            // Only snapshot columns below the header rows get hyperlinks.
                            if (urlColNames.Contains(dcol.ColumnName) && rowIndex > (row - 1))
                            {
                                //加入本地或云端链接
                                if (region == null)
                                    iWorksheet.Hyperlinks.Add(iWorksheet.Cells[rowIndex, columnIndex], getLocalURL(colValue, "http://localhost:" + AGNestedLocalServer.DeafaultPort), "", "", colValue);
                                else
                                    iWorksheet.Hyperlinks.Add(iWorksheet.Cells[rowIndex, columnIndex], colValue, "", "", colValue);
                            }
                        }
                        columnIndex++;
                    }
                    rowIndex++;
                }
            }
            catch (Exception err)
            {
                // An exception stops the rest of this sheet from being written and is only logged.
                CLLog.Error(err.Message, err);
            }
        }

        /// <summary>
        /// 获取需要写进移动文件列
        /// </summary>
        /// <param name="resultTable"></param>
        /// <returns></returns>
        private List<string> getUrlColList(DataTable resultTable, int row)
        {
            List<string> colNameList = new List<string>();

            try
            {
                // Needs at least one row after the headers. The last header row (index row - 1) is
                // searched for titles containing "快照文件"; with row = 2 that is Rows[1]. A table
                // that is too short gives an empty list, so no hyperlinks are added.
                if (resultTable != null && resultTable.Rows.Count > row)
                {
                    var currentRow = resultTable.Rows[row - 1];
                    foreach (DataColumn col in resultTable.Columns)
                    {
                        if (!currentRow.IsNull(col.ColumnName) && currentRow[col.ColumnName].ToString().Contains("快照文件"))
                        {
                            colNameList.Add(col.ColumnName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return colNameList;
        }
        #endregion
    }
}

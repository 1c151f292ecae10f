/*
 * Downloads report rows for a set of accounts over a date range, stores each day's rows in monthly
 * SQLite tables and builds daily or summed report tables from them. A request becomes a task.
 * Server jobs are submitted per account and date range and polled every three seconds. Each
 * finished job's zip files are fetched, unpacked, and then either appended to an open
 * tab-separated text file or written to the database, while a per-day download record moves from
 * status 1 to 2. The ForKudu methods instead submit one job per account, download one zip per job
 * and merge its rows into one DataTable. Summary reports re-read the stored rows grouped by src3
 * and derive position, cost per click and ROI, while the shared writer, path and progress counters
 * link the steps, so WriteFileHeader must run before rows are appended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Web;
using System.Data.SQLite;

using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.DDL;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// The path, writer, downloadProgress and progressStep members used below are inherited
    /// instance members. Two downloads running on the same instance would therefore share one open
    /// writer and one progress counter.
    /// </summary>
    public class BaseREVReport : ReportDownloadUtils, IAGReport
    {
        /// <summary>
        /// Full path of the text file opened by WriteFileHeader, rebuilt from path and the task's
        /// ReportName each time a header is written.
        /// </summary>
        private string rptFileName = null;
        /// <summary>
        /// Copied from the task's ReportName at the start of each GetKeywordDailyReportDataAsync
        /// call.
        /// </summary>
        private string reportName = null;
        /// <summary>
        /// Copied from the task's ReportName in GetAllJobIdForKudu before any job is submitted.
        /// </summary>
        private string destReportName = null;

        /// <summary>
        /// 获取任务中下载的数据到数据库
        /// </summary>
        /// <returns></returns>
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            //获取Keyword日报表数据
            return GetKeywordDailyReportDataAsync(agTask, dataSourceList, ref msg);
        }

        /// <summary>
        /// 获取Keyword日报表数据
        /// </summary>
        /// <returns></returns>
        private bool GetKeywordDailyReportDataAsync(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            // The finally block switches the background processor back on however this try is
            // left, including the early false returns and the exception path.
            try
            {
                reportName = agTask.ReportName;
                //关闭后台进程
                BackGroundPro.BackGroundProManager.GetInstance().IsActive = false;
                // The background processor stays switched off from the line above until the
                // download ends.
                CLLog.Info("GetKeywordDailyReportDataAsync() -- Start-- " + DateTime.Now.ToString());
                List<AGReportDownloadTask> failJobList = new List<AGReportDownloadTask>();
                //0 此状态也要设置进度条，用户点击下载时就能看到下载进度
                SetDownloadProgress(agTask, dataSourceList, 2);
                //指示变量
                if (BaseAGReportCommon.ContinueDownloadFlag == false)
                {
                    // ContinueDownloadFlag is checked before and after the download; when it is
                    // false the method returns false and leaves msg unchanged.
                    return false;
                }
                Dictionary<string, List<string>> historyInfoDic = null;
                bool isOk = false;
                // Accounts flagged IsKudu take the second branch. The two branches call different
                // methods of the download manager, and only the Kudu branch calls GetAGReport
                // here.
                if (!UserInfoHelper.GetInstance().Account.IsKudu)
                {
                    // A false result from the manager is returned as it is, with whatever text the
                    // manager put into msg.
                    isOk = ReportDownloadFile.ReportDownloadFileManager.GetInstance().DoDownLoadReportFile(agTask, dataSourceList, ref historyInfoDic, ref msg);
                    if (isOk == false) return false;
                    if (failJobList.Count > 0) return false;
                    CLLog.Debug("GetAGReport() -- Start -- " + DateTime.Now.ToString());
                    if (BaseAGReportCommon.ContinueDownloadFlag == false)
                    {
                        return false;
                    }
                    CLLog.Debug("GetAGReport() -- End --" + DateTime.Now.ToString());
                    // IsActive is also set to true here, before the finally block runs, once the
                    // non-Kudu download has succeeded.
                    BackGroundPro.BackGroundProManager.GetInstance().IsActive = true;
                    CLLog.Info("GetKeywordDailyReportDataAsync() -- End --" + DateTime.Now.ToString());
                }
                else
                {
                    List<TalneVan> accList = agTask.AccountList;
                    // This branch passes the task's own AccountList to the manager, and no history
                    // dictionary is involved.
                    isOk = ReportDownloadFile.ReportDownloadFileManager.GetInstance().DoDownLoadReportFileForKudu(agTask, accList,dataSourceList, ref msg);
                    if (isOk == false) return false;
                    if (failJobList.Count > 0) return false;
                    CLLog.Debug("GetAGReport() -- Start -- " + DateTime.Now.ToString());
                    //kudu 的 下载完的文件会在FinalCSVExport 保存到本地下面，生成文件名和 ExportJSONToClient生成的 kuduReportname统一了
                    AGReportDataController agRDC = new AGReportDataController();
                    // The same ReportName and the same path are each passed twice, once for each
                    // paired parameter of GetAGReport.
                    agRDC.GetAGReport(agTask, agTask.ReportName, agTask.ReportName, path, path);
                    CLLog.Info("GetAGReport() -- End --" + DateTime.Now.ToString());
                    CLLog.Info("GetCostReportDataAsync() -- End --" + DateTime.Now.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the download with false and puts its message into msg for the
                // caller.
                CLLog.Error("GetKeywordDailyReportDataAsync() : ", ex);
                msg = ex.Message;
                return false;
            }
            finally
            {
                BackGroundPro.BackGroundProManager.GetInstance().IsActive = true;
            }

            // Reached only when neither branch returned early and no exception was thrown.
            return true;
        }

        /// <summary>
        /// 获取BASE报表数据（完整数据）
        /// </summary>
        /// <returns></returns>
        public DataTable GetKeywordReportData(int[] accids, DateTime startDate, DateTime endDate, String reportType, bool haveRouteData, int device)
        {
            // Returns null before doing any work when the id list is null or empty.
            if (accids == null || accids.Length == 0) return null;
            CLLog.Info("GetKeywordReportData() -- Start-- " + DateTime.Now.ToString());
            DataTable dt = null;
            try
            {
                BindingList<AGReportDownloadTask> dataSourceList = new BindingList<AGReportDownloadTask>();
                String msg = "";
                List<AGReportDownloadTask> failJobList = new List<AGReportDownloadTask>();
                Dictionary<string, string> historyInfoDic = new Dictionary<string, string>();
                // The task always uses report type costReport, grain "14" and statement type "5".
                // ReportName is the user id, two underscores, then the start and end dates as
                // yyyyMMdd joined by one underscore, so user U with a one-day range gets U__dd_dd
                // with the same day twice. AccountList may be null when no account id matches.
                AGReportDownloadTask agTask = new AGReportDownloadTask()
                {
                    AccountList = FilterAccountByAccid(accids),
                    ReportName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "__" + startDate.ToString("yyyyMMdd") + "_" + endDate.ToString("yyyyMMdd"),
                    ReportType = "costReport",
                    ReportGrain = "14",
                    StatementType = "5",
                    StartDate = startDate.Date,
                    EndDate = endDate.Date,
                    HaveRouteData = haveRouteData,
                    Device = device
                };
                Dictionary<string, List<string>> historyInfoHashTable = null;
                // isSaveAsFile is false, so each downloaded day is stored through AddREVDataToDB
                // and not appended to a file. historyInfoHashTable comes back holding, per ckey,
                // the report dates that the daily branch reads back from the database.
                bool res = DownLoadReportFile(agTask,dataSourceList, ref historyInfoHashTable, ref msg, false);
                if (res == false) return null;
                // reportType is compared in lower case, so "Daily" and "daily" both match. Any
                // other value leaves dt null. A null reportType throws here, and the catch below
                // logs it and the method returns null.
                switch (reportType.ToLower())
                {
                    case "daily"://日报表
                        dt = GetKeywordDailyReportData(historyInfoHashTable, haveRouteData);
                        break;
                    case "sum"://汇总报表
                        dt = getKeywordSumReportData(agTask);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers receive null and never see the
                // exception.
                CLLog.Error("GetKeywordReportData() : ", ex);
            }
            CLLog.Info("GetKeywordReportData() -- End-- " + DateTime.Now.ToString());
            return dt;
        }

        /// <summary>
        /// Builds a task whose selected columns come from myDictionary plus the user's custom
        /// columns, runs it through DownLoadReportFileForKudu and returns the merged rows of every
        /// account. satLevel and timeLevel become the task's ReportGrain and StatementType as
        /// strings. The method returns null for an empty account list or a failed download. A
        /// download that succeeds with no rows also yields null, because the out argument replaces
        /// the initial empty table.
        /// </summary>
        public DataTable GetReportDataForKudu(List<TalneVan> accList, int satLevel, int timeLevel, Dictionary<string, string> myDictionary,
            DateTime startDate, DateTime endDate, bool haveRouteData, int device)
        {
            if (accList == null || accList.Count == 0) return null;
            CLLog.Info("GetKeywordReportData() -- Start-- " + DateTime.Now.ToString());
            DataTable dt = new DataTable();
            try
            {
                BindingList<AGReportDownloadTask> dataSourceList = new BindingList<AGReportDownloadTask>();
                String msg = "";
                List<NameValuePair> selectedDataItems = new List<NameValuePair>();
                // Each dictionary entry becomes one selected column: the key is the Kudu field,
                // and the value serves as both the pair's Name and the column's display name. A
                // null dictionary throws and is logged by the catch.
                foreach (var item in myDictionary)
                {
                    NameValuePair nvp = new NameValuePair();
                    nvp.Name = item.Value;
                    Column temp = new Column();
                    temp.KuduField = item.Key;
                    temp.ColumnName = item.Value;
                    nvp.Value = temp;
                    selectedDataItems.Add(nvp);
                }
                List<AGRevDef> customCols = UserInfoHelper.GetInstance().Custom.CustomCols;
                // Custom columns are appended after the dictionary columns. Their field is "rev"
                // followed by RevIndex, so a custom column named N with RevIndex 3 maps field rev3
                // to display name N.
                for (int i = 0; i < customCols.Count; i++)
                {
                    string displayname = customCols[i].Name;
                    string actualName = "rev" + customCols[i].RevIndex;
                    NameValuePair nvp = new NameValuePair();
                    nvp.Name = displayname;
                    Column temp = new Column();
                    temp.KuduField = actualName;
                    temp.ColumnName = displayname;
                    nvp.Value = temp;
                    selectedDataItems.Add(nvp);
                }
                List<AGReportDownloadTask> failJobList = new List<AGReportDownloadTask>();
                Dictionary<string, string> historyInfoDic = new Dictionary<string, string>();
                AGReportDownloadTask agTask = new AGReportDownloadTask()
                {
                    AccountList = accList,
                    ReportName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "__" + startDate.ToString("yyyyMMdd") + "_" + endDate.ToString("yyyyMMdd"),
                    ReportType = "costReport",
                    ReportGrain = satLevel.ToString(),
                    StatementType = timeLevel.ToString(),
                    StartDate = startDate.Date,
                    EndDate = endDate.Date,
                    HaveRouteData = haveRouteData,
                    SelectedDataItems = selectedDataItems,
                    Device = device
                };
                // When the download reports failure the method returns null, even if rows from
                // accounts finished before the failure had already been gathered into dt.
                bool res = DownLoadReportFileForKudu(agTask, accList, dataSourceList, ref msg, out dt);
                if (res == false) return null;
            }
            catch (Exception ex)
            {
                CLLog.Error("GetKeywordReportData() : ", ex);
            }
            CLLog.Info("GetKeywordReportData() -- End-- " + DateTime.Now.ToString());
            return dt;
        }

        /// <summary>
        /// Returns the logged-in user's accounts whose Accid appears in accids, in the order of the
        /// user's account list. The result is null, not an empty list, when nothing matches. An
        /// account is added once for each matching entry, so accids {5, 5} yields account 5 twice.
        /// </summary>
        private List<TalneVan> FilterAccountByAccid(int[] accids)
        {
            if (accids == null || accids.Length == 0) return null;
            List<TalneVan> sourceAccs = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            if (sourceAccs == null) return null;
            List<TalneVan> filterAccs = null;
            //此处是直接从登录用户信息中读取的账户，那么部分账户被选择删除时应该需要从CurCustomerAccountInfo中进行筛选
            foreach (TalneVan accInfo in sourceAccs.SelectMany(accInfo => accids.Where(accid => accid == accInfo.Accid), (accInfo, accid) => accInfo))
            {
                if (filterAccs == null)
                    filterAccs = new List<TalneVan>();
                filterAccs.Add(accInfo);
            }
            return filterAccs;
        }

        #region 增加报表数据入库处理

        /// <summary>
        /// 增加报表数据入库处理
        /// </summary>
        /// <param name="downloadInfo"></param>
        /// <returns></returns>
        public void AddREVDataToDB(AGDownLoadInfo downloadInfo)
        {
            // Existing rows for this ckey are removed first, so a repeated download replaces the
            // day's data and does not add a second copy.
            DeleteREVDataFromDB(downloadInfo);
            //处理下载的文件
            bool isTimeRight = true;
            DataTable dt = GetReportData(downloadInfo.IsContainsRouteData, downloadInfo.FileName, ref isTimeRight);
            // Status 2 is written only when addREVReportToDB reports that the rows were stored;
            // otherwise the day keeps its earlier status.
            if (addREVReportToDB(dt, downloadInfo.IsContainsRouteData, downloadInfo.Device, downloadInfo.CKey))
            {
                downloadInfo.Status = 2;
                //保存下载的文件记录信息
                UpdateTrackingREVDownLoadInfoStatus(downloadInfo);
            }
            // Dropping the reference and calling GC.Collect lets the day's table be reclaimed
            // before the caller moves on to the next day.
            dt = null;
            GC.Collect();
        }

        /// <summary>
        /// Stores the single CSV produced by one Kudu job. Only the first account of the task is
        /// used, and ckey is accid_startdate_device: account 12 on device 1 gives 12_ followed by
        /// the start date as yyyyMMdd and _1. That ckey must be a key of downloadInfoDic, or the
        /// indexer throws. allDt always receives the parsed rows, but they are written to the
        /// database only for grain "14".
        /// </summary>
        public void AddREVDataToDBForKudu(AGReportDownloadTask agTask, string filenameCSV, Dictionary<string, AGDownLoadInfo> downloadInfoDic, out DataTable allDt)
        {
            int cid = -1;
            int accid = -1;
            int device = -1;
            DateTime sd = agTask.StartDate;
            DateTime ed = agTask.EndDate;
            //kudu下的 kudu报表仅有一层，并且都是指定的账户
            accid = agTask.AccountList.FirstOrDefault().Accid;
            device = agTask.Device;
            cid = UserInfoHelper.GetInstance().Account.CustomerCID;
            // ckey is built from the start date before the loop below advances sd, so it always
            // names the first day of the range.
            string ckey = string.Format("{0}_{1}_{2}", accid, sd.ToString("yyyyMMdd"), device);
            // For grain "14", every day in the range is cleared and marked done, even though rows
            // are inserted under one ckey.
            if (agTask.ReportGrain == "14")
            {
                // Runs from start to end inclusive, so a three-day range deletes and marks three
                // separate download records.
                for (; sd <= ed; sd = sd.AddDays(1))
                {
                    AGDownLoadInfo info = GetAGDownloadInfo(accid, sd, device, downloadInfoDic);
                    DeleteREVDataFromDB(info);
                    info.Status = 2;
                    //保存下载的文件记录信息
                    UpdateTrackingREVDownLoadInfoStatus(info);
                }
            }
            bool isTimeRight = true;
            // The route flag passed here is the same one the insert below uses, so parsing and
            // storing agree on whether route columns are present.
            DataTable dt = GetReportData(agTask.HaveRouteData, filenameCSV, ref isTimeRight);
            allDt = dt;
            if (agTask.ReportGrain == "14")
            {
                addREVReportToDB(dt, agTask.HaveRouteData, device, downloadInfoDic[ckey].CKey);
            }
        }

        /// <summary>
        /// 根据ckey删除数据库中的数据
        /// </summary>
        /// <param name="downloadInfo"></param>
        private void DeleteREVDataFromDB(AGDownLoadInfo downloadInfo)
        {
            // Both deletes go through one Transaction call against the month tables picked by
            // RptDate as yyyyMM. A ckey's report rows and level rows are therefore removed
            // together. Failures are only logged, so callers go on to insert even if nothing was
            // deleted.
            try
            {
                SQLite.SQLite sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                String rptDate = downloadInfo.RptDate.ToString("yyyyMM");
                String[] sqls = { "DELETE FROM TrackingREVReport_" + rptDate + " WHERE ckey=@ckey",
                                       "DELETE FROM TrackingLevelInfo_" + rptDate + " WHERE ckey=@ckey"};
                SQLiteParameter[][] pars = { new SQLiteParameter[] { new SQLiteParameter("ckey", downloadInfo.CKey) },
                                       new SQLiteParameter[] { new SQLiteParameter("ckey", downloadInfo.CKey) } };
                sqlite.Transaction(sqls, pars);
                sqls = null;
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                GC.Collect();
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteREVDataFromDB() : ", ex);
            }
        }
        #endregion


        #region 用于报表中

        #region 将报表数据写入csv文件中
        /// <summary>
        /// 将报表写入文件（NorraTor中的函数）
        /// </summary>
        /// <param name="curDownloadTask"></param>
        private void WriteFileHeader(AGReportDownloadTask curDownloadTask)
        {
            // An existing report is replaced: the .csv and the .agrpt with the same name are
            // deleted together, and only the presence of the .csv is checked.
            if (File.Exists(path + curDownloadTask.ReportName + ".csv"))
            {
                File.Delete(path + curDownloadTask.ReportName + ".csv");
                File.Delete(path + curDownloadTask.ReportName + ".agrpt");
            }

            //获取源数据
            DataTable dataTable = null;
            // The header lists the columns of initDT, extended by AddColumns when the task has
            // route data, with each name followed by a tab.
            dataTable = this.initDT();
            if (curDownloadTask.HaveRouteData)
            {
                AddColumns(dataTable);
            }

            String columnsStr = String.Empty;
            foreach (DataColumn col in dataTable.Columns)
            {
                columnsStr += col.ColumnName + "\t";
            }
            rptFileName = path + curDownloadTask.ReportName + ".csv";
            // The header is written through a truncating writer that is then closed, and the file
            // is reopened in append mode. This second writer stays in the writer field for
            // WriteDataToFile and is closed at the end of DownLoadReportFile. Text is encoded as
            // GB2312.
            writer = new StreamWriter(rptFileName, false, System.Text.Encoding.GetEncoding("GB2312"));
            writer.WriteLine(columnsStr);
            writer.Flush();
            writer.Close();
            writer.Dispose();
            writer = new StreamWriter(rptFileName, true, System.Text.Encoding.GetEncoding("GB2312"));
        }

        private void WriteDataFromDBToFile(AGReportDownloadTask curDownloadTask, BindingList<AGReportDownloadTask> dataSourceList,
             Dictionary<string, List<string>> historyInfoDic)
        {
            DataTable dataTable = null;
            // Appends rows already in the database: every report date listed under each ckey is
            // read and written, and each date advances the progress bar by progressStep.
            foreach (string ckey in historyInfoDic.Keys)
            {
                foreach (String rptDate in historyInfoDic[ckey])
                {
                    CLLog.Info("WriteKeywordDailyReportToFile() --" + rptDate + " -- Start -- " + DateTime.Now.ToString());
                    dataTable = GetKeywordDailyReportDataFromDB(ckey, rptDate, curDownloadTask.HaveRouteData);
                    WriteDataToFile(dataTable);
                    CLLog.Info("WriteKeywordDailyReportToFile() --" + rptDate + " -- " + dataTable.Rows.Count + " -- End -- " + DateTime.Now.ToString());
                    dataTable = null;
                    downloadProgress += progressStep;
                    SetDownloadProgress(curDownloadTask, dataSourceList, downloadProgress);
                }
            }
        }

        private void WriteDataFromFileToFile(AGDownLoadInfo downloadInfo)
        {
            // Reads one downloaded day's CSV from downloadInfo.FileName and appends its rows to
            // the open writer, so WriteFileHeader must already have opened that writer.
            bool istimeright = true;

            CLLog.Debug("GetReportData() begins.");
            DataTable dt = GetReportData(downloadInfo.IsContainsRouteData, downloadInfo.FileName, ref istimeright);
            CLLog.Debug("GetReportData() ends.");

            //将数据写入到文件中（真正用于写文件的是writer这是NorraTor中的对象）
            CLLog.Debug("WriteDataToFile() begins.");
            WriteDataToFile(dt);
            CLLog.Debug("WriteDataToFile() ends. datacount:" + (dt == null ? 0 : dt.Rows.Count));
            dt = null;
            GC.Collect();
        }

        /// <summary>
        /// Appends each row as tab-separated text, with a tab after every field, so each line ends
        /// with one. The ID column is removed first, which alters the caller's table. A null table
        /// writes nothing.
        /// </summary>
        private void WriteDataToFile(DataTable dataDT)
        {
            if (dataDT == null) return;
            //先将数据库中的ID那一列删除
            if (dataDT.Columns.Contains("ID"))
            {
                dataDT.Columns.Remove("ID");
            }
            String row = null;
            DateTime tmpDate = DateTime.MinValue;
            //为dataset加载数据
            foreach (DataRow dr in dataDT.Rows)
            {
                row = String.Empty;
                //为datatable的一行赋值
                for (int i = 0; i < dataDT.Columns.Count; i++)
                {
                    // The type is matched by name, so only System.DateTime columns are
                    // reformatted. A value that does not parse is written as 0001/01/01 00:00:00.
                    if (dataDT.Columns[i].DataType.Name.Trim().ToLower() == "datetime")
                    {
                        tmpDate = DateTime.MinValue;
                        DateTime.TryParse(dr[i].ToString(), out tmpDate);
                        row += tmpDate.ToString("yyyy/MM/dd HH:mm:ss") + "\t";
                    }
                    else
                    {
                        row += dr[i].ToString() + "\t";
                    }
                }
                writer.WriteLine(row);
            }
        }
        #endregion


        //获取keyword 日报表下载的信息
        private bool DownLoadReportFile(AGReportDownloadTask curDownloadTask, BindingList<AGReportDownloadTask> dataSourceList,
             ref Dictionary<string, List<string>> historyInfoDic, ref String msg, bool isSaveAsFile)
        {
            //保存失败任务池
            List<AGReportDownloadTask> failJobList = new List<AGReportDownloadTask>();
            //用来记录上次和本次需要下载的复合条件数据源
            Dictionary<string, List<string>> delInfoDic = new Dictionary<string, List<string>>();
            //用来记录需要下载数据中从服务器端已获取的数据来源
            historyInfoDic = new Dictionary<string, List<string>>();
            // GetAllJobId replaces these dictionaries and the two above; the empty instances here
            // only give the ref arguments an initial value.
            Dictionary<string, AGDownLoadInfo> downloadInfoDic = new Dictionary<string, AGDownLoadInfo>();
            Dictionary<string, AGDownLoadInfo> needSaveDBInfoDic = new Dictionary<string, AGDownLoadInfo>();
            // The order of steps matters: jobs are submitted and their records saved, progress is
            // set to 5, stale rows are deleted and tables created, any file output starts, and
            // only then are jobs polled and downloaded.
            CLLog.Info("GetAllJobId() --  Start -- " + DateTime.Now.ToString());
            //获取下载任务ID
            Dictionary<int, AGReportDownloadTask> jobIdAgTaskDic =
                this.GetAllJobId(curDownloadTask, failJobList, ref downloadInfoDic, ref historyInfoDic, ref delInfoDic, ref needSaveDBInfoDic, ref msg);
            // Saves the download records of the submitted jobs before polling starts, using the
            // ckey records gathered by GetAllJobId.
            this.AddDownLoadInfoToDB<int>(jobIdAgTaskDic, downloadInfoDic);
            SetDownloadProgress(curDownloadTask, dataSourceList, 5);
            CLLog.Info("GetAllJobId() --  End -- " + DateTime.Now.ToString());
            //获取进度步骤值
            progressStep = GetProgressStep(historyInfoDic, jobIdAgTaskDic);
            //删除当前数据源下并且不需要下载的数据（清除数据库）
            DeleteOutdateDataInDB(delInfoDic);
            //先创建表来存放下载的数据
            CreateDataTable(downloadInfoDic);
            //是否保存为文件
            //下面几行开始涉及writer，writer是NorraTor中的对象,AGBTS中无writer对象
            if (isSaveAsFile)
            {
                //首先进行写文件的头处理（writer对象写入文件头部）
                WriteFileHeader(curDownloadTask);
                //写入DB中已存在的数据到文件中
                WriteDataFromDBToFile(curDownloadTask, dataSourceList, historyInfoDic);
                //循环判断任务是否执行完..
                foreach (String ckey in needSaveDBInfoDic.Keys)
                {
                    // In file mode, days listed in needSaveDBInfoDic are written straight from
                    // their downloaded files and queued with the background processor through
                    // AddWaitingTaskInfo.
                    CLLog.Debug(String.Format("WriteDataToFile() begins. cid:{0} accid:{1} reportDate:{2} ckey:{3}", needSaveDBInfoDic[ckey].Cid, needSaveDBInfoDic[ckey].Accid, needSaveDBInfoDic[ckey].RptDate, needSaveDBInfoDic[ckey].CKey));
                    WriteDataFromFileToFile(needSaveDBInfoDic[ckey]);
                    BackGroundPro.BackGroundProManager.GetInstance().AddWaitingTaskInfo(needSaveDBInfoDic[ckey]);
                    CLLog.Debug(String.Format("WriteDataToFile() ends. cid:{0} accid:{1} reportDate:{2} ckey:{3}", needSaveDBInfoDic[ckey].Cid, needSaveDBInfoDic[ckey].Accid, needSaveDBInfoDic[ckey].RptDate, needSaveDBInfoDic[ckey].CKey));
                }
            }
            // 定义执行任务总数量
            int execCount = 0;
            // Every three seconds, each job not yet in execArr is checked. The outer loop ends
            // when every job has been processed or as soon as failJobList has an entry, whether
            // CheckJobStatus added it or a download did. With no jobs the loop is skipped, and the
            // result depends only on failures recorded during submission.
            int jobNum = jobIdAgTaskDic.Keys.Count;
            if (jobNum > 0)
            {
                List<int> execArr = new List<int>();
                // 如果执行任务数小于需要执行的数量，则不断循环判断是否执行完毕
                while (execCount < jobNum)
                {
                    System.Threading.Thread.Sleep(3000);
                    CLLog.Debug("LoopJobStatus ---- " + DateTime.Now.ToString());
                    //如果数组不为空表示有任务失败
                    if (failJobList.Count > 0)
                    {
                        break;
                    }
                    foreach (int jobId in jobIdAgTaskDic.Keys)
                    {
                        //判断任务是否已经执行过
                        if (execArr.Contains(jobId))
                        {
                            continue;
                        }
                        //判断是否有任务失败记录，如果有则中断循环
                        if (failJobList.Count > 0)
                        {
                            break;
                        }
                        if (CheckJobStatus(jobId, jobIdAgTaskDic[jobId], failJobList, ref msg) == true)
                        {
                            //下载任务
                            ArrayList paras = new ArrayList();
                            paras.Add(jobId);
                            paras.Add(jobIdAgTaskDic[jobId]);
                            paras.Add(downloadInfoDic);
                            paras.Add(isSaveAsFile);
                            if (DownloadRptFile(paras) == false)
                            {
                                failJobList.Add(jobIdAgTaskDic[jobId]);
                                msg = "下载失败原因：服务器下载失败";
                                break;
                            }
                            // A job is added to execArr only after a successful download, so a job
                            // that is not ready yet is checked again on the next pass.
                            AdjustHistoryInfo(jobIdAgTaskDic[jobId], downloadInfoDic, ref historyInfoDic);
                            execArr.Add(jobId);
                            execCount++;
                            downloadProgress += progressStep;
                            SetDownloadProgress(curDownloadTask, dataSourceList, downloadProgress);
                        }
                    }
                }
            }

            // On every path out of the polling loop the writer, when set, is flushed and closed,
            // whether or not a failure occurred.
            if (writer != null)
            {
                writer.Flush();
                writer.Close();
                writer.Dispose();
            }
            // True only when no submission, status check or download recorded a failure.
            return failJobList.Count == 0;
        }

        /// <summary>
        /// Same polling scheme as DownLoadReportFile, but jobs are keyed by ckey instead of job id,
        /// with no history, database staging or file output. allDt stays null when no job returns
        /// rows, and it may hold partial rows when false is returned.
        /// </summary>
        private bool DownLoadReportFileForKudu(AGReportDownloadTask curDownloadTask,List<TalneVan> accList, BindingList<AGReportDownloadTask> dataSourceList,
             ref String msg, out DataTable allDt)
        {
            allDt = null;
            //保存失败任务池
            List<AGReportDownloadTask> failJobList = new List<AGReportDownloadTask>();
            CLLog.Info("GetAllJobId() --  Start -- " + DateTime.Now.ToString());
                //获取下载任务ID
            Dictionary<string, AGReportDownloadTask> ckeyAGTaskDic = this.GetAllJobIdForKudu(curDownloadTask,accList, failJobList, ref msg);
            SetDownloadProgress(curDownloadTask, dataSourceList, 5);
            CLLog.Info("GetAllJobId() --  End -- " + DateTime.Now.ToString());
            // 定义执行任务总数量
            int execCount = 0;
            int jobNum = ckeyAGTaskDic.Keys.Count;
            if (jobNum > 0)
            {
                //里面放的是ckey
                List<string> execArr = new List<string>();
                // 如果执行任务数小于需要执行的数量，则不断循环判断是否执行完毕
                while (execCount < jobNum)
                {
                    System.Threading.Thread.Sleep(3000);
                    CLLog.Debug("LoopJobStatus ---- " + DateTime.Now.ToString());
                    //如果数组StatusFailedinfoList不为空表示有任务失败
                    if (failJobList.Count > 0)
                    {
                        break;
                    }
                    foreach (var ckey in ckeyAGTaskDic.Keys)
                    {
                        //判断任务是否已经执行过
                        if (execArr.Contains(ckey))
                        {
                            continue;
                        }
                        //判断是否有任务失败记录，如果有则中断循环
                        if (failJobList.Count > 0)
                        {
                            break;
                        }
                        string kuduReportName = string.Empty;
                        // CheckJobStatusForKudu also returns, in kuduReportName, the location of
                        // the finished report, which is the download source passed below.
                        if (CheckJobStatusForKudu(ckey, ckeyAGTaskDic[ckey], failJobList, ref msg, out kuduReportName) == true)
                        {
                            //下载任务
                            ArrayList paras = new ArrayList();
                            paras.Add(ckey);
                            paras.Add(ckeyAGTaskDic[ckey]);
                            DataTable dt = new DataTable();
                            if (DownloadRptFileForKudu(paras, kuduReportName,out dt) == false)
                            {
                                failJobList.Add(ckeyAGTaskDic[ckey]);
                                msg = "下载失败原因：服务器下载失败";
                                break;
                            }
                            else
                            {
                                // The first non-empty result is copied to start allDt, and later
                                // results are appended with ImportRow. Empty results leave allDt
                                // unchanged.
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    if (allDt != null && allDt.Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in dt.Rows)
                                        {
                                            allDt.ImportRow(dr);
                                        }
                                    }
                                    else
                                    {
                                        allDt = dt.Copy();
                                    }
                                }
                            }
                            execArr.Add(ckey);
                            execCount++;
                            downloadProgress += progressStep;
                            SetDownloadProgress(curDownloadTask, dataSourceList, downloadProgress);
                        }
                    }
                }
            }

            if (writer != null)
            {
                writer.Flush();
                writer.Close();
                writer.Dispose();
            }
            return failJobList.Count == 0;
        }

        #region 获取任务ID
        /// <summary>
        /// 获取任务ID 方法
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, AGReportDownloadTask> GetAllJobIdForKudu(AGReportDownloadTask curDownloadTask,List<TalneVan> accList,
            List<AGReportDownloadTask> failJobList, ref String msg)
        {
            // Returns null for a null task. One job is submitted per account. Empty ckeys and
            // repeated ckeys are skipped, so each ckey maps to the task returned by its first
            // submission.
            if (curDownloadTask == null) return null;
            destReportName = curDownloadTask.ReportName;
            Dictionary<string, AGReportDownloadTask> ckeyAGTaskDic = new Dictionary<string, AGReportDownloadTask>();
            List<DateTime> dateInfoList = null;
            Dictionary<DateTime, DateTime> dateDic = null;
            AGReportDownloadTask norraTorTask = null;
            string ckey = "";
            foreach (TalneVan accInfo in accList)
            {
                ckey = this.SubmitReportTaskToServerForKudu(curDownloadTask,accInfo,failJobList,ref norraTorTask,ref msg);
                if (string.IsNullOrEmpty(ckey)==false && !ckeyAGTaskDic.ContainsKey(ckey))
                {
                    ckeyAGTaskDic.Add(ckey, norraTorTask);
                }
            }
            return ckeyAGTaskDic;
        }

        private Dictionary<int, AGReportDownloadTask> GetAllJobId(AGReportDownloadTask curDownloadTask,
            List<AGReportDownloadTask> failJobList, ref Dictionary<string, AGDownLoadInfo>
            downloadInfoDic, ref Dictionary<string, List<string>> historyInfoDic,
            ref Dictionary<string, List<string>> delInfoDic, ref Dictionary<string, AGDownLoadInfo>
            needSaveDBInfoDic, ref String msg)
        {
            // Returns null for a null task. GetNeededDownloadInfo chooses the days each account
            // still needs and fills the four ref dictionaries. getDownloadDate turns those days
            // into a start-to-end dictionary, and one server job is submitted per entry. Only
            // positive job ids not seen before are kept, each mapped to the task returned by its
            // submission.
            if (curDownloadTask == null) return null;
            Dictionary<int, AGReportDownloadTask> jobIdFileNameDic = new Dictionary<int, AGReportDownloadTask>();
            delInfoDic = new Dictionary<string, List<string>>();
            historyInfoDic = new Dictionary<string, List<string>>();
            downloadInfoDic = new Dictionary<string, AGDownLoadInfo>();
            needSaveDBInfoDic = new Dictionary<string, AGDownLoadInfo>();
            //tblAccID-list_of_download_date（haveRouteData=true,haveRouteData=false）
            Dictionary<TalneVan, List<AGDownLoadInfo>> takeInDic = new Dictionary<TalneVan, List<AGDownLoadInfo>>();
            List<DateTime> dateInfoList = null;
            Dictionary<DateTime, DateTime> dateDic = null;
            //需要下载的api信息集合
            takeInDic = GetNeededDownloadInfo(curDownloadTask, ref downloadInfoDic, ref historyInfoDic, ref delInfoDic, ref needSaveDBInfoDic);
            AGReportDownloadTask norraTorTask = null;
            int jobId = -1;
            foreach (TalneVan taskAccId in takeInDic.Keys)
            {
                dateInfoList = getDateList(takeInDic[taskAccId]);
                dateDic = getDownloadDate(dateInfoList);
                foreach (DateTime key in dateDic.Keys)
                {
                    jobId = SubmitReportTaskToServer(curDownloadTask, taskAccId, key, dateDic[key], failJobList, ref norraTorTask, ref msg);
                    if (jobId > 0 && !jobIdFileNameDic.ContainsKey(jobId))
                    {
                        jobIdFileNameDic.Add(jobId, norraTorTask);
                    }
                }
            }
            return jobIdFileNameDic;
        }
        #endregion

        #region 处理下载的文件并写入DB
        /// <summary>
        /// 处理下载的文件并插入DB
        /// </summary>
        /// <param name="param">0:jobid</param>
        private bool DownloadRptFile(Object param)
        {
            //分析ArrayList中参数
            ArrayList paramCol = (ArrayList)param;
            //获取任务ID
            int jobId = (int)paramCol[0];
            AGReportDownloadTask norraTorTask = (AGReportDownloadTask)paramCol[1];
            Dictionary<string, AGDownLoadInfo> downloadInfoDic = (Dictionary<string, AGDownLoadInfo>)paramCol[2];
            bool isSaveAsFile = (bool)paramCol[3];
            // Files live in an AGReport folder under the user's data path. The job's result file,
            // jobId.csv, lists the per-day files of the job, which GetDownloadInfoFromFile reads
            // back.
            string reportPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\AGReport\";
            DataReader dataReader = new DataReader();
            string resultUrl = dataReader.GetAGReportUrl(jobId);
            string resultCsvFile = reportPath + jobId + ".csv";
            //下载文件（根据配置连接返回的URL进行下载）
            if (DownloadFile(resultUrl, resultCsvFile) == false)
            {
                return false;
            }
            else//处理文件内容
            {
                String zipFileName = null;
                //读出CSV文件的内容并转换
                List<AGDownLoadInfo> lstDownloadInfo = GetDownloadInfoFromFile(resultCsvFile);

                AGDownLoadInfo downLoadInfoData = null;
                // For each listed day, stale zip and csv files named cid_accid_yyyyMMdd are
                // deleted, the record for that account, day and task device is looked up, and the
                // zip is downloaded and unpacked. A missing record or a failed download or unzip
                // returns false, while earlier days of the same job stay processed.
                foreach (AGDownLoadInfo downloadInfo in lstDownloadInfo)
                {
                    //根据DownloadInfo读取ZIP文件并将数据存入数据库中
                    zipFileName = reportPath + @downloadInfo.Cid + "_" + downloadInfo.Accid + "_" + downloadInfo.RptDate.ToString("yyyyMMdd") + ".zip";
                    resultCsvFile = reportPath + @downloadInfo.Cid + "_" + downloadInfo.Accid + "_" + downloadInfo.RptDate.ToString("yyyyMMdd") + ".csv";
                    File.Delete(zipFileName);
                    File.Delete(resultCsvFile);
                    downLoadInfoData = GetAGDownloadInfo(downloadInfo.Accid, downloadInfo.RptDate, norraTorTask.Device, downloadInfoDic);
                    if (downLoadInfoData == null) return false;
                    if (DownloadFile(downloadInfo.FileName, zipFileName) == false || UnZipFile(zipFileName) == false)
                    {
                        return false;
                    }
                    // The record gets status 1 and the path of the unpacked CSV, which shares the
                    // zip's base name, and is saved before the rows are handled. AddREVDataToDB
                    // raises the status to 2 once the rows are stored.
                    downLoadInfoData.IsContainsRouteData = norraTorTask.HaveRouteData;
                    downLoadInfoData.Status = 1;
                    downLoadInfoData.FileName = resultCsvFile;
                    //插入数据下载情况
                    UpdateDownLoadInfoData(downLoadInfoData);

                    if (isSaveAsFile)
                    {
                        CLLog.Debug("WriteDataToFile() -- " + downloadInfo.Accid + " -- " + downloadInfo.RptDate + " -- Start  -- " + DateTime.Now.ToString());
                        //处理下载的文件
                        WriteDataFromFileToFile(downLoadInfoData);
                        BackGroundPro.BackGroundProManager.GetInstance().AddWaitingTaskInfo(downLoadInfoData);
                        CLLog.Debug("WriteDataToFile() -- " + downloadInfo.Accid + " -- " + downloadInfo.RptDate + " -- End -- " + DateTime.Now.ToString());
                    }
                    else
                    {
                        CLLog.Debug("AddREVDataToDB() -- " + downloadInfo.Accid + " -- " + downloadInfo.RptDate + " -- Start -- " + DateTime.Now.ToString());
                        AddREVDataToDB(downLoadInfoData);
                        CLLog.Debug("AddREVDataToDB() -- " + downloadInfo.Accid + " -- " + downloadInfo.RptDate + " -- End -- " + DateTime.Now.ToString());
                        // In database mode, a day whose rows could not be stored keeps a status
                        // other than 2, and that fails the whole job.
                        if (downLoadInfoData.Status != 2) return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Downloads the report from fileUrl to ckey.zip, unpacks it and parses ckey.csv into
        /// allDt. The assignments inside the if conditions leave isOk false at whichever step
        /// failed, and a failed unzip returns false with allDt null, just like a failed download.
        /// </summary>
        private bool DownloadRptFileForKudu(object param,string fileUrl,out DataTable allDt)
        {
            allDt = null;
            bool isOk = true;
            //分析ArrayList中参数
            ArrayList paramCol = (ArrayList)param;
            //获取任务ID
            string ckey = paramCol[0].ToString();
            AGReportDownloadTask norraTorTask = (AGReportDownloadTask)paramCol[1];
            string reportPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\AGReport\";
            DataReader dataReader = new DataReader();
            string resultUrl = fileUrl;
            string resultZipFile = reportPath + ckey + ".zip";
            string resultCsvFile = reportPath + ckey + ".csv";
            bool isTimeRight = false;
            if (isOk = DownloadFile(resultUrl, resultZipFile))
            {
                if (isOk = UnZipFile(resultZipFile))
                {
                    allDt = GetReportDataForKudu(norraTorTask.HaveRouteData, resultCsvFile, ref isTimeRight);
                }
            }
            return isOk;
        }


        #endregion

        #region 提供给外部调用的AGBTS方法

        #region GetKeywordReportData()

        /// <summary>
        /// 合并DataTable中的数据(用将source中的数据合并到target中)
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        private void MergeDataTable(DataTable source, DataTable target)
        {
            // Appends a new row per source row, copying values by target column name. Columns
            // found only in source are dropped, and a target column missing from source makes the
            // DataRow indexer throw ArgumentException.
            DataRow row = null;
            foreach (DataRow dr in source.Rows)
            {
                row = target.NewRow();
                foreach (DataColumn column in target.Columns)
                {
                    row[column.ColumnName] = dr[column.ColumnName];
                }
                target.Rows.Add(row);
            }
        }

        /// <summary>
        /// 根据HashTable中指定的key返回DataTable
        /// </summary>
        /// <param name="historyInfoDic"></param>
        /// <returns></returns>
        private DataTable GetKeywordDailyReportData(Dictionary<string, List<string>> historyInfoDic, bool isContainsRouteData)
        {
            // Reads every report date of every ckey from the database. The first table read
            // becomes the result itself, and later tables are merged into it. Returns null for a
            // null dictionary or one that holds no dates.
            if (historyInfoDic == null) return null;
            //historyInfoDic["2012022452109711"] = ["20120225","20120224"]….
            DataTable dt = null;
            DataTable tmpDt = null;
            //遍历哈希表中所有的项（数据表）根据数据表名和数据表信息重新换届报表信息
            foreach (String ckey in historyInfoDic.Keys)
            {
                foreach (string rptDate in historyInfoDic[ckey])
                {
                    tmpDt = GetKeywordDailyReportDataFromDB(ckey, rptDate, isContainsRouteData);
                    if (dt == null)
                    {
                        dt = tmpDt;
                    }
                    else
                    {
                        MergeDataTable(tmpDt, dt);
                    }
                }
            }
            return dt;
        }

        private DataTable getKeywordSumReportData(AGReportDownloadTask agTask)
        {
            if (agTask == null) return null;
            DataTable sumDataTable = null;
            try
            {
                DataTable allDt = null;
                DataTable dt = null;
                // downloadInfoDic holds the download records already stored and is used to turn an
                // account, a day and a device into a ckey. The range is split by month because
                // each month is stored in its own table.
                Dictionary<string, AGDownLoadInfo> downloadInfoDic = GetExistDownloadInfoFromDB();
                Dictionary<string, List<DateTime>> monthYearDateDic = GetDateDic(agTask.StartDate, agTask.EndDate);
                foreach (TalneVan account in agTask.AccountList)
                {
                    // allDt is reset for each account, so each account's months are combined
                    // separately before summing.
                    allDt = null;
                    foreach (string monthYear in monthYearDateDic.Keys)
                    {
                        List<DateTime> dateList = monthYearDateDic[monthYear];
                        dt = getKeywordSumReportDataFromDB(account.Accid, dateList, agTask.Device, downloadInfoDic);
                        if (allDt == null)
                        {
                            allDt = dt;
                        }
                        else
                        {
                            MergeDataTable(dt, allDt);
                        }
                        dt = null;
                    }
                    if (sumDataTable == null)
                    {
                        // The sum table takes the schema of the first account's combined table
                        // without the ip column, which is needed only to compute position.
                        sumDataTable = allDt.Clone();
                        sumDataTable.Columns.Remove("ip");
                    }
                    // With several months, the per-month groups are summed again by src3. With one
                    // month the SQL grouping already holds the sums, and only the ratios are
                    // filled in.
                    if (monthYearDateDic.Keys.Count > 1 && allDt != null)//在月份大于1条件下进行数据累计
                    { MoreMonthDataSum(account.Accid, allDt, sumDataTable); }
                    else
                    {
                        if (allDt != null)//在月份小于1条件下进行数据累计
                        { OneMonthDataSum(allDt, sumDataTable); }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetKeywordReportData() : ", ex);
            }
            return sumDataTable;
        }

        /// <summary>
        /// Reduces an account's multi-month rows to one row per src3. The first row seen for a src3
        /// supplies the descriptive fields, and impressions, cost, clicks, orev and rev1 to rev24
        /// are summed with DataTable.Compute over all rows with that accid and src3. checkIpDic
        /// records finished keys, so later rows with the same src3 are skipped.
        /// </summary>
        private void MoreMonthDataSum(int accid, DataTable allDt, DataTable sumDt)
        {
            if (allDt == null || sumDt == null) return;
            Dictionary<String, String> checkIpDic = new Dictionary<string, string>();
            String src3 = null;
            String key = null;
            String sqlInfo = null;
            double sumimp = -1;
            double ip = 0;
            double position = -1;
            object tmpsumimp = null;
            object tmpip = null;
            object tmpsumcost = null;
            object tmpsumclick = null;
            object tmproev = null;
            // One buffer holds the 24 rev sums and is reused for every key, because
            // getSumDataTable copies its values into the new row.
            object[] tmprevs = new object[24];
            foreach (DataRow row in allDt.Rows)
            {
                src3 = row["src3"].ToString();
                key = accid + "_" + src3;
                if (!checkIpDic.ContainsKey(key))
                {
                    // src3 is quoted into a DataTable filter expression, so its single quotes are
                    // doubled.
                    sqlInfo = "accid =" + accid + " AND src3 = '" + src3.Replace("'", "''") + "'";
                    tmpsumimp = allDt.Compute("SUM(sumimp)", sqlInfo);
                    tmpsumcost = allDt.Compute("SUM(sumcost)", sqlInfo);
                    tmpsumclick = allDt.Compute("SUM(sumclick)", sqlInfo);
                    tmproev = allDt.Compute("SUM(orev)", sqlInfo);
                    for (int i = 1; i < 25; i++)
                    {
                        tmprevs[i - 1] = allDt.Compute("SUM(rev" + i + ")", sqlInfo);
                    }
                    tmpip = allDt.Compute("SUM(ip)", sqlInfo);
                    double.TryParse(tmpsumimp.ToString(), out sumimp);
                    double.TryParse(tmpip.ToString(), out ip);
                    // Position is weighted by impressions because ip is the SQL sum of sumimp
                    // times position: rows with 100 impressions at 2 and 300 at 4 give ip 1400
                    // over 400 impressions, so 3.5. A zero in either part gives 0.
                    position = (ip == 0 || sumimp == 0) ? 0 : ip / sumimp;
                    DataRow dr = sumDt.NewRow();
                    getSumDataTable(dr, row, tmpsumimp, tmpsumcost, tmpsumclick, position, tmproev, tmprevs);
                    sumDt.Rows.Add(dr);
                    checkIpDic.Add(key, key);
                }
            }
        }

        /// <summary>
        /// Fills the ratio columns of each row in place, then appends all rows to sumDt. A value
        /// that is null or does not parse counts as 0, which makes its ratio 0. Example: cost 60,
        /// clicks 30 and orev 120 give totalCPC 2 and ROI 2.
        /// </summary>
        private void OneMonthDataSum(DataTable allDt, DataTable sumDt)
        {
            if (allDt == null || sumDt == null) return;
            double sumcost = -1;
            double proev = -1;
            double sumclick = -1;
            double sumimp = -1;
            double ip = -1;
            foreach (DataRow dr in allDt.Rows)
            {
                double.TryParse(dr["sumimp"].ToString(), out sumimp);
                double.TryParse(dr["ip"].ToString(), out ip);
                double.TryParse(dr["sumcost"].ToString(), out sumcost);
                double.TryParse(dr["sumclick"].ToString(), out sumclick);
                double.TryParse(dr["orev"].ToString(), out proev);
                dr["position"] = (ip == 0 || sumimp == 0) ? 0 : ip / sumimp;
                dr["totalCPC"] = (sumcost == 0 || sumclick == 0) ? 0 : sumcost / sumclick;
                dr["ROI"] = (proev == 0 || sumcost == 0) ? 0 : proev / sumcost;
            }
            MergeDataTable(allDt, sumDt);
        }

        /// <summary>
        /// Groups every day from start to end inclusive under its yyyyMM key, keeping startDate's
        /// time of day. A range covering the last two days of one month and the first two of the
        /// next gives two keys with two days each, and a start after the end gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, List<DateTime>> GetDateDic(DateTime startDate, DateTime endDate)
        {
            Dictionary<string, List<DateTime>> dic = new Dictionary<string, List<DateTime>>();
            DateTime startDiffDate = startDate;
            string dtStr = null;
            while (startDiffDate.CompareTo(endDate) <= 0)
            {
                dtStr = startDiffDate.ToString("yyyyMM");
                if (!dic.ContainsKey(dtStr))
                {
                    dic.Add(dtStr, new List<DateTime>());
                }
                if (dic.ContainsKey(dtStr))
                {
                    dic[dtStr].Add(startDiffDate);

                }
                startDiffDate = startDiffDate.AddDays(1);
            }
            return dic;
        }

        /// <summary>
        /// Builds a summed row: descriptive columns are copied from the source row and the sums
        /// come from the arguments. totalCPC and ROI are recomputed from the summed cost, clicks
        /// and orev, with 0 whenever either operand is 0. sumimp is stored as passed, while the
        /// other sums become doubles, 0 when empty.
        /// </summary>
        private void getSumDataTable(DataRow dr, DataRow row, object sumimp, object sumcost, object sumclick, double avgPosition, object sumorev, object[] sumrevs)
        {
            dr["id"] = row["id"];
            dr["ckey"] = row["ckey"];
            dr["haveRouteData"] = row["haveRouteData"];
            dr["cid"] = row["cid"];
            dr["accid"] = row["accid"];
            dr["accname"] = row["accname"];
            dr["ideaurl"] = row["ideaurl"];
            dr["uv"] = row["uv"];
            dr["arrive"] = row["arrive"];
            dr["startdiff"] = row["startdiff"];
            dr["enddiff"] = row["enddiff"];
            dr["des1"] = row["des1"];
            dr["des2"] = row["des2"];
            dr["des3"] = row["des3"];
            dr["des4"] = row["des4"];
            dr["des5"] = row["des5"];
            dr["src1"] = row["src1"];
            dr["src2"] = row["src2"];
            dr["src3"] = row["src3"];
            dr["bid"] = row["bid"];
            dr["matchtype"] = row["matchtype"];
            dr["pause"] = row["pause"];
            dr["status"] = row["status"];
            dr["qs"] = row["qs"];
            dr["revsrcid"] = row["revsrcid"];
            dr["uid"] = row["uid"];
            dr["tag"] = row["tag"];
            dr["kwurl"] = row["kwurl"];
            dr["kwtrackingurl"] = row["kwtrackingurl"];
            dr["createtime"] = row["createtime"];
            dr["updatetime"] = row["updatetime"];
            dr["uname"] = row["uname"];
            dr["sumimp"] = sumimp;
            double tmpsumcost = -1;
            double orev = -1;
            double tmpsumclick = -1;
            double.TryParse(sumcost.ToString(), out tmpsumcost);
            dr["sumcost"] = tmpsumcost;
            double.TryParse(sumclick.ToString(), out tmpsumclick);
            dr["sumclick"] = tmpsumclick;
            double.TryParse(sumorev.ToString(), out orev);
            dr["orev"] = orev;
            dr["totalCPC"] = (tmpsumcost == 0 || tmpsumclick == 0) ? 0 : tmpsumcost / tmpsumclick;
            dr["ROI"] = (orev == 0 || tmpsumcost == 0) ? 0 : orev / tmpsumcost;
            dr["position"] = avgPosition;
            for (int i = 1; i < 25; i++)
            {
                dr["rev" + i.ToString()] = sumrevs[i - 1];
            }
        }

        #endregion

        #region 日报表数据入库和插件
        /// <summary>
        /// 执行PreKeywordRPT日报表数据入库
        /// </summary>
        /// <param name="dt"></param>
        /// <returns>false when the rows could not be stored</returns>
        private bool addREVReportToDB(DataTable dt, bool routeData, int device, string ckey)
        {
            // Returns true without writing anything when dt is null or ckey is empty, so callers
            // treat that as stored. Each row becomes one INSERT into the month table named from
            // its startdiff, so one call can write into several month tables, and an unparsable
            // startdiff gives the suffix 000101.
            bool stored = true;
            if (dt == null || string.IsNullOrEmpty(ckey))//dataTable为空或者key为空直接返回
            {
                return stored;
            }
            #region 将数据写入数据库
            try
            {
                SQLite.SQLite sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                List<String> sqls = new List<string>();
                List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
                int haveRouteData = routeData ? 1 : 0;
                String sql = null;
                DateTime startdiff = DateTime.MinValue;
                String tableName = null;
                foreach (DataRow row in dt.Rows)
                {
                    sql = null;
                    DateTime.TryParse(row["startdiff"].ToString(), out startdiff);
                    tableName = "TrackingREVReport_" + startdiff.ToString("yyyyMM");
                    // VALUES is positional: null fills the first column and the 68 parameters
                    // follow in table column order, which GetParameter fills by index. The SQL
                    // text, the array size and GetParameter must change together.
                    sql = "INSERT INTO " + tableName + " VALUES ("
                        + "null,@ckey,@haveRouteData,@device,@cid,@accid,@accname,@ideaurl,@uv,@arrive,@startdiff,@enddiff,@sumimp,@sumcost,@sumclick,@totalCPC,@des1,@des2,@des3,@des4,@des5,@src1,@src2,@src3,@bid,@matchtype,@pause,@status,@position,@mposition,@qs,@mqs,@revsrcid,@uid,@ROI,@seid,@tag,@kwurl,@kwtrackingurl,@murl,@mtrackingurl,@createtime,@updatetime,@uname,@orev,@rev1,@rev2,@rev3,@rev4,@rev5,@rev6,@rev7,@rev8,@rev9,@rev10,@rev11,@rev12,@rev13,@rev14,@rev15,@rev16,@rev17,@rev18,@rev19,@rev20,@rev21,@rev22,@rev23,@rev24)";
                    sqls.Add(sql);
                    SQLiteParameter[] par = new SQLiteParameter[68];
                    GetParameter(row, startdiff, par, haveRouteData, ckey);
                    pars.Add(par);
                }
                // The ckey and src3 indexes are dropped on the table of the last row processed,
                // before the bulk insert runs.
                DbReltOprt.AGSqliteProps.DropIndex(sqlite, tableName, new List<string>() { "ckey" });
                DbReltOprt.AGSqliteProps.DropIndex(sqlite, tableName, new List<string>() { "src3" });
                // Transaction returns 1 on success. Level rows are written in a second transaction
                // only when route data is present and the first transaction succeeded, and that
                // second result then decides the return value. A failure there leaves the report
                // rows in place.
                int res = sqlite.Transaction(sqls.ToArray(), pars.ToArray());
                stored = res == 1;
                if (res == 1)
                {
                    res = -1;
                    if (routeData)
                    {
                        sqls.Clear();
                        pars.Clear();
                        AddLevelInfo(dt, device, sqls, pars, ckey);
                        res = sqlite.Transaction(sqls.ToArray(), pars.ToArray());
                        stored = res == 1;
                    }
                }
                sqls = null;
                pars = null;
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                GC.Collect();
            }
            catch (Exception ex)
            {
                CLLog.Error("AddREVReportToDB() : ", ex);
                stored = false;
            }
            #endregion
            return stored;
        }

        /// <summary>
        /// Fills par by position: 0 is ckey, 1 is haveRouteData, 2 to 43 are the row fields in
        /// INSERT order, and 44 to 67 are rev1 to rev24 via par[i + 43]. Dates use the sortable "s"
        /// format, so an unparsable date becomes 0001-01-01T00:00:00, and an accid that does not
        /// parse becomes 0.
        /// </summary>
        private void GetParameter(DataRow row, DateTime startdiff, SQLiteParameter[] par, int haveRouteData, string ckey)
        {
            int accid = -1;
            DateTime enddiff = DateTime.MinValue;
            DateTime createtime = DateTime.MinValue;
            DateTime updatetime = DateTime.MinValue;
            DateTime.TryParse(row["enddiff"].ToString(), out enddiff);
            DateTime.TryParse(row["createtime"].ToString(), out createtime);
            DateTime.TryParse(row["updatetime"].ToString(), out updatetime);
            int.TryParse(row["accid"].ToString(), out accid);
            par[0] = new SQLiteParameter("ckey", ckey);
            par[1] = new SQLiteParameter("haveRouteData", haveRouteData);
            par[2] = new SQLiteParameter("device", row["device"]);
            par[3] = new SQLiteParameter("cid", row["cid"]);
            par[4] = new SQLiteParameter("accid", accid);
            par[5] = new SQLiteParameter("accname", row["accname"]);
            par[6] = new SQLiteParameter("ideaurl", row["ideaurl"]);
            par[7] = new SQLiteParameter("uv", row["uv"]);
            par[8] = new SQLiteParameter("arrive", row["arrive"]);
            par[9] = new SQLiteParameter("startdiff", startdiff.ToString("s"));
            par[10] = new SQLiteParameter("enddiff", enddiff.ToString("s"));
            par[11] = new SQLiteParameter("sumimp", row["sumimp"]);
            par[12] = new SQLiteParameter("sumcost", row["sumcost"]);
            par[13] = new SQLiteParameter("sumclick", row["sumclick"]);
            par[14] = new SQLiteParameter("totalCPC", row["totalCPC"]);
            par[15] = new SQLiteParameter("des1", row["des1"]);
            par[16] = new SQLiteParameter("des2", row["des2"]);
            par[17] = new SQLiteParameter("des3", row["des3"]);
            par[18] = new SQLiteParameter("des4", row["des4"]);
            par[19] = new SQLiteParameter("des5", row["des5"]);
            par[20] = new SQLiteParameter("src1", row["src1"]);
            par[21] = new SQLiteParameter("src2", row["src2"]);
            par[22] = new SQLiteParameter("src3", row["src3"]);
            par[23] = new SQLiteParameter("bid", row["bid"]);
            par[24] = new SQLiteParameter("matchtype", row["matchtype"]);
            par[25] = new SQLiteParameter("pause", row["pause"]);
            par[26] = new SQLiteParameter("status", row["status"]);
            par[27] = new SQLiteParameter("position", row["position"]);
            par[28] = new SQLiteParameter("mposition", row["mposition"]);
            par[29] = new SQLiteParameter("qs", row["qs"]);
            par[30] = new SQLiteParameter("mqs", row["mqs"]);
            par[31] = new SQLiteParameter("revsrcid", row["revsrcid"]);
            par[32] = new SQLiteParameter("uid", row["uid"]);
            par[33] = new SQLiteParameter("ROI", row["ROI"]);
            par[34] = new SQLiteParameter("seid", row["seid"]);
            par[35] = new SQLiteParameter("tag", row["tag"]);
            par[36] = new SQLiteParameter("kwurl", row["kwurl"]);
            par[37] = new SQLiteParameter("kwtrackingurl", row["kwtrackingurl"]);
            par[38] = new SQLiteParameter("murl", row["murl"]);
            par[39] = new SQLiteParameter("mtrackingurl", row["mtrackingurl"]);
            par[40] = new SQLiteParameter("createtime", createtime.ToString("s"));
            par[41] = new SQLiteParameter("updatetime", updatetime.ToString("s"));
            par[42] = new SQLiteParameter("uname", row["uname"]);
            par[43] = new SQLiteParameter("orev", row["orev"]);
            for (int i = 1; i < 25; i++)
            {
                par[i + 43] = new SQLiteParameter("rev" + i.ToString(), row["rev" + i.ToString()]);
            }
        }

        /// <summary>
        /// Adds five level rows per report row, one for each level 1 to 5, each taking its own
        /// column from orev1 to orev5 (0 when the value does not parse).
        /// </summary>
        private void AddLevelInfo(DataTable dt, int device, List<String> sqls, List<SQLiteParameter[]> pars, string ckey)
        {
            DateTime startdiff = DateTime.MinValue;
            int accid = -1;
            String src3 = null;
            double orev1, orev2, orev3, orev4, orev5 = 0;
            foreach (DataRow row in dt.Rows)
            {
                src3 = row["src3"].ToString();
                DateTime.TryParse(row["startdiff"].ToString(), out startdiff);
                int.TryParse(row["accid"].ToString(), out accid);

                double.TryParse(row["orev1"].ToString(), out orev1);
                double.TryParse(row["orev2"].ToString(), out orev2);
                double.TryParse(row["orev3"].ToString(), out orev3);
                double.TryParse(row["orev4"].ToString(), out orev4);
                double.TryParse(row["orev5"].ToString(), out orev5);

                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 1, sqls, pars, row, orev1);
                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 2, sqls, pars, row, orev2);
                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 3, sqls, pars, row, orev3);
                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 4, sqls, pars, row, orev4);
                AddRevLevelInfoToDB(src3, device, startdiff, ckey, 5, sqls, pars, row, orev5);
            }
        }

        /// <summary>
        /// Reads rev1-level to rev24-level from the row, such as rev7-3 for level 3, and queues one
        /// INSERT into that month's TrackingLevelInfo table with 30 parameters: ckey, src3, device,
        /// startdiff, level, orev, then the 24 values. A value that does not parse becomes 0,
        /// because TryParse overwrites the -1 preset. startdiff is passed here as a DateTime, not
        /// as the "s" string used for the report table.
        /// </summary>
        private void AddRevLevelInfoToDB(String src3, int device, DateTime startdiff, String ckey, int level, List<String> sqls, List<SQLiteParameter[]> pars, DataRow dr, double orev)
        {
            double[] revs = new double[24];
            for (int i = 1; i < 25; i++)
            {
                revs[i - 1] = -1;
                double.TryParse(dr["rev" + i + "-" + level].ToString(), out revs[i - 1]);
            }
            string sql = "INSERT INTO TrackingLevelInfo_" + startdiff.ToString("yyyyMM") + " VALUES ("
                        + "null,@ckey,@src3,@device,@startdiff,@level,@orev,@rev1,@rev2,@rev3,@rev4,@rev5,@rev6,@rev7,@rev8,@rev9,@rev10,@rev11,@rev12,@rev13,@rev14,@rev15,@rev16,@rev17,@rev18,@rev19,@rev20,@rev21,@rev22,@rev23,@rev24)";
            sqls.Add(sql);
            SQLiteParameter[] par = new SQLiteParameter[30];
            par[0] = new SQLiteParameter("ckey", ckey);
            par[1] = new SQLiteParameter("src3", src3);
            par[2] = new SQLiteParameter("device", device);
            par[3] = new SQLiteParameter("startdiff",startdiff);
            par[4] = new SQLiteParameter("level", level);
            par[5] = new SQLiteParameter("orev", orev);
            for (int i = 1; i < 25; i++)
            {
                par[i + 5] = new SQLiteParameter("rev" + i.ToString(), revs[i - 1]);
            }

            pars.Add(par);
        }
        #endregion


        #region 更新下载信息表的状态
        /// <summary>
        /// 更新下载表中信息
        /// </summary>
        /// <param name="downloadInfo"></param>
        private void UpdateTrackingREVDownLoadInfoStatus(AGDownLoadInfo downloadInfo)
        {
            // Sets the status of the TrackingREVDownLoadInfo row matching ckey. The ckey is
            // embedded with single quotes doubled, and a null ckey becomes empty. A null record
            // returns silently, and errors are only logged.
            try
            {
                if (downloadInfo == null) return;
                SQLite.SQLite sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                sqlite.ExecuteNonQuery(String.Format("UPDATE TrackingREVDownLoadInfo SET status={0} WHERE ckey='{1}'", downloadInfo.Status, (downloadInfo.CKey ?? String.Empty).Replace("'", "''")));
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            catch (Exception ex)
            {
                CLLog.Error("UpdateTrackingREVDownLoadInfoStatus() : ", ex);
            }
        }
        #endregion

        #region 根据用户，开始时间，结束时间 日期段查询报表数据,并对某些数据进行求和处理
        /// <summary>
        /// 根据用户，开始时间，结束时间 日期段查询报表数据,并对某些数据进行求和处理
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="dateList"></param>
        /// <param name="device"></param>
        /// <param name="downloadInfoDic"></param>
        /// <returns></returns>
        private DataTable getKeywordSumReportDataFromDB(int accid, List<DateTime> dateList, int device, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            // Returns one account's summed rows for days of a single month. The OR-ed filter
            // covers each day's ckey, and the table is picked from the first date, so every date
            // must fall in that month, as the lists from GetDateDic do. A null ckey becomes an
            // empty string in the filter.
            if (dateList == null || dateList.Count == 0) return null;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                String tmpStr = "";
                for (int i = 0; i < dateList.Count; i++)
                {
                    tmpStr += "ckey = '" + (GetCkey(accid, dateList[i], device, downloadInfoDic) ?? String.Empty).Replace("'", "''") + "' or ";
                }
                if (!String.IsNullOrEmpty(tmpStr))
                {
                    // Example of the trim: "ckey = 'a' or ckey = 'b' or " loses its trailing space
                    // and then its trailing r and o characters, leaving "ckey = 'a' or ckey = 'b'
                    // ". The closing quote before each or stops the trim.
                    tmpStr = tmpStr.TrimEnd().TrimEnd('o', 'r');
                    NameValuePair item = new NameValuePair();
                    DataTable dt = null;
                    // Groups by src1, src2 and src3. ip is SUM(sumimp * position), so dividing it
                    // later by the summed sumimp gives an impression-weighted position. Columns
                    // without an aggregate take their value from one row of the group, as SQLite
                    // allows.
                    String strSql = String.Format("SELECT id,ckey,haveRouteData,cid,accid,accname,ideaurl,uv,arrive,startdiff,enddiff,"
                        + "SUM(sumimp) AS sumimp,SUM(sumimp * position) AS ip,SUM(sumcost) AS sumcost,SUM(sumclick) "
                        + "AS sumclick,totalCPC,des1,des2,des3,des4,des5,src1,src2,src3,bid,matchtype,pause,status,position,qs,revsrcid,uid,ROI,seid,tag,kwurl,kwtrackingurl,createtime,updatetime,uname,"
                        + "SUM(orev) AS orev,SUM(rev1) AS rev1,SUM(rev2) AS rev2,SUM(rev3) AS rev3,SUM(rev4) AS rev4,SUM(rev5) AS rev5,SUM(rev6) AS rev6,SUM(rev7) AS rev7,SUM(rev8) AS rev8,"
                        +"SUM(rev9) AS rev9,SUM(rev10) AS rev10,SUM(rev11) AS rev11,SUM(rev12) AS rev12,SUM(rev13) AS rev13,SUM(rev14) AS rev14,SUM(rev15) AS rev15,SUM(rev16) AS rev16,"
                        + "SUM(rev17) AS rev17,SUM(rev18) AS rev18,SUM(rev19) AS rev19,SUM(rev20) AS rev20,SUM(rev21) AS rev21,SUM(rev22) AS rev22,SUM(rev23) AS rev23,SUM(rev24) AS rev24 FROM "
                       + "TrackingREVReport_" + dateList[0].ToString("yyyyMM") + " WHERE {0} group by src1,src2,src3", tmpStr);
                    dt = sqlite.GetDataTable(strSql);
                    sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetKeywordSumReportDataFrom() : ", ex);
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            // Reached after an exception has been logged, and returns null.
            return null;
        }
        #endregion

        #endregion

        /// <summary>
        /// Builds the period label: "5" gives the start day as yyyy/MM/dd, "3" gives the start
        /// month as yyyy/MM, and any other type gives the start and end days joined by 至. endDiff
        /// is used only in that last case.
        /// </summary>
        public String GetTimeDiff(String rptType, DateTime startDiff, DateTime endDiff)
        {
            String timeDiff = String.Empty;
            if (rptType == "5")
            {
                //天
                timeDiff = startDiff.ToString("yyyy/MM/dd");
            }
            else if (rptType == "3")
            {
                //月
                timeDiff = startDiff.ToString("yyyy/MM");
            }
            else
            {
                timeDiff = startDiff.ToString("yyyy/MM/dd") + "至" + endDiff.ToString("yyyy/MM/dd");
            }
            return timeDiff;
        }

        #endregion
    }
}

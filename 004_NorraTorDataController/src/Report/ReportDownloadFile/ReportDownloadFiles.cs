/*
 * Two report downloaders run a three-step flow, calling GetAllJobId, then PrepareDownload, then
 * Download on the same instance. GetAllJobId submits report jobs to the server and keys them by
 * job id. PrepareDownload resets the per-run state and readies the task's CSV file. Download polls
 * the jobs every three seconds until all are done, one fails or the user clears
 * BaseAGReportCommon.ContinueDownloadFlag, and appends each finished job's data to that file. The
 * inherited writer, isHeaderWritten, progressStep and downloadProgress carry state across these
 * steps. The revenue downloader also keeps two dictionaries from the first step for the second.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;

namespace NorraTor.DataController.Report.ReportDownloadFile
{
    /// <summary>
    /// Revenue (tracking) report by server job, with the local day cache: only the account-days
    /// that the cache lacks or that changed on the server are asked for (one job per account and
    /// date range); each finished job lists one zip per day, which is downloaded, stored in the
    /// monthly cache tables and appended to the task's CSV file.
    /// </summary>
    public class REVReportDownloadFile : ReportDownloadUtils, IReportDownloadFile
    {
        /// <summary>
        /// Filled by GetNeededDownloadInfo in GetAllJobId and consumed by DeleteOutdateDataInDB in
        /// PrepareDownload, so PrepareDownload must follow GetAllJobId on the same instance.
        /// </summary>
        private Dictionary<string, List<string>> delInfoDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Keys (CKey) of the days GetAllJobId will fetch again; PrepareDownload skips them so a
        /// re-fetched day is not written from its old copy as well as by DownloadJob.
        /// </summary>
        private Dictionary<string, AGDownLoadInfo> needSaveDBInfoDic = new Dictionary<string, AGDownLoadInfo>();

        public Dictionary<int, AGReportDownloadTask> GetAllJobId(AGReportDownloadTask curDownloadTask, List<AGReportDownloadTask> failDownloadTasks,
            ref Dictionary<string, AGDownLoadInfo> downloadUrlDic, ref Dictionary<string, List<string>> historyInfoDic,
            ref Dictionary<string, List<string>> tarFileFieldDic, ref Dictionary<string, AGDownLoadInfo> downloadZipUrlDic, ref string msg,
            BindingList<AGReportDownloadTask> dataSourceList, ref List<string> oldReportAccountNames, ref List<string> reportAccNames)
        {
            Dictionary<int, AGReportDownloadTask> jobDic = new Dictionary<int, AGReportDownloadTask>();
            // A null task returns an empty job set and leaves both fields above as the previous
            // call left them.
            if (curDownloadTask == null) return jobDic;
            // Fresh dictionaries each run so days from an earlier task are neither deleted nor
            // skipped by mistake.
            delInfoDic = new Dictionary<string, List<string>>();
            needSaveDBInfoDic = new Dictionary<string, AGDownLoadInfo>();
            // Maps each account to the day infos it still needs; the ref dictionaries are filled
            // here for PrepareDownload and Download to use.
            Dictionary<TalneVan, List<AGDownLoadInfo>> needed = GetNeededDownloadInfo(curDownloadTask, ref downloadUrlDic, ref historyInfoDic, ref delInfoDic, ref needSaveDBInfoDic);
            AGReportDownloadTask jobTask = null;
            foreach (TalneVan acc in needed.Keys)
            {
                // Each range is keyed by its start date with its end date as the value, and each
                // range becomes one server job.
                Dictionary<DateTime, DateTime> ranges = getDownloadDate(getDateList(needed[acc]));
                foreach (DateTime start in ranges.Keys)
                {
                    // The submit sets jobTask through ref; a job id of zero or less adds no job,
                    // and a repeated id keeps its first task.
                    int jobId = SubmitReportTaskToServer(curDownloadTask, acc, start, ranges[start], failDownloadTasks, ref jobTask, ref msg);
                    if (jobId > 0 && !jobDic.ContainsKey(jobId)) jobDic.Add(jobId, jobTask);
                }
            }
            AddDownLoadInfoToDB<int>(jobDic, downloadUrlDic);
            // The task shows 5 once the submits are done, even when no job was made.
            SetDownloadProgress(curDownloadTask, dataSourceList, 5);
            return jobDic;
        }

        public bool PrepareDownload(AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadUrlDic,
            ref Dictionary<string, List<string>> historyInfoDic, ref Dictionary<string, List<string>> tarFileFieldDic,
            ref Dictionary<string, int> downloadFileRelationDic, ref Dictionary<string, AGDownLoadInfo> downloadZipUrlDic,
            ref List<string> oldReportAccountNames, ref List<string> reportAccNames, ref Dictionary<int, List<string>> jobId2AccIdsDic,
            ref Dictionary<int, string> jobResultDic, ref string oldFileNames, Dictionary<int, AGReportDownloadTask> jobDic,
            BindingList<AGReportDownloadTask> dataSourceList)
        {
            // Without a job set nothing is prepared and the caller gets false.
            if (jobDic == null) return false;
            // Each finished job later adds this step to downloadProgress.
            progressStep = GetProgressStep(historyInfoDic, jobDic);
            // Outdated cached rows found in GetAllJobId are removed before the tables are created
            // and refilled.
            DeleteOutdateDataInDB(delInfoDic);
            CreateDataTable(downloadUrlDic);
            jobResultDic = new Dictionary<int, string>();
            downloadFileRelationDic = new Dictionary<string, int>();
            // Days already cached go to the task's file first, from their stored copies.
            isHeaderWritten = false;
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(path);
            foreach (AGDownLoadInfo info in downloadUrlDic.Values)
            {
                // Skips days being downloaded again, days with no file name and days whose stored
                // file is gone.
                if (needSaveDBInfoDic.ContainsKey(info.CKey) || string.IsNullOrEmpty(info.FileName) || !File.Exists(info.FileName)) continue;
                // Only days listed in the history dictionary are copied to the task file.
                if (historyInfoDic != null && historyInfoDic.ContainsKey(info.CKey))
                    WriteDataToFile(info.FileName, path + curDownloadTask.ReportName + ".csv", ref writer, ref isHeaderWritten);
            }
            return true;
        }

        public bool Download(Dictionary<int, AGReportDownloadTask> jobDic, List<AGReportDownloadTask> failDownloadTasks, ref string msg,
            ref Dictionary<string, int> downloadFileRelationDic, ref Dictionary<int, List<string>> jobId2AccIdsDic,
            ref Dictionary<int, string> jobResultDic, AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadUrlDic,
            ref Dictionary<string, List<string>> historyInfoDic, BindingList<AGReportDownloadTask> dataSourceList)
        {
            // Working folder for job lists and per-day files, under the user's data path.
            string reportPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\";
            Directory.CreateDirectory(reportPath);
            List<int> done = new List<int>();
            try
            {
                // A user stop also ends the loop, and the method then returns false because some
                // jobs are not done.
                while (done.Count < jobDic.Count && failDownloadTasks.Count == 0 && BaseAGReportCommon.ContinueDownloadFlag)
                {
                    foreach (int jobId in jobDic.Keys)
                    {
                        // Once any failure is recorded, the remaining jobs in this pass are
                        // skipped.
                        if (done.Contains(jobId) || failDownloadTasks.Count > 0) continue;
                        // A false result leaves the job for a later pass. A failure that it adds
                        // to failDownloadTasks ends the loop.
                        if (!CheckJobStatus(jobId, jobDic[jobId], failDownloadTasks, ref msg)) continue;
                        if (!DownloadJob(jobId, jobDic[jobId], curDownloadTask, reportPath, downloadUrlDic))
                        {
                            // The server download failure message is set, and break leaves this
                            // pass; the while condition then ends the loop.
                            failDownloadTasks.Add(jobDic[jobId]);
                            msg = "下载失败原因：服务器下载失败";
                            break;
                        }
                        // Runs only after every day of the job is stored, so the history reflects
                        // what is really cached.
                        AdjustHistoryInfo(jobDic[jobId], downloadUrlDic, ref historyInfoDic);
                        // jobResultDic is created in PrepareDownload, which must run first or this
                        // indexer has no dictionary.
                        jobResultDic[jobId] = "complete";
                        done.Add(jobId);
                        // Progress grows by one step per finished job; a job that fails adds
                        // nothing.
                        downloadProgress += progressStep;
                        SetDownloadProgress(curDownloadTask, dataSourceList, downloadProgress);
                    }
                    // The 3-second wait between passes happens only while jobs are pending and
                    // nothing has failed.
                    if (done.Count < jobDic.Count && failDownloadTasks.Count == 0) Thread.Sleep(3000);
                }
            }
            finally
            {
                // Runs even on an exception, so the shared task file is flushed and closed and the
                // next run opens a new writer.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                    writer = null;
                }
            }
            // True only when nothing failed and every job finished.
            return failDownloadTasks.Count == 0 && done.Count == jobDic.Count;
        }

        /// <summary>Downloads the job's day list, then each day's zip: stored in the cache and appended to the task's file.</summary>
        private bool DownloadJob(int jobId, AGReportDownloadTask jobTask, AGReportDownloadTask curDownloadTask, string reportPath,
            Dictionary<string, AGDownLoadInfo> downloadUrlDic)
        {
            DataReader dataReader = new DataReader();
            // The job's list of days is saved as <jobId>.csv in the working folder.
            string listFile = reportPath + jobId + ".csv";
            if (!DownloadFile(dataReader.GetAGReportUrl(jobId), listFile)) return false;
            // Each listed day carries its zip's URL in FileName, plus Cid, Accid and RptDate.
            foreach (AGDownLoadInfo day in GetDownloadInfoFromFile(listFile))
            {
                // For example, Cid 7, Accid 12 and a day formatted as yyyyMMdd give
                // "7_12_<yyyyMMdd>" as the base name.
                string baseName = reportPath + day.Cid + "_" + day.Accid + "_" + day.RptDate.ToString("yyyyMMdd");
                // Leftovers from an earlier run are removed; File.Delete does not throw for a
                // missing file.
                File.Delete(baseName + ".zip");
                File.Delete(baseName + ".csv");
                AGDownLoadInfo info = GetAGDownloadInfo(day.Accid, day.RptDate, jobTask.Device, downloadUrlDic);
                // A day the download dictionary does not know fails the whole job.
                if (info == null) return false;
                // The CSV path set below relies on the zip unpacking to the same base name.
                if (!DownloadFile(day.FileName, baseName + ".zip") || !UnZipFile(baseName + ".zip")) return false;
                info.IsContainsRouteData = jobTask.HaveRouteData;
                info.Status = 1;
                info.FileName = baseName + ".csv";
                // The cache record is updated first. The day is then appended to the task file and
                // its rows added to the monthly tables.
                UpdateDownLoadInfoData(info);
                WriteDataToFile(info.FileName, path + curDownloadTask.ReportName + ".csv", ref writer, ref isHeaderWritten);
                new BaseREVReport().AddREVDataToDB(info);
            }
            return true;
        }

        public Dictionary<string, AGReportDownloadTask> GetAllJobIdForKudu(AGReportDownloadTask curDownloadTask, List<TalneVan> accList,
            List<AGReportDownloadTask> failDownloadTasks, ref string msg)
        {
            // The Kudu path uses string job ids and makes one job per account with no cache
            // lookup.
            Dictionary<string, AGReportDownloadTask> jobDic = new Dictionary<string, AGReportDownloadTask>();
            if (curDownloadTask == null || accList == null) return jobDic;
            AGReportDownloadTask jobTask = null;
            foreach (TalneVan acc in accList)
            {
                string jobId = SubmitReportTaskToServerForKudu(curDownloadTask, acc, failDownloadTasks, ref jobTask, ref msg);
                // An empty id adds no job; a repeated id keeps its first task.
                if (!string.IsNullOrEmpty(jobId) && !jobDic.ContainsKey(jobId)) jobDic.Add(jobId, jobTask);
            }
            return jobDic;
        }
    }

    /// <summary>
    /// Transaction-detail report by server job: one job per account over the whole date range; each
    /// finished job's file (zip or CSV) is appended to the task's CSV file. Nothing is cached.
    /// </summary>
    public class TransDetailReportDownloadFile : ReportDownloadUtils, IReportDownloadFile
    {
        public Dictionary<int, AGReportDownloadTask> GetAllJobId(AGReportDownloadTask curDownloadTask, List<AGReportDownloadTask> failDownloadTasks,
            ref Dictionary<string, AGDownLoadInfo> downloadUrlDic, ref Dictionary<string, List<string>> historyInfoDic,
            ref Dictionary<string, List<string>> tarFileFieldDic, ref Dictionary<string, AGDownLoadInfo> downloadZipUrlDic, ref string msg,
            BindingList<AGReportDownloadTask> dataSourceList, ref List<string> oldReportAccountNames, ref List<string> reportAccNames)
        {
            // A null result from the base overload becomes an empty job set.
            Dictionary<int, AGReportDownloadTask> jobDic = GetAllJobId(curDownloadTask, failDownloadTasks, ref msg) ?? new Dictionary<int, AGReportDownloadTask>();
            SetDownloadProgress(curDownloadTask, dataSourceList, 5);
            return jobDic;
        }

        public bool PrepareDownload(AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadUrlDic,
            ref Dictionary<string, List<string>> historyInfoDic, ref Dictionary<string, List<string>> tarFileFieldDic,
            ref Dictionary<string, int> downloadFileRelationDic, ref Dictionary<string, AGDownLoadInfo> downloadZipUrlDic,
            ref List<string> oldReportAccountNames, ref List<string> reportAccNames, ref Dictionary<int, List<string>> jobId2AccIdsDic,
            ref Dictionary<int, string> jobResultDic, ref string oldFileNames, Dictionary<int, AGReportDownloadTask> jobDic,
            BindingList<AGReportDownloadTask> dataSourceList)
        {
            if (jobDic == null) return false;
            // With no cache, the step depends only on the number of jobs.
            progressStep = GetProgressStep(jobDic);
            jobResultDic = new Dictionary<int, string>();
            isHeaderWritten = false;
            Directory.CreateDirectory(path);
            // The old task file is deleted so this run's file starts fresh, with its header
            // written again.
            File.Delete(path + curDownloadTask.ReportName + ".csv");
            return true;
        }

        public bool Download(Dictionary<int, AGReportDownloadTask> jobDic, List<AGReportDownloadTask> failDownloadTasks, ref string msg,
            ref Dictionary<string, int> downloadFileRelationDic, ref Dictionary<int, List<string>> jobId2AccIdsDic,
            ref Dictionary<int, string> jobResultDic, AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadUrlDic,
            ref Dictionary<string, List<string>> historyInfoDic, BindingList<AGReportDownloadTask> dataSourceList)
        {
            string reportPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\";
            Directory.CreateDirectory(reportPath);
            DataReader dataReader = new DataReader();
            List<int> done = new List<int>();
            try
            {
                while (done.Count < jobDic.Count && failDownloadTasks.Count == 0 && BaseAGReportCommon.ContinueDownloadFlag)
                {
                    foreach (int jobId in jobDic.Keys)
                    {
                        if (done.Contains(jobId) || failDownloadTasks.Count > 0) continue;
                        if (!CheckJobStatus(jobId, jobDic[jobId], failDownloadTasks, ref msg)) continue;
                        // Both file names come from the job task's report name, and the delete
                        // below clears an earlier run's copies.
                        string zip = reportPath + jobDic[jobId].ReportName + ".zip";
                        string csv = reportPath + jobDic[jobId].ReportName + ".csv";
                        File.Delete(zip);
                        File.Delete(csv);
                        string url = dataReader.GetAGReportUrl(jobId);
                        // A URL ending in .csv is saved directly as the CSV. Any other URL is
                        // downloaded as a zip and unpacked.
                        bool ok = url != null && url.EndsWith(".csv", StringComparison.OrdinalIgnoreCase)
                            ? DownloadFile(url, csv)
                            : DownloadFile(url, zip) && UnZipFile(zip);
                        // Even if the download succeeds, the job fails when the expected CSV is
                        // missing, for example when the zip unpacks to another name.
                        if (!ok || !File.Exists(csv))
                        {
                            failDownloadTasks.Add(jobDic[jobId]);
                            msg = "下载失败原因：服务器下载失败";
                            break;
                        }
                        // The job's rows are appended to the task file through the shared writer,
                        // which adds the header only once.
                        WriteDataToFile(csv, path + curDownloadTask.ReportName + ".csv", ref writer, ref isHeaderWritten);
                        jobResultDic[jobId] = "complete";
                        done.Add(jobId);
                        downloadProgress += progressStep;
                        SetDownloadProgress(curDownloadTask, dataSourceList, downloadProgress);
                    }
                    if (done.Count < jobDic.Count && failDownloadTasks.Count == 0) Thread.Sleep(3000);
                }
            }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                    writer = null;
                }
            }
            return failDownloadTasks.Count == 0 && done.Count == jobDic.Count;
        }

        public Dictionary<string, AGReportDownloadTask> GetAllJobIdForKudu(AGReportDownloadTask curDownloadTask, List<TalneVan> accList,
            List<AGReportDownloadTask> failDownloadTasks, ref string msg)
        {
            // A null result from the base overload becomes an empty job set.
            return GetAllJobIdForKudu(curDownloadTask, failDownloadTasks, ref msg) ?? new Dictionary<string, AGReportDownloadTask>();
        }
    }
}

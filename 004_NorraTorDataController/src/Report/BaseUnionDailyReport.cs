/*
 * Downloads a report in stages: it creates remote jobs, polls each one until it is ready, and then
 * fetches the job's index CSV of per-account, per-date zip archives. Every unpacked CSV is
 * appended to one import file named after the task's ReportName under the inherited path. The
 * inherited writer and isHeaderWritten carry that import file across all jobs and are flushed and
 * closed once polling ends. Only after the merge succeeds does AGReportDataController build the
 * report from that file. Progress goes to 2, then 5 after job creation, then up by one step per
 * finished job.
 */
using NorraTor.DataController.Report.ReportDownloadFile;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using System.Collections.Generic;
using System.Collections;
using NorraTor.Common;
using System.Threading;
using Newtonsoft.Json;
using System.Web;
using System.ComponentModel;
using System;
using NorraTor.DDL;
using Ionic.Zip;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// 网盟日常报表下载
    /// </summary>
    public class BaseUnionDailyReport : ReportDownloadUtils, IAGReport
    {
        /// <summary>
        /// Runs one task end to end: create jobs, poll until each finishes, merge the files into
        /// one import file, then build the report from it. Returns false when the download
        /// stage reports failure; an exception is logged and also yields false.
        /// </summary>
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            try
            {
                // Marks the task at 2 before any job is created; it rises to 5 once job IDs exist.
                SetDownloadProgress(agTask, dataSourceList, 2);
                bool result = DownLoadReportFile(agTask, dataSourceList, ref msg);
                if (!result)
                {
                    return false;
                }
                //将下载下来的文件根据数据模板获取报表
                AGReportDataController agReportDataController = new AGReportDataController();
                // The same folder is passed as both source and output; the merged file there is
                // path + ReportName + .csv, as built by the per-job download.
                agReportDataController.GetAGReport(agTask, agTask.ReportName, agTask.ReportName, path, path);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行网盟报表下载DownLoadReport()时出错，错误原因为：", ex);
                return false;
            }

            return true;
        }

        private bool DownLoadReportFile(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            List<AGReportDownloadTask> failDownloadTasks = new List<AGReportDownloadTask>();
            // GetAllJobId records each job it could not create in failDownloadTasks, so a
            // non-empty list here aborts before polling; the returned map links each job ID to its
            // task.
            Dictionary<int, AGReportDownloadTask> jobDic = GetAllJobId(agTask, failDownloadTasks, ref msg);
            SetDownloadProgress(agTask, dataSourceList, 5);
            if (failDownloadTasks.Count > 0)
            {
                return false;
            }
            //计算进度条每次增加的数值
            this.progressStep = GetProgressStep(jobDic);
            int iCompletedCount = 0;
            int allJobCount = jobDic.Keys.Count;
            if (allJobCount > 0)
            {
                // IDs already downloaded are skipped on later passes so no job's files are
                // appended twice.
                List<int> loopedJobIdList = new List<int>();
                // Each pass checks every unfinished job once; the loop ends when all are
                // downloaded or as soon as a failure is recorded, since failDownloadTasks is also
                // handed to CheckJobStatus.
                while (iCompletedCount < allJobCount)
                {
                    //将此处的变量设计为默认true，否则在所有jobId都已完成后，
                    //execStatus的值依然为false，导致Thread.Sleep()方法被调用，
                    //而程序再次进入while循环，导致AG Job流程下载已完成的数据两次
                    //的问题。
                    //如此设计，只当有job未完成时，execStatus的值才会为true，Thread.Sleep()
                    //生效。
                    bool execStatus = true;
                    if (failDownloadTasks.Count > 0) //如果有失败的job则停止对未完成job的状态进行检查
                    {
                        break;
                    }
                    foreach (int jobId in jobDic.Keys)
                    {
                        if (loopedJobIdList.Contains(jobId))
                        {
                            continue;
                        }
                        if (failDownloadTasks.Count > 0) //如果有失败的job则停止对未完成job的状态进行检查
                        {
                            break;
                        }
                        // True means the job's output can be fetched now; false leaves the job for
                        // a later pass.
                        if (CheckJobStatus(jobId, jobDic[jobId], failDownloadTasks, ref msg))
                        {
                            // Packed in fixed order (job ID, the job's task, the parent task)
                            // because the object overload casts them back by index.
                            ArrayList paramList = new ArrayList();
                            paramList.Add(jobId);
                            paramList.Add(jobDic[jobId]);
                            paramList.Add(agTask);
                            if (DownLoadReportFile(paramList))
                            {
                                // Any job finishing in this pass skips the pause: with jobs A and
                                // B, pass 1 finds none ready and sleeps 2 s, pass 2 finishes A
                                // without sleeping, pass 3 checks B at once.
                                execStatus = false;
                                loopedJobIdList.Add(jobId);
                                iCompletedCount++;
                                downloadProgress += progressStep;
                                SetDownloadProgress(agTask, dataSourceList, downloadProgress);
                            }
                            else
                            {
                                failDownloadTasks.Add(jobDic[jobId]);
                                msg = "下载失败原因：服务器下载失败";
                            }
                        }
                    }
                    if (execStatus) //如果所有job的状态均为false，等待2秒后重试
                    {
                        Thread.Sleep(2000);
                    }
                }
            }

            // Closed after polling, even when a failure broke the loop early, so buffered lines
            // reach the import file.
            if (writer != null)
            {
                writer.Flush();
                writer.Close();
                writer.Dispose();
            }
            if (failDownloadTasks.Count > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fetches one finished job: downloads an index CSV named by job ID, then for each zip it
        /// lists, downloads, unpacks and appends the CSV with the same base name.
        /// </summary>
        private bool DownLoadReportFile(Object param)
        {
            bool result = true;
            ArrayList paramList = (ArrayList)param;

            int jobId = (int)paramList[0];
            AGReportDownloadTask jobTask = (AGReportDownloadTask)paramList[1];
            AGReportDownloadTask agTask = (AGReportDownloadTask)paramList[2];

            string tempPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath;
            string csvPath = tempPath + "\\AGReport\\";
            DataReader dataReader = new DataReader();
            string csvFileDownLoadUrl = dataReader.GetAGReportUrl(jobId);
            string tempCSVFile = csvPath + jobId + ".csv";
            if (result = DownloadFile(csvFileDownLoadUrl, tempCSVFile))
            {
                List<AGDownLoadInfo> downloadInfoList = GetDownloadInfoFromFile(tempCSVFile);

                // A missing or empty index counts as failure even though the index file itself
                // downloaded.
                if (result = downloadInfoList != null && downloadInfoList.Count > 0)
                {
                    foreach (AGDownLoadInfo downloadInfo in downloadInfoList)
                    {
                        // Named Accid_yyyyMMdd, e.g. account 12 gives 12_ plus the eight-digit
                        // report date and .zip; the unpacked CSV is expected under the same base
                        // name.
                        string zipFilePath = csvPath + downloadInfo.Accid + "_" + downloadInfo.RptDate.ToString("yyyyMMdd") + ".zip";
                        bool fileResult;
                        if (fileResult = DownloadFile(downloadInfo.FileName, zipFilePath))
                        {
                            if (fileResult = UnZipFile(zipFilePath))
                            {
                                string file_Local = csvPath + downloadInfo.Accid + "_" + downloadInfo.RptDate.ToString("yyyyMMdd") + ".csv";
                                string fileToImport = path + agTask.ReportName + ".csv";
                                // Writer and header flag are passed by ref so changes made here
                                // persist for the next file and job.
                                WriteDataToFile(file_Local, fileToImport, ref writer, ref isHeaderWritten);
                            }
                        }
                        // One failed archive marks the whole job failed, yet the remaining
                        // archives in the index are still fetched and appended.
                        result = result && fileResult;
                    }
                }
            }

            return result;
        }
    }
}

/*
 * Coordinates report downloads through a lazily created shared manager. The standard path asks the
 * factory for a handler by task type and delegates three stages to it: job creation, preparation
 * and download. It threads many dictionaries by ref so each stage sees what the previous one
 * filled in, and checks a global stop flag between stages. The Kudu path instead polls its own
 * jobs every 3 seconds and treats each job's status result as the file URL. It appends each
 * unpacked CSV to one import file through the inherited writer and header flag, closing the writer
 * at the end.
 */
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using NorraTor.Common;
using System.IO;
using NorraTor.DDL;
using System.Collections;
using System.Threading;

namespace NorraTor.DataController.Report.ReportDownloadFile
{
    public class ReportDownloadFileManager : ReportDownloadUtils
    {
        private static ReportDownloadFileManager instance = null;

        public static ReportDownloadFileManager GetInstance()
        {
            if (instance == null)
            {
                instance = new ReportDownloadFileManager();
            }
            return instance;
        }
        /// <summary>
        /// 下载baidu的报表
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool DoDownLoadReportFile(AGReportDownloadTask curDownloadTask, BindingList<AGReportDownloadTask> dataSourceList, ref Dictionary<string, List<string>> historyInfoDic, ref string msg)
        {
            // Starts true, so a TaskType with no handler returns true with nothing downloaded.
            bool result = true;

            IReportDownloadFile reportDownloadFile = ReportDownloadFileFactory.GetInstance().CreateReportDownloadFile(curDownloadTask.TaskType);
            if (reportDownloadFile != null)
            {
                List<AGReportDownloadTask> failDownloadTasks = new List<AGReportDownloadTask>();

                Dictionary<string, List<string>> tarFileFieldDic = new Dictionary<string, List<string>>();
                // The caller's historyInfoDic is replaced by a fresh map, so entries from an
                // earlier task do not carry over.
                historyInfoDic = new Dictionary<string, List<string>>();

                Dictionary<string, AGDownLoadInfo> downloadUrlDic = new Dictionary<string, AGDownLoadInfo>();
                Dictionary<string, AGDownLoadInfo> downloadZipUrlDic = new Dictionary<string, AGDownLoadInfo>();

                List<string> reportAccNames = null;

                List<string> oldReportAccountNames = null;

                // The stop flag is checked before job creation, after it and before the download
                // stage; a stop returns false without setting msg.
                if (!BaseAGReportCommon.ContinueDownloadFlag) //如果为false，则停止下载数据
                {
                    return false;
                }

                CLLog.Info("GetAllJobId() --  Start -- " + DateTime.Now);


                // Fills the URL, history, field and zip-URL maps plus both account-name lists by
                // ref; PrepareDownload and Download then consume them.
                Dictionary<int, AGReportDownloadTask> jobDic = reportDownloadFile.GetAllJobId(curDownloadTask, failDownloadTasks, ref downloadUrlDic, ref historyInfoDic,
                    ref tarFileFieldDic, ref downloadZipUrlDic, ref msg, dataSourceList, ref oldReportAccountNames, ref reportAccNames);
                //org_rid, 对应文件名
                Dictionary<string, int> downloadFileRelationDic = null;
                // Left null here; PrepareDownload receives these by ref to assign the file,
                // job-to-account and job-result maps that Download needs.
                Dictionary<int, List<string>> jobId2AccIdsDic = null;

                Dictionary<int, string> jobResultDic = null;


                string oldFileNames = string.Empty;
                if (!BaseAGReportCommon.ContinueDownloadFlag) //如果为false，则停止下载数据
                {
                    return false;
                }
                // Download runs only when preparation succeeds; a false from PrepareDownload
                // becomes the method result.
                if (result = reportDownloadFile.PrepareDownload(curDownloadTask, ref downloadUrlDic, ref historyInfoDic,
                                ref tarFileFieldDic, ref downloadFileRelationDic, ref downloadZipUrlDic, ref oldReportAccountNames, ref reportAccNames, 
                                ref jobId2AccIdsDic, ref jobResultDic, ref oldFileNames, jobDic, dataSourceList))
                {
                    if (!BaseAGReportCommon.ContinueDownloadFlag) //如果为false，则停止下载数据
                    {
                        return false;
                    }
                    result = reportDownloadFile.Download(jobDic, failDownloadTasks, ref msg, ref downloadFileRelationDic, 
                        ref jobId2AccIdsDic, ref jobResultDic, curDownloadTask, ref downloadUrlDic, ref historyInfoDic, dataSourceList);
                }
                //下载出错，则记录错误信息
                if (!result && string.IsNullOrEmpty(msg))
                {
                    // The generic text is used only when the handler left msg empty, so any more
                    // specific message it set is kept.
                    msg = "下载过程中出现错误！";
                }
            }

            return result;
        }

        /// <summary>
        /// 下载Kudu的报表
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="accList"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool DoDownLoadReportFileForKudu(AGReportDownloadTask curDownloadTask, List<TalneVan> accList, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            bool result = true;


            // Only the handler's GetAllJobIdForKudu is used; polling and file retrieval happen in
            // this class.
            IReportDownloadFile reportDownloadFile = ReportDownloadFileFactory.GetInstance().CreateReportDownloadFile(curDownloadTask.TaskType);
            if (reportDownloadFile != null)
            {
                List<AGReportDownloadTask> failDownloadTasks = new List<AGReportDownloadTask>();

                CLLog.Info("GetAllJobIdForKudu() --  Start -- " + DateTime.Now);

                Dictionary<string, AGReportDownloadTask> jobDic = reportDownloadFile.GetAllJobIdForKudu(curDownloadTask, accList, failDownloadTasks, ref msg);

                CLLog.Info("GetAllJobIdForKudu() --  End -- " + DateTime.Now);

                // Any job that could not be created aborts before polling.
                if (failDownloadTasks.Count > 0)
                {
                    return false;
                }

                // Reset once per report, so only the first job's CSV writes its header line into
                // the shared import file.
                isHeaderWritten = false;
                int iCompletedCount = 0;
                int allJobCount = jobDic.Keys.Count;
                if (allJobCount > 0)
                {
                    List<string> loopedJobIdList = new List<string>();
                    while (iCompletedCount < allJobCount)
                    {
                        // The pause opens every pass, so even the first status check waits 3
                        // seconds; three jobs ready at once finish in one pass after a single
                        // wait.
                        Thread.Sleep(3000);
                        CLLog.Debug("LoopJobStatus ---- " + DateTime.Now);
                        if (failDownloadTasks.Count > 0) //如果有失败的job则停止对未完成job的状态进行检查
                        {
                            break;
                        }
                        foreach (string jobId in jobDic.Keys)
                        {
                            if (loopedJobIdList.Contains(jobId))
                            {
                                continue;
                            }
                            if (failDownloadTasks.Count > 0) //如果有失败的job则停止对未完成job的状态进行检查
                            {
                                break;
                            }
                            string status = string.Empty;
                            // On success, status carries the location of the job's archive, which
                            // is passed on as the download URL.
                            if (CheckJobStatusForKudu(jobId, jobDic[jobId], failDownloadTasks, ref msg, out status))
                            {
                                // Packed as job ID, the job's task, then the parent task;
                                // DownLoadFileForKudu reads them back by index.
                                ArrayList paramList = new ArrayList();
                                paramList.Add(jobId);
                                paramList.Add(jobDic[jobId]);
                                paramList.Add(curDownloadTask);
                                if (DownLoadFileForKudu(paramList, status))
                                {
                                    loopedJobIdList.Add(jobId);
                                    iCompletedCount++;
                                }
                                else
                                {
                                    failDownloadTasks.Add(jobDic[jobId]);
                                    msg = "下载失败原因：服务器下载失败";
                                }
                            }
                        }
                    }
                }

                // A failure breaks the loop with other jobs possibly not downloaded; the result
                // depends only on whether any failure was recorded.
                result = failDownloadTasks.Count == 0;
                // Closed whether or not jobs failed, ending the shared import file for this
                // report.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                    writer.Dispose();
                }
            }

            return result;
        }
        /// <summary>
        /// Downloads the archive at fileUrl to ReportName.zip in the data folder's AGReport
        /// subfolder, unpacks it, and appends ReportName.csv to path + the parent task's ReportName
        /// + .csv.
        /// </summary>
        private bool DownLoadFileForKudu(Object param, string fileUrl)
        {
            bool result = true;
            ArrayList paramList = (ArrayList)param;
            string jobId = paramList[0].ToString();
            AGReportDownloadTask jobTask = (AGReportDownloadTask)paramList[1];
            AGReportDownloadTask agTask = (AGReportDownloadTask)paramList[2];

            string tempPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath;
            string zipPath = tempPath + "\\AGReport\\";

            DataReader dataReader = new DataReader();
            string zipFileDownLoadUrl = fileUrl;
            // Removing leftovers first ensures the CSV appended below came from this job's
            // archive; File.Delete does nothing for a missing file.
            File.Delete(zipPath + jobTask.ReportName + ".zip");
            File.Delete(zipPath + jobTask.ReportName + ".csv");

            // The assignment in each test makes the first failed step, download or unzip, the
            // return value.
            if (result = DownloadFile(zipFileDownLoadUrl, zipPath + jobTask.ReportName + ".zip"))
            {
                if (result = UnZipFile(zipPath + jobTask.ReportName + ".zip"))
                {
                    // Start and end log lines bracket the append and name the job's accounts, so
                    // slow merges show up in the debug log.
                    CLLog.Debug("WriteDataToFile() -- " + jobTask.AccNames + " -- Start  -- " + DateTime.Now);

                    string csvFilePath = zipPath + jobTask.ReportName + ".csv";
                    string fileToImport = path + agTask.ReportName + ".csv";
                    // The header flag is reset once per report, not per job.
                    WriteDataToFile(csvFilePath, fileToImport, ref writer, ref isHeaderWritten);


                    CLLog.Debug("WriteDataToFile() -- " + jobTask.AccNames + " -- End -- " + DateTime.Now);
                }
            }

            return result;
        }
    }
}

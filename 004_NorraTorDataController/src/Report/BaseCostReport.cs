/*
 * Downloads a cost report by submitting report jobs, polling them every three seconds, and, for
 * each finished job, downloading its zip, unzipping it and appending its CSV to one combined file,
 * which is then handed to AGReportDataController. DownLoadReport picks one of two polling loops by
 * the account's IsKudu flag. The other loop keys jobs by int and looks up each file URL through
 * DataReader. The Kudu loop keys jobs by string and gets the URL from the status check. Both loops
 * share the inherited path, writer, isHeaderWritten, downloadProgress and progressStep fields, so
 * the writer is closed only after every job has been handled.
 */
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using NorraTor.Common;
using NorraTor.DDL;

using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using NorraTor.RENTETIX;

using System.Collections.Generic;
using NorraTor.RES;
using System.Threading;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// Builds on ReportDownloadUtils, whose fields carry state between these methods, so two
    /// reports run at once on one instance would share a writer and progress values.
    /// </summary>
    public class BaseCostReport:ReportDownloadUtils, IAGReport
    {
        /// <summary>
        /// Returns false when submitting, polling or downloading fails, with msg set by the
        /// helpers; an exception is logged, and the method returns false.
        /// </summary>
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            try
            {
                CLLog.Info("GetCostReportDataAsync() -- Start-- " + DateTime.Now.ToString());
                List<AGReportDownloadTask> failTaskList = new List<AGReportDownloadTask>();
                // Progress 2 marks the start, before any job is submitted; the chosen loop sets 5
                // once submission is done.
                base.SetDownloadProgress(agTask, dataSourceList, 2);
                bool downLoad = false;
                // Kudu jobs have string ids and return their file URL from the status check; other
                // jobs have int ids and their URL is read later by id.
                if (UserInfoHelper.GetInstance().Account.IsKudu)
                {
                    downLoad = DownLoadReportFileForKudu(agTask, dataSourceList, ref msg);
                }
                else
                {
                    downLoad = DownLoadReportFile(agTask, dataSourceList, ref msg);
                }
                if (!downLoad)
                    return false;
               
                if (failTaskList.Count > 0)
                {

                    return false;
                }
                CLLog.Debug("GetAGReport() -- Start -- " + DateTime.Now.ToString());
                AGReportDataController agc = new AGReportDataController();
                // Runs only after every job's CSV has been appended and the writer closed, so the
                // combined file under path is complete; the report name is passed for both name
                // arguments.
                agc.GetAGReport(agTask, agTask.ReportName, agTask.ReportName, path, path);
                CLLog.Info("GetAGReport() -- End --" + DateTime.Now.ToString());

                CLLog.Info("GetCostReportDataAsync() -- End --" + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                // An exception from submitting, polling, downloading, unzipping or building the
                // report ends here, leaving msg as the helpers last set it.
                CLLog.Error("GetCostReportDataAsync() : ", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prefixes the managed thread id so that log lines from downloads on different threads can
        /// be told apart.
        /// </summary>
        private void LogMsg(string msg)
        {
            int tid = Thread.CurrentThread.ManagedThreadId;
            CLLog.Info(string.Format("thread:{0}\t{1}", tid, msg));
        }


        /// <summary>
        /// 等待所有任务完成 ，下载成功的任务执行完 开始下载任务
        /// </summary>
        private bool DownLoadReportFile(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            // GetAllJobId and CheckJobStatus receive this list and may add to it, and any entry
            // stops the polling below.
            List<AGReportDownloadTask> failTaskList = new List<AGReportDownloadTask>();
            int downLoadCount;
            CLLog.Info("GetAllJobId() --  Start -- " + DateTime.Now.ToString());
            //提交所有任务
            LogMsg("BaseCostReport---开始提交任务");
            // Maps each submitted job id to its sub-task; if submitting records a failure, the
            // method returns false before any polling.
            Dictionary<int, AGReportDownloadTask> taskList = GetAllJobId(agTask, failTaskList, ref msg);
            //提交任务，没有直接全加载下载时显示
            SetDownloadProgress(agTask, dataSourceList, 5);
            LogMsg("BaseCostReport---开始检查任务");
            CLLog.Info("GetAllJobId() --  End -- " + DateTime.Now.ToString());
            if (failTaskList.Count > 0)
                return false;
            progressStep = GetProgressStep(taskList);
            downLoadCount = 0;
            // Ids already downloaded are skipped in later rounds, so each job's CSV is appended
            // exactly once.
            List<int> downloadedJobIds = new List<int>();
            //循环获取所有任务状态
            while (downLoadCount < taskList.Keys.Count)
            {
                //3s查询下
                System.Threading.Thread.Sleep(3000);
                // Each round waits three seconds, then checks every pending job, and the loop ends
                // when downLoadCount reaches the job count or a failure is recorded. With 3 jobs
                // and one ready per round, it takes three rounds, about 9 seconds of sleeping. An
                // empty job map skips the loop and returns true.
                CLLog.Debug("LoopJobStatus ---- " + DateTime.Now.ToString());

                if (failTaskList.Count > 0)
                {
                    break;
                }

                foreach (int key in taskList.Keys)
                {
                    if (downloadedJobIds.Contains(key))
                    {
                        continue;
                    }
                    // A failure recorded earlier in this round stops checking the remaining jobs.
                    if (failTaskList.Count > 0)
                    {
                        break;
                    }
                    else
                    {
                        //key为 jobid
                        if (CheckJobStatus(key, taskList[key], failTaskList, ref msg))
                        {

                            // Packs job id, sub-task and parent task in that order; the
                            // single-argument DownLoadReportFile reads them back by position.
                            ArrayList paramList = new ArrayList();
                            paramList.Add(key);
                            paramList.Add(taskList[key]);
                            paramList.Add(agTask);
                            //下载完成  文件和acc数据写入文件
                            if (DownLoadReportFile(paramList))
                            {
                                downloadedJobIds.Add(key);
                                downLoadCount++;
                                // Progress grows by one progressStep per finished job; for
                                // example, with a step of 30, three finished jobs add 90 to
                                // downloadProgress.
                                downloadProgress = downloadProgress + progressStep;
                                //大于95% 一个jobid下载完成0到最终的95%之间
                                SetDownloadProgress(agTask, dataSourceList, downloadProgress);
                            }
                            else
                            {
                                // A failed download records the sub-task and sets msg, which ends
                                // this round and the loop before the next poll.
                                failTaskList.Add(taskList[key]);
                                msg = "下载失败原因：服务器下载失败"; 
                            }
                        }
                    }
                }
            }
            LogMsg("BaseCostReport---检查任务完毕");
            // Every job's WriteDataToFile call writes through this shared writer, so it is flushed
            // and closed only once, after all jobs finish or the loop stops on a failure.
            if (writer != null)
            {
                writer.Flush();
                writer.Close();
                writer.Dispose();
            }
            return failTaskList.Count == 0;
        }

        /// <summary>
        /// For Kudu 等待所有任务完成 ，下载成功的任务执行完 开始下载任务
        /// </summary>
        private bool DownLoadReportFileForKudu(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            List<AGReportDownloadTask> failTaskList = new List<AGReportDownloadTask>();
            int downLoadCount;
            CLLog.Info("GetAllJobId() --  Start -- " + DateTime.Now.ToString());
            //提交所有任务
            LogMsg("BaseCostReport---开始提交任务");
            // Kudu job ids are strings, so the map and the downloaded-id list use string keys, but
            // the flow matches the int-keyed loop.
            Dictionary<string, AGReportDownloadTask> taskList = GetAllJobIdForKudu(agTask, failTaskList, ref msg);
            //提交任务，没有直接全加载下载时显示
            SetDownloadProgress(agTask, dataSourceList, 5);
            LogMsg("BaseCostReport---开始检查任务");
            CLLog.Info("GetAllJobId() --  End -- " + DateTime.Now.ToString());
            if (failTaskList.Count > 0)
                return false;
            progressStep = GetProgressStepForKudu(taskList);
            downLoadCount = 0;
            List<string> downloadedJobIds = new List<string>();
            //循环获取所有任务状态
            while (downLoadCount < taskList.Keys.Count)
            {
                //3s查询下
                System.Threading.Thread.Sleep(3000);
                CLLog.Debug("LoopJobStatus ---- " + DateTime.Now.ToString());

                if (failTaskList.Count > 0)
                {
                    break;
                }

                foreach (string key in taskList.Keys)
                {
                    if (downloadedJobIds.Contains(key))
                    {
                        continue;
                    }
                    if (failTaskList.Count > 0)
                    {
                        break;
                    }
                    else
                    {
                        string fileUrl = string.Empty;
                        //key为 jobid
                        if (CheckJobStatusForKudu(key, taskList[key], failTaskList, ref msg, out fileUrl))
                        {
                            ArrayList paramList = new ArrayList();
                            paramList.Add(key);
                            paramList.Add(taskList[key]);
                            paramList.Add(agTask);
                            //下载完成  文件和acc数据写入文件，fileUrl直接传url到方法里
                            if (DownLoadReportFileForKudu(paramList, fileUrl))
                            {
                                downloadedJobIds.Add(key);
                                downLoadCount++;
                                downloadProgress = downloadProgress + progressStep;
                                //大于95% 一个jobid下载完成0到最终的95%之间
                                SetDownloadProgress(agTask, dataSourceList, downloadProgress);
                            }
                            else
                            {
                                // As in the other loop, one failed download ends polling for all
                                // remaining jobs.
                                failTaskList.Add(taskList[key]);
                                msg = "下载失败原因：服务器下载失败";
                            }
                        }
                    }
                }
            }
            LogMsg("BaseCostReport---检查任务完毕");
            // Closes the shared writer once, after all Kudu jobs are appended or polling stopped.
            if (writer != null)
            {
                writer.Flush();
                writer.Close();
                writer.Dispose();
            }
            return failTaskList.Count == 0;
        }

        /// <summary>
        /// 下载任务完成执行的操作，窄带下载文件，写数据进excel
        /// </summary>
        private bool DownLoadReportFile(object param)
        {
            bool flag = true;
            //传入参数
            ArrayList paramList = (ArrayList)param;
            // This path's job ids are numeric, and DataReader uses the id to look up the download
            // URL.
            int apiJobId = int.Parse(paramList[0].ToString());
            AGReportDownloadTask task = (AGReportDownloadTask)paramList[1];
            AGReportDownloadTask agTask = (AGReportDownloadTask)paramList[2];

            // A staging folder under the application data path holds each sub-task's zip and
            // extracted CSV before the CSV is merged.
            string successPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\";
            DataReader reader = new DataReader();
            string reportUrl = reader.GetAGReportUrl(apiJobId);

            // Removing the old zip and CSV means the unzip and merge cannot pick up a previous
            // run's file; File.Delete does nothing when the file is absent.
            File.Delete(successPath + task.ReportName + ".zip");
            File.Delete(successPath + task.ReportName + ".csv");

            // The assignment inside the condition keeps the result of the last step tried: a
            // failed download returns false without unzipping, and a failed unzip returns false
            // without writing.
            if (flag = DownloadFile(reportUrl, successPath + task.ReportName + ".zip"))
            {
                if ( flag = this.UnZipFile(successPath + task.ReportName + ".zip"))
                {
                    CLLog.Debug("WriteDataToFile() -- " + task.AccNames + " -- Start  -- " + DateTime.Now.ToString());

                    // The unzip is expected to yield a CSV named like the zip. Its rows go to the
                    // combined file named after the parent task under path, and writer and
                    // isHeaderWritten are passed by reference, so their state carries from job to
                    // job.
                    string sourceCsv = successPath + task.ReportName + ".csv";
                    string fileName = path + agTask.ReportName + ".csv";
                    WriteDataToFile(sourceCsv, fileName, ref writer, ref isHeaderWritten);
                    CLLog.Debug("WriteDataToFile() -- " + task.AccNames + " -- End -- " + DateTime.Now.ToString());
                }
            }
            return flag;
        
        }

        /// <summary>
        /// DownLoadReportFile方法增加fileNameUrl为了kudu的参数直接传入。
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool DownLoadReportFileForKudu(object param,string fileUrl)
        {
            bool flag = true;
            //传入参数
            ArrayList paramList = (ArrayList)param;
            // The id stays a string here, because the caller already supplies the URL and no
            // lookup by id is needed.
            string apiJobId = paramList[0].ToString();
            AGReportDownloadTask task = (AGReportDownloadTask)paramList[1];
            AGReportDownloadTask agTask = (AGReportDownloadTask)paramList[2];

            string successPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\AGReport\\";
            DataReader reader = new DataReader();
            string reportUrl = fileUrl;

            // Clears this sub-task's previous zip and CSV, as the int-keyed download does.
            File.Delete(successPath + task.ReportName + ".zip");
            File.Delete(successPath + task.ReportName + ".csv");

            // As above, flag holds the result of the last step tried, and a download or unzip
            // failure skips the merge.
            if (flag = DownloadFile(reportUrl, successPath + task.ReportName + ".zip"))
            {
                if (flag =this.UnZipFile(successPath + task.ReportName + ".zip"))
                {
                    CLLog.Debug("WriteDataToFile() -- " + task.AccNames + " -- Start  -- " + DateTime.Now.ToString());

                    string sourceCsv = successPath + task.ReportName + ".csv";
                    // Every Kudu job appends to the same combined file named after the parent
                    // task.
                    string fileName = path + agTask.ReportName + ".csv";
                    WriteDataToFile(sourceCsv, fileName, ref writer, ref isHeaderWritten);
                    CLLog.Debug("WriteDataToFile() -- " + task.AccNames + " -- End -- " + DateTime.Now.ToString());
                }
            }
            return flag;
        }
    }
}

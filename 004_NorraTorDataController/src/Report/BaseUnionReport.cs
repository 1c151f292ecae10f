/*
 * Downloads a report through the same stages as the daily variant: it creates jobs, polls each
 * until it is ready, and fetches the job's output. Each output is appended to one shared import
 * file, from which the report is then built. The difference is retrieval: each finished job's URL
 * points directly at a single zip whose CSV is named after the job's ReportName, with no index
 * file in between. The inherited writer, header flag, path and progress fields carry state across
 * jobs, and the writer is closed once polling ends.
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
using System.IO;
using NorraTor.DDL;
using Ionic.Zip;

namespace NorraTor.DataController.Report
{
    public class BaseUnionReport : ReportDownloadUtils, IAGReport
    {
        /// <summary>
        /// Same flow as the daily report, but each job yields one zip instead of an index of files.
        /// An exception is logged and the method returns false.
        /// </summary>
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            try
            {
                // Progress is set to 2 here and 5 after jobs are created, then advanced by
                // progressStep per downloaded job.
                SetDownloadProgress(agTask, dataSourceList, 2);
                bool result = DownLoadReportFile(agTask, dataSourceList, ref msg);
                if (!result)
                {
                    return false;
                }
                //将下载下来的文件根据数据模板获取报表
                AGReportDataController agReportDataController = new AGReportDataController();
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
            // Creation failures land in failDownloadTasks; any entry aborts before polling begins.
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
                List<int> loopedJobIdList = new List<int>();
                // Runs until every job is downloaded or a failure is recorded; pending jobs keep
                // it polling, with a 2 second pause after any pass that completed nothing.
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
                        // Skipping finished IDs keeps a job's CSV from being appended twice.
                        if (loopedJobIdList.Contains(jobId))
                        {
                            continue;
                        }
                        if (failDownloadTasks.Count > 0) //如果有失败的job则停止对未完成job的状态进行检查
                        {
                            break;
                        }
                        if (CheckJobStatus(jobId, jobDic[jobId], failDownloadTasks, ref msg))
                        {
                            ArrayList paramList = new ArrayList();
                            paramList.Add(jobId);
                            paramList.Add(jobDic[jobId]);
                            paramList.Add(agTask);
                            // A false result marks the job failed; the next failure check then
                            // ends this pass and the loop.
                            if (DownLoadReportFile(paramList))
                            {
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

            // Closed after polling, whether or not a job failed, so buffered lines reach the
            // import file before DownLoadReport continues.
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
        /// Fetches one job's output: the URL from GetAGReportUrl is saved as ReportName.zip in the
        /// data folder's AGReport subfolder, unpacked, and its ReportName.csv appended to the
        /// import file.
        /// </summary>
        private bool DownLoadReportFile(Object param)
        {
            bool result = true;
            ArrayList paramList = (ArrayList)param;

            int jobId = (int)paramList[0];
            AGReportDownloadTask jobTask = (AGReportDownloadTask)paramList[1];
            AGReportDownloadTask agTask = (AGReportDownloadTask)paramList[2];

            string tempPath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath;
            string zipPath = tempPath + "\\AGReport\\";

            DataReader dataReader = new DataReader();
            string zipFileDownLoadUrl = dataReader.GetAGReportUrl(jobId);
            // Deleting the previous zip and CSV first means the CSV read below can only come from
            // this job's archive; File.Delete does nothing for a missing file.
            File.Delete(zipPath + jobTask.ReportName + ".zip");
            File.Delete(zipPath + jobTask.ReportName + ".csv");
            // The assignment inside each test returns false at the first failing step, download or
            // unzip, with nothing appended.
            if (result = DownloadFile(zipFileDownLoadUrl, zipPath + jobTask.ReportName + ".zip"))
            {
                if (result = UnZipFile(zipPath + jobTask.ReportName + ".zip"))
                {
                    string csvFilePath = zipPath + jobTask.ReportName + ".csv";
                    string fileToImport = path + agTask.ReportName + ".csv";
                    // Writer and header flag are passed by ref so their state carries into the
                    // next job.
                    WriteDataToFile(csvFilePath, fileToImport, ref writer, ref isHeaderWritten);
                }
            }

            return result;
        }
    }
}

/*
 * Tasks enter the list through GetDTDataFromXml or AddReportTask, which sets them to wait and
 * saves; a download starts only when the task's name is queued with AddWaitDownloadTask and
 * DownloadReportThread is called. The thread dequeues names until the queue is empty, resolves
 * each against DataSourceList, downloads only tasks still in wait, then writes the status, time
 * and size and saves the list. The queue's lock guards both the queue and the thread start, and
 * the list's lock guards saving and lookup. Cancelling goes through a static flag shared with
 * BaseAGReportCommon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// The report download list of the client: the tasks (DataSourceList, kept in
    /// DataPath\AGReport\ReportTasks.xml), a queue of tasks waiting to download, and one background
    /// thread that downloads them one at a time through AGReportFactory by task type. A task's
    /// DownloadStatus goes wait → downloading → finished / fail; its file is
    /// BaiduReport\&lt;ReportName&gt;.csv beside the program.
    /// </summary>
    public class BaseAGReport
    {
        /// <summary>
        /// Names rather than tasks are queued; a name is resolved only when dequeued, so a task
        /// deleted in the meantime is skipped.
        /// </summary>
        private readonly Queue<string> waiting = new Queue<string>();
        private Thread downloadThread;
        /// <summary>
        /// Volatile because CloseThread sets it on another thread while the loop reads it on each
        /// pass.
        /// </summary>
        private volatile bool closing;

        public BindingList<AGReportDownloadTask> DataSourceList { get; set; }

        /// <summary>False stops the running download at its next check.</summary>
        public bool ContinueDownloadFlag
        {
            // The flag is static, so every BaseAGReport instance reads and clears the same one.
            get { return BaseAGReportCommon.ContinueDownloadFlag; }
            set { BaseAGReportCommon.ContinueDownloadFlag = value; }
        }

        public static string TaskFile
        {
            get { return Path.Combine(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath, "AGReport", "ReportTasks.xml"); }
        }

        public static string ReportFolder
        {
            get { return Path.Combine(Application.StartupPath, "BaiduReport"); }
        }

        private static XmlSerializer Serializer()
        {
            return new XmlSerializer(typeof(List<AGReportDownloadTask>), new[] { typeof(Column), typeof(TalneVan), typeof(NameValuePair) });
        }

        /// <summary>Loads the saved task list (an empty list when there is none).</summary>
        public void GetDTDataFromXml()
        {
            DataSourceList = new BindingList<AGReportDownloadTask>();
            // A missing file or a read error, which is only logged, leaves the new list empty,
            // because tasks are added only after the whole file has been deserialized.
            if (!File.Exists(TaskFile)) return;
            try
            {
                using (FileStream fs = File.OpenRead(TaskFile))
                {
                    List<AGReportDownloadTask> tasks = (List<AGReportDownloadTask>)Serializer().Deserialize(fs);
                    foreach (AGReportDownloadTask task in tasks)
                    {
                        // A download cut off by closing the client did not finish.
                        if (task.DownloadStatus == "downloading" || task.DownloadStatus == "waitserverbuilt")
                            task.DownloadStatus = "fail";
                        DataSourceList.Add(task);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetDTDataFromXml()", ex);
            }
        }

        public void SaveDTDataToXml()
        {
            if (DataSourceList == null) return;
            // Creates the AGReport folder first, because File.Create fails when the directory is
            // absent.
            Directory.CreateDirectory(Path.GetDirectoryName(TaskFile));
            // The lock keeps Find on the download thread from walking the list while it is copied;
            // the copy is what gets serialized.
            lock (DataSourceList)
            {
                using (FileStream fs = File.Create(TaskFile))
                    Serializer().Serialize(fs, new List<AGReportDownloadTask>(DataSourceList));
            }
        }

        public void AddReportTask(AGReportDownloadTask task)
        {
            if (DataSourceList == null) DataSourceList = new BindingList<AGReportDownloadTask>();
            task.DownloadStatus = "wait";
            task.DownloadProgress = "0";
            task.DownloadTimeConsum = "00:00:00";
            // A report type that maps to nothing leaves TaskType at 0.
            if (task.TaskType == 0) task.TaskType = TaskTypeOf(task);
            DataSourceList.Add(task);
            SaveDTDataToXml();
        }

        /// <summary>
        /// The report (AGReportFactory's type) of a task from the new-task form's report type: the
        /// keyword daily cost report is the revenue report, the network report by day its daily form.
        /// </summary>
        private static int TaskTypeOf(AGReportDownloadTask task)
        {
            switch (task.ReportType)
            {
                // Example: costReport with grain "14" and Daily gives 1; grain "14" with any other
                // statement type, or any other grain, gives 2.
                case "costReport": return task.ReportGrain == "14" && task.StatementType == StatementType.Daily ? 1 : 2;
                case "adReport":
                case "optimizeGroupReport": return 3;
                case "transDetailReport": return 4;
                case "baiduSearchReport": return 5;
                case "qihooSearchReport": return 8;
                case "nmsReport": return task.StatementType == StatementType.Daily ? 7 : 6;
            }
            return 0;
        }

        public void DelReportTask(AGReportDownloadTask task)
        {
            // Removes the task only from memory; the XML keeps it until the next save, and a
            // queued name for it is skipped when dequeued.
            if (DataSourceList != null) DataSourceList.Remove(task);
        }

        public void DelFinishedFile(string reportName)
        {
            File.Delete(Path.Combine(ReportFolder, reportName + ".csv"));
        }

        public void RefreshDataSource()
        {
            if (DataSourceList != null) DataSourceList.ResetBindings();
        }

        public void AddWaitDownloadTask(string reportName)
        {
            lock (waiting)
            {
                // A name already waiting is not queued twice, but a name that has been dequeued
                // can be queued again.
                if (!waiting.Contains(reportName)) waiting.Enqueue(reportName);
            }
        }

        /// <summary>Starts the download thread unless it is running.</summary>
        public void DownloadReportThread()
        {
            lock (waiting)
            {
                if (downloadThread != null && downloadThread.IsAlive) return;
                // Clears a stop left by an earlier CloseThread; without this the new thread would
                // exit at once.
                closing = false;
                downloadThread = new Thread(DownloadWaitingTasks) { IsBackground = true, Name = "AGReportDownload" };
                downloadThread.Start();
            }
        }

        /// <summary>Stops after the current step of the running download.</summary>
        public void CloseThread()
        {
            closing = true;
            ContinueDownloadFlag = false;
            // Waits at most five seconds and never joins from the download thread itself, which
            // would block forever.
            if (downloadThread != null && downloadThread.IsAlive && downloadThread != Thread.CurrentThread)
                downloadThread.Join(5000);
        }

        /// <summary>Waits for the download thread to empty the queue.</summary>
        public bool WaitForDownloads(int millisecondsTimeout)
        {
            Thread t = downloadThread;
            // True when no thread was ever started or it ended within the timeout; the thread ends
            // when the queue is empty or closing is set.
            return t == null || t.Join(millisecondsTimeout);
        }

        private void DownloadWaitingTasks()
        {
            while (!closing)
            {
                string name;
                lock (waiting)
                {
                    // Once this returns, a name added later needs another DownloadReportThread
                    // call to be downloaded.
                    if (waiting.Count == 0) return;
                    name = waiting.Dequeue();
                }
                AGReportDownloadTask task = Find(name);
                // Skips names with no task, and tasks that have left wait, such as ones already
                // finished.
                if (task == null || task.DownloadStatus != "wait") continue;
                DownloadOne(task);
                // Saving after each task keeps finished statuses if the client closes between
                // downloads.
                SaveDTDataToXml();
            }
        }

        private AGReportDownloadTask Find(string reportName)
        {
            if (DataSourceList == null) return null;
            lock (DataSourceList)
            {
                foreach (AGReportDownloadTask t in DataSourceList)
                    if (t.ReportName != null && t.ReportName.Trim() == reportName.Trim()) return t;
            }
            return null;
        }

        private void DownloadOne(AGReportDownloadTask task)
        {
            Stopwatch watch = Stopwatch.StartNew();
            string msg = string.Empty;
            bool ok = false;
            task.DownloadStatus = "downloading";
            task.ErrorMsg = string.Empty;
            // Set back to true for each task, so a cancel affects only the task that was running
            // when the flag was cleared.
            ContinueDownloadFlag = true;
            try
            {
                IAGReport report = AGReportFactory.GetInstance().CreateAGReport(task.TaskType);
                if (report == null)
                    msg = "不支持的报表类型：" + task.TaskType;
                else
                    ok = report.DownLoadReport(task, DataSourceList, ref msg);
            }
            catch (Exception ex)
            {
                CLLog.Error("DownloadOne() " + task.ReportName, ex);
                msg = ex.Message;
            }
            watch.Stop();
            string file = Path.Combine(ReportFolder, task.ReportName + ".csv");
            // A cleared flag turns a failure into canceldownload and keeps ErrorMsg empty; a
            // download that succeeds despite the cancel still counts as finished.
            if (!ContinueDownloadFlag && !ok)
            {
                task.DownloadStatus = "canceldownload";
            }
            else
            {
                task.DownloadStatus = ok ? "finished" : "fail";
                task.ErrorMsg = ok ? string.Empty : msg;
            }
            // On failure, whatever progress the report left is kept.
            task.DownloadProgress = ok ? "100" : task.DownloadProgress;
            task.DownloadTimeConsum = watch.Elapsed.ToString(@"hh\:mm\:ss");
            task.FinishedTime = DateTime.Now.ToString();
            // Whole KB rounded down, but at least 1 when the file exists: 500 bytes shows 1KB,
            // 3000 bytes 2KB; a failed task shows 0KB.
            task.FileSize = ok && File.Exists(file) ? Math.Max(1, new FileInfo(file).Length / 1024) + "KB" : "0KB";
            RefreshDataSource();
        }
    }
}

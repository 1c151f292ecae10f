/*
 * Support routines for downloading reports and caching them locally in SQLite. Per-account jobs
 * are submitted through DataReader and polled for status, and the result file is fetched, unpacked
 * and merged into one GB2312 tab-separated file, or parsed into a DataTable. Local state lives in
 * the TrackingREVDownLoadInfo table, keyed by a ckey of the form accid_yyyyMMdd_device, and in
 * month-suffixed TrackingREVReport_yyyyMM and TrackingLevelInfo_yyyyMM tables. Which account-days
 * to fetch is decided by comparing local rows with server update times. The ForKudu variants form
 * a parallel path with string job ids, blocking status polling and renamed source columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using System.Windows.Forms;

using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Common.Config;
using NorraTor.DDL;
using NorraTor.Controls;
using NorraTor.RENTETIX;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// 报表下载工具类
    /// </summary>
    public class ReportDownloadUtils
    {
        /// <summary>
        /// 报表文件保存路径
        /// </summary>
        protected string path = Application.StartupPath + "\\BaiduReport\\";
        /// <summary>
        /// 报表文件写入管理
        /// </summary>
        protected TextWriter writer = null;

        /// <summary>
        /// 进度条递增值
        /// </summary>
        protected int progressStep = 0;

        /// <summary>
        /// 进度条步长
        /// </summary>
        protected int downloadProgress = 5;

        /// <summary>
        /// Has the same role as the ref flag taken by WriteDataToFile: while false, the next merge
        /// call writes the header line before appending data rows.
        /// </summary>
        protected bool isHeaderWritten = false;

        /// <summary>
        /// The fixed tables of the report database are ensured here, so every later method can
        /// assume they exist. This includes TrackingREVDownLoadInfo, which the methods below query
        /// without creating it.
        /// </summary>
        public ReportDownloadUtils()
        {
            LocalDBSchema.EnsureFixedTables(Const.DB_AGREPORTDATA);
        }

        /// <summary>
        /// SQL templates for the monthly tables and their indexes, loaded from configuration by
        /// getCreateTableSql. They stay null until CreateDataTable triggers that load, and
        /// BuildDateTable formats them with the month-suffixed table name.
        /// </summary>
        private string sqlREVReport = null;
        private List<AGDB> sqlREVReportIndex = null;
        private string sqlLevelInfo = null;
        private List<AGDB> sqlLevelInfoIndex = null;

        #region Work Method

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        protected bool UnZipFile(string filePath)
        {
            // The output name is the archive's base name plus ".csv" in the same folder, so
            // "report.zip" unpacks to "report.csv" beside it.
            bool isSuc = true;
            try
            {
                isSuc = UnPackFile(filePath, Path.GetFileNameWithoutExtension(filePath) + ".csv");
                // The archive is deleted only when unpacking succeeded; otherwise it is kept and
                // this method returns false.
                if (isSuc)
                    File.Delete(filePath);
                else
                    CLLog.Error("执行UnZipFile()时解压失败，压缩包为：" + filePath);
            }
            catch (Exception ex)
            {
                // An exception from the delete or from the unpack helpers' setup is logged here,
                // and the method reports failure.
                isSuc = false;
                CLLog.Error("执行UnZipFile()时发生错误，压缩包为：" + filePath + "，错误原因为：", ex);
            }
            return isSuc;
        }

        /// <summary>
        /// Both helpers write the unpacked content to fileName inside the archive's own directory
        /// and swallow their own exceptions, returning false instead.
        /// </summary>
        private static bool UnPackFile(string filePath, string fileName)
        {
            // The file type is detected by its first four bytes, zip local header or gzip header;
            // a file matching neither is not unpacked and yields false.
            if (IOHelper.CheckSignature(filePath, 4, "50-4B-03-04"))
                return UnZipFile(filePath, fileName); // format 1
            else if (IOHelper.CheckSignature(filePath, 4, "1F-8B-08-00"))
                return UnGZipFile(filePath, fileName); // format 2
            return false;
        }

        /// <summary>
        /// 解压zip文件
        /// </summary>
        /// <param name="zipfileName"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static bool UnZipFile(string zipfileName, string fileName)
        {
            // Each entry found in the archive is streamed into a file named by fileName in the
            // archive's directory, using 2048-byte reads until Read returns zero.
            try
            {
                //打开压缩文件
                ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipfileName));

                // GetNextEntry positions the stream at the next entry's data. Reading then returns
                // only that entry's bytes, and returns 0 at the entry's end, which ends the inner
                // loop.
                while (zipStream.GetNextEntry() != null)
                {
                    string directoryName = Path.GetDirectoryName(zipfileName);

                    // Path.GetDirectoryName returns null for a root path, and then nothing is
                    // extracted.
                    if (directoryName == null)
                        return false;

                    // Forward slashes become backslashes and a trailing separator is ensured, so
                    // the output path is joined with backslashes.
                    directoryName = directoryName.Replace("/", "\\");

                    if (!directoryName.EndsWith("\\"))
                        directoryName += "\\";

                    if (!Directory.Exists(directoryName))
                        Directory.CreateDirectory(directoryName);

                    //创建解压出来的文件
                    FileStream fs = File.Create(directoryName + "\\" + fileName);

                    //解压出来的文件的大小
                    byte[] data = new byte[2048];

                    //不使用解压密码
                    zipStream.Password = string.Empty;

                    while (true)
                    {
                        int uncompressedSize = zipStream.Read(data, 0, data.Length);
                        
                        //写入数据
                        if (uncompressedSize > 0)
                            fs.Write(data, 0, uncompressedSize);
                        else
                            break;
                    }

                    //关闭正在解压的文件
                    fs.Close();
                }

                //关闭全压缩包
                zipStream.Close();

                // Reached after all entries have been written. An archive with no entries also
                // returns true, but no output file is created.
                return true;
            }
            catch (Exception ex)
            {
                //运行异常是返回false
                return false;
            }
        }

        /// <summary>
        /// Single-stream counterpart of the zip routine: the whole gzip stream is decompressed into
        /// one file.
        /// </summary>
        private static bool UnGZipFile(string gzipfileName, string fileName)
        {
            try
            {

                // A missing source file returns false before any output file is created.
                if (!File.Exists(gzipfileName)) 
                    return false;

                // 解压缩后的目录
                string directoryName = Path.GetDirectoryName(gzipfileName);

                if (directoryName == null)
                    return false;

                // Same directory normalisation as the zip routine, so both formats write beside
                // the source file.
                directoryName = directoryName.Replace("/", "\\");

                if (!directoryName.EndsWith("\\"))
                    directoryName += "\\";

                if (!Directory.Exists(directoryName))
                    Directory.CreateDirectory(directoryName);

                // 构建解压缩文件
                FileStream fsDecompressedFile = File.Create(string.Format("{0}//{1}", directoryName, fileName));

                // 构建压缩文件
                var objDecompressedStream = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(File.OpenRead(gzipfileName));

                // Copies in 2048-byte blocks until Read returns 0, which marks the end of the
                // decompressed stream.
                byte[] data = new byte[2048];
                // 写入文件
                while (true)
                {
                    int uncompressedSize = objDecompressedStream.Read(data, 0, data.Length);
                        
                    //写入数据
                    if (uncompressedSize > 0)
                        fsDecompressedFile.Write(data, 0, uncompressedSize);
                    else
                        break;
                }
                //关闭正在解压缩的文件
                objDecompressedStream.Close();
                //关闭解压后的文件
                fsDecompressedFile.Close();

                // Both streams are closed before success is reported, so the caller may then
                // delete the gzip file.
                return true;
            }
            catch (Exception ex)
            {
                // Any I/O or decompression exception is swallowed here, and the caller receives
                // only false.
                return false;
            }
        }

        /// <summary>
        /// 接受百度返回的tsv文件流，保存到本地
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected bool DownloadFile(string url, string fileName)
        {
            // Returns true only when at least one byte arrived. An empty body leaves an empty file
            // at fileName and returns false.
            bool isSuc = true;
            try
            {
                // The request goes to the given URL with default settings. GetResponse throws for
                // HTTP error statuses, and that exception lands in the catch below.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse rep = (HttpWebResponse)req.GetResponse();
                Stream stream = rep.GetResponseStream();
                // FileMode.Create truncates any existing file of the same name, so a repeated
                // download replaces the old content.
                Stream stream_write = new FileStream(fileName, FileMode.Create);
                byte[] data = new byte[1024];
                // The first read is done separately so that an empty response can be told apart
                // from a non-empty one before the copy loop starts.
                int bufflen = stream.Read(data, 0, data.Length);
                if (bufflen > 0)
                {
                    // Each chunk of up to 1024 bytes is written as read, until Read returns 0 at
                    // the end of the response.
                    while (bufflen > 0)
                    {
                        stream_write.Write(data, 0, bufflen);
                        bufflen = stream.Read(data, 0, data.Length);
                    }
                }
                else
                {
                    isSuc = false;
                }
                stream_write.Close();
                stream.Close();
                rep.Close();
                // Abort is called after the response is closed, releasing the request's connection
                // resources.
                req.Abort();
            }
            catch (Exception ex)
            {
                // A failed request, write or stream is logged with both the file name and the URL,
                // and reported as false.
                isSuc = false;
                CLLog.Error("执行DownloadFile()时发生错误，文件名称为：" + fileName + "，下载URL为" + url + "，错误原因为：", ex);
            }
            return isSuc;
        }

        /// <summary>
        /// 克隆一个新的报表下载任务
        /// </summary>
        /// <param name="task"></param>
        /// <param name="accInfo"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        protected AGReportDownloadTask CloneReportTask(AGReportDownloadTask task, TalneVan accInfo, DateTime startDate, DateTime endDate)
        {
            // The job name is built as userID_accname_start_end with yyyyMMdd dates, so each
            // account and date range gets its own name.
            string newReportName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + accInfo.Accname + "_" + startDate.ToString("yyyyMMdd") + "_" + endDate.ToString("yyyyMMdd");

            // The clone carries exactly one account and the given dates. Every other field comes
            // from the source task, which lets one multi-account task be split into one job per
            // account.
            AGReportDownloadTask newTask = new AGReportDownloadTask
            {
                AccountList = new List<TalneVan> { accInfo },
                ReportName = newReportName,
                ReportType = task.ReportType,
                ReportGrain = task.ReportGrain,
                StatementType = task.StatementType,
                StartDate = startDate,
                EndDate = endDate,
                MailBoxName = task.MailBoxName,
                NewBuiltDate = task.NewBuiltDate,
                DownloadStatus = task.DownloadStatus,
                DownloadTimeConsum = task.DownloadTimeConsum,
                IsTemplate = task.IsTemplate,
                SelectedDataItems = task.SelectedDataItems,
                HaveRouteData = task.HaveRouteData,
                Device = task.Device,
                NoCache = task.NoCache
            };

            // The source task is not modified.
            return newTask;
        }

        /// <summary>
        /// 克隆一个新的报表下载任务
        /// </summary>
        /// <param name="task"></param>
        /// <param name="accInfo"></param>
        /// <returns></returns>
        protected AGReportDownloadTask CloneReportTaskForKudu(AGReportDownloadTask task, TalneVan accInfo)
        {
            // Same naming scheme as CloneReportTask, but it always uses the source task's own
            // start and end dates instead of a caller-chosen range.
            string newReportName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + accInfo.Accname + "_" + task.StartDate.ToString("yyyyMMdd") + "_" + task.EndDate.ToString("yyyyMMdd");

            // The only difference from CloneReportTask is that the dates are copied from the task
            // rather than passed in.
            AGReportDownloadTask newTask = new AGReportDownloadTask
            {
                AccountList = new List<TalneVan> { accInfo },
                ReportName = newReportName,
                ReportType = task.ReportType,
                ReportGrain = task.ReportGrain,
                StatementType = task.StatementType,
                StartDate = task.StartDate,
                EndDate = task.EndDate,
                MailBoxName = task.MailBoxName,
                NewBuiltDate = task.NewBuiltDate,
                DownloadStatus = task.DownloadStatus,
                DownloadTimeConsum = task.DownloadTimeConsum,
                IsTemplate = task.IsTemplate,
                SelectedDataItems = task.SelectedDataItems,
                HaveRouteData = task.HaveRouteData,
                Device = task.Device,
                NoCache = task.NoCache
            };

            // The Kudu submit path uses this clone, so every Kudu job covers the full task date
            // range for a single account.
            return newTask;
        }

        /// <summary>
        /// 检查任务状态，判断是否下载完成，如果否，将任务放到失败任务列表中
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="job"></param>
        /// <param name="failTaskList"></param>
        /// <returns></returns>
        protected bool CheckJobStatus(int jobId, AGReportDownloadTask job, List<AGReportDownloadTask> failTaskList, ref string msg)
        {
            // Only Complete returns true. Fail and ReportNotExist add the job to failTaskList and
            // set msg. Any other status returns false with neither touched, so the caller may
            // check again later.
            bool isComplete = false;
            DataReader dr = new DataReader();

            // One status query per call. This method does not wait, unlike the Kudu variant.
            AGReportDownloadStatus jobStatus = dr.GetAGReportDownloadTaskStatus(jobId);
            CLLog.Info("CheckJobStatus() -- " + job.AccNames + " -- " + jobId + " -- " + jobStatus.StatusCode + " -- " + (jobStatus.Error == null ? string.Empty : jobStatus.Error) + " -- End -- ");

            // The error text is compared upper-cased, so "time_out", "TIME_OUT" and "Time_Out" all
            // give the timeout message. Any other error, or none, gives the generic failure
            // message.
            if (jobStatus.StatusCode == DownLoadStatus.Fail)
            {
                failTaskList.Add(job);
                if (jobStatus.Error != null && jobStatus.Error.ToUpper() == "time_out".ToUpper())
                {
                    msg = "下载失败原因：服务器下载超时";
                }
                else
                {
                    msg = "下载失败原因：服务器下载失败";
                }
            }
            else if (jobStatus.StatusCode == DownLoadStatus.ReportNotExist)
            {
                failTaskList.Add(job);
                msg = "下载失败原因：没有此报表记录";
            }
            else if (jobStatus.StatusCode == DownLoadStatus.Complete)
                isComplete = true;
            // Because msg is passed by ref, a message from an earlier failed check stays when this
            // check returns false for a status that is still in progress.
            return isComplete;
        }

        /// <summary>
        /// 检查任务状态，判断是否下载完成，如果否，将任务放到失败任务列表中
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="job"></param>
        /// <param name="failTaskList"></param>
        /// <returns></returns>
        protected bool CheckJobStatusForKudu(string jobId, AGReportDownloadTask job, List<AGReportDownloadTask> failTaskList, ref string msg, out string fileUrl)
        {
            // Returns true only for Complete. fileUrl carries whatever the last status query
            // returned, so callers should read it only when the result is true.
            bool isComplete = false;
            DataReader dr = new DataReader();

            // This first query assigns the out parameter, so fileUrl is set even if no polling
            // follows.
            AGReportDownloadStatus jobStatus = dr.GetAGReportDownloadTaskStatusForKudu(jobId, out fileUrl);

            var jStatus = jobStatus.StatusCode;
            // This loop blocks the calling thread, querying every 2 seconds for as long as the
            // server reports Waiting. It has no retry limit and no timeout of its own.
            while (jStatus == DownLoadStatus.Waiting)
            {
                Thread.Sleep(2000);
                jobStatus = dr.GetAGReportDownloadTaskStatusForKudu(jobId, out fileUrl);
                jStatus = jobStatus.StatusCode;
            }

            // The status is logged only once it is no longer Waiting.
            CLLog.Info("CheckJobStatus() -- " + job.AccNames + " -- " + jobId + " -- " + jobStatus.StatusCode + " -- " + (jobStatus.Error == null ? string.Empty : jobStatus.Error) + " -- End -- ");

            // After waiting ends, failures are classified exactly as in CheckJobStatus: a timeout
            // error text, another failure, or a missing report.
            if (jobStatus.StatusCode == DownLoadStatus.Fail)
            {
                failTaskList.Add(job);
                if (jobStatus.Error != null && jobStatus.Error.ToUpper() == "time_out".ToUpper())
                {
                    msg = "下载失败原因：服务器下载超时";
                }
                else
                {
                    msg = "下载失败原因：服务器下载失败";
                }
            }
            else if (jobStatus.StatusCode == DownLoadStatus.ReportNotExist)
            {
                // As with Fail, the job goes into failTaskList. That list also makes the submit
                // methods stop issuing further jobs.
                failTaskList.Add(job);
                msg = "下载失败原因：没有此报表记录";
            } 
            else if (jobStatus.StatusCode == DownLoadStatus.Complete)
                isComplete = true;
            // Any status other than Waiting, Fail, ReportNotExist or Complete returns false
            // without adding the job to the failure list.
            return isComplete;
        }

        /// <summary>
        /// 设置下载进度
        /// </summary>
        /// <param name="task"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="value"></param>
        protected void SetDownloadProgress(AGReportDownloadTask task, BindingList<AGReportDownloadTask> dataSourceList, int value)
        {
            // Progress is capped at 90, so this method never shows a task as finished. Values such
            // as 95 or 120 both display as "90".
            if (value > 90)
            {
                value = 90;
            }
            // The value is stored as a string on the task. ResetBindings then makes every control
            // bound to the list refresh its display.
            task.DownloadProgress = value.ToString();
            dataSourceList.ResetBindings();
        }

        /// <summary>
        /// 获取进度条步长
        /// </summary>
        /// <param name="historyInfoDic"></param>
        /// <param name="jobsDic"></param>
        /// <returns></returns>
        protected int GetProgressStep<T>(Dictionary<string, List<string>> historyInfoDic, Dictionary<T, AGReportDownloadTask> jobsDic)
        {
            // One step is counted per submitted job plus one per history ckey. 85 is then split
            // evenly by integer division, and a step of at least 1 is returned.
            int maxValue = jobsDic.Keys.Count;
            foreach (string key in historyInfoDic.Keys)
            {
                maxValue += historyInfoDic[key].Count;
            }
            // Worked numbers: 10 jobs and 7 history ckeys give 85 / 17 = 5. 100 items give 0,
            // which is raised to 1. No items at all also give 1.
            return Math.Max(1, maxValue == 0 ? 0 : 85 / maxValue);
        }

        /// <summary>
        /// 获取进度条步长
        /// </summary>
        /// <param name="jobsDic"></param>
        /// <returns></returns>
        protected int GetProgressStep(Dictionary<int, AGReportDownloadTask> jobsDic)
        {
            // With 4 jobs the step is 85 / 4 = 21. With more than 85 jobs the division yields 0
            // and the result is raised to 1.
            int maxValue = jobsDic.Keys.Count;
            return Math.Max(1, maxValue == 0 ? 0 : 85 / maxValue);
        }

        /// <summary>
        /// 获取进度条步长 for kudu
        /// </summary>
        /// <param name="jobsDic"></param>
        /// <returns></returns>
        protected int GetProgressStepForKudu(Dictionary<string, AGReportDownloadTask> jobsDic)
        {
            // Same rule for string-keyed job maps: an empty map gives 1, and 17 jobs give 85 / 17
            // = 5.
            int maxValue = jobsDic.Keys.Count;
            return Math.Max(1, maxValue == 0 ? 0 : 85 / maxValue);
        }

        /// <summary>
        /// 写报表文件头
        /// </summary>
        /// <param name="readFileName">下载的文件路径+文件名</param>
        /// <param name="writeFileName">实际写入的文件路径+文件名</param>
        /// <returns></returns>
        protected bool WriteFileheader(string readFileName, string writeFileName)
        {
            // Returns true only when the source's first line is non-empty. An empty source, or one
            // starting with a blank line, leaves no target file, because any old target is deleted
            // first.
            bool isSuc = false;
            // 如果目标文件存在，则删除
            if (File.Exists(writeFileName))
            {
                // Deleting first guarantees the target begins with just this header, so data from
                // an earlier merge cannot remain in front of it.
                File.Delete(writeFileName);
            }
            //首先打开下载的文件，读写文件头
            using (TextReader reader = new StreamReader(readFileName, Encoding.GetEncoding("GB2312")))
            {
                // 读取文件头
                string strHeader = reader.ReadLine();
                // Only the first line is read. It is written as the whole content of the new
                // target file, and the data rows are appended later by WriteDataToFile.
                if (!string.IsNullOrEmpty(strHeader))
                {
                    // 使用GB2312编码，确保中文字符的显示正常
                    TextWriter writer = new StreamWriter(writeFileName, false, Encoding.GetEncoding("GB2312"));
                    // 写报表文件表头
                    writer.WriteLine(strHeader);
                    // 刷新缓冲区，写入文件头
                    writer.Flush();
                    // The writer is closed here so that WriteDataToFile can reopen the same file
                    // in append mode.
                    writer.Close();
                    writer.Dispose();

                    // Success is set only after the header is flushed and the file is closed.
                    isSuc = true;
                }
            }
            return isSuc;
        }

        /// <summary>
        /// Merges several downloaded files into one. The first successful call writes the source
        /// header and opens an append writer into the ref parameter. Each call, the first included,
        /// then appends its source's lines minus that source's own first line. The caller owns the
        /// writer and must close it after the last file.
        /// </summary>
        protected void WriteDataToFile(string readFileName, string writeFileName, ref TextWriter writer, ref bool isHeaderWritten)
        {
            // Every exception is caught and only logged, so the caller cannot tell whether this
            // file's rows were appended.
            try
            {
                // 如果已经写入文件头，则跳过
                if (!isHeaderWritten)
                {
                    // The assignment inside the condition records the header outcome in the
                    // caller's flag. On failure it stays false, so the next call tries again using
                    // the next source's header.
                    if (isHeaderWritten = WriteFileheader(readFileName, writeFileName))
                    {
                        // 以追加方式打开写入的文件
                        writer = new StreamWriter(writeFileName, true, Encoding.GetEncoding("GB2312"));
                    }
                    else
                    {
                        CLLog.Error("在执行WriteFileheader()时出现错误，源文件为：" + readFileName);
                    }
                }

                // When the header could not be written, this source's data is skipped entirely
                // rather than appended to a file without a header.
                if (isHeaderWritten)
                {
                    // index counts only the first line. The first pass moves it from 0 to 1
                    // without writing, and each later line is written because index is then
                    // non-zero.
                    int index = 0;
                    string curLine = null;
                    // 装载下载的报表
                    using (TextReader reader = new StreamReader(readFileName, Encoding.GetEncoding("GB2312")))
                    {
                        // 添加不包含文件头行的文件
                        while ((curLine = reader.ReadLine()) != null)
                        {
                            // 跳过文件表头
                            if (index != 0)
                            {
                                // Lines are copied unchanged, so the merged file keeps the
                                // source's tab layout and GB2312 text.
                                writer.WriteLine(curLine);
                                continue;
                            }

                            index++;
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Logged with the full exception. Lines already written before the failure stay in
                // the merged file.
                NorraTor.Function.CLLog.Error("WriteDataToFile() : ", ex);
            } 
        }

        /// <summary>
        /// 向服务器checkDB.php通过addDownload方式提交报表下载任务
        /// </summary>
        /// <param name="agTask"></param>
        /// <param name="accInfo"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="failTaskList"></param>
        /// <returns>返回服务器返回的jobID</returns>
        protected int SubmitReportTaskToServer(AGReportDownloadTask agTask, TalneVan accInfo, DateTime startDate, DateTime endDate, List<AGReportDownloadTask> failTaskList, ref AGReportDownloadTask jobTask, ref string msg)
        {
            // Once any job has failed, every later call returns -1 without contacting the server.
            // In GetAllJobId this skips all remaining accounts after the first failure.
            if (failTaskList.Count > 0) // 若之前有报表不成功，不再继续下载报表
                return -1;

            // jobTask is replaced by the clone even when the server then rejects it, so the caller
            // can identify the job that failed.
            jobTask = CloneReportTask(agTask, accInfo, startDate, endDate);
            DataReader dr = new DataReader();
            int ret = -1;
            // The server returns a job id, and only values above zero count as accepted. 0 and
            // negative values both mark the clone as failed, with the connection-error message.
            ret = dr.AddAGReportDownloadTask(jobTask);
            if (ret <= 0)
            {
                failTaskList.Add(jobTask);
                msg = "下载失败原因：服务器连接错误";
            }
            // Callers must treat any value of 0 or below as no job.
            return ret;
        }

        /// <summary>
        /// 向服务器checkDB.php通过addDownload方式提交报表下载任务 
        /// </summary>
        /// <param name="agTask"></param>
        /// <param name="accInfo"></param>
        /// <param name="failTaskList"></param>
        /// <param name="jobTask"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected string SubmitReportTaskToServerForKudu(AGReportDownloadTask agTask, TalneVan accInfo, List<AGReportDownloadTask> failTaskList, ref AGReportDownloadTask jobTask, ref string msg)
        {
            // Returns "" without a server call once failTaskList holds any job. For an accepted
            // job the id is a non-empty string.
            if (failTaskList.Count > 0) // 若之前有报表不成功，不再继续下载报表
                return "";

            // The clone uses the task's own full date range for the one account.
            jobTask = CloneReportTaskForKudu(agTask, accInfo);
            DataReader dr = new DataReader();
            string ret = "";
            // An empty or null id means the server did not accept the job. The clone is then
            // recorded as failed, with the connection-error message.
            ret = dr.AddAGReportDownloadTaskForKudu(jobTask);
            if (string.IsNullOrEmpty(ret))
            {
                failTaskList.Add(jobTask);
                msg = "下载失败原因：服务器连接错误";
            }
            return ret;
        }

        /// <summary>
        /// Same steps as SubmitReportTaskToServerForKudu: stop if anything already failed, clone
        /// for one account, submit, and record an empty id as a failure.
        /// </summary>
        protected string SubmitReportTaskToServerForKudu2(AGReportDownloadTask agTask, TalneVan accInfo, List<AGReportDownloadTask> failTaskList, ref AGReportDownloadTask jobTask, ref string msg)
        {
            // An empty string is the no-job result, as in the other Kudu submit method.
            if (failTaskList.Count > 0) // 若之前有报表不成功，不再继续下载报表
                return "";
            jobTask = CloneReportTaskForKudu(agTask, accInfo);
            DataReader dr = new DataReader();
            string ret = "";
            // The id string comes straight from the server call and is returned unchanged.
            ret = dr.AddAGReportDownloadTaskForKudu(jobTask);
            if (string.IsNullOrEmpty(ret))
            {
                failTaskList.Add(jobTask);
                msg = "下载失败原因：服务器连接错误";
            }
            // Callers check the result with string.IsNullOrEmpty, not a numeric test.
            return ret;
        }

        /// <summary>
        /// 遍历所有ACC向服务器提交报表下载任务
        /// </summary>
        /// <param name="agTask"></param>
        /// <param name="failJobList"></param>
        /// <returns></returns>
        protected Dictionary<int, AGReportDownloadTask> GetAllJobId(AGReportDownloadTask agTask, List<AGReportDownloadTask> failJobList, ref string msg)
        {
            // Returns null for a null task. Otherwise a map, possibly empty, from accepted job id
            // to the single-account clone submitted for it.
            if (agTask == null)
                return null;

            Dictionary<int, AGReportDownloadTask> jobsDic = new Dictionary<int, AGReportDownloadTask>();

            int jobId = -1;
            AGReportDownloadTask jobTask = null;
            // Accounts are submitted in list order over the task's full date range. After the
            // first rejection the remaining accounts are not submitted, because the submit method
            // sees a non-empty failure list.
            foreach (TalneVan agAccInfo in agTask.AccountList)
            {
                jobId = SubmitReportTaskToServer(agTask, agAccInfo, agTask.StartDate, agTask.EndDate, failJobList, ref jobTask, ref msg);
                // A duplicate job id keeps the first account's clone, and the later clone is
                // dropped from the map.
                if (jobId > 0 && !jobsDic.ContainsKey(jobId))
                {
                    jobsDic.Add(jobId, jobTask);
                }
            }
            return jobsDic;
        }

        /// <summary>
        /// 遍历所有ACC向服务器提交报表下载任务
        /// </summary>
        /// <param name="agTask"></param>
        /// <param name="failJobList"></param>
        /// <returns></returns>
        protected Dictionary<string, AGReportDownloadTask> GetAllJobIdForKudu(AGReportDownloadTask agTask, List<AGReportDownloadTask> failJobList, ref string msg)
        {
            // Kudu counterpart of GetAllJobId with string ids. Null task gives null, and the
            // result may be empty when every submission was rejected.
            if (agTask == null)
                return null;

            Dictionary<string, AGReportDownloadTask> jobsDic = new Dictionary<string, AGReportDownloadTask>();

            string jobId = "";
            AGReportDownloadTask jobTask = null;

            foreach (TalneVan agAccInfo in agTask.AccountList)
            {
                // The same short-circuit applies: once failJobList has an entry, later accounts
                // get "" and are not added.
                jobId = SubmitReportTaskToServerForKudu(agTask, agAccInfo, failJobList, ref jobTask, ref msg);
                // Ids that are empty are left out, and a repeated id keeps the clone first stored
                // under it.
                if (!string.IsNullOrEmpty(jobId) && !jobsDic.ContainsKey(jobId))
                {
                    jobsDic.Add(jobId, jobTask);
                }
            }

            // The keys of this map are what CheckJobStatusForKudu polls, and what
            // GetProgressStepForKudu divides by.
            return jobsDic;
        }

        /// <summary>
        /// 从文件中，获取收到的下载信息
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected List<AGDownLoadInfo> GetDownloadInfoFromFile(string fileName)
        {
            // A missing file returns null. A file with only a header line returns an empty list.
            if (!File.Exists(fileName))
                return null;

            string[] arrHeaders;
            string line = null;
            int count = 0;
            // The columns are looked up by name, so their order in the file does not matter.
            // Columns that are missing leave the matching fields of AGDownLoadInfo at their
            // defaults.
            int index = -1;//值的下标
            int cid = -1;
            int accid = -1;
            int headerCount = 0;
            DateTime dateTime = DateTime.MinValue;
            DateTime updateTime = DateTime.MinValue;

            Dictionary<string, int> headerIndexMap = null;
            List<AGDownLoadInfo> lstReportInfo = new List<AGDownLoadInfo>();

            using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
            {
                while ((line = sr.ReadLine()) != null)
                {
                    // Each line is split on tabs. The first line becomes the header map, and every
                    // later line becomes one AGDownLoadInfo.
                    arrHeaders = line.Split('\t');
                    
                    // 处理Header
                    if (count == 0)
                    {
                        // Header names are trimmed and lower-cased, so "CID", " cid " and "Cid"
                        // all match the "cid" lookup below.
                        headerIndexMap = BuildHeaderIndexMap(arrHeaders);
                        headerCount = arrHeaders.Length;

                        count++;
                    }
                    else
                    {
                        // 调整Header和实际值的数量一致
                        arrHeaders = FormatArrayLength(arrHeaders, headerCount);

                        //组装AGReportInfo对象
                        AGDownLoadInfo agReportInfo = new AGDownLoadInfo();
                        //cid
                        index = GetValue("cid", headerIndexMap);
                        if (index >= 0)
                        {
                            // TryParse writes 0 on failure, so an empty or non-numeric cid becomes
                            // 0 instead of raising an error. Accid below works the same way.
                            int.TryParse(arrHeaders[index], out cid);
                            agReportInfo.Cid = cid;
                        }
                        //accid
                        index = GetValue("accid", headerIndexMap);
                        if (index >= 0)
                        {
                            int.TryParse(arrHeaders[index], out accid);
                            agReportInfo.Accid = accid;
                        }
                        //dateline
                        index = GetValue("dateline", headerIndexMap);
                        if (index >= 0)
                        {
                            // A date that fails to parse becomes DateTime.MinValue, because
                            // TryParse writes that on failure.
                            DateTime.TryParse(arrHeaders[index], out dateTime);
                            agReportInfo.RptDate = dateTime;
                        }
                        //updateTime
                        index = GetValue("updatetime", headerIndexMap);
                        if (index >= 0)
                        {
                            DateTime.TryParse(arrHeaders[index], out updateTime);
                            agReportInfo.UpdateTime = updateTime;
                        }
                        //url
                        index = GetValue("url", headerIndexMap);
                        if (index >= 0)
                        {
                            // The url column is stored as FileName without any change.
                            agReportInfo.FileName = arrHeaders[index];
                        }
                        lstReportInfo.Add(agReportInfo);
                    }
                }
            }

            return lstReportInfo;
        }

        /// <summary>
        /// 从文件中，获取收到的下载信息 for kudu
        /// </summary>
        /// <param name="agTask"></param>
        /// <param name="filenameCSV"></param>
        /// <returns></returns>
        protected List<AGDownLoadInfo> GetDownloadInfoFromFileForKudu(AGReportDownloadTask agTask, string filenameCSV)
        {
            if (!File.Exists(filenameCSV))
                return null;

            bool isSuccess = true;

            // isSuccess is passed by ref so GetReportData can report a parse failure. dtDLInfos is
            // null in that case, and the check below then skips the rows.
            DataTable dtDLInfos = GetReportData(agTask.HaveRouteData, filenameCSV, ref isSuccess);

            List<AGDownLoadInfo> lstReportInfo = new List<AGDownLoadInfo>();

            if (dtDLInfos != null && dtDLInfos.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDLInfos.Rows)
                {
                }
            }

            return lstReportInfo;
        }

        /// <summary>
        /// 构建一个HashTable映射表，用来存储header的所对应的列的索引值
        /// </summary>
        /// <param name="headerArr"></param>
        /// <returns></returns>
        protected Dictionary<string, int> BuildHeaderIndexMap(string[] headerArr)
        {
            // Maps each trimmed, lower-cased header name to its column index. On a repeated name
            // the first index wins, so "cid\tAccid\tCID" gives {cid: 0, accid: 1}.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            string header = string.Empty;
            for (int id = 0; id < headerArr.Length; id++)
            {
                //去掉字符的两端空格并且转为小写
                header = headerArr[id].Trim().ToLower();
                // Empty header cells also go through this check, so only the first empty column is
                // stored, under the key "".
                if (!dic.ContainsKey(header))
                {
                    dic.Add(header, id);
                }
            }
            return dic;
        }

        /// <summary> 
        /// 调整arr的长度，如果小于length，后补 "" 
        /// </summary> 
        /// <param name="arr"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        protected string[] FormatArrayLength(string[] arr, int length)
        {
            // Only pads. A row with 3 values and length 5 gets two "" appended, while a row longer
            // than length comes back unchanged.
            int len = arr.Length;
            if (length > len)
            {
                List<string> lstArr = arr.ToList();
                int missingCount = length - len;
                for (int i = 0; i < missingCount; i++)
                {
                    lstArr.Add("");
                }
                arr = lstArr.ToArray();
            }
            return arr;
        }

        /// <summary>
        /// 获取键值在dic中对应的下标
        /// 如果dic中不存在对应键值则返回-1
        /// </summary>
        protected int GetValue(string key, Dictionary<string, int> dic)
        {
            // Returns -1 for a missing key. Every caller here tests for index >= 0 before indexing
            // into a row.
            if (dic.ContainsKey(key))
                return dic[key];
            return -1;
        }

        /// <summary>
        /// 获取文件中的数据
        /// </summary>
        /// <param name="haveRouteData"></param>
        /// <param name="filename"></param>
        /// <param name="isSuc"></param>
        /// <returns></returns>
        protected DataTable GetReportData(bool haveRouteData, string filename, ref bool isSuc)
        {
            // Parses a tab-separated GB2312 file into a DataTable whose columns come from initDT,
            // plus the route columns when haveRouteData is true. The first line supplies the
            // header names.
            try
            {
                // isSuc is set to false only on failure, and is never set to true here. Callers
                // should start it as true.
                if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                {
                    isSuc = false;
                    return null;
                }

                string[] arrHeaders = null;
                string line = null;
                int count = 0;
                int headerCount = 0;
                Dictionary<string, int> headerIndexMap = null;

                DataTable dt = this.initDT();
                // Route data adds five levels, each with an orev column and rev columns 0 to 23,
                // the same layout GetKeywordDailyReportDataFromDB reads.
                if (haveRouteData)
                {
                    this.AddColumns(dt);
                }

                using (StreamReader streamReader = new StreamReader(filename, Encoding.GetEncoding("GB2312")))
                {
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        arrHeaders = line.Split('\t');
                        // The first line is taken as the header, whatever it contains. A file with
                        // only a header returns an empty table with all columns defined.
                        if (count == 0)
                        {
                            headerIndexMap = BuildHeaderIndexMap(arrHeaders);
                            headerCount = arrHeaders.Length;
                            count++;
                        }
                        else
                        {
                            // 调整Header和实际值的数量一致
                            arrHeaders = FormatArrayLength(arrHeaders, headerCount);
                            //filed
                            GetDataTable(headerIndexMap, arrHeaders, dt);
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Any exception discards the partly filled table and returns null with isSuc
                // false.
                isSuc = false;
                CLLog.Error("GetReportData() : ", ex);
                return null;
            }
        }

        /// <summary>
        /// Adds one row to dt. Each column except ckey and haveRouteData is filled from the source
        /// column whose header equals the table column name in lower case. A column with no
        /// matching header gets a default by type: 0, 0d, DateTime.MinValue or null.
        /// </summary>
        private void GetDataTable(Dictionary<string, int> headerDic, string[] data, DataTable dt)
        {
            // An empty value array adds no row.
            if (data.Length == 0 || dt == null)
                return;
            
            string fieldStr = null;
            int index = -1;
            DataRow dr = dt.NewRow();
            DataColumn dc = null;
            Type type = null;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                dc = dt.Columns[i];
                // Lower-casing makes columns such as totalCPC and ROI match the header map, whose
                // keys BuildHeaderIndexMap lower-cased.
                fieldStr = dc.ColumnName.ToLower();

                //特殊字段不处理
                if (fieldStr == "ckey" ||
                    fieldStr == "haveroutedata")
                    continue;

                //获取索引下标
                index = GetValue(fieldStr, headerDic);

                //在headerDic中如果能获到下标，则将下标对应列的值部分赋值给data
                if (index >= 0)
                {
                    // The raw string is stored, and the DataRow converts it to the column's type,
                    // for example int or double, when the value is assigned.
                    dr[fieldStr] = data[index];
                }
                else//否则，自动赋值
                {
                    // The switch is on the column type's short name: Int32, Double, DateTime or
                    // String, compared in lower case. Columns of any other type are left unset.
                    type = dc.DataType;
                    switch (type.Name.Trim().ToLower())
                    {
                        case "int32":
                            dr[fieldStr] = 0;
                            break;
                        case "double":
                            dr[fieldStr] = 0d;
                            break;
                        case "datetime":
                            dr[fieldStr] = DateTime.MinValue;
                            break;
                        case "string":
                            dr[fieldStr] = null;
                            break;
                        default:
                            break;
                    }
                }
            }
            // The row is added only after every column has been handled. An exception from a value
            // conversion escapes to GetReportData, which then returns null.
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Same filling rules as GetDataTable, but each table column first passes through
        /// ConvertField to find its source header. A failure only drops this row, because the
        /// exception is caught and logged here.
        /// </summary>
        private void GetDataTableForKudu(Dictionary<string, int> headerDic, string[] data, DataTable dt)
        {
            try
            {
                if (data.Length == 0 || dt == null)
                    return;

                string fieldStr = null;
                int index = -1;
                DataRow dr = dt.NewRow();
                DataColumn dc = null;
                Type type = null;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    dc = dt.Columns[i];
                    fieldStr = dc.ColumnName.ToLower();

                    //特殊字段不处理
                    if (fieldStr == "ckey" ||
                        fieldStr == "haveroutedata")
                        continue;

                    // The table keeps its own column name, while the file is searched under the
                    // converted name. For example, column sumclick reads the "click" header.
                    string fieldStrNew = fieldStr;

                    //组装字段转换
                    fieldStrNew = ConvertField(fieldStr);

                    //获取索引下标
                    index = GetValue(fieldStrNew, headerDic);


                    //在headerDic中如果能获到下标，则将下标对应列的值部分赋值给data
                    if (index >= 0)
                    {
                        // The literal text "Infinity" in a source cell is stored as "0", so a
                        // numeric column receives a number it can convert.
                        dr[fieldStr] = data[index] == "Infinity" ? "0" : data[index];
                    }
                    else//否则，自动赋值
                    {
                        // Default values for columns the file lacks are the same as in
                        // GetDataTable.
                        type = dc.DataType;
                        switch (type.Name.Trim().ToLower())
                        {
                            case "int32":
                                dr[fieldStr] = 0;
                                break;
                            case "double":
                                dr[fieldStr] = 0d;
                                break;
                            case "datetime":
                                dr[fieldStr] = DateTime.MinValue;
                                break;
                            case "string":
                                dr[fieldStr] = null;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // The row is added only if every column was assigned without an exception.
                dt.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                // Because of this catch, one bad line loses only its own row. The rest of the file
                // is still parsed.
                NorraTor.Function.CLLog.Error("GetReportGetDataTableForKuduData() : ", ex);
            }
        }

        /// <summary>
        /// Maps a lower-cased table column name to the header name used in Kudu files. For example,
        /// des3 reads "campaignname" and totalcpc reads "cpc". Both startdiff and enddiff read the
        /// single "dateline" column. Names not in the map are looked up unchanged.
        /// </summary>
        private string ConvertField(string fieldStr)
        {
            string rtn = fieldStr;
            // The map is rebuilt on every call, which means once per column for each parsed row.
            Dictionary<string, string> fieldDic = new Dictionary<string, string>();
            fieldDic.Add("des1", "medianame");
            fieldDic.Add("des2", "channelname");
            fieldDic.Add("des3", "campaignname");
            fieldDic.Add("des4", "adgroupname");
            fieldDic.Add("des5", "title");
            fieldDic.Add("des6", "description1");
            fieldDic.Add("des7", "description2");
            fieldDic.Add("des8", "adname");
            fieldDic.Add("sumclick", "click");
            fieldDic.Add("sumcost", "cost");
            fieldDic.Add("sumimp", "impression");
            fieldDic.Add("totalcpc", "cpc");
            fieldDic.Add("roi", "roi");
            fieldDic.Add("position", "aps");
            fieldDic.Add("startdiff", "dateline");
            fieldDic.Add("enddiff", "dateline");
            if (fieldDic.ContainsKey(fieldStr))
            {
                rtn = fieldDic[fieldStr].ToString();
            }
            return rtn;
        }

        /// <summary>
        /// Loads the create-table SQL and index definitions for both monthly tables from the
        /// "agreportdata" configuration. The template fields are left as they were when a lookup
        /// throws.
        /// </summary>
        private void getCreateTableSql()
        {
            try
            {
                AGDBConfig cfg = new AGDBConfig();
                AGDataBase db = cfg.AGDBs["agreportdata"];
                // Each table template is later filled with string.Format, so the table name goes
                // into its {0} placeholder.
                sqlREVReport = db.Tables["trackingrevreport"].SQLText;
                sqlREVReportIndex = db.Tables["trackingrevreport"].Indexs;
                sqlLevelInfo = db.Tables["trackinglevelinfo"].SQLText;
                sqlLevelInfoIndex = db.Tables["trackinglevelinfo"].Indexs;
            }
            catch (Exception ex)
            {
                CLLog.Error("getCreativeTableSql() : ", ex);
            }
        }

        /// <summary>
        /// 创建DB表，按月(accout可能有多个月的数据)
        /// </summary>
        protected void CreateDataTable(Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            // Collects each distinct yyyyMM month among the report dates. An account range that
            // spans two months therefore creates tables for both.
            List<string> datefixList = new List<string>();
            string datefix = string.Empty;
            //获取所有不重复日期
            foreach (AGDownLoadInfo downloadInfo in downloadInfoDic.Values)
            {
                // Any day of a month maps to that month's suffix, so all dates within one month
                // share one pair of tables.
                datefix = downloadInfo.RptDate.ToString("yyyyMM");
                if (!datefixList.Contains(datefix))
                {
                    datefixList.Add(datefix);
                }
            }
            //按日期创建表
            if (datefixList.Count > 0)
            {
                // Templates are loaded only when there is at least one month, and the database is
                // opened once for all of them.
                getCreateTableSql();//download.tracking.rev.db
                SQLite.SQLite sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);//agreportdata.db
                foreach (string date in datefixList)
                {
                    // Each month gets its report table and its level table, if they are missing.
                    BuildDateTable(sqlite, date);
                }
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// Creates TrackingREVReport_yyyyMM and TrackingLevelInfo_yyyyMM for the given month when
        /// they are absent, with their indexes. Any failure is logged, and a table created before
        /// the failure stays.
        /// </summary>
        private void BuildDateTable(SQLite.SQLite sqlite, string datefix)
        {
            string sql = null;
            string tableName = null;
            string indexName = null;

            // Index creation happens only when the table itself was just created. For a table that
            // already exists, its indexes are not checked here.
            try
            {
                //构建AGREPORTDATA->TrackingREVReport月表
                if (!sqlite.IsTableExisted("TrackingREVReport_" + datefix))
                {
                    tableName = "TrackingREVReport_" + datefix;
                    indexName = "";
                    // When the templates have not been loaded and are still null, string.Format
                    // throws here, and the catch below logs the error.
                    sql = string.Format(sqlREVReport, tableName);
                    sqlite.ExecuteNonQuery(sql);
                    foreach (AGDB ad in sqlREVReportIndex)
                    {
                        // Index names are templates too, so each monthly table gets its own index
                        // names. The index SQL receives the table name in both of its
                        // placeholders.
                        indexName = string.Format(ad.Name, tableName);
                        sql = string.Format(ad.SQLText, tableName, tableName);
                        // An index whose formatted name already exists is not created again.
                        if (!sqlite.IsIndexExisted(indexName))
                        {
                            sqlite.ExecuteNonQuery(sql);
                        }
                    }
                }
                //构建AGREPORTDATA->TrackingLevelInfo月表
                if (!sqlite.IsTableExisted("TrackingLevelInfo_" + datefix))
                {
                    tableName = "TrackingLevelInfo_" + datefix;
                    indexName = "";
                    sql = string.Format(sqlLevelInfo, tableName);
                    // The level table is built the same way as the report table, using its own
                    // template and index list.
                    sqlite.ExecuteNonQuery(sql);
                    foreach (AGDB ad in sqlLevelInfoIndex)
                    {
                        indexName = string.Format(ad.Name, tableName);
                        sql = string.Format(ad.SQLText, tableName, tableName);
                        if (!sqlite.IsIndexExisted(indexName))
                        {
                            sqlite.ExecuteNonQuery(sql);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("BuildDateTable() : ", ex);
            }
        }

        /// <summary>
        /// Column layout of a parsed report. Column names match the lower-cased file headers that
        /// GetDataTable looks up. Columns added without a type are strings, and rev1 through rev24
        /// hold the hourly values.
        /// </summary>
        protected DataTable initDT()
        {
            DataTable dt = new DataTable();

            // ckey and haveRouteData are declared here, but GetDataTable never fills them from the
            // file.
            dt.Columns.Add("ckey");
                    
            dt.Columns.Add("haveRouteData", typeof(int));

            dt.Columns.Add("device", typeof(int));

            dt.Columns.Add("cid", typeof(int));

            dt.Columns.Add("accid", typeof(int));
                    
            dt.Columns.Add("accname");
                    
            dt.Columns.Add("ideaurl");
                    
            dt.Columns.Add("uv", typeof(int));

            dt.Columns.Add("arrive", typeof(int));

            dt.Columns.Add("startdiff");

            dt.Columns.Add("enddiff");

            dt.Columns.Add("sumimp", typeof(double));

            dt.Columns.Add("sumcost", typeof(double));

            dt.Columns.Add("sumclick", typeof(int));

            dt.Columns.Add("totalCPC", typeof(double));

            dt.Columns.Add("des1");

            dt.Columns.Add("des2");

            dt.Columns.Add("des3");

            dt.Columns.Add("des4");

            dt.Columns.Add("des5");

            dt.Columns.Add("src1");

            dt.Columns.Add("src2");

            dt.Columns.Add("src3");

            dt.Columns.Add("bid", typeof(double));

            dt.Columns.Add("matchtype", typeof(int));

            dt.Columns.Add("pause", typeof(int));

            dt.Columns.Add("status", typeof(int));

            dt.Columns.Add("position", typeof(double));

            dt.Columns.Add("mposition", typeof(double));

            dt.Columns.Add("qs", typeof(int));

            dt.Columns.Add("mqs", typeof(int));

            dt.Columns.Add("revsrcid", typeof(int));

            dt.Columns.Add("uid", typeof(int));

            dt.Columns.Add("ROI", typeof(double));

            dt.Columns.Add("seid");

            dt.Columns.Add("tag", typeof(int));

            dt.Columns.Add("kwurl");

            dt.Columns.Add("kwtrackingurl");

            dt.Columns.Add("murl");

            dt.Columns.Add("mtrackingurl");

            dt.Columns.Add("createtime", typeof(DateTime));

            dt.Columns.Add("updatetime", typeof(DateTime));

            dt.Columns.Add("uname");

            dt.Columns.Add("orev", typeof(double));

            // The loop runs m from 1 to 24, giving rev1 up to rev24. AddRows maps these onto rev0
            // to rev23 for a route level.
            for (int m = 1; m < 25; m++)
            {
                dt.Columns.Add("rev" + m, typeof(double));
            }

            return dt;
        }

        /// <summary>
        /// Same layout as initDT, with three more description columns, des6 to des8, and with
        /// matchtype as a string column instead of an int.
        /// </summary>
        protected DataTable initDTForKudu()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("ckey");

            dt.Columns.Add("haveRouteData", typeof(int));

            dt.Columns.Add("device", typeof(int));

            dt.Columns.Add("cid", typeof(int));

            dt.Columns.Add("accid", typeof(int));

            dt.Columns.Add("accname");

            dt.Columns.Add("ideaurl");

            dt.Columns.Add("uv", typeof(int));

            dt.Columns.Add("arrive", typeof(int));

            dt.Columns.Add("startdiff");

            dt.Columns.Add("enddiff");

            dt.Columns.Add("sumimp", typeof(double));

            dt.Columns.Add("sumcost", typeof(double));

            dt.Columns.Add("sumclick", typeof(int));

            dt.Columns.Add("totalCPC", typeof(double));

            dt.Columns.Add("des1");

            dt.Columns.Add("des2");

            dt.Columns.Add("des3");

            dt.Columns.Add("des4");

            dt.Columns.Add("des5");

            dt.Columns.Add("des6");

            dt.Columns.Add("des7");

            dt.Columns.Add("des8");

            dt.Columns.Add("src1");

            dt.Columns.Add("src2");

            dt.Columns.Add("src3");

            dt.Columns.Add("bid", typeof(double));

            // Declared without a type, so the Kudu matchtype value stays text instead of being
            // converted to an int.
            dt.Columns.Add("matchtype");

            dt.Columns.Add("pause", typeof(int));

            dt.Columns.Add("status", typeof(int));

            dt.Columns.Add("position", typeof(double));

            dt.Columns.Add("mposition", typeof(double));

            dt.Columns.Add("qs", typeof(int));

            dt.Columns.Add("mqs", typeof(int));

            dt.Columns.Add("revsrcid", typeof(int));

            dt.Columns.Add("uid", typeof(int));

            dt.Columns.Add("ROI", typeof(double));

            dt.Columns.Add("seid");

            dt.Columns.Add("tag", typeof(int));

            dt.Columns.Add("kwurl");

            dt.Columns.Add("kwtrackingurl");

            dt.Columns.Add("murl");

            dt.Columns.Add("mtrackingurl");

            dt.Columns.Add("createtime", typeof(DateTime));

            dt.Columns.Add("updatetime", typeof(DateTime));

            dt.Columns.Add("uname");

            dt.Columns.Add("orev", typeof(double));

            // Hourly columns rev1 to rev24, as in initDT.
            for (int m = 1; m < 25; m++)
            {
                dt.Columns.Add("rev" + m, typeof(double));
            }

            return dt;
        }

        /// <summary>
        /// Adds route columns for levels 1 to 5: orev1 then rev0-1 to rev23-1, and so on up to
        /// orev5 and rev0-5. That is 25 string columns per level. A null table is ignored.
        /// </summary>
        protected void AddColumns(DataTable dt)
        {
            if (dt == null)
                return;
            for (int i = 1; i < 6; i++)
            {
                dt.Columns.Add("orev" + i);
                // Hours here are numbered 0 to 23, while the base table uses rev1 to rev24.
                // AddRows bridges the two by adding one.
                for (int n=0; n<24; n++)
                {
                    dt.Columns.Add("rev" + n + "-" + i);
                }
            }
        }

        /// <summary>
        /// Copies one level row's orev and hourly values into dr's columns for that level. For
        /// level 2, row["rev1"] goes to "rev0-2" and row["rev24"] goes to "rev23-2". A level above
        /// 5 names a column AddColumns never created, so the indexer throws.
        /// </summary>
        protected void AddRows(DataRow dr, int level, DataRow row)
        {
            dr["orev" + level] = row["orev"];
            for (int n = 0; n < 24; n++)
            {
                dr["rev" + n + "-" + level] = row["rev" + (n + 1)];
            }
        }

        /// <summary>
        /// 将DownloadInfo添加到DB
        /// </summary>
        /// <param name="jobsDic"></param>
        /// <param name="downloadInfoDic"></param>
        protected void AddDownLoadInfoToDB<T>(Dictionary<T, AGReportDownloadTask> jobsDic, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            // A single connection is opened for every job, and each job's rows are inserted by its
            // own Transaction call.
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(NorraTor.Common.Const.DB_AGREPORTDATA, NorraTor.Common.Const.DB_PASSWORD);
            foreach (T jobId in jobsDic.Keys)
            {
                addTrackingREVDownLoadInfoDataToDB(sqlite, jobsDic[jobId], downloadInfoDic);
            }
            sqlite.CloseDB(NorraTor.Common.Const.DB_AGREPORTDATA, NorraTor.Common.Const.DB_PASSWORD);
        }

        /// <summary>
        /// Inserts one TrackingREVDownLoadInfo row per day of the job for each account, all in one
        /// multi-row INSERT. Each day's info is looked up by ckey in downloadInfoDic, and a missing
        /// key throws. The catch then logs it, and nothing is inserted for this job.
        /// </summary>
        private void addTrackingREVDownLoadInfoDataToDB(SQLite.SQLite sqlite, AGReportDownloadTask jobTask, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            if (jobTask == null)
                return;

            try
            {
                string sql = "INSERT INTO TrackingREVDownLoadInfo VALUES ";
                string ckey = null;
                // The route flag comes from the task, not from each info item, and is stored as 1
                // or 0.
                int haveRouteData = jobTask.HaveRouteData ? 1 : 0;
                int index = -1;
                int i = 0;
                DateTime dateStart = jobTask.StartDate.Date;
                DateTime dateEnd = jobTask.EndDate;
                AGDownLoadInfo downloadInfo = null;
                List<SQLiteParameter> lstParams = new List<SQLiteParameter>();
                string[] sqlArray = new string[1];
                string values = string.Empty;

                foreach (TalneVan agAccInfo in jobTask.AccountList)
                {
                    // The loop advances dateStart without resetting it, so the days run once
                    // through the task's range from its start date to its end.
                    for (; dateStart <= dateEnd; )
                    {
                        // The key has the same accid_yyyyMMdd_device form that
                        // GetNeededDownloadInfo used to fill downloadInfoDic, so the lookup finds
                        // the info prepared for that day.
                        ckey = string.Format("{0}_{1}_{2}",
                                            agAccInfo.Accid,
                                            dateStart.ToString("yyyyMMdd"),
                                            jobTask.Device);
                        downloadInfo = downloadInfoDic[ckey];
                        // Each row gets its own parameter suffix. With i = 0 and then 1, the
                        // VALUES list contains @ckey0… and @ckey1…, each followed by a comma.
                        values += this.GetDownLoadInfoValues(i);
                        lstParams.AddRange(GetDownLoadInfoParas(i.ToString(), downloadInfo, haveRouteData));
                        dateStart = dateStart.AddDays(1);
                        i++;
                    }
                }
                //去掉最后一个逗号
                sqlArray[0] = sql + values.TrimEnd(',');
                SQLiteParameter[][] sqlParams = new SQLiteParameter[1][];
                sqlParams[0] = lstParams.ToArray();
                // One statement carries all rows together with their combined parameter array. If
                // the statement fails, no row of this job is inserted.
                sqlite.Transaction(sqlArray, sqlParams);
                sqlArray = null;
                sqlParams = null;

                GC.Collect();
            }
            catch (Exception ex)
            {
                CLLog.Error("AddTrackingREVDownLoadInfoDataToDB() : ", ex);
            }
        }

        /// <summary>
        /// One VALUES tuple of ten columns. The first and last are literal nulls, and the eight
        /// middle ones are parameters that match the array from GetDownLoadInfoParas.
        /// </summary>
        private string GetDownLoadInfoValues(int index)
        {
            return string.Format("(null,@ckey{0},@cid{0},@accid{0},@updateTime{0},@reportDate{0},@haveRouteData{0},@device{0},@status{0},null),", index);
        }

        private SQLiteParameter[] GetDownLoadInfoParas(string index, AGDownLoadInfo downLoadInfo, int haveRouteData)
        {
            // Parameter names carry the same index suffix as the VALUES tuple, for example "ckey3"
            // for @ckey3. The status is always inserted as 0.
            SQLiteParameter[] paras = new SQLiteParameter[8];
            paras[0] = new SQLiteParameter("ckey" + index, downLoadInfo.CKey);
            // cid is the current user's CID, not the value stored on the info item.
            paras[1] = new SQLiteParameter("cid" + index, DbType.Int32) { Value = UserInfoHelper.GetInstance().Account.UserCID };
            paras[2] = new SQLiteParameter("accid" + index, DbType.Int32) { Value = downLoadInfo.Accid };
            // Dates are stored with the sortable "s" pattern, yyyy-MM-ddTHH:mm:ss.
            // GetExistDownloadInfoFromDB reads them back with DateTime.TryParse.
            paras[3] = new SQLiteParameter("updateTime" + index, downLoadInfo.UpdateTime.ToString("s"));
            paras[4] = new SQLiteParameter("reportDate" + index, downLoadInfo.RptDate.ToString("s"));
            paras[5] = new SQLiteParameter("haveRouteData" + index, DbType.Int32) { Value = haveRouteData };
            paras[6] = new SQLiteParameter("device" + index, DbType.Int32) { Value = downLoadInfo.Device };
            paras[7] = new SQLiteParameter("status" + index, DbType.Int32) { Value = 0 };
            return paras;
        }

        /// <summary>
        /// 从DB取回数据，更新状态及文件名之后，保存到DB
        /// </summary>
        protected void UpdateDownLoadInfoData(AGDownLoadInfo downloadInfo)
        {
            // Writes the item's Status and FileName to the row with the same ckey. If no row has
            // that ckey, the UPDATE changes nothing.
            try
            {
                // A null item returns before the database is opened.
                if (downloadInfo == null)
                    return;
                SQLite.SQLite sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                List<string> sqlArray = new List<string>();
                List<SQLiteParameter[]> lstSqlParas = new List<SQLiteParameter[]>();
                // Only status and fileName are written, while the row's update time and report
                // date keep their stored values.
                string sql = "UPDATE TrackingREVDownLoadInfo SET status=@status,fileName=@fileName WHERE ckey=@ckey";
                sqlArray.Add(sql);
                SQLiteParameter[] sqlParams = new SQLiteParameter[3];
                sqlParams[0] = new SQLiteParameter("ckey", downloadInfo.CKey);
                sqlParams[1] = new SQLiteParameter("status", downloadInfo.Status);
                sqlParams[2] = new SQLiteParameter("fileName", downloadInfo.FileName);
                lstSqlParas.Add(sqlParams);
                // Runs as a one-statement transaction, with a single parameter set in the matching
                // position.
                sqlite.Transaction(sqlArray.ToArray(), lstSqlParas.ToArray());
                sqlArray = null;
                lstSqlParas = null;
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);

                GC.Collect();
            }
            catch (Exception ex)
            {
                CLLog.Error("UpdateTrackingREVDownLoadInfoData() : ", ex);
            }
        }

        /// <summary>
        /// 在DB中，删除过期的报表信息
        /// 传入的DB有各个ACCID下的日期的CKEYS
        /// 同时删除RevReport表中过期报表相关数据
        /// </summary>
        protected bool DeleteOutdateDataInDB(Dictionary<string, List<string>> delDataDic)
        {
            // A null map counts as success with nothing deleted. For each month key with at least
            // one ckey, matching rows are removed from the info table and from that month's report
            // and level tables, all in one transaction.
            if (delDataDic == null)
                return true;
            bool isSuc = true;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);

            List<string> sqlArray = new List<string>();
            string ckeys = null;
            try
            {
                foreach (string datefix in delDataDic.Keys)
                {
                    // GetCkeys turns the month's ckey list into an OR filter. An empty list yields
                    // an empty string, and that month is then skipped.
                    ckeys = GetCkeys(delDataDic[datefix]);
                    if (!string.IsNullOrEmpty(ckeys))
                    {
                        sqlArray.Add("DELETE FROM TrackingREVDownLoadInfo WHERE " + ckeys);
                        // The month key is the yyyyMM suffix, so these deletes target the tables
                        // that CreateDataTable and BuildDateTable created for that month.
                        sqlArray.Add("DELETE FROM TrackingREVReport_" + datefix + " WHERE " + ckeys);
                        sqlArray.Add("DELETE FROM TrackingLevelInfo_" + datefix + " WHERE " + ckeys);
                    }
                }
                // All deletes for all months run in one Transaction call with no parameters, since
                // the ckeys are already escaped inline.
                sqlite.Transaction(sqlArray.ToArray(), null);
                isSuc = true;
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteTrackingREVDataFromDB() : ", ex);
                isSuc = false;
            }
            finally
            {
                // The connection is closed whether the deletes succeeded or not.
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            return isSuc;
        }

        /// <summary>
        /// 获取本次下载的日期列表
        /// </summary>
        /// <returns></returns>
        protected List<DateTime> getDateList(List<AGDownLoadInfo> downLoadInfoList)
        {
            // Returns null for a null or empty list, otherwise each item's report date in list
            // order, with duplicates kept.
            if (downLoadInfoList == null || downLoadInfoList.Count == 0)
                return null;
            List<DateTime> dateList = new List<DateTime>();
            foreach (AGDownLoadInfo item in downLoadInfoList)
            {
                dateList.Add(item.RptDate);
            }
            return dateList;
        }

        /// <summary>
        /// 获取连续日期的最大和最小值，
        /// 每个区间最多7天。
        /// </summary>
        protected Dictionary<DateTime, DateTime> getDownloadDate(List<DateTime> updateDateList)
        {
            // Groups sorted dates into runs of consecutive days, each run at most 7 days long. The
            // map goes from a run's first day to its last day. The list is sorted in place, and a
            // null or empty list returns null.
            if (updateDateList == null || updateDateList.Count == 0)
            {
                return null;
            }
            Dictionary<DateTime, DateTime> dateRangeDic = new Dictionary<DateTime, DateTime>();
            updateDateList.Sort();
            DateTime start = updateDateList[0].Date;
            DateTime date = DateTime.MinValue;
            DateTime nextDate = DateTime.MinValue;
            for (int i = 0; i < updateDateList.Count; i++)
            {
                date = updateDateList[i].Date;
                // For the last element the next date is MaxValue, so the final run is always
                // closed and stored.
                nextDate = DateTime.MaxValue;//default
                if (i < updateDateList.Count - 1)
                {
                    nextDate = updateDateList[i + 1].Date;
                }
                //日期不连续，或区间已满7天时，结束当前区间
                if (date.AddDays(1) < nextDate || start.AddDays(6) == date)
                {
                    // If a start date already has an entry, the first range stored for it is kept
                    // and the later one is dropped.
                    if (!dateRangeDic.ContainsKey(start))
                        dateRangeDic.Add(start, date);

                    //重置start
                    start = nextDate;
                }
            }
            return dateRangeDic;
        }

        /// <summary>
        /// Builds "(ckey = 'a' or ckey = 'b''c')" from ["a", "b'c"]. Quotes are doubled, and the
        /// final " or ", which is 4 characters, is removed. An empty list returns an empty string,
        /// and a null item becomes ckey = ''.
        /// </summary>
        private string GetCkeys(List<string> ckeyList)
        {
            string ckey = string.Empty;
            foreach (string item in ckeyList)
            {
                ckey += "ckey = '" + (item == null ? item : item.Replace("'", "''")) + "' or ";
            }
            if (!string.IsNullOrEmpty(ckey))
            {
                // Every item adds a trailing " or ", so removing the last 4 characters always
                // leaves a complete expression.
                ckey = ckey.Remove(ckey.Length - 4);
                ckey = "(" + ckey + ")";
            }
            return ckey;
        }

        /// <summary>
        /// 从TrackingREVReport月表中获取ckey对应的数据，需要时附加TrackingLevelInfo月表中的路径数据
        /// </summary>
        /// <param name="dateFix"></param>
        /// <param name="ckey"></param>
        /// <param name="isContainsRouteData"></param>
        /// <returns></returns>
        protected DataTable GetKeywordDailyReportDataFromDB(string dateFix, string ckey, bool isContainsRouteData)
        {
            // Reads all rows of one ckey from the given month's report table. With route data the
            // level-table values are merged into extra columns. A null or empty ckey, or any
            // exception, returns null.
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                if (!string.IsNullOrEmpty(ckey))
                {
                    // The ckey is escaped by doubling single quotes, because it is placed inline
                    // in the SQL rather than passed as a parameter.
                    string sql = string.Format("SELECT * FROM TrackingREVReport_" + dateFix + " WHERE ckey = '{0}'", ckey.Replace("'", "''"));
                    DataTable dtKeyword = sqlite.GetDataTable(sql);
                    if (dtKeyword != null && isContainsRouteData)
                    {
                        int level = -1;
                        string src3 = null;
                        // Route columns are added to the result table, then filled from the level
                        // table for rows that share the same src3.
                        AddColumns(dtKeyword);
                        sql = string.Format("SELECT * FROM TrackingLevelInfo_" + dateFix + " WHERE ckey = '{0}'", ckey.Replace("'", "''"));
                        DataTable dtRouteData = sqlite.GetDataTable(sql);
                        foreach (DataRow dr in dtKeyword.Rows)
                        {
                            src3 = dr["src3"].ToString();
                            // DataTable.Select uses its own expression syntax. Quotes in src3 are
                            // doubled here as well, so a value containing an apostrophe still
                            // forms a valid filter.
                            DataRow[] drArr = dtRouteData.Select("src3 = '"+ src3.Replace("'", "''") +"'");
                            foreach (DataRow row in drArr)
                            {
                                // Rows whose level is not a positive number are skipped. Level 0,
                                // an empty level or text that does not parse all leave level at or
                                // below 0.
                                int.TryParse(row["level"].ToString(), out level);
                                if (level > 0)
                                {
                                    AddRows(dr, level, row);
                                }
                            }
                        }
                    }
                    // The connection is closed before the table is returned on the success path.
                    sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                    return dtKeyword;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetKeywordDailyReportDataFromDB() : ", ex);
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            return null;
        }

        /// <summary>
        /// 获取需要等待更新的账户的数据信息
        /// </summary>
        protected Dictionary<TalneVan, List<AGDownLoadInfo>> GetNeededDownloadInfo(AGReportDownloadTask curDownloadTask, ref Dictionary<string, AGDownLoadInfo> downloadInfo, ref Dictionary<string, List<string>> historyData, ref Dictionary<string, List<string>> delData, ref Dictionary<string, AGDownLoadInfo> needSaveDBInfoDic)
        {
            // Works out which account-days need downloading. The four ref maps are replaced with
            // new instances, and IsNeedDownLoad fills three of them. downloadInfo is filled here
            // with the new items, keyed by ckey. Returns the new items grouped by account, or null
            // for a null task.
            if (curDownloadTask == null)
                return null;

            Dictionary<TalneVan, List<AGDownLoadInfo>> needUpdate = new Dictionary<TalneVan, List<AGDownLoadInfo>>();
            downloadInfo = new Dictionary<string, AGDownLoadInfo>();
            historyData = new Dictionary<string, List<string>>();
            delData = new Dictionary<string, List<string>>(); 
            needSaveDBInfoDic = new Dictionary<string, AGDownLoadInfo>();

            try
            {
                //获取要下载数据的所有ACCName，以及日期
                Dictionary<TalneVan, List<DateTime>> dicAccAll = GetAllAccNameAndDate(curDownloadTask);
                //从服务器获取要下载ACCName的日期对应的UpdateTime
                //<ckey,AGUpdateTimeInfo>
                Dictionary<string, AGUpdateTimeInfo> dicUpdateTime = GetUpdateTimeInfoFromServer(curDownloadTask);
                //从本地DB获取已经下载的AccName的日期对应的UpdateTime
                Dictionary<string, AGDownLoadInfo> dicExist = new Dictionary<string, AGDownLoadInfo>();
                // With NoCache the local map stays empty, so IsNeedDownLoad finds no ckey and
                // every account-day is downloaded again.
                if (!curDownloadTask.NoCache)
                {
                    dicExist = GetExistDownloadInfoFromDB();
                }

                if (dicExist != null)
                {
                    AGDownLoadInfo item = null;
                    string ckey = null;
                    int accid = -1;
                    // One GUID is created per call. Kudu accounts give every new item this same
                    // key, while other accounts get a fresh GUID for each item.
                    string tempKey = Guid.NewGuid().ToString();
                    foreach (TalneVan agAccInfo in dicAccAll.Keys)
                    {
                        foreach (DateTime rptDate in dicAccAll[agAccInfo])
                        {
                            accid = agAccInfo.Accid;
                            // The same accid_yyyyMMdd_device key format is used by
                            // GetUpdateTimeInfoFromServer and GetExistDownloadInfoFromDB, so
                            // lookups in all three maps line up.
                            ckey = string.Format("{0}_{1}_{2}", accid, rptDate.ToString("yyyyMMdd"), curDownloadTask.Device);
                            //已经存在这个ACCID_DATE的数据，则判断是否需要更新
                            //否则，添加一条新的下载信息
                            if (IsNeedDownLoad(curDownloadTask.HaveRouteData, ckey, dicUpdateTime, dicExist, ref historyData, ref delData, ref needSaveDBInfoDic))
                            {
                                if (!needUpdate.ContainsKey(agAccInfo))
                                {
                                    needUpdate.Add(agAccInfo, new List<AGDownLoadInfo>());
                                }

                                item = new AGDownLoadInfo();
                                item.TaskType = 0;
                                item.Cid = agAccInfo.Cid;
                                item.AccName = agAccInfo.Accname;
                                item.Accid = accid;
                                item.RptDate = rptDate;
                                // For Kudu accounts the report date itself becomes the item's
                                // update time, in place of a time from the server.
                                if (UserInfoHelper.GetInstance().Account.IsKudu)
                                {
                                    item.CKey =  tempKey;
                                    item.UpdateTime = rptDate;
                                }
                                else
                                {
                                    item.CKey = Guid.NewGuid().ToString();
                                    // If the server returned no entry for this ckey, the earliest
                                    // time is used so the scan goes on.
                                    AGUpdateTimeInfo updateTimeInfo;
                                    // A ckey without a server entry gets DateTime.MinValue as its
                                    // update time, so a later comparison against any real server
                                    // time shows it as older.
                                    item.UpdateTime = dicUpdateTime.TryGetValue(ckey, out updateTimeInfo) ? updateTimeInfo.UpdateTime : DateTime.MinValue;
                                }
                                
                                item.IsContainsRouteData = curDownloadTask.HaveRouteData;
                                item.Device = curDownloadTask.Device;
                                //放入下载队列中
                                needUpdate[agAccInfo].Add(item);
                                // When two entries share a ckey, the first item is kept in
                                // downloadInfo, but both stay in the account's list.
                                if (!downloadInfo.ContainsKey(ckey))
                                {
                                    downloadInfo.Add(ckey, item);
                                }
                                CLLog.Debug("GetNeedUpdateData() --  accName -- " + agAccInfo.AccNameWithMediaTag + " -- rptDate --" + rptDate);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and whatever was gathered before it is still returned.
                CLLog.Error("GetNeedUpdateData() Error.", ex);
            }
            return needUpdate;
        }

        /// <summary>
        /// 获取需要等待更新的账户的数据信息
        /// </summary>
        protected Dictionary<TalneVan, List<AGDownLoadInfo>> GetNeededDownloadInfoForKudu(AGReportDownloadTask curDownloadTask, ref Dictionary<string, List<string>> historyData)
        {
            // Kudu variant: an account-day needs downloading only when no local row exists for its
            // ckey, and server update times are not consulted. Rows with status 2 are collected
            // into historyData.
            if (curDownloadTask == null)
                return null;

            Dictionary<TalneVan, List<AGDownLoadInfo>> needUpdate = new Dictionary<TalneVan, List<AGDownLoadInfo>>();
            historyData = new Dictionary<string, List<string>>();

            try
            {
                //获取要下载数据的所有ACCName，以及日期
                Dictionary<TalneVan, List<DateTime>> dicAccAll = GetAllAccNameAndDate(curDownloadTask);
                Dictionary<string, AGDownLoadInfo> dicExist = new Dictionary<string, AGDownLoadInfo>();
                // NoCache leaves the local map empty, so every account-day counts as missing.
                if (!curDownloadTask.NoCache)
                {
                    dicExist = GetExistDownloadInfoFromDB();
                }

                if (dicExist != null)
                {
                    AGDownLoadInfo item = null;
                    string ckey = null;
                    int accid = -1;
                    // Every new item in this call shares this one GUID as its ckey, and takes its
                    // report date as its update time.
                    string tempKey = Guid.NewGuid().ToString();
                    foreach (TalneVan agAccInfo in dicAccAll.Keys)
                    {
                        foreach (DateTime rptDate in dicAccAll[agAccInfo])
                        {
                            accid = agAccInfo.Accid;
                            ckey = string.Format("{0}_{1}_{2}", accid, rptDate.ToString("yyyyMMdd"), curDownloadTask.Device);                            
                            // Existing rows with any status other than 2 are neither downloaded
                            // nor recorded anywhere.
                            if (IsNeedDownLoadForKudu(ckey, dicExist, ref historyData))
                            {
                                if (!needUpdate.ContainsKey(agAccInfo))
                                {
                                    needUpdate.Add(agAccInfo, new List<AGDownLoadInfo>());
                                }
                                item = new AGDownLoadInfo();
                                item.TaskType = 0;
                                item.Cid = agAccInfo.Cid;
                                item.AccName = agAccInfo.Accname;
                                item.Accid = accid;
                                item.RptDate = rptDate;
                                item.CKey = tempKey;
                                item.UpdateTime = rptDate;
                                item.IsContainsRouteData = curDownloadTask.HaveRouteData;
                                item.Device = curDownloadTask.Device;
                                needUpdate[agAccInfo].Add(item);
                                CLLog.Debug("GetNeedUpdateData() --  accName -- " + agAccInfo.AccNameWithMediaTag + " -- rptDate --" + rptDate);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the items collected so far are returned, together with a partly
                // filled historyData.
                CLLog.Error("GetNeedUpdateData() Error.", ex);
            }
            return needUpdate;
        }

        /// <summary>
        /// 获取所有需要下载的账户和日期构建一个列表
        /// </summary>
        /// <returns></returns>
        private Dictionary<TalneVan, List<DateTime>> GetAllAccNameAndDate(AGReportDownloadTask agTask)
        {
            // Lists every account in the task with each day from StartDate to EndDate inclusive. A
            // repeated account gets the range added to its list a second time.
            if (agTask == null)
                return null;

            Dictionary<TalneVan, List<DateTime>> dic = new Dictionary<TalneVan, List<DateTime>>();

            foreach (TalneVan agAccInfo in agTask.AccountList)
            {
                if (!dic.ContainsKey(agAccInfo))
                {
                    dic.Add(agAccInfo, new List<DateTime>());
                }

                // CompareTo compares full DateTime values, time of day included, and each step
                // adds exactly one day to StartDate.
                for (DateTime dt = agTask.StartDate; dt.CompareTo(agTask.EndDate) <= 0; dt = dt.AddDays(1))
                {
                    if (dic.ContainsKey(agAccInfo))
                    {
                        dic[agAccInfo].Add(dt);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 检查单条数据的信息，若不存在或者需要更新则返回true，否则返回false
        /// </summary>
        /// <param name="key"></param>
        /// <param name="updateTimeInfoDic"></param>
        /// <param name="existDownloadInfoDic"></param>
        /// <returns></returns>
        protected bool IsNeedDownLoad(bool haveRouteData, string key, Dictionary<string, AGUpdateTimeInfo> updateTimeInfoDic, Dictionary<string, AGDownLoadInfo> existDownloadInfoDic, ref Dictionary<string, List<string>> historyInfo, ref Dictionary<string, List<string>> delInfo, ref Dictionary<string, AGDownLoadInfo> needSaveDBInfoDic)
        {
            // Returns true when the ckey has no local row. For a local row it returns true if the
            // server has a newer update time, if route data is now wanted but the row lacks it, or
            // if the status is 0, or 1 with a missing file. Each local row also lands in delInfo
            // when true, otherwise in historyInfo when status is 2, and otherwise in
            // needSaveDBInfoDic.
            bool isNeed = false;
            string month = string.Empty;
            
            //下载数据中是否存在匹配的ckey
            if (existDownloadInfoDic.ContainsKey(key))
            {
                AGDownLoadInfo cur = existDownloadInfoDic[key];
                // The month bucket comes from the local row's report date, which matches the
                // yyyyMM suffix of the monthly tables it is stored in.
                month = cur.RptDate.ToString("yyyyMM");
                //对应key的updatetime时间在服务器上比本地的新，则更新
                if (updateTimeInfoDic.ContainsKey(key))
                {
                    //取服务器上最新的updatetime来比较
                    if (cur.UpdateTime < updateTimeInfoDic[key].UpdateTime)
                    {
                        isNeed = true;
                    }
                    else if (haveRouteData && !cur.IsContainsRouteData)
                    {
                        // A row fetched without route data is fetched again when route data is now
                        // wanted. The reverse case does not trigger a download.
                        isNeed = true;
                    }
                    else if (cur.Status == 0 ||
                             (cur.Status == 1 && (string.IsNullOrEmpty(cur.FileName) || !File.Exists(cur.FileName))))
                    {
                        isNeed = true;
                    }
                }
                if (isNeed)
                {
                    if (!delInfo.ContainsKey(month))
                    {
                        delInfo.Add(month, new List<string>());
                    }
                    // The old ckey is queued for deletion under its month, so
                    // DeleteOutdateDataInDB can remove the old rows before new ones are written.
                    delInfo[month].Add(cur.CKey);
                }
                else if (cur.Status == 2)
                {
                    if (!historyInfo.ContainsKey(month))
                    {
                        historyInfo.Add(month, new List<string>());
                    }
                    // A row with status 2 that needs no update is kept as history for its month,
                    // which counts toward GetProgressStep.
                    historyInfo[month].Add(cur.CKey);
                }
                else
                {
                    //addToDB
                    if (!needSaveDBInfoDic.ContainsKey(key))
                    {
                        // Any other current row goes into the save map, and a repeated key keeps
                        // the first row.
                        needSaveDBInfoDic.Add(key, cur);
                    }
                }
            }
            else
            {
                isNeed = true;
            }
            return isNeed;
        }

        /// <summary>
        /// 检查单条数据的信息，若不存在则返回true，否则返回false
        /// </summary>
        /// <param name="key"></param>
        /// <param name="existDownloadInfoDic"></param>
        /// <param name="historyInfo"></param>
        /// <returns></returns>
        protected bool IsNeedDownLoadForKudu(string key, Dictionary<string, AGDownLoadInfo> existDownloadInfoDic, ref Dictionary<string, List<string>> historyInfo)
        {
            // Returns true only when the ckey has no local row. A local row never triggers a
            // download, whatever its status, update time or file.
            bool isNeed = false;
            string month = string.Empty;

            //下载数据中是否存在匹配的ckey
            if (existDownloadInfoDic.ContainsKey(key))
            {
                AGDownLoadInfo cur = existDownloadInfoDic[key];
                month = cur.RptDate.ToString("yyyyMM");
                // Only status-2 rows are recorded, grouped under the yyyyMM month of their report
                // date.
                if (cur.Status == 2)
                {
                    if (!historyInfo.ContainsKey(month))
                    {
                        historyInfo.Add(month, new List<string>());
                    }
                    historyInfo[month].Add(cur.CKey);
                }
            }
            else
            {
                isNeed = true;
            }
            return isNeed;
        }

        /// <summary>
        /// 从服务器获取AccName所对应的UpdateTime
        /// </summary>
        protected Dictionary<string, AGUpdateTimeInfo> GetUpdateTimeInfoFromServer(AGReportDownloadTask curDownloadTask)
        {
            // One request covers every account-day of the task. The result maps ckeys to copies of
            // the returned update-time records. A null task returns null, and an exception returns
            // whatever was mapped before it.
            Dictionary<string, AGUpdateTimeInfo> dic = new Dictionary<string, AGUpdateTimeInfo>();
            try
            {
                if (curDownloadTask == null)
                    return null;

                DataReader dr = new DataReader();
                List<AGUpdateTimeInfo> lst = new List<AGUpdateTimeInfo>();
                AGUpdateTimeInfo item;
                foreach (TalneVan agAccInfo in curDownloadTask.AccountList)
                {
                    for (DateTime dt = curDownloadTask.StartDate; dt.CompareTo(curDownloadTask.EndDate) <= 0; dt = dt.AddDays(1))
                    {
                        item = new AGUpdateTimeInfo();
                        // Every request item carries the current user's CID, whatever the
                        // account's own Cid is.
                        item.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                        item.Accid = agAccInfo.Accid;
                        // Only the date part is sent, so a StartDate with a time of day still asks
                        // for whole days.
                        item.RptDate = dt.Date;

                        lst.Add(item);
                    }
                }
                AGUpdateTimeInfo[] arrInfo = dr.GetUpdateTime(lst.ToArray());
                foreach (AGUpdateTimeInfo info in arrInfo)
                {
                    item = info;
                    AGUpdateTimeInfo temp = new AGUpdateTimeInfo
                    {
                        Cid = item.Cid,
                        Accid = item.Accid,
                        RptDate = item.RptDate,
                        UpdateTime = item.UpdateTime
                    };
                    // The key is built from the returned Accid and RptDate plus the task's device,
                    // so rows the server returns for dates not asked for still get keys.
                    string ckey = item.Accid + "_" + item.RptDate.ToString("yyyyMMdd") + "_" + curDownloadTask.Device;
                    // A ckey returned twice keeps its first entry.
                    if (!dic.ContainsKey(ckey))
                    {
                        dic.Add(ckey, temp);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("getUpdateTime() : ", ex);
            }
            return dic;
        }

        /// <summary>
        /// 从DB中，获取表TrackingREVDownLoadInfo中已存在的账户的报表信息
        /// </summary>
        /// <returns></returns>
        protected Dictionary<string, AGDownLoadInfo> GetExistDownloadInfoFromDB()
        {
            // Loads every TrackingREVDownLoadInfo row into a map keyed by accid_yyyyMMdd_device.
            // Fields that fail to parse become 0 or MinValue, and the first row per key wins.
            // Errors are logged, and the map collected so far is returned.
            Dictionary<string, AGDownLoadInfo> dic = new Dictionary<string, AGDownLoadInfo>();
            string sql = null;
            string key = null;
            DataTable dtDownload = null;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                sql = "SELECT * FROM TrackingREVDownLoadInfo";
                dtDownload = sqlite.GetDataTable(sql);
                if (dtDownload != null)
                {
                    DateTime date = DateTime.MinValue;
                    DateTime dateUpt = DateTime.MinValue;
                    int cid = -1;
                    int accid = -1;
                    int haveData = 0;
                    int status = 0;
                    int device = 0;
                    AGDownLoadInfo item = null;
                    foreach (DataRow dr in dtDownload.Rows)
                    {
                        // The parse variables are shared across rows and TryParse overwrites them
                        // each time. A failed parse therefore gives 0 or MinValue, never the
                        // previous row's value.
                        int.TryParse(dr["cid"].ToString(), out cid);
                        int.TryParse(dr["accid"].ToString(), out accid);
                        int.TryParse(dr["haveRouteData"].ToString(), out haveData);
                        int.TryParse(dr["status"].ToString(), out status);
                        int.TryParse(dr["device"].ToString(), out device);
                        DateTime.TryParse(dr["reportDate"].ToString(), out date);
                        DateTime.TryParse(dr["updateTime"].ToString(), out dateUpt);
        
                        // The key uses the parsed report date and device, so a row with an
                        // unreadable date gets a key with a date part of 00010101.
                        key = accid + "_" + date.ToString("yyyyMMdd") + "_" + device;
                        item = new AGDownLoadInfo();
                        item.TaskType = 0;
                        item.Cid = cid;
                        item.Accid = accid;
                        // The account name comes from a cache lookup by accid instead of from the
                        // table.
                        item.AccName = AGAPICache.GetAccName(accid);
                        item.CKey = dr["ckey"].ToString();
                        item.RptDate = date;
                        item.UpdateTime = dateUpt;
                        // Any stored value other than 1, including an empty one, counts as no
                        // route data.
                        item.IsContainsRouteData = haveData == 1;
                        item.Device = device;
                        item.Status = status;
                        item.FileName = dr["fileName"].ToString();
                        if (!dic.ContainsKey(key)) {
                            dic.Add(key, item);
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetExistDownloadInfoFromDB() :  ", ex);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            return dic;
        }

        /// <summary>
        /// 调整hisotryInfo使之包含job中所有的报表
        /// </summary>
        /// <param name="jobTask"></param>
        /// <param name="downloadInfoDic"></param>
        /// <param name="historyInfoDic"></param>
        protected void AdjustHistoryInfo(AGReportDownloadTask jobTask, Dictionary<string, AGDownLoadInfo> downloadInfoDic, ref Dictionary<string, List<string>> historyInfoDic)
        {
            // Adds, for each day in the task's range, the day's ckey from downloadInfoDic to
            // historyInfoDic under its yyyyMM month. A day with no entry in downloadInfoDic adds
            // an empty string.
            int cid = -1;
            string month = null;
            string ckey = null;
            // Both bounds use only the date part, so time of day does not shorten or lengthen the
            // range.
            DateTime dateStart = jobTask.StartDate.Date;
            DateTime dateEnd = jobTask.EndDate.Date;
            foreach (TalneVan agAccInfo in jobTask.AccountList)
            {
                // dateStart is declared outside the account loop and advances without reset, so
                // the days are walked once from start to end.
                for (; dateStart <= dateEnd; dateStart = dateStart.AddDays(1))
                {
                    month = dateStart.ToString("yyyyMM");
                    //根据accid,date找到对应的ckey
                    ckey = GetCkey(agAccInfo.Accid, dateStart, jobTask.Device, downloadInfoDic);
                    if (!historyInfoDic.ContainsKey(month))
                    {
                        historyInfoDic.Add(month, new List<string>());
                    }
                    // Duplicates are not checked, so a ckey already listed for its month is added
                    // again.
                    historyInfoDic[month].Add(ckey);
                }
            }
        }

        /// <summary>
        /// 根据accid、日期和设备获取对应的ckey，不存在则返回空串
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="rptDate"></param>
        /// <param name="device"></param>
        /// <param name="downloadInfoDic"></param>
        /// <returns></returns>
        protected string GetCkey(int accid, DateTime rptDate, int device, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            // Returns the stored CKey, which may be a GUID, or string.Empty when no entry exists
            // for the account, day and device.
            AGDownLoadInfo item = GetAGDownloadInfo(accid, rptDate, device, downloadInfoDic);
            if (item == null)
                return string.Empty;
            return item.CKey;
        }

        /// <summary>
        /// 从downloadInfoDic中根据accid、rptDate和device得到AGDownLoadInfo
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="rptDate"></param>
        /// <param name="device"></param>
        /// <param name="downloadInfoDic"></param>
        /// <returns></returns>
        protected AGDownLoadInfo GetAGDownloadInfo(int accid, DateTime rptDate, int device, Dictionary<string, AGDownLoadInfo> downloadInfoDic)
        {
            AGDownLoadInfo item = null;
            // Only the date part of rptDate enters the key, through yyyyMMdd, so any time of day
            // finds the same entry.
            string ckey = accid + "_" + rptDate.ToString("yyyyMMdd") + "_" + device;
            // A null map and a missing key both return null.
            if (downloadInfoDic != null && downloadInfoDic.ContainsKey(ckey))
            {
                item = downloadInfoDic[ckey];
            }
            return item;
        }

        /// <summary>
        /// Kudu counterpart of GetReportData. It uses the initDTForKudu layout, and rows are filled
        /// by GetDataTableForKudu with renamed source headers. A bad line drops only its own row,
        /// without failing the whole file.
        /// </summary>
        protected DataTable GetReportDataForKudu(bool haveRouteData, string filename, ref bool isSuc)
        {
            try
            {
                // isSuc is only ever set to false, as in GetReportData.
                if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                {
                    isSuc = false;
                    return null;
                }

                string[] arrHeaders = null;
                string line = null;
                int count = 0;
                int headerCount = 0;
                Dictionary<string, int> headerIndexMap = null;

                DataTable dt = this.initDTForKudu();
                // The same five-level route columns as in the base layout are added when route
                // data is wanted.
                if (haveRouteData)
                {
                    this.AddColumns(dt);
                }

                using (StreamReader streamReader = new StreamReader(filename, Encoding.GetEncoding("GB2312")))
                {
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        arrHeaders = line.Split('\t');
                        // The first line is the header, and its names are trimmed and lower-cased
                        // for the ConvertField lookups.
                        if (count == 0)
                        {
                            headerIndexMap = BuildHeaderIndexMap(arrHeaders);
                            headerCount = arrHeaders.Length;
                            count++;
                        }
                        else
                        {
                            // 调整Header和实际值的数量一致
                            arrHeaders = FormatArrayLength(arrHeaders, headerCount);
                            //filed
                            GetDataTableForKudu(headerIndexMap, arrHeaders, dt);
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Only failures outside the row filling end up here, such as opening or reading
                // the file. Errors while filling a row are caught inside GetDataTableForKudu.
                isSuc = false;
                CLLog.Error("GetReportData() : ", ex);
                return null;
            }
        }

        #endregion



    }//class
}//namespace

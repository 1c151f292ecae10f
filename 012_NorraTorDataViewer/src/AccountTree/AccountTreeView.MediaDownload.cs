/*
 * Downloads an account's report data from one of several search-engine media, extracts the
 * returned archives into local files, and writes the account tree data to the database in staged
 * steps. The grid pages and the tree are refreshed for whatever node the user selects. Download
 * and write steps reach the UI through Invoke, and they check boolProcessPaused between steps so
 * they can stop early. Each download outcome is appended to downLoadMsg, where key 1 holds success
 * lines and key 0 holds failure lines. The remaining methods rebuild the tree, clear grid data,
 * place progress bars and set tab visibility, detaching event handlers while they change controls
 * so those handlers do not fire mid-change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.Entity;
using System.IO;
using System.Net;





using NorraTor.Controls;
using System.Threading;
using NorraTor.DDL;
using SpreadsheetGear;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using NorraTor.Interface;
using NorraTor.RENTETIX;
using NorraTor.RES;
using System.Data.OleDb;

namespace NorraTor.DataViewer.AccountTree
{
    /// <summary>
    /// 账户树视图，包括树和数据表格
    /// </summary>
    public partial class AccountTreeView : UserControl
    {
        /// <summary>
        /// Writes the cached data of one account into the database in a fixed order: the account
        /// row, Baidu tab data, then plans, units, keywords and creatives, each gated by the level
        /// settings. The superProgressBar gets four steps of 20, 80 in all, whatever was written,
        /// because the progress calls sit outside the gates. Progress goes through Invoke, which
        /// runs each update on the UI thread. The method throws if mediaId or curAccname is not a
        /// key in AccountTreeData.
        /// </summary>
        private void initAccData(int mediaId, string curAccname, DateTime downloadTime)
        {
            AccTreeData.DelDataToDic();
            // The account's cache is cleared here and again after the last write, bracketing the
            // database writes.
            AccTreeData.AccountTreeData[mediaId][curAccname].ClearCache();
            // The level settings are copied onto the account data before any write, so the data
            // object carries the same mode that the gates below test.
            AccTreeData.AccountTreeData[mediaId][curAccname].DownloadByLevel = downloadByLevel;
            AccTreeData.AccountTreeData[mediaId][curAccname].DownloadLevel = downloadLevel;

            // All stored rows of the account are deleted first, then the account record is written
            // anew. Together with the Baidu tab data, this is the only write that is not gated by
            // the level settings.
            AccTreeData.DeleteAccnameAllRowsData(mediaId, curAccname);
            AccTreeData.AccountTreeData[mediaId][curAccname].AccountDataToDataBase(curAccname);
            if (mediaId == (int)MEDIA_TYPE.Baidu)//删除TAB页数据
            {
                AccTreeData.DeleteAccnameAllTabsData(mediaId, curAccname);
                AccTreeData.AccountTreeData[mediaId][curAccname].TabsDataToDataBase(curAccname);
            }
            // Plans are written in full mode, or in level mode with any level other than 0.
            // Example: downloadByLevel true with downloadLevel 0 writes no plans, with 1 or 2 it
            // writes them; downloadByLevel false always writes them.
            if ((downloadByLevel && downloadLevel != 0) || (!downloadByLevel))
                AccTreeData.AccountTreeData[mediaId][curAccname].PlanDataToDataBase(downloadTime, curAccname, filepath);
            //分段加载进度
            Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), 20);
            Thread.Sleep(100);
            // Units need level 2 in level mode, so level 1 stops at plans; full mode writes them
            // as well.
            if ((downloadByLevel && downloadLevel == 2) || (!downloadByLevel))
                AccTreeData.AccountTreeData[mediaId][curAccname].UnitDataToDataBase(downloadTime, curAccname, filepath);
            //分段加载进度
            Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), 20);
            Thread.Sleep(100);
            // Keywords and creatives are written only in full mode, whatever downloadLevel holds.
            if (!downloadByLevel) 
                AccTreeData.AccountTreeData[mediaId][curAccname].KeywordDataToDataBase(downloadTime, curAccname, filepath);
            //分段加载进度
            Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), 20);
            Thread.Sleep(100);
            if (!downloadByLevel) 
                AccTreeData.AccountTreeData[mediaId][curAccname].CreativeDataToDataBase(downloadTime, curAccname, filepath);
            AccTreeData.AccountTreeData[mediaId][curAccname].ClearCache();
            AccTreeData.DelDataToDic();
            //分段加载进度
            Invoke(new Action<int>(superProgressBar.AddSingleProgressBarValue), 20);
            Thread.Sleep(100);
        }

        /// <summary>
        /// Runs the media-specific download for one account, trying up to three times until one
        /// attempt succeeds, and records one outcome line in downLoadMsg. The returned array is
        /// filled only in the Shenma branch, the only one that yields file names. For every other
        /// medium the result is null even on success, so their success shows only in downLoadMsg.
        /// </summary>
        private string[] downLoad_Media(IAccountTreeData accData, long[] planIds, DateTime downloadTime)
        {
            string[] zipedFiles = null;

            int cnt = 0;
            string err = string.Empty;
            string mediaName = string.Empty;
            bool downLoadResult = false;
            try
            {
                downLoadResult = false;
                // cnt counts failed attempts, and a success breaks out before the increment, so
                // cnt reaches 3 only after three failures. Example: fail, fail, succeed leaves cnt
                // at 2 and writes no failure line.
                while (cnt < 3)
                {
                    // A pause returns what zipedFiles holds so far, with no message written.
                    if (boolProcessPaused) return zipedFiles;
                    if (accData.SE == (int)MEDIA_TYPE.Baidu)
                    {
                        downLoadResult = this.downLoad_Media_Baidu(accData, downloadTime, planIds, ref err);
                        mediaName = "百度";
                    }
                    else if (accData.SE == (int)MEDIA_TYPE.Sogou)
                    {
                        downLoadResult = this.downLoad_Media_Sogou(accData, downloadTime, planIds, ref err);
                        mediaName = "搜狗";
                    }
                    else if (accData.SE == (int)MEDIA_TYPE.Google)
                    {
                        downLoadResult = this.downLoad_Media_Google(accData, downloadTime, planIds, ref err);
                        mediaName = "谷歌";
                    }
                    else if (accData.SE == (int)MEDIA_TYPE.Qihu)
                    {
                        downLoadResult = this.downLoad_Media_Qihoo(accData, downloadTime, planIds, ref err);
                        mediaName = "360";
                    }
                    else if (accData.SE == (int)MEDIA_TYPE.Shenma)
                    {
                        zipedFiles = this.downLoad_Media_Shenma(accData, downloadTime, planIds, ref err);
                        // Shenma success means a non-empty file list, since its helper returns the
                        // files rather than a flag.
                        downLoadResult = zipedFiles != null && zipedFiles.Length > 0;
                        mediaName = "神马";
                    }
                    else
                    {
                        // Media with no branch here never succeed, so the loop runs three times
                        // and the failure line carries an empty error text.
                        mediaName = "AG";
                    }

                    // Success lines go under key 1; the list is created with the first line and
                    // appended to afterwards.
                    if (downLoadResult)
                    {
                        Thread.Sleep(50);
                        if (!this.downLoadMsg.ContainsKey(1))
                        {
                            List<string> msg = new List<string>();
                            msg.Add(string.Format("\r\n{0} 的{1}账户成功下载\r\n", accData.AccName, mediaName));
                            this.downLoadMsg.Add(1, msg);
                            AccTreeData.IsNotNullValue = false;
                        }
                        else
                        {
                            downLoadMsg[1].Add(string.Format("\r\n{0} 的{1}账户成功下载\r\n", accData.AccName, mediaName));
                            AccTreeData.IsNotNullValue = false;
                        }
                        break;
                    }
                    cnt++;
                }
                // A failure after three attempts reports the error text left by the last attempt,
                // because each attempt writes into the same err.
                if (cnt == 3)
                {
                    if (!this.downLoadMsg.ContainsKey(0))
                    {
                        List<string> msg = new List<string>();
                        // An error saying the user's previous request is still being processed is
                        // replaced by advice to try the AnG download, in both branches below.
                        if (err.Contains("用户的上一个请求仍在处理中"))
                        {
                            err = "搜索引擎账户信息未能正常下载，请尝试使用AnG下载";
                        }
                        msg.Add(string.Format("\r\n{0} 的{1}账户下载失败：\r\n{2}\r\n", accData.AccName, mediaName, err));
                        this.downLoadMsg.Add(0, msg);
                    }
                    else
                    {
                        if (err.Contains("用户的上一个请求仍在处理中"))
                        {
                            err = "搜索引擎账户信息未能正常下载，请尝试使用AnG下载";
                        }
                        downLoadMsg[0].Add(string.Format("\r\n{0} 的{1}账户下载失败：\r\n{2}\r\n", accData.AccName, mediaName, err));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the retries at once, whichever attempt raised it, and records
                // a fixed connection-timeout line under key 0; the exception text goes only to the
                // log.
                CLLog.Error("管理模块downLoad_Media时发生错误！", ex);
                err = "连接服务器超时,请重新连接!\r\n" + ex.Message;
                if (!this.downLoadMsg.ContainsKey(0))
                {
                    List<string> msg = new List<string>();
                    msg.Add(string.Format("\r\n{0} 的{1}账户下载失败：\r\n连接服务器超时\r\n", accData.AccName, mediaName));
                    this.downLoadMsg.Add(0, msg);
                }
                else
                {
                    downLoadMsg[0].Add(string.Format("\r\n{0} 的{1}账户下载失败：\r\n连接服务器超时\r\n", accData.AccName, mediaName));
                }
            }

            return zipedFiles;
        }

        /// <summary>
        /// Returns the files that the account data's DownLoad produced. Its boolean result is not
        /// used; downLoad_Media treats a null or empty array as failure.
        /// </summary>
        private string[] downLoad_Media_Shenma(IAccountTreeData accData, DateTime downloadTime, long[] planIds, ref string err)
        {

            string downloadDate = downloadTime.ToString("yyyyMMddHHmmss");
            string[] zipedFiles = null;
            bool result = accData.DownLoad(ref zipedFiles, ref err, accData.AccName, downloadTime, planIds);
            return zipedFiles;
        }


        /// <summary>
        /// Asks the account data for report URLs, then downloads each one as a gzip file, extracts
        /// it with unZipFile_Baidu and deletes the archive. Returns true once the loop ends or
        /// breaks on level. Returns false on a pause, a failed file download or a failed URL
        /// request.
        /// </summary>
        private bool downLoad_Media_Baidu(IAccountTreeData accData, DateTime downloadTime, long[] planIds, ref string err)
        {
            string downloadDate = downloadTime.ToString("yyyyMMddHHmmss");
            string[] reportTypes = { "计划", "单元", "关键词", "创意" };

            string[] downURL = null;

            // downURL is indexed in step with reportTypes: position 0 is the plan report, 1 the
            // unit report, 2 the keyword report and 3 the creative report.
            if (accData.DownLoad(ref downURL, ref err, accData.AccName, downloadTime, planIds))
            {
                for (int i = 0; i < downURL.Length;i++)
                {
                    if (boolProcessPaused) return false;
                    // A missing URL skips that report without failing the account.
                    if (string.IsNullOrEmpty(downURL[i])) continue;

                    // Invoke runs the progress message update on the UI thread and waits for it.
                    this.Invoke(new Action<string>(superProgressBar.SetSingleProgressBarMsg), string.Format("正在获取账户{0}的{1}报告", accData.AccName, reportTypes[i]));
                    // filepath is joined with no separator added, so it has to end in one.
                    // Example: user ID 12 and account "abc" give filepath + "12_abc_计划_" + the
                    // 14-digit yyyyMMddHHmmss stamp + ".gz" for the plan report.
                    string filename = filepath + UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + accData.AccName + "_" + reportTypes[i] + "_" + downloadDate + ".gz";
                    // One failed file stops the account: the remaining reports are not fetched and
                    // the method returns false, which makes downLoad_Media try again.
                    if (!this.downloadFile(downURL[i], filename)) return false;
                    this.unZipFile_Baidu(filename);
                    File.Delete(filename);
                    // In level mode the loop stops early: level 1 stops after the plan report (i
                    // == 0), and level 2 stops after the unit report (i == 1). The level-2 test
                    // also checks downloadByLevel, so a leftover downloadLevel of 2 does not
                    // truncate a full download.
                    if ((downloadByLevel&&downloadLevel == 1 && i == 0) || (downloadByLevel && downloadLevel == 2 && i == 1))
                    {
                        break;
                    }
                    }

                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Sogou delivers all reports in one zip at downURL[0]. The zip is saved in filepath,
        /// extracted by unZipMediaFile_Sogou and then deleted. Returns false on a pause, a failed
        /// URL request or a failed file download.
        /// </summary>
        private bool downLoad_Media_Sogou(IAccountTreeData accData, DateTime downloadTime, long[] planIds, ref string err)
        {
            string downloadDate = downloadTime.ToString("yyyyMMddHHmmss");
            string[] reportTypes = { "计划", "单元", "关键词", "创意" };

            string[] downURL = null;

            if (accData.DownLoad(ref downURL, ref err, accData.AccName, downloadTime, planIds))
            {
                if (boolProcessPaused) return false;
                this.Invoke(new Action<string>(superProgressBar.SetSingleProgressBarMsg), string.Format("正在获取账户{0}的账户报告", accData.AccName));
                // Element 0 is the archive path. Elements 1 to 4 are the per-report names from
                // GetReportFileName, in plan, unit, keyword, creative order, and the whole array
                // goes to the extractor.
                string[] filenames = new string[] {
                                                    filepath+"\\"+ "download_sogouAccountData.zip",
                                                    filepath + "\\" + NorraTor.Common.Function.GetReportFileName(accData.AccName,"计划",downloadDate),
                                                    filepath + "\\" + NorraTor.Common.Function.GetReportFileName(accData.AccName,"单元",downloadDate),
                                                    filepath + "\\" + NorraTor.Common.Function.GetReportFileName(accData.AccName,"关键词",downloadDate),
                                                    filepath + "\\" + NorraTor.Common.Function.GetReportFileName(accData.AccName,"创意",downloadDate)
                                                  };
                if (!this.downloadFile(downURL[0], filenames[0])) return false;
                this.unZipMediaFile_Sogou(filenames[0], filenames);
                File.Delete(filenames[0]);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Google's DownLoad works directly in filepath and returns a status string, in which only
        /// "1" counts as success.
        /// </summary>
        private bool downLoad_Media_Google(IAccountTreeData accData, DateTime downloadTime, long[] planIds, ref string err)
        {
            string result = accData.DownLoad(accData.AccName, filepath, downloadTime, ref err);
            return result == "1";
        }

        /// <summary>
        /// Fetches one report URL and saves it through downloadFile_qihoo. A missing or empty first
        /// URL still returns true, so downLoad_Media records success with no file written.
        /// </summary>
        private bool downLoad_Media_Qihoo(IAccountTreeData accData, DateTime downloadTime, long[] planIds, ref string err)
        {
            string downloadDate = downloadTime.ToString("yyyyMMddHHmmss");
            string[] downURL = null;
            
            if (accData.DownLoad(ref downURL, ref err, accData.AccName, downloadTime, planIds))
            {
                if (boolProcessPaused) return false;
                
                if (downURL != null && downURL.Length > 0 && (!string.IsNullOrEmpty(downURL[0])))
                {
                    this.Invoke(new Action<string>(superProgressBar.SetSingleProgressBarMsg), string.Format("正在获取账户{0}的报告", accData.AccName));
                    // The name ends in .csv, but downloadFile_qihoo first saves under the .gz form
                    // and then moves the extracted file to this .csv name.
                    string filename = filepath + UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + accData.AccName + "_Qihoo_" + downloadDate + ".csv";
                    if (!this.downloadFile_qihoo(downURL[0], filename)) return false;

                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Downloads the AG reports of an account from URLs supplied by DataReader, saves each to a
        /// zip name from getAGZippedFileName and extracts it with unZipFile. There are no retries:
        /// failures are counted, and the account gets one line in downLoadMsg, under key 0 if any
        /// report failed and key 1 otherwise. A pause returns with no line written.
        /// </summary>
        private void downLoad_AG(int se, int accid, string accName, DateTime downLoadTime)
        {
            string err = string.Empty;
            try
            {
                string[] reportTypes = { "计划", "单元", "关键词", "创意" };
                string downloadDate = downLoadTime.ToString("yyyyMMddHHmmss");
                DataReader reader = new DataReader();
                string[] dataURL = reader.DownLoadAGData(accid);
                int nError = 0;
                // The loop indexes reportTypes with i, so the URLs are read in plan, unit,
                // keyword, creative order.
                for (int i = 0; i < dataURL.Length; i++)
                {
                    if (boolProcessPaused) return;
                    if (string.IsNullOrEmpty(dataURL[i])) continue;
                    // The text after the first '=' has to be non-empty. Example: "...?f=a.zip"
                    // gives "a.zip" and proceeds, while "...?f=" gives "" and counts an error. A
                    // URL with no '=' gives IndexOf -1, so Substring(0) returns the whole URL and
                    // it proceeds. The value is only checked; the saved name comes from
                    // getAGZippedFileName.
                    string filename = dataURL[i].Substring(dataURL[i].IndexOf('=') + 1);
                    if (string.IsNullOrEmpty(filename))
                    {
                        nError++;
                        continue;
                    }
                    this.Invoke(new Action<string>(superProgressBar.SetSingleProgressBarMsg), string.Format("正在获取账户{0}的{1}报告", accName, reportTypes[i]));
                    string zipFile = getAGZippedFileName(se, accName, reportTypes[i], downloadDate);
                    // A failed download counts an error and moves on to the next report rather
                    // than stopping.
                    if (!this.downloadFile(dataURL[i], zipFile))
                    {
                        nError++;
                        continue;
                    }
                    this.unZipFile(se, zipFile);

                }
                // Empty URLs are skipped without counting, so an account whose URLs are all empty
                // is still reported as a success.
                if (nError > 0)
                {
                    if (!this.downLoadMsg.ContainsKey(0))
                    {
                        List<string> msg = new List<string>();
                        msg.Add(string.Format("\r\n{0} 账户下载失败：\r\n服务器下载失败！\r\n", accName));
                        this.downLoadMsg.Add(0, msg);
                    }
                    else
                    {
                        downLoadMsg[0].Add(string.Format("\r\n{0} 账户下载失败：\r\n服务器下载失败！\r\n", accName));
                    }
                }
                Thread.Sleep(50);
                if (nError == 0)
                {
                    if (!this.downLoadMsg.ContainsKey(1))
                    {
                        List<string> msg = new List<string>();
                        msg.Add(string.Format("\r\n{0} 账户成功下载\r\n", accName));
                        this.downLoadMsg.Add(1, msg);
                        AccTreeData.IsNotNullValue = false;
                    }
                    else
                    {
                        downLoadMsg[1].Add(string.Format("\r\n{0} 账户成功下载\r\n", accName));
                        AccTreeData.IsNotNullValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, including one from DownLoadAGData, records a fixed timeout line
                // under key 0; the exception text goes only to the log.
                CLLog.Error("管理模块downLoad_AG时发生错误！", ex);
                err = "连接服务器超时,请重新连接!\r\n" + ex.Message;
                if (!this.downLoadMsg.ContainsKey(0))
                {
                    List<string> msg = new List<string>();
                    msg.Add(string.Format("\r\n{0} 账户下载失败：\r\n连接服务器超时\r\n", accName));
                    this.downLoadMsg.Add(0, msg);
                }
                else
                {
                    downLoadMsg[0].Add(string.Format("\r\n{0} 账户下载失败：\r\n连接服务器超时\r\n", accName));
                }
            }
        }


        /// <summary>
        /// Extracts a zip archive into zipedFolder and returns the paths it handled, directories
        /// included. A missing file gives an empty list. An error partway is logged and the paths
        /// handled so far are returned, so a partial extraction cannot be told from a full one by
        /// the result alone.
        /// </summary>
        public List<string> UnZip(string fileToUnZip, string zipedFolder, string password)
        {
            List<string> unZipFiles = new List<string>();
            FileStream fileWriter = null;
            ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream = null;
            ICSharpCode.SharpZipLib.Zip.ZipEntry ent = null;
            if (!File.Exists(fileToUnZip))
                return unZipFiles;
            try
            {
                zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(fileToUnZip));
                // A null or empty password leaves the stream without one.
                if (!string.IsNullOrEmpty(password)) zipStream.Password = password;

                while ((ent = zipStream.GetNextEntry()) != null)
                {
                    if (!string.IsNullOrEmpty(ent.Name))
                    {
                        // The joined path is switched from '/' to '\' before the folder check and
                        // the directory test below.
                        string fileName = Path.Combine(zipedFolder, ent.Name);
                        fileName = fileName.Replace('/', '\\');

                        // Entries whose resolved path falls outside zipedFolder, such as names
                        // containing "..\", are logged and left out of the result.
                        if (!isInsideFolder(zipedFolder, fileName))
                        {
                            CLLog.Error("跳过解压目录之外的文件：" + ent.Name);
                            continue;
                        }

                        // The path is added before its data is written, so a failure while writing
                        // still leaves it in the returned list.
                        unZipFiles.Add(fileName);

                        // A trailing separator marks a directory entry, which is created instead
                        // of written.
                        if (fileName.EndsWith("\\"))
                        {
                            Directory.CreateDirectory(fileName);
                        }
                        else
                        {
                            // The writer for the previous entry is closed before it is replaced,
                            // and the last fileWriter is closed in finally.
                            if (fileWriter != null) fileWriter.Close();
                            fileWriter = File.Create(fileName);
                            // Entry data is copied in chunks until a read returns 0.
                            int size = 2048;
                            byte[] fileData = null;
                            while (true)
                            {
                                fileData = new byte[size];
                                size = zipStream.Read(fileData, 0, fileData.Length);
                                if (size > 0)
                                {
                                    fileWriter.Write(fileData, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                if (fileWriter != null)
                {
                    fileWriter.Close();
                    fileWriter.Dispose();
                }
                if (zipStream != null)
                {
                    zipStream.Close();
                    zipStream.Dispose();
                }
                if (ent != null)
                {
                    ent = null;
                }
                GC.Collect();
                GC.Collect(1);
            }
            return unZipFiles;
        }
        /// <summary>
        /// Resolves both paths to full form and checks, ignoring case, that the file path starts
        /// with the folder path plus a trailing separator. The separator matters: with folder
        /// C:\out, C:\out\a.csv passes but C:\outside\a.csv does not. An empty folder means the
        /// current directory.
        /// </summary>
        private static bool isInsideFolder(string folder, string fileName)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(fileName);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Decompresses a gzip file into a file at the same path with ".gz" replaced by ".csv",
        /// copying in 51200-byte blocks. Errors are logged and not rethrown, and both streams are
        /// closed in finally, so a failed call can leave a partial .csv behind. The input file is
        /// left in place.
        /// </summary>
        private void unZipFile(string pathAndFileName)
        {
            CLLog.Error("start to unzip file.");
            ICSharpCode.SharpZipLib.GZip.GZipInputStream gzip = null;
            FileStream fileStream = null;

            try
            {
                string aimfile = pathAndFileName.Replace(".gz", ".csv");
                gzip = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(File.OpenRead(pathAndFileName));
                fileStream = File.Create(aimfile);
                int size = 51200;
                byte[] buffer = new byte[51200];
                int cnt = 0;
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                while (true)
                {
                    size = gzip.Read(buffer, 0, buffer.Length);
                    if (size > 0)
                    {
                        fileStream.Write(buffer, 0, size);
                    }
                    else
                    {
                        break;
                    }
                    if (size < 51200)
                    {
                        break;
                    }
                    cnt++;
                    CLLog.Debug("zipcnt=" + cnt);
                }
                watch.Stop();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream = null;
                }
                if (gzip != null)
                {
                    gzip.Close();
                    gzip = null;
                }
            }
            CLLog.Error("end unzipping file.");
        }
        /// <summary>
        /// Downloads a 360 report to the .gz form of fullFilePath, extracts it with UnZip into the
        /// same folder and moves the first extracted file to the .csv name. Returns true when any
        /// bytes were received, even if extraction yields nothing. Empty arguments or an exception
        /// give false.
        /// </summary>
        private bool downloadFile_qihoo(string reportUrl, string fullFilePath)
        {
            bool b = false;
            CLLog.Error("start to download file.");
            // The .csv name built by downLoad_Media_Qihoo turns into the matching .gz name used
            // for the raw download.
            fullFilePath = fullFilePath.Replace("csv","gz");

            if (!string.IsNullOrEmpty(reportUrl) && !string.IsNullOrEmpty(fullFilePath))
            {
                try
                {
                    System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                    HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(reportUrl);
                    // The timeout is 999999 ms, about 16.7 minutes.
                    webRequest.Timeout = 999999;

                    // The request declares that it accepts gzip or deflate responses.
                    webRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                    using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                    {
                        CLLog.Error("HttpWebResponse");
                        using (Stream stream = webResponse.GetResponseStream())
                        {
                            CLLog.Error("stream");

                            using (BinaryReader binaryReader = new BinaryReader(stream))
                            {
                                CLLog.Error("BinaryReader");

                                using (var writer = new BinaryWriter(new FileStream(fullFilePath, FileMode.Create)))
                                {
                                    CLLog.Error("writer");

                                    int cnt = 0;
                                    byte[] data = null;
                                    // Blocks of 51200 bytes are read until one comes back shorter,
                                    // which ReadBytes does only at the end of the stream. The last
                                    // block is still written, even when it is empty.
                                    do
                                    {
                                        data = binaryReader.ReadBytes(1024 * 50);
                                        if (data != null && data.Length > 0)
                                        {
                                            b = true;
                                        }
                                        writer.Write(data);
                                        cnt++;
                                    } while (data.Length == 1024 * 50);
                                    writer.Close();
                                    watch.Stop();
                                }
                                binaryReader.Close();
                            }
                            stream.Close();
                        }


                        webResponse.Close();
                        FileInfo f = new FileInfo(fullFilePath);
                        // UnZip opens the saved file as a zip archive. When it returns at least
                        // one path, the first becomes the .csv file. File.Move throws if that name
                        // already exists, and the outer catch turns this into false.
                        List<string> unZipFiles = UnZip(fullFilePath, f.Directory.FullName, null);
                        if (unZipFiles.Count > 0)
                        {
                            File.Move(unZipFiles[0], fullFilePath.Replace(".gz",".csv"));
                        }
                    }
                    if (!b)
                    {
                        CLLog.Info("下载整账户文件失败,URL=" + reportUrl);
                    }
                }
                catch (IOException e)
                {
                    b = false;
                    CLLog.Error(e.Message + ",URL=" + reportUrl, e);
                }
                catch (Exception e)
                {
                    b = false;
                    CLLog.Error(e.Message + ",URL=" + reportUrl, e);
                }
            }
            CLLog.Error("end dowloading file.");
            return b;

        }
        /// <summary>
        /// Streams URL into filename in chunks of bySize bytes, advancing the single progress bar
        /// by one per chunk. Returns true after a full copy, and false on a pause or an exception.
        /// </summary>
        private bool downloadFile(string URL, string filename)
        {
            try
            {
                HttpWebRequest Myrq = (HttpWebRequest)HttpWebRequest.Create(URL);
                Myrq.Timeout = 30 * 60 * 1000;//超时时间30分钟
                HttpWebResponse myrp = (HttpWebResponse)Myrq.GetResponse();
                Stream st = myrp.GetResponseStream();
                Stream so = new FileStream(filename, FileMode.Create);
                // ContentLength is -1 when the server sends no length. The bar maximum is the
                // expected chunk count plus 20: 10240 bytes with bySize 1024 gives 10 + 20 = 30.
                // Any length under bySize, or -1, gives 1 + 20 = 21.
                long totalDownloadedByte = myrp.ContentLength;
                long avgValue = totalDownloadedByte / this.bySize;//平均值
                if (avgValue > 0)
                {
                    avgValue = avgValue + 20;
                }
                else
                {
                    avgValue = 1;
                    avgValue = avgValue + 20;
                }
                this.Invoke(new Action<int>(this.superProgressBar.SetSingleProgressBarMaxValue), (int)avgValue);

                byte[] by = new byte[bySize];
                int osize = st.Read(by, 0, by.Length);

                while (osize > 0)
                {
                    if (boolProcessPaused) return false;
                    so.Write(by, 0, osize);
                    osize = st.Read(by, 0, bySize);

                    // Every loop pass adds one step, so a body of exactly n full chunks adds n
                    // steps and stays under the padded maximum.
                    this.Invoke(new Action<int>(this.superProgressBar.AddSingleProgressBarValue), 1);
                }
                so.Flush();
                so.Close();
                so.Dispose();
                st.Close();
                myrp.Close();
                Myrq.Abort();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including an HTTP error status that GetResponse raises as a
                // WebException, is logged and returned as false.
                CLLog.Error("AccountTreeView.downloadFile()时发生错误！", ex);
                return false;
            }
        }


        #region 20090121

        /// <summary>
        /// Rebuilds the account tree from AccTreeData.AccountTreeData and focuses the first node,
        /// loading its data by calling agTreeView_AfterSelect directly with null arguments. The
        /// focus handlers are detached around the rebuild and attached again at the end, so
        /// clearing and filling the nodes does not run them.
        /// </summary>
        public void InitTree()
        {


            // Removing the handlers before adding them back also keeps them from being attached
            // twice when InitTree runs again.
            agAccountTree.TreeView.BeforeFocusNode -= new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(agTreeView_BeforeFocusNode);

            agAccountTree.TreeView.AfterFocusNode -= agTreeView_AfterSelect;
            // Clear and Init run on the UI thread through Invoke, and each call blocks until it is
            // done.
            this.Invoke(new Action(agAccountTree.TreeView.Nodes.Clear));
            agAccountTree.AccTreeData = AccTreeData.AccountTreeData;
            this.Invoke(new Action(agAccountTree.Init));
            // An empty tree skips focusing and loading.
            if (agAccountTree.TreeView.Nodes.Count > 0)
            {
                agAccountTree.TreeView.FocusedNode = agAccountTree.TreeView.Nodes[0];
                agTreeView_AfterSelect( null, null);
            }

            agAccountTree.TreeView.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(agTreeView_BeforeFocusNode);

            agAccountTree.TreeView.AfterFocusNode += agTreeView_AfterSelect;

        }




        #endregion

        #region 20090601
        /// <summary>
        /// 退出界面时清理缓存
        /// </summary>
        
        public void ClearCache()
        {
            // Clearing the cache means emptying the grids' data and filters through emptyWorkBook.
            emptyWorkBook();
        }
        /// <summary>
        /// 清空工作簿数据，并设置单元格为空
        /// </summary>
        private void emptyWorkBook()
        {
            // The filters and all five tables are dropped first, then each bind method runs with
            // its table now null.
            allFilterCondition.Clear();
            allFilterData.Clear();

            dtplan = null;
            dtunit = null;
            dtkw = null;
            dtcreative = null;
            dtAccount = null;
            bindPlanData();
            bindUnitData();
            bindKeywordData();
            bindCreativeData();
            BindAccountData();

        }
        #endregion
        /// <summary>
        /// 加载界面中所有页面数据
        /// </summary>
        /// <param name="node">节点</param>
        private void getAllDataOfNodeSelected(DevExpress.XtraTreeList.Nodes.TreeListNode node, string curAccname)
        {
            // A call from another thread re-enters this method through Invoke, so the loading
            // below runs on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    getAllDataOfNodeSelected(node, curAccname);
                }));
            }
            else
            {
                try
                {
                    this.progressPanel.Visible = true;
                    // The node kind, its media type and the selected tab together decide what is
                    // loaded. Combinations not listed, such as a plan node on the plan tab, load
                    // nothing.
                    string nodeTypeStr = agAccountTree.GetCurNode(node);
                    int mediaType = agAccountTree.GetParentAccountMedia(node);
                    if (nodeTypeStr == "account")//节点为账户
                    {
                        // For an account node, each tab loads the account's whole data. The
                        // keyword and creative branches then release that cache once the table is
                        // built.
                        if (tabControl1.SelectedTabPage == pagePlan)
                        {
                            initBeforeGetNodeData("pagePlan", gridplan);
                            planDictionaryToDataTable(mediaType, curAccname);
                        }
                        else if (tabControl1.SelectedTabPage == pageUnit)
                        {
                            initBeforeGetNodeData("pageUnit", gridunit);
                            allUnitDictionaryToDataTable(mediaType, curAccname);
                        }
                        else if (tabControl1.SelectedTabPage == pageKeyWord)
                        {
                            initBeforeGetNodeData("pageKeyWord", gridkeyWord);
                            allKWDictionaryToDataTableByAccount(mediaType, curAccname);
                            //释放关键词缓存
                            AccTreeData.ClearKeywordCache(mediaType, curAccname);
                        }
                        else if (tabControl1.SelectedTabPage == pageCreative)
                        {
                            initBeforeGetNodeData("pageCreative", gridcreative);
                            allCreavDictionaryToDataTableByAccount(mediaType, curAccname);
                            //释放创意缓存
                            AccTreeData.ClearCreativeCache(mediaType, curAccname);
                        }
                        else if (tabControl1.SelectedTabPage == pageAccount)
                        {
                            initBeforeGetNodeData("pageAccount", gridAccount);
                            allAccountInfoToDataTable(mediaType, curAccname);
                        }
                    }
                    else if (nodeTypeStr == "plan")//节点为计划
                    {
                        // Plan nodes pass their Tag text and their trimmed display text to the
                        // loaders.
                        if (tabControl1.SelectedTabPage == pageUnit)
                        {
                            initBeforeGetNodeData("pageUnit", gridunit);
                            unitDictionaryToDataTable(mediaType, curAccname, node.Tag.ToString(), node.GetDisplayText(0).Trim());
                        }
                        else if (tabControl1.SelectedTabPage == pageKeyWord)
                        {
                            initBeforeGetNodeData("pageKeyWord", gridkeyWord);
                            allKWDictionaryToDataTableByPlan(mediaType, curAccname, node.Tag.ToString(), node.GetDisplayText(0).Trim());
                            //释放关键词缓存
                            AccTreeData.ClearKeywordCache(mediaType, curAccname);
                        }
                        else if (tabControl1.SelectedTabPage == pageCreative)
                        {
                            initBeforeGetNodeData("pageCreative", gridcreative);
                            allCreavDictionaryToDataTableByPlan(mediaType, curAccname, node.Tag.ToString(), node.GetDisplayText(0).Trim());
                            //释放创意缓存
                            AccTreeData.ClearCreativeCache(mediaType, curAccname);
                        }
                    }
                    else if (nodeTypeStr == "unit")//节点为单元
                    {
                        // Unit nodes pass the parent plan's Tag and display text first, then their
                        // own.
                        if (tabControl1.SelectedTabPage == pageKeyWord)
                        {
                            initBeforeGetNodeData("pageKeyWord", gridkeyWord);
                            kwDictionaryToDataTable(mediaType, curAccname, node.ParentNode.Tag.ToString(), node.ParentNode.GetDisplayText(0), node.Tag.ToString(), node.GetDisplayText(0).Trim());
                            //释放关键词缓存
                            AccTreeData.ClearKeywordCache(mediaType, curAccname);
                        }
                        else if (tabControl1.SelectedTabPage == pageCreative)
                        {
                            initBeforeGetNodeData("pageCreative", gridcreative);
                            creavDictionaryToDataTable(mediaType, curAccname, node.ParentNode.Tag.ToString(), node.ParentNode.GetDisplayText(0), node.Tag.ToString(), node.GetDisplayText(0).Trim());
                            //释放创意缓存
                            AccTreeData.ClearCreativeCache(mediaType, curAccname);
                        }
                    }
                    this.progressPanel.Visible = false;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                }
            }
        }


        /// <summary>
        /// Enables the tab and records its name in completeLoadedTab.
        /// </summary>
        private void initBeforeGetNodeData(string loadedTabName, DevExpress.XtraGrid.GridControl currentAGCell)
        {
            setTabPageEnable(loadedTabName, true);
            completeLoadedTab.Add(loadedTabName);
        }
        #region 进度条设置
        /// <summary>
        /// Reattaches the stop handler, removing it before adding it so repeated calls keep one
        /// subscription, then initializes the bar and centres it in this control. Example: a
        /// control of 800×600 and a bar of 300×100 give the location (250, 250).
        /// </summary>
        private void initProgressBar(string progressBarName, string msg, int maxValue)
        {
            progressBar.ProgressStopped -= new ProgressStoppedEventHandler(agProgressBar_ProgressStopped);
            progressBar.ProgressStopped += new ProgressStoppedEventHandler(agProgressBar_ProgressStopped);
            progressBar.Init(progressBarName, msg, 0, 0, maxValue);
            progressBar.Location = new Point((this.Size.Width - progressBar.Size.Width) / 2,
                                            (this.Size.Height - progressBar.Size.Height) / 2);
            progressBar.Visible = true;
        }

        /// <summary>
        /// Does the same for superProgressBar, which the download and write steps advance through
        /// Invoke.
        /// </summary>
        private void initSuperProgressBar(string progressBarName, string msg, int maxValue)
        {
            superProgressBar.ProgressStopped -= new ProgressStoppedEventHandler(agProgressBar_ProgressStopped);
            superProgressBar.ProgressStopped += new ProgressStoppedEventHandler(agProgressBar_ProgressStopped);
            superProgressBar.Init(progressBarName, msg, 0, 0, maxValue);
            superProgressBar.Location = new Point((this.Size.Width - superProgressBar.Size.Width) / 2,
                                            (this.Size.Height - superProgressBar.Size.Height) / 2);
            superProgressBar.Visible = true;
        }

        #endregion
        /// <summary>
        /// Shows or hides the account, plan and unit pages for the tree level; the keyword and
        /// creative pages are not touched. Levels other than 0, 1 and 2 leave visibility unchanged.
        /// SelectedPageChanged is detached during the changes, so any page switch they cause does
        /// not run tabControl1_SelectedPageChanged.
        /// </summary>
        private void initPages(int nodeLevel)
        {
            tabControl1.SelectedPageChanged -= new DevExpress.XtraTab.TabPageChangedEventHandler(tabControl1_SelectedPageChanged);
            switch (nodeLevel)
            {
                case 0://节点为媒体
                    pageAccount.PageVisible = true;
                    pagePlan.PageVisible = true;
                    pageUnit.PageVisible = true;
                    break;
                case 1://节点为账户
                    pageAccount.PageVisible = false;
                    pagePlan.PageVisible = false;
                    pageUnit.PageVisible = true;
                    break;
                case 2://节点为计划
                    pageAccount.PageVisible = false;
                    pagePlan.PageVisible = false;
                    pageUnit.PageVisible = false;
                    break;
            }
            tabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tabControl1_SelectedPageChanged);
        }
    }
}

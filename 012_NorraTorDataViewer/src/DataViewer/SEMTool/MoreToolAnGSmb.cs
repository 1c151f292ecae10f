/*
 * Launches an external helper executable from a local install folder, downloading and installing
 * it first when it is absent. Run checks the running process names on the caller's thread, then
 * hands off to a background thread that resolves the install folder, fetches a comma-separated
 * version record, downloads the named zip into the temp folder, extracts it and moves its CymeLix
 * folder into the install folder. Before starting the executable, it writes the current account
 * details to a hidden file beside it. The background thread reads AppName, AppDownLoadUrl and
 * Host, so they must be set before Run.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Diagnostics;
using System.Threading;
using DevExpress.XtraEditors;
using NorraTor.Common;
using NorraTor.Function;

namespace NorraTor.DataViewer.DataViewer.SEMTool
{
    public class MoreToolAnGSmb
    {

        #region private

        /// <summary>
        /// File name of the executable, joined to the install folder with a backslash both to test
        /// for it and to start it.
        /// </summary>
        private string appName = null;
        /// <summary>
        /// When null or empty at run time, it is replaced by a sibling folder of the working
        /// directory's parent and stays set for later runs.
        /// </summary>
        private string appInstallPath = null;
        private string appDownLoadUrl = null;
        /// <summary>
        /// Base URL that the "/Latestversion/" segment and the zip name are appended to.
        /// </summary>
        private string host = null;

        /// <summary>
        /// Panel shown only while the package is downloaded and installed; it is touched through
        /// Invoke because the work runs off the UI thread.
        /// </summary>
        private PanelControl pnlAnGSmb = null;

        #endregion

        public MoreToolAnGSmb(PanelControl pnlAnGSmb)
        {
            this.pnlAnGSmb = pnlAnGSmb;
        }

        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        public string AppInstallPath
        {
            get { return appInstallPath; }
            set { appInstallPath = value; }
        }

        public string AppDownLoadUrl
        {
            get { return appDownLoadUrl; }
            set { appDownLoadUrl = value; }
        }

        public string Host
        {
            get { return host; }
            set { host = value; }
        }

        public void Run()
        {
            string errMsg = string.Empty;
            // The duplicate check runs on the caller's thread so the message box appears there,
            // and no thread is started when it fails.
            if (CheckProcess(ref errMsg) == false) { InfoBox.Show(errMsg); return; }
            // A background thread does not keep the application alive if it exits during a
            // download.
            Thread thr = new Thread(Runing) { IsBackground = true };
            thr.Start();
        }

        private bool CheckProcess(ref string errMsg)
        {
            bool res = true;
            errMsg = string.Empty;
            Process[] parr = Process.GetProcesses();
            foreach (Process currPcoc in parr)
            {
                // Names are lowercased, so a running process matches whatever its casing; the
                // first match sets the message and ends the scan.
                if (currPcoc.ProcessName.ToLower() == "angsmb")
                { errMsg = "AG竞价助手正在运行，请不要重复打开！"; res = false; break; }
                if (currPcoc.ProcessName.ToLower() == "smbupdate")
                { errMsg = "AG竞价助手升级程序正在运行，请不要重复打开！"; res = false; break; }
            }
            return res;
        }

        private void Runing()
        {
            if (string.IsNullOrEmpty(appInstallPath))
            {
                // For a working directory of C:\App\bin the parent is C:\App, giving C:\App\AGSmb.
                string strPath = Directory.GetParent(Environment.CurrentDirectory).ToString();
                strPath += "\\AGSmb";
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                appInstallPath = strPath;//助手安装路径
            }

            if (!File.Exists(appInstallPath + "\\" + appName))
            {
                pnlAnGSmb.Invoke((Action)(() => pnlAnGSmb.Visible = true));
                string strContent = null;
                string[] strArr = null;
                string zipName = null;
                string sysType = "32";
                string tmePath = System.IO.Path.GetTempPath();

                if (!Directory.Exists(appInstallPath))
                {
                    Directory.CreateDirectory(appInstallPath);
                }
                strContent = GetUpdateInfo();
                if (string.IsNullOrEmpty(strContent)) return;
                strArr = strContent.Split(new char[] { ',' });
                // The record must have exactly four comma-separated fields, and the third is the
                // package's base name: "a,b,pkg,d" gives pkg.zip; any other count leaves zipName
                // null and ends the run.
                if (strArr != null && strArr.Length == 4)
                {
                    zipName = strArr[2];
                }
                if (string.IsNullOrEmpty(zipName)) return;
                zipName += ".zip";
                if (DownLoad(host + "/Latestversion/" + zipName, tmePath + "\\" + zipName))//下载成功
                {
                    // Extraction writes into the temp folder itself; the package is expected to
                    // hold a top-level CymeLix folder, whose contents are then moved into the
                    // install folder and whose source is removed.
                    UnZipFiles(tmePath + zipName, tmePath, null, false);
                    CopyFile(tmePath + "CymeLix", appInstallPath);
                    File.Delete(tmePath + zipName);
                }
                pnlAnGSmb.Invoke((Action)(() => pnlAnGSmb.Visible = false));
            }

            // Checked again rather than using an else, so a freshly installed executable is
            // launched in the same run.
            if (File.Exists(appInstallPath + "\\" + appName))
            {
                //创建登陆信息文件
                CreativeNorraTorLoginConfigFile();
                Process.Start(new ProcessStartInfo(appInstallPath + "\\" + appName));
            }
        }

        private void CreativeNorraTorLoginConfigFile()
        {
            // Four values separated by CRLF: user ID, password, customer ID and user name, in that
            // order.
            string userInfo = UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "\r\n" +
                              UserInfoHelper.GetInstance().Account.AuthHeader.PassWord + "\r\n" +
                              UserInfoHelper.GetInstance().Account.CustomerCID + "\r\n" +
                              UserInfoHelper.GetInstance().Account.UserName;
            string filePath = appInstallPath + "\\angsmb.ld";
            // The writer below opens in append mode, so the old file is deleted first to stop new
            // lines from being added after old content.
            File.Delete(filePath);
            TextWriter textWriterLd = new StreamWriter(filePath, true, Encoding.GetEncoding("GB2312"));
            textWriterLd.Write(userInfo);
            textWriterLd.Close();
            FileAttributes attr = File.GetAttributes(filePath);
            // The hidden flag is OR-ed into the existing attributes so the others are kept.
            File.SetAttributes(filePath, attr | FileAttributes.Hidden);
        }

        private string GetUpdateInfo()
        {
            try
            {
                string strContent = null;
                // Any failure in the request or in reading is logged and yields null, which the
                // caller treats as a reason to stop.
                HttpWebRequest vHttpWebRequest = (HttpWebRequest)WebRequest.Create(appDownLoadUrl);
                WebResponse vWebResponse = vHttpWebRequest.GetResponse();
                Stream vStream = vWebResponse.GetResponseStream();
                using (StreamReader vReader = new StreamReader(vStream, Encoding.UTF8))
                {
                    strContent = vReader.ReadToEnd();
                }
                vHttpWebRequest.Abort();
                vWebResponse.Close();
                vStream.Close();
                return strContent;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return null;
        }

        private bool DownLoad(string url, string fileName)
        {
            int dount = 0;
            // At most two attempts; each failure, the last one included, is logged and followed by
            // a 5-second wait, so a failed download takes at least ten seconds before false is
            // returned.
            while (dount < 2)
            {
                try
                {
                    System.Net.WebClient Client = new System.Net.WebClient();
                    Client.DownloadFile(url, fileName);
                    return true;
                }
                catch (Exception ex)
                {
                    dount++;
                    CLLog.Error(ex.Message, ex);
                    System.Threading.Thread.Sleep(5000);
                }
            }
            return false;
        }

        private void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            #region
            ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipPathAndFile));
            if (password != null && password != string.Empty)
                s.Password = password;
            ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
            string tmpEntry = string.Empty;
            while ((theEntry = s.GetNextEntry()) != null)
            {
                string directoryName = outputFolder;
                // Entries that are only folders have an empty file name and are skipped; their
                // folders are created when a file inside them is written.
                string pathToZip = Path.GetFileName(theEntry.Name);

                if (directoryName != "")
                {
                    Directory.CreateDirectory(directoryName);
                }
                if (pathToZip != string.Empty)
                {
                    // Any entry whose name contains ".ini" anywhere is not extracted.
                    if (theEntry.Name.IndexOf(".ini") < 0)
                    {
                        string fileNameToWrite = directoryName + "\\" + theEntry.Name;
                        // Drops a space that follows a backslash in the joined path, so "out\
                        // x.dll" becomes "out\x.dll".
                        fileNameToWrite = fileNameToWrite.Replace("\\ ", "\\");
                        // Entries whose resolved path lands outside the output folder, such as
                        // "..\x.dll", are skipped.
                        if (!IsInsideFolder(directoryName, fileNameToWrite))
                            continue;
                        string fileDirectory = Path.GetDirectoryName(fileNameToWrite);
                        if (!Directory.Exists(fileDirectory))
                            Directory.CreateDirectory(fileDirectory);
                        FileStream streamWriter = File.Create(fileNameToWrite);
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            // ZipInputStream returns 0 at the end of the current entry, which ends
                            // this entry's copy loop.
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        streamWriter.Close();
                    }
                }
            }
            s.Close();
            // Runing passes false here and deletes the zip itself.
            if (deleteZipFile)
            {
                File.Delete(zipPathAndFile);
                Directory.Delete(outputFolder + "CymeLix", true);
            }
            #endregion
        }

        private static bool IsInsideFolder(string folder, string filePath)
        {
            string root = Path.GetFullPath(folder + "\\");
            // The trailing backslash stops a sibling such as C:\TempX\a.dll from matching the root
            // C:\Temp.
            if (!root.EndsWith("\\")) root += "\\";
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void CopyDirectory(string pathSoruce, string pathTarget)
        {
            // Each subfolder is recreated under the target and its contents moved there by
            // CopyFile, which recurses back here.
            string[] dirs = Directory.GetDirectories(pathSoruce);
            DirectoryInfo dir = null;
            foreach (string tmpdir in dirs)
            {
                dir = new DirectoryInfo(tmpdir);
                if (!Directory.Exists(pathTarget + @"\" + dir.Name))
                {
                    Directory.CreateDirectory(pathTarget + @"\" + dir.Name);
                }
                CopyFile(tmpdir, pathTarget + @"\" + dir.Name);
                // CopyFile has already moved the subfolder's own subfolders and deleted it.
                if (Directory.Exists(tmpdir))
                {
                    CopyDirectory(tmpdir, pathTarget + @"\" + dir.Name);
                    Directory.Delete(tmpdir);
                }
            }
        }

        /// <summary>
        /// Moves rather than copies: each file is copied with overwrite and then deleted,
        /// subfolders are handled through CopyDirectory, and finally the emptied source folder is
        /// removed.
        /// </summary>
        private void CopyFile(string pathSoruce, string pathTarget)
        {
            string fileName = string.Empty;
            string[] files = Directory.GetFiles(pathSoruce);
            foreach (string tempFile in files)
            {
                // Target names are lowercased and trimmed, so a file named Setup.DLL arrives as
                // setup.dll.
                fileName = Path.GetFileName(tempFile).ToLower().Trim();
                File.Copy(pathSoruce + @"\" + fileName, pathTarget + @"\" + fileName, true);
                File.Delete(pathSoruce + @"\" + fileName);
            }
            CopyDirectory(pathSoruce, pathTarget);
            Directory.Delete(pathSoruce);
        }
    }

}

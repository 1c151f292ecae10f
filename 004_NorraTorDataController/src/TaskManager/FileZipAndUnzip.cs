using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity.TaskManager;
using NorraTor.Function;

namespace NorraTor.DataController.TaskManager
{
    /// <summary>
    /// Moves a scheduled task's scope file between the client and the task service's file store: the
    /// scope is written as XML (TaskConfigWithXml), zipped and sent (HTTP PUT) to the upload address
    /// that the task service gives (DataReader.GetInputFileUrl), which becomes the task's ScopeUrl;
    /// the reverse downloads a ScopeUrl and reads the XML back. Also saves a task's result file.
    /// </summary>
    public class FileZipAndUnzip
    {
        private static string TaskFolder(string sub)
        {
            string dir = Path.Combine(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath, "task", sub);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Sends the task's scope (accounts, plans, units...) and sets task.ScopeUrl; false when the page's check failed or the send failed.</summary>
        public bool XmlToZipAndWeb(AGTask task, bool checkPassed, List<AGTaskScope> scopes)
        {
            if (task == null || !checkPassed) return false;
            task.TaskScope = scopes ?? new List<AGTaskScope>();
            string xml = TaskConfigWithXml.SaveAGTaskToXml(task, FileNameOf(task) + ".xml");
            return ZipAndSend(task, xml);
        }

        /// <summary>Sends a rank-monitor task's settings and keywords and sets task.ScopeUrl.</summary>
        public bool XmlToZipAndWeb(AGTask task, GarraViaTask rankTask, bool checkPassed)
        {
            if (task == null || rankTask == null || !checkPassed) return false;
            string xml = TaskConfigWithXml.SaveRankMonitorToXml(rankTask, FileNameOf(task) + ".xml");
            return ZipAndSend(task, xml);
        }

        /// <summary>
        /// Sends a budget task's settings (JSON in GB2312, zipped, as FrmUpdateBudgetConf reads
        /// them back) to a new input-file address and returns that address; null on failure.
        /// </summary>
        public string UploadInputFile(BudgetTaskInfo budgetTaskInfo)
        {
            try
            {
                string dir = TaskFolder("upload");
                string name = UserInfoHelper.GetInstance().Account.UserCID + "_" + Guid.NewGuid().ToString("N");
                string json = Path.Combine(dir, name + ".json");
                File.WriteAllText(json, Newtonsoft.Json.JsonConvert.SerializeObject(budgetTaskInfo), System.Text.Encoding.GetEncoding("GB2312"));
                string zip = Path.Combine(dir, name + ".zip");
                using (ZipOutputStream zos = new ZipOutputStream(File.Create(zip)))
                {
                    zos.PutNextEntry(new ZipEntry(name + ".json"));
                    using (FileStream fs = File.OpenRead(json)) fs.CopyTo(zos);
                    zos.CloseEntry();
                }
                string url = new DataReader().GetInputFileUrl();
                if (string.IsNullOrEmpty(url)) return null;
                using (WebClient wc = new WebClient())
                    wc.UploadFile(url, "PUT", zip);
                return url;
            }
            catch (Exception ex)
            {
                CLLog.Error("UploadInputFile()", ex);
                return null;
            }
        }

        private static string FileNameOf(AGTask task)
        {
            return UserInfoHelper.GetInstance().Account.UserCID + "_" + task.JobKey.ToString("N");
        }

        private static bool ZipAndSend(AGTask task, string xmlFile)
        {
            try
            {
                if (string.IsNullOrEmpty(xmlFile) || !File.Exists(xmlFile)) return false;
                string zip = Path.ChangeExtension(xmlFile, ".zip");
                using (ZipOutputStream zos = new ZipOutputStream(File.Create(zip)))
                {
                    zos.PutNextEntry(new ZipEntry(Path.GetFileName(xmlFile)));
                    using (FileStream fs = File.OpenRead(xmlFile)) fs.CopyTo(zos);
                    zos.CloseEntry();
                }
                string url = new DataReader().GetInputFileUrl();
                if (string.IsNullOrEmpty(url)) return false;
                using (WebClient wc = new WebClient())
                    wc.UploadFile(url, "PUT", zip);
                task.ScopeUrl = url;
                return true;
            }
            catch (Exception ex)
            {
                CLLog.Error("XmlToZipAndWeb()", ex);
                return false;
            }
        }

        /// <summary>Downloads a scope file (zip or XML) and returns the local XML file; null on failure.</summary>
        private static string DownloadScope(string url, int appId, int groupId)
        {
            if (string.IsNullOrEmpty(url)) return null;
            try
            {
                string dir = TaskFolder("download");
                string name = appId + "_" + groupId + "_" + Guid.NewGuid().ToString("N");
                string file = Path.Combine(dir, name + ".dat");
                using (WebClient wc = new WebClient()) wc.DownloadFile(url, file);
                if (!IOHelper.CheckSignature(file, 4, "50-4B-03-04")) return file;
                AGZip.Zip.UnZipFile(file, dir, name + ".xml");
                return Path.Combine(dir, name + ".xml");
            }
            catch (Exception ex)
            {
                CLLog.Error("DownloadScope() " + url, ex);
                return null;
            }
        }

        public static AGTask DownLoadUrlToTaskScope(string url, int appId, int groupId)
        {
            string xml = DownloadScope(url, appId, groupId);
            return xml == null ? null : TaskConfigWithXml.GetAGReportFromXml(xml);
        }

        public static GarraViaTask DownLoadUrlToRankXml(string url, int appId, int groupId)
        {
            string xml = DownloadScope(url, appId, groupId);
            return xml == null ? null : TaskConfigWithXml.GetGarraViaTaskFromXml(xml);
        }

        /// <summary>Saves a task's result file from the task service to fileName.</summary>
        public void downloadTaskResultFile(string url, string fileName)
        {
            using (WebClient wc = new WebClient()) wc.DownloadFile(url, fileName);
        }
    }
}

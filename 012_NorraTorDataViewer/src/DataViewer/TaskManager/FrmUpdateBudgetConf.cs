/*
 * Lets the user edit the daily budget list of an existing scheduled task in a three-column grid
 * and save it back. When the form is first shown, it downloads a zip from the task's trigger URL
 * and extracts it beside the download. It then reads the first entry as GB2312 JSON and fills one
 * grid row per update entry below the header row. The finish button reads the grid back and packs
 * the rows with the current user's CID and the e-mail list kept from the download. It uploads
 * them, stores the returned URL on the task, and sends the task update.
 */
using NorraTor.Entity.TaskManager;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorraTor.DDL;
using SpreadsheetGear;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.Controls;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using NorraTor.DataController.TaskManager;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.Text;
using Ionic.Zip;

namespace NorraTor.DataViewer.DataViewer.TaskManager
{
    public partial class FrmUpdateBudgetConf : Form
    {
        /// <summary>
        /// The task as passed in; Shown fetches the current budget config from its trigger URL.
        /// </summary>
        NorraTor.Entity.TaskManager.AGTaskListClass task = null;
        /// <summary>
        /// Converted copy of the task that update() sends; ScopeUrl is the only member changed
        /// here.
        /// </summary>
        NorraTor.Entity.TaskManager.AGTask agTask = null;
        /// <summary>
        /// E-mail list from the downloaded config, written back unchanged on save; stays null if
        /// the config had no update entries.
        /// </summary>
        private string[] emails = null;

        public FrmUpdateBudgetConf(NorraTor.Entity.TaskManager.AGTaskListClass taskInfo)
        {
            // InitializeComponent must run first because InitExcel formats the grid control it
            // creates.
            InitializeComponent();
            InitExcel();
            task = taskInfo;
            agTask = TaskListClassToAGTask.TaskInfoToTask(task);
            InitInfos(task);
        }

        private void FrmUpdateBudgetConf_Shown(object sender, EventArgs e)
        {
            // Download and unzip failures are logged and rethrown, so they leave this handler
            // before the grid is touched.
            string file = DownloadFileFromServer(task.TriggerUrl);
            BudgetTaskInfo budgetTaskInfo = null;
            using (FileStream fs = new FileStream(file, FileMode.Open))
            {
                // The config file is decoded as GB2312 text before JSON parsing.
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("gb2312")))
                {
                    String line = sr.ReadToEnd();
                    budgetTaskInfo = JsonConvert.DeserializeObject<BudgetTaskInfo>(line);
                }
            }

            if (budgetTaskInfo != null && budgetTaskInfo.Updateinfos != null)
            {
                emails = budgetTaskInfo.Emails;
                // Row 0 holds the column headers, so entries start at row 1; e.g. three entries
                // fill rows 1 to 3.
                int row = 1;
                // The workbook lock is held while cells are written and is released in finally
                // even if a write fails.
                agCell1.Workbook.GetLock();
                try
                {
                    foreach (UpdateInfo budget in budgetTaskInfo.Updateinfos)
                    {
                        agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[row, 0].Value = budget.Accname;
                        agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[row, 1].Value = budget.Budget;
                        agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells[row, 2].Value = GetMediaName(budget.Mid);
                        row++;
                    }
                }
                catch (Exception ex)
                {
                    // A failing entry is logged and not rethrown, so rows written before it stay
                    // in the grid.
                    CLLog.Error(ex.Message, ex);
                }
                finally
                {
                    agCell1.Workbook.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Maps a media id to the display name written in the grid's media column; an id outside
        /// the three known MediaType values gives an empty name.
        /// </summary>
        private string GetMediaName(int mid)
        {
            string mediaName = "";
            switch (mid)
            {
                case (int)MediaType.Baidu:
                    mediaName = "百度";
                    break;
                case (int)MediaType.Sogou:
                    mediaName = "搜狗";
                    break;
                case (int)MediaType.Qihoo:
                    mediaName = "360";
                    break;
                default:
                    break;
            }
            return mediaName;
        }

        /// <summary>
        /// Inverse of GetMediaName, used when reading the grid; any unrecognised name falls back to
        /// MediaType.Baidu rather than failing.
        /// </summary>
        private int GetMediaId(string mediaName)
        {
            int mid = (int)MediaType.Baidu;
            switch (mediaName)
            {
                case "百度":
                    mid = (int)MediaType.Baidu;
                    break;
                case "搜狗":
                    mid = (int)MediaType.Sogou;
                    break;
                case "360":
                    mid = (int)MediaType.Qihoo;
                    break;
                default:
                    break;
            }
            return mid;
        }

        private void InitInfos(AGTaskListClass task)
        {
            lb_name.Text = task.Name;
            // Shown as year, month and day digits followed by a 24-hour time.
            lb_time.Text = task.Schedule.StartDate.ToString("yyyyMMdd HH:mm:ss");
        }

        /// <summary>
        /// Column order must match the indices Shown writes and ReadExcel reads: account 0, daily
        /// budget 1, media 2, each 10 wide.
        /// </summary>
        private void InitExcel()
        {
            //账户	每日预算	媒体
            string[] headerList = new string[] { "账户", "每日预算", "媒体"};
            double[] columnWidth = new double[] {10, 10, 10};
            agCell1.InitWorkbookFormat(headerList, columnWidth);
            agCell1.AGCellFormat = headerList;
            agCell1.AGCellFormatWidth = columnWidth;
        }

        /// <summary>
        /// Downloads the zip at the given URL into task\download under the application folder and
        /// returns the full path of the first file extracted from it.
        /// </summary>
        public string DownloadFileFromServer(string serverFileName)
        //下载服务器端的文件到本地
        {
            string downFileName = null;
            string localPath = Application.StartupPath + "\\task\\download";

            WebClient client = new WebClient();
            try
            {
                createDirectory(localPath);

                String tempFile = localPath + "\\temp.zip";

                if (!File.Exists(tempFile))
                    File.Delete(tempFile);
                // Always saved under the same temp.zip name; unZipFile deletes it after
                // extraction.
                client.DownloadFile(serverFileName, tempFile);

                downFileName = unZipFile(tempFile);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw ex;
            }

            return downFileName;
        }

        /// <summary>
        /// Extracts a zip into its own folder and returns the path of its first entry; e.g.
        /// C:\app\task\download\temp.zip with first entry conf.txt gives
        /// C:\app\task\download\conf.txt.
        /// </summary>
        private string unZipFile(string absoluteFileName)
        {
            String unzipFileName = null;
            String unzipPath = absoluteFileName.Substring(0, absoluteFileName.LastIndexOf("\\"));
            try
            {
                ZipFile zipfile = Ionic.Zip.ZipFile.Read(absoluteFileName);
                foreach (String filename in zipfile.EntryFileNames)
                {
                    unzipFileName = filename;
                    break;
                }

                // Every entry is checked before anything is extracted, so one entry resolving
                // outside the folder aborts the whole extraction.
                foreach (String entryName in zipfile.EntryFileNames)
                {
                    if (!IsInsideFolder(unzipPath, entryName))
                    {
                        zipfile.Dispose();
                        throw new InvalidDataException("Zip entry path is outside the extraction folder: " + entryName);
                    }
                }

                // An older copy of the first entry is removed before extracting.
                if (File.Exists(unzipPath + "\\" + unzipFileName))
                    File.Delete(unzipPath + "\\" + unzipFileName);

                zipfile.ExtractAll(unzipPath);
                zipfile.Dispose();
                File.Delete(absoluteFileName);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw ex;

            }

            return unzipPath + "\\" + unzipFileName;
        }

        /// <summary>
        /// Resolves the entry against the base folder and checks that the result still lies under
        /// it, ignoring case. The base gets one trailing separator, so C:\dl2 does not pass for
        /// C:\dl. E.g. ..\x.txt under C:\a\dl resolves to C:\a\x.txt, which does not start with
        /// C:\a\dl\, so the result is false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string entryName)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, entryName));
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Creates each missing directory along a backslash-separated path by growing the prefix
        /// one segment at a time; e.g. C:\app\task checks C:, then C:\app, then C:\app\task.
        /// </summary>
        private void createDirectory(string path)
        {
            try
            {
                string[] pathDir = path.Split("\\".ToCharArray());
                string totalDir = string.Empty;
                for (int i = 0; i < pathDir.Length; i++)
                {
                    if (i == 0)
                        totalDir = pathDir[i];
                    else
                        totalDir = totalDir + "\\" + pathDir[i];
                    if (!Directory.Exists(totalDir))
                    {
                        Directory.CreateDirectory(totalDir);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw ex;
            }
        }

        private void agCell1_Load(object sender, EventArgs e)
        {

        }

        /**
     * 读取Excel数据
     * */
        private List<UpdateInfo> ReadExcel()
        {
            // Commits any cell still being edited so its typed value is read below.
            agCell1.Workbook.EndEdit();

            List<UpdateInfo> budgets = new List<UpdateInfo>();
            agCell1.Workbook.GetLock();
            try
            {
                // The count includes the header row; with the used range starting at row 0 and
                // three data rows, it is 4 and rows 1 to 3 are read.
                int count = agCell1.Workbook.ActiveWorkbook.Worksheets[0].UsedRange.RowCount;
                IRange range = agCell1.Workbook.ActiveWorkbook.Worksheets[0].Cells;

                for (int i = 1; i < count; i++)
                {
                    // Rows missing an account or a budget are skipped; the media cell is optional.
                    if (range[i, 0].Value == null || range[i, 1].Value == null)
                        continue;
                    string accName = range[i, 0].Text;
                    string dailyBudget = range[i, 1].Text;
                    UpdateInfo budget = new UpdateInfo();
                    budget.Accname = accName;
                    // A non-numeric budget throws here; the catch below logs it and rethrows, so no
                    // partial list is returned.
                    budget.Budget = Convert.ToDouble(dailyBudget);
                    if (range[i, 2].Value != null)
                    {
                        // Media is mapped from its display text; when the cell is empty, Mid is
                        // left unset.
                        budget.Mid = GetMediaId(range[i, 2].Value.ToString());
                    }
                    budgets.Add(budget);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                // Rethrown so update() treats any bad row as a failed save.
                throw;
            }
            finally
            {
                agCell1.Workbook.ReleaseLock();
            }
            return budgets;
        }

        /// <summary>
        /// Setting DialogResult to OK closes the form when it was opened with ShowDialog; on
        /// failure the form stays open for another try.
        /// </summary>
        private void btn_finishi_Click(object sender, EventArgs e)
        {
            if (update())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                XtraMessageBox.Show("修改任务失败，请稍后重试！", "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Builds the new config from the grid, uploads it, points the task's ScopeUrl at the
        /// upload and sends the task update. Any exception, including a non-numeric budget, is
        /// logged and reported as false. The wait cursor is reset in both cases.
        /// </summary>
        private bool update()
        {
            bool updated = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                List<UpdateInfo> budgets = ReadExcel();

                BudgetTaskInfo budgetTaskInfo = new BudgetTaskInfo();
                // The CID comes from the logged-in account, not from the downloaded config.
                budgetTaskInfo.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                budgetTaskInfo.Emails = emails;
                budgetTaskInfo.Updateinfos = budgets.ToArray();

                FileZipAndUnzip zipHelper = new FileZipAndUnzip();
                string url = zipHelper.UploadInputFile(budgetTaskInfo);

                agTask.ScopeUrl = url;
                DataReader d = new DataReader();
                updated = d.UpdateTaskConfig(agTask);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            this.Cursor = Cursors.Default;

            return updated;
        }
    }
}

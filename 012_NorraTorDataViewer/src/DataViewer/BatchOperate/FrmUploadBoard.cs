/*
 * Runs a batch upload of keywords or creatives from the first sheet of an Excel workbook, in a
 * dialog that shows a progress bar and a running log. Once the form is shown, a BackgroundWorker
 * copies the non-empty rows into a tab-separated temp file. It checks the header row against the
 * columns required for the chosen level and ID mode, then reads the temp file back in batches,
 * groups each batch by account and passes it to the media-specific keyword or creative uploader.
 * Lines of each successful batch are appended to a second temp file, and at completion the lines
 * missing from it become a CSV of rows not uploaded, saved beside an Excel copy of the result
 * record, after which a history row goes to the database. The worker reaches the UI only through
 * ReportProgress codes 1 to 4, and the record file and uploaders it relies on are set up by the
 * constructor that takes arguments.
 */
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.RES;
using DevExpress.XtraEditors;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV3;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public class FrmUploadBoard : Form
    {
        /// <summary>
        /// Base name shared by TempFile and TempFileDone under the relative temp directory.
        /// </summary>
        private const string tmpFile = "tmp_upload";      // 临时文件，用于上传
        /// <summary>
        /// Set by InitRecordFile from the input file name plus a minute stamp; RecordPath reads it,
        /// so it must be set before anything uses RecordPath.
        /// </summary>
        private string recordFileName = null;                 // 记录文件名
        /// <summary>
        /// Created in the parameterless constructor; it supports cancellation, which Upload polls
        /// once per line.
        /// </summary>
        private BackgroundWorker worker = null;
        private Dictionary<string, List<SEKeyword>> allaccKwDic = new Dictionary<string, List<SEKeyword>>();        // 所有账户的关键词
        /// <summary>
        /// Running total of the counts returned by the uploaders, written to the history record at
        /// completion.
        /// </summary>
        private int successCnt = 0;
        /// <summary>
        /// Header cells of the input sheet, kept by InitProgressBar so the completion handler can
        /// head the CSV of rows that were not uploaded.
        /// </summary>
        private string[] KWheaders = null;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.SimpleButton btn_record;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        /// <summary>
        /// 媒体ID
        /// </summary>
        public int Media { get; set; }
        /// <summary>
        /// 上传类型 关键词/创意
        /// </summary>
        public int MaterialLevel { get; set; }
        /// <summary>
        /// 新建or补充  补充=0  新建=1
        /// </summary>
        public int UploadType { get; set; }
        /// <summary>
        /// 是否更新
        /// </summary>
        public bool IsUpdate { get; set; }
        /// <summary>
        /// 按照ID上传
        /// </summary>
        public bool UploadByID { get; set; }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 是否根据计划id增加计划
        /// </summary>
        public bool AddPlan { get; set; }

        /// <summary>
        /// Taken when the form is constructed and paired with endTime in the history record.
        /// </summary>
        private DateTime startTime;
        private DateTime endTime;
        /// <summary>
        /// 操作类型
        /// </summary>
        private string OpType
        {
            get
            {
                // Maps MaterialLevel 1 to 关键词 and every other value to 创意; this label is only
                // passed to the history record.
                string type = "";
                if (MaterialLevel == 1)
                {
                    type = "关键词";
                }
                else
                {
                    type = "创意";
                }
                return type;
            }
        }

        /// <summary>
        /// Both are built in the argument constructor whatever the level is; each stays null unless
        /// Media is Baidu.
        /// </summary>
        IKeywordUploader keywordUploader;
        ICreativeUploader creativeUploader;

        /// <summary>
        /// Comma-separated entries from an embedded resource, passed to RemoveSpecialChars when
        /// creatives are built; stays null if loading fails.
        /// </summary>
        protected string[] specialList;

        /// <summary>
        /// Reads the embedded list as UTF-8 and splits it on commas, dropping empty entries, so
        /// "a,,b," gives two items. Any failure, including a missing resource (a null stream makes
        /// the StreamReader throw), is only logged.
        /// </summary>
        private void SetSpecialChars()
        {
            try
            {
                // ResClass is instantiated only to reach the assembly that holds the resource.
                ResClass resclass = new ResClass();
                using (Stream stream = resclass.GetType().Assembly.GetManifestResourceStream("NorraTor.RES.KR.SpecialChars.txt"))
                {
                    using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                    {
                        string content = sr.ReadToEnd();
                        specialList = content.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }
            }
            catch(Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first for controls and worker wiring, then
        /// stores the options.
        /// </summary>
        public FrmUploadBoard(int media, int materialLevel, int uploadType, bool addPlan, bool uploadById, string filename, bool isUpdate)
            : this()
        {
            Media = media;
            MaterialLevel = materialLevel;
            UploadType = uploadType;
            AddPlan = addPlan;
            UploadByID = uploadById;
            FileName = filename;
            IsUpdate = isUpdate;

            // Must come before the uploaders are created: it sets recordFileName, which RecordPath
            // reads, and it needs FileName and MaterialLevel already assigned.
            InitRecordFile();

            // Both uploaders receive the same record path; BatchLimit and BatchUpload later pick
            // the one matching MaterialLevel.
            keywordUploader = GenerateKeywordUploader(Media, IsUpdate, UploadByID, RecordPath, AddPlan);
            creativeUploader = GenerateIdeaUploader(Media, IsUpdate, UploadByID, RecordPath, AddPlan);
        }

        /// <summary>
        /// Only wires events; the upload itself starts from the Shown handler, so nothing runs
        /// until the form is displayed.
        /// </summary>
        public FrmUploadBoard()
        {
            InitializeComponent();
            SetSpecialChars();
            Shown += FrmUploadBoard_Shown;
            worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            // ReportProgress serves as a message channel with codes, not percentages, and it
            // throws unless WorkerReportsProgress is on before the worker runs.
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.WorkerSupportsCancellation = true;
            startTime = DateTime.Now;
            this.btn_record.Click += new EventHandler(btn_record_Click);
            btn_confirm.Click += btn_confirm_Click;
            this.FormClosing += FrmUploadBoard_FormClosing;
        }

        /// <summary>
        /// Refuses to close while the worker runs, so the dialog stays open until the work ends or
        /// a confirmed cancel stops it; btn_confirm only becomes visible afterwards.
        /// </summary>
        void FrmUploadBoard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (worker.IsBusy)
            {
                e.Cancel = true;
            }
        }

        void btn_confirm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void btn_record_Click(object sender, EventArgs e)
        {
            FrmUploadRecord frm = new FrmUploadRecord();
            frm.ShowDialog();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, whether the work finished, was cancelled or
        /// hit an error. Order matters: the rows not uploaded are extracted before both temp files
        /// are deleted, and the Excel copy and the CSV are written before their source text files
        /// are deleted.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Produces RecordPath_rest.txt with the temp lines that never reached the done file.
            DealWithData(TempFile, TempFileDone);
            FileInfo tempFile = new FileInfo(TempFile);
            if (tempFile.Exists)
                tempFile.Delete();

            FileInfo tempDoneFile = new FileInfo(TempFileDone);
            if (tempDoneFile.Exists)
                tempDoneFile.Delete();

            //记录结果转换成excel
            SpreadsheetGear.IWorkbook wb = SpreadsheetGear.Factory.GetWorkbook(RecordPath);
            // SpreadsheetGear opens the tab-separated record file and saves it with .xlsx
            // appended, so uploadrecords/kw_(yyyyMMddHHmm) becomes
            // uploadrecords/kw_(yyyyMMddHHmm).xlsx.
            string excelpath = RecordPath + ".xlsx";

            wb.SaveAs(excelpath, SpreadsheetGear.FileFormat.OpenXMLWorkbook);

            wb.Close();
            // CSV of rows not uploaded, headed by the input's header cells; it is skipped when
            // KWheaders is null or the rest file does not exist.
            ConvertTxt2Csv(KWheaders, RecordPath + "_rest.txt", RecordPath + "_rest.csv");

            // The text record is removed once its Excel copy exists; only the .xlsx path goes into
            // the history.
            FileInfo recordFile = new FileInfo(RecordPath);
            recordFile.Delete();

            FileInfo newSuccFile = new FileInfo(RecordPath + "_rest.txt");
            newSuccFile.Delete();

            endTime = DateTime.Now;
            IxdatoDBController ixdatoDBController = new IxdatoDBController();
            // History stores 1 for update runs and 0 otherwise.
            int optype = IsUpdate ? 1 : 0;
            // Total is the progress maximum, i.e. the data line count after Upload subtracted the
            // blank lines.
            int tot = progressBar.Properties.Maximum;
            ixdatoDBController.WriterHistory(startTime, endTime, Media, OpType, "uploadv2", excelpath, optype, tot, successCnt);

            // Replaces the cancel button with the confirm and record buttons and hides the
            // cancellation panel, whether or not a cancel was requested.
            this.Cursor = Cursors.Default;
            this.btn_cancel.Visible = false;
            this.btn_confirm.Visible=this.btn_record.Visible=true;
            this.progressPanel1.Visible = false;
            CLLog.Info("上传结束");
        }

        private string TempFile
        {
            // Relative to the current working directory; it holds the sheet copy, header line
            // first.
            get { return "temp" + Path.DirectorySeparatorChar + tmpFile; }
        }

        private string TempFileDone
        {
            // Holds the header line plus every line of each batch that the uploader reported as
            // succeeded.
            get { return "temp" + Path.DirectorySeparatorChar + tmpFile + "_done"; }
        }

        private string RecordPath
        {
            // Tab-separated result log whose header line is written by InitRecordFile; the path is
            // handed to both uploaders.
            get { return "uploadrecords" + Path.DirectorySeparatorChar + recordFileName; }
        }

        /// <summary>
        /// Splits the first line on tabs into headers and counts the remaining lines, so a header
        /// plus three rows gives 3. On an empty file ReadLine returns null and the Split throws.
        /// </summary>
        private int GetRowCnt(string filename, ref string[] headers)
        {
            int rowcnt = 0;
            headers = null;
            using (StreamReader sr = new StreamReader(filename, Encoding.UTF8))
            {
                var header = sr.ReadLine();
                headers = header.Split('\t');
                while (!sr.EndOfStream)
                {
                    rowcnt++;
                    sr.ReadLine();
                }
            }
            return rowcnt;
        }

        /// <summary>
        /// 生成临时上传文件，去除空行
        /// </summary>
        /// <returns></returns>
        private string[] InitProgressBar()
        {
            // Copies sheet 0 of FileName into TempFile as tab-joined lines and reports the data
            // line count as the progress maximum. On any exception it logs, and it still stores
            // and returns whatever headers were read, possibly null.
            string[] headers = null;
            try
            {
                DirectoryInfo di = new DirectoryInfo("temp");
                if (!di.Exists)
                {
                    di.Create();
                }
                // NPOI opens the .xlsx by path; only the first sheet is read.
                NPOI.SS.UserModel.IWorkbook wb = new XSSFWorkbook(FileName);
                NPOI.SS.UserModel.ISheet sheet = wb.GetSheetAt(0);
                // LastRowNum is zero-based, hence the inclusive loop bound.
                int rowcount = sheet.LastRowNum;
                int tempcount = 0;

                using (StreamWriter sw = new StreamWriter(TempFile, false, Encoding.UTF8))
                {
                    for (int i = 0; i <= rowcount; i++)
                    {
                        // GetRow returns null for rows that were never written; GetTextFromRow
                        // turns those into an empty string, which is skipped below.
                        var row = sheet.GetRow(i);
                        if (i == 0)
                        {
                            // The header row fixes the column count for every later row, so each
                            // written line has exactly headers.Length fields.
                            headers = GetHeaders(row);
                        }
                        var rowstr = GetTextFromRow(row, headers.Length);
                        // Only missing rows are dropped here; a row of blank cells still yields a
                        // string of tabs, which Upload drops later.
                        if (!string.IsNullOrEmpty(rowstr))
                        {
                            sw.WriteLine(rowstr);
                            tempcount++;
                        }
                        if (i == 0)
                        {
                            // The header line also seeds the done file, so when DealWithData takes
                            // the difference the header never counts as a pending row.
                            using (StreamWriter sw1 = new StreamWriter(TempFileDone, true, Encoding.UTF8))
                            {
                                sw1.WriteLine(rowstr);
                            }
                        }
                    }
                }
                // Code 1 sets the progress maximum; tempcount includes the header line, so a
                // header plus three data rows gives 3.
                worker.ReportProgress(1, tempcount - 1);
                wb.Close();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            KWheaders = headers;
            return headers;
        }

        private string[] GetHeaders(IRow row)
        {
            // Only cells that exist in the row are listed, in column order, and each is read as a
            // string.
            string[] headers = new string[row.Cells.Count];
            for (int i = 0, len = row.Cells.Count; i < len; i++)
            {
                headers[i] = row.Cells[i].StringCellValue;
            }
            return headers;
        }

        /// <summary>
        /// Creates uploadrecords if needed and writes the record file's tab-joined header line,
        /// replacing any file of the same name. Only MaterialLevel 1 and 2 have a header list; for
        /// any other level headers stays null and the loop below throws.
        /// </summary>
        private void InitRecordFile()
        {
            DirectoryInfo di = new DirectoryInfo("uploadrecords");
            if (!di.Exists)
                di.Create();
            FileInfo fi = new FileInfo(FileName);
            // Strips the last extension and appends a minute stamp, so kw.xlsx becomes
            // kw_(yyyyMMddHHmm); a name without a dot makes Substring(0, -1) throw.
            recordFileName = fi.Name.Substring(0, fi.Name.LastIndexOf('.')) + "_(" + DateTime.Now.ToString("yyyyMMddHHmm") + ")";
            string recordPath = RecordPath;
            using (StreamWriter sw = new StreamWriter(recordPath, false, Encoding.UTF8))
            {
                string[] headers = null;
                if (MaterialLevel == 1)
                {
                    headers = new string[] 
                                        {   "媒体",
                                            "账户",
                                            "计划ID",
                                            "计划",
                                            "单元ID",
                                            "单元",
                                            "关键词ID",
                                            "关键词",
                                            "匹配方式",
                                            "出价",
                                            "URL-PC端",
                                            "URL-移动端",
                                            "标签(百度)",
                                            "小程序url(百度)",
                                            "关键词状态",
                                            "deeplink(百度)",
                                            "deeplink(百度返回)",
                                            "结果",
                                            "详细"
                                        };
                }
                else if (MaterialLevel == 2)
                {
                    headers = new string[] 
                                        {   "媒体",
                                            "账户",
                                            "计划ID",
                                            "计划",
                                            "单元ID",
                                            "单元",
                                            "创意ID",
                                            "创意标题",
                                            "创意描述第一行",
                                            "创意描述第二行",
                                            "访问URL-PC端",
                                            "显示URL-PC端",
                                            "访问URL-移动端",
                                            "显示URL-移动端",
                                            "创意状态",
                                            "设备偏好",
                                            "deeplink(百度)",
                                            "结果",
                                            "详细"
                                        };
                }
                // Joins with tabs and no leading separator, the same result as string.Join("\t",
                // headers).
                string result = null;
                foreach (var header in headers)
                {
                    if (result == null)
                        result = header;
                    else
                        result += "\t" + header;
                }
                sw.WriteLine(result);
            }
        }

        /// <summary>
        /// Runs on the UI thread and decodes the worker's codes: 1 sets the maximum, 2 appends a
        /// timestamped log line, 3 advances the bar by a count, and 4 restores the cursor after a
        /// cancel.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 1)
            {
                progressBar.Properties.Maximum = Convert.ToInt32(e.UserState);
                CLLog.Info("max=" + progressBar.Properties.Maximum);
            }
            if (e.ProgressPercentage == 2)
            {
                DateTime time = DateTime.Now;
                // Each log line reads as the timestamp, the |~| separator, then the message.
                var temp = time.ToString("yyyy-MM-dd HH:mm:ss") + " |~| " + Convert.ToString(e.UserState);
                memoEdit1.Text = memoEdit1.Text + temp + "\r\n";
                // Moves the caret to the end and scrolls so that the newest line stays visible.
                this.memoEdit1.Select(this.memoEdit1.Text.Length, 0);
                this.memoEdit1.ScrollToCaret(); 
            }
            else if (e.ProgressPercentage == 3)
            {
                // Progress is cumulative: each code 3 adds its count to the current value.
                progressBar.EditValue = (int)progressBar.EditValue + Convert.ToInt32(e.UserState);
            }
            else if (e.ProgressPercentage == 4)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The worker body builds the temp file, validates the headers, then uploads. Every
        /// exception is caught, logged and announced in the text box, so the completion handler
        /// never receives an error and always runs its cleanup path.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var headers = InitProgressBar();
                if (CheckHeaders(headers))
                {
                    FileInfo tempFile = new FileInfo(TempFile);
                    FileInfo tempFileDone = new FileInfo(TempFileDone);
                    // The temp file can be missing when InitProgressBar failed before creating it.
                    if (tempFile.Exists)
                    {
                        Upload();
                    }
                    else
                    {
                        AppendInfoToText("无法读取临时文件");
                    }
                }
                else
                {
                    AppendInfoToText(" [ERROR] 文件表头不符合要求，请按照模板填写物料！");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                // Writes the progress maximum into the log just before the abort message.
                worker.ReportProgress(2, progressBar.Properties.Maximum);
                AppendInfoToText(" [ERROR] 任务已终止，请检查操作记录，重新上传失败的物料");
            }
        }

        /// <summary>
        /// Returns true when every column required for the current MaterialLevel and UploadByID
        /// mode appears among the headers. Extra columns and any order are accepted, and duplicate
        /// names collapse in the set. ID mode requires the ID column in place of 计划 and 单元.
        /// </summary>
        private bool CheckHeaders(string[] headers)
        {
            HashSet<string> tempHeaders = new HashSet<string>();
            foreach (var header in headers)
            {
                tempHeaders.Add(header);
            }
            string[] myheaders = null;
            if (MaterialLevel == 1)
            {
                if (UploadByID)
                {
                    myheaders = new string[] { "账户",
                                                "关键词ID",
                                                "关键词",
                                                "匹配方式",
                                                "出价",
                                                "URL-PC端",
                                                "URL-移动端",
                                                "标签(百度)",
                                                "小程序url(百度)",
                                                "关键词状态",
                                                "deeplink(百度)"
                                              };
                }
                else
                {
                    myheaders = new string[] { "账户",
                                                "计划",
                                                "单元",
                                                "关键词",
                                                "匹配方式",
                                                "出价",
                                                "URL-PC端",
                                                "URL-移动端",
                                                "标签(百度)",
                                                "小程序url(百度)",
                                                "关键词状态",
                                                "deeplink(百度)"
                                              };
                }
            }
            else if (MaterialLevel == 2)
            {
                if (UploadByID)
                {
                    myheaders = new string[] { "账户",
                                                "创意ID",
                                                "创意标题",
                                                "创意描述第一行",
                                                "创意描述第二行",
                                                "访问URL-PC端",
                                                "显示URL-PC端",
                                                "访问URL-移动端",
                                                "显示URL-移动端",
                                                "创意状态",
                                                "设备偏好",
                                                "deeplink(百度)"
                                             };
                }
                else
                {
                    myheaders = new string[] { "账户",
                                                "计划",
                                                "单元",
                                                "创意标题",
                                                "创意描述第一行",
                                                "创意描述第二行",
                                                "访问URL-PC端",
                                                "显示URL-PC端",
                                                "访问URL-移动端",
                                                "显示URL-移动端",
                                                "创意状态",
                                                "设备偏好",
                                                "deeplink(百度)"
                                             };
                }
            }

            // MaterialLevel must be 1 or 2; for any other value myheaders is still null here and
            // the loop throws.
            foreach (var header in myheaders)
            {
                if (!tempHeaders.Contains(header))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Batch size comes from the uploader for the level: 1 means keywords, anything else means
        /// creatives.
        /// </summary>
        private int BatchLimit
        {
            get
            {
                if (MaterialLevel == 1)
                {
                    return keywordUploader.BatchLimit;
                }
                else
                {
                    return creativeUploader.BatchLimit;
                }
            }
        }

        private void Upload()
        {
            try
            {
                using (StreamReader sr = new StreamReader(TempFile, Encoding.UTF8))
                {
                    // The header line is trimmed before names are mapped to indexes, so trailing
                    // tabs left by empty header cells drop off; a repeated name makes getHeaderDic
                    // throw, which ends the upload through the catch below.
                    string headerline = sr.ReadLine().Trim();
                    Dictionary<string, int> headerDic = getHeaderDic(headerline);
                    List<string> tempList = new List<string>();
                    int count = 0;
                    while (!sr.EndOfStream)
                    {
                        // Cancellation is checked once per line; lines still buffered in tempList
                        // are not uploaded and later land in the rest file.
                        if (worker.CancellationPending)
                        {
                            worker.ReportProgress(4);
                            return;
                        }
                        var line = sr.ReadLine();
                        //空字符串去除
                        if(string.IsNullOrEmpty(line.Replace("\t","").Trim()))
                        {
                            // A line holding only tabs and spaces carries no data, so the total
                            // shrinks by one and the 已完成 x/y figures stay consistent.
                            progressBar.Properties.Maximum -= 1;
                            continue;
                        }
                        tempList.Add(line);
                        // A batch is sent as soon as it reaches BatchLimit; with a limit of 100
                        // and 250 data lines this gives 100, 100, and a final 50 after the loop.
                        if (tempList.Count == BatchLimit)
                        {
                            bool IsSucced = true;
                            // successCnt grows by the uploader's own count even when IsSucced
                            // comes back false.
                            successCnt += BatchUpload(tempList, headerDic, ref IsSucced);
                            count += tempList.Count;
                            AppendInfoToText(string.Format("已完成{0}/{1}", count, progressBar.Properties.Maximum));
                            // Only a batch reported as succeeded is recorded in the done file; a
                            // failed batch stays out of it and so appears in the rest file at
                            // completion.
                            if (IsSucced)
                            {

                                foreach (var temp in tempList)
                                {
                                    using (StreamWriter sw = new StreamWriter(TempFileDone, true, Encoding.UTF8))
                                    {
                                        sw.WriteLine(temp);
                                    }
                                }
                            }
                            else
                            {
                                AppendInfoToText("网络异常,请检查后重试");
                            }
                            tempList.Clear();
                        }
                    }
                    // Sends the final partial batch with the same bookkeeping as a full one.
                    if (tempList.Count > 0)
                    {
                        bool IsSucced = true;
                        successCnt += BatchUpload(tempList, headerDic, ref IsSucced);
                        count += tempList.Count;
                        AppendInfoToText(string.Format("已完成{0}/{1}", count, progressBar.Properties.Maximum));
                        if (IsSucced)
                        {

                            foreach (var temp in tempList)
                            {
                                using (StreamWriter sw = new StreamWriter(TempFileDone, true, Encoding.UTF8))
                                {
                                    sw.WriteLine(temp);
                                }
                            }
                        }
                        else
                        {
                            AppendInfoToText("网络异常,请检查后重试");
                        }
                        tempList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here stops the reading; every line not yet written to the done file
                // counts as not uploaded.
                CLLog.Error(ex.Message, ex);
                AppendInfoToText(" [ERROR] 上传方法Upload()报错");
            }
        }

        /// <summary>
        /// 获取一行中的text
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetTextFromRow(IRow row, int colcnt)
        {
            // Joins the first colcnt cells with tabs and uses empty text for missing or blank
            // cells, so three columns A, blank, C give "A\t\tC". A null row, or any exception,
            // yields an empty string, and InitProgressBar skips such rows.
            try
            {
                StringBuilder sb = new StringBuilder();
                if (row != null)
                {
                    for (int i = 0; i < colcnt; i++)
                    {
                        // RETURN_BLANK_AS_NULL treats blank-typed cells like missing ones.
                        var cell = row.GetCell(i, MissingCellPolicy.RETURN_BLANK_AS_NULL);
                        string val = cell != null ? cell.ToString() : "";
                        if (i == 0)
                        {
                            sb.Append(val);
                        }
                        else
                        {
                            sb.Append("\t").Append(val);
                        }
                    }
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                return string.Empty;
            }
        }

        private Dictionary<string, int> GetHeaderDicFromRow(IRow row)
        {
            // Maps each non-empty header text to its index in the row's list of existing cells; a
            // repeated name makes Add throw.
            Dictionary<string, int> headerDic = new Dictionary<string, int>();
            for (int i = 0, len = row.Cells.Count; i < len; i++)
            {
                string head = row.Cells[i].StringCellValue;
                if (!string.IsNullOrEmpty(head))
                {
                    headerDic.Add(head, i);
                }
            }
            return headerDic;
        }

        /// <summary>
        /// 创建SEKeyword对象
        /// </summary>
        /// <param name="values"></param>
        /// <param name="headerDic"></param>
        /// <returns></returns>
        private SEKeyword genSEKeyword(string[] values, Dictionary<string, int> headerDic)
        {
            // Fills an SEKeyword from one split line. Optional columns left empty are not
            // assigned, and their Specified flags stay unset.
            SEKeyword keyword = new SEKeyword();
            if (!UploadByID)
            {
                keyword.PlanName = values[headerDic["计划"]];
                keyword.UnitName = values[headerDic["单元"]];
            }
            else
            {
                // ID mode reads the keyword ID through GetFilterContainIdString, then
                // Convert.ToInt64; text that cannot be parsed throws, and BatchUpload then marks
                // the whole batch as failed.
                keyword.KeywordId = Convert.ToInt64(Common.Function.GetFilterContainIdString(values[headerDic["关键词ID"]]));
            }
            // Quotes are removed by TrimQuot, which keeps one quote from each doubled pair.
            keyword.Keyword = TrimQuot(values[headerDic["关键词"]]);
            var matchtype = values[headerDic["匹配方式"]];
            if (!string.IsNullOrEmpty(matchtype))
            {
                keyword.MatchType = values[headerDic["匹配方式"]];
                keyword.MatchTypeSpecified = true;
            }
            var price = values[headerDic["出价"]];
            if (!string.IsNullOrEmpty(price))
            {
                keyword.Price = Convert.ToDouble(values[headerDic["出价"]]);
                keyword.PriceSpecified = true;
            }
            var url = values[headerDic["URL-PC端"]];
            if (!string.IsNullOrEmpty(url))
            {
                keyword.PcDestinationUrl = url;
                keyword.PcDestinationUrlSpecified = true;
            }
            var murl = values[headerDic["URL-移动端"]];
            if (!string.IsNullOrEmpty(murl))
            {
                keyword.MobileDestinationUrl = murl;
                keyword.MobileDestinationUrlSpecified = true;
            }
            var status = values[headerDic["关键词状态"]];
            if (!string.IsNullOrEmpty(status))
            {
                // Any non-empty status sets PauseStatus; only the exact text 暂停 pauses, and every
                // other value unpauses.
                keyword.Pause = status == "暂停";
                keyword.PauseStatus = 1;
            }

            var tabs = values[headerDic["标签(百度)"]];
            if (!string.IsNullOrEmpty(tabs))
            {
                keyword.TabsShow = values[headerDic["标签(百度)"]];
            }

            var miniurl = values[headerDic["小程序url(百度)"]];
            if (!string.IsNullOrEmpty(miniurl))
            {
                keyword.MiniProgramUrl = miniurl;
                keyword.MiniProgramUrlSpecified = true;
            }
            var deeplink = values[headerDic["deeplink(百度)"]];
            if (!string.IsNullOrEmpty(deeplink))
            {
                keyword.DeepLink = values[headerDic["deeplink(百度)"]];
            }
            return keyword;
        }

        /// <summary>
        /// 批量上传
        /// </summary>
        /// <param name="tempList"></param>
        /// <returns></returns>
        private int BatchUpload(List<string> tempList, Dictionary<string, int> headerDic, ref bool IsSucced)
        {
            // Splits one batch by account and hands it to the uploader for the level. A parse
            // error on any line throws out of the split, so IsSucced becomes false and 0 is
            // returned for the whole batch. A MaterialLevel other than 1 or 2 returns 0 and leaves
            // IsSucced true.
            int successcnt = 0;
            try
            {
                if (MaterialLevel == 1)
                {
                    Dictionary<string, List<SEKeyword>> accKwDic = SpliteKeywordsByAcc(tempList, headerDic);
                    successcnt = UploadMultiAccKeywords(accKwDic, ref IsSucced);
                }
                else if (MaterialLevel == 2)
                {
                    Dictionary<string, List<SECreative>> accKwDic = SpliteCreativesByAcc(tempList, headerDic);
                    successcnt = UploadMultiAccCreatives(accKwDic, ref IsSucced);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                IsSucced = false;
            }
            return successcnt;
        }

        /// <summary>
        /// 多账户创意上传
        /// </summary>
        /// <param name="accKwDic"></param>
        /// <returns></returns>
        private int UploadMultiAccCreatives(Dictionary<string, List<SECreative>> accKwDic, ref bool IsSucced)
        {
            return creativeUploader.UploadCreatives(accKwDic, ref IsSucced);
        }

        private ICreativeUploader GenerateIdeaUploader(int media, bool isUpdate, bool uploadByID, string recordPath, bool addPlan)
        {
            // Only Baidu gets an uploader; for any other media the result is null. The uploader's
            // log text and progress counts are routed into the worker's codes 2 and 3.
            ICreativeUploader creativeUploader = null;
            if (media == (int)MediaType.Baidu)
            {
                creativeUploader = new BaiduCreativeUploader(isUpdate, uploadByID, recordPath, addPlan);
                creativeUploader.AppendText += keywordUploader_AppendText;
                creativeUploader.ReportProgressEventHandler += uploader_ReportProgressEventHandler;
            }

            return creativeUploader;
        }

        /// <summary>
        /// 按照账户分割创意列表
        /// </summary>
        /// <param name="tempList"></param>
        /// <param name="headerDic"></param>
        /// <returns></returns>
        private Dictionary<string, List<SECreative>> SpliteCreativesByAcc(List<string> tempList, Dictionary<string, int> headerDic)
        {
            // Groups creatives by the untrimmed 账户 value and keeps line order within each account;
            // errors are logged, announced and rethrown to BatchUpload.
            Dictionary<string, List<SECreative>> accKwDic = new Dictionary<string, List<SECreative>>();
            try
            {
                foreach (var temp in tempList)
                {
                    var values = temp.Split('\t');
                    var acc = values[headerDic["账户"]];
                    if (!accKwDic.ContainsKey(acc))
                    {
                        accKwDic.Add(acc, new List<SECreative>());
                    }
                    SECreative creative = genSECreative(values, headerDic);
                    accKwDic[acc].Add(creative);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                AppendInfoToText(" [ERROR] 方法SpliteCreativesByAcc()报错");
                throw;
            }
            return accKwDic;
        }

        /// <summary>
        /// 创建SECreative对象
        /// </summary>
        /// <param name="values"></param>
        /// <param name="headerDic"></param>
        /// <returns></returns>
        private SECreative genSECreative(string[] values, Dictionary<string, int> headerDic)
        {
            SECreative creative = new SECreative();            
            // Trim set used for the text fields: space, CR, LF and tab.
            char[] header = { ' ', '\r', '\n', '\t' };
            if (!UploadByID)
            {
                creative.PlanName = values[headerDic["计划"]].Trim(header);
                creative.AdgroupName = values[headerDic["单元"]].Trim(header);

                //创意层级上传时没有把创意描述中的特殊字符去除
                creative.PlanName = CLFunction.RemoveSpecialChars(specialList, creative.PlanName);
                creative.AdgroupName = CLFunction.RemoveSpecialChars(specialList, creative.AdgroupName);
            }
            else
            {
                creative.CreativeId = Convert.ToInt64(Common.Function.GetFilterContainIdString(values[headerDic["创意ID"]]));
            }
            // Unlike status and device, the fields in these blocks are assigned and flagged as
            // specified even when the cell is empty, whenever the column exists.
            if (headerDic.ContainsKey("创意标题"))
            {
                // The title is converted from full-width to half-width characters before trimming
                // and special-character removal.
                creative.Title = Common.Function.FullToHalfangle(values[headerDic["创意标题"]]).Trim(header);
                creative.Title = CLFunction.RemoveSpecialChars(specialList, creative.Title);
                creative.TitleSpecified = true;
            }
            if (headerDic.ContainsKey("创意描述第一行"))
            {
                creative.Description1 = values[headerDic["创意描述第一行"]].Trim(header);
                creative.Description1 = CLFunction.RemoveSpecialChars(specialList, creative.Description1);
                creative.Des1Specified = true;
            }
            if (headerDic.ContainsKey("创意描述第二行"))
            {
                creative.Description2 = values[headerDic["创意描述第二行"]].Trim(header);
                creative.Description2 = CLFunction.RemoveSpecialChars(specialList, creative.Description2);
                creative.Des2Specified = true;
            }
            if (headerDic.ContainsKey("访问URL-PC端"))
            {
                creative.PcDestinationUrl = values[headerDic["访问URL-PC端"]].Trim(header);
                creative.PCDestinationUrlSpecified = true;
            }
            if (headerDic.ContainsKey("显示URL-PC端"))
            {
                creative.PcDisplayUrl = values[headerDic["显示URL-PC端"]].Trim(header);
                creative.PCDisplayUrlSpecified = true;
            }
            if (headerDic.ContainsKey("访问URL-移动端"))
            {
                creative.MobileDestinationUrl = values[headerDic["访问URL-移动端"]].Trim(header);
                creative.MobileDestinationUrlSpecified = true;
            }
            if (headerDic.ContainsKey("显示URL-移动端"))
            {
                creative.MobileDisplayUrl = values[headerDic["显示URL-移动端"]].Trim(header);
                creative.MobileDisplayUrlSpecified = true;
            }
            var status = values[headerDic["创意状态"]];
            if (!string.IsNullOrEmpty(status))
            {
                creative.Pause = status == "暂停";
                creative.PauseStatus = 1;
            }
            var device = values[headerDic["设备偏好"]];
            if (!string.IsNullOrEmpty(device))
            {
                // 整合型 or 全部 give 0, 移动 or 移动设备优先 give 1, and any other non-empty text also gives
                // 0; an empty cell leaves the flag unset.
                if (device == "整合型" || device == "全部")
                {
                    creative.DevicePreference = 0;
                }
                else if (device == "移动"||device=="移动设备优先")
                {
                    creative.DevicePreference = 1;
                }
                else
                {
                    creative.DevicePreference = 0;
                }
                creative.IsDevicePreferenceSpecified = true;
            }
            // The deeplink is trimmed and set only when something remains.
            var deepLink = values[headerDic["deeplink(百度)"]].Trim(header);
            if (!string.IsNullOrEmpty(deepLink))
            {
                creative.DeepLink = deepLink;
                creative.IsDeepLinkSpecified = true;
            }
            return creative;
        }

        /// <summary>
        /// 去除双引号，连续两个双引号保留一个
        /// </summary>
        /// <param name="des"></param>
        /// <returns></returns>
        private string TrimQuot(string des)
        {
            // The stack holds at most one pending quote. A lone quote is dropped, and two adjacent
            // quotes emit one. Traces: "abc" in quotes gives abc; a""b gives a"b; three quotes in
            // a row give one quote.
            string trimstr = des;
            Stack<char> stack = new Stack<char>();
            int len = des.Length;
            List<char> templist = new List<char>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < len; i++)
            {
                if (des[i] == '\"')
                {
                    if (stack.Count == 0)
                    {
                        stack.Push('\"');
                    }
                    else
                    {
                        sb.Append('\"');
                        stack.Pop();
                    }

                }
                else
                {
                    sb.Append(des[i]);
                    // A non-quote character clears a pending quote, so a dropped quote never pairs
                    // with a later one.
                    if (stack.Count == 1)
                    {
                        stack.Pop();
                    }
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// 按照账户分割关键词列表
        /// </summary>
        /// <param name="tempList"></param>
        /// <param name="headerDic"></param>
        /// <returns></returns>
        private Dictionary<string, List<SEKeyword>> SpliteKeywordsByAcc(List<string> tempList, Dictionary<string, int> headerDic)
        {
            // Groups keywords by trimmed account and keeps line order within each account; unlike
            // the creative split it has no catch, so errors pass straight to BatchUpload.
            Dictionary<string, List<SEKeyword>> accKwDic = new Dictionary<string, List<SEKeyword>>();
            foreach (var temp in tempList)
            {
                var values = temp.Split('\t');
                
                var acc = values[headerDic["账户"]].Trim();
                if (!accKwDic.ContainsKey(acc))
                {
                    accKwDic.Add(acc, new List<SEKeyword>());
                }
                SEKeyword keyword = genSEKeyword(values, headerDic);
                accKwDic[acc].Add(keyword);
            }
            return accKwDic;
        }

        /// <summary>
        /// Posts the text as code 2 for the on-screen log and also sends it to CLLog.Info.
        /// </summary>
        private void AppendInfoToText(string text)
        {
            worker.ReportProgress(2, text);
            CLLog.Info(text);
        }

        /// <summary>
        /// 多账户关键词上传
        /// </summary>
        /// <param name="accKwDic"></param>
        /// <returns></returns>
        private int UploadMultiAccKeywords(Dictionary<string, List<SEKeyword>> accKwDic, ref bool IsSucced)
        {
            return keywordUploader.UploadKeywords(accKwDic, ref IsSucced);
        }

        private IKeywordUploader GenerateKeywordUploader(int media, bool isUpdate, bool uploadByID, string recordPath, bool addPlan)
        {
            // Same pattern as the creative uploader: only Baidu is built, any other media gives
            // null, and its events feed codes 2 and 3.
            IKeywordUploader keywordUploader = null;
            if (media == (int)MediaType.Baidu)
            {
                keywordUploader = new BaiduKeywordUploader(isUpdate, uploadByID, recordPath, addPlan);
                keywordUploader.AppendText += keywordUploader_AppendText;
                keywordUploader.ReportProgressEventHandler += uploader_ReportProgressEventHandler;
            }
            return keywordUploader;
        }

        private void uploader_ReportProgressEventHandler(int cnt)
        {
            // Uploader progress counts become code 3, which advances the bar.
            worker.ReportProgress(3, cnt);
        }

        void keywordUploader_AppendText(string text)
        {
            AppendInfoToText(text);
        }

        private Dictionary<string, int> getHeaderDic(string header)
        {
            // Maps each tab-separated header name to its column index, so 账户\t关键词 gives 账户→0 and
            // 关键词→1; a repeated name makes Add throw.
            Dictionary<string, int> headerDic = new Dictionary<string, int>();
            string[] headers = header.Split('\t');
            for (int i = 0, len = headers.Length; i < len; i++)
            {
                headerDic.Add(headers[i], i);
            }
            return headerDic;
        }

        void FrmUploadBoard_Shown(object sender, EventArgs e)
        {
            // Starts the worker only once the form is visible, so progress reports reach a
            // displayed UI.
            worker.RunWorkerAsync();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // After confirmation this only requests cancellation. Upload notices it at its next
            // line, sends code 4 and returns, and the panel stays up until the completion handler
            // hides it.
            CLLog.Info("cancelpending" + worker.CancellationPending);
            if (XtraMessageBox.Show("请确认是否取消", "提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                worker.CancelAsync();
                CLLog.Info("cancelpending=" + worker.CancellationPending);
                this.progressPanel1.Visible = true;
                this.btn_cancel.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
            }
        }

        private void DealWithData(string tempfile, string curfilename)
        {
            try
            {
                // Writes to RecordPath_rest.txt every temp-file line not present in the done file,
                // with both files resolved against the application base directory. Except is a set
                // difference, so repeated identical lines collapse to one, and a failed line
                // identical to a succeeded one is not listed. On failure the error is logged and
                // no rest file is written, which ConvertTxt2Csv then skips.
                string curdir = AppDomain.CurrentDomain.BaseDirectory;
                string tarfilename = RecordPath + "_rest.txt";
                //取出临时上传文件转成一维数组
                string[] templines = File.ReadAllLines(Path.Combine(curdir, tempfile));
                //取出实际上传成功的文件
                string[] donelines = File.ReadAllLines(Path.Combine(curdir, curfilename));
                //求差集，即上传过程中中断未上传记录
                var retlist = templines.Except(donelines);
                File.WriteAllLines(Path.Combine(curdir, tarfilename), retlist);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private void ConvertTxt2Csv(string[] headers, string inputTxtFile, string outputCsvFile)
        {
            // Writes the headers as a comma-joined first line, then each non-empty line not
            // starting with a space with its tabs turned into commas; values are written without
            // quoting, and the output file is opened for append.
            if (headers == null || !File.Exists(inputTxtFile)) return;
            var lines = File.ReadLines(inputTxtFile).Where(s => s != string.Empty && !s.StartsWith(" "));
            var sb = new StringBuilder();
            string curline = string.Empty;
            string csvfilename = outputCsvFile;
            using (StreamWriter sw = new StreamWriter(csvfilename, true, Encoding.UTF8))
            {
                StringBuilder sb1 = new StringBuilder();
                foreach (var header in headers)
                {
                    sb1.Append(header).Append(",");
                }
                sw.WriteLine(sb1.ToString().TrimEnd(','));
                foreach (var tempstr in lines)
                {
                    var vals = tempstr.Split('\t');
                    foreach (var val in vals)
                    {
                        sb.Append(val).Append(",");
                    }
                    sw.WriteLine(sb.ToString().TrimEnd(','));
                    sb.Clear();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the log box, progress bar and buttons. btn_record sits at btn_cancel's position
        /// and starts hidden along with btn_confirm, so the completion handler swaps them in, and
        /// progressPanel1 stays hidden until a cancel is confirmed. btn_cancel's Click is wired
        /// here, and the other buttons in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.btn_record = new DevExpress.XtraEditors.SimpleButton();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(1, 383);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.progressBar.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.progressBar.Properties.EndColor = System.Drawing.Color.Lime;
            this.progressBar.Properties.LookAndFeel.SkinName = "VS2010";
            this.progressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.progressBar.Properties.NullText = "0";
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Properties.StartColor = System.Drawing.Color.Lime;
            this.progressBar.Size = new System.Drawing.Size(693, 18);
            this.progressBar.TabIndex = 122;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl1.Location = new System.Drawing.Point(0, 409);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(696, 1);
            this.labelControl1.TabIndex = 123;
            this.labelControl1.Text = "labelControl1";
            // 
            // btn_cancel
            // 
            this.btn_cancel.AllowFocus = false;
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_cancel.Appearance.Options.UseFont = true;
            this.btn_cancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cancel.Location = new System.Drawing.Point(596, 418);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(97, 23);
            this.btn_cancel.TabIndex = 126;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit1.EditValue = "";
            this.memoEdit1.Location = new System.Drawing.Point(0, 0);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Black;
            this.memoEdit1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.memoEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.LimeGreen;
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.Appearance.Options.UseFont = true;
            this.memoEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Size = new System.Drawing.Size(696, 375);
            this.memoEdit1.TabIndex = 127;
            // 
            // btn_record
            // 
            this.btn_record.AllowFocus = false;
            this.btn_record.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_record.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_record.Appearance.Options.UseFont = true;
            this.btn_record.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_record.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_record.Location = new System.Drawing.Point(596, 418);
            this.btn_record.Name = "btn_record";
            this.btn_record.Size = new System.Drawing.Size(97, 23);
            this.btn_record.TabIndex = 128;
            this.btn_record.Text = "查看记录";
            this.btn_record.Visible = false;
            // 
            // btn_confirm
            // 
            this.btn_confirm.AllowFocus = false;
            this.btn_confirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_confirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_confirm.Location = new System.Drawing.Point(493, 418);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(97, 23);
            this.btn_confirm.TabIndex = 129;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Visible = false;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Appearance.Options.UseFont = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Caption = "请稍等";
            this.progressPanel1.Description = "正在取消，可能需要点时间 ...";
            this.progressPanel1.Location = new System.Drawing.Point(248, 132);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(200, 69);
            this.progressPanel1.TabIndex = 130;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            // 
            // FrmUploadBoard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(697, 448);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.btn_record);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.progressBar);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmUploadBoard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据上传";
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

    }
}

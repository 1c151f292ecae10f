/*
 * Reads the first sheet of an .xlsx file of accounts and ad-material IDs, checks its header row
 * against the columns the chosen output content and query mode require, and hands the IDs, grouped
 * by account, to a deep-link downloader. Clicking confirm checks that both paths are set and
 * starts a BackgroundWorker. Its DoWork creates the tab-separated record file with the output
 * header, copies the sheet into a tab-separated temp file, validates the headers, then reads the
 * temp file back to rebuild the unit, keyword or creative lookups before calling the downloader.
 * The selected indexes of the two combo boxes pick the template, the required headers, the record
 * columns and the parsing branch. The three public lookups, the record path and the progress bar
 * are passed to the downloader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NorraTor.Function;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using DevExpress.XtraEditors;
using SEAPICommons.common;
using NorraTor.DataViewer.DataViewer.BatchOperate;

namespace NorraTor.DataViewer.BatchOperate
{
    public partial class FrmDeepLinkQuery : Form
    {
        /// <summary>
        /// One worker is reused for every run; btn_confirm_Click returns early while it is busy, so
        /// only one import runs at a time.
        /// </summary>
        private BackgroundWorker worker = null;
        /// <summary>
        /// 与输入文件
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Relative name, so the copy lands under the current working directory; InitProgressBar
        /// creates the temp folder before writing it.
        /// </summary>
        private const string tmpFile = "tmp_down";
        /// <summary>
        /// Resolves to the temp folder plus this name, for example temp\tmp_down on Windows;
        /// InitProgressBar writes it and Download reads it back.
        /// </summary>
        private string TempFile
        { get { return "temp" + Path.DirectorySeparatorChar + tmpFile; } }

        private string RecordPath
        { get { return "uploadrecords" + Path.DirectorySeparatorChar + recordFileName; } }

        /// <summary>
        /// Header row of the last sheet read, or null when reading failed; assigned at the end of
        /// InitProgressBar.
        /// </summary>
        private string[] KWheaders = null;

        /// <summary>
        /// Full path of the tab-separated record for the current run, set by InitRecordFile and
        /// handed to the downloader together with the lookups.
        /// </summary>
        private string recordFileName = null;

        /// <summary>
        /// Keyed by material ID and refilled by SpliteDataByAcc on each run; only the dictionary
        /// matching the selected combination gets entries. A repeated ID makes Dictionary.Add
        /// throw, which SpliteDataByAcc reports as a data format error.
        /// </summary>
        public Dictionary<long, SEUnit> unitDic = new Dictionary<long, SEUnit>();
        public Dictionary<long, SEKeyword> keywordDic = new Dictionary<long, SEKeyword>();
        public Dictionary<long, SECreative> creativeDic = new Dictionary<long, SECreative>();

        public FrmDeepLinkQuery()
        {
            // Runs first so the controls exist before BindEvents attaches handlers to them; the
            // confirm and combo-box handlers are attached inside InitializeComponent.
            InitializeComponent();
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            // Must be true because InitProgressBar and Download call ReportProgress, which throws
            // InvalidOperationException otherwise.
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            BindEvents();
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void BindEvents()
        {
            //选择文件
            btn_import.Click += new EventHandler(btn_import_Click);
            //选择下载目录
            btn_export.Click += new EventHandler(btn_export_Click);
            //下载模板
            ll_template.Click += new EventHandler(ll_template_Click);
        }

        /// <summary>
        /// Written by DoWork on the worker thread and read by RunWorkerCompleted; reset at the
        /// start so that a failed run after a successful one shows no completion message.
        /// </summary>
        bool IsSucced = false;

        /// <summary>
        /// The order matters: the record file needs FileName and the export folder, and the header
        /// check needs the headers returned by the temp copy. A null header array from a failed
        /// read makes CheckHeaders throw, which ends up in the catch below and leaves IsSucced
        /// false.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            IsSucced = false;
            try
            {
                InitRecordFile();
                string[] headers = InitProgressBar();
                if (CheckHeaders(headers))
                {
                    // The download runs only if the temp copy exists; otherwise the run ends with
                    // no message and IsSucced stays false.
                    FileInfo finfo = new FileInfo(TempFile);
                    if (finfo.Exists)
                    {
                        // Resets the bar to 0 of 100 just before the download starts.
                        initProgress("正在获取数据", "正在获取数据");
                        IsSucced = this.Download();
                    }
                }
                else
                {
                    XtraMessageBox.Show("模板信息有误，请检查", "提示", MessageBoxButtons.OK);
                }
            }
            catch (Exception err)
            {
                // Errors are only logged, so the user sees no completion message and no error text
                // for them.
                CLLog.Error(err.Message, err);
            }
        }

        //初始化进度条
        private void initProgress(string progressName, string msg)
        {
            // Called from DoWork, so the bar is reset on the UI thread.
            this.Invoke(new MethodInvoker(() =>
            {
                // Invoke blocks the worker thread until the UI thread has applied all three
                // settings.
                this.progressBar.Properties.Minimum = 0;
                this.progressBar.Properties.Maximum = 100;
                this.progressBar.Position = 0;
            }));
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, also when DoWork caught an exception, so
        /// only the IsSucced flag decides whether completion is shown.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            if (IsSucced)
            {
                XtraMessageBox.Show("已完成", "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 改变进度条的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Code 1 carries the data row count from InitProgressBar as UserState and becomes the
            // bar maximum; code 3 adds UserState to the position; code 4, sent by Download on
            // cancellation, restores the cursor.
            if (e.ProgressPercentage == 1)
            {
                this.progressBar.Properties.Maximum = Convert.ToInt32(e.UserState);
                CLLog.Info("max=" + this.progressBar.Properties.Maximum);
            }

            if (e.ProgressPercentage == 2)
            {
                DateTime t = DateTime.Now;
            }
            else if (e.ProgressPercentage == 3)
            {
                // EditValue must hold an int for the cast; for example 10 with UserState 5 becomes
                // 15.
                progressBar.EditValue = (int)this.progressBar.EditValue + Convert.ToInt32(e.UserState);
            }
            else if (e.ProgressPercentage == 4)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 初始化下载记录文件
        /// </summary>
        private void InitRecordFile()
        {
            // Creates the downloadrecords folder under the working directory, while the record
            // itself is written into the chosen export folder.
            DirectoryInfo dir = new DirectoryInfo("downloadrecords");
            if (!dir.Exists)
                dir.Create();

            
            FileInfo finfo = new FileInfo(FileName);
            // The name drops only the last extension; for example export folder D:\out and input
            // ids.xlsx give D:\out\ids_(stamp).txt with a minute-resolution stamp. An input name
            // without a dot makes LastIndexOf return -1 and Substring throw, which DoWork catches.
            recordFileName = this.lc_export.Text + "\\" + finfo.Name.Substring(0,finfo.Name.LastIndexOf('.')) + "_(" + DateTime.Now.ToString("yyyyMMddHHmm") + ").txt";
            // append is false, so a second run on the same file within the same minute overwrites
            // the earlier record.
            using (StreamWriter writer = new StreamWriter(recordFileName, false, Encoding.UTF8))
            {
                string[] headers = null;
                // Index 0 writes the keyword columns and index 1 the creative columns; any other
                // index leaves headers null and the foreach below throws.
                if (this.cmb_materialLevel.SelectedIndex == 0)
                {
                    headers = new string[] { "账户", "计划id" ,"计划", "单元id","单元", "关键词id", "关键词","匹配方式","出价", "URL-PC端", "URL-移动端", "关键词状态","deeplink(百度)" , "PC 质量度", "pc质量度原因", "移动质量度", "移动质量度原因"};
                }
                else if (this.cmb_materialLevel.SelectedIndex == 1)
                {
                    headers = new string[] { "账户", "计划id", "计划", "单元id","单元", "创意id", "创意标题" , "创意描述第一行", "创意描述第二行", "访问URL--PC端", "显示URL--PC端", "访问URL--移动端", "显示URL--移动端", "搜索状态","deeplink（百度）", "创意状态" };
                }
                // Joins the names with tabs, the same result as string.Join with a tab separator.
                string headerText = null;
                foreach (string s in headers)
                {
                    if (headerText == null)
                        headerText = s;
                    else
                        headerText += "\t" + s;
                }
                writer.WriteLine(headerText);
            }
        }

        /// <summary>
        /// 校验模板是否符合要求
        /// </summary>
        /// <param name="headers"></param>
        /// <returns></returns>
        private bool CheckHeaders(string[] headers)
        {
            // The set makes column order, extra columns and duplicate names irrelevant; only the
            // presence of each required name counts.
            HashSet<string> headerSet = new HashSet<string>();
            foreach (string header in headers)
            {
                headerSet.Add(header);
            }
            
            string[] requiredHeaders = null;
            // Required names depend on both combo boxes and match exactly, including the uppercase
            // ID, against the sheet's header cells.
            if (this.cmb_materialLevel.SelectedIndex == 0)
            {
                if (this.cmb_uploadType.SelectedIndex == 0)
                {
                    requiredHeaders = new string[] { "账户", "计划ID", "计划","单元ID", "单元" }; 
                }
                else if (this.cmb_uploadType.SelectedIndex == 1)
                {
                    requiredHeaders = new string[] { "账户", "计划ID", "计划","单元ID", "单元", "关键词ID", "关键词" }; 
                }
            }
            else if (this.cmb_materialLevel.SelectedIndex == 1)
            {
                if (this.cmb_uploadType.SelectedIndex == 0)
                {
                    requiredHeaders = new string[] { "账户", "计划ID", "计划", "单元ID", "单元" }; 
                }
                else if (this.cmb_uploadType.SelectedIndex == 1)
                {
                    requiredHeaders = new string[] { "账户", "计划ID", "计划", "单元ID", "单元", "创意ID", "创意标题" };
                }
            }

            // When neither combo box has index 0 or 1, for example -1 with nothing selected,
            // requiredHeaders stays null and this foreach throws.
            foreach (string header in requiredHeaders)
            {
                if (!headerSet.Contains(header))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 初始化进度条最大值
        /// </summary>
        private string[] InitProgressBar()
        {
            // Besides returning the headers, it writes the whole sheet to the temp file and
            // reports the data row count used as the progress maximum.
            string[] headers = null;
            try
            {
                DirectoryInfo finfo = new DirectoryInfo("temp");
                if (!finfo.Exists)
                {
                    finfo.Create();
                }
                
                // XSSFWorkbook reads only the .xlsx format, which matches the filter of the file
                // dialog.
                IWorkbook workbook = new XSSFWorkbook(this.FileName);
                ISheet sheet = workbook.GetSheetAt(0);
                // LastRowNum is the zero-based index of the last row, which is why the loop runs
                // up to and including it.
                int rowcnt = sheet.LastRowNum;
                int datacnt = 0;
                using (StreamWriter writer = new StreamWriter(this.TempFile, false, Encoding.UTF8))
                {
                    for (int i = 0; i <= rowcnt; i++)
                    {
                        // GetRow returns null for a row with no cells, and GetTextFromRow turns
                        // that into an empty string that is skipped. If row 0 is null, headers
                        // stays null, headers.Length throws and the catch below returns null.
                        IRow row = sheet.GetRow(i);
                        if (0 == i)
                        {
                            headers = GetHeaders(row);
                        }

                        // Row 0 is written too, so the first line of the temp file is the header
                        // that Download parses.
                        string text = GetTextFromRow(row, headers.Length);

                        // A row whose cells are all blank still yields tabs, for example two tabs
                        // for three columns, so it is written and counted.
                        if (!String.IsNullOrEmpty(text))
                        {
                            writer.WriteLine(text);
                            datacnt++;
                        }
                    }
                }
                // datacnt includes the header line, hence the minus one; a header plus 20 data
                // rows reports 20 under progress code 1.
                this.worker.ReportProgress(1, datacnt - 1);
                workbook.Close();
            }
            catch (Exception err)
            {
                CLLog.Error(err.Message, err);
                // Null tells DoWork that the sheet could not be read.
                headers = null;
            }
            this.KWheaders = headers;
            return headers;
        }

        private string[] GetHeaders(IRow row)
        {
            // StringCellValue expects text cells, so a numeric header cell throws and
            // InitProgressBar catches it.
            string[] headers = new string[row.Cells.Count];
            int cnt = row.Cells.Count;
            for (int i = 0; i < cnt; i++)
            {
                headers[i] = row.Cells[i].StringCellValue;
            }
            return headers;
        }

        private string GetTextFromRow(IRow row,int colcnt)
        {
            if (row == null)
                return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < colcnt; i++)
            {
                // RETURN_BLANK_AS_NULL treats blank and missing cells alike, so both become empty
                // fields. The column count is fixed by the header, so every line has the same
                // number of fields and cells right of the header are dropped.
                ICell cell = row.GetCell(i,MissingCellPolicy.RETURN_BLANK_AS_NULL);
                string celltext = cell != null ? cell.ToString() : "";
                if (0 == i)
                {
                    sb.Append(celltext);
                }
                else
                    sb.Append("\t").Append(celltext);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 选择下载文件生成位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btn_export_Click(object sender, EventArgs e)
        {
            // The chosen folder is kept only in the label text, which btn_confirm_Click checks and
            // InitRecordFile uses as the record folder.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择下载目录";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.lc_export.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// 选择上传文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btn_import_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // Several files may be picked, but only FileName, the first selection, is stored.
            ofd.Multiselect = true;
            ofd.Title = "请选择文件";
            ofd.Filter = "所有文件(*.xlsx)|*.xlsx";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The label text is the input path that btn_confirm_Click copies into FileName.
                this.lc_path.Text = ofd.FileName;

                int materialType = Convert.ToInt32(cmb_materialLevel.EditValue);
            }
        }

        /// <summary>
        /// 下载物料上传模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ll_template_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel(*.xlsx)|*.xlsx";

            string resourceStr = null;
            // Both unit-ID choices copy the same embedded template and differ only in the
            // suggested file name.
            int unitType = cmb_materialLevel.SelectedIndex;
            int type = this.cmb_uploadType.SelectedIndex;

            if (unitType == 0 && type == 0)
            {
                sfd.FileName = "按单元ID查询模板-关键词.xlsx";
                resourceStr = "NorraTor.RES.deeplinkbyUnitIDtemplate.xlsx";
            }
            if (unitType == 0 && type == 1)
            {
                sfd.FileName = "按关键词ID查询模板.xlsx";
                resourceStr = "NorraTor.RES.kwdlbykwIDtemplate.xlsx";
            }
            if (unitType == 1 && type == 0)
            {
                sfd.FileName = "按单元ID查询模板-创意.xlsx";
                resourceStr = "NorraTor.RES.deeplinkbyUnitIDtemplate.xlsx";
            }
            if (unitType == 1 && type == 1)
            {
                sfd.FileName = "按创意ID查询模板.xlsx";
                resourceStr = "NorraTor.RES.crdlbycrIDtemplate.xlsx";
            }
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // The instance serves only to reach the assembly that holds the embedded template
                // files.
                RES.ResClass rs = new RES.ResClass();
                int bufferSize = 1024;
                byte[] buffer = new byte[bufferSize];
                // Copies in 1 KB chunks until Read returns 0; FileMode.Create overwrites an
                // existing file of the same name.
                using (Stream resstream = rs.GetType().Assembly.GetManifestResourceStream(resourceStr))
                {
                    using (Stream tempstream = new FileStream(sfd.FileName, FileMode.Create))
                    {
                        int cnt = 0;
                        while ((cnt = resstream.Read(buffer, 0, bufferSize)) > 0)
                        {
                            tempstream.Write(buffer, 0, cnt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the template link text in step with both combo boxes; the two unit-ID choices show
        /// the same text.
        /// </summary>
        private void cmb_uploadType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int unitType = this.cmb_materialLevel.SelectedIndex;
            int type = this.cmb_uploadType.SelectedIndex;

            if (unitType == 0 && type == 0)
            {
                this.ll_template.Text = "按单元ID查询模板";
            }
            if (unitType == 0 && type == 1)
            {
                this.ll_template.Text = "按关键词ID查询模板";
            }
            if (unitType == 1 && type == 0)
            {
                this.ll_template.Text = "按单元ID查询模板";
            }
            if (unitType == 1 && type == 1)
            {
                this.ll_template.Text = "按创意ID查询模板";
            }
        }

        private void cmb_materialLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = this.cmb_materialLevel.SelectedIndex;
            // The list is rebuilt because the second option depends on the content type; parsing
            // uses indexes only, so the item text is not compared anywhere.
            this.cmb_uploadType.Properties.Items.Clear();
            if (type == 0)
            {
                this.cmb_uploadType.Properties.Items.Add("按单元ID查询");
                this.cmb_uploadType.Properties.Items.Add("按关键词ID查询");
            }
            if (type == 1)
            {
                this.cmb_uploadType.Properties.Items.Add("按单元ID查询");
                this.cmb_uploadType.Properties.Items.Add("按创意ID查询");
            }
            // Makes the unit-ID query the default after every change of content type.
            cmb_uploadType.SelectedIndex = 0;
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            // The two labels double as the stored paths, so an empty label means that dialog was
            // never confirmed.
            if (string.IsNullOrEmpty(this.lc_path.Text))
            {
                XtraMessageBox.Show("请选择导入文件", "提示", MessageBoxButtons.OK);
                return;
            }

            if (string.IsNullOrEmpty(this.lc_export.Text))
            {
                XtraMessageBox.Show("请设置导出位置", "提示", MessageBoxButtons.OK);
                return;
            }
            if (this.worker.IsBusy)
                return;
            // Copied before the worker starts because DoWork and InitRecordFile read FileName.
            this.FileName = this.lc_path.Text;
            this.worker.RunWorkerAsync();
        }

        /// <summary>
        /// Returns true only when the temp file parses into a non-empty account grouping and the
        /// downloader call finishes without an exception.
        /// </summary>
        private bool Download()
        {
            try
            {
                List<string> tempList = new List<string>();
                Dictionary<string, int> headerDic = new Dictionary<string, int>();
                using (StreamReader reader = new StreamReader(this.TempFile, Encoding.UTF8))
                {
                    // Trim removes surrounding whitespace from the header line; an empty temp file
                    // makes ReadLine return null and Trim throw, which the catch below turns into
                    // false.
                    string header = reader.ReadLine().Trim();
                    headerDic = this.getHeaderDic(header);

                    //按格式重新构建数据
                    while (!reader.EndOfStream)
                    {
                        // Cancellation is checked once per line; progress code 4 restores the
                        // cursor before giving up.
                        if (worker.CancellationPending)
                        {
                            worker.ReportProgress(4);
                            return false;
                        }
                        string line = reader.ReadLine();
                        tempList.Add(line);
                    }
                }

                int unitType = this.cmb_materialLevel.SelectedIndex;
                int type = this.cmb_uploadType.SelectedIndex;

                //先按账户分类
                Dictionary<string, List<long>> dataDic = SpliteDataByAcc(tempList, headerDic);
                // A null result means SpliteDataByAcc has already shown its message; an empty one
                // means the file had no data rows.
                if (dataDic != null && dataDic.Count()>0)
                {
                    // The downloader receives both combo indexes, the record path, all three
                    // lookups and the progress bar.
                    IDeeplinkDownloader downloader = new BaiduDeepLinkDownloader(unitType, type,recordFileName,unitDic,keywordDic,creativeDic,progressBar);
                    downloader.DownloadData(dataDic);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 先按账户分类
        /// </summary>
        /// <param name="tempList"></param>
        /// <returns></returns>
        private Dictionary<string, List<long>> SpliteDataByAcc(List<string> tempList, Dictionary<string, int> headerDic)
        {
            // Groups IDs by account; for example rows (A,101), (B,102), (A,103) give A with 101
            // and 103, and B with 102. Account names are trimmed, so "A " and "A" share one entry.
            Dictionary<string, List<long>> dataDic = new Dictionary<string, List<long>>();

            try
            {
                // Cleared first so that entries from an earlier run never reach the downloader.
                unitDic.Clear();
                keywordDic.Clear();
                creativeDic.Clear();


                foreach (string item in tempList)
                {
                    List<string> fields = item.Split('\t').ToList(); ;
                    string aname = fields[headerDic["账户"]].Trim();
                    if (!dataDic.ContainsKey(aname))
                    {
                        dataDic.Add(aname, new List<long>());
                    }

                    long materialId = 0;
                    // Read on every row but constant for the loop, since the combo boxes are not
                    // changed during a run.
                    int unitType = this.cmb_materialLevel.SelectedIndex;
                    int type = this.cmb_uploadType.SelectedIndex;
                    if (unitType == 0 && type == 0)
                    {
                        // Any row missing a required field stops the whole parse: the result
                        // becomes null, so even the valid rows are not downloaded. The check uses
                        // the untrimmed text, so a field of spaces passes.
                        if (string.IsNullOrEmpty(fields[headerDic["账户"]]) ||
                            string.IsNullOrEmpty(fields[headerDic["单元ID"]]) ||
                            string.IsNullOrEmpty(fields[headerDic["单元"]]))
                        {
                            XtraMessageBox.Show("账户、单元ID、单元为必填项，请检查数据", "提示", MessageBoxButtons.OK);
                            dataDic = null;
                            break;
                        }

                        // Convert.ToInt64 throws on a non-numeric or too large result, which the
                        // catch below reports as a data format error.
                        materialId = Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["单元ID"]]));

                        SEUnit unit = new SEUnit();
                        unit.UnitId = materialId;
                        unit.UnitName = fields[headerDic["单元"]].ToString();
                        // The plan ID is optional and becomes 0 when the cell is empty.
                        unit.PlanId = !string.IsNullOrEmpty(fields[headerDic["计划ID"]]) ? Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["计划ID"]])) : 0;
                        unit.PlanName = fields[headerDic["计划"]].ToString();
                        // A unit ID repeated in the file makes Add throw, aborting the whole file
                        // through the catch below.
                        unitDic.Add(materialId, unit);
                    }
                    if (unitType == 0 && type == 1)
                    {
                        if (string.IsNullOrEmpty(fields[headerDic["账户"]]) ||
                            string.IsNullOrEmpty(fields[headerDic["关键词ID"]]) ||
                            string.IsNullOrEmpty(fields[headerDic["关键词"]]))
                        {
                            XtraMessageBox.Show("账户、关键词ID、关键词为必填项，请检查数据", "提示", MessageBoxButtons.OK);
                            dataDic = null;
                            break;
                        }

                        materialId = Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["关键词ID"]]));
                        
                        SEKeyword keyword = new SEKeyword();
                        keyword.PlanId = !string.IsNullOrEmpty(fields[headerDic["计划ID"]]) ? Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["计划ID"]])) : 0;
                        keyword.PlanName = fields[headerDic["计划"]].ToString();
                        keyword.UnitId = !string.IsNullOrEmpty(fields[headerDic["单元ID"]]) ? Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["单元ID"]])) : 0;
                        keyword.UnitName = fields[headerDic["单元"]].ToString();
                        keyword.KeywordId = materialId;
                        keyword.Keyword = fields[headerDic["关键词"]].ToString();
                        keywordDic.Add(materialId, keyword);
                    }
                    // Same parsing as the first branch; only the output content differs later in
                    // the downloader.
                    if (unitType == 1 && type == 0)
                    {
                        if (string.IsNullOrEmpty(fields[headerDic["账户"]]) ||
                            string.IsNullOrEmpty(fields[headerDic["单元ID"]]) ||
                            string.IsNullOrEmpty(fields[headerDic["单元"]]))
                        {
                            XtraMessageBox.Show("账户、单元ID、单元为必填项，请检查数据", "提示", MessageBoxButtons.OK);
                            dataDic = null;
                            break;
                        }

                        materialId = Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["单元ID"]]));

                        SEUnit unit = new SEUnit();
                        unit.UnitId = materialId;
                        unit.UnitName = fields[headerDic["单元"]].ToString();
                        unit.PlanId = !string.IsNullOrEmpty(fields[headerDic["计划ID"]]) ? Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["计划ID"]])) : 0;
                        unit.PlanName = fields[headerDic["计划"]].ToString();
                        unitDic.Add(materialId, unit);
                    }
                    if (unitType == 1 && type == 1)
                    {
                        if (string.IsNullOrEmpty(fields[headerDic["账户"]]) ||
                            string.IsNullOrEmpty(fields[headerDic["创意ID"]]) ||
                            string.IsNullOrEmpty(fields[headerDic["创意标题"]]))
                        {
                            XtraMessageBox.Show("账户、创意ID、创意标题为必填项，请检查数据", "提示", MessageBoxButtons.OK);
                            dataDic = null;
                            break;
                        }

                        materialId = Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["创意ID"]]));

                        SECreative creative = new SECreative();
                        creative.PlanId = !string.IsNullOrEmpty(fields[headerDic["计划ID"]]) ? Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["计划ID"]])) : 0;
                        creative.PlanName = fields[headerDic["计划"]].ToString();
                        creative.AdgroupId = !string.IsNullOrEmpty(fields[headerDic["单元ID"]]) ? Convert.ToInt64(NorraTor.Common.Function.GetFilterContainIdString(fields[headerDic["单元ID"]])) : 0;
                        creative.AdgroupName = fields[headerDic["单元"]].ToString();
                        creative.CreativeId = materialId;
                        creative.Title = fields[headerDic["创意标题"]].ToString();
                        creativeDic.Add(materialId, creative);
                    }
                    // IDs keep file order; a duplicate cannot reach this line because the
                    // dictionary Add above would already have thrown.
                    dataDic[aname].Add(materialId);
                }
            }
            catch (Exception err)
            {
                CLLog.Error(err.Message, err);
                // Any exception in the loop, including a missing column key or a bad ID, discards
                // the whole grouping.
                XtraMessageBox.Show("数据格式错误，请检查数据", "提示", MessageBoxButtons.OK);
                dataDic = null;
            }
            return dataDic;
        }


        /// <summary>
        /// 获取header的序列字典
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        private Dictionary<string, int> getHeaderDic(string header)
        {
            // Maps each column name to its position, for example two columns give indexes 0 and 1.
            // A repeated header name makes Add throw, and the catch in Download turns that into
            // false.
            Dictionary<string, int> headerDic = new Dictionary<string, int>();
            string[] headers = header.Split('\t');
            for (int i = 0, cnt = headers.Length; i < cnt; i++)
            {
                headerDic.Add(headers[i], i);
            }
            return headerDic;
        }
    }
}

/*
 * Runs a bulk keyword bid change for the accounts, plans or units listed in a chosen .xlsx file,
 * following the rule set on the form. btn_update_Click disables the inputs and starts the
 * BackgroundWorker. worker_DoWork then writes the header of a tab-separated record file, turns the
 * workbook's first sheet into a tab-separated temp file, and calls Run, which groups the temp rows
 * by the chosen level and passes them to an IKeywordPriceUpdate built for the media type. Updater
 * events come back through ReportProgress, where the percentage is a message code.
 * worker_RunWorkerCompleted turns the record file into .xlsx, sums its results into a RecordInfo,
 * and re-enables the controls. startTime, recordFileName and updater are set on the worker thread
 * and read afterwards in the completion handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Diagnostics;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DataController;
using NorraTor.Common;
using NorraTor.RES;
namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public partial class FrmQuickBid : Form
    {
        #region 属性

        /// <summary>
        /// File name only; TempFile places it under a relative "temp" folder.
        /// </summary>
        const string tmpFile = "tmp_updateprice";

        /// <summary>
        /// Set at the start of worker_DoWork; endTime is set in the completion handler, and both go
        /// into the stored RecordInfo.
        /// </summary>
        private DateTime startTime;

        private DateTime endTime;

        /// <summary>
        /// Relative to the process's current directory. It depends on recordFileName, so it only
        /// names a real file after InitRecordFile has run; before that, the null name concatenates
        /// as empty and the path ends with the separator.
        /// </summary>
        private string RecordPath
        {
            get
            {
                return "uploadrecords"+Path.DirectorySeparatorChar + recordFileName;   
            }
        }
        /// <summary>
        /// Built by InitRecordFile from the import file's name without its extension, plus a
        /// minute-precision timestamp in parentheses. It has no extension, and the .xlsx copy
        /// appends one.
        /// </summary>
        private string recordFileName = null;

        /// <summary>
        /// Replaced on every run in Run and read again by GetRecordInfo in the completion handler
        /// for the strategy text.
        /// </summary>
        IKeywordPriceUpdate updater = null;

        BackgroundWorker worker = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// WorkerReportsProgress must be true, otherwise every ReportProgress call made in Run and
        /// in the updater callbacks throws InvalidOperationException.
        /// </summary>
        public FrmQuickBid()
        {
            InitializeComponent();
            BindEvents();
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.WorkerSupportsCancellation = true;
        }

        //进度与文字更新
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage is used as a message code, not a percentage. 1 sets the bar
            // maximum, 2 shows status text, and 3 steps the bar.
            if (e.ProgressPercentage == 1)
            {
                // For code 1, UserState carries the number of accounts, plans or units that Run is
                // about to upload.
                int Count = Convert.ToInt32(e.UserState);
                progressBar.Properties.Maximum = Count;

            }
            else if (e.ProgressPercentage == 2)
            {
                lc_info.Text = e.UserState as string;
            }
            else if (e.ProgressPercentage == 3)
            {
                // Adds one per event and ignores the count in UserState. The cast needs EditValue
                // to hold a boxed int, which btn_update_Click ensures by setting it to 0 before
                // each run.
                progressBar.EditValue = 1 + (int)progressBar.EditValue;
            }
        }

        //完成
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions thrown by InitRecordFile or TransExlToTxt arrive here. The record steps
            // below are skipped in that case. Exceptions inside Run are caught there and shown as
            // status text instead, so they reach the steps below.
            if (e.Error != null)
            {
                CLLog.Error(e.Error.Message, e.Error);
                lc_info.Text = e.Error.Message;
                EnableControls(true);
                return;
            }
            this.endTime = DateTime.Now;

            FileInfo tmpTxt = new FileInfo(TempFile);
            if (tmpTxt.Exists) tmpTxt.Delete();

            // Opens the record file through SpreadsheetGear and saves a copy with ".xlsx"
            // appended. That copy is the file referenced in the stored record.
            SpreadsheetGear.IWorkbook wb = SpreadsheetGear.Factory.GetWorkbook(RecordPath);
            string importfile = RecordPath + ".xlsx";
            wb.SaveAs(importfile, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            wb.Close();

            // Must run before the text record file is deleted below, because it reads the counts
            // from that file.
            int successCnt = 0, failCnt = 0;
            GetResultCnt(ref successCnt, ref failCnt);

            RecordController rc = new RecordController();

            RecordInfo ri = GetRecordInfo(successCnt, failCnt, importfile);
            rc.InsertRecord(ri);
            // Only the text record file is removed; the .xlsx copy stays in uploadrecords.
            FileInfo act = new FileInfo(RecordPath);
            act.Delete();
            EnableControls(true);
        }

        /// <summary>
        /// The spin edits sit inside panelControl1, so disabling the panel covers them. lc_record
        /// and btn_exporttemplate are not in the chain and stay usable while a run is in progress.
        /// </summary>
        private void EnableControls(bool enable)
        {
            this.btn_update.Enabled=this.btn_import.Enabled = this.cmb_media.Enabled = this.cmb_level.Enabled =this.cmb_addType3.Enabled = this.cmb_addType2.Enabled = this.cmb_addType1.Enabled = this.panelControl1.Enabled = enable;
        }

        /// <summary>
        /// Cnt1 is the success total and Cnt2 is success plus failure: 8 successes and 2 failures
        /// store 8 and 10. The rule is read again from the controls, which stayed disabled during
        /// the run, so it matches the rule used.
        /// </summary>
        private RecordInfo GetRecordInfo(int successCnt, int failCnt,string filepath)
        {
            return new RecordInfo()
            {
                StartTime = this.startTime, 
                EndTime = this.endTime, 
                Cnt1 = successCnt,
                Cnt2 = successCnt + failCnt, 
                FileName = filepath, 
                Cnt3 =1, 
                Des1 =updater.GetStrategy(GetUpdatePriceType()),
                Des2=this.GetLevelDes(),
                Des3 = "快速调价", 
                MediaId = this.GetMediaId()
            };
        }

        private int GetMediaId()
        {

            return Convert.ToInt32(this.cmb_media.EditValue);
        }

        /// <summary>
        /// Finds the 成功 and 失败 columns by header name and adds them up over all rows. Rows with 3/1
        /// and 5/0 give 8 successes and 1 failure. A non-numeric cell throws FormatException, and
        /// an empty file makes ReadLine return null so Trim throws.
        /// </summary>
        private void GetResultCnt(ref int successCnt, ref int failCnt)
        {
            using (StreamReader str = new StreamReader(this.RecordPath, Encoding.UTF8))
            {
                string header = str.ReadLine().Trim();
                Dictionary<string, int> headerDic = GetHeaderDic(header);
                while (!str.EndOfStream)
                {
                    string text = str.ReadLine();
                    string[] strs = text.Split('\t');
                    successCnt += Convert.ToInt32(strs[headerDic["成功"]]);
                    failCnt += Convert.ToInt32(strs[headerDic["失败"]]);
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread. InitRecordFile must come first because Run builds the updater
        /// with RecordPath. TransExlToTxt must finish before Run reads TempFile.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.startTime = DateTime.Now;
            InitRecordFile();
            // Returns the number of data rows, excluding the header. A failed conversion throws.
            // Run does not depend on it.
            int maxNum=TransExlToTxt();
            Run();
        }

        /// <summary>
        /// Maps each tab-separated header name to its column index. A repeated name makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, int> GetHeaderDic(string header)
        {
            Dictionary<string, int> headerDic = new Dictionary<string, int>();
            string[] headers=header.Split('\t');
            int max=headers.Length;
            for (int i = 0; i < max; i++)
            {
                headerDic.Add(headers[i], i);
            }
            return headerDic;
        }

        /// <summary>
        /// Levels 1, 2 and 3 upload distinct account names, plans grouped by account, and units
        /// grouped by account. Any other level uploads nothing. The progress maximum is reported
        /// before each upload starts so the bar steps have a range.
        /// </summary>
        private void Run()
        {
            try
            {
                UpdatePriceType updateType = GetUpdatePriceType();
                int media = Convert.ToInt32( this.cmb_media.EditValue);
                int level = Convert.ToInt32(this.cmb_level.EditValue);
                updater = GenUpdater(media, updateType);
                if (level==1)
                {
                    List<string> accounts=GetAccounts(TempFile);
                    worker.ReportProgress(1,accounts.Count);
                    updater.UploadByAccounts(accounts);
                }
                else if (level==2)
                {
                    Dictionary<string, List<PlanInfo>> plans = GetPlanInfos(TempFile);
                    int cnt = GetPlanCnt(plans);
                    worker.ReportProgress(1, cnt);
                    updater.UploadByPlans(plans);
                }
                else if (level==3)
                {
                    Dictionary<string, List<UnitInfo>> units = GetUnitInfos(TempFile);
                    int cnt = GetUnitCnt(units);
                    worker.ReportProgress(1, cnt);
                    updater.UploadByUnits(units);
                }
            }catch(Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                worker.ReportProgress(2, ex.Message);
            }
        }

        /// <summary>
        /// Counts unit rows across all accounts. Rows are not deduplicated, so {A:[u1,u2], B:[u3]}
        /// gives 3.
        /// </summary>
        private int GetUnitCnt(Dictionary<string, List<UnitInfo>> units)
        {
            int cnt = 0;
            foreach (string key in units.Keys)
            {
                cnt += units[key].Count;
            }
            return cnt;
        }

        /// <summary>
        /// Counts plan rows across all accounts: {A:[p1,p2], B:[p3]} gives 3.
        /// </summary>
        private int GetPlanCnt(Dictionary<string, List<PlanInfo>> plans)
        {
            int cnt = 0;
            foreach (string key in plans.Keys)
            {
                cnt += plans[key].Count;
            }
            return cnt;
        }

        /// <summary>
        /// Needs 账户, 计划 and 单元 header columns, or the lookup throws KeyNotFoundException. Rows keep
        /// file order within each account, and repeated rows are kept.
        /// </summary>
        private Dictionary<string, List<UnitInfo>> GetUnitInfos(string file)
        {
            Dictionary<string, List<UnitInfo>> result = new Dictionary<string, List<UnitInfo>>();
            using (StreamReader str = new StreamReader(file, Encoding.UTF8))
            {
                string header = str.ReadLine().Trim();
                Dictionary<string, int> headerDic = GetHeaderDic(header);
                while (!str.EndOfStream)
                {
                    string text = str.ReadLine();
                    string[] strs = text.Split('\t');
                    UnitInfo ui = new UnitInfo();
                    ui.AccName = strs[headerDic["账户"]];
                    ui.PlanName = strs[headerDic["计划"]];
                    ui.Name = strs[headerDic["单元"]];
                    if (!result.ContainsKey(ui.AccName))
                    {
                        result.Add(ui.AccName, new List<UnitInfo>());
                    }
                    result[ui.AccName].Add(ui);
                }
            }
            return result;
        }

        /// <summary>
        /// Same grouping as GetUnitInfos but needs only the 账户 and 计划 columns. Each plan keeps its
        /// account name so the updater can group by account.
        /// </summary>
        private Dictionary<string, List<PlanInfo>> GetPlanInfos(string file)
        {
            Dictionary<string, List<PlanInfo>> result = new Dictionary<string, List<PlanInfo>>();
            using (StreamReader str = new StreamReader(file, Encoding.UTF8))
            {
                string header = str.ReadLine().Trim();
                Dictionary<string, int> headerDic = GetHeaderDic(header);
                while (!str.EndOfStream)
                {
                    string text = str.ReadLine();
                    string[] strs = text.Split('\t');
                    PlanInfo pi = new PlanInfo();
                    pi.AccName = strs[headerDic["账户"]];
                    pi.Name = strs[headerDic["计划"]];
                    if (!result.ContainsKey(pi.AccName))
                    {
                        result.Add(pi.AccName, new List<PlanInfo>());
                    }
                    result[pi.AccName].Add(pi);
                }
            }
            return result;
        }

        /// <summary>
        /// The HashSet drops repeated names, so an account listed on five rows is uploaded once and
        /// counted once for the progress maximum.
        /// </summary>
        private List<string> GetAccounts(string file)
        {
            HashSet<string> accounts = new HashSet<string>();
            using (StreamReader str = new StreamReader(file, Encoding.UTF8))
            {
                string header = str.ReadLine().Trim();
                Dictionary<string, int> headerDic = GetHeaderDic(header);
                while (!str.EndOfStream)
                {
                    string text = str.ReadLine();
                    string[] strs = text.Split('\t');
                    accounts.Add(strs[headerDic["账户"]]);
                }
            }
            return accounts.ToList();
        }

        /// <summary>
        /// Builds an updater only when media equals MediaType.Baidu; otherwise it returns null. The
        /// updater receives RecordPath and its two events are routed into the worker's progress
        /// channel.
        /// </summary>
        private IKeywordPriceUpdate GenUpdater(int media, UpdatePriceType type)
        {
            IKeywordPriceUpdate updater = null;
            if(media==(int)MediaType.Baidu)
            {
                updater = new BaiduKeywordPriceUpdater(type, RecordPath);
                updater.OutputText += new IKeywordPriceUpdate.DelUI(updater_OutputText);
                updater.ReportProgressEventHandler += new IKeywordPriceUpdate.ReportProgress(updater_ReportProgressEventHandler);
            }
            return updater;
        }

        /// <summary>
        /// Each callback steps the bar by exactly one (code 3), whatever cnt holds.
        /// </summary>
        private void updater_ReportProgressEventHandler(int cnt)
        {
            worker.ReportProgress(3, cnt);
        }

        private void updater_OutputText(string text)
        {
            InfoToText(text);
        }

        /// <summary>
        /// Called from the worker thread. Passing the text through ReportProgress lets the label
        /// update happen in ProgressChanged on the UI thread.
        /// </summary>
        private void InfoToText(string text)
        {
            worker.ReportProgress(2, text);
            CLLog.Info(text);
        }

        /// <summary>
        /// Relative to the current directory. TransExlToTxt creates the "temp" folder and the
        /// completion handler deletes the file.
        /// </summary>
        private string TempFile
        {
            get{
                return "temp" +Path.DirectorySeparatorChar+ FrmQuickBid.tmpFile;
            }
        }

        /// <summary>
        /// The chosen path is read back from the label. lc_path starts as a single space, so
        /// running without importing leaves a name with no dot, and Substring in InitRecordFile
        /// throws.
        /// </summary>
        private string FileName
        {
            get
            {
                return this.lc_path.Text;
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// Public and called once from the constructor; calling it again would attach every handler
        /// a second time.
        /// </summary>
        public void BindEvents()
        {
            this.btn_exporttemplate.Click += new EventHandler(btn_exporttemplate_Click);
            this.btn_import.Click += new EventHandler(btn_import_Click);
            this.lc_openimportfile1.Click += new EventHandler(lc_openimportfile1_Click);
            this.btn_update.Click += new EventHandler(btn_update_Click);
            this.lc_record.Click += new EventHandler(lc_record_Click);
            this.cmb_addType3.SelectedIndexChanged += new EventHandler(cmb_addType3_SelectedIndexChanged);
        }

        /// <summary>
        /// Value 1 is 全部 (no filter), so the threshold box is only editable for a comparison
        /// filter. GetUpdatePriceType still reads its value in every case.
        /// </summary>
        private void cmb_addType3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(cmb_addType3.EditValue);
            this.se_filtValue.Enabled = (type != 1);
        }

        private void lc_record_Click(object sender, EventArgs e)
        {
            FrmUpdatePriceRecord updateRecord = new FrmUpdatePriceRecord();
            updateRecord.ShowDialog();
        }

        /// <summary>
        /// The bar is reset to a boxed int before starting, which the code-3 step relies on.
        /// Disabling btn_update keeps a second click from calling RunWorkerAsync on a busy worker,
        /// which would throw.
        /// </summary>
        private void btn_update_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("是否执行更新操作", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                progressBar.EditValue = 0;
                EnableControls(false);
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Counts the lines after the header: a header plus four rows gives 4. If the file is
        /// empty, ReadLine returns null and Split throws.
        /// </summary>
        private int GetRowCnt(string filename, ref string[] headers)
        {
            int cnt = 0;
            headers = null;
            using (StreamReader sr = new StreamReader(filename, Encoding.UTF8))
            {
                string header = sr.ReadLine();
                headers=header.Split('\t');
                while (!sr.EndOfStream)
                {
                    cnt++;
                    sr.ReadLine();
                }
            }
            return cnt;
        }

        /// <summary>
        /// Reads the first sheet with NPOI and writes each row that exists as one tab-separated
        /// line. Rows NPOI returns as null are skipped, so no blank lines are written for them.
        /// Errors are logged and rethrown so they reach e.Error in the completion handler.
        /// </summary>
        private int TransExlToTxt()
        {
            string[] headers=null;
            int cnt =0;
            try
            {
                
                DirectoryInfo dr = new DirectoryInfo("temp");
                if (!dr.Exists)
                {
                    dr.Create();
                }
                NPOI.SS.UserModel.IWorkbook book = new NPOI.XSSF.UserModel.XSSFWorkbook(FileName);
                NPOI.SS.UserModel.ISheet sheet = book.GetSheetAt(0);
                int maxrow = sheet.LastRowNum;
                int colCnt = 0;
                using (StreamWriter sw = new StreamWriter(TempFile, false, Encoding.GetEncoding("utf-8")))
                {
                    // LastRowNum is the zero-based index of the last row, so the loop bound is
                    // inclusive.
                    for (int i = 0; i <= maxrow; i++)
                    {
                        // read row
                        NPOI.SS.UserModel.IRow row = sheet.GetRow(i);
                        if (row == null) continue;
                        List<NPOI.SS.UserModel.ICell> cells = row.Cells;
                        if (i == 0)
                        {
                            // The field count is fixed by the first row's cells, and later rows
                            // are padded or cut to it. If row 0 is null, the count stays 0 and
                            // every row is written as an empty line.
                            colCnt = cells.Count;
                        }
                        string text = GetTextFromRow(row, colCnt);
                        sw.WriteLine(text);
                    }
                }
                book.Close();
                cnt = GetRowCnt(TempFile, ref headers);
                CLLog.Info("max=" + cnt);
            }catch(Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw;
            }
            return cnt;
        }

        /// <summary>
        /// RETURN_BLANK_AS_NULL makes blank cells come back as null, which become empty strings.
        /// Cells "A", blank, "C" with colcnt 3 give "A\t\tC".
        /// </summary>
        private string GetTextFromRow(NPOI.SS.UserModel.IRow row,int colcnt)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < colcnt; i++)
            {
                NPOI.SS.UserModel.ICell cell = row.GetCell(i, NPOI.SS.UserModel.MissingCellPolicy.RETURN_BLANK_AS_NULL);
                string value = cell == null ? "" : cell.ToString();
                if (text.Length==0)
                {
                    
                    text.Append(value);
                }
                else
                {
                    text.Append("\t").Append(value);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Combines the radio choice, signed amount and bid filter into one rule. A filter value
        /// outside 1 to 5 leaves Filter at the type's default.
        /// </summary>
        private UpdatePriceType GetUpdatePriceType()
        {
            UpdatePriceType type = new UpdatePriceType();
            type.PriceType = GetPriceType(Convert.ToInt32(this.radioGroup1.EditValue));
            type.Value = GetValue(type.PriceType);
            switch (Convert.ToInt32(cmb_addType3.EditValue))
            {
                case 1:
                    type.Filter = UpdatePriceType.FiltType.ALL;
                    break;
                case 2:
                    type.Filter = UpdatePriceType.FiltType.LARGE;
                    break;
                case 3:
                    type.Filter = UpdatePriceType.FiltType.LARGEEQUAL;
                    break;
                case 4:
                    type.Filter = UpdatePriceType.FiltType.LESS;
                    break;
                case 5:
                    type.Filter = UpdatePriceType.FiltType.LESSEQUAL;
                    break;
            }
            type.FiltValue = Convert.ToDouble(se_filtValue.EditValue);
            return type;
        }

        /// <summary>
        /// 上涨 (1) keeps the amount positive and 下降 negates it. Price mode with 下降 and 0.5 gives
        /// -0.5, and percentage with 上涨 and 100 gives 100. Specify passes se_value3 unchanged, and
        /// 0.1 remains only for a type outside the three cases.
        /// </summary>
        private double GetValue(UpdatePriceType.UpdateType updateType)
        {
            double value = 0.1;
            switch (updateType)
            {
                case UpdatePriceType.UpdateType.Price:
                    int addType1 = Convert.ToInt32(this.cmb_addType1.EditValue);
                    double value1 = Convert.ToDouble(se_value1.EditValue);
                    value = addType1 == 1 ? value1 : -value1;
                    break;
                case UpdatePriceType.UpdateType.Percentage:
                    int addType2 = Convert.ToInt32(this.cmb_addType2.EditValue);
                    double value2 = Convert.ToDouble(se_value2.EditValue);
                    value = addType2 == 1 ? value2 : -value2;
                    break;
                case UpdatePriceType.UpdateType.Specify:
                    value = Convert.ToDouble(se_value3.EditValue);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Radio values 1, 2 and 3 map to Price, Percentage and Specify. Any other value falls back
        /// to Price.
        /// </summary>
        private UpdatePriceType.UpdateType GetPriceType(int value)
        {
            UpdatePriceType.UpdateType keyWordPriceType = UpdatePriceType.UpdateType.Price;
            switch (value)
            {
                case 1:
                    keyWordPriceType = UpdatePriceType.UpdateType.Price;
                    break;
                case 2:
                    keyWordPriceType = UpdatePriceType.UpdateType.Percentage;
                    break;
                case 3:
                    keyWordPriceType = UpdatePriceType.UpdateType.Specify;
                    break;
            }
            return keyWordPriceType;
            
        }

        /// <summary>
        /// Hands the chosen path straight to Process.Start. The link only becomes visible after a
        /// file has been picked.
        /// </summary>
        private void lc_openimportfile1_Click(object sender, EventArgs e)
        {
            Process.Start(this.lc_path.Text);
        }

        /// <summary>
        /// Multiselect is on, but FileName returns only the first selected file, so one workbook is
        /// used per run.
        /// </summary>
        private void btn_import_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofDialog = new OpenFileDialog();
            ofDialog.Multiselect = true;
            ofDialog.Title = "请选择文件";
            ofDialog.Filter = "所有文件(*.xlsx)|*.xlsx";
            if (ofDialog.ShowDialog() == DialogResult.OK)//如果打开文件成功
            {
                this.lc_path.Text = ofDialog.FileName;
                this.lc_openimportfile1.Visible = true;
            }
        }

        /// <summary>
        /// Copies the embedded template resource to the chosen path in 1024-byte chunks.
        /// FileMode.Create overwrites any existing file.
        /// </summary>
        private void btn_exporttemplate_Click(object sender, EventArgs e)
        {
            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = "Excel(*.xlsx)|*.xlsx";
            int level = Convert.ToInt32(this.cmb_level.EditValue);
            sd.FileName = "快速调价模板.xlsx";
            string resFileName = "NorraTor.RES.快速调价模板.xlsx";
            if (sd.ShowDialog() == DialogResult.OK)
            {
                ResClass rc = new ResClass();
                int bufferSize = 1024;
                byte[] bytes = new byte[bufferSize];
                using (Stream source = rc.GetType().Assembly.GetManifestResourceStream(resFileName))
                using (Stream dest = new FileStream(sd.FileName, FileMode.Create))
                {
                    int length = 0;
                    while ((length = source.Read(bytes, 0, bufferSize)) > 0)
                    {
                        dest.Write(bytes, 0, length);
                    }
                }
            }
        }

        /// <summary>
        /// Level text stored as Des2 in the record. A level outside 1 to 3 yields the empty string.
        /// </summary>
        private string GetLevelDes()
        {
            string result = "";
            switch (Convert.ToInt32(this.cmb_level.EditValue))
            {
                case 1:
                    result = "账户";
                    break;
                case 2:
                    result = "计划";
                    break;
                case 3:
                    result = "单元";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Creates uploadrecords if needed and writes only the header line. That header names the
        /// 成功 and 失败 columns that GetResultCnt later looks up. The writer does not append, so two
        /// runs on the same file within one minute share a name and the second overwrites the
        /// first.
        /// </summary>
        private void InitRecordFile()
        {
            DirectoryInfo rc = new DirectoryInfo("uploadrecords");
            if(!rc.Exists)rc.Create();
            FileInfo action = new FileInfo(FileName);
            // Strips the text after the last dot: "bids.xlsx" becomes "bids_(" + twelve timestamp
            // digits + ")". A name with no dot makes Substring(0, -1) throw
            // ArgumentOutOfRangeException.
            this.recordFileName = action.Name.Substring(0,action.Name.LastIndexOf('.'))+"_(" + DateTime.Now.ToString("yyyyMMddHHmm")+")";

            string recordpath = RecordPath;
            int level = Convert.ToInt32(this.cmb_level.EditValue);
            using (StreamWriter swr = new StreamWriter(recordpath, false, Encoding.UTF8))
            {
                string[] strs = null;
                // Each level adds its own name columns before 调价策略. A level outside 1 to 3 leaves
                // strs null, and strs.Length then throws.
                switch (level)
                {
                    case 1:
                        strs = new string[]{ "媒体", "账户", "调价策略", "成功", "失败"};
                        break;
                    case 2:
                        strs = new string[] { "媒体", "账户", "计划", "调价策略", "成功", "失败" };
                        break;
                    case 3:
                        strs = new string[] { "媒体", "账户", "计划", "单元", "调价策略", "成功", "失败" };
                        break;
                }
                string header = null;
                int max = strs.Length;
                for (int i = 0; i < max; i++)
                {
                    // Joins the column names with tabs, the same separator every reader in this
                    // form splits on.
                    if (header == null) header = strs[i];
                    else header = header + '\t' + strs[i];
                }
                swr.WriteLine(header);
            }
        }
        #endregion

    }
}

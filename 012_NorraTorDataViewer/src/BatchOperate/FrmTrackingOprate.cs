/*
 * Turns a list of keyword rows into PC and mobile tracking URLs, shows them in a spreadsheet grid,
 * and can then check the URLs or upload the rows. On load, a background thread builds the header
 * array, generates each row's URLs from the current user's SEM settings, writes the rows to a temp
 * tab-separated file and loads that file into the embedded control's workbook. URLs come either
 * from a custom template whose {placeholders} are filled per row, or from the UTM builder in
 * BaseOperate. The scan button samples rows, checks them through a thread pool under a shared lock
 * and reports counts; the save button hands the rows and account data to the embedded control on a
 * separate thread. The header array str must exist before templates are parsed or rows are
 * written, because both read it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using NorraTor.Controls;
using NorraTor.Function;
using NorraTor.RENTETIX;
using NorraTor.RENTETIX.Operate;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.DataViewer.AccountTree;
using FennoRix.Operation;
using FennoRix.Entity;

namespace NorraTor.DataViewer.BatchOperate
{
    public partial class FrmTrackingOprate : FrmBase
    {
        /// <summary>
        /// 更新单元组事件
        /// </summary>
        public event KeyWordTrackingEventHandler KeyWordTrackingEvent;

        /// <summary>
        /// Only stores the arguments; no work starts until the Load handler. Callers can therefore
        /// still set AccountTree, AccNameDic, AccNameDownTimeMap and OperateType after
        /// construction, as long as they do it before the user presses upload.
        /// </summary>
        public FrmTrackingOprate(string curAccname, bool isMultiAccount, bool isConfigChecked, List<OperateInfo> listData,
            string[] format, double[] formatWidth)
        {
            InitializeComponent();
            dataList = listData;
            this.format = format;
            this.formatWidth = formatWidth;
            this.isMultiAccount = isMultiAccount;
            this.curAccname = curAccname;
            this.isConfigChecked = isConfigChecked;
        }

        #region 互斥属性
        /// <summary>
        /// 是否使用ID显示
        /// </summary>
        public bool IsIdStyle
        {
            // There is no backing field here; the value lives on the embedded control, so reads
            // and writes go straight through to it.
            get
            {
                return keywordOperateControl.IsIDStyle;
            }
            set
            {
                keywordOperateControl.IsIDStyle = value;
            }
        }

        /// <summary>
        /// 操作类型 add or update
        /// </summary>
        public string OperateType
        {
            // taskExcute compares this with the exact string "add"; any other value, including
            // null or "Add", runs taskUpdate instead.
            get { return operateType; }
            set { operateType = value; }
        }

        /// <summary>
        /// 账户树
        /// </summary>
        public AccountTreeView AccountTree
        {
            get { return _accountTree; }
            set { _accountTree = value; }
        }

        /// <summary>
        /// 账户类名 key=mediaid value=dic2 dic2 key=rowid value=accname
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> AccNameDic
        {
            // This form never reads the dictionary itself; taskExcute copies it onto the embedded
            // control just before the upload runs.
            get { return _accNameDic; }
            set { _accNameDic = value; }
        }

        /// <summary>
        /// 账户拉取时间 
        /// key=mediaid value=dic2
        /// dic2 key=accname value=DownTime
        /// </summary>
        public Dictionary<int, Dictionary<string, DateTime>> AccNameDownTimeMap 
        {
            get { return _accNameDownTimeMap; }
            set { _accNameDownTimeMap = value; }
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// Holds the caller's own list, not a copy. URL generation writes URL and
        /// MobileDestinationUrl into its items, and the scan appends to OperateMsg, so the caller
        /// sees those changes.
        /// </summary>
        private List<OperateInfo> dataList = null;
        private string[] format = null;                        //数据源表头格式
        private double[] formatWidth = null;                   //数据源表头格式

        /// <summary>
        /// Header names for the grid: the caller's format followed by four result columns. It stays
        /// null until setTrackingURL fills it, and analyseURLSettings, GetDataline and
        /// getData2agCell all read it.
        /// </summary>
        private string[] str = null;                           //操作结果显示
        private double[] strWidth = null;

        private bool isMultiAccount = false;                   //是否多账户
        private string curAccname = string.Empty;              //当前账户
        private string operateType = "add";                    //上传类型 add or update
     
        /// <summary>
        /// Holds whichever worker was started last, either generation or upload, so closing the
        /// form aborts only that one.
        /// </summary>
        private Thread workthread;
     
        private bool isConfigChecked = false;

        /// <summary>
        /// Scan bookkeeping: checkedCount counts rows already processed, realScanCount counts rows
        /// queued, errorCount counts failures, and scanCount is the sample size used when reporting
        /// successes.
        /// </summary>
        private int checkedCount = 0;
        private int realScanCount = 0;
        private int errorCount = 0;
        private int scanCount = 0;

        private AccountTreeView _accountTree = null;
        private Dictionary<int, Dictionary<string, string>> _accNameDic = null;
        private Dictionary<int, Dictionary<string, DateTime>> _accNameDownTimeMap = null;
        #endregion

        #region Form事件
        private void FrmTackingOprate_Load(object sender, EventArgs e)
        {
            // A background thread does not keep the process alive if the form goes away while URLs
            // are still being generated.
            workthread = new Thread(setTrackingURL);
            workthread.IsBackground = true;
            workthread.Start();
        }

        private void keywordOperateControl_KeyWordTrackingEvent()
        {
            // Relays the embedded control's event to this form's own subscribers, if there are
            // any.
            if (this.KeyWordTrackingEvent != null)
            {
                KeyWordTrackingEvent();
            }
        }

        private void FrmTrackingOprate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Aborts the most recent worker so it does not keep calling Invoke on a form that is
            // closing.
            if (workthread != null)
            {
                workthread.Abort();
            }
        }
        #endregion

        #region 页面工作线程
        private void setTrackingURL()
        {
            //线程开始时锁定按钮
            Invoke(new Action<bool>(workThread_Done), false);
            // Both bottom panels of the control are hidden while generation runs; only this form's
            // own progress bar shows progress.
            Invoke(new MethodInvoker(() =>
            {
                this.keywordOperateControl.PanelBottomVisible = false;
                this.keywordOperateControl.PanelProgressBarVisible = false;
            }));
            // Example: with a format of 10 names, str has 14 entries. Index 10 is blank with width
            // 8, 11 is the result column, and 12 and 13 are the PC and mobile detail columns.
            // formatWidth must be at least as long as format.
            str = new string[format.Length + 4];
            strWidth = new double[format.Length + 4];
            for (int i = 0; i < format.Length; i++)
            {
                str[i] = format[i];
                strWidth[i] = formatWidth[i];
            }
            str[format.Length] = "";
            strWidth[format.Length] = 8;
            str[format.Length + 1] = "执行结果";
            strWidth[format.Length + 1] = 12;
            str[format.Length + 2] = "详细信息PC端";
            strWidth[format.Length + 2] = 12;
            str[format.Length + 3] = "详细信息移动端";
            strWidth[format.Length + 3] = 12;

            // The order matters: URLs must be in the items before saveData2File writes them, and
            // the file must exist before getData2agCell loads it.
            getTrackingURL();
           
            saveData2File();
            getData2agCell();
            // Finishing steps touch controls, so they run on the UI thread; the button panel is
            // re-enabled only after the grid has been loaded.
            Invoke(new MethodInvoker(() =>
            {
                progressBar.SetProgressBarValue(100);
                this.progressBar.Visible = false;
                this.keywordOperateControl.AGCell.ProtectWorkbook();
                //线程完成后打开按钮
                workThread_Done(true);
            }));
        }
        #endregion

        #region 页面控件事件

        /// <summary>
        /// saveBtn：导出数据按钮
        /// </summary>
        /// <param name="sender"></param>
        private void btnexport_ControlSelected(object sender)
        {
            // Saves the grid's current workbook to an Excel file, using the sheet title as the
            // name.
            keywordOperateControl.AGCell.SaveAsExcel("关键词跟踪");
        }

        /// <summary>
        /// closeBtn：关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        private void closebtn_ControlSelected(object sender)
        {
            this.Close();
        }

        private void btnsave_ControlSelected(object sender)
        {
            // The upload runs only after the user confirms. Its worker is set to STA before it
            // starts, because the apartment state cannot be changed once a thread is running.
            if (InfoBox.Show("确定要上传吗？", "提示", "确定", "取消") == DialogResult.OK)
            {
                workthread = new Thread(taskExcute);
                workthread.IsBackground = true;
                workthread.SetApartmentState(ApartmentState.STA);
                workthread.Start();
            }
        }
        #endregion

        #region 验证URL 联通性
        /// <summary>
        /// 验证URL
        /// </summary>
        /// <param name="sender"></param>
        private void btnscan_ControlSelected(object sender)
        {
            // FrmScan's Value is either "true", meaning check every row, or a count of rows to
            // sample.
            FrmScan frm = new FrmScan();
            frm.ShowDialog();
            if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Disables the four buttons one by one for the duration of the scan; taskCompleted
                // turns them back on.
                WorkThreadDone(false);
                initProgressBar("开始扫描", "扫描", 100);
                // The first 20% is given up front; the remaining 80% is split across the queued
                // rows through linkSpeedAge, which each row carries with it.
                progressBar.AddProgressBarValue(20);
                List<object> objs = new List<object>();
                AGThreadPool ap = new AGThreadPool();
                ap.Frequency = 20;
                realScanCount = 0;
                checkedCount = 0;
                errorCount = 0;
                scanCount = dataList.Count;
                if (frm.Value.ToLower() != "true")
                {
                    // Any value other than "true" must parse as an integer; int.Parse throws if it
                    // does not.
                    scanCount = int.Parse(frm.Value);
                }
                int linkSpeedAge;
                
                if (frm.Value.ToLower() == "true" || scanCount >= dataList.Count)
                {
                    // Full scan: every index is queued. With 40 rows, linkSpeedAge = (int)(80/40)
                    // = 2 per row.
                    linkSpeedAge = (int)(80f / dataList.Count);
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        ArrayList data = new ArrayList();
                        data.Add(i);
                        data.Add(linkSpeedAge);
                        objs.Add(data);
                    }
                    realScanCount = dataList.Count;
                    scanCount = dataList.Count;
                }
                else
                {
                    linkSpeedAge = (int)(80f / scanCount);
                    // Sampling. row is the stride and mod the remainder: with 10 rows and a count
                    // of 4, row = 2 and mod = 2.
                    int row = dataList.Count / scanCount;
                    int mod = dataList.Count % scanCount;
                    // When the count is above half the rows but below all of them, consecutive
                    // indices from 1 are taken until i reaches the count. With 10 rows and a count
                    // of 7, indices 1 to 7 are queued, so realScanCount = 7.
                    if (row == 1 && mod != 0)
                    {
                        for (int i = 1; i < dataList.Count; i++)
                        {
                            realScanCount++;
                            ArrayList data = new ArrayList();
                            data.Add(i);
                            data.Add(linkSpeedAge);
                            objs.Add(data);
                            if (i == scanCount)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A remainder widens the stride by one. With 10 rows and a count of 4 the
                        // stride becomes 3, which queues indices 0, 3, 6 and 9. With 10 rows and a
                        // count of 5 the stride stays 2, which queues 0, 2, 4, 6 and 8.
                        if (mod > 0)
                            row = row + 1;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            if (i % row == 0)
                            {
                                realScanCount++;
                                ArrayList data = new ArrayList();
                                data.Add(i);
                                data.Add(linkSpeedAge);
                                objs.Add(data);
                            }
                        }
                    }
                }
                // When the pool's QueueUserWorkItem returns 1, taskCompleted is called directly
                // from this click handler and waits there until every queued row has been checked.
                if (ap.QueueUserWorkItem(checkURL, objs) == 1)
                {
                    taskCompleted(null);
                }
            }
        }
        #endregion

        #region 任务执行工作线程
        private void taskExcute()
        {
            Invoke(new Action<bool>(workThread_Done), false);
            // The embedded control reads its own properties during taskAdd and taskUpdate, so this
            // form's state is copied onto it before either runs.
            keywordOperateControl.curAccname = this.curAccname;
            keywordOperateControl.IsMultiAccount = this.isMultiAccount;
            keywordOperateControl.IsTrackingChecked = true;
            keywordOperateControl.IsConfigChecked = this.isConfigChecked;

            keywordOperateControl.AccountTree = _accountTree;
            keywordOperateControl.AccNameDic = _accNameDic;
            keywordOperateControl.AccNameDownTimeMap = _accNameDownTimeMap;

            keywordOperateControl.DataList = this.dataList;

            // operateType selects the operation: exactly "add" runs taskAdd, and anything else
            // runs taskUpdate.
            if (this.operateType == "add")
            {
                keywordOperateControl.taskAdd();
            }
            else
            {
                keywordOperateControl.taskUpdate();
            }
            
            // The button panel is enabled again, but save is switched off afterwards, so the same
            // rows cannot be uploaded a second time from this form.
            Invoke(new Action<bool>(workThread_Done), true);
            Invoke(new Action<bool>(BtnSaveWorkThread_Done), false);
        }

        #endregion

        #region 页面公用方法

        /// <summary>
        /// 上传工作线程执行完毕后启用控件
        /// </summary>
        /// <param name="done"></param>
        private void workThread_Done(bool done)
        {
            // Enables or disables the whole bottom panel, and with it every button at once, unlike
            // WorkThreadDone, which sets each button individually.
            pnlBtn.Enabled = done;
        }

        private void BtnSaveWorkThread_Done(bool done) {
            btnsave.Enabled = done;
        }

        private void getData2agCell()
        {
            // Holds the workbook view's lock while the workbook is swapped and formatted, so the
            // view is not drawn halfway through the change.
            this.keywordOperateControl.AGCell.Workbook.GetLock();
            // Reads back the tab-separated temp file that saveData2File has just written, parsing
            // it with the current culture.
            SpreadsheetGear.IWorkbook workbook =
            SpreadsheetGear.Factory.GetWorkbook(System.IO.Path.GetTempPath() + @"\111111.csv", System.Globalization.CultureInfo.CurrentCulture);
            this.keywordOperateControl.AGCell.Workbook.ActiveWorkbook = workbook;
            this.keywordOperateControl.AGCell.Workbook.ActiveWorkbook.Worksheets[0].Name = "关键词跟踪";
            this.keywordOperateControl.AGCell.InitWorkbookFormat("关键词跟踪", str, strWidth);
            // The loop starts at row 1, because saveData2File writes an empty first line before
            // the data.
            for (int i = 1; i < this.keywordOperateControl.AGCell.Workbook.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount; i++)
            {
                SpreadsheetGear.IRange range = this.keywordOperateControl.AGCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[i, 0, i, str.Length - 1];
                // Checks the cell at index str.Length-3, which is the column str names 执行结果. Any
                // row whose text there contains the invalid-URL message is painted in the warning
                // color across every column.
                if (this.keywordOperateControl.AGCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[i, str.Length - 3].Text.Contains("输入的URL不正确"))
                {
                    range[0, 0, 0, str.Length - 1].Interior.Color = Const.WarningColor;
                }
            }
            this.keywordOperateControl.AGCell.Workbook.ReleaseLock();
        }

      private void initProgressBar(string name, string msg, int maxValue)
        {
            // The bar always runs from 0 to 100, whatever maxValue is passed. The next line
            // centres it within the form's current size.
            progressBar.Init(name, msg, 0, 0, 100);
            progressBar.Location = new Point((this.Size.Width - progressBar.Size.Width) / 2, (this.Size.Height - progressBar.Size.Height) / 2);
            progressBar.Visible = true;
        }

        /// <summary>
        ///  获取未处理过的URL
        /// </summary>
        /// <param name="planName"></param>
        /// <param name="unitName"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        private string getOldTrackingURL(string planName, string unitName, string keyword)
        {
            string url = string.Empty;
            int i = 0;
            while (i < 3)
            {
                try
                {
                } catch (Exception ex)
                {
                    CLLog.Error("getTackingURL.agAPI.clService.GetKeywordByName() error!", ex);
                    i++;
                    Thread.Sleep(1000);
                    continue;
                }
                break;
            }

            return url;
        }

        /// <summary>
        /// 生成跟踪URL
        /// </summary>
        private void getTrackingURL()
        {
            try
            {
                // The progress bar is set up through Invoke, because this method runs on the
                // worker thread.
                this.Invoke(new Action<string, string, int>(this.initProgressBar), "生成URL", "生成URL", 100);
                string[] isChecked = new string[9];
                // IsChecked is a comma list read by position: 0 AnG, 1 GA, 2 source, 3 medium, 4
                // term, 5 content, 6 campaign, 7 custom template, 8 convert. Fewer than nine
                // entries throws, and the catch below ends generation.
                isChecked = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsChecked.Split(',');

                string accName = string.Empty;
                string pName = string.Empty;
                string gpName = string.Empty;
                string kwName = string.Empty;
                string matchType = string.Empty;
                string url = string.Empty;
                string urlMobile = null;

                string user1 = string.Empty;
                string user2 = string.Empty;
                string user3 = string.Empty;
                string user4 = string.Empty;
                string user5 = string.Empty;

                KeyWordInfo info = null;

                // Both templates are parsed once per run. analyseURLSettings returns null when a
                // template is empty or its braces are malformed, and DefineTrackingURL then
                // returns null for every row.
                List<URLSettings> urlsettings = analyseURLSettings(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_pc);
                List<URLSettings> urlsettingsMobile = analyseURLSettings(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_mobile);
                bool isAnG = false;
                bool isGA = false;
                bool isSource = false;
                bool isMedium = false;
                bool isTerm = false;
                bool isContent = false;
                bool isCampaign = false;
                bool isDefine = false;
                bool isConvert = false;

                // An entry that is not "true" or "false" leaves its flag false, because TryParse
                // outputs false on failure.
                bool.TryParse(isChecked[0], out isAnG);
                bool.TryParse(isChecked[1], out isGA);
                bool.TryParse(isChecked[2], out isSource);
                bool.TryParse(isChecked[3], out isMedium);
                bool.TryParse(isChecked[4], out isTerm);
                bool.TryParse(isChecked[5], out isContent);
                bool.TryParse(isChecked[6], out isCampaign);
                bool.TryParse(isChecked[7], out isDefine);
                bool.TryParse(isChecked[8], out isConvert);

                // The first 8% is added before the loop; the loop adds about 92% more.
                this.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), 8);
                // If there are 92 or more rows, the bar gains one point every
                // linkSpeedAge_ReadCell rows; with 184 rows it gains 1 every 2 rows. Below 92 rows
                // this is 0, and each row adds (int)(92/count) instead, which is 1 for 50 rows and
                // 0 for more than 92.
                int linkSpeedAge_ReadCell = (int)(dataList.Count / 92f);//92%
                int linkSpeedAge_GenerURL = (int)(92f / dataList.Count);//此值可能是0
                for (int i = 0; i < dataList.Count; i++)
                {
                    info = dataList[i] as KeyWordInfo;

                    accName = info.AccName;
                    pName = info.PlanName;
                    gpName = info.UnitName;
                    kwName = info.Name;
                    matchType = info.MatchType;
                    url = info.RealURL;
                    urlMobile = info.MobileURL;

                    //PC和移动端都是空的 就没必要生成
                    if (string.IsNullOrEmpty(url) && string.IsNullOrEmpty(urlMobile))
                        continue;

                    // With the custom-template flag on, both URLs come from the templates.
                    // Otherwise the UTM builder is used, with user1 to user5 taken from the rows'
                    // columns.
                    if (isDefine)
                    {
                        info.URL = DefineTrackingURL(false, urlsettings, i, url, info.MediaID, accName, pName, gpName, kwName, matchType);
                        info.MobileDestinationUrl = DefineTrackingURL(true, urlsettingsMobile, i, urlMobile, info.MediaID, accName, pName, gpName, kwName, matchType);
                    }
                    else
                    {
                        // user1 to user5 live outside the loop. Only flagged ones are overwritten,
                        // so an unflagged value stays empty on every row.
                        getUsers(dataList[i] as KeyWordInfo, isSource, isMedium, isTerm, isContent, isCampaign, ref user1, ref user2, ref user3, ref user4, ref user5);
                        info.URL = TrackingURL(false, url, info.MediaID, accName, pName, gpName, kwName, matchType, isAnG, isGA, user1, user2, user3, user4, user5, isConvert);
                        info.MobileDestinationUrl = TrackingURL(true, urlMobile, info.MediaID, accName, pName, gpName, kwName, matchType, isAnG, isGA, user1, user2, user3, user4, user5, isConvert);
                    }

                    // Rows skipped because both URLs are empty never reach this point, so they add
                    // no progress.
                    if (linkSpeedAge_ReadCell > 0 && (i + 1) % linkSpeedAge_ReadCell == 0)
                    {
                        this.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), 1);
                    }
                    else if (linkSpeedAge_ReadCell == 0)
                    {
                        this.Invoke(new Action<int>(this.progressBar.AddProgressBarValue), linkSpeedAge_GenerURL);
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop at the current row; rows after it keep whatever URL
                // values they already held.
                CLLog.Error("getTackingURL error!", ex);
            }
        }

        /// <summary>
        /// 生成PC、移动端URL
        /// </summary>
        /// <param name="isMobile"></param>
        /// <param name="urlsettings"></param>
        /// <param name="i"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private string DefineTrackingURL(bool isMobile, List<URLSettings> urlsettings, int i, string url, int mediaId, string accname, string pname, string gpname, string kwname, string matchType)
        {
            try
            {
                // The row's own URL only decides whether anything is generated; an empty one, or a
                // null template list, gives null.
                if (urlsettings == null || string.IsNullOrEmpty(url))
                    return null;

                string val = null;
                string tid = null;

                // The result is built from the whole template, not from the row's URL, and is
                // switched by isMobile.
                if (isMobile)
                    url = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_mobile;
                else
                    url = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Define_pc;

                for (int j = 0; j < urlsettings.Count; j++)
                {

                    // A TID placeholder receives the ID BaseOperate.GetTID builds from the media,
                    // account, plan, unit, keyword and match type.
                    if (urlsettings[j].IsTID)
                    {
                        tid = BaseOperate.GetTID(mediaId, accname, pname, gpname, kwname, matchType);

                        if (isMobile)
                        {
                            // The "_m" suffix gives the mobile URL an ID different from the PC one
                            // for the same keyword.
                            tid += "_m";
                        }
                        url = url.Replace(urlsettings[j].SettingName, tid);
                    }
                    else
                    {
                        // A placeholder whose SettingCol is -1 is skipped, so its {…} text stays
                        // in the URL unchanged.
                        if (urlsettings[j].SettingCol == -1) //遇到未定义的数据不处理
                            continue;

                        // The column value is looked up by header name and URL-encoded when the
                        // setting asks for it.
                        val = dinfeName(dataList[i] as KeyWordInfo, urlsettings[j].ColName, urlsettings[j].NeedEnCode);
                        url = url.Replace(urlsettings[j].SettingName, val);

                    }
                }
                // Whitespace and line breaks around the template are trimmed before
                // AGTrackingURL.Encoding runs. If an exception occurs, the url returned is
                // whatever it held at the moment of failure.
                url = AGTrackingURL.Encoding(url.Trim(new char[] { '\r', '\n', '\t', ' ' }));
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return url;
        }

        /// <summary>
        /// 生成传统UTM URL
        /// </summary>
        /// <param name="isMobile"></param>
        /// <param name="url"></param>
        /// <param name="mediaId"></param>
        /// <returns></returns>
        private string TrackingURL(bool isMobile, string url, int mediaId, string accname, string pname, string gpname, string kwname, string matchType,
            bool isAnG, bool isGA, string user1, string user2, string user3, string user4, string user5, bool isConvert)
        {
            try
            {
                // An empty URL gives null, which means no tracking URL is generated for that side.
                if (string.IsNullOrEmpty(url))
                {
                    return null;
                }
                string trackingURL = url;
                string oldTrackingURL = null;
                Keyword keyword = new Keyword();
                keyword.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                keyword.Accid = AGAPICache.GetAccID(mediaId, accname);
                keyword.Des1 = pname;
                keyword.Des2 = gpname;
                keyword.Des3 = kwname;
                keyword.MatchType = (Keyword.MATCH_TYPE)CLFunction.GetAGMatchTypeCode(matchType);
                keyword.Url = trackingURL;
                keyword.TrackingUrl = oldTrackingURL;
                // The URL is rebuilt only when the account ID lookup gives a value above 0.
                // Otherwise the input URL is returned unchanged, and any exception gives null.
                if (keyword.Accid > 0)
                {
                    trackingURL = BaseOperate.GetTrackingURL(isMobile, mediaId, keyword, isAnG, isGA, user1, user2, user3, user4, user5, isConvert);
                }
                return trackingURL;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// 根据模板生成获取模板涉及列的拼接字符
        /// </summary>
        /// <param name="data"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        private string getSettingColValue(KeyWordInfo data, string colName)
        {
            string val = string.Empty;

            // colName is a grid header name. Names that are not listed here, and custom slots
            // beyond the length of CustomInfo, give an empty string rather than null.
            switch (colName.ToUpper().Trim())
            {
                case "账户":
                    val = data.AccName;
                    break;
                case "计划":
                    val = data.PlanName;
                    break;
                case "单元":
                    val = data.UnitName;
                    break;
                case "关键词":
                    val = data.Name;
                    break;
                case "匹配方式":
                    val = data.MatchType;
                    break;
                case "出价":
                    val = data.Price;
                    break;
                case "原始URL-PC端":
                    val = data.RealURL;
                    break;
                case "原始URL-移动端":
                    val = data.MobileURL;
                    break;
                case "关键词状态":
                    val = data.Pause;
                    break;
                case "自定义1":
                    if (data.CustomInfo != null && data.CustomInfo.Count > 0)
                    {
                        val = data.CustomInfo[0];
                    }
                    break;
                case "自定义2":

                    if (data.CustomInfo != null && data.CustomInfo.Count > 1)
                    {
                        val = data.CustomInfo[1];
                    }
                    break;
                case "自定义3":
                    if (data.CustomInfo != null && data.CustomInfo.Count > 2)
                    {
                        val = data.CustomInfo[2];
                    }
                    break;
                case "自定义4":
                    if (data.CustomInfo != null && data.CustomInfo.Count > 3)
                    {
                        val = data.CustomInfo[3];
                    }
                    break;
                case "自定义5":
                    if (data.CustomInfo != null && data.CustomInfo.Count > 4)
                    {
                        val = data.CustomInfo[4];
                    }
                    break;
                default:
                    break;
            }

            return val;
        }

        /// <summary>
        /// 从定义列中获取具体值后组合的字符串 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="colName"></param>
        /// <param name="needEnCode"></param>
        /// <returns></returns>
        private string dinfeName(KeyWordInfo data, string colName, bool needEnCode)
        {
            // Returns the raw column value, or its URL-encoded form when needEnCode is set, for
            // substitution into a template.
            string val = getSettingColValue(data, colName);
            if (needEnCode)
            {
                val = System.Web.HttpUtility.UrlEncode(val);
            }
            return val;
        }

        /// <summary>
        /// 验证URL
        /// </summary>
        /// <param name="data"></param>
        private void checkURL(object data)
        {
            // Each work item is an ArrayList holding the row index and that row's share of
            // progress, as queued by btnscan_ControlSelected.
            ArrayList arrData = data as ArrayList;
            int index = (int)arrData[0];
            int linkSpeedAge = (int)arrData[1];
            // The lock on this form serialises every check, including the network call, and keeps
            // the shared counters consistent.
            lock (this)
            {
                // A row already marked with the invalid-URL message counts as an error straight
                // away, with no new request, and is the only path that advances the bar here.
                if (dataList[index].OperateMsg.Contains("输入的URL不正确"))
                {
                    errorCount += 1;
                    progressBar.AddProgressBarValue(linkSpeedAge);
                    checkedCount++;
                    return;
                }
                // A result of -2 is reported as a network timeout, and any other result except 200
                // is reported as an invalid URL. In both cases the row is set to 忽略 and the
                // message is appended.
                int res = CLFunction.CheckURL((dataList[index] as KeyWordInfo).URL);
                if (res == -2)
                {
                    dataList[index].OperateResult = "忽略";
                    dataList[index].OperateMsg += "网络服务超时,请您重试或手工验证!";
                    errorCount += 1;
                }
                else if (res != 200)
                {
                    dataList[index].OperateResult = "忽略";
                    dataList[index].OperateMsg += "输入的URL不正确";
                    errorCount += 1;
                }
                checkedCount++;
            }
        }

        private void taskCompleted(object o)
        {
            MethodInvoker showMessage = null;
            while (true)
            {
                // The loop spins without sleeping until every queued row has been checked, then
                // runs exactly once and breaks.
                if (checkedCount == realScanCount)
                {
                    if (errorCount > 0)
                    {
                        // Failed rows have new messages, so the file and grid are rebuilt to show
                        // them.
                        saveData2File();
                        getData2agCell();
                        if (showMessage == null)
                            showMessage = delegate
                            {
                                // Successes are scanCount minus errors. With a sample of 4 and 1
                                // error, the message reads 成功3，错误1.
                                InfoBox.Show(string.Format("成功{0}，错误{1}", scanCount - errorCount, errorCount));
                            };
                        Invoke(showMessage);
                    }
                    else
                    {
                        Invoke(new MethodInvoker(() => { InfoBox.Show("验证通过！"); }));
                    }
                    progressBar.SetProgressBarValue(100);
                    progressBar.Visible = false;
                    WorkThreadDone(true);
                    break;
                }
            }
        }

        private void WorkThreadDone(bool enabled)
        {
            // Sets the four buttons individually, not the panel that workThread_Done uses.
            closebtn.Enabled = btnexport.Enabled = btnsave.Enabled = btnscan.Enabled = enabled;
        }

        /// <summary>
        /// 获得格式化后的数据列表
        /// </summary>
        /// <param name="urlFormat"></param>
        /// <returns></returns>
        private List<URLSettings> analyseURLSettings(string urlFormat)
        {
            // Example: "a={账户}&b={关键词}" gives two settings, named "{账户}" and "{关键词}". Empty input
            // returns null.
            if (string.IsNullOrEmpty(urlFormat))
                return null;

            List<URLSettings> listURLSettings = new List<URLSettings>();
            string url = urlFormat;
            while (url.Length > 0)
            {
                int start = url.IndexOf("{");
                int end = url.IndexOf("}");
                if (start == -1 && end == -1)
                {
                    break;
                }

                // A second "{" before the first "}" means nested braces, and the whole template is
                // rejected.
                int s = url.IndexOf("{", start + 1);    //匹配模式{XXX{XXX}XXX}
                if (s != -1 && s < end)
                    return null;

                // An unmatched brace, or a "}" that comes before the first "{", also rejects the
                // template with null.
                if (start == -1 || end == -1 || start > end)
                {                    
                    return null;
                }
                URLSettings urlsetting = new URLSettings();
                // SettingName keeps the braces, because DefineTrackingURL replaces that exact
                // text.
                urlsetting.SettingName = url.Substring(start, end - start + 1);
                // Compares with the lower-cased, trimmed names in str. When several entries match,
                // the last one wins, and when none match, SettingCol keeps its initial value.
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i].ToLower().Trim() == urlsetting.ColName)
                    {
                        urlsetting.SettingCol = i;
                    }
                }
                listURLSettings.Add(urlsetting);
                // Parsing continues after the "}"; text after the last placeholder ends the loop
                // at the brace check.
                url = url.Substring(end + 1);
            }
            return listURLSettings;
        }

        /// <summary>
        /// 获得extUser
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isSource"></param>
        /// <param name="isMedium"></param>
        /// <param name="isTerm"></param>
        /// <param name="iscontent"></param>
        /// <param name="iscampaign"></param>
        /// <param name="user1"></param>
        /// <param name="user2"></param>
        /// <param name="user3"></param>
        /// <param name="user4"></param>
        /// <param name="user5"></param>
        private void getUsers(KeyWordInfo data, bool isSource, bool isMedium, bool isTerm, bool iscontent, bool iscampaign, ref string user1, ref string user2, ref string user3, ref string user4, ref string user5)
        {
            // Each flagged slot receives the value of the grid column named in the matching SEM
            // setting; unflagged ref arguments are left exactly as they were passed in.
            if (isSource)
            {
                user1 = getSettingColValue(data, UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Source);
            }
            if (isMedium)
            {
                user2 = getSettingColValue(data, UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Medium);
            }
            if (isTerm)
            {
                user3 = getSettingColValue(data, UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Term);
            }
            if (iscontent)
            {
                user4 = getSettingColValue(data, UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Content);
            }
            if (iscampaign)
            {
                user5 = getSettingColValue(data, UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Campaign);
            }
        }


        /// <summary>
        /// 将数据写到文件
        /// </summary>
        private void saveData2File()
        {
            // The file is deleted first so that the append-mode writer starts from empty;
            // File.Delete does not throw when the file is missing.
            System.IO.File.Delete(System.IO.Path.GetTempPath() + @"\111111.csv");
            using (System.IO.TextWriter tw = new System.IO.StreamWriter(System.IO.Path.GetTempPath() + @"\111111.csv", true, System.Text.Encoding.UTF8))
            {
                // The leading empty line is why getData2agCell starts its row loop at 1.
                tw.WriteLine();
                string data = string.Empty;
                for (int i = 0; i < dataList.Count; i++)
                {
                    data = null;
                    KeyWordInfo info = dataList[i] as KeyWordInfo;
                    data += GetDataline(info);
                    // Rows marked 忽略 or 错误 get their message in place of the two generated URLs;
                    // all other rows get the PC and mobile URLs, separated by a tab.
                    if (info.OperateResult != "忽略"
                        && info.OperateResult != "错误")
                    {
                        data += info.URL + "\t" + info.MobileDestinationUrl;
                    }
                    else
                    {
                        data += info.OperateMsg;
                    }
                    tw.WriteLine(data);
                }
                tw.Flush();
            }
        }


        private string GetDataline(KeyWordInfo info)
        {
            string data = string.Empty;
            // Contains on the string array matches whole entries only, so each field is written
            // only if str holds a header with exactly that name.
            if (str.Contains("媒体"))//媒体
                data += NorraTor.Function.CLFunction.GetMediaName(info.MediaID) + "\t";
            if (str.Contains("账户"))//账户
                data += info.AccName + "\t";
            if (str.Contains("关键词ID"))//id
                data += "id-" + info.ID + "\t";
            if (str.Contains("计划"))//计划
                data += info.PlanName + "\t";
            if (str.Contains("单元"))//组名
                data += info.UnitName + "\t"; ;
            // Matches only the exact entry 关键词; the 关键词ID header does not trigger this branch.
            if (str.Contains("关键词"))//关键词
                data += info.Name + "\t";
            if (str.Contains("匹配方式"))//匹配方式
                data += info.MatchType + "\t";
            if (str.Contains("出价"))//出价
                data += info.Price + "\t";
            if (str.Contains("原始URL-PC端"))//原始URL
                data += info.RealURL + "\t";
            if (str.Contains("原始URL-移动端"))//原始URL
                data += info.MobileURL + "\t";
            if (str.Contains("标签(百度)"))//标签
                data += info.TabsShow + "\t";
            if (str.Contains("小程序url(百度)"))//小程序url
                data += info.MiniProgramUrl + "\t";
            if (str.Contains("关键词状态"))//状态
                data += info.Pause + "\t";
            if (str.Contains("deeplink(百度)"))//deeplink
                data += info.DeepLink + "\t";
            // The five custom values are always written, so CustomInfo needs at least five
            // entries. Three empty fields then come before the result.
            data += info.CustomInfo[0] + "\t" + info.CustomInfo[1] + "\t" + info.CustomInfo[2] + "\t" + info.CustomInfo[3] + "\t" + info.CustomInfo[4]
                + "\t\t\t" + info.OperateResult;
            return data;
        }
        #endregion

      
    }
}

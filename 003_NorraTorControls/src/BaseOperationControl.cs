/*
 * Base user control with shared helpers for batch operations on keywords and creatives. It splits
 * item lists into index-range batches, picks out the items whose OperateResult is "成功", normalises
 * keyword match types and pause flags, and reports progress and results in a TextBox and
 * ProgressBar. It also writes one tab-separated line per item to date-stamped keyword or creative
 * log files. The protected counters succeedNum, failNum and errorNum are shared state: ResetNum
 * clears them and getTxtInfo prints them in its closing summary. Results can be loaded into an
 * AGCell workbook view or saved to a file the user picks.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NorraTor.Entity;
using System.Reflection;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System.Linq;
using NorraTor.Function;

namespace NorraTor.Controls
{
    public partial class BaseOperationControl : UserControl
    {
        public BaseOperationControl()
        {
            InitializeComponent();

            // The date goes into the file name once, when the control is built, so a control kept
            // open past midnight keeps writing to the earlier day's file.
            string filename = "关键词" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            // The tab-separated header has 14 columns, in the same order as the fields
            // LogKeywordOperate writes; the two must be changed together.
            string Title = "时间\t媒体\t账户\t计划\t单元\t关键词ID\t关键词\t匹配方式\t出价\t原始URL-PC端\t原始URL-移动端\t关键词状态\t执行结果\t错误信息";
            keywordlogger = new WSLog("kwfile", "批量操作\\" + filename, "keywordlogger", Title);

            string creativefilename = "创意" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            // The header has 16 columns, matching the field order in LogCreativeOperate.
            string creativeTitle = "时间\t媒体\t账户\t计划\t单元\t创意ID\t创意标题\t创意描述第一行\t创意描述第二行\t访问URL-PC端\t显示URL-PC端\t访问URL-移动端\t显示URL-移动端\t创意状态\t执行结果\t描述信息";
            creativelogger = new WSLog("creativefile", "批量操作\\" + creativefilename, "creativelogger", creativeTitle);

            SetSpecialChars();
        }
        /// <summary>
        /// Filled by SetSpecialChars from a comma-separated embedded resource; it stays null if
        /// loading fails.
        /// </summary>
        protected string[] specialList;
        private string _curAccName = string.Empty;


        private void SetSpecialChars()
        {
            try
            {
                // The instance is only a way to reach the assembly that holds the embedded
                // resource.
                RES.ResClass class1 = new RES.ResClass();
                using (Stream stream = class1.GetType().Assembly.GetManifestResourceStream(
                    "NorraTor.RES.KR.SpecialChars.txt"))
                {
                    // If the resource is missing, the stream is null and StreamReader throws; the
                    // catch below logs that and leaves specialList unset.
                    using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                    {
                        string str = sr.ReadToEnd();
                        // Empty entries are dropped, so "a,,b," yields two items, not four.
                        this.specialList = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        public string curAccname
        {
            get { return _curAccName; }
            set { _curAccName = value; }
        }

        private Control _parentControl = null;

        public Control ParentControl
        {
            get { return _parentControl; }
            // Null is ignored, so once a parent is set it cannot be cleared through this property.
            set {if (value != null) _parentControl = value; }
        }

        protected int succeedNum = 0;
        protected int failNum = 0;
        protected int errorNum = 0;

        /// <summary>
        /// Default batch size; getCountPerOperation returns its own value and does not write this
        /// field.
        /// </summary>
        protected int countPerOperation = 200;

        /// <summary>
        /// Small jobs always get batches of 200. Above 1000 items, the size is 200 when accNameDic
        /// has a non-empty entry under key 3 or 10. Otherwise it is the "keywordcount" app setting,
        /// or 600 when that setting is missing or not a number. Example: 1500 items with no entry
        /// under 3 or 10 and no setting gives 600; exactly 1000 items gives 200.
        /// </summary>
        protected virtual int getCountPerOperation(int allDataCount, Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            int countPerOperation = 200;
            if (allDataCount > 1000)
            {
                if (IsContainsSogou360SE(accNameDic))
                {
                    countPerOperation = 200;
                }
                else
                {
                    int count = 600;
                    string keywordcount = System.Configuration.ConfigurationSettings.AppSettings["keywordcount"];
                    // TryParse sets count to 0 when it fails, so the default has to be put back
                    // here.
                    if (!int.TryParse(keywordcount, out count)) count = 600;
                    countPerOperation = count;
                }
            }
            return countPerOperation;
        }

        #region 去掉URL中的换行 回车 空格字符
        protected string TrimURL(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                // Only line feed, carriage return and tab are removed; ordinary spaces stay. A
                // null or empty url comes back unchanged.
                url = url.Replace("\n", null);
                url = url.Replace("\r", null);
                url = url.Replace("\t", null);
            }
            return url;
        }
        #endregion

        #region 一次1000关时确认sogou或360是否存在
        private bool IsContainsSogou360SE(Dictionary<int, Dictionary<string, string>> accNameDic)
        {
            // Key 3 or 10 counts only when its inner dictionary has at least one entry.
            if (accNameDic == null)return false;
            if (accNameDic.ContainsKey(3) && accNameDic[3].Keys.Count > 0)return true;
            if (accNameDic.ContainsKey(10) && accNameDic[10].Keys.Count > 0)return true;
            return false;
        }
        #endregion

        #region 获取每一次批处理的批量数据(id模式)
        /// <summary>
        /// Returns the items at indexes iStartRow up to but not including iEndRow. When the range
        /// covers the whole list, the caller's own list is returned rather than a copy, so changes
        /// to the result change the source. Indexes outside the list throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected List<long> getPerOperateData(List<long> ids, int iStartRow, int iEndRow)
        {
            if (iStartRow == 0 && iEndRow == ids.Count)
            {
                return ids;
            }
            List<long> list = new List<long>();
            for (int index = iStartRow; index < iEndRow; index++)
            {
                list.Add(ids[index]);
            }
            return list;
        }
        #endregion
        #region 获取每一次批处理的批量数据(对象模式)
        /// <summary>
        /// Same slicing rules as the id overload. The sliced list holds the same OperateInfo
        /// objects, so results set on a batch show up in the full list.
        /// </summary>
        protected List<OperateInfo> getPerOperateData(List<OperateInfo> listData, int iStartRow, int iEndRow)
        {
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            List<OperateInfo> list = new List<OperateInfo>();
            for (int index = iStartRow; index < iEndRow; index++)
            {
                list.Add(listData[index]);
            }
            return list;
        }
        #endregion
        #region 获取每一次批处理后成功的关键词数据
        /// <summary>
        /// Keeps the original objects, not copies, and the order of listData; only an exact match
        /// on "成功" counts.
        /// </summary>
        protected List<OperateInfo> getSuccessPerOperateData(List<OperateInfo> listData)
        {
            List<OperateInfo> list = new List<OperateInfo>();
            for (int index = 0; index < listData.Count; index++)
            {
                if (listData[index].OperateResult == "成功")
                {
                    list.Add(listData[index]);
                }
            }
            return list;
        }
        #endregion
        #region 获取每一次批处理后成功的关键词数据
        /// <summary>
        /// Unlike getSuccessPerOperateData, this builds a new KeyWordInfo for each successful item.
        /// Every entry in listData must be a KeyWordInfo whose Pause and MatchType are non-null, or
        /// the copy fails with a NullReferenceException. Fields not copied here keep their defaults
        /// on the new object.
        /// </summary>
        protected List<OperateInfo> getSuccessPerKWOperateData(List<OperateInfo> listData, bool isTracking)
        {
            List<OperateInfo> list = new List<OperateInfo>();
            for (int index = 0; index < listData.Count; index++)
            {
                if (listData[index].OperateResult == "成功")
                {
                    KeyWordInfo info = listData[index] as KeyWordInfo;
                    KeyWordInfo kr = new KeyWordInfo();
                    kr.AccName = info.AccName;
                    kr.Bid = info.Bid;
                    kr.CustomInfo = info.CustomInfo;
                    kr.ID = info.ID;
                    kr.MatchType = getSEMatchType(info.MatchType);
                    kr.Name = info.Name;
                    // Pause becomes "true" for "true" in any letter case or for "暂停", and "false"
                    // for anything else.
                    if (info.Pause.ToLower() == "true" || info.Pause.ToLower() == "暂停")
                    {
                        kr.Pause = "true";
                    }
                    else
                    {
                        kr.Pause = "false";
                    }
                    kr.PID = info.PID;
                    kr.PlanName = info.PlanName;
                    kr.Price = info.Price;
                    kr.Quality = info.Quality;
                    kr.Status = info.Status;
                    kr.UID = info.UID;
                    kr.UnitName = info.UnitName;
                    //追踪创意采用显示URL的方式
                    if (isTracking)
                    {
                        // With tracking, the display URLs are copied; without it, RealURL and
                        // MobileURL go into the same two fields.
                        kr.URL = info.URL;
                        kr.MobileDestinationUrl = info.MobileDestinationUrl;
                    }
                    else
                    {
                        kr.URL = info.RealURL;
                        kr.MobileDestinationUrl = info.MobileURL;
                    }
                    list.Add(kr);
                }
            }
            return list;
        }
        /// <summary>
        /// Upper-cases and trims the input first, so " phrase " maps to "PHRASE". Chinese labels
        /// are matched by substring. Anything unrecognised, including an empty string, falls back
        /// to "EXACT".
        /// </summary>
        private string getSEMatchType(string matchType)
        {
            matchType = matchType.ToUpper().Trim();
            if (matchType == "EXACT" || matchType.Contains("精确"))
            {
                return "EXACT";
            }
            else if (matchType == "PHRASE" || matchType.Contains("短语") || matchType.Contains("词组"))
            {
                return "PHRASE";
            }
            else if (matchType == "BROAD" || matchType == "ABROAD" || matchType.Contains("广泛"))
            {
                return "BROAD";
            }
            return "EXACT";
        }
        /// <summary>
        /// Row slicing with the same rules as getPerOperateData, including returning the caller's
        /// list when the range covers all of it.
        /// </summary>
        protected List<string[]> getStrOperateData(List<string[]> listData, int iStartRow, int iEndRow)
        {
            if (iStartRow == 0 && iEndRow == listData.Count)
            {
                return listData;
            }
            List<string[]> list = new List<string[]>();
            for (int index = iStartRow; index < iEndRow; index++)
            {
                list.Add(listData[index]);
            }
            return list;
        }
        #endregion

        #region 共通方法
        /// <summary>
        /// 重置操作成功数和失败数
        /// </summary>
        protected void ResetNum()
        {
            // getTxtInfo reads these totals in its closing summary, so they should be cleared
            // before a new run starts.
            succeedNum = 0;
            failNum = 0;
            errorNum = 0;
        }
        /// <summary>
        /// 输出操作日志
        /// </summary>
        protected void OutputLog(TextBox txtInfo, string str)
        {
            if (txtInfo != null)
            {
                // Appends rather than replaces, then moves the caret to the end and scrolls so the
                // newest text is visible. A null text box is skipped.
                txtInfo.Text += str;
                txtInfo.Select(txtInfo.TextLength, 0);
                txtInfo.ScrollToCaret();
            }
        }
        /// <summary>
        /// 设置操作进度条及进度文字
        /// </summary>
        /// <param name="progressBar">进度条</param>
        /// <param name="lblProcessValue">进度Label</param>
        /// <param name="i">当前已经操作的行数</param>
        /// <param name="rowCount">需要操作的总数</param>
        protected void SetProgressBar(System.Windows.Forms.ProgressBar progressBar, Label lblProcessValue, int i, int rowCount)
        {
            // The value must lie between the bar's Minimum and Maximum, or WinForms throws
            // ArgumentOutOfRangeException.
            progressBar.Value = i;
            lblProcessValue.Text = i.ToString() + "/" + rowCount.ToString();
        }
        /// <summary>
        /// 设置批量操作失败结果
        /// </summary>
        /// <param name="operName">操作描述</param>
        /// <param name="value">操作状态描述 失败，异常，不支持</param>
        /// <param name="failedReason">操作失败原因</param>
        /// <param name="startRow">该批处理数据在整个数据中的起始行数</param>
        /// <param name="endRow">该批处理数据在整个数据中的结束行数</param>
        /// <param name="listData">处理的数据</param>
        protected bool SetFailedResult(string operName, string value, string failedReason, int startRow, int endRow, List<OperateInfo> listData)
        {
            // Rows startRow up to but not including endRow get the given status and a fixed
            // network-failure message, whatever failedReason was passed.
            SetStopedResult(operName, value, "网络连接失败！", startRow, endRow, listData);
            failedReason = "请确认网络是否正常且账户是否可用！";
            //界面输出
            var msg = (string.Format("【第{0}-{1}行 {2}】操作 重试五次失败！\r\n{3} ", startRow + 1, endRow,
                                    operName, failedReason)) + "\r\n";
            var ret = false;
            // Invoke runs the dialog on the UI thread, so this can be called from a worker thread.
            // The return value is true only when the user closes the box with OK.
            this.Invoke(new MethodInvoker(() => ret = InfoBox.Show(msg, "提示", true, true) == DialogResult.OK));
            return ret;
        }
        /// <param name="operName">操作描述</param>
        /// <param name="value">操作状态描述 失败，异常，不支持</param>
        /// <param name="failedReason">操作失败原因</param>
        /// <param name="startRow">该批处理数据在整个数据中的起始行数</param>
        /// <param name="endRow">该批处理数据在整个数据中的结束行数</param>
        /// <param name="listData">处理的数据</param>
        protected void SetStopedResult(string operName, string value, string failedReason, int startRow, int endRow, List<OperateInfo> listData)
        {
            // Indexes are positions in the full listData, so the range must lie inside it.
            for (int index = startRow; index < endRow; index++)
            {
                listData[index].OperateResult = value;
                listData[index].OperateMsg = failedReason;
            }
        }

        /// <summary>
        /// 输出操作结果信息
        /// </summary>
        /// <param name="txtInfo">信息输出对象文本框</param>
        /// <param name="inum">循环变量</param>
        /// <param name="iCount">批处理数据个数</param>
        /// <param name="iStartRow">批处理开始行</param>
        /// <param name="iEndRow">批处理结束行</param>
        /// <param name="listDataCount">操作数据总个数</param>
        /// <param name="opr">操作结果数据</param>
        /// <param name="grain">操作粒度</param>
        protected void getTxtInfo(TextBox txtInfo, int inum, int iCount, int iStartRow, int iEndRow, int listDataCount, OperateInfo opr, string grain)
        {
            // Row numbers are shifted by 2 at the start and 1 at the end, so a batch over indexes
            // 0 to 200 prints as 2-201.
            OutputLog(txtInfo, string.Format("【第{0}-{1}行 " + grain + "】操作\r\n{2}", iStartRow + 2, iEndRow + 1, opr.OperateMsg));
            // The per-batch counts come from opr, not from the shared counters.
            OutputLog(txtInfo, string.Format("【第{0}-{1}行 " + grain + "】操作 错误信息：【{2}行】\r\n【第{0}-{1}行 " + grain + "】操作 成功：【{3}行】，忽略：【{4}行】\r\n",
                iStartRow + 2, iEndRow + 1, opr.FailNum, opr.SucceedNum, opr.ErrorNum));
            // The run summary is printed only after the last batch, when inum is iCount - 1.
            if (inum + 1 == iCount)
            {
                // The arguments fill total, succeeded, then errorNum in the "忽略" slot and failNum
                // in the "错误" slot.
                OutputLog(txtInfo, string.Format("本次【" + grain + "】操作共：【{0}】行，其中成功：【{1}】行，忽略：【{2}】行，错误：【{3}】行。", listDataCount, succeedNum, errorNum, failNum));
            }
        }
        /// <summary>
        /// 加载该操作执行结果
        /// <para>加载前会清空工作表及工作簿相关信息</para>
        /// </summary>
        /// <param name="agCell">加载的工作表名称</param>
        /// <param name="itemNameCN">操作项名称CN(如关键词批量删除，同于系统日志提示)</param>
        /// <param name="formatBaidu">各媒体excel表头描述</param>
        /// <param name="formatBaiduWidth">表格宽度</param>
        /// <param name="dt">加载数据</param>
        protected void LoadOperResult(AGCell agCell, string itemNameCN, string[] formatBaidu, double[] formatBaiduWidth, DataTable dt)
        {
            // An empty or null table returns before the lock is taken, so the existing view stays
            // untouched.
            if (dt == null || dt.Rows.Count == 0) return;
            // The lock brackets clearing and filling so the workbook is not changed from elsewhere
            // at the same time. It is released only when both steps finish without an exception.
            agCell.Workbook.GetLock();
            //清空所有表格数据
            agCell.EmptyWorkbookView(0);
            IWorksheet ws = agCell.Workbook.ActiveWorksheet;
            SetDataFlags flags = 0;
            // Flag value 0 means no SetDataFlags options, so SpreadsheetGear copies the table with
            // its default layout, starting at A1.
            ws.Cells["A1"].CopyFromDataTable(dt, flags);
            agCell.Workbook.ReleaseLock();
        }
        /// <summary>
        /// 用于将Dataable数据导出到Excel(数据无格式样式)
        /// </summary>
        /// <param name="dt">导出的数据</param>
        /// <param name="filename">Excel文件名称</param>
        protected void SaveToExcel(DataTable dt, string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            SetDataFlags flags = 0;
            IWorksheet ws = workbook.Worksheets[0];
            ws.Cells["A1"].CopyFromDataTable(dt, flags);
            // The order must match the dialog filter below, because the chosen format is looked up
            // by filter position.
            FileFormat[] saveformat = { 
                 FileFormat.OpenXMLWorkbook, 
			     FileFormat.Excel8, 
                 FileFormat.CSV,
                 FileFormat.OpenXMLWorkbookMacroEnabled
			            };
            SaveFileDialog file = new SaveFileDialog();
            file.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls|CSV(*.csv)|*.csv|XLSM(*.xlsm)|*.xlsm";
            file.FileName = filename;
            // A cancelled dialog writes nothing. A failed save is logged and shown to the user.
            if (file.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // FilterIndex starts at 1, so choosing CSV (index 3) picks saveformat[2],
                    // FileFormat.CSV.
                    workbook.SaveAs(file.FileName, saveformat[file.FilterIndex - 1]);
                }
                catch (Exception ex)
                {
                    CLLog.Error("保存到Excel时发生错误！", ex);
                    InfoBox.Show("保存到Excel时发生错误！\r\n" + ex.Message, "提示");
                }
            }
        }

        protected WSLog keywordlogger = null;
        protected WSLog creativelogger = null;
        protected WSLog unitLogger = null;

        /// <summary>
        /// One timestamp is taken per call, so every line from one batch shares the same time. Each
        /// entry must be a KeyWordInfo, since the cast result is used without a null check.
        /// </summary>
        protected void LogKeywordOperate(List<OperateInfo> list)
        {
            DateTime now = DateTime.Now;
            string time = now.ToString("yyyy-MM-dd HH:mm:ss");

            foreach (var info in list)
            {
                var kwinfo = info as KeyWordInfo;
                string sb = "";
                sb += time + "\t";
                sb += CLFunction.GetMediaName(kwinfo.MediaID) + "\t";
                sb += kwinfo.AccName + "\t";
                sb += kwinfo.PlanName + "\t";
                sb += kwinfo.UnitName + "\t";
                sb += kwinfo.ID + "\t";
                sb += kwinfo.Name + "\t";
                sb += kwinfo.MatchType + "\t";
                sb += kwinfo.Price + "\t";
                sb += kwinfo.RealURL + "\t";
                sb += kwinfo.MobileURL + "\t";
                sb += kwinfo.Pause + "\t";
                sb += kwinfo.OperateResult + "\t";
                // This line ends with a trailing tab after the message, unlike the creative log
                // line.
                sb += kwinfo.OperateMsg + "\t";

                keywordlogger.Debug(sb);
            }
        }


        /// <summary>
        /// Each entry must be a CreativeInfo. Fields are written in the order of creativeTitle in
        /// the constructor.
        /// </summary>
        protected void LogCreativeOperate(List<OperateInfo> list)
        {
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            foreach (var info in list)
            {
                var creativeInfo = info as CreativeInfo;
                string sb = "";
                sb += time + "\t";
                sb += CLFunction.GetMediaName(creativeInfo.MediaID) + "\t";
                sb += creativeInfo.AccName + "\t";
                sb += creativeInfo.PlanName + "\t";
                sb += creativeInfo.UnitName + "\t";
                sb += creativeInfo.ID + "\t";
                sb += creativeInfo.Name + "\t";
                sb += creativeInfo.Description1 + "\t";
                sb += creativeInfo.Description2 + "\t";
                sb += creativeInfo.DestinationUrl + "\t";
                sb += creativeInfo.DisplayUrl + "\t";
                sb += creativeInfo.MobileDestinationUrl + "\t";
                sb += creativeInfo.MobileDisplayUrl + "\t";
                sb += creativeInfo.Pause + "\t";
                sb += creativeInfo.OperateResult + "\t";
                sb += creativeInfo.OperateMsg;

                creativelogger.Debug(sb);
            }
        }

        /// <summary>
        /// Maps header text in row 0 to its zero-based column index. Empty headers are skipped, and
        /// the first of any duplicates wins. Example: headers "A", "", "A", "B" give {A:0, B:3}.
        /// </summary>
        protected Dictionary<string, int> GetReadMap(IWorkbook workbook)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            // The column count comes from the first worksheet, but the header texts are read from
            // the active worksheet, so the two should be the same sheet.
            int count = workbook.Worksheets[0].UsedRange.ColumnCount;
            for (int i = 0; i < count; i++)
            {
                string colName = workbook.ActiveWorksheet.Cells[0, i].Text;
                if (string.IsNullOrEmpty(colName))
                {
                    continue;
                }
                if (!dic.ContainsKey(colName))
                {
                    dic.Add(colName, i);
                }
            }
            return dic;
        }
        #endregion

    }
}

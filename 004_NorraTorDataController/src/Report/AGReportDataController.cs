/*
 * Turns a downloaded tab-separated report file into a filtered, translated report written to a
 * destination .csv. GetAGReport runs the steps in a fixed order. It loads the user's custom
 * columns and builds rptSettings from the report configuration and the task's selected items. It
 * then maps each chosen column to source header positions in reportIndexMap and streams the source
 * rows through getReportData. The two fields carry state between these steps, so the mapping must
 * be built after the settings and before the data pass. Source header names differ by account kind
 * (IsKudu), and buildHeaderMap resolves both into one lookup keyed by report column name.
 */
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.RENTETIX;
using FennoRix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NorraTor.Common.Config;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NorraTor.DataController.Report
{
    public class AGReportDataController
    {
        /// <summary>
        /// Maps each report column name to its source column positions. Plain values use one index;
        /// ratios use two (numerator, denominator), and so do non-Kudu date ranges (start, end).
        /// GetReportIndexMap builds it, and getReportData enumerates it for the header row and for
        /// every data row, so both share one column order.
        /// </summary>
        private Dictionary<String, List<int>> reportIndexMap = null;
        /// <summary>
        /// Columns chosen for this report, in output order; GetReportSettings fills it and
        /// GetReportIndexMap walks it.
        /// </summary>
        private ReportSettings rptSettings = null;

        /// <summary>
        /// 解析AG报表文件，并写入文件中
        /// </summary>
        /// <param name="sourceFileName">下载队列生成的报表的路径</param>
        /// <returns></returns>
        public bool GetAGReport(AGReportDownloadTask agReportTask, string sourceReportName, string destReportName, string sourceFileName, string destFileName)
        {
            try
            {
                #region 初始化人群
                // Custom columns must be present on the shared user info before GetReportSettings
                // and getrev read them.
                if (!initCustomCols())
                {
                    return false;
                }
                #endregion
                #region 初始化报表设置
                if (agReportTask == null)
                {
                    return false;
                }
                CLLog.Debug("GetReportSettings() begins.");
                // Kept in the field because GetReportIndexMap reads rptSettings instead of taking
                // it as a parameter.
                rptSettings = GetReportSettings(agReportTask);
                if (rptSettings == null)
                {
                    return false;
                }
                CLLog.Debug("GetReportSettings() ends.");
                #endregion
                #region 生成报表itemMap
                Dictionary<String, String> reportItemTypeMap = null;
                CLLog.Debug("GetReportIndexMap() begins.");
                // The header is read from the .csv name here, so this has to run before the block
                // below renames the source file; reportItemTypeMap comes back filled with each
                // mapped column's type.
                reportIndexMap = GetReportIndexMap(agReportTask.StatementType, sourceFileName, sourceReportName, ref reportItemTypeMap);
                CLLog.Debug("GetReportIndexMap() ends.");
                #endregion
                #region 解析跟写入文件
                // sourceFileName and destFileName act as path prefixes joined directly to the
                // report names. When they are equal, the input is moved to an .agrpt name first,
                // because output is appended to destFileName + destReportName + ".csv" and
                // matching report names would otherwise make reading and appending hit one file.
                // File.Delete does nothing when no .agrpt exists, so a leftover one is simply
                // replaced.
                if (sourceFileName.CompareTo(destFileName) == 0)
                {
                    File.Delete(sourceFileName + sourceReportName + ".agrpt");
                    File.Copy(sourceFileName + sourceReportName + ".csv", sourceFileName + sourceReportName + ".agrpt");
                    File.Delete(sourceFileName + sourceReportName + ".csv");
                    // From here the name carries its extension, because getReportData joins prefix
                    // and name without adding one.
                    sourceReportName += ".agrpt";
                }
                else
                {
                    sourceReportName += ".csv";
                }
                CLLog.Debug("getReportData() begins.");
                // The returned dictionary is not used; the rows reach the destination file inside
                // getReportData.
                getReportData(agReportTask, destReportName, sourceReportName, destFileName, sourceFileName, reportItemTypeMap);
                CLLog.Debug("getReportData() ends.");
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                CLLog.Error("getReportData() error.", ex);
                return false;
            }
        }

        /// <summary>
        /// 生成报表设置
        /// </summary>
        /// <param name="agReportTask"></param>
        /// <returns></returns>
        public ReportSettings GetReportSettings(AGReportDownloadTask agReportTask)
        {
            if (agReportTask == null)
            {
                return null;
            }

            // Makes sure custom columns are loaded when this public method is called on its own;
            // the result is not checked here.
            initCustomCols();
            // Overwrites the field as well as returning it, so a direct call changes the settings
            // a later GetReportIndexMap would use.
            rptSettings = new ReportSettings();
            // The configured settings act as a pool of candidate columns; only those matching the
            // task's selected items are copied into rptSettings.
            ReportSettings originalReportSettings = initReportSettings(agReportTask);
            //生成
            int iCol = 0;
            // iCol counts only columns actually found, so ColumnIndex values stay contiguous even
            // when a selected name is missing from VisibleColumns.
            for (int i = 0; i < agReportTask.SelectedDataItems.Count; i++)
            {
                NameValuePair colNameValue = agReportTask.SelectedDataItems[i];
                String reportItemText = colNameValue.Name;
                int revIndex = 0;
                //处理自定义人群列
                if (colNameValue.Value != null && (colNameValue.Value as Column).IsEidCol)
                {
                    // A selected item whose Value is a Column flagged IsEidCol expands into up to
                    // four columns. Its RevIndex is compared with every custom column, and each
                    // match looks up the names Name(2) through Name(5); for a custom column named
                    // Sales that is Sales(2), Sales(3), Sales(4) and Sales(5).
                    revIndex = (colNameValue.Value as Column).RevIndex;
                    //查找revdef
                    for (int j = 0; j < UserInfoHelper.GetInstance().Custom.CustomCols.Count; j++)
                    {
                        if (UserInfoHelper.GetInstance().Custom.CustomCols[j].RevIndex == revIndex)
                        {
                            for (int k = 2; k < 6; k++)
                            {
                                reportItemText = UserInfoHelper.GetInstance().Custom.CustomCols[j].Name + "(" + k + ")";
                                Column col = getColumn(reportItemText, originalReportSettings);
                                if (col != null)
                                {
                                    // Hidden is cleared and ColumnIndex set on the column
                                    // getColumn returned before it joins rptSettings.
                                    col.Hidden = false;
                                    col.ColumnIndex = iCol;
                                    rptSettings.Columns.Add(col);
                                    iCol++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Other items are looked up by their Name exactly as given.
                    Column col = getColumn(reportItemText, originalReportSettings);
                    if (col != null)
                    {
                        col.Hidden = false;
                        col.ColumnIndex = iCol;
                        rptSettings.Columns.Add(col);
                        iCol++;
                    }
                }
            }
            return rptSettings;
        }
        /// <summary>
        /// Loads custom columns through DataReader once and stores them on the shared
        /// UserInfoHelper instance; later calls see a non-null list and do nothing. Any exception
        /// from the load is swallowed and reported as false.
        /// </summary>
        private bool initCustomCols()
        {
            try
            {
                if (UserInfoHelper.GetInstance().Custom.CustomCols == null)
                {
                    DataReader dr = new DataReader();
                    UserInfoHelper.GetInstance().Custom.CustomCols = dr.GetCustomCols();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 初始化设置
        /// </summary>
        /// <param name="agReportTask"></param>
        /// <returns></returns>
        private ReportSettings initReportSettings(AGReportDownloadTask agReportTask)
        {
            ReportConfig rc = new ReportConfig();

            // Settings are keyed by the fixed "AG" prefix, the task's StatementType and the grain
            // name from setGrain; for example ReportGrain "14" selects the "Keyword" entry. The
            // local rptSettings hides the field of the same name, so the field is not touched
            // here.
            ReportSettings rptSettings = rc.AllReportSettings["AG", agReportTask.StatementType, setGrain(agReportTask.ReportGrain)];
            // Custom columns are attached before getColumn searches these settings.
            initCustomColumns(rptSettings, agReportTask);
            return rptSettings;
        }
        #region 初始化人群列
        /// <summary>
        /// 用于展现人群，点击人群点位，需要将人群加入columns中
        /// </summary>
        private void initCustomColumns(ReportSettings reportSettings, AGReportDownloadTask agReportTask)
        {
            // With no custom columns nothing changes, so CustomColumns keeps whatever the
            // configuration supplied.
            if (UserInfoHelper.GetInstance().Custom.CustomCols != null && UserInfoHelper.GetInstance().Custom.CustomCols.Count > 0)
            {
                // Every entry is a clone of the CustomColumn template with its name,
                // CustomColIndex and visibility overwritten.
                ColumnCollection customCols = new ColumnCollection();
                //生成设置的自然量的位置
                for (int i = 0; i < UserInfoHelper.GetInstance().Custom.CustomCols.Count; i++)
                {
                    // First pass: one column per custom column, named after it, with
                    // CustomColIndex equal to its position i.
                    if (reportSettings != null && reportSettings.CustomColumn != null)
                    {
                        Column cloneCol = reportSettings.CustomColumn.Clone();
                        cloneCol.IsCustomCol = true;
                        cloneCol.CustomColIndex = i;
                        cloneCol.Hidden = false;
                        cloneCol.ColumnName = UserInfoHelper.GetInstance().Custom.CustomCols[i].Name;
                        customCols.Add(cloneCol);
                    }
                }
                //生成选择的自然量的位置
                int colIndex = UserInfoHelper.GetInstance().Custom.CustomCols.Count;
                // Second pass: the expanded columns for selected IsEidCol items continue numbering
                // after the first pass. With three custom columns and one matching selection, the
                // first pass uses indices 0 to 2 and the four added columns Name(2) to Name(5) get
                // 3 to 6.
                for (int i = 0; i < agReportTask.SelectedDataItems.Count; i++)
                {
                    NameValuePair colNameValue = agReportTask.SelectedDataItems[i];
                    int revIndex = 0;
                    //处理自定义人群列
                    if (colNameValue.Value != null && (colNameValue.Value as Column).IsEidCol)
                    {
                        revIndex = (colNameValue.Value as Column).RevIndex;
                        //查找revdef
                        for (int j = 0; j < UserInfoHelper.GetInstance().Custom.CustomCols.Count; j++)
                        {
                            if (UserInfoHelper.GetInstance().Custom.CustomCols[j].RevIndex == revIndex)
                            {
                                // k runs from 2 to 5, giving the same names GetReportSettings
                                // looks up.
                                for (int k = 2; k < 6; k++)
                                {
                                    Column cloneCol = reportSettings.CustomColumn.Clone();
                                    cloneCol.IsCustomCol = true;
                                    cloneCol.CustomColIndex = colIndex;
                                    cloneCol.Hidden = false;
                                    cloneCol.ColumnName = UserInfoHelper.GetInstance().Custom.CustomCols[j].Name + "(" + k + ")";
                                    customCols.Add(cloneCol);
                                    colIndex++;
                                }
                            }
                        }
                    }
                }
                // Replaces the configured collection outright.
                reportSettings.CustomColumns = customCols;
            }
        }
        #endregion
        /// <summary>
        /// getColumn
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="reportSettings"></param>
        /// <returns></returns>
        private Column getColumn(string colName, ReportSettings reportSettings)
        {
            // Returns null when there are no settings or VisibleColumns has no entry of exactly
            // that name; callers then skip the column.
            if (reportSettings == null)
            {
                return null;
            }
            if (reportSettings.VisibleColumns.Contains(colName))
            {
                return reportSettings.VisibleColumns[colName];
            }
            return null;
        }

        /// <summary>
        /// 生成报表index和header的map以及报表Key和ItemTypemap
        /// </summary>
        /// <param name="StatementType"></param>
        /// <param name="reportItemTypeMap"></param>
        /// <returns></returns>
        private Dictionary<String, List<int>> GetReportIndexMap(String StatementType, String sourceFileName, String reportName, ref Dictionary<String, String> reportItemTypeMap)
        {
            Dictionary<String, List<int>> idxMap = new Dictionary<String, List<int>>();
            reportItemTypeMap = new Dictionary<string, string>();
            //key:rpt每列名,value:报表文件中string文件中数据文件头数组的索引(报表文件中报表的顺序和文件中顺序是一致的)
            string[] headerDic = getReportHeader(sourceFileName, reportName);
            // Keys are report column names plus uppercased rev headers, each mapped to positions
            // in the header line.
            Dictionary<String, List<int>> headerDicMap = buildHeaderMap(headerDic);
            // Logs every available key, which shows what was on offer when a column fails to map
            // below.
            foreach (string key in headerDicMap.Keys)
            {
                CLLog.Debug("key:" + key);
            }
            for (int i = 0; i < rptSettings.Columns.Count; i++)
            {
                Column col = rptSettings.Columns[i];
                string item = col.ColumnName;
                try
                {
                    // A column name already mapped is skipped, so duplicates in rptSettings yield
                    // one output column.
                    if (!idxMap.ContainsKey(item))
                    {
                        if (col.IsCustomCol)
                        {
                            // Custom columns exist in the file only under rev header names. A
                            // custom column Sales with RevIndex 3 becomes rev3, and Sales(2)
                            // becomes rev2-2; the ToUpper below turns these into the REV3 and
                            // REV2-2 keys that buildHeaderMap stores.
                            item = getrev(item);
                        }
                        item = item.Trim().ToUpper();
                        // A name absent from the header map throws KeyNotFoundException, which the
                        // catch logs; the column is then left out of both maps and so out of the
                        // output. This includes custom columns getrev could not resolve, for which
                        // it returns an empty string.
                        idxMap.Add(col.ColumnName, headerDicMap[item]);
                        reportItemTypeMap.Add(col.ColumnName, col.ColumnType);
                    }
                }
                catch (Exception ex)
                {
                    CLLog.Error("执行GetReportIndexMap()时出现错误，item为" + item + "，错误原因为：" + ex);
                }
            }
            return idxMap;
        }

        /// <summary>
        /// Copies the HTTP response body into filename in 1024-byte chunks; FileMode.Create
        /// replaces an existing file. Any exception is logged and gives false.
        /// </summary>
        private bool downloadFile(String URL, string filename)
        {
            try
            {
                System.Net.HttpWebRequest Myrq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(URL);
                System.Net.HttpWebResponse myrp = (System.Net.HttpWebResponse)Myrq.GetResponse();
                Stream st = myrp.GetResponseStream();
                Stream so = new FileStream(filename, FileMode.Create);
                Byte[] by = new byte[1024];
                // Read returns 0 only at the end of the stream, which ends the loop.
                int osize = st.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    so.Write(by, 0, osize);
                    osize = st.Read(by, 0, by.Length);
                }
                so.Close();
                st.Close();
                myrp.Close();
                Myrq.Abort();
                return true;
            }
            catch (Exception ex)
            {
                CLLog.Error("AccountTreeView.downloadFile()时发生错误！", ex);
                return false;
            }
        }


        #region 自定义
        /// <summary>
        /// 获取自定义报表的自定义列[把内置列替换成自定义列]
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string getrev(string item)
        {
            // Names with both parentheses are treated as Name(k). The text before "(" is compared
            // with each custom column name, ignoring case under the current culture, and the
            // single character after "(" is kept.
            int index = item.IndexOf("(");
            int endIndex = item.IndexOf(")");
            string revName = string.Empty;
            foreach (AGRevDef customCol in UserInfoHelper.GetInstance().Custom.CustomCols)
            {
                string colName = string.Empty;
                if (index != -1 && endIndex != -1)
                {
                    colName = item.Substring(0, index).Trim();
                    if (customCol.Name.Equals(colName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        string dateType = item.Substring(index + 1, 1);
                        // The rev number here is one less than RevIndex but equals it in the plain
                        // case below: Sales(2) with RevIndex 3 gives rev2-2, while plain Sales
                        // gives rev3.
                        revName = "rev" + (customCol.RevIndex - 1).ToString() + "-" + dateType;
                        break;
                    }
                }
                else
                {
                    if (customCol.Name.Equals(item, StringComparison.CurrentCultureIgnoreCase))
                    {
                        revName = "rev" + customCol.RevIndex.ToString();
                        break;
                    }
                }
            }
            // Stays empty when no custom column matches.
            return revName;
        }
        #endregion

        /// <summary>
        /// 根据文件和报表映射关系，过滤报表有效列，讲数据保存在内存中
        /// </summary>
        private Dictionary<int, List<object>> getReportData(AGReportDownloadTask agReportTask, string destReportName, string sourceReportName, string destFileName, string sourceFileName, Dictionary<String, String> reportItemTypeMap)
        {
            // Declared outside the using so that the finally block can dispose it if reading fails
            // midway.
            TextWriter sw = null;

            // Buffer of pending output rows keyed by lineIndex. It is flushed to disk every 100
            // kept rows and at the end, and cleared after each flush.
            Dictionary<int, List<object>> dataArray = new System.Collections.Generic.Dictionary<int, List<object>>();
            //
            string[] arrWholeItem = null;
            List<object> data = null;
            // Holds the current row's mediaid for TransAGMatchType; it stays 0 when the header has
            // no mediaid column.
            int mediaId = 0;
            try
            {
            // Reads the source as GB2312 text with one tab-separated record per line; the first
            // line is the header.
            using (StreamReader reader = new StreamReader(sourceFileName + sourceReportName, Encoding.GetEncoding("GB2312")))
            {
                string line = string.Empty;
                string accountId = null;
                // lineIndex is 0 only while the header is read; after that it counts kept data
                // rows from 1 and serves as the buffer key.
                int lineIndex = 0;
                int headerCount = 0;
                // imp sums this row's float metrics and its 展现 value to decide whether the row is
                // kept.
                double imp = 0;
                double aggImp = 0;
                List<TalneVan> authAccountList = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
                // Maps raw header text to its first position. Matching is exact and
                // case-sensitive, unlike buildHeaderMap, which trims and lowercases.
                Dictionary<string, int> headerDict = new Dictionary<string, int>();
                while ((line = reader.ReadLine()) != null)
                {
                    //获取报表头部
                    if (lineIndex == 0)
                    {
                        arrWholeItem = line.Split('\t');
                        if (arrWholeItem != null)
                        {
                            int count = arrWholeItem.Length;
                            for (int i = 0; i < count; i++)
                            {
                                if (!headerDict.ContainsKey(arrWholeItem[i]))
                                    headerDict.Add(arrWholeItem[i], i);
                            }
                        }
                        headerCount = arrWholeItem.Length;
                        // The header row of report column names is queued only when the
                        // destination does not exist yet. When appending to an existing file it is
                        // left out, so the file keeps a single header.
                        if (!File.Exists(destFileName + destReportName + ".csv"))
                        {
                            data = new List<object>();
                            foreach (string item in reportIndexMap.Keys)
                            {
                                string colName = item;
                                data.Add(colName);
                            }
                            dataArray.Add(0, data);
                        }
                        // Opened in append mode, with the same GB2312 encoding as the input, so
                        // repeated runs add to the same file.
                        sw = new StreamWriter(destFileName + destReportName + ".csv", true, Encoding.GetEncoding("GB2312"));
                        lineIndex++;
                    }
                    else
                    {
                        // Each data row starts with a zero total.
                        imp = 0;

                        arrWholeItem = line.Split('\t');
                        data = new List<object>();
                        int startIndex = -1;
                        int endIndex = -1;
                        int idx = -1;
                        string value = string.Empty;
                        //百度下mediaId做特殊处理
                        if (headerDict.ContainsKey("mediaid"))
                        {
                            // Convert.ToInt32 throws on non-numeric text; the exception leaves
                            // this method and GetAGReport returns false.
                            mediaId = Convert.ToInt32(arrWholeItem[headerDict["mediaid"]]);
                        }
                        foreach (String item in reportIndexMap.Keys)
                        {
                            string colName = item;
                            startIndex = -1;
                            endIndex = -1;
                            List<int> idxList = reportIndexMap[colName];
                            // getIndex yields -1 when the header lacks the source column. Such
                            // columns, and positions beyond the end of a short row, produce an
                            // empty cell instead of failing.
                            startIndex = idxList[0];
                            if (startIndex == -1 || startIndex >= arrWholeItem.Length)
                            {
                                data.Add(string.Empty);
                                continue;
                            }
                            // Two-index columns need both positions present; otherwise the cell is
                            // empty too.
                            if (idxList.Count == 2)
                            {
                                endIndex = idxList[1];
                                if (endIndex == -1 || endIndex >= arrWholeItem.Length)
                                {
                                    data.Add(string.Empty);
                                    continue;
                                }
                            }

                            //处理不同报表不同列的异常值
                            if (colName == "账户")
                            {
                                accountId = arrWholeItem[startIndex];
                                data.Add(accountId);
                            }
                            else if (colName == "时间段")
                            {
                                // StatementType "3" shows only the start value, parsed as a date
                                // and formatted as yyyy/MM; DateTime.Parse throws on text it
                                // cannot read.
                                if (agReportTask.StatementType == "3")
                                {

                                    data.Add(DateTime.Parse(arrWholeItem[startIndex]).ToString("yyyy/MM"));
                                }
                                else
                                {
                                    if (!UserInfoHelper.GetInstance().Account.IsKudu)
                                    {
                                        // Non-Kudu rows carry separate start and end columns,
                                        // joined with "至"; a MinValue date prints as "-" through
                                        // transDate.
                                        data.Add(transDate(DateTime.Parse(arrWholeItem[startIndex])) + "至" + transDate(DateTime.Parse(arrWholeItem[endIndex])));
                                    }
                                    else
                                    {
                                        DateTime startDate;
                                        DateTime endDate;
                                        // Kudu rows carry a single dateline.
                                        // GetStartDateAndEndDate derives the range from it or from
                                        // the task's StartDate and EndDate, depending on
                                        // StatementType.
                                        GetStartDateAndEndDate(arrWholeItem[startIndex], agReportTask.StatementType, agReportTask.StartDate, agReportTask.EndDate, out startDate, out endDate);
                                        data.Add(transDate(startDate) + "至" + transDate(endDate));
                                    }
                                }
                            }
                            else if (colName == "状态")
                            {
                                string pauseStatus = TransPause(arrWholeItem[startIndex]);
                                data.Add(pauseStatus);
                            }
                            else if (colName == "投放设备")
                            {
                                string device = TransDevice(arrWholeItem[startIndex]);
                                data.Add(device);
                            }
                            else if (colName == "搜索状态")
                            {
                                string status;
                                if (!UserInfoHelper.GetInstance().Account.IsKudu)
                                {
                                    // Non-Kudu status is a number that CLFunction.GetAGStatusDes
                                    // turns into text. int.TryParse resets idx to 0 when the text
                                    // is not a number, so the -1 preset is replaced. Kudu rows
                                    // already hold the text.
                                    idx = -1;
                                    int.TryParse(arrWholeItem[startIndex], out idx);
                                    status = CLFunction.GetAGStatusDes(idx);
                                }
                                else
                                {
                                    status = arrWholeItem[startIndex];
                                }
                                data.Add(status);
                            }
                            else if (colName == "匹配方式")
                            {
                                if (!UserInfoHelper.GetInstance().Account.IsKudu)
                                {
                                    // Same parsing for the match type, which is then named
                                    // according to this row's mediaId.
                                    idx = -1;
                                    int.TryParse(arrWholeItem[startIndex], out idx);
                                    data.Add(TransAGMatchType(mediaId, idx));
                                }
                                else
                                {
                                    data.Add(arrWholeItem[startIndex]);
                                }
                            }
                            else
                            {
                                // Columns typed "float" in the report settings are numeric; any
                                // column missing from reportItemTypeMap counts as "string".
                                if (GetItemType(reportItemTypeMap, item) == "float")
                                {
                                    //CTR,CPC
                                    if (idxList.Count == 1)
                                    {
                                        // For single-source values, negative or unparsable text
                                        // becomes 0; for example "-3" is written as 0.
                                        double val = 0;
                                        double.TryParse(arrWholeItem[startIndex], out val);
                                        if (val <= 0)
                                        {
                                            val = 0;
                                        }
                                        data.Add(val.ToString());
                                        imp += val;
                                    }
                                    else if (idxList.Count == 2)
                                    {
                                        // Ratios divide the first source column by the second and
                                        // give 0 when the divisor is 0 or unparsable. CTR with 5
                                        // clicks and 200 impressions gives 0.025, and CPC with
                                        // cost 30 and 5 clicks gives 6. The result is not clamped.
                                        double numerator = 0;
                                        double.TryParse(arrWholeItem[startIndex], out numerator);
                                        double denominator = 0;
                                        double.TryParse(arrWholeItem[endIndex], out denominator);
                                        double val = (denominator == 0 ? 0 : numerator / denominator);
                                        data.Add(val.ToString());
                                        imp += val;
                                    }
                                }
                                else
                                {
                                    // 展现 is written as its raw text but still adds its clamped
                                    // numeric value to imp.
                                    if (colName == "展现")
                                    {
                                        double val = 0;
                                        double.TryParse(arrWholeItem[startIndex], out val);
                                        if (val <= 0)
                                        {
                                            val = 0;
                                        }
                                        imp += val;
                                    }
                                    data.Add(arrWholeItem[startIndex]);
                                }
                            }
                        }
                        // Only rows whose imp total is positive are kept; a row with all metrics
                        // at zero is dropped and does not advance lineIndex.
                        if (imp > 0)
                        {
                            if (!dataArray.ContainsKey(lineIndex))
                            {
                                dataArray.Add(lineIndex, data);
                                // Flushes at kept rows 100, 200 and so on. With a new file the
                                // first batch also holds the header under key 0, so 101 lines are
                                // written.
                                if (lineIndex % 100 == 0)
                                {
                                    this.saveDataToFile(sw, dataArray);
                                    dataArray.Clear();
                                }
                                lineIndex++;
                            }

                        }
                    }
                }
                // Writes whatever remains after the last full batch of 100.
                if (dataArray.Count > 0)
                {
                    this.saveDataToFile(sw, dataArray);
                    dataArray.Clear();
                }
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }
            }
            finally
            {
                // Runs on both success and failure; disposing a writer that is already closed has
                // no further effect.
                if (sw != null)
                {
                    sw.Dispose();
                }
            }
            // dataArray is cleared after each flush, so on normal completion the returned
            // dictionary is empty and the rows exist only in the destination file.
            return dataArray;
        }

        /// <summary>
        /// Defaults to the task's own range. Only timeLevel "4" derives a week range from the
        /// dateline; "8" and every other value keep the task range.
        /// </summary>
        private void GetStartDateAndEndDate(string dateline, string timeLevel, DateTime oriStartDate, DateTime oriEndDate, out DateTime startDate, out DateTime endDate)
        {
            startDate = oriStartDate;
            endDate = oriEndDate;
            switch (timeLevel)
            {
                case "4":
                    GetWeekDate(dateline, out startDate, out endDate);
                    break;
                case "8":
                    GetSumDate(oriStartDate, oriEndDate, out startDate, out endDate);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Expects dateline as year and week joined by "-". Empty text gives MinValue for both
        /// outputs, which transDate prints as "-". Unparsable parts become 0, and year 0 fails
        /// CalcWeekDay's range check, which also leaves MinValue.
        /// </summary>
        private void GetWeekDate(string dateline, out DateTime startDate, out DateTime endDate)
        {
            if (string.IsNullOrEmpty(dateline))
            {
                startDate = DateTime.MinValue;
                endDate = DateTime.MinValue;
            }
            else
            {
                string[] str = dateline.Split('-');
                int year;
                int.TryParse(str[0], out year);
                int week;
                int.TryParse(str[1], out week);
                DateTime tempStartDate;
                DateTime tempEndDate;
                // The bool result is ignored; CalcWeekDay's out values are used even when it
                // reports false.
                CalcWeekDay(year, week, out tempStartDate, out tempEndDate);
                startDate = tempStartDate;
                endDate = tempEndDate;
            }
        }

        /// <summary>
        /// Weeks start on Monday. If January 1 is a Wednesday (DayOfWeek 3), week 2 begins 7 - 3 +
        /// 0 + 1 = 5 days after it, and week 1 begins 2 days before it, in the previous year.
        /// Returns false with MinValue outputs for a year outside 1700 to 9999 or a week outside 1
        /// to 53.
        /// </summary>
        public static bool CalcWeekDay(int year, int week, out DateTime first, out DateTime last)
        {
            first = DateTime.MinValue;
            last = DateTime.MinValue;
            if (year < 1700 || year > 9999)
                return false;
            if (week < 1 || week > 53)
                return false;
            DateTime theDate = new DateTime(year, 1, 1);
            DateTime yearLast = new DateTime(year, 12, 31);
            int weekNum = (int)theDate.DayOfWeek;
            first = theDate.AddDays(7 - weekNum + (week - 2) * 7 + 1);
            last = first.AddDays(6);
            // Also returns false when the week's last day falls after December 31, but first and
            // last stay set in that case.
            if (last <= yearLast)
                return true;
            return false;
        }

        /// <summary>
        /// Passes the task's range through unchanged.
        /// </summary>
        private void GetSumDate(DateTime oriStartDate, DateTime oriEndDate, out DateTime startDate, out DateTime endDate)
        {
            startDate = oriStartDate;
            endDate = oriEndDate;
        }

        /// <summary>
        /// 获取报表每列数据类型
        /// </summary>
        /// <param name="reportItemTypeMap"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GetItemType(Dictionary<string, string> reportItemTypeMap, string item)
        {
            if (reportItemTypeMap.ContainsKey(item))
            {
                return reportItemTypeMap[item];
            }
            // Any column without a recorded type is handled as plain text.
            return "string";
        }

        private string TransPause(string pause)
        {
            string status = "已删除";
            // Maps the pause code: "0" gives 启用, "-1" gives 已删除, and "1" or any other text,
            // including empty, gives 暂停.
            switch (pause)
            {
                case "-1":
                    status = "已删除";
                    break;
                case "1":
                    status = "暂停";
                    break;
                case "0":
                    status = "启用";
                    break;
                default:
                    status = "暂停";
                    break;
            }
            return status;
        }

        private string TransDevice(string device)
        {
            string deviceName = "未知";
            // "0" gives PC, "1" gives 移动, "2" gives 全部, and anything else gives 未知.
            switch (device)
            {
                case "2":
                    deviceName = "全部";
                    break;
                case "1":
                    deviceName = "移动";
                    break;
                case "0":
                    deviceName = "PC";
                    break;
                default:
                    deviceName = "未知";
                    break;
            }
            return deviceName;
        }

        private string TransAGMatchType(int mediaId, int matchType)
        {
            // The number is cast to the MATCH_TYPE enum and passed by name. A number the enum does
            // not define turns into its digits as text, as enum ToString does.
            return MatchTypeService.TransMatchType_CN(mediaId, ((FennoRix.Entity.Keyword.MATCH_TYPE)matchType).ToString());
        }
        public String transDate(DateTime date)
        {
            // DateTime.MinValue marks an unknown date and prints as "-".
            if (date == DateTime.MinValue)
                return "-";
            // In a custom format, "/" is replaced by the current culture's date separator.
            return date.ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// 获取报表头部
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string[] getReportHeader(string sourceFileName, string fileName)
        {
            // Reads the header from the .csv name specifically, which is why GetAGReport maps
            // headers before renaming the file. Returns the first line split on tabs, or null for
            // an empty file.
            using (StreamReader reader = new StreamReader(sourceFileName + fileName + ".csv", Encoding.GetEncoding("GB2312")))
            {
                string line = string.Empty;
                while ((line = reader.ReadLine()) != null)
                {
                    return line.Split('\t');
                }
            }
            return null;
        }

        private int getIndex(string item, Dictionary<string, int> headerDic)
        {
            // -1 marks a source column absent from the header; getReportData turns it into an
            // empty cell.
            if (headerDic.ContainsKey(item))
                return headerDic[item];
            return -1;
        }

        private Dictionary<String, List<int>> buildHeaderMap(string[] headers)
        {
            Dictionary<String, List<int>> headerMap = new Dictionary<String, List<int>>();

            //key:AG返回的json文件中的key;value:headDic的索引
            //key:报表设置文件中的key;value:headDic的索引，取第一个,如果与实际设置文件中的key不一致，需要做修改
            Dictionary<string, int> headerDic = new Dictionary<string, int>();
            string tempItem = string.Empty;
            for (int i = 0; i < headers.Length; i++)
            {
                // Header names are trimmed and lowercased for lookup. Two headers that normalize
                // to the same text make Add throw.
                tempItem = headers[i].Trim().ToLower();
                headerDic.Add(tempItem, i);
                // rev columns are exposed under their uppercased names, e.g. rev2-2 becomes
                // REV2-2, matching what GetReportIndexMap builds for custom columns.
                if (tempItem.StartsWith("rev"))
                {
                    headerMap.Add(tempItem.ToUpper(), new List<int>() { i });
                }
            }
            // The two account kinds name their source columns differently, so the same report
            // column names map to different headers. Entries with two indices are read as
            // numerator then denominator for float columns, or as start then end for 时间段.
            if (!UserInfoHelper.GetInstance().Account.IsKudu)
            {
                headerMap.Add("日期", new List<int>() { getIndex("startdiff", headerDic) });
                headerMap.Add("时间段", new List<int>() { getIndex("startdiff", headerDic), getIndex("enddiff", headerDic) });
                headerMap.Add("计划", new List<int>() { getIndex("des1", headerDic) });
                headerMap.Add("单元", new List<int>() { getIndex("des2", headerDic) });
                headerMap.Add("关键词", new List<int>() { getIndex("des3", headerDic) });
                headerMap.Add("广告描述1", new List<int>() { getIndex("des1", headerDic) });
                headerMap.Add("广告描述2", new List<int>() { getIndex("des2", headerDic) });
                headerMap.Add("关键词ID", new List<int>() { getIndex("seid", headerDic) });
                headerMap.Add("广告描述3", new List<int>() { getIndex("des3", headerDic) });
                headerMap.Add("创意标题", new List<int>() { getIndex("des3", headerDic) });
                headerMap.Add("创意描述1", new List<int>() { getIndex("des4", headerDic) });
                headerMap.Add("创意描述2", new List<int>() { getIndex("des5", headerDic) });
                headerMap.Add("创意ID", new List<int>() { getIndex("seid", headerDic) });
                headerMap.Add("展现", new List<int>() { getIndex("sumimp", headerDic) });
                headerMap.Add("点击", new List<int>() { getIndex("sumclick", headerDic) });
                headerMap.Add("消费", new List<int>() { getIndex("sumcost", headerDic) });
                headerMap.Add("CTR", new List<int>() { getIndex("sumclick", headerDic), getIndex("sumimp", headerDic) });
                headerMap.Add("CPC", new List<int>() { getIndex("sumcost", headerDic), getIndex("sumclick", headerDic) });
                headerMap.Add("ROI", new List<int>() { getIndex("roi", headerDic) });
                headerMap.Add("状态", new List<int>() { getIndex("pause", headerDic) });
                headerMap.Add("搜索状态", new List<int>() { getIndex("status", headerDic) });
                headerMap.Add("出价", new List<int>() { getIndex("bid", headerDic) });
                headerMap.Add("平均排名", new List<int>() { getIndex("position", headerDic) });
                headerMap.Add("显示URL-PC端", new List<int>() { getIndex("ideaurl", headerDic) });
                headerMap.Add("访问URL-PC端", new List<int>() { getIndex("ideatrackurl", headerDic) });
                headerMap.Add("原始URL-PC", new List<int>() { getIndex("kwurl", headerDic) });
                headerMap.Add("访问URL-PC", new List<int>() { getIndex("kwtrackingurl", headerDic) });
                headerMap.Add("显示URL", new List<int>() { getIndex("ideaurl", headerDic) });
                headerMap.Add("访问URL", new List<int>() { getIndex("ideatrackurl", headerDic) });
            }
            else
            {
                // Kudu rows have one dateline for both 日期 and 时间段; getReportData rebuilds the
                // range later.
                headerMap.Add("日期", new List<int>() { getIndex("dateline", headerDic) });
                headerMap.Add("时间段", new List<int>() { getIndex("dateline", headerDic) });
                headerMap.Add("计划", new List<int>() { getIndex("campaignname", headerDic) });
                headerMap.Add("单元", new List<int>() { getIndex("adgroupname", headerDic) });
                headerMap.Add("关键词", new List<int>() { getIndex("adname", headerDic) });
                headerMap.Add("广告描述1", new List<int>() { getIndex("campaignname", headerDic) });
                headerMap.Add("广告描述2", new List<int>() { getIndex("adgroupname", headerDic) });
                headerMap.Add("关键词ID", new List<int>() { getIndex("adid", headerDic) });
                headerMap.Add("广告描述3", new List<int>() { getIndex("adname", headerDic) });
                headerMap.Add("创意标题", new List<int>() { getIndex("title", headerDic) });
                headerMap.Add("创意描述1", new List<int>() { getIndex("description1", headerDic) });
                headerMap.Add("创意描述2", new List<int>() { getIndex("description2", headerDic) });
                headerMap.Add("创意ID", new List<int>() { getIndex("creativeid", headerDic) });
                headerMap.Add("展现", new List<int>() { getIndex("impression", headerDic) });
                headerMap.Add("点击", new List<int>() { getIndex("click", headerDic) });
                headerMap.Add("消费", new List<int>() { getIndex("cost", headerDic) });
                headerMap.Add("CTR", new List<int>() { getIndex("click", headerDic), getIndex("impression", headerDic) });
                headerMap.Add("CPC", new List<int>() { getIndex("cost", headerDic), getIndex("click", headerDic) });
                // Here ROI has two sources, orev over cost, and is computed as a ratio when its
                // configured type is float; the non-Kudu branch reads a single roi column.
                headerMap.Add("ROI", new List<int>() { getIndex("orev", headerDic), getIndex("cost", headerDic) });
                headerMap.Add("状态", new List<int>() { getIndex("pause", headerDic) });
                headerMap.Add("搜索状态", new List<int>() { getIndex("status", headerDic) });
                headerMap.Add("出价", new List<int>() { getIndex("price", headerDic) });
                headerMap.Add("平均排名", new List<int>() { getIndex("aps", headerDic) });
                headerMap.Add("显示URL-PC端", new List<int>() { getIndex("url", headerDic) });
                headerMap.Add("访问URL-PC端", new List<int>() { getIndex("trackingurl", headerDic) });
                headerMap.Add("原始URL-PC", new List<int>() { getIndex("url", headerDic) });
                headerMap.Add("访问URL-PC", new List<int>() { getIndex("trackingurl", headerDic) });
                headerMap.Add("显示URL", new List<int>() { getIndex("url", headerDic) });
                headerMap.Add("访问URL", new List<int>() { getIndex("trackingurl", headerDic) });
            }
            // The entries below use the same header names for both account kinds.
            headerMap.Add("账户", new List<int>() { getIndex("accname", headerDic) });
            headerMap.Add("投放设备", new List<int>() { getIndex("device", headerDic) });
            headerMap.Add("显示URL-移动端", new List<int>() { getIndex("murl", headerDic) });
            headerMap.Add("访问URL-移动端", new List<int>() { getIndex("mtrackingurl", headerDic) });
            headerMap.Add("媒体", new List<int>() { getIndex("medianame", headerDic) });
            headerMap.Add("媒体ID", new List<int>() { getIndex("mediaid", headerDic) });
            headerMap.Add("渠道", new List<int>() { getIndex("channelname", headerDic) });
            headerMap.Add("原始URL-移动", new List<int>() { getIndex("murl", headerDic) });
            headerMap.Add("访问URL-移动", new List<int>() { getIndex("mtrackingurl", headerDic) });
            headerMap.Add("匹配方式", new List<int>() { getIndex("matchtype", headerDic) });
            headerMap.Add("质量度-PC端", new List<int>() { getIndex("qs", headerDic) });
            headerMap.Add("质量度-移动端", new List<int>() { getIndex("mqs", headerDic) });
            headerMap.Add("优化组", new List<int>() { getIndex("uname", headerDic) });
            headerMap.Add("创建时间", new List<int>() { getIndex("createtime", headerDic) });
            headerMap.Add("收益", new List<int>() { getIndex("orev", headerDic) });
            headerMap.Add("网站", new List<int>() { getIndex("website", headerDic) });
            headerMap.Add("点击URL", new List<int>() { getIndex("ideatrackurl", headerDic) });
            headerMap.Add("创意数", new List<int>() { getIndex("uidcount", headerDic) });
            headerMap.Add("关键词数", new List<int>() { getIndex("uidcount", headerDic) });
            headerMap.Add("计算机指导价", new List<int>() { getIndex("leftpriceguide", headerDic) });
            headerMap.Add("移动指导价", new List<int>() { getIndex("mpriceguide", headerDic) });
            return headerMap;
        }

        /// <summary>
        /// setGrain(获取报表的层级类型)
        /// </summary>
        /// <param name="type"></param>
        /// <returns>
        ///  <remarks>
        ///    	int Account = 2;
		///	    int Plan = 10;
		///	    int Unit = 11;
		///	    int Keyword = 14;
		///	    int Creative = 12;
		///     int AD = 99;
        ///  </remarks>
        /// </returns>
        private string setGrain(string type)
        {
            // The remarks list six codes, but the method also accepts "15" to "19", "4" and "5".
            // Any other code returns null, which then goes to the AllReportSettings lookup as the
            // grain.
            if (type.ToLower() == "2")
            {
                return "Account";
            }
            else if (type.ToLower() == "10")
            {
                return "Plan";
            }
            else if (type.ToLower() == "11")
            {
                return "Unit";
            }
            else if (type.ToLower() == "14")
            {
                return "Keyword";
            }
            else if (type.ToLower() == "12")
            {
                return "Creative";
            }
            else if (type.ToLower() == "99")
            {
                return "AD";
            }
            else if (type.ToLower() == "15")
            {
                return "AccountWebsite";
            }
            else if (type.ToLower() == "16")
            {
                return "PlanWebsite";
            }
            else if (type.ToLower() == "17")
            {
                return "UnitWebsite";
            }
            else if (type.ToLower() == "18")
            {
                return "CreativeUnion";
            }
            else if (type.ToLower() == "19")
            {
                return "CreativeWebsite";
            }
            else if (type.ToLower() == "4")
            {
                return "UidKeyword";
            }
            else if (type.ToLower() == "5")
            {
                return "UidIdea";
            }
            return null;
        }

        /// <summary>
        /// 将数据写入文件中
        /// </summary>
        private void saveDataToFile(TextWriter sw, Dictionary<int, List<object>> dataMap)
        {
            string value = string.Empty;
            foreach (int key in dataMap.Keys)
            {
                value = string.Empty;
                for (int i = 0; i < dataMap[key].Count; i++)
                {
                    value += dataMap[key][i] + "\t";
                }
                // Each row is written as its values joined by tabs. TrimEnd removes every trailing
                // tab, so trailing empty cells disappear from the line: a row of "a" followed by
                // two empty cells is written as just a.
                sw.WriteLine(value.TrimEnd('\t'));
            }
        }
    }
}

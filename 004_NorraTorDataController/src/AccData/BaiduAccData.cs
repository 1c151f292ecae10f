/*
 * Fetches status-report data for Baidu accounts through the per-account API from AGAPICache and
 * loads the downloaded tab-separated files into the account database as plan, unit, keyword and
 * creative entities. The DownLoad overloads ask the API for the report files. Each *DataToDataBase
 * method then rebuilds the same file name from the account name and downDate, reads the file as
 * GB2312, and maps the header row to column indexes with GetColIndexDic. It converts each
 * long-enough row with the matching Trans* method and writes the list through accDBCommand from
 * BaseAccData, which createDBCommand prepares. Keyword and creative imports flush every 20000
 * rows, while plans and units are written in one call. The account and tabs methods read live from
 * the API instead of from files. All of them share seService, which maps Baidu status and
 * match-type codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.API.baiduV3;
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.APISetting;
using AGAPI = NorraTor.RENTETIX; // callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

namespace NorraTor.DataController.AccData {
    /// <summary>
    /// Baidu implementation of the account-tree data source: download calls go to the cached Baidu
    /// API client, and import calls parse the files that download produced.
    /// </summary>
    internal class BaiduAccData : BaseAccData, IAccountTreeData {
        private bool downloadByLevel; //是否同步到计划、推广组
        public bool DownloadByLevel {
            get { return downloadByLevel; }
            set { downloadByLevel = value; }
        }
        private int downloadLevel;
        public int DownloadLevel {
            get { return downloadLevel; }
            set { downloadLevel = value; }
        }
        /// <summary>
        /// Converts raw Baidu codes from the report columns (status, match type, quality reasons)
        /// into the values stored on the entities; it is created once per instance in the
        /// constructor.
        /// </summary>
        private BaiduV3APIInfoService seService = null;
        private int se = -1;
        /// <summary>
        /// Passed to every GetAllStatusReportFile call that takes URLs, so the deeplink choice is
        /// fixed when the instance is built.
        /// </summary>
        bool isdeeplink = false;
        public BaiduAccData(bool ishasdeeplink) {
            seService = new BaiduV3APIInfoService();
            isdeeplink = ishasdeeplink;
        }

        #region IAccountData 成员

        /// <summary>
        /// The getter always returns the BAIDU value, whatever was assigned; TransPlanData tests
        /// SE, so that test always takes the equipmenttype branch.
        /// </summary>
        public int SE {
            get { return (int)SENAME.BAIDU; }
            set { se = value; }
        }

        /// <summary>
        /// Asks the API for the status report files and returns their locations through urls; the
        /// request uses DateTime.Now for both range bounds. Returns false when no API is cached for
        /// the trimmed account name (errMsg is then whatever GetAPIPro wrote) or when the API
        /// answers with any code other than OK.
        /// </summary>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate) {
            errMsg = string.Empty;
            AGAPI.AGAPI api = AGAPI.AGAPICache.GetAPIPro((int)SENAME.BAIDU, curAccname.Trim(), ref errMsg);
            if (api == null) {
                return false;
            }
            // urls is passed by ref, so on success the caller's array is replaced by what the API
            // returns.
            OperResult res = api.clService.GetAllStatusReportFile(ref urls, DateTime.Now, DateTime.Now, isdeeplink);
            // Each failure message is appended with a CRLF, so errMsg ends with a trailing line
            // break when there are failures and stays empty when the collection is empty.
            if (res.Code != AGSTATUS.OK) {
                if (res.FailureCollection.Count > 0) {
                    foreach (OperFailure oper in res.FailureCollection) {
                        errMsg += (oper.FailureMessage + "\r\n");
                    }
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same flow as the overload above, but planIds goes to the API so the report covers only
        /// those plans.
        /// </summary>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds) {
            errMsg = string.Empty;
            AGAPI.AGAPI api = AGAPI.AGAPICache.GetAPIPro((int)SENAME.BAIDU, curAccname.Trim(), ref errMsg);
            if (api == null) {
                return false;
            }
            // planIds is handed to the API as given; this method does not check it for null or
            // empty.
            OperResult res = api.clService.GetAllStatusReportFile(ref urls, DateTime.Now, DateTime.Now, planIds, isdeeplink);
            if (res.Code != AGSTATUS.OK) {
                if (res.FailureCollection.Count > 0) {
                    foreach (OperFailure oper in res.FailureCollection) {
                        errMsg += (oper.FailureMessage + "\r\n");
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the status code string from getAllStatusReport ("1", "-1", "-2", "-3" or an
        /// exception message); errMsg is never written here.
        /// </summary>
        public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg) {
            return getAllStatusReport(curAccname, filepath, downDate);
        }

        /// <summary>
        /// 初始化需要下载的报告类型
        /// </summary>
        /// <param name="curAccname">账户名</param>
        /// <returns></returns>        
        private DataTable reinitDT(string curAccname) {
            // Each row names one status-report type by its ReportType code; getAllStatusReport
            // looks the code up in BaiduReportTypeSettings to build one save path per row.
            DataTable dt = new DataTable();
            dt.Columns.Add("AccName");
            dt.Columns.Add("Report");
            dt.Columns.Add("ReportType");

            DataRow dr1 = dt.NewRow();
            dr1["AccName"] = curAccname;
            dr1["Report"] = "状态报告";
            dr1["ReportType"] = "10";
            dt.Rows.Add(dr1);
            DataRow dr2 = dt.NewRow();
            dr2["AccName"] = curAccname;
            dr2["Report"] = "状态报告";
            dr2["ReportType"] = "11";
            dt.Rows.Add(dr2);
            // Rows are added in the order 10, 11, 14, 12, and that order fixes which index of
            // savePath each report type gets.
            DataRow dr4 = dt.NewRow();
            dr4["AccName"] = curAccname;
            dr4["Report"] = "状态报告";
            dr4["ReportType"] = "14";
            dt.Rows.Add(dr4);
            DataRow dr3 = dt.NewRow();
            dr3["AccName"] = curAccname;
            dr3["Report"] = "状态报告";
            dr3["ReportType"] = "12";
            dt.Rows.Add(dr3);

            return dt;
        }

        /// <summary>
        /// 同步所有状态的报告
        /// </summary>
        /// <param name="curAccname">账户名</param>
        /// <param name="path">保存报告的本地路径</param>
        /// <param name="downDate">本地时间</param>
        /// <returns>同步结果 1 成功 -1 失败 </returns>
        private string getAllStatusReport(string curAccname, string path, DateTime downDate) {
            try {
                DataTable dt = reinitDT(curAccname);
                // A table without exactly four rows gives "-2", since savePath is sized for four
                // files.
                if (dt == null || dt.Rows.Count != 4) {
                    return "-2";
                }
                // This GetAPIPro overload takes no errMsg, so a missing API is reported only as
                // "-3".
                AGAPI.AGAPI api = AGAPI.AGAPICache.GetAPIPro((int)SENAME.BAIDU, curAccname.Trim());
                if (api == null) {
                    return "-3";
                }
                // The timestamp is formatted down to the second; the importers must format the
                // same downDate the same way, or File.Exists will not find the saved file.
                string day = downDate.ToString("yyyyMMddHHmmss");
                string[] savePath = new string[4];
                for (int i = 0; i < dt.Rows.Count; i++) {
                    DataRow dr = dt.Rows[i];
                    // The ReportType code is put straight into a DataTable filter expression, so
                    // it must match the reportType column text exactly.
                    DataRow[] reportRow = APIRptSettings.BaiduRpt.BaiduReportTypeSettings.Select("reportType='" + dr["ReportType"].ToString() + "'");
                    // If no settings row matches, indexing [0] throws; the catch below then
                    // returns that exception's message instead of a numeric code.
                    DataRow reportInfo = reportRow[0];//报告信息
                    // Example: with path "D:\rpt", the file goes to "D:\rpt\" plus the name
                    // GetReportFileName builds from the account, the type name in settings, and
                    // the timestamp.
                    savePath[i] = path + "\\" + Common.Function.GetReportFileName(dr["AccName"].ToString(), reportInfo["reportTypeName"].ToString(), day);
                }


                // The API writes each report to its matching local path; this overload takes no
                // deeplink flag.
                OperResult res = api.clService.GetAllStatusReportFile(savePath, DateTime.Now, DateTime.Now);
                if (res.Code != AGSTATUS.OK) {


                    return "-1";
                }

                return "1";
            }
            catch (Exception er) {
                // Any exception becomes the return value, so callers must treat every value other
                // than "1" as a failure.
                return er.Message;
            }

        }



        /// <summary>
        /// 把计划报告数据放进数据库
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">account名称</param>
        /// <param name="filepath">文件路径</param>
        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath) {
            // Prepares accDBCommand before any write; every file importer in this class calls it
            // first.
            createDBCommand();
            string day = downDate.ToString("yyyyMMddHHmmss");
            // The type name "计划" plus the formatted downDate must give the same name the download
            // step used, or the early return below skips the import without a message.
            string file = Common.Function.GetReportFileName(curAccname, "计划", day);
            // A missing file is not an error: nothing is written and no download info is updated.
            if (!File.Exists(filepath + "\\" + file)) return;
            // The report is read as GB2312 so Chinese plan names and words decode correctly.
            using (StreamReader srShow = new StreamReader(filepath + "\\" + file, Encoding.GetEncoding("GB2312"))) {
                PlanInfo planInfo = null;
                string[] logArray = null;
                string text = string.Empty;
                int rownum = 0;
                List<OperateInfo> olist = new List<OperateInfo>();
                Dictionary<string, int> colDic = null;
                while ((text = srShow.ReadLine()) != null) {
                    logArray = text.Split('\t');
                    // Only the first line builds the column map; rownum is not incremented after
                    // that, so every later line goes to the else branch.
                    if (rownum == 0) {
                        colDic = GetColIndexDic(text);
                        ++rownum;
                    }
                    else {
                        // Lines with 10 or fewer tab-separated fields, such as blank lines (one
                        // field), are skipped without a log entry.
                        if (logArray.Length <= 10) {
                            continue;
                        }
                        else {
                            // Quotes are stripped before conversion so numeric fields such as
                            // campaignid can parse.
                            logArray = NorraTor.Function.CLFunction.TrimDoubleQuotationMarks(logArray);
                            planInfo = TransPlanData(curAccname, logArray, colDic);
                            olist.Add(planInfo);
                        }
                    }
                }
                // The download record and the account's tree entry are updated only when at least
                // one plan row was converted.
                if (olist.Count > 0) {
                    accDBCommand.UpdateDownLoadInfo((int)SENAME.BAIDU, curAccname);
                    AccTreeData.AddAccNameToDic((int)SENAME.BAIDU, curAccname);
                }
                // Called even with an empty list, so an account with no plan rows still reaches
                // AddPlanToDB.
                accDBCommand.AddPlanToDB(olist);
                olist = null;
                GC.Collect();
            }
        }
        /// <summary>
        /// 把计划报告数据转换成Entity
        /// </summary>
        /// <param name="curAccname">account名称</param>
        /// <param name="planData">报告数组</param>
        /// <param name="colDic">对应表头信息</param> 
        private PlanInfo TransPlanData(string curAccname, string[] planData, Dictionary<string, int> colDic) {
            // Header names are looked up in lowercase as GetColIndexDic stores them; a column
            // missing from the file throws KeyNotFoundException, which is logged and rethrown,
            // stopping the whole import of that file.
            PlanInfo planInfo = new PlanInfo();
            try {
                int showProb = 1;
                string str = null;
                string exactStr = null;
                string[] wordStatus = null;

                long planId = 0;
                // An unparsable id is stored as "0" after ToString.
                if (!long.TryParse(planData[colDic["campaignid"]], out planId)) {
                    planId = 0;
                }

                #region 基本信息
                string Name = planData[colDic["campaignname"]];
                double Budget = 0;
                if (!double.TryParse(planData[colDic["budget"]], out Budget)) {
                    Budget = 0;
                }
                // bool.TryParse writes false when it fails, so the explicit reset is what keeps an
                // unreadable pause value as paused (true).
                bool Pause = true;
                if (!bool.TryParse(planData[colDic["pause"]], out Pause)) {
                    Pause = true;
                }

                int device = -1;
                // When parsing fails, int.TryParse sets device to 0, not -1, so the -1 start value
                // never survives.
                int.TryParse(planData[colDic["device"]], out device);
                double priceRatio=-1;
                // PriceRatio is set only when the column parses; otherwise the entity keeps its
                // own default.
                if (double.TryParse(planData[colDic["priceratio"]], out priceRatio)) {
                    planInfo.PriceRatio = priceRatio;
                }

                planInfo.AccName = curAccname;
                planInfo.MediaID = (int)SENAME.BAIDU;
                planInfo.ID = planId.ToString();
                planInfo.Name = Name;
                planInfo.Budget = Budget.ToString();
                planInfo.Pause = Pause.ToString();
                #endregion
                #region 否定词
                str = planData[colDic["negativewords"]];
                // Splitting on the '|' character with RemoveEmptyEntries drops the empty piece
                // between each pair, so "a||b||c" counts 3. A value with no "||" counts 0 for "-"
                // and 1 for anything else.
                if (str.Contains("||")) {
                    wordStatus = str.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    planInfo.NegativeWordsCount = wordStatus.Length;
                }
                else {
                    // "-" is the placeholder for no words; ToTrim below also turns it into null.
                    if (str == "-") {
                        planInfo.NegativeWordsCount = 0;
                    }
                    else {
                        planInfo.NegativeWordsCount = 1;
                    }
                }
                // The words are stored as one string, still joined with "||", not as the split
                // array.
                planInfo.NegativeWords = ToTrim(str);

                wordStatus = null;
                exactStr = planData[colDic["exactnegativewords"]];
                if (exactStr.Contains("||")) {
                    wordStatus = exactStr.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    planInfo.ExactNegativeWordsCount = wordStatus.Length;
                }
                else {
                    if (exactStr == "-") {
                        planInfo.ExactNegativeWordsCount = 0;
                    }
                    else {
                        planInfo.ExactNegativeWordsCount = 1;
                    }
                }
                planInfo.ExactNegativeWords = ToTrim(exactStr);
                #endregion
                #region 投放设置
                // ChangeBaiduDevice maps equipmenttype codes 1, 2, 3 to 0, 1, 2; any other text,
                // including "-", maps to 2.
                if (SE == (int)SENAME.BAIDU) {
                    //0 设备不限，1 电脑，2 手机 
                    planInfo.Device = ChangeBaiduDevice(planData[colDic["equipmenttype"]].Trim());
                }
                else {
                    planInfo.Device = device;
                }
                planInfo.RegionTarget = ToTrim(planData[colDic["regiontarget"]].Trim());
                planInfo.ExcludeIp = ToTrim(planData[colDic["excludeip"]].Trim());
                planInfo.Schedule = ToTrim(planData[colDic["schedule(weekday starthour endhour)"]].Trim());//时间设置
                // showProb starts at 1, but a failed TryParse writes 0, so an unreadable value is
                // stored as 0.
                int.TryParse(planData[colDic["showprob"]].Trim(), out showProb);
                planInfo.ShowProb = showProb;//展现方式  0加速 ，1标准
                planInfo.BidPreferStr = planData[colDic["bidprefer"]].Trim();//出价方式0/1/2
                #endregion
                planInfo.PcPriceRatioStr = planData[colDic["pcpriceratio"]].Trim();
                // The raw status code from the file is translated by seService, not stored as is.
                planInfo.Status = seService.GetPlanStatus(planData[colDic["status"]]);
            }
            catch (Exception er) {
                // The error is logged here and rethrown, so the loop in PlanDataToDataBase ends
                // and nothing from the file reaches AddPlanToDB.
                Function.CLLog.Error(er.Message, er);
                throw er;
            }
            return planInfo;
        }
        /// <summary>
        /// 把单元报告数据放进数据库
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">account名称</param>
        /// <param name="filepath">文件路径</param>
        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath) {
            // Same flow as PlanDataToDataBase, but for unit rows; unlike plans, it updates no
            // download info and no account tree entry.
            createDBCommand();
            string day = downDate.ToString("yyyyMMddHHmmss");
            string file = Common.Function.GetReportFileName(curAccname, "单元", day);
            if (!File.Exists(filepath + "\\" + file)) return;
            using (StreamReader srShow = new StreamReader(filepath + "\\" + file, Encoding.GetEncoding("GB2312"))) {
                UnitInfo unitInfo = null;
                string[] logArray = null;
                string text = string.Empty;
                int rownum = 0;
                List<OperateInfo> olist = new List<OperateInfo>();
                Dictionary<string, int> colDic = null;
                while ((text = srShow.ReadLine()) != null) {
                    logArray = text.Split('\t');
                    if (rownum == 0) {
                        colDic = GetColIndexDic(text);
                        ++rownum;
                    }
                    else {
                        // Unit rows need more than 6 fields; shorter lines are skipped.
                        if (logArray.Length <= 6) {
                            continue;
                        }
                        else {
                            logArray = NorraTor.Function.CLFunction.TrimDoubleQuotationMarks(logArray);
                            unitInfo = TransUnitData(curAccname, logArray, colDic);
                            olist.Add(unitInfo);
                        }
                    }
                }
                // The unit list is written in one call, however many rows the file has.
                accDBCommand.AddUnitToDB(olist, 0);
                olist = null;
                GC.Collect();
            }
        }
        /// <summary>
        /// 把单元报告数据转换成Entity
        /// </summary>
        /// <param name="curAccname">account名称</param>
        /// <param name="unitData">报告数组</param>
        /// <param name="colDic">对应表头信息</param>
        private UnitInfo TransUnitData(string curAccname, string[] unitData, Dictionary<string, int> colDic) {
            // Parsing follows TransPlanData: ids fall back to 0, pause falls back to true,
            // negative words are counted from their "||" pieces and "-" becomes null.
            UnitInfo unitInfo = new UnitInfo();
            try {
                string str = string.Empty, exactStr = string.Empty;
                string[] wordStatus = null;

                long planId = 0;
                if (!long.TryParse(unitData[colDic["campaignid"]], out planId)) {
                    planId = 0;
                }
                long unitId = 0;
                if (!long.TryParse(unitData[colDic["adgroupid"]], out unitId)) {
                    unitId = 0;
                }
                string Name = unitData[colDic["adgroupname"]];
                double MaxPrice = 0;
                if (!double.TryParse(unitData[colDic["maxprice"]], out MaxPrice)) {
                    MaxPrice = 0;
                }
                bool Pause = true;
                if (!bool.TryParse(unitData[colDic["pause"]], out Pause)) {
                    Pause = true;
                }
                #region 基本信息
                unitInfo.AccName = curAccname;
                unitInfo.MediaID = (int)SENAME.BAIDU;
                unitInfo.PID = planId.ToString();
                unitInfo.ID = unitId.ToString();
                unitInfo.Name = Name;
                unitInfo.MaxPrice = MaxPrice.ToString();
                unitInfo.Pause = Pause.ToString();
                #endregion
                #region 否定词
                str = unitData[colDic["negativewords"]];
                if (str.Contains("||")) {
                    wordStatus = str.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    unitInfo.NegativeWordsCount = wordStatus.Length;
                }
                else {
                    if (str == "-") {
                        unitInfo.NegativeWordsCount = 0;
                    }
                    else {
                        unitInfo.NegativeWordsCount = 1;
                    }
                }
                unitInfo.NegativeWords = ToTrim(str);

                wordStatus = null;
                exactStr = unitData[colDic["exactnegativewords"]];
                if (exactStr.Contains("||")) {
                    wordStatus = exactStr.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    unitInfo.ExactNegativeWordsCount = wordStatus.Length;
                }
                else {
                    if (exactStr == "-") {
                        unitInfo.ExactNegativeWordsCount = 0;
                    }
                    else {
                        unitInfo.ExactNegativeWordsCount = 1;
                    }
                }
                unitInfo.ExactNegativeWords = ToTrim(exactStr);
                #endregion
                unitInfo.Status = seService.GetUnitStatus(unitData[colDic["status"]]);
                #region 出价比例
                // Each price factor stays string.Empty when its column is empty or "-", unlike
                // ToTrim, which returns null for "-".
                string accuPriceFactor = string.Empty, wordPriceFactor = string.Empty, widePriceFactor = string.Empty,
                    matchPriceFactor = string.Empty, priceRatio = string.Empty, pcPriceRatio = string.Empty;
                // Every factor column except the match-price one must exist in the header; a
                // missing one throws and stops the unit import.
                if (!string.IsNullOrEmpty(unitData[colDic["accupricefactor"]]) && unitData[colDic["accupricefactor"]] != "-") {
                    accuPriceFactor = unitData[colDic["accupricefactor"]];
                }
                if (!string.IsNullOrEmpty(unitData[colDic["wordpricefactor"]]) && unitData[colDic["wordpricefactor"]] != "-") {
                    wordPriceFactor = unitData[colDic["wordpricefactor"]];
                }
                if (!string.IsNullOrEmpty(unitData[colDic["widepricefactor"]]) && unitData[colDic["widepricefactor"]] != "-") {
                    widePriceFactor = unitData[colDic["widepricefactor"]];
                }
                // Uses the matchpricefactorstatus column when the header has it and
                // matchpricestatus otherwise, so both header layouts load; a file with neither
                // throws.
                string matchpricefactorstatus = colDic.ContainsKey("matchpricefactorstatus") ? "matchpricefactorstatus" : "matchpricestatus";
                if (!string.IsNullOrEmpty(unitData[colDic[matchpricefactorstatus]]) && unitData[colDic[matchpricefactorstatus]] != "-") {
                    matchPriceFactor = unitData[colDic[matchpricefactorstatus]];
                }
                if (!string.IsNullOrEmpty(unitData[colDic["priceratio"]]) && unitData[colDic["priceratio"]] != "-") {
                    priceRatio = unitData[colDic["priceratio"]];
                }
                if (!string.IsNullOrEmpty(unitData[colDic["pcpriceratio"]]) && unitData[colDic["pcpriceratio"]] != "-") {
                    pcPriceRatio = unitData[colDic["pcpriceratio"]];
                }
                unitInfo.AccuPriceFactor = accuPriceFactor;
                unitInfo.WordPriceFactor = wordPriceFactor;
                unitInfo.WidePriceFactor = widePriceFactor;
                // The value read from the match-price status column is stored in MatchPriceStatus.
                unitInfo.MatchPriceStatus = matchPriceFactor;
                unitInfo.PriceRatio = priceRatio;
                unitInfo.PcPriceRatioStr = pcPriceRatio;
                #endregion
            }
            catch (Exception er) {
                Function.CLLog.Error(er.Message, er);
                throw er;
            }
            return unitInfo;
        }
        /// <summary>
        /// 把关键词报告数据放进数据库
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">account名称</param>
        /// <param name="filepath">文件路径</param>
        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath) {
            createDBCommand();
            string day = downDate.ToString("yyyyMMddHHmmss");
            string file = Common.Function.GetReportFileName(curAccname, "关键词", day);
            if (!File.Exists(filepath + "\\" + file)) return;
            using (StreamReader srShow = new StreamReader(filepath + "\\" + file, Encoding.GetEncoding("GB2312"))) {
                KeyWordInfo kwInfo = null;
                string[] logArray = null;
                string text = string.Empty;
                List<OperateInfo> olist = new List<OperateInfo>();
                int addNum = 0;
                // The header is read before the loop, so every later line is a data row; the file
                // must have at least a header line for GetColIndexDic to split.
                string txt = srShow.ReadLine();
                Dictionary<string, int> colDic = GetColIndexDic(txt);
                while ((text = srShow.ReadLine()) != null) {
                    logArray = text.Split('\t');
                    // Keyword rows need more than 9 fields; shorter lines are skipped.
                    if (logArray.Length <= 9) {
                        continue;
                    }
                    else {
                        logArray = NorraTor.Function.CLFunction.TrimDoubleQuotationMarks(logArray);
                        kwInfo = TransKeywordData(curAccname, logArray, colDic);
                        olist.Add(kwInfo);
                        addNum++;
                        // Every 20000 rows the batch is written and a fresh list started, which
                        // bounds memory. Example: 45000 rows are written as 20000, 20000, then
                        // 5000 by the final flush.
                        if (addNum == 20000) {
                            accDBCommand.AddKeywordToDB(olist, 0);
                            addNum = 0;
                            olist = null;
                            GC.Collect();
                            olist = new List<OperateInfo>();
                            GC.Collect();
                        }
                    }
                }
                // Writes the partial last batch; if the row count is an exact multiple of 20000,
                // nothing is left and no extra call is made.
                if (olist.Count > 0) {
                    accDBCommand.AddKeywordToDB(olist, 0);
                    olist = null;
                    GC.Collect();
                    olist = new List<OperateInfo>();
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// 把关键词报告数据转换成Entity
        /// </summary>
        /// <param name="curAccname">account名称</param>
        /// <param name="kwData">报告数组</param>
        /// <param name="colDic">对应表头信息</param>
        private KeyWordInfo TransKeywordData(string curAccname, string[] kwData, Dictionary<string, int> colDic) {

            KeyWordInfo kwinfo = new KeyWordInfo();
            try {
                long planId = 0;
                if (!long.TryParse(kwData[colDic["campaignid"]], out planId)) {
                    planId = 0;
                }
                long unitId = 0;
                if (!long.TryParse(kwData[colDic["adgroupid"]], out unitId)) {
                    unitId = 0;
                }
                long kwId = 0;
                if (!long.TryParse(kwData[colDic["keywordid"]], out kwId)) {
                    kwId = 0;
                }
                string kwName = kwData[colDic["keyword"]];
                int _matchType = -1;
                int _phraseType = -1;
                // A failed parse writes 0 into the type, not -1, before both values go to
                // GetAGMatchType.
                int.TryParse(kwData[colDic["matchtype"]], out _matchType);
                int.TryParse(kwData[colDic["phrasetype"]], out _phraseType);
                string matchType = seService.GetAGMatchType(_matchType, _phraseType);
                double price = 0;
                if (!double.TryParse(kwData[colDic["price"]], out price)) {
                    price = 0;
                }
                //首先替换destinationurl
                string realUrl = kwData[colDic["pcdestinationurl"]];
                // deeplink and miniprogramurl are optional columns and default to empty; every
                // other column read here must exist in the header.
                string firstPageUrl = colDic.ContainsKey("deeplink") ? kwData[colDic["deeplink"]] : string.Empty;

                // URL keeps the raw PC destination text and RealURL keeps its decoded form; the
                // mobile URLs get the same pair below.
                string repUrl = NorraTor.Common.Function.DecodeURL(realUrl);
                bool pause = true;
                if (!bool.TryParse(kwData[colDic["pause"]], out pause)) {
                    pause = true;
                }
                #region pc质量度
                int _temp = 0;
                // _temp is reused for mobilequality, but TryParse resets it to 0 when that parse
                // fails, so the PC value never carries over.
                int.TryParse(kwData[colDic["quality"]], out _temp);
                int pcQuality = _temp;//PC质量度
                #endregion
                #region 移动相关数据
                string mRealUrl = kwData[colDic["mobiledestinationurl"]];
                string mRepUrl = NorraTor.Common.Function.DecodeURL(mRealUrl);
                int.TryParse(kwData[colDic["mobilequality"]], out _temp);
                int mobilequality = _temp;//移动质量度
                #endregion
                string temp = "0";
                string pcReliable = string.Empty;
                string pcReason = string.Empty;
                string mobileReliable = string.Empty;
                string mobileReason = string.Empty;
                string miniProgramUrl = colDic.ContainsKey("miniprogramurl") ? kwData[colDic["miniprogramurl"]] : string.Empty;
                // An empty temp column keeps the default "0".
                if (!string.IsNullOrEmpty(kwData[colDic["temp"]])) {
                    temp = kwData[colDic["temp"]];
                }
                pcReliable = kwData[colDic["reliable"]];
                pcReason = kwData[colDic["reason"]];
                mobileReliable = kwData[colDic["mobilereliable"]];
                mobileReason = kwData[colDic["mobilereason"]];
                // ChangeTabsArry returns null for any piece that is not an integer, including "-",
                // so Tabs can be null.
                int[] tabs = ChangeTabsArry(kwData[colDic["tabs"]]);

                if (kwData[colDic["leftpriceguide"]] != "-") {
                    kwinfo.LeftPriceGuide = Convert.ToDouble(kwData[colDic["leftpriceguide"]]);
                }
                if (kwData[colDic["mpriceguide"]] != "-") {
                    kwinfo.MPriceGuide = Convert.ToDouble(kwData[colDic["mpriceguide"]]);
                }

                kwinfo.AccName = curAccname;//账户名
                kwinfo.MediaID = (int)SENAME.BAIDU;//媒体名
                kwinfo.PID = planId.ToString();
                kwinfo.UID = unitId.ToString();
                kwinfo.ID = kwId.ToString();
                kwinfo.Name = kwName;
                kwinfo.MatchType = matchType;
                kwinfo.Price = price.ToString();
                kwinfo.URL = ToTrim(realUrl);//显示URL
                kwinfo.RealURL = ToTrim(repUrl);//真实URL
                kwinfo.DeepLink = ToTrim(firstPageUrl);//手百落地页
                kwinfo.MobileDestinationUrl = ToTrim(mRealUrl);
                kwinfo.MobileURL = ToTrim(mRepUrl);
                kwinfo.Mobilequality = mobilequality;
                kwinfo.Pause = pause.ToString();
                kwinfo.Quality = pcQuality.ToString();
                kwinfo.Status = seService.GetKeywordStatus(kwData[colDic["status"]]);
                kwinfo.Tabs = tabs;
                kwinfo.MiniProgramUrl = miniProgramUrl;
                kwinfo.Temp = temp;
                kwinfo.PcReliable = pcReliable;
                // The reason text is resolved together with the quality score given as a string,
                // so the same raw reason can map differently for different scores.
                kwinfo.PcReason = seService.GetPCQualityReason(pcQuality.ToString(), pcReason);
                kwinfo.MobileReliable = mobileReliable;
                kwinfo.MobileReason = seService.GetMobileQualityReason(mobilequality.ToString(), mobileReason);
            }
            catch (Exception er) {
                Function.CLLog.Error(er.Message, er);
                throw er;
            }
            return kwinfo;
        }
        /// <summary>
        /// Turns a "||"-joined list of integers into an array, e.g. "3||7" gives {3, 7}; empty
        /// pieces are dropped, so "" gives an empty array.
        /// </summary>
        private int[] ChangeTabsArry(string strTabs) {
            try {
                string[] strtabs = strTabs.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                // A single bad piece fails the whole conversion; the catch logs it and returns
                // null instead of a partial array.
                return Array.ConvertAll<string, int>(strtabs, s => int.Parse(s));
            }
            catch (Exception er) {
                Function.CLLog.Error(er.Message, er);
                return null;
            }
        }
        /// <summary>
        /// 把创意数据放进数据库
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">account名称</param>
        /// <param name="filepath">文件路径</param>
        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath) {
            createDBCommand();
            string day = downDate.ToString("yyyyMMddHHmmss");
            string file = Common.Function.GetReportFileName(curAccname, "创意", day);
            if (!File.Exists(filepath + "\\" + file)) return;
            using (StreamReader srShow = new StreamReader(filepath + "\\" + file, Encoding.GetEncoding("GB2312"))) {
                CreativeInfo creativeInfo = null;
                string[] logArray = null;
                string text = string.Empty;
                List<OperateInfo> olist = new List<OperateInfo>();
                int addNum = 0;
                // Same header-first layout as the keyword import; the column map built here is
                // shared by every creative row.
                string txt = srShow.ReadLine();
                Dictionary<string, int> colDic = GetColIndexDic(txt);
                while ((text = srShow.ReadLine()) != null) {
                    logArray = text.Split('\t');

                    // Creative rows need more than 8 fields; shorter lines are skipped.
                    if (logArray.Length <= 8) {
                        continue;
                    }
                    else {
                        logArray = NorraTor.Function.CLFunction.TrimDoubleQuotationMarks(logArray);
                        creativeInfo = TransCreativeData(curAccname, logArray, colDic);
                        olist.Add(creativeInfo);
                        addNum++;
                        // Same 20000-row batching as keywords, so a failure late in a large file
                        // still leaves earlier batches in the database.
                        if (addNum == 20000) {
                            accDBCommand.AddCreativeToDB(olist, 0);
                            addNum = 0;
                            olist = null;
                            GC.Collect();
                            olist = new List<OperateInfo>();
                            GC.Collect();
                        }
                    }
                }
                // Flushes the remaining creatives; an empty file body writes nothing.
                if (olist.Count > 0) {
                    accDBCommand.AddCreativeToDB(olist, 0);
                    olist = null;
                    GC.Collect();
                    olist = new List<OperateInfo>();
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// 把创意数据转换成Entity
        /// </summary>
        /// <param name="curAccname">account名称</param>
        /// <param name="data">报告数组</param>
        /// <param name="colDic">对应表头信息</param>
        private CreativeInfo TransCreativeData(string curAccname, string[] data, Dictionary<string, int> colDic) {
            CreativeInfo creativeInfo = new CreativeInfo();
            try {
                long planId = 0;
                if (!long.TryParse(data[colDic["campaignid"]], out planId)) {
                    planId = 0;
                }
                long unitId = 0;
                if (!long.TryParse(data[colDic["adgroupid"]], out unitId)) {
                    unitId = 0;
                }
                long creativeId = 0;
                if (!long.TryParse(data[colDic["creativeid"]], out creativeId)) {
                    creativeId = 0;
                }
                string title = data[colDic["title"]];
                //有的创意创建时没有写描述2
                string description1 = data[colDic["description1"]];
                string description2 = data[colDic["description2"]];
                string destinationurl = data[colDic["pcdestinationurl"]];
                string displayurl = data[colDic["pcdisplayurl"]];
                string firstpageurl = colDic.ContainsKey("deeplink") ? data[colDic["deeplink"]] : string.Empty;
                string mDestinationurl = data[colDic["mobiledestinationurl"]];
                string mDisplayurl = data[colDic["mobiledisplayurl"]];
                bool Pause = true;
                if (!bool.TryParse(data[colDic["pause"]], out Pause)) {
                    Pause = true;
                }
                //创意显示状态
                string status = seService.GetCreativeStatus(data[colDic["status"]]);

                //是否属于临时推广组
                string temp = "0";
                // An empty temp column keeps the default "0", as in TransKeywordData.
                if (!string.IsNullOrEmpty(data[colDic["temp"]])) {
                    temp = data[colDic["temp"]];
                }
                creativeInfo.AccName = curAccname;
                creativeInfo.MediaID = (int)SENAME.BAIDU;
                creativeInfo.PID = planId.ToString();
                creativeInfo.UID = unitId.ToString();
                creativeInfo.ID = creativeId.ToString();
                creativeInfo.Name = title;
                creativeInfo.Description1 = ToTrim(description1);
                creativeInfo.Description2 = ToTrim(description2);
                creativeInfo.DestinationUrl = ToTrim(destinationurl);
                creativeInfo.DisplayUrl = ToTrim(displayurl);
                creativeInfo.DeepLink = ToTrim(firstpageurl);
                creativeInfo.MobileDestinationUrl = ToTrim(mDestinationurl);
                creativeInfo.MobileDisplayUrl = ToTrim(mDisplayurl);
                creativeInfo.Pause = Pause.ToString();
                creativeInfo.Status = status;
                creativeInfo.Temp = temp;
                // DevicePreference is set only when devicepreference parses as an integer.
                // Otherwise the entity keeps its own default.
                int devicePreference;
                if (int.TryParse(data[colDic["devicepreference"]], out devicePreference)) {
                    creativeInfo.DevicePreference = AGAPI.MediaTool.TransToDes((int)SENAME.BAIDU, "devicepreference", devicePreference);
                }
            }
            catch (Exception er) {
                Function.CLLog.Error(er.Message, er);
                throw er;
            }
            return creativeInfo;
        }
        /// <summary>
        /// 把子链数据放进数据库
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">account名称</param>
        /// <param name="filepath">文件路径</param>
        public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath) {
        }
        /// <summary>
        /// 把阿拉丁数据放进数据库
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">account名称</param>
        /// <param name="filepath">文件路径</param>
        public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath) {
        }
        /// <summary>
        /// 把百度APP数据放进数据库
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">account名称</param>
        /// <param name="filepath">文件路径</param>
        public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath) {
        }

        #region 不明用途的方法
        /// <summary>
        /// Maps the report's single-dash placeholder to null and returns every other value,
        /// including empty text, unchanged.
        /// </summary>
        private string ToTrim(string str) {
            if (str.Equals("-")) {
                return null;
            }
            return str;
        }
        /// <summary>
        /// Any code other than "1" or "2" gives 2, which is also what "3" gives.
        /// </summary>
        private int ChangeBaiduDevice(string str) {
            int result = 2;
            switch (str) {
                case "1":
                    result = 0;
                    break;
                case "2":
                    result = 1;
                    break;
                case "3":
                    result = 2;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Builds a map from lowercased header name to column index, e.g. "CampaignId\tPause" gives
        /// campaignid→0 and pause→1.
        /// </summary>
        private Dictionary<string, int> GetColIndexDic(string text) {
            Dictionary<string, int> colDic = new Dictionary<string, int>();
            string[] arry = text.Split(new char[] { '\t' });
            int i = 0, length = arry.Length;
            for (; i < length; ++i) {
                // Lowercasing lets the Trans* methods look columns up in lowercase whatever case
                // the file uses.
                var col = arry[i].ToLower();
                // On a repeated name the first index is kept and the repeat is only logged, so
                // later duplicate columns are never read.
                if (!colDic.ContainsKey(col))
                    colDic.Add(col, i);
                else
                    Function.CLLog.Error("百度文件里有相同的列名！");
            }
            return colDic;
        }
        #endregion

        #region 增量 保存账户信息
        /// <summary>
        /// 保存账户信息
        /// </summary>
        public void AccountDataToDataBase(string accname) {
            // Any failure, including a missing API or a failed database write, is only logged; the
            // caller gets no signal.
            try {
                string errMsg = null;
                AGAPI.AGAPI api = AGAPI.AGAPICache.GetAPIPro((int)SENAME.BAIDU, accname.Trim(), ref errMsg);
                // api is not checked for null; when GetAPIPro finds nothing, this call throws and
                // ends in the catch.
                SEAccountInfo accInfo = api.GetAccountInfo();
                // After conversion, Balance is replaced by the sum of the three balances, e.g. 100
                // + 50 + 30 gives 180.
                NorraTor.Entity.AccData.Accountinfo accContain = NorraTor.Common.Function.GetAccountInfo(accInfo, (int)SENAME.BAIDU);
                
                //百度账户余额改为电脑+移动的账户余额
                accContain.Balance = accContain.Balance + accContain.PcBalance + accContain.MobileBalance;
                // The account id comes from the same cache as the API, looked up by media and the
                // untrimmed account name.
                accContain.Accid = NorraTor.RENTETIX.AGAPICache.GetAccID(Convert.ToInt32(SENAME.BAIDU), accname);
                accContain.Accname = accname;
                accContain.MediaId = (int)SENAME.BAIDU;
                // createDBCommand is called only after all API work succeeds, just before the
                // update.
                createDBCommand();
                accDBCommand.UpdateAccount(accContain);
            }
            catch (Exception ex) {
                // Errors are logged with the exception so the stack is kept in the log even though
                // nothing is rethrown.
                Function.CLLog.Error(ex.Message, ex);
            }
        }
        #endregion
        #region 增量 保存Tbas信息
        /// <summary>
        /// 保存Tbas信息
        /// </summary>
        public void TabsDataToDataBase(string accname) {
            try {
                string errMsg = null;
                // As in AccountDataToDataBase, a missing API makes the call below throw into the
                // catch.
                AGAPI.AGAPI api = AGAPI.AGAPICache.GetAPIPro((int)SENAME.BAIDU, accname.Trim(), ref errMsg);
                int accid = NorraTor.RENTETIX.AGAPICache.GetAccID(Convert.ToInt32(SENAME.BAIDU), accname);

                // The returned array is copied into a list; a null result makes the List
                // constructor throw, which is caught below.
                SETabs[] data = api.GetAccountTabs(11);
                List<SETabs> list = new List<SETabs>(data);
                // Unlike the other writers, this method does not call createDBCommand first, so it
                // writes through whatever accDBCommand holds at that time.
                accDBCommand.AddTabsToDB(accid, list);

            }
            catch (Exception ex) {
                // Failures are logged and swallowed, so tabs can be missing without the caller
                // knowing.
                Function.CLLog.Error(ex.Message, ex);
            }
        }
        #endregion

        #endregion
    }
}

/*
 * Loads Shenma account structure into the local store. The report files are fetched through a
 * cached API object, unpacked, and each CSV is routed by file name to a slot in the url array.
 * Each *DataToDataBase method then reads one file, turns every row into a system entity (plan,
 * unit, keyword, creative, sublink, phone or app) and hands the list to the shared
 * ShenmaDBCommand, whose cache ClearCache also resets. Plan and unit files are parsed by hand with
 * a header-position map, while the other kinds are bound by LINQtoCSV and written in batches of
 * 20000. Every entity is stamped with the account name and the Shenma media id from SE, and status
 * text is mapped through one ShenmaAPIInfoService instance.
 */
#region namespace
using System;
using NorraTor.Common;
using System.Collections.Generic;
using SEAPICommons.API.shenma;
using NorraTor.Entity;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System.ComponentModel;
using System.IO;
using NorraTor.Function;
using NorraTor.DataController.AccData;
using NorraTor.RENTETIX;
using NorraTor.APISetting;
using System.Linq;
using NorraTor.Entity.AccData;
using AGAPI = NorraTor.RENTETIX; // callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)
#endregion

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// 神马账户数据处理类
    /// </summary>
    class ShenmaAccData : BaseAccData, Interface.IAccountTreeData
    {
        #region 变量、属性

        /// <summary>
        /// Status and match-type translator shared by every Trans* method; it is assigned once in
        /// the constructor.
        /// </summary>
        ShenmaAPIInfoService seService = null;
        /// <summary>
        /// Folder for local batch data, built from the current user's data path and ending in a
        /// backslash, so a file name can be appended directly.
        /// </summary>
        readonly string datapath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\local\\";
        //缓存当前账户数据
        ShenmaDBCommand shenmaCommand = new ShenmaDBCommand();
        /// <summary>
        /// Backing value written by the SE setter; the SE getter returns the fixed Shenma value and
        /// does not read this field.
        /// </summary>
        private int se = -1;
        /// <summary>
        /// Backing field of DownloadByLevel; starts as false.
        /// </summary>
        private bool _dbyLevel = false;
        /// <summary>
        /// Backing field of DownloadLevel; starts at 0.
        /// </summary>
        private int _dLevel = 0;

        /// <summary>
        /// 该账户管理类对应搜索引擎
        /// </summary>
        public int SE
        {
            get
            {
                // Returns the Shenma engine id whatever was assigned, so every entity stamped with
                // SE and every AGAPICache lookup keyed by SE targets Shenma.
                return (int)SEnum.Shenma;
            }
            set
            {
                se = value;
            }
        }
        /// <summary>
        /// 清除缓存
        /// </summary>
        public override void ClearCache()
        {
            // The base cache is cleared first, then the Shenma command's own cache, so both layers
            // are emptied in one call.
            base.ClearCache();
            shenmaCommand.ClearCache();
        }

        /// <summary>
        /// 是否允许按级别下载
        /// </summary>
        public bool DownloadByLevel
        {
            get { return _dbyLevel; }
            set { _dbyLevel = value; }
        }

        /// <summary>
        /// 下载的级别
        /// </summary>
        public int DownloadLevel
        {
            get { return _dLevel; }
            set { _dLevel = value; }
        }

        #endregion

        public ShenmaAccData()
        {
            // Created once per instance; every conversion method below maps raw status strings
            // through this object.
            seService = new ShenmaAPIInfoService();
        }

        #region 数据下载

        /// <summary>
        /// Requests the status report files for the account through the cached API object and
        /// returns true only when the call reports Success. On failure, each failure message is
        /// appended to errMsg on its own line; with an empty failure collection, errMsg stays
        /// empty. The urls reference is passed on without ref, so this overload never replaces the
        /// caller's array.
        /// </summary>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate)
        {
            // Reset first so errMsg only holds messages from this call.
            errMsg = string.Empty;
            // errMsg goes to the lookup by ref, and the early return below hands whatever it holds
            // back to the caller.
            AGAPI.AGAPI api = AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (api == null)
                return false;
            // Both date arguments are the current time, so the request covers the moment of the
            // call and not downDate.
            OperResult result = api.clService.GetAllStatusReportFile(urls, DateTime.Now, DateTime.Now);
            if (result.Code!= AGSTATUS.Success)
            {
                if (result.FailureCollection.Count > 0)
                {
                    foreach (OperFailure failure in result.FailureCollection)
                    {
                        errMsg += failure.FailureMessage + "\r\n";
                    }
                }
                return false;
            }
            return true;
        }

        
        /// <summary>
        /// 数据下载工具方法
        /// 下载数据
        /// </summary>
        /// <param name="urls">下载链接</param>
        /// <param name="curAccname">当前账户名</param>
        /// <param name="downDate">下载日期</param>
        /// <returns>若返回为true则下载成功，否则下载失败</returns>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds)
        {
            // Downloads the status report for the given plan ids as a zip, unpacks it and rewrites
            // urls into four fixed slots: 0 campaign, 1 adgroup, 2 keyword, 3 creative. A slot
            // stays null when no file matched, and files that fit no slot are deleted from disk.
            errMsg = string.Empty;
            AGAPI.AGAPI api = AGAPICache.GetAPIPro((int)SEnum.Shenma, curAccname.Trim(), ref errMsg);

            if (api == null)
                return false;

            // urls goes by ref here, and on Success the Svalue of the result is treated as the
            // path of the downloaded zip, logged and then unpacked.
            OperResult dresult = api.clService.GetAllStatusReportFile(ref urls, DateTime.Now, DateTime.Now, planIds, false);

            if (dresult.Code== AGSTATUS.Success)
            {
                string dpath = dresult.Svalue;

                CLLog.Info("zipPath=" + dpath);

                // Relative destination passed to UnZip; unlike the datapath field, it carries no
                // user data path.
                string dzippath = @"BatchData\local";
                List<string> arrFiles = CLFunction.UnZip(dpath, dzippath);

                // The download links are discarded and a new four-slot array is allocated, so
                // slots without a matching file are null for the caller.
                urls = new string[4];
                foreach (string f in arrFiles)
                {
                    if (f.EndsWith(".csv"))
                    {
                        // The whole lower-cased path, folder included, is tested, and the first
                        // test that hits wins. A file named Campaign_Adgroup.csv goes to slot 0,
                        // and a later file matching the same word overwrites the earlier slot
                        // value.
                        string k = f.ToLower();
                        if (k.Contains("campaign"))
                        {//计划
                            urls[0] = f;
                        }
                        else if (k.Contains("adgroup"))
                        {//单元
                            urls[1] = f;
                        }
                        else if (k.Contains("keyword"))
                        {//关键词
                            urls[2] = f;
                        }
                        else if (k.Contains("creative"))
                        {//创意
                            urls[3] = f;
                        }
                        else {
                            // CSV files of any other kind are removed, so only the routed files
                            // stay on disk.
                            File.Delete(f);
                        }
                    }
                    else
                    {
                        // Non-CSV entries from the archive are removed as well.
                        File.Delete(f);
                    }
                }
                // Returns true even when none of the four slots received a file.
                return true;
            }
            // Unlike the first overload, a failed result adds nothing to errMsg here.
            return false;
        }

        /// <summary>
        /// Returns an empty string for every input and touches neither errMsg nor the file system.
        /// </summary>
        public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg)
        {
            return "";
        }

        #endregion

        #region 数据入库

        /// <summary>
        /// 将计划数据缓存到内存中
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">当前账户名</param>
        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // createDBCommand runs before the existence check, so it runs even when the file is
            // missing.
            createDBCommand();
            if (!File.Exists(filepath)) 
                return;
            // The file is decoded as GB2312; a file in another encoding gives garbled text rather
            // than an exception.
            using (StreamReader sr = new StreamReader(filepath, System.Text.Encoding.GetEncoding("GB2312")))
            {
                int index = 0;
                string line = null;
                Dictionary<string, int> dic = null;
                List<OperateInfo> mlist = new List<OperateInfo>();
                while ((line = sr.ReadLine()) != null)
                {
                    // Rows are read with ReadLine, so a field containing a line break arrives as
                    // two separate lines and two separate rows.
                    string[] strs = NorraTor.Function.CLFunction.DevideCSVString(line);
                    if (index == 0)
                    {
                        //第一行数据
                        dic = GetHeaderMap(strs);
                        // Only the first line builds the column map. Header cells are not
                        // quote-trimmed, so a header written with surrounding quotes would not
                        // match keys such as campaignId looked up later.
                        index++;
                    }
                    else
                    { 
                        // Data cells lose their surrounding double quotes before conversion, so a
                        // cell "123" in quotes parses as 123.
                        strs = TrimDoubleQuotationMarks(strs);
                        mlist.Add(TransPlanData(curAccname, dic, strs));
                    }
                }//end while
                // With an empty or header-only file, nothing is written, and neither the download
                // info nor the account-name dictionary is touched.
                if (mlist.Count > 0)
                {
                    accDBCommand.UpdateDownLoadInfo(SE, curAccname);
                    //添加计划名称
                    AccTreeData.AddAccNameToDic(SE, curAccname);
                    // Plans are stored in a single call, unlike keyword and creative files, which
                    // are written in batches of 20000.
                    shenmaCommand.AddPlanToDB(mlist);
                }
            }
        }

        /// <summary>
        /// 将神马计划数据转换为系统类型数据
        /// </summary>
        /// <param name="accName">当前账户名</param>
        /// <param name="headerMap">数据头字典</param>
        /// <param name="data">神马计划数据</param>
        /// <returns></returns>
        private PlanInfo TransPlanData(string accName, Dictionary<string, int> headerMap, string[] data)
        {
            // Builds a plan from one row by looking up each field through headerMap; a missing
            // column gives the field's default instead of an error. Each lookup indexes the row by
            // the header position, so the row must have a cell at every mapped position it reads.
            PlanInfo plan = new PlanInfo();
            //增加字段
            plan.AccName = accName;
            plan.MediaID = (int)SEnum.Shenma;

            //ID
            long tmplongid = 0;
            // A missing or non-numeric id becomes 0, so a cell "abc" stores the plan with ID "0".
            if (!long.TryParse(headerMap.ContainsKey("campaignId") ? data[headerMap["campaignId"]] : string.Empty, out tmplongid))
            {
                tmplongid = 0;
            }
            plan.ID = tmplongid.ToString();
            //Name
            plan.Name = headerMap.ContainsKey("campaignName") ? data[headerMap["campaignName"]] : string.Empty;
            //Budget
            double dbudget = 0d;
            // Budget is round-tripped through double: "100.50" becomes "100.5", and a missing or
            // invalid value becomes "0".
            if (!double.TryParse(headerMap.ContainsKey("budget") ? data[headerMap["budget"]] : string.Empty, out dbudget))
            {
                dbudget = 0;
            }
            plan.Budget = dbudget.ToString();
            //Pause
            bool pause = true;
            // bool.TryParse accepts only true/false text in any case; values such as 1 or 0 fail,
            // and the plan is then treated as paused.
            if (!bool.TryParse(headerMap.ContainsKey("pause") ? data[headerMap["pause"]] : string.Empty, out pause))
            {
                pause = true;
            }
            plan.Pause = pause.ToString();


            // Words are counted with '|' as the separator, but only when the text contains "||".
            // For example, "a||b||c" splits into a, empty, b, empty, c, drops the empties and
            // counts 3. Without "||", the count is 0 for empty text and 1 otherwise, so "a|b"
            // counts as 1.
            string strNegative = headerMap.ContainsKey("negativeWords") ? data[headerMap["negativeWords"]] : string.Empty;
            string[] negativeStrs = null;
            if (strNegative.Contains("||"))
            {
                // Both array elements are the same '|', so the split happens at every single pipe,
                // and RemoveEmptyEntries drops the gaps between doubled pipes.
                negativeStrs = strNegative.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                plan.NegativeWordsCount = negativeStrs.Length;
            }
            else
            {
                if (strNegative == "")
                {
                    plan.NegativeWordsCount = 0;
                }
                else
                {
                    plan.NegativeWordsCount = 1;
                }
            }
            //NegativeWords
            plan.NegativeWords = strNegative;

            //ExactNegativeWords
            string strExactNegativeWords = headerMap.ContainsKey("exactNegativeWords") ? data[headerMap["exactNegativeWords"]] : string.Empty;
            // Exact negative words are counted by the same rule as the broad ones above.
            negativeStrs = null;
            if (strExactNegativeWords.Contains("||"))
            {
                negativeStrs = strExactNegativeWords.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                plan.ExactNegativeWordsCount = negativeStrs.Length;
            }
            else
            {
                if (strExactNegativeWords == "")
                {
                    plan.ExactNegativeWordsCount = 0;
                }
                else
                {
                    plan.ExactNegativeWordsCount = 1;
                }
            }
            plan.ExactNegativeWords = strExactNegativeWords;
            //RegionTarget
            plan.RegionTarget = headerMap.ContainsKey("regionTarget") ? data[headerMap["regionTarget"]].Trim() : string.Empty;
            //ExcludeIp
            plan.ExcludeIp = headerMap.ContainsKey("excludeIp") ? data[headerMap["excludeIp"]].Trim() : string.Empty;
            //Schedule
            plan.Schedule = headerMap.ContainsKey("schedule") ? data[headerMap["schedule"]].Trim() : string.Empty;
            //ShowProb
            int tmpprob = 1;
            // Int32.TryParse writes 0 to tmpprob when parsing fails, so a missing or invalid
            // showProb gives 0 rather than the initial 1.
            Int32.TryParse(headerMap.ContainsKey("showProb") ? data[headerMap["showProb"]].Trim() : string.Empty, out tmpprob);
            plan.ShowProb = tmpprob;
            //Status
            plan.Status = seService.GetPlanStatus(headerMap.ContainsKey("status") ? data[headerMap["status"]] : string.Empty);
            //Reject
            plan.NegativeReason = headerMap.ContainsKey("negativeReason") ? data[headerMap["negativeReason"]] : string.Empty;
            return plan;
        }

        /// <summary>
        /// 将单元数据缓存到内存中
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">当前账户名</param>
        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // As with plans, the command is prepared before the existence check, and the file is
            // decoded as GB2312 and mapped by its header line.
            createDBCommand();
            if (!File.Exists(filepath)) return;
            using (StreamReader sr = new StreamReader(filepath, System.Text.Encoding.GetEncoding("GB2312")))
            {
                int index = 0;
                string line = null;
                Dictionary<string, int> dic = null;
                List<OperateInfo> mlist = new List<OperateInfo>();
                while ((line = sr.ReadLine()) != null)
                {
                    string[] strs = NorraTor.Function.CLFunction.DevideCSVString(line);
                    if (index == 0)
                    {
                        //第一行数据
                        dic = GetHeaderMap(strs);
                        index++;
                    }
                    else
                    {
                        strs = TrimDoubleQuotationMarks(strs);
                        mlist.Add(TransUnitData(curAccname, dic, strs));
                    }
                }//end while
                // Units are written in one call, and only when at least one data row was read;
                // unlike plans, download info and the account dictionary are not updated here.
                if (mlist.Count > 0)
                    shenmaCommand.AddUnitToDB(mlist, 0);
            }
        }

        /// <summary>
        /// 将神马单元数据转换为系统类型数据
        /// </summary>
        /// <param name="accName">当前账户名</param>
        /// <param name="headerMap">数据头字典</param>
        /// <param name="data">神马单元数据</param>
        /// <returns></returns>
        private UnitInfo TransUnitData(string accName, Dictionary<string, int> headerMap, string[] data)
        {
            // Mirrors TransPlanData: PID comes from campaignId and ID from adgroupId, each "0"
            // when missing or not a whole number.
            UnitInfo unit = new UnitInfo();
            //增加字段
            unit.AccName = accName;
            unit.MediaID = (int)SEnum.Shenma;

            //PID
            long tmplongid = 0;
            if (!long.TryParse(headerMap.ContainsKey("campaignId") ? data[headerMap["campaignId"]] : string.Empty, out tmplongid))
            {
                tmplongid = 0;
            }
            unit.PID = tmplongid.ToString();
            //UID
            long tmpadgroupId = 0;
            if (!long.TryParse(headerMap.ContainsKey("adgroupId") ? data[headerMap["adgroupId"]] : string.Empty, out tmpadgroupId))
            {
                tmpadgroupId = 0;
            }
            unit.ID = tmpadgroupId.ToString();
            //Price
            double testPrice = 0d;
            // Max price is normalized through double the same way as plan budget, and becomes "0"
            // when absent or invalid.
            if (!double.TryParse(headerMap.ContainsKey("maxPrice") ? data[headerMap["maxPrice"]] : string.Empty, out testPrice))
            {
                testPrice = 0d;
            }
            unit.MaxPrice = testPrice.ToString();
            //Pause
            bool pause = true;
            if (!bool.TryParse(headerMap.ContainsKey("pause") ? data[headerMap["pause"]] : string.Empty, out pause))
            {
                pause = true;
            }
            unit.Pause = pause.ToString();
            //ADPlatformOS
            int adplatformOS = 1;
            // int.TryParse sets adplatformOS to 0 on failure, but the branch then resets it to 1,
            // so a missing or non-integer adPlatformOS gives 1.
            if (!int.TryParse(headerMap.ContainsKey("adPlatformOS") ? data[headerMap["adPlatformOS"]] : string.Empty, out adplatformOS))
            {
                adplatformOS = 1;
            }
            unit.ADPlatformOS = adplatformOS;
            //Name
            unit.Name = headerMap.ContainsKey("adgroupName") ? data[headerMap["adgroupName"]] : string.Empty;

            string strNegative = headerMap.ContainsKey("negativeWords") ? data[headerMap["negativeWords"]] : string.Empty;
            string[] negativeStrs = null;
            // Negative-word counts follow the plan rule: the text is split on pipes only when "||"
            // is present; otherwise the count is 0 for empty text and 1 for anything else.
            if (strNegative.Contains("||"))
            {
                negativeStrs = strNegative.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                unit.NegativeWordsCount = negativeStrs.Length;
            }
            else
            {
                if (strNegative == "")
                {
                    unit.NegativeWordsCount = 0;
                }
                else
                {
                    unit.NegativeWordsCount = 1;
                }
            }
            //NegativeWords
            unit.NegativeWords = strNegative;

            //ExactNegativeWords
            string strExactNegativeWords = headerMap.ContainsKey("exactNegativeWords") ? data[headerMap["exactNegativeWords"]] : string.Empty;
            negativeStrs = null;
            if (strExactNegativeWords.Contains("||"))
            {
                negativeStrs = strExactNegativeWords.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                unit.ExactNegativeWordsCount = negativeStrs.Length;
            }
            else
            {
                if (strExactNegativeWords == "")
                {
                    unit.ExactNegativeWordsCount = 0;
                }
                else
                {
                    unit.ExactNegativeWordsCount = 1;
                }
            }
            //ExactNegativeWords
            unit.ExactNegativeWords = strExactNegativeWords;
            //Status
            unit.Status = seService.GetUnitStatus(headerMap.ContainsKey("status") ? data[headerMap["status"]] : string.Empty);
            //Reject
            unit.NegativeReason = headerMap.ContainsKey("negativeReason") ? data[headerMap["negativeReason"]] : string.Empty;
            return unit;
        }

        /// <summary>
        /// 将关键词数据缓存到内存中
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">当前账户名</param>
        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // Keyword files are bound by LINQtoCSV instead of the hand parser: columns are matched
            // to Keyword properties by header name, and rows are read from the file while the loop
            // enumerates them.
            createDBCommand();
            if (!File.Exists(filepath))
            {
                return;
            }
            try
            {
                LINQtoCSV.CsvFileDescription inputFileDescription = new LINQtoCSV.CsvFileDescription
                {
                    SeparatorChar = ',',
                    FirstLineHasColumnNames = true
                };
                LINQtoCSV.CsvContext cc = new LINQtoCSV.CsvContext();
                IEnumerable<Keyword> keys = cc.Read<Keyword>(filepath, inputFileDescription);
                // An empty file yields no rows, so the loop adds nothing and no write happens.
                if (keys == null) return;
                List<OperateInfo> list = new List<OperateInfo>();
                foreach (Keyword key in keys)
                {
                    list.Add(TransKeywordData(curAccname, key));
                    // Rows are flushed every 20000 and a fresh list is started, so at most 20000
                    // converted rows are held at once; 45000 rows are written as 20000, 20000 and
                    // a final 5000.
                    if (list.Count == 20000)
                    {
                        shenmaCommand.AddKeywordToDB(list, 0);
                        list = new List<OperateInfo>();
                    }
                }
                if (list.Count > 0)
                    shenmaCommand.AddKeywordToDB(list, 0);
            }
            catch (Exception excep)
            {
                // Any read, bind or write error is logged and swallowed; batches flushed before
                // the error stay written, and the caller gets no signal.
                CLLog.Error(string.Format("KeywordDataToDataBase:{0} {1}", excep, excep.Message));
            }
        }

        /// <summary>
        /// Copies the bound keyword fields into a KeyWordInfo; ids and price stay as the strings
        /// read, while match type and status go through seService.
        /// </summary>
        private KeyWordInfo TransKeywordData(string accName, Keyword keyword)
        {
            KeyWordInfo key = new KeyWordInfo();
            key.AccName = accName;
            key.MediaID = SE; ;
            key.PID = keyword.campaignId;
            key.UID = keyword.adgroupId;
            key.ID = keyword.keywordId;
            key.Name = keyword.keyword;
            key.MatchType = seService.GetAGMatchType(keyword.matchType, -1);
            key.Price = keyword.price;
            key.MobileDestinationUrl = keyword.destinationUrl;
            // MobileDestinationUrl keeps the raw destination text, while MobileURL holds its
            // decoded form.
            key.MobileURL = NorraTor.Common.Function.DecodeURL(keyword.destinationUrl);
            // Convert.ToString(bool) gives "True" or "False", the same forms the plan and unit
            // converters store.
            key.Pause = Convert.ToString(keyword.pause);
            key.Quality = keyword.quality;
            key.Status = seService.GetKeywordStatus(keyword.status);
            key.NegativeReason = keyword.negativeReason;

            // Every downloaded keyword gets Temp set to "0".
            key.Temp = "0";
            return key;
        }

        /// <summary>
        /// 将创意数据缓存到内存中
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">当前账户名</param>
        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            // Same read-and-batch flow as keywords, written through AddCreativeToDB with the same
            // 20000-row limit and error logging.
            createDBCommand();
            if (!File.Exists(filepath))
            {
                return;
            }
            try
            {
                LINQtoCSV.CsvFileDescription inputFileDescription = new LINQtoCSV.CsvFileDescription
                {
                    SeparatorChar = ',',
                    FirstLineHasColumnNames = true
                };
                LINQtoCSV.CsvContext cc = new LINQtoCSV.CsvContext();
                IEnumerable<Creative> cs = cc.Read<Creative>(filepath, inputFileDescription);
                if (cs == null) return;
                List<OperateInfo> list = new List<OperateInfo>();
                foreach (Creative key in cs)
                {
                    list.Add(TransCreativeData(curAccname, key));
                    if (list.Count == 20000)
                    {
                        shenmaCommand.AddCreativeToDB(list, 0);
                        list = new List<OperateInfo>();
                    }
                }
                if (list.Count > 0)
                    shenmaCommand.AddCreativeToDB(list, 0);
            }
            catch (Exception excep)
            {
                CLLog.Error(string.Format("CreativeDataToDataBase:{0} {1}", excep, excep.Message));
            }
        }

        /// <summary>
        /// Title becomes Name and the single description fills Description1; the display and
        /// destination URLs are stored in the mobile fields.
        /// </summary>
        private CreativeInfo TransCreativeData(string accName,Creative creative)
        {
            CreativeInfo cre = new CreativeInfo();
            cre.AccName = accName;
            cre.MediaID = SE;
            cre.PID = creative.campaignId;
            cre.UID = creative.adgroupId;
            cre.ID = creative.creativeId;
            cre.Pause = Convert.ToString(creative.pause);
            cre.Name = creative.title;
            cre.Description1 = creative.description;
            cre.MobileDestinationUrl = creative.destinationUrl;
            cre.MobileDisplayUrl = creative.displayUrl;
            cre.Status = seService.GetCreativeStatus(creative.status);
            cre.NegativeReason = creative.negativeReason;
            return cre;
        }

        /// <summary>
        /// Same read-and-batch flow as keywords, for sublink rows written through
        /// AddSublinkInfoToDB.
        /// </summary>
        public void SublinkDataToDataBase(DateTime downDate, string accName, string filepath)
        {
            createDBCommand();
            if (!File.Exists(filepath))
            {
                return;
            }
            try
            {
                LINQtoCSV.CsvFileDescription inputFileDescription = new LINQtoCSV.CsvFileDescription
                {
                    SeparatorChar = ',',
                    FirstLineHasColumnNames = true
                };
                LINQtoCSV.CsvContext cc = new LINQtoCSV.CsvContext();
                IEnumerable<Sublink> sls = cc.Read<Sublink>(filepath, inputFileDescription);
                if (sls == null) return;
                List<OperateInfo> list = new List<OperateInfo>();
                foreach (Sublink key in sls)
                {
                    list.Add(TransSublinkData(accName, key));
                    if (list.Count == 20000)
                    {
                        shenmaCommand.AddSublinkInfoToDB(list, 0);
                        list = new List<OperateInfo>();
                    }
                }
                if (list.Count > 0)
                    shenmaCommand.AddSublinkInfoToDB(list, 0);
            }
            catch (Exception excep)
            {
                CLLog.Error(string.Format("SublinkDataToDataBase:{0} {1}", excep, excep.Message));
            }
        }

        /// <summary>
        /// Packs the four description/URL pairs of a row into a fixed four-element array, with
        /// index 0 holding description1 and destinationUrl1. Every slot is created even when its
        /// columns are empty.
        /// </summary>
        private IdeaSubLinkInfo TransSublinkData(string accName, Sublink sublink)
        {
            IdeaSubLinkInfo subLink = new IdeaSubLinkInfo();
            subLink.AccName = accName;
            subLink.MediaId = this.SE;
            subLink.PlanID = sublink.campaignId;
            subLink.UnitID = sublink.adgroupId;
            subLink.SublinkId = sublink.sublinkId;
            subLink.Sublinks = new SubLink[4];
            subLink.Sublinks[0] = new SubLink();
            subLink.Sublinks[0].Description = sublink.description1;
            subLink.Sublinks[0].DestinationUrl = sublink.destinationUrl1;
            subLink.Sublinks[1] = new SubLink();
            subLink.Sublinks[1].Description = sublink.description2;
            subLink.Sublinks[1].DestinationUrl = sublink.destinationUrl2;
            subLink.Sublinks[2] = new SubLink();
            subLink.Sublinks[2].Description = sublink.description3;
            subLink.Sublinks[2].DestinationUrl = sublink.destinationUrl3;
            subLink.Sublinks[3] = new SubLink();
            subLink.Sublinks[3].Description = sublink.description4;
            subLink.Sublinks[3].DestinationUrl = sublink.destinationUrl4;
            subLink.Pause = Convert.ToString(sublink.pause);
            subLink.Status = seService.GetSublinkStatus(sublink.status);
            subLink.NegativeReason = sublink.negativeReason;
            return subLink;
        }

        /// <summary>
        /// Same read-and-batch flow as keywords, for phone rows written through AddPhoneInfoToDB.
        /// </summary>
        public void IdeaPhoneDataToDataBase(DateTime downDate, string accName, string filepath)
        {
            createDBCommand();
            if (!File.Exists(filepath))
            {
                return;
            }
            try
            {
                LINQtoCSV.CsvFileDescription inputFileDescription = new LINQtoCSV.CsvFileDescription
                {
                    SeparatorChar = ',',
                    FirstLineHasColumnNames = true
                };
                LINQtoCSV.CsvContext cc = new LINQtoCSV.CsvContext();
                IEnumerable<Phone> phoneS = cc.Read<Phone>(filepath, inputFileDescription);
                if (phoneS == null) return;
                List<OperateInfo> list = new List<OperateInfo>();
                foreach (Phone key in phoneS)
                {
                    list.Add(TransPhoneData(accName, key));
                    if (list.Count == 20000)
                    {
                        shenmaCommand.AddPhoneInfoToDB(list, 0);
                        list = new List<OperateInfo>();
                    }
                }
                if (list.Count > 0)
                    shenmaCommand.AddPhoneInfoToDB(list, 0);
            }
            catch (Exception excep)
            {
                CLLog.Error(string.Format("IdeaPhoneDataToDataBase:{0} {1}", excep, excep.Message));
            }
        }


        /// <summary>
        /// 电话转换
        /// </summary>
        /// <param name="accName"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        private IdeaPhoneInfo TransPhoneData(string accName, Phone phone)
        {
            IdeaPhoneInfo phoneInfo = new IdeaPhoneInfo();
            phoneInfo.AccName = accName;
            phoneInfo.MediaId = SE;
            phoneInfo.PlanID = phone.campaignId;
            phoneInfo.UnitID = phone.adgroupId;
            phoneInfo.PhoneId = phone.phoneId;
            phoneInfo.PhoneNum = phone.phoneNum;
            phoneInfo.Pause = Convert.ToString(phone.pause);
            phoneInfo.Status = seService.GetPhoneStatus(phone.status);
            phoneInfo.NegativeReason = phone.negativeReason;
            return phoneInfo;
        }

        /// <summary>
        /// Android app rows follow the same read-and-batch flow through AddAndroidAppToDB; this
        /// method takes no date.
        /// </summary>
        public void AndroidAppToDataBase(string accName, string filepath)
        {
            createDBCommand();
            if (!File.Exists(filepath))
            {
                return;
            }
            try
            {
                LINQtoCSV.CsvFileDescription inputFileDescription = new LINQtoCSV.CsvFileDescription
                {
                    SeparatorChar = ',',
                    FirstLineHasColumnNames = true
                };
                LINQtoCSV.CsvContext cc = new LINQtoCSV.CsvContext();
                IEnumerable<AndroidApp> endpoints = cc.Read<AndroidApp>(filepath, inputFileDescription);
                if (endpoints == null) return;
                List<OperateInfo> list = new List<OperateInfo>();
                foreach (AndroidApp key in endpoints)
                {
                    list.Add(TransAndroidApp(accName, key));
                    if (list.Count == 20000)
                    {
                        shenmaCommand.AddAndroidAppToDB(list, 0);
                        list = new List<OperateInfo>();
                    }
                }
                if (list.Count > 0)
                    shenmaCommand.AddAndroidAppToDB(list, 0);
            }
            catch (Exception excep)
            {
                CLLog.Error(string.Format("AndroidAppToDataBase:{0} {1}", excep, excep.Message));
            }
        }

        /// <summary>
        /// iOS app rows follow the same read-and-batch flow through AddIosAppToDB.
        /// </summary>
        public void IosAppToDataBase(string accName, string filepath)
        {
            createDBCommand();
            if (!File.Exists(filepath))
            {
                return;
            }
            try
            {
                LINQtoCSV.CsvFileDescription inputFileDescription = new LINQtoCSV.CsvFileDescription
                {
                    SeparatorChar = ',',
                    FirstLineHasColumnNames = true
                };
                LINQtoCSV.CsvContext cc = new LINQtoCSV.CsvContext();
                IEnumerable<IosApp> apps = cc.Read<IosApp>(filepath, inputFileDescription);
                if (apps == null) return;
                List<OperateInfo> list = new List<OperateInfo>();
                foreach (IosApp key in apps)
                {
                    list.Add(TransIosApp(accName, key));
                    if (list.Count == 20000)
                    {
                        shenmaCommand.AddIosAppToDB(list, 0);
                        list = new List<OperateInfo>();
                    }
                }
                if (list.Count > 0)
                    shenmaCommand.AddIosAppToDB(list, 0);
            }
            catch (Exception excep)
            {
                CLLog.Error(string.Format("IosAppToDataBase:{0} {1}", excep, excep.Message));
            }
        }

        /// <summary>
        /// Builds an Android app entity and resolves its channel name by matching the row's
        /// download and detail addresses against the account's stored apps from AppController.
        /// </summary>
        private NorraTor.Entity.AndroidApp TransAndroidApp(string accName, AndroidApp androidApp)
        {
            NorraTor.Entity.AndroidApp app = new Entity.AndroidApp();
            app.AccName = accName;
            app.MediaId = SE;
            app.PlanID = androidApp.campaignId;
            app.UnitID = androidApp.adgroupId;
            app.AppId = androidApp.appId;

            string appName = androidApp.appName;
            string channelName = null;
            // The channel lookup runs only when both addresses are present; otherwise channelName
            // stays null.
            if (!string.IsNullOrEmpty(androidApp.downloadAddrAndroid) && !string.IsNullOrEmpty(androidApp.detailAddrAndroid))
            {
                // Only the first stored app whose name equals the row's appName is searched; the
                // outer break stops there even if none of its channel packages match.
                List<SEAPICommons.common.Entity.AndroidApp> apps = AppController.GetAndroidApps(accName);
                foreach (SEAPICommons.common.Entity.AndroidApp app1 in apps)
                {
                    if (app1.AppName == appName)
                    {
                        foreach (SEAPICommons.common.Entity.ChannelPackage channelPackage in app1.ChannelPackages)
                        {
                            // A package matches only when both its download URL and its detail
                            // address equal the row's values, compared as exact strings.
                            if (channelPackage.ChannelDownUrl == androidApp.downloadAddrAndroid && channelPackage.ChannelDetail == androidApp.detailAddrAndroid)
                            {
                                channelName = channelPackage.ChannelName;
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            // Name and channel are set together or not at all: if either is null or empty, both
            // fields become null, so an app with no matching channel is stored without its name.
            app.AndroidAppName = (string.IsNullOrEmpty(appName) || string.IsNullOrEmpty(channelName)) ? null : appName;
            app.AndroidChannelName = (string.IsNullOrEmpty(appName) || string.IsNullOrEmpty(channelName)) ? null : channelName;
            app.Pause = Convert.ToString(androidApp.pause);
            app.Status = seService.GetAppStatus(androidApp.status);
            app.NegativeReason = androidApp.negativeReason;
            return app;
        }

        /// <summary>
        /// iOS rows carry no channel data, so only ids, pause flag, status and reason are copied;
        /// status uses the same GetAppStatus mapping as Android.
        /// </summary>
        private NorraTor.Entity.IosApp TransIosApp(string accName, IosApp app)
        {
            NorraTor.Entity.IosApp iosapp = new Entity.IosApp();
            iosapp.AccName = accName;
            iosapp.MediaId = SE;
            iosapp.PlanID = app.campaignId;
            iosapp.UnitID = app.adgroupId;
            iosapp.AppId = app.appId;
            iosapp.Pause = Convert.ToString(app.pause);
            iosapp.Status = seService.GetAppStatus(app.status);
            iosapp.NegativeReason = app.negativeReason;
            return iosapp;
        }           

        #endregion

        #region 其他工具方法

        /// <summary>
        /// 获取数据对应含义头
        /// </summary>
        /// <param name="headers"></param>
        /// <returns></returns>
        private Dictionary<string, int> GetHeaderMap(string[] headers)
        {
            // Returns null rather than an empty map for a null or zero-length header row.
            if (headers == null || headers.Length == 0)
                return null;
            Dictionary<string, int> headerMap = new Dictionary<string, int>();
            for (int i = 0; i < headers.Length; i++)
            {
                // Duplicate column names keep their first position: headers a, b, a map a to 0 and
                // b to 1.
                if (!headerMap.ContainsKey(headers[i]))
                {
                    headerMap.Add(headers[i], i);
                }
            }
            return headerMap;
        }

        /// <summary>
        /// 去掉两边双引号
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string[] TrimDoubleQuotationMarks(string[] data)
        { 
            // Works in place on the given array and returns the same instance; null and empty
            // cells are left as they are.
            if(data != null)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (!string.IsNullOrEmpty(data[i]))
                    {
                        // Trim removes every leading and trailing quote, not just one pair, so a
                        // cell wrapped in two quotes on each side becomes bare text, while inner
                        // quotes stay.
                        data[i] = data[i].Trim('"');
                    }
                }
            }
            return data;
        }

        #endregion



        /// <summary>
        /// Fetches the live account summary through the cached API object and writes it to the
        /// account record. Any exception along the way, including one from a null api, is logged
        /// and the update is skipped.
        /// </summary>
        public void AccountDataToDataBase(string accname)
        {
            try
            {
                string error = null;
                AGAPI.AGAPI api = AGAPICache.GetAPIPro(SE, accname.Trim(), ref error);
                SEAPICommons.common.SEAccountInfo info = api.GetAccountInfo();
                Accountinfo account = NorraTor.Common.Function.GetAccountInfo(info, SE);
                // Balance is increased by the PC and mobile balances: 100 plus 20 plus 5 gives
                // 125.
                account.Balance += account.PcBalance + account.MobileBalance;
                // Id, name and media id are assigned after conversion, so these values replace
                // whatever GetAccountInfo filled in.
                account.Accid = AGAPICache.GetAccID(SE, accname);
                account.Accname = accname;
                account.MediaId = SE;
                // The command is prepared only once the API data is in hand, right before
                // UpdateAccount uses the base accDBCommand.
                createDBCommand();
                accDBCommand.UpdateAccount(account);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
    }

    /// <summary>
    /// 神马关键词
    /// </summary>
    class Keyword
    {
        /// <summary>
        /// 计划ID
        /// </summary>
        public string campaignId { get; set; }
        /// <summary>
        /// 计划名称
        /// </summary>
        public string campaignName { get; set; }
        /// <summary>
        /// 单元ID
        /// </summary>
        public string adgroupId { get; set; }
        /// <summary>
        /// 单元名称
        /// </summary>
        public string adgroupName { get; set; }
        /// <summary>
        /// 关键词ID
        /// </summary>
        public string keywordId { get; set; }
        /// <summary>
        /// 关键词内容
        /// </summary>
        public string keyword { get; set; }
        /// <summary>
        /// 移动出价
        /// </summary>
        public string price { get; set; }
        /// <summary>
        /// 关键词物料
        /// </summary>
        public string destinationUrl { get; set; }
        /// <summary>
        /// 匹配模式
        /// </summary>
        public int matchType { get; set; }
        /// <summary>
        /// 是否暂停
        /// </summary>
        public bool pause { get; set; }
        /// <summary>
        /// 关键词状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 质量
        /// </summary>
        public string quality { get; set; }
        /// <summary>
        /// 审核拒绝原因
        /// </summary>
        public string negativeReason { get; set; }
    }
}

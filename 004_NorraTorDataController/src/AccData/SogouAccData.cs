/*
 * Imports a search engine account's structure into the local database for media id 3. The cached
 * API client for the account requests report files, and the plan, unit, keyword and creative CSV
 * reports are read into OperateInfo lists and written through accDBCommand. The download and the
 * import steps must get the same downDate, account name and folder, because each step rebuilds the
 * report file name from the account, a level label and downDate formatted as yyyyMMddHHmmss. Each
 * import returns without writing if its file is absent. Keywords and creatives are flushed in
 * batches of 20000 rows, while plans and units are written in one call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using NorraTor.Common;
using NorraTor.Entity;
using SEAPICommons.API;
using SEAPICommons.common;
using System.IO;
using AGAPI = NorraTor.RENTETIX; // callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

namespace NorraTor.DataController.AccData
{
    #region 搜狗账户数据操作交互数据unit
    /// <summary>
    /// 搜狗账户数据操作交互数据unit
    /// </summary>
    class SogouAccData : BaseAccData, NorraTor.Interface.IAccountTreeData
    {
        #region 定义变量
        /// <summary>
        /// Created in the constructor and used by the keyword and creative imports to map raw match
        /// type and status values to the application's own values.
        /// </summary>
        private SEAPICommons.API.sogou.SogouAPIInfoService seService = null;
        /// <summary>
        /// Written by the SE setter; the SE getter does not read it.
        /// </summary>
        private int se = -1;
        #endregion
        #region 构构函数
        /// <summary>
        /// 构构函数
        /// </summary>
        public SogouAccData()
        {
            // Every instance gets its own service object, so seService is never null when the
            // import methods run.
            seService = new SEAPICommons.API.sogou.SogouAPIInfoService();
        }
        #endregion
        #region 确定是是哪哪哪一个搜索引擎
        /// <summary>
        /// 确定是是哪哪哪一个搜索引擎
        /// </summary>
        public int SE { get { return 3; } set { se = value; } }
        #endregion
        #region 获取账账户报表数据下载链接 - 在下载引擎账账户数据之前需要获 取
        /// <summary> 
        /// 获取账账户报表数据下载链接 - 在下载引擎账账户数据之前需要获 取
        /// </summary>
        /// <param name="urls">返还下载链接数组</param>
        /// <param name="downDate">开始日期</param>
        /// <returns></returns>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate)
        {
            // Cleared first, so on failure errMsg holds either what the cache lookup reported or
            // the failure messages joined below, each ending in CRLF.
            errMsg = string.Empty;
            // The account name is trimmed before the lookup, so " acc " and "acc" resolve to the
            // same cached client; a null result ends the call with false.
            NorraTor.RENTETIX.AGAPI apiClone = AGAPI.AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (apiClone == null)
                return false;
            // The report is requested with the current time as both ends of the range; downDate
            // does not affect the request. On success urls is filled by the client through ref.
            OperResult oper = apiClone.clService.GetAllStatusReportFile(ref urls, System.DateTime.Now, System.DateTime.Now,false);
            // Any non-zero Code counts as failure, even when FailureCollection is empty; errMsg
            // then stays as the lookup left it.
            if (oper.Code != 0)
            {
                if (oper.FailureCollection.Count > 0)
                {
                    foreach (SEAPICommons.common.Entity.OperFailure item in oper.FailureCollection)
                    {
                        errMsg += item.FailureMessage + "\r\n";
                    }
                }
                return false;
            }
            return true;
        }
        /// <summary> 
        /// 获取账账户报表数据下载链接 - 在下载引擎账账户数据之前需要获 取
        /// </summary>
        /// <param name="urls">返还下载链接数组</param>
        /// <param name="downDate">开始日期</param>
        /// <returns></returns>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds)
        {
            // Same flow as the overload above, except that planIds is passed on to the client to
            // limit the report to those plans.
            errMsg = string.Empty;
            NorraTor.RENTETIX.AGAPI apiClone = AGAPI.AGAPICache.GetAPIPro(SE, curAccname.Trim(), ref errMsg);
            if (apiClone == null)
                return false;
            OperResult oper = apiClone.clService.GetAllStatusReportFile(ref urls, System.DateTime.Now, System.DateTime.Now, planIds,false);
            if (oper.Code != 0)
            {
                if (oper.FailureCollection.Count > 0)
                {
                    foreach (SEAPICommons.common.Entity.OperFailure item in oper.FailureCollection)
                    {
                        errMsg += item.FailureMessage + "\r\n";
                    }
                }
                return false;
            }
            return true;
        }
        #endregion

        #region 根据报表打包zip下载报表数据到本地硬盘
        /// <summary>
        /// Returns "1" on success and "-1" on failure instead of a bool. errMsg is appended to and
        /// not cleared, so text from an earlier call stays at its start.
        /// </summary>
        public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg)
        {
            // The same timestamp format is used by the import methods, so a report saved here is
            // found later only when they are given the same downDate.
            string pdate = downDate.ToString("yyyyMMddHHmmss");
            // Slot 0 is the zip path and slots 1 to 4 are the plan, unit, keyword and creative
            // report paths, in that order. For account "acc", folder "D:\r" and 2024-01-02
            // 03:04:05 the stamp is "20240102030405".
            string[] urls = new string[] {
                    filepath+ "\\" + "download.zip",//计划报表zip下载文件名称 
                    filepath + "\\" + NorraTor.Common.Function.GetReportFileName(curAccname,"计划", pdate),//计划报表文件存放路径
                    filepath + "\\" + NorraTor.Common.Function.GetReportFileName(curAccname,"单元", pdate),//单元报表文件存放路径
                    filepath + "\\" + NorraTor.Common.Function.GetReportFileName(curAccname,"关键词", pdate),//关键词报表文件存放路径
                    filepath + "\\" + NorraTor.Common.Function.GetReportFileName(curAccname,"创意", pdate),//创意报表文件存放路径
            };
            // This overload takes the untrimmed account name and no errMsg, unlike the ref-urls
            // overloads.
            NorraTor.RENTETIX.AGAPI apiClone = AGAPI.AGAPICache.GetAPIPro(SE, curAccname);

            // This client overload receives the target paths instead of filling a ref array.
            OperResult oper = apiClone.clService.GetAllStatusReportFile(urls, System.DateTime.Now, System.DateTime.Now);
            if (oper.Code != 0)
            {
                if (oper.FailureCollection.Count > 0)
                {
                    foreach (SEAPICommons.common.Entity.OperFailure item in oper.FailureCollection)
                    {
                        errMsg += item.FailureMessage + "\r\n";
                    }
                }
                return "-1";
            }
            return "1";
        }
        #endregion

        #region 读取计划下载报表并统计出否定关键词信息
        /// <summary>
        /// 读取计划下载报表并统计出否定关键词信息
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">账账户名称</param>
        /// <param name="filepath">存放报报表凿径</param>
        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            //连接驱动器的客户端
            createDBCommand();
            // Stays -1 if the header has no matching column, and reading ps[-1] on the first data
            // row then throws IndexOutOfRangeException.
            int negativeWordsIndex = -1;
            int exactNegativeWordsIndex = -1;
            string noneW = string.Empty;
            string exactNoneW = string.Empty;
            string[] noneWValue = null;
            string date = downDate.ToString("yyyyMMddHHmmss");
            string planFile = NorraTor.Common.Function.GetReportFileName(curAccname,"计划", date);
            // A missing plan file ends the import silently, so neither download info nor plan rows
            // are written.
            if (!File.Exists(filepath+"\\"+planFile)) return;
            // Reports are read as GB2312 text, one CSV row per line.
            using (StreamReader sr = new StreamReader(filepath + "\\" + planFile, Encoding.GetEncoding("GB2312")))
            {
                string data = string.Empty;
                int j = 0;

                List<OperateInfo> planlist = new List<OperateInfo>();
                Dictionary<string, int> headerIndexMap = null;
                // The first line is the header: it fixes the negative-word column positions and
                // the name-to-index map that every later row is read through.
                while ((data = sr.ReadLine()) != null)
                {
                    // Plain comma split with no quote handling, so a comma inside a field shifts
                    // every later column of that row.
                    string[] ps = data.Split(',');
                    if (j == 0)
                    {
                        getNegativeIndex_plan(ref negativeWordsIndex, ref exactNegativeWordsIndex, ps);
                        headerIndexMap = GetHeaderIndexMap(data);
                        j++;
                    }
                    else
                    {
                        // Rows with 11 or fewer fields are skipped. Longer rows are still read
                        // through headerIndexMap, which throws KeyNotFoundException if a required
                        // header name is absent.
                        if (ps.Length <= 11)
                            continue;
                        noneWValue = null;
                        long pid = 0;
                        // Unparsable values fall back to defaults: id 0, budget 0.0, and paused
                        // true.
                        if (!long.TryParse(ps[headerIndexMap["推广计划ID"]], out pid))
                            pid = 0;
                        string name = ps[headerIndexMap["推广计划名称"]];
                        double budget = 0.0;
                        if (!double.TryParse(ps[headerIndexMap["推广计划每日预算"]], out budget))
                            budget = 0.0;                                              
                        bool pause = true;
                        if (!bool.TryParse(ps[headerIndexMap["暂停/启用推广计划"]], out pause))
                            pause = true;
                        double priceRatio = -1.00;
                        // double.TryParse writes 0 on failure, so an unparsable ratio is stored as
                        // 0, not as the initial -1.00.
                        double.TryParse(ps[headerIndexMap["移动出价比例"]], out priceRatio);

                        PlanInfo p = new PlanInfo();
                        p.AccName = curAccname;
                        p.MediaID = SE;
                        p.ID = pid.ToString();
                        p.Name = name;
                        p.Budget = budget.ToString();
                        p.Pause = pause.ToString();
                        p.PriceRatio = priceRatio;
                        p.RegionTarget = ps[headerIndexMap["投放地区代码"]];
                        p.Schedule = ps[headerIndexMap["推广暂停时段"]];

                        // A value with "||" is counted by splitting on '|' and dropping empty
                        // pieces: "a||b||c" gives 3. Without "||" an empty value counts 0 and
                        // anything else counts 1, so "a|b" counts 1. The raw text is stored
                        // unchanged either way.
                        noneW = ps[negativeWordsIndex];
                        if (noneW.Contains("||"))
                        {
                            noneWValue = noneW.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            p.NegativeWordsCount = noneWValue.Length;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(noneW))
                            {
                                p.NegativeWordsCount = 0;
                            }
                            else
                            {
                                p.NegativeWordsCount = 1;
                            }
                        }
                        p.NegativeWords = noneW;

                        noneWValue = null;
                        // The exact negative words are counted by the same rule as the plain
                        // negative words above.
                        exactNoneW = ps[exactNegativeWordsIndex];
                        if (exactNoneW.Contains("||"))
                        {
                            noneWValue = exactNoneW.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            p.ExactNegativeWordsCount = noneWValue.Length;
                        }
                        else 
                        {
                            if (string.IsNullOrEmpty(exactNoneW))
                            {
                                p.ExactNegativeWordsCount = 0;
                            }
                            else
                            {
                                p.ExactNegativeWordsCount = 1;
                            }
                        }
                        p.ExactNegativeWords = exactNoneW;

                        planlist.Add(p);
                    }
                }

                // The download record and the account tree entry are updated only when at least
                // one plan row was read, so an empty report does not mark the account as
                // downloaded.
                if (planlist.Count > 0)
                {
                    accDBCommand.UpdateDownLoadInfo(this.SE, curAccname);
                    AccTreeData.AddAccNameToDic(this.SE, curAccname);
                }

                // Called even with an empty list, so what happens then depends on AddPlanToDB.
                accDBCommand.AddPlanToDB(planlist);

                planlist = null;
                // Dropping the list and forcing a collection releases the parsed rows before the
                // next report is read.
                GC.Collect();
            }
        }
        /// <summary>
        /// 获取报表头列与列范围的索引映射关系
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private Dictionary<string, int> GetHeaderIndexMap(string str)
        {
            // Maps each header name to its position; returns an empty map for null input.
            Dictionary<string, int> headerIndexMap = new Dictionary<string, int>();
            if (str != null)
            {
                // Empty header cells are dropped, so a recorded index counts only non-empty names.
                // It matches the plain-split row positions only when no empty header cell comes
                // before it.
                string[] headLine = str.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (headLine != null)
                {
                    int count = headLine.Length;
                    for (int i = 0; i < count; i++)
                    {
                        string head = headLine[i];
                        // On duplicate names the first occurrence keeps its index.
                        if (!headerIndexMap.ContainsKey(head))
                        {
                            headerIndexMap.Add(head, i);
                        }
                    }
                }
            }
            return headerIndexMap;
        }

        #endregion

        #region 读取单元下载报表并统计出否定关键词信息
        /// <summary>
        /// 读取单元下载报表并统计出否定关键词信息
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">账账户名称</param>
        /// <param name="filepath">存放报报表凿径</param>
        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            //连接驱动器的客户端
            createDBCommand();
            // As in the plan import, an index left at -1 makes the first data row throw when the
            // negative-word column is read.
            int negativeWordsIndex = -1;
            int exactNegativeWordsIndex = -1;
            string noneW = string.Empty;
            string exactNoneW = string.Empty;
            string[] noneWValue = null;
            string date = downDate.ToString("yyyyMMddHHmmss");
            string unitFile = NorraTor.Common.Function.GetReportFileName(curAccname, "单元", date);
            // A missing unit file ends the import with nothing written.
            if (!File.Exists(filepath + "\\" + unitFile)) return;
            using (StreamReader sr = new StreamReader(filepath + "\\" + unitFile, Encoding.GetEncoding("GB2312")))
            {
                string data = string.Empty;
                int j = 0;
                List<OperateInfo> unitlist = new List<OperateInfo>();
                while ((data = sr.ReadLine()) != null)
                {
                    string[] ps = data.Split(',');
                    if (j == 0)
                    {
                        // The unit header is used only to locate the two negative-word columns.
                        // The other fields are read by fixed position.
                        getNegativeIndex_unit(ref negativeWordsIndex, ref exactNegativeWordsIndex, ps);
                        j++;
                    }
                    else
                    {
                        // Rows with 6 or fewer fields are skipped; the fields read are 0 plan id,
                        // 1 unit id, 2 name, 3 max price and 6 paused.
                        if (ps.Length <= 6)
                            continue;
                        noneWValue = null;
                        long pid = 0;
                        // Failed parses give plan and unit id 0, max price 0.0 and paused true.
                        if (!long.TryParse(ps[0], out pid))
                            pid = 0;
                        long uid = 0;
                        if (!long.TryParse(ps[1], out uid))
                            uid = 0;
                        string name = ps[2];
                        double maxPrice = 0.0;
                        if (!double.TryParse(ps[3], out maxPrice))
                            maxPrice = 0.0;

                        bool pause = true;
                        if (!bool.TryParse(ps[6], out pause))
                            pause = true;

                        UnitInfo p = new UnitInfo();
                        p.AccName = curAccname;
                        p.MediaID = SE;
                        p.PID = pid.ToString();
                        p.ID = uid.ToString();
                        p.Name = name;
                        p.MaxPrice = maxPrice.ToString();
                        p.Pause = pause.ToString();

                        // Negative-word counting follows the plan import rule: "x||y" counts 2,
                        // "x" counts 1, and "" counts 0.
                        noneW = ps[negativeWordsIndex];
                        if (noneW.Contains("||"))
                        {
                            noneWValue = noneW.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            p.NegativeWordsCount = noneWValue.Length;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(noneW))
                            {
                                p.NegativeWordsCount = 0;
                            }
                            else
                            {
                                p.NegativeWordsCount = 1;
                            }
                        }
                        p.NegativeWords = noneW;

                        noneWValue = null;
                        exactNoneW = ps[exactNegativeWordsIndex];
                        if (exactNoneW.Contains("||"))
                        {
                            noneWValue = exactNoneW.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            p.ExactNegativeWordsCount = noneWValue.Length;
                        }
                        else 
                        {
                            if (string.IsNullOrEmpty(exactNoneW))
                            {
                                p.ExactNegativeWordsCount = 0;
                            }
                            else
                            {
                                p.ExactNegativeWordsCount = 1;
                            }
                        }
                        p.ExactNegativeWords = exactNoneW;

                        unitlist.Add(p);
                    }
                }
                // All unit rows go in one call, with no batching and no check for an empty list.
                accDBCommand.AddUnitToDB(unitlist, 0);

                unitlist = null;
                GC.Collect();
            }
        }
        #endregion

        #region 根据报表打包zip下载关键词数据到本地硬盘
        /// <summary>
        /// 根据报表打包zip下载关键词数据到本地硬盘
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">下载账账户名称</param>
        /// <param name="filepath">账账户报表数据硬盘存放路径</param>
        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            //连接驱动器的客户端
            createDBCommand();
            // The file name is rebuilt from downDate, so it must match the timestamp used when the
            // reports were saved.
            string date = downDate.ToString("yyyyMMddHHmmss");
            string keywordFile = NorraTor.Common.Function.GetReportFileName(curAccname, "关键词", date);
            if (!File.Exists(filepath + "\\" + keywordFile)) return;
            using (StreamReader sr = new StreamReader(filepath + "\\" + keywordFile, Encoding.GetEncoding("GB2312")))
            {
                string data = string.Empty;
                int i = 0;
                int j = 0;
                List<OperateInfo> keywordlist = new List<OperateInfo>();

                while ((data = sr.ReadLine()) != null)
                {
                    // The first line is taken as the header and skipped; keyword columns are read
                    // by fixed position.
                    if (i == 0) { i++; continue; }
                    string[] ps = data.Split(',');
                    // Rows with 9 or fewer fields are skipped. Columns 0 to 9 are always read,
                    // while 10 and 14 are read only when present.
                    if (ps.Length <= 9)
                        continue;
                    long pid = 0;
                    if (!long.TryParse(ps[0], out pid))
                        pid = 0;
                    long uid = 0;
                    if (!long.TryParse(ps[1], out uid))
                        uid = 0;
                    long kid = 0;
                    if (!long.TryParse(ps[2], out kid))
                        kid = 0;
                    string name = ps[3];

                    // sWordType is never reassigned, so the mapper always receives -1 for it.
                    int sMatchType = -1;//"搜搜全匹配20130903
                    int sWordType = -1;//"搜索全匹配20130903
                    // If column 7 does not parse, TryParse sets sMatchType to 0, not -1.
                    int.TryParse(ps[7], out sMatchType);//"搜搜全匹配20130903
                    string matchType = seService.GetAGMatchType(sMatchType, sWordType);//"搜搜全匹配20130903
                    double price = 0.0;
                    if (!double.TryParse(ps[4], out price))
                        price = 0.0;
                    string url = ps[5];
                    // URL keeps the raw text and RealURL its decoded form. The mobile pair is
                    // stored the other way round: MobileURL is decoded and MobileDestinationUrl is
                    // raw.
                    string realurl = NorraTor.Common.Function.DecodeURL(url);
                    string murl = ps[6];
                    string mdUrl = NorraTor.Common.Function.DecodeURL(murl);
                    bool pause = true;
                    if (!bool.TryParse(ps[8], out pause))
                        pause = true;
                    float f_quality = 0;
                    if (ps.Length > 10)
                        float.TryParse(ps[10], out f_quality);
                    // The cast truncates, so a quality of 3.7 is stored as "3".
                    int quality = (int)f_quality;
                    //20150713 增加无线质量度
                    float f_mquality = 0;
                    // Mobile quality comes from column 14 only on rows with at least 15 fields,
                    // otherwise it stays 0.
                    if (ps.Length > 14)
                        float.TryParse(ps[14], out f_mquality);
                    KeyWordInfo k = new KeyWordInfo();
                    k.AccName = curAccname;
                    k.MediaID = SE;
                    k.PID = pid.ToString();
                    k.UID = uid.ToString();
                    k.ID = kid.ToString();
                    k.Name = name;
                    k.MatchType = matchType ;//"搜搜全匹配20130903
                    k.Price = price.ToString();
                    k.URL = url;
                    k.RealURL = realurl;
                    k.MobileURL = mdUrl;
                    k.MobileDestinationUrl = murl;
                    k.Pause = pause.ToString();
                    k.Quality = quality.ToString();
                    // Convert.ToInt32 rounds instead of truncating: 3.7 gives 4, and 2.5 gives 2
                    // under banker's rounding, unlike the desktop quality above.
                    k.Mobilequality = Convert.ToInt32(f_mquality);
                    k.Status = seService.GetKeywordStatus(ps[9]);
                    // Column 11 is stored as text when present, otherwise "0".
                    k.Temp = ps.Length > 11 ? ps[11] : "0";

                    keywordlist.Add(k);
                    j++;
                    // Every 20000 rows the batch is written and a fresh list started, which caps
                    // how many parsed rows stay in memory. 45000 rows give writes of 20000, 20000
                    // and then 5000 after the loop.
                    if (j == 20000)
                    {
                        accDBCommand.AddKeywordToDB(keywordlist, 0);
                        j = 0;
                        keywordlist = null;
                        GC.Collect();
                        keywordlist = new List<OperateInfo>();
                        GC.Collect();
                    }
                }
                // Writes the remainder of fewer than 20000 rows. Nothing is written when the row
                // count is an exact multiple or zero.
                if (keywordlist.Count > 0)
                {
                    accDBCommand.AddKeywordToDB(keywordlist, 0);

                    keywordlist = null;
                    GC.Collect();
                    keywordlist = new List<OperateInfo>();
                    GC.Collect();
                }
            }
        }
        #endregion

        #region 读取创意下载报表数据到数据库
        /// <summary>
        /// 读取创意下载报表数据到数据库
        /// </summary>
        /// <param name="downDate">下载日期</param>
        /// <param name="curAccname">下载账账户名称</param>
        /// <param name="filepath">账账户报表数据硬盘存放路径</param>
        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            //连接驱动器的客户端
            createDBCommand();
            string date = downDate.ToString("yyyyMMddHHmmss");
            string creativeFile = NorraTor.Common.Function.GetReportFileName(curAccname, "创意", date);
            // A missing creative file ends the import with nothing written.
            if (!File.Exists(filepath + "\\" + creativeFile)) return;
            using (StreamReader sr = new StreamReader(filepath + "\\" + creativeFile, Encoding.GetEncoding("GB2312")))
            {
                string data = string.Empty;
                int i = 0;
                int j = 0;
                List<OperateInfo> creativelist = new List<OperateInfo>();

                while ((data = sr.ReadLine()) != null)
                {
                    // The header line is skipped and the columns are read by fixed position.
                    if (i == 0) { i++; continue; }
                    // Unlike the other reports, creative rows are split with
                    // CLFunction.DevideCSVString rather than a plain comma split.
                    string[] ps = NorraTor.Function.CLFunction.DevideCSVString(data);
                    // Rows with 10 or fewer fields are skipped. Column 3 is not read; columns 4 to
                    // 10 give the name, the two descriptions and four URLs.
                    if (ps.Length <= 10)
                        continue;
                    long pid = 0;
                    if (!long.TryParse(ps[0], out pid))
                        pid = 0;
                    long uid = 0;
                    if (!long.TryParse(ps[1], out uid))
                        uid = 0;
                    long kid = 0;
                    if (!long.TryParse(ps[2], out kid))
                        kid = 0;
                    string name = ps[4];
                    string desc1 = ps[5];
                    string desc2 = ps[6];
                    string url = ps[7];
                    string murl = ps[8];
                    string mdUrl = ps[9];
                    string mUrl = ps[10];
                    bool pause = true;
                    // Column 11 is read only if present; when it is absent or does not parse, the
                    // creative counts as paused.
                    if (ps.Length <= 11 || !bool.TryParse(ps[11], out pause))
                        pause = true;
                    // An absent column 12 is passed to the status mapper as an empty string.
                    string status = seService.GetCreativeStatus(ps.Length > 12 ? ps[12] : string.Empty);
                    CreativeInfo c = new CreativeInfo();
                    c.AccName = curAccname;
                    c.MediaID = this.SE;
                    c.PID = pid.ToString();
                    c.UID = uid.ToString();
                    c.ID = kid.ToString();
                    // Straight and curly opening double quotes are trimmed from both ends of the
                    // name and both descriptions.
                    c.Name = name.Trim('\"', '“');
                    c.Description1 = desc1.Trim('\"', '“');
                    c.Description2 = desc2.Trim('\"', '“');
                    c.DestinationUrl = url;
                    c.DisplayUrl = murl;
                    c.MobileDestinationUrl = mdUrl;
                    c.MobileDisplayUrl = mUrl;
                    c.Pause = pause.ToString();
                    c.Status = status;
                    creativelist.Add(c);
                    j++;
                    // Same 20000-row batching as the keyword import.
                    if (j == 20000)
                    {
                        accDBCommand.AddCreativeToDB(creativelist, 0);
                        j = 0;
                        creativelist = null;
                        GC.Collect();
                        creativelist = new List<OperateInfo>();
                        GC.Collect();
                    }
                }
                // Flushes the final partial batch, if any.
                if (creativelist.Count > 0)
                {
                    accDBCommand.AddCreativeToDB(creativelist, 0);

                    creativelist = null;
                    GC.Collect();
                    creativelist = new List<OperateInfo>();
                    GC.Collect();
                }
            }
        }
        #endregion

        #region 不需要实现的方法
        /// <summary>
        /// Implements the interface with no effect; no sublink data is imported for this engine.
        /// </summary>
        public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 获取否定关键词的索引
        /// </summary>
        /// <param name="negativeWords">否定关键词索引值</param>
        /// <param name="exactNegativeWords">精确否定关键词索引值</param>
        /// <param name="data">csv的第一行数据</param>
        private void getNegativeIndex_plan(ref int negativeWords, ref int exactNegativeWords, string[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                // ToLower leaves these Chinese headers unchanged, so the match is effectively
                // exact. If a name repeats, the last matching column wins.
                if ("否定关键词列表" == data[i].ToLower())
                    negativeWords = i;
                else if ("精确否定关键词列表" == data[i].ToLower())
                    exactNegativeWords = i;
            }
        }

        /// <summary>
        /// Same search as the plan version, but with the unit report's own header names for the two
        /// negative-word columns.
        /// </summary>
        private void getNegativeIndex_unit(ref int negativeWords, ref int exactNegativeWords, string[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if ("推广组否定关键词" == data[i].ToLower())
                    negativeWords = i;
                else if ("推广组精确否定关键词" == data[i].ToLower())
                    exactNegativeWords = i;
            }
        }

        /// <summary>
        /// 更新账户的表格数据
        /// <param name="accname">账户名</param>
        /// </summary>
        public void AccountDataToDataBase(string accname)
        {
            // Any exception, including one raised when the lookup returns no client, is logged and
            // swallowed, so callers never see a failure.
            try
            {
                string errMsg = null;
                // Uses the literal media id 3, the same value SE returns.
                NorraTor.RENTETIX.AGAPI api = AGAPI.AGAPICache.GetAPIPro(3, accname.Trim(), ref errMsg);
                SEAPICommons.common.SEAccountInfo accountInfo = api.GetAccountInfo();
                NorraTor.Entity.AccData.Accountinfo accInfo = NorraTor.Common.Function.GetAccountInfo(accountInfo, 3);
                // The account id comes from the cache and the name is taken untrimmed, although
                // the lookup above used the trimmed name.
                accInfo.Accid = AGAPI.AGAPICache.GetAccID(3, accname);
                accInfo.Accname = accname;
                accInfo.MediaId = 3;
                // The database command is set up only after the remote data is built, so a failed
                // fetch never touches the database.
                createDBCommand();
                accDBCommand.UpdateAccount(accInfo);
            }
            catch (Exception ex)
            { Function.CLLog.Error(ex.Message, ex); }
        }
        #endregion

        public void TabsDataToDataBase(string accname)
        {
            // Always throws, so callers must not call this for this engine.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 是否需要按层级下载
        /// </summary>
        public bool DownloadByLevel { get; set; }

        /// <summary>
        /// 下载的最低层级
        /// </summary>
        public int DownloadLevel { get; set; }

        /// <summary>
        /// Always throws NotSupportedException; Android app import is not available here.
        /// </summary>
        public void AndroidAppToDataBase(string accName, string filepath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException, like the Android version.
        /// </summary>
        public void IosAppToDataBase(string accName, string filepath)
        {
            throw new NotSupportedException();
        }
    }
    #endregion
}

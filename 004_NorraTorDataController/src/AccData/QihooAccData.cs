/*
 * Fetches report-file URLs for a Qihoo advertising account and imports that account's CSV export
 * into the database. PlanDataToDataBase drives GetAccountData, which reads the file once and turns
 * each row into a plan, group, keyword or creative object. Row classification depends on which
 * columns are filled. The header row fills _headerMap, which every Trans* method indexes, so those
 * methods only work after the header has been read. Objects are buffered in lists and written
 * through accDBCommand with plans and groups ahead of keywords and creatives. Name-keyed
 * dictionaries link child rows to parent plans and groups read earlier in the file.
 * AccountDataToDataBase separately refreshes the account record from the API.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorraTor.Interface;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Function;
using SEAPICommons.API.qihoo;
using NorraTor.RENTETIX;
using System.IO;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using NorraTor.RES;
using System.Web;
using AGAPI = NorraTor.RENTETIX; // callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// Every object this class builds is stamped with SE as MediaID, and the DownloadByLevel and
    /// DownloadLevel settings decide how much of the export GetAccountData keeps.
    /// </summary>
    class QihooAccData : BaseAccData, IAccountTreeData
    {
        QihooAPIInfoService seService = null;
        private int se = -1;
        /// <summary>
        /// Maps column name to column index, built from the CSV header by ReadHeader. It is
        /// instance state shared by every Trans* method, so those methods are valid only after the
        /// current file's header row is read, and each new import replaces it.
        /// </summary>
        Dictionary<string, int> _headerMap = null;

        public QihooAccData()
        {
            seService = new QihooAPIInfoService();
        }


        #region IAccountTreeData 成员

        /// <summary>
        /// Always reports the QIHOO enum value, which is written into every plan, group, keyword
        /// and creative as MediaID and passed to UpdateDownLoadInfo.
        /// </summary>
        public int SE
        {
            get { return (int)SE_ENUM.QIHOO; }
            set { se = value; }
        }

        /// <summary>
        /// Resolves the cached API for the trimmed account name; a null API returns false with
        /// whatever errMsg GetAPIPro set. Otherwise report-file URLs are written into urls. On any
        /// code other than SUCCEED, each failure message is appended to errMsg with CRLF, e.g.
        /// failures "A" and "B" give "A\r\nB\r\n". Returns true only on SUCCEED.
        /// </summary>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate)
        {
            errMsg = string.Empty;
            AGAPI.AGAPI curAccApi = AGAPICache.GetAPIPro((int)SE_ENUM.QIHOO, curAccname.Trim(), ref errMsg);
            if (curAccApi == null) return false;

            SEAPICommons.common.OperResult result = curAccApi.clService.GetAllStatusReportFile(ref urls, DateTime.Now, DateTime.Now, false);
            if (result.Code != AGSTATUS.SUCCEED)
            {
                if (result.FailureCollection.Count > 0)
                {
                    foreach (OperFailure operFailure in result.FailureCollection)
                    {
                        errMsg += operFailure.FailureMessage + "\r\n";
                    }
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same flow as the overload above, except that the planIds array is passed on with the
        /// report request.
        /// </summary>
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate,long[] planIds )
        {
            errMsg = string.Empty;
            AGAPI.AGAPI curAccApi = AGAPICache.GetAPIPro((int)SE_ENUM.QIHOO, curAccname.Trim(), ref errMsg);
            if (curAccApi == null) return false;

            SEAPICommons.common.OperResult result = curAccApi.clService.GetAllStatusReportFile(ref urls, DateTime.Now, DateTime.Now,planIds, false);
            if (result.Code != AGSTATUS.SUCCEED)
            {
                if (result.FailureCollection.Count > 0)
                {
                    foreach (OperFailure operFailure in result.FailureCollection)
                    {
                        errMsg += operFailure.FailureMessage + "\r\n";
                    }
                }
                return false;
            }

            return true;
        }

        public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg)
        {
            return null;
        }

        /// <summary>
        /// This is the only entry point here that imports rows: GetAccountData stores plans,
        /// groups, keywords and creatives from the one file in a single pass.
        /// </summary>
        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            GetAccountData(downDate, curAccname, filepath);
        }

        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }

        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
            
        }

        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }

        public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }

        public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }

        public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {

        }

        /// <summary>
        /// Splits the header on plain commas and maps each trimmed name to its zero-based position,
        /// e.g. "ID, 推广计划名称" gives ID→0 and 推广计划名称→1. Dictionary.Add throws on a repeated column
        /// name; inside GetAccountData that exception is caught and logged, and the import stops.
        /// </summary>
        private Dictionary<string, int> ReadHeader(string header)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            string[] items = header.Split(new char[] { ',' });
            for (int i = 0; i < items.Length; i++)
                dic.Add(items[i].Trim(), i);
            return dic;
        }

        /// <summary>
        /// Reads one account's CSV export and writes it to the database in batches. Parents must
        /// come before the rows that use them, because plan and group IDs are resolved only against
        /// rows already read since the last flush.
        /// </summary>
        private void GetAccountData(DateTime downDate, string curAccname, string filepath)
        {
            string csvFileName = downDate.ToString("yyyyMMddHHmmss");
            string accountFileName = curAccname.Trim() + "_Qihoo_" + csvFileName.Trim() + ".csv";
            // The path is filepath with no separator added, then the logged-in user's ID, "_", the
            // trimmed account name, "_Qihoo_" and downDate as yyyyMMddHHmmss. So filepath must end
            // with a directory separator, and the same downDate that named the file must be passed
            // here.
            string fileName = filepath + UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + accountFileName;

            // 批量整行数据
            KeyWordInfo keywordInfoObject = null;
            UnitInfo unitInfoObject = null;
            CreativeInfo creativeInfoObject = null;

            string[] dataKeyword = null;
            string nextLine = null;
            // A missing file is not an error: the method returns before touching the database, and
            // nothing is logged.
            if (!File.Exists(fileName))
            {
                return;
            }
            // Any exception in this block ends the import, including KeyNotFoundException for an
            // absent column. Batches already handed to accDBCommand have been handed over, and
            // rows still in the lists are dropped.
            try
            {
                // 账户数据入库
                createDBCommand();
                // createDBCommand runs before any accDBCommand call. The file is decoded as
                // GB2312, so the Chinese column names and status values compared below match only
                // for files in that encoding.
                using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
                {
                    string plan_new = null;
                    string plan_old = null;
                    String unitold = null;
                    string unit_new = null;
                    int rowindex = 0;
                    bool firstOneFlag = true;
                    // Buffers flushed in batches; all four are typed as OperateInfo so they can be
                    // passed to the accDBCommand writers.
                    List<OperateInfo> planList = new List<OperateInfo>();
                    List<OperateInfo> unitList = new List<OperateInfo>();
                    List<OperateInfo> keywordList = new List<OperateInfo>();
                    List<OperateInfo> creativeList = new List<OperateInfo>();
                    // Parent lookups: account_plan maps to plan ID, and account_plan_group maps to
                    // the group object, which carries its ID and bid. They hold only rows read
                    // since the last flush, because a flush clears them.
                    Dictionary<string, string> acc_planNameAndplanIDDic = new Dictionary<string, string>();
                    Dictionary<string, UnitInfo> acc_plan_unitNameAndunitDic = new Dictionary<string, UnitInfo>();

                    // 取得地域与ID对应的字典
                    Dictionary<string, int> regionAndidDic = GetAllRegionData();

                    // The loop ends at end of stream or at a line that is exactly EOF. The first
                    // line read is always taken as the header, whatever it contains, and blank or
                    // whitespace-only lines after it are skipped.
                    while ((nextLine = sr.ReadLine()) != null)
                    {
                        // 数据文件结束标志
                        if (nextLine == "EOF")
                        {
                            break;
                        }
                        // 第一行数据为表头，取得表头信息
                        if (rowindex == 0)
                        {
                            rowindex++;
                            _headerMap = ReadHeader(nextLine);
                            continue;
                        }

                        //空行跳过
                        if (string.IsNullOrEmpty(nextLine.Trim()))
                        {
                            continue;
                        }

                        // Every field is read by its header position, so a split row with fewer
                        // fields than the header throws IndexOutOfRangeException when a later
                        // column is read.
                        dataKeyword = CLFunction.DevideCSVString(nextLine);

                        //类型
                        string type = dataKeyword[_headerMap["物料类型"]];

                        //按层级下载，过滤不需要的数据
                        if (DownloadByLevel)
                        {
                            // Level filtering reads the 物料类型 column. Level 0 stops at the first
                            // data row, so nothing is stored and download info is not updated.
                            // Level 1 keeps only 推广计划 rows, and level 2 keeps 推广计划 and 推广组 rows.
                            // Any other level, or DownloadByLevel false, keeps every row.
                            if (DownloadLevel == 0) //账户层级下载
                                break;
                            else if (DownloadLevel == 1 && type != "推广计划")  //计划层级下载
                                continue;
                            else if (DownloadLevel == 2 && (type != "推广计划" && type != "推广组")) //组层级下载
                                continue;
                        }

                        // A row with both plan budget and plan status filled is a plan row. Every
                        // other row goes to the checks below in order: plan negative keywords,
                        // then group, group negative keywords, keyword and creative.
                        if (!string.IsNullOrEmpty(dataKeyword[_headerMap["推广计划每日预算"]].Trim()) && !string.IsNullOrEmpty(dataKeyword[_headerMap["推广计划状态"]].Trim()))
                        {
                            // A flush runs only when a new plan row arrives and the keyword buffer
                            // holds more than 10000 entries. The lookups are therefore cleared
                            // only between plans and refilled from this plan onward.
                            if (keywordList.Count > 10000)
                            {
                                AddPlanAndUnit(planList, unitList);
                                accDBCommand.AddKeywordToDB(keywordList, FROM_TYPE.BY_FILE);
                                keywordList.Clear();
                                accDBCommand.AddCreativeToDB(creativeList, FROM_TYPE.BY_FILE);
                                creativeList.Clear();
                                acc_planNameAndplanIDDic.Clear();
                                acc_plan_unitNameAndunitDic.Clear();
                            }
                            PlanInfo planInfoObject = TransPlanData(curAccname, dataKeyword, regionAndidDic);
                            plan_new = planInfoObject.AccName + "_" + planInfoObject.Name;
                            // If an account_plan key repeats, the first plan ID stays in the
                            // lookup, but every row is still added to planList and written.
                            if (!acc_planNameAndplanIDDic.ContainsKey(plan_new))
                            {
                                acc_planNameAndplanIDDic.Add(plan_new, planInfoObject.ID);
                            }
                            planList.Add(planInfoObject);
                            // On the first plan row only, the account's download info is updated
                            // and the account name is registered with AccTreeData. A file with no
                            // plan rows does neither.
                            if (firstOneFlag)
                            {
                                accDBCommand.UpdateDownLoadInfo(SE, curAccname);
                                AccTreeData.AddAccNameToDic(SE, curAccname);
                                firstOneFlag = false;
                            }
                        }
                        else
                        {
                            // 处理否定关键词
                            if (!string.IsNullOrEmpty(dataKeyword[_headerMap["计划否定关键词"]]) || !string.IsNullOrEmpty(dataKeyword[_headerMap["计划精确否定关键词"]]))
                            {
                                // A plan negative-keyword row is parsed with TransPlanData only to
                                // get its account_plan key. The new object is discarded, and the
                                // words are merged into plans already buffered.
                                PlanInfo planInfoObject = TransPlanData(curAccname, dataKeyword, regionAndidDic);

                                plan_new = planInfoObject.AccName + "_" + planInfoObject.Name;
                                if (acc_planNameAndplanIDDic.ContainsKey(plan_new))
                                {
                                    //仍然将数据保存到list中
                                    foreach (PlanInfo plan in planList)
                                    {
                                        // Every buffered plan with the same key is updated, so
                                        // duplicates all receive the words. A plan already flushed
                                        // is gone from planList and from the lookup, so its words
                                        // are not applied.
                                        plan_old = plan.AccName + "_" + plan.Name;
                                        if (plan_old == plan_new)
                                        {
                                            string NegativeWords = dataKeyword[_headerMap["计划否定关键词"]];
                                            string ExactNegativeWords = dataKeyword[_headerMap["计划精确否定关键词"]];
                                            if (!string.IsNullOrEmpty(NegativeWords))
                                            {
                                                // Semicolons become vertical bars, and the count
                                                // ignores empty pieces, e.g. "a;b;;c" is stored as
                                                // "a|b||c" with count 3.
                                                string[] words = NegativeWords.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                                plan.NegativeWords = NegativeWords.Replace(";", "|");
                                                plan.NegativeWordsCount = words.Length;
                                            }

                                            if (!string.IsNullOrEmpty(ExactNegativeWords))
                                            {
                                                string[] exactWords = ExactNegativeWords.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                                plan.ExactNegativeWords = ExactNegativeWords.Replace(";", "|");
                                                plan.ExactNegativeWordsCount = exactWords.Length;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(dataKeyword[_headerMap["推广组名称"]].Trim()))
                            {
                                //更新组暂停状态和最大出价
                                if (!string.IsNullOrEmpty(dataKeyword[_headerMap["推广组状态"]].Trim()))
                                {
                                    // A group row needs both group name and group status. Its key
                                    // is account_plan_group; the first object for a key stays in
                                    // the lookup, and every row is buffered in unitList.
                                    unitInfoObject = TransUnitData(curAccname, dataKeyword, planList, acc_planNameAndplanIDDic);
                                    unit_new = unitInfoObject.AccName + "_" + unitInfoObject.PlanName + "_" + unitInfoObject.Name;
                                    if (!acc_plan_unitNameAndunitDic.ContainsKey(unit_new))
                                    {
                                        acc_plan_unitNameAndunitDic.Add(unit_new, unitInfoObject);
                                    }
                                    unitList.Add(unitInfoObject);
                                }
                                else
                                {
                                    // Group negative-keyword rows follow the plan pattern above:
                                    // the parsed object only supplies the key, and the words are
                                    // converted, counted and merged into every buffered group with
                                    // that key.
                                    if (!string.IsNullOrEmpty(dataKeyword[_headerMap["组否定关键词"]].Trim()) || !string.IsNullOrEmpty(dataKeyword[_headerMap["组精确否定关键词"]].Trim()))
                                    {
                                        unitInfoObject = TransUnitData(curAccname, dataKeyword, planList, acc_planNameAndplanIDDic);
                                        unit_new = unitInfoObject.AccName + "_" + unitInfoObject.PlanName + "_" + unitInfoObject.Name;
                                        if (acc_plan_unitNameAndunitDic.ContainsKey(unit_new))
                                        {
                                            //仍然将数据保存到list中
                                            foreach (UnitInfo unit in unitList)
                                            {
                                                unitold = unit.AccName + "_" + unit.PlanName + "_" + unit.Name;
                                                if (unitold == unit_new)
                                                {
                                                    string NegativeWords = dataKeyword[_headerMap["组否定关键词"]];
                                                    string ExactNegativeWords = dataKeyword[_headerMap["组精确否定关键词"]];
                                                    if (!string.IsNullOrEmpty(NegativeWords))
                                                    {
                                                        string[] words = NegativeWords.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                                        unit.NegativeWords = NegativeWords.Replace(";", "|");
                                                        unit.NegativeWordsCount = words.Length;
                                                    }

                                                    if (!string.IsNullOrEmpty(ExactNegativeWords))
                                                    {
                                                        string[] exactWords = ExactNegativeWords.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                                        unit.ExactNegativeWords = ExactNegativeWords.Replace(";", "|");
                                                        unit.ExactNegativeWordsCount = exactWords.Length;
                                                    }
                                                }

                                            }

                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(dataKeyword[_headerMap["关键词"]].Trim()))
                                    {
                                        // Keyword and creative rows are reached only when the
                                        // group name is filled and the group status and both group
                                        // negative-keyword columns are empty. A row with both a
                                        // keyword and a creative title is stored as a keyword.
                                        keywordInfoObject = TransKeywordData(curAccname, dataKeyword, acc_planNameAndplanIDDic, acc_plan_unitNameAndunitDic);
                                        keywordList.Add(keywordInfoObject);

                                    }
                                    else if (!string.IsNullOrEmpty(dataKeyword[_headerMap["创意标题"]].Trim()))
                                    {
                                        creativeInfoObject = TransCreativeData(curAccname, dataKeyword, acc_planNameAndplanIDDic, acc_plan_unitNameAndunitDic);
                                        creativeList.Add(creativeInfoObject);
                                    }
                                }
                            }
                        }
                    }
                    // Remaining buffers are written in the same order as a mid-file flush: plans,
                    // groups, keywords, creatives.
                    if (planList.Count > 0 || unitList.Count > 0)
                    {
                        AddPlanAndUnit(planList, unitList);
                    }
                    if (keywordList.Count > 0)
                    {
                        accDBCommand.AddKeywordToDB(keywordList, FROM_TYPE.BY_FILE);
                        keywordList.Clear();
                    }
                    if (creativeList.Count > 0)
                    {
                        accDBCommand.AddCreativeToDB(creativeList, FROM_TYPE.BY_FILE);
                        creativeList.Clear();
                    }
                    acc_planNameAndplanIDDic.Clear();
                    acc_plan_unitNameAndunitDic.Clear();
                }
            }
            catch (Exception e)
            {
                // Logs the last line read and how many fields it split into, then the exception.
                // Nothing is rethrown, so callers are not told that the import stopped.
                CLLog.Error(nextLine);
                CLLog.Error("data.length = " + (dataKeyword == null ? 0 : dataKeyword.Length));
                CLLog.Error(e.Message, e);
            }
        }
        
        /// <summary>
        /// Writes and empties the plan buffer before the group buffer, so plans are stored ahead of
        /// the groups that refer to them. Empty buffers are not sent.
        /// </summary>
        private void AddPlanAndUnit(List<OperateInfo> planList, List<OperateInfo> unitList)
        {
            if (planList.Count > 0)
            {
                accDBCommand.AddPlanToDB(planList);
                planList.Clear();
            }
            if (unitList.Count > 0)
            {
                accDBCommand.AddUnitToDB(unitList, FROM_TYPE.BY_FILE);
                unitList.Clear();
            }
        }

        /// <summary>
        /// Builds a plan from one row. Pause is the string "true" only for the status 暂停, otherwise
        /// "false".
        /// </summary>
        private PlanInfo TransPlanData(string accName, string[] data, Dictionary<string, int> regionAndidDic)
        {
            DateTime dttest = DateTime.MinValue;

            PlanInfo plan = new PlanInfo();
            plan.AccName = accName;
            plan.MediaID = SE;
            plan.ID = data[_headerMap["ID"]].Trim();
            plan.Name = data[_headerMap["推广计划名称"]].Trim();
            plan.Budget = data[_headerMap["推广计划每日预算"]].Trim();
            plan.Pause = (data[_headerMap["推广计划状态"]].Trim() == "暂停" ? "true" : "false");
            plan.RegionTarget = TransChsRegionToNum(data[_headerMap["推广计划推广地域"]].Trim(), regionAndidDic);
            plan.Schedule = GetSchedule_pased(data[_headerMap["推广计划推广时段"]].Trim());
            // DateTime.TryParse sets its out value to DateTime.MinValue on failure, so an empty or
            // unreadable start or end time is stored as MinValue, not kept from the earlier parse.
            DateTime.TryParse(data[_headerMap["推广计划开始时间"]].Trim().ToString(), out dttest);
            plan.BeginTime = dttest;
            DateTime.TryParse(data[_headerMap["推广计划结束时间"]].Trim().ToString(), out dttest);
            plan.EndTime = dttest;
            plan.Status = data[_headerMap["推广计划系统状态"]].Trim();
            double dPriceRatio = 0d;
            // The ratio column is divided by 100, e.g. "120" gives 1.2. An unparseable value
            // leaves PriceRatio at its default.
            if (double.TryParse(data[_headerMap["移动搜索出价比例"]].Trim(), out dPriceRatio))
            { 
                plan.PriceRatio = (dPriceRatio / 100);
            }
            return plan;
        }

        /// <summary>
        /// All 7 days start with hours 0 to 23. The hours in each listed range are removed, and the
        /// hours left are returned as runs of day**first**last+1 joined by ||. E.g. "周一;8-17"
        /// leaves day 1 with 0-7 and 18-23, giving "1**0**8" and "1**18**24", plus "d**0**24" for
        /// each other day.
        /// </summary>
        private string GetSchedule_pased(string p)
        {
            string retValue = null;
            //进行初始化
            Dictionary<int, List<int>> dicTime = new Dictionary<int, List<int>>();

            for (int i = 1; i <= 7; i++)
            {
                dicTime.Add(i, new List<int>());

                for (int hour = 0; hour < 24; hour++)
                {
                    dicTime[i].Add(hour);
                }
            }

            // An empty schedule clears every day, so the method returns null, not a full week.
            if (!string.IsNullOrEmpty(p))
            {
                string[] sigArry = p.Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);

                foreach (string sig in sigArry)
                {
                    string[] p1Array = sig.Split(";".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
                    // Each |-separated entry is a weekday label followed by ;-separated start-end
                    // hours, both ends inclusive. An unknown label gives -1, which is not a key
                    // and throws KeyNotFoundException. A range without a dash throws
                    // IndexOutOfRangeException. Either one ends the import through
                    // GetAccountData's catch.
                    int weekvalue = GetWeekValue(p1Array[0]);
                    int count = p1Array.Length;
                    for (int rangeIndex = 1; rangeIndex < count; rangeIndex++)
                    {
                        string[] timeArray = p1Array[rangeIndex].Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        int startHour = Convert.ToInt32(timeArray[0]);
                        int endHour = Convert.ToInt32(timeArray[1]);
                        List<int> delList = dicTime[weekvalue];
                        // List.Remove deletes one occurrence and ignores absent values, so
                        // overlapping ranges and hours outside 0 to 23 cause no error.
                        for (int i = startHour; i <= endHour; i++)
                        {
                            delList.Remove(i);
                        }
                    }
                }
            }
            else
            {
                dicTime.Clear();
            }

            // Scans each day's remaining ascending hours for consecutive runs. begin and end are
            // list indexes; a gap emits the run so far and starts a new one, and the last run is
            // emitted after the inner loop. A day with no hours left emits nothing, and if every
            // day is empty the result is null.
            int k = 0;
            foreach (int vWeek in dicTime.Keys)
            {
                k = vWeek;
                List<int> listweek = dicTime[k];
                int hourCount;
                if (listweek.Count > 0)
                {
                    hourCount = listweek.Count;
                    int begin = 0, end = 0;

                    for (int hourIndex = 1; hourIndex < hourCount; hourIndex++)
                    {
                        if (listweek[hourIndex] == listweek[hourIndex - 1] + 1)
                        {
                            end = hourIndex;
                        }
                        else
                        {
                            // The end is written as last hour plus one, so a run covering hours 8
                            // to 23 on day 1 becomes "1**8**24".
                            string runValue = string.Format("{0}**{1}**{2}", k, listweek[begin], listweek[end] + 1);

                            if (retValue == null)
                                retValue = runValue;
                            else
                                retValue += "||" + runValue;
                            begin = end = hourIndex;

                        }
                    }
                    string lastRunValue = string.Format("{0}**{1}**{2}", k, listweek[begin], listweek[end] + 1);
                    if (retValue == null)
                        retValue = lastRunValue;
                    else
                        retValue += "||" + lastRunValue;
                }


            }
            return retValue;
        }

        /// <summary>
        /// Maps the seven weekday labels to 1 (周一) through 7 (周日). Any other text, including a
        /// label with spaces, gives -1.
        /// </summary>
        private int GetWeekValue(string p)
        {
            int value = -1;
            switch (p)
            {
                case "周一":
                    value = 1;
                    break;
                case "周二":
                    value = 2;
                    break;
                case "周三":
                    value = 3;
                    break;
                case "周四":
                    value = 4;
                    break;
                case "周五":
                    value = 5;
                    break;
                case "周六":
                    value = 6;
                    break;
                case "周日":
                    value = 7;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Builds a group from one row. PID comes from the plan lookup and is null when the group's
        /// plan was not read since the last flush. Pause follows the same 暂停 rule as plans.
        /// </summary>
        private UnitInfo TransUnitData(string accName, string[] data, List<OperateInfo> planList, Dictionary<string, string> acc_planNameAndplanIDDic)
        {
            string maxPrice = null;
            UnitInfo ui = new UnitInfo();
            ui.AccName = accName;
            ui.MediaID = SE;
            ui.PlanName = data[_headerMap["推广计划名称"]].Trim();
            ui.ID = data[_headerMap["ID"]].Trim();
            ui.Name = data[_headerMap["推广组名称"]].Trim();
            ui.MaxPrice = data[_headerMap["推广组出价"]].Trim();
            ui.Pause = (data[_headerMap["推广组状态"]].Trim() == "暂停" ? "true" : "false");
            ui.PID = GetPlanID(ui.AccName, ui.PlanName, acc_planNameAndplanIDDic);
            ui.Status = data[_headerMap["推广组系统状态"]].Trim();

            return ui;
        }


        /// <summary>
        /// Builds a keyword from one row, resolving PID and UID through the lookups. Either is null
        /// when its parent was not read since the last flush.
        /// </summary>
        private KeyWordInfo TransKeywordData(string accName, string[] data, Dictionary<string, string> acc_planNameAndplanIDDic, Dictionary<string, UnitInfo> acc_plan_unitNameAndunitDic)
        {
            string maxPrice = null;
            KeyWordInfo ui = new KeyWordInfo();
            ui.AccName = accName;
            ui.MediaID = SE;
            ui.PlanName = data[_headerMap["推广计划名称"]].Trim();
            ui.UnitName = data[_headerMap["推广组名称"]].Trim();
            ui.ID = data[_headerMap["ID"]].Trim();
            ui.Name = data[_headerMap["关键词"]].Trim();
            // The match-type field is passed untrimmed, so it must equal one of GetMatchType's
            // labels exactly to map.
            ui.MatchType = GetMatchType(data[_headerMap["关键词匹配模式"]]);
            ui.Price = data[_headerMap["关键词出价"]].Trim();
            ui.Pause = (data[_headerMap["关键词状态"]] == "暂停" ? "true" : "false");
            ui.Status = data[_headerMap["关键词系统状态"]].Trim();
            ui.MobileStatus = data[_headerMap["关键词移动状态"]].Trim();
            ui.URL = data[_headerMap["链接网址"]].Trim();
            // URL keeps the exported text, and RealURL holds the DecodeURL result. The two mobile
            // URL fields follow the same raw and decoded split, with ToTrim turning "-" into null.
            ui.RealURL = Common.Function.DecodeURL(data[_headerMap["链接网址"]].Trim());
            string mobileUrl = data[_headerMap["关键词移动链接网址"]].Trim();
            string realMobileUrl = Common.Function.DecodeURL(mobileUrl);
            ui.MobileDestinationUrl = ToTrim(mobileUrl);
            ui.MobileURL = ToTrim(realMobileUrl);
            ui.PID = GetPlanID(ui.AccName, ui.PlanName, acc_planNameAndplanIDDic);
            // GetUnitID also returns the group's bid through maxPrice. A keyword with an empty
            // price takes that group bid, and gets null when the group is not in the lookup.
            ui.UID = GetUnitID(ui.AccName, ui.PlanName, ui.UnitName, acc_plan_unitNameAndunitDic, ref maxPrice);
            if (string.IsNullOrEmpty(ui.Price))
            {
                ui.Price = maxPrice;
            }
            ui.Quality = data[_headerMap["关键词质量度"]].Trim();

            // An empty or non-numeric mobile quality, such as "-", leaves Mobilequality unset.
            int mobileQuality;
            if (int.TryParse(data[_headerMap["移动质量度"]].Trim(), out mobileQuality))
            {
                ui.Mobilequality = mobileQuality;
            }

            return ui;
        }

        /// <summary>
        /// Treats "-" as no value and returns null. Any other string, including empty, is returned
        /// unchanged. Callers pass trimmed strings, so str is not null here.
        /// </summary>
        private string ToTrim(string str)
        {
            if (str.Equals("-"))
            {
                return null;
            }
            return str;
        }

        /// <summary>
        /// Builds a creative from one row, resolving PID and UID through the same lookups as
        /// keywords.
        /// </summary>
        private CreativeInfo TransCreativeData(string accName, string[] data, Dictionary<string, string> acc_planNameAndplanIDDic, Dictionary<string, UnitInfo> acc_plan_unitNameAndunitDic)
        {
            string maxPrice = null;
            CreativeInfo ci = new CreativeInfo();
            ci.AccName = accName;
            ci.MediaID = SE;
            ci.PlanName = data[_headerMap["推广计划名称"]].Trim();
            ci.UnitName = data[_headerMap["推广组名称"]].Trim();
            ci.ID = data[_headerMap["ID"]].Trim();
            // Doubled quotes, the CSV escape for a quote character, are collapsed in the title and
            // both descriptions, e.g. Say ""hi"" becomes Say "hi".
            ci.Name = data[_headerMap["创意标题"]].Trim().Replace("\"\"", "\"");
            ci.Description1 = data[_headerMap["创意描述1"]].Trim().Replace("\"\"", "\"");
            ci.Description2 = data[_headerMap["创意描述2"]].Trim().Replace("\"\"", "\"");
            ci.DisplayUrl = data[_headerMap["显示网址"]].Trim();
            ci.DestinationUrl = data[_headerMap["链接网址"]].Trim();
            string mobileDestinationUrl = data[_headerMap["创意移动链接网址"]].Trim();
            string mobileDisplayUrl = data[_headerMap["创意移动显示网址"]].Trim();
            // Mobile URLs of "-" are stored as null. The desktop display and destination URLs are
            // kept as exported.
            ci.MobileDestinationUrl = ToTrim(mobileDestinationUrl);
            ci.MobileDisplayUrl = ToTrim(mobileDisplayUrl);
            ci.Pause = (data[_headerMap["创意状态"]].Trim() == "暂停" ? "true" : "false");
            ci.Status = data[_headerMap["创意系统状态"]].Trim();
            ci.MobileStatus = data[_headerMap["创意移动状态"]].Trim();
            ci.PID = GetPlanID(ci.AccName, ci.PlanName, acc_planNameAndplanIDDic);
            ci.UID = GetUnitID(ci.AccName, ci.PlanName, ci.UnitName, acc_plan_unitNameAndunitDic, ref maxPrice);
            return ci;
        }

        /// <summary>
        /// Looks up account_plan, the key GetAccountData stores, and returns null when the key is
        /// absent instead of throwing.
        /// </summary>
        private string GetPlanID(string accName, string planName, Dictionary<string, string> acc_planNameAndplanIDDic)
        {
            string key = accName + "_" + planName;
            if (acc_planNameAndplanIDDic.ContainsKey(key))
            {
                return acc_planNameAndplanIDDic[key];
            }
            return null;
        }

        /// <summary>
        /// Looks up account_plan_group. When found, it returns the group ID and sets maxPrice to
        /// the group's bid. Otherwise it returns null and leaves maxPrice unchanged.
        /// </summary>
        private string GetUnitID(string accName, string planName, string unitName, Dictionary<string, UnitInfo> acc_plan_unitNameAndunitDic, ref string maxPrice)
        {
            UnitInfo unit = null;
            string key = accName + "_" + planName + "_" + unitName;
            if (acc_plan_unitNameAndunitDic.ContainsKey(key))
            {
                unit = acc_plan_unitNameAndunitDic[key];
                maxPrice = unit.MaxPrice;
                return unit.ID;
            }
            return null;
        }

        /// <summary>
        /// Maps match-type labels to English names; 短语 and 普通短语 both give PHRASE. Any other label,
        /// including empty, gives an empty string.
        /// </summary>
        private string GetMatchType(string matchType)
        {
            string matchTypeEn = matchType;
            switch (matchType)
            {
                case ("精确"):
                    return "EXACT";
                case ("短语"):
                    return "PHRASE";
                case ("广泛"):
                    return "BROAD";
                case("普通短语"):
                    return "PHRASE";
                case ("智能短语"):
                    return "PHRASE_INTELLIGENCE";
            }
            return "";
        }
      
        /// <summary>
        /// Converts region names to map IDs joined by ||. 全国 gives "0". Otherwise names are split
        /// on | and then ;, and names not in the map are skipped. E.g. with A→1 and B→3 in the map,
        /// "A市;B省" gives "1||3". An empty string gives an empty result.
        /// </summary>
        private string TransChsRegionToNum(string regionStr, Dictionary<string, int> regionAndidDic)
        {
            string retRegionID = string.Empty;
            string[] regionArry = null;
            string[] regionNodeStr = null;

            if (regionStr == "全国")
            {
                retRegionID = "0";
            }
            else
            {
                regionArry = regionStr.Split(new char[] { '|' });
                foreach (string region in regionArry)
                {
                    regionNodeStr = region.Split(new char[] { ';' });
                    foreach (string singRegion in regionNodeStr)
                    {
                        // TrimEnd removes every trailing 市, then every trailing 省, so the map must
                        // hold names without those endings.
                        string trueRegion = singRegion.TrimEnd("市".ToCharArray()).TrimEnd("省".ToCharArray());
                        if (regionAndidDic.ContainsKey(trueRegion))
                        {
                            retRegionID += regionAndidDic[trueRegion] + "||";
                        }
                    }
                    // Stripping trailing bars and then adding one || after each |-group keeps a
                    // single separator even when a group matched nothing. The final TrimEnd
                    // removes the last one.
                    retRegionID = retRegionID.TrimEnd("||".ToCharArray());
                    retRegionID += "||";
                }
            }
            return retRegionID.TrimEnd("||".ToCharArray());
        }
        //取得360所有推广区域与ID对应关系
        private Dictionary<string,int> GetAllRegionData()
        {
            // Loads the region map from the embedded resource NorraTor.RES.KR.region360.txt in
            // ResClass's assembly. Each line is tab-separated: the second column is the key, and
            // the first column parsed as int is the value, or 0 if it does not parse. The first
            // occurrence of a key wins. A line without a tab throws IndexOutOfRangeException, and
            // a missing resource makes the StreamReader constructor throw.
            string line = null;
            string id = null;
            int regID = -1;
            string[] strArray = null;
            Dictionary<string, int> RegionAndidDic = new Dictionary<string, int>();
            ResClass resObj = new ResClass();
            Stream regStream = resObj.GetType().Assembly.GetManifestResourceStream("NorraTor.RES.KR.region360.txt");
            StreamReader regSr = new StreamReader(regStream);
            while ((line = regSr.ReadLine()) != null)
            {
                 strArray = line.Split(new char[] { '\t' });
                int.TryParse(strArray[0].ToString(),out regID);
                id = strArray[1];
                if (!RegionAndidDic.ContainsKey(id))
                {
                    RegionAndidDic.Add(id, regID);
                }
            }
            return RegionAndidDic;
        }
        #endregion

        //获取或更新账户指定数据
        public void AccountDataToDataBase(string accname)
        {
            // Reads account-level info from the API and converts it with
            // Common.Function.GetAccountInfo. Then it sets the account ID, name and media before
            // UpdateAccount. If GetAPIPro returns null, the GetAccountInfo call throws
            // NullReferenceException, which is logged like any other failure, and nothing is
            // updated.
            try
            {
                string errMsg = null;
                // 获取账户下载对应的webservice
                NorraTor.RENTETIX.AGAPI curAccApi = NorraTor.RENTETIX.AGAPICache.GetAPIPro((int)SE_ENUM.QIHOO, accname.Trim(), ref errMsg);
                SEAPICommons.common.SEAccountInfo accountInfo = curAccApi.GetAccountInfo();
                NorraTor.Entity.AccData.Accountinfo accobj = Common.Function.GetAccountInfo(accountInfo, (int)SE_ENUM.QIHOO);

                accobj.Accid = NorraTor.RENTETIX.AGAPICache.GetAccID((int)SE_ENUM.QIHOO, accname);
                accobj.Accname = accname;
                accobj.MediaId = (int)SE_ENUM.QIHOO;

                createDBCommand();
                accDBCommand.UpdateAccount(accobj);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        public void TabsDataToDataBase(string accname)
        {
        }


        /// <summary>
        /// Off by default; only when true does GetAccountData filter rows by DownloadLevel.
        /// </summary>
        private bool isDownloadByLevel = false;
        public bool DownloadByLevel
        {
            get { return isDownloadByLevel; }
            set { isDownloadByLevel = value; }
        }

        /// <summary>
        /// Read only when DownloadByLevel is true. Level 1 keeps plans, and level 2 keeps plans and
        /// groups. The default, 0, stops the import at the first data row, so no rows are stored.
        /// </summary>
        private int download_level = 0;
        public int DownloadLevel
        {
            get { return download_level; }
            set { download_level = value; }
        }

        public void AndroidAppToDataBase(string accName, string filepath)
        {
        }

        public void IosAppToDataBase(string accName, string filepath)
        {
        }
    }
}

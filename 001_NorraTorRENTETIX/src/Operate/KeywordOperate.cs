/*
 * Validates keyword rows (KeyWordInfo) and sends keyword add, update, delete and bid changes
 * through per-account sessions from RENTETIXCache, writing each row's outcome into its
 * OperateResult and OperateMsg. The name-based operations first run a check method over every row
 * that has no result yet. That method fills dictionaries keyed by media id and then by account
 * name, holding payload objects and the matching rows, and the operation then sends them. An
 * exception restarts the whole pass, for at most five failed attempts. The id-based operations
 * fetch live keywords by id, filter the rows against them and send batches sized by GetLimitCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Common.Config;
using NorraTor.Common;

namespace NorraTor.RENTETIX.Operate
{
    // The callers here name the session class RENTETIX and its cache RENTETIXCache: both are AGAPI/AGAPICache.
    using RENTETIX = NorraTor.RENTETIX.AGAPI;
    using RENTETIXCache = NorraTor.RENTETIX.AGAPICache;
    /// <summary>
    /// One instance carries state from row to row and from call to call. errData remembers accounts
    /// whose session lookup reported a system error, tabsData remembers each account's tab list,
    /// and tempKeywordSet is the batch buffer that every batching loop fills, sends and clears.
    /// Reusing an instance therefore keeps skipping an account once it is in errData.
    /// </summary>
    public class KeywordOperate : BaseOperate
    {
        #region 添加关键词
        /// <summary>
        /// Adds keywords by plan and unit name in two phases inside a retry loop. Phase one passes
        /// each unprocessed row to checkKeyword_Add, which queues new plans, units and keywords per
        /// media and account. Phase two sends plans, then units, then keywords, and passes the plan
        /// and unit collections on to the keyword step. A thrown exception in either phase counts
        /// as one failed attempt, sleeps one second and rebuilds everything from scratch.
        /// </summary>
        public OperateInfo AddKeyword(List<OperateInfo> keywords, bool needAddPlanOrUnit, bool allowTracking)
        {
            OperateInfo optResult = new OperateInfo();
            // i counts failed attempts, not passes. A pass with no exception breaks out, so the
            // loop ends on the first clean pass or after five exceptions.
            int i = 0;
            while (i < 5)
            {
                #region 添加关键词
                bool isSuccess = true;
                // Each attempt starts with a new result and empty queues, so nothing queued by a
                // failed attempt is sent again. Row state is not reset: a row that received an
                // OperateResult during a failed attempt is skipped by the next attempt's loop.
                optResult = new OperateInfo();
                // The six dictionaries are keyed by media id and then account name. Each
                // collection of plans, units or keywords is paired with a list of the rows that
                // produced its items, and that list is appended in the same order as the
                // collection.
                Dictionary<int, Dictionary<string, SEPlanCollection>> arrSEPlan = new Dictionary<int, Dictionary<string, SEPlanCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> addPlanDatas = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                Dictionary<int, Dictionary<string, SEUnitCollection>> arrSEUnit = new Dictionary<int, Dictionary<string, SEUnitCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> addUnitDatas = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                Dictionary<int, Dictionary<string, SEKeywordCollection>> arrSEKeyword = new Dictionary<int, Dictionary<string, SEKeywordCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> addKeywordDatas = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                try
                {
                    for (int iLineNo = 0; iLineNo < keywords.Count; iLineNo++)
                    {
                        KeyWordInfo data = keywords[iLineNo] as KeyWordInfo;
                        // Rows that already carry a result, set by the caller or by an earlier
                        // attempt, are left untouched.
                        if (!string.IsNullOrEmpty(data.OperateResult)) continue;
                        // A false return means the row was rejected and its OperateResult and
                        // OperateMsg are already set. Its text is added to the overall message,
                        // and processing goes on with the next row.
                        if (!checkKeyword_Add(data, arrSEPlan, arrSEUnit, arrSEKeyword, addPlanDatas, addUnitDatas, addKeywordDatas, needAddPlanOrUnit, allowTracking))
                        {
                            optResult.OperateMsg += GetErrorMsg(keywords[iLineNo]);
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure while building the queues counts as an attempt. isSuccess stays
                    // false, so the send phase is skipped and the while loop starts the next
                    // attempt.
                    isSuccess = false;
                    i++;
                    CLLog.Error("添加关键词.预处理数据时发生错误！", e);
                    optResult.OperateMsg += string.Format("第{0}次操作\r\n添加关键词.预处理数据时发生错误！错误原因：\r\n{1}", i, e.Message);
                    System.Threading.Thread.Sleep(1000);
                }

                if (isSuccess)
                {
                    try
                    {
                        // Plans are sent first, then units, then keywords, and each step's message
                        // text is appended to the overall message. ResetResult is called with the
                        // full row list between the steps.
                        optResult.OperateMsg += AddPlan(arrSEPlan, addPlanDatas, true);
                        ResetResult(keywords);

                        // A 400 ms pause separates each API step from the next.
                        System.Threading.Thread.Sleep(400);

                        optResult.OperateMsg += AddUnit(arrSEUnit, addUnitDatas, true);
                        ResetResult(keywords);

                        System.Threading.Thread.Sleep(400);

                        // The empty string is the error prefix for keyword rows. UpdateKeyword
                        // passes a prefix here instead, to mark rows that fell back from update to
                        // add.
                        optResult.OperateMsg += AddKeyword(arrSEPlan, arrSEUnit, arrSEKeyword, addKeywordDatas, string.Empty);
                        AnalyseResult(optResult, keywords);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("添加关键词时发生错误！", ex);
                        i++;
                        optResult.OperateMsg += string.Format("第{0}次操作\r\n添加关键词时发生错误！错误原因：\r\n{1}", i, ex.Message);
                        System.Threading.Thread.Sleep(1000);
                        // continue starts another attempt. The break below is reached only when
                        // both phases finished without an exception.
                        continue;
                    }
                    break;
                }
                #endregion
            }
            // i reaches 5 only after five exceptions. A run that succeeds on its fifth attempt
            // leaves i at 4 and is not marked Error.
            if (i >= 5)
            {
                optResult.OperateResult = ResultConstant.Error;
            }
            return optResult;
        }

        /// <summary>
        /// Counts the rows queued across all media and accounts. For example, {1: {a: 2 rows, b:
        /// empty}, 15: {c: 3 rows}} gives 5. A null dictionary, an empty dictionary or null lists
        /// contribute 0.
        /// </summary>
        private int GetOpCnt(Dictionary<int, Dictionary<string, List<OperateInfo>>> dic)
        {
            int cnt = 0;
            if (dic != null && dic.Keys.Count > 0)
            {
                List<OperateInfo> list;
                foreach (int mediaId in dic.Keys)
                {
                    foreach (string accName in dic[mediaId].Keys)
                    {
                        list = dic[mediaId][accName];
                        if (list != null && list.Count > 0)
                        {
                            cnt += list.Count;
                        }
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// Maps account name to the error text that GetAPIPro returned when isContainsSystemError
        /// flagged it. Each check method tests this map before calling GetAPIPro, so an account is
        /// added here at most once. Its later rows are skipped with the stored text. The key is the
        /// account name alone, without the media id.
        /// </summary>
        private Dictionary<string, string> errData = new Dictionary<string, string>();
        /// <summary>
        /// Account name to the tab list from GetAccountTabs(11). It is fetched once per account for
        /// the life of the instance and shared by checkKeyword_Update and FilterRequestDic.
        /// </summary>
        private Dictionary<string, SETabs[]> tabsData = new Dictionary<string, SETabs[]>();
        /// <summary>
        /// Batch buffer used by every batching loop. A loop adds keywords until the count equals
        /// the media's budget, sends, clears, and finally sends the remainder. It must be empty
        /// when a loop starts, which is why the exception handlers in UpdateKeyword and
        /// DeleteKeyword clear it.
        /// </summary>
        private HashSet<SEKeyword> tempKeywordSet = new HashSet<SEKeyword>();
        /// <summary>
        /// Number of attempts per API call in GetWords, UpdateWords and DeleteWords.
        /// </summary>
        private int totalTryCnt = 3;

        /// <summary>
        /// Validates one row for adding and queues it. It returns false with the row's result set
        /// when the account is known bad, when any field check fails, or when the unit is missing
        /// and creation is not allowed. Otherwise it queues an SEKeyword. Where the unit or plan
        /// exists neither online nor in this pass's queue, it also queues a new SEUnit and SEPlan
        /// with DefaultSettings values, appends the row to each matching *Datas list, and returns
        /// true.
        /// </summary>
        private bool checkKeyword_Add(KeyWordInfo data,
            Dictionary<int, Dictionary<string, SEPlanCollection>> arrSEPlan,
            Dictionary<int, Dictionary<string, SEUnitCollection>> arrSEUnit,
            Dictionary<int, Dictionary<string, SEKeywordCollection>> arrSEKeyword,
            Dictionary<int, Dictionary<string, List<OperateInfo>>> addPlanDatas,
            Dictionary<int, Dictionary<string, List<OperateInfo>>> addUnitDatas,
            Dictionary<int, Dictionary<string, List<OperateInfo>>> addKeywordDatas,
            bool needAddPlanOrUnit, bool allowTracking)
        {
            #region 初始化
            // The media-level entries are created before any check, so even a rejected row leaves
            // an empty entry for its media id. The account-level entries are created only after
            // validation passes.
            if (!arrSEPlan.ContainsKey(data.MediaID))
            {
                arrSEPlan.Add(data.MediaID, new Dictionary<string, SEPlanCollection>());
            }
            if (!arrSEUnit.ContainsKey(data.MediaID))
            {
                arrSEUnit.Add(data.MediaID, new Dictionary<string, SEUnitCollection>());
            }
            if (!arrSEKeyword.ContainsKey(data.MediaID))
            {
                arrSEKeyword.Add(data.MediaID, new Dictionary<string, SEKeywordCollection>());
            }
            if (!addPlanDatas.ContainsKey(data.MediaID))
            {
                addPlanDatas.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
            }
            if (!addUnitDatas.ContainsKey(data.MediaID))
            {
                addUnitDatas.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
            }
            if (!addKeywordDatas.ContainsKey(data.MediaID))
            {
                addKeywordDatas.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
            }
            #endregion
            // An account already in errData is marked "忽略" with its stored error, and no session
            // lookup is made.
            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            #region 获取数据
            // allowTracking chooses which URL pair is sent: URL and MobileDestinationUrl when
            // true, RealURL and MobileURL when false.
            string accName = data.AccName,
                planName = data.PlanName,
                unitName = data.UnitName,
                keywordName = data.Name,
                matchType = data.MatchType,
                pause = data.Pause,
                miniProgramUrl = data.MiniProgramUrl,
                deepLink = data.DeepLink,
                tempUrlStr = (allowTracking ? data.URL : data.RealURL),
                mobileUrl = (allowTracking ? data.MobileDestinationUrl : data.MobileURL);
            // -1 is kept only when Price is empty, and that case is rejected below anyway.
            double keywordPrice = -1;

            // Each error text ends with a full-width comma, which TrimEnd removes before the text
            // is stored on the row. For example, two errors "A，B，" are stored as "A，B".
            string errMsg = string.Empty;
            //校验出价
            if (!string.IsNullOrEmpty(data.Price))
            {
                if (!double.TryParse(data.Price, out keywordPrice))
                {
                    errMsg = "出价输入不正确，";
                }
            }
            else
            {
                errMsg += "出价不能为空，";
            }

            //校验匹配方式
            if (!string.IsNullOrEmpty(matchType))
            {
                // Match type validity depends on the media id and is decided by MatchTypeService.
                if (!MatchTypeService.CheckMatchType(data.MediaID, matchType))
                {
                    errMsg += "匹配方式格式不正确，";
                }
            }
            else
            {
                errMsg += "匹配方式不能为空，";
            }

            // Each URL is checked only when non-empty, and a problem is appended to errMsg with
            // the given label.
            CheckURL("add", tempUrlStr, ref errMsg, "输入的PC端的URL");
            CheckURL("add", mobileUrl, ref errMsg, "输入的移动端的URL");

            //校验账户
            string errTipInfo = string.Empty;
            // errTipInfo receives the cache's error text when no session can be returned for the
            // media and account.
            RENTETIX api = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName, ref errTipInfo);
            // A system error is stored in errData, so every later row of this account is skipped
            // without another lookup.
            if (NorraTor.Common.Function.isContainsSystemError(errTipInfo))
            {
                errData.Add(data.AccName, errTipInfo);
            }
            if (api == null)
            {
                // With no session, errMsg becomes the lookup's error text, replacing messages
                // gathered by the earlier checks.
                errMsg = errTipInfo + "，";
            }

            // Rows for any media other than MediaType.Baidu get Tabs {0}. MediaType.Baidu rows
            // keep the Tabs already on the row.
            if (data.MediaID != (int)MediaType.Baidu)
            {
                data.Tabs = new[] { 0 };
            }

            #endregion

            #region 返回错误信息
            // Any collected error rejects the row as Skip before anything is queued or any plan or
            // unit lookup is made.
            if (!string.IsNullOrEmpty(errMsg))
            {
                data.OperateResult = ResultConstant.Skip;
                data.OperateMsg = errMsg.TrimEnd('，');
                return false;
            }
            #endregion

            #region 依赖于账户的初始化
            // The collection and the row list are created together so they stay paired per
            // account.
            if (!arrSEPlan[data.MediaID].ContainsKey(accName))
            {
                arrSEPlan[data.MediaID].Add(accName, new SEPlanCollection());
                addPlanDatas[data.MediaID].Add(accName, new List<OperateInfo>());
            }
            if (!arrSEUnit[data.MediaID].ContainsKey(accName))
            {
                arrSEUnit[data.MediaID].Add(accName, new SEUnitCollection());
                addUnitDatas[data.MediaID].Add(accName, new List<OperateInfo>());
            }
            if (!arrSEKeyword[data.MediaID].ContainsKey(accName))
            {
                arrSEKeyword[data.MediaID].Add(accName, new SEKeywordCollection());
                addKeywordDatas[data.MediaID].Add(accName, new List<OperateInfo>());
            }
            #endregion

            #region 检测推广计划及推广单元存在
            long unitId = 0;
            // Units queued earlier in this pass are looked up first, so several rows for one new
            // unit share a single queued unit. Otherwise the API resolves the unit id from the
            // plan and unit names.
            if (!arrSEUnit[data.MediaID][accName].Contains(planName, unitName, data.MediaID))
            {
                //SEUnit是否存在
                unitId = api.clService.GetUnitIdByName(planName, unitName);
            }
            else
            {
                SEUnit unit = arrSEUnit[data.MediaID][accName].FindUnitByPlanNameAndUnitName(planName, unitName);
                unitId = unit.UnitId;
            }
            #endregion

            // The keyword is queued when the unit already has an id or when creating missing plans
            // and units is allowed. Otherwise the row is skipped with a message saying whether the
            // plan or the unit is missing.
            if (unitId > 0 || needAddPlanOrUnit)
            {
                //创建SEKeyword
                SEKeyword sekeyword = new SEKeyword();
                sekeyword.PlanName = planName;
                sekeyword.UnitName = unitName;
                sekeyword.Keyword = keywordName;
                sekeyword.KeywordNameSpecified = true;
                sekeyword.Price = keywordPrice;
                sekeyword.PriceSpecified = true;
                sekeyword.MatchType = matchType;
                sekeyword.MatchTypeSpecified = true;
                sekeyword.PcDestinationUrl = tempUrlStr;
                // Each Specified flag is set only when its value is non-empty, so empty URLs, mini
                // program links and deep links are not sent. Keyword name, price and match type
                // are always flagged.
                sekeyword.PcDestinationUrlSpecified = !string.IsNullOrEmpty(tempUrlStr);
                sekeyword.Tabs = data.Tabs;
                sekeyword.MiniProgramUrl = miniProgramUrl;
                sekeyword.MiniProgramUrlSpecified = !string.IsNullOrEmpty(miniProgramUrl);
                sekeyword.DeepLink = deepLink;
                sekeyword.IsDeepLinkSpecified = !string.IsNullOrEmpty(deepLink);
                sekeyword.MobileDestinationUrl = mobileUrl;
                sekeyword.MobileDestinationUrlSpecified = !string.IsNullOrEmpty(mobileUrl);
                sekeyword.Pause = pause == "暂停";
                // Only "暂停" and "启用" give PauseStatus 1, and only then is the pause state sent.
                // For example, Pause "暂停" gives Pause true and status 1, "启用" gives Pause false
                // and status 1, and an empty value gives status -1 and PauseSpecified false.
                sekeyword.PauseStatus = (pause == "暂停" || pause == "启用") ? 1 : -1;
                sekeyword.PauseSpecified = sekeyword.PauseStatus == 1;
                sekeyword.KeywordLine = data.LineNum;

                if (allowTracking)
                {
                    // With tracking on, the row's OperateMsg and OperateMsg1 carry the PC and
                    // mobile URLs that were sent.
                    data.OperateMsg = tempUrlStr;
                    data.OperateMsg1 = mobileUrl;
                }
                // A known unit id goes straight onto the keyword. A unit already queued in this
                // pass is not queued again, and the keyword is sent with only its plan and unit
                // names.
                if (unitId > 0)
                {
                    sekeyword.UnitId = unitId;
                }
                else if (!arrSEUnit[data.MediaID][accName].Contains(planName, unitName, data.MediaID))
                {
                    //SEUnit新增
                    SEUnit unit = new SEUnit();
                    unit.PlanName = planName;
                    unit.UnitName = unitName;
                    unit.UnitNameSpecified = true;
                    // A new unit gets the media's default max price. Only MediaType.Sm units also
                    // get the default platform OS setting.
                    unit.MaxPrice = DefaultSettings.GetDefaultMaxPrice(data.MediaID);
                    unit.MaxPriceSpecified = true;

                    if (data.MediaID == (int)MediaType.Sm)
                    {
                        unit.ADPlatformOS = DefaultSettings.adPlatForm_sm;
                        unit.ADPlatformOSSpecified = true;
                    }

                    unit.UnitLine = data.LineNum;

                    // The plan is resolved by name. An existing plan gives the unit its PlanId. A
                    // missing plan that is not yet queued in this pass is queued once with
                    // defaults, and later rows for the same plan reuse it.
                    long planId = api.clService.GetPlanIdByName(planName);
                    if (planId > 0)
                    {
                        unit.PlanId = planId;
                    }
                    else if (!arrSEPlan[data.MediaID][accName].Contains(planName, data.MediaID))
                    {
                        //SEPlan新增
                        SEPlan plan = new SEPlan();
                        plan.PlanName = planName;
                        plan.PlanNameSpecified = true;

                        plan.Budget = DefaultSettings.GetDefaultPlanBudget(data.MediaID);
                        plan.BudgetSpecified = true;
                        plan.Pause = DefaultSettings.GetDefaultPause(data.MediaID);
                        plan.PauseStatus = 1;
                        // Device is 3 for MediaType.Baidu and 0 for every other media.
                        plan.Device = data.MediaID == (int)MediaType.Baidu ? 3 : 0;
                        plan.DeviceSpecified = true;
                        plan.ShowProb = 1;
                        plan.ShowProbSpecified = true;

                        plan.MarketingTargetId = DefaultSettings.marketingTargetId;
                        plan.AdType = DefaultSettings.adType;
                        if (data.MediaID == (int)MediaType.Baidu)
                        {
                            plan.BidPrefer = DefaultSettings.bidPrefer;
                            plan.BidPreferSpecified = true;
                            // For MediaType.Baidu, BidPrefer decides which ratio is set: 2 sets
                            // PcPriceRatio, and any other value sets PriceRatio. Other media
                            // always set PriceRatio.
                            if (plan.BidPrefer == 2)
                            {
                                plan.PcPriceRatio = DefaultSettings.GetDefaultRatio(data.MediaID);
                                plan.PcPriceRatioSpecified = true;
                            }
                            else
                            {
                                plan.PriceRatio = DefaultSettings.GetDefaultRatio(data.MediaID);
                                plan.PriceRatioSpecified = true;
                            }
                        }
                        else
                        {
                            plan.PriceRatio = DefaultSettings.GetDefaultRatio(data.MediaID);
                            plan.PriceRatioSpecified = true;
                        }

                        plan.PlanLine = data.LineNum;

                        // The plan and the row that caused it are appended together, so
                        // addPlanDatas holds exactly one row per queued plan. GetOpCnt relies on
                        // that to count new plans.
                        arrSEPlan[data.MediaID][accName].Add(plan);
                        addPlanDatas[data.MediaID][accName].Add(data);
                    }

                    arrSEUnit[data.MediaID][accName].Add(unit);
                    addUnitDatas[data.MediaID][accName].Add(data);
                }
                //SEKeyword新增
                arrSEKeyword[data.MediaID][accName].Add(sekeyword);
                addKeywordDatas[data.MediaID][accName].Add(data);
            }
            else
            {
                // This lookup only chooses the message: a missing plan gives "推广计划不存在", an
                // existing plan gives "推广单元不存在".
                long planId = api.clService.GetPlanIdByName(planName);
                if (!(planId > 0))
                {
                    data.OperateResult = ResultConstant.Skip;
                    data.OperateMsg = "推广计划不存在";
                }
                else
                {
                    data.OperateResult = ResultConstant.Skip;
                    data.OperateMsg = "推广单元不存在";
                }
                return false;
            }
            return true;
        }

        private void CheckURL(string type, string url, ref string info, string errInfo)
        {
            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    if (!url.StartsWith("http://") && !url.StartsWith("https://"))
                    {
                        info += errInfo + "需以http:// or https://开始，";
                    }
                    else if (url.Contains('\t'))
                    {
                        info += errInfo + "包涵非法字符（Tab），";
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e);
            }
        }
        #endregion

        #region 修改关键词
        /// <summary>
        /// Builds one SEKeyword per row, in row order, through GetSEKeyword. Each row is cast to
        /// KeyWordInfo.
        /// </summary>
        private List<SEKeyword> GetSEKeywords(List<OperateInfo> list, bool allowTracking)
        {
            List<SEKeyword> result = new List<SEKeyword>();
            KeyWordInfo kw;
            foreach (var item in list)
            {
                kw = item as KeyWordInfo;
                result.Add(GetSEKeyword(kw, allowTracking));
            }
            return result;
        }

        /// <summary>
        /// Builds an update or delete payload keyed by KeywordId. Only fields that have a value are
        /// flagged as specified, so blank cells leave the online values unchanged.
        /// </summary>
        private SEKeyword GetSEKeyword(KeyWordInfo kwInfo, bool allowTracking)
        {
            SEKeyword sekeyword = new SEKeyword();
            sekeyword.Keyword = kwInfo.Name;
            long kwId = -1;
            // long.TryParse sets kwId to 0 when parsing fails, so a row with ID "abc" gets
            // KeywordId 0, not -1.
            long.TryParse(kwInfo.ID, out kwId);
            sekeyword.KeywordId = kwId;
            if (!string.IsNullOrEmpty(kwInfo.MatchType))
            {
                sekeyword.MatchTypeSpecified = true;
                sekeyword.MatchType = kwInfo.MatchType;
            }
            if (!string.IsNullOrEmpty(kwInfo.Price))
            {
                double price = -1;
                // An unparsable price leaves PriceSpecified false, so the bid is not sent.
                sekeyword.PriceSpecified = double.TryParse(kwInfo.Price, out price);
                // When parsing fails, price holds 0, but PriceSpecified is false.
                sekeyword.Price = price;
            }
            string pcUrl = null;
            string mobileUrl = null;
            if (allowTracking)
            {
                pcUrl = kwInfo.URL;
                mobileUrl = kwInfo.MobileDestinationUrl;
            }
            else
            {
                pcUrl = kwInfo.RealURL;
                mobileUrl = kwInfo.MobileURL;
            }
            if (!string.IsNullOrEmpty(pcUrl))
            {
                sekeyword.PcDestinationUrlSpecified = true;
                sekeyword.PcDestinationUrl = pcUrl;
            }
            if (!string.IsNullOrEmpty(mobileUrl))
            {
                sekeyword.MobileDestinationUrlSpecified = true;
                sekeyword.MobileDestinationUrl = mobileUrl;
            }
            if (!string.IsNullOrEmpty(kwInfo.MiniProgramUrl))
            {
                sekeyword.MiniProgramUrlSpecified = true;
                sekeyword.MiniProgramUrl = kwInfo.MiniProgramUrl;
            }
            if (!string.IsNullOrEmpty(kwInfo.DeepLink))
            {
                // DeepLink is copied without setting a Specified flag.
                sekeyword.DeepLink = kwInfo.DeepLink;
            }
            sekeyword.Tabs = kwInfo.Tabs;
            sekeyword.Pause = kwInfo.Pause == "暂停";
            // Pause is handled the same way as in checkKeyword_Add: only "暂停" or "启用" sends the
            // pause state.
            sekeyword.PauseStatus = (kwInfo.Pause == "暂停" || kwInfo.Pause == "启用") ? 1 : -1;
            sekeyword.PauseSpecified = sekeyword.PauseStatus == 1;
            return sekeyword;
        }

        /// <summary>
        /// For media 1 and 15 only, loads every online keyword under the units named in the rows.
        /// The result is grouped by media and account. Each keyword gets its UnitName and PlanName
        /// filled in, so GetOldkw can match by name. Any exception is logged and thrown again, so
        /// partial data is never returned.
        /// </summary>
        private Dictionary<int, Dictionary<string, List<SEKeyword>>> GetKeywordsByUnitIds(List<OperateInfo> keywords)
        {
            // plandic holds the distinct plan names per media and account, and dics holds the rows
            // per media and account. Both are filled in one pass over the rows.
            Dictionary<int, Dictionary<string, HashSet<string>>> plandic = new Dictionary<int, Dictionary<string, HashSet<string>>>();
            Dictionary<int, Dictionary<string, List<SEKeyword>>> resultdic = new Dictionary<int, Dictionary<string, List<SEKeyword>>>();
            Dictionary<int, Dictionary<string, List<KeyWordInfo>>> dics = new Dictionary<int, Dictionary<string, List<KeyWordInfo>>>();

            // Only media ids 1 and 15 are preloaded. Rows of any other media are left out of the
            // result.
            HashSet<int> medias = new HashSet<int>() { 1, 15 };
            try
            {
                foreach (var keyword in keywords)
                {
                    KeyWordInfo kw = keyword as KeyWordInfo;
                    int mediaid = kw.MediaID;
                    if (!medias.Contains(mediaid))
                    {
                        continue;
                    }
                    if (!dics.ContainsKey(mediaid))
                    {
                        dics.Add(mediaid, new Dictionary<string, List<KeyWordInfo>>());
                    }
                    if (!dics[mediaid].ContainsKey(kw.AccName))
                    {
                        dics[mediaid].Add(kw.AccName, new List<KeyWordInfo>());
                    }
                    dics[mediaid][kw.AccName].Add(kw);

                    if (!plandic.ContainsKey(mediaid))
                    {
                        plandic.Add(mediaid, new Dictionary<string, HashSet<string>>());
                    }
                    if (!plandic[mediaid].ContainsKey(kw.AccName))
                    {
                        plandic[mediaid].Add(kw.AccName, new HashSet<string>());
                    }
                    plandic[mediaid][kw.AccName].Add(kw.PlanName);
                }

                foreach (var mediaid in plandic.Keys)
                {
                    foreach (var accName in plandic[mediaid].Keys)
                    {
                        // Uses the overload with no error output. An account with no API is
                        // passed over here, and its rows are skipped later.
                        RENTETIX api = RENTETIXCache.GetAPIPro(mediaid, accName);
                        if (api == null)
                        {
                            continue;
                        }
                        // IsDeepLink is set to false on the session before these reads.
                        api.Authheader.IsDeepLink = false;
                        List<string> plannames = plandic[mediaid][accName].ToList();
                        List<long> oldunits = new List<long>();
                        Dictionary<long, SEUnit> unitdicid = new Dictionary<long, SEUnit>();
                        List<SEPlan> planlist = new List<SEPlan>();
                        foreach (var planname in plannames)
                        {
                            // Two calls are made per distinct plan name: one for the plan itself
                            // and one for its units. The plans are kept so that keyword PlanNames
                            // can be filled in later.
                            var sp = api.clService.GetPlanByName(new[] { planname });
                            var sus= api.clService.GetUnitByPlanName(planname);
                            if (sp != null && sp.Length > 0)
                            {
                                planlist.AddRange(sp.ToList());
                            }
                            if (sus != null && sus.Length > 0)
                            {
                                var kws = dics[mediaid][accName];
                                if (kws != null && kws.Count > 0)
                                {
                                    foreach (var su in sus)
                                    {
                                        // A unit is kept when any row of the account names it,
                                        // whatever plan that row names. unitdicid keeps one entry
                                        // per unit id, for looking up names later.
                                        int iMatch = kws.Where(t => t.UnitName == su.UnitName).Count();
                                        if (iMatch > 0)
                                        {
                                            oldunits.Add(su.UnitId);
                                            if (!unitdicid.ContainsKey(su.UnitId))
                                            {
                                                unitdicid.Add(su.UnitId, su);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (oldunits.Count > 0)
                        {
                            List<long> oldkeyids = new List<long>();
                            if (!resultdic.ContainsKey(mediaid))
                            {
                                resultdic.Add(mediaid, new Dictionary<string, List<SEKeyword>>());
                            }
                            if (!resultdic[mediaid].ContainsKey(accName))
                            {
                                resultdic[mediaid].Add(accName, new List<SEKeyword>());
                            }
                            // Unit ids are sent to GetKeywords in groups of six, with 5 as the
                            // second argument. For example, 14 units give calls with 6, 6 and then
                            // the remaining 2 after the loop.
                            foreach (var t in oldunits)
                            {
                                oldkeyids.Add(t);
                                if (oldkeyids.Count == 6)
                                {
                                    var kws = api.clService.GetKeywords(oldkeyids.ToArray(), 5);
                                    if (kws != null && kws.Length > 0)
                                    {
                                        foreach (var kw in kws)
                                        {
                                            // Each returned keyword gets its unit's name from
                                            // unitdicid. It gets the name of the first plan whose
                                            // PlanId matches the unit's PlanId, and PlanName stays
                                            // as returned when no plan matches.
                                            kw.UnitName = unitdicid[kw.UnitId].UnitName;
                                            foreach (var p in planlist)
                                            {
                                                if (p.PlanId == unitdicid[kw.UnitId].PlanId)
                                                {
                                                    kw.PlanName = p.PlanName;
                                                    break;
                                                }
                                            }
                                        }
                                        resultdic[mediaid][accName].AddRange(kws.ToList());
                                    }
                                    oldkeyids.Clear();
                                }
                            }
                            // Sends the last group of fewer than six unit ids.
                            if (oldkeyids.Count > 0)
                            {
                                var kws = api.clService.GetKeywords(oldkeyids.ToArray(), 5);
                                if (kws != null && kws.Length > 0)
                                {
                                    foreach (var kw in kws)
                                    {
                                        kw.UnitName = unitdicid[kw.UnitId].UnitName;
                                        foreach (var p in planlist)
                                        {
                                            if (p.PlanId == unitdicid[kw.UnitId].PlanId)
                                            {
                                                kw.PlanName = p.PlanName;
                                                break;
                                            }
                                        }
                                    }
                                    resultdic[mediaid][accName].AddRange(kws.ToList());
                                }
                                oldkeyids.Clear();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is thrown again. UpdateKeyword calls this inside its try block, so
                // the failure counts as one attempt there.
                CLLog.Error(ex.Message, ex);
                throw;
            }

            return resultdic;
        }

        /// <summary>
        /// Updates keywords by their ID column, with no outer retry loop. Rows are grouped by media
        /// and account. For each account with a session, the live keywords are fetched by id, rows
        /// are filtered against them, and payloads are sent in batches of the media's budget. Rows
        /// of an account with no session are marked Skip with the lookup's error text.
        /// </summary>
        public OperateInfo UpdateKeywordById(List<OperateInfo> keywords, bool allowTracking)
        {
            OperateInfo optResult = new OperateInfo();
            #region 预处理
            var opdic = GetOpDic(keywords);
            foreach (var mediaId in opdic.Keys)
            {
                // GetLimitCount(mediaId, 3) gives the batch size. For example, with a budget of
                // 100, 250 rows are sent as 100, 100 and 50.
                int budget = NorraTor.Common.Function.GetLimitCount(mediaId, 3);
                foreach (var accName in opdic[mediaId].Keys)
                {
                    #region 预处理请求数据
                    var oprList = opdic[mediaId][accName];
                    string errTip = null;
                    var api = RENTETIXCache.GetAPIPro(mediaId, accName, ref errTip);
                    if (api != null)
                    {
                        var keywordids = GetKeywordIds(oprList);
                        long[] wordids = keywordids.ToArray();
                        // GetWords returns null when every attempt throws. TransToDic then gives
                        // an empty dictionary, and FilterRequestDic marks each row Skip with
                        // "未找到对应关键词".
                        var sekeywords = GetWords(api, wordids);
                        var dicSeKeyword = TransToDic(sekeywords);
                        // requestDic keeps only rows whose keyword exists online and whose tabs
                        // resolved, keyed by the trimmed ID.
                        var requestDic = FilterRequestDic(dicSeKeyword, oprList);
                        if (requestDic != null && requestDic.Keys.Count > 0)
                        {
                            List<SEKeyword> preData = GetSEKeywords(requestDic.Values.ToList(), allowTracking);
                            foreach (var seKw in preData)
                            {
                                tempKeywordSet.Add(seKw);
                                if (tempKeywordSet.Count == budget)
                                {
                                    var oresult = UpdateWords(api, tempKeywordSet.ToArray());
                                    // Results are applied against the whole account's requestDic,
                                    // not just the current batch.
                                    GetResultForKeywordById(oresult, requestDic);
                                    tempKeywordSet.Clear();
                                }
                            }

                            if (tempKeywordSet.Count > 0)
                            {
                                var oresult = UpdateWords(api, tempKeywordSet.ToArray());
                                GetResultForKeywordById(oresult, requestDic);
                                tempKeywordSet.Clear();
                            }
                        }
                    }
                    else
                    {
                        foreach (var kw in oprList)
                        {
                            kw.OperateResult = ResultConstant.Skip;
                            kw.OperateMsg = errTip;
                        }
                    }
                    #endregion
                }
            }
            AnalyseResult(optResult, keywords);
            #endregion
            return optResult;
        }

        /// <summary>
        /// Marks a row Success for each keyword in oresult.Obj, matched by KeywordId, and passes
        /// PARTIAL or FAILURE results to SetError. A result whose Obj is not an SEKeyword array
        /// marks nothing as Success.
        /// </summary>
        private void GetResultForKeywordById(OperResult oresult, Dictionary<string, OperateInfo> requestDic)
        {
            #region 解析数据
            var seList = oresult.Obj as SEKeyword[];
            if (seList != null)
            {
                foreach (var item in seList)
                {
                    requestDic[item.KeywordId.ToString()].OperateResult = ResultConstant.Success;
                }
            }
            if (oresult.Code == AGSTATUS.PARTIAL || oresult.Code == AGSTATUS.FAILURE)
            {
                SetError(requestDic, oresult);
            }
            #endregion
        }

        /// <summary>
        /// With a FailureCollection, each failure carrying an SEKeyword marks the row with that
        /// keyword's id as Error, using the failure's message. Ids not in requestDic are ignored,
        /// and failures with no SEKeyword are only logged. With no FailureCollection, every row in
        /// requestDic gets Error and the overall message, so the caller's choice of requestDic
        /// decides how many rows are marked.
        /// </summary>
        private void SetError(Dictionary<string, OperateInfo> requestDic, OperResult oresult)
        {
            SEKeyword removeKw;
            string kwIdKey;
            if (oresult.FailureCollection != null)
            {
                foreach (OperFailure failure in oresult.FailureCollection)
                {
                    removeKw = failure.FailureObj as SEKeyword;
                    if (removeKw != null)
                    {
                        kwIdKey = removeKw.KeywordId.ToString();
                        if (requestDic.ContainsKey(kwIdKey))
                        {
                            requestDic[kwIdKey].OperateMsg = failure.FailureMessage;
                            requestDic[kwIdKey].OperateResult = ResultConstant.Error;
                        }
                    }
                    else
                    {
                        CLLog.Error("通过ID更新关键词：某个逻辑错误");
                    }
                }
            }
            else
            {
                foreach (var item in requestDic.Keys)
                {
                    kwIdKey = item;
                    requestDic[kwIdKey].OperateMsg = oresult.Message;
                    requestDic[kwIdKey].OperateResult = ResultConstant.Error;
                }
            }
        }

        /// <summary>
        /// Updates keywords identified by plan, unit and keyword name, inside the same five-attempt
        /// retry loop as AddKeyword. A row whose keyword is found online is queued for update. A
        /// row that passes validation but has no online keyword falls back to checkKeyword_Add.
        /// Adds are sent before updates. newPlanCnt and newUnitCnt report how many plans and units
        /// were queued for creation.
        /// </summary>
        public OperateInfo UpdateKeyword(List<OperateInfo> keywords, bool needAddPlanOrUnit, bool allowTracking, out int newPlanCnt, out int newUnitCnt)
        {
            OperateInfo optResult = new OperateInfo();
            // Both counts stay 0 unless an attempt reaches the send phase.
            newPlanCnt = newUnitCnt = 0;
            int i = 0;
            while (i < 5)
            {
                #region 更新关键词
                bool isSuccess = true;
                optResult = new OperateInfo();
                Dictionary<int, Dictionary<string, SEKeywordCollection>> arrUpdateSEKeyword = new Dictionary<int, Dictionary<string, SEKeywordCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> updateKeywordDatas = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                Dictionary<int, Dictionary<string, SEPlanCollection>> arrSEPlan = new Dictionary<int, Dictionary<string, SEPlanCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> addPlanDatas = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                Dictionary<int, Dictionary<string, SEUnitCollection>> arrSEUnit = new Dictionary<int, Dictionary<string, SEUnitCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> addUnitDatas = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                Dictionary<int, Dictionary<string, SEKeywordCollection>> arrSEKeyword = new Dictionary<int, Dictionary<string, SEKeywordCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> addKeywordDatas = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                try
                {
                    // The MediaType.Baidu and MediaType.Sm lookups in GetOldkw read this preload.
                    // It is rebuilt on each attempt, and an exception from it fails the attempt.
                    var preDic = GetKeywordsByUnitIds(keywords);

                    for (int iLineNo = 0; iLineNo < keywords.Count; iLineNo++)
                    {
                        KeyWordInfo data = keywords[iLineNo] as KeyWordInfo;
                        if (!string.IsNullOrEmpty(data.OperateResult)) continue;
                        // Both message fields are cleared before checking, so text from earlier
                        // processing does not mix with this run's messages.
                        data.OperateMsg = string.Empty;
                        data.OperateMsg1 = string.Empty;
                        if (checkKeyword_Update(data, arrUpdateSEKeyword, updateKeywordDatas, allowTracking, preDic))
                        {
                            continue;
                        }
                        else
                        {
                            // The fallback applies when checkKeyword_Update returned false without
                            // marking the row Skip, which happens when GetOldkw finds no keyword.
                            // For example, a valid row whose keyword is not online is passed to
                            // checkKeyword_Add and queued as a new keyword. Blank rows and rows
                            // already rejected as Skip do not fall back.
                            if (!isNullOrEmptyOrSuccessData(data) && data.OperateResult != ResultConstant.Skip)
                            {
                                //更新失败，需新增关键词
                                bool ret = checkKeyword_Add(data, arrSEPlan, arrSEUnit, arrSEKeyword, addPlanDatas, addUnitDatas, addKeywordDatas, needAddPlanOrUnit, allowTracking);
                                if (!ret)
                                {
                                    // A failed add is prefixed so the message shows the row needed
                                    // adding rather than updating.
                                    keywords[iLineNo].OperateMsg = "需新增该关键词，新增时出错，错误信息：" + keywords[iLineNo].OperateMsg;
                                }
                                optResult.OperateMsg += GetErrorMsg(keywords[iLineNo]);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    isSuccess = false;
                    i++;
                    CLLog.Error("更新关键词.预处理数据时发生错误！", e);
                    optResult.OperateMsg += string.Format("第{0}次操作\r\n更新关键词.预处理数据时发生错误！错误原因：\r\n{1}", i, e.Message);
                    System.Threading.Thread.Sleep(1000);
                }

                if (isSuccess)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(400);

                        optResult.OperateMsg += AddPlan(arrSEPlan, addPlanDatas, true);
                        // addPlanDatas holds one row per queued plan, so this counts the plans
                        // queued, not the rows that used them.
                        newPlanCnt = GetOpCnt(addPlanDatas);

                        ResetResult(keywords);
                        System.Threading.Thread.Sleep(400);

                        optResult.OperateMsg += AddUnit(arrSEUnit, addUnitDatas, true);
                        newUnitCnt = GetOpCnt(addUnitDatas);

                        ResetResult(keywords);
                        System.Threading.Thread.Sleep(400);

                        // This prefix marks add errors for rows that came from the update
                        // fallback.
                        optResult.OperateMsg += AddKeyword(arrSEPlan, arrSEUnit, arrSEKeyword, addKeywordDatas, "需新增该关键词，新增时出错，");
                        if (arrUpdateSEKeyword.Count > 0)
                        {
                            foreach (int mediaId in arrUpdateSEKeyword.Keys)
                            {
                                int budget = NorraTor.Common.Function.GetLimitCount(mediaId, 3);
                                foreach (var userName in arrUpdateSEKeyword[mediaId].Keys)
                                {
                                    string errPreFix = string.Empty;
                                    string errMsg = string.Empty;
                                    RENTETIX api = RENTETIXCache.GetAPIPro(mediaId, userName, ref errMsg);
                                    if (api == null)
                                    {
                                        continue;
                                    }
                                    // IsDeepLink is set to false before the update calls in this
                                    // path. UpdateWords and UpdateKeywordBid set it to true.
                                    api.Authheader.IsDeepLink = false;
                                    if (arrUpdateSEKeyword[mediaId][userName].Count > 0)
                                    {
                                        errPreFix = getErrPreFix(api.SE);
                                        SEKeyword[] optData = arrUpdateSEKeyword[mediaId][userName].ToArray();
                                        if (optData != null && optData.Length > 0)
                                        {
                                            foreach (var seKw in optData)
                                            {
                                                tempKeywordSet.Add(seKw);
                                                if (tempKeywordSet.Count == budget)
                                                {
                                                    var oresult = api.clService.UpdateKeyword(tempKeywordSet.ToArray());
                                                    // GetResult receives the account's full row list
                                                    // together with the KeywordLine values of this
                                                    // batch.
                                                    var updOpr = GetResult(oresult, updateKeywordDatas[mediaId][userName], new List<int>(tempKeywordSet.Select(t => t.KeywordLine).ToList()), errPreFix);
                                                    optResult.OperateMsg += string.Format("【{0}账户更新关键词】{1}\r\n{2}", userName, updOpr.OperateResult, updOpr.OperateMsg) + "\r\n";
                                                    tempKeywordSet.Clear();
                                                }
                                            }
                                            if (tempKeywordSet.Count > 0)
                                            {
                                                var oresult = api.clService.UpdateKeyword(tempKeywordSet.ToArray());
                                                var updOpr = GetResult(oresult, updateKeywordDatas[mediaId][userName], new List<int>(tempKeywordSet.Select(t => t.KeywordLine).ToList()), errPreFix);
                                                optResult.OperateMsg += string.Format("【{0}账户更新关键词】{1}\r\n{2}", userName, updOpr.OperateResult, updOpr.OperateMsg) + "\r\n";
                                                tempKeywordSet.Clear();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        AnalyseResult(optResult, keywords);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("更新关键词时发生错误！", ex);
                        // The buffer is cleared so the next attempt does not start with keywords
                        // left over from the batch that threw.
                        tempKeywordSet.Clear();
                        i++;
                        optResult.OperateMsg += string.Format("第{0}次操作\r\n更新关键词时发生错误！错误原因：\r\n{1}", i, ex.Message);
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
                #endregion
            }
            if (i >= 5)
            {
                optResult.OperateResult = ResultConstant.Error;
            }
            return optResult;
        }
        #endregion

        #region 删除关键词
        /// <summary>
        /// Deletes keywords by their ID column, in the same flow as UpdateKeywordById: group rows
        /// by media and account, fetch by id, filter, and send in batches of the media's budget.
        /// The payload is built with allowTracking false. Unlike the update path, results are
        /// applied only to the rows of the batch just sent.
        /// </summary>
        public OperateInfo DeleteKeywordById(List<OperateInfo> keywords)
        {
            OperateInfo optResult = new OperateInfo();
            #region 预处理
            var opdic = GetOpDic(keywords);
            foreach (var mediaId in opdic.Keys)
            {
                int budget = NorraTor.Common.Function.GetLimitCount(mediaId, 3);
                foreach (var accName in opdic[mediaId].Keys)
                {
                    #region 预处理请求数据
                    var oprList = opdic[mediaId][accName];
                    string errTip = null;
                    var api = RENTETIXCache.GetAPIPro(mediaId, accName, ref errTip);
                    if (api != null)
                    {
                        var keywordids = GetKeywordIds(oprList);
                        long[] wordids = keywordids.ToArray();
                        var sekeywords = GetWords(api, wordids);
                        var dicSeKeyword = TransToDic(sekeywords);
                        var requestDic = FilterRequestDic(dicSeKeyword, oprList);
                        if (requestDic != null && requestDic.Keys.Count > 0)
                        {
                            List<SEKeyword> preData = GetSEKeywords(requestDic.Values.ToList(), false);
                            foreach (var seKw in preData)
                            {
                                tempKeywordSet.Add(seKw);
                                if (tempKeywordSet.Count == budget)
                                {
                                    var oresult = DeleteWords(api, tempKeywordSet.ToArray());
                                    // GetBatchDic limits the marking to this batch's rows, so a
                                    // success, or a failure with no FailureCollection, touches
                                    // only them.
                                    GetDeleteResultForKeywordById(oresult, GetBatchDic(requestDic, tempKeywordSet));
                                    tempKeywordSet.Clear();
                                }
                            }

                            if (tempKeywordSet.Count > 0)
                            {
                                var oresult = DeleteWords(api, tempKeywordSet.ToArray());
                                GetDeleteResultForKeywordById(oresult, GetBatchDic(requestDic, tempKeywordSet));
                                tempKeywordSet.Clear();
                            }
                        }
                    }
                    else
                    {
                        foreach (var kw in oprList)
                        {
                            kw.OperateResult = ResultConstant.Skip;
                            kw.OperateMsg = errTip;
                        }
                    }
                    #endregion
                }
            }
            AnalyseResult(optResult, keywords);
            #endregion
            return optResult;
        }

        /// <summary>
        /// Success marks every row in requestDic, which holds the rows of one batch.
        /// </summary>
        private void GetDeleteResultForKeywordById(OperResult oresult, Dictionary<string, OperateInfo> requestDic)
        {
            // SUCCESS marks every row of the batch. The update path instead marks only the
            // keywords returned in oresult.Obj.
            if (oresult.Code == AGSTATUS.SUCCESS)
            {
                foreach (var item in requestDic.Values)
                {
                    item.OperateResult = ResultConstant.Success;
                }
            }
            if (oresult.Code == AGSTATUS.PARTIAL || oresult.Code == AGSTATUS.FAILURE)
            {
                SetError(requestDic, oresult);
            }
        }

        /// <summary>
        /// Picks the rows of requestDic whose keyword is in the given batch.
        /// </summary>
        private Dictionary<string, OperateInfo> GetBatchDic(Dictionary<string, OperateInfo> requestDic, IEnumerable<SEKeyword> batch)
        {
            // Matches rows by keyword id string. For example, a batch with ids 11 and 12 against
            // keys "11", "12" and "13" returns the entries for "11" and "12".
            HashSet<string> ids = new HashSet<string>(batch.Select(t => t.KeywordId.ToString()));
            return requestDic.Where(p => ids.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value);
        }

        /// <summary>
        /// Groups rows by media id and then account name, keeping their original order within each
        /// account. Each row is cast to KeyWordInfo to read those two fields.
        /// </summary>
        private Dictionary<int, Dictionary<string, List<OperateInfo>>> GetOpDic(List<OperateInfo> opList)
        {
            Dictionary<int, Dictionary<string, List<OperateInfo>>> dic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
            KeyWordInfo kw;
            int mediaId;
            string accName;
            foreach (var item in opList)
            {
                kw = item as KeyWordInfo;
                mediaId = kw.MediaID;
                accName = kw.AccName;
                if (!dic.ContainsKey(mediaId))
                {
                    dic.Add(mediaId, new Dictionary<string, List<OperateInfo>>());
                }
                if (!dic[mediaId].ContainsKey(accName))
                {
                    dic[mediaId].Add(accName, new List<OperateInfo>());
                }
                dic[mediaId][accName].Add(item);
            }
            return dic;
        }

        private List<long> GetKeywordIds(List<OperateInfo> operList)
        {
            List<long> ids = new List<long>();
            KeyWordInfo data;
            long kwId;
            foreach (var item in operList)
            {
                data = item as KeyWordInfo;
                kwId = -1;
                // IDs that do not parse are left out and never reach the API, so FilterRequestDic
                // later reports them as not found. long.TryParse accepts surrounding whitespace by
                // default, so " 12 " parses to 12, which matches the trimmed key "12" in
                // FilterRequestDic.
                if (long.TryParse(data.ID, out kwId))
                {
                    ids.Add(kwId);
                }
            }
            return ids;
        }

        /// <summary>
        /// dic keys:keywordId
        /// </summary>
        /// <param name="sekeywords"></param>
        /// <returns></returns>
        private Dictionary<string, SEKeyword> TransToDic(SEKeyword[] sekeywords)
        {
            // A null array gives an empty dictionary. When an id appears twice, the first keyword
            // is kept.
            Dictionary<string, SEKeyword> dic = new Dictionary<string, SEKeyword>();
            if (sekeywords != null)
            {
                foreach (SEKeyword item in sekeywords)
                {
                    if (!dic.ContainsKey(item.KeywordId.ToString()))
                    {
                        dic.Add(item.KeywordId.ToString(), item);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 筛选要操作的关键词对象
        /// seDic keys:keywordId
        /// kwDic keys:keywordId
        /// </summary>
        /// <param name="seDic"></param>
        /// <param name="oprList"></param>
        /// <returns></returns>
        private Dictionary<string, OperateInfo> FilterRequestDic(Dictionary<string, SEKeyword> seDic, List<OperateInfo> oprList)
        {
            // Keys are the trimmed ID of each row. A row whose ID is not among the live keywords
            // is marked Skip with "未找到对应关键词".
            Dictionary<string, OperateInfo> requestDic = new Dictionary<string, OperateInfo>();
            KeyWordInfo data;
            foreach (var item in oprList)
            {
                data = item as KeyWordInfo;
                if (seDic.ContainsKey(data.ID.Trim()))
                {
                    // When several rows share one ID, only the first is entered. Later duplicates
                    // still go through the tab handling below, but they are not sent and get no
                    // result from this method.
                    if (!requestDic.ContainsKey(data.ID.Trim()))
                    {
                        requestDic.Add(data.ID.Trim(), data);
                    }

                    // Only MediaType.Baidu rows resolve tab names to tab ids. Every other media
                    // gets Tabs {0}.
                    if (data.MediaID == (int)MediaType.Baidu)
                    {
                        var accName = data.AccName;
                        var errTip = string.Empty;
                        RENTETIX api = RENTETIXCache.GetAPIPro(data.MediaID, accName, ref errTip);

                        SETabs[] tabsSE = null;
                        if (!tabsData.ContainsKey(accName))
                        {
                            // Tabs are fetched once per account and cached in tabsData for later
                            // rows and calls.
                            tabsSE = api.GetAccountTabs(11);
                            tabsData.Add(accName, tabsSE);
                        }
                        else
                        {
                            tabsSE = tabsData[accName];
                        }
                        if (!string.IsNullOrEmpty(data.TabsShow))
                        {
                            var oldTabs = seDic[data.ID.Trim()].Tabs;

                            // "不设置标签" sets Tabs to {0}. An empty TabsShow leaves the row's Tabs
                            // unchanged.
                            if (data.TabsShow == "不设置标签")
                            {
                                data.Tabs = new[] { 0 };
                            }
                            else
                            {
                                // Names are split on commas and compared exactly, so "a, b" looks
                                // for " b", including its leading space.
                                List<string> tabsUpdate = new List<string>(data.TabsShow.Split(','));

                                var tabOnline = tabsSE.Select(item1 => item1.TabName).ToList();

                                // If any one name is unknown, the row is rejected and taken out
                                // of requestDic, so it is not sent.
                                if (!tabsUpdate.All(t => tabOnline.Any(b => b == t)))
                                {
                                    item.OperateResult = ResultConstant.Skip;
                                    item.OperateMsg = "标签不存在";
                                    // Only this row's own entry is removed. If an earlier row with
                                    // the same ID holds the entry, that entry stays.
                                    if (requestDic[data.ID.Trim()] == item)
                                    {
                                        requestDic.Remove(data.ID.Trim());
                                    }
                                    continue;
                                }
                                List<int> ts = new List<int>();
                                foreach (var tab in tabsUpdate)
                                {
                                    var m = tabsSE.Where(t => t.TabName == tab).FirstOrDefault();
                                    if (m != null)
                                    {
                                        ts.Add(m.TabId);
                                    }
                                }

                                data.Tabs = ts.ToArray();

                                // When the keyword already has tabs, and the first of them is not
                                // 0, the old and new ids are merged. Union keeps the old order and
                                // then adds new ids not yet present. For example, old {5, 7} and
                                // new {7, 9} give {5, 7, 9}. With no old tabs, or old tabs
                                // starting with 0, the new ids replace them.
                                if (oldTabs != null && oldTabs.Count() > 0 && oldTabs[0] != 0)
                                {
                                    var newTabs = data.Tabs != null && data.Tabs.Length > 0 ? data.Tabs : new int[0];
                                    List<int> tsOld = new List<int>(oldTabs);
                                    List<int> tsNew = new List<int>(newTabs);
                                    var tsRet = tsOld.Union(tsNew).ToList();
                                    data.Tabs = tsRet.ToArray();
                                }
                            }
                        }
                    }
                    else
                    {
                        data.Tabs = new[] { 0 };
                    }
                }
                else
                {
                    item.OperateResult = ResultConstant.Skip;
                    item.OperateMsg = "未找到对应关键词";
                }
            }

            return requestDic;
        }

        /// <summary>
        /// Makes up to totalTryCnt attempts, logging each exception and sleeping one second after
        /// every failed attempt, including the last. It returns the first successful result, or
        /// null when all attempts throw. IsDeepLink is set to false first.
        /// </summary>
        private SEKeyword[] GetWords(RENTETIX api, long[] ids)
        {
            api.Authheader.IsDeepLink = false;
            SEKeyword[] words = null;
            for (int i = 0; i < totalTryCnt; i++)
            {
                try
                {
                    words = api.clService.GetKeywordById(ids);
                    return words;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                }
                System.Threading.Thread.Sleep(1000);
            }
            return words;
        }

        /// <summary>
        /// Sets IsDeepLink to true, then makes up to totalTryCnt attempts with no pause between
        /// them. When every attempt throws, it returns a FAILURE result carrying the last exception
        /// message, so callers always get an OperResult to inspect.
        /// </summary>
        private OperResult UpdateWords(RENTETIX api, SEKeyword[] words)
        {
            api.Authheader.IsDeepLink = true;
            OperResult result = null;
            string resultMsg = null;
            for (int i = 0; i < totalTryCnt; i++)
            {
                try
                {
                    result = api.clService.UpdateKeyword(words);
                    return result;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    resultMsg = ex.Message;
                }
            }
            if (result == null)
            {
                result = new OperResult { Code = AGSTATUS.FAILURE, Message = resultMsg };
            }
            return result;
        }

        /// <summary>
        /// Like UpdateWords, this never returns null. After the last failure it builds a FAILURE
        /// result with the last exception message.
        /// </summary>
        private OperResult DeleteWords(RENTETIX api, SEKeyword[] words)
        {
            OperResult result = null;
            string resultMsg = null;
            for (int i = 0; i < totalTryCnt; i++)
            {
                try
                {
                    result = api.clService.DeleteKeyword(words);
                    return result;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    resultMsg = ex.Message;
                }
            }
            if (result == null)
            {
                result = new OperResult { Code = AGSTATUS.FAILURE, Message = resultMsg };
            }
            return result;
        }

        /// <summary>
        /// Deletes keywords by plan, unit and keyword name, inside the same five-attempt retry loop
        /// as AddKeyword. Phase one validates each row with checkKeyword_Del, then resolves the
        /// plan and unit ids online and queues a payload per account. Phase two sends each
        /// account's queue in batches of the media's budget and collects the results through
        /// GetResult.
        /// </summary>
        public OperateInfo DeleteKeyword(List<OperateInfo> keywords)
        {
            OperateInfo optResult = new OperateInfo();
            int i = 0;
            while (i < 5)
            {
                #region 删除关键词
                bool isSuccess = true;
                optResult = new OperateInfo();
                Dictionary<int, Dictionary<string, SEKeywordCollection>> arrSEKeyword = new Dictionary<int, Dictionary<string, SEKeywordCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> delKeywordDatas = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                try
                {
                    for (int iLineNo = 0; iLineNo < keywords.Count; iLineNo++)
                    {
                        KeyWordInfo data = keywords[iLineNo] as KeyWordInfo;
                        if (!string.IsNullOrEmpty(data.OperateResult)) continue;
                        if (!checkKeyword_Del(data))
                        {
                            optResult.OperateMsg += GetErrorMsg(keywords[iLineNo]);
                            continue;
                        }
                        string accName = data.AccName,
                                    planName = data.PlanName,
                                    unitName = data.UnitName,
                                    keywordName = data.Name;
                        // checkKeyword_Del has already rejected rows with no session, so this
                        // overload without error output is used here.
                        RENTETIX API = RENTETIXCache.GetAPIPro(data.MediaID, accName);

                        if (!arrSEKeyword.ContainsKey(data.MediaID))
                        {
                            arrSEKeyword.Add(data.MediaID, new Dictionary<string, SEKeywordCollection>());
                        }
                        if (!delKeywordDatas.ContainsKey(data.MediaID))
                        {
                            delKeywordDatas.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!arrSEKeyword[data.MediaID].ContainsKey(accName))
                        {
                            arrSEKeyword[data.MediaID].Add(accName, new SEKeywordCollection());
                            delKeywordDatas[data.MediaID].Add(accName, new List<OperateInfo>());
                        }

                        // Each row costs two lookups. A missing plan or unit skips the row with
                        // its own message before anything is queued.
                        long planId = API.clService.GetPlanIdByName(planName);
                        if (!(planId > 0))
                        {
                            data.OperateResult = ResultConstant.Skip;
                            data.OperateMsg = "推广计划不存在";
                            optResult.OperateMsg += GetErrorMsg(keywords[iLineNo]);
                            continue;
                        }

                        long unitId = API.clService.GetUnitIdByName(planName, unitName);
                        if (!(unitId > 0))
                        {
                            data.OperateResult = ResultConstant.Skip;
                            data.OperateMsg = "推广单元不存在";
                            optResult.OperateMsg += GetErrorMsg(keywords[iLineNo]);
                            continue;
                        }

                        // The payload has no KeywordId. The keyword is identified by its unit id,
                        // name and match type.
                        SEKeyword sekeyword = new SEKeyword();
                        sekeyword.PlanName = planName;
                        sekeyword.UnitId = unitId;
                        sekeyword.UnitName = unitName;
                        sekeyword.Keyword = keywordName;
                        sekeyword.MatchType = data.MatchType;
                        sekeyword.KeywordLine = data.LineNum;
                        arrSEKeyword[data.MediaID][accName].Add(sekeyword);
                        delKeywordDatas[data.MediaID][accName].Add(data);
                    }
                }
                catch (Exception e)
                {
                    isSuccess = false;
                    i++;
                    CLLog.Error("删除关键词.预处理数据时发生错误！", e);
                    optResult.OperateMsg += string.Format("第{0}次操作\r\n删除关键词.预处理数据时发生错误！错误原因：\r\n{1}", i, e.Message);
                    System.Threading.Thread.Sleep(1000);
                }

                // This 400 ms pause also runs after a failed phase one, on top of the one-second
                // sleep.
                System.Threading.Thread.Sleep(400);
                if (isSuccess)
                {
                    try
                    {
                        if (arrSEKeyword.Count > 0)
                        {
                            foreach (var mediaId in arrSEKeyword.Keys)
                            {
                                int budget = NorraTor.Common.Function.GetLimitCount(mediaId, 3);
                                foreach (var userName in arrSEKeyword[mediaId].Keys)
                                {
                                    string errPreFix = string.Empty;
                                    RENTETIX API = RENTETIXCache.GetAPIPro(mediaId, userName);
                                    if (API == null)
                                    {
                                        continue;
                                    }
                                    if (arrSEKeyword[mediaId][userName].Count > 0)
                                    {
                                        errPreFix = getErrPreFix(API.SE);
                                        SEKeyword[] delOptData = arrSEKeyword[mediaId][userName].ToArray();
                                        foreach (var seKw in delOptData)
                                        {
                                            tempKeywordSet.Add(seKw);
                                            if (tempKeywordSet.Count == budget)
                                            {
                                                OperResult oresult = API.clService.DeleteKeyword(tempKeywordSet.ToArray());
                                                // GetResult gets the account's full row list on
                                                // every batch, without the batch's line numbers that
                                                // UpdateKeyword passes.
                                                OperateInfo delOpr = GetResult(oresult, delKeywordDatas[mediaId][userName], errPreFix);
                                                optResult.OperateMsg += string.Format("【{0}账户删除关键词】{1}\r\n{2}", userName, delOpr.OperateResult, delOpr.OperateMsg) + "\r\n";
                                                tempKeywordSet.Clear();
                                            }
                                        }
                                        if (tempKeywordSet.Count > 0)
                                        {
                                            OperResult oresult = API.clService.DeleteKeyword(tempKeywordSet.ToArray());
                                            OperateInfo delOpr = GetResult(oresult, delKeywordDatas[mediaId][userName], errPreFix);
                                            optResult.OperateMsg += string.Format("【{0}账户删除关键词】{1}\r\n{2}", userName, delOpr.OperateResult, delOpr.OperateMsg) + "\r\n";
                                            tempKeywordSet.Clear();
                                        }
                                    }
                                }
                            }
                        }
                        AnalyseResult(optResult, keywords);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("删除关键词时发生错误！", ex);
                        tempKeywordSet.Clear();
                        i++;
                        optResult.OperateMsg += string.Format("第{0}次操作\r\n删除关键词时发生错误！错误原因：\r\n{1}", i, ex.Message);
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
                #endregion
            }
            if (i >= 5)
            {
                optResult.OperateResult = ResultConstant.Error;
            }
            return optResult;
        }
        #endregion

        #region 修改关键词出价
        /// <summary>
        /// Changes keyword prices inside the same five-attempt retry loop as AddKeyword.
        /// checkKeyword_UpdateBid validates each row, finds the keyword online and computes the new
        /// price. Each account's queue is then sent in a single UpdateKeyword call, not in batches.
        /// After each call, MergeKeywordPidAndUidForUpdate is given the result and the account's
        /// rows.
        /// </summary>
        public OperateInfo UpdateKeywordBid(List<OperateInfo> keywords)
        {
            OperateInfo optResult = null;
            int i = 0;
            while (i < 5)
            {
                #region 更新出价
                bool isSuccess = true;
                optResult = new OperateInfo();
                Dictionary<int, Dictionary<string, SEKeywordCollection>> arrUpdateSEKeyword = new Dictionary<int, Dictionary<string, SEKeywordCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> updateKeywordDatas = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                try
                {
                    for (int iLineNo = 0; iLineNo < keywords.Count; iLineNo++)
                    {
                        KeyWordInfo data = keywords[iLineNo] as KeyWordInfo;
                        if (!string.IsNullOrEmpty(data.OperateResult)) continue;
                        if (checkKeyword_UpdateBid(data, arrUpdateSEKeyword, updateKeywordDatas, iLineNo))
                        {
                            continue;
                        }
                        else
                        {
                            optResult.OperateMsg += GetErrorMsg(keywords[iLineNo]);
                        }
                    }
                }
                catch (Exception e)
                {
                    isSuccess = false;
                    i++;
                    CLLog.Error("关键词调价.预处理数据时发生错误！", e);
                    optResult.OperateMsg += string.Format("第{0}次操作\r\n关键词调价.预处理数据时发生错误！错误原因：\r\n{1}", i, e.Message);
                    System.Threading.Thread.Sleep(1000);
                }

                System.Threading.Thread.Sleep(400);
                if (isSuccess)
                {
                    try
                    {
                        if (arrUpdateSEKeyword.Count > 0)
                        {
                            foreach (int mediaId in arrUpdateSEKeyword.Keys)
                            {
                                foreach (var userName in arrUpdateSEKeyword[mediaId].Keys)
                                {
                                    string errPreFix = string.Empty;
                                    RENTETIX api = RENTETIXCache.GetAPIPro(mediaId, userName);
                                    if (api == null)
                                    {
                                        continue;
                                    }
                                    // IsDeepLink is set to true before the update call in this
                                    // path.
                                    api.Authheader.IsDeepLink = true;
                                    if (arrUpdateSEKeyword[mediaId][userName].Count > 0)
                                    {
                                        errPreFix = getErrPreFix(api.SE);
                                        SEKeyword[] optData = arrUpdateSEKeyword[mediaId][userName].ToArray();
                                        if (optData != null && optData.Length > 0)
                                        {
                                            // All of one account's queued keywords go in a single
                                            // call, whatever their number.
                                            var oresult = api.clService.UpdateKeyword(optData);

                                            var updOpr = GetResult(oresult, updateKeywordDatas[mediaId][userName], errPreFix);
                                            #region 保存id
                                            MergeKeywordPidAndUidForUpdate(oresult, updateKeywordDatas[mediaId][userName]);
                                            #endregion
                                            optResult.OperateMsg += string.Format("【{0}账户关键词调价】{1}\r\n{2}", userName, updOpr.OperateResult, updOpr.OperateMsg) + "\r\n";
                                        }
                                    }
                                }
                            }
                        }
                        AnalyseResult(optResult, keywords);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("关键词调价时发生错误！", ex);
                        i++;
                        optResult.OperateMsg += string.Format("第{0}次操作\r\n关键词调价时发生错误！错误原因：\r\n{1}", i, ex.Message);
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
                #endregion
            }
            if (i >= 5)
            {
                optResult.OperateResult = ResultConstant.Error;
            }
            return optResult;
        }

        /// <summary>
        /// 数据校验，该行数据是否是新数据。有任何一个被填写，即为有效。
        /// </summary>
        /// <returns></returns>
        private bool isNullOrEmptyOrSuccessData(KeyWordInfo data)
        {
            // Returns true for a null row, or for a row whose account, plan, unit, name and match
            // type are all empty. Any one of them filled gives false. Callers treat true as a
            // blank row and mark it Skip.
            if (data == null) return true;
            return string.IsNullOrEmpty(data.AccName) &&
                    string.IsNullOrEmpty(data.PlanName) &&
                    string.IsNullOrEmpty(data.UnitName) &&
                    string.IsNullOrEmpty(data.Name) &&
                    string.IsNullOrEmpty(data.MatchType);
        }

        /// <summary>
        /// Validates one row for updating by name. It returns false with Skip when a check fails.
        /// It returns false with no result set when GetOldkw finds no keyword online, which
        /// UpdateKeyword treats as a signal to add it. It returns true once an SEKeyword carrying
        /// the online ids is queued.
        /// </summary>
        private bool checkKeyword_Update(KeyWordInfo data,
            Dictionary<int, Dictionary<string, SEKeywordCollection>> arrUpdateSEKeyword,
            Dictionary<int, Dictionary<string, List<OperateInfo>>> updateKeywordDatas,
            bool allowTracking,
            Dictionary<int, Dictionary<string, List<SEKeyword>>> preDic)
        {
            #region 初始化
            if (!arrUpdateSEKeyword.ContainsKey(data.MediaID))
            {
                arrUpdateSEKeyword.Add(data.MediaID, new Dictionary<string, SEKeywordCollection>());
            }
            if (!updateKeywordDatas.ContainsKey(data.MediaID))
            {
                updateKeywordDatas.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
            }
            #endregion

            #region 数据校验
            // Blank rows are marked Skip with no message.
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = ResultConstant.Skip;
                return false;
            }
            if (data.OperateResult == ResultConstant.Skip)
                return false;

            // An account already in errData is skipped with its stored error, and no session
            // lookup is made.
            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = ResultConstant.Skip;
                data.OperateMsg = errData[data.AccName];
                return false;
            }
            #endregion

            #region 获取数据
            string errMsg = null;
            double keywordPrice = -1;
            string accName = data.AccName,
                planName = data.PlanName,
                unitName = data.UnitName,
                keywordName = data.Name,
                matchType = data.MatchType,
                pause = data.Pause,
                miniProgramUrl = data.MiniProgramUrl,
                deepLink = data.DeepLink,
                pcUrl,
                mobileUrl;
            if (allowTracking)
            {
                pcUrl = data.URL;
                mobileUrl = data.MobileDestinationUrl;
            }
            else
            {
                pcUrl = data.RealURL;
                mobileUrl = data.MobileURL;
            }

            //校验账户
            string errTip = string.Empty;
            RENTETIX api = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName, ref errTip);
            if (NorraTor.Common.Function.isContainsSystemError(errTip))
            {
                errData.Add(data.AccName, errTip);
            }
            if (api == null)
            {
                errMsg = errTip + "，";
            }

            //校验出价
            if (!string.IsNullOrEmpty(data.Price))
            {
                if (!double.TryParse(data.Price, out keywordPrice))
                {
                    errMsg = "出价输入不正确，";
                }
            }

            //校验匹配方式
            if ((allowTracking || data.MediaID == (int)MediaType.Google) && string.IsNullOrEmpty(matchType))
            {
                errMsg += "匹配方式不能为空，";
            }
            if (!string.IsNullOrEmpty(matchType))
            {
                if (!MatchTypeService.CheckMatchType(data.MediaID, matchType))
                {
                    errMsg += "匹配方式格式不正确，";
                }
            }

            // Tab names are resolved only for MediaType.Baidu rows with a session. Every other row
            // gets Tabs {0}, including MediaType.Baidu rows without a session, which errMsg
            // rejects anyway.
            if (data.MediaID == (int)MediaType.Baidu && api != null)
            {
                SETabs[] tabsSE = null;
                if (!tabsData.ContainsKey(accName))
                {
                    // api is not null here. Rows with no API are already rejected by errMsg.
                    tabsSE = api.GetAccountTabs(11);
                    tabsData.Add(accName, tabsSE);
                }
                else
                {
                    tabsSE = tabsData[accName];
                }
                if (!string.IsNullOrEmpty(data.TabsShow))
                {
                    if (data.TabsShow == "不设置标签")
                    {
                        data.Tabs = new[] { 0 };
                    }
                    else
                    {
                        List<string> tabsTemp = new List<string>(data.TabsShow.Split(','));
                        var tabOnline = tabsSE.Select(item => item.TabName).ToList();
                        // Every listed name must exist in the account's tabs. Otherwise the row is
                        // rejected, and no tab ids are set from the list.
                        if (!tabsTemp.All(t => tabOnline.Any(b => b == t)))
                        {
                            errMsg += "标签不存在，";
                        }
                        else
                        {
                            List<int> ts = new List<int>();
                            foreach (var tab in tabsTemp)
                            {
                                var m = tabsSE.Where(t => t.TabName == tab).FirstOrDefault();
                                if (m != null)
                                {
                                    ts.Add(m.TabId);
                                }
                            }
                            data.Tabs = ts.ToArray();
                        }
                    }
                }
            }
            else
            {
                data.Tabs = new[] { 0 };
            }

            CheckURL("update", pcUrl, ref errMsg, "输入的PC端的URL");
            CheckURL("update", mobileUrl, ref errMsg, "输入的移动端的URL");
            #endregion

            #region 返回错误信息
            if (!string.IsNullOrEmpty(errMsg))
            {
                data.OperateResult = ResultConstant.Skip;
                data.OperateMsg = errMsg.TrimEnd('，');
                return false;
            }
            #endregion

            #region 依赖于账户的初始化
            if (!arrUpdateSEKeyword[data.MediaID].ContainsKey(accName))
            {
                arrUpdateSEKeyword[data.MediaID].Add(accName, new SEKeywordCollection());
                updateKeywordDatas[data.MediaID].Add(accName, new List<OperateInfo>());
            }
            #endregion

            // A null here leaves OperateResult empty, so the caller falls back to adding the
            // keyword.
            SEKeyword oldKw = GetOldkw(api, data, preDic);
            if (oldKw == null)
            {
                return false;
            }

            SEKeyword sekeyword = new SEKeyword();
            sekeyword.PlanName = planName;
            sekeyword.UnitName = unitName;
            sekeyword.Keyword = keywordName;
            sekeyword.UnitId = oldKw.UnitId;
            sekeyword.KeywordId = oldKw.KeywordId;
            sekeyword.Price = keywordPrice;
            sekeyword.PriceSpecified = !string.IsNullOrEmpty(data.Price);
            int[] oldTabs = oldKw.Tabs;
            // Old tabs are merged with the new ones exactly as in FilterRequestDic, except when
            // "不设置标签" was given. In that case data.Tabs, already set to {0}, is sent as it is.
            if (data.TabsShow != "不设置标签" && oldTabs != null && oldTabs.Count() > 0 && oldTabs[0] != 0)
            {
                var newTabs = data.Tabs != null && data.Tabs.Length > 0 ? data.Tabs : new int[0];
                List<int> tsOld = new List<int>(oldTabs);
                List<int> tsNew = new List<int>(newTabs);
                var tsRet = tsOld.Union(tsNew).ToList();
                sekeyword.Tabs = tsRet.ToArray();
            }
            else
            {
                sekeyword.Tabs = data.Tabs;
            }
            sekeyword.MatchType = matchType;
            sekeyword.MatchTypeSpecified = !string.IsNullOrEmpty(data.MatchType);
            // An empty PC URL, mobile URL, mini program URL or deep link keeps the online value.
            // PC, mobile and mini program URLs are always flagged, so they are always sent.
            sekeyword.PcDestinationUrl = string.IsNullOrEmpty(pcUrl) ? oldKw.PcDestinationUrl : pcUrl;
            sekeyword.PcDestinationUrlSpecified = true;
            sekeyword.MobileDestinationUrl = string.IsNullOrEmpty(mobileUrl) ? oldKw.MobileDestinationUrl : mobileUrl;
            sekeyword.MiniProgramUrl = string.IsNullOrEmpty(miniProgramUrl) ? oldKw.MiniProgramUrl : miniProgramUrl;
            sekeyword.MiniProgramUrlSpecified = true;
            sekeyword.DeepLink = string.IsNullOrEmpty(deepLink) ? oldKw.DeepLink : deepLink;
            sekeyword.MobileDestinationUrlSpecified = true;
            sekeyword.Pause = pause == "暂停";
            // As in the add path, only "暂停" or "启用" sends the pause state.
            sekeyword.PauseStatus = (pause == "暂停" || pause == "启用") ? 1 : -1;
            sekeyword.PauseSpecified = sekeyword.PauseStatus == 1;
            sekeyword.KeywordLine = data.LineNum;
            arrUpdateSEKeyword[data.MediaID][accName].Add(sekeyword);
            updateKeywordDatas[data.MediaID][accName].Add(data);

            if (allowTracking)
            {
                data.OperateMsg = pcUrl;
                data.OperateMsg1 = mobileUrl;
            }
            return true;
        }

        /// <summary>
        /// For MediaType.Baidu and MediaType.Sm, the keyword is looked up only in preDic, matching
        /// plan, unit and keyword name but not match type. It returns null when the media or
        /// account has no preloaded entry or no keyword matches. Every other media asks the API by
        /// the three names plus match type.
        /// </summary>
        private SEKeyword GetOldkw(RENTETIX renteTix, KeyWordInfo data, Dictionary<int, Dictionary<string, List<SEKeyword>>> preDic)
        {
            int mediaId = data.MediaID;
            if (mediaId == (int)MediaType.Baidu || mediaId == (int)MediaType.Sm)
            {
                if (preDic.ContainsKey(mediaId) && preDic[mediaId].ContainsKey(data.AccName))
                {
                    var kws = preDic[mediaId][data.AccName];
                    if (kws != null && kws.Count > 0)
                    {
                        foreach (var t in kws)
                        {
                            if (t.PlanName == data.PlanName
                                && t.UnitName == data.UnitName
                                && t.Keyword == data.Name)
                            {
                                return t;
                            }
                        }
                    }
                }
                return null;
            }
            return renteTix.clService.GetKeywordByName(data.PlanName, data.UnitName, data.Name, data.MatchType);
        }

        /// <summary>
        /// Validates one row for deleting by name. Blank rows and accounts in errData are skipped
        /// first. A row is then rejected when no session is available or when the plan, unit or
        /// keyword name is empty. All the problems found are joined into one message.
        /// </summary>
        private bool checkKeyword_Del(KeyWordInfo data)
        {
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = ResultConstant.Skip;
                return false;
            }

            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = ResultConstant.Skip;
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            string errorMsg = string.Empty;
            string errTip = string.Empty;
            var api = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName, ref errTip);
            // A system error is stored in errData, so every later row of this account is skipped
            // without another lookup.
            if (NorraTor.Common.Function.isContainsSystemError(errTip))
            {
                errData.Add(data.AccName, errTip);
            }
            if (api == null)
            {
                //账户不存在
                errorMsg = "账户不存在或不能使用，";

            }
            if (string.IsNullOrEmpty(data.PlanName))
            {
                errorMsg += "计划不能为空，";
            }
            if (string.IsNullOrEmpty(data.UnitName))
            {
                errorMsg += "单元不能为空，";
            }
            if (string.IsNullOrEmpty(data.Name))
            {
                errorMsg += "关键词不能为空，";
            }
            if (!string.IsNullOrEmpty(errorMsg))
            {
                data.OperateResult = ResultConstant.Skip;
                data.OperateMsg = errorMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates one row for a bid change and queues it. It requires a session, a Bid that
        /// passes CLFunction.CheckPrice, and a valid match type. The keyword is then looked up
        /// online by name, the new price is computed and checked to be above 0, and an SEKeyword
        /// keeping the online URLs is queued. When the keyword is missing, the message says whether
        /// the plan, the unit or the keyword itself is absent.
        /// </summary>
        private bool checkKeyword_UpdateBid(KeyWordInfo data,
            Dictionary<int, Dictionary<string, SEKeywordCollection>> arrUpdateSEKeyword,
            Dictionary<int, Dictionary<string, List<OperateInfo>>> updateKeywordDatas,
            int iLineNo)
        {
            #region 数据校验
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = ResultConstant.Skip;
                return false;
            }
            if (data.OperateResult == ResultConstant.Skip)
                return false;

            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = ResultConstant.Skip;
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            if (!arrUpdateSEKeyword.ContainsKey(data.MediaID))
            {
                arrUpdateSEKeyword.Add(data.MediaID, new Dictionary<string, SEKeywordCollection>());
            }
            if (!updateKeywordDatas.ContainsKey(data.MediaID))
            {
                updateKeywordDatas.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
            }
            #endregion
            #region 获取数据
            string accName = data.AccName,
              planName = data.PlanName,
              unitName = data.UnitName,
              keywordName = data.Name,
              matchType = data.MatchType;

            string errorMsg = string.Empty;
            #region 账户帐号
            string errTip = string.Empty;
            var api = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName, ref errTip);
            // IsDeepLink is set to false before the keyword lookup.
            if (api != null)
            {
                api.Authheader.IsDeepLink = false;
            }
            if (NorraTor.Common.Function.isContainsSystemError(errTip))
            {
                errData.Add(data.AccName, errTip);
            }
            if (api == null)
            {
                //账户不存在
                errorMsg = errTip + "，";
            }
            #endregion
            #region 出价设置
            // Bid is required and must pass CheckPrice even when Price is given, and Price then
            // decides the new value.
            if (string.IsNullOrEmpty(data.Bid))
            {
                errorMsg += "出价不能为空，";
            }
            else
            {
                if (!CLFunction.CheckPrice(data.Bid))
                {
                    errorMsg = "出价输入不正确，";
                }
            }
            #endregion
            #region 匹配方式
            if (string.IsNullOrEmpty(matchType))
            {
                errorMsg += "匹配方式不能为空，";
            }
            else
            {
                if (!MatchTypeService.CheckMatchType(data.MediaID, matchType))
                {
                    errorMsg += "匹配方式格式不正确，";
                }
            }
            #endregion
            if (!string.IsNullOrEmpty(errorMsg))
            {
                data.OperateResult = ResultConstant.Skip;
                data.OperateMsg = errorMsg.TrimEnd('，');
                return false;
            }
            #endregion

            #region 依赖于账户的初始化
            if (!arrUpdateSEKeyword[data.MediaID].ContainsKey(accName))
            {
                arrUpdateSEKeyword[data.MediaID].Add(accName, new SEKeywordCollection());
                updateKeywordDatas[data.MediaID].Add(accName, new List<OperateInfo>());
            }
            #endregion

            SEKeyword oldKw = api.clService.GetKeywordByName(planName, unitName, keywordName, matchType);
            if (oldKw != null)
            {
                // keywordPrice starts from the online price. With no Price given,
                // CLFunction.GetPrice derives the new price from Bid through the ref argument, and
                // OldPrice records the online price with two decimals, for example 1.5 as "1.50".
                double keywordPrice = oldKw.Price;
                if (string.IsNullOrEmpty(data.Price))
                {
                    data.OldPrice = oldKw.Price.ToString("F2");
                    if (!CLFunction.GetPrice(data.Bid, ref keywordPrice))
                    {
                        data.OperateResult = ResultConstant.Skip;
                        data.OperateMsg = "出价设置不正确";
                        return false;
                    }
                }
                else
                {
                    // An explicit Price replaces the computed value, and an unparsable Price
                    // rejects the row.
                    if (!double.TryParse(data.Price, out keywordPrice))
                    {
                        data.OperateResult = ResultConstant.Skip;
                        data.OperateMsg = "出价设置不正确";
                        return false;
                    }
                }

                SEKeyword seKw = new SEKeyword();
                // Zero or negative prices are rejected. An accepted price is written back to the
                // row, for example 2.3 as "2.3".
                if (keywordPrice > 0)
                {
                    seKw.Price = keywordPrice;
                    seKw.PriceSpecified = true;
                    data.Price = keywordPrice.ToString();
                }
                else
                {
                    data.OperateResult = ResultConstant.Skip;
                    data.OperateMsg = "关键词出价必须大于0";
                    return false;
                }
                seKw.KeywordId = oldKw.KeywordId;
                seKw.PlanName = planName;
                seKw.UnitName = unitName;
                seKw.Keyword = keywordName;
                seKw.MatchType = matchType;
                // Tabs come from the row as they are, and both URLs are copied from the online
                // keyword and flagged, so they are sent unchanged.
                seKw.Tabs = data.Tabs;
                seKw.PcDestinationUrl = oldKw.PcDestinationUrl;
                seKw.PcDestinationUrlSpecified = true;
                seKw.MobileDestinationUrl = oldKw.MobileDestinationUrl;
                seKw.MobileDestinationUrlSpecified = true;
                seKw.KeywordLine = data.LineNum;
                arrUpdateSEKeyword[data.MediaID][accName].Add(seKw);
                updateKeywordDatas[data.MediaID][accName].Add(data);
            }
            else
            {
                // These two lookups only choose the message. The row is always skipped here, with
                // "推广计划不存在", "推广单元不存在" or "关键词不存在".
                long planId = api.clService.GetPlanIdByName(planName);
                if (!(planId > 0))
                {
                    data.OperateResult = ResultConstant.Skip;
                    data.OperateMsg = "推广计划不存在";
                    return false;
                }

                long unitId = api.clService.GetUnitIdByName(planName, unitName);
                if (!(unitId > 0))
                {
                    data.OperateResult = ResultConstant.Skip;
                    data.OperateMsg = "推广单元不存在";
                    return false;
                }
                data.OperateResult = ResultConstant.Skip;
                data.OperateMsg = "关键词不存在";
                return false;
            }
            return true;
        }
        #endregion
    }
}

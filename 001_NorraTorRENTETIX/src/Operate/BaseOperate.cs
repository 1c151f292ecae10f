/*
 * Sends new plans, units and keywords to each account's API service in size-limited batches, then
 * writes the service's IDs and failures back onto the rows the user submitted. Input comes as
 * nested dictionaries keyed by media id and then account name. Each Add method cuts an account's
 * items into batches, calls clService, and passes the OperResult to a GetResult variant and to an
 * ID helper. The GetResult variant marks each OperateInfo row 成功 or 错误, or leaves 忽略 in place.
 * MergeKeywordPidAndUid reads the PlanId and UnitId values that SetPlanValues and SetUnitValues
 * write, so AddKeyword also receives the plan and unit dictionaries. Created plans and units are
 * logged to dated tab-separated files, and TID and tracking-URL helpers build values from the
 * current user's settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using FennoRix.Entity;
using FennoRix.Util;
using Keyword = FennoRix.Entity.Keyword;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

// 022 has no Baidu V2 unit class: its SEUnit carries those members.
using SEUnitBaiduV2 = SEAPICommons.common.SEUnit;
namespace NorraTor.RENTETIX.Operate
{
    /// <summary>
    /// Every member is static, so callers use these helpers without an instance and share the two
    /// loggers and operateHistory across the process.
    /// </summary>
    public class BaseOperate
    {

        #region 日志

        /// <summary>
        /// Written only by LogPlanInfos, one tab-separated line per plan. The static constructor
        /// assigns it before any static member can be used.
        /// </summary>
        private static WSLog planLogger = null;//新增计划日志

        /// <summary>
        /// Written only by LogUnitInfos, one tab-separated line per unit.
        /// </summary>
        private static WSLog unitLogger = null;//新增单元日志

        /// <summary>
        /// A single public instance shared by all callers. No method in this class reads or writes
        /// it.
        /// </summary>
        public static OperateHistory operateHistory = new OperateHistory();

        /// <summary>
        /// The file names take their date when the type is first initialised. A process that keeps
        /// running into the next day keeps writing to the files named for the first day.
        /// </summary>
        static BaseOperate()
        {
            // 新增计划日志
            string logfile = "新增计划" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            // Header columns follow the order in which LogPlanInfos writes its six fields.
            string content = "时间\t媒体\t账户\t计划\t计划ID\t预算";
            // The path is relative and places the file in the 批量操作 subfolder.
            planLogger = new WSLog("planfile", @"批量操作\" + logfile, "planlogger", content);

            // 新增单元日志
            logfile = "新增单元" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            // Header columns follow the seven fields that LogUnitInfos writes for each unit.
            content = "时间\t媒体\t账户\t计划\t计划ID\t单元\t单元ID";
            unitLogger = new WSLog("unitfile", @"批量操作\" + logfile, "unitlogger", content);
        }

        #endregion

        /// <summary>
        /// Maps an engine code from API.SE to the prefix put in front of the first failure message
        /// on a row. Codes other than 1, 2 and 3 give an empty string, so the row's message then
        /// starts directly with the service's text.
        /// </summary>
        protected static string getErrPreFix(int se)
        {
            // Starting empty is what gives the unmapped-code result, because the switch has no
            // default branch.
            string result = string.Empty;
            switch (se)
            {
                case 2:
                    result = "谷歌返回错误信息:";
                    break;
                case 1:
                    result = "百度返回错误信息:";
                    break;
                case 3:
                    result = "搜狗返回错误信息:";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sends each account's plans in batches no larger than the media's limit. For example, a
        /// limit of 100 and 250 plans give calls of 100, 100 and 50. Each call's summary is
        /// appended to the returned text. Null or empty input returns an empty string and skips
        /// logging.
        /// </summary>
        protected static string AddPlan(Dictionary<int, Dictionary<string, SEPlanCollection>> arrSEPlan, Dictionary<int, Dictionary<string, List<OperateInfo>>> operateData, bool needTip)
        {
            string ret = string.Empty;
            // One set is reused for all media and accounts. It is empty again after each account's
            // final flush. Adding a plan equal to one already in the set, by SEPlan's equality,
            // does not raise Count.
            HashSet<SEPlan> hashSet = new HashSet<SEPlan>();
            if (arrSEPlan != null && arrSEPlan.Count > 0)
            {
                foreach (int mediaId in arrSEPlan.Keys)
                {
                    // The second argument selects the kind of item: 1 here, 2 for units and 3 for
                    // keywords. A limit below 1 is never equalled after an Add, so the whole
                    // account goes out in the final flush.
                    int count = Common.Function.GetLimitCount(mediaId, 1);

                    foreach (string accName in arrSEPlan[mediaId].Keys)
                    {
                        string errPreFix = string.Empty;
                        // An account with no API is skipped. Its rows get no result, and nothing
                        // is added to the returned text for it.
                        AGAPI API = AGAPICache.GetAPIPro(mediaId, accName);
                        if (API == null)
                            continue;

                        SEPlan[] SEPlans = arrSEPlan[mediaId][accName].ToArray();
                        if (SEPlans != null && SEPlans.Length > 0)
                        {
                            // Computed once per account and passed with every batch of that
                            // account.
                            errPreFix = getErrPreFix(API.SE);

                            foreach (SEPlan plan in SEPlans)
                            {
                                hashSet.Add(plan);
                                // A full batch is sent as soon as the set reaches the limit, which
                                // keeps every request at or under the limit.
                                if (hashSet.Count == count)
                                {
                                    OperResult oresult = API.clService.AddPlan(hashSet.ToArray());
                                    // operateData must hold the same media and account keys as
                                    // arrSEPlan. Otherwise the dictionary indexer throws
                                    // KeyNotFoundException, which nothing here catches.
                                    OperateInfo result = GetResult(oresult, operateData[mediaId][accName], errPreFix);
                                    // Receives the whole account array, not only this batch. A
                                    // returned plan therefore updates whichever request carries
                                    // its name.
                                    SetPlanValues(SEPlans, oresult);
                                    // One summary block per batch: account name, overall result,
                                    // then the per-line error text that GetResult built.
                                    ret += string.Format("【{0}账户添加计划】{1}\r\n{2}", accName, result.OperateResult, result.OperateMsg) + "\r\n";

                                    hashSet.Clear();
                                    hashSet.Clear();
                                }
                            }

                            // Sends the remainder that did not fill a whole batch. Skipped when
                            // the plan count is an exact multiple of the limit.
                            if (hashSet.Count > 0)
                            {
                                OperResult oresult = API.clService.AddPlan(hashSet.ToArray());
                                OperateInfo result = GetResult(oresult, operateData[mediaId][accName], errPreFix);
                                SetPlanValues(SEPlans, oresult);
                                ret += string.Format("【{0}账户添加计划】{1}\r\n{2}", accName, result.OperateResult, result.OperateMsg) + "\r\n";

                                hashSet.Clear();
                                hashSet.Clear();
                            }
                        }
                    }
                }

                // Runs once after all media. It logs every input plan, including ones whose add
                // failed, with whatever PlanId each then carries.
                LogPlanInfos(arrSEPlan);
            }

            return ret;
        }

        /// <summary>
        /// Each element is cast to SEPlanBaiduV2 by the typed foreach. An element of another type
        /// throws InvalidCastException, which the catch logs, and no further lines are written.
        /// </summary>
        private static void LogPlanInfos(Dictionary<int, Dictionary<string, SEPlanCollection>> arrSEPlan)
        {
            try
            {
                // One timestamp is taken before the loops, so every line from a single call
                // carries the same time.
                var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string lineStr;
                foreach (var mediaId in arrSEPlan.Keys)
                {
                    foreach (var accName in arrSEPlan[mediaId].Keys)
                    {
                        foreach (SEPlanBaiduV2 plan in arrSEPlan[mediaId][accName])
                        {
                            lineStr = "";
                            lineStr += now + "\t";
                            lineStr += CLFunction.GetMediaName(mediaId) + "\t";
                            lineStr += accName + "\t";
                            lineStr += plan.PlanName + "\t";
                            lineStr += plan.PlanId.ToString() + "\t";
                            // The "f2" format always gives two decimals. For example, a budget of
                            // 12.5 is written as "12.50".
                            lineStr += plan.Budget.ToString("f2");
                            planLogger.Debug(lineStr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging errors are swallowed here, so a failed log line never changes the text
                // that AddPlan returns.
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Mirrors LogPlanInfos for units. Each element is cast through the SEUnitBaiduV2 alias,
        /// and the row carries both plan and unit name and id.
        /// </summary>
        private static void LogUnitInfos(Dictionary<int, Dictionary<string, SEUnitCollection>> arrSEUnit)
        {
            try
            {
                // A shared timestamp for all lines, as in LogPlanInfos.
                var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string lineStr;
                foreach (var mediaId in arrSEUnit.Keys)
                {
                    foreach (var accName in arrSEUnit[mediaId].Keys)
                    {
                        foreach (SEUnitBaiduV2 unit in arrSEUnit[mediaId][accName])
                        {
                            lineStr = "";
                            lineStr += now + "\t";
                            lineStr += CLFunction.GetMediaName(mediaId) + "\t";
                            lineStr += accName + "\t";
                            lineStr += unit.PlanName + "\t";
                            lineStr += unit.PlanId + "\t";
                            lineStr += unit.UnitName + "\t";
                            lineStr += unit.UnitId;
                            unitLogger.Debug(lineStr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Copies PlanId from each returned plan onto the request with the same PlanName. For
        /// example, with requests A and B and a result holding A with PlanId 42, request A receives
        /// 42 and B is left unchanged. If several requests share a name, only the first one gets
        /// the id.
        /// </summary>
        private static void SetPlanValues(SEPlan[] requests, OperResult or)
        {
            try
            {
                // Keyed by plan name, because the name is the only field that both the requests
                // and the results are matched on here.
                Dictionary<string, SEPlan> dicResult = new Dictionary<string, SEPlan>();

                // A null result object means there is nothing to copy. A null or otherwise
                // unusable value for or throws inside the try and is only logged.
                if (requests != null && or.Obj != null)
                {
                    foreach (SEPlanBaiduV2 sp in requests)
                    {
                        if (!dicResult.ContainsKey(sp.PlanName))
                        {
                            dicResult.Add(sp.PlanName, (SEPlan)sp);
                        }
                    }

                    // Any Obj that is not a SEPlan[] is ignored, so no PlanId is written.
                    if (or.Obj as SEPlan[] != null)
                    {
                        foreach (SEPlanBaiduV2 sp in (or.Obj as SEPlan[]))
                        {
                            if (dicResult.ContainsKey(sp.PlanName))
                            {
                                ((SEPlanBaiduV2)dicResult[sp.PlanName]).PlanId = sp.PlanId;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here leaves PlanIds partly written and returns normally to AddPlan.
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like AddPlan, but for units. It uses limit kind 2, writes ids with SetUnitValues
        /// and logs with LogUnitInfos. Null or empty input returns an empty string.
        /// </summary>
        protected static string AddUnit(Dictionary<int, Dictionary<string, SEUnitCollection>> arrSEUnit, Dictionary<int, Dictionary<string, List<OperateInfo>>> operateData, bool needTip)
        {
            string ret = string.Empty;
            // Shared across accounts and cleared after every send, as in AddPlan.
            HashSet<SEUnit> hashSet = new HashSet<SEUnit>();
            if (arrSEUnit != null && arrSEUnit.Count > 0)
            {
                foreach (int mediaId in arrSEUnit.Keys)
                {
                    // Kind 2 selects the unit batch limit for this media.
                    int count = Common.Function.GetLimitCount(mediaId, 2);

                    foreach (string accName in arrSEUnit[mediaId].Keys)
                    {
                        string errPreFix = string.Empty;
                        // An account without an API is skipped, and its rows keep no result.
                        AGAPI API = AGAPICache.GetAPIPro(mediaId, accName);
                        if (API == null)
                            continue;

                        // Copied to an array so that SetUnitValues can see every unit of the
                        // account after each batch.
                        SEUnit[] SEUnits = arrSEUnit[mediaId][accName].ToArray();
                        if (SEUnits != null && SEUnits.Length > 0)
                        {
                            errPreFix = getErrPreFix(API.SE);

                            foreach (SEUnit SEUnit in SEUnits)
                            {
                                hashSet.Add(SEUnit);
                                if (hashSet.Count == count)
                                {
                                    OperResult oresult = API.clService.AddUnit(hashSet.ToArray());
                                    OperateInfo result = GetResult(oresult, operateData[mediaId][accName], errPreFix);
                                    // The whole account array is passed, so the PlanId and
                                    // UnitName pairs of units in other batches are also in the
                                    // lookup.
                                    SetUnitValues(SEUnits, oresult);
                                    ret += string.Format("【{0}账户添加单元】{1}\r\n{2}", accName, result.OperateResult, result.OperateMsg) + "\r\n";

                                    // The set is emptied after each full batch, so the next batch
                                    // starts with no items.
                                    hashSet.Clear();
                                }
                            }

                            if (hashSet.Count > 0)
                            {
                                // The final partial batch; skipped when the count is an exact
                                // multiple of the limit.
                                OperResult oresult = API.clService.AddUnit(hashSet.ToArray());
                                OperateInfo result = GetResult(oresult, operateData[mediaId][accName], errPreFix);
                                SetUnitValues(SEUnits, oresult);
                                ret += string.Format("【{0}账户添加单元】{1}\r\n{2}", accName, result.OperateResult, result.OperateMsg) + "\r\n";

                                hashSet.Clear();
                            }
                        }
                    }
                }

                // Logs every input unit, including failed ones, after all media are done.
                LogUnitInfos(arrSEUnit);
            }

            return ret;
        }

        /// <summary>
        /// Copies UnitId from each returned unit onto the request with the same PlanId and
        /// UnitName. For example, with plan 7 unit "X" and plan 9 unit "X", a returned unit with
        /// PlanId 9, UnitName "X" and UnitId 55 updates only the second request.
        /// </summary>
        private static void SetUnitValues(SEUnit[] requests, OperResult or)
        {
            try
            {
                // Two levels are needed because a unit name is only unique inside its plan.
                Dictionary<long, Dictionary<string, SEUnit>> dicResult = new Dictionary<long, Dictionary<string, SEUnit>>();

                if (requests != null && or.Obj != null)
                {
                    foreach (SEUnitBaiduV2 sp in requests)
                    {
                        if (!dicResult.ContainsKey(sp.PlanId))
                        {
                            // An inner map is created the first time a PlanId is seen.
                            dicResult.Add(sp.PlanId, new Dictionary<string, SEUnit>());
                        }

                        // If two requests share both PlanId and UnitName, only the first receives
                        // the id.
                        if (!dicResult[sp.PlanId].ContainsKey(sp.UnitName))
                        {
                            dicResult[sp.PlanId].Add(sp.UnitName, sp);
                        }
                    }

                    // Any Obj that is not a SEUnit[] is ignored.
                    if (or.Obj as SEUnit[] != null)
                    {
                        foreach (SEUnitBaiduV2 sp in (or.Obj as SEUnit[]))
                        {
                            // A returned unit whose plan or name is not among the requests is
                            // skipped without error.
                            if (dicResult.ContainsKey(sp.PlanId))
                            {
                                if (dicResult[sp.PlanId].ContainsKey(sp.UnitName))
                                {
                                    ((SEUnitBaiduV2)dicResult[sp.PlanId][sp.UnitName]).UnitId = sp.UnitId;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and AddUnit continues with its next batch.
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends keywords in batches of limit kind 3. After each batch it fills PID, UID and ID on
        /// the KeyWordInfo rows. arrSEPlan and arrSEUnit must have entries for every media and
        /// account in arrSEKeyword, or the indexers throw. Unlike AddPlan and AddUnit, nothing is
        /// logged to a file.
        /// </summary>
        protected static string AddKeyword(Dictionary<int, Dictionary<string, SEPlanCollection>> arrSEPlan, Dictionary<int, Dictionary<string, SEUnitCollection>> arrSEUnit, Dictionary<int, Dictionary<string, SEKeywordCollection>> arrSEKeyword, Dictionary<int, Dictionary<string, List<OperateInfo>>> operateData, string errPreFix)
        {
            string ret = string.Empty;
            HashSet<SEKeyword> hashSet = new HashSet<SEKeyword>();
            if (arrSEKeyword != null && arrSEKeyword.Count > 0)
            {
                foreach (int mediaId in arrSEKeyword.Keys)
                {
                    int count = Common.Function.GetLimitCount(mediaId, 3);

                    foreach (string accName in arrSEKeyword[mediaId].Keys)
                    {

                        // The prefix is rebuilt from empty for each account, so no account
                        // inherits the previous account's prefix.
                        errPreFix = string.Empty;
                        string tmpErrPreFix = string.Empty;
                        // This overload also takes a string by ref. A null API skips the account.
                        AGAPI API = AGAPICache.GetAPIPro(mediaId, accName, ref tmpErrPreFix);
                        if (API == null)
                            continue;

                        // The flag is cleared on the account's auth header before any keyword
                        // request for that account is sent.
                        API.Authheader.IsDeepLink = false;

                        // Not sent to the service. They serve only as lookups that
                        // MergeKeywordPidAndUid uses to turn plan and unit names into ids.
                        SEPlan[] SEPlans = arrSEPlan[mediaId][accName].ToArray();//设置keyword的pid
                        SEUnit[] SEUnits = arrSEUnit[mediaId][accName].ToArray(); //设置keyword的uid
                        SEKeyword[] SEKeywords = arrSEKeyword[mediaId][accName].ToArray();
                        if (SEKeywords != null && SEKeywords.Length > 0)
                        {
                            // The engine prefix goes first, followed by whatever errPreFix holds
                            // at this point.
                            errPreFix = getErrPreFix(API.SE) + errPreFix;

                            foreach (SEKeyword SEKeyword in SEKeywords)
                            {
                                // Equal keywords collapse in the set, as with plans and units.
                                hashSet.Add(SEKeyword);
                                if (hashSet.Count == count)
                                {
                                    OperResult oresult = API.clService.AddKeyword(hashSet.ToArray());
                                    // Failures are mapped to rows by KeywordLine, and the returned
                                    // keywords are matched by text in SetIds.
                                    OperateInfo result = GetResult(oresult, operateData[mediaId][accName], errPreFix);

                                    // Passes the whole account's row list. Every KeyWordInfo row
                                    // has its PID and UID set again, but a row's ID is set only
                                    // when this batch returned its keyword.
                                    MergeKeywordPidAndUid(SEPlans, SEUnits, oresult, operateData[mediaId][accName]); //合并

                                    ret += string.Format("【{0}账户添加关键词】{1}\r\n{2}", accName, result.OperateResult, result.OperateMsg) + "\r\n";

                                    hashSet.Clear();
                                }
                            }

                            if (hashSet.Count > 0)
                            {
                                // The final partial batch goes through the same result and merge
                                // steps.
                                OperResult oresult = API.clService.AddKeyword(hashSet.ToArray());
                                OperateInfo result = GetResult(oresult, operateData[mediaId][accName], errPreFix);

                                MergeKeywordPidAndUid(SEPlans, SEUnits, oresult, operateData[mediaId][accName]); //合并

                                ret += string.Format("【{0}账户添加关键词】{1}\r\n{2}", accName, result.OperateResult, result.OperateMsg) + "\r\n";

                                hashSet.Clear();
                            }
                        }

                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 设置关键词KeywordPid和KeywordUid
        /// </summary>
        /// <param name="plans"></param>
        /// <param name="units"></param>
        protected static void MergeKeywordPidAndUid(SEPlan[] plans, SEUnit[] units, OperResult oresult, List<OperateInfo> list)
        {
            // For each KeyWordInfo row, MergeKeywordPidAndUid takes the first plan whose name
            // matches, then the unit with that name under the plan's id, then the returned keyword
            // with that text under the unit's id. For example, plan "P" with id 42, unit "U" with
            // id 77 under 42, and returned keyword "kw" with UnitId 77 and KeywordId 900 give PID
            // "42", UID "77" and ID "900".
            try
            {
                // Stays null when the result does not carry SEKeyword[]. The first KeyWordInfo row
                // then passes null to Where, which throws ArgumentNullException. The catch logs
                // it, and the remaining rows keep their old values.
                SEKeyword[] kws = null;
                if (oresult.Obj is SEKeyword[])
                {
                    kws = oresult.Obj as SEKeyword[];
                }

                foreach (OperateInfo oInfo in list)
                {
                    // Rows of other OperateInfo types are left untouched.
                    if (oInfo is NorraTor.Entity.KeyWordInfo)
                    {
                        NorraTor.Entity.KeyWordInfo k = oInfo as NorraTor.Entity.KeyWordInfo;
                        var plan = plans == null ? null : plans.Where(x => ((SEPlanBaiduV2)x).PlanName == k.PlanName).FirstOrDefault();
                        var planid = plan == null ? 0 : ((SEPlanBaiduV2)plan).PlanId;
                        // With no matching plan, planid is 0. The unit lookup then searches under
                        // PlanId 0, and PID keeps its old value.
                        if (planid != 0)
                            k.PID = planid.ToString();
                        var unit = units == null ? null : units.Where(x => ((SEUnitBaiduV2)x).UnitName == k.UnitName && ((SEUnitBaiduV2)x).PlanId == planid).FirstOrDefault();
                        var unitid = unit == null ? 0 : ((SEUnitBaiduV2)unit).UnitId;
                        // This is guarded by the plan id, not the unit id. A row whose plan is
                        // found but whose unit is not therefore gets UID "0".
                        if (planid != 0)
                            k.UID = unitid.ToString();

                        // Matching uses the keyword text plus the unit id. The same text in two
                        // units therefore resolves to the right keyword when both came back in
                        // this batch.
                        var kw = kws.Where(x => ((SEKeywordBaiduV2)x).Keyword == k.Name && ((SEKeywordBaiduV2)x).UnitId == unitid).FirstOrDefault();
                        if (kw != null)
                            k.ID = ((SEKeywordBaiduV2)kw).KeywordId.ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                CLLog.Error("MergeKeywordPidAndUid() Error.", ex);
            }

        }

        /// <summary>
        /// Used when keywords are updated rather than added. It matches returned keywords by plan
        /// name, unit name and keyword text together, then sets ID and UID. PID is not touched. If
        /// Obj is not SEKeyword[], kws stays null and the first KeyWordInfo row throws inside the
        /// try.
        /// </summary>
        protected static void MergeKeywordPidAndUidForUpdate(OperResult oresult, List<OperateInfo> list)
        {
            try
            {
                SEKeyword[] kws = null;
                if (oresult.Obj is SEKeyword[])
                {
                    kws = oresult.Obj as SEKeyword[];
                }

                foreach (OperateInfo oInfo in list)
                {
                    if (oInfo is NorraTor.Entity.KeyWordInfo)
                    {
                        NorraTor.Entity.KeyWordInfo k = oInfo as NorraTor.Entity.KeyWordInfo;
                        // All three names must match, so identical keyword text in different units
                        // or plans never takes the wrong id.
                        var kw = kws.Where(x => ((SEKeywordBaiduV2)x).PlanName == k.PlanName && ((SEKeywordBaiduV2)x).UnitName == k.UnitName && ((SEKeywordBaiduV2)x).Keyword == k.Name).FirstOrDefault();
                        if (kw != null)
                        {
                            k.ID = ((SEKeywordBaiduV2)kw).KeywordId.ToString();
                            k.UID = ((SEKeywordBaiduV2)kw).UnitId.ToString();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                CLLog.Error("MergeKeywordPidAndUid() Error.", ex);
            }

        }

        /// <summary>
        /// Marks rows of a negative-keyword operation from failures that carry a SEPlan or SEUnit.
        /// It returns 完成 with the error lines when any failure exists, and 成功 otherwise.
        /// FailureCollection must not be null, because it is read outside any try.
        /// </summary>
        protected static OperateInfo GetResultForNegative(OperResult oresult, List<OperateInfo> operateData, string errPreFix)
        {
            OperateInfo ret = new OperateInfo();
            if (oresult.FailureCollection.Count > 0)
            {
                string msgError = string.Empty;
                foreach (OperFailure SearchFail in oresult.FailureCollection)
                {
                    // A failure of neither type leaves both names empty. It then matches only rows
                    // whose PlanName is an empty string.
                    string planName = string.Empty;
                    string unitName = string.Empty;
                    if (SearchFail.FailureObj is SEPlan)
                    {
                        planName = ((SEPlanBaiduV2)(SearchFail.FailureObj as SEPlan)).PlanName;
                    }
                    else if (SearchFail.FailureObj is SEUnit)
                    {
                        planName = ((SEUnitBaiduV2)(SearchFail.FailureObj as SEUnit)).PlanName;
                        unitName = ((SEUnitBaiduV2)(SearchFail.FailureObj as SEUnit)).UnitName;
                    }
                    try
                    {
                        foreach (OperateInfo op in operateData)
                        {
                            OperateInfo fo = op;

                            // With no unit name the failure concerns a whole plan. Every row of
                            // that plan is marked, not only the first, since this loop has no
                            // break.
                            if (string.IsNullOrEmpty(unitName))
                            {
                                // Only rows with no message yet take the failure. A row therefore
                                // keeps the first message it receives, and rows already holding
                                // text from earlier checks are skipped.
                                if (string.IsNullOrEmpty(fo.OperateMsg))
                                {
                                    // The row is cast with as, so a row that is not NegativeInfo
                                    // becomes null here. The resulting exception is caught below
                                    // and ends the scan for this failure only.
                                    if ((fo as NorraTor.Entity.NegativeInfo).PlanName == planName)
                                    {
                                        if (string.IsNullOrEmpty(fo.OperateResult))
                                        {
                                            fo.OperateMsg = string.Empty;
                                        }
                                        fo.OperateResult = "错误";
                                        if (string.IsNullOrEmpty(fo.OperateMsg))
                                        {
                                            fo.OperateMsg += errPreFix;
                                        }
                                        fo.OperateMsg += SearchFail.FailureMessage + " ";
                                        // LineNum is zero-based and the report is one-based. For
                                        // example, LineNum 4 is shown as "【行号】：5".
                                        msgError += string.Format("【错误】{0}【行号】：{1}\r\n", SearchFail.FailureMessage, fo.LineNum + 1);
                                    }
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(fo.OperateMsg))
                                {
                                    // Both names must match, so a unit failure marks only rows of
                                    // that unit within that plan.
                                    if ((fo as NorraTor.Entity.NegativeInfo).PlanName == planName && (fo as NorraTor.Entity.NegativeInfo).UnitName == unitName)
                                    {
                                        if (string.IsNullOrEmpty(fo.OperateResult))
                                        {
                                            fo.OperateMsg = string.Empty;
                                        }
                                        fo.OperateResult = "错误";
                                        if (string.IsNullOrEmpty(fo.OperateMsg))
                                        {
                                            fo.OperateMsg += errPreFix;
                                        }
                                        fo.OperateMsg += SearchFail.FailureMessage + " ";
                                        msgError += string.Format("【错误】{0}【行号】：{1}\r\n", SearchFail.FailureMessage, fo.LineNum + 1);
                                    }
                                }
                            }


                        }

                    }
                    catch (System.Exception ex)
                    {
                        // Logged and then continues with the next failure. Rows already marked for
                        // this failure stay marked.
                        CLLog.Error("执行NorraTor.AGAPI.Operate.BaseOperate.GetResult()初始化执行结果功能时发生错误！", ex);
                    }

                }
                // 完成 means the call finished but at least one failure came back. msgError holds
                // one line per marked row.
                ret.OperateResult = "完成";
                ret.OperateMsg = msgError;
            }
            else
            {
                ret.OperateResult = "成功";
            }

            //设置操作完成但没有失败消息的操作结果
            foreach (OperateInfo op in operateData)
            {
                OperateInfo fo = op;
                // Every row not already 忽略 or 错误 becomes 成功, including rows that took no part in
                // this call.
                if (fo.OperateResult == "忽略" || fo.OperateResult == "错误")
                {
                    continue;
                }
                else
                    fo.OperateResult = "成功";
            }
            return ret;
        }

        protected static OperateInfo GetResult(OperResult oresult, List<OperateInfo> operateData, string errPreFix)
        {
            OperateInfo ret = new OperateInfo();
            if ((oresult.FailureCollection != null) && (oresult.FailureCollection.Count > 0))
            {
                string msgError = string.Empty;
                // Declared outside the loop and set only for the four known object types. A
                // failure whose object is of another type keeps the line of the failure before it,
                // or -1 for the first failure.
                int lineNum = -1;
                foreach (OperFailure SearchFail in oresult.FailureCollection)
                {
                    if (SearchFail.FailureObj is SEPlan)
                    {
                        lineNum = ((SEPlanBaiduV2)(SearchFail.FailureObj as SEPlan)).PlanLine;
                    }
                    else if (SearchFail.FailureObj is SEUnit)
                    {
                        lineNum = ((SEUnitBaiduV2)(SearchFail.FailureObj as SEUnit)).UnitLine;
                    }
                    else if (SearchFail.FailureObj is SEKeyword)
                    {
                        lineNum = ((SEKeywordBaiduV2)(SearchFail.FailureObj as SEKeyword)).KeywordLine;
                    }
                    else if (SearchFail.FailureObj is SECreative)
                    {
                        lineNum = ((SECreativeBaiduV2)(SearchFail.FailureObj as SECreative)).Creativeline;
                    }

                    try
                    {
                        foreach (OperateInfo op in operateData)
                        {
                            OperateInfo fo = op;
                            // Only the first row with this line takes the failure, because of the
                            // break. Rows scanned before it may still take a whole-request failure
                            // in the else branch.
                            if (fo.LineNum == lineNum)
                            {
                                if (string.IsNullOrEmpty(fo.OperateResult))//判断是否被创意检查拦截--为空则说明没有被拦截
                                {
                                    // Clears text left by earlier steps so the service message
                                    // stands alone. Rows already holding a result, such as 忽略 from
                                    // a check, keep their message and have the failure added to
                                    // it.
                                    fo.OperateMsg = string.Empty;
                                    fo.OperateMsg1 = string.Empty;
                                }
                                fo.OperateResult = "错误";
                                // The prefix is written only at the start of a message, so a row
                                // with several failures shows it once.
                                if (string.IsNullOrEmpty(fo.OperateMsg))
                                {
                                    fo.OperateMsg += errPreFix;
                                }
                                fo.OperateMsg += SearchFail.FailureMessage + " ";
                                msgError += string.Format("【错误】{0}【行号】：{1}\r\n", SearchFail.FailureMessage, fo.LineNum + 1);
                                break;
                            }
                            else
                            {
                                // With lineNum still -1, as when the first failure has no object,
                                // no row matches the line. Every row then gets this message,
                                // without the prefix.
                                if (SearchFail.FailureObj == null) //整个数据的错误，非特定某行的错误
                                {
                                    fo.OperateResult = "错误";
                                    fo.OperateMsg += SearchFail.FailureMessage;
                                    msgError += string.Format("【错误】{0}\r\n", SearchFail.FailureMessage);
                                }
                            }

                        }

                    }
                    catch (System.Exception ex)
                    {
                        CLLog.Error("执行NorraTor.AGAPI.Operate.BaseOperate.GetResult()初始化执行结果功能时发生错误！", ex);
                    }

                }
                // Any failure makes the overall result 完成, even if no row matched it.
                ret.OperateResult = "完成";
                ret.OperateMsg = msgError;
            }
            else
            {
                ret.OperateResult = "成功";
            }

            // Ids are written from the returned objects and then from each failure object. Among
            // single failure objects, only SEKeyword is handled by SetIds.
            SetIds(oresult.Obj, operateData);
            if (oresult.FailureCollection != null)
            {
                foreach (OperFailure SearchFail in oresult.FailureCollection)
                {
                    SetIds(SearchFail.FailureObj, operateData);
                }
            }

            //设置操作完成但没有失败消息的操作结果
            foreach (OperateInfo op in operateData)
            {
                OperateInfo fo = op;
                if (fo.OperateResult == "忽略" || fo.OperateResult == "错误")
                {
                    continue;
                }
                else
                    fo.OperateResult = "成功";
            }
            return ret;
        }

        protected static OperateInfo GetResult(OperResult oresult, List<OperateInfo> operateData, List<int> arryLine, string errPreFix)
        {
            OperateInfo ret = new OperateInfo();

            string msgError = string.Empty;
            // Keyed by line, so each row is looked up once instead of rescanning every row for
            // each failure.
            Dictionary<int, OperFailure> dicFailure = new Dictionary<int, OperFailure>();
            // Failures without an object. They apply to every listed row that has no failure of
            // its own.
            List<OperFailure> wholeFailures = new List<OperFailure>();

            if (oresult.FailureCollection != null && oresult.FailureCollection.Count > 0)
            {
                int lineNum = -1;
                foreach (var fail in oresult.FailureCollection)
                {
                    // The element is cast explicitly, so a non-OperFailure entry throws
                    // InvalidCastException outside the try.
                    OperFailure SearchFail = (OperFailure)fail;
                    // Reset for each failure, so a failure of an unknown type cannot inherit the
                    // previous failure's line.
                    lineNum = -1;
                    if (SearchFail.FailureObj is SEPlan)
                    {
                        lineNum = ((SEPlanBaiduV2)(SearchFail.FailureObj as SEPlan)).PlanLine;
                    }
                    else if (SearchFail.FailureObj is SEUnit)
                    {
                        lineNum = ((SEUnitBaiduV2)(SearchFail.FailureObj as SEUnit)).UnitLine;
                    }
                    else if (SearchFail.FailureObj is SEKeyword)
                    {
                        lineNum = ((SEKeywordBaiduV2)(SearchFail.FailureObj as SEKeyword)).KeywordLine;
                    }
                    else if (SearchFail.FailureObj is SECreative)
                    {
                        lineNum = ((SECreativeBaiduV2)(SearchFail.FailureObj as SECreative)).Creativeline;
                    }

                    // A failure without an object concerns the whole request. A failure of an
                    // unknown type is dropped here, and only the first failure on a line is kept.
                    if (lineNum != -1)
                    {
                        if (!dicFailure.ContainsKey(lineNum))
                            dicFailure.Add(lineNum, SearchFail);
                    }
                    else if (SearchFail.FailureObj == null)
                    {
                        wholeFailures.Add(SearchFail);
                        // Whole-request messages go into msgError first, so they appear ahead of
                        // the per-line lines in the summary.
                        msgError += string.Format("【错误】{0}\r\n", SearchFail.FailureMessage);
                    }
                }
            }

            try
            {
                foreach (OperateInfo op in operateData)
                {
                    // A row with its own failure is marked whether or not its line is listed in
                    // arryLine.
                    if (dicFailure.ContainsKey(op.LineNum))
                    {
                        OperFailure SearchFail = dicFailure[op.LineNum];
                        if (string.IsNullOrEmpty(op.OperateResult))//判断是否被创意检查拦截--为空则说明没有被拦截
                        {
                            op.OperateMsg = string.Empty;
                            op.OperateMsg1 = string.Empty;
                        }
                        op.OperateResult = "错误";
                        if (string.IsNullOrEmpty(op.OperateMsg))
                        {
                            op.OperateMsg += errPreFix;
                        }
                        op.OperateMsg += SearchFail.FailureMessage + " ";
                        msgError += string.Format("【错误】{0}【行号】：{1}\r\n", SearchFail.FailureMessage, op.LineNum + 1);
                    }
                    else
                    {
                        // If arryLine is null, Contains throws here. The catch logs it, and the
                        // rows after that point are not marked.
                        if (arryLine.Contains(op.LineNum))
                        {
                            // Results set earlier, 忽略 from checks or 错误 from a previous batch, are
                            // kept.
                            if (op.OperateResult == "忽略" || op.OperateResult == "错误")
                            {
                                continue;
                            }
                            else if (wholeFailures.Count > 0)
                            {
                                op.OperateResult = "错误";
                                // Assignment, not append, so any earlier message on the row is
                                // replaced by the prefix and the joined whole-request messages.
                                op.OperateMsg = errPreFix;
                                foreach (OperFailure wf in wholeFailures)
                                    op.OperateMsg += wf.FailureMessage + " ";
                            }
                            else
                                op.OperateResult = "成功";
                        }
                        else
                            continue;
                    }
                }

            }
            catch (System.Exception ex)
            {
                CLLog.Error("执行NorraTor.AGAPI.Operate.BaseOperate.GetResult()初始化执行结果功能时发生错误！", ex);
            }

            // The default is 完成. The next line changes it to 成功 when no error text was gathered.
            ret.OperateResult = "完成";
            ret.OperateMsg = msgError;
            // The result counts as "成功" whenever no error text was produced, even if failures
            // of an unknown object type came back without a matching row.
            if (string.IsNullOrEmpty(msgError)) ret.OperateResult = "成功";

            // Ids are written after marking, as in the first overload, so failed rows can still
            // receive ids carried by failure objects.
            SetIds(oresult.Obj, operateData);
            if (oresult.FailureCollection != null)
            {
                foreach (OperFailure SearchFail in oresult.FailureCollection)
                {
                    SetIds(SearchFail.FailureObj, operateData);
                }
            }

            return ret;
        }

        /// <summary>
        /// Locates each failed row by FailurePosition, used as an index into operateData, rather
        /// than by a line number. operateData must therefore be in the same order as the plans
        /// sent. For example, FailurePosition 2 marks operateData[2] when it is a PlanInfo. An
        /// index out of range throws, and the catch then skips the id and success steps.
        /// </summary>
        protected static OperateInfo GetResultForPlan(OperResult oresult, List<OperateInfo> operateData, string errPreFix)
        {
            OperateInfo ret = new OperateInfo();

            try
            {
                if ((oresult.FailureCollection != null) && (oresult.FailureCollection.Count > 0))
                {
                    string msgError = string.Empty;
                    int lineNum = -1;
                    foreach (OperFailure SearchFail in oresult.FailureCollection)
                    {
                        lineNum = SearchFail.FailurePosition;
                        OperateInfo fo = operateData[lineNum];
                        // Only PlanInfo rows are marked. A failure pointing at another row type is
                        // neither recorded nor counted in msgError.
                        if (fo is NorraTor.Entity.PlanInfo)
                        {
                            fo.OperateResult = "错误";
                            // The raw failure message is appended to whatever text the row already
                            // holds.
                            fo.OperateMsg += SearchFail.FailureMessage;
                            msgError += string.Format("【错误】{0}【行号】：{1}\r\n", SearchFail.FailureMessage, fo.LineNum + 1);
                        }
                    }
                    // ret.OperateResult is never assigned by this method, only the message.
                    ret.OperateMsg = msgError;
                }

                SetIds(oresult.Obj, operateData);
                if (oresult.FailureCollection != null)
                {
                    foreach (OperFailure SearchFail in oresult.FailureCollection)
                    {
                        SetIds(SearchFail.FailureObj, operateData);
                    }
                }

                // Rows not marked 错误 or 忽略 become 成功, as in GetResult.
                foreach (OperateInfo op in operateData)
                {
                    OperateInfo fo = op;
                    if (fo.OperateResult == "忽略" || fo.OperateResult == "错误")
                    {
                        continue;
                    }
                    else
                        fo.OperateResult = "成功";
                }
            }
            catch (System.Exception ex)
            {
                CLLog.Error("执行NorraTor.AGAPI.Operate.BaseOperate.GetResult()初始化执行结果功能时发生错误！", ex);
            }

            return ret;
        }

        /// <summary>
        /// 回写Id值
        /// </summary>
        /// <param name="o"></param>
        /// <param name="list"></param>
        private static void SetIds(object o, List<OperateInfo> list)
        {
            // Dispatches on the runtime type of o: SECreative[], a single SEKeyword, SEKeyword[],
            // SEUnit[] or SEPlan[]. Any other type, including a single plan, unit or creative, is
            // ignored. Each returned item sets at most one row, because of the break after the
            // first match.
            try
            {
                if (o != null)
                {
                    // Creatives are matched on text, since the result carries no line numbers.
                    if (o is SECreative[]) //设置创意id值
                    {
                        SECreative[] cres = o as SECreative[];
                        foreach (SECreativeBaiduV2 cre in cres)
                        {
                            foreach (OperateInfo op in list)
                            {
                                OperateInfo fo = op;

                                if (fo is NorraTor.Entity.CreativeInfo)
                                {

                                    NorraTor.Entity.CreativeInfo ct = fo as NorraTor.Entity.CreativeInfo;
                                    if (ct.MediaID == 15)//谷歌1行创意标题及2行描述完全相同则替换创意id
                                    {
                                        // ConvertString is applied to both sides, so text stored
                                        // with # or , still equals the original punctuation. A
                                        // null text on either side throws, and the catch ends all
                                        // id writing for this call.
                                        if (ConvertString(ct.Name) == ConvertString(cre.Title) &&
                                            ConvertString(ct.Description1) == ConvertString(cre.Description1))
                                        {
                                            ct.ID = cre.CreativeId.ToString();
                                            break;
                                        }
                                    }
                                    else//非谷歌，如百度和搜狗，标题及2行描述完全相同则替换创意id
                                    {
                                        // All three text fields must match. Two creatives that
                                        // differ only in Description2 therefore receive their own
                                        // ids.
                                        if (ConvertString(ct.Name) == ConvertString(cre.Title) &&
                                        ConvertString(ct.Description1) == ConvertString(cre.Description1)
                                            && ConvertString(ct.Description2) == ConvertString(cre.Description2))
                                        {
                                            ct.ID = cre.CreativeId.ToString();
                                            break;
                                        }
                                    }


                                }
                            }
                        }
                    }
                    else if (o is SEKeyword)//设置关键词的id值
                    {
                        // A single keyword arrives here as a failure object passed by GetResult.
                        SEKeyword kw = o as SEKeyword;
                        {
                            foreach (OperateInfo op in list)
                            {
                                OperateInfo fo = op;

                                if (fo is NorraTor.Entity.KeyWordInfo)
                                {

                                    NorraTor.Entity.KeyWordInfo kwf = fo as NorraTor.Entity.KeyWordInfo;
                                    // Matched by text only. The first row with that text gets the
                                    // id even when the same text exists in several units.
                                    if (kwf.Name == ((SEKeywordBaiduV2)kw).Keyword)
                                    {
                                        kwf.ID = ((SEKeywordBaiduV2)kw).KeywordId.ToString();
                                        break;
                                    }

                                }

                            }

                        }
                    }
                    else if (o is SEKeyword[])
                    {
                        SEKeyword[] kws = o as SEKeyword[];
                        // Each returned keyword sets the first row with equal text. A repeated
                        // text therefore sets the same row again and overwrites its id.
                        foreach (SEKeywordBaiduV2 kw in kws)
                        {
                            foreach (OperateInfo op in list)
                            {
                                OperateInfo fo = op;

                                if (fo is NorraTor.Entity.KeyWordInfo)
                                {

                                    NorraTor.Entity.KeyWordInfo kwf = fo as NorraTor.Entity.KeyWordInfo;
                                    if (kwf.Name == kw.Keyword)
                                    {
                                        kwf.ID = kw.KeywordId.ToString();
                                        break;
                                    }

                                }

                            }
                        }
                    }
                    else if (o is SEUnit[]) //设置Unit的id值
                    {
                        SEUnit[] sus = o as SEUnit[];
                        foreach (SEUnitBaiduV2 su in sus)
                        {
                            foreach (OperateInfo op in list)
                            {
                                OperateInfo fo = op;

                                if (fo is NorraTor.Entity.UnitInfo)
                                {

                                    NorraTor.Entity.UnitInfo ui = fo as NorraTor.Entity.UnitInfo;
                                    // Only rows without an id and not marked 错误 qualify. Units
                                    // with the same name therefore fill different rows in order.
                                    // For example, returned X with id 55 and X with id 56 give
                                    // rows r1 "55" and r2 "56".
                                    if (ui.Name == su.UnitName && string.IsNullOrEmpty(ui.ID) && ui.OperateResult != "错误")
                                    {
                                        ui.ID = su.UnitId.ToString();
                                        break;
                                    }
                                }
                            }
                        }

                    }
                    else if (o is SEPlan[])
                    {
                        SEPlan[] sps = o as SEPlan[];
                        foreach (SEPlanBaiduV2 sp in sps)
                        {
                            foreach (OperateInfo op in list)
                            {
                                OperateInfo fo = op;

                                if (fo is NorraTor.Entity.PlanInfo)
                                {

                                    NorraTor.Entity.PlanInfo pi = fo as NorraTor.Entity.PlanInfo;
                                    // Matched by name only. A name that appears again in a later
                                    // result overwrites the id, since there is no empty-id guard
                                    // as there is for units.
                                    if (pi.Name == sp.PlanName)
                                    {
                                        pi.ID = sp.PlanId.ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

        }

        /// <summary>
        /// 分析结果
        /// </summary>
        /// <param name="ret"></param>
        /// <param name="operateData"></param>
        protected static void AnalyseResult(OperateInfo ret, List<OperateInfo> operateData)
        {
            // Adds onto the existing counts, so ret must start at zero for a total of a single
            // run. For example, rows 成功, 成功, 错误, 忽略 and an empty result add 2 to SucceedNum, 1 to
            // FailNum and 1 to ErrorNum. The empty result is not counted.
            foreach (OperateInfo op in operateData)
            {
                if (op.OperateResult == "忽略")
                {
                    ret.ErrorNum += 1;
                }
                else if (op.OperateResult == "错误")
                {
                    ret.FailNum += 1;
                }
                else if (op.OperateResult == "成功")
                {
                    ret.SucceedNum += 1;
                }
            }
        }

        /// <summary>
        /// Blanks every result other than 忽略 and 错误. This includes the provisional 成功 that
        /// GetResult gives rows outside the current batch. Messages are left untouched.
        /// </summary>
        protected static void ResetResult(List<OperateInfo> operateData)
        {
            foreach (OperateInfo op in operateData)
            {
                OperateInfo fo = op;
                if (fo.OperateResult == "忽略" || fo.OperateResult == "错误")
                {
                    continue;
                }
                else
                    fo.OperateResult = string.Empty;
            }
        }
        /// <summary>
        /// Unlike ResetResult, this also wipes 忽略 and 错误 together with their messages. OperateMsg1
        /// is not cleared.
        /// </summary>
        protected static void ClearOperateResult(List<OperateInfo> operateData)
        {
            foreach (OperateInfo op in operateData)
            {
                op.OperateResult = string.Empty;
                op.OperateMsg = string.Empty;

            }
        }

        #region TID、TrackingURL
        /// <summary>
        /// 获取TID
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="accname"></param>
        /// <param name="campname"></param>
        /// <param name="gpname"></param>
        /// <param name="keyword"></param>
        /// <param name="matchType"></param>
        /// <returns></returns>
        public static string GetTID(int mediaId, string accname, string campname, string gpname, string keyword, string matchType)
        {
            // Both steps use the current user's UserCID. The match type is lower-cased before
            // lookup, so the comparison ignores case, and a null matchType throws
            // NullReferenceException.
            int accId = AGAPICache.GetAccID(mediaId, accname);
            string ukeyword = Utility.GenUKey(UserInfoHelper.GetInstance().Account.UserCID, accId, campname, gpname, keyword, (int)FennoRix.Entity.Keyword.GetMatchType(matchType.ToLower()));
            // The TID is built from the same CID and account id plus the key computed above.
            return Utility.GenTid(UserInfoHelper.GetInstance().Account.UserCID, accId, ukeyword);
        }

        /// <summary>
        /// 获取跟踪URL
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="kwInfo">关键词信息，用于计算TID</param>
        /// <param name="isAnG">是否使用AnG进行跟踪</param>
        /// <param name="isGA">是否是GA模式</param>
        /// <param name="Source">GA参数：广告系列来源</param>
        /// <param name="Medium">GA参数：广告系列媒介</param>
        /// <param name="Term">GA参数： 广告系列字词</param>
        /// <param name="Content">GA参数：广告系列内容</param>
        /// <param name="Campaign">GA参数：广告系列名称</param>
        /// <returns>跟踪URL</returns>
        public static string GetTrackingURL(bool isMobile, int mediaId, FennoRix.Entity.Keyword kwInfo, bool isAnG, bool isGA, string Source, string Medium, string Term, string Content, string Campaign, bool isConvert)
        {
            // The GA values are copied in all cases. Whether they are used depends on UseGA, which
            // the branches below set.
            FennoRix.Operation.EncodeOption opt = new FennoRix.Operation.EncodeOption();
            opt.IsMobileURL = isMobile;
            opt.UseClickMode = UserInfoHelper.GetInstance().Custom.CustomerSetting.UseClickMode;  //无论什么条件下，都是用customer setting。

            opt.GAParams = new FennoRix.Operation.GAParams();
            opt.GAParams.UTM_Source = Source;
            opt.GAParams.UTM_Medium = Medium;
            opt.GAParams.UTM_Term = Term;
            opt.GAParams.UTM_Content = Content;
            opt.GAParams.UTM_Campaign = Campaign;
            opt.MediaId = mediaId;

            // In click mode 1, exactly one of three flag combinations is applied. When both isAnG
            // and isGA are false, RunMode and the tracking flags keep the defaults of
            // EncodeOption.
            if (UserInfoHelper.GetInstance().Custom.CustomerSetting.UseClickMode == 1)
            {
                if (isAnG && isGA)
                {   //同时选择用AnG和GA模式生成
                    opt.RunMode = FennoRix.Operation.OprMode.Advanced;
                    opt.AGTrackingMode = 1; //百度AnG赋PPC跟踪模式
                    opt.UseBaiduPPC = true;
                    // May be null when the keyword's account is not among the current user's
                    // accounts.
                    opt.BaiduPPC = getPPC(kwInfo.Accid);
                    opt.UseGA = true;
                    opt.UseAGKWID = false;

                }
                else if (isGA)
                {   //只选择用GA模式生成
                    opt.RunMode = FennoRix.Operation.OprMode.Advanced;
                    opt.AGTrackingMode = 0;
                    opt.UseBaiduPPC = false;
                    opt.UseGA = true;
                    opt.UseAGKWID = false;

                }
                else if (isAnG)
                {   //只选择用AnG模式生成
                    opt.RunMode = FennoRix.Operation.OprMode.Advanced;
                    opt.AGTrackingMode = 1; //百度AnG赋PPC跟踪模式
                    opt.UseBaiduPPC = true;
                    opt.BaiduPPC = getPPC(kwInfo.Accid);
                    opt.UseGA = false;
                    opt.UseAGKWID = false;
                }
            }
            else
            {
                // In every other click mode the PPC value is always looked up, and the two flags
                // pass straight through.
                opt.UseBaiduPPC = true;
                opt.BaiduPPC = getPPC(kwInfo.Accid);
                opt.UseGA = isGA;
                opt.UseAGKWID = isAnG;
            }

            string ret = FennoRix.Operation.AGTrackingURL.EncodeTrackingURL(mediaId, kwInfo, opt);

            if (isConvert)
            {
                // Rewrites plus-encoded spaces into percent form. For example, "a+b" becomes
                // "a%20b".
                ret = ret.Replace("+", "%20");
            }

            return ret;
        }

        //通过百度账号信息获取PPC 
        //注：目前just百度
        private static string getPPC(int accid)
        {
            // Returns the sign for the first account whose Accid matches. The entry is taken from
            // GeneralSignList at that account's SE and turned into a string.
            foreach (TalneVan userAccount in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (userAccount.Accid == accid)
                {
                    return UserInfoHelper.GetInstance().Custom.UserConfig.GeneralSignList[userAccount.SE].ToString();
                }
            }
            // Reached when the user has no account with this id, and it becomes BaiduPPC as null.
            return null;

        }
        #endregion

        /// <summary>
        /// Only rows marked 忽略 produce text, and every other row gives an empty string. For
        /// example, LineNum 0 with message "dup" gives "【警告】dup【行号】：1" and a line break.
        /// </summary>
        public static string GetErrorMsg(OperateInfo data)
        {
            string ret = string.Empty;
            if (data.OperateResult == "忽略")
            {
                ret += string.Format("【警告】{0}【行号】：{1}\r\n", data.OperateMsg, (data.LineNum + 1));
            }
            return ret;
        }

        /// <summary>
        /// 由于存储的时候替换了：中文！转换为#，中文，转换为、
        /// 所以添加改动后的数据检查时，转换为原来的格式
        /// </summary>
        /// <param name="oriStr"></param>
        /// <returns></returns>
        public static string ConvertString(string oriStr)
        {
            // Full-width and ASCII exclamation marks both become #, and 、 becomes a comma. For
            // example, "A！B、C" gives "A#B,C". A null argument throws NullReferenceException.
            return oriStr.Replace("！", "#").Replace("!", "#").Replace("、", ",");
        }

    }
}

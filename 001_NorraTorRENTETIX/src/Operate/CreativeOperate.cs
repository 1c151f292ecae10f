/*
 * Turns input rows of creative data into batched add, update and delete calls on per-account ad
 * service sessions, writing a result onto each row and returning one summary OperateInfo. Each
 * public method first validates the rows and groups them by media ID and then account name into
 * paired dictionaries: one holds the request objects and the other the source rows. It then sends
 * the request objects in batches sized per media. AddCreative can also queue missing plans and
 * units, and it submits them through AddPlan and AddUnit before the creatives. Each
 * prepare-and-send cycle runs at most five times, moving to the next attempt only on an exception.
 * The instance fields errData and tempCreativeSet carry state across rows, attempts and calls.
 */
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace NorraTor.RENTETIX.Operate
{
    // The callers here name the session class RENTETIX and its cache RENTETIXCache: both are AGAPI/AGAPICache.
    using RENTETIX = NorraTor.RENTETIX.AGAPI;
    using RENTETIXCache = NorraTor.RENTETIX.AGAPICache;
    /// <summary>
    /// Every public method returns one OperateInfo for the whole call and writes per-row outcomes
    /// into OperateResult and OperateMsg on the input items. Each item is cast with as to
    /// CreativeInfo, so callers are expected to pass CreativeInfo rows.
    /// </summary>
    public class CreativeOperate : BaseOperate
    {
        /// <summary>
        /// Maps account names to the system error text their session lookup returned. The map lives
        /// as long as the instance, so after one such error every later row for that account is
        /// ignored with the stored text without asking the cache again. This holds in the same
        /// call, in a retry and in any later call on this object. The key is the account name
        /// alone.
        /// </summary>
        Dictionary<string, string> errData = new Dictionary<string, string>();
        /// <summary>
        /// Batch buffer shared by every send loop in this class. A loop adds creatives until the
        /// count equals the media's limit, sends them and clears the buffer, then sends and clears
        /// whatever remains after the loop. Each send-stage catch block also clears it, so the next
        /// attempt never starts with creatives left from a failed batch.
        /// </summary>
        private HashSet<SECreative> tempCreativeSet = new HashSet<SECreative>();
        #region 创意部分

        /// <summary>
        /// 当前操作的条数
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private int GetOpCnt(Dictionary<int, Dictionary<string, List<OperateInfo>>> dic)
        {
            // Sums the list sizes of every account under every media ID. A null or empty
            // dictionary returns 0, and null or empty lists add nothing. Example: media 1 holding
            // account A with 2 rows and account B with 3 rows gives 5.
            int cnt = 0;
            if (dic != null && dic.Keys.Count > 0)
            {
                List<OperateInfo> ls = null;
                foreach (int mID in dic.Keys)
                {
                    foreach (string accName in dic[mID].Keys)
                    {
                        ls = dic[mID][accName];
                        if (ls != null && ls.Count > 0)
                        {
                            cnt += ls.Count;
                        }
                    }
                }
            }

            return cnt;
        }

        /// <summary>
        /// Derives a creative's device preference from its plan and marks it as set, doing nothing
        /// if either argument is null. Device 1 always gives 1. Any other device starts at 0,
        /// BidPrefer 2 switches it to 1, and BidPrefer 1 or any other value leaves 0. Example:
        /// Device 3 with BidPrefer 2 gives 1, and Device 0 with BidPrefer 1 gives 0.
        /// </summary>
        private void SetDevicePreference(SEPlan plan, SECreative creative)
        {
            if (plan == null || creative == null)
                return;
            if (plan.Device == 1)
            {
                creative.DevicePreference = 1;
            }
            else
            {
                creative.DevicePreference = 0;
                if (plan.BidPrefer == 1)
                {
                    creative.DevicePreference = 0;
                }
                else if (plan.BidPrefer == 2)
                {
                    creative.DevicePreference = 1;
                }
            }
            // The flag is set even when the value stays 0, so 0 counts as an explicit preference
            // rather than an absent one.
            creative.IsDevicePreferenceSpecified = true;
        }

        /// <summary>
        /// 添加创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <param name="needAddPlanOrUnit">是否需要自动添加计划和单元</param>
        /// <param name="newPlanCnt">新建计划数量</param>
        /// <param name="newUnitCnt">新建单元数量</param>
        /// <returns></returns>
        public OperateInfo AddCreative(List<OperateInfo> creatives, bool needAddPlanOrUnit, out int newPlanCnt, out int newUnitCnt)
        {
            OperateInfo result = new OperateInfo();
            // Both counts stay 0 unless the send stage is reached. They count the plan and unit
            // rows that were queued, not the creations the service confirmed.
            newPlanCnt = newUnitCnt = 0;
            int tryCnt = 0;
            // tryCnt rises only when an exception is caught, and a send stage that finishes breaks
            // out, so at most five attempts run. Each attempt rebuilds every dictionary and the
            // summary result from the input rows, so messages gathered in an earlier failed
            // attempt are discarded.
            while (tryCnt < 5)
            {
                // canGo becomes false only when preprocessing throws, which keeps the send stage
                // from running on partly built queues.
                bool canGo = true;
                result = new OperateInfo();
                // Six dictionaries keyed by media ID, then account name. For plans, units and
                // creatives, one dictionary holds the request objects and its twin holds the
                // source rows, added in step with them. These pairs are what AddPlan, AddUnit and
                // GetResult receive together.
                Dictionary<int, Dictionary<string, SEPlanCollection>> planOpsDic = new Dictionary<int, Dictionary<string, SEPlanCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> planOpinfosDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                Dictionary<int, Dictionary<string, SEUnitCollection>> unitOpsDic = new Dictionary<int, Dictionary<string, SEUnitCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> unitOpinfosDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                Dictionary<int, Dictionary<string, SECreativeCollection>> creativeOpsDic = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> creativeOpinfosDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                try
                {
                    // Rows that fail validation add their error text to the summary and are
                    // skipped, while the rest are turned into queued requests. An exception
                    // anywhere in this loop abandons the whole attempt, not just the current row.
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        CreativeInfo data = creatives[i] as CreativeInfo;
                        // Validation writes OperateResult and OperateMsg on rejected rows and may
                        // record the account in errData, so GetErrorMsg below sees the filled-in
                        // row.
                        if (!checkCreative_Add(data))
                        {
                            result.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }

                        string accName = data.AccName;
                        string planName = data.PlanName;
                        string unitName = data.UnitName;
                        string name = data.Name;
                        string des1 = data.Description1;
                        string des2 = data.Description2;
                        string destUrl = data.DestinationUrl;
                        string dispUrl = data.DisplayUrl;
                        string mobileDestUrl = data.MobileDestinationUrl;
                        string mobileDispUrl = data.MobileDisplayUrl;
                        string deepLink = data.DeepLink;
                        string pause = data.Pause;
                        // Inner dictionaries are created the first time a media ID and an account
                        // name appear, and each twin is created alongside its partner. Later
                        // indexing by [MediaID][accName] therefore always finds both.
                        if (!planOpsDic.ContainsKey(data.MediaID))
                        {
                            planOpsDic.Add(data.MediaID, new Dictionary<string, SEPlanCollection>());
                        }
                        if (!planOpinfosDic.ContainsKey(data.MediaID))
                        {
                            planOpinfosDic.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!unitOpsDic.ContainsKey(data.MediaID))
                        {
                            unitOpsDic.Add(data.MediaID, new Dictionary<string, SEUnitCollection>());
                        }
                        if (!unitOpinfosDic.ContainsKey(data.MediaID))
                        {
                            unitOpinfosDic.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!creativeOpsDic.ContainsKey(data.MediaID))
                        {
                            creativeOpsDic.Add(data.MediaID, new Dictionary<string, SECreativeCollection>());
                        }
                        if (!creativeOpinfosDic.ContainsKey(data.MediaID))
                        {
                            creativeOpinfosDic.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!planOpsDic[data.MediaID].ContainsKey(accName))
                        {
                            planOpsDic[data.MediaID].Add(accName, new SEPlanCollection());
                            planOpinfosDic[data.MediaID].Add(accName, new List<OperateInfo>());
                        }
                        if (!unitOpsDic[data.MediaID].ContainsKey(accName))
                        {
                            unitOpsDic[data.MediaID].Add(accName, new SEUnitCollection());
                            unitOpinfosDic[data.MediaID].Add(accName, new List<OperateInfo>());
                        }
                        if (!creativeOpsDic[data.MediaID].ContainsKey(accName))
                        {
                            creativeOpsDic[data.MediaID].Add(accName, new SECreativeCollection());
                            creativeOpinfosDic[data.MediaID].Add(accName, new List<OperateInfo>());
                        }

                        // checkCreative_Add rejects any row whose session lookup returned null, so
                        // se is used here without a further check.
                        RENTETIX se = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName);

                        // A positive id means the unit already exists under that plan, and 0 or
                        // less means it was not found. When needAddPlanOrUnit is false, only rows
                        // with an existing unit go on; the else branch below gives the others a
                        // reason.
                        long unitId = se.clService.GetUnitIdByName(planName, unitName);
                        if (unitId > 0 || needAddPlanOrUnit)
                        {
                            // Optional text fields are marked as specified only when non-empty, so
                            // blank cells leave them unspecified. The title is always specified
                            // because validation requires it.
                            SECreative creative = new SECreative();
                            creative.PlanName = planName;
                            creative.AdgroupName = unitName;
                            creative.Title = name;
                            creative.TitleSpecified = true;
                            creative.Description1 = des1;
                            creative.Des1Specified = !string.IsNullOrEmpty(des1);
                            creative.Description2 = des2;
                            creative.Des2Specified = !string.IsNullOrEmpty(des2);
                            creative.PcDestinationUrl = destUrl;
                            creative.PCDestinationUrlSpecified = !string.IsNullOrEmpty(destUrl);
                            creative.PcDisplayUrl = dispUrl;
                            creative.PCDisplayUrlSpecified = !string.IsNullOrEmpty(dispUrl);
                            creative.MobileDestinationUrl = mobileDestUrl;
                            creative.MobileDestinationUrlSpecified = !string.IsNullOrEmpty(mobileDestUrl);
                            creative.MobileDisplayUrl = mobileDispUrl;
                            creative.MobileDisplayUrlSpecified = !string.IsNullOrEmpty(mobileDispUrl);
                            creative.DeepLink = deepLink;
                            creative.IsDeepLinkSpecified = !string.IsNullOrEmpty(deepLink);
                            // The row's line number travels on the request, as it also does on
                            // queued units and plans.
                            creative.Creativeline = data.LineNum;
                            // Pause labels map as follows. "暂停" gives Pause true, status 1 and
                            // specified. "启用" gives Pause false, status 1 and specified. Any other
                            // text, including empty, gives status -1 and leaves the pause state
                            // unspecified.
                            creative.Pause = pause == "暂停";
                            creative.PauseStatus = ((pause == "暂停" || pause == "启用") ? 1 : -1);
                            creative.PauseSpecified = (creative.PauseStatus == 1);

                            // An existing unit is referenced by its id. For Baidu rows the device
                            // preference is then copied from the existing plan, which the session
                            // finds by name.
                            if (unitId > 0)
                            {
                                creative.AdgroupId = unitId;

                                if (data.MediaID == (int)MediaType.Baidu)
                                {
                                    SEPlan plan = se.GetPlanByName(planName);
                                    SetDevicePreference(plan, creative);
                                }
                            }
                            else
                            {
                                // Contains matches on plan name, unit name and media ID, so
                                // several creatives for the same new unit queue that unit only
                                // once, while each creative is still queued at the end of this
                                // branch.
                                if (!unitOpsDic[data.MediaID][accName].Contains(planName, unitName, data.MediaID))
                                {
                                    SEUnit unit = new SEUnit();
                                    unit.PlanName = planName;
                                    unit.UnitName = unitName;
                                    unit.UnitNameSpecified = true;
                                    // A queued unit takes the media's default maximum price, and
                                    // Sm rows also take the default platform OS value from
                                    // DefaultSettings.
                                    unit.MaxPrice = DefaultSettings.GetDefaultMaxPrice(data.MediaID);
                                    unit.MaxPriceSpecified = true;
                                    if (data.MediaID == (int)MediaType.Sm)
                                    {
                                        unit.ADPlatformOS = DefaultSettings.adPlatForm_sm;
                                        unit.ADPlatformOSSpecified = true;
                                    }
                                    unit.UnitLine = data.LineNum;
                                    // If the plan already exists, the new unit is tied to it by
                                    // PlanId. Otherwise a new plan is queued and the unit carries
                                    // only PlanName, which is why plans are sent before units.
                                    SEPlan oplan = se.GetPlanByName(planName);
                                    if (oplan != null)
                                    {
                                        unit.PlanId = oplan.PlanId;
                                        if (data.MediaID == (int)MediaType.Baidu)
                                        {
                                            SetDevicePreference(oplan, creative);
                                        }
                                    }
                                    else
                                    {
                                        // Plans are deduplicated the same way, by plan name and
                                        // media ID within one account, so a plan shared by many
                                        // new units is queued once.
                                        if (!planOpsDic[data.MediaID][accName].Contains(planName, data.MediaID))
                                        {
                                            // A new plan takes its budget, pause, price ratio,
                                            // marketing target and ad type from DefaultSettings.
                                            // PauseStatus 1 with PauseSpecified marks the default
                                            // pause as explicit.
                                            SEPlan plan = new SEPlan();
                                            plan.PlanName = planName;
                                            plan.PlanNameSpecified = true;
                                            plan.Budget = DefaultSettings.GetDefaultPlanBudget(data.MediaID);
                                            plan.BudgetSpecified = true;
                                            plan.Pause = DefaultSettings.GetDefaultPause(data.MediaID);
                                            plan.PauseStatus = 1;
                                            plan.PauseSpecified = true;
                                            // Device 3 for Baidu makes SetDevicePreference below
                                            // take its else branch, so the creative's preference
                                            // follows BidPrefer.
                                            plan.Device = (data.MediaID == (int)MediaType.Baidu ? 3 : 0);
                                            plan.DeviceSpecified = true;
                                            plan.ShowProb = 1;
                                            plan.ShowProbSpecified = true;
                                            plan.MarketingTargetId = DefaultSettings.marketingTargetId;
                                            plan.AdType = DefaultSettings.adType;
                                            if (data.MediaID == (int)MediaType.Baidu)
                                            {
                                                // For Baidu the default ratio goes to PcPriceRatio
                                                // when BidPrefer is 2 and to PriceRatio otherwise.
                                                // With Device 3, the creative's preference then
                                                // becomes 1 for BidPrefer 2 and 0 for any other
                                                // value.
                                                plan.BidPrefer = DefaultSettings.bidPrefer;
                                                plan.BidPreferSpecified = true;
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
                                                SetDevicePreference(plan, creative);
                                            }
                                            else
                                            {
                                                plan.PriceRatio = DefaultSettings.GetDefaultRatio(data.MediaID);
                                                plan.PriceRatioSpecified = true;
                                            }
                                            // The row is added to the plan row list once per newly
                                            // queued plan, so newPlanCnt counts plans rather than
                                            // creatives.
                                            plan.PlanLine = data.LineNum;
                                            planOpsDic[data.MediaID][accName].Add(plan);
                                            planOpinfosDic[data.MediaID][accName].Add(data);
                                        }
                                    }
                                    // The unit and its row are queued together, so the unit lists
                                    // stay aligned, and only when no matching unit was queued
                                    // earlier.
                                    unitOpsDic[data.MediaID][accName].Add(unit);
                                    unitOpinfosDic[data.MediaID][accName].Add(data);
                                }
                            }
                            // Every row that reaches this point queues exactly one creative,
                            // whether its unit already exists or is being created.
                            creativeOpsDic[data.MediaID][accName].Add(creative);
                            creativeOpinfosDic[data.MediaID][accName].Add(data);
                        }
                        else
                        {
                            // The unit is missing and auto-create is off, so the row is ignored.
                            // The plan lookup only decides which of the two reason texts is
                            // written.
                            long planId = se.clService.GetPlanIdByName(planName);
                            if (planId <= 0)
                            {
                                data.OperateResult = "忽略";
                                data.OperateMsg = "推广计划不存在";
                                result.OperateMsg += GetErrorMsg(creatives[i]);
                                continue;
                            }
                            else
                            {
                                data.OperateResult = "忽略";
                                data.OperateMsg = "推广单元不存在";
                                result.OperateMsg += GetErrorMsg(creatives[i]);
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any preprocessing exception counts as one failed attempt. It is logged and
                    // appended with the attempt number, canGo skips the send stage, and the loop
                    // starts over after a one-second pause plus the shared 400 ms pause.
                    canGo = false;
                    tryCnt++;
                    CLLog.Error("添加创意.预处理数据时发生错误！", ex);
                    result.OperateMsg += string.Format("第{0}次操作\r\n添加创意.预处理数据时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                    Thread.Sleep(1000);
                }
                // This 400 ms pause comes between preprocessing and sending, and it also runs
                // after a failed preprocessing.
                Thread.Sleep(400);
                if (canGo)
                {
                    try
                    {
                        // Plans go first, then units, then creatives. Units created under a new
                        // plan carry only its name, and creatives for new units carry no
                        // AdgroupId, so each stage relies on the one before it.
                        result.OperateMsg += AddPlan(planOpsDic, planOpinfosDic, true);

                        // Counts queued plan rows with GetOpCnt, whatever AddPlan reported.
                        newPlanCnt = GetOpCnt(planOpinfosDic);

                        // ResetResult runs on the full input list after the plan stage and again
                        // after the unit stage, before any creative results are collected.
                        ResetResult(creatives);

                        Thread.Sleep(400);

                        result.OperateMsg += AddUnit(unitOpsDic, unitOpinfosDic, true);

                        // Counts queued unit rows the same way, one per unit rather than per
                        // creative.
                        newUnitCnt = GetOpCnt(unitOpinfosDic);

                        ResetResult(creatives);

                        Thread.Sleep(400);

                        if (creativeOpsDic != null && creativeOpsDic.Count > 0)
                        {
                            foreach (int mID in creativeOpsDic.Keys)
                            {
                                // The batch size comes from GetLimitCount for this media ID with
                                // the argument 4 and is used for every account of that media.
                                int limitCnt = NorraTor.Common.Function.GetLimitCount(mID, 4);
                                foreach (string accName in creativeOpsDic[mID].Keys)
                                {
                                    string errMsgPreFix = string.Empty;
                                    // If an account has no session at send time, its queued
                                    // creatives are skipped without adding any message.
                                    RENTETIX se = RENTETIXCache.GetAPIPro(mID, accName);
                                    if (se == null)
                                        continue;
                                    // The IsDeepLink flag on the session's auth header is set to
                                    // true before the write calls.
                                    se.Authheader.IsDeepLink = true;
                                    var arr = creativeOpsDic[mID][accName].ToArray();
                                    if (arr != null && arr.Length > 0)
                                    {
                                        // The error prefix comes from the session's SE value and
                                        // is fetched once per account, not per batch.
                                        errMsgPreFix = BaseOperate.getErrPreFix(se.SE);
                                        // Example of batching with a limit of 100 and 250
                                        // creatives: calls go out with 100, then 100, then 50 in
                                        // the remainder call. Because the test is Count ==
                                        // limitCnt, a limit of 0 or less never matches and
                                        // everything goes out in the remainder call.
                                        foreach (SECreative creative in arr)
                                        {
                                            tempCreativeSet.Add(creative);
                                            if (tempCreativeSet.Count == limitCnt)
                                            {
                                                OperResult opResult = se.clService.AddCreative(tempCreativeSet.ToArray());
                                                // Each batch result is passed to GetResult together
                                                // with the account's whole row list and its error
                                                // prefix. One line per batch is appended, in the
                                                // form 【account账户添加创意】 followed by the result and
                                                // then the message.
                                                OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                                result.OperateMsg += string.Format("【{0}账户添加创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                                tempCreativeSet.Clear();
                                            }
                                        }

                                        // Sends whatever is left after the last full batch, then
                                        // clears the buffer for the next account.
                                        if (tempCreativeSet.Count > 0)
                                        {
                                            OperResult opResult = se.clService.AddCreative(tempCreativeSet.ToArray());
                                            OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                            result.OperateMsg += string.Format("【{0}账户添加创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                            tempCreativeSet.Clear();
                                        }
                                    }
                                }
                            }
                        }

                        // Reached only when every send finished without an exception, and it
                        // analyses the full input list.
                        AnalyseResult(result, creatives);
                    }
                    catch (Exception ex)
                    {
                        // A send-stage exception clears the batch buffer and counts a failed
                        // attempt. continue then starts the next attempt from preprocessing, which
                        // rebuilds every queue from the input rows.
                        CLLog.Error("添加创意时发生错误！", ex);
                        tempCreativeSet.Clear();
                        tryCnt++;
                        result.OperateMsg += string.Format("第{0}次操作\r\n添加创意时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                        Thread.Sleep(1000);
                        continue;
                    }
                    // Leaves the loop after a send stage that raised no exception, whatever the
                    // individual batch results said.
                    break;
                }
            }
            // Five failed attempts mark the summary as "错误". Otherwise it stays as the successful
            // attempt left it.
            if (tryCnt >= 5)
            {
                result.OperateResult = "错误";
            }
            return result;
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperateInfo UpdateCreative(List<OperateInfo> creatives)
        {
            OperateInfo result = new OperateInfo();

            int tryCnt = 0;
            // Uses the same five-attempt structure as AddCreative but has only creative queues.
            // Nothing is created on update.
            while (tryCnt < 5)
            {
                bool canGo = true;
                result = new OperateInfo();
                Dictionary<int, Dictionary<string, SECreativeCollection>> creativeOpsDic = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> creativeOpinfosDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        CreativeInfo data = creatives[i] as CreativeInfo;

                        // Update rows pass the add checks, so plan, unit and title are all
                        // required here.
                        if (!checkCreative_Add(data)) //开始时设置errData，只是为了提示
                        {
                            result.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }

                        string accName = data.AccName;
                        string planName = data.PlanName;
                        string unitName = data.UnitName;
                        string name = data.Name;
                        string des1 = data.Description1;
                        string des2 = data.Description2;
                        string destUrl = data.DestinationUrl;
                        string dispUrl = data.DisplayUrl;
                        string mobileDestUrl = data.MobileDestinationUrl;
                        string mobileDispUrl = data.MobileDisplayUrl;
                        string pause = data.Pause;
                        string dp = data.DevicePreference;
                        string deepLink = data.DeepLink;

                        // This lookup runs for rows that passed checkCreative_Add, which rejects
                        // rows whose session came back null.
                        RENTETIX se = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName);
                        if (!creativeOpsDic.ContainsKey(data.MediaID))
                        {
                            creativeOpsDic.Add(data.MediaID, new Dictionary<string, SECreativeCollection>());
                        }
                        if (!creativeOpinfosDic.ContainsKey(data.MediaID))
                        {
                            creativeOpinfosDic.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!creativeOpsDic[data.MediaID].ContainsKey(accName))
                        {
                            creativeOpsDic[data.MediaID].Add(accName, new SECreativeCollection());
                            creativeOpinfosDic[data.MediaID].Add(accName, new List<OperateInfo>());
                        }
                        long unitId = se.clService.GetUnitIdByName(planName, unitName);
                        // A missing unit ignores the row. The plan lookup only chooses between the
                        // two reason texts.
                        if (unitId <= 0)
                        {
                            data.OperateResult = "忽略";
                            long planId = se.clService.GetPlanIdByName(planName);
                            if (planId <= 0)
                            {
                                data.OperateMsg = "推广计划不存在";
                            }
                            else
                            {
                                data.OperateMsg = "推广单元不存在";
                            }
                            result.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }

                        // IsDeepLink is switched off for the lookup of the existing creative and
                        // set back to true before the write calls in the send stage.
                        se.Authheader.IsDeepLink = false;
                        // The existing creative is found by plan, unit, title and Description1
                        // together. If no match is found, the row is ignored as a missing
                        // creative.
                        SECreative oldcreative = se.clService.GetCreativeByCreativeTitleAndDes1(planName, unitName, name, des1);
                        if (oldcreative != null)
                        {
                            // Each field takes the row's value when it is non-empty and the
                            // existing creative's value otherwise, and every field is marked
                            // specified, so the request always carries a full set. Example: a row
                            // giving only a new DestinationUrl keeps the old descriptions, display
                            // URLs, mobile URLs and deep link.
                            SECreative creative = new SECreative();
                            creative.PlanName = planName;
                            creative.AdgroupName = unitName;
                            creative.Title = name;
                            creative.TitleSpecified = true;
                            if (string.IsNullOrEmpty(des1))
                            {
                                creative.Description1 = oldcreative.Description1;
                            }
                            else
                            {
                                creative.Description1 = des1;
                            }
                            creative.Des1Specified = true;
                            if (string.IsNullOrEmpty(des2))
                            {
                                creative.Description2 = oldcreative.Description2;
                            }
                            else
                            {
                                creative.Description2 = des2;
                            }
                            creative.Des2Specified = true;
                            if (string.IsNullOrEmpty(destUrl))
                            {
                                creative.PcDestinationUrl = oldcreative.PcDestinationUrl;
                            }
                            else
                            {
                                creative.PcDestinationUrl = destUrl;
                            }
                            creative.PCDestinationUrlSpecified = true;
                            if (string.IsNullOrEmpty(dispUrl))
                            {
                                creative.PcDisplayUrl = oldcreative.PcDisplayUrl;
                            }
                            else
                            {
                                creative.PcDisplayUrl = dispUrl;
                            }
                            creative.PCDisplayUrlSpecified = true;
                            if (string.IsNullOrEmpty(mobileDestUrl))
                            {
                                creative.MobileDestinationUrl = oldcreative.MobileDestinationUrl;
                            }
                            else
                            {
                                creative.MobileDestinationUrl = mobileDestUrl;
                            }
                            creative.MobileDestinationUrlSpecified = true;
                            if (string.IsNullOrEmpty(mobileDispUrl))
                            {
                                creative.MobileDisplayUrl = oldcreative.MobileDisplayUrl;
                            }
                            else
                            {
                                creative.MobileDisplayUrl = mobileDispUrl;
                            }
                            creative.MobileDisplayUrlSpecified = true;
                            if (string.IsNullOrEmpty(deepLink))
                            {
                                creative.DeepLink = oldcreative.DeepLink;
                            }
                            else
                            {
                                creative.DeepLink = deepLink;
                            }
                            creative.IsDeepLinkSpecified = true;
                            // Device preference is sent only when the row supplies one.
                            // MediaTool.TransToCode turns the row text into the media's code.
                            if (!string.IsNullOrEmpty(dp))
                            {
                                creative.DevicePreference = MediaTool.TransToCode(data.MediaID, dp, "devicepreference");
                                creative.IsDevicePreferenceSpecified = true;
                            }
                            creative.Pause = pause == "暂停";
                            // As in add, only "暂停" or "启用" sends the pause state.
                            creative.PauseStatus = ((pause == "暂停" || pause == "启用") ? 1 : -1);
                            creative.PauseSpecified = (creative.PauseStatus == 1);
                            // Every accepted row queues one creative and its row in step, which
                            // keeps the two lists aligned for GetResult.
                            creative.Creativeline = data.LineNum;
                            creativeOpsDic[data.MediaID][accName].Add(creative);
                            creativeOpinfosDic[data.MediaID][accName].Add(data);
                        }
                        else
                        {
                            data.OperateResult = "忽略";
                            data.OperateMsg = "创意不存在";
                            result.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    canGo = false;
                    tryCnt++;
                    CLLog.Error("更新创意.预处理数据时发生错误！", ex);
                    result.OperateMsg += string.Format("第{0}次操作\r\n更新创意.预处理数据时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                    Thread.Sleep(1000);
                }
                Thread.Sleep(400);
                if (canGo)
                {
                    try
                    {
                        // Batches and sends exactly as in AddCreative but calls UpdateCreative,
                        // with the same per-batch summary lines.
                        if (creativeOpsDic.Count > 0)
                        {
                            foreach (int mID in creativeOpsDic.Keys)
                            {
                                int limitCnt = NorraTor.Common.Function.GetLimitCount(mID, 4);
                                foreach (string accName in creativeOpsDic[mID].Keys)
                                {
                                    string errMsgPreFix = string.Empty;
                                    RENTETIX se = RENTETIXCache.GetAPIPro(mID, accName);
                                    if (se == null)
                                        continue;
                                    se.Authheader.IsDeepLink = true;
                                    var arr = creativeOpsDic[mID][accName].ToArray();
                                    if (arr != null && arr.Length > 0)
                                    {
                                        errMsgPreFix = BaseOperate.getErrPreFix(se.SE);
                                        foreach (SECreative creative in arr)
                                        {
                                            tempCreativeSet.Add(creative);
                                            if (tempCreativeSet.Count == limitCnt)
                                            {
                                                OperResult opResult = se.clService.UpdateCreative(tempCreativeSet.ToArray());
                                                OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                                result.OperateMsg += string.Format("【{0}账户更新创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                                tempCreativeSet.Clear();
                                            }
                                        }

                                        if (tempCreativeSet.Count > 0)
                                        {
                                            OperResult opResult = se.clService.UpdateCreative(tempCreativeSet.ToArray());
                                            OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                            result.OperateMsg += string.Format("【{0}账户更新创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                            tempCreativeSet.Clear();
                                        }
                                    }
                                }
                            }
                        }

                        AnalyseResult(result, creatives);
                    }
                    catch (Exception ex)
                    {
                        // Clears the batch buffer and starts a new attempt that re-reads every
                        // existing creative before sending again.
                        CLLog.Error("更新创意时发生错误！", ex);
                        tempCreativeSet.Clear();
                        tryCnt++;
                        result.OperateMsg += string.Format("第{0}次操作\r\n更新创意时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                        Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
            }
            // The summary becomes "错误" only after five failed attempts.
            if (tryCnt >= 5)
            {
                result.OperateResult = "错误";
            }
            return result;
        }

        public OperateInfo UpdateCreativeByID(List<OperateInfo> creatives)
        {
            OperateInfo result = new OperateInfo();

            int tryCnt = 0;
            // Same attempt loop as UpdateCreative, but rows are identified by creative ID instead
            // of by names.
            while (tryCnt < 5)
            {
                bool canGo = true;
                result = new OperateInfo();
                Dictionary<int, Dictionary<string, SECreativeCollection>> creativeOpsDic = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> creativeOpinfosDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                // mTthDic groups validated rows by media ID and account name before any service
                // call, so existing creatives are read account by account.
                Dictionary<int, Dictionary<string, List<CreativeInfo>>> mTthDic = new Dictionary<int, Dictionary<string, List<CreativeInfo>>>();

                try
                {
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        CreativeInfo data = creatives[i] as CreativeInfo;

                        // Only the account, the session and a positive numeric ID are checked;
                        // names are optional here.
                        if (!checkCreativeByID(data)) //开始时设置errData，只是为了提示
                        {
                            result.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }

                        if (!mTthDic.ContainsKey(data.MediaID))
                        {
                            mTthDic.Add(data.MediaID, new Dictionary<string, List<CreativeInfo>>());
                        }
                        if (!mTthDic[data.MediaID].ContainsKey(data.AccName))
                        {
                            mTthDic[data.MediaID].Add(data.AccName, new List<CreativeInfo>());
                        }
                        mTthDic[data.MediaID][data.AccName].Add(data);
                    }

                    // These variables are declared once and reused for every account and row, and
                    // each row sets oldCreatives again before reading it.
                    SECreative[] oldCreatives = null;
                    SECreative oldcreative = null;
                    foreach (int mID in mTthDic.Keys)
                    {
                        foreach (KeyValuePair<string, List<CreativeInfo>> kp in mTthDic[mID])
                        {
                            // checkCreativeByID rejects rows whose session lookup returned null,
                            // so se is used without a check.
                            RENTETIX se = RENTETIXCache.GetAPIPro(mID, kp.Key);
                            se.Authheader.IsDeepLink = false;
                            long[] crids = new long[kp.Value.Count];
                            foreach (CreativeInfo dataInfo in kp.Value)
                            {
                                long.TryParse(dataInfo.ID, out crids[kp.Value.IndexOf(dataInfo)]);
                            }
                            oldCreatives = se.clService.GetCreativeByCreativeId(crids);

                            long crid = -1;
                            foreach (CreativeInfo data in kp.Value)
                            {
                                crid = -1;
                                // TryParse leaves 0 on failure, but checkCreativeByID already
                                // rejected any ID that is not positive.
                                long.TryParse(data.ID, out crid);
                                oldCreatives = null;

                                // Each row's current creative is fetched by its own id, and the
                                // first returned element becomes the base for merging.
                                oldCreatives = se.clService.GetCreativeByCreativeId(new long[] { crid });

                                // A null or empty result marks only this row as a missing
                                // creative, and the account's other rows go on.
                                if (oldCreatives != null && oldCreatives.Length > 0)
                                {
                                    oldcreative = oldCreatives[0];
                                    string accName = data.AccName;
                                    string name = data.Name;
                                    string des1 = data.Description1;
                                    string des2 = data.Description2;
                                    string destUrl = data.DestinationUrl;
                                    string dispUrl = data.DisplayUrl;
                                    string mobileDestUrl = data.MobileDestinationUrl;
                                    string mobileDispUrl = data.MobileDisplayUrl;
                                    string pause = data.Pause;
                                    string dp = data.DevicePreference;
                                    string deepLink = data.DeepLink;


                                    // Queues are created here, after the existing creative is
                                    // found, so an account whose creatives are all missing gets no
                                    // queue.
                                    if (!creativeOpsDic.ContainsKey(data.MediaID))
                                    {
                                        creativeOpsDic.Add(data.MediaID, new Dictionary<string, SECreativeCollection>());
                                    }
                                    if (!creativeOpinfosDic.ContainsKey(data.MediaID))
                                    {
                                        creativeOpinfosDic.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
                                    }
                                    if (!creativeOpsDic[data.MediaID].ContainsKey(accName))
                                    {
                                        creativeOpsDic[data.MediaID].Add(accName, new SECreativeCollection());
                                        creativeOpinfosDic[data.MediaID].Add(accName, new List<OperateInfo>());
                                    }

                                    // The request is identified by CreativeId alone, with no plan
                                    // or unit names. Unlike UpdateCreative, the title also falls
                                    // back to the existing one when the row leaves it empty.
                                    SECreative creative = new SECreative();
                                    creative.CreativeId = crid;
                                    if (string.IsNullOrEmpty(name))
                                    {
                                        creative.Title = oldcreative.Title;
                                    }
                                    else
                                    {
                                        creative.Title = name;
                                    }
                                    creative.TitleSpecified = true;
                                    if (string.IsNullOrEmpty(des1))
                                    {
                                        creative.Description1 = oldcreative.Description1;
                                    }
                                    else
                                    {
                                        creative.Description1 = des1;
                                    }
                                    creative.Des1Specified = true;
                                    if (string.IsNullOrEmpty(des2))
                                    {
                                        creative.Description2 = oldcreative.Description2;
                                    }
                                    else
                                    {
                                        creative.Description2 = des2;
                                    }
                                    creative.Des2Specified = true;
                                    if (string.IsNullOrEmpty(destUrl))
                                    {
                                        creative.PcDestinationUrl = oldcreative.PcDestinationUrl;
                                    }
                                    else
                                    {
                                        creative.PcDestinationUrl = destUrl;
                                    }
                                    creative.PCDestinationUrlSpecified = true;
                                    if (string.IsNullOrEmpty(dispUrl))
                                    {
                                        creative.PcDisplayUrl = oldcreative.PcDisplayUrl;
                                    }
                                    else
                                    {
                                        creative.PcDisplayUrl = dispUrl;
                                    }
                                    creative.PCDisplayUrlSpecified = true;
                                    if (string.IsNullOrEmpty(mobileDestUrl))
                                    {
                                        creative.MobileDestinationUrl = oldcreative.MobileDestinationUrl;
                                    }
                                    else
                                    {
                                        creative.MobileDestinationUrl = mobileDestUrl;
                                    }
                                    creative.MobileDestinationUrlSpecified = true;
                                    if (string.IsNullOrEmpty(mobileDispUrl))
                                    {
                                        creative.MobileDisplayUrl = oldcreative.MobileDisplayUrl;
                                    }
                                    else
                                    {
                                        creative.MobileDisplayUrl = mobileDispUrl;
                                    }
                                    creative.MobileDisplayUrlSpecified = true;
                                    if (string.IsNullOrEmpty(deepLink))
                                    {
                                        creative.DeepLink = oldcreative.DeepLink;
                                    }
                                    else
                                    {
                                        creative.DeepLink = deepLink;
                                    }
                                    creative.IsDeepLinkSpecified = true;
                                    // An empty DevicePreference leaves the field unspecified;
                                    // otherwise the text is converted to the media code.
                                    if (!string.IsNullOrEmpty(dp))
                                    {
                                        creative.DevicePreference = MediaTool.TransToCode(data.MediaID, dp, "devicepreference");
                                        creative.IsDevicePreferenceSpecified = true;
                                    }
                                    // Pause labels map the same way as in UpdateCreative.
                                    creative.Pause = pause == "暂停";
                                    creative.PauseStatus = ((pause == "暂停" || pause == "启用") ? 1 : -1);
                                    creative.PauseSpecified = (creative.PauseStatus == 1);
                                    creative.Creativeline = data.LineNum;
                                    creativeOpsDic[data.MediaID][accName].Add(creative);
                                    creativeOpinfosDic[data.MediaID][accName].Add(data);
                                }
                                else
                                {
                                    data.OperateResult = "忽略";
                                    data.OperateMsg = "创意不存在";
                                    result.OperateMsg += GetErrorMsg(data);
                                    continue;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    canGo = false;
                    tryCnt++;
                    CLLog.Error("更新创意.预处理数据时发生错误！", ex);
                    result.OperateMsg += string.Format("第{0}次操作\r\n更新创意.预处理数据时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                    Thread.Sleep(1000);
                }
                Thread.Sleep(400);
                if (canGo)
                {
                    try
                    {
                        // Sends through UpdateCreative in per-media batches, exactly like the
                        // name-based update.
                        if (creativeOpsDic.Count > 0)
                        {
                            foreach (int mID in creativeOpsDic.Keys)
                            {
                                int limitCnt = NorraTor.Common.Function.GetLimitCount(mID, 4);
                                foreach (string accName in creativeOpsDic[mID].Keys)
                                {
                                    string errMsgPreFix = string.Empty;
                                    RENTETIX se = RENTETIXCache.GetAPIPro(mID, accName);
                                    if (se == null)
                                        continue;
                                    se.Authheader.IsDeepLink = true;
                                    var arr = creativeOpsDic[mID][accName].ToArray();
                                    if (arr != null && arr.Length > 0)
                                    {
                                        errMsgPreFix = BaseOperate.getErrPreFix(se.SE);
                                        foreach (SECreative creative in arr)
                                        {
                                            tempCreativeSet.Add(creative);
                                            if (tempCreativeSet.Count == limitCnt)
                                            {
                                                OperResult opResult = se.clService.UpdateCreative(tempCreativeSet.ToArray());
                                                OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                                result.OperateMsg += string.Format("【{0}账户更新创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                                tempCreativeSet.Clear();
                                            }
                                        }

                                        if (tempCreativeSet.Count > 0)
                                        {
                                            OperResult opResult = se.clService.UpdateCreative(tempCreativeSet.ToArray());
                                            OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                            result.OperateMsg += string.Format("【{0}账户更新创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                            tempCreativeSet.Clear();
                                        }
                                    }
                                }
                            }
                        }

                        AnalyseResult(result, creatives);
                    }
                    catch (Exception ex)
                    {
                        // Clears the batch buffer and retries from grouping and re-reading the
                        // existing creatives.
                        CLLog.Error("更新创意时发生错误！", ex);
                        tempCreativeSet.Clear();
                        tryCnt++;
                        result.OperateMsg += string.Format("第{0}次操作\r\n更新创意时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                        Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
            }
            if (tryCnt >= 5)
            {
                result.OperateResult = "错误";
            }
            return result;
        }

        /// <summary>
        /// 删除创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperateInfo DeleteCreative(List<OperateInfo> creatives)
        {
            OperateInfo result = new OperateInfo();
            int tryCnt = 0;
            // Same five-attempt structure. Delete requests are built from names after checking
            // that the plan and unit exist.
            while (tryCnt < 5)
            {
                bool canGo = true;
                result = new OperateInfo();
                Dictionary<int, Dictionary<string, SECreativeCollection>> creativeOpsDic = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> creativeOpinfosDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                try
                {
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        CreativeInfo data = creatives[i] as CreativeInfo;
                        // checkCreative_Del requires plan, unit and title, and reports a missing
                        // title with its own text.
                        if (!checkCreative_Del(data))
                        {
                            result.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }
                        string accName = data.AccName;
                        string planName = data.PlanName;
                        string unitName = data.UnitName;
                        string name = data.Name;
                        string des1 = data.Description1;

                        if (!creativeOpsDic.ContainsKey(data.MediaID))
                        {
                            creativeOpsDic.Add(data.MediaID, new Dictionary<string, SECreativeCollection>());
                        }
                        if (!creativeOpinfosDic.ContainsKey(data.MediaID))
                        {
                            creativeOpinfosDic.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!creativeOpsDic[data.MediaID].ContainsKey(accName))
                        {
                            creativeOpsDic[data.MediaID].Add(accName, new SECreativeCollection());
                            creativeOpinfosDic[data.MediaID].Add(accName, new List<OperateInfo>());
                        }

                        RENTETIX se = RENTETIXCache.GetAPIPro(data.MediaID, accName);
                        // If the plan is missing, the row is marked ignored with a reason and is
                        // not queued.
                        long planId = se.clService.GetPlanIdByName(planName);
                        if (planId <= 0)
                        {
                            data.OperateResult = "忽略";
                            data.OperateMsg = "推广计划不存在";
                            continue;
                        }
                        else
                        {
                            long unitId = se.clService.GetUnitIdByName(planName, unitName);
                            // If the plan exists but the unit does not, the row is ignored with
                            // the unit reason and its error text is added to the summary.
                            if (unitId <= 0)
                            {
                                data.OperateResult = "忽略";
                                data.OperateMsg = "推广单元不存在";
                                result.OperateMsg += GetErrorMsg(creatives[i]);
                                continue;
                            }
                            else
                            {
                                // The delete request carries plan name, unit id and name, title,
                                // Description1 and the line number. No creative id is set.
                                SECreative creative = new SECreative();
                                creative.PlanName = planName;
                                creative.AdgroupId = unitId;
                                creative.AdgroupName = unitName;
                                creative.Title = name;
                                creative.Creativeline = data.LineNum;
                                creative.Description1 = des1;
                                creativeOpsDic[data.MediaID][accName].Add(creative);
                                creativeOpinfosDic[data.MediaID][accName].Add(data);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    canGo = false;
                    tryCnt++;
                    CLLog.Error("删除创意.预处理数据时发生错误！", ex);
                    result.OperateMsg += string.Format("第{0}次操作\r\n删除创意.预处理数据时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                    Thread.Sleep(1000);
                }
                Thread.Sleep(400);
                if (canGo)
                {
                    try
                    {
                        if (creativeOpsDic.Count > 0)
                        {
                            foreach (int mID in creativeOpsDic.Keys)
                            {
                                int limitCnt = NorraTor.Common.Function.GetLimitCount(mID, 4);
                                foreach (string accName in creativeOpsDic[mID].Keys)
                                {
                                    string errMsgPreFix = string.Empty;
                                    RENTETIX se = RENTETIXCache.GetAPIPro(mID, accName);
                                    if (se == null)
                                        continue;
                                    // Accounts with an empty queue are skipped before the error
                                    // prefix is fetched.
                                    if (creativeOpsDic[mID][accName].Count <= 0)
                                    {
                                        continue;
                                    }
                                    errMsgPreFix = BaseOperate.getErrPreFix(se.SE);
                                    var arr = creativeOpsDic[mID][accName].ToArray();
                                    foreach (SECreative creative in arr)
                                    {
                                        tempCreativeSet.Add(creative);
                                        if (tempCreativeSet.Count == limitCnt)
                                        {
                                            // Each full batch goes to DeleteCreative, and the
                                            // whole account row list is passed to GetResult.
                                            OperResult opResult = se.clService.DeleteCreative(tempCreativeSet.ToArray());
                                            OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                            result.OperateMsg += string.Format("【{0}账户删除创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                            tempCreativeSet.Clear();
                                        }
                                    }

                                    if (tempCreativeSet.Count > 0)
                                    {
                                        OperResult opResult = se.clService.DeleteCreative(tempCreativeSet.ToArray());
                                        OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                        result.OperateMsg += string.Format("【{0}账户删除创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                        tempCreativeSet.Clear();
                                    }
                                }
                            }
                        }

                        AnalyseResult(result, creatives);
                    }
                    catch (Exception ex)
                    {
                        // Clears the batch buffer and counts a failed attempt, so the next attempt
                        // checks plans and units again before deleting.
                        CLLog.Error("删除创意时发生错误！", ex);
                        tempCreativeSet.Clear();
                        tryCnt++;
                        result.OperateMsg += string.Format("第{0}次操作\r\n删除创意时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                        Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
            }
            if (tryCnt >= 5)
            {
                result.OperateResult = "错误";
            }
            return result;
        }

        /// <summary>
        /// 根据固有ID删除创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperateInfo DeleteCreativeByID(List<OperateInfo> creatives)
        {
            OperateInfo result = new OperateInfo();
            int tryCnt = 0;
            // Deletes by ID with the same five-attempt structure. No service lookup happens during
            // preprocessing.
            while (tryCnt < 5)
            {
                bool canGo = true;
                result = new OperateInfo();
                Dictionary<int, Dictionary<string, SECreativeCollection>> creativeOpsDic = new Dictionary<int, Dictionary<string, SECreativeCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> creativeOpinfosDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                try
                {
                    for (int i = 0; i < creatives.Count; i++)
                    {
                        CreativeInfo data = creatives[i] as CreativeInfo;
                        // checkCreativeByID requires a positive numeric ID instead of plan, unit
                        // and title.
                        if (!checkCreativeByID(data))
                        {
                            result.OperateMsg += GetErrorMsg(creatives[i]);
                            continue;
                        }
                        string accName = data.AccName;
                        long adgroupid = 0;
                        // The parsed row ID is stored in adgroupid and then used as the
                        // CreativeId. The check above guarantees it is positive.
                        long.TryParse(data.ID, out adgroupid);

                        if (!creativeOpsDic.ContainsKey(data.MediaID))
                        {
                            creativeOpsDic.Add(data.MediaID, new Dictionary<string, SECreativeCollection>());
                        }
                        if (!creativeOpinfosDic.ContainsKey(data.MediaID))
                        {
                            creativeOpinfosDic.Add(data.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!creativeOpsDic[data.MediaID].ContainsKey(accName))
                        {
                            creativeOpsDic[data.MediaID].Add(accName, new SECreativeCollection());
                            creativeOpinfosDic[data.MediaID].Add(accName, new List<OperateInfo>());
                        }

                        // Only the id and line number are set. No existing creative is fetched
                        // before the delete call.
                        SECreative creative = new SECreative();
                        creative.CreativeId = adgroupid;
                        creative.Creativeline = data.LineNum;
                        creativeOpsDic[data.MediaID][accName].Add(creative);
                        creativeOpinfosDic[data.MediaID][accName].Add(data);
                    }
                }
                catch (Exception ex)
                {
                    canGo = false;
                    tryCnt++;
                    CLLog.Error("删除创意.预处理数据时发生错误！", ex);
                    result.OperateMsg += string.Format("第{0}次操作\r\n删除创意.预处理数据时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                    Thread.Sleep(1000);
                }
                Thread.Sleep(400);
                if (canGo)
                {
                    try
                    {
                        if (creativeOpsDic.Count > 0)
                        {
                            foreach (int mID in creativeOpsDic.Keys)
                            {
                                int limitCnt = NorraTor.Common.Function.GetLimitCount(mID, 4);
                                foreach (string accName in creativeOpsDic[mID].Keys)
                                {
                                    string errMsgPreFix = string.Empty;
                                    RENTETIX se = RENTETIXCache.GetAPIPro(mID, accName);
                                    if (se == null)
                                        continue;
                                    // Skips accounts with no queued creatives before fetching the
                                    // error prefix.
                                    if (creativeOpsDic[mID][accName].Count <= 0)
                                    {
                                        continue;
                                    }
                                    errMsgPreFix = BaseOperate.getErrPreFix(se.SE);
                                    var arr = creativeOpsDic[mID][accName].ToArray();
                                    foreach (SECreative creative in arr)
                                    {
                                        tempCreativeSet.Add(creative);
                                        if (tempCreativeSet.Count == limitCnt)
                                        {
                                            OperResult opResult = se.clService.DeleteCreative(tempCreativeSet.ToArray());
                                            OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                            result.OperateMsg += string.Format("【{0}账户删除创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                            tempCreativeSet.Clear();
                                        }
                                    }

                                    if (tempCreativeSet.Count > 0)
                                    {
                                        OperResult opResult = se.clService.DeleteCreative(tempCreativeSet.ToArray());
                                        OperateInfo op = GetResult(opResult, creativeOpinfosDic[mID][accName], errMsgPreFix);
                                        result.OperateMsg += string.Format("【{0}账户删除创意】{1}\r\n{2}", accName, op.OperateResult, op.OperateMsg) + "\r\n";
                                        tempCreativeSet.Clear();
                                    }
                                }
                            }
                        }

                        AnalyseResult(result, creatives);
                    }
                    catch (Exception ex)
                    {
                        // Clears the batch buffer and counts a failed attempt, and the next
                        // attempt rebuilds the id queues from the input rows.
                        CLLog.Error("删除创意时发生错误！", ex);
                        tempCreativeSet.Clear();
                        tryCnt++;
                        result.OperateMsg += string.Format("第{0}次操作\r\n删除创意时发生错误！错误原因：\r\n{1}", tryCnt, ex.Message);
                        Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
            }
            if (tryCnt >= 5)
            {
                result.OperateResult = "错误";
            }
            return result;
        }

        private bool isNullOrEmptyOrSuccessData(CreativeInfo data)
        {
            // A null row counts as blank.
            if (data == null) return true;

            // Returns true only when ID, AccName, PlanName, UnitName and Name are all empty, so
            // any one filled field makes the row non-blank. Example: a row with only Description1
            // filled counts as blank.
            return string.IsNullOrEmpty(data.ID) && string.IsNullOrEmpty(data.AccName) && string.IsNullOrEmpty(data.PlanName) && string.IsNullOrEmpty(data.UnitName) && string.IsNullOrEmpty(data.Name);
        }

        private bool checkCreative_Add(CreativeInfo data)
        {
            // Blank rows are marked "忽略" and get no message.
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = "忽略";
                return false;
            }

            // An account already in errData is rejected with the stored text without asking the
            // session cache.
            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            string resultMsg = string.Empty;
            string apiErrMsg = string.Empty;
            // The ref overload returns session error text in apiErrMsg. A system error is stored
            // under the account, and the check above guarantees the key is new, so later rows for
            // the account stop at that check.
            RENTETIX se = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName, ref apiErrMsg);
            if (NorraTor.Common.Function.isContainsSystemError(apiErrMsg))
            {
                errData.Add(data.AccName, apiErrMsg);
            }

            // A null session starts the message with the API error text and a separator, so the
            // row is rejected even when apiErrMsg is empty.
            if (se == null)
            {
                resultMsg = apiErrMsg + "，";
            }
            // Each missing field appends its own text, so one row can collect several reasons.
            // Example: an empty plan and an empty title give "计划不能为空，标题不能为空，".
            if (string.IsNullOrEmpty(data.PlanName))
            {
                resultMsg += "计划不能为空，";
            }
            if (string.IsNullOrEmpty(data.UnitName))
            {
                resultMsg += "单元不能为空，";
            }
            if (string.IsNullOrEmpty(data.Name))
            {
                resultMsg += "标题不能为空，";
            }

            // Any collected text rejects the row and becomes its OperateMsg.
            if (!string.IsNullOrEmpty(resultMsg))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = resultMsg;
                return false;
            }
            return true;
        }

        private bool checkCreative_Del(CreativeInfo data)
        {
            // Follows the same steps as checkCreative_Add. Only the text for a missing title
            // differs.
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = "忽略";
                return false;
            }

            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            string resultMsg = string.Empty;
            string apiErrMsg = string.Empty;
            // A system error reported here is also stored in errData, which later rows for the
            // account share across all three checks.
            RENTETIX se = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName, ref apiErrMsg);
            if (NorraTor.Common.Function.isContainsSystemError(apiErrMsg))
            {
                errData.Add(data.AccName, apiErrMsg);
            }

            if (se == null)
            {
                resultMsg = apiErrMsg + "，";
            }

            if (string.IsNullOrEmpty(data.PlanName))
            {
                resultMsg += "计划不能为空，";
            }
            if (string.IsNullOrEmpty(data.UnitName))
            {
                resultMsg += "单元不能为空，";
            }
            if (string.IsNullOrEmpty(data.Name))
            {
                resultMsg += "创意标题不能为空，";
            }

            if (!string.IsNullOrEmpty(resultMsg))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = resultMsg;
                return false;
            }
            return true;
        }

        private bool checkCreativeByID(CreativeInfo data)
        {
            // Uses the same blank, errData and session checks as the other two validators. The
            // field rule that follows differs.
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = "忽略";
                return false;
            }

            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            string resultMsg = string.Empty;
            string apiErrMsg = string.Empty;
            RENTETIX se = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName, ref apiErrMsg);
            if (NorraTor.Common.Function.isContainsSystemError(apiErrMsg))
            {
                errData.Add(data.AccName, apiErrMsg);
            }

            if (se == null)
            {
                resultMsg = apiErrMsg + "，";
            }

            long adgroupid = 0;
            // TryParse leaves 0 on failure, so text such as "abc", "0" or a negative number all
            // produce "创意ID不正确". That text has no trailing separator, unlike the other reasons.
            long.TryParse(data.ID, out adgroupid);
            if (adgroupid <= 0)
            {
                resultMsg += "创意ID不正确";
            }

            if (!string.IsNullOrEmpty(resultMsg))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = resultMsg;
                return false;
            }
            return true;
        }

        #endregion
    }
}

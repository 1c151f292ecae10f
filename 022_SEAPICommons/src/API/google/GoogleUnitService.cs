/*
 * Reads, creates, changes and removes ad groups through the AdWords v201402 ad group service,
 * converting between the shared SEUnit entity and the library's AdGroup. GetUnitByPlan and
 * successful add and update calls fill two in-memory caches: the campaign ids fetched so far, and
 * a "planId_name" key mapped to the ad group id. GetUnitIdByName answers only from that cache, so
 * a name resolves only after a fetch, add or update has recorded it. Each mutation sends all given
 * units in one mutate call. On an API exception, errors are mapped back to input positions, and
 * every unmatched input is reported as aborted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Api.Ads.AdWords.Lib;
using Google.Api.Ads.AdWords.v201402;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.google
{
    /// <summary>
    /// Google 推广组API操作实现类
    /// </summary>
    public partial class GoogleUnitService : BaseService,IUnitService
    {
        /// <summary>
        /// Authenticated AdWords user built from the header; the ad group service is obtained from
        /// it in the constructor.
        /// </summary>
        private AdWordsUser _user;

        /// <summary>
        /// Campaign ids whose ad groups were fetched successfully; key and value are the same id.
        /// </summary>
        private Dictionary<long, long> _planMap = new Dictionary<long, long>();
        /// <summary>
        /// Maps a buildKey result to an ad group id; plan 42 with name " Shoes " is stored under
        /// "42_shoes". The first id recorded for a key is kept.
        /// </summary>
        private Dictionary<string, long> _unitMap = new Dictionary<string, long>();
        private AdGroupService adGroupService = null;
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Converts a price in currency units to the service's micro amounts: a MaxPrice of 1.25
        /// becomes 1250000.
        /// </summary>
        private long _moneyAdjustValue = 1000000;

        /// <summary>
        /// The user must be built first, because the ad group service is obtained from it. The info
        /// service turns API error field paths into operation positions and error strings into
        /// messages.
        /// </summary>
        public GoogleUnitService(SEAuthHeader header)
        {
            _user = buildAdWordsUser_Google(header);
            adGroupService = (AdGroupService)_user.GetService(AdWordsService.v201402.AdGroupService);
            apiInfoService = new GoogleAPIInfoService();
        }
        /// <summary>
        /// Returns and replaces the live dictionary, not a copy. Assigning one dictionary to
        /// several instances makes them share the cache.
        /// </summary>
        public Dictionary<long, long> PlanMap
        {
            get
            {
                return _planMap;
            }
            set
            {
                _planMap = value;
            }
        }
        public Dictionary<string, long> UnitMap
        {
            get
            {
                return _unitMap;
            }
            set
            {
                _unitMap = value;
            }
        }
        /// <summary>
        /// After clearing, GetUnitIdByName returns 0 for every name until ad groups are fetched,
        /// added or updated again.
        /// </summary>
        public void ClearCache()
        {
            _planMap.Clear();
            _unitMap.Clear();
        }
        /// <summary>
        /// 获取推广组信息
        /// </summary>
        /// <param name="id">推广组ID数组</param>
        /// <returns></returns>
        public SEUnit[] GetUnitById(long[] id)
        {
            return null;
        }
        /// <summary>
        /// 获取推广计划下的推广组信息
        /// </summary>
        /// <param name="planId">推广计划ID</param>
        /// <returns></returns>
        public SEUnit[] GetUnitByPlan(long planId)
        {
            // Asks for the ad groups whose CampaignId equals planId, with only the fields that
            // buildSEUnit reads. Returns an empty array when the campaign has none and null when
            // the call throws. The caches are updated only after a successful call.
            log.Debug("Unit--GetUnitByPlan--Start--" + DateTime.Now.ToString());
            List<SEUnit> units = new List<SEUnit>();
            long campaignId = planId;
            Selector selector = new Selector();
            selector.fields = new string[]{
                    "Id", "Name", "CampaignId", "CampaignName", "Status" };

            Predicate predicate = new Predicate();
            predicate.field = "CampaignId";
            predicate.@operator = PredicateOperator.EQUALS;
            // The predicate takes string values, so the id is sent as its decimal text.
            predicate.values = new string[] { campaignId.ToString() };

            selector.predicates = new Predicate[] { predicate };

            try
            {
                AdGroupPage page = adGroupService.get(selector);
                log.Debug("Unit--GetUnitByPlan--End--" + DateTime.Now.ToString());
                // A page with no entries is still a success: the method returns an empty array and
                // the plan is still recorded in the plan cache.
                if (page != null && page.entries != null)
                {
                    log.Debug(string.Format("Campaign #{0} has {1} ad group(s).", campaignId, page.entries.Length));

                    foreach (AdGroup adGroup in page.entries)
                    {
                        units.Add(buildSEUnit(adGroup));
                        log.Debug(string.Format("  Ad group name is '{0} and id is {1}.", adGroup.name, adGroup.id));
                    }
                }
                else
                {
                    log.Debug(string.Format("No ad groups found for campaign #{0}.", campaignId));
                }
            }
            catch (Exception e)
            {
                // A failed fetch gives null, as GooglePlanService does, and the campaign is not
                // recorded as fetched.
                log.Error("Failed to retrieve ad group(s).", e);
                return null;
            }
            // Placed after the try block, so a failed fetch never reaches the caches.
            adjustPlanMap(planId);
            adjustUnitMap(units.ToArray());
            return units.ToArray();
        }
        /// <summary>
        /// 获取推广计划下的所有推广组ID
        /// </summary>
        /// <param name="planId">推广计划ID</param>
        /// <returns></returns>
        public long[] GetUnitIdByPlan(long planId)
        {
            log.Debug("Unit--GetUnitIdByPlan--Start--" + DateTime.Now.ToString());
            List<long> unitIds = new List<long>();

            SEUnit[] units = GetUnitByPlan(planId);
            log.Debug("Unit--GetUnitIdByPlan--End--" + DateTime.Now.ToString());
            // Passes null through, so a caller can tell a failed fetch (null) from a campaign with
            // no ad groups (empty array).
            if (units == null) return null;
            foreach (SEUnit unit in units)
            {
                unitIds.Add(unit.UnitId);
            }
            return unitIds.ToArray();
        }
        /// <summary>
        /// 添加推广组
        /// </summary>
        /// <param name="unit">推广组信息</param>
        public OperResult AddUnit(SEUnit unit)
        {
            // The single unit is wrapped in an array, so result.Obj is still an SEUnit array.
            return AddUnit(new SEUnit[] { unit });
        }
        /// <summary>
        /// 添加推广组
        /// </summary>
        /// <param name="unitArray">推广组信息数组</param>
        public OperResult AddUnit(SEUnit[] unitArray)
        {
            // Builds one ADD operation per input, in input order. Operation i therefore matches
            // unitArray[i], and the error mapping below relies on that. A null or empty array
            // returns the new OperResult without calling the service.
            log.Debug("Unit--AddUnit--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            string msg = string.Empty;
            string ids = string.Empty;
            List<long> ret = new List<long>();
            List<SEUnit> retUnit = new List<SEUnit>();

            if (unitArray != null && unitArray.Length > 0)
            {
                List<AdGroupOperation> operations = new List<AdGroupOperation>();
                foreach (SEUnit seUnit in unitArray)
                {
                    long campaignId = seUnit.PlanId;
                    AdGroup unitGroup = new AdGroup();
                    unitGroup.name = seUnit.UnitName;
                    unitGroup.campaignId = campaignId;
                    if (seUnit.Pause)
                        unitGroup.status = AdGroupStatus.PAUSED;
                    else
                        unitGroup.status = AdGroupStatus.ENABLED;
                    BiddingStrategyConfiguration configuration = new BiddingStrategyConfiguration();
                    CpcBid cpcBid = new CpcBid();
                    cpcBid.bid = new Money();
                    // Unlike update, the bid is always sent here, so a MaxPrice of 0 sends a zero
                    // bid. Convert.ToInt64 rounds to the nearest whole micro: 0.3333333 gives
                    // 333333.
                    cpcBid.bid.microAmount = Convert.ToInt64(seUnit.MaxPrice * this._moneyAdjustValue);
                    configuration.bids = new Bids[] { cpcBid };
                    unitGroup.biddingStrategyConfiguration = configuration;

                    AdGroupOperation operation = new AdGroupOperation();
                    operation.@operator = Operator.ADD;
                    operation.operand = unitGroup;
                    operations.Add(operation);
                }
                try
                {
                    // The whole batch goes in one call. The groups the service returns are
                    // converted back with their new ids and then cached by name.
                    AdGroupReturnValue retVal = adGroupService.mutate(operations.ToArray());
                    log.Debug("Unit--AddUnit--End--" + DateTime.Now.ToString());
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
                        foreach (AdGroup group in retVal.value)
                        {
                            retUnit.Add(buildSEUnit(group));
                            if (!string.IsNullOrEmpty(ids))
                                ids += ", ";
                            ids += group.id.ToString();
                            ret.Add(group.id);
                            log.Debug(string.Format("New ad with id = \"{0}\"  was created.", group.id));
                        }
                    }
                    string logText = "[Google.AdGroup] Add - result={" + ids + "}";
                    // Only a missing value array marks failure. An empty array still counts as
                    // success with no ids logged.
                    if (retVal.value == null)
                    {
                        log.Error(logText);
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        result.Code = AGSTATUS.SUCESS;
                        log.Debug(logText);
                    }
                    // Only returned groups with an id above zero and a key not yet cached are
                    // added.
                    adjustUnitMap(retUnit.ToArray());
                    result.Message = msg;
                    result.Obj = retUnit.ToArray();
                }
                catch (AdWordsApiException apiEx)
                {
                    // Each API error carries a field path. GetFailurePosition turns it into an
                    // operation index, or -1 when no index is found. In this method, errors
                    // without a position are not added to the result.
                    if (apiEx.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        foreach (Google.Api.Ads.AdWords.v201402.ApiError error in ((Google.Api.Ads.AdWords.v201402.ApiException)apiEx.ApiException).errors)
                        {
                            int failurePostion = apiInfoService.GetFailurePosition(error.fieldPath);
                            if (failurePostion != -1)
                            {
                                failureIndexs.Add(failurePostion);
                                AdGroup keyword = operations[failurePostion].operand;
                                if (!string.IsNullOrEmpty(msg))
                                    msg += "|";
                                msg += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                                OperFailure failurece = new OperFailure();
                                failurece.FailureCode = error.errorString;
                                // The failing input is taken from the same index as its operation,
                                // so unitArray and operations must stay in the same order.
                                failurece.FailureObj = unitArray[failurePostion];
                                failurece.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                                result.FailureCollection.Add(failurece);
                                result.Message = msg;
                            }
                        }
                        // The batch is treated as not applied. Every input not named by an error
                        // gets an "aborted" entry, so each input appears in FailureCollection at
                        // least once.
                        resetFailures(result, failureIndexs, unitArray);
                        result.Code = AGSTATUS.FAIL;
                    }
                }
                catch (Exception e)
                {
                    // Here no error position is known, so the empty index list marks every input
                    // as aborted.
                    log.Error("Failed to create ad group.", e);
                    result.Code = AGSTATUS.FAIL;
                    result.Message = e.Message;
                    resetFailures(result, new List<int>(), unitArray);
                }
            }
            return result;
        }
        /// <summary>
        /// 修改推广组
        /// </summary>
        /// <param name="unit">推广组信息</param>
        public OperResult UpdateUnit(SEUnit unit)
        {
            return UpdateUnit(new SEUnit[] { unit });
        }
        /// <summary>
        /// 修改推广组
        /// </summary>
        /// <param name="unitArray">推广组信息数组</param>
        public OperResult UpdateUnit(SEUnit[] unitArray)
        {
            // Sends one SET operation per input, keyed by UnitId. Status, campaign id and name are
            // always sent, so a missing name in the input is sent as given.
            log.Debug("Unit--UpdateUnit--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            string msg = string.Empty;
            string ids = string.Empty;
            List<long> ret = new List<long>();
            List<SEUnit> retUnit = new List<SEUnit>();

            if (unitArray != null && unitArray.Length > 0)
            {
                List<AdGroupOperation> operations = new List<AdGroupOperation>();
                foreach (SEUnit seUnit in unitArray)
                {
                    AdGroup unitGroup = new AdGroup();
                    unitGroup.id = seUnit.UnitId;
                    if (seUnit.Pause)
                        unitGroup.status = AdGroupStatus.PAUSED;
                    else
                        unitGroup.status = AdGroupStatus.ENABLED;
                    unitGroup.campaignId = seUnit.PlanId;
                    unitGroup.name = seUnit.UnitName;
                    // The bidding configuration is left out when MaxPrice is zero or negative.
                    // When it is sent, the search bid and the content bid get the same micro
                    // amount: 2 becomes 2000000 for both.
                    if (seUnit.MaxPrice > 0)
                    {
                        BiddingStrategyConfiguration configuration = new BiddingStrategyConfiguration();
                        CpcBid cpcBid = new CpcBid();
                        cpcBid.bid = new Money();
                        cpcBid.bid.microAmount = Convert.ToInt64(seUnit.MaxPrice * this._moneyAdjustValue);
                        cpcBid.contentBid = new Money();
                        cpcBid.contentBid.microAmount = Convert.ToInt64(seUnit.MaxPrice * this._moneyAdjustValue);
                        configuration.bids = new Bids[] { cpcBid };
                        unitGroup.biddingStrategyConfiguration = configuration;
                    }
                    AdGroupOperation operation = new AdGroupOperation();
                    operation.operand = unitGroup;
                    operation.@operator = Operator.SET;
                    operations.Add(operation);
                }
                try
                {
                    AdGroupReturnValue retVal = adGroupService.mutate(operations.ToArray());
                    log.Debug("Unit--UpdateUnit--End--" + DateTime.Now.ToString());
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
                        foreach (AdGroup group in retVal.value)
                        {
                            retUnit.Add(buildSEUnit(group));
                            if (!string.IsNullOrEmpty(ids))
                                ids += ", ";
                            ids += group.id.ToString();
                            ret.Add(group.id);
                            log.Debug(string.Format("Ad Group with id = \"{0}\"  was updated.", group.id));
                        }
                    }
                    string logText = "[Google.AdGroup] Update - result={" + ids + "}";
                    if (retVal.value == null)
                    {
                        log.Error(logText);
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        result.Code = AGSTATUS.SUCESS;
                        log.Debug(logText);
                    }
                    // adjustUnitMap never overwrites or removes an entry. A group renamed from "a"
                    // to "b" is added under "planId_b", while the "planId_a" entry still maps to
                    // the same id.
                    adjustUnitMap(retUnit.ToArray());
                    result.Message = msg;
                    result.Obj = retUnit.ToArray();
                }
                catch (AdWordsApiException apiEx)
                {
                    if (apiEx.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        foreach (Google.Api.Ads.AdWords.v201402.ApiError error in ((Google.Api.Ads.AdWords.v201402.ApiException)apiEx.ApiException).errors)
                        {
                            // Unlike AddUnit, every error is recorded, including those with no
                            // position. FailureObj then stays unset on that entry.
                            if (!string.IsNullOrEmpty(msg))
                                msg += "|";
                            msg += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                            OperFailure failurece = new OperFailure();
                            failurece.FailureCode = error.errorString;
                            int failurePostion = apiInfoService.GetFailurePosition(error.fieldPath);
                            if (failurePostion != -1)
                            {
                                failureIndexs.Add(failurePostion);
                                failurece.FailureObj = unitArray[failurePostion];
                            }
                            failurece.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            result.FailureCollection.Add(failurece);
                            result.Message = msg;
                        }
                        resetFailures(result, failureIndexs, unitArray);
                        result.Code = AGSTATUS.FAIL;
                    }
                }
                catch (Exception e)
                {
                    log.Error("Failed to update ad group.", e);
                    result.Code = AGSTATUS.FAIL;
                    result.Message = e.Message;
                    resetFailures(result, new List<int>(), unitArray);
                }
            }
            return result;
        }
        /// <summary>
        /// 删除推广组
        /// </summary>
        /// <param name="unit">推广组信息数组</param>
        public OperResult DeleteUnit(SEUnit[] unit)
        {
            // Removal is sent as a SET operation with status REMOVED, built only from each unit's
            // UnitId. The unit array is read for its length before any check, so it must not be
            // null.
            log.Debug("Unit--DeleteUnit--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            long[] ids = new long[unit.Length];
            for (int i = 0; i < unit.Length; i++)
            {
                ids[i] = unit[i].UnitId;
            }
            string msg = string.Empty;
            string retId = string.Empty;
            List<long> ret = new List<long>();

            // An empty array skips the service call and returns the new OperResult unchanged.
            if (ids.Length > 0 && ids != null)
            {
                List<AdGroupOperation> operations = new List<AdGroupOperation>();
                foreach (long adGroupId in ids)
                {
                    AdGroup adGroup = new AdGroup();
                    adGroup.id = adGroupId;
                    adGroup.status = AdGroupStatus.REMOVED;
                    AdGroupOperation operation = new AdGroupOperation();
                    operation.operand = adGroup;
                    operation.@operator = Operator.SET;
                    operations.Add(operation);
                }
                try
                {
                    AdGroupReturnValue retVal = adGroupService.mutate(operations.ToArray());
                    log.Debug("Unit--DeleteUnit--End--" + DateTime.Now.ToString());
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
                        foreach (AdGroup adGroup in retVal.value)
                        {
                            if (!string.IsNullOrEmpty(retId))
                                retId += ", ";
                            retId += adGroup.id.ToString();
                            ret.Add(adGroup.id);
                            log.Debug(string.Format("Ad Group with id = \"{0}\"  was deleted.", adGroup.id));
                        }
                    }
                    string logText = "[Google.AdGroup] Delete - result={" + retId + "}";
                    if (retVal.value == null)
                    {
                        log.Error(logText);
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        result.Code = AGSTATUS.SUCESS;
                        log.Debug(logText);
                    }

                    result.Message = msg;
                    // Unlike add and update, the result object here is the array of ids, not
                    // SEUnit objects. Cached name mappings of deleted groups are removed.
                    result.Obj = ret.ToArray();
                    // ToList collects the matching keys first, because removing from the
                    // dictionary while enumerating it would throw. Every key whose id was returned
                    // is removed, including several names that point to one id.
                    foreach (string key in this._unitMap.Where(p => ret.Contains(p.Value)).Select(p => p.Key).ToList())
                        this._unitMap.Remove(key);
                }
                catch (AdWordsApiException apiEx)
                {
                    if (apiEx.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        foreach (Google.Api.Ads.AdWords.v201402.ApiError error in ((Google.Api.Ads.AdWords.v201402.ApiException)apiEx.ApiException).errors)
                        {
                            if (!string.IsNullOrEmpty(msg))
                                msg += "|";
                            msg += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                            OperFailure failurece = new OperFailure();
                            failurece.FailureCode = error.errorString;
                            int failurePostion = apiInfoService.GetFailurePosition(error.fieldPath);
                            if (failurePostion != -1)
                            {
                                failureIndexs.Add(failurePostion);
                                // Positions index into the input array, in the same order as the
                                // operations built from it.
                                failurece.FailureObj = unit[failurePostion];
                            }

                            failurece.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            result.FailureCollection.Add(failurece);
                            result.Message = msg;
                        }
                        // As in add and update, every input not named by an error is added as
                        // aborted.
                        resetFailures(result, failureIndexs , unit);
                        result.Code = AGSTATUS.FAIL;
                    }
                }
                catch (Exception e)
                {
                    log.Error("Failed to delete ad group.", e);
                    result.Code = AGSTATUS.FAIL;
                    result.Message = e.Message;
                    resetFailures(result, new List<int>(), unit);
                }
            }
            return result;
        }

        /// <summary>
        /// 根据推广组名称获取ID
        /// </summary>
        /// <param name="planId">推广计划ID</param>
        /// <param name="unitName">推广组名称</param>
        /// <returns></returns>
        public long GetUnitIdByName(long planId, string unitName)
        {
            // Looks up the cache only and never calls the service. It returns 0 when the key is
            // absent. Matching ignores case and surrounding spaces, so "Shoes" and " shoes" find
            // the same id.
            long retId = 0;
            string key = buildKey(planId, unitName);
            if (this._unitMap.ContainsKey(key))
            {               
                this._unitMap.TryGetValue(key, out retId);
                return retId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Adds one failure per input position not listed in failureIndexs. Its message is "操作已中止"
        /// (operation aborted) and no failure code is set. With failureIndexs {1} and three units,
        /// positions 0 and 2 are added.
        /// </summary>
        private void resetFailures(OperResult or, List<int> failureIndexs, SEUnit[] units)
        {
            if (units == null || units.Length == 0)
                return;
            for (int i = 0; i < units.Length; i++)
            {
                if (!failureIndexs.Contains(i))
                {
                    OperFailure operfailure = new OperFailure();
                    operfailure.FailureObj = units[i];
                    operfailure.FailureMessage = "操作已中止";
                    or.FailureCollection.Add(operfailure);
                }
            }
        }


        /// <summary>
        /// Pause is true only for PAUSED, so ENABLED and REMOVED both give false. MaxPrice is not
        /// filled from the ad group.
        /// </summary>
        private SEUnit buildSEUnit(AdGroup adGroup)
        {
            SEUnit seUnit = new SEUnit();
            seUnit.UnitId = adGroup.id;
            seUnit.UnitName = adGroup.name;
            seUnit.PlanId = adGroup.campaignId;
            seUnit.Pause = adGroup.status.Equals(AdGroupStatus.PAUSED);
            return seUnit;
        }
        /// <summary>
        /// Converts each ad group in order, so result index i corresponds to adGroup[i].
        /// </summary>
        private SEUnit[] buildSEUnit(AdGroup[] adGroup)
        {
            SEUnit[] seUnit = new SEUnit[adGroup.Length];
            if (adGroup != null)
            {
                for (int i = 0; i < adGroup.Length; i++)
                {
                    seUnit[i] = buildSEUnit(adGroup[i]);
                }
            }
            return seUnit;
        }

        private string buildKey(long planid,string unitname)
        {
            // The plan id is joined with the lowercased, trimmed name by an underscore, so that
            // names match regardless of case and surrounding spaces.
            return planid.ToString() + "_" + unitname.ToLower().Trim();
        }

        private void adjustPlanMap(long planId)
        {
            // Ignores ids that are zero or negative, and ids already present, so repeated fetches
            // of one campaign add it only once.
            if (!this._planMap.ContainsKey(planId) && planId > 0)
            {
                this._planMap.Add(planId,planId);
            }
        }

        private void adjustUnitMap(SEUnit[] uns)
        {
            foreach (SEUnit un in uns)
            {
                // Skips units without a positive id, such as those the service did not fill. The
                // first id stored for a key is never replaced.
                if (!this._unitMap.ContainsKey(buildKey(un.PlanId,un.UnitName)) && un.UnitId > 0)                
                {
                    this._unitMap.Add(buildKey(un.PlanId,un.UnitName),un.UnitId);
                }                   
            }
        }
    }
}

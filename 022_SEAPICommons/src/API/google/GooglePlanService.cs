/*
 * Wraps the AdWords v201402 campaign and budget services so callers can read, add, update and
 * delete campaigns as SEPlan objects and look up campaign ids by name. Each write method turns the
 * caller's SEPlan array into one CampaignOperation per plan, sends them in a single mutate call,
 * converts the returned campaigns back through buildSEPlan and merges their names into the shared
 * _planMap cache. API errors are mapped back to positions in the submitted array so each failed
 * plan can be reported, and the plans not named by any error get a generic failure entry. New
 * budgets are added one per plan, in separate calls, before the campaign batch is sent.
 * GetPlanIdByName answers only from the cache, which is filled by reads, adds and updates and
 * emptied by ClearCache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Api.Ads.AdWords.v201402;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Google.Api.Ads.AdWords.Lib;
using log4net;

namespace SEAPICommons.API.google
{
    public partial class GooglePlanService : BaseService, IPlanService
    {
        /// <summary>
        /// A Google user instance
        /// </summary>
        private AdWordsUser _user;
        /// <summary>
        /// Plan name to plan id cache
        /// </summary>
        private Dictionary<string, long> _planMap = null;
        /// <summary>
        /// Every campaign read and mutation goes through this one instance, created in the
        /// constructor from _user.
        /// </summary>
        CampaignService campaignService = null;
        BudgetService budgetService = null;
        /// <summary>
        /// Converts serving-status numbers and error strings for callers, and turns an error's
        /// fieldPath into a position in the submitted array.
        /// </summary>
        IAPIInfoService apiInfoService = null;
        //your Budget Amount = microAmount / 1000000
        long _moneyAdjustValue = 1000000;
        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="header"></param>
        public GooglePlanService(SEAuthHeader header)
        {
            // The user must be built first, because both AdWords services below are obtained from
            // it.
            _user = buildAdWordsUser_Google(header);
            campaignService = (CampaignService)_user.GetService(AdWordsService.v201402.CampaignService);
            budgetService = (BudgetService)_user.GetService(AdWordsService.v201402.BudgetService);
            apiInfoService = new GoogleAPIInfoService();
        }

        /// <summary>
        /// Exposes the cache itself, not a copy; adjustPlanMap writes keys as lower-cased, trimmed
        /// names, so a map assigned here needs keys in that form for GetPlanIdByName to find them.
        /// </summary>
        public Dictionary<string, long> PlanMap
        {
            get { return _planMap; }
            set { _planMap = value; }
        }
        /// <summary>
        /// After this, GetPlanIdByName returns 0 for every name until a read, add or update
        /// rebuilds the map through adjustPlanMap.
        /// </summary>
        public void ClearCache()
        {
            this._planMap = null;
        }
        #region Web Service

        /// <summary>
        /// planId must not be null, because its Length is read before the try block. Only Id, Name
        /// and Status are requested, so buildSEPlan fills Budget only if the response still carries
        /// a budget amount.
        /// </summary>
        public SEPlan[] GetPlanById(long[] planId)
        {
            log.Debug("Plan--GetPlanById--Start--" + DateTime.Now.ToString());

            List<SEPlan> retArray = new List<SEPlan>();
            Google.Api.Ads.AdWords.v201402.Selector selector = new Selector();
            selector.fields = new string[] { "Id", "Name", "Status" };
            //instance predicate and set the parameter
            Predicate predicate = new Predicate();
            predicate.field = "CampaignId";
            predicate.@operator = PredicateOperator.IN;
            // Predicate values are strings, so each id is converted, e.g. 1234 becomes "1234".
            string[] strAdGroupIds = new string[planId.Length];
            for (int i = 0; i < planId.Length; i++)
            {
                strAdGroupIds[i] = planId[i].ToString();
            }
            predicate.values = strAdGroupIds;
            selector.predicates = new Google.Api.Ads.AdWords.v201402.Predicate[] { predicate };

            try
            {
                // Get the campaigns.
                CampaignPage page = campaignService.get(selector);
                // The end mark is logged right after the service call, so the time between the two
                // entries covers only the request.
                log.Debug("Plan--GetPlanById--End--" + DateTime.Now.ToString());
                // Display campaigns.
                if (page != null && page.entries != null && page.entries.Length > 0)
                {
                    foreach (Campaign campaign in page.entries)
                    {
                        retArray.Add(buildSEPlan(campaign));
                        log.Debug(string.Format("Campaign with id = '{0}', name = '{1}' and status = '{2}' was found.", campaign.id,
                             campaign.name, campaign.status));
                    }
                }
                else
                {
                    log.Debug("No campaigns were found.");
                }
                //修正PlanMap的数据
                adjustPlanMap(retArray);

                // An empty array means the call worked but matched no campaigns; the found names
                // are already in the cache at this point.
                return retArray.ToArray();
            }
            catch (Exception e)
            {
                log.Error("Failed to retrieve Campaign(s).", e);
            }
            // Reached only after a logged exception, so callers must treat null as failure and an
            // empty array as "nothing found".
            return null;
        }

        /// <summary>
        /// With no predicate the selector matches every campaign, and with no paging set the result
        /// is whatever single page the service returns.
        /// </summary>
        public SEPlan[] GetAllPlan()
        {
            log.Debug("Plan--GetAllPlan--Start--" + DateTime.Now.ToString());

            List<SEPlan> retArray = new List<SEPlan>();

            // Create selector.
            Google.Api.Ads.AdWords.v201402.Selector selector = new Selector();
            // The same three fields as GetPlanById, so plans from both methods carry the same
            // data.
            selector.fields = new string[] { "Id", "Name", "Status" };

            try
            {
                // Get the campaigns.
                CampaignPage page = campaignService.get(selector);
                log.Debug("Plan--GetAllPlan--End--" + DateTime.Now.ToString());
                // Display campaigns.
                if (page != null && page.entries != null && page.entries.Length > 0)
                {
                    foreach (Campaign campaign in page.entries)
                    {
                        retArray.Add(buildSEPlan(campaign));
                        log.Debug(string.Format("Campaign with id = '{0}', name = '{1}' and status = '{2}' was found.", campaign.id,
                             campaign.name, campaign.status));
                    }
                }
                else
                {
                    log.Debug("No campaigns were found.");
                }

                //修正PlanMap的数据
                adjustPlanMap(retArray);

                return retArray.ToArray();
            }
            catch (Exception e)
            {
                log.Error("Failed to retrieve Campaign(s).", e);
            }
            // As in GetPlanById, null signals a logged failure rather than an empty account.
            return null;
        }


        /// <summary>
        /// build Campaign Budget info
        /// </summary>
        /// <param name="seplan"></param>
        /// <returns></returns>
        public Budget GetPlanBudget(SEPlan seplan)
        {
            // The GUID and timestamp make each budget name distinct, so plans that share a name
            // still get separate budgets.
            Google.Api.Ads.AdWords.v201402.Budget budget = new Budget();
            budget.name = seplan.PlanName + Guid.NewGuid().ToString() + DateTime.Now.ToString("yyyy-M-d H-m-s.ffffff");
            // Every budget made here is a daily budget with standard delivery; only the amount
            // comes from the plan.
            budget.period = BudgetBudgetPeriod.DAILY;
            budget.deliveryMethod = BudgetBudgetDeliveryMethod.STANDARD;
            budget.amount = new Google.Api.Ads.AdWords.v201402.Money();
            // Plan budgets are in whole currency units and the API takes micros, e.g. 12.5 ×
            // 1,000,000 = 12,500,000; Convert.ToInt64 rounds any fraction of a micro to the
            // nearest value.
            budget.amount.microAmount = Convert.ToInt64((seplan.Budget * _moneyAdjustValue));
            // Create operation.
            BudgetOperation budgetOperation = new BudgetOperation();
            budgetOperation.@operator = Google.Api.Ads.AdWords.v201402.Operator.ADD;
            budgetOperation.operand = budget;
            try
            {
                // One budget per call; the first returned value is the stored budget, whose
                // budgetId the campaign operations need.
                Google.Api.Ads.AdWords.v201402.BudgetReturnValue retVal = budgetService.mutate(new BudgetOperation[] { budgetOperation });
                budget = retVal.value[0];
            }
            catch (Exception e)
            {
                // Failures are not swallowed: AddPlan and UpdatePlan call this outside their try
                // blocks, so this exception leaves those methods too.
                throw new ApplicationException("Failed to add shared budget.", e);
            }

            return budget;
        }

        /// <summary>
        /// Wraps the single plan so both paths share the batch logic and result reporting.
        /// </summary>
        public OperResult AddPlan(SEPlan plan)
        {
            return this.AddPlan(new SEPlan[] { plan});
        }

        /// <summary>
        /// If plan is null or empty, no call is made and the OperResult is returned as constructed,
        /// with nothing in it set here.
        /// </summary>
        public OperResult AddPlan(SEPlan[] plan)
        {
            log.Debug("Plan--AddPlan--Start--" + DateTime.Now.ToString());
            OperResult retObj = new OperResult();
            string strMessage = string.Empty;
            string strAGs = string.Empty;
            List<long> arrPlanID = new List<long>();

            List<SEPlan> seplanResult = new List<SEPlan>();
            if (plan != null && plan.Length != 0)
            {
                List<CampaignOperation> arrCampaign = new List<CampaignOperation>();
                foreach (SEPlan seplan in plan)
                {
                    // Create campaign.
                    Campaign campaign = new Campaign();
                    campaign.name = seplan.PlanName;
                    // Pause chooses the starting status; anything not paused starts enabled.
                    if (seplan.Pause)
                    {
                        campaign.status = CampaignStatus.PAUSED;
                    }
                    else
                    {
                        campaign.status = CampaignStatus.ENABLED;
                    }
                    campaign.advertisingChannelType = AdvertisingChannelType.SEARCH;
                    // Set bidding strategy (required).
                    BiddingStrategyConfiguration biddingStrategyConfiguration = new BiddingStrategyConfiguration();
                    // Manual CPC is always used; the plan carries no bidding choice.
                    biddingStrategyConfiguration.biddingStrategyType = BiddingStrategyType.MANUAL_CPC;
                    campaign.biddingStrategyConfiguration = biddingStrategyConfiguration;

                    // Set shared budget (required).
                    Budget budget = new Budget();
                    // Called outside the try block, so an ApplicationException here ends AddPlan,
                    // and budgets already added for earlier plans in the loop stay in the account.
                    budget = GetPlanBudget(seplan);
                    campaign.budget = new Budget();
                    // Only the id is copied, so the campaign points at the shared budget made
                    // above instead of sending a new budget inline.
                    campaign.budget.budgetId = budget.budgetId;

                    // Set keyword match setting (optional).
                    KeywordMatchSetting keywordMatch = new KeywordMatchSetting();
                    keywordMatch.optIn = true;
                    campaign.settings = new Setting[] { keywordMatch };

                    CampaignOperation campaignOperation = new CampaignOperation();
                    campaignOperation.@operator = Google.Api.Ads.AdWords.v201402.Operator.ADD;
                    campaignOperation.operand = campaign;
                    // Operations are added in input order, so position i in the batch is plan[i];
                    // the error handling below depends on this.
                    arrCampaign.Add(campaignOperation);
                }

                try
                {
                    // All campaigns go in one request, so an API error fails the whole batch and
                    // is handled in the AdWordsApiException branch.
                    CampaignReturnValue retVal = campaignService.mutate(arrCampaign.ToArray());
                    log.Debug("Plan--AddPlan--End--" + DateTime.Now.ToString());
                    // Display campaigns.
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
                        foreach (Campaign campaign in retVal.value)
                        {
                            seplanResult.Add(buildSEPlan(campaign));

                            // Builds a comma list of the new ids for the log line, e.g. "101,
                            // 102".
                            if (!string.IsNullOrEmpty(strAGs))
                                strAGs += ", ";
                            strAGs += campaign.id.ToString();
                            arrPlanID.Add(campaign.id);
                            log.Debug(String.Format("New ad with id = \"{0}\"  was created.", campaign.id));
                        }
                    }
                    string strLog = "[Google.Plan] Add - result={" + strAGs + "}";
                    // A null value array means FAIL; an empty but non-null array still counts as
                    // SUCESS.
                    if (retVal.value == null)
                    {
                        log.Error(strLog);
                        retObj.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        retObj.Code = AGSTATUS.SUCESS;
                        log.Debug(strLog);
                    }

                    //修正PlanMap的数据
                    adjustPlanMap(seplanResult);

                    retObj.Message = strMessage;
                    // Obj holds a List<SEPlan> here, while UpdatePlan stores an array, so callers
                    // must cast by method.
                    retObj.Obj = seplanResult;
                }
                catch (AdWordsApiException ex)
                {
                    // The nested ApiException holds the errors and the
                    // field path of each failed operation.
                    if (ex.ApiException != null)
                    {
                        // Collects the positions named by errors so resetFailures can report the
                        // remaining plans separately.
                        List<int> failureIndexs = new List<int>();
                        foreach (ApiError error in ((ApiException)ex.ApiException).errors)
                        {
                            if (!string.IsNullOrEmpty(strMessage))
                                strMessage += "|";
                            strMessage += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                            OperFailure objFailure = new OperFailure();
                            objFailure.FailureCode = error.errorString;
                            // The returned position indexes plan directly, and -1 means the
                            // fieldPath named no operation; such errors are still reported but
                            // with no FailureObj.
                            int failureIndex = apiInfoService.GetFailurePosition(error.fieldPath);
                            if (failureIndex != -1)
                            {
                                failureIndexs.Add(failureIndex);
                                objFailure.FailureObj = plan[failureIndex];
                            }
                            objFailure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            retObj.FailureCollection.Add(objFailure);

                            // Updated on every error, so the final message joins all errors with
                            // "|".
                            retObj.Message = strMessage;
                        }
                        // Runs after all errors are read, so every plan ends up with a failure
                        // entry, either its own error or the generic one.
                        resetFailures(retObj, failureIndexs, plan);
                        retObj.Code = AGSTATUS.FAIL;
                    }
                }
                catch (Exception ex)
                {
                    // Non-API failures are only logged; FailureCollection stays empty and Message
                    // is not set.
                    log.Error("Failed to create ad group criteria.", ex);
                    retObj.Code = AGSTATUS.FAIL;
                }
            }
            return retObj;
        }
        /// <summary>
        /// Adds a failure with a fixed message and no FailureCode for each position not in
        /// failureIndexs, e.g. with three plans and an error at index 1, entries for plans 0 and 2
        /// are added.
        /// </summary>
        void resetFailures(OperResult or,List<int> failureIndexs,SEPlan[] plans)
        {
            if (plans == null || plans.Length == 0) return;
            for (int i = 0; i < plans.Length; i++)
            {
                if (!failureIndexs.Contains(i))
                {
                    OperFailure objFailure = new OperFailure();
                    objFailure.FailureObj = plans[i];
                    objFailure.FailureMessage = "操作已中止";
                    or.FailureCollection.Add(objFailure);
                }
            }
        
        }

        /// <summary>
        /// plans must not be null, because its Length is read before any check. No budgets are
        /// touched; deletion only changes the status of each campaign.
        /// </summary>
        public OperResult DeletePlan(SEPlan[] plans)
        {
            log.Debug("Plan--DeletePlan--Start--" + DateTime.Now.ToString());
            OperResult retObj = new OperResult();
            string strMessage = string.Empty;
            string strAGCs = string.Empty;
            long[] longs = new long[plans.Length];
            for (int i = 0; i < plans.Length; i++)
            {
                // Only PlanId is used; the other fields of each plan are ignored.
                longs[i] = plans[i].PlanId;
            }
            List<long> arrPlanID = new List<long>();

            if (longs.Length != 0 && longs != null)
            {
                List<CampaignOperation> arrCampaign = new List<CampaignOperation>();
                foreach (long longItem in longs)
                {
                    long planid = longItem;
                    // Create campaign.
                    Campaign campaign = new Campaign();
                    campaign.id = planid;
                    // Deletion is sent as a SET of status DELETED on the existing id, not as a
                    // REMOVE operation.
                    campaign.status = CampaignStatus.DELETED;

                    CampaignOperation campaignOperation = new CampaignOperation();
                    campaignOperation.operand = campaign;
                    campaignOperation.@operator = Google.Api.Ads.AdWords.v201402.Operator.SET;

                    arrCampaign.Add(campaignOperation);
                }

                try
                {
                    CampaignReturnValue retVal = campaignService.mutate(arrCampaign.ToArray());
                    log.Debug("Plan--DeletePlan--End--" + DateTime.Now.ToString());
                    // Display campaigns.
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
                        foreach (Campaign campaign in retVal.value)
                        {
                            if (!string.IsNullOrEmpty(strAGCs))
                                strAGCs += ", ";
                            strAGCs += campaign.id.ToString();
                            arrPlanID.Add(campaign.id);
                            log.Debug(String.Format("New ad with id = \"{0}\"  was deleted.", campaign.id));
                            // Keys are copied with ToList before removal, since removing from a
                            // dictionary while enumerating it throws; every name mapped to this id
                            // is dropped.
                            if (_planMap != null)
                                foreach (string key in _planMap.Where(p => p.Value == campaign.id).Select(p => p.Key).ToList())
                                    _planMap.Remove(key);
                        }
                    }
                    string strLog = "[Google.Plan] Add - result={" + strAGCs + "}";
                    if (retVal.value == null)
                    {
                        log.Error(strLog);
                        retObj.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        retObj.Code = AGSTATUS.SUCESS;
                        log.Debug(strLog);
                    }

                    // Obj is left unset, so callers get the deleted ids only through the log.
                    retObj.Message = strMessage;
                }
                catch (AdWordsApiException ex)
                {
                    // The nested ApiException holds the errors and the
                    // field path of each failed operation.
                    if (ex.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        foreach (ApiError error in ((ApiException)ex.ApiException).errors)
                        {
                            int failureIndex = apiInfoService.GetFailurePosition(error.fieldPath);

                            if (!string.IsNullOrEmpty(strMessage))
                                strMessage += "|";
                            strMessage += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                            OperFailure objFailure = new OperFailure();
                            objFailure.FailureCode = error.errorString;
                            if (failureIndex != -1)
                            {
                                failureIndexs.Add(failureIndex);
                                // Indexes plans by the same batch position used when the
                                // operations were built.
                                objFailure.FailureObj = plans[failureIndex];
                            }
                            objFailure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            retObj.FailureCollection.Add(objFailure);

                            retObj.Message = strMessage;
                        }
                        resetFailures(retObj, failureIndexs, plans);
                        retObj.Code = AGSTATUS.FAIL;
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Failed to delete ad group criteria.", ex);
                    retObj.Code = AGSTATUS.FAIL;
                }
            }
            return retObj;
        }

        /// <summary>
        /// Wraps the single plan so both paths share the batch logic.
        /// </summary>
        public OperResult UpdatePlan(SEPlan plan)
        {
            return this.UpdatePlan(new SEPlan[] { plan});
        }

        /// <summary>
        /// Only budget and status are sent; PlanName is not, so a rename cannot be made through
        /// this method.
        /// </summary>
        public OperResult UpdatePlan(SEPlan[] plan)
        {
            log.Debug("Plan--UpdatePlan--Start--" + DateTime.Now.ToString());
            OperResult retObj = new OperResult();
            string strMessage = string.Empty;
            string strAGs = string.Empty;
            List<SEPlan> arrNewPlans = new List<SEPlan>();
            List<long> arrAGsID = new List<long>();
            if (plan != null && plan.Length != 0)
            {
                List<CampaignOperation> arrAgs = new List<CampaignOperation>();
                foreach (SEPlan planObj in plan)
                {
                    // Create campaign.
                    Campaign campaign = new Campaign();
                    campaign.id = planObj.PlanId;
                    // A budget of 0 or less keeps the campaign's current budget; a positive one
                    // adds a new shared budget and points the campaign at it.
                    if (planObj.Budget > 0)
                    {
                        Budget budget = new Budget();
                        budget = GetPlanBudget(planObj);
                        campaign.budget = new Budget();
                        campaign.budget.budgetId = budget.budgetId;
                    }
                    // Status is always set from Pause, so every update also enables or pauses the
                    // campaign.
                    if (planObj.Pause)
                    {
                        campaign.status = CampaignStatus.PAUSED;
                    }
                    else
                    {
                        campaign.status = CampaignStatus.ENABLED;
                    }

                    CampaignOperation campaignOperation = new CampaignOperation();
                    // SET changes only the fields filled on the operand; id identifies the
                    // campaign.
                    campaignOperation.@operator = Google.Api.Ads.AdWords.v201402.Operator.SET;
                    campaignOperation.operand = campaign;

                    arrAgs.Add(campaignOperation);
                }

                try
                {
                    CampaignReturnValue retVal = campaignService.mutate(arrAgs.ToArray());
                    log.Debug("Plan--UpdatePlan--End--" + DateTime.Now.ToString());
                    // Display campaigns.
                    if (retVal != null && retVal.value != null && retVal.value.Length > 0)
                    {
                        foreach (Campaign campaign in retVal.value)
                        {
                            arrNewPlans.Add(buildSEPlan(campaign));
                            if (!string.IsNullOrEmpty(strAGs))
                                strAGs += ", ";
                            strAGs += campaign.id.ToString();
                            arrAGsID.Add(campaign.id);
                            log.Debug(String.Format("New ad with id = \"{0}\"  was created.", campaign.id));
                        }
                    }
                    string strLog = "[Google.Plan] Add - result={" + strAGs + "}";
                    if (retVal.value == null)
                    {
                        log.Error(strLog);
                        retObj.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        retObj.Code = AGSTATUS.SUCESS;
                        log.Debug(strLog);
                    }

                    //修正PlanMap的数据
                    adjustPlanMap(arrNewPlans);

                    retObj.Message = strMessage;
                    // Obj is an array here, unlike the List that AddPlan stores.
                    retObj.Obj = arrNewPlans.ToArray();
                }
                catch (AdWordsApiException ex)
                {
                    // The nested ApiException holds the errors and the
                    // field path of each failed operation.
                    if (ex.ApiException != null)
                    {
                        List<int> failureIndexs = new List<int>();
                        foreach (ApiError error in ((ApiException)ex.ApiException).errors)
                        {
                            // The position indexes plan, which matches batch order because
                            // operations were added in the same loop.
                            int failureIndex = apiInfoService.GetFailurePosition(error.fieldPath);

                            if (!string.IsNullOrEmpty(strMessage))
                                strMessage += "|";
                            strMessage += string.Format("Error type is '{0}' and fieldPath is '{1}' and trigger is {2} and error string is {3}", error.ApiErrorType, error.fieldPath, error.trigger, error.errorString);
                            OperFailure objFailure = new OperFailure();
                            objFailure.FailureCode = error.errorString;

                            if (failureIndex != -1)
                            {
                                failureIndexs.Add(failureIndex);
                                objFailure.FailureObj = plan[failureIndex];
                            }
                            objFailure.FailureMessage = apiInfoService.GetErrorMessge(error.errorString);
                            retObj.FailureCollection.Add(objFailure);

                            retObj.Message = strMessage;
                        }
                        // As in AddPlan, plans not named by an error get the generic failure
                        // entry.
                        resetFailures(retObj, failureIndexs, plan);
                        retObj.Code = AGSTATUS.FAIL;
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Failed to update ad group criteria. ", ex);
                    retObj.Code = AGSTATUS.FAIL;
                }
            }
            return retObj;
        }

        /// <summary>
        /// Looks only in the cache and makes no service call; the name is lower-cased and trimmed
        /// first, e.g. " MyPlan " is looked up as "myplan". Returns 0 when the cache is null or has
        /// no such key, so 0 means "unknown".
        /// </summary>
        public long GetPlanIdByName(string planname)
        {
            long val = 0;
            if (_planMap != null && _planMap.ContainsKey(planname.ToLower().Trim()))
            {
                _planMap.TryGetValue(planname.ToLower().Trim(), out val);
                return val;
            }
            else
            {
                return 0;
            }
        }


        #endregion
        #region Translates Object

        /// <summary>
        /// Maps campaigns one to one in order; a null array gives null, not an empty array.
        /// </summary>
        private SEPlan[] transPlan(Campaign[] campaignArray)
        {
            if (campaignArray == null)
                return null;

            SEPlan[] planReturnArr = new SEPlan[campaignArray.Length];
            for (int i = 0; i < campaignArray.Length; i++)
            {
                planReturnArr[i] = buildSEPlan(campaignArray[i]);
            }
            return planReturnArr;
        }

        private SEPlan buildSEPlan(Campaign campaign)
        {
            SEPlan seplan = new SEPlan();
            seplan.PlanId = campaign.id;
            seplan.PlanName = campaign.name;
            if (campaign.budget != null &&
                campaign.budget.amount != null)
            {
                // Converts micros back to currency units, e.g. 12,500,000 / 1,000,000 = 12.5; with
                // no budget or amount, Budget keeps its default.
                seplan.Budget = (double)campaign.budget.amount.microAmount / (double)_moneyAdjustValue;
           }
            // Only PAUSED maps to true; enabled and deleted campaigns both give false.
            seplan.Pause = campaign.status == CampaignStatus.PAUSED ? true : false;
            // The serving status is passed as its enum number, and apiInfoService decides the plan
            // status.
            seplan.Status = apiInfoService.GetAGStatus((int)campaign.servingStatus);
            return seplan;
        }
        /// <summary>
        /// Only adds entries: an existing key is never overwritten, so if a name later maps to a
        /// new id, the old id stays until ClearCache. Plans with an id of 0 or less are skipped,
        /// e.g. a plan named "Spring" with id 55 adds "spring" → 55 only if "spring" is not already
        /// present.
        /// </summary>
        private void adjustPlanMap(List<SEPlan> allPlans)
        {
            if (allPlans == null) return;
            // The map is created on first use, which also rebuilds it after ClearCache.
            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }
            foreach (SEPlan plan in allPlans)
            {
                if (!_planMap.ContainsKey(plan.PlanName.ToLower().Trim()) &&
                    plan.PlanId > 0)
                {
                    _planMap.Add(plan.PlanName.ToLower().Trim(), plan.PlanId);
                }
            }
        }
        #endregion
    }
}

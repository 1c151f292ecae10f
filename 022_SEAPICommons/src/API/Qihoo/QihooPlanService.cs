/*
 * Manages advertising campaign plans through a remote HTTP API whose base address is host_qihoo.
 * It supports fetching, adding, deleting and updating plans, singly or in batches, and keeps an
 * in-memory map from plan name to plan id. Each remote operation builds a dictionary of form
 * fields and attaches system parameters derived from the auth header via GetSystemParams_Qihoo. It
 * posts them with HTTPBase.PostNew and treats ResultCode 10000 as success before parsing the
 * response body. Every plan that is parsed, added or updated is written into the name map through
 * RefreshPlanMap, so GetPlanIdByName can answer without a request until ClearCache resets it.
 * Batch add and delete repeat the single calls and fold their outcomes into SUCESS, PARTIAL_FAIL
 * or FAIL, while batch update sends one request and maps the returned ids back to the input plans.
 */
using System;
using System.Collections.Generic;
using SEAPICommons.common;
using System.Xml;
using SEAPICommons.common.Entity;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// Each instance holds its own auth header and its own name cache, so two instances never see
    /// each other's cached plan ids.
    /// </summary>
    public class QihooPlanService : QihooBaseService, IPlanService
    {
        /// <summary>
        /// Maps a lower-cased, trimmed plan name to its remote id. It stays null until
        /// RefreshPlanMap first runs, and it becomes null again after ClearCache.
        /// </summary>
        Dictionary<string, long> _planMap = null;
        /// <summary>
        /// Used only to turn a numeric result code or failure code string into a readable message
        /// for OperResult.Message and OperFailure.FailureMessage.
        /// </summary>
        IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Every request in this class passes this header to GetSystemParams_Qihoo, so all calls on
        /// one instance act under the same account.
        /// </summary>
        SEAuthHeader _seheader = null;

        /// <summary>
        /// The header is stored as given, with no checks. A null header reaches
        /// GetSystemParams_Qihoo only when the first request is made.
        /// </summary>
        public QihooPlanService(SEAuthHeader seheader)
        {
            _seheader = seheader;
            apiInfoService = new QihooAPIInfoService();
        }
        /// <summary>
        /// A scratch document that the XML-based parsers reassign on each call. It is instance
        /// state, so concurrent calls on one instance share it.
        /// </summary>
        XmlDocument xmlDoc = null;

        /// <summary>
        /// Exposes the cache dictionary itself rather than a copy. A dictionary assigned here is
        /// the one RefreshPlanMap writes into later, because RefreshPlanMap only creates a new map
        /// when the field is null.
        /// </summary>
        public Dictionary<string, long> PlanMap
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

        /// <summary>
        /// After this, GetPlanIdByName returns 0 for every name until a fetch, add or update
        /// repopulates the map.
        /// </summary>
        public void ClearCache()
        {
            _planMap = null;
        }

        /// <summary>
        /// Builds the idList value as JSON array text by hand. For example, {5, 17} becomes
        /// "[5,17]", and an empty array becomes "[]" once the trim leaves only the opening bracket.
        /// The method returns null on a non-10000 code, a parse failure or zero parsed plans, and
        /// never returns an empty array. A null planIds throws at the Length check.
        /// </summary>
        public SEPlan[] GetPlanById(long[] planIds)
        {
            List<SEPlan> result = null;
            string ids = "[";
            for (int i = 0; i < planIds.Length; i++)
            {
                ids += planIds[i].ToString() + ",";
            }
            ids = ids.TrimEnd(',');
            ids += "]";

            string url = host_qihoo + "/campaign/getInfoByIdList";
            Dictionary<string, string> dicParams = new Dictionary<string, string>();
            dicParams.Add("idList", ids);
            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httpBase.PostNew(url, dicParams);
            // The quota figures come from HTTPBase after PostNew, so this line must run after the
            // post.
            string resultInfo = "[Qihoo.GetPlanById] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            log.Debug(response);
            // 10000 is the only result code this class treats as success. Any other code is logged
            // as an error and parsing is skipped.
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(resultInfo);
                // The parser also refreshes the name cache for every plan it reads, so fetching by
                // id keeps GetPlanIdByName current.
                result = TransResponseToPlanByIDListNew(response);
            }
            else
            {
                log.Error(resultInfo);
            }

            if (result != null && result.Count > 0)
            {
                return result.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Makes two requests: one for the account's id list and then one detail fetch for those
        /// ids. A failed id-list call returns null. An empty id list still makes the detail call
        /// with "[]", which can only lead to null from GetPlanById.
        /// </summary>
        public SEPlan[] GetAllPlan()
        {
            SEPlan[] result = null;

            List<long> ids = GetAllPlanID();
            if (ids != null)
            {
                result = GetPlanById(ids.ToArray());
            }
            return result;
        }

        /// <summary>
        /// Returns a FAIL result carrying the API's message when the code is not 10000. It returns
        /// null when the code is 10000 but no positive id comes back, so callers must handle three
        /// outcomes. On success the caller's plan object is changed in place, because its PlanId is
        /// set.
        /// </summary>
        public OperResult AddPlan(SEPlan plan)
        {
            log.Debug("Plan--AddPlan--Start--" + DateTime.Now.ToString());
            OperResult result = null;
            string url = host_qihoo + "/campaign/add";
            // Only fields whose *Specified flag is set go into the request, plus extendAdType,
            // which GetQueryParams always adds.
            Dictionary<string, string> dicParams = GetQueryParams(plan);

            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httpBase.PostNew(url, dicParams);
            log.Debug("Plan--AddPlan--End--" + DateTime.Now.ToString());
            log.Debug(response);
            string resultInfo = "[Qihoo.AddPlan] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(resultInfo);
                // A response id of 0 means TransResponseToID could not read an id. The check below
                // treats that, and any negative value, as not added.
                long planId = TransResponseToID(response);
                if (planId > 0)
                {
                    // The cache is refreshed before PlanId is assigned. The name and id passed
                    // here are the request's name and the id returned by the API.
                    RefreshPlanMap(plan.PlanName, planId);
                    plan.PlanId = planId;
                    result = new OperResult();
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = plan;
                }
            }
            else
            {
                // The raw response is logged on failure only here and in the other error paths
                // that include it, which keeps API error details in the error log.
                log.Error(resultInfo + ",details=" + response);
                result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                result.Message = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString());
                result.Obj = plan;
            }
            return result;
        }

        /// <summary>
        /// Adds plans one request at a time, in array order. A null single result (success code but
        /// no id) goes into neither list. For example, with 3 plans, 2 added and 1 null, the
        /// outcome is PARTIAL_FAIL with an empty failure collection. An empty array gives SUCESS
        /// with an empty Obj, and a null array throws.
        /// </summary>
        public OperResult AddPlan(SEPlan[] plans)
        {
            OperResult result = null;
            OperResult result_Detail = new OperResult();
            List<SEPlan> plansAdded = new List<SEPlan>();
            OperFailureCollection failcoll = new OperFailureCollection();
            foreach (SEPlan plan in plans)
            {
                result = AddPlan(plan);
                if (result != null)
                {
                    SEPlan resultPlan = result.Obj as SEPlan;
                    if (result.Code == AGSTATUS.SUCESS)
                    {
                        plansAdded.Add(resultPlan);
                    }
                    else
                    {
                        OperFailure operfail = new OperFailure();
                        operfail.FailureMessage = result.Message;
                        operfail.FailureObj = resultPlan;
                        failcoll.Add(operfail);
                    }
                }
            }
            // Success requires every input plan to have been added, so a plan that yielded a null
            // single result keeps the batch from reaching SUCESS.
            if (plansAdded.Count == plans.Count())
            {
                result_Detail.Code = AGSTATUS.SUCESS;
                result_Detail.Obj = plansAdded.ToArray();
            }
            else
            {
                // With nothing added, Obj is left unset and only the failures are reported.
                if (plansAdded.Count == 0)
                {
                    result_Detail.Code = AGSTATUS.FAIL;
                    result_Detail.FailureCollection = failcoll;
                }
                else
                {
                    result_Detail.Code = AGSTATUS.PARTIAL_FAIL;
                    result_Detail.FailureCollection = failcoll;
                    result_Detail.Obj = plansAdded.ToArray();
                }
            }
            return result_Detail;
        }

        /// <summary>
        /// Same aggregation as the batch add: sequential single deletes, SUCESS only when every
        /// plan was deleted, FAIL when none was, and PARTIAL_FAIL otherwise. A null single result
        /// counts in neither list.
        /// </summary>
        public OperResult DeletePlan(SEPlan[] plans)
        {
            OperResult result = null;
            OperResult result_Detail = new OperResult();
            List<SEPlan> plansDeleted = new List<SEPlan>();
            OperFailureCollection failcoll = new OperFailureCollection();
            foreach (SEPlan plan in plans)
            {
                result = DeletePlan(plan);
                if (result != null)
                {
                    SEPlan resultPlan = result.Obj as SEPlan;
                    if (result.Code == AGSTATUS.SUCESS)
                    {
                        plansDeleted.Add(resultPlan);
                    }
                    else
                    {
                        OperFailure operfail = new OperFailure();
                        operfail.FailureMessage = result.Message;
                        operfail.FailureObj = resultPlan;
                        failcoll.Add(operfail);
                    }
                }
            }
            if (plansDeleted.Count == plans.Count())
            {
                result_Detail.Code = AGSTATUS.SUCESS;
                result_Detail.Obj = plansDeleted.ToArray();
            }
            else
            {
                if (plansDeleted.Count == 0)
                {
                    result_Detail.Code = AGSTATUS.FAIL;
                    result_Detail.FailureCollection = failcoll;
                }
                else
                {
                    result_Detail.Code = AGSTATUS.PARTIAL_FAIL;
                    result_Detail.FailureCollection = failcoll;
                    result_Detail.Obj = plansDeleted.ToArray();
                }
            }
            return result_Detail;
        }

        /// <summary>
        /// Sends only the plan's id. Success requires the response to report exactly one affected
        /// record. A count of 0 or more than 1 on a 10000 code returns null rather than FAIL.
        /// </summary>
        private OperResult DeletePlan(SEPlan plan)
        {
            log.Debug("Plan--DeletePlan--Start--" + DateTime.Now.ToString());
            OperResult result = null;
            string url = host_qihoo + "/campaign/deleteById";
            Dictionary<string, string> dicParams = new Dictionary<string, string>();
            // An unset PlanId of 0 is still sent as "0", so the plan's id must be known before
            // deleting.
            dicParams.Add("id", plan.PlanId.ToString());
            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httpBase.PostNew(url, dicParams);
            log.Debug("Plan--DeletePlan--End--" + DateTime.Now.ToString());
            log.Debug(response);
            string resultInfo = "[Qihoo.DeletePlan] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(resultInfo);
                // TransResponseToDeleteRecords returns 0 when the body cannot be parsed, which
                // lands in the null-result case below.
                int recordCount = TransResponseToDeleteRecords(response);
                if (recordCount == 1)
                {
                    result = new OperResult();
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = plan;
                }
            }
            else
            {
                log.Error(resultInfo);
                result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                result.Message = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString());
                result.Obj = plan;
            }
            return result;
        }

        /// <summary>
        /// Sends the plan's specified fields plus its id. Success requires the response id to equal
        /// plan.PlanId, so a differing or unreadable id on a 10000 code returns null.
        /// </summary>
        public OperResult UpdatePlan(SEPlan plan)
        {
            log.Debug("Plan--UpdatePlan--Start--" + DateTime.Now.ToString());
            OperResult result = null;
            string url = host_qihoo + "/campaign/update";
            Dictionary<string, string> dicParams = GetQueryParams(plan);
            // Added after GetQueryParams because that method never adds an "id" key. Adding it
            // there as well would make Dictionary.Add throw on the duplicate key.
            dicParams.Add("id", plan.PlanId.ToString());
            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httpBase.PostNew(url, dicParams);
            log.Debug("Plan--UpdatePlan--End--" + DateTime.Now.ToString());
            log.Debug(response);
            string resultInfo = "[Qihoo.UpdatePlan] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(resultInfo);
                long planID = TransResponseToID(response);
                if (planID > 0 && plan.PlanId == planID)
                {
                    // A partial update may omit the name. The cache is only refreshed when a name
                    // was supplied, which also keeps a null name out of RefreshPlanMap.
                    if (!string.IsNullOrEmpty(plan.PlanName))
                    {
                        RefreshPlanMap(plan.PlanName, planID);
                    }
                    result = new OperResult();
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = plan;
                }
            }
            else
            {
                log.Error(resultInfo);
                result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                result.Message = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString());
                result.Obj = plan;
            }
            return result;
        }

        /// <summary>
        /// 批量更新计划
        /// </summary>
        /// <param name="plans"></param>
        /// <returns></returns>
        public OperResult UpdatePlan(SEPlan[] plans)
        {
            // Sends every plan with a nonzero id in one request. It maps the returned affected ids
            // and failures back to the input plans by id, then appends plans with id 0 as
            // failures. Any exception, including a failed parse, is logged and turns the result
            // into FAIL, keeping whatever Obj or failures were filled in before the throw.
            log.Debug("Plan--UpdatePlan--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            try
            {
                string url = host_qihoo + "/campaign/batchUpdate";
                // Keys exclude id 0 and any repeated id, keeping the first plan seen. Responses
                // that mention a duplicated id therefore resolve to that first plan.
                Dictionary<long, SEPlan> planDic = GetPlanDic(plans);
                List<SEPlan> notExistPlans = new List<SEPlan>();
                // buildPlansParams returns null for a null or empty array and an empty string when
                // every plan has id 0. In both cases no request is sent.
                string paramsJson = this.buildPlansParams(plans, out notExistPlans);
                Dictionary<string, string> dicParams = new Dictionary<string, string>();
                // When nothing is sent and no plan lacked an id, as with an empty array, the
                // result is returned with only its constructed defaults.
                if (!string.IsNullOrEmpty(paramsJson))
                {
                    dicParams.Add("campaigns", paramsJson);
                    HTTPBase httpBase = new HTTPBase();
                    httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
                    string response = httpBase.PostNew(url, dicParams);
                    log.Debug("Plan--UpdatePlan--End--" + DateTime.Now.ToString());
                    log.Debug(response);

                    //解析返回信息
                    QihooResponse qresponse = this.TranseQihooResponse(response);
                    if (qresponse.AffectedRecords != null)
                    {
                        List<SEPlan> finalPlanList = new List<SEPlan>();
                        // Affected ids that do not match an input plan are only logged and are
                        // left out of Obj.
                        foreach (long planId in qresponse.AffectedRecords)
                        {
                            if (planDic.ContainsKey(planId))
                            {
                                finalPlanList.Add(planDic[planId]);
                            }
                            else
                            {
                                log.Info("BatchUpdte:not exist plan in planDic:" + planId.ToString());
                            }
                        }
                        result.Obj = finalPlanList.ToArray();
                    }
                    // Always created once a request was sent, so callers get an empty collection
                    // rather than null when nothing failed.
                    result.FailureCollection = new OperFailureCollection();
                    if (qresponse.Failures != null && qresponse.Failures.Count > 0)
                    {
                        foreach (QihooFailureItem fi in qresponse.Failures)
                        {
                            OperFailure tmpF = new OperFailure();
                            if (planDic.ContainsKey(fi.Id))
                            {
                                tmpF.FailureObj = planDic[fi.Id];
                                // The position is the index in the original array of the first
                                // plan with that id. For example, with ids [7, 9, 9] a failure for
                                // 9 gets position 1.
                                tmpF.FailurePosition = plans.ToList().FindIndex(q => q.PlanId == fi.Id);
                            }
                            else
                            {
                                log.Info("BatchUpdte:not exist unit in unitDic:" + fi.Id.ToString());
                            }
                            // The failure code from the response is looked up for a message. A
                            // failure whose id is unknown still gets a message and code, but no
                            // FailureObj.
                            tmpF.FailureMessage = apiInfoService.GetErrorMessge(fi.Code);
                            tmpF.FailureCode = fi.Code;
                            result.FailureCollection.Add(tmpF);
                        }
                    }

                    // Precedence: no affected records means FAIL even when no failures are listed.
                    // Affected records plus any failure mean PARTIAL_FAIL, and only affected
                    // records with no failures mean SUCESS.
                    if (qresponse.AffectedRecords == null || qresponse.AffectedRecords.Count == 0)
                    {
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        if (qresponse.Failures != null && qresponse.Failures.Count > 0)
                        {
                            result.Code = AGSTATUS.PARTIAL_FAIL;
                        }
                        else
                        {
                            result.Code = AGSTATUS.SUCESS;
                        }
                    }

                }
                //添加不成功的计划到返回结果
                if (notExistPlans != null && notExistPlans.Count > 0)
                {
                    // The collection can still be null here when no request was sent because every
                    // plan lacked an id.
                    if (result.FailureCollection == null)
                    {
                        result.FailureCollection = new OperFailureCollection();
                    }
                    foreach (SEPlan planNotExist in notExistPlans)
                    {
                        OperFailure tmpps = new OperFailure();
                        tmpps.FailureObj = planNotExist;
                        tmpps.FailureMessage = "计划ID不存在";
                        // These plans never reached the API, so the message and code are fixed
                        // values rather than values from the response.
                        tmpps.FailureCode = "30101";
                        result.FailureCollection.Add(tmpps);
                    }

                    // This replaces whatever code the response produced. For example, with 3 plans
                    // and 1 lacking an id, the result is PARTIAL_FAIL regardless of how the other
                    // two fared. With all 3 lacking ids, it is FAIL.
                    result.Code = (notExistPlans.Count == plans.Length) ? AGSTATUS.FAIL : AGSTATUS.PARTIAL_FAIL;
                }
            }
            catch (Exception exc)
            {
                log.Error("UpdatePlan(),batchUpdate ", exc);
                result.Code = AGSTATUS.FAIL;
            }
            return result;
        }

        /// <summary>
        /// Normalizes the name the same way RefreshPlanMap does, by lower-casing and trimming, so "
        /// MyPlan " finds an entry cached as "myplan". It returns 0 when the cache is null or the
        /// name is absent, and a null name throws.
        /// </summary>
        public long GetPlanIdByName(string planname)
        {
            long planId = 0;
            if (_planMap != null && _planMap.ContainsKey(planname.ToLower().Trim()))
            {
                _planMap.TryGetValue(planname.ToLower().Trim(), out planId);
                return planId;
            }
            return 0;
        }

        /// <summary>
        /// Reads the XML form of the get-by-id response. It looks for the root element
        /// campaign_getInfoByIdList_response, then each child of its campaignList element, taking
        /// each child as one plan. Field elements are matched by lower-cased name. Failed numeric
        /// and date parses leave 0 or DateTime.MinValue, because TryParse resets its out value. Any
        /// exception ends parsing and returns the plans collected so far, so a missing root yields
        /// an empty list.
        /// </summary>
        private List<SEPlan> TransResponseToPlanByIDList(string response)
        {
            List<SEPlan> result = new List<SEPlan>();
            string xmlNodeName = null;
            long planId = 0;
            double budget = 0;
            DateTime dtStartDate = DateTime.MinValue;
            DateTime dtEndDate = DateTime.MinValue;
            SEPlan plan = null;
            xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(response);
                XmlNode root = xmlDoc.SelectSingleNode("campaign_getInfoByIdList_response");
                foreach (XmlNode campaignListNode in root.ChildNodes)
                {
                    if (campaignListNode.Name.ToLower() == "campaignlist")
                    {
                        foreach (XmlNode campaignNode in campaignListNode.ChildNodes)
                        {
                            plan = new SEPlan();
                            foreach (XmlNode singleNode in campaignNode.ChildNodes)
                            {
                                xmlNodeName = singleNode.Name.ToLower();
                                switch (xmlNodeName)
                                {
                                    case "id":
                                        long.TryParse(singleNode.InnerText, out planId);
                                        plan.PlanId = planId;
                                        break;
                                    case "name":
                                        plan.PlanName = singleNode.InnerText;
                                        break;
                                    case "budget":
                                        double.TryParse(singleNode.InnerText, out budget);
                                        plan.Budget = budget;
                                        break;
                                    case "status":
                                        // Only the exact text "pause" marks a plan as paused. Any
                                        // other status, including an empty one, leaves Pause
                                        // false.
                                        plan.Pause = (singleNode.InnerText == "pause") ? true : false;
                                        break;
                                    case "startdate":
                                        DateTime.TryParse(singleNode.InnerText, out dtStartDate);
                                        plan.StartDate = dtStartDate;
                                        break;
                                    case "enddate":
                                        DateTime.TryParse(singleNode.InnerText, out dtEndDate);
                                        plan.EndDate = dtEndDate;
                                        break;
                                    case "region":
                                        // The region text is split into raw strings by
                                        // TransResponseToRegionTarget. No numeric parsing happens
                                        // here.
                                        plan.RegionTarget = TransResponseToRegionTarget(singleNode.InnerText);
                                        break;
                                    // Schedule elements are read past without setting anything on
                                    // the plan.
                                    case "schedule":
                                        break;
                                    case "searchintention":
                                        plan.SearchIntention = singleNode.InnerText;
                                        break;
                                    case "hasServiceRatio":
                                        plan.HasServiceRatio = this.TryParse2Int(singleNode.InnerText);
                                        break;
                                    case "planServiceRatio":
                                        plan.PlanServiceRatio = singleNode.InnerText;
                                        break;
                                    case "mobilehq_switch":
                                        plan.Mobilehq_switch = this.TryParse2Int(singleNode.InnerText);
                                        break;
                                    case "mobilehq_premium":
                                        plan.Mobilehq_premium = this.TryParse2Double(singleNode.InnerText);
                                        break;
                                    case "device":
                                        // Only the exact text "0" gives Device 0. Everything else,
                                        // including empty text, maps to 1.
                                        plan.Device = (singleNode.InnerText == "0") ? 0 : 1;
                                        break;
                                    case "negtivewords":
                                        List<string> negativeWords = new List<string>();
                                        // The word array is assigned only when the element has
                                        // children. An empty element leaves the property as SEPlan
                                        // initialized it.
                                        if (singleNode.ChildNodes != null && singleNode.ChildNodes.Count > 0)
                                        {
                                            foreach (XmlNode negativeWordNode in singleNode.ChildNodes)
                                            {
                                                negativeWords.Add(negativeWordNode.InnerText);
                                            }
                                            plan.NegativeWords = negativeWords.ToArray();
                                        }
                                        break;
                                    case "exactnegtivewords":
                                        List<string> exactNegativeWords = new List<string>();
                                        if (singleNode.ChildNodes != null && singleNode.ChildNodes.Count > 0)
                                        {
                                            foreach (XmlNode exactNegativeWordNode in singleNode.ChildNodes)
                                            {
                                                exactNegativeWords.Add(exactNegativeWordNode.InnerText);
                                            }
                                            plan.ExactNegativeWords = exactNegativeWords.ToArray();
                                        }
                                        break;
                                    case "extendadtype":
                                        plan.ExtendAdType = singleNode.InnerText;
                                        break;
                                    case "mobilepricerate":
                                        // Unlike the other numeric fields, a non-numeric value
                                        // here throws. The outer catch then stops parsing the
                                        // whole response and returns the plans gathered before
                                        // this one.
                                        plan.PriceRatio = Convert.ToDouble(singleNode.InnerText);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // The cache refresh runs before the plan is added to the result. If it
                            // throws, this plan and every later one are dropped from the result.
                            RefreshPlanMap(plan.PlanName, plan.PlanId);
                            result.Add(plan);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error("TransResponseToPlanByIDList() ", exc);
            }
            return result;
        }

        /// <summary>
        /// Returns 0 when s is not an integer. int.TryParse writes 0 to value on failure, so both
        /// returns give the same result in that case.
        /// </summary>
        private int TryParse2Int(string s)
        {
            int value = 0;
            if (int.TryParse(s, out value))
            {
                return value;
            }
            return value;
        }

        /// <summary>
        /// Returns 0.0 for text that double.TryParse rejects, because TryParse writes 0 to value on
        /// failure.
        /// </summary>
        private double TryParse2Double(string s)
        {
            double value = 0.0f;
            if (double.TryParse(s, out value))
            {
                return value;
            }
            return value;
        }

        /// <summary>
        /// The JSON counterpart of the XML parser, and the one GetPlanById uses. It reads the
        /// top-level "campaignList" array, deserializes each element into QihooPlan, and copies the
        /// fields onto a new SEPlan. Any exception is logged and the plans converted so far are
        /// returned.
        /// </summary>
        private List<SEPlan> TransResponseToPlanByIDListNew(string response)
        {
            List<SEPlan> result = new List<SEPlan>();
            try
            {
                JObject JO = (JObject)JsonConvert.DeserializeObject(response);
                JObject o = JObject.Parse(response);

                // Only the key "campaignList" is read. A response without it gives an empty list,
                // which GetPlanById turns into null.
                foreach (KeyValuePair<string, JToken> item in o)
                {
                    if (item.Key == "campaignList")
                    {
                        // The array is re-parsed from its text, and each element is then
                        // deserialized separately from its own text.
                        JArray planJArr = JArray.Parse(item.Value.ToString());
                        foreach (JToken planJSON in planJArr)
                        {
                            QihooPlan planentity = ConvertJsonToObj<QihooPlan>(planJSON.ToString());
                            SEPlan tmpPlan = new SEPlan();
                            tmpPlan.PlanId = planentity.id;
                            tmpPlan.PlanName = planentity.name;
                            double budget = 0;
                            // Budget arrives as a string. Text that does not parse as a double
                            // leaves 0.
                            double.TryParse(planentity.budget, out budget);
                            tmpPlan.Budget = budget;
                            tmpPlan.Pause = (planentity.status == "pause") ? true : false;
                            DateTime dtStartDate = DateTime.MinValue;
                            // An unparsable or missing date leaves DateTime.MinValue, which
                            // GetQueryParams later treats as unset if the plan is sent back.
                            DateTime.TryParse(planentity.startDate, out dtStartDate);
                            tmpPlan.StartDate = dtStartDate;
                            DateTime dtEndDate = DateTime.MinValue;
                            DateTime.TryParse(planentity.endDate, out dtEndDate);
                            tmpPlan.EndDate = dtEndDate;
                            tmpPlan.RegionTarget = TransResponseToRegionTarget(planentity.region);
                            tmpPlan.SearchIntention = planentity.searchIntention;
                            tmpPlan.HasServiceRatio = planentity.HasServiceRatio;
                            tmpPlan.PlanServiceRatio = planentity.PlanServiceRatio.ToString();
                            tmpPlan.Mobilehq_switch = planentity.Mobilehq_switch;
                            tmpPlan.Mobilehq_premium = planentity.Mobilehq_premium;
                            // Same mapping as the XML parser: only "0" gives 0, and anything else
                            // gives 1.
                            tmpPlan.Device = (planentity.device == "0") ? 0 : 1;
                            // A missing negative-word list in the JSON leaves the matching
                            // property null.
                            tmpPlan.NegativeWords = planentity.negtiveWords != null ? planentity.negtiveWords.ToArray() : null;
                            tmpPlan.ExactNegativeWords = planentity.exactNegtiveWords != null ? planentity.exactNegtiveWords.ToArray() : null;
                            tmpPlan.ExtendAdType = planentity.extendAdType;
                            double priceRatio = 0;
                            // A missing or non-numeric rate leaves PriceRatio at 0.
                            double.TryParse(planentity.mobilePriceRate, out priceRatio);
                            tmpPlan.PriceRatio = priceRatio;
                            // Every plan converted here updates the cache, so a full GetAllPlan
                            // refreshes ids for every returned name.
                            RefreshPlanMap(tmpPlan.PlanName, tmpPlan.PlanId);
                            result.Add(tmpPlan);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error("TransResponseToPlanByIDListNew() ", exc);
            }
            return result;
        }

        /// <summary>
        /// Turns a JSON array of {week, hour[]} objects into one Schedule per hour flagged 1, with
        /// StartHour equal to EndHour. For example, [{"week":2,"hour":[0,1,1,0]}] gives (2,1,1) and
        /// (2,2,2). It returns null for empty input or when no hour is set. Malformed JSON, a
        /// missing "hour" array or a non-integer entry throws to the caller.
        /// </summary>
        private static Schedule[] TransResponseToSchedule(string responseSchedule)
        {
            if (string.IsNullOrEmpty(responseSchedule))
                return null;
            Schedule[] schedules = null;
            List<Schedule> scheduleLst = new List<Schedule>();
            JArray ss = (JArray)JsonConvert.DeserializeObject(responseSchedule);
            Schedule tmpScheduleObj = null;
            JArray hourIsSValueAry = null;
            int tempValue = -1;
            for (int i = 0; i < ss.Count; i++)
            {
                hourIsSValueAry = (JArray)ss[i]["hour"];
                for (int j = 0; j < hourIsSValueAry.Count; j++)
                {
                    tempValue = (int)hourIsSValueAry[j];

                    if (tempValue == 1)
                    {
                        tmpScheduleObj = new Schedule();
                        tmpScheduleObj.WeekDay = (int)ss[i]["week"];
                        tmpScheduleObj.StartHour = j;
                        tmpScheduleObj.EndHour = j;
                        scheduleLst.Add(tmpScheduleObj);
                    }
                }
            }
            if (scheduleLst.Count > 0)
            {
                schedules = scheduleLst.ToArray();
            }
            return schedules;
        }

        /// <summary>
        /// Strips every leading '[' and trailing ']' and splits on commas, leaving entries as raw
        /// strings. For example, "[110,120]" gives {"110","120"}, while "[]" gives one empty string
        /// rather than an empty array.
        /// </summary>
        private string[] TransResponseToRegionTarget(string responseRegionTarget)
        {
            if (string.IsNullOrEmpty(responseRegionTarget))
                return null;
            responseRegionTarget = responseRegionTarget.TrimStart('[').TrimEnd(']');
            return responseRegionTarget.Split(',');
        }

        /// <summary>
        /// Sends no plan-specific fields, so the id list is for the account in the auth header. A
        /// non-10000 code returns null, which GetAllPlan treats as no plans.
        /// </summary>
        private List<long> GetAllPlanID()
        {
            log.Debug("Plan--GetAllPlanID--Start--" + DateTime.Now.ToString());
            string url = host_qihoo + "/account/getCampaignIdList";
            Dictionary<string, string> dicParams = new Dictionary<string, string>();
            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httpBase.PostNew(url, dicParams);
            log.Debug("Plan--GetAllPlanID--End--" + DateTime.Now.ToString());
            string resultInfo = "[Qihoo.GetAllPlanID] - resultCode=" + httpBase.ResultCode.ToString() + " - resultMsg="
                + apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString())
                + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(resultInfo);
                return TransResponseToIdList(response);
            }
            else
            {
                log.Error(resultInfo);
                return null;
            }
        }

        /// <summary>
        /// Returns the deserialized campaignIdList. It returns an empty list when deserialization
        /// produces null, and null when deserialization throws.
        /// </summary>
        private List<long> TransResponseToIdList(string response)
        {
            long id = 0L;
            List<long> result = new List<long>();
            xmlDoc = new XmlDocument();
            try
            {
                QihooPlanIDList qCampaignIdListResponse = ConvertJsonToObj<QihooPlanIDList>(response);
                if (qCampaignIdListResponse != null)
                {
                    result = qCampaignIdListResponse.campaignIdList;
                }
                return result;
            }
            catch (Exception exc)
            {
                log.Error("TransResponseToIdList()", exc);
            }
            return null;
        }

        /// <summary>
        /// Expects the node at path to have an &lt;id&gt; element as its first child. Any other
        /// first child, a missing node or invalid XML gives 0.
        /// </summary>
        private long TransResponseToID(string response, string path)
        {
            long newID = 0L;
            xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(response);
                XmlNode root = xmlDoc.SelectSingleNode(path);
                XmlNode idNode = root.FirstChild;
                if (idNode.Name.ToLower() == "id")
                {
                    long.TryParse(idNode.InnerText.ToString(), out newID);
                    return newID;
                }
            }
            catch (Exception exc)
            {
                log.Error("TransResponseToID()", exc);
            }
            return 0L;
        }

        /// <summary>
        /// The id arrives as a string and is parsed. Text that is not a long gives 0, which AddPlan
        /// and UpdatePlan treat as failure.
        /// </summary>
        private long TransResponseToID(string response)
        {
            long newID = 0L;
            try
            {
                QihooPlanID planIdResponse = ConvertJsonToObj<QihooPlanID>(response);
                if (planIdResponse != null)
                {
                    long.TryParse(planIdResponse.id, out newID);
                    return newID;
                }
            }
            catch (Exception exc)
            {
                log.Error("TransResponseToID()", exc);
            }
            return 0L;
        }

        /// <summary>
        /// Returns the affectedRecords count from the JSON body, or 0 when deserialization yields
        /// null or throws. DeletePlan needs exactly 1.
        /// </summary>
        private int TransResponseToDeleteRecords(string response)
        {
            int deleteRecords = 0;
            xmlDoc = new XmlDocument();
            try
            {
                QihooDelResult deleteResult = ConvertJsonToObj<QihooDelResult>(response);
                if (deleteResult != null)
                {
                    deleteRecords = deleteResult.affectedRecords;
                    return deleteRecords;
                }
            }
            catch (Exception exc)
            {
                log.Error("TransResponseToDeleteRecords()", exc);
            }
            return 0;
        }

        /// <summary>
        /// Builds the form fields shared by add, update and batch update. A field is included only
        /// when its *Specified flag is set, and some fields need further conditions described
        /// below. Keys are the API's field names and values are already formatted strings.
        /// </summary>
        private Dictionary<string, string> GetQueryParams(SEPlan plan)
        {
            Dictionary<string, string> dicParams = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(plan.PlanName))
            {
                dicParams.Add("name", plan.PlanName);
            }
            // A negative budget is dropped even when flagged as specified.
            if (plan.BudgetSpecified && plan.Budget >= 0)
            {
                dicParams.Add("budget", plan.Budget.ToString());
            }

            // DateTime.MinValue counts as unset, matching what the parsers leave for an unreadable
            // date. Dates go out as yyyy-MM-dd.
            if (plan.StartDateSpecified && plan.StartDate != DateTime.MinValue)
            {
                dicParams.Add("startDate", plan.StartDate.ToString("yyyy-MM-dd"));
            }
            if (plan.EndDateSpecified && plan.EndDate != DateTime.MinValue)
            {
                dicParams.Add("endDate", plan.EndDate.ToString("yyyy-MM-dd"));
            }
            if (plan.PauseSpecified)
            {
                dicParams.Add("status", plan.Pause ? "pause" : "enable");
            }

            // A flagged but null or empty region list is sent as "[0]" rather than being omitted.
            // A non-empty list is joined unquoted, so {"1","2"} becomes "[1,2]".
            if (plan.RegionTargetSpecified)
            {
                if (plan.RegionTarget != null && plan.RegionTarget.Length > 0)
                {
                    dicParams.Add("region", TransRegionTargetsToJson(plan.RegionTarget));
                }
                else
                {
                    dicParams.Add("region", "[0]");
                }
            }

            if (plan.ScheduleSpecified)
            {
                // A null or empty Schedule is sent as a full week with every hour set to 1, not as
                // an empty list. See InitSchedule.
                dicParams.Add("schedule", TransSchedulesToJson(plan.Schedule));
            }
            if (plan.DeviceSpecified)
            {
                dicParams.Add("device", plan.Device.ToString());
            }
            // Both lists are sent together when either is flagged, serialized with Json.NET into
            // an object with phrase and exact members. An unflagged list goes out with whatever it
            // currently holds, including null.
            if (plan.NegativeWordsSpecified || plan.ExactNegativeWordsSpecified)
            {
                negativeWords nww = new negativeWords();
                nww.phrase = plan.NegativeWords;
                nww.exact = plan.ExactNegativeWords;
                dicParams.Add("negativeWords", JsonConvert.SerializeObject(nww));
            }
            // Always added, even when ExtendAdType is null. buildPlansParams later skips null or
            // empty values, but the single add and update pass the dictionary straight to PostNew.
            dicParams.Add("extendAdType", plan.ExtendAdType);
            //biyi兼容
            if (plan.BiyiSpecified)
            {
                // The indexer is used because the key already exists from the line above, and Add
                // would throw on the duplicate. Any Biyi value other than "close" enables the
                // "biyi" entry.
                if (plan.Biyi == "close")
                {
                    dicParams["extendAdType"] = "[]";
                }
                else
                {
                    dicParams["extendAdType"] = "[\"biyi\"]";
                }
            }
            if (plan.PriceRatioSpecified)
            {
                dicParams.Add("mobilePriceRate", plan.PriceRatio.ToString());
            }
            if (plan.SearchIntentionSpecified)
            {
                dicParams.Add("searchIntention", plan.SearchIntention);
            }
            if (plan.HasServiceRatioSpecified)
            {
                dicParams.Add("hasServiceRatio", plan.HasServiceRatio.ToString());
            }
            if (plan.PlanServiceRatioSpecified)
            {
                // The ratio is sent only when HasServiceRatio is 1 on the same plan object,
                // whether or not HasServiceRatio itself was flagged.
                if (1 == plan.HasServiceRatio)
                {
                    dicParams.Add("planServiceRatio", plan.PlanServiceRatio);
                }
            }
            if (plan.MobilehqSwitchSpecified)
            {
                dicParams.Add("mobilehq_switch", plan.Mobilehq_switch.ToString());
            }
            if (plan.MobilehqPremiumSpecified)
            {
                // Same rule as the service ratio: the premium is sent only when Mobilehq_switch is
                // 1 on this plan.
                if (1 == plan.Mobilehq_switch)
                {
                    dicParams.Add("mobilehq_premium", plan.Mobilehq_premium.ToString());
                }
            }
            return dicParams;
        }

        /// <summary>
        /// Produces a JSON array with one {"week":n,"hour":[...24 flags]} object per weekday key 1
        /// to 7. TransOneWeekDayScheduleToJson always returns a non-empty string, so every day is
        /// included.
        /// </summary>
        private string TransSchedulesToJson(Schedule[] planSchedules)
        {
            string result = string.Empty;
            result = "[";
            Dictionary<int, List<int>> dicSchedules = InitSchedule(planSchedules);
            string oneDaySchedule = string.Empty;
            foreach (int weekDay in dicSchedules.Keys)
            {
                oneDaySchedule = TransOneWeekDayScheduleToJson(weekDay, dicSchedules[weekDay]);
                if (!string.IsNullOrEmpty(oneDaySchedule))
                {
                    result += oneDaySchedule + ",";
                }
            }
            result = result.TrimEnd(',');
            result += "]";
            return result;
        }

        /// <summary>
        /// With no schedules, every one of the 7 × 24 hours starts at 1, so an empty schedule means
        /// always on. With any schedules, all hours start at 0 and only the listed ranges are set
        /// to 1.
        /// </summary>
        private Dictionary<int, List<int>> InitSchedule(Schedule[] planSchedules)
        {
            int initValue = 1;
            if (planSchedules != null && planSchedules.Length > 0)
            {
                initValue = 0;
            }
            Dictionary<int, List<int>> dicDetails = InitSchedule(initValue);
            if (planSchedules != null && planSchedules.Length > 0)
            {
                for (int i = 0; i < planSchedules.Length; i++)
                {
                    SetSchedule(planSchedules[i], dicDetails);
                }
            }
            return dicDetails;
        }

        /// <summary>
        /// Creates keys 1 to 7, each with 24 entries indexed by hour 0 to 23, all set to initValue.
        /// </summary>
        private Dictionary<int, List<int>> InitSchedule(int initValue)
        {
            Dictionary<int, List<int>> dicDetails = new Dictionary<int, List<int>>();
            for (int i = 0; i < 7; i++)
            {
                dicDetails.Add(i + 1, new List<int>());
                for (int j = 0; j < 24; j++)
                {
                    dicDetails[i + 1].Add(initValue);
                }
            }
            return dicDetails;
        }

        /// <summary>
        /// Marks hours StartHour through EndHour inclusive as 1 for one weekday. Weekdays outside 1
        /// to 7, such as 0, are ignored. The start is raised to 0 and the end lowered to 23, so
        /// weekday 3 from 22 to 30 marks hours 22 and 23. A start after the end marks nothing.
        /// </summary>
        private void SetSchedule(Schedule schedule, Dictionary<int, List<int>> dicDetails)
        {
            if (schedule == null) return;
            int weekDay = (int)schedule.WeekDay;

            if (dicDetails.ContainsKey(weekDay))
            {
                int startHour = (int)schedule.StartHour;
                int endHour = (int)schedule.EndHour;

                if (startHour < 0) startHour = 0;
                if (endHour > 23) endHour = 23;
                for (int i = startHour; i <= endHour; i++)
                {
                    dicDetails[weekDay][i] = 1;
                }
            }
        }

        /// <summary>
        /// For example, weekday 3 with hours 22 and 23 on gives {"week":3,"hour":[0,...,0,1,1]},
        /// with one value for each entry in details.
        /// </summary>
        private string TransOneWeekDayScheduleToJson(int weekDay, List<int> details)
        {
            //"Schedule":"{\"week\":1,\"hour\":[1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1]}";
            string result = "{";
            //week
            result += "\"week\":" + weekDay.ToString() + ",";
            //hour
            result += "\"hour\":[";
            foreach (int i in details)
            {
                result += i.ToString() + ",";
            }
            result = result.TrimEnd(',');
            result += "]";

            result += "}";
            return result;
        }

        /// <summary>
        /// Joins the entries unquoted inside brackets, so {"1","2"} becomes "[1,2]". A null or
        /// empty array returns an empty string, though GetQueryParams checks for that case before
        /// calling.
        /// </summary>
        private string TransRegionTargetsToJson(string[] regionTargets)
        {
            string result = string.Empty;
            if (regionTargets != null && regionTargets.Length > 0)
            {
                result = "[";
                for (int i = 0; i < regionTargets.Length; i++)
                {
                    result += regionTargets[i].ToString() + ",";
                }

                result = result.TrimEnd(',');
                result += "]";
            }
            return result;
        }

        private void RefreshPlanMap(string planName, long planID)
        {
            // Created lazily because ClearCache sets the field back to null.
            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }
            // Keys are lower-cased and trimmed. The latest id seen for a name replaces any earlier
            // one. Ids of 0 or less are never cached. A null planName with a positive id throws
            // here.
            if (planID > 0)
            {
                _planMap[planName.ToLower().Trim()] = planID;
            }
        }

        /// <summary>
        /// 构建企业计划更新批更新接口参数{"campaigns":[{"id":10002227,"name":123,"budget":101,"schedule":[]},{"id":10002327,"name":123,"budget":101,"schedule":[]}]}
        /// </summary>
        /// <param name="plans">计划对象数组</param>
        /// <param name="noExistPlans">没有获取计划ID的计划集合，做失败对象返回。</param>
        /// <returns></returns>
        private string buildPlansParams(SEPlan[] plans, out List<SEPlan> noExistPlans)
        {
            // Assigned first so the out list is never null, even when the method returns early.
            // Each plan with a nonzero id becomes one JSON object holding "id" and every non-empty
            // GetQueryParams value as a JSON string, with embedded double quotes
            // backslash-escaped. For example, id 5 with name a"b gives {"id":"5","name":"a\"b"}.
            // Values that are already JSON text, such as "[1,2]" for region, are sent as quoted
            // strings.
            noExistPlans = new List<SEPlan>();
            if (plans == null || plans.Length == 0) return null;
            string campaignsJson = string.Empty;
            foreach (SEPlan plan in plans)
            {
                string campaignJson = string.Empty;
                Dictionary<string, string> dicParams = this.GetQueryParams(plan);
                campaignJson += "{";
                // A plan without an id cannot be matched by the batch endpoint. It is collected so
                // UpdatePlan can report it as a failure.
                if (plan.PlanId != 0)//必须有计划ID
                {
                    campaignJson += string.Format("\"id\":\"{0}\"", plan.PlanId);
                    foreach (KeyValuePair<string, string> item in dicParams)
                    {
                        // Null or empty values are dropped, which removes the extendAdType entry
                        // GetQueryParams adds for a plan without one.
                        if (item.Value != null && !string.IsNullOrEmpty(item.Value.ToString()))
                        {
                            campaignJson += string.Format(",\"{0}\":\"{1}\"", item.Key, item.Value.Replace("\"","\\\""));
                        }
                    }
                    campaignJson += "}";
                    if (campaignJson != null)
                    {
                        campaignsJson += campaignJson + ",";
                    }
                }
                else
                {
                    noExistPlans.Add(plan);
                }
            }
            // Removes the final separator. If every plan lacked an id, the string stays empty and
            // is returned without brackets.
            campaignsJson = campaignsJson.TrimEnd(',');
            if (!string.IsNullOrEmpty(campaignsJson))
            {
                campaignsJson = "[" + campaignsJson + "]";
            }
            return campaignsJson;
        }

        /// <summary>
        /// Builds one campaign JSON object in which numbers are written unquoted. It starts with
        /// "id" and appends only flagged fields, except that negative words are also written
        /// whenever their arrays are non-null. It always ends with "status":0. A null plan returns
        /// null.
        /// </summary>
        private string buildPlanParams(SEPlan plan)
        {
            if (plan == null) return null;
            //{"campaigns":[{"id":10002227,"name":123,"budget":101,"schedule":[]},{"id":10002327,"name":123,"budget":101,"schedule":[]}]}
            
            //campaign json
            string strJsonParam = "{\"id\":" + plan.PlanId.ToString();

            //others
            if (plan.PlanNameSpecified)
            {
                // JsonConvert.ToString quotes and escapes the name, unlike the word and IP lists
                // below, which are wrapped in quotes as is.
                strJsonParam += ",\"name\":" + JsonConvert.ToString(plan.PlanName);
            }
            if (plan.BudgetSpecified)
            {
                // Budget and priceRatio use the "F2" format, which gives two decimals in the
                // current culture's number format.
                strJsonParam += ",\"budget\":" + plan.Budget.ToString("F2");
            }
            if (plan.ShowProbSpecified)
            {
                strJsonParam += ",\"showProb\":" + plan.ShowProb.ToString();
            }
            if (plan.PriceRatioSpecified)
            {
                strJsonParam += ",\"priceRatio\":" + plan.PriceRatio.ToString("F2");
            }
            if (plan.DeviceSpecified)
            {
                strJsonParam += ",\"device\":" + plan.Device.ToString();
            }

            if (plan.ScheduleSpecified)
            {
                string jsonTemplate = @"[{0}]";//定义数组模板，便于一次修改
                string time = null;
                if (plan.Schedule != null && plan.Schedule.Length > 0)
                {
                    // A single schedule with WeekDay 0 is sent as an empty array. A flagged but
                    // null or empty Schedule adds no schedule field at all.
                    if (plan.Schedule.Length == 1 && plan.Schedule[0].WeekDay == 0)
                    {
                        strJsonParam += ",\"schedule\":[]";
                    }
                    else
                    {
                        foreach (Schedule sch in plan.Schedule)
                        {
                            if (time == null)
                            {
                                // Each entry becomes {"startHour":s,"endHour":e,"weekDay":d},
                                // separated by commas and wrapped into an array through
                                // jsonTemplate.
                                time = "{" + string.Format("\"startHour\":{0},\"endHour\":{1},\"weekDay\":{2}", sch.StartHour, sch.EndHour, sch.WeekDay) + "}";
                            }
                            else
                            {
                                time += ",{" + string.Format("\"startHour\":{0},\"endHour\":{1},\"weekDay\":{2}", sch.StartHour, sch.EndHour, sch.WeekDay) + "}";
                            }
                        }
                        strJsonParam += ",\"schedule\":" + string.Format(jsonTemplate, time);
                    }
                }
            }

            // Written when flagged or when the array is non-null. Null or empty writes [], and
            // otherwise each word is quoted and joined.
            if (plan.ExactNegativeWordsSpecified || plan.ExactNegativeWords != null)
            {
                if (plan.ExactNegativeWords != null && plan.ExactNegativeWords.Length > 0)
                {
                    string exactNegativeWordsJson = null;
                    foreach (string s in plan.ExactNegativeWords)
                    {
                        if (exactNegativeWordsJson == null) exactNegativeWordsJson = "\"" + s + "\"";
                        else exactNegativeWordsJson += ",\"" + s + "\"";
                    }
                    strJsonParam += ",\"exactNegativeWords\":[" + exactNegativeWordsJson + "]";
                }
                else
                {
                    strJsonParam += ",\"exactNegativeWords\":[]";
                }
            }

            if (plan.NegativeWordsSpecified || plan.NegativeWords != null)
            {
                if (plan.NegativeWords != null && plan.NegativeWords.Length > 0)
                {
                    string negativeWordsJson = null;
                    foreach (string s in plan.NegativeWords)
                    {
                        if (negativeWordsJson == null) negativeWordsJson = "\"" + s + "\"";
                        else negativeWordsJson += ",\"" + s + "\"";
                    }
                    strJsonParam += ",\"negativeWords\":[" + negativeWordsJson + "]";
                }
                else
                {
                    strJsonParam += ",\"negativeWords\":[]";
                }
            }

            if (plan.RegionTargetSpecified)
            {
                if (plan.RegionTarget != null && plan.RegionTarget.Length > 0)
                {
                    // A lone "0" entry is written as regionTarget null, a null or empty list as
                    // [], and otherwise the entries are joined unquoted, so {"1","2"} becomes
                    // [1,2].
                    if (plan.RegionTarget.Length == 1 && plan.RegionTarget[0] == "0")
                    {
                        strJsonParam += ",\"regionTarget\":null";
                    }
                    else
                    {
                        string targets = null;
                        foreach (string target in plan.RegionTarget)
                        {
                            if (targets == null) targets = target;
                            else targets += "," + target;
                        }

                        strJsonParam += ",\"regionTarget\":[" + targets + "]";
                    }
                }
                else
                {
                    strJsonParam += ",\"regionTarget\":[]";
                }
            }
            if (plan.ExcludeIpSpecified)
            {
                // A flagged but null or empty list sends [], and otherwise each IP string is
                // quoted and joined.
                if (plan.ExcludeIp != null && plan.ExcludeIp.Length > 0)
                {
                    string excludeIpJson = null;
                    foreach (string s in plan.ExcludeIp)
                    {
                        if (excludeIpJson == null) excludeIpJson = "\"" + s + "\"";
                        else excludeIpJson += ",\"" + s + "\"";

                    }
                    strJsonParam += ",\"excludeIp\":[" + excludeIpJson + "]";
                }
                else
                {
                    strJsonParam += ",\"excludeIp\":[]";
                }
            }

            if (plan.BidPreferSpecified)
            {
                strJsonParam += ",\"bidPrefer\":" + plan.BidPrefer.ToString();
            }
            if (plan.PcPriceRatioSpecified)
            {
                strJsonParam += ",\"pcPriceRatio\":" + plan.PcPriceRatio.ToString();
            }

            //status
            strJsonParam += ",\"status\":" + "0";

            // Pause is never consulted here, so every object built by this method carries status 0
            // before the brace closes.
            strJsonParam += "}";
            return strJsonParam;
        }

        /// <summary>
        /// Reads the XML form of a batch response under the element named rootName. It collects
        /// affectedRecords/item values as ids, and failures/item children id, code and message,
        /// comparing element names case-insensitively. Invalid XML, a missing root or a non-numeric
        /// id throws to the caller, since nothing here catches.
        /// </summary>
        private QihooResponse TranseQihooResponse(string responseXml, string rootName)
        {
            QihooResponse qresponse = new QihooResponse();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(responseXml);
            XmlNode xmlRoot = xmldoc.SelectSingleNode(rootName);
            foreach (XmlNode xnode in xmlRoot.ChildNodes)
            {
                if (xnode.Name.ToLower() == "affectedRecords".ToLower())
                {
                    qresponse.AffectedRecords = new List<long>();
                    foreach (XmlNode item in xnode.ChildNodes)
                    {
                        if (item.Name.ToLower() == "item")
                        {
                            qresponse.AffectedRecords.Add(Convert.ToInt64(item.InnerText));
                        }
                    }
                }
                else if (xnode.Name.ToLower() == "failures")
                {
                    qresponse.Failures = new List<QihooFailureItem>();
                    foreach (XmlNode item in xnode.ChildNodes)
                    {
                        if (item.Name.ToLower() == "item")
                        {
                            QihooFailureItem fItem = new QihooFailureItem();
                            foreach (XmlNode iNode in item.ChildNodes)
                            {
                                if (iNode.Name.ToLower() == "id")
                                {
                                    fItem.Id = Convert.ToInt64(iNode.InnerText);
                                }
                                else if (iNode.Name.ToLower() == "code")
                                {
                                    fItem.Code = iNode.InnerText;
                                }
                                else if (iNode.Name.ToLower() == "message")
                                {
                                    fItem.Message = iNode.InnerText;
                                }
                            }
                            qresponse.Failures.Add(fItem);
                        }
                    }
                }
            }
            return qresponse;
        }

        private QihooResponse TranseQihooResponse(string response)
        {
            QihooResponse qresponse = new QihooResponse();
            // The new object created above is replaced by the deserialization result, so what
            // callers receive is whatever ConvertJsonToObj returns.
            qresponse = ConvertJsonToObj<QihooResponse>(response);
            return qresponse;
        }

        /// <summary>
        /// Indexes plans by id, skipping id 0 and any repeated id and keeping the first. Both
        /// skipped cases log the same "exist same planid" message. A null array gives an empty
        /// dictionary, while a null element throws.
        /// </summary>
        private Dictionary<long, SEPlan> GetPlanDic(SEPlan[] plans)
        {
            Dictionary<long, SEPlan> planDic = new Dictionary<long, SEPlan>();
            if (plans != null)
            {
                foreach (SEPlan so in plans)
                {
                    if (!planDic.ContainsKey(so.PlanId) && so.PlanId != 0)
                    {
                        planDic.Add(so.PlanId, so);
                    }
                    else
                    {
                        log.Info("GetPlanDic:exist same planid:" + so.PlanId.ToString());
                    }
                }
            }
            return planDic;
        }


        public SEPlan[] GetAllPlanV2()
        {
            // Always throws, so callers of this service must use GetAllPlan instead.
            throw new NotSupportedException();
        }


        public OperResult AddPlanV2(SEPlan[] plan)
        {
            // Always throws, so callers must use the AddPlan overloads instead.
            throw new NotSupportedException();
        }
    }
}

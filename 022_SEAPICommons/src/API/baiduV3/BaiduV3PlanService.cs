/*
 * Wraps the Baidu V3 campaign web service behind IPlanService and converts between SEPlan objects
 * and the service's CampaignType records in both directions. The constructor builds the auth
 * header once. Each public operation then builds a fresh service proxy, makes one call, logs the
 * response header, and turns any reported failures into OperFailure entries on an OperResult.
 * Reads and writes also feed a name-to-id cache keyed by the lower-cased, trimmed plan name.
 * GetPlanIdByName fills that cache on demand by loading all plans. The cache persists across calls
 * until ClearCache sets it back to null or PlanMap replaces it.
 */
using System;
using System.Collections.Generic;

using SEAPICommons.common;
using SEAPICommons.common.Entity;

using BaiduAPIV3.CampaignServiceV3;

using SEAPICommons.common;
using SEAPICommons.common.Entity;
using BaiduAPIV3.CampaignServiceV3;



namespace SEAPICommons.API.baiduV3
{
    partial class BaiduV3PlanService : BaseService, IPlanService
    {


        /// <summary>
        /// Built once in the constructor and never handed to a proxy directly; GetService gives
        /// each proxy a field-by-field copy.
        /// </summary>
        private BaiduAPIV3.CampaignServiceV3.AuthHeader header = null;
        /// <summary>
        /// Cache from normalised plan name to campaign id; null means not loaded yet. Entries are
        /// only added, never overwritten, so the first id seen for a name wins until the cache is
        /// cleared or replaced.
        /// </summary>
        private Dictionary<string, long> _planMap = null;

        /// <summary>
        /// Maps service error codes to messages and failure positions to input indexes, and
        /// translates statuses between the two models.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

       /// <summary>
       /// The header is fixed for the life of this instance, so different credentials need a new
       /// service object.
       /// </summary>
       public BaiduV3PlanService(SEAuthHeader seheader)
        {

            this.header = buildBaiduHeader(seheader);

            this.apiInfoService = new BaiduV3APIInfoService();
        }

        /// <summary>
        /// Build Baidu AuthHeader object
        /// </summary>
        /// <param name="seheader"></param>
        /// <returns></returns>
        private BaiduAPIV3.CampaignServiceV3.AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
           
            BaiduAPIV3.CampaignServiceV3.AuthHeader headerType = new BaiduAPIV3.CampaignServiceV3.AuthHeader();
            // Username and password win when both are non-empty. Otherwise the developer token is
            // sent as the access token, and if neither is present no credential field is set. For
            // example, User "a" with an empty Password falls through to DeveloperToken.
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                headerType.username = seheader.User;
                headerType.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                headerType.accessToken = seheader.DeveloperToken;
            }

            // Token, client id and target are set in every case; the stored token is whatever
            // CryptoProvider.DesDecode returns for the caller's value.
            headerType.token = CryptoProvider.DesDecode(seheader.Token);
            headerType.clientId = seheader.ClientID;
            headerType.target = seheader.Target;
            
            
            return headerType;
        }

       private BaiduAPIV3.CampaignServiceV3.CampaignService GetService()
       {
           // A new proxy per call keeps each ResHeaderValue tied to the request that produced it.
           BaiduAPIV3.CampaignServiceV3.CampaignService planService = new BaiduAPIV3.CampaignServiceV3.CampaignService();
           planService.AuthHeaderValue = GetCopyWithEncryptedToken(this.header);
          
           return planService;
       }

        /// <summary>
        /// Returns a copy of the auth header.
        /// </summary>
        /// <returns>A copy of the auth header.</returns>
        private BaiduAPIV3.CampaignServiceV3.AuthHeader GetCopyWithEncryptedToken(BaiduAPIV3.CampaignServiceV3.AuthHeader header)
        {
            // Copies all six header fields into a new object, so each proxy holds its own header
            // rather than the instance field.
            if (header == null) return null;
            BaiduAPIV3.CampaignServiceV3.AuthHeader authHeader = new BaiduAPIV3.CampaignServiceV3.AuthHeader();

            authHeader.username = header.username;
            authHeader.password = header.password;
            authHeader.accessToken = header.accessToken;
            authHeader.token = header.token;
            authHeader.clientId = header.clientId;
            authHeader.target = header.target;

            return authHeader;
        }

        /// <summary>
        /// Exposes the cache itself. A value assigned here replaces it wholesale and is then
        /// extended by later calls; assigning null makes GetPlanIdByName reload.
        /// </summary>
        public Dictionary<string, long> PlanMap
        {
            set
            {
                _planMap = value;
            }
            get
            {
                return _planMap;
            }
        }

        /// <summary>
        /// After this, the next GetPlanIdByName call reloads every plan through GetAllPlan.
        /// </summary>
        public void ClearCache()
        {
            _planMap = null;
        }


        /// <summary>
        /// GetPlanById
        /// </summary>
        /// <param name="planId"></param>
        /// <returns></returns>
        public SEPlan[] GetPlanById(long[] planId)
        {
            log.Debug("Plan--GetPlanById--Start--" + DateTime.Now.ToString());
           BaiduAPIV3.CampaignServiceV3.CampaignService planService = GetService();

            // Returns service records for the given ids; the result may be null, which the cache
            // loop and transPlan both handle.
            BaiduAPIV3.CampaignServiceV3.CampaignType[] planType = planService.getCampaignByCampaignId(planId, 4, true);
            ResHeader re = planService.ResHeaderValue;
            log.Debug("Plan--GetPlanById--End--" + DateTime.Now.ToString());

            // Logged at Debug on status 0 and at Error otherwise; the converted records are
            // returned whatever the status.
            string message = "[Baidu.GetPlanById] - status=" + re.status + ", desc=" + re.desc
                + ", quota=" + re.quota + ", rquota=" + re.rquota;
            if (re.status == 0)
            {
                log.Debug(message);
            }
            else
            {
                log.Error(message);
            }

            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }

            if (planType != null)
            {
                foreach (BaiduAPIV3.CampaignServiceV3.CampaignType campaignType in planType)
                {
                    // Only positive ids are cached, and a name already present keeps its earlier
                    // id. For example, "Sale " with id 7 is stored as "sale" → 7, and a later
                    // "SALE" with id 9 is ignored.
                    if (!_planMap.ContainsKey(campaignType.campaignName.ToLower().Trim()) && campaignType.campaignId > 0)
                    {
                        _planMap.Add(campaignType.campaignName.ToLower().Trim(), campaignType.campaignId);
                    }
                }
            }


            // Records with id 0 or less are dropped by transPlan, and an empty outcome comes back
            // as null rather than an empty array.
            return transPlan(planType);
        }
        

        /// <summary>
        /// GetAllPlan
        /// </summary>
        /// <returns></returns>
        public SEPlan[] GetAllPlan()
        {
            log.Debug("Plan--GetAllPlan--Start--" + DateTime.Now.ToString());
            BaiduAPIV3.CampaignServiceV3.CampaignService planService = GetService();
            BaiduAPIV3.CampaignServiceV3.CampaignType[] planType = planService.getAllCampaign(4, true);
            ResHeader re = planService.ResHeaderValue;
            log.Debug("Plan--GetAllPlan--End--" + DateTime.Now.ToString());

            string message = "[Baidu.GetAllPlan] - status=" + re.status + ", desc=" + re.desc
                + ", quota=" + re.quota + ", rquota=" + re.rquota;
            if (re.status == 0)
            {
                log.Debug(message);

            }
            else
            {

                // On a non-zero status, failures are appended to the error line, joined with "|"
                // in the form message(content).
                if (re.failures != null && re.failures.Length > 0)
                {
                    string failures = string.Empty;
                    foreach (var failure in re.failures)
                    {
                        if (!string.IsNullOrEmpty(failures)) failures += "|";
                        failures += failure.message + "(" + failure.content + ")";
                    }
                    message += ", failures=" + failures;
                }


                log.Error(message);
            }


            // The cache is filled from the converted plans, so only entries transPlan kept (id
            // above 0) can reach it.
            SEPlan[] plans = transPlan(planType);

            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }

            if (plans != null)
            {
                foreach (SEPlan plan in plans)
                {
                    if (!_planMap.ContainsKey(plan.PlanName.ToLower().Trim()) && plan.PlanId > 0)
                    {
                        _planMap.Add(plan.PlanName.ToLower().Trim(), plan.PlanId);
                    }
                }
            }

            return plans;
        }

        /// <summary>
        /// AddPlan
        /// </summary>
        /// <param name="plan"></param>
        /// <returns></returns>
        public OperResult AddPlan(SEPlan plan)
        {
            // Wraps the single plan so both overloads share one code path and one service call.
            return this.AddPlan(new SEPlan[] { plan });
        }


        /// <summary>
        /// AddPlan
        /// </summary>
        /// <param name="plan"></param>
        /// <returns></returns>
        public OperResult AddPlan(SEPlan[] plan)
        {
            log.Debug("Plan--AddPlan--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            BaiduAPIV3.CampaignServiceV3.CampaignService planService = GetService();

            string resultStr = "";
            string failuresStr = "";

            // Each SEPlan is converted with buildPlanType, so a null element stays null in the
            // request array.
            BaiduAPIV3.CampaignServiceV3.CampaignType[] planType = new BaiduAPIV3.CampaignServiceV3.CampaignType[plan.Length];
            for (int i = 0; i < planType.Length; i++)
            {
                planType[i] = buildPlanType(plan[i]);
            }
            // The array is passed by ref, so after the call planType holds what the service
            // returned, including assigned campaign ids, and it may be null.
            planService.addCampaign(ref planType, 4, true);
            ResHeader re = planService.ResHeaderValue;
            // Replacing null with an empty array lets the loops and the Ivalue check below run
            // without further null tests.
            if (planType == null) planType = new BaiduAPIV3.CampaignServiceV3.CampaignType[0];
            log.Debug("Plan--AddPlan--End--" + DateTime.Now.ToString());
            // Builds a comma-separated id list for the log line; for example, ids 11 and 12 give
            // "11, 12".
            for (int i = 0; i < planType.Length; i++)
            {
                if (!string.IsNullOrEmpty(resultStr)) resultStr += ", ";
                resultStr += planType[i].campaignId.ToString();
            }

            if (re.failures != null && re.failures.Length > 0)
            {

                // Each failure extends the joined text and also becomes an OperFailure with its
                // code and a message mapped from that code.
                foreach (var failure in re.failures)
                {
                    if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                    failuresStr += failure.message + "(" + failure.content + ")";

                    SEAPICommons.common.Entity.OperFailure opf = new SEAPICommons.common.Entity.OperFailure();
                    opf.FailureCode = failure.code;
                    opf.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    // The position reported by the service becomes an index into the caller's
                    // array; -1 leaves FailureObj unset.
                    int failurePosition = apiInfoService.GetFailurePosition(failure.position);
                    if (failurePosition > -1)
                    {
                        opf.FailureObj = plan[failurePosition];
                    }
                    result.FailureCollection.Add(opf);
                }
            }

            // On status 3, every input plan also gets a failure entry carrying the whole joined
            // failure text, on top of any per-failure entries added above.
            if (re.status == 3)
            {
                for (int i = 0; i < plan.Length; i++)
                {
                    SEAPICommons.common.Entity.OperFailure opf = new SEAPICommons.common.Entity.OperFailure();
                    opf.FailureMessage = failuresStr;
                    opf.FailureObj = plan[i];
                    result.FailureCollection.Add(opf);
                }

            }

            string message = "[Baidu.AddPlan] - result={" + resultStr + "}, status=" + re.status + ", desc=" + re.desc
                + ", quota=" + re.quota + ", rquota=" + re.rquota + ", failures=" + failuresStr;
            if (re.status == 0)
            {
                log.Debug(message);
            }
            else
            {
                log.Error(message);
            }

            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }

            // Cached from the returned records, under the same first-wins and positive-id rules as
            // the read methods.
            foreach (BaiduAPIV3.CampaignServiceV3.CampaignType campaignType in planType)
            {
                if (!_planMap.ContainsKey(campaignType.campaignName.ToLower().Trim()) && campaignType.campaignId > 0)
                {
                    _planMap.Add(campaignType.campaignName.ToLower().Trim(), campaignType.campaignId);
                }
            }


            SEAPICommons.common.SEPlan[] tmpPlan = transPlan(planType);


            // The raw status is cast straight to AGSTATUS, so the result code follows the service
            // status by numeric value.
            result.Code = (SEAPICommons.common.Entity.AGSTATUS)re.status;


            // Only the first campaign's id is reported in Ivalue, and only when nonzero.
            if (planType.Length > 0 && planType[0].campaignId != 0)
            {
                result.Ivalue = planType[0].campaignId;
            }

            // Message carries only the joined failure text, which is empty when the service
            // reported no failures.
            result.Rquota = re.rquota;
            result.Message = failuresStr;
            result.Obj = tmpPlan;



            return result;
        }

        /// <summary>
        /// DeletePlan
        /// </summary>
        /// <param name="plans"></param>
        /// <returns></returns>
        public OperResult DeletePlan(SEAPICommons.common.SEPlan[] plans)
        {
            log.Debug("Plan--DeletePlan--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            // Only the ids are sent; no other plan field takes part in deletion.
            long[] planIds = new long[plans.Length];
            for (int i = 0; i < plans.Length; i++)
            {
                planIds[i] = plans[i].PlanId;
            }
            BaiduAPIV3.CampaignServiceV3.CampaignService planService = GetService();

            // Both values are passed by ref. The id starts at -1, and whatever value the call
            // leaves there is logged and returned in Ivalue.
            int failedCampaignId = -1;
            bool ignoreNotExist = true;
            planService.deleteCampaign(planIds, ref failedCampaignId, ref ignoreNotExist);
            ResHeader re = planService.ResHeaderValue;
            log.Debug("Plan--DeletePlan--End--" + DateTime.Now.ToString());

            string failuresStr = "";

            if (re.failures != null && re.failures.Length > 0)
            {

                foreach (var failure in re.failures)
                {
                    if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                    failuresStr += failure.message + "(" + failure.content + ")";

                    SEAPICommons.common.Entity.OperFailure opf = new SEAPICommons.common.Entity.OperFailure();
                    opf.FailureCode = failure.code;
                    opf.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    // As in AddPlan, a valid position attaches the matching caller plan to the
                    // failure.
                    int failurePosition = apiInfoService.GetFailurePosition(failure.position);
                    if (failurePosition > -1)
                    {
                        opf.FailureObj = plans[failurePosition];
                    }

                    result.FailureCollection.Add(opf);
                }
            }

           


            string message = "[Baidu.DeletePlan] - result={" + failedCampaignId + "}, status=" + re.status + ", desc=" + re.desc
                + ", quota=" + re.quota + ", rquota=" + re.rquota + ", failures=" + failuresStr;
            if (re.status == 0)
            {
                log.Debug(message);
            }
            else
            {
                log.Error(message);
            }


            result.Rquota = re.rquota;

            // No status-3 fan-out is done here, so FailureCollection holds only per-failure
            // entries.
            result.Code = (SEAPICommons.common.Entity.AGSTATUS)re.status;


            result.Ivalue = failedCampaignId;

            result.Message = failuresStr;



            return result;
        }

        /// <summary>
        /// UpdatePlan
        /// </summary>
        /// <param name="plan"></param>
        /// <returns></returns>
        public OperResult UpdatePlan(SEPlan plan)
        {
            // Single-plan form of the batch update below.
            return this.UpdatePlan(new SEPlan[] { plan });

        }


        /// <summary>
        /// UpdatePlan
        /// </summary>
        /// <param name="plan"></param>
        /// <returns></returns>
        public OperResult UpdatePlan(SEPlan[] plan)
        {
            log.Debug("Plan--UpdatePlan--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            BaiduAPIV3.CampaignServiceV3.CampaignService planService = GetService();

            string failuresStr = "";

            BaiduAPIV3.CampaignServiceV3.CampaignType[] planType = new BaiduAPIV3.CampaignServiceV3.CampaignType[plan.Length];
            for (int i = 0; i < planType.Length; i++)
            {
                // Update records are built field by field rather than through buildPlanType, so
                // that only the fields the caller flagged are marked as specified.
                planType[i] = new BaiduAPIV3.CampaignServiceV3.CampaignType();
                // The id is always marked specified because it identifies the campaign to change,
                // whereas buildPlanType leaves it unspecified for creation.
                planType[i].campaignIdSpecified = true;
                planType[i].campaignId = plan[i].PlanId;
                // Without PlanNameSpecified, the name stays null in the request.
                if (plan[i].PlanNameSpecified)
                {
                    planType[i].campaignName = plan[i].PlanName;
                }

                // Pause is flagged only when PauseStatus equals WhetherType.TYPE_YES; any other
                // value leaves the pause field unflagged, even though its value is copied.
                planType[i].pauseSpecified = plan[i].PauseStatus == (int)WhetherType.TYPE_YES ? true : false;
                planType[i].pause = plan[i].Pause;
                planType[i].budgetSpecified = plan[i].BudgetSpecified;
                planType[i].budget = plan[i].Budget;
                // An empty array is sent as a single "$" element, while null passes through as
                // null, so the request can tell an empty list from an absent one. The same rule
                // applies to both negative-word lists below.
                if (plan[i].ExcludeIp != null && plan[i].ExcludeIp.Length == 0)
                {
                    planType[i].excludeIp = new string[] { "$" };
                }
                else
                    planType[i].excludeIp = plan[i].ExcludeIp;

                string[] negativeWords = plan[i].NegativeWords;
                string[] exactNegativeWords = plan[i].ExactNegativeWords;

                if (negativeWords != null && negativeWords.Length == 0)
                {
                    planType[i].negativeWords = new string[] { "$" };
                }
                else
                    planType[i].negativeWords = negativeWords;

                if (exactNegativeWords != null && exactNegativeWords.Length == 0)
                {
                    planType[i].exactNegativeWords = new string[] { "$" };
                }
                else
                    planType[i].exactNegativeWords = exactNegativeWords;

                // Region ids are parsed from strings and schedules are copied; each stays null
                // when its input is null.
                planType[i].regionTarget = buildRegionTarget(plan[i].RegionTarget);
                planType[i].schedule = buildScheduleTypes(plan[i].Schedule);

                // Price ratio and show probability are set and flagged only when the caller's
                // matching flag is true; otherwise they keep their defaults and stay unflagged.
                if (plan[i].PriceRatioSpecified)
                {
                    planType[i].priceRatio = plan[i].PriceRatio;
                    planType[i].priceRatioSpecified = true;
                }


                if (plan[i].ShowProbSpecified)
                {
                    planType[i].showProb = plan[i].ShowProb;
                    planType[i].showProbSpecified = true;
                }
            }
            // As with add, the ref array is replaced by the service response before the cache and
            // result use it.
            planService.updateCampaign(ref planType, 4, true);
            ResHeader re = planService.ResHeaderValue;
            log.Debug("Plan--UpdatePlan--End--" + DateTime.Now.ToString());

            if (re.failures != null && re.failures.Length > 0)
            {

                foreach (var failure in re.failures)
                {
                    if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                    failuresStr += failure.message + "(" + failure.content + ")";

                    SEAPICommons.common.Entity.OperFailure opf = new SEAPICommons.common.Entity.OperFailure();
                    opf.FailureCode = failure.code;
                    opf.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    int failurePosition = apiInfoService.GetFailurePosition(failure.position);
                    if (failurePosition > -1)
                    {
                        opf.FailureObj = plan[failurePosition];
                    }

                    result.FailureCollection.Add(opf);
                }
            }

            // Same status-3 handling as AddPlan: each input plan gets an entry with the joined
            // failure text.
            if (re.status == 3)
            {
                for (int i = 0; i < plan.Length; i++)
                {
                    SEAPICommons.common.Entity.OperFailure opf = new SEAPICommons.common.Entity.OperFailure();
                    opf.FailureMessage = failuresStr;
                    opf.FailureObj = plan[i];
                    result.FailureCollection.Add(opf);
                }

            }



            string message = "[Baidu.UpdatePlan] - result={ --- }, status=" + re.status + ", desc=" + re.desc
                + ", quota=" + re.quota + ", rquota=" + re.rquota + ", failures=" + failuresStr;
            if (re.status == 0)
            {
                log.Debug(message);
            }
            else
            {
                log.Error(message);
            }

            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }

            if (planType != null && planType.Length > 0)
            {
                foreach (BaiduAPIV3.CampaignServiceV3.CampaignType campaignType in planType)
                {
                    if (!_planMap.ContainsKey(campaignType.campaignName.ToLower().Trim()) && campaignType.campaignId > 0)
                    {
                        _planMap.Add(campaignType.campaignName.ToLower().Trim(), campaignType.campaignId);
                    }
                }
            }


            SEAPICommons.common.SEPlan[] tmpPlan = transPlan(planType);

            result.Obj = tmpPlan;
            result.Code = (SEAPICommons.common.Entity.AGSTATUS)re.status;
            result.Rquota = re.rquota;
            // Svalue is explicitly emptied, and unlike AddPlan no campaign id is put in Ivalue.
            result.Svalue = string.Empty;
            result.Message = failuresStr;

            return result;
        }

        /// <summary>
        /// GetPlanIdByName
        /// </summary>
        /// <param name="planname"></param>
        /// <returns></returns>
        public long GetPlanIdByName(string planname)
        {
            long res = 0;

            // The name is normalised the same way as the cache keys. When the cache is empty since
            // construction or ClearCache, all plans are loaded first. An unknown name returns 0.
            if (_planMap == null)
            {
                GetAllPlan();
            }

            if (_planMap.ContainsKey(planname.ToLower().Trim()))
            {
                _planMap.TryGetValue(planname.ToLower().Trim(), out res);
                return res;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// transPlan
        /// </summary>
        /// <param name="planType"></param>
        /// <returns></returns>
        private SEPlan[] transPlan(BaiduAPIV3.CampaignServiceV3.CampaignType[] planType)
        {
            // Null input gives null. Entries with id 0 or less are skipped, and if none remain the
            // result is null rather than empty. For example, ids {5, 0} give one plan, and {0}
            // gives null.
            if (planType == null) return null;

            List<SEPlan> list = new List<SEPlan>();

            for (int i = 0; i < planType.Length; i++)
            {
                if (planType[i].campaignId > 0)
                {
                    list.Add(buildSEPlan(planType[i]));
                }
            }

            if (list.Count > 0)
            {
                return list.ToArray();
            }

            
            return null;
        }

        /// <summary>
        /// buildSEPlan
        /// </summary>
        /// <param name="campaignType"></param>
        /// <returns></returns>
        private SEPlan buildSEPlan(BaiduAPIV3.CampaignServiceV3.CampaignType campaignType)
        {
            // A null record maps to null.
            if (campaignType == null) return null;
            SEPlan plan = new SEPlan();
            plan.PlanId = campaignType.campaignId;
            plan.PlanName = campaignType.campaignName;
            plan.Budget = campaignType.budget;
            // Region ids are turned back into strings, the reverse of the conversion used when
            // sending.
            plan.RegionTarget = buildRegionTarget(campaignType.regionTarget);
            plan.Pause = campaignType.pause;
            plan.Schedule = buildSchedules(campaignType.schedule);
            plan.OfflineTime = buildOfflineTimes(campaignType.budgetOfflineTime);
            // Status is translated through apiInfoService, the reverse direction of GetSEStatus in
            // buildPlanType.
            plan.Status = apiInfoService.GetAGStatus(campaignType.status);
            plan.NegativeWords = campaignType.negativeWords;
            plan.ExactNegativeWords = campaignType.exactNegativeWords;
            plan.ExcludeIp = campaignType.excludeIp;
            plan.ShowProb = campaignType.showProb;
            // priceRatio is narrowed to float for the SEPlan field.
            plan.PriceRatio = (float)campaignType.priceRatio;
            plan.Device = campaignType.device;
            
            return plan;
        }


        #region build object

        /// <summary>
        /// Builds create requests for AddPlan from a caller plan.
        /// </summary>
        private BaiduAPIV3.CampaignServiceV3.CampaignType buildPlanType(SEAPICommons.common.SEPlan seplan)
        {
            if (seplan == null) return null;

            BaiduAPIV3.CampaignServiceV3.CampaignType campaignType = new BaiduAPIV3.CampaignServiceV3.CampaignType();
            campaignType.campaignName = seplan.PlanName;

            campaignType.regionTarget = buildRegionTarget(seplan.RegionTarget);
            campaignType.budget = seplan.Budget;
            // Budget is flagged only when positive, so a budget of 0 is not sent as specified;
            // pause, price ratio and show probability are always flagged.
            campaignType.budgetSpecified = seplan.Budget > 0 ? true : false;
            campaignType.pause = seplan.Pause;
            campaignType.pauseSpecified = true;

            campaignType.campaignId = seplan.PlanId;

            // Under the XmlSerializer Specified-flag convention of the generated proxy types, a
            // false flag leaves the id out of the request; AddPlan then reads the ids from the
            // returned records.
            campaignType.campaignIdSpecified = false;

            campaignType.priceRatio = seplan.PriceRatio;
            campaignType.priceRatioSpecified = true;

            campaignType.device = seplan.Device;
            // Unlike UpdatePlan, empty exclude-ip and negative-word arrays are passed as they are,
            // with no "$" substitution.
            campaignType.excludeIp = seplan.ExcludeIp;
            campaignType.showProb = seplan.ShowProb;
            campaignType.showProbSpecified = true;
            campaignType.schedule = buildScheduleTypes(seplan.Schedule);
            campaignType.budgetOfflineTime = buildOfflineTimeTypes(seplan.OfflineTime);
            campaignType.status = apiInfoService.GetSEStatus(seplan.Status);
            campaignType.negativeWords = seplan.NegativeWords;
            campaignType.exactNegativeWords = seplan.ExactNegativeWords;
            
            return campaignType;
        }

        /// <summary>
        /// buildRegionTarget
        /// </summary>
        /// <param name="regionTarget"></param>
        /// <returns></returns>
        private int[] buildRegionTarget(string[] regionTarget)
        {
            if (regionTarget == null) return null;

            int intRes = 0;
            List<int> list = new List<int>();
            foreach (string reg in regionTarget)
            {
                // int.TryParse leaves 0 in intRes when parsing fails, and that 0 is still added,
                // so the output has the same length as the input. For example, {"10", "x"} gives
                // {10, 0}.
                int.TryParse(reg, out intRes);
                list.Add(intRes);
            }
            return list.ToArray();
        }

        /// <summary>
        /// buildRegionTarget
        /// </summary>
        /// <param name="regionTarget"></param>
        /// <returns></returns>
        private string[] buildRegionTarget(int[] regionTarget)
        {
            // Each id is written in its default ToString form; for example, {10, 0} gives {"10",
            // "0"}.
            if (regionTarget == null) return null;

            List<string> list = new List<string>();
            foreach (int reg in regionTarget)
            {
                list.Add(reg.ToString());
            }
            return list.ToArray();
        }

        /// <summary>
        /// buildScheduleTypes
        /// </summary>
        /// <param name="schedules"></param>
        /// <returns></returns>
        private BaiduAPIV3.CampaignServiceV3.ScheduleType[] buildScheduleTypes(SEAPICommons.common.Schedule[] schedules)
        {
            // Copies weekday, start hour and end hour unchanged. A null list stays null, and an
            // empty list gives an empty array.
            if (schedules == null) return null;

            List<BaiduAPIV3.CampaignServiceV3.ScheduleType> list = new List<BaiduAPIV3.CampaignServiceV3.ScheduleType>();
            foreach (SEAPICommons.common.Schedule sch in schedules)
            {
                BaiduAPIV3.CampaignServiceV3.ScheduleType scheduleType = new BaiduAPIV3.CampaignServiceV3.ScheduleType();
                scheduleType.weekDay = sch.WeekDay;
                scheduleType.startHour = sch.StartHour;
                scheduleType.endHour = sch.EndHour;
                list.Add(scheduleType);
            }
            return list.ToArray();
        }

        /// <summary>
        /// buildSchedule
        /// </summary>
        /// <param name="scheduleType"></param>
        /// <returns></returns>
        private SEAPICommons.common.Schedule[] buildSchedules(BaiduAPIV3.CampaignServiceV3.ScheduleType[] scheduleTypes)
        {
            // Reverse of buildScheduleTypes, copied field for field, with the same null and empty
            // handling.
            if (scheduleTypes == null) return null;

            List<SEAPICommons.common.Schedule> list = new List<SEAPICommons.common.Schedule>();

            foreach (BaiduAPIV3.CampaignServiceV3.ScheduleType scheduleType in scheduleTypes)
            {
                SEAPICommons.common.Schedule sch = new SEAPICommons.common.Schedule();
                sch.WeekDay = scheduleType.weekDay;
                sch.StartHour = scheduleType.startHour;
                sch.EndHour = scheduleType.endHour;
                list.Add(sch);
            }
            return list.ToArray();
        }

        /// <summary>
        /// buildOfflineTimes
        /// </summary>
        /// <param name="offlineTimeTypes"></param>
        /// <returns></returns>
        private SEAPICommons.common.OfflineTime[] buildOfflineTimes(BaiduAPIV3.CampaignServiceV3.OfflineTimeType[] offlineTimeTypes)
        {
            // Copies flag and time for each entry; null stays null.
            if (offlineTimeTypes == null) return null;

            List<SEAPICommons.common.OfflineTime> list = new List<SEAPICommons.common.OfflineTime>();

            foreach (BaiduAPIV3.CampaignServiceV3.OfflineTimeType offlineTimeType in offlineTimeTypes)
            {
                SEAPICommons.common.OfflineTime ofl = new SEAPICommons.common.OfflineTime();
                ofl.Flag = offlineTimeType.flag;
                ofl.Time = offlineTimeType.time;
                list.Add(ofl);
            }
            return list.ToArray();
        }

        /// <summary>
        /// buildOfflineTimeTypes
        /// </summary>
        /// <param name="offlineTimes"></param>
        /// <returns></returns>
        private BaiduAPIV3.CampaignServiceV3.OfflineTimeType[] buildOfflineTimeTypes(SEAPICommons.common.OfflineTime[] offlineTimes)
        {
            // Reverse of buildOfflineTimes, used by buildPlanType when creating campaigns.
            if (offlineTimes == null) return null;

            List<BaiduAPIV3.CampaignServiceV3.OfflineTimeType> list = new List<BaiduAPIV3.CampaignServiceV3.OfflineTimeType>();

            foreach (SEAPICommons.common.OfflineTime offlineTime in offlineTimes)
            {
                BaiduAPIV3.CampaignServiceV3.OfflineTimeType ofl = new BaiduAPIV3.CampaignServiceV3.OfflineTimeType();
                ofl.flag = offlineTime.Flag;
                ofl.time = offlineTime.Time;
                list.Add(ofl);
            }
            return list.ToArray();
        }

        #endregion
    }
}

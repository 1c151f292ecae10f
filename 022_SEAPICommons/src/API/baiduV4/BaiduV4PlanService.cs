/*
 * Wraps a remote campaign web service behind IPlanService, with operations to read, add, update
 * and delete campaigns ("plans"). Each public operation builds a JSON request body by string
 * concatenation and posts it through getResponseObj. The returned CampaignTypeV4 records are
 * mapped to SEPlan objects by transPlan and buildSEPlan. Failures in the response header are
 * gathered into an OperResult. A lower-cased, trimmed name-to-id map in _planMap is filled by the
 * non-V2 read, add and update calls and read by GetPlanIdByName, so that lookup finds only names
 * an earlier call has cached.
 */
using System;
using System.Collections.Generic;
using BaiduAPIV3.CampaignServiceV3;
using SEAPICommons.API.baiduV3;
using SEAPICommons;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV4;


namespace SEAPICommons.API.baiduV4
{
    /// <summary>
    /// Keeps one auth header, one name cache and one API-info helper per instance, so instances for
    /// different accounts must not share a PlanMap.
    /// </summary>
    public class BaiduV4PlanService : BaseService, IPlanService
    {
        /// <summary>
        /// Passed to every BaiduHTTPBase created in getResponseObj; several methods declare a local
        /// ResHeader with the same name, which hides this field inside those methods.
        /// </summary>
        private SEAuthHeader header = null;
        /// <summary>
        /// Keys are campaign names lower-cased and trimmed; values are campaign ids. An entry is
        /// added only when its key is absent and the id is positive, so the first id seen for a
        /// name wins and is never overwritten until ClearCache. Null means nothing is cached yet,
        /// and every writer recreates it on demand.
        /// </summary>
        private Dictionary<string, long> _planMap = null;
        /// <summary>
        /// Translates error codes into messages, response failure positions into input indexes, and
        /// raw status values into AGSTATUS.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        /// <summary>
        /// Used here only to turn id and field arrays into JSON text; the posting instance is
        /// created per request inside getResponseObj with the header and body.
        /// </summary>
        private BaiduHTTPBase httpBase = new BaiduHTTPBase();

        public BaiduV4PlanService(SEAuthHeader seheader)
        {
            header = seheader;
            apiInfoService = new BaiduV3APIInfoService();
        }

        /// <summary>
        /// The setter stores the caller's dictionary itself, so later cache writes by this service
        /// also appear in the caller's map.
        /// </summary>
        public Dictionary<string, long> PlanMap
        {
            get { return _planMap; }
            set { _planMap = value; }
        }

        /// <summary>
        /// Drops the whole cache; the next GetPlanById, GetAllPlan, AddPlan or UpdatePlan call
        /// starts a fresh map, and GetPlanIdByName returns 0 until then.
        /// </summary>
        public void ClearCache()
        {
            _planMap = null;
        }

        /// <summary>
        /// Fetches campaigns by id, caches their names and returns them as SEPlan objects, or null
        /// when the response holds no campaign with a positive id.
        /// </summary>
        public SEPlan[] GetPlanById(long[] id)
        {
            log.Debug("Plan--GetPlanById--Start--" + DateTime.Now.ToString());
            string url = host_baidu + "/CampaignService/getCampaign";

            // Only the fields named here are requested, so buildSEPlan sees the others at their
            // default values unless the service sends them anyway.
            string[] campaignFields = new string[] { "campaignName",
                    "budget", "regionTarget", "negativeWords",
                    "exactNegativeWords", "schedule", "budgetOfflineTime",
                    "showProb", "pause", "status", "isDynamicCreative",
                    "campaignType", "device", "priceRatio", "adType",
                    "marketingTargetId", "bidPrefer" };

            string campids = httpBase.ObjectToJson(id);
            string v4campaignFields = httpBase.ObjectToJson(campaignFields);

            // An empty id array serializes to "[]" and is sent as null instead; GetAllPlan passes
            // an empty array and relies on this.
            if (campids == "[]")
            {
                campids = "null";
            }

            // A bare property list without outer braces, handed as is to getResponseObj. With no
            // ids it begins "campaignIds":null, followed by the field array and "mobileExtend":1.
            string body = "\"campaignIds\":" + campids + ",\"campaignFields\":" + v4campaignFields + ",\"mobileExtend\":1";

            BaiduV4JsonPlan v4Plan = getResponseObj(url, body);

            log.Debug("Plan--GetPlanById--End--" + DateTime.Now.ToString());
            ResHeader header = v4Plan.Header;
            CampaignTypeV4[] planType = v4Plan.Body.data;
            String rmClientString = "[Baidu.GetPlanById] - status=" + header.status + ", desc="
                + header.desc + ", quota=" + header.quota + ", rquota="
                + header.rquota;
            // A non-zero status is only logged at error level; no exception is raised and the
            // returned data is still converted.
            if (header.status == 0)
            {
                log.Debug(rmClientString);
            }
            else
            {
                log.Error(rmClientString);
            }

            // The response is cached before conversion, so even records that transPlan later drops
            // are considered, though the id check below skips the same non-positive ids.
            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }

            if (planType != null)
            {
                foreach (CampaignTypeV4 plantypeitem in planType)
                {
                    if (!_planMap.ContainsKey(plantypeitem.campaignName.ToLower().Trim()) && plantypeitem.campaignId > 0)
                    {
                        _planMap.Add(plantypeitem.campaignName.ToLower().Trim(), plantypeitem.campaignId);
                    }
                }
            }

            return transPlan(planType);
        }

        /// <summary>
        /// Reads every campaign through GetPlanById with an empty id list, then caches the
        /// converted plans by name.
        /// </summary>
        public SEPlan[] GetAllPlan()
        {
            log.Debug("baiduV4--Plan--GetAllPlan--start--" + DateTime.Now.ToString());
            SEPlan[] plan = GetPlanById(new long[0]);
            log.Debug("baiduV4--Plan--GetAllPlan--end--" + DateTime.Now.ToString());

            // GetPlanById has already cached these names; the ContainsKey check keeps this second
            // pass from adding duplicate keys, which Dictionary.Add would reject with an
            // exception.
            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }

            if (plan != null)
            {
                foreach (SEPlan plantypeitem in plan)
                {
                    if (!_planMap.ContainsKey(plantypeitem.PlanName.ToLower().Trim()) && plantypeitem.PlanId > 0)
                    {
                        _planMap.Add(plantypeitem.PlanName.ToLower().Trim(), plantypeitem.PlanId);
                    }
                }
            }

            return plan;
        }

        /// <summary>
        /// Wraps one plan in a one-element array so both overloads share the request and failure
        /// handling.
        /// </summary>
        public OperResult AddPlan(SEPlan plan)
        {
            return AddPlan(new SEPlan[] { plan });
        }

        /// <summary>
        /// Creates campaigns in one request. The result carries per-item failures, the status as
        /// Code, the first new id in Ivalue, the converted plans in Obj, the remaining quota and
        /// the joined failure text.
        /// </summary>
        public OperResult AddPlan(SEPlan[] plan)
        {
            log.Debug("Plan--AddPlan--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            // Comma-joined ids of the returned campaigns, used only in the log line; ids 101 and
            // 102 give "101, 102".
            string planresult = "";
            string failures = "";
            try
            {
                string url = host_baidu + "/CampaignService/addCampaign";

                // The add form of each campaign object omits campaignId; an empty or null plan
                // array yields null and the body then ends right after the colon.
                string campaignTypeParams = buildPlansParams(plan, true);
                string body = "\"campaignTypes\":" + campaignTypeParams;
                BaiduV4JsonPlan v4Plan = getResponseObj(url, body);

                log.Debug("Plan--AddPlan--End--" + DateTime.Now.ToString());
                ResHeader header = v4Plan.Header;
                CampaignTypeV4[] planType = v4Plan.Body.data;

                for (int i = 0; planType != null && i < planType.Length; i++)
                {
                    if (!string.IsNullOrEmpty(planresult)) planresult = planresult + ", ";
                    planresult = planresult + planType[i].campaignId;
                }
                // Each failure adds "message(content)" to a "|"-joined string, e.g. two failures
                // give "a(x)|b(y)", and also becomes an OperFailure with a looked-up message.
                if (header.failures != null && header.failures.Length > 0)
                {
                    foreach (Failure failureitem in header.failures)
                    {
                        if (!string.IsNullOrEmpty(failures)) failures = failures + "|";
                        failures = failures + failureitem.message + "(" + failureitem.content + ")";

                        OperFailure failure = new OperFailure();
                        failure.FailureCode = failureitem.code;
                        string failtiureMessage = apiInfoService.GetErrorMessge(failureitem.code.ToString());
                        // When the looked-up text contains this literal marker, the server's own
                        // message is appended so the entry still says what went wrong.
                        if (failtiureMessage != null && failtiureMessage.Contains("未知错误")) { failtiureMessage = failtiureMessage + " " + failureitem.message; }
                        failure.FailureMessage = failtiureMessage;
                        // A result of -1 means no input item can be matched; any other value is
                        // used directly as an index into plan, so it must fall inside the array.
                        int pos = apiInfoService.GetFailurePosition(failureitem.position);
                        if (pos > -1)
                        {
                            failure.FailureObj = plan[pos];
                        }

                        result.FailureCollection.Add(failure);
                    }
                }

                // For status 3, every input plan also gets an OperFailure carrying the whole
                // joined failure text, so FailureCollection can hold both per-item and per-plan
                // entries.
                if (header.status == 3)
                {
                    for (int i = 0; i < plan.Length; i++)
                    {
                        OperFailure failure = new OperFailure();
                        failure.FailureMessage = failures;
                        failure.FailureObj = plan[i];
                        result.FailureCollection.Add(failure);
                    }
                }

                string infoClientString = "[Baidu.AddPlan] - result={"
                    + planresult + "}, status=" + header.status + ", desc="
                    + header.desc + ", quota=" + header.quota + ", rquota="
                    + header.rquota + ", failures=" + failures;
                if (header.status == 0)
                {
                    log.Debug(infoClientString);
                }
                else
                {
                    log.Error(infoClientString);
                }

                // New campaigns are cached as soon as they are created, so GetPlanIdByName can
                // find them without another read.
                if (_planMap == null)
                {
                    _planMap = new Dictionary<string, long>();
                }

                if (planType != null)
                {
                    foreach (CampaignTypeV4 v4planitem in planType)
                    {
                        if (!_planMap.ContainsKey(v4planitem.campaignName.ToLower().Trim()) && v4planitem.campaignId>0)
                        {
                            _planMap.Add(v4planitem.campaignName.ToLower().Trim(), v4planitem.campaignId);
                        }
                    }

                    // Code, Obj and Ivalue are set only when the response has data; otherwise they
                    // keep the defaults of a new OperResult.
                    SEPlan[] planitem = transPlan(planType);
                    result.Code = (AGSTATUS)header.status;
                    // Ivalue takes only the first returned id, so callers adding several plans
                    // must read all ids from Obj.
                    if (planType != null && planType.Length > 0 && planType[0].campaignId != 0)
                    {
                        result.Ivalue = planType[0].campaignId;
                    }
                    result.Obj = planitem;
                }

                result.Rquota = header.rquota;
                result.Message = failures;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                // The exception is logged and passed on; no partial result is returned.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Deletes campaigns by the PlanId of each given plan and reports the outcome in an
        /// OperResult whose Ivalue is 1 when the response carries no data and 0 otherwise.
        /// </summary>
        public OperResult DeletePlan(SEPlan[] plan)
        {
            log.Debug("Plan--DeletePlan--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            // A null plan array throws here, before any request is sent.
            long[] planidlist = new long[plan.Length];
            for (int i = 0; i < plan.Length; i++)
            {
                planidlist[i] = plan[i].PlanId;
            }

            string url = host_baidu + "/CampaignService/deleteCampaign";
            string campids = httpBase.ObjectToJson(planidlist);

            string body = "\"campaignIds\":" + campids;

            // There is no try block here; getResponseObj logs and rethrows any request or parse
            // error, which reaches the caller unchanged.
            BaiduV4JsonPlan v4Plan = getResponseObj(url, body);

            ResHeader header = v4Plan.Header;
            CampaignType[] planType = v4Plan.Body.data;

            log.Debug("Plan--DeletePlan--End--" + DateTime.Now.ToString());
            int intresult = -1;
            // The outcome flag depends only on whether data came back: a null or empty data array
            // gives 1, any returned record gives 0.
            if (planType == null || planType.Length==0)
            {
                intresult = 1;
            }
            else
            {
                intresult = 0;
            }
            string failures = "";
            // Failure entries are built as in AddPlan, but unlike AddPlan and UpdatePlan no extra
            // per-plan entries are added for status 3.
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure failureitem in header.failures)
                {
                    if (!string.IsNullOrEmpty(failures)) failures = failures + "|";
                    failures = failures + failureitem.message + "(" + failureitem.content + ")";

                    OperFailure failure = new OperFailure();
                    failure.FailureCode = failureitem.code;
                    string failtiureMessage = apiInfoService.GetErrorMessge(failureitem.code.ToString());
                    if (failtiureMessage != null && failtiureMessage.Contains("未知错误")) { failtiureMessage = failtiureMessage + " " + failureitem.message; }
                    failure.FailureMessage = failtiureMessage;
                    int pos = apiInfoService.GetFailurePosition(failureitem.position);
                    if (pos > -1)
                    {
                        failure.FailureObj = plan[pos];
                    }

                    result.FailureCollection.Add(failure);
                }
            }

            String rmClientString = "[Baidu.DeletePlan] - result={" + intresult
                    + "}, status=" + header.status + ", desc=" + header.desc
                    + ", quota=" + header.quota + ", rquota=" + header.rquota
                    + ", failures=" + failures;
            if (header.status == 0)
            {
                log.Debug(rmClientString);
            }
            else
            {
                log.Error(rmClientString);
            }
            // The cache is not touched, so names of deleted campaigns stay in _planMap until
            // ClearCache.
            result.Rquota = header.rquota;
            result.Code = (AGSTATUS)header.status;
            result.Ivalue = intresult;
            result.Message = failures;

            return result;
        }

        /// <summary>
        /// Wraps one plan in a one-element array so both overloads share the request and failure
        /// handling.
        /// </summary>
        public OperResult UpdatePlan(SEPlan plan)
        {
            return UpdatePlan(new SEPlan[] { plan });
        }

        /// <summary>
        /// Updates campaigns in one request, sending only the fields each plan marks as specified.
        /// The result carries the failures, the converted returned plans in Obj, the status as Code
        /// and the remaining quota.
        /// </summary>
        public OperResult UpdatePlan(SEPlan[] plan)
        {
            log.Debug("Plan--UpdatePlan--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            string failures = "";
            // This array only holds a placeholder; it is replaced by the response data below, and
            // a null plan array throws here.
            CampaignTypeV4[] v4plantype = new CampaignTypeV4[plan.Length];

            string url = host_baidu + "/CampaignService/updateCampaign";

            // The update form starts each object with campaignId, which the service uses to pick
            // the campaign to change.
            string campaignTypeParams = buildPlansParams(plan, false); ;
            string body = "\"campaignTypes\":" + campaignTypeParams;

            BaiduV4JsonPlan v4Plan = getResponseObj(url, body);

            ResHeader header = v4Plan.Header;
            v4plantype = v4Plan.Body.data;

            log.Debug("Plan--UpdatePlan--End--" + DateTime.Now.ToString());
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure failureitem in header.failures)
                {
                    if (!string.IsNullOrEmpty(failures)) failures = failures + "|";
                    failures = failures + failureitem.message + "(" + failureitem.content + ")";

                    OperFailure failure = new OperFailure();
                    failure.FailureCode = failureitem.code;
                    string failtiureMessage = apiInfoService.GetErrorMessge(failureitem.code.ToString());
                    if (failtiureMessage != null && failtiureMessage.Contains("未知错误")) { failtiureMessage = failtiureMessage + " " + failureitem.message; }
                    failure.FailureMessage = failtiureMessage;
                    // Unlike AddPlan, the matched input index is also stored in FailurePosition,
                    // so callers can map the failure back without comparing objects.
                    int pos = apiInfoService.GetFailurePosition(failureitem.position);
                    if (pos > -1)
                    {
                        failure.FailureObj = plan[pos];
                        failure.FailurePosition = pos;
                    }

                    result.FailureCollection.Add(failure);
                }
            }

            if (header.status == 3)
            {
                for (int i = 0; i < plan.Length; i++)
                {
                    OperFailure failure = new OperFailure();
                    failure.FailureMessage = failures;
                    failure.FailureObj = plan[i];
                    result.FailureCollection.Add(failure);
                }
            }

            String rmClientString = "[Baidu.UpdatePlan] - result={ --- }, status=" + header.status
                    + ", desc=" + header.desc + ", quota=" + header.quota
                    + ", rquota=" + header.rquota + ", failures=" + failures;
            if (header.status == 0)
            {
                log.Debug(rmClientString);
            }
            else
            {
                log.Error(rmClientString);
            }

            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }
            if (v4plantype != null && v4plantype.Length > 0)
            {
                foreach (CampaignTypeV4 v4planitem in v4plantype)
                {
                    // Returned records with a null or empty name are skipped here, which avoids
                    // lower-casing a null name.
                    if (!string.IsNullOrEmpty(v4planitem.campaignName) && !_planMap.ContainsKey(v4planitem.campaignName.ToLower().Trim()) && v4planitem.campaignId > 0)
                    {
                        _planMap.Add(v4planitem.campaignName.ToLower().Trim(), v4planitem.campaignId);
                    }
                }
            }

            // Null when no returned record has a positive id, so Obj can be null even on success.
            SEPlan[] planType = transPlan(v4plantype);

            result.Obj = planType;
            result.Code = (AGSTATUS)header.status;
            result.Rquota = header.rquota;
            result.Svalue = string.Empty;
            result.Message=failures;

            return result;
        }

        /// <summary>
        /// Looks a campaign id up by name in the local cache only; it never calls the service, so
        /// it returns 0 for any name not cached by an earlier call.
        /// </summary>
        public long GetPlanIdByName(string planname)
        {
            long id = 0;
            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }

            // The name is matched case- and space-insensitively, e.g. "  MyPlan " and "myplan"
            // find the same entry; a null name throws.
            if (_planMap.ContainsKey(planname.ToLower().Trim()))
            {
                _planMap.TryGetValue(planname.ToLower().Trim(), out id);
                return id;
            }
            else
            {
                return 0;
            }
        }


        #region private methods
        /// <summary>
        /// Converts service records to SEPlan, dropping every record whose id is zero or negative.
        /// </summary>
        private SEPlan[] transPlan(CampaignTypeV4[] planType)
        {
            if (planType == null) return null;
            List<SEPlan> planList = new List<SEPlan>();
            for (int i = 0; i < planType.Length; i++)
            {
                if (planType[i].campaignId > 0)
                {
                    planList.Add(buildSEPlan(planType[i]));
                }
            }

            // Returns null rather than an empty array when nothing is left, so every caller must
            // handle null.
            if (planList.Count > 0)
            {
                return planList.ToArray();
            }
            return null;
        }

        private SEPlan buildSEPlan(CampaignTypeV4 campaignType)
        {
            // A null record yields null, and the caller adds that null to its list unchanged.
            if (campaignType == null) return null;
            SEPlan plan = new SEPlan();

            plan.PlanId = campaignType.campaignId;
            plan.PlanName = campaignType.campaignName;
            plan.Budget = campaignType.budget;
            plan.RegionTarget = buildRegionTarget(campaignType.regionTarget);
            plan.Pause = campaignType.pause;
            plan.Schedule = buildSchedules(campaignType.schedule);
            plan.OfflineTime = buildOfflineTimes(campaignType.budgetOfflineTime);
            // The raw service status is mapped to the shared AGSTATUS enumeration by the API-info
            // helper.
            plan.Status = apiInfoService.GetAGStatus(campaignType.status);
            plan.NegativeWords = campaignType.negativeWords;
            plan.ExactNegativeWords = campaignType.exactNegativeWords;
            plan.ExcludeIp = campaignType.excludeIp;
            plan.ShowProb = campaignType.showProb;
            plan.PriceRatio = (float)campaignType.priceRatio;
            plan.Device = campaignType.device;
            plan.BidPrefer = campaignType.bidPrefer;
            plan.PcPriceRatio = campaignType.pcPriceRatio;
            plan.AdType = campaignType.adType;
            plan.MarketingTargetId = campaignType.marketingTargetId;

            // Serializes the whole offline-time array to JSON text, which JavaScriptSerializer
            // writes with any DateTime as \/Date(milliseconds)\/; a null array becomes "null".
            String serializedDate = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(campaignType.budgetOfflineTime);
            // Each \/Date(n)\/ is replaced by n milliseconds after 1970-01-01, converted to local
            // time and formatted in the current culture. Negative values contain a minus sign, do
            // not match \d+, and are left as they are.
            serializedDate = System.Text.RegularExpressions.Regex.Replace(serializedDate, @"\\/Date\((\d+)\)\\/", match =>
            {
                DateTime dt = new DateTime(1970, 1, 1);
                dt = dt.AddMilliseconds(long.Parse(match.Groups[1].Value));
                // The base date has unspecified kind, which ToLocalTime treats as UTC, so
                // \/Date(0)\/ becomes midnight UTC of that day shown in the machine's zone.
                dt = dt.ToLocalTime();
                return dt.ToString();
            });

            plan.BudgetOfflineTime = serializedDate;

            return plan;
        }

        /// <summary>
        /// Turns numeric region codes into their decimal text; null input returns null, and the
        /// order is kept.
        /// </summary>
        private string[] buildRegionTarget(int[] regionTarget)
        {
            if (regionTarget == null) return null;
            List<string> region = new List<string>();
            foreach (int regiontargetitem in regionTarget)
            {
                region.Add(regiontargetitem.ToString());
            }

            return region.ToArray();
        }

        /// <summary>
        /// Parses region codes back to integers; any entry that fails to parse becomes 0, because
        /// TryParse sets its output to 0 on failure, so "abc" and "0" give the same value.
        /// </summary>
        private int[] buildRegionTarget(string[] regionTarget)
        {
            if (regionTarget == null) return null;
            int value = 0;
            List<int> region = new List<int>();
            foreach (string regiontargetitem in regionTarget)
            {
                int.TryParse(regiontargetitem, out value);
                region.Add(value);
            }

            return region.ToArray();
        }

        /// <summary>
        /// Copies weekday and hour range one by one from service records to SEPlan schedules; null
        /// input returns null and order is kept.
        /// </summary>
        private Schedule[] buildSchedules(ScheduleType[] scheduleTypes)
        {
            if (scheduleTypes == null) return null;
            List<Schedule> schedules = new List<Schedule>();
            foreach (ScheduleType scheduletype in scheduleTypes)
            {
                Schedule schedulevalue = new Schedule();
                schedulevalue.WeekDay = scheduletype.weekDay;
                schedulevalue.StartHour = scheduletype.startHour;
                schedulevalue.EndHour = scheduletype.endHour;
                schedules.Add(schedulevalue);
            }

            return schedules.ToArray();
        }

        /// <summary>
        /// Copies SEPlan schedules to service records field by field; null input returns null and
        /// order is kept.
        /// </summary>
        private ScheduleType[] buildScheduleTypes(Schedule[] schedules)
        {
            if (schedules == null) return null;
            List<ScheduleType> scheduleTypes = new List<ScheduleType>();
            foreach (Schedule scheduleitem in schedules)
            {
                ScheduleType schedulevalue = new ScheduleType();
                schedulevalue.weekDay = scheduleitem.WeekDay;
                schedulevalue.startHour = scheduleitem.StartHour;
                schedulevalue.endHour = scheduleitem.EndHour;
                scheduleTypes.Add(schedulevalue);
            }

            return scheduleTypes.ToArray();
        }

        /// <summary>
        /// Copies the flag and time of each offline-time record to an OfflineTime; null input
        /// returns null.
        /// </summary>
        private OfflineTime[] buildOfflineTimes(OfflineTimeType[] offlineTimeTypes)
        {
            if (offlineTimeTypes == null) return null;
            List<OfflineTime> offlineTimes = new List<OfflineTime>();
            foreach (OfflineTimeType offlinetimetype in offlineTimeTypes)
            {
                OfflineTime offlinetimevalue = new OfflineTime();
                offlinetimevalue.Flag = offlinetimetype.flag;
                offlinetimevalue.Time = offlinetimetype.time;
                offlineTimes.Add(offlinetimevalue);
            }

            return offlineTimes.ToArray();
        }

        /// <summary>
        /// Copies each OfflineTime back to a service offline-time record; null input returns null.
        /// </summary>
        private OfflineTimeType[] buildOfflineTimeTypes(OfflineTime[] offlineTimes)
        {
            if (offlineTimes == null) return null;
            List<OfflineTimeType> offlineTimeTypes = new List<OfflineTimeType>();
            foreach (OfflineTime offlineTimeitem in offlineTimes)
            {
                OfflineTimeType offlinetimevalue = new OfflineTimeType();
                offlinetimevalue.flag = offlineTimeitem.Flag;
                offlinetimevalue.time = offlineTimeitem.Time;
                offlineTimeTypes.Add(offlinetimevalue);
            }

            return offlineTimeTypes.ToArray();
        }


        /// <summary>
        /// Posts the body with the auth header and returns the parsed response. The header is first
        /// read on its own with Newtonsoft so its status can be checked before the full
        /// JavaScriptSerializer pass. A response without a header property throws and takes the
        /// catch path.
        /// </summary>
        private BaiduV4JsonPlan getResponseObj(string url, string body)
        {
            BaiduV4JsonPlan responseData = null;
            String responseJsonData = null;
            try
            {
                // A new instance per call carries this request's body, so the field instance is
                // not shared between requests for posting.
                BaiduHTTPBase httpBase = new BaiduHTTPBase(header, body);
                responseJsonData = httpBase.Post(url);


                // Every caller logs under this same label, whichever operation made the request.
                log.Debug("BaiduV4--GetPlanById--" + responseJsonData);


                System.Web.Script.Serialization.JavaScriptSerializer jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Raised to the largest value so a long campaign list is not rejected by the
                // serializer's default length limit.
                jsonSerializer.MaxJsonLength = Int32.MaxValue;

                Newtonsoft.Json.Linq.JObject jo = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(responseJsonData);
                ResHeader headers = jsonSerializer.Deserialize<ResHeader>(jo["header"].ToString());

                // Both branches deserialize the same text; for status 3 the separately parsed
                // header then replaces the one inside the full object.
                if (headers.status != 3)
                {
                    responseData = jsonSerializer.Deserialize<BaiduV4JsonPlan>(responseJsonData);
                }
                else
                {
                    responseData = jsonSerializer.Deserialize<BaiduV4JsonPlan>(responseJsonData);
                    responseData.Header = headers;
                }

                // Any non-zero status logs the raw response text here, in addition to the
                // summaries each caller logs.
                if (headers.status != 0) log.Error(responseJsonData);
            }
            catch (Exception ex)
            {
                // The raw text is null when the POST itself failed; the exception is logged and
                // rethrown, so callers never get a null response from a failed parse.
                log.Error(responseJsonData);
                log.Error(ex.Message, ex);
                throw ex;
            }

            return responseData;
        }

        /// <summary>
        /// Copies code, content, message and position of each JSON failure into a Failure; returns
        /// null for null or empty input rather than an empty array.
        /// </summary>
        private Failure[] Convert(JsonFailure[] jsonFailure)
        {
            if (jsonFailure != null && jsonFailure.Length > 0)
            {
                List<Failure> failure = new List<Failure>();
                foreach (JsonFailure failureitem in jsonFailure)
                {
                    Failure failureValue = new Failure();
                    failureValue.code = failureitem.code;
                    failureValue.content = failureitem.content;
                    failureValue.message = failureitem.message;
                    failureValue.position = failureitem.position;
                    failure.Add(failureValue);
                }

                return failure.ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Joins the JSON objects of all non-null plans into one array, e.g. two plans give
        /// "[{...},{...}]". Null or empty input returns null, and if every plan is null the result
        /// is an empty string without brackets.
        /// </summary>
        private string buildPlansParams(SEPlan[] plans, bool add)
        {
            if (plans == null || plans.Length == 0) return null;
            
            string value = string.Empty;
            string planParams = string.Empty;
            foreach (SEPlan planitem in plans)
            {
                value = buildPlanParams(planitem, add);
                if (value != null)
                {
                    planParams = planParams + value + ",";
                }
            }

            planParams = planParams.TrimEnd(',');

            if (!string.IsNullOrEmpty(planParams))
            {
                planParams = "[" + planParams + "]";
            }

            return planParams;
        }

        /// <summary>
        /// Builds one campaign JSON object by hand. For updates it starts with campaignId; for adds
        /// it starts with campaignName. Every later field is written with a leading comma, so the
        /// object needs one of these first fields in place to stay valid JSON.
        /// </summary>
        private string buildPlanParams(SEPlan plan, bool add)
        {
            if (plan == null) return null;

            string paramsvalue = "{";

            if (!add)
            {
                paramsvalue = paramsvalue + "\"campaignId\":" + plan.PlanId;
            }

            if (plan.PlanNameSpecified)
            {
                if (!add)
                {
                    paramsvalue = paramsvalue + ",";
                }
                // JsonConvert.ToString quotes the name and escapes its special characters, so
                // names with quotes or backslashes stay valid.
                paramsvalue = paramsvalue + "\"campaignName\":"
                        + Newtonsoft.Json.JsonConvert.ToString(plan.PlanName);
            }

            if (plan.BudgetSpecified)
            {
                // A zero or negative budget is sent as null for adds and as 0 for updates; a
                // positive one is written with two decimals, e.g. 150 as "150.00".
                if (plan.Budget <= 0)
                {
                    if (add) paramsvalue = paramsvalue + ",\"budget\":null"; else paramsvalue = paramsvalue + ",\"budget\":0";
                }
                else paramsvalue = paramsvalue + ",\"budget\":" + plan.Budget.ToString("F2");
            }

            // Pause is sent only when PauseStatus equals WhetherType.TYPE_YES; the bool text is
            // lower-cased, so true is written as "true".
            if (plan.PauseStatus == (int)WhetherType.TYPE_YES)
            {
                paramsvalue = paramsvalue + ",\"pause\":" + plan.Pause.ToString().ToLower();
            }

            if (plan.DeviceSpecified)
            {
                // The device value is sent under the key equipmentType, although the read request
                // asks for and maps a field named device.
                paramsvalue = paramsvalue + ",\"equipmentType\":" + plan.Device;
            }

            if (plan.ScheduleSpecified)
            {
                string scheduleString = "[{0}]";
                string scheduleInfoString = null;
                if (plan.Schedule != null && plan.Schedule.Length > 0)
                {
                    // A single entry with WeekDay 0 is sent as an empty schedule array. A null or
                    // empty schedule sends nothing, even when ScheduleSpecified is set.
                    if (plan.Schedule.Length == 1 && plan.Schedule[0].WeekDay == 0)
                    {
                        paramsvalue = paramsvalue + ",\"schedule\":[]";
                    }
                    else
                    {
                        foreach (Schedule scheduleitem in plan.Schedule)
                        {
                            if (scheduleInfoString == null)
                            {
                                // Each entry becomes an object such as
                                // {"startHour":8,"endHour":18,"weekDay":1}; later entries are
                                // appended after a comma and the list is wrapped in brackets.
                                scheduleInfoString = "{"+String.Format("\"startHour\":{0},\"endHour\":{1},\"weekDay\":{2}",
                                        scheduleitem.StartHour, scheduleitem.EndHour, scheduleitem.WeekDay) + "}";
                            }
                            else
                            {
                                scheduleInfoString = scheduleInfoString+",{" + String.Format("\"startHour\":{0},\"endHour\":{1},\"weekDay\":{2}",
                                        scheduleitem.StartHour, scheduleitem.EndHour, scheduleitem.WeekDay)+"}";
                            }
                        }
                        paramsvalue = paramsvalue + ",\"schedule\":" +String.Format(scheduleString, scheduleInfoString);
                    }                    
                }
            }

            // Sent when flagged or when the array is non-null; a null or empty array with the flag
            // set is sent as an empty list. Embedded double quotes are backslash-escaped.
            if (plan.ExactNegativeWordsSpecified || plan.ExactNegativeWords != null)
            {
                if (plan.ExactNegativeWords != null && plan.ExactNegativeWords.Length > 0)
                {
                    String itemString = null;
                    foreach (String item in plan.ExactNegativeWords)
                    {
                        if (itemString == null)
                            itemString = "\"" + item.Replace("\"", "\\\"") + "\"";
                        else
                            itemString = itemString + ",\"" + item.Replace("\"", "\\\"") + "\"";
                    }

                    paramsvalue = paramsvalue + ",\"exactNegativeWords\":[" + itemString + "]";
                }
                else
                {
                    paramsvalue = paramsvalue + ",\"exactNegativeWords\":[]";
                }
            }

            // Same rule as for exact negative words: sent when flagged or non-null, an empty list
            // when flagged but empty, with double quotes escaped.
            if (plan.NegativeWordsSpecified || plan.NegativeWords != null)
            {
                if (plan.NegativeWords != null && plan.NegativeWords.Length > 0)
                {
                    String itemString = null;
                    foreach (String item in plan.NegativeWords)
                    {
                        if (itemString == null)
                            itemString = "\"" + item.Replace("\"", "\\\"") + "\"";
                        else
                            itemString = itemString + ",\"" + item.Replace("\"", "\\\"") + "\"";
                    }

                    paramsvalue = paramsvalue + ",\"negativeWords\":[" + itemString + "]";
                }
                else
                {
                    paramsvalue = paramsvalue + ",\"negativeWords\":[]";
                }
            }

            if (plan.RegionTargetSpecified)
            {
                if (plan.RegionTarget != null && plan.RegionTarget.Length > 0)
                {
                    // A single "0" entry sends null. Other entries are written without quotes, so
                    // each must be numeric text, e.g. "1","2" gives [1,2].
                    if (plan.RegionTarget.Length == 1 && plan.RegionTarget[0] == "0")
                    {
                        paramsvalue = paramsvalue + ",\"regionTarget\":null";
                    }
                    else
                    {
                        String itemString = null;
                        foreach (String item in plan.RegionTarget)
                        {
                            if (itemString == null)
                                itemString = item;
                            else
                                itemString = itemString + "," + item;
                        }
                        paramsvalue = paramsvalue + ",\"regionTarget\":[" + itemString + "]";
                    }
                }
                else
                {
                    paramsvalue = paramsvalue + ",\"regionTarget\":[]";
                }
            }

            if (plan.ExcludeIpSpecified)
            {
                // Addresses are quoted but not escaped, and an empty or null array with the flag
                // set is sent as an empty list.
                if (plan.ExcludeIp != null && plan.ExcludeIp.Length > 0)
                {
                    String itemString = null;
                    foreach (String item in plan.ExcludeIp)
                    {
                        if (itemString == null)
                            itemString = "\"" + item + "\"";
                        else
                            itemString = itemString + ",\"" + item + "\"";
                    }

                    paramsvalue = paramsvalue + ",\"excludeIp\":[" + itemString + "]";
                }
                else
                {
                    paramsvalue = paramsvalue + ",\"excludeIp\":[]";
                }
            }

            if (plan.BidPreferSpecified)
            {
                paramsvalue = paramsvalue + ",\"bidPrefer\":" + plan.BidPrefer;
            }

            if (plan.PcPriceRatioSpecified)
            {
                paramsvalue = paramsvalue + ",\"pcPriceRatio\":" + plan.PcPriceRatio;
            }

            // Marketing target, ad type and a status of 0 are written for every campaign, whether
            // or not the caller set them.
            paramsvalue = paramsvalue + ",\"marketingTargetId\":" + plan.MarketingTargetId;
            paramsvalue = paramsvalue + ",\"adType\":" + plan.AdType;

            paramsvalue = paramsvalue + ",\"status\":0";

            paramsvalue = paramsvalue + "}";
            return paramsvalue;
        }

        /// <summary>
        /// Reads every campaign like GetAllPlan but leaves the name cache untouched.
        /// </summary>
        public SEPlan[] GetAllPlanV2()
        {
            return GetPlanByIdV2(new long[0]);
        }
              

        /// <summary>
        /// Sends the same read request as GetPlanById, with an empty id list sent as null, but
        /// converts the result without writing names into _planMap.
        /// </summary>
        public SEPlan[] GetPlanByIdV2(long[] id)
        {
            log.Debug("Plan--GetPlanById--Start--" + DateTime.Now.ToString());
            string url = host_baidu + "/CampaignService/getCampaign";

            string[] campaignFields = new string[] { "campaignName",
                    "budget", "regionTarget", "negativeWords",
                    "exactNegativeWords", "schedule", "budgetOfflineTime",
                    "showProb", "pause", "status", "isDynamicCreative",
                    "campaignType", "device", "priceRatio", "adType",
                    "marketingTargetId", "bidPrefer" };

            string campids = httpBase.ObjectToJson(id);
            string v4campaignFields = httpBase.ObjectToJson(campaignFields);

            if (campids == "[]")
            {
                campids = "null";
            }

            string body = "\"campaignIds\":" + campids + ",\"campaignFields\":" + v4campaignFields + ",\"mobileExtend\":1";

            BaiduV4JsonPlan v4Plan = getResponseObj(url, body);

            log.Debug("Plan--GetPlanById--End--" + DateTime.Now.ToString());
            ResHeader header = v4Plan.Header;
            CampaignTypeV4[] planType = v4Plan.Body.data;
            String rmClientString = "[Baidu.GetPlanById] - status=" + header.status + ", desc="
                + header.desc + ", quota=" + header.quota + ", rquota="
                + header.rquota;
            if (header.status == 0)
            {
                log.Debug(rmClientString);
            }
            else
            {
                log.Error(rmClientString);
            }

            return transPlan(planType);
        }

        /// <summary>
        /// Adds campaigns like AddPlan, with the same failure handling and status-3 entries, but
        /// does not cache names and does not set Ivalue.
        /// </summary>
        public OperResult AddPlanV2(SEPlan[] plan)
        {
            log.Debug("Plan--AddPlan--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            string planresult = "";
            string failures = "";
            try
            {
                string url = host_baidu + "/CampaignService/addCampaign";

                string campaignTypeParams = buildPlansParams(plan, true);
                string body = "\"campaignTypes\":" + campaignTypeParams;
                BaiduV4JsonPlan v4Plan = getResponseObj(url, body);

                log.Debug("Plan--AddPlan--End--" + DateTime.Now.ToString());
                ResHeader header = v4Plan.Header;
                CampaignTypeV4[] planType = v4Plan.Body.data;

                for (int i = 0; planType != null && i < planType.Length; i++)
                {
                    if (!string.IsNullOrEmpty(planresult)) planresult = planresult + ", ";
                    planresult = planresult + planType[i].campaignId;
                }
                if (header.failures != null && header.failures.Length > 0)
                {
                    foreach (Failure failureitem in header.failures)
                    {
                        if (!string.IsNullOrEmpty(failures)) failures = failures + "|";
                        failures = failures + failureitem.message + "(" + failureitem.content + ")";

                        OperFailure failure = new OperFailure();
                        failure.FailureCode = failureitem.code;
                        string failtiureMessage = apiInfoService.GetErrorMessge(failureitem.code.ToString());
                        if (failtiureMessage != null && failtiureMessage.Contains("未知错误")) { failtiureMessage = failtiureMessage + " " + failureitem.message; }
                        failure.FailureMessage = failtiureMessage;
                        int pos = apiInfoService.GetFailurePosition(failureitem.position);
                        if (pos > -1)
                        {
                            failure.FailureObj = plan[pos];
                        }

                        result.FailureCollection.Add(failure);
                    }
                }

                if (header.status == 3)
                {
                    for (int i = 0; i < plan.Length; i++)
                    {
                        OperFailure failure = new OperFailure();
                        failure.FailureMessage = failures;
                        failure.FailureObj = plan[i];
                        result.FailureCollection.Add(failure);
                    }
                }

                string infoClientString = "[Baidu.AddPlan] - result={"
                    + planresult + "}, status=" + header.status + ", desc="
                    + header.desc + ", quota=" + header.quota + ", rquota="
                    + header.rquota + ", failures=" + failures;
                if (header.status == 0)
                {
                    log.Debug(infoClientString);
                }
                else
                {
                    log.Error(infoClientString);
                }


                // Code and Obj are set only when the response has data; otherwise they keep the
                // defaults of a new OperResult.
                if (planType != null)
                {
                    SEPlan[] planitem = transPlan(planType);
                    result.Code = (AGSTATUS)header.status;
                    result.Obj = planitem;
                }

                result.Rquota = header.rquota;
                result.Message = failures;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                throw ex;
            }
            return result;
        }
        #endregion
    }
}

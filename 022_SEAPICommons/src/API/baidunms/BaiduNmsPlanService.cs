/*
 * Reads, creates and updates Baidu NMS campaigns (plans) and converts them to and from the common
 * SEPlan type. Reads go through BaiduNmsHttpBase as JSON posts to getCampaign and are parsed with
 * Newtonsoft JObjects. GetAllPlanID, AddPlan and UpdatePlan call the generated CampaignService2
 * proxy built around the same AuthHeader. GetPlanById, GetAllPlan, AddPlan and UpdatePlan add
 * entries to _planMap, a cache from lower-cased, trimmed plan name to plan id. GetPlanIdByName
 * reads that cache, and only ClearCache or setting PlanMap replaces it.
 */
using NMSAPIV2.CampaignService;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System;
using System.Collections.Generic;


using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web.Script.Serialization;



namespace SEAPICommons.API.baidunms
{
    public class BaiduNmsPlanService : BaseService, IPlanService
    {
        /// <summary>
        /// Built once in the constructor. Its token is already DES-decoded when GlobalSetting's
        /// Decode flag is on, and GetHeader copies it for the HTTP path.
        /// </summary>
        private AuthHeader header = null;

        /// <summary>
        /// Turns failure codes into messages and failure positions into indexes into the caller's
        /// plan array.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        /// <summary>
        /// Null until first filled. Keys are lower-cased, trimmed names, and only ids above zero
        /// are stored.
        /// </summary>
        private Dictionary<string, long> _planMap = null;

        /// <summary>
        /// Read once per instance from the SEAPI.BaiduNmsHost app setting, falling back to a
        /// built-in default, with /CampaignService appended. Each call then appends its method
        /// name, such as /getCampaign.
        /// </summary>
        private readonly string HOST_URL = (System.Configuration.ConfigurationManager.AppSettings["SEAPI.BaiduNmsHost"] ?? "https://api.baidu.com/json/nms/v2") + "/CampaignService";


        public BaiduNmsPlanService(SEAuthHeader seheader)
        {
            header = BuildNMSHeader(seheader);
            apiInfoService = new BaiduNmsAPIInfoService();
        }
        /// <summary>
        /// Copies SEAuthHeader fields into the proxy's AuthHeader. Only the token is transformed,
        /// by CryptoProvider.DesDecode when decoding is enabled.
        /// </summary>
        private AuthHeader BuildNMSHeader(SEAuthHeader seheader)
        {
            bool decode = GlobalSetting.GetInstance().Decode;

            AuthHeader result = new AuthHeader();
            result.username = seheader.User;
            result.password = seheader.Password;
            result.token = decode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token;
            result.clientId = seheader.ClientID;
            result.target = seheader.Target;
            return result;
        }
        /// <summary>
        /// A new proxy is created per call, so the ResHeaderValue read afterwards belongs to that
        /// call alone.
        /// </summary>
        private CampaignService2 GetService()
        {
            CampaignService2 result = new CampaignService2();
            result.AuthHeaderValue = this.header;
            return result;

        }

        public Dictionary<string , long> PlanMap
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
        /// After this, GetPlanIdByName returns 0 until a read or write refills the map.
        /// </summary>
        public void ClearCache()
        {
            _planMap = null;
        }

        /// <summary>
        /// Sends all ids in one getCampaign request. Returns null, never an empty array, when the
        /// response is empty, the status is neither 0 nor 1, no campaigns are listed, or anything
        /// throws, including a null id array.
        /// </summary>
        public SEPlan[] GetPlanById(long[] id)
        {
            log.Debug("BaiduNmsPlanService--GetPlanById--Start--" + DateTime.Now.ToString());
            string url = HOST_URL + "/getCampaign";

            try
            {
                // 获取计划的body,生成body后创建HttpBase.传入body，url后调用HttpBase.Post()方法

                string body = "\"campaignId\":[";
                // For example, ids {5, 7} give "campaignId":[5,7] once the trailing comma is
                // trimmed. An empty array gives "campaignId":[].
                for (int i = 0; i < id.Length; i++)
                {
                    body += id[i].ToString() + ",";
                }

                body = body.TrimEnd(',');
                body += "]";


                //创建HttpBase对象
                BaiduNmsHttpBase httpBase = new BaiduNmsHttpBase();
                // GetHeader converts the proxy header back to an SEAuthHeader, so the HTTP request
                // carries the same, possibly decoded, token.
                httpBase.Header = GetHeader(this.header);
                httpBase.Body = body;

                //获取结果
                string response = httpBase.Post(url);

                var message= "[BaiduNmsPlanService.GetPlanById] - response=" + response;
                log.Debug(message);

                log.Debug("BaiduNmsPlanService--GetPlanById--End--" + DateTime.Now.ToString());

                //处理结果
                List<SEPlan> result = null;
                if (!string.IsNullOrEmpty(response))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(response);
                    // header and body are reparsed from their text. A missing property makes
                    // ToString throw, which lands in the catch below.
                    JObject resultHeader = (JObject)JsonConvert.DeserializeObject(jObject["header"].ToString());

                    int status = 0;
                    int.TryParse(resultHeader["status"].ToString(), out status);
                    // Any other status skips the body, and the method returns null.
                    if (status == 0 || status == 1)
                    {
                        JObject resultBody = (JObject)JsonConvert.DeserializeObject(jObject["body"].ToString());
                        JArray campaignTypes = (JArray)JsonConvert.DeserializeObject(resultBody["campaignTypes"].ToString());
                        int campaignTypesLength = campaignTypes.Count;
                        if (campaignTypesLength != 0)
                        {
                            result = new List<SEPlan>();


                            for (int i = 0; i < campaignTypesLength; i++)
                            {
                                // TransPlan returns null when campaignId is not a number. Such
                                // entries are skipped rather than failing the whole call.
                                SEPlan plan= this.TransPlan(campaignTypes[i]);
                                if (plan != null)
                                {
                                    result.Add(plan);
                                    this.RefreshPlanMap(plan.PlanName, plan.PlanId);
                                }
                            }
                        }
                    }

                }

                if (result != null && result.Count > 0)
                {
                    return result.ToArray();
                }
            }
            catch (Exception ex)
            {
                log.Error("BaiduNmsPlanService --GetPlanById() --Exception:", ex);
            }
            return null;
        }

        public SEPlan[] GetAllPlan()
        {
            log.Debug("BaiduNmsPlanService--Plan--GetAllPlan--start--" + DateTime.Now.ToString());
            // Sends an empty id list, then adds the result to the cache. Entries GetPlanById
            // already stored are skipped by ContainsKey.
            var result = GetPlanById(new long[0]);
            log.Debug("BaiduNmsPlanService--Plan--GetAllPlan--end--" + DateTime.Now.ToString());
            // The map is created even when no plans came back, so after this call PlanMap is not
            // null.
            if(_planMap== null)
            {
                _planMap = new Dictionary<string, long>();
            }
            if(result!=null)
            {
                foreach(var p in result)
                {
                    if(!_planMap.ContainsKey(p.PlanName.ToLower().Trim()) && p.PlanId>0)
                    {
                        _planMap.Add(p.PlanName.ToLower().Trim(), p.PlanId);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the proxy's ids even when the status is non-zero. The status only decides
        /// whether the summary is logged as debug or error.
        /// </summary>
        public long[] GetAllPlanID()
        {
            CampaignService2 service = GetService();
            long[] result = service.getCampaignId();

            ResHeader header = service.ResHeaderValue;
            string message = "[Baidunms.GetAllPlanID] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
            if (header.status == 0)
            {
                log.Debug(message);
            }
            else
            {
                log.Error(message);
            }
            return result;
        }

        public OperResult AddPlan(SEPlan plan)
        {
            return this.AddPlan(new SEPlan[] { plan });
        }

        /// <summary>
        /// Converts the plans, sends them in one addCampaign call and collects per-item failures.
        /// planType is passed by ref, so afterwards it holds what the service returned, including
        /// new ids.
        /// </summary>
        public OperResult AddPlan(SEPlan[] sePlan)
        {
            OperResult result = new OperResult();
            CampaignService2 service = GetService();

            CampaignType[] planType = getCampaignType(sePlan);
            service.addCampaign(ref planType);


            ResHeader header = service.ResHeaderValue;

            string results = null;
            if (planType != null)
            {
                for (int i = 0; i < planType.Length; i++)
                {
                    if (!string.IsNullOrEmpty(results))
                        results += ", ";
                    results += planType[i].campaignId.ToString();
                }
            }

            string failures = null;
            // Each failure appends message(content) to the '|'-separated Message text and adds an
            // OperFailure. For example, a position mapped to 1 attaches sePlan[1], while -1 leaves
            // FailureObj unset.
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure f in header.failures)
                {
                    if (!string.IsNullOrEmpty(failures))
                        failures += "|";
                    failures += f.message + "(" + f.content + ")";
                    OperFailure fail = new OperFailure();
                    fail.FailureCode = f.code;
                    fail.FailureMessage = apiInfoService.GetErrorMessge(f.code.ToString());

                    int position = this.apiInfoService.GetFailurePosition(f.position);
                    if (position > -1)
                    {
                        fail.FailureObj = sePlan[position];
                    }

                    result.FailureCollection.Add(fail);
                }
            }

            string message = "[Baidunms.AddPlan] - result={" + results + "}, status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota + ", failures=" + failures;
            if (header.status == 0)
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
            // This iterates over the array returned by the service. If the service returns null,
            // the cache is left as it is.
            if (planType != null)
            {
                foreach (var p in planType)
                {
                    if (!_planMap.ContainsKey(p.campaignName.ToLower().Trim()) && p.campaignId > 0)
                    {
                        _planMap.Add(p.campaignName.ToLower().Trim(), p.campaignId);
                    }
                }
            }


            SEPlan[] objPlan = getSEPlan(planType);
            // The header status is cast directly to AGSTATUS.
            result.Code = (AGSTATUS)header.status;
            // Ivalue carries only the first returned id, and only when that id is non-zero. This
            // matches single-plan calls made through AddPlan(SEPlan).
            if (planType != null && planType.Length > 0 && planType[0].campaignId != 0)
            {
                result.Ivalue = planType[0].campaignId;
            }
            result.Rquota = header.rquota;
            result.Message = failures;
            // Obj is built from the returned CampaignType array, so it reflects the service's copy
            // rather than the caller's input. It is null when the service returned no array.
            result.Obj = objPlan;
            return result;
        }

        public OperResult DeletePlan(SEPlan[] plan)
        {
            return new OperResult();
        }

        public OperResult UpdatePlan(SEPlan plan)
        {
            return this.UpdatePlan(new SEPlan[] { plan });
        }

        /// <summary>
        /// Each plan sends only name, id and budget. Dates, schedule and status are not set on the
        /// CampaignType objects.
        /// </summary>
        public OperResult UpdatePlan(SEPlan[] sePlan)
        {
            OperResult result = new OperResult();
            CampaignService2 service = GetService();
            CampaignType[] planTypes = new CampaignType[sePlan.Length];
            for (int i = 0; i < sePlan.Length; i++)
            {
                planTypes[i] = new CampaignType();
                planTypes[i].campaignName = sePlan[i].PlanName;
                planTypes[i].campaignIdSpecified = true;
                planTypes[i].campaignId = sePlan[i].PlanId;
                // budgetSpecified is false for a budget of 0 or less, so no budget is sent. A
                // positive budget is truncated, for example 150.7 becomes 150.
                planTypes[i].budgetSpecified = sePlan[i].Budget > 0;
                planTypes[i].budget = (int)sePlan[i].Budget;
            }
            service.updateCampaign(ref planTypes);
            ResHeader header = service.ResHeaderValue;

            string failures = null;
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure f in header.failures)
                {
                    if (!string.IsNullOrEmpty(failures))
                        failures += "|";
                    failures += f.message + "(" + f.content + ")";
                    OperFailure fail = new OperFailure();
                    fail.FailureCode = f.code;
                    fail.FailureMessage = apiInfoService.GetErrorMessge(f.code.ToString());

                    int position = this.apiInfoService.GetFailurePosition(f.position);
                    if (position > -1)
                    {
                        fail.FailureObj = sePlan[position];
                    }
                    result.FailureCollection.Add(fail);
                }
            }
            string message = "[Baidunms.UpdatePlan] - result={ --- }, status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota + ", failures=" + failures;
            if (header.status == 0)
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
            // Entries are only ever added. A renamed plan also keeps its old name in the cache,
            // and a name already present keeps its earlier id.
            if (planTypes != null && planTypes.Length > 0)
            {
                foreach (var p in planTypes)
                {
                    if (!_planMap.ContainsKey(p.campaignName.ToLower().Trim()) && p.campaignId > 0)
                    {
                        _planMap.Add(p.campaignName.ToLower().Trim(), p.campaignId);
                    }
                }
            }
            SEPlan[] objPlan = getSEPlan(planTypes);
            result.Obj = objPlan;
            result.Code = (AGSTATUS)header.status;
            result.Rquota = header.rquota;
            result.Message = failures;
            return result;
        }

        /// <summary>
        /// The lookup ignores case and surrounding spaces, so " Spring Sale " matches the key
        /// "spring sale". Returns 0 when the map is null or the name is absent, and throws on a
        /// null name.
        /// </summary>
        public long GetPlanIdByName(string planname)
        {
            long id = 0;
            if (_planMap != null && _planMap.ContainsKey(planname.ToLower().Trim()))
            {
                _planMap.TryGetValue(planname.ToLower().Trim(), out id);
                return id;
            }
            return 0;
        }
        /// <summary>
        /// Maps service campaigns to SEPlan one to one in array order. A null array gives null.
        /// </summary>
        private SEPlan[] getSEPlan(CampaignType[] planType)
        {
            if (planType == null)
                return null;
            SEPlan[] result = new SEPlan[planType.Length];
            for (int i = 0; i < planType.Length; i++)
            {
                result[i] = new SEPlan();
                result[i].Budget = planType[i].budget;
                result[i].PlanId = planType[i].campaignId;
                result[i].PlanName = planType[i].campaignName;
                result[i].EndDate = planType[i].endDate;
                result[i].Schedule = this.getSchedule(planType[i].schedule);
                result[i].StartDate = planType[i].startDate;
                result[i].Status = planType[i].status;
            }
            return result;
        }

        private Schedule[] getSchedule(ScheduleType[] scheduleType)
        {
            if (scheduleType == null)
                return null;
            Schedule[] result = new Schedule[scheduleType.Length];
            for (int i = 0; i < scheduleType.Length; i++)
            {
                result[i] = new Schedule();
                result[i].EndHour = scheduleType[i].endTime;
                result[i].StartHour = scheduleType[i].startTime;
                result[i].WeekDay = scheduleType[i].weekDay;
            }
            return result;
        }

        /// <summary>
        /// budgetSpecified and statusSpecified are always true, so budget and status are sent even
        /// at their defaults. The budget is truncated to int.
        /// </summary>
        private CampaignType[] getCampaignType(SEPlan[] sePlan)
        {
            if (sePlan == null)
                return null;
            CampaignType[] result = new CampaignType[sePlan.Length];
            for (int i = 0; i < sePlan.Length; i++)
            {
                result[i] = new CampaignType();
                result[i].budget = (int)sePlan[i].Budget;
                result[i].budgetSpecified = true;
                result[i].campaignId = sePlan[i].PlanId;
                result[i].campaignName = sePlan[i].PlanName;
                result[i].endDate = sePlan[i].EndDate;
                result[i].schedule = this.getScheduleType(sePlan[i].Schedule);
                result[i].startDate = sePlan[i].StartDate;
                result[i].status = sePlan[i].Status;
                result[i].statusSpecified = true;
            }
            return result;
        }

        private ScheduleType[] getScheduleType(Schedule[] schedule)
        {
            if (schedule == null)
                return null;
            ScheduleType[] result = new ScheduleType[schedule.Length];
            for (int i = 0; i < schedule.Length; i++)
            {
                result[i] = new ScheduleType();
                result[i].endTime = (int)schedule[i].EndHour;
                result[i].startTime = (int)schedule[i].StartHour;
                result[i].weekDay = (int)schedule[i].WeekDay;
            }
            return result;
        }

        /// <summary>
        /// Reverses BuildNMSHeader without re-encoding the token.
        /// </summary>
        private SEAuthHeader GetHeader(AuthHeader authHeader)
        {
            SEAuthHeader result = new SEAuthHeader();
            result.User = authHeader.username;
            result.Password = authHeader.password;
            result.Token = authHeader.token;
            result.Target = authHeader.target;
            result.ClientID = authHeader.clientId;
            return result;


        }

        /// <summary>
        /// Ignores empty names, ids of 0 or less and names already cached, so the first id seen for
        /// a name wins.
        /// </summary>
        private void RefreshPlanMap(string planName, long planID)
        {
            if(_planMap== null)
            {
                _planMap = new Dictionary<string, long>();
            }
            if(!string.IsNullOrEmpty(planName) && !_planMap.ContainsKey(planName.ToLower().Trim()) && planID>0)
            {
                _planMap.Add(planName.ToLower().Trim(), planID);
            }
        }

        /// <summary>
        /// Only campaignId decides whether a plan is built. Budget and status keep their defaults
        /// when they don't parse, and schedule and dates are not read.
        /// </summary>
        private SEPlan TransPlan(JToken jCampaign)
        {
            SEPlan result = null;
            long planId = -1;
            if (long.TryParse(jCampaign["campaignId"].ToString(), out planId))
            {
                result = new SEPlan();
                result.PlanId = planId;
                result.PlanName = jCampaign["campaignName"].ToString();

                double budget = 0;
                if (double.TryParse(jCampaign["budget"].ToString(), out budget))
                {
                    result.Budget = budget;
                }

                int status = 0;
                if (int.TryParse(jCampaign["status"].ToString(), out status))
                {
                    result.Status = status;
                }

            }
            return result;
        }

        #region IPlanService 成员


        public SEPlan[] GetAllPlanV2()
        {
            throw new NotSupportedException();
        }

        public OperResult AddPlanV2(SEPlan[] plan)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}

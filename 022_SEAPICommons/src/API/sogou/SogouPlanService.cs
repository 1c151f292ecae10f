/*
 * Wraps the Sogou CPC plan operations behind IPlanService. Each public operation serializes its
 * arguments into a JSON object, posts it through SogouHTTPBase with the stored SEAuthHeader, and
 * parses the JSON reply with Newtonsoft. Plans in a reply's data.cpcPlanTypes become SEPlan
 * objects through BatchTransfer and BuildSEplan, and outgoing plans go through TransferSEPlan into
 * CpcPlanType. GetPlanById, GetAllPlan and AddPlan record each returned plan's trimmed name and id
 * in _planMap, which GetPlanIdByName reads and ClearCache resets, so a name lookup finds something
 * only after one of those three has run. Add, update and delete turn each entry of the reply's
 * "failures" into an OperFailure and copy status and rquota into the OperResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using SogouAPIV2.SogouCpcPlanServiceClient;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using SEAPICommons.common.Entity;
using SEAPICommons.API.sogou;

namespace SEAPICommons.API.sogou
{
    /// <summary>
    /// 搜狗计划服务类
    /// </summary>
    public class SogouPlanService : SogouBaseService, IPlanService
    {
        AuthHeader header = null;

        SEAuthHeader _seheader = null;

        /// <summary>
        /// Maps a trimmed plan name to its plan id. It stays null until the first fetch or add.
        /// Only ids above 0 are stored, and when a name is already present the first id recorded
        /// for it is kept and later ones are ignored.
        /// </summary>
        private Dictionary<string, long> _planMap = null;

        /// <summary>
        /// Turns a failure code into a message text and a failure position into an index into the
        /// request array, where -1 means no single plan.
        /// </summary>
        IAPIInfoService apiInfoService = null;

        /// <summary>
        /// Only the credentials are kept. Each request hands _seheader to a new SogouHTTPBase, so
        /// no connection or session state is held between calls.
        /// </summary>
        public SogouPlanService(SEAuthHeader seheader)
        {
            _seheader = seheader;

            apiInfoService = new SogouAPIInfoService();
        }

        /// <summary>
        /// 构建搜狗Header
        /// </summary>
        /// <param name="seheader"></param>
        /// <returns></returns>
        private AuthHeader buildSogouHeader(SEAuthHeader seheader)
        {
            // When the global Decode setting is on, the stored token is DES-decoded before use.
            // Every other credential field is copied as it is.
            bool isDesDecode = GlobalSetting.GetInstance().Decode;

            AuthHeader updateHeader = new AuthHeader();
            updateHeader.username = seheader.User;
            updateHeader.password = seheader.Password;
            updateHeader.token = isDesDecode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token; //整合注册接口，TOKEN和username一致，Token可置为空 
            updateHeader.agentusername = seheader.AgentUserName;
            updateHeader.agentpassword = seheader.AgentPassword;

            return updateHeader;
        }




        /// <summary>
        /// Replacing this dictionary replaces the cache that GetPlanIdByName reads, so a caller can
        /// seed it or share it between instances.
        /// </summary>
        public Dictionary<string, long> PlanMap
        {
            get { return _planMap; }
            set { _planMap = value; }
        }

        /// <summary>
        /// After this, GetPlanIdByName returns 0 for every name until a fetch or an add fills the
        /// cache again.
        /// </summary>
        public void ClearCache()
        {
            _planMap = null;
        }
        /// <summary>
        /// 通过计划Id获取计划
        /// </summary>
        /// <param name="planIds"></param>
        /// <returns></returns>
        public SEPlan[] GetPlanById(long[] planIds)
        {
            log.Debug("Plan--GetPlanById--Start--" + DateTime.Now.ToString());

            SEPlan[] plans =null;

            string url = getCpcPlanByCpcPlanIdUrl;

            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            // The body sent is {"cpcPlanIds": [...]}; for ids 11 and 12 that is {"cpcPlanIds":
            // [11, 12]} in indented form.
            paramDic.Add("cpcPlanIds", planIds);

            string paramJson = JsonConvert.SerializeObject(paramDic, Newtonsoft.Json.Formatting.Indented);

            SogouHTTPBase shttp= new SogouHTTPBase(_seheader, paramJson);

            string response = shttp.Post(url);

            plans = BatchTransfer(response);

            // The cache is created lazily. Names are trimmed, so " Spring" and "Spring" share one
            // key. Plans with id 0 are skipped, and a name already cached keeps its old id even if
            // the reply gives a different one.
            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }
            if (plans != null)
            {
                foreach (SEPlan plan in plans)
                {
                    if (!_planMap.ContainsKey(plan.PlanName.Trim()) && plan.PlanId>0)
                    {
                        _planMap.Add(plan.PlanName.Trim(), plan.PlanId);
                    }
                }
            }

            return plans;
        }

        /// <summary>
        /// 获取全部计划
        /// </summary>
        /// <returns></returns>
        public SEPlan[] GetAllPlan()
        {
            log.Debug("Plan--GetAllPlan--Start--" + DateTime.Now.ToString());
            SEPlan[] plans = null;

            string url = getAllCpcPlanUrl;

            // An empty JSON object asks for all plans of the account. The reply is converted and
            // merged into the cache just as in GetPlanById.
            string paramJson = "{}";

            SogouHTTPBase shttp = new SogouHTTPBase(_seheader, paramJson);

            string response = shttp.Post(url);

            plans = BatchTransfer(response);



            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }
            if (plans != null)
            {
                foreach (SEPlan plan in plans)
                {
                    if (!_planMap.ContainsKey(plan.PlanName.Trim()) && plan.PlanId > 0)
                    {
                        _planMap.Add(plan.PlanName.Trim(), plan.PlanId);
                    }
                }
            }

            return plans;
        }

        /// <summary>
        /// 添加计划
        /// </summary>
        /// <param name="plan"></param>
        /// <returns></returns>
        public OperResult AddPlan(SEPlan plan)
        {
            // Wraps the single plan in a one-element array, so failure positions in the reply
            // point at index 0.
            return AddPlan(new SEPlan[] { plan });
        }

        /// <summary>
        /// 添加计划(批量)
        /// </summary>
        /// <param name="planLists"></param>
        /// <returns></returns>
        public OperResult AddPlan(SEPlan[] plan)
        {
            OperResult opResult = new OperResult();
            string failureMsg = "";
            string message = "";

            // New plans normally carry PlanId 0, so TransferSEPlan sends a budget for them only
            // when it is above 0.
            SogouAPIV2.SogouCpcPlanServiceClient.CpcPlanType[] cplans = TransferSEPlan(plan);

            string url = addPlanUrl;

                    Dictionary<string,object> paramDic = new Dictionary<string,object>();
                    paramDic.Add("cpcPlanTypes", cplans);

                    string paramJson = JsonConvert.SerializeObject(paramDic, Newtonsoft.Json.Formatting.Indented);

                    SogouHTTPBase shttp = new SogouHTTPBase(_seheader, paramJson);

                    log.Debug("Plan--AddPlan--Start--" + DateTime.Now.ToString());

                    string response = shttp.Post(url);
                    log.Debug("Plan--AddPlan--result--" + response);   
                    log.Debug("Plan--AddPlan--End--" + DateTime.Now.ToString());


            // "status" and "rquota" are read with the indexer and then ToString, so the reply must
            // contain both.
            var  jcontent = ((JObject)JsonConvert.DeserializeObject(response));

            JToken res_failures = jcontent["failures"];

            string status = jcontent["status"].ToString();

            if (res_failures != null && res_failures.Count() > 0)
            {


                // Each failure adds "message(content)" to the text, joined by "|"; failures "a"
                // with content "x" and "b" with content "y" give "a(x)|b(y)". Its position is
                // mapped back to the plan at that index in the request when the index is not -1.
                for (int i = 0; i < res_failures.Count(); i++)
                {
                    Failure fm = JsonConvert.DeserializeObject<Failure>(res_failures[i].ToString());


                    if (!string.IsNullOrEmpty(message)) message += "|";
                    message += fm.message + "(" + fm.content + ")";

                    OperFailure opfailure = new OperFailure();
                    opfailure.FailureCode = fm.code;
                    opfailure.FailureMessage = apiInfoService.GetErrorMessge(fm.code.ToString());
                    int failureObjIndex = apiInfoService.GetFailurePosition(fm.position);
                    if (failureObjIndex > -1)
                    {
                        opfailure.FailureObj = plan[failureObjIndex];
                    }
                    opResult.FailureCollection.Add(opfailure);
                }
            }
            // The created plans are read from the same reply's data and cached, so GetPlanIdByName
            // can resolve a plan added here without fetching again.
            SEPlan[] plans = BatchTransfer(response);

            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }
            if (plans != null)
            {
                foreach (SEPlan addedPlan in plans)
                {
                    if (!_planMap.ContainsKey(addedPlan.PlanName.Trim()) && addedPlan.PlanId > 0)
                    {
                        _planMap.Add(addedPlan.PlanName.Trim(), addedPlan.PlanId);
                    }
                }
            }


            int temrquota = 0;
            // TryParse leaves rquota at 0 when the value is not a number. Status goes through
            // int.Parse and is cast to AGSTATUS, so a non-numeric status throws.
            int.TryParse(jcontent["rquota"].ToString(),out temrquota);


            opResult.Rquota = temrquota;
            opResult.Code = (AGSTATUS)int.Parse(status);
            opResult.Svalue = string.Empty;
            opResult.Message = message;
            opResult.Obj = plans;

            return opResult;
        }

        /// <summary>
        /// 更新单个计划
        /// </summary>
        /// <param name="plan"></param>
        /// <returns></returns>
        public OperResult UpdatePlan(SEPlan plan)
        {
            return UpdatePlan(new SEPlan[] { plan });
        }

        /// <summary>
        /// 批量更新计划
        /// </summary>
        /// <param name="planLists"></param>
        /// <returns></returns>
        public OperResult UpdatePlan(SEPlan[] plan)
        {
            // Follows the same request and failure handling as AddPlan but leaves _planMap
            // untouched, so a renamed plan is still cached under its old name until ClearCache or
            // a new fetch.
            log.Debug("Plan--UpdatePlan--Start--" + DateTime.Now.ToString());
            string failureMsg = "";
            OperResult opResult = new OperResult();
            SogouAPIV2.SogouCpcPlanServiceClient.CpcPlanType[] cplans = TransferSEPlan(plan);


            string url = updatePlanUrl;

            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            paramDic.Add("cpcPlanTypes", cplans);

            string paramJson = JsonConvert.SerializeObject(paramDic, Newtonsoft.Json.Formatting.Indented);

            SogouHTTPBase shttp = new SogouHTTPBase(_seheader, paramJson);

            string response = shttp.Post(url);

            BaseService.log.Debug("-------------返回的信息：" + response +"----");

            log.Debug("Plan--UpdatePlan--End--" + DateTime.Now.ToString());
            var jcontent = ((JObject)JsonConvert.DeserializeObject(response));

            JToken res_failures = jcontent["failures"];

            string status = jcontent["status"].ToString();

            if (res_failures != null && res_failures.Count() > 0)
            {


                for (int i = 0; i < res_failures.Count(); i++)
                {
                    Failure fm = JsonConvert.DeserializeObject<Failure>(res_failures[i].ToString());


                    if (!string.IsNullOrEmpty(failureMsg)) failureMsg += "|";
                    // Failure texts are joined into failureMsg here, and that becomes
                    // opResult.Message.
                    failureMsg += fm.message + "(" + fm.content + ")";

                    OperFailure opfailure = new OperFailure();

                    opfailure.FailureCode = fm.code;
                    opfailure.FailureMessage = apiInfoService.GetErrorMessge(fm.code.ToString());
                    int failureObjIndex =apiInfoService.GetFailurePosition(fm.position);
                    if (failureObjIndex>-1)
                    {
                        opfailure.FailureObj = plan[failureObjIndex];
                    }
                    
                    opResult.FailureCollection.Add(opfailure);
                }
            }

            SEPlan[] plans = BatchTransfer(response);

            int temrquota = 0;
            int.TryParse(jcontent["rquota"].ToString(), out temrquota);


            opResult.Obj = plans;
            opResult.Rquota = temrquota;
            opResult.Code =(AGSTATUS)int.Parse(status);
            opResult.Svalue=string.Empty;
            opResult.Message = failureMsg;

            return opResult;
        }

        /// <summary>
        /// 删除计划(批量)
        /// </summary>
        /// <param name="planIDs"></param>
        /// <returns></returns>
        public OperResult DeletePlan(SEPlan[] plans)
        {
            log.Debug("Plan--DeletePlan--Start--" + DateTime.Now.ToString());
            string failureMsg = "";
            OperResult opResult = new OperResult();

            // Only each plan's PlanId is sent. The plans array is kept so that a failure position
            // can point back at the plan it concerns.
            long[] planIds = new long[plans.Length];

            for (int i = 0; i < plans.Length; i++)
            {
                planIds[i] = plans[i].PlanId;
            }

                                string url = deletePlanUrl;

                                Dictionary<string, object> paramDic = new Dictionary<string, object>();
                                paramDic.Add("cpcPlanIds", planIds);

                                string paramJson = JsonConvert.SerializeObject(paramDic, Newtonsoft.Json.Formatting.Indented);

                                SogouHTTPBase shttp = new SogouHTTPBase(_seheader, paramJson);

                                // The reply is not passed to BatchTransfer and the cache is not
                                // changed, so a deleted plan's name still resolves to its id until
                                // ClearCache.
                                string response = shttp.Post(url);

                log.Debug("Plan--DeletePlan--End--" + DateTime.Now.ToString());
                var jcontent = ((JObject)JsonConvert.DeserializeObject(response));

                JToken res_failures = jcontent["failures"];

                string status = jcontent["status"].ToString();
            if (res_failures != null && res_failures.Count() > 0)
            {


                for (int i = 0; i < res_failures.Count(); i++)
                {
                    Failure fm = JsonConvert.DeserializeObject<Failure>(res_failures[i].ToString());


                    if (!string.IsNullOrEmpty(failureMsg)) failureMsg += "|";
                    failureMsg += fm.message + "(" + fm.content + ")";

                    OperFailure opfailure = new OperFailure();

                    opfailure.FailureCode = fm.code;
                    opfailure.FailureMessage = apiInfoService.GetErrorMessge(fm.code.ToString());
                    int failureObjIndex = apiInfoService.GetFailurePosition(fm.position);
                    if (failureObjIndex > -1)
                    {
                        opfailure.FailureObj = plans[failureObjIndex];
                    }

                    opResult.FailureCollection.Add(opfailure);
                }
            }

            int temrquota = 0;
            int.TryParse(jcontent["rquota"].ToString(), out temrquota);

            opResult.Rquota = temrquota;
            opResult.Code = (AGSTATUS)int.Parse(status);
            opResult.Svalue = string.Empty;
            opResult.Message = failureMsg;

            return opResult;
        }

        /// <summary>
        /// 通过计划名称获取ID
        /// </summary>
        /// <param name="planname"></param>
        /// <returns></returns>
        public long GetPlanIdByName(string planname)
        {
            // _planMap is null until a fetch or an add has run, and no name is known then.
            // Unknown names return 0.
            long thisID = 0;
            // The argument is trimmed just as the cached keys are, so "Spring " finds the entry
            // stored for "Spring".
            if (_planMap != null && _planMap.ContainsKey(planname.Trim()))
            {
                _planMap.TryGetValue(planname.Trim(), out thisID);
                return thisID;
            }
            return 0;
        }

        #region ===================私有方法====================

        /// <summary>
        /// 批量数据转换
        /// </summary>
        /// <param name="cpcplans"></param>
        /// <returns></returns>
        private SEPlan[] BatchTransfer(string response)
        {
            // An empty or null reply gives null. Otherwise the reply must hold data.cpcPlanTypes,
            // and the returned array has the same length and order.
            if (string.IsNullOrEmpty(response))
                return null;

            var jcontent = ((JObject)JsonConvert.DeserializeObject(response))["data"];

            JToken cplans = jcontent["cpcPlanTypes"];


            SEPlan[] seplans = new SEPlan[cplans.Count()];
            for (int i = 0; i < cplans.Count(); i++)
            {
                string cpcplanjson = cplans[i].ToString();

                // JToken.ToString writes indented JSON, so a missing budget appears as "budget":
                // null. That text is swapped for 0 so the budget deserializes as a number, and
                // BuildSEplan then reports it as -1.
                cpcplanjson = cpcplanjson.Replace("\"budget\": null","\"budget\": 0");

                SogouPlanType cpcplan = JsonConvert.DeserializeObject<SogouPlanType>(cpcplanjson);

                seplans[i] = BuildSEplan(cpcplan);

            }
            return seplans;
        }

        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="cpcplan"></param>
        /// <returns></returns>
        private SEPlan BuildSEplan(SogouPlanType cpcplan)
        {
            if (cpcplan == null)
                return null;

            SEPlan seplan = new SEPlan();

            seplan.PlanId = cpcplan.cpcPlanId;
            seplan.PlanName = cpcplan.cpcPlanName;
            // Any budget of 0 or less becomes -1; for example 0 (including a null budget) gives
            // -1, while 200 stays 200.
            seplan.Budget = cpcplan.budget>0? cpcplan.budget : -1;
            // Regions are converted from the API's format into the SEPlan format, the reverse of
            // RegionV1ToV2 in TransferSEPlan.
            seplan.RegionTarget = CLFuncation.RegionV2ToV1(cpcplan.regions);
            seplan.Pause = cpcplan.pause;
            seplan.Status = cpcplan.status;
            seplan.NegativeWords = cpcplan.negativeWords;
            seplan.ExactNegativeWords = cpcplan.exactNegativeWords;
            seplan.PriceRatio = cpcplan.mobilePriceRate;
            seplan.PriceRatioSpecified = cpcplan.mobilePriceRateSpecified;

            return seplan;
        }

        /// <summary>
        /// 数据转换 （将阿基米德V2的SEPlan类型转换成搜狗API的CpcPlanType类型）
        /// </summary>
        /// <param name="seplan"></param>
        /// <returns></returns>
        private SogouAPIV2.SogouCpcPlanServiceClient.CpcPlanType TransferSEPlan(SEPlan seplan)
        {
            // Name, regions, price ratio and budget are copied only when their Specified flag is
            // set. The id and joinUnion are always sent with their Specified flags set to true.
            if (seplan == null)
                return null;

            string[] negativeWords = seplan.NegativeWords;
            string[] exactNegativeWords = seplan.ExactNegativeWords;

            SogouAPIV2.SogouCpcPlanServiceClient.CpcPlanType cplan =
                new SogouAPIV2.SogouCpcPlanServiceClient.CpcPlanType();

            if (seplan.PlanNameSpecified)
            {
                cplan.cpcPlanName = seplan.PlanName;
            }
            if (seplan.RegionTargetSpecified)
            {
                cplan.regions = CLFuncation.RegionV1ToV2(seplan.RegionTarget);
            }
            if (seplan.PriceRatioSpecified)
            {
                cplan.mobilePriceRate = seplan.PriceRatio;
                cplan.mobilePriceRateSpecified = seplan.PriceRatioSpecified;
            }
            if (seplan.BudgetSpecified)
            {
                // A plan that already exists (PlanId above 0) may be sent a budget of 0, but a new
                // plan needs one above 0. So Budget 0 is sent for plan 42 but left out for a new
                // plan, and a negative budget is never sent.
                if (seplan.PlanId > 0)
                {
                    if (seplan.Budget >= 0)
                    {
                        cplan.budget = seplan.Budget;
                        cplan.budgetSpecified = seplan.BudgetSpecified;
                    }
                }
                else
                {
                    if (seplan.Budget > 0)
                    {
                        cplan.budget = seplan.Budget;
                        cplan.budgetSpecified = seplan.BudgetSpecified;
                    }
                }
            }
            cplan.pause = seplan.Pause;
            // Pause is marked as specified only when PauseStatus equals TYPE_YES. Otherwise
            // pauseSpecified is false and the pause value is sent without that flag.
            cplan.pauseSpecified = seplan.PauseStatus == (int)WhetherType.TYPE_YES ? true : false;
            cplan.cpcPlanId = seplan.PlanId;
            cplan.cpcPlanIdSpecified = true;

            #region 搜狗 V2新增  ===================
            // Every plan sent is set to joinUnion false, whatever the SEPlan holds.
            cplan.joinUnion = false;
            cplan.joinUnionSpecified = true;
            #endregion

            //由于搜狗API无法通过指定NegativeWordsSpecified=false来忽略制定属性的更新，因此
            //当NegativeWords长度为0时必须显示的指定NegativeWords为"$"，默认情况下，NegativeWords
            //处理修改状态。
            if (negativeWords != null && negativeWords.Length == 0)
            {
                cplan.negativeWords = new string[] { "$" };
            }
            else
            {
                // A null list is passed on as null and a non-empty list as it is; only an empty
                // list is replaced by "$".
                cplan.negativeWords = negativeWords;
            }

            // 计划的更新接口比较特殊，没有XXXXXSpecified字段，所以如果需要删除一个值时只能给
            //赋一个只含"$"的数组
            if (exactNegativeWords != null && exactNegativeWords.Length == 0)
            {
                cplan.exactNegativeWords = new string[] { "$" };
            }
            else
            {
                cplan.exactNegativeWords = seplan.ExactNegativeWords;
            }

            //修改地区
            if (seplan.RegionTargetSpecified && seplan.RegionTarget != null && seplan.RegionTarget.Length !=0)
            {
                List<int> items = new List<int>();
                foreach (string regionid in seplan.RegionTarget)
                {
                    items.Add(Convert.ToInt32(regionid));
                }
                // When the list is non-empty, regions is assigned the same RegionV1ToV2 conversion
                // that the earlier RegionTargetSpecified check applies.
                cplan.regions = CLFuncation.RegionV1ToV2(seplan.RegionTarget);
            }

            //更新计划推广周期
            if (seplan.ScheduleSpecified && seplan.Schedule != null && seplan.Schedule.Length != 0)
            {
                // Each schedule entry maps one-to-one, in order, with WeekDay cast to int. A null
                // or empty Schedule leaves cplan.schedule unset.
                SogouAPIV2.SogouCpcPlanServiceClient.ScheduleType[] items =
                    new SogouAPIV2.SogouCpcPlanServiceClient.ScheduleType[seplan.Schedule.Length];

                for (int i = 0, len = seplan.Schedule.Length; i < len; i++)
                {
                    SogouAPIV2.SogouCpcPlanServiceClient.ScheduleType sche = new SogouAPIV2.SogouCpcPlanServiceClient.ScheduleType();
                    sche.weekDay = (int)seplan.Schedule[i].WeekDay;
                    sche.startHour = seplan.Schedule[i].StartHour;
                    sche.endHour = seplan.Schedule[i].EndHour;
                    items[i] = sche;
                }
                cplan.schedule = items;
            }

            return cplan;
        }

        /// <summary>
        /// 多数据转换 （将阿基米德V2的SEPlan类型转换成搜狗API的CpcPlanType类型）
        /// </summary>
        /// <param name="seplan"></param>
        /// <returns></returns>
        private SogouAPIV2.SogouCpcPlanServiceClient.CpcPlanType[] TransferSEPlan(SEPlan[] seplans)
        {
            // Elements are converted in order, so index i of the result matches index i of the
            // input. A null element becomes a null entry, and a null array gives null.
            if (seplans == null)
                return null;

            List<SogouAPIV2.SogouCpcPlanServiceClient.CpcPlanType> cplans =
                new List<SogouAPIV2.SogouCpcPlanServiceClient.CpcPlanType>();
            foreach (SEPlan plan in seplans)
            {
                cplans.Add(TransferSEPlan(plan));
            }

            return cplans.ToArray();
        }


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

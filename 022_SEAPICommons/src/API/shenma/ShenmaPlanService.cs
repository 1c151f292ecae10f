/*
 * Wraps the Shenma campaign ("plan") endpoints. It reads, creates, updates and deletes plans by
 * building JSON request bodies by hand, sending them through ShenmaHTTPBase with the stored auth
 * header, and turning the JSON responses into SEPlan arrays or OperResult values. Plans returned
 * by the Get, Add and Update paths also feed a per-instance name-to-ID cache, which
 * GetPlanIdByName reads without any network call, so a lookup by name only succeeds after one of
 * those calls has filled it. BuildPlanJson and TransPlan mirror each other: the placeholder values
 * written for empty lists on the way out are dropped again on the way in. A response is accepted
 * when its header status is 0 or 1, and 1 is read as partial success that carries a failures
 * array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SEAPICommons.API.shenma
{
    /// <summary>
    /// 神马推广计划相关服务类
    /// </summary>
    public partial class ShenmaPlanService : ShenmaBaseService, IPlanService
    {
        /// <summary>
        /// Auth header handed to every ShenmaHTTPBase request this instance makes; it is set once
        /// in the constructor.
        /// </summary>
        private SEAuthHeader header = null;
        /// <summary>
        /// Cache from a lowercased, trimmed plan name to its plan ID. It stays null until
        /// RefreshPlanMap first runs or a caller assigns PlanMap.
        /// </summary>
        private Dictionary<string, long> _planMap = null;
        private IAPIInfoService apiInfoService = null;

        /// <summary>
        /// The header is stored as given; nothing is sent until one of the plan methods is called.
        /// </summary>
        public ShenmaPlanService(SEAuthHeader seheader)
        {
            header = seheader;
            apiInfoService = new ShenmaAPIInfoService();
        }

        /// <summary>
        /// Exposes the name cache directly, so a caller can seed it or share it between instances;
        /// the setter replaces the whole dictionary.
        /// </summary>
        public Dictionary<string, long> PlanMap
        {
            get { return _planMap; }
            set { _planMap = value; }
        }

        /// <summary>
        /// Dropping the dictionary makes the next RefreshPlanMap call build a fresh one, so names
        /// cached from earlier responses stop resolving until plans are fetched again.
        /// </summary>
        public void ClearCache() 
        {
            _planMap = null;
        }

        #region -- IPlanService 成员 --

        /// <summary>
        /// 根据推广计划ID，获取推广计划
        /// </summary>
        /// <param name="id">推广计划ID数组</param>
        /// <returns></returns>
        public SEAPICommons.common.SEPlan[] GetPlanById(Int64[] id)
        {
            log.Debug("Plan--GetPlanById--Start--");
            // The body is a bare JSON member without enclosing braces, assembled by string
            // concatenation. For ids {5, 9} the loop gives "campaignIds":[5,9, and after the trim
            // and closing bracket it becomes "campaignIds":[5,9]. An empty array gives
            // "campaignIds":[].
            string body = "\"campaignIds\":[";
            for (int i = 0; i < id.Length; i++)
            {
                body += id[i].ToString() + ",";
            }
            // Removes only the trailing comma left by the last iteration; an empty ids array has
            // none to remove.
            body = body.TrimEnd(',');
            body += "]";

            ShenmaHTTPBase http = new ShenmaHTTPBase();
            http.Header = header;
            http.Body = body;
            string res = http.Post(getCampaignByCampaignIdUrl);
            string log_msg = "[shenma.GetPlanById] - response=" + res;
            log.Debug(log_msg);
            log.Debug("Plan--GetPlanById--End--");
            List<SEPlan> plans = null;
            // An empty or null response skips parsing and ends in the null return below. JSON
            // errors are not caught here, so they reach the caller.
            if (!string.IsNullOrEmpty(res))
            {
                JObject response = (JObject)JsonConvert.DeserializeObject(res);
                JObject jheader = (JObject)JsonConvert.DeserializeObject(response["header"].ToString());
                int status = 0;
                // If the status cannot be parsed, TryParse leaves it at 0, which the next check
                // accepts as success.
                int.TryParse(jheader["status"].ToString(), out status);
                if ((status == 0 || status == 1))
                {
                    JObject jbody = (JObject)JsonConvert.DeserializeObject(response["body"].ToString());
                    // Each response must carry body.campaignTypes as an array; its entries are
                    // read by the single-argument TransPlan.
                    JArray jcampaigns = (JArray)JsonConvert.DeserializeObject(jbody["campaignTypes"].ToString());
                    if (jcampaigns.Count != 0)
                    {
                        plans = new List<SEPlan>();
                        SEPlan plan = null;
                        for (int i = 0; i < jcampaigns.Count; i++)
                        {
                            plan = TransPlan(jcampaigns[i]);
                            // Entries whose campaignId is not numeric come back null from
                            // TransPlan and are skipped, so the result can hold fewer plans than
                            // the response listed.
                            if (plan == null) continue;
                            plans.Add(plan);
                            // Every plan read here also goes into the name cache, which makes
                            // later GetPlanIdByName calls work for these names.
                            RefreshPlanMap(plan.PlanName, plan.PlanId);
                        }
                    }
                }
            }
            // Callers get null, never an empty array, when no plan was parsed.
            if (plans != null && plans.Count > 0)
            {
                return plans.ToArray();
            }
            return null;
        }

        /// <summary>
        /// 获取推广计划
        /// </summary>
        /// <returns></returns>
        public SEAPICommons.common.SEPlan[] GetAllPlan()
        {
            log.Debug("Plan--GetAllPlan--Start--");
            ShenmaHTTPBase http = new ShenmaHTTPBase();
            http.Header = header;
            // A null body asks the endpoint for all plans; the response is then handled exactly as
            // in GetPlanById.
            http.Body = null;
            string res = http.Post(getAllPlanUrl);
            string log_msg = "[shenma.GetAllPlan] - response=" + res;
            log.Debug(log_msg);
            log.Debug("Plan--GetAllPlan--End--");
            List<SEPlan> plans = null;
            if (!string.IsNullOrEmpty(res))
            {
                JObject response = (JObject)JsonConvert.DeserializeObject(res);
                JObject jheader = (JObject)JsonConvert.DeserializeObject(response["header"].ToString());
                int status = 0;
                int.TryParse(jheader["status"].ToString(), out status);
                if ((status == 0 || status == 1))
                {
                    JObject jbody = (JObject)JsonConvert.DeserializeObject(response["body"].ToString());
                    JArray jcampaigns = (JArray)JsonConvert.DeserializeObject(jbody["campaignTypes"].ToString());
                    if (jcampaigns.Count != 0)
                    {
                        plans = new List<SEPlan>();
                        SEPlan plan = null;
                        for (int i = 0; i < jcampaigns.Count; i++)
                        {
                            plan = TransPlan(jcampaigns[i]);
                            if (plan == null) continue;
                            plans.Add(plan);
                            RefreshPlanMap(plan.PlanName, plan.PlanId);
                        }
                    }
                }
            }
            if (plans != null && plans.Count > 0)
            {
                return plans.ToArray();
            }
            return null;
        }

        /// <summary>
        /// 增加推广计划
        /// </summary>
        /// <param name="plan">推广计划对象</param>
        /// <returns></returns>
        public SEAPICommons.common.OperResult AddPlan(SEAPICommons.common.SEPlan plan)
        {
            // Wraps the single plan in a one-element array, so the batch path and its OperResult
            // rules apply unchanged.
            return AddPlan(new SEPlan[] { plan });
        }

        /// <summary>
        /// 增加推广计划
        /// </summary>
        /// <param name="plan">推广计划对象</param>
        /// <returns></returns>
        public SEAPICommons.common.OperResult AddPlan(SEAPICommons.common.SEPlan[] plan)
        {
            OperResult opr = new OperResult();
            try
            {
                log.Debug("Plan--AddPlan--Start--");
                ShenmaHTTPBase http = new ShenmaHTTPBase();
                http.Header = header;
                // BuildPlanJson writes campaignId only when PlanId is above 0, so new plans
                // normally go out without an ID and get one from the response.
                http.Body = BuildPlanJson(plan);
                string res = http.Post(addCampaignUrl);
                string log_msg = "[shenma.AddPlan] - response=" + res;
                log.Debug(log_msg);
                log.Debug("Plan--AddPlan--End--");
                // Unlike the Get methods, a null or empty response is not checked here. Any parse
                // error is caught below, logged, and returns an opr marked as failed.
                JObject response = (JObject)JsonConvert.DeserializeObject(res);
                JObject jheader = (JObject)JsonConvert.DeserializeObject(response["header"].ToString());
                // Status is compared as text here, so a value such as " 0" falls to the
                // total-failure branch, unlike the parsed comparisons in the other methods.
                if (jheader["status"].ToString() == "0" || jheader["status"].ToString() == "1")
                {
                    List<SEAPICommons.common.SEPlan> plans = new List<SEPlan>();
                    OperFailureCollection failureCollection = new OperFailureCollection();
                    JObject jbody = (JObject)JsonConvert.DeserializeObject(response["body"].ToString());
                    // Response entries are matched to the request by position: entry i is taken to
                    // describe plan[i], so the response order must follow the request order.
                    JArray jcampaigns = (JArray)JsonConvert.DeserializeObject(jbody["campaignTypes"].ToString());
                    if (jcampaigns.Count != 0)
                    {
                        long id = -1;
                        for (int i = 0; i < jcampaigns.Count; i++)
                        {
                            // When campaignId does not parse, TryParse sets id to 0 and the plan
                            // counts as failed. The -1 start value is always overwritten.
                            long.TryParse(jcampaigns[i]["campaignId"].ToString(), out id);
                            if (id > 0)
                            {
                                // On success the caller's own SEPlan object receives its new
                                // PlanId, so the objects passed in are changed in place as well as
                                // returned in opr.Obj.
                                RefreshPlanMap(plan[i].PlanName, id);
                                plan[i].PlanId = id;
                                plans.Add(plan[i]);
                            }
                            else
                            {
                                OperFailure failure = new OperFailure();
                                failure.FailureObj = plan[i];
                                failureCollection.Add(failure);
                            }
                        }
                    }
                    // Full success requires one positive ID for every requested plan; for example,
                    // 3 plans with 2 valid IDs go to the else branch.
                    if (plans.Count == plan.Length)// 全部操作成功
                    {
                        opr.Code = AGSTATUS.SUCESS;
                        opr.Obj = plans.ToArray();
                    }
                    else
                    {
                        // With status "1", the failures listed in the response header are mapped
                        // back onto the request plans by GetFailures, and the result is marked
                        // partial.
                        if (jheader["status"].ToString() == "1")// 部分操作成功，部分失败
                        {
                            JArray jFailures = (JArray)JsonConvert.DeserializeObject(jheader["failures"].ToString());
                            opr.FailureCollection = GetFailures<SEPlan>(jFailures, plan);
                            opr.Code = AGSTATUS.PARTIAL_FAIL;
                        }
                    }
                }
                else// 操作全部失败
                {
                    // Any status other than 0 or 1 reads header.failures; if that member is absent
                    // the exception lands in the catch block and still yields FAIL.
                    JArray jFailures = (JArray)JsonConvert.DeserializeObject(jheader["failures"].ToString());
                    opr.FailureCollection = GetFailures<SEPlan>(jFailures, plan);
                    opr.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                log.Error("AddPlan() errors.", ex);
                opr.Code = AGSTATUS.FAIL;
            }
            return opr;
        }//end method AddPlan()

        /// <summary>
        /// 删除推广计划
        /// </summary>
        /// <param name="plan">推广计划列表</param>
        /// <returns></returns>
        public SEAPICommons.common.OperResult DeletePlan(SEAPICommons.common.SEPlan[] plan)
        {
            log.Debug("Plan--DeletePlan--Start--");
            OperResult opr = new OperResult();
            try
            {
                // Same hand-built fragment as in GetPlanById, taken from each plan's PlanId. For
                // plans with IDs 7 and 8 it gives "campaignIds":[7,8].
                string body = "\"campaignIds\":[";
                for (int i = 0; i < plan.Length; i++)
                {
                    body += plan[i].PlanId.ToString() + ",";
                }
                body = body.TrimEnd(',');
                body += "]";

                ShenmaHTTPBase http = new ShenmaHTTPBase();
                http.Header = header;
                http.Body = body;
                // Uses the HTTP DELETE helper instead of Post; the parsing below follows the same
                // header.status layout.
                string res = http.Delete(deleteCampaignUrl);
                string log_msg = "[shenma.DeletePlan] - response=" + res;

                log.Debug(log_msg);
                log.Debug("Plan--DeletePlan--End--");
                // An empty response is treated as outright failure, not as an empty success.
                if (!string.IsNullOrEmpty(res))
                {
                    JObject response = (JObject)JsonConvert.DeserializeObject(res);
                    JObject jheader = (JObject)JsonConvert.DeserializeObject(response["header"].ToString());
                    int status = 0;
                    int.TryParse(jheader["status"].ToString(), out status);
                    // The numeric status is cast straight to AGSTATUS and is overwritten only for
                    // status 1, so any other value from the server passes through as the code.
                    opr.Code = (AGSTATUS)status;
                    if (status == 0 || status == 1)
                    {
                        // The whole request array is returned as Obj even on partial success; the
                        // entries that failed are told apart through FailureCollection.
                        opr.Obj = plan;
                        if (status == 1)
                        {
                            JArray jFailures = (JArray)JsonConvert.DeserializeObject(jheader["failures"].ToString());
                            opr.FailureCollection = GetFailures<SEPlan>(jFailures, plan);
                            opr.Code = AGSTATUS.PARTIAL_FAIL;
                        }
                    }
                    else
                    {
                        JArray jFailures = (JArray)JsonConvert.DeserializeObject(jheader["failures"].ToString());
                        opr.FailureCollection = GetFailures<SEPlan>(jFailures, plan);
                        // On failure Obj still holds the request plans, so callers can see what
                        // was attempted alongside FailureCollection.
                        opr.Obj = plan;
                    }
                }
                else
                {
                    opr.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                log.Error("DeletePlan() errors.", ex);
                opr.Code = AGSTATUS.FAIL;
            }
            return opr;
        }

        /// <summary>
        /// 修改推广计划
        /// </summary>
        /// <param name="plan">推广计划</param>
        /// <returns></returns>
        public SEAPICommons.common.OperResult UpdatePlan(SEAPICommons.common.SEPlan plan)
        {
            // Same single-to-batch wrapper as AddPlan.
            return UpdatePlan(new SEPlan[] { plan });
        }

        /// <summary>
        /// 修改推广计划
        /// </summary>
        /// <param name="plans">推广计划</param>
        /// <returns></returns>
        public SEAPICommons.common.OperResult UpdatePlan(SEAPICommons.common.SEPlan[] plans)
        {
            OperResult opr = new OperResult();
            try
            {
                log.Debug("Plan--UpdatePlan--Start--");
                ShenmaHTTPBase http = new ShenmaHTTPBase();
                http.Header = header;
                http.Body = BuildPlanJson(plans);
                string res = http.Post(updateCampaignUrl);
                string log_msg = "[shenma.UpdatePlan] - response=" + res;
                log.Debug(log_msg);
                log.Debug("Plan--UpdatePlan--End--");
                // The response is parsed without an empty check; a null or malformed reply throws
                // and is handled in the catch block.
                JObject response = (JObject)JsonConvert.DeserializeObject(res);
                JObject jheader = (JObject)JsonConvert.DeserializeObject(response["header"].ToString());
                int status = 0;
                int.TryParse(jheader["status"].ToString(), out status);
                // The code first takes the server status value cast to AGSTATUS; the branches
                // below add Obj and failures but do not change it.
                opr.Code = (AGSTATUS)status;
                if (status == 0 || status == 1)
                {
                    JObject jbody = (JObject)JsonConvert.DeserializeObject(response["body"].ToString());
                    JArray jplans = (JArray)JsonConvert.DeserializeObject(jbody["campaignTypes"].ToString());
                    if (jplans.Count != 0)
                    {
                        List<SEPlan> result_plans = new List<SEPlan>();
                        SEPlan plan = null;
                        for (int i = 0; i < jplans.Count; i++)
                        {
                            // The two-argument TransPlan returns the caller's own plan whose
                            // PlanId matches the response campaignId, so Obj holds the request
                            // objects, not values read back from the server. Response IDs with no
                            // matching request plan are skipped.
                            plan = TransPlan(jplans[i], plans);
                            if (plan == null) continue;
                            result_plans.Add(plan);
                            // Because RefreshPlanMap never overwrites an existing name key, a
                            // renamed plan is cached under its new name while the old name still
                            // maps to the same ID.
                            RefreshPlanMap(plan.PlanName, plan.PlanId);
                        }

                        opr.Obj = result_plans.ToArray();
                    }

                    if (status == 1)
                    {
                        JArray jFailures = (JArray)JsonConvert.DeserializeObject(jheader["failures"].ToString());
                        // With status 1, Obj keeps the plans that came back and FailureCollection
                        // lists the rejected ones.
                        opr.FailureCollection = GetFailures<SEPlan>(jFailures, plans);
                    }
                }
                else
                {
                    JArray jFailures = (JArray)JsonConvert.DeserializeObject(jheader["failures"].ToString());
                    opr.FailureCollection = GetFailures<SEPlan>(jFailures, plans);
                }
            }
            catch (Exception ex)
            {
                // Only the error is logged here; opr keeps whatever Code the earlier steps had
                // set.
                log.Error("UpdatePlan() errors.", ex);
            }
            return opr;
        }

        /// <summary>
        /// 通过计划名称获取计划ID
        /// </summary>
        /// <param name="planname">计划名称</param>
        /// <returns></returns>
        public long GetPlanIdByName(string planname)
        {
            long planId = 0;
            // Names are normalized with ToLower and Trim, the same way RefreshPlanMap stores them,
            // so " Brand " and "brand" find the same entry.
            if (!string.IsNullOrEmpty(planname) && _planMap != null && _planMap.ContainsKey(planname.ToLower().Trim()))
            {
                _planMap.TryGetValue(planname.ToLower().Trim(), out planId);
                return planId;
            }
            else
            {
                // 0 stands for "not cached". It is also returned for a null or empty name and when
                // the cache was never built.
                return 0;
            }
        }

        #endregion

        #region -- 私有函数 --

        /// <summary>
        /// 组建Plan对象的Json
        /// </summary>
        /// <param name="plans"></param>
        /// <returns></returns>
        private string BuildPlanJson(SEPlan[] plans)
        {
            // Produces the "campaignTypes" array member used by both add and update. For a plan
            // with PlanId 12, name A"B and Budget 0 specified, the element is
            // {"campaignId":12,"campaignName":"A\"B","budget":0}.
            string body = "\"campaignTypes\":[";
            for (int i = 0; i < plans.Length; i++)
            {
                body += "{";
                // Writing the ID only for positive values is what separates an update payload from
                // an add payload.
                if (plans[i].PlanId > 0)
                {
                    body += "\"campaignId\":" + plans[i].PlanId.ToString() + ",";
                }
                if (plans[i].PlanNameSpecified)
                {
                    // Backslashes are escaped before quotes. Escaping quotes first would have the
                    // second Replace double the backslash it had just inserted.
                    body += "\"campaignName\":\"" + plans[i].PlanName.Replace("\\", @"\\").Replace("\"", "\\\"") + "\",";
                }
                // Pause is sent only when PauseStatus equals WhetherType.TYPE_YES, and it goes out
                // as a quoted string, "true" or "false", not as a JSON boolean.
                if (plans[i].PauseStatus == (int)WhetherType.TYPE_YES)
                {
                    body += "\"pause\":\"" + plans[i].Pause.ToString().ToLower() + "\",";
                }
                if (plans[i].BudgetSpecified)
                {
                    // A zero budget is written as 0 for an existing plan and as null for a new one
                    // (PlanId 0 or less).
                    if (plans[i].Budget == 0)
                    {
                        if (plans[i].PlanId > 0)
                        {
                            body += "\"budget\":0,";
                        }
                        else
                        {
                            body += "\"budget\":null,";
                        }
                    }
                    else
                    {
                        body += "\"budget\":" + plans[i].Budget.ToString() + ",";
                    }
                }
                if (plans[i].RegionTargetSpecified)
                {
                    if (plans[i].RegionTarget != null && plans[i].RegionTarget.Length != 0)
                    {
                        // A single entry of "使用账户地域" becomes an empty array, while a null or empty
                        // target becomes ["所有地域"]; TransPlan drops that second value again when
                        // reading.
                        if (plans[i].RegionTarget.Length == 1 && plans[i].RegionTarget[0] == "使用账户地域")
                        {
                            body += "\"regionTarget\":[],";
                        }
                        else
                        {
                            body += "\"regionTarget\":" + TransStringArrayToJson(plans[i].RegionTarget) + ",";
                        }
                    }
                    else
                    {
                        body += "\"regionTarget\":[\"所有地域\"],";
                    }
                }
                if (plans[i].ExcludeIpSpecified)
                {
                    if (plans[i].ExcludeIp != null && plans[i].ExcludeIp.Length != 0)
                    {
                        body += "\"excludeIp\":" + TransStringArrayToJson(plans[i].ExcludeIp) + ",";
                    }
                    else
                    {
                        // An empty or null exclude list goes out as ["$"]. TransPlan ignores any
                        // list whose first item is "$", so the round trip gives back an unset
                        // ExcludeIp.
                        body += "\"excludeIp\":[\"$\"],";
                    }
                }
                // Unlike the fields above, negative words are also sent whenever the array is
                // non-null, even if the Specified flag is false.
                if (plans[i].NegativeWordsSpecified || plans[i].NegativeWords != null)
                {
                    if (plans[i].NegativeWords != null && plans[i].NegativeWords.Length != 0)
                    {
                        body += "\"negativeWords\":" + TransStringArrayToJson(plans[i].NegativeWords) + ",";
                    }
                    else
                    {
                        body += "\"negativeWords\":[\"$\"],";
                    }
                }
                // Exact negative words follow the same rule: sent when specified or non-null, with
                // ["$"] standing for an empty list.
                if (plans[i].ExactNegativeWordsSpecified || plans[i].ExactNegativeWords != null)
                {
                    if (plans[i].ExactNegativeWords != null && plans[i].ExactNegativeWords.Length != 0)
                    {
                        body += "\"exactNegativeWords\":" + TransStringArrayToJson(plans[i].ExactNegativeWords) + ",";
                    }
                    else
                    {
                        body += "\"exactNegativeWords\":[\"$\"],";
                    }
                }
                if (plans[i].ShowProbSpecified)
                {
                    body += "\"showProb\":" + plans[i].ShowProb.ToString() + ",";
                }
                // A specified but empty schedule is written as "schedule":[], which differs from
                // leaving the member out.
                if (plans[i].ScheduleSpecified)
                {
                    body += "\"schedule\":[";
                    if (plans[i].Schedule != null && plans[i].Schedule.Length != 0)
                    {
                        foreach (Schedule sch in plans[i].Schedule)
                        {
                            // Each slot is written as {"weekDay":d,"startHour":s,"endHour":e}
                            // using the numeric values as they are; their ranges are not checked
                            // here.
                            body += "{\"weekDay\":" + sch.WeekDay.ToString() + ",\"startHour\":" + sch.StartHour.ToString() +
                                ",\"endHour\":" + sch.EndHour.ToString() + "},";
                        }
                        body = body.TrimEnd(new char[] { ',' });
                    }
                    body += "],";
                }
                // Strips the comma after the last field; a plan with no fields set becomes {}.
                body = body.TrimEnd(',');
                body += "},";
            }
            // Strips the comma after the last plan object; an empty plans array yields
            // "campaignTypes":[].
            body = body.TrimEnd(',');
            body += "]";
            return body;
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="jCampaign"></param>
        /// <returns></returns>
        private SEPlan TransPlan(JToken jCampaign)
        {
            SEPlan plan = null;
            long id = -1;
            // Returns null when campaignId is not numeric. Each key read below is turned to text
            // with ToString and no null check, so every listed member must be present in each
            // campaign object.
            if (long.TryParse(jCampaign["campaignId"].ToString(), out id))
            {
                plan = new SEPlan();
                plan.PlanId = id;
                plan.PlanName = jCampaign["campaignName"].ToString();
                // Pause is true only for the text "true", compared case-insensitively after
                // trimming; anything else becomes false.
                plan.Pause = jCampaign["pause"].ToString().ToLower().Trim() == "true";
                double budget = 0;
                // A budget, showProb or status that fails to parse leaves the SEPlan property
                // unassigned instead of failing the whole plan.
                if (double.TryParse(jCampaign["budget"].ToString(), out budget))
                {
                    plan.Budget = budget;
                }
                int showProb = 0;
                if (int.TryParse(jCampaign["showProb"].ToString(), out showProb))
                {
                    plan.ShowProb = showProb;
                }
                int status = 0;
                if (int.TryParse(jCampaign["status"].ToString(), out status))
                {
                    plan.Status = status;
                }
                string[] strs = null;
                strs = TransJsonToStringArray(jCampaign["regionTarget"].ToString());
                // Only the first element is checked against "所有地域", so ["所有地域"] leaves
                // RegionTarget unset while a longer list starting with it is also dropped.
                if (strs != null && strs.Length != 0 && strs[0] != "所有地域")
                {
                    plan.RegionTarget = strs;
                }
                strs = TransJsonToStringArray(jCampaign["excludeIp"].ToString());
                // The "$" placeholder written by BuildPlanJson for empty lists is checked as the
                // first element here and in the two checks below.
                if (strs != null && strs.Length != 0 && strs[0] != "$")
                {
                    plan.ExcludeIp = strs;
                }
                strs = TransJsonToStringArray(jCampaign["negativeWords"].ToString());
                if (strs != null && strs.Length != 0 && strs[0] != "$")
                {
                    plan.NegativeWords = strs;
                }
                strs = TransJsonToStringArray(jCampaign["exactNegativeWords"].ToString());
                if (strs != null && strs.Length != 0 && strs[0] != "$")
                {
                    plan.ExactNegativeWords = strs;
                }
                // The schedule member must parse as a JSON array; an empty array leaves
                // plan.Schedule unassigned.
                JArray jschedule = (JArray)JsonConvert.DeserializeObject(jCampaign["schedule"].ToString());
                if (jschedule.Count != 0)
                {
                    long weekDay = -1;
                    long startHour = -1;
                    long endHour = -1;
                    plan.Schedule = new Schedule[jschedule.Count];
                    for (int i = 0; i < jschedule.Count; i++)
                    {
                        plan.Schedule[i] = new Schedule();
                        // All three fields must parse for any of them to be copied. If weekDay
                        // parses but startHour does not, the slot stays a default Schedule object,
                        // yet it still takes its place in the array.
                        if (long.TryParse(jschedule[i]["weekDay"].ToString(), out weekDay) &&
                            long.TryParse(jschedule[i]["startHour"].ToString(), out startHour) &&
                            long.TryParse(jschedule[i]["endHour"].ToString(), out endHour))
                        {
                            plan.Schedule[i].WeekDay = weekDay;
                            plan.Schedule[i].StartHour = startHour;
                            plan.Schedule[i].EndHour = endHour;
                        }
                    }
                }
            }
            return plan;
        }
        /// <summary>
        /// Finds the plan in the caller's array whose PlanId equals the response campaignId,
        /// returning the first match or null. Nothing from the response other than the ID is copied
        /// onto it.
        /// </summary>
        private SEPlan TransPlan(JToken jCampaign, SEPlan[] plans)
        {
            SEPlan plan = null;
            long id = -1;
            if (long.TryParse(jCampaign["campaignId"].ToString(), out id))
            {
                foreach (SEPlan p in plans)
                {
                    if (p.PlanId == id)
                    {
                        plan = p;
                        break;
                    }
                }
            }
            return plan;
        }

        /// <summary>
        /// 刷新计划名称和计划ID的对应
        /// </summary>
        /// <param name="planName"></param>
        /// <param name="planID"></param>
        private void RefreshPlanMap(string planName, long planID)
        {
            // Builds the cache lazily, so ClearCache or a fresh instance only needs a null
            // reference.
            if (_planMap == null)
            {
                _planMap = new Dictionary<string, long>();
            }
            // The first ID stored for a name wins: a later call with the same normalized name is
            // ignored even if the ID differs. Empty names and IDs of 0 or less are never cached.
            if (!string.IsNullOrEmpty(planName) && !_planMap.ContainsKey(planName.ToLower().Trim()) && planID > 0)
            {
                _planMap.Add(planName.ToLower().Trim(), planID);
            }
        }

        /// <summary>
        /// 批量将推广计划转化为Map
        /// </summary>
        /// <param name="plans"></param>
        /// <returns></returns>
        private Dictionary<long, SEPlan> PlansToMap(SEPlan[] plans) 
        {
            // Returns null instead of an empty dictionary when there are no plans; GetPlan calls
            // ContainsKey on its argument and needs a non-null map.
            if (plans == null || plans.Length == 0)
                return null;

            Dictionary<long, SEPlan> _planIdMap = new Dictionary<long, SEPlan>();
            foreach (SEPlan plan in plans)
            {
                // When several plans share a PlanId, the first one in array order is kept and
                // later ones are skipped.
                if (_planIdMap.ContainsKey(plan.PlanId))
                {
                    continue;
                }
                _planIdMap.Add(plan.PlanId, plan);
            }

            return _planIdMap;
        }

        /// <summary>
        /// 根据Map取出
        /// </summary>
        /// <param name="planMap"></param>
        /// <param name="planId"></param>
        /// <returns></returns>
        private SEPlan GetPlan(Dictionary<long, SEPlan> planMap, long planId)
        {
            // Returns null when the ID is absent, so callers can tell "not found" from a match.
            if (planMap.ContainsKey(planId))
                return planMap[planId];
            return null;
        }

        #endregion
    }
}

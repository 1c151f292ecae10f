/*
 * Raises, lowers or sets the bids of Baidu keywords in bulk, chosen by account, by plan name or by
 * unit name, and appends one tab-separated result row per account, plan or unit to a record file.
 * Each entry point gets an API client per account and turns plans into units through GetSEUnits.
 * It then hands the units to UpdateByUnits, which batches unit ids into
 * UpdateKeywordPriceByUnitid. That method fetches the keywords, computes each new bid with
 * GetNewPrice, submits only the changed ones and counts successes and failures. The price strategy
 * and record path are fixed at construction and shared by every call. Status text and progress go
 * out through the base class events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Xml.Serialization;
using System.Configuration;
using System.IO;

using NorraTor.Function;
using NorraTor.RENTETIX;
using SEAPICommons.common;
using NorraTor.Entity;

using System.Security;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

using SEUnitBaiduV2 = SEAPICommons.common.SEUnit; // the callers name 022's SEUnit by its V2 name
namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// Baidu implementation of the price updater; each Upload method returns 0 whatever happens, so
    /// results show only in the record file and the output events.
    /// </summary>
    class BaiduKeywordPriceUpdater : IKeywordPriceUpdate
    {
        /// <summary>
        /// Plan ids sent per GetUnitByIds call in GetSEUnits; for example, 250 plans go out as
        /// batches of 100, 100 and 50.
        /// </summary>
        const int planidlimit = 100;
        /// <summary>
        /// Unit ids per keyword fetch in UpdateByUnits; it stays 10 unless the constructor finds
        /// adgroupsize_baidu in the app settings.
        /// </summary>
        int unitidlimit = 10;//每批提交的单元数目

        /// <summary>
        /// Strategy that GetNewPrice applies to every keyword, and that GetStrategy writes into
        /// every record row.
        /// </summary>
        UpdatePriceType updateType;
        /// <summary>
        /// File that every record row is appended to; it is opened and closed once for each row.
        /// </summary>
        string recordPath;
        public BaiduKeywordPriceUpdater(UpdatePriceType type,string recordPath)
        {
            this.recordPath = recordPath;
            this.updateType = type;

            
            // Scans the keys so the setting is read only when it is present: a missing key keeps
            // 10, while a non-numeric value makes Convert.ToInt32 throw, so the constructor fails.
            foreach (string item in ConfigurationSettings.AppSettings.AllKeys)
            {
                if (item == "adgroupsize_baidu")
                {
                    unitidlimit = Convert.ToInt32(ConfigurationSettings.AppSettings["adgroupsize_baidu"].ToString());
                    CLLog.Info("unitidlimit=" + unitidlimit);
                    break;
                }
            }
        }

        /// <summary>
        /// 根据单元批量更新
        /// </summary>
        /// <param name="clservice"></param>
        /// <param name="seunits"></param>
        /// <returns></returns>
        private MultiValue UpdateByUnits(CLService clservice,List<SEUnit> seunits)
        {
            // Splits the units into batches of unitidlimit ids and sums the counts of all batches;
            // 23 units with a limit of 10 go out as 10 and 10 here, then the remaining 3 in the
            // tail block.
            MultiValue ret = new MultiValue();

            List<long> unitIds = new List<long>();

            int successCnt = 0;
            int failCnt = 0;
            foreach (SEUnit item in seunits)
            {
                unitIds.Add((item as SEUnitBaiduV2).UnitId);
                // The test is equality, not >=, so a limit of 0 or less never matches and every
                // unit ends up in the single tail batch below.
                if (unitIds.Count == unitidlimit)
                {
                    MultiValue temp = UpdateKeywordPriceByUnitid(unitIds, clservice);
                    successCnt += temp.SuccessCnt;
                    failCnt += temp.FailCnt;
                    unitIds.Clear();
                }
            }

            // Sends the ids left over after the last full batch; this is skipped when the count
            // divided evenly.
            if (unitIds.Count > 0)
            {
                MultiValue temp = UpdateKeywordPriceByUnitid(unitIds, clservice);
                successCnt += temp.SuccessCnt;
                failCnt += temp.FailCnt;
                unitIds.Clear();
            }

            ret.SuccessCnt = successCnt;
            ret.FailCnt = failCnt;

            return ret;
        }
        /// <summary>
        /// 根据一组单元，拿回所有下面的关键词，修改价格，提交保存
        /// </summary>
        /// <param name="unitIds"></param>
        /// <param name="clservice"></param>
        /// <returns></returns>
        private MultiValue UpdateKeywordPriceByUnitid(List<long> unitIds,CLService clservice)
        {
            InvokeOutputText(string.Format("正在更新{0}个单元底下的关键词", unitIds.Count));
            MultiValue ret = new MultiValue();
            int successCnt = 0;
            int failCnt = 0;

            // Fetches all keywords under the given units in one call; a failed fetch is only
            // logged, and the batch then reports 0 successes and 0 failures.
            OperResult ret_getkw = clservice.GetKeywordsV3(unitIds.ToArray(), 5);
            Dictionary<long, SEKeyword> keywordIdkeyword = new Dictionary<long, SEKeyword>();

            if (ret_getkw.Code == SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
            {
                SEKeyword[] seKeywords = ret_getkw.Obj as SEKeyword[];
                if (seKeywords != null && seKeywords.Length > 0)
                {
                    List<SEKeyword> updateKeywords = new List<SEKeyword>();
                    foreach (SEKeyword item in seKeywords)
                    {
                        double oldPrice = (item as SEKeywordBaiduV2).Price;
                        double newPrice = GetNewPrice((item as SEKeywordBaiduV2).Price, updateType);
                        SEKeyword newKeyword = GenSeKeyword(item, newPrice);

                        // Skips a keyword whose bid difference rounds to 0.00, and counts it
                        // neither as a success nor as a failure; 1.00 to 1.004 is skipped, while
                        // 1.00 to 1.01 is sent.
                        if (Math.Round(oldPrice - newPrice, 2) == 0)
                        {//不处理
                            continue;
                        }
                        else
                        {
                            // Keyed by keyword id, so an id repeated within one fetch would make
                            // Dictionary.Add throw.
                            keywordIdkeyword.Add((newKeyword as SEKeywordBaiduV2).KeywordId, item);
                            updateKeywords.Add(newKeyword);
                        }
                    }

                    // Submits only the changed keywords, in one call, even when that list is
                    // empty.
                    OperResult update_ret = clservice.UpdateKeywordV2(updateKeywords.ToArray());
                    if (update_ret.Code == SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
                    {
                        SEKeyword[] handledKeywords = update_ret.Obj as SEKeyword[];
                        // Success is the length of the array the service returns, not the number
                        // submitted.
                        successCnt += handledKeywords.Length;
                    }
                    else
                    {
                        string msg = update_ret.Message;
                        // A failed submit counts every submitted keyword as failed, and the
                        // service message goes into no record.
                        failCnt += updateKeywords.Count;
                    }
                }
            }
            else
            {
                string msg = ret_getkw.Message;
                CLLog.Error(msg);
            }

            ret.SuccessCnt = successCnt;
            ret.FailCnt = failCnt;

            return ret;
        }

        /// <summary>
        /// 根据账户更新keyword价格
        /// </summary>
        /// <param name="accounts"></param>
        /// <returns></returns>
        public override int UploadByAccounts(List<string> accounts)
        {
            // Processes accounts one at a time; every account gets a record row (0 and 0 when no
            // client, no plans or no units) and one progress step.
            foreach (string account in accounts)
            {
                string err = null;

                int successCnt = 0;
                int failCnt = 0;

                InvokeOutputText(string.Format("开始上传{0}的物料", account));
                // err receives any error text from the cache lookup; a null client skips the
                // update but not the record row.
                AGAPI.AGAPI api = AGAPICache.GetAPIPro(EngineType.BAIDU, account, ref err);
                if (api != null)
                {
                    // Loads every plan of the account, then every unit of those plans, before
                    // touching any keyword.
                    SEPlan[] seplans = api.clService.GetAllPlanV2();
                    if (seplans != null && seplans.Length > 0)
                    {
                        InvokeOutputText(string.Format("{0}下存在{1}个计划", account, seplans.Length));
                        List<SEUnit> seunits = GetSEUnits(seplans, api.clService);
                        if (seunits.Count > 0)
                        {
                            MultiValue ret = UpdateByUnits(api.clService, seunits);
                            successCnt += ret.SuccessCnt;
                            failCnt += ret.FailCnt;
                        }
                    }
                }

               
                AppendAccountRecord(account, successCnt, failCnt);
                ReportProgressValue(1);
            }
            
            InvokeOutputText(string.Format("已完成"));
            return 0;
        }
        /// <summary>
        /// 账户完成后记录在输出中
        /// </summary>
        /// <param name="accname"></param>
        /// <param name="successCnt"></param>
        /// <param name="failCnt"></param>
        void AppendAccountRecord(string accname, int successCnt, int failCnt)
        {
            // Appends a five-column row: engine label, account, strategy text, success count and
            // failure count.
            using (StreamWriter sw = new StreamWriter(recordPath, true, Encoding.UTF8))
            {
                string record = "百度\t" + accname + "\t" + GetStrategy(updateType) + "\t" + successCnt + "\t" + failCnt;
                sw.WriteLine(record);
            }
        }

        /// <summary>
        /// Six-column form of the row, with the plan name between account and strategy;
        /// UploadByPlans uses it.
        /// </summary>
        void AppendPlanRecord(string accname,string plan, int successCnt, int failCnt)
        {
            using (StreamWriter sw = new StreamWriter(recordPath, true, Encoding.UTF8))
            {
                string record = "百度\t" + accname + "\t" + plan + "\t" + GetStrategy(updateType) + "\t" + successCnt + "\t" + failCnt;
                sw.WriteLine(record);
            }
        }

        /// <summary>
        /// 根据seKeyword和需要变成的新价格，生成新的seKeyword
        /// </summary>
        /// <param name="sek"></param>
        /// <param name="newPrice"></param>
        /// <returns></returns>
        SEKeyword GenSeKeyword(SEKeyword sek,double newPrice)
        {
            // Copies only the unit id, keyword id and keyword text, adds the new bid and flags the
            // price as specified, so the update carries no other keyword fields.
            SEKeyword obj = new SEKeyword();
            (obj as SEKeywordBaiduV2).UnitId = (sek as SEKeywordBaiduV2).UnitId;
            (obj as SEKeywordBaiduV2).KeywordId = (sek as SEKeywordBaiduV2).KeywordId;
            (obj as SEKeywordBaiduV2).Keyword = (sek as SEKeywordBaiduV2).Keyword;
            (obj as SEKeywordBaiduV2).Price = newPrice;
            (obj as SEKeywordBaiduV2).PriceSpecified = true;

            return obj;
        }

        /// <summary>
        /// 根据价格调整策略计算新价格
        /// </summary>
        /// <param name="oldPrice"></param>
        /// <param name="updatePriceType"></param>
        /// <returns></returns>
        double GetNewPrice(double oldPrice, UpdatePriceType updatePriceType)
        {
            // Starts from the old bid, so a Specify filter that does not match, or a PriceType
            // with no case, returns the old bid unchanged.
            double newPrice = oldPrice;
            switch (updatePriceType.PriceType)
            {
                case UpdatePriceType.UpdateType.Price:
                    // Price adds Value as an absolute amount: 1.2 with Value 0.5 gives 1.7.
                    newPrice = newPrice + updatePriceType.Value;
                    break;

                case UpdatePriceType.UpdateType.Percentage:
                    // Percentage treats Value as a percent of the old bid: 2.0 with Value 10 gives
                    // 2.0 + 0.1 * 2.0 = 2.2, and Value -10 gives 1.8.
                    newPrice = newPrice + updatePriceType.Value / 100 * newPrice;
                    break;
                case UpdatePriceType.UpdateType.Specify:
                    switch (updatePriceType.Filter)
                    {
                        case UpdatePriceType.FiltType.ALL:
                            // ALL sets every bid to Value, whatever the old bid was.
                            newPrice = updatePriceType.Value;
                            break;

                        case UpdatePriceType.FiltType.LARGE:
                            // The filters compare the old bid with FiltValue after rounding the
                            // difference to four places, so tiny float noise cannot flip equality;
                            // with FiltValue 5, LARGE changes 6 but not 5, while LARGEEQUAL
                            // changes both.
                            if (Math.Round(oldPrice - updatePriceType.FiltValue, 4) > 0)
                            {
                                newPrice = updatePriceType.Value;
                            }
                            break;

                        case UpdatePriceType.FiltType.LARGEEQUAL:
                            if (Math.Round(oldPrice - updatePriceType.FiltValue, 4) >= 0)
                            {
                                newPrice = updatePriceType.Value;
                            }
                            break;

                        case UpdatePriceType.FiltType.LESS:
                            if (Math.Round(oldPrice - updatePriceType.FiltValue, 4) < 0)
                            {
                                newPrice = updatePriceType.Value;
                            }
                            break;

                        case UpdatePriceType.FiltType.LESSEQUAL:
                            if (Math.Round(oldPrice - updatePriceType.FiltValue, 4) <= 0)
                            {
                                newPrice = updatePriceType.Value;
                            }
                            break;
                    }
                    break;

            }

            // A negative result falls back to the old bid rather than to zero: 1.2 with Price
            // Value -3 gives -1.8, so 1.2 is kept.
            if (newPrice < 0)
                newPrice = oldPrice;

            return newPrice;
        }

        /// <summary>
        /// 根据计划补充单元列表
        /// </summary>
        /// <param name="seplans"></param>
        /// <param name="cLService"></param>
        /// <returns></returns>
        List<SEUnit> GetSEUnits(SEPlan[] seplans, CLService cLService)
        {
            // Collects the units of all given plans in batches of planidlimit plan ids; a batch
            // that returns null adds nothing and raises no error.
            List<long> planIds = new List<long>();
            List<SEUnit> seunits = new List<SEUnit>();
            foreach (SEPlan item in seplans)
            {
                planIds.Add((item as SEPlanBaiduV2).PlanId);
                if (planIds.Count == planidlimit)
                {
                    SEUnit[] temp = cLService.GetUnitByIds(planIds.ToArray(), 3);
                    if (temp != null)
                        seunits.AddRange(temp);
                    planIds.Clear();
                }
            }

            // Tail batch for the plans left after the last full batch of 100.
            if (planIds.Count > 0)
            {
                SEUnit[] temp = cLService.GetUnitByIds(planIds.ToArray(), 3);
                if (temp != null)
                    seunits.AddRange(temp);
                planIds.Clear();
            }

            return seunits;
        }


        public override int UploadByPlans(Dictionary<string, List<PlanInfo>> dic)
        {
            // An account with no client is skipped entirely, with no record rows and no progress
            // steps for its plans.
            foreach (string account in dic.Keys)
            {
                string err = null;
                InvokeOutputText(string.Format("开始上传{0}的物料", account));
                AGAPI.AGAPI api = AGAPICache.GetAPIPro(EngineType.BAIDU, account, ref err);
                if (api == null)
                {
                    continue;
                }

                // Plans are matched by name and loaded with GetAllPlan here, whereas
                // UploadByAccounts uses GetAllPlanV2.
                SEPlan[] seplans_ervice = api.clService.GetAllPlan();
                Dictionary<string, SEPlan> planId_seplan = TransToPlanDic(seplans_ervice);

                List<PlanInfo> plans = dic[account];

                foreach (PlanInfo plan in plans)
                {
                    // A plan name not found in the account gets a 0/0 row, and a found plan with
                    // no units gets no row at all; either way each plan advances progress by one.
                    if (planId_seplan.ContainsKey(plan.Name))
                    {
                        SEPlan seplan = planId_seplan[plan.Name];

                        List<SEUnit> seunits = GetSEUnits(new SEPlan[]{seplan}, api.clService);
                        if (seunits.Count > 0)
                        {
                            InvokeOutputText(string.Format("正在更新\t账户：{0} - 计划：{1} ({2}个单元) 下的关键词", account, plan.Name, seunits.Count));                            
                            MultiValue ret = UpdateByUnits(api.clService, seunits);
                            AppendPlanRecord(account, plan.Name, ret.SuccessCnt, ret.FailCnt);
                        }
                    }
                    else
                    {
                        AppendPlanRecord(account,  plan.Name,0, 0);
                    }

                    ReportProgressValue(1);
                }
            }
            InvokeOutputText(string.Format("已完成"));
            return 0;
        }

        /// <summary>
        /// Indexes plans by name; two plans with the same name make Add throw, which stops the
        /// whole upload.
        /// </summary>
        private Dictionary<string, SEPlan> TransToPlanDic(SEPlan[] seplans_ervice)
        {
            Dictionary<string, SEPlan> dic = new Dictionary<string, SEPlan>();
            foreach (SEPlan item in seplans_ervice)
            {
                dic.Add((item as SEPlanBaiduV2).PlanName, item);
            }
            return dic;
        }


        /// <summary>
        /// Groups the requested units by plan name and loads the units of each matching plan once.
        /// It then updates each requested unit alone, so each gets its own record row.
        /// </summary>
        public override int UploadByUnits(Dictionary<string, List<UnitInfo>> dic)
        {
            foreach (string account in dic.Keys)
            {
                string err = null;
                InvokeOutputText(string.Format("开始上传{0}的物料", account));
                AGAPI.AGAPI api = AGAPICache.GetAPIPro(EngineType.BAIDU, account, ref err);
                if (api == null)
                {
                    continue;
                }

                SEPlan[] seplans_service = api.clService.GetAllPlan();
                Dictionary<string, SEPlan> planId_seplan = TransToPlanDic(seplans_service);

                List<UnitInfo> units = dic[account];
                Dictionary<string, List<UnitInfo>> dicplanname_units = TransToUnitDic(units);

                // Plan names not found in the account are skipped, with no rows and no progress
                // for their units.
                foreach (string plan in dicplanname_units.Keys)
                {
                    if (planId_seplan.ContainsKey(plan))
                    {
                        InvokeOutputText(string.Format("账户：{0} - 计划：{1}", account, plan));
                        Dictionary<string, SEUnit> unitname_seunit = TransToSEUnitDic(GetSEUnits(new SEPlan[] { planId_seplan[plan] }, api.clService));
                        List<UnitInfo> seunits_service = dicplanname_units[plan];
                        foreach (UnitInfo unit in seunits_service)
                        {
                            if (unitname_seunit.ContainsKey(unit.Name))
                            {
                                SEUnit unit1= unitname_seunit[unit.Name];
                                InvokeOutputText(string.Format("账户：{0} - 计划：{1} - 单元：{2}", account, plan,unit.Name));
                                // A one-unit list gives exactly one keyword fetch and one submit
                                // inside UpdateByUnits.
                                MultiValue ret = UpdateByUnits(api.clService, new List<SEUnit>() { unit1 });
                                AppendPlanRecord(account, plan, unit.Name, ret.SuccessCnt, ret.FailCnt);
                            }
                            else
                            {
                                // A unit name missing from the plan gets a 0/0 row.
                                AppendPlanRecord(account, plan,unit.Name, 0, 0);
                            }

                            ReportProgressValue(1);
                        }
                        
                    }
                }
            }     
            InvokeOutputText(string.Format("已完成"));
            return 0;
        }

        /// <summary>
        /// Indexes the units of one plan by name; duplicate unit names make Add throw.
        /// </summary>
        private Dictionary<string, SEUnit> TransToSEUnitDic(List<SEUnit> list)
        {
            Dictionary<string, SEUnit> dic=new Dictionary<string,SEUnit>();
            foreach (SEUnit item in list)
            {
                dic.Add((item as SEUnitBaiduV2).UnitName, item);
            }
            return dic;
        }

        /// <summary>
        /// Seven-column form of the row, adding the unit name after the plan; UploadByUnits uses
        /// it.
        /// </summary>
        void AppendPlanRecord(string accname, string plan,string unit, int successCnt, int failCnt)
        {
            using (StreamWriter sw = new StreamWriter(recordPath, true, Encoding.UTF8))
            {
                string record = "百度\t" + accname + "\t" + plan + "\t" + unit + "\t" + GetStrategy(updateType) + "\t" + successCnt + "\t" + failCnt;
                sw.WriteLine(record);
            }
        }

        /// <summary>
        /// Groups units under their PlanName, creating a plan's list on first sight and keeping
        /// input order within each list.
        /// </summary>
        private Dictionary<string, List<UnitInfo>> TransToUnitDic(List<UnitInfo> units)
        {
            Dictionary<string, List<UnitInfo>> dic=new Dictionary<string,List<UnitInfo>>();
            string planname;
            foreach (UnitInfo item in units)
            {
                planname = item.PlanName;
                if (!dic.ContainsKey(planname))
                {
                    dic.Add(planname, new List<UnitInfo>());
                }
                dic[planname].Add(item);
            }

            return dic;
        }
    }
}

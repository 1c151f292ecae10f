/*
 * Takes unit rows (UnitInfo, each carrying a media ID, account, plan name, unit name, pause text,
 * ratios and a price) and turns them into SEUnit requests. It adds, updates or deletes those units
 * through the per-account API returned by RENTETIXCache, and writes 忽略, 成功 or 错误 plus a message
 * onto each row. The name-based methods validate rows, resolve plan IDs by plan name, and wrap
 * preparation and submission in a loop that restarts the whole attempt after an exception, up to
 * five times; AddUnit can also create missing plans before the units. The ID-based methods group
 * rows by media and account, confirm the IDs exist with GetUnits, and retry single service calls
 * up to totalTryCnt times instead. errData is only added to, so an account name that once hit a
 * system-level error is rejected by later calls on the same instance; tempUnitSet is the batch
 * buffer that the sending paths fill up to a per-media limit and then clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NorraTor.Entity;
using SEAPICommons.common;
using NorraTor.Function;
using NorraTor.Common;

using System.Threading;
using Config = NorraTor.Common.Config;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV3;

// 022 has no Baidu V2 unit class: its SEUnit carries those members.
using SEUnitBaiduV2 = SEAPICommons.common.SEUnit;
namespace NorraTor.RENTETIX.Operate
{
    // The callers here name the session class RENTETIX and its cache RENTETIXCache: both are AGAPI/AGAPICache.
    using RENTETIX = NorraTor.RENTETIX.AGAPI;
    using RENTETIXCache = NorraTor.RENTETIX.AGAPICache;
    /// <summary>
    /// Each public method builds a new OperateInfo as its summary, and its OperateMsg collects
    /// per-row and per-account messages. Per-row outcomes are written onto the input OperateInfo
    /// objects themselves, so a caller needs both the summary and the rows.
    /// </summary>
    public class UnitOperate : BaseOperate
    {
        /// <summary>
        /// Maps an account name to the system-level connection error text; checkUnit_Add and
        /// checkUnit_Del fill it when isContainsSystemError matches. Later rows for that account
        /// are rejected with the stored text and no new connection attempt. The key is the account
        /// name alone, so the same name under another media ID is rejected too.
        /// </summary>
        private Dictionary<string, string> errData = new Dictionary<string, string>();

        /// <summary>
        /// Batch buffer shared by UpdateUnit, DeleteUnit, UpdateUnitById and DeleteUnitById. Units
        /// are added until Count reaches the media's limit, then sent and cleared, and whatever
        /// remains is sent at the end of each account. The name-based catch blocks clear it before
        /// a retry, so the next attempt does not start with leftovers. Because it is a HashSet,
        /// adding a unit that is already present leaves Count unchanged.
        /// </summary>
        private HashSet<SEUnit> tempUnitSet = new HashSet<SEUnit>();

        //内部重复请求次数
        private int totalTryCnt = 3;
        #region 内部方法--计数

        /// <summary>
        /// 获取操作的数量
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private int GetOpCnt(Dictionary<int, Dictionary<string, List<OperateInfo>>> dic)
        {
            // Sums the list lengths over every media and account; null or empty lists add nothing,
            // and a null or empty dictionary gives 0. Example: media 1 with account a holding 2
            // rows and account b holding 3 rows gives 5.
            int re = 0;
            if (dic != null && dic.Keys.Count > 0)
            {
                List<OperateInfo> curOPlist;
                foreach (int curMediaId in dic.Keys)
                {
                    foreach (string curAccName in dic[curMediaId].Keys)
                    {
                        curOPlist = dic[curMediaId][curAccName];
                        if (curOPlist != null && curOPlist.Count > 0)
                        {
                            re += curOPlist.Count;
                        }
                    }
                }
            }
            return re;
        }

        #endregion
        #region 不通过视窗操作

        /// <summary>
        /// 批添加单元
        /// </summary>
        /// <param name="units"></param>
        /// <param name="needAddPlan"></param>
        /// <returns></returns>
        public OperateInfo AddUnit(List<OperateInfo> units, bool needAddPlan, out int newPlanCnt)
        {
            // i grows only when an attempt throws, so a clean attempt reaches the break with i
            // below 5. newPlanCnt is set to 0 first so that it still has a value when every
            // attempt fails before plans are sent.
            OperateInfo re = new OperateInfo();
            newPlanCnt = 0;

            int i = 0; //循环操作计数
            while (i < 5)
            {
                bool continueFlag = true;
                #region 数据处理

                //程序结果信息
                re = new OperateInfo();

                //拆分结果数据集合
                Dictionary<int, Dictionary<string, SEPlanCollection>> planDic = new Dictionary<int, Dictionary<string, SEPlanCollection>>();//媒体-->账户-->新建计划集合
                // The OperateInfo lists keep the source rows in the order their plan or unit was
                // queued. They are passed to BaseOperate.AddPlan and BaseOperate.AddUnit together
                // with the request collections.
                Dictionary<int, Dictionary<string, List<OperateInfo>>> PlanOpDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();//媒体-->账户-->原始集合，用于推广计划反馈信息处理
                Dictionary<int, Dictionary<string, SEUnitCollection>> unitDic = new Dictionary<int, Dictionary<string, SEUnitCollection>>();//媒体-->账户-->新建单元集合
                Dictionary<int, Dictionary<string, List<OperateInfo>>> UnitOpDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();//媒体-->账户-->原始集合，用于单元反馈信息处理

                // All four dictionaries are rebuilt on every attempt. A row that received an
                // OperateResult during an earlier attempt is skipped by the check below, so a
                // retry re-queues only rows that are still without a result.
                try
                {
                    #region 遍历所有的数据

                    //遍历所有单元
                    for (int j = 0; j < units.Count; j++)
                    {

                        //获取当前操作的对象
                        UnitInfo curUnit = units[j] as UnitInfo;

                        #region 判断此对象是否已有结果信息

                        // A row that already has any OperateResult, whether from an earlier
                        // attempt or from the caller, is left untouched. Because of the dangling
                        // else, every row without a result goes through checkUnit_Add.
                        if (!string.IsNullOrEmpty(curUnit.OperateResult)) { continue; }
                        else

                        //判断是否是空记录，或者是处理成功的记录
                        if (!checkUnit_Add(curUnit))
                        {
                            // checkUnit_Add has already marked the row 忽略 and stored its reasons
                            // on the row; the row's text is added to this attempt's summary.
                            re.OperateMsg += (BaseOperate.GetErrorMsg(units[j]));
                            continue;
                        }


                        #endregion

                        //账户
                        string accName = curUnit.AccName;
                        string planName = curUnit.PlanName;
                        string unitName = curUnit.Name;
                        string pause = curUnit.Pause;

                        #region 生成媒体和账户对应的计划字典，如果存在直接添加操作对象，如果不存在则新建集合后再添加

                        //1--计划字典
                        if (!planDic.ContainsKey(curUnit.MediaID))//媒体
                        {
                            planDic.Add(curUnit.MediaID, new Dictionary<string, SEPlanCollection>());
                        }

                        //2--原始数据字典
                        if (!PlanOpDic.ContainsKey(curUnit.MediaID))//媒体
                        {
                            PlanOpDic.Add(curUnit.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        //3--单元字典
                        if (!unitDic.ContainsKey(curUnit.MediaID))//媒体
                        {
                            unitDic.Add(curUnit.MediaID, new Dictionary<string, SEUnitCollection>());
                        }

                        //4--原始数据字典
                        if (!UnitOpDic.ContainsKey(curUnit.MediaID))//媒体
                        {
                            UnitOpDic.Add(curUnit.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        //如果字典中不包含有账户
                        if (!planDic[curUnit.MediaID].ContainsKey(accName))
                        {
                            planDic[curUnit.MediaID].Add(accName, new SEPlanCollection());
                            PlanOpDic[curUnit.MediaID].Add(accName, new List<OperateInfo>());
                        }
                        //如果字典中不包含有账户
                        if (!unitDic[curUnit.MediaID].ContainsKey(accName))
                        {
                            unitDic[curUnit.MediaID].Add(accName, new SEUnitCollection());
                            UnitOpDic[curUnit.MediaID].Add(accName, new List<OperateInfo>());
                        }

                        #endregion

                        #region 检查此单元是否重复

                        //如果单元已存在于字典
                        if (unitDic[curUnit.MediaID][accName].Contains(planName, unitName, curUnit.MediaID))
                        {
                            // Duplicates are detected per media and account by plan name and unit
                            // name. The first row stays queued and each later one is rejected.
                            // Example: two rows with plan P and unit U for account A give one add
                            // request and one 忽略 row.
                            curUnit.OperateResult = "忽略";
                            curUnit.OperateMsg = "不许重复添加单元";
                            re.OperateMsg += (BaseOperate.GetErrorMsg(units[j]));
                        }
                            //如果新单元，则检查其推广计划是否已存在于字典
                        else
                        {
                            // The plan ID is looked up by name, and a value above 0 means the plan
                            // already exists in the account. With needAddPlan, a missing plan (ID
                            // 0 or less) is created in the same run. Without needAddPlan the row
                            // falls to the 推广计划不存在 branch below.
                            RENTETIX curApi = RENTETIXCache.GetAPIPro(curUnit.MediaID, accName);
                            long curPlanID = curApi.clService.GetPlanIdByName(planName);

                            //如果推广计划已存在
                            if (curPlanID > 0 || needAddPlan)
                            {
                                //会话单元对象初始化
                                SEUnit unit = new SEUnit();
                                ((SEUnitBaiduV2)unit).PlanName = planName;
                                ((SEUnitBaiduV2)unit).UnitName = unitName;
                                ((SEUnitBaiduV2)unit).UnitNameSpecified = true;
                                ((SEUnitBaiduV2)unit).MaxPrice = Config.DefaultSettings.GetDefaultMaxPrice(curUnit.MediaID);
                                ((SEUnitBaiduV2)unit).MaxPriceSpecified = true;
                                ((SEUnitBaiduV2)unit).UnitLine = curUnit.LineNum;

                                //根据暂停状态设置参数
                                ((SEUnitBaiduV2)unit).Pause = (pause == "暂停");
                                ((SEUnitBaiduV2)unit).PauseStatus = (pause == "暂停" || pause == "启用") ? 1 : -1;
                                ((SEUnitBaiduV2)unit).PauseSpecified = (((SEUnitBaiduV2)unit).PauseStatus == 1);

                                //得到折扣比
                                double ratio = 1;
                                // The new unit starts with the media's default max price, marked
                                // as specified; a non-empty MaxPrice cell replaces it further
                                // down. A mobile ratio that does not parse is simply not set, and
                                // checkUnit_Add has already rejected values outside 0.1 to 10.
                                // Math.Round keeps two decimals, for example 0.333 becomes 0.33.
                                if (!string.IsNullOrEmpty(curUnit.PriceRatio) && double.TryParse(curUnit.PriceRatio, out ratio))
                                {
                                    //安全处理
                                    ((SEUnitBaiduV2)unit).PriceRatio = Math.Round(ratio, 2);
                                    ((SEUnitBaiduV2)unit).PriceRatioSpecified = true;
                                }
                                //得到折扣比
                                double pcratio = 1;
                                // The PC ratio has no range check in checkUnit_Add, so any value
                                // that parses is sent, rounded to two decimals. A value that does
                                // not parse is not set.
                                if (!string.IsNullOrEmpty(curUnit.PcPriceRatioStr) && double.TryParse(curUnit.PcPriceRatioStr, out pcratio))//PC折扣
                                {
                                    //安全处理
                                    unit.PcPriceRatio = Math.Round(pcratio, 2);
                                    unit.PcPriceRatioSpecified = true;
                                }

                                // ADPlatformOS is sent only for the Sm media, and a row value of
                                // -1 is not sent.
                                if (curUnit.MediaID == (int)MediaType.Sm)
                                {
                                    if (curUnit.ADPlatformOS != -1)
                                    {
                                        unit.ADPlatformOS = curUnit.ADPlatformOS;
                                        unit.ADPlatformOSSpecified = true;
                                    }
                                }


                                //得到价格
                                if (!string.IsNullOrEmpty(curUnit.MaxPrice))
                                {
                                    ((SEUnitBaiduV2)unit).MaxPrice = Convert.ToDouble(curUnit.MaxPrice);
                                    ((SEUnitBaiduV2)unit).MaxPriceSpecified = true;
                                }

                                // An existing plan is referenced by its ID. For a plan being
                                // created in this run the unit carries only PlanName, which is why
                                // plans are submitted before units further down.
                                if (curPlanID > 0)
                                {
                                    ((SEUnitBaiduV2)unit).PlanId = curPlanID;
                                }
                                else
                                {
                                    // Several rows may name the same new plan, and only the first
                                    // one queues it. So one plan request goes out per plan name
                                    // per media and account, and only that first row is added to
                                    // PlanOpDic.
                                    if (!planDic[curUnit.MediaID][accName].Contains(planName, curUnit.MediaID))
                                    {
                                        // A new plan takes its budget, pause value and price ratio
                                        // from Config.DefaultSettings for the media. PauseStatus
                                        // is fixed at 1, so the default pause value is always
                                        // marked as specified. Device is 3 for Baidu and 0 for any
                                        // other media, and ShowProb is 1.
                                        SEPlan plan = new SEPlan();
                                        ((SEPlanBaiduV2)plan).PlanName = planName;
                                        ((SEPlanBaiduV2)plan).PlanNameSpecified = true;

                                        ((SEPlanBaiduV2)plan).Budget = Config.DefaultSettings.GetDefaultPlanBudget(curUnit.MediaID);
                                        ((SEPlanBaiduV2)plan).BudgetSpecified = true;

                                        ((SEPlanBaiduV2)plan).Pause = Config.DefaultSettings.GetDefaultPause(curUnit.MediaID);
                                        ((SEPlanBaiduV2)plan).PauseStatus = 1;
                                        ((SEPlanBaiduV2)plan).PauseSpecified = true;

                                        ((SEPlanBaiduV3)plan).Device = curUnit.MediaID == (int)MediaType.Baidu ? 3 : 0;
                                        ((SEPlanBaiduV3)plan).DeviceSpecified = true;

                                        ((SEPlanBaiduV2)plan).ShowProb = 1;
                                        ((SEPlanBaiduV2)plan).ShowProbSpecified = true;

                                        plan.MarketingTargetId = Config.DefaultSettings.marketingTargetId;
                                        plan.AdType = Config.DefaultSettings.adType;

                                        // For Baidu, bidPrefer decides which field gets the
                                        // default ratio: a value of 2 puts it in PcPriceRatio and
                                        // any other value in PriceRatio. Every other media uses
                                        // PriceRatio.
                                        if (curUnit.MediaID == (int)MediaType.Baidu) {
                                            plan.BidPrefer = Config.DefaultSettings.bidPrefer;
                                            plan.BidPreferSpecified = true;
                                            if (plan.BidPrefer == 2) {
                                                plan.PcPriceRatio     = Config.DefaultSettings.GetDefaultRatio(curUnit.MediaID);
                                                plan.PcPriceRatioSpecified = true;
                                            }
                                            else {
                                                ((SEPlanBaiduV3)plan).PriceRatio = Config.DefaultSettings.GetDefaultRatio(curUnit.MediaID);
                                                ((SEPlanBaiduV3)plan).PriceRatioSpecified = true;
                                            }
                                        }
                                        else {
                                            ((SEPlanBaiduV3)plan).PriceRatio = Config.DefaultSettings.GetDefaultRatio(curUnit.MediaID);
                                            ((SEPlanBaiduV3)plan).PriceRatioSpecified = true;
                                        }
                                      
                                        ((SEPlanBaiduV2)plan).PlanLine = curUnit.LineNum;

                                        // The plan and its row are added together so that the two
                                        // lists stay aligned.
                                        planDic[curUnit.MediaID][accName].Add(plan);
                                        PlanOpDic[curUnit.MediaID][accName].Add(curUnit);

                                    }
                                }

                                // The unit is queued with its source row whether its plan already
                                // exists or is being created in this run.
                                unitDic[curUnit.MediaID][accName].Add(unit);
                                UnitOpDic[curUnit.MediaID][accName].Add(curUnit);
                            }
                            else
                            {
                                // Reached only when the plan ID is not positive and needAddPlan is
                                // false.
                                curUnit.OperateResult = "忽略";
                                curUnit.OperateMsg = "推广计划不存在";
                                re.OperateMsg += (BaseOperate.GetErrorMsg(units[j]));
                            }
                        }

                        #endregion
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure during preparation counts one try, waits one second and starts
                    // over with new dictionaries. re is replaced at the top of the loop, so only
                    // the fifth failure's message is still in the returned summary. Example: five
                    // failures in a row leave i at 5 and a message that begins 第5次操作.
                    continueFlag = false;
                    i++;
                    CLLog.Error("添加单元.预处理数据时发生错误！", ex);
                    re.OperateMsg += string.Format("第{0}次操作\r\n添加单元.预处理数据时发生错误！错误原因：\r\n{1}", i, ex.Message);
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }

                #endregion

                #region 新建计划单元

                if (continueFlag)
                {
                    // The order matters: plans first, then newPlanCnt, then ResetResult on the
                    // rows, the wait, the units, and finally AnalyseResult to fold the row results
                    // into re. newPlanCnt counts the rows queued for new plans, which is one per
                    // new plan name per account, and it is taken whatever AddPlan reported.
                    try
                    {
                        //计划操作
                        re.OperateMsg += BaseOperate.AddPlan(planDic, PlanOpDic, true);

                        //计划计数
                        newPlanCnt = GetOpCnt(PlanOpDic);

                        //重置操作
                        ResetResult(units);
                        Thread.Sleep(400);//目的是等待后台同步数据，防止创建推广计划后立即创建单元会报"推广计划暂不存在"的错误

                        //单元操作
                        re.OperateMsg += BaseOperate.AddUnit(unitDic, UnitOpDic, false);

                        //合并
                        AnalyseResult(re, units);
                    }
                    catch (Exception ex)
                    {
                        // A failure during submission also counts a try, waits one second and
                        // rebuilds everything from the rows on the next pass.
                        CLLog.Error("添加单元时发生错误！", ex);
                        i++;
                        re.OperateMsg += string.Format("第{0}次操作\r\n添加单元时发生错误！错误原因：\r\n{1}", i, ex.Message);
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    // Reached only after a submission pass that threw no exception.
                    break;
                }

                #endregion
            }

            //循环操作超过5次判断为错误
            if (i >= 5)
            {
                // When all five attempts threw, i is 5 and the summary is marked 错误.
                re.OperateResult = "错误";
            }

            return re;
        }

        #region 更新单元
        /// <summary>
        /// 更新单元
        /// </summary>
        /// <param name="units"></param>
        /// <returns></returns>
        public OperateInfo UpdateUnit(List<OperateInfo> units)
        {
            // Follows the same five-attempt structure as AddUnit but creates no plans. A row whose
            // plan name resolves to no ID is rejected, and units are sent in batches through
            // tempUnitSet instead of through BaseOperate.
            OperateInfo re = new OperateInfo();

            int i = 0; //循环操作计数
            while (i < 5)
            {
                bool continueFlag = true;
                #region 数据处理

                //程序结果信息
                re = new OperateInfo();

                //拆分结果数据集合
                Dictionary<int, Dictionary<string, SEUnitCollection>> unitDic = new Dictionary<int, Dictionary<string, SEUnitCollection>>();//媒体-->账户-->更新单元集合
                Dictionary<int, Dictionary<string, List<OperateInfo>>> UnitOpDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    #region 遍历所有的数据

                    //遍历所有单元
                    for (int j = 0; j < units.Count; j++)
                    {

                        //获取当前操作的对象
                        UnitInfo curUnit = units[j] as UnitInfo;

                        #region 判断此对象是否已有结果信息

                        // Rows that already have a result are skipped. The rest go through
                        // checkUnit_Add, so updates get the same ratio and max-price checks as
                        // adds.
                        if (!string.IsNullOrEmpty(curUnit.OperateResult)) { continue; }
                        else

                        //判断是否是空记录，或者是处理成功的记录
                        if (!checkUnit_Add(curUnit))
                        {
                            re.OperateMsg += (BaseOperate.GetErrorMsg(units[j]));
                            continue;
                        }
                        #endregion

                        //账户
                        string accName = curUnit.AccName;
                        string planName = curUnit.PlanName;
                        string Name = curUnit.Name;
                        string pause = curUnit.Pause;

                        #region 生成媒体和账户对应的单元字典，如果存在直接添加操作对象，如果不存在则新建集合后再添加

                        //1--单元字典
                        if (!unitDic.ContainsKey(curUnit.MediaID))//媒体
                        {
                            unitDic.Add(curUnit.MediaID, new Dictionary<string, SEUnitCollection>());
                        }

                        //2--原始数据字典
                        if (!UnitOpDic.ContainsKey(curUnit.MediaID))//媒体
                        {
                            UnitOpDic.Add(curUnit.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        //如果字典中不包含有账户
                        if (!unitDic[curUnit.MediaID].ContainsKey(accName))
                        {
                            unitDic[curUnit.MediaID].Add(accName, new SEUnitCollection());
                            UnitOpDic[curUnit.MediaID].Add(accName, new List<OperateInfo>());
                        }
                        #endregion

                        {
                            // The update is keyed by plan name and unit name. Unlike AddUnit it
                            // sets neither PlanId nor UnitNameSpecified and applies no default max
                            // price, so MaxPrice is sent only when the row has one.
                            RENTETIX curApi = RENTETIXCache.GetAPIPro(curUnit.MediaID, accName);
                            long curPlanID = curApi.clService.GetPlanIdByName(planName);

                            //如果推广计划存在
                            if (curPlanID > 0)
                            {
                                //会话单元对象初始化
                                SEUnit unit = new SEUnit();
                                ((SEUnitBaiduV2)unit).PlanName = planName;
                                ((SEUnitBaiduV2)unit).UnitName = Name;
                                ((SEUnitBaiduV2)unit).UnitLine = curUnit.LineNum;

                                //根据暂停状态设置参数
                                ((SEUnitBaiduV2)unit).Pause = (pause == "暂停");
                                ((SEUnitBaiduV2)unit).PauseStatus = (pause == "暂停" || pause == "启用") ? 1 : -1;
                                ((SEUnitBaiduV2)unit).PauseSpecified = (((SEUnitBaiduV2)unit).PauseStatus == 1);

                                //得到折扣比
                                double ratio = 1;
                                // When the mobile ratio is empty or does not parse,
                                // PriceRatioSpecified is set to false explicitly, so the field is
                                // not marked for the update.
                                if (!string.IsNullOrEmpty(curUnit.PriceRatio) && double.TryParse(curUnit.PriceRatio, out ratio))
                                {
                                    //安全处理
                                    ((SEUnitBaiduV2)unit).PriceRatio = Math.Round(ratio, 2);
                                    ((SEUnitBaiduV2)unit).PriceRatioSpecified = true;
                                }
                                else
                                {
                                    ((SEUnitBaiduV2)unit).PriceRatioSpecified = false;//空或无法解析
                                }
                                //得到折扣比
                                double pcratio = 1;
                                if (!string.IsNullOrEmpty(curUnit.PcPriceRatioStr) && double.TryParse(curUnit.PcPriceRatioStr, out pcratio))//PC折扣
                                {
                                    //安全处理
                                    unit.PcPriceRatio = Math.Round(pcratio, 2);
                                    unit.PcPriceRatioSpecified = true;
                                }
                                if (curUnit.MediaID == (int)MediaType.Sm)
                                {
                                    if (curUnit.ADPlatformOS != -1)
                                    {
                                        unit.ADPlatformOS = curUnit.ADPlatformOS;
                                        unit.ADPlatformOSSpecified = true;
                                    }
                                }



                                //得到价格
                                if (!string.IsNullOrEmpty(curUnit.MaxPrice))
                                {
                                    ((SEUnitBaiduV2)unit).MaxPrice = Convert.ToDouble(curUnit.MaxPrice);
                                    ((SEUnitBaiduV2)unit).MaxPriceSpecified = true;
                                }

                                //添加到字典中
                                unitDic[curUnit.MediaID][accName].Add(unit);
                                UnitOpDic[curUnit.MediaID][accName].Add(curUnit);

                            }
                            else
                            {
                                curUnit.OperateResult = "忽略";
                                curUnit.OperateMsg = "推广计划不存在";
                                re.OperateMsg += (BaseOperate.GetErrorMsg(units[j]));
                            }
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // Preparation failure is handled as in AddUnit: one try counted, a one-second
                    // wait, and the summary rebuilt on the next pass.
                    continueFlag = false;
                    i++;
                    CLLog.Error("更新单元.预处理数据时发生错误！", ex);
                    re.OperateMsg += string.Format("第{0}次操作\r\n更新单元.预处理数据时发生错误！错误原因：\r\n{1}", i, ex.Message);
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }

                #endregion

                #region 提交更新单元

                if (continueFlag)
                {
                    try
                    {
                        //如果单元集合中有单元存在
                        if (unitDic.Count > 0)
                        {
                            foreach (int curMediaID in unitDic.Keys)//按媒体
                            {
                                // The batch size comes from GetLimitCount for this media. Example:
                                // a limit of 100 and 250 units for one account give requests of
                                // 100, 100 and then the remaining 50. A limit of 0 or less never
                                // equals Count, so all units go out in the final request.
                                int limitCnt = NorraTor.Common.Function.GetLimitCount(curMediaID, 2);
                                foreach (string curAccName in unitDic[curMediaID].Keys)//按账户
                                {
                                    string curErrPreFix = string.Empty;
                                    RENTETIX curApi = RENTETIXCache.GetAPIPro(curMediaID, curAccName);

                                    // An account whose API cannot be obtained at this point is
                                    // skipped without a request, and its rows get no result here.
                                    if (curApi == null)
                                    {
                                        continue;
                                    }

                                    SEUnit[] curUnits = unitDic[curMediaID][curAccName].ToArray();

                                    if (curUnits != null && curUnits.Length > 0)
                                    {
                                        //得到错误前缀
                                        curErrPreFix = BaseOperate.getErrPreFix(curApi.SE);
                                        // Units are added one at a time, and the buffer is sent
                                        // and cleared whenever its Count reaches the limit
                                        // exactly.
                                        foreach (SEUnit curUnit in curUnits)
                                        {
                                            tempUnitSet.Add(curUnit);
                                            //如果添加的数量已经达到限制
                                            if (tempUnitSet.Count == limitCnt)
                                            {
                                                OperResult oresult = curApi.clService.UpdateUnit(tempUnitSet.ToArray());

                                                // Each batch result is matched against the account's
                                                // whole row list, not only the rows in this batch.
                                                OperateInfo curRe = BaseOperate.GetResult(oresult, UnitOpDic[curMediaID][curAccName], curErrPreFix);
                                                re.OperateMsg += string.Format("【{0}账户更新单元】{1}\r\n{2}", curAccName, curRe.OperateResult, curRe.OperateMsg) + "\r\n";

                                                //操作集合清空
                                                tempUnitSet.Clear();
                                            }

                                        }

                                        //如果最后存在的集合不够，则需要单独添加
                                        if (tempUnitSet.Count > 0)
                                        {
                                            // Sends the remainder that is smaller than the limit.
                                            // When an account has fewer units than the limit, this
                                            // is its only request.
                                            OperResult oresult = curApi.clService.UpdateUnit(tempUnitSet.ToArray());
                                            OperateInfo curRe = BaseOperate.GetResult(oresult, UnitOpDic[curMediaID][curAccName], curErrPreFix);
                                            re.OperateMsg += string.Format("【{0}账户更新单元】{1}\r\n{2}", curAccName, curRe.OperateResult, curRe.OperateMsg) + "\r\n";

                                            //操作集合清空
                                            tempUnitSet.Clear();
                                        }

                                    }
                                }
                            }
                        }

                        //合并处理
                        AnalyseResult(re, units);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("更新单元时发生错误！", ex);
                        // The buffer is cleared before retrying so that a half-filled batch from
                        // the failed pass is not sent along with the next one.
                        tempUnitSet.Clear();
                        i++;
                        re.OperateMsg += string.Format("第{0}次操作\r\n更新单元时发生错误！错误原因：\r\n{1}", i, ex.Message);
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }

                #endregion
            }

            //循环操作超过5次判断为错误
            if (i >= 5)
            {
                re.OperateResult = "错误";
            }

            return re;
        }
        #endregion
        #region 删除单元
        /// <summary>
        /// 删除单元
        /// </summary>
        /// <param name="units"></param>
        /// <returns></returns>
        public OperateInfo DeleteUnit(List<OperateInfo> units)
        {
            // Follows the same flow as UpdateUnit but validates with checkUnit_Del, which requires
            // only the account, plan and unit name. planDic and PlanOpDic here hold unit requests
            // and their rows.
            OperateInfo re = new OperateInfo();

            int i = 0; //循环操作计数
            while (i < 5)
            {
                bool continueFlag = true;
                #region 数据处理

                //程序结果信息
                re = new OperateInfo();

                //拆分结果数据集合
                Dictionary<int, Dictionary<string, SEUnitCollection>> planDic = new Dictionary<int, Dictionary<string, SEUnitCollection>>();//媒体-->账户-->删除单元集合
                Dictionary<int, Dictionary<string, List<OperateInfo>>> PlanOpDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                try
                {
                    #region 遍历所有的数据

                    //遍历所有单元
                    for (int j = 0; j < units.Count; j++)
                    {

                        //获取当前操作的对象
                        UnitInfo curUnit = units[j] as UnitInfo;

                        #region 判断此对象是否已有结果信息

                        if (!string.IsNullOrEmpty(curUnit.OperateResult)) { continue; }
                        else

                        //判断是否是空记录，或者是处理成功的记录
                        if (!checkUnit_Del(curUnit))
                        {
                            re.OperateMsg += (BaseOperate.GetErrorMsg(units[j]));
                            continue;
                        }


                        #endregion

                        //账户
                        string accName = curUnit.AccName;
                        string planName = curUnit.PlanName;
                        string Name = curUnit.Name;

                        #region 生成媒体和账户对应的单元字典，如果存在直接添加操作对象，如果不存在则新建集合后再添加

                        //1--单元字典
                        if (!planDic.ContainsKey(curUnit.MediaID))//媒体
                        {
                            planDic.Add(curUnit.MediaID, new Dictionary<string, SEUnitCollection>());
                        }

                        //2--原始数据字典
                        if (!PlanOpDic.ContainsKey(curUnit.MediaID))//媒体
                        {
                            PlanOpDic.Add(curUnit.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }

                        //如果字典中不包含有账户
                        if (!planDic[curUnit.MediaID].ContainsKey(accName))
                        {
                            planDic[curUnit.MediaID].Add(accName, new SEUnitCollection());
                            PlanOpDic[curUnit.MediaID].Add(accName, new List<OperateInfo>());
                        }
                        #endregion

                        //账户数据处理
                        {
                            //获取此账户的Api操作客户
                            RENTETIX curApi = RENTETIXCache.GetAPIPro(curUnit.MediaID, accName);
                            // The delete request carries the resolved PlanId, the plan name and
                            // the unit name. A row whose plan name resolves to no positive ID is
                            // rejected before any delete is sent.
                            long curPlanID = curApi.clService.GetPlanIdByName(planName);

                            //如果推广计划存在
                            if (curPlanID > 0)
                            {
                                //会话单元对象初始化
                                SEUnit unit = new SEUnit();
                                ((SEUnitBaiduV2)unit).PlanId = curPlanID;
                                ((SEUnitBaiduV2)unit).PlanName = planName;
                                ((SEUnitBaiduV2)unit).UnitName = Name;
                                ((SEUnitBaiduV2)unit).UnitLine = curUnit.LineNum;

                                //添加到字典中
                                planDic[curUnit.MediaID][accName].Add(unit);
                                PlanOpDic[curUnit.MediaID][accName].Add(curUnit);

                            }
                            else
                            {
                                curUnit.OperateResult = "忽略";
                                curUnit.OperateMsg = "推广计划不存在";
                                re.OperateMsg += (BaseOperate.GetErrorMsg(units[j]));
                            }
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    continueFlag = false;
                    i++;
                    CLLog.Error("删除单元.预处理数据时发生错误！", ex);
                    // The retry rule is the same as in the other name-based methods: the message
                    // holds the try count, and only the last failed pass's summary survives.
                    re.OperateMsg += string.Format("第{0}次操作\r\n删除单元.预处理数据时发生错误！错误原因：\r\n{1}", i, ex.Message);
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }

                #endregion

                #region 提交删除单元

                if (continueFlag)
                {
                    try
                    {
                        //如果单元集合中有单元存在
                        if (planDic.Count > 0)
                        {
                            foreach (int curMediaID in planDic.Keys)//按媒体
                            {
                                // Batching per media and account works exactly as in UpdateUnit,
                                // but with DeleteUnit calls.
                                int limitCnt = NorraTor.Common.Function.GetLimitCount(curMediaID, 2);
                                foreach (string curAccName in planDic[curMediaID].Keys)//按账户
                                {
                                    string curErrPreFix = string.Empty;
                                    RENTETIX curApi = RENTETIXCache.GetAPIPro(curMediaID, curAccName);

                                    if (curApi == null)
                                    {
                                        continue;
                                    }

                                    SEUnit[] curUnits = planDic[curMediaID][curAccName].ToArray();

                                    if (curUnits != null && curUnits.Length > 0)
                                    {
                                        //得到错误前缀
                                        curErrPreFix = BaseOperate.getErrPreFix(curApi.SE);
                                        foreach (SEUnit curUnit in curUnits)
                                        {
                                            tempUnitSet.Add(curUnit);
                                            //如果添加的数量已经达到限制
                                            if (tempUnitSet.Count == limitCnt)
                                            {
                                                OperResult oresult = curApi.clService.DeleteUnit(tempUnitSet.ToArray());

                                                OperateInfo curRe = BaseOperate.GetResult(oresult, PlanOpDic[curMediaID][curAccName], curErrPreFix);
                                                re.OperateMsg += string.Format("【{0}账户删除单元】{1}\r\n{2}", curAccName, curRe.OperateResult, curRe.OperateMsg) + "\r\n";

                                                //操作集合清空
                                                tempUnitSet.Clear();
                                            }

                                        }

                                        //如果最后存在的集合不够，则需要单独添加
                                        if (tempUnitSet.Count > 0)
                                        {
                                            OperResult oresult = curApi.clService.DeleteUnit(tempUnitSet.ToArray());
                                            OperateInfo curRe = BaseOperate.GetResult(oresult, PlanOpDic[curMediaID][curAccName], curErrPreFix);
                                            re.OperateMsg += string.Format("【{0}账户删除单元】{1}\r\n{2}", curAccName, curRe.OperateResult, curRe.OperateMsg) + "\r\n";

                                            //操作集合清空
                                            tempUnitSet.Clear();
                                        }

                                    }
                                }
                            }
                        }

                        //合并处理
                        AnalyseResult(re, units);
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("删除单元时发生错误！", ex);
                        // The buffer is cleared before the retry so that units from the failed
                        // pass are not sent again in a mixed batch.
                        tempUnitSet.Clear();
                        i++;
                        re.OperateMsg += string.Format("第{0}次操作\r\n删除单元时发生错误！错误原因：\r\n{1}", i, ex.Message);
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }

                #endregion
            }

            //循环操作超过5次判断为错误
            if (i >= 5)
            {
                re.OperateResult = "错误";
            }

            return re;
        }
        #endregion
        #region 数据判断

        /// <summary>
        /// 是否是空（或已成功）记录
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool isNullOrEmptyOrSuccessData(UnitInfo data)
        {
            // Returns true for null, or when AccName, PlanName, Name and Pause are all empty; a
            // row with any one of them filled counts as data. No result field is checked here, so
            // rows that were already handled are filtered out by the callers' OperateResult check
            // instead.
            if (data == null)
                return true;
            else
                return string.IsNullOrEmpty(data.AccName) &&
                       string.IsNullOrEmpty(data.PlanName) &&
                       string.IsNullOrEmpty(data.Name) &&
                       string.IsNullOrEmpty(data.Pause);

        }

        /// <summary>
        /// 检查添加数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool checkUnit_Add(UnitInfo data)
        {

            //判断是否是空记录
            if (isNullOrEmptyOrSuccessData(data))
            {
                // A blank row is marked 忽略 and gets no message.
                data.OperateResult = "忽略";//没有错误信息
                return false;
            }

            // An account already known to have a system-level error is rejected with the stored
            // message, and no new connection is attempted.
            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            string msg = string.Empty;
            string accErrMsg = string.Empty;

            //账户
            RENTETIX curApi = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName,ref accErrMsg);
            //如果是系统级错误，则把此；账户及错误信息保存下次就不连接账户了
            if (NorraTor.Common.Function.isContainsSystemError(accErrMsg))
            {
                // Only system-level errors are cached. Other connection errors are met again on
                // the next row of the same account, because GetAPIPro is called again for it.
                errData.Add(data.AccName, accErrMsg);
            }
            //得到数据是否在系统、账户里
            if (curApi == null)
            {
                // A missing API starts the message with the connection error. Each later problem
                // is appended with a closing ，, so a row with no API and no plan name reads as the
                // error text followed by ，计划不能为空，.
                msg = accErrMsg + "，";
            }

            //计划
            if (string.IsNullOrEmpty(data.PlanName))
            {
                msg += "计划不能为空，";
            }
            //单元
            if (string.IsNullOrEmpty(data.Name))
            {
                msg += "单元不能为空，";
            }
            //移动出价比例
            double ratio = 0;
            // A non-empty mobile ratio must parse and lie between 0.1 and 10 inclusive. For
            // example 0.05 or abc is rejected, 10 passes, and an empty cell skips the check.
            if (!string.IsNullOrEmpty(data.PriceRatio) && (!double.TryParse(data.PriceRatio, out ratio) || ratio < 0.1 || ratio > 10))
            {
                msg += "移动出价比例仅支持设置为 0.1～10间的数字，";
            }
            //最高出价
            double maxPrice = 0;
            // The max price only needs to parse as a number; its range is not checked.
            if (!string.IsNullOrEmpty(data.MaxPrice) && !double.TryParse(data.MaxPrice, out maxPrice))
            {
                msg += "最高出价仅支持设置为数字，";
            }


            //如果有错误消息
            if (!string.IsNullOrEmpty(msg))
            {
                // Any collected message rejects the row, and all of its reasons are reported at
                // once.
                data.OperateResult = "忽略";
                data.OperateMsg = msg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查删除数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool checkUnit_Del(UnitInfo data)
        {
            //判断是否是空记录
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = "忽略";//没有错误信息
                return false;
            }

            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = errData[data.AccName];
                return false;
            }

            // Runs the same account and name checks as checkUnit_Add without the ratio and price
            // checks; the delete request built in DeleteUnit sets neither of those fields.
            string msg = string.Empty;
            string accErrMsg = string.Empty;

            //账户
            RENTETIX curApi = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName,ref accErrMsg);
            //如果是系统级错误，则把此；账户及错误消息保存，下次就不连接账户了
            if (NorraTor.Common.Function.isContainsSystemError(accErrMsg))
            {
                errData.Add(data.AccName, accErrMsg);
            }

            //得到数据是否在系统、账户里
            if (curApi == null)
            {
                msg = accErrMsg + "，";
            }

            //计划
            if (string.IsNullOrEmpty(data.PlanName))
            {
                msg += "计划不能为空，";
            }
            //单元
            if (string.IsNullOrEmpty(data.Name))
            {
                msg += "单元不能为空，";
            }

            //如果有错误消息
            if (!string.IsNullOrEmpty(msg))
            {
                data.OperateResult = "忽略";
                data.OperateMsg = msg;
                return false;
            }
            return true;
        }

        #endregion

        #endregion

        #region 通过ID操作方式
        /// <summary>
        /// Updates units addressed by ID. Rows are grouped by media and account, their IDs are
        /// checked against the account with GetUnits, and rows whose ID was not returned are marked
        /// 忽略. The rest are sent in batches sized by GetLimitCount. There is no outer retry loop,
        /// because GetUnits and UpdateUnits retry their own calls. Rows that already have a result
        /// are still grouped and processed.
        /// </summary>
        public OperateInfo UpdateUnitById(List<OperateInfo> perData)
        {
            OperateInfo curRe = new OperateInfo();
            Dictionary<int, Dictionary<string, List<OperateInfo>>> curDic = GetOpDic(perData);
            foreach (int curMedia in curDic.Keys)
            {
                int limitCnt = NorraTor.Common.Function.GetLimitCount(curMedia, 2);
                foreach (string curAccName in curDic[curMedia].Keys)
                {
                    List<OperateInfo> opL = curDic[curMedia][curAccName];
                    string errPrefix = null;
                    // errPrefix receives the connection error text, which becomes the message on
                    // every row of an account that has no API.
                    RENTETIX curApi = RENTETIXCache.GetAPIPro(curMedia, curAccName, ref errPrefix);
                    if (curApi != null)
                    {
                        // IDs that do not parse as long are not queried; for example, a row with
                        // ID abc is later marked 未找到对应单元 by FilterRequestDic.
                        List<long> idL = GetUnitIds(curMedia, opL);
                        // GetUnits returns null after three failed tries. TransToDic turns that
                        // into an empty dictionary, so every row of the account then ends as
                        // 未找到对应单元.
                        Dictionary<string, SEUnit> outDic = TransToDic(GetUnits(curApi, idL.ToArray()));
                        Dictionary<string, OperateInfo> FilterDic = FilterRequestDic(curMedia, outDic, opL);

                        if (FilterDic != null && FilterDic.Keys.Count > 0)
                        {
                            SEAccountInfo accountInfo = curApi.GetAccountInfo();

                            List<SEUnit> seUnits = GetSEUnits(FilterDic.Values.ToList(), accountInfo);
                            foreach (SEUnit sEUnit in seUnits)
                            {
                                tempUnitSet.Add(sEUnit);
                                if (tempUnitSet.Count == limitCnt)
                                {
                                    OperResult oresult = UpdateUnits(curApi, tempUnitSet.ToArray());
                                    // Each batch marks its returned units 成功 and then applies
                                    // failures when the code is ERROR or FAIL.
                                    GetResultForUnitById(oresult, FilterDic); tempUnitSet.Clear();
                                }
                            }
                            if (tempUnitSet.Count > 0)
                            {
                                OperResult oresult = UpdateUnits(curApi, tempUnitSet.ToArray());
                                GetResultForUnitById(oresult, FilterDic); tempUnitSet.Clear();
                            }
                        }

                    }
                    else
                    {
                        // Without an API, every row of the account is marked 忽略 and given the
                        // connection message.
                        foreach (OperateInfo curop in opL)
                        {
                            curop.OperateResult = "忽略";
                            curop.OperateMsg = errPrefix;
                        }
                    }
                }
            }
            // AnalyseResult runs once, after all media and accounts, over every input row.
            AnalyseResult(curRe, perData);
            return curRe;
        }
        /// <summary>
        /// Success comes from the units the service returns in Obj, matched to rows by the text of
        /// their UnitId. Failures are applied afterwards, so a row that appears in both lists ends
        /// as 错误. Codes other than ERROR and FAIL add nothing beyond those successes.
        /// </summary>
        private void GetResultForUnitById(OperResult oresult, Dictionary<string, OperateInfo> requestDic)
        {
            SEUnit[] plans = oresult.Obj as SEUnit[];
            if (plans != null)
            {
                foreach (SEUnit unit in plans)
                {
                    requestDic[unit.UnitId.ToString()].OperateResult = "成功";
                }
            }
            if (oresult.Code == AGSTATUS.ERROR || oresult.Code == AGSTATUS.FAIL)
            {
                SetError(requestDic, oresult);
            }
        }

        /// <summary>
        /// With a failure list, only rows whose ID matches a failed SEUnit get its message and 错误,
        /// and failure entries that are not SEUnit are only logged. Without a failure list, the
        /// general message and 错误 go to every row in requestDic, which is the account's whole
        /// filtered set, including rows from earlier batches.
        /// </summary>
        private void SetError(Dictionary<string, OperateInfo> requestDic, OperResult oresult)
        {
            if (oresult.FailureCollection != null)
            {
                foreach (OperFailure item in oresult.FailureCollection)
                {
                    SEUnit unit = item.FailureObj as SEUnit;
                    if (unit != null)
                    {
                        string id = unit.UnitId.ToString();
                        if (requestDic.ContainsKey(id))
                        {
                            requestDic[id].OperateMsg = item.FailureMessage;
                            requestDic[id].OperateResult = "错误";

                        }
                    }
                    else { 
                        CLLog.Error("通过ID更新单元：某个逻辑错误"); 
                    }
                }
            }
            else
            {
                foreach (string key in requestDic.Keys)
                {
                    string id = key;
                    requestDic[id].OperateMsg = oresult.Message;
                    requestDic[id].OperateResult = "错误";
                }
            }
        }
        /// <summary>
        /// Makes up to totalTryCnt (3) tries with no pause between them and returns the first call
        /// that does not throw, whatever its Code. If all three throw, it builds a FAIL result
        /// holding the last exception message, so the caller's result handling marks the rows 错误.
        /// </summary>
        private OperResult UpdateUnits(RENTETIX api, SEUnit[] sEUnit)
        {
            OperResult oresult = null;
            int index = 0;
            string msg = null;
            while (index < totalTryCnt)
            {
                try
                {
                    oresult = api.clService.UpdateUnit(sEUnit);
                    return oresult;
                }
                catch (Exception e)
                {
                    CLLog.Error(e.Message, e);
                    msg = e.Message;
                }
                index++;
            }
            if (oresult == null)
            {
                oresult = new OperResult();
                oresult.Code = AGSTATUS.FAIL;
                oresult.Message = msg;
            }
            return oresult;
        }

        /// <summary>
        /// Builds one update request per row through GetSEUnit, keeping the order of the list.
        /// </summary>
        private List<SEUnit> GetSEUnits(List<OperateInfo> list, SEAccountInfo accountInfo)
        {
            List<SEUnit> rsL = new List<SEUnit>();
            foreach (OperateInfo curInfo in list)
            {
                UnitInfo planInfo = curInfo as UnitInfo;
                rsL.Add(GetSEUnit(planInfo, accountInfo));
            }
            return rsL;
        }

        /// <summary>
        /// Unlike the name-based update, this request is keyed by UnitId, and the unit name is sent
        /// only when the row has one. Convert.ToInt64 succeeds here because only rows whose ID text
        /// equalled a returned UnitId's text get this far.
        /// </summary>
        private SEUnit GetSEUnit(UnitInfo unitInfo, SEAccountInfo accountInfo)
        {
            SEUnit sEPlan = new SEUnit(); 
            
            sEPlan.UnitId = Convert.ToInt64(unitInfo.ID);
            if (!string.IsNullOrEmpty(unitInfo.Name))
            {
                sEPlan.UnitName = unitInfo.Name;
                sEPlan.UnitNameSpecified = true;
            }
            sEPlan.Pause = (unitInfo.Pause == "暂停");
            // Only "暂停" or "启用" sends a state, and only "暂停" pauses.
            sEPlan.PauseStatus = (unitInfo.Pause == "暂停" || unitInfo.Pause == "启用") ? 1 : -1;
            // For any other text, such as an empty cell, PauseStatus is -1 and PauseSpecified is
            // false, so the pause field is not marked for the update.
            sEPlan.PauseSpecified = (sEPlan.PauseStatus == 1);            

            double ratio = 1;
            if (!string.IsNullOrEmpty(unitInfo.PriceRatio) && double.TryParse(unitInfo.PriceRatio, out ratio))
            {
                //安全处理
                sEPlan.PriceRatio = Math.Round(ratio, 2);
                sEPlan.PriceRatioSpecified = true;
            }
            else
            {
                sEPlan.PriceRatioSpecified = false;//空或无法解析
            }
            //得到折扣比
            double pcratio = 1;
            if (!string.IsNullOrEmpty(unitInfo.PcPriceRatioStr) && double.TryParse(unitInfo.PcPriceRatioStr, out pcratio))//PC折扣
            {
                //安全处理
                sEPlan.PcPriceRatio = Math.Round(pcratio, 2);
                sEPlan.PcPriceRatioSpecified = true;
            }
            else
            {
                sEPlan.PcPriceRatioSpecified = false;//空或无法解析
            }
            if (unitInfo.MediaID == (int)MediaType.Sm)
            {
                if (unitInfo.ADPlatformOS != -1)
                {
                    sEPlan.ADPlatformOS = unitInfo.ADPlatformOS;
                    sEPlan.ADPlatformOSSpecified = true;
                }
            }

            // A non-empty MaxPrice cell is sent; an empty one leaves the price unspecified.
            if (!string.IsNullOrEmpty(unitInfo.MaxPrice))
            {
                sEPlan.MaxPrice = Convert.ToDouble(unitInfo.MaxPrice);
                sEPlan.MaxPriceSpecified = true;
            }

            return sEPlan;
        }
        /// <summary>
        /// Keeps rows of the given media whose ID text is a key of seDic, that is, equal to the
        /// text of a returned UnitId. The match is on text, so an ID written 007 queries unit 7 but
        /// does not match the returned key 7, and that row is marked 未找到对应单元. For a repeated ID
        /// only the first row is kept, and the later ones get no result here.
        /// </summary>
        private Dictionary<string, OperateInfo> FilterRequestDic(int mediaId, Dictionary<string, SEUnit> seDic, List<OperateInfo> uList)
        {
            Dictionary<string, OperateInfo> rsDic = new Dictionary<string, OperateInfo>();
            foreach (OperateInfo curInfo in uList)
            {
                UnitInfo curUnit = curInfo as UnitInfo;
                int curMediaId = curUnit.MediaID;
                if (curMediaId == mediaId)
                {
                    if (seDic.ContainsKey(curUnit.ID))
                    {
                        if (!rsDic.ContainsKey(curUnit.ID))
                        {
                            rsDic.Add(curUnit.ID, curUnit);
                        }
                    }
                    else
                    {
                        curInfo.OperateResult = "忽略";
                        curInfo.OperateMsg = "未找到对应单元";
                    }
                }
            }
            return rsDic;
        }

        /// <summary>
        /// 域转化到合适的字典
        /// </summary>
        /// <param name="sEUnit"></param>
        /// <returns></returns>
        private Dictionary<string, SEUnit> TransToDic(SEUnit[] sEUnit)
        {
            // A null array gives an empty dictionary. If the service returns the same UnitId
            // twice, the first unit is kept.
            Dictionary<string, SEUnit> rsDic = new Dictionary<string, SEUnit>();
            if (sEUnit != null)
            {
                foreach (SEUnit unit in sEUnit)
                {
                    if (!rsDic.ContainsKey(unit.UnitId.ToString()))
                    {
                        rsDic.Add(unit.UnitId.ToString(), unit);
                    }
                }
            }
            return rsDic;
        }
        /// <summary>
        /// Makes up to totalTryCnt (3) tries and waits one second after each failure. It returns
        /// null when all tries throw.
        /// </summary>
        private SEUnit[] GetUnits(RENTETIX api, long[] ids)
        {
            SEUnit[] units = null;
            int index = 0;
            while (index < totalTryCnt)
            {
                try
                {
                    units = api.clService.GetUnitById(ids);
                    return units;
                }
                catch (Exception e)
                {
                    CLLog.Error(e.Message, e);
                }
                Thread.Sleep(1000);
                index++;
            }
            return units;
        }

        /// <summary>
        /// Rows of other media are skipped and IDs that do not parse are dropped; for example, IDs
        /// 12, x and 34 give [12, 34].
        /// </summary>
        private List<long> GetUnitIds(int mediaId, List<OperateInfo> operList)
        {
            List<long> rsL = new List<long>();
            foreach (OperateInfo curInfo in operList)
            {
                UnitInfo curp = curInfo as UnitInfo;
                int curMediaId = curp.MediaID;
                if (curMediaId == mediaId)
                {
                    long result = -1;
                    if (long.TryParse(curp.ID, out result))
                    {
                        rsL.Add(result);
                    }
                }
            }
            return rsL;
        }

        /// <summary>
        /// 获取会话数据的处理队列，按媒体--》账户 两级处理
        /// </summary>
        /// <param name="opList"></param>
        /// <returns></returns>
        private Dictionary<int, Dictionary<string, List<OperateInfo>>> GetOpDic(List<OperateInfo> opList)
        {
            // Groups rows by MediaID and then by AccName, keeping the input order within each
            // list. Every row is placed, including rows that already have a result.
            Dictionary<int, Dictionary<string, List<OperateInfo>>> curDic = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();


            foreach (OperateInfo curInfo in opList)
            {
                UnitInfo curp = curInfo as UnitInfo;
                int curMediaId = curp.MediaID;
                string curAccName = curp.AccName;
                if (!curDic.ContainsKey(curMediaId))
                {
                    curDic.Add(curMediaId, new Dictionary<string, List<OperateInfo>>());
                }
                if (!curDic[curMediaId].ContainsKey(curAccName))
                {
                    curDic[curMediaId].Add(curAccName, new List<OperateInfo>());
                }
                curDic[curMediaId][curAccName].Add(curInfo);
            }
            return curDic;
        }

        /// <summary>
        /// 通过ID删除单元
        /// </summary>
        /// <param name="perData"></param>
        /// <returns></returns>
        public OperateInfo DeleteUnitById(List<OperateInfo> perData)
        {
            // Uses the same lookup, filtering and batching as UpdateUnitById. Each delete request
            // carries only the UnitId and, when present, the unit name.
            OperateInfo curRe = new OperateInfo();
            Dictionary<int, Dictionary<string, List<OperateInfo>>> curDic = GetOpDic(perData);
            foreach (int curMedia in curDic.Keys)
            {
                int limitCnt = NorraTor.Common.Function.GetLimitCount(curMedia, 2);
                foreach (string curAccName in curDic[curMedia].Keys)
                {
                    List<OperateInfo> opL = curDic[curMedia][curAccName];
                    string errPrefix = null;
                    RENTETIX curApi = RENTETIXCache.GetAPIPro(curMedia, curAccName, ref errPrefix);
                    if (curApi != null)
                    {
                        List<long> idL = GetUnitIds(curMedia, opL);
                        Dictionary<string, SEUnit> outDic = TransToDic(GetUnits(curApi, idL.ToArray()));
                        Dictionary<string, OperateInfo> FilterDic = FilterRequestDic(curMedia, outDic, opL);

                        if (FilterDic != null && FilterDic.Keys.Count > 0)
                        {
                            // This overload builds delete requests, which hold only the ID and
                            // name.
                            List<SEUnit> seUnits = GetSEUnits(FilterDic.Values.ToList());
                            foreach (SEUnit sEUnit in seUnits)
                            {
                                tempUnitSet.Add(sEUnit);
                                if (tempUnitSet.Count == limitCnt)
                                {
                                    OperResult oresult = DeleteUnits(curApi, tempUnitSet.ToArray());
                                    // Each batch's outcome is written onto the account's whole
                                    // filtered dictionary, not only onto the units in this batch.
                                    GetDeleteResultForUnitById(oresult, FilterDic); tempUnitSet.Clear();
                                }
                            }
                            if (tempUnitSet.Count > 0)
                            {
                                OperResult oresult = DeleteUnits(curApi, tempUnitSet.ToArray());
                                GetDeleteResultForUnitById(oresult, FilterDic); tempUnitSet.Clear();
                            }
                        }

                    }
                    else
                    {
                        foreach (OperateInfo curop in opL)
                        {
                            curop.OperateResult = "忽略";
                            curop.OperateMsg = errPrefix;
                        }
                    }
                }
            }
            AnalyseResult(curRe, perData);
            return curRe;

        }

        /// <summary>
        /// An OK result marks every row in the dictionary that has no result yet as successful.
        /// ERROR or FAIL then applies the failure details.
        /// </summary>
        private void GetDeleteResultForUnitById(OperResult oresult, Dictionary<string, OperateInfo> requestDic)
        {
            // The dictionary passed in covers the whole account, so an OK for the first of several
            // batches also marks rows from batches not yet sent. Rows that already have a result,
            // such as 错误 from an earlier batch, keep it. Codes other than OK, ERROR and FAIL
            // change nothing.
            if (oresult.Code == AGSTATUS.OK)
            {
                foreach (OperateInfo pinfo in requestDic.Values)
                {
                    if (string.IsNullOrEmpty(pinfo.OperateResult))
                    {
                        pinfo.OperateResult = "成功";
                    }
                }
            }
            if (oresult.Code == AGSTATUS.ERROR || oresult.Code == AGSTATUS.FAIL)
            {
                SetError(requestDic, oresult);
            }
        }

        /// <summary>
        /// Uses the same retry pattern as UpdateUnits: three tries with no pause, and a FAIL result
        /// holding the last exception message if every try throws.
        /// </summary>
        private OperResult DeleteUnits(RENTETIX api, SEUnit[] sEUnit)
        {
            OperResult oresult = null;
            int index = 0;
            string msg = null;
            while (index < totalTryCnt)
            {
                try
                {
                    oresult = api.clService.DeleteUnit(sEUnit);
                    return oresult;
                }
                catch (Exception e)
                {
                    CLLog.Error(e.Message, e);
                    msg = e.Message;
                }
                index++;
            }
            if (oresult == null)
            {
                oresult = new OperResult();
                oresult.Code = AGSTATUS.FAIL;
                oresult.Message = msg;
            }
            return oresult;
        }

        private List<SEUnit> GetSEUnits(List<OperateInfo> list)
        {
            List<SEUnit> rsL = new List<SEUnit>();
            foreach (OperateInfo curInfo in list)
            {
                UnitInfo planInfo = curInfo as UnitInfo;
                rsL.Add(GetSEUnit(planInfo));
            }
            return rsL;
        }

        /// <summary>
        /// Builds the delete request from the UnitId and, when present, the unit name.
        /// Convert.ToInt64 succeeds for the same reason as in the update overload, since only rows
        /// whose ID matched a returned unit reach it.
        /// </summary>
        private SEUnit GetSEUnit(UnitInfo unitInfo)
        {
            SEUnit sEPlan = new SEUnit();

            sEPlan.UnitId = Convert.ToInt64(unitInfo.ID); 
            if (!string.IsNullOrEmpty(unitInfo.Name))
            {
                sEPlan.UnitName = unitInfo.Name;
                sEPlan.UnitNameSpecified = true;
            }
            
            return sEPlan;
        }

        #endregion
    }
}

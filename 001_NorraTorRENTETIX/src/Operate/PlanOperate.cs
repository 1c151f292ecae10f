/*
 * Adds, updates and deletes advertising plans through per-account API sessions taken from
 * RENTETIXCache, turning PlanInfo rows into SEPlan requests. AddPlan, UpdatePlan and DeletePlan
 * work by plan name and make up to five attempts. Each attempt groups the rows not yet resolved by
 * media ID and account name, checks them with checkPlan_Add or checkPlan_Del, builds the requests
 * and submits them, then hands the rows to AnalyseResult. UpdatePlanById and DeletePlanById work
 * by plan ID instead: they look up the given IDs first, drop rows whose ID is not found, and send
 * the rest through three-try wrappers. The four update and delete methods share tempCampaignSet as
 * a batch buffer, and errData keeps account-level system errors for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.RENTETIX;
using NorraTor.DDL;
using SEAPICommons.common.Entity;
using FennoRix;
using System.Threading;
using EnumMedia = NorraTor.Common.Const.AdPlatForm;

namespace NorraTor.RENTETIX.Operate
{
    // The callers here name the session class RENTETIX and its cache RENTETIXCache: both are AGAPI/AGAPICache.
    using RENTETIX = NorraTor.RENTETIX.AGAPI;
    using RENTETIXCache = NorraTor.RENTETIX.AGAPICache;
    /// <summary>
    /// 在需要调用百度API的逻辑中,尽量使用Pluse的API.
    /// </summary>
    public class PlanOperate : BaseOperate
    {
        /// <summary>
        /// Batch buffer shared by UpdatePlan, DeletePlan, UpdatePlanById and DeletePlanById. Plans
        /// are added until the count equals the media's limit, then the batch is sent and the set
        /// is cleared. Because it is instance state, calls on one instance must not overlap, and
        /// the set must be empty when a submission loop starts. As a HashSet it counts plans that
        /// compare equal only once.
        /// </summary>
        private HashSet<SEPlan> tempCampaignSet = new HashSet<SEPlan>();
        /// <summary>
        /// Try count for the ID-based wrappers UpdatePlans, DeletePlans and GetPlans. The
        /// name-based methods use their own fixed five attempts.
        /// </summary>
        private int totalTryCnt = 3;

        #region 添加计划
        /// <summary>
        /// Adds plans by name with up to five attempts. Each attempt rebuilds the grouping from
        /// scratch and skips rows that already carry an OperateResult, such as rows marked 忽略 by
        /// checkPlan_Add, so those rows are not sent again. An exception while building or
        /// submitting costs one attempt and a one-second pause. Success breaks out after
        /// AnalyseResult. The returned OperateInfo is the one from the last attempt, so messages
        /// from earlier failed attempts are dropped.
        /// </summary>
        public OperateInfo AddPlan(List<OperateInfo> plans)
        {
            OperateInfo operInfo = new OperateInfo();
            // i is declared outside the loop so the check after it can tell the two outcomes
            // apart: i reaches 5 only when every attempt failed, and a break leaves it between 0
            // and 4.
            int i;
            for (i = 0; i < 5; i++)
            {
                bool isToUpdate = true;
                operInfo = new OperateInfo();
                // Three parallel maps keyed by media ID, then account name: the SEPlan requests,
                // the source rows in the same order, and the account info, which is fetched once
                // per account per attempt.
                Dictionary<int, Dictionary<string, SEPlanCollection>> dicAck_plan = new Dictionary<int, Dictionary<string, SEPlanCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> dicAck_kwlist = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                Dictionary<int, Dictionary<string, SEAccountInfo>> dicAck_account = new Dictionary<int, Dictionary<string, SEAccountInfo>>();
                try
                {
                    #region 组织数据

                    for (int j = 0; j < plans.Count; j++)
                    {
                        PlanInfo plan = plans[j] as PlanInfo;
                        if (!string.IsNullOrEmpty(plan.OperateResult))//已处理过的
                        {
                            continue;
                        }
                        // checkPlan_Add marks a rejected row 忽略 and sets its message. GetErrorMsg
                        // then adds text built from that row to this attempt's message.
                        if (!checkPlan_Add(plan))
                        {
                            operInfo.OperateMsg += GetErrorMsg(plans[j]);
                            continue;
                        }
                        if (!dicAck_plan.ContainsKey(plan.MediaID))
                        {
                            dicAck_plan.Add(plan.MediaID, new Dictionary<string, SEPlanCollection>());
                        }
                        if (!dicAck_kwlist.ContainsKey(plan.MediaID))
                        {
                            dicAck_kwlist.Add(plan.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!dicAck_plan[plan.MediaID].ContainsKey(plan.AccName))
                        {
                            dicAck_plan[plan.MediaID].Add(plan.AccName, new SEPlanCollection());
                            dicAck_kwlist[plan.MediaID].Add(plan.AccName, new List<OperateInfo>());
                        }
                        if (!dicAck_account.ContainsKey(plan.MediaID))
                        {
                            dicAck_account.Add(plan.MediaID, new Dictionary<string, SEAccountInfo>());
                        }
                        // The account info comes from the cached session. Its RegionTarget is
                        // handed to GetRegionTargets so region text can be resolved against this
                        // account.
                        if (!dicAck_account[plan.MediaID].ContainsKey(plan.AccName))
                        {
                            dicAck_account[plan.MediaID].Add(plan.AccName, RENTETIXCache.GetAPIPro(plan.MediaID, plan.AccName).clService.GetAccountInfo());
                        }
                        // The cast assumes the account info is SEAccountInfoBaiduV2. Any other
                        // type throws InvalidCastException, and the catch below turns that into a
                        // lost attempt.
                        int[] accRegions = ((SEAccountInfoBaiduV2)dicAck_account[plan.MediaID][plan.AccName]).RegionTarget;
                        // When Contains reports the name as already queued for this account, the
                        // row is neither queued nor listed. Only the first row with that name is
                        // sent in this attempt. How names are matched is up to SEPlanCollection.
                        if (!dicAck_plan[plan.MediaID][plan.AccName].Contains(plan.Name, plan.MediaID))//保证业务正常，计划使用Pluse底层默认参数
                        {
                            SEPlan tar = new SEPlan();

                            tar.PlanName = plan.Name;
                            tar.PlanNameSpecified = true;
                            double budget = 0;
                            // Empty or non-numeric text leaves BudgetSpecified false and Budget at
                            // 0, so no budget is sent. checkPlan_Add has already rejected
                            // non-numeric and negative budgets.
                            tar.BudgetSpecified = double.TryParse(plan.Budget, out budget);
                            tar.Budget = budget;
                            // Only the exact text 暂停 pauses the plan. Any other value, including
                            // empty, sends Pause as false, and PauseStatus is fixed at 1 for new
                            // plans.
                            tar.Pause = plan.Pause == "暂停";
                            tar.PauseStatus = 1;
                            tar.PauseSpecified = true;
                            if (plan.Device != (int)DeviceType.不支持)
                            {
                                tar.Device = plan.Device;
                                tar.DeviceSpecified = true;
                            }
                            if (!string.IsNullOrEmpty(plan.RegionTarget))
                            {
                                tar.RegionTarget = GetRegionTargets(plan.RegionTarget, plan.MediaID, accRegions);
                                tar.RegionTargetSpecified = true;
                            }
                            if (!string.IsNullOrEmpty(plan.Schedule))
                            {
                                tar.Schedule = GetSchedule(plan.MediaID, plan.Schedule);
                                tar.ScheduleSpecified = true;
                            }
                            tar.ShowProb = plan.ShowProbStr == "轮替" ? 2 : 1;//1 优选(默认); 2 轮替
                            tar.ShowProbSpecified = true;

                            // Mobile price ratio. The text is parsed with double.Parse, which does
                            // not throw here because checkPlan_Add rejected unparsable ratio text.
                            // The value is rounded to two places, so "1.234" becomes 1.23. Without
                            // text the ratio is 1, or 100 for ShenMa.
                            double tmpPriceRatio = 1;
                            if (!string.IsNullOrEmpty(plan.PriceRatioStr))
                            {
                                tmpPriceRatio = double.Parse(plan.PriceRatioStr);
                                tmpPriceRatio = Math.Round(tmpPriceRatio, 2);
                            }
                            else
                            {
                                if (plan.MediaID == (int)EnumMedia.ShenMa)
                                {
                                    tmpPriceRatio = 100;
                                }
                            }

                            // For Baidu the ratio is not copied, yet PriceRatioSpecified is still
                            // set to true below. The request therefore carries whatever PriceRatio
                            // a new SEPlan holds.
                            if (plan.MediaID != (int)EnumMedia.Baidu)//移动出价比例
                            {
                                tar.PriceRatio = tmpPriceRatio;
                            }
                            tar.PriceRatioSpecified = true;
                            if (plan.Device != (int)DeviceType.不支持)
                            {
                                tar.Device = plan.Device;
                                tar.DeviceSpecified = true;
                            }
                            if (!string.IsNullOrEmpty(plan.SearchIntention))
                            {
                                tar.SearchIntention = plan.SearchIntention;
                                tar.SearchIntentionSpecified = true;
                            }
                            // The service-ratio flag is sent only when the row marks it as
                            // specified and its value is one of the two HasServiceRatioEnum
                            // values. Otherwise it is set to 0 and left unspecified.
                            if (plan.HasServiceRatioSpecified && (plan.HasServiceRatio == (int)HasServiceRatioEnum.不开启 || (int)HasServiceRatioEnum.开启 == plan.HasServiceRatio))//移动开关是否添加到服务费中
                            {
                                tar.HasServiceRatio = plan.HasServiceRatio;
                                tar.HasServiceRatioSpecified = true;
                            }
                            else
                            {
                                tar.HasServiceRatio = 0;
                            }
                            if (!string.IsNullOrEmpty(plan.PlanServiceRatio))//计划追加服务费
                            {
                                tar.PlanServiceRatio = plan.PlanServiceRatio;
                                tar.PlanServiceRatioSpecified = true;
                            }
                            // The mobile switch follows the same pattern, except that its
                            // unspecified default is 1 rather than 0.
                            if (plan.MobilehqSwitchSpecified && (plan.Mobilehq_switch == (int)MobileSwitchEnum.不开启 || (int)MobileSwitchEnum.开启 == plan.Mobilehq_switch))//移动开关是否添加到服务费中
                            {
                                tar.Mobilehq_switch = plan.Mobilehq_switch;
                                tar.MobilehqSwitchSpecified = true;
                            }
                            else
                            {
                                tar.Mobilehq_switch = 1;
                            }
                            // The premium is sent only when it is between 1 and 10 inclusive.
                            // Values such as 0, 11 or a negative number leave it unspecified.
                            if (1 <= plan.Mobilehq_premium && 10 >= plan.Mobilehq_premium)
                            {
                                tar.Mobilehq_premium = plan.Mobilehq_premium;
                                tar.MobilehqPremiumSpecified = true;
                            }
                            if (!string.IsNullOrEmpty(plan.Biyi))
                            {
                                tar.Biyi = plan.Biyi;
                                tar.BiyiSpecified = true;
                            }
                            if (!string.IsNullOrEmpty(plan.BidPreferStr))
                            {
                                tar.BidPrefer = CLFunction.TransToBidPriferCode(plan.BidPreferStr);
                                tar.BidPreferSpecified = true;
                            }
                            // Unlike the mobile ratio, the PC ratio is sent unrounded, and text
                            // that fails TryParse is simply left out.
                            if (!string.IsNullOrEmpty(plan.PcPriceRatioStr))//计算机出价比例
                            {
                                double pcPriceRatio = -1;
                                if (double.TryParse(plan.PcPriceRatioStr, out pcPriceRatio))
                                {
                                    tar.PcPriceRatio = pcPriceRatio;
                                    tar.PcPriceRatioSpecified = true;
                                }
                            }
                            tar.AdType = plan.AdType;
                            tar.MarketingTargetId = plan.MarketingTargetId;
                            tar.PlanLine = plan.LineNum;
                            // The request and its row are appended together. This keeps the two
                            // lists index-aligned per account, so a position in one list names the
                            // same plan in the other.
                            dicAck_plan[plan.MediaID][plan.AccName].Add(tar);
                            dicAck_kwlist[plan.MediaID][plan.AccName].Add(plan);
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // A build error skips submission for this attempt. Rows that validation has
                    // already marked stay marked, so the next attempt rebuilds only the rows still
                    // without an OperateResult.
                    isToUpdate = false;
                    CLLog.Error("添加计划.预处理数据时发生错误！", ex);
                    operInfo.OperateMsg += string.Format("第{0}次操作\r\n添加计划.预处理数据时发生错误！错误原因：\r\n{1}", i + 1, ex.Message);
                    Thread.Sleep(1000);
                }
                if (isToUpdate)
                {
                    try
                    {
                        // The AddPlan overload that takes the grouped maps, called with false as
                        // its third argument, does the actual submission. Its returned text is
                        // appended. AnalyseResult then receives operInfo and all the rows.
                        operInfo.OperateMsg += AddPlan(dicAck_plan, dicAck_kwlist, false);
                        AnalyseResult(operInfo, plans);
                        break;
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("添加计划时发生错误！", ex);
                        operInfo.OperateMsg += string.Format("第{0}次操作\r\n添加计划时发生错误！错误原因：\r\n{1}", i + 1, ex.Message);
                        Thread.Sleep(1000);
                    }
                }
            }
            // i is 5 here only when no attempt reached the break. The returned info is then marked
            // 错误 and keeps the last attempt's messages.
            if (i >= 5)
            {
                operInfo.OperateResult = OperateResultFlag.错误;
            }
            return operInfo;
        }

        /// <summary>
        /// 获取推广地域
        /// </summary>
        /// <param name="regionTarget">中文地域描述</param>
        /// <param name="mediaId">媒体编号</param>
        /// <param name="accRegions">账户地域</param>
        /// <returns></returns>
        private string[] GetRegionTargets(string regionTarget, int mediaId, int[] accRegions)
        {
            // The argument order differs: MediaTool takes the media ID first. Validation passes
            // null for the account regions, while request building passes the account's own
            // regions.
            return MediaTool.GetRegionTargets(mediaId, regionTarget, accRegions);
        }
        #endregion

        #region 更新计划
        /// <summary>
        /// Updates plans by name within the same five-attempt frame as AddPlan and with the same
        /// checkPlan_Add validation. It builds an SEPlan for every accepted row, including rows
        /// with repeated names, and submits the batches itself instead of through an overload.
        /// Fields left blank in a row are mostly marked unspecified rather than given the defaults
        /// that AddPlan uses.
        /// </summary>
        public OperateInfo UpdatePlan(List<OperateInfo> plans)
        {
            OperateInfo operInfo = new OperateInfo();
            int i;
            for (i = 0; i < 5; i++)
            {
                bool isToUpdate = true;
                operInfo = new OperateInfo();
                Dictionary<int, Dictionary<string, SEPlanCollection>> dicAck_plan = new Dictionary<int, Dictionary<string, SEPlanCollection>>();
                Dictionary<int, Dictionary<string, List<OperateInfo>>> dicAck_kwlist = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
                Dictionary<int, Dictionary<string, SEAccountInfo>> dicAck_account = new Dictionary<int, Dictionary<string, SEAccountInfo>>();
                try
                {
                    #region 组织数据

                    for (int j = 0; j < plans.Count; j++)
                    {
                        PlanInfo plan = plans[j] as PlanInfo;
                        if (!string.IsNullOrEmpty(plan.OperateResult))//已处理过的
                        {
                            continue;
                        }
                        if (!checkPlan_Add(plan))
                        {
                            operInfo.OperateMsg += GetErrorMsg(plans[j]);
                            continue;
                        }
                        if (!dicAck_plan.ContainsKey(plan.MediaID))
                        {
                            dicAck_plan.Add(plan.MediaID, new Dictionary<string, SEPlanCollection>());
                        }
                        if (!dicAck_kwlist.ContainsKey(plan.MediaID))
                        {
                            dicAck_kwlist.Add(plan.MediaID, new Dictionary<string, List<OperateInfo>>());
                        }
                        if (!dicAck_plan[plan.MediaID].ContainsKey(plan.AccName))
                        {
                            dicAck_plan[plan.MediaID].Add(plan.AccName, new SEPlanCollection());
                            dicAck_kwlist[plan.MediaID].Add(plan.AccName, new List<OperateInfo>());
                        }
                        if (!dicAck_account.ContainsKey(plan.MediaID))
                        {
                            dicAck_account.Add(plan.MediaID, new Dictionary<string, SEAccountInfo>());
                        }
                        if (!dicAck_account[plan.MediaID].ContainsKey(plan.AccName))
                        {
                            dicAck_account[plan.MediaID].Add(plan.AccName, RENTETIXCache.GetAPIPro(plan.MediaID, plan.AccName).clService.GetAccountInfo());
                        }
                        int[] accRegions = ((SEAccountInfoBaiduV2)dicAck_account[plan.MediaID][plan.AccName]).RegionTarget;

                        #region 构造计划对象
                        SEPlan tar = new SEPlan();
                        tar.PlanName = plan.Name;
                        // TryParse overwrites the starting value. An empty or non-numeric budget
                        // therefore ends up as 0 with BudgetSpecified false, so no budget is sent.
                        double budget = plan.MediaID == (int)EnumMedia.Baidu ? -1 : 0;
                        tar.BudgetSpecified = double.TryParse(plan.Budget, out budget);
                        tar.Budget = budget;
                        tar.Pause = plan.Pause == "暂停";
                        // Empty Pause maps to 百度恢复 and any non-empty text to 百度暂停, while Pause
                        // itself is true only for 暂停. PauseSpecified depends on which of the two
                        // enum values equals 1, so one state is sent and the other is not.
                        tar.PauseStatus = string.IsNullOrEmpty(plan.Pause) ? (int)PauseStatusEnum.百度恢复 : (int)PauseStatusEnum.百度暂停;
                        tar.PauseSpecified = tar.PauseStatus == 1;
                        if (!string.IsNullOrEmpty(plan.RegionTarget))
                        {
                            tar.RegionTarget = GetRegionTargets(plan.RegionTarget, plan.MediaID, accRegions);

                            tar.RegionTargetSpecified = true;
                        }
                        // ScheduleSpecified is copied from the row as is, even when the schedule
                        // text is empty and no Schedule array is built.
                        tar.ScheduleSpecified = plan.ScheduleSpecified;
                        if (!string.IsNullOrEmpty(plan.Schedule))
                        {
                            tar.Schedule = GetSchedule(plan.MediaID, plan.Schedule);
                        }
                        // Only 优选 (1) and 轮替 (2) are sent. Any other text, including empty, leaves
                        // ShowProb at -1 and unspecified, whereas AddPlan defaults to 1.
                        int tmpShowProb = -1;
                        if (plan.ShowProbStr == "优选")
                        {
                            tmpShowProb = 1;
                        }
                        else if (plan.ShowProbStr == "轮替")
                        {
                            tmpShowProb = 2;
                        }
                        tar.ShowProb = tmpShowProb;
                        tar.ShowProbSpecified = tmpShowProb == -1 ? false : true;
                        tar.AdType = plan.AdType;
                        tar.MarketingTargetId = plan.MarketingTargetId;
                        // There is no media-specific default here. The ratio is sent, rounded to
                        // two places, only when the text parses, and this holds for every media
                        // including Baidu.
                        double priceRatio = 1;
                        if (!string.IsNullOrEmpty(plan.PriceRatioStr))
                        {
                            if (double.TryParse(plan.PriceRatioStr, out priceRatio))
                            {
                                tar.PriceRatio = Math.Round(priceRatio, 2);
                                tar.PriceRatioSpecified = true;
                            }
                        }
                        if (plan.Device != (int)DeviceType.不支持)
                        {
                            tar.Device = plan.Device;
                            tar.DeviceSpecified = true;
                        }
                        if (!string.IsNullOrEmpty(plan.SearchIntention))
                        {
                            tar.SearchIntention = plan.SearchIntention;
                            tar.SearchIntentionSpecified = true;
                        }
                        if (plan.HasServiceRatioSpecified && (plan.HasServiceRatio == (int)HasServiceRatioEnum.不开启 || (int)HasServiceRatioEnum.开启 == plan.HasServiceRatio))//移动开关是否添加到服务费中
                        {
                            tar.HasServiceRatio = plan.HasServiceRatio;
                            tar.HasServiceRatioSpecified = true;
                        }
                        else
                        {
                            tar.HasServiceRatio = 0;
                        }
                        if (!string.IsNullOrEmpty(plan.PlanServiceRatio))//计划追加服务费
                        {
                            tar.PlanServiceRatio = plan.PlanServiceRatio;
                            tar.PlanServiceRatioSpecified = true;
                        }
                        if (plan.MobilehqSwitchSpecified && (plan.Mobilehq_switch == (int)MobileSwitchEnum.不开启 || (int)MobileSwitchEnum.开启 == plan.Mobilehq_switch))//移动开关是否添加到服务费中
                        {
                            tar.Mobilehq_switch = plan.Mobilehq_switch;
                            tar.MobilehqSwitchSpecified = true;
                        }
                        else
                        {
                            tar.Mobilehq_switch = 1;
                        }
                        if (1 <= plan.Mobilehq_premium && 10 >= plan.Mobilehq_premium)
                        {
                            tar.Mobilehq_premium = plan.Mobilehq_premium;
                            tar.MobilehqPremiumSpecified = true;
                        }
                        if (!string.IsNullOrEmpty(plan.Biyi))
                        {
                            tar.Biyi = plan.Biyi;
                            tar.BiyiSpecified = true;
                        }
                        if (!string.IsNullOrEmpty(plan.BidPreferStr))
                        {
                            tar.BidPrefer = CLFunction.TransToBidPriferCode(plan.BidPreferStr);
                            tar.BidPreferSpecified = true;
                        }
                        if (!string.IsNullOrEmpty(plan.PcPriceRatioStr))//计算机出价比例
                        {
                            double pcPriceRatio = -1;
                            if (double.TryParse(plan.PcPriceRatioStr, out pcPriceRatio))
                            {
                                tar.PcPriceRatio = pcPriceRatio;
                                tar.PcPriceRatioSpecified = true;
                            }
                        }
                        tar.PlanLine = plan.LineNum;
                        #endregion
                        // Every accepted row gets a request, and the request and row are appended
                        // together, so the two lists stay index-aligned.
                        dicAck_plan[plan.MediaID][plan.AccName].Add(tar);
                        dicAck_kwlist[plan.MediaID][plan.AccName].Add(plan);
                    }

                    #endregion
                }

                catch (Exception ex)
                {
                    isToUpdate = false;
                    CLLog.Error("更新计划.预处理数据时发生错误！", ex);
                    operInfo.OperateMsg += string.Format("第{0}次操作\r\n更新计划.预处理数据时发生错误！错误原因：\r\n{1}", i + 1, ex.Message);
                    Thread.Sleep(1000);
                }
                if (isToUpdate)
                {
                    try
                    {
                        #region 计划提交
                        // The batch size comes from GetLimitCount for plans. It is read once per
                        // media and applies to each account of that media. Each account's requests
                        // go out through its cached session.
                        if (dicAck_plan.Count > 0)
                        {
                            foreach (int mediaid in dicAck_plan.Keys)
                            {
                                int limitCount = NorraTor.Common.Function.GetLimitCount(mediaid, (int)ObjectType.计划);
                                foreach (string accName in dicAck_plan[mediaid].Keys)
                                {
                                    string errPreFix = string.Empty;
                                    RENTETIX curService = RENTETIXCache.GetAPIPro(mediaid, accName);
                                    // An account without a session is skipped. This loop gives its
                                    // rows no OperateResult, and they are left to AnalyseResult.
                                    if (curService == null)
                                    {
                                        continue;
                                    }
                                    SEPlan[] plansToUpdate = dicAck_plan[mediaid][accName].ToArray();
                                    if (plansToUpdate != null && plansToUpdate.Length > 0)
                                    {
                                        foreach (SEPlan plan in plansToUpdate)
                                        {
                                            this.tempCampaignSet.Add(plan);
                                            // A batch is sent when the set reaches limitCount. For
                                            // example, with a limit of 100 and 250 requests, two
                                            // full batches go out here and the last 50 go in the
                                            // tail send below. GetResult receives the batch
                                            // result, the account's whole row list and the prefix
                                            // derived from the session's SE.
                                            if (this.tempCampaignSet.Count == limitCount)
                                            {
                                                errPreFix = getErrPreFix(curService.SE);
                                                OperResult oresult = curService.clService.UpdatePlan(this.tempCampaignSet.ToArray());
                                                OperateInfo rinfo = GetResult(oresult, dicAck_kwlist[mediaid][accName], errPreFix);
                                                operInfo.OperateMsg += string.Format("【{0}账户更新计划】{1}\r\n{2}", accName, rinfo.OperateResult, rinfo.OperateMsg) + "\r\n";
                                                this.tempCampaignSet.Clear();
                                            }
                                        }
                                        // The tail batch sends the remainder. With fewer requests
                                        // than limitCount, this is the only call for the account.
                                        if (this.tempCampaignSet.Count > 0)
                                        {
                                            errPreFix = getErrPreFix(curService.SE);
                                            OperResult oresult = curService.clService.UpdatePlan(this.tempCampaignSet.ToArray());
                                            OperateInfo rinfo = GetResult(oresult, dicAck_kwlist[mediaid][accName], errPreFix);
                                            operInfo.OperateMsg += string.Format("【{0}账户更新计划】{1}\r\n{2}", accName, rinfo.OperateResult, rinfo.OperateMsg) + "\r\n";
                                            this.tempCampaignSet.Clear();
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        // AnalyseResult runs and the loop ends only after every account has been
                        // processed without an exception.
                        AnalyseResult(operInfo, plans);
                        break;
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("更新计划时发生错误！", ex);
                        operInfo.OperateMsg += string.Format("第{0}次操作\r\n更新计划时发生错误！错误原因：\r\n{1}", i + 1, ex.Message);
                        Thread.Sleep(1000);
                        // Clearing here keeps a half-filled batch from an interrupted account out
                        // of the first batch of the next attempt.
                        this.tempCampaignSet.Clear();
                    }
                }
            }
            if (i >= 5)
            {
                operInfo.OperateResult = OperateResultFlag.错误;
            }
            return operInfo;
        }
        /// <summary>
        /// Maps the seven weekday names from 周一 (1) through 周日 (7). Any other text, including names
        /// with extra spaces, gives -1.
        /// </summary>
        private int GetWeekIndex(string weekDes)
        {
            int weekIndex = -1;
            switch (weekDes)
            {
                case "周一":
                    weekIndex = 1;
                    break;
                case "周二":
                    weekIndex = 2;
                    break;
                case "周三":
                    weekIndex = 3;
                    break;
                case "周四":
                    weekIndex = 4;
                    break;
                case "周五":
                    weekIndex = 5;
                    break;
                case "周六":
                    weekIndex = 6;
                    break;
                case "周日":
                    weekIndex = 7;
                    break;
            }
            return weekIndex;
        }

        /// <summary>
        /// Builds the Schedule array from text made of entries separated by ##, where each entry is
        /// a day name, a start hour and an end hour separated by **. Outside ShenMa the entries are
        /// used as given. For ShenMa they are hours to exclude, and the result lists the runs of
        /// hours that remain on each day. Empty text or 全部时段 means no restriction.
        /// </summary>
        private Schedule[] GetSchedule(int mediaId, string str)
        {
            List<Schedule> lSchedule = new List<Schedule>();
            if (mediaId != (int)EnumMedia.ShenMa)
            {
                if (!string.IsNullOrEmpty(str) && str != "全部时段")
                {
                    // Splitting on the characters of "##" splits on every single '#' and drops
                    // empty pieces, so '#' and '##' both separate entries. For example,
                    // "周一**8**12##周二**9**18" gives (1, 8, 12) and (2, 9, 18).
                    string[] entries = str.Split("##".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (entries != null)
                    {
                        foreach (string item in entries)
                        {
                            // An entry needs three fields. Fewer throws IndexOutOfRangeException,
                            // and non-numeric hours throw FormatException; the name-based callers
                            // catch either as a failed attempt. An unknown day name is kept with
                            // WeekDay set to -1.
                            string[] fields = item.Split("**".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            long week = GetWeekIndex(fields[0]);
                            long start = Convert.ToInt64(fields[1]);
                            long end = Convert.ToInt64(fields[2]);
                            Schedule s = new Schedule();
                            s.WeekDay = week;
                            s.StartHour = start;
                            s.EndHour = end;
                            lSchedule.Add(s);
                        }
                    }
                }
                else
                {
                    // Only WeekDay is set, to 0; the hours keep the Schedule defaults.
                    Schedule s = new Schedule();
                    s.WeekDay = 0;
                    lSchedule.Add(s);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(str) && str != "全部时段")
                {
                    string[] entries = str.Split("##".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (entries != null)
                    {
                        // Each day in the enum range starts with all 24 hours, 0 through 23.
                        Dictionary<int, List<int>> hoursByWeek = new Dictionary<int, List<int>>();
                        for (int w = (int)WeekDayEnumShenMa.周一; w <= (int)WeekDayEnumShenMa.周日; w++)
                        {
                            hoursByWeek.Add(w, new List<int>());
                            for (int i = 0; i < 24; i++)
                            {
                                hoursByWeek[w].Add(i);
                            }
                        }
                        foreach (string item in entries)
                        {
                            string[] fields = item.Split("**".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            int week = GetWeekIndex(fields[0]);
                            int start = Convert.ToInt32(fields[1]);
                            int end = Convert.ToInt32(fields[2]);
                            // The end hour is exclusive, so "周一**0**8" removes hours 0 through 7.
                            // Hours are removed only when the index from GetWeekIndex is one of
                            // the keys built above; otherwise the entry has no effect.
                            for (int i = start; i < end; i++)
                            {
                                if (hoursByWeek.ContainsKey(week))
                                {
                                    hoursByWeek[week].Remove(i);
                                }
                            }
                        }
                        foreach (int w in hoursByWeek.Keys)
                        {
                            int week = w;
                            List<int> lHours = hoursByWeek[week];
                            // A day whose hours have all been removed, for example by an entry
                            // covering 0 to 24, gets no Schedule entry at all.
                            if (lHours.Count > 0)
                            {
                                int curIndex = 0;
                                int tmpIndex = 0;
                                // curIndex marks where the current run starts and tmpIndex its
                                // last hour. EndHour is one past that last hour, exclusive. For example,
                                // remaining hours 8..11 and 14..23 give (8,12) and (14,24).
                                for (int i = 1; i < lHours.Count; i++)
                                {
                                    if (lHours[i] == lHours[i - 1] + 1)
                                    {
                                        tmpIndex++;
                                    }
                                    else
                                    {
                                        Schedule tmp = new Schedule();
                                        tmp.WeekDay = week; tmp.StartHour = lHours[curIndex]; tmp.EndHour = lHours[tmpIndex] + 1;
                                        lSchedule.Add(tmp);
                                        curIndex = tmpIndex = i;
                                    }
                                }
                                // The last run of each day is closed here, because the loop closes
                                // a run only when a gap follows it.
                                Schedule s = new Schedule();
                                s.WeekDay = week; s.StartHour = lHours[curIndex]; s.EndHour = lHours[tmpIndex] + 1;
                                lSchedule.Add(s);
                            }
                        }
                    }
                }
                else
                {
                    // Adds one full-day entry, 0 to 24, for each day in the enum range.
                    for (int w = (int)WeekDayEnumShenMa.周一; w <= (int)WeekDayEnumShenMa.周日; w++)
                    {
                        Schedule s = new Schedule();
                        s.WeekDay = w; s.StartHour = 0; s.EndHour = 24;
                        lSchedule.Add(s);
                    }
                }
            }
            return lSchedule.ToArray();
        }

        #endregion

        #region 删除计划
        /// <summary>
        /// Deletes plans by name within the same five-attempt frame. Validation uses checkPlan_Del,
        /// so only a session and a name are required. Each request carries just the plan name and
        /// the row's line number. An outer try logs anything that escapes the loop and returns
        /// operInfo as it stands at that point.
        /// </summary>
        public OperateInfo DeletePlan(List<OperateInfo> plans)
        {
            OperateInfo operInfo = new OperateInfo();
            try
            {
                int i;
                for (i = 0; i < 5; i++)
                {
                    bool isToUpdate = true;
                    string errPreFix = string.Empty;
                    operInfo = new OperateInfo();
                    Dictionary<int, Dictionary<string, SEPlanCollection>> dicAck_plan = new Dictionary<int, Dictionary<string, SEPlanCollection>>();
                    Dictionary<int, Dictionary<string, List<OperateInfo>>> dicAck_pList = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();

                    try
                    {
                        #region 预处理数据

                        for (int j = 0; j < plans.Count; j++)
                        {
                            PlanInfo plan = plans[j] as PlanInfo;
                            if (!string.IsNullOrEmpty(plan.OperateResult))
                            {
                                continue;
                            }
                            if (!checkPlan_Del(plan))
                            {
                                operInfo.OperateMsg += GetErrorMsg(plans[j]);
                                continue;
                            }
                            if (!dicAck_plan.ContainsKey(plan.MediaID))
                            {
                                dicAck_plan.Add(plan.MediaID, new Dictionary<string, SEPlanCollection>());
                            }
                            if (!dicAck_pList.ContainsKey(plan.MediaID))
                            {
                                dicAck_pList.Add(plan.MediaID, new Dictionary<string, List<OperateInfo>>());
                            }
                            if (!dicAck_plan[plan.MediaID].ContainsKey(plan.AccName))
                            {
                                dicAck_plan[plan.MediaID].Add(plan.AccName, new SEPlanCollection());
                                dicAck_pList[plan.MediaID].Add(plan.AccName, new List<OperateInfo>());
                            }
                            // Only PlanName and PlanLine are set on the delete request.
                            SEPlan sePlan = new SEPlan();
                            sePlan.PlanName = plan.Name;

                            sePlan.PlanLine = plan.LineNum;
                            dicAck_plan[plan.MediaID][plan.AccName].Add(sePlan);
                            dicAck_pList[plan.MediaID][plan.AccName].Add(plan);
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        isToUpdate = false;
                        CLLog.Error("删除计划.预处理数据时发生错误！", ex);
                        operInfo.OperateMsg += string.Format("第{0}次操作\r\n删除计划.预处理数据时发生错误！错误原因：\r\n{1}", i + 1, ex.Message);
                        Thread.Sleep(1000);
                    }
                    if (isToUpdate)
                    {
                        try
                        {
                            #region 计划提交
                            if (dicAck_plan.Count > 0)
                            {
                                foreach (int mediaid in dicAck_plan.Keys)
                                {
                                    // Batching works as in UpdatePlan, except that DeletePlan is
                                    // called on the session and the account's rows go to
                                    // GetResult.
                                    int limitCount = NorraTor.Common.Function.GetLimitCount(mediaid, (int)ObjectType.计划);
                                    foreach (string accName in dicAck_plan[mediaid].Keys)
                                    {
                                        errPreFix = string.Empty;
                                        RENTETIX curService = RENTETIXCache.GetAPIPro(mediaid, accName);
                                        if (curService == null)
                                        {
                                            continue;
                                        }

                                        SEPlan[] plansToUpdate = dicAck_plan[mediaid][accName].ToArray();
                                        if (plansToUpdate != null && plansToUpdate.Length > 0)
                                        {
                                            foreach (SEPlan plan in plansToUpdate)
                                            {
                                                this.tempCampaignSet.Add(plan);
                                                if (this.tempCampaignSet.Count == limitCount)
                                                {
                                                    errPreFix = getErrPreFix(curService.SE);
                                                    OperResult oresult = curService.clService.DeletePlan(this.tempCampaignSet.ToArray());
                                                    OperateInfo rinfo = GetResult(oresult, dicAck_pList[mediaid][accName], errPreFix);
                                                    operInfo.OperateMsg += string.Format("【{0}账户删除计划】{1}\r\n{2}", accName, rinfo.OperateResult, rinfo.OperateMsg) + "\r\n";
                                                    this.tempCampaignSet.Clear();
                                                }
                                            }
                                            if (this.tempCampaignSet.Count > 0)
                                            {
                                                errPreFix = getErrPreFix(curService.SE);
                                                OperResult oresult = curService.clService.DeletePlan(this.tempCampaignSet.ToArray());
                                                OperateInfo rinfo = GetResult(oresult, dicAck_pList[mediaid][accName], errPreFix);
                                                operInfo.OperateMsg += string.Format("【{0}账户删除计划】{1}\r\n{2}", accName, rinfo.OperateResult, rinfo.OperateMsg) + "\r\n";
                                                this.tempCampaignSet.Clear();
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                            AnalyseResult(operInfo, plans);
                            break;
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error("删除计划时发生错误！", ex);
                            operInfo.OperateMsg += string.Format("第{0}次操作\r\n删除计划时发生错误！错误原因：\r\n{1}", i + 1, ex.Message);
                            Thread.Sleep(1000);
                            // Cleared for the same reason as in UpdatePlan: a half-filled batch
                            // must not carry over into the next attempt.
                            this.tempCampaignSet.Clear();
                        }
                    }
                }
                if (i >= 5)
                {
                    operInfo.OperateResult = OperateResultFlag.错误;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("DeletePlan() Error.", ex);
            }
            return operInfo;
        }
        #endregion

        #region 验证
        /// <summary>
        /// Maps an account name to the message from a session lookup that isContainsSystemError
        /// judged a system error. It lives as long as the instance and is keyed only by account
        /// name. Later rows of that account, under any media ID, are therefore marked 忽略 with the
        /// stored message and no new lookup is made.
        /// </summary>
        private Dictionary<string, string> errData = new Dictionary<string, string>();
        /// <summary>
        /// A row counts as blank when it is null or has no account, name, pause or budget text;
        /// region, schedule and other fields are not considered. Both validators mark blank rows 忽略
        /// without a message.
        /// </summary>
        private bool isNullOrEmptyOrSuccessData(PlanInfo data)
        {
            if (data == null)
            {
                return true;
            }

            if (string.IsNullOrEmpty(data.AccName)
              && string.IsNullOrEmpty(data.Name)
              && string.IsNullOrEmpty(data.Pause)
              && string.IsNullOrEmpty(data.Budget)
              )
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 添加计划时验证
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool checkPlan_Add(PlanInfo data)
        {
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = OperateResultFlag.忽略;
                return false;
            }
            string errmsg = string.Empty;
            string accErrMessage = string.Empty;
            // An account already recorded in errData is rejected at once with the stored message.
            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = OperateResultFlag.忽略;
                data.OperateMsg = errData[data.AccName];
                return false;
            }
            // GetAPIPro fills accErrMessage when it fails. The Add cannot meet a duplicate key,
            // because rows of a stored account return above before reaching it.
            var api = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName, ref accErrMessage);
            if (NorraTor.Common.Function.isContainsSystemError(accErrMessage))
            {
                errData.Add(data.AccName, accErrMessage);
            }
            // A missing session does not stop the other checks. Every problem is collected into
            // one message, each followed by a full-width comma.
            if (api == null)
            {
                errmsg = accErrMessage + "，";
            }
            if (string.IsNullOrEmpty(data.Name))
            {
                errmsg += "计划不能为空，";
            }
            double budget = 0;
            if (!string.IsNullOrEmpty(data.Budget) && !double.TryParse(data.Budget, out budget))
            {
                errmsg += "设置每日预算时必须输入正确的数字，";
            }
            // A negative budget is rejected as well. Text that does not parse leaves budget at 0
            // and is reported by the check above.
            if (budget < 0)
            {
                errmsg += "设置每日预算时必须输入正确的数字，";
            }
            // Region text other than 使用账户地域 and 全部地域 must resolve completely. GetRegionTargets is
            // called without account regions, and the number of targets is compared with the
            // number of pieces the text splits into on , | ， 、 or ;. For example, three pieces
            // that yield two targets produce the partial-region error.
            if (!string.IsNullOrEmpty(data.RegionTarget))
            {
                var targets = GetRegionTargets(data.RegionTarget, data.MediaID, null);
                if (data.RegionTarget != "使用账户地域" && data.RegionTarget != "全部地域")
                {
                    if (targets == null || targets.Length == 0)
                    {
                        errmsg += "推广地域格式设置错误，";
                    }
                    else if (targets.Length < data.RegionTarget.Split(",|，、;".ToCharArray()).Length)
                    {
                        errmsg += "部分推广地域格式设置错误，";
                    }
                }
            }
            // Both ratios are checked only for being numbers. No range is enforced, and the parsed
            // value is discarded.
            double price = -1;
            if (!string.IsNullOrEmpty(data.PriceRatioStr) && !double.TryParse(data.PriceRatioStr, out price))
            {
                errmsg += "移动出价比例设置错误，请验证后再上传，";
            }
            if (!string.IsNullOrEmpty(data.PcPriceRatioStr) && !double.TryParse(data.PcPriceRatioStr, out price))
            {
                errmsg += "计算机出价比例设置错误，请验证后再上传，";
            }
            // A row passes only when no message was collected. A rejected row gets 忽略 and the
            // combined message, which the calling method then adds to its own text through
            // GetErrorMsg.
            if (string.IsNullOrEmpty(errmsg))
            {
                return true;
            }
            else
            {
                data.OperateResult = OperateResultFlag.忽略;
                data.OperateMsg = errmsg;
                return false;
            }
        }

        /// <summary>
        /// 删除计划时验证
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool checkPlan_Del(PlanInfo data)
        {
            // Runs the same blank and errData checks as checkPlan_Add, then requires only a
            // session and a plan name.
            if (isNullOrEmptyOrSuccessData(data))
            {
                data.OperateResult = OperateResultFlag.忽略;
                return false;
            }
            if (errData.ContainsKey(data.AccName))
            {
                data.OperateResult = OperateResultFlag.忽略;
                data.OperateMsg = errData[data.AccName];
                return false;
            }
            string errmsg = string.Empty;
            string accErrMessage = string.Empty;
            var api = RENTETIXCache.GetAPIPro(data.MediaID, data.AccName, ref accErrMessage);
            if (NorraTor.Common.Function.isContainsSystemError(accErrMessage))
            {
                errData.Add(data.AccName, accErrMessage);
            }
            if (api == null)
            {
                errmsg = accErrMessage + "，";
            }
            if (string.IsNullOrEmpty(data.Name))
            {
                errmsg += "计划不能为空，";
            }

            if (string.IsNullOrEmpty(errmsg))
            {
                return true;
            }
            else
            {
                data.OperateResult = OperateResultFlag.忽略;
                data.OperateMsg = errmsg;
                return false;
            }
        }
        #endregion

        #region 显性ID提交(UPDATE_PLAN_BY_ID)

        /// <summary>
        /// 显性ID提交(UPDATE_PLAN_BY_ID)
        /// </summary>
        public OperateInfo UpdatePlanById(List<OperateInfo> perData)
        {
            // Per account, GetOpDic pre-checks and groups the rows, GetPlanIds and GetPlans fetch
            // the existing plans, FilterRequestDic keeps the rows whose ID was found, GetSEPlans
            // builds full requests with the account info, and UpdatePlans sends them in batches of
            // limitCount. There is no five-attempt loop and no try here, so an exception outside
            // the wrappers reaches the caller.
            OperateInfo result = new OperateInfo();

            // 按【媒体-账户-计划】组织数据结构
            var dic = GetOpDic(perData);
            // 对每个账户的请求分发不同的账户
            foreach (var mediaID in dic.Keys)
            {
                var limitCount = NorraTor.Common.Function.GetLimitCount(mediaID, (int)ObjectType.计划);
                foreach (var accName in dic[mediaID].Keys)
                {
                    var opList = dic[mediaID][accName];
                    string accErrMsg = null;
                    var errPreFix = string.Empty;
                    var api = RENTETIXCache.GetAPIPro(mediaID, accName, ref accErrMsg);
                    // Without a session, every row of this account is marked 忽略 with the lookup
                    // message and nothing is sent.
                    if (api == null)
                    {
                        foreach (var item in opList)
                        {
                            item.OperateResult = OperateResultFlag.忽略;
                            item.OperateMsg = accErrMsg;
                        }
                        continue;
                    }

                    // 取得计划ID
                    var targetIds = GetPlanIds(opList);
                    // A row whose ID does not parse as a long contributes no ID, so it is not
                    // found below and is marked 忽略. If all three lookups fail, GetPlans returns
                    // null and every row of the account is marked 忽略 as not found.
                    var resFromPlus = GetPlans(api, targetIds.ToArray());

                    // 把API返回结果转换为字典更方便查找
                    var seDataDic = TransToDic(resFromPlus);

                    // 依据seDataDic过滤掉无效请求
                    var requestDic = FilterRequestDic(seDataDic, opList);

                    // 存在有效请求时
                    if (requestDic != null && requestDic.Keys.Count > 0)
                    {
                        // 取得账户详情
                        var accountInfo = api.GetAccountInfo();

                        // 把DLL结果转化为PlusAPI的参数结构
                        var sePlans = GetSEPlans(requestDic.Values.ToList(), accountInfo);

                        // 请求计划更新

                        // 临时的请求内空间
                        var plansToUpdate = new List<SEPlan>();
                        foreach (SEPlan plan in sePlans)
                        {
                            plansToUpdate.Add(plan);
                        }
                        foreach (SEPlan plan in plansToUpdate)
                        {
                            this.tempCampaignSet.Add(plan);
                            // Batching works as in UpdatePlan. GetResult receives the batch result
                            // together with the account's whole opList.
                            if (this.tempCampaignSet.Count == limitCount)
                            {
                                errPreFix = getErrPreFix(api.SE);
                                var oresult = UpdatePlans(api, this.tempCampaignSet.ToArray());
                                var rinfo = GetResult(oresult, opList, errPreFix);
                                result.OperateMsg += string.Format("【{0}账户更新计划】{1}\r\n{2}", accName, rinfo.OperateResult, rinfo.OperateMsg) + "\r\n";
                                this.tempCampaignSet.Clear();
                            }
                        }
                        if (this.tempCampaignSet.Count > 0)
                        {
                            errPreFix = getErrPreFix(api.SE);
                            var oresult = UpdatePlans(api, this.tempCampaignSet.ToArray());
                            var rinfo = GetResult(oresult, opList, errPreFix);
                            result.OperateMsg += string.Format("【{0}账户更新计划】{1}\r\n{2}", accName, rinfo.OperateResult, rinfo.OperateMsg) + "\r\n";
                            this.tempCampaignSet.Clear();
                        }

                    }
                }
            }
            // AnalyseResult sees every input row, including the rows GetOpDic marked 忽略, which
            // never entered dic.
            AnalyseResult(result, perData);
            return result;
        }

        /// <summary>
        /// Marks rows by the outcome code. On success or partial success, Obj must be an SEPlan
        /// array whose PlanIds are all keys of requestDic: an unknown ID throws
        /// KeyNotFoundException, and a non-array Obj makes the foreach throw. Partial success and
        /// failure then pass the failures to SetError with planList.
        /// </summary>
        private void GetResultForPlanForById(OperResult oresult,
            Dictionary<string, OperateInfo> requestDic, List<OperateInfo> planList)
        {
            if (oresult.Code == PRIVILIA.成功 || oresult.Code == PRIVILIA.成功)
            {
                var sePlans = oresult.Obj as SEPlan[];
                foreach (var se in sePlans)
                {
                    requestDic[se.PlanId.ToString()].OperateResult = OperateResultFlag.成功;
                }
            }
            if (oresult.Code == PRIVILIA.部分成功 || oresult.Code == PRIVILIA.部分成功)
            {
                var sePlans = oresult.Obj as SEPlan[];
                foreach (var se in sePlans)
                {
                    requestDic[se.PlanId.ToString()].OperateResult = OperateResultFlag.成功;
                }
                SetError(requestDic, oresult, planList);
            }
            if (oresult.Code == PRIVILIA.失败 || oresult.Code == PRIVILIA.失败)
            {
                SetError(requestDic, oresult, planList);
            }
        }

        /// <summary>
        /// Maps API failures back to rows. FailurePosition indexes the row list passed in, and
        /// that row's ID finds the requested row. A negative position is only logged. With no
        /// failure list, every requested row is marked 错误 with the overall message.
        /// </summary>
        private void SetError(Dictionary<string, OperateInfo> requestDic,
            OperResult oresult, List<OperateInfo> planList = null)
        {
            if (oresult.FailureCollection != null)
            {
                foreach (OperFailure error in oresult.FailureCollection)
                {
                    var position = error.FailurePosition;
                    // Positions count from 0 within planList. With planList [A (ID 11), B (ID 12)]
                    // and a failure at position 1, the row with ID 12 gets the failure message and
                    // 错误.
                    if (position > -1)
                    {
                        // Assumes the position is a valid index into planList. A position past its
                        // end throws.
                        var failedPlan = planList[position] as PlanInfo;
                        var failedPlanId = failedPlan.ID;
                        // A failed row whose ID is not among the requested rows is left unmarked.
                        if (requestDic.ContainsKey(failedPlanId))
                        {
                            requestDic[failedPlanId].OperateMsg = error.FailureMessage;
                            requestDic[failedPlanId].OperateResult = OperateResultFlag.错误;
                        }
                    }
                    else
                    {
                        CLLog.Error("通过ID更新计划：某个逻辑错误");
                    }
                }
            }
            else
            {
                foreach (var key in requestDic.Keys)
                {
                    var planKey = key;
                    requestDic[planKey].OperateMsg = oresult.Message;
                    requestDic[planKey].OperateResult = OperateResultFlag.错误;
                }
            }
        }

        /// <summary>
        /// Calls UpdatePlan on the session up to totalTryCnt (3) times, with no pause between
        /// tries, and returns the first result that comes back without an exception. If every try
        /// throws, it builds a 失败 result carrying the last exception message, so callers still get
        /// a result. A null returned without an exception is passed through unchanged.
        /// </summary>
        private OperResult UpdatePlans(RENTETIX api, SEPlan[] plans)
        {
            // 取得结果
            OperResult curOperResult = null;

            int tryCnt = 0;
            string errMsg = null;

            while (tryCnt < totalTryCnt)
            {
                try
                {
                    // 请求计划用户提交结果
                    curOperResult = api.clService.UpdatePlan(plans);
                    return curOperResult;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    errMsg = ex.Message;
                    continue;
                }
                finally
                {
                    tryCnt++;
                }
            }
            if (curOperResult == null)
            {
                curOperResult = new OperResult();
                curOperResult.Code = PRIVILIA.失败;
                curOperResult.Message = errMsg;
            }
            return curOperResult;
        }

        /// <summary>
        /// 将Plus版本的请求结果转化为Plus参数结构
        /// </summary>
        /// <returns></returns>
        private List<SEPlan> GetSEPlans(List<OperateInfo> list, SEAccountInfo accountInfo)
        {
            var returnValue = new List<SEPlan>();
            // Each row becomes a full update request through GetSEPlan with the same account info,
            // and the output keeps the input order.
            foreach (var item in list)
            {
                var data = item as PlanInfo;
                returnValue.Add(GetSEPlan(data, accountInfo));
            }
            return returnValue;
        }

        /// <summary>
        /// 构造只含名称和ID的计划对象
        /// </summary>
        private SEPlan GetSEPlan(PlanInfo data)
        {
            // The name is sent only when present. The ID goes through Convert.ToInt64, which
            // throws on non-numeric text; in DeletePlanById, rows reach this point only after
            // their ID matched a PlanId string, so the ID is numeric.
            SEPlan tar = new SEPlan();
            if (!string.IsNullOrEmpty(data.Name))
            {
                tar.PlanName = data.Name;
                tar.PlanNameSpecified = true;
            }
            if (!string.IsNullOrEmpty(data.ID))
            tar.PlanId = Convert.ToInt64(data.ID);
            return tar;
        }

        /// <summary>
        /// 构造计划对象
        /// </summary>
        private SEPlan GetSEPlan(PlanInfo data, SEAccountInfo accountInfo)
        {
            // Applies the same field rules as the request built in UpdatePlan, and adds PlanId
            // from the row's ID and the account regions from the given account info.
            SEPlan tar = new SEPlan();

            if (!string.IsNullOrEmpty(data.Name))
            {
                tar.PlanName = data.Name;
                tar.PlanNameSpecified = true;
            }
            if (!string.IsNullOrEmpty(data.ID))
            tar.PlanId = Convert.ToInt64(data.ID);
            // As in UpdatePlan, a failed TryParse leaves the budget at 0 and unspecified, so the
            // starting value is never sent.
            double budget = data.MediaID == (int)EnumMedia.Baidu ? -1 : 0;
            tar.BudgetSpecified = double.TryParse(data.Budget, out budget);
            tar.Budget = budget;
            tar.Pause = data.Pause == "暂停";
            tar.PauseStatus = string.IsNullOrEmpty(data.Pause) ? (int)PauseStatusEnum.百度恢复 : (int)PauseStatusEnum.百度暂停;
            tar.PauseSpecified = tar.PauseStatus == 1;
            if (!string.IsNullOrEmpty(data.RegionTarget))
            {
                // The cast assumes SEAccountInfoBaiduV2. Any other account info type throws here,
                // and UpdatePlanById does not catch it.
                tar.RegionTarget = GetRegionTargets(data.RegionTarget, data.MediaID, ((SEAccountInfoBaiduV2)accountInfo).RegionTarget);
                tar.RegionTargetSpecified = true;
            }
            tar.ScheduleSpecified = data.ScheduleSpecified;
            if (!string.IsNullOrEmpty(data.Schedule))
            {
                tar.Schedule = GetSchedule(data.MediaID, data.Schedule);
            }
            int tmpShowProb = -1;
            if (data.ShowProbStr == "优选")
            {
                tmpShowProb = 1;
            }
            else if (data.ShowProbStr == "轮替")
            {
                tmpShowProb = 2;
            }
            tar.ShowProb = tmpShowProb;
            tar.ShowProbSpecified = tmpShowProb == -1 ? false : true;

            tar.AdType = data.AdType;
            tar.MarketingTargetId = data.MarketingTargetId;


            double priceRatio = 1;
            // The emptiness check and the parse check are combined into one condition. The ratio
            // is rounded to two places, as in UpdatePlan.
            if (!string.IsNullOrEmpty(data.PriceRatioStr) && double.TryParse(data.PriceRatioStr, out priceRatio))
            {
                tar.PriceRatio = Math.Round(priceRatio, 2);
                tar.PriceRatioSpecified = true;
            }
            if (data.Device != (int)DeviceType.不支持)
            {
                tar.Device = data.Device;
                tar.DeviceSpecified = true;
            }
            if (!string.IsNullOrEmpty(data.SearchIntention))
            {
                tar.SearchIntention = data.SearchIntention;
                tar.SearchIntentionSpecified = true;
            }
            if (data.HasServiceRatioSpecified && (data.HasServiceRatio == (int)HasServiceRatioEnum.不开启 || (int)HasServiceRatioEnum.开启 == data.HasServiceRatio))//移动开关是否添加到服务费中
            {
                tar.HasServiceRatio = data.HasServiceRatio;
                tar.HasServiceRatioSpecified = true;
            }
            else
            {
                tar.HasServiceRatio = 0;
            }
            if (!string.IsNullOrEmpty(data.PlanServiceRatio))//计划追加服务费
            {
                tar.PlanServiceRatio = data.PlanServiceRatio;
                tar.PlanServiceRatioSpecified = true;
            }
            if (data.MobilehqSwitchSpecified && (data.Mobilehq_switch == (int)MobileSwitchEnum.不开启 || (int)MobileSwitchEnum.开启 == data.Mobilehq_switch))//移动开关是否添加到服务费中
            {
                tar.Mobilehq_switch = data.Mobilehq_switch;
                tar.MobilehqSwitchSpecified = true;
            }
            else
            {
                tar.Mobilehq_switch = 1;
            }
            if (1 <= data.Mobilehq_premium && 10 >= data.Mobilehq_premium)
            {
                tar.Mobilehq_premium = data.Mobilehq_premium;
                tar.MobilehqPremiumSpecified = true;
            }
            if (!string.IsNullOrEmpty(data.Biyi))
            {
                tar.Biyi = data.Biyi;
                tar.BiyiSpecified = true;
            }
            if (!string.IsNullOrEmpty(data.BidPreferStr))
            {
                tar.BidPrefer = CLFunction.TransToBidPriferCode(data.BidPreferStr);
                tar.BidPreferSpecified = true;
            }
            if (!string.IsNullOrEmpty(data.PcPriceRatioStr))//计算机出价比例
            {
                double pcPriceRatio = -1;
                if (double.TryParse(data.PcPriceRatioStr, out pcPriceRatio))
                {
                    tar.PcPriceRatio = pcPriceRatio;
                    tar.PcPriceRatioSpecified = true;
                }
            }
            tar.PlanLine = data.LineNum;
            return tar;
        }

        /// <summary>
        /// 过滤请求和返回结果,得到返回队列结构
        /// </summary>
        /// <param name="seDic"></param>
        /// <param name="pList"></param>
        /// <returns></returns>
        private Dictionary<string, OperateInfo> FilterRequestDic(Dictionary<string, SEPlan> seDic,
            List<OperateInfo> pList)
        {
            // The key is the row's ID text, matched as an exact string against PlanId.ToString(),
            // so an ID of "0123" does not match plan 123 and the row is marked 忽略. When several
            // rows share one found ID, only the first is kept, and this method gives the later
            // rows no mark.
            var returnValue = new Dictionary<string, OperateInfo>();
            foreach (var item in pList)
            {
                var data = item as PlanInfo;
                if (seDic.ContainsKey(data.ID))
                {
                    if (!returnValue.ContainsKey(data.ID))
                    {
                        returnValue.Add(data.ID, data);
                    }
                }
                else
                {
                    item.OperateResult = OperateResultFlag.忽略;
                    item.OperateMsg = "未找到对应计划";
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 将返回结果设置为字典
        /// </summary>
        private Dictionary<string, SEPlan> TransToDic(SEPlan[] plans)
        {
            // A null input, as when GetPlans gives up, yields an empty dictionary. When a PlanId
            // repeats, the first plan is kept.
            var returnValue = new Dictionary<string, SEPlan>();
            if (plans != null)
            {
                foreach (var plan in plans)
                {
                    if (!returnValue.ContainsKey(plan.PlanId.ToString()))
                    {
                        returnValue.Add(plan.PlanId.ToString(), plan);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 根据给定ID选择计划
        /// </summary>
        private SEPlan[] GetPlans(NorraTor.RENTETIX.AGAPI api, long[] ids)
        {
            // Makes up to totalTryCnt tries with a one-second pause after each exception. Returns
            // null when all of them fail, and callers then find no plans.
            SEPlan[] curOperResult = null;
            for (int i = 0; i < totalTryCnt; i++)
            {
                try
                {
                    curOperResult = api.clService.GetPlanById(ids);
                    break;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    Thread.Sleep(1000);
                    continue;
                }
            }
            return curOperResult;
        }

        /// <summary>
        /// Rows whose ID is not a valid long are left out, so the ID list can be shorter than the
        /// row list.
        /// </summary>
        private List<long> GetPlanIds(List<OperateInfo> operList)
        {
            var returnValue = new List<long>();
            foreach (var item in operList)
            {
                var data = item as PlanInfo;
                var planId = -1L;
                if (long.TryParse(data.ID, out planId))
                {
                    // 获取已存在的数据
                    returnValue.Add(planId);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Pre-checks rows for the ID-based methods and groups the ones that pass by media ID and
        /// account name. A row is marked 忽略 and dropped when a non-empty budget is not a number, or
        /// when its region text resolves to nothing or to fewer targets than it has pieces. Unlike
        /// checkPlan_Add, a negative budget passes, and no session or name check is made.
        /// </summary>
        private Dictionary<int, Dictionary<string, List<OperateInfo>>> GetOpDic(List<OperateInfo> opList)
        {
            var returnValue = new Dictionary<int, Dictionary<string, List<OperateInfo>>>();
            foreach (var item in opList)
            {
                var data = item as PlanInfo;
                var mediaID = data.MediaID;
                var accName = data.AccName;

                double budget = -1;
                if (!string.IsNullOrEmpty(data.Budget) && !double.TryParse(data.Budget, out budget))
                {
                    data.OperateResult = OperateResultFlag.忽略;
                    data.OperateMsg = "预算格式不正确";
                    continue;
                }

                if (!string.IsNullOrEmpty(data.RegionTarget))
                {
                    var targets = GetRegionTargets(data.RegionTarget, data.MediaID, null);
                    if (data.RegionTarget != "使用账户地域" && data.RegionTarget != "全部地域")
                    {
                        if (targets == null || targets.Length == 0)
                        {
                            data.OperateResult = OperateResultFlag.忽略;
                            data.OperateMsg = "推广地域格式设置错误";
                            continue;
                        }
                        else if (targets.Length < data.RegionTarget.Split(",|，、;".ToCharArray()).Length)
                        {
                            data.OperateResult = OperateResultFlag.忽略;
                            data.OperateMsg += "部分推广地域格式设置错误";
                            continue;
                        }
                    }
                }

                if (!returnValue.ContainsKey(mediaID))
                {
                    returnValue.Add(mediaID, new Dictionary<string, List<OperateInfo>>());
                }
                if (!returnValue[mediaID].ContainsKey(accName))
                {
                    returnValue[mediaID].Add(accName, new List<OperateInfo>());
                }
                returnValue[mediaID][accName].Add(item);
            }
            return returnValue;
        }
        #endregion

        #region 显性提交删除计划
        /// <summary>
        /// 显性ID提交删除计划
        /// </summary>
        public OperateInfo DeletePlanById(List<OperateInfo> perData)
        {
            // Follows the same flow as UpdatePlanById as far as the filter, then sends name-and-ID
            // requests through DeletePlans and marks rows batch by batch with GetDelResultForPlan
            // instead of GetResult. No account info is fetched and no per-account text is added to
            // result, so the outcomes live on the rows themselves.
            OperateInfo result = new OperateInfo();

            // 按【媒体-账户-计划】组织数据结构
            var dic = GetOpDic(perData);
            // 对每个账户的请求分发不同的账户
            foreach (var mediaID in dic.Keys)
            {
                var limitCount = NorraTor.Common.Function.GetLimitCount(mediaID, (int)ObjectType.计划);
                foreach (var accName in dic[mediaID].Keys)
                {
                    var opList = dic[mediaID][accName];
                    string accErrMsg = null;
                    var api = RENTETIXCache.GetAPIPro(mediaID, accName, ref accErrMsg);
                    if (api == null)
                    {
                        foreach (var item in opList)
                        {
                            item.OperateResult = OperateResultFlag.忽略;
                            item.OperateMsg = accErrMsg;
                        }
                        continue;
                    }

                    // 取得计划ID
                    var targetIds = GetPlanIds(opList);

                    var resFromPlus = GetPlans(api, targetIds.ToArray());

                    // 把API返回结果转换为字典更方便查找
                    var seDataDic = TransToDic(resFromPlus);

                    // 依据seDataDic过滤掉无效请求
                    var requestDic = FilterRequestDic(seDataDic, opList);

                    // 存在有效请求时
                    if (requestDic != null && requestDic.Keys.Count > 0)
                    {
                        // 把DLL结果转化为PlusAPI的参数结构
                        var sePlans = GetSEPlans(requestDic.Values.ToList());

                        // 请求计划删除

                        // 临时的请求内空间
                        var plansToUpdate = new List<SEPlan>();
                        foreach (SEPlan plan in sePlans)
                        {
                            plansToUpdate.Add(plan);
                        }
                        foreach (SEPlan plan in plansToUpdate)
                        {
                            this.tempCampaignSet.Add(plan);
                            if (this.tempCampaignSet.Count == limitCount)
                            {
                                var batchPlans = this.tempCampaignSet.ToArray();
                                var oresult = DeletePlans(api, batchPlans);
                                // Results are applied after every batch, using this account's
                                // requested rows and the rows of that batch.
                                GetDelResultForPlan(oresult, requestDic, batchPlans.Select(p => requestDic[p.PlanId.ToString()]).ToList());
                                this.tempCampaignSet.Clear();
                            }
                        }
                        if (this.tempCampaignSet.Count > 0)
                        {
                            var batchPlans = this.tempCampaignSet.ToArray();
                            var oresult = DeletePlans(api, batchPlans);
                            // The tail batch is handled in the same way as the full batches.
                            GetDelResultForPlan(oresult, requestDic, batchPlans.Select(p => requestDic[p.PlanId.ToString()]).ToList());
                            this.tempCampaignSet.Clear();
                        }
                    }
                }
            }
            AnalyseResult(result, perData);
            return result;
        }

        /// <summary>
        /// On full success, every row of the batch is marked 成功. On partial success, Obj holds
        /// the plans that succeeded, keyed by PlanId, and the failures are then applied by
        /// position. On failure, only the errors are applied.
        /// </summary>
        private void GetDelResultForPlan(OperResult oresult,
            Dictionary<string, OperateInfo> requestDic, List<OperateInfo> planList)
        {
            if (oresult.Code == PRIVILIA.成功)
            {
                foreach (var item in planList)
                {
                    item.OperateResult = OperateResultFlag.成功;
                }
            }
            if (oresult.Code == PRIVILIA.部分成功 || oresult.Code == PRIVILIA.部分成功)
            {
                // Obj must be an SEPlan array whose PlanIds are all keys of requestDic; otherwise
                // this throws.
                var sePlans = oresult.Obj as SEPlan[];
                foreach (var se in sePlans)
                {
                    requestDic[se.PlanId.ToString()].OperateResult = OperateResultFlag.成功;
                }
                SetError(requestDic, oresult, planList);
            }
            if (oresult.Code == PRIVILIA.失败 || oresult.Code == PRIVILIA.失败)
            {
                SetError(requestDic, oresult, planList);
            }
        }

        /// <summary>
        /// The same three-try wrapper as UpdatePlans, but it calls DeletePlan on the session.
        /// </summary>
        private OperResult DeletePlans(NorraTor.RENTETIX.AGAPI api, SEPlan[] sEPlan)
        {
            // 取得结果
            OperResult curOperResult = null;

            int tryCnt = 0;
            string errMsg = null;

            while (tryCnt < totalTryCnt)
            {
                try
                {
                    // 请求计划用户提交结果
                    curOperResult = api.clService.DeletePlan(sEPlan);
                    return curOperResult;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    errMsg = ex.Message;
                    continue;
                }
                finally
                {
                    tryCnt++;
                }
            }
            if (curOperResult == null)
            {
                curOperResult = new OperResult();
                curOperResult.Code = PRIVILIA.失败;
                curOperResult.Message = errMsg;
            }
            return curOperResult;
        }

        /// <summary>
        /// 将Plus版本的请求结果转化为Plus参数结构
        /// </summary>
        /// <returns></returns>
        private List<SEPlan> GetSEPlans(List<OperateInfo> list)
        {
            // Each row becomes a name-and-ID request through the single-argument GetSEPlan, in
            // input order.
            var returnValue = new List<SEPlan>();
            foreach (var item in list)
            {
                var data = item as PlanInfo;
                returnValue.Add(GetSEPlan(data));
            }
            return returnValue;
        }

        #endregion
    }
}

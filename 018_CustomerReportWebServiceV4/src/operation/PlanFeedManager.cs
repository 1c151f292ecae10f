/*
 * Wraps FeedPlanOperator calls for feed plans in response objects, so callers get a status and an
 * error list rather than an exception. AddPlan first rebuilds each incoming plan through the
 * FeedPlan constructor before handing the copies to the operator. Update and delete send the
 * caller's list as given. The three write operations grade their per-plan results through the
 * shared getRetCode. GetPlanByAccid only distinguishes a returned lookup, which is SUCCESS, from a
 * thrown one, which is FAIL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FennoRix.Entity;
using FennoRix.Operation;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// feed
    /// </summary>
    public class PlanFeedManager
    {

        /// <summary>
        /// 调用PlanOperator的添加计划接口
        /// </summary>
        /// <param name="planList"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public FeedPlanOpResultListResponse AddPlan(List<FeedPlan> planList, int cid)
        {
            //调用PlanOperator的添加计划接口
            FeedPlanOpResultListResponse resp = new FeedPlanOpResultListResponse();
            // Any exception from the rebuild or from the operator is caught here, logged with the
            // cid, and reported as ADD_PLAN_FAIL; nothing is rethrown.
            try
            {
                FeedPlanOperator planOper = new FeedPlanOperator();
                // The caller's list is replaced by new FeedPlan objects, so its plans are never
                // handed to the operator or changed.
                planList = builtMyPlan(planList, cid);//添加计划src1生成方式修改
                List<FeedPlanOpResult> orsList = planOper.AddFeedPlan(planList, cid);
                resp.value = orsList;

                //处理返回结果，计算retCode
                resp.status = getRetCode(orsList);
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError er = new WebServiceError();
                er.errorCode = Constants.WebServiceErrorCode.ADD_PLAN_FAIL;
                er.errmsg = "ADD_PLAN_FAIL";
                resp.errors.Add(er);
                Global.log.Error("PlanManager---AddPlan---使用cid=" + cid, ex);
            }
            return resp;
        }
        /// <summary>
        /// 添加计划src1生成方式修改
        /// </summary>
        /// <param name="planList"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        private List<FeedPlan> builtMyPlan(List<FeedPlan> planList, int cid)
        {
            // Null or empty input yields an empty list, which is still passed to AddFeedPlan.
            List<FeedPlan> myPlanList = new List<FeedPlan>();
            if (planList != null && planList.Count > 0)
            {
                foreach (var plan in planList)
                {
                    // Only the values passed to this constructor come from the input plan; any
                    // other property of the caller's plan is not carried over.
                    FeedPlan plantemp = new FeedPlan(plan.Cid, plan.Accid, plan.SeId, plan.Des1, plan.Subject,
                        plan.Budget, plan.Status, plan.App_name, plan.Apk_name, plan.Firm_name, plan.Bgtctltype,
                        plan.Scheduletime, plan.Starttime, plan.Endtime, plan.CreateTime, plan.UpdateTime, plan.Pause);
                    myPlanList.Add(plantemp);
                }
            }
            return myPlanList;
        }

        /// <summary>
        /// 根据返回结果，计算retCode
        /// </summary>
        /// <param name="orsList"></param>
        /// <returns></returns>
        private int getRetCode(List<FeedPlanOpResult> orsList)
        {
            // This must precede the tally, because an empty list would otherwise pass the
            // all-success test with 0 equal to 0.
            if (orsList == null || orsList.Count == 0)
                return Constants.ResponseStatus.FAIL;

            //全部成功
            int oprSuccess = 0;

            int oprFail = 0;

            // Example: results of SUCCESS plus a code that is neither SUCCESS nor FAIL give
            // oprSuccess 1 of 2 and oprFail 0 of 2, which ends in PARTIAL_FAIL.
            foreach (var temp in orsList)
            {
                if (temp.code == FeedPlanOpResult.STATUS.FAIL)
                    oprFail++;
                else if (temp.code == FeedPlanOpResult.STATUS.SUCCESS)
                    oprSuccess++;
            }

            if (oprSuccess == orsList.Count)
                return Constants.ResponseStatus.SUCCESS;
            else if (oprFail == orsList.Count)
                return Constants.ResponseStatus.FAIL;
            else return Constants.ResponseStatus.PARTIAL_FAIL;
        }

        /// <summary>
        /// Plans go to the operator without the rebuild that AddPlan applies.
        /// </summary>
        public FeedPlanOpResultListResponse UpdatePlan(List<FeedPlan> planList, int cid)
        {
            FeedPlanOpResultListResponse resp = new FeedPlanOpResultListResponse();
            try
            {
                FeedPlanOperator planOper = new FeedPlanOperator();
                List<FeedPlanOpResult> orsList = planOper.UpdatePlan(planList, cid);
                resp.value = orsList;
                //处理返回结果，计算retCode
                resp.status = getRetCode(orsList);
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError er = new WebServiceError();
                er.errorCode = Constants.WebServiceErrorCode.UPDATE_PLAN_FAIL;
                er.errmsg = "UPDATE_PLAN_FAIL";
                resp.errors.Add(er);
                Global.log.Error("PlanManager---UpdatePlan---使用cid=" + cid, ex);
            }
            return resp;
        }

        /// <summary>
        /// On an exception this reports DELETE_PLAN_FAIL and logs under the PlanFeedManager name.
        /// </summary>
        public FeedPlanOpResultListResponse DeletePlan(List<FeedPlan> planList, int cid)
        {
            FeedPlanOpResultListResponse resp = new FeedPlanOpResultListResponse();
            try
            {
                FeedPlanOperator planOper = new FeedPlanOperator();
                List<FeedPlanOpResult> orsList = planOper.DeletePlan(planList, cid);
                resp.value = orsList;
                //处理返回结果，计算retCode
                resp.status = getRetCode(orsList);
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError er = new WebServiceError();
                er.errorCode = Constants.WebServiceErrorCode.DELETE_PLAN_FAIL;
                er.errmsg = "DELETE_PLAN_FAIL";
                resp.errors.Add(er);
                Global.log.Error("PlanFeedManager---DeletePlan---使用cid=" + cid, ex);
            }
            return resp;
        }


        /// <summary>
        /// 根据帐户编号获取计划信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <returns></returns>
        public FeedPlanListResponse GetPlanByAccid(int cid, int accid)
        {
            FeedPlanListResponse resp = new FeedPlanListResponse();

            try
            {
                FeedPlanOperator optr = new FeedPlanOperator();

                List<FeedPlan> oState = optr.GetPlanByAccid(cid, accid);
                resp.value = oState;
                // An empty or null list from the operator still counts as SUCCESS.
                resp.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError er = new WebServiceError();
                er.errorCode = Constants.WebServiceErrorCode.GET_PLAN_BY_ACCID_FAIL;
                er.errmsg = "GET_PLAN_BY_ACCID_FAIL";
                resp.errors.Add(er);
                Global.log.Error(string.Format("PlanManager---GetPlanByAccid---使用cid={0},accid={1}", cid, accid), ex);
            }

            return resp;
        }
    }
}

/*
 * Exposes add, update, delete and lookup of search plans by calling PlanOperator and packing the
 * outcome into response objects. None of these methods lets an exception escape: a failure is
 * logged with the cid and reported as FAIL with an operation-specific error code. AddPlan hands
 * the operator fresh Plan objects built from the caller's values, while update and delete forward
 * the caller's list untouched. For the write operations, the shared getRetCode reduces the
 * per-plan result codes to SUCCESS, FAIL or PARTIAL_FAIL.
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
    /// Search
    /// </summary>
    public class PlanManager
    {

        /// <summary>
        /// 调用PlanOperator的添加计划接口
        /// </summary>
        /// <param name="planList"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public PlanOpResultListResponse AddPlan(List<Plan> planList, int cid)
        {
            //调用PlanOperator的添加计划接口
            PlanOpResultListResponse resp = new PlanOpResultListResponse();
            // The rebuild step is inside the try too, so an exception thrown while copying plans
            // also ends as ADD_PLAN_FAIL.
            try
            {
                PlanOperator planOper = new PlanOperator();
                // Reassigning the parameter leaves the caller's list and plan objects untouched.
                planList = builtMyPlan(planList, cid);//添加计划src1生成方式修改
                List<PlanOpResult> orsList = planOper.AddPlan(planList, cid);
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
        private List<Plan> builtMyPlan(List<Plan> planList, int cid)
        {
            // A null or empty planList produces an empty list, and the operator is still called
            // with it.
            List<Plan> myPlanList = new List<Plan>();
            if (planList != null && planList.Count > 0)
            {
                foreach (var plan in planList)
                {
                    // Each copy is built solely from the constructor arguments shown; properties
                    // of the input plan that are not passed here do not reach the operator.
                    Plan plantemp = new Plan(plan.Cid, plan.Accid, plan.SeId, plan.Des1, plan.ShowProb,
                        plan.Pause, plan.Status, plan.Budget, plan.Region, plan.ExcludeIp, plan.NegativeWords, plan.ExactNegativeWords,
                        plan.CreateTime, plan.UpdateTime, plan.Scheduletime, plan.Budgetofflinetime, plan.Priceratio, plan.Device);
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
        private int getRetCode(List<PlanOpResult> orsList)
        {
            // An absent or empty result list is FAIL. It is tested before counting because zero
            // results would otherwise equal the zero success count.
            if (orsList == null || orsList.Count == 0)
                return Constants.ResponseStatus.FAIL;

            //全部成功
            int oprSuccess = 0;

            int oprFail = 0;

            foreach (var temp in orsList)
            {
                // A code that is neither FAIL nor SUCCESS is counted in neither tally. Example:
                // one FAIL and one such code give oprFail 1 of 2, so the result is PARTIAL_FAIL
                // rather than FAIL.
                if (temp.code == PlanOpResult.STATUS.FAIL)
                    oprFail++;
                else if (temp.code == PlanOpResult.STATUS.SUCCESS)
                    oprSuccess++;
            }

            if (oprSuccess == orsList.Count)
                return Constants.ResponseStatus.SUCCESS;
            else if (oprFail == orsList.Count)
                return Constants.ResponseStatus.FAIL;
            else return Constants.ResponseStatus.PARTIAL_FAIL;
        }

        /// <summary>
        /// The list goes to the operator exactly as received, so ids and other values are whatever
        /// the caller set.
        /// </summary>
        public PlanOpResultListResponse UpdatePlan(List<Plan> planList, int cid)
        {
            PlanOpResultListResponse resp = new PlanOpResultListResponse();
            try
            {
                PlanOperator planOper = new PlanOperator();
                List<PlanOpResult> orsList = planOper.UpdatePlan(planList, cid);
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
        /// An exception becomes DELETE_PLAN_FAIL; otherwise the result codes are graded by
        /// getRetCode.
        /// </summary>
        public PlanOpResultListResponse DeletePlan(List<Plan> planList, int cid)
        {
            PlanOpResultListResponse resp = new PlanOpResultListResponse();
            try
            {
                PlanOperator planOper = new PlanOperator();
                List<PlanOpResult> orsList = planOper.DeletePlan(planList, cid);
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
                Global.log.Error("PlanManager---DeletePlan---使用cid=" + cid, ex);
            }
            return resp;
        }


        /// <summary>
        /// 根据帐户编号获取计划信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <returns></returns>
        public PlanListResponse GetPlanByAccid(int cid, int accid)
        {
            PlanListResponse resp = new PlanListResponse();

            try
            {
                PlanOperator optr = new PlanOperator();

                List<Plan> oState = optr.GetPlanByAccid(cid, accid);
                resp.value = oState;
                // SUCCESS is set whenever the lookup returns, even with no plans for that account.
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

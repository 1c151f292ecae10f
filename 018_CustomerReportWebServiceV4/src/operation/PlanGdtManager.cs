/*
 * Turns add, update, delete and lookup of GDT plans into service responses. Add first rebuilds
 * each incoming plan with builtMyPlan, so the operator receives fresh objects with id reset and
 * src1 generated from the cid and the plan's des1. Update and delete pass the caller's list
 * straight through. Write calls reduce the per-item results to one status with getRetCode, and
 * lookups report SUCCESS whenever the operator returns. Every public method converts an exception
 * into FAIL plus one WebServiceError and a log entry naming the cid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FennoRix.Entity;
using FennoRix.Operation;
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    public class PlanGdtManager
    {
        public GdtPlanOpResultListResponse AddPlan(List<GdtPlan> planList, int cid)
        {
            GdtPlanOpResultListResponse response = new GdtPlanOpResultListResponse();
            try
            {
                GdtPlanOperator opInterface = new GdtPlanOperator();
                // Replacing planList here means the operator only sees the rebuilt copies. A null
                // or empty input becomes an empty list rather than null before it reaches the
                // operator.
                planList = builtMyPlan(planList, cid);
                var orList = opInterface.AddGdtPlan(planList, cid); 
                response.value = orList;
                response.status = getRetCode(orList);
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.ADD_PLAN_FAIL;
                error.errmsg = "ADD_PLAN_FAIL";
                response.errors.Add(error);
                Global.log.Error("PlanManager---AddPlan---使用cid=" + cid, e);
            }
            return response;
        }

        /// <summary>
        /// Copies the fields the add path uses into a new GdtPlan with id -1. Any field not
        /// assigned here keeps whatever a new GdtPlan holds, so a field added to GdtPlan must also
        /// be copied here to survive AddPlan. src1 comes from Utility.GenSrc using the method's cid
        /// argument and the plan's des1, while the stored cid is copied from plan.cid.
        /// </summary>
        private List<GdtPlan> builtMyPlan(List<GdtPlan> planList, int cid)
        {
            List<GdtPlan> myPlanList = new List<GdtPlan>();
            if (planList != null && planList.Count > 0)
            {
                foreach (GdtPlan plan in planList)
                { 
                    var tmpPlan = new GdtPlan();
                    tmpPlan.id = -1;
                    tmpPlan.cid = plan.cid;
                    tmpPlan.accid = plan.accid;
                    tmpPlan.seid = plan.seid;
                    tmpPlan.src1 = Utility.GenSrc(cid, plan.des1);
                    tmpPlan.des1 = plan.des1;
                    tmpPlan.campaign_type = plan.campaign_type;
                    tmpPlan.product_type = plan.product_type;
                    tmpPlan.daily_budget = plan.daily_budget;
                    tmpPlan.pause = plan.pause;
                    tmpPlan.createtime = plan.createtime;
                    tmpPlan.updatetime = plan.updatetime;
                    myPlanList.Add(tmpPlan);
                }
            }
            return myPlanList;
        }

        /// <summary>
        /// Null or empty results give FAIL. Otherwise the result is SUCCESS only when every item is
        /// OP_SUCCEED, FAIL only when every item is OP_FAIL, and PARTIAL_FAIL for any mix,
        /// including items carrying some other code. Example: four results with three OP_SUCCEED
        /// and one OP_FAIL count 3 and 1, neither equal to 4, so the result is PARTIAL_FAIL.
        /// </summary>
        private int getRetCode(List<GdtPlanOpResult> orsList)
        {
            if (orsList == null || orsList.Count == 0)
                return Constants.ResponseStatus.FAIL;
            int successCount = 0;
            int failCount = 0;
            foreach (var item in orsList)
            {
                if (item.code == FennoRix.Entity.OpResult.STATUS.OP_FAIL)
                {
                    failCount++;
                }
                else if (item.code == FennoRix.Entity.OpResult.STATUS.OP_SUCCEED)
                {
                    successCount++;
                }
            }
            if (successCount == orsList.Count)
            {
                return Constants.ResponseStatus.SUCCESS;
            }
            else if (failCount == orsList.Count)
            {
                return Constants.ResponseStatus.FAIL;
            }
            else
            {
                return Constants.ResponseStatus.PARTIAL_FAIL;
            }
        }

        /// <summary>
        /// Passes the caller's plans to the operator unchanged, without the rebuilding that AddPlan
        /// does.
        /// </summary>
        public GdtPlanOpResultListResponse UpdatePlan(List<GdtPlan> planList, int cid)
        {
            GdtPlanOpResultListResponse response = new GdtPlanOpResultListResponse();
            try
            {
                GdtPlanOperator opInterface = new GdtPlanOperator();
                var orList = opInterface.UpdatePlan(planList, cid);
                response.value = orList;
                response.status = getRetCode(orList);
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.UPDATE_PLAN_FAIL;
                error.errmsg = "UPDATE_PLAN_FAIL";
                response.errors.Add(error);
                Global.log.Error("PlanManager---UpdatePlan---使用cid=" + cid, e);
            }
            return response;
        }

        /// <summary>
        /// Same shape as UpdatePlan, calling the operator's delete and reporting the delete error
        /// code.
        /// </summary>
        public GdtPlanOpResultListResponse DeletePlan(List<GdtPlan> planList, int cid)
        {
            GdtPlanOpResultListResponse response = new GdtPlanOpResultListResponse();
            try
            {
                GdtPlanOperator opInterface = new GdtPlanOperator(); 
                var orList = opInterface.DeletePlan(planList, cid);
                response.value = orList;
                response.status = getRetCode(orList);
            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.DELETE_PLAN_FAIL;
                error.errmsg = "DELETE_PLAN_FAIL";
                response.errors.Add(error);
                Global.log.Error("PlanGdtManager---DeletePlan---使用cid=" + cid, e);
            }
            return response;
        }

        

        /// <summary>
        /// Status is SUCCESS whenever the operator returns, even if the list is empty or null. Only
        /// an exception yields FAIL.
        /// </summary>
        public GdtPlanListResponse GetPlanByAccid(int cid, int accid)
        {
            GdtPlanListResponse response = new GdtPlanListResponse();
            try
            {
                GdtPlanOperator opInterface = new GdtPlanOperator();
                List<GdtPlan> planList = opInterface.GetPlanByAccid(cid, accid);
                response.value = planList;
                response.status = Constants.ResponseStatus.SUCCESS;

            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.GET_PLAN_BY_ACCID_FAIL;
                error.errmsg = "GET_PLAN_BY_ACCID_FAIL";
                response.errors.Add(error);
                Global.log.Error(String.Format("PlanManager---GetPlanByAccid---使用cid={0},accid={1}", cid, accid), e);
            }
            return response;
        }
        /// <summary>
        /// Wraps the single plan from the operator in a one-element list to fit the list response.
        /// If the operator returns null, the list holds one null entry and status is still SUCCESS.
        /// On exception it sets the same error code and log format as GetPlanByAccid.
        /// </summary>
        public GdtPlanListResponse GetPlanBySeid(int cid, int accid, string seid)
        {
            GdtPlanListResponse response = new GdtPlanListResponse();
            try
            {
                GdtPlanOperator opInterface = new GdtPlanOperator();
               var planList = new List<GdtPlan> { opInterface.GetPlanBySeId(cid, accid, seid) };
                response.value = planList;
                response.status = Constants.ResponseStatus.SUCCESS;

            }
            catch (Exception e)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.GET_PLAN_BY_ACCID_FAIL;
                error.errmsg = "GET_PLAN_BY_ACCID_FAIL";
                response.errors.Add(error);
                Global.log.Error(String.Format("PlanManager---GetPlanByAccid---使用cid={0},accid={1}", cid, accid), e);
            }
            return response;
        }
    }
}

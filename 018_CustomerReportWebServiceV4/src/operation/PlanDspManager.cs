/*
 * Wraps DspPlanOperator calls for DSP plans in response objects. Each per-plan result list is
 * turned into one overall status, and each exception becomes a FAIL status plus an error code
 * instead of a thrown exception. AddPlan first rebuilds the incoming plans, giving each one id -1
 * and a src1 generated from cid and des1. Update and delete pass the caller's list through
 * unchanged. Add, update and delete share getRetCode to grade the per-plan results, while
 * GetPlanByAccid reports SUCCESS whenever the lookup returns without throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FennoRix.Entity;
using FennoRix.Operation;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Dsp
    /// </summary>
    public class PlanDspManager
    {

        /// <summary>
        /// 调用PlanOperator的添加计划接口
        /// </summary>
        /// <param name="planList"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public DspPlanOpResultListResponse AddPlan(List<DspPlan> planList, int cid)
        {
            //调用PlanOperator的添加计划接口
            DspPlanOpResultListResponse resp = new DspPlanOpResultListResponse();
            // The rebuild and the operator call both sit inside the try, so a failure in either
            // yields the same ADD_PLAN_FAIL error, and the exception is logged rather than
            // rethrown.
            try
            {
                DspPlanOperator planOper = new DspPlanOperator();
                // The local reference is replaced, not modified, so the operator only sees the
                // rebuilt copies and the caller's plan objects stay as they were.
                planList = builtMyPlan(planList, cid);//添加计划src1生成方式修改
                List<DspPlanOpResult> orsList = planOper.AddDspPlan(planList, cid);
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
        private List<DspPlan> builtMyPlan(List<DspPlan> planList, int cid)
        {
            // Null or empty input gives an empty list, and that empty list is still passed to
            // AddDspPlan.
            List<DspPlan> myPlanList = new List<DspPlan>();
            if (planList != null && planList.Count > 0)
            {
                foreach (var plan in planList)
                {
                    DspPlan plantemp = new DspPlan();
                    // Every copy gets id -1, whatever id the caller sent.
                    plantemp.id = -1;
                    plantemp.cid = plan.cid;
                    plantemp.accid = plan.accid;
                    // src1 comes from the method's cid argument and the plan's des1. Any src1 or
                    // cid already on the plan is not used for it.
                    plantemp.src1 = Utility.GenSrc(cid, plan.des1);
                    plantemp.seid = plan.seid;
                    plantemp.des1 = plan.des1;
                    plantemp.tradetype = plan.tradetype;
                    plantemp.chargetype = plan.chargetype;
                    plantemp.status = plan.status;
                    plantemp.pause = plan.pause;
                    plantemp.budget = plan.budget;
                    plantemp.schedule = plan.schedule;
                    plantemp.devicetype = plan.devicetype;
                    plantemp.wirelessbidratio = plan.wirelessbidratio;
                    plantemp.startdate = plan.startdate;
                    plantemp.enddate = plan.enddate;
                    plantemp.createtime = plan.createtime;
                    plantemp.updatetime = plan.updatetime;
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
        private int getRetCode(List<DspPlanOpResult> orsList)
        {
            // This check must come first: with zero results the all-success test below would
            // compare 0 with 0 and report SUCCESS.
            if (orsList == null || orsList.Count == 0)
                return Constants.ResponseStatus.FAIL;

            //全部成功
            int oprSuccess = 0;

            int oprFail = 0;

            foreach (var temp in orsList)
            {
                // The code is compared against STATUS.FAIL (-1) for failure; any code that is neither
                // -1 nor SUCCESS counts toward neither tally and forces the mixed result 1002.
                if (temp.code == DspPlanOpResult.STATUS.FAIL)
                    oprFail++;
                else if (temp.code == DspPlanOpResult.STATUS.SUCCESS)
                    oprSuccess++;
            }

            // Example: three results with two successes and one failure match neither full count
            // and give PARTIAL_FAIL.
            if (oprSuccess == orsList.Count)
                return Constants.ResponseStatus.SUCCESS;
            else if (oprFail == orsList.Count)
                return Constants.ResponseStatus.FAIL;
            else return Constants.ResponseStatus.PARTIAL_FAIL;
        }

        /// <summary>
        /// Unlike AddPlan, the caller's plans go to the operator unchanged and keep their own id
        /// and src1. The status is graded by the same getRetCode.
        /// </summary>
        public DspPlanOpResultListResponse UpdatePlan(List<DspPlan> planList, int cid)
        {
            DspPlanOpResultListResponse resp = new DspPlanOpResultListResponse();
            try
            {
                DspPlanOperator planOper = new DspPlanOperator();
                List<DspPlanOpResult> orsList = planOper.UpdatePlan(planList, cid);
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
        /// Follows the same pattern as UpdatePlan; an exception yields DELETE_PLAN_FAIL.
        /// </summary>
        public DspPlanOpResultListResponse DeletePlan(List<DspPlan> planList, int cid)
        {
            DspPlanOpResultListResponse resp = new DspPlanOpResultListResponse();
            try
            {
                DspPlanOperator planOper = new DspPlanOperator();
                List<DspPlanOpResult> orsList = planOper.DeletePlan(planList, cid);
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
                Global.log.Error("PlanDspManager---DeletePlan---使用cid=" + cid, ex);
            }
            return resp;
        }

        /// <summary>
        /// 根据帐户编号获取计划信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <returns></returns>
        public DspPlanListResponse GetPlanByAccid(int cid, int accid)
        {
            DspPlanListResponse resp = new DspPlanListResponse();

            try
            {
                DspPlanOperator optr = new DspPlanOperator();

                List<DspPlan> oState = optr.GetPlanByAccid(cid, accid);
                resp.value = oState;
                // The status is SUCCESS whatever the operator returns, including an empty list;
                // only an exception changes it.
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

/*
 * Handles batch add, update and delete of plans over SOAP, plus listing an account's plans, all
 * for one customer id. Each method checks the header token for cid through HeaderCheckV4. If the
 * check passes, it swaps in the response from a new PlanManager. If it fails, the method fills its
 * own response with a failure status and one INVALID_TOKEN_ERROR entry. Here the failure path
 * takes its values from Constants.ResponseStatus.FAIL and Constants.WebServiceErrorCode, whereas
 * the Dsp and Gdt services use AsyncSearchJobResponse.STATUS and ErrorCode. oprtime is set last on
 * the returned response.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4
{
    /// <summary>
    /// PlanService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class PlanService : BaseWebServiceV4
    {
        /// <summary>
        /// 新建计划
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public PlanOpResultListResponse AddPlan(List<Plan> planList, int cid)
        {
            // Read first, so the timing includes the header check.
            DateTime begintime = DateTime.Now;
            PlanOpResultListResponse response = new PlanOpResultListResponse();
            // Headers and operation types are written with full namespace names, because this file
            // has no using directive for those namespaces.
            CustomerReportWebServiceV4.Headers.CheckStatus checkStatus = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            // When this is false, no PlanManager is created for the call.
            if (checkStatus.ValidateResult)
            {
                CustomerReportWebServiceV4.operation.PlanManager plan = new CustomerReportWebServiceV4.operation.PlanManager();
                // planList and cid go to PlanManager.AddPlan as received, so an empty or null list
                // reaches it unchanged, and its response replaces the local one.
                response = plan.AddPlan(planList, cid);
            }
            else
            {
                // FAIL comes from Constants.ResponseStatus, so callers of this service must test
                // against that value, not against the ERROR that the Dsp and Gdt services return.
                response.status = Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                // The error code comes from Constants.WebServiceErrorCode, while the errmsg text
                // matches what the other services send.
                err.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(err);
            }
            DateTime endtime = DateTime.Now;
            // Stamped after either branch, so it spans the header check and, on success, the
            // manager call, replacing any oprtime on the manager's response.
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(begintime, endtime);
            
            return response;
        }
        /// <summary>
        /// 修改计划
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public PlanOpResultListResponse UpdatePlan(List<Plan> planList, int cid)
        {
            // UpdatePlan follows AddPlan's steps, with PlanManager.UpdatePlan as the only change.
            DateTime begintime = DateTime.Now;
            PlanOpResultListResponse response = new PlanOpResultListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus checkStatus = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (checkStatus.ValidateResult)
            {
                CustomerReportWebServiceV4.operation.PlanManager plan = new CustomerReportWebServiceV4.operation.PlanManager();

                response = plan.UpdatePlan(planList, cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(err);
            }
            DateTime endtime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(begintime, endtime);

            return response;
        }
        /// <summary>
        /// 删除计划
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public PlanOpResultListResponse DeletePlan(List<Plan> planList, int cid)
        {
            // DeletePlan also answers with PlanOpResultListResponse, so a delete's outcome is read
            // in the same shape as add and update.
            DateTime begintime = DateTime.Now;
            PlanOpResultListResponse response = new PlanOpResultListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus checkStatus = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (checkStatus.ValidateResult)
            {
                CustomerReportWebServiceV4.operation.PlanManager plan = new CustomerReportWebServiceV4.operation.PlanManager();
                // The Plan entries pass to the manager without being inspected here.
                response = plan.DeletePlan(planList, cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(err);
            }
            DateTime endtime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(begintime, endtime);

            return response;
        }

        /// <summary>
        /// 根据AccountID获取所有的广告计划
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public PlanListResponse GetPlanByAccid(int cid, int accid)
        {
            // GetPlanByAccid returns a PlanListResponse rather than an operation-result list.
            DateTime begintime = DateTime.Now;
            PlanListResponse response = new PlanListResponse();
            // Only cid is checked against the header; this method does not itself relate accid to
            // cid.
            CustomerReportWebServiceV4.Headers.CheckStatus checkStatus = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (checkStatus.ValidateResult)
            {
                CustomerReportWebServiceV4.operation.PlanManager plan = new CustomerReportWebServiceV4.operation.PlanManager();
                // cid and accid reach PlanManager.GetPlanByAccid unchanged.
                response = plan.GetPlanByAccid(cid, accid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(err);
            }
            DateTime endtime = DateTime.Now;
            // Set on either branch, so a refused lookup still reports how long its check took.
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(begintime, endtime);

            return response;
        }
    }
}

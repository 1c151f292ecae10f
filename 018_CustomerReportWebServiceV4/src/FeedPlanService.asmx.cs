/*
 * Exposes plan add, update, delete and lookup operations as SOAP web methods that each run the
 * same sequence. Each method records a start time, then validates the SOAP header against the
 * customer id through HeaderCheckV4. When validation passes, the work goes to a new
 * PlanFeedManager. When it fails, the method builds a FAIL response carrying an
 * INVALID_TOKEN_ERROR entry instead. Either way, the elapsed milliseconds are written into oprtime
 * before returning.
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
    /// FeedPlanService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class FeedPlanService : BaseWebServiceV4
    {
        /// <summary>
        /// 添加投放
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public FeedPlanOpResultListResponse AddPlan(List<FeedPlan> planList, int cid)
        {
            // The start time is taken before the header check, so oprtime covers validation as
            // well as the manager call.
            DateTime begintime = DateTime.Now;
            // This default object is returned only on the failure path; on success the variable is
            // replaced by the manager's response.
            FeedPlanOpResultListResponse response = new FeedPlanOpResultListResponse();
            // The service instance is passed along with cid. The SoapHeader attribute fills this
            // instance's MyHeader member from the incoming request.
            CustomerReportWebServiceV4.Headers.CheckStatus checkStatus = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (checkStatus.ValidateResult)
            {
                CustomerReportWebServiceV4.operation.PlanFeedManager feed = new CustomerReportWebServiceV4.operation.PlanFeedManager();
                // On success the manager's response object is returned as-is, including whatever
                // status and errors it sets. Only oprtime is overwritten afterwards.
                response = feed.AddPlan(planList, cid);
            }
            else
            {
                // When the header is rejected, no PlanFeedManager is created, so nothing in
                // planList is acted on. The caller gets a single error whose message text repeats
                // the code name.
                response.status = Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(err);
            }
            // The end time is taken after both branches, so rejected calls also report a duration.
            DateTime endtime = DateTime.Now;
            // The duration is assigned to whichever object response now refers to: the manager's
            // result or the failure response built above.
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(begintime, endtime);

            return response;
        }
        /// <summary>
        /// 修改投放
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public FeedPlanOpResultListResponse UpdatePlan(List<FeedPlan> planList, int cid)
        {
            // This follows the same sequence as AddPlan; only the PlanFeedManager method called
            // differs.
            DateTime begintime = DateTime.Now;
            FeedPlanOpResultListResponse response = new FeedPlanOpResultListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus checkStatus = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (checkStatus.ValidateResult)
            {
                CustomerReportWebServiceV4.operation.PlanFeedManager feed = new CustomerReportWebServiceV4.operation.PlanFeedManager();
                // The whole list and cid are passed in one call, so any per-item handling happens
                // inside the manager.
                response = feed.UpdatePlan(planList, cid);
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
        /// 删除投放
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public FeedPlanOpResultListResponse DeletePlan(List<FeedPlan> planList, int cid)
        {
            // This follows the same sequence as AddPlan, delegating to the manager's delete
            // operation.
            DateTime begintime = DateTime.Now;
            FeedPlanOpResultListResponse response = new FeedPlanOpResultListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus checkStatus = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (checkStatus.ValidateResult)
            {
                CustomerReportWebServiceV4.operation.PlanFeedManager feed = new CustomerReportWebServiceV4.operation.PlanFeedManager();
                response = feed.DeletePlan(planList, cid);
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
        /// 根据AccountID获取所有的投放
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public FeedPlanListResponse GetPlanByAccid(int cid, int accid)
        {
            // This is the same pattern, but the response type is a plan list rather than operation
            // results.
            DateTime begintime = DateTime.Now;
            FeedPlanListResponse response = new FeedPlanListResponse();
            // Only cid is validated against the header; accid is not part of the check.
            CustomerReportWebServiceV4.Headers.CheckStatus checkStatus = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (checkStatus.ValidateResult)
            {
                CustomerReportWebServiceV4.operation.PlanFeedManager feed = new CustomerReportWebServiceV4.operation.PlanFeedManager();
                // Both cid and accid go to the manager, which builds the plan list response for
                // that account.
                response = feed.GetPlanByAccid(cid, accid);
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
    }
}

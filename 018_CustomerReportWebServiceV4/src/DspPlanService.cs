/*
 * Offers batch add, update and delete of Dsp plans over SOAP, plus a listing of one account's
 * plans, all scoped to a customer id. Each method reads the clock and checks the header token for
 * cid. On success it returns the object that PlanDspManager produces. On failure it returns its
 * own response with ERROR status and one INVALID_TOKEN_ERROR entry. oprtime is set on whichever
 * object is returned. Each call builds its own manager and response, so nothing carries over from
 * one call to the next.
 */
namespace CustomerReportWebServiceV4
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using CustomerReportWebServiceV4.Headers;
    using CustomerReportWebServiceV4.entity;
    using CustomerReportWebServiceV4.operation;
using FennoRix.Operation;
    using CustomerReportWebServiceV4.db;
    using FennoRix.Entity;

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class DspPlanService : BaseWebServiceV4
    {

        /// <summary>
        /// 批量创建推广计划
        /// </summary>
        /// <param name="planList">要创建的推广计划结构列表</param>
        /// <param name="cid">客户的cid</param>
        /// <returns>操作结果列表</returns>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public DspPlanOpResultListResponse AddPlan(List<DspPlan> planList, int cid)
        {
            // Read first, so the timing covers the token check as well as the manager call.
            DateTime starttm = DateTime.Now;
            DspPlanOpResultListResponse ret = new DspPlanOpResultListResponse();

            // The token is checked once for the whole planList, so one refusal rejects every plan
            // and the manager is never created.
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                PlanDspManager manager = new PlanDspManager();
                // planList and cid pass through as received, so a null or empty list reaches
                // PlanDspManager.AddPlan unchanged.
                ret = manager.AddPlan(planList, cid);
            }
            else
            {
                // ERROR here is the shared AsyncSearchJobResponse.STATUS value, not a type of its
                // own for plans.
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
            }
            DateTime endtm = DateTime.Now;
            // Set after the manager returns, so it overrides any oprtime on the manager's
            // response.
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);

            return ret;

        }



        /// <summary>
        /// 批量修改计划
        /// </summary>
        /// <param name="planList">要修改的计划结构列表</param>
        /// <param name="cid">客户的cid</param>
        /// <returns>操作结果列表</returns>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public DspPlanOpResultListResponse UpdatePlan(List<DspPlan> planList, int cid)
        {
            // UpdatePlan repeats AddPlan's order of steps; only the manager call,
            // PlanDspManager.UpdatePlan, differs.
            DateTime starttm = DateTime.Now;
            DspPlanOpResultListResponse ret = new DspPlanOpResultListResponse();

            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                PlanDspManager manager = new PlanDspManager();
                // The manager's DspPlanOpResultListResponse replaces the local one whole.
                ret = manager.UpdatePlan(planList, cid);
            }
            else
            {
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
            }
            DateTime endtm = DateTime.Now;
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);

            return ret;

        }


        /// <summary>
        /// 批量删除计划
        /// </summary>
        /// <param name="planList">要删除的计划结构列表</param>
        /// <param name="cid">客户的cid</param>
        /// <returns>结果集</returns>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public DspPlanOpResultListResponse DeletePlan(List<DspPlan> planList, int cid)
        {
            // DeletePlan also answers with DspPlanOpResultListResponse, so callers read a delete's
            // outcome in the same shape as add and update.
            DateTime starttm = DateTime.Now;
            DspPlanOpResultListResponse ret = new DspPlanOpResultListResponse();

            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                PlanDspManager manager = new PlanDspManager();
                // The DspPlan entries go to the manager without being inspected here.
                ret = manager.DeletePlan(planList, cid);
            }
            else
            {
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
            }
            DateTime endtm = DateTime.Now;
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);

            return ret;

        }


        /// <summary>
        /// 查询推广计划－根据账户ID
        /// </summary>
        /// <param name="cid">客户的cid</param>
        /// <param name="accid">账户的accid</param>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public DspPlanListResponse GetPlanByAccid(int cid, int accid)
        {
            // GetPlanByAccid returns a DspPlanListResponse rather than an operation-result list.
            DateTime starttm = DateTime.Now;

            DspPlanListResponse ret = new DspPlanListResponse();

            // Only cid is matched against the header; this method does not itself relate accid to
            // cid.
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {

                PlanDspManager manager = new PlanDspManager();
                // cid and accid pass to PlanDspManager.GetPlanByAccid unchanged.
                ret = manager.GetPlanByAccid(cid, accid);
            }
            else
            {
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
            }

            DateTime endtm = DateTime.Now;
            // Stamped after either branch, so a refused call also reports how long its check took.
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);

            return ret;

        }


    }
}

/*
 * Serves Gdt plan operations over SOAP for one customer id: batch add, update and delete, plus
 * lookups by account and by plan seid. Every method follows the same order: read the clock, check
 * the header token for cid, call a fresh PlanGdtManager only if the check passes, then stamp
 * oprtime on the object being returned. On success the manager's object replaces the local
 * response, so the manager sets status, results and errors. On a refused token the manager is
 * never created. The local response goes back with ERROR status and one INVALID_TOKEN_ERROR entry.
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
    public class GdtPlanService : BaseWebServiceV4
    {
        /// <summary>
        /// 批量创建推广计划
        /// </summary>
        /// <param name="planList">要创建的推广计划结构列表</param>
        /// <param name="cid">客户的cid</param>
        /// <returns>操作结果列表</returns>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public GdtPlanOpResultListResponse AddPlan(List<GdtPlan> planList, int cid)
        {
            // Read before the check, so oprtime spans the check and the manager call.
            DateTime starttm = DateTime.Now;
            GdtPlanOpResultListResponse ret = new GdtPlanOpResultListResponse();

            // This single token check gates the whole planList, so one refusal rejects every plan
            // and leaves the manager unused.
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                PlanGdtManager manager = new PlanGdtManager();
                // planList and cid go to PlanGdtManager.AddPlan as received, so a null or empty
                // list reaches it unchanged.
                ret = manager.AddPlan(planList, cid);
            }
            else
            {
                // ERROR is taken from AsyncSearchJobResponse.STATUS, the enum every service class
                // here uses for status.
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
            }
            DateTime endtm = DateTime.Now;
            // Stamped after the manager returns, so it overrides any oprtime already on the
            // manager's response.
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
        public GdtPlanOpResultListResponse UpdatePlan(List<GdtPlan> planList, int cid)
        {
            // UpdatePlan repeats AddPlan's steps; the only difference is
            // PlanGdtManager.UpdatePlan.
            DateTime starttm = DateTime.Now;
            GdtPlanOpResultListResponse ret = new GdtPlanOpResultListResponse();

            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                PlanGdtManager manager = new PlanGdtManager();
                // The returned GdtPlanOpResultListResponse comes whole from the manager.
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
        public GdtPlanOpResultListResponse DeletePlan(List<GdtPlan> planList, int cid)
        {
            // DeletePlan also answers with GdtPlanOpResultListResponse, so callers read a delete's
            // outcome in the same shape as add and update.
            DateTime starttm = DateTime.Now;
            GdtPlanOpResultListResponse ret = new GdtPlanOpResultListResponse();

            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                PlanGdtManager manager = new PlanGdtManager();
                // The GdtPlan entries pass to the manager without being inspected here.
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
        public GdtPlanListResponse GetPlanByAccid(int cid, int accid)
        {
            // GetPlanByAccid returns a GdtPlanListResponse, the same type that GetPlanBySeid uses.
            DateTime starttm = DateTime.Now;

            GdtPlanListResponse ret = new GdtPlanListResponse();

            // Only cid is matched against the header; this method does not itself relate accid to
            // cid.
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {

                PlanGdtManager manager = new PlanGdtManager();
                // cid and accid reach PlanGdtManager.GetPlanByAccid unchanged.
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
            // Set after either branch, so a refused call still reports the time its check took.
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);

            return ret;

        }

        /// <summary>
        /// 查询推广计划－根据计划ID
        /// </summary>
        /// <param name="cid">客户的cid</param>
        /// <param name="accid">账户的accid</param>
        /// <param name="seid">推广计划的ID</param>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public GdtPlanListResponse GetPlanBySeid(int cid, int accid, string seid)
        {
            // GetPlanBySeid answers with the list-shaped GdtPlanListResponse, so callers read a
            // lookup of one seid as a list.
            DateTime starttm = DateTime.Now;

            GdtPlanListResponse ret = new GdtPlanListResponse();

            // As in GetPlanByAccid, only cid is checked; accid and seid are not validated here.
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {

                PlanGdtManager manager = new PlanGdtManager();
                // seid is passed as given, so a null or empty seid reaches the manager unchanged.
                ret = manager.GetPlanBySeid(cid, accid, seid);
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
            // Stamped last, which overrides any oprtime on the manager's response.
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);

            return ret;

        }


    }
}

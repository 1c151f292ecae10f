/*
 * Exposes four SOAP operations on Unit items: add, update and delete a list, and list units for a
 * plan. Each call reads DateTime.Now, then checks the cid against the MyHeader SOAP header with a
 * new HeaderCheckV4. Only if that check passes does it hand its arguments to a new UnitManager and
 * return that manager's response. Otherwise it returns a fresh response carrying status apiError
 * and one INVALID_TOKEN_ERROR entry. Both paths then stamp oprtime with the elapsed time, and no
 * state is kept on the service between calls.
 */
using FennoRix;
using FennoRix.Entity;
using log4net;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace CustomerReportWebServiceV4 {
    /// <summary>
    /// unitService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class UnitService : BaseWebServiceV4 {
        /// <summary>
        /// 添加unit列表（仅提供给面向百度的媒体使用）
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.UnitOpResultListResponse AddUnit(List<Unit> unitList, int cid) {
            // UnitService.AddUnit takes Unit items through UnitManager. FeedUnitService has a
            // FeedUnit variant of it.
            DateTime start = DateTime.Now;
            // This empty response is returned only when the check fails. When the check passes, it
            // is replaced by the object UnitManager returns, so nothing set on it earlier reaches
            // the caller.
            var response = new CustomerReportWebServiceV4.entity.UnitOpResultListResponse();
            // The cid is checked against the header token before any unit change.
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            // ValidateResult is the only part of CheckStatus this method reads. No other detail of
            // the check decides the branch or is copied into the response.
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.UnitManager().AddUnit(unitList, cid);
            else {
                // On an invalid token the response carries only the error and oprtime, and no unit
                // results.
                response.status = CustomerReportWebServiceV4.entity.RestResultStatus.apiError;
                // A single error entry is added. It holds the INVALID_TOKEN_ERROR code constant
                // and a message spelling the same name, so a client can match on either field.
                CustomerReportWebServiceV4.entity.WebServiceError error = new CustomerReportWebServiceV4.entity.WebServiceError();
                error.errorCode = CustomerReportWebServiceV4.entity.WebServiceErrorConst.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            // Timing includes the token check and the manager call, and it is filled on both
            // paths.
            DateTime end = DateTime.Now;
            // oprtime is written onto whichever object is returned, overwriting any value the
            // manager may have set. A call starting at 12.000 s and ending at 12.250 s spans 250
            // ms.
            response.oprtime = CustomerReportWebServiceV4.entity.TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// 修改unit列表
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.UnitOpResultListResponse UpdateUnit(List<Unit> unitList, int cid) {
            // Same sequence as AddUnit: time, check, then delegate or fail. Only the UnitManager
            // method called differs.
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.UnitOpResultListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            // Each call builds its own UnitManager, so no manager state is carried from one
            // request to the next by this class.
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.UnitManager().UpdateUnit(unitList, cid);
            else {
                // On a failed check the status is set to apiError before the error entry is added.
                response.status = CustomerReportWebServiceV4.entity.RestResultStatus.apiError;
                CustomerReportWebServiceV4.entity.WebServiceError error = new CustomerReportWebServiceV4.entity.WebServiceError();
                error.errorCode = CustomerReportWebServiceV4.entity.WebServiceErrorConst.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            // The duration also covers the token check, so a failed call still reports the time
            // that check took.
            response.oprtime = CustomerReportWebServiceV4.entity.TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// 删除unit列表
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.UnitOpResultListResponse DeleteUnit(List<Unit> unitList, int cid) {
            // DeleteUnit follows the same check-then-delegate order, so no delete is attempted for
            // a cid that failed the check.
            DateTime start = DateTime.Now;
            // Starts as the failure response and is swapped for the manager's result only after
            // validation succeeds.
            var response = new CustomerReportWebServiceV4.entity.UnitOpResultListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.UnitManager().DeleteUnit(unitList, cid);
            else {
                response.status = CustomerReportWebServiceV4.entity.RestResultStatus.apiError;
                CustomerReportWebServiceV4.entity.WebServiceError error = new CustomerReportWebServiceV4.entity.WebServiceError();
                error.errorCode = CustomerReportWebServiceV4.entity.WebServiceErrorConst.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            response.oprtime = CustomerReportWebServiceV4.entity.TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// 根据planid获取unit列表
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.UnitListResponse GetUnitByPlanId(int cid, int accid, string src1) {
            // accid and src1 are passed to UnitManager unchanged. Only cid goes through the token
            // check.
            DateTime start = DateTime.Now;
            // This method returns a UnitListResponse rather than UnitOpResultListResponse. Its
            // status, errors and oprtime are still filled in the same way as in the other three
            // methods.
            var response = new CustomerReportWebServiceV4.entity.UnitListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            // The cid that passed the check is the same value forwarded as the first argument,
            // alongside accid and src1.
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.UnitManager().GetUnitByPlanId(cid, accid, src1);
            else {
                // The failed response carries no unit list from the manager, only the error status
                // and entry.
                response.status = CustomerReportWebServiceV4.entity.RestResultStatus.apiError;
                CustomerReportWebServiceV4.entity.WebServiceError error = new CustomerReportWebServiceV4.entity.WebServiceError();
                error.errorCode = CustomerReportWebServiceV4.entity.WebServiceErrorConst.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            // The elapsed time is set after either branch, so even the error response reports how
            // long the call took.
            response.oprtime = CustomerReportWebServiceV4.entity.TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }
    }
}

/*
 * Exposes SOAP web methods that add, update, delete and list units for a customer id, each
 * following the same guard-then-delegate pattern. A header check keyed on cid runs first; when it
 * passes, the work goes to a freshly created manager, and when it fails, an error response is
 * built here instead. The add call goes through FeedUnitManager and takes FeedUnit items, while
 * update, delete and the plan lookup go through UnitManager with Unit items. Each method records
 * the elapsed time of the whole call, check included, in oprtime just before returning.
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
    /// FeedUnitService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class FeedUnitService : BaseWebServiceV4 {

        /// <summary>
        /// 添加unit列表（仅提供给面向百度的媒体使用）
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.FeedUnitOpResultListResponse AddUnit(List<FeedUnit> unitList, int cid) {
            // Taken before the header check, so oprtime covers validation as well as the manager's
            // work.
            DateTime start = DateTime.Now;
            // This empty response is kept only on the failure path. On success it is replaced by
            // the manager's own response object, which then receives oprtime.
            var response = new CustomerReportWebServiceV4.entity.FeedUnitOpResultListResponse();
            // check receives this service instance, so it can read the SOAP header that ASMX
            // deserializes into the member named by the SoapHeader attribute before the body runs,
            // together with the requested cid.
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.FeedUnitManager().AddUnit(unitList, cid);
            else {
                // On a failed check no manager is created and unitList is left alone. The caller
                // gets apiError plus one INVALID_TOKEN_ERROR entry.
                response.status = CustomerReportWebServiceV4.entity.RestResultStatus.apiError;
                CustomerReportWebServiceV4.entity.WebServiceError error = new CustomerReportWebServiceV4.entity.WebServiceError();
                error.errorCode = CustomerReportWebServiceV4.entity.WebServiceErrorConst.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            // There is no try/catch, so if check or the manager throws, the method exits before
            // this line and no timing is recorded. Example: readings taken 350 ms apart are what
            // GetDuringMilliseconds receives.
            response.oprtime = CustomerReportWebServiceV4.entity.TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }
       
        /// <summary>
        /// 修改unit列表
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.UnitOpResultListResponse UpdateUnit(List<Unit> unitList, int cid) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.UnitOpResultListResponse();
            // Uses the same flow as AddUnit, but runs against UnitManager with Unit items and
            // returns a UnitOpResultListResponse.
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.UnitManager().UpdateUnit(unitList, cid);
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
        /// 删除unit列表
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.UnitOpResultListResponse DeleteUnit(List<Unit> unitList, int cid) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.UnitOpResultListResponse();
            // Deletion is reached only through a passing check; a rejected header returns before
            // UnitManager.DeleteUnit is ever constructed or called.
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
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.UnitListResponse();
            // Only cid takes part in the header check; accid and src1 are forwarded to the manager
            // unchanged.
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.UnitManager().GetUnitByPlanId(cid, accid, src1);
            else
            {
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
    }
}

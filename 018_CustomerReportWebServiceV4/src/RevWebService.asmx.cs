/*
 * Exposes SOAP web methods that serve report data, report definitions and update-time lookups for
 * a customer id, all behind the same header check keyed on cid. Each method starts a timer,
 * validates the caller with HeaderCheckV4, and hands the work to a new RevManager when the check
 * passes. If the check fails, it returns apiError with one INVALID_TOKEN_ERROR entry. The Zip
 * variants run the same RevManager query as a plain method, then pass its value through the
 * manager's zp compressor, returning bytes with the query's status and errors. In the two
 * update-time methods the manager returns only a list, so the success status is set here. oprtime
 * is written last in each method and measures the full call.
 */
using FennoRix;
using log4net;
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;


namespace CustomerReportWebServiceV4 {
    /// <summary>
    /// RevWebService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class RevWebService : BaseWebServiceV4 {


        //报表数据
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.TrackEvtDataResListResponse GetTrackingEvent(DateTime startTime, DateTime endTime, int[] eid, int cid, int device) {
            // The time window, eid and device are forwarded to RevManager unchanged; only cid is
            // used by the header check.
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.TrackEvtDataResListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            // On success the manager's response replaces the empty one, so status, errors and
            // value come from the manager and only oprtime is set here.
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.RevManager().GetTrackingEvent(startTime, endTime, eid, cid, device);
            else {
                // Failure path: no query runs, and the response carries apiError with a single
                // INVALID_TOKEN_ERROR entry.
                response.status = CustomerReportWebServiceV4.entity.RestResultStatus.apiError;
                CustomerReportWebServiceV4.entity.WebServiceError error = new CustomerReportWebServiceV4.entity.WebServiceError();
                error.errorCode = CustomerReportWebServiceV4.entity.WebServiceErrorConst.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

            }
            DateTime end = DateTime.Now;
            // The interval spans the header check and the whole query.
            response.oprtime = CustomerReportWebServiceV4.entity.TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        //报表数据 压缩
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.ByteResponse GetZipTrackingEvent(DateTime startTime, DateTime endTime, int[] eid, int cid, int device) {
            DateTime start = DateTime.Now;
            // The ByteResponse is built here rather than taken from the manager, because the
            // manager's typed result must be compressed into it first.
            CustomerReportWebServiceV4.entity.ByteResponse response = new CustomerReportWebServiceV4.entity.ByteResponse();

            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult) {
                // A single RevManager both runs the query and supplies zp for compressing its
                // result.
                var m = new CustomerReportWebServiceV4.operation.RevManager();
                // This is the same query GetTrackingEvent makes; only r.value is compressed, and
                // the rest of r is either copied below or dropped.
                var r = m.GetTrackingEvent(startTime, endTime, eid, cid, device);
                // 压缩
                response.value = m.zp.getZipData(r.value);
                // status and errors are copied from r, so a query that reports an error still
                // passes that outcome on, now with a compressed value. r's own oprtime is not
                // used.
                response.status = r.status;
                response.errors = r.errors;
            }
            else {
                response.status = CustomerReportWebServiceV4.entity.RestResultStatus.apiError;
                CustomerReportWebServiceV4.entity.WebServiceError error = new CustomerReportWebServiceV4.entity.WebServiceError();
                error.errorCode = CustomerReportWebServiceV4.entity.WebServiceErrorConst.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }

            DateTime end = DateTime.Now;
            // Measured after compression, so oprtime includes the zip step as well as the query.
            response.oprtime = CustomerReportWebServiceV4.entity.TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        //报表定义说明文字
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.NewRevDetailDefListResponse GetRevDetailDef(int cid) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.NewRevDetailDefListResponse();
            // The manager is called with cid alone; a failed check skips it and returns only the
            // error entry.
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.RevManager().GetRevDetailDef(cid);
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
        /// Uses the same cid-only guard as GetRevDetailDef and returns RevManager.GetRevDef's
        /// response object as is, apart from oprtime.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.RevDefListResponse GetRevDef(int cid) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.RevDefListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.RevManager().GetRevDef(cid);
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
        /// 增加一个接口用于兼容1.2.12及之前的版本 优化查询db
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.StringResponse GetRevName(int cid) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.StringResponse();
            // Calls RevManager.GetRevName with cid only and returns its StringResponse, with
            // oprtime overwritten below.
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.RevManager().GetRevName(cid);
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

        //报表定义
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.RevLevelDataResListResponse GetRevRoute(CustomerReportWebServiceV4.entity.ReportOption option, int cid) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.RevLevelDataResListResponse();
            // option is passed through unchanged; this service does not inspect or validate it
            // beyond the cid check.
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.RevManager().GetRevRoute(option, cid);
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

        //报表定义 压缩
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.ByteResponse GetZipRevRoute(CustomerReportWebServiceV4.entity.ReportOption option, int cid) {
            DateTime start = DateTime.Now;
            // Like the other Zip methods, this wraps the result in a ByteResponse built here, so
            // status and errors must be copied over explicitly.
            CustomerReportWebServiceV4.entity.ByteResponse response = new CustomerReportWebServiceV4.entity.ByteResponse();

            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult) {
                var m = new CustomerReportWebServiceV4.operation.RevManager();
                // Runs the same query as GetRevRoute with the same option and cid; only its value
                // is compressed.
                var r = m.GetRevRoute(option, cid);
                // 压缩
                response.value = m.zp.getZipData(r.value);
                // Without these two copies, the caller would see the ByteResponse's initial status
                // and errors instead of the query's outcome.
                response.status = r.status;
                response.errors = r.errors;
            }
            else {
                response.status = CustomerReportWebServiceV4.entity.RestResultStatus.apiError;
                CustomerReportWebServiceV4.entity.WebServiceError error = new CustomerReportWebServiceV4.entity.WebServiceError();
                error.errorCode = CustomerReportWebServiceV4.entity.WebServiceErrorConst.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }

            DateTime end = DateTime.Now;
            // Measured after compression, so the zip step is included in oprtime.
            response.oprtime = CustomerReportWebServiceV4.entity.TimeOper.GetDuringMilliseconds(start, end);
            return response;

        }

        //点击报表
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.ClickLevelDataResListResponse GetTrackingEventRoute(DateTime startTime, DateTime endTime, int[] eid, int cid, int device) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.ClickLevelDataResListResponse();
            // Passes the same parameters as GetTrackingEvent but calls
            // RevManager.GetTrackingEventRoute and returns a ClickLevelDataResListResponse.
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.RevManager().GetTrackingEventRoute(startTime, endTime, eid, cid, device);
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

        //历史数据-v1
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.ClickLevelDataResListResponseV1 GetTrackingEventRouteV1(DateTime startTime, DateTime endTime, int[] eid, int cid, int device) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.ClickLevelDataResListResponseV1();
            // Calls the V1 query GetTrackingEventRouteV1 and returns the V1 response type; apart
            // from that it matches GetTrackingEventRoute.
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
                response = new CustomerReportWebServiceV4.operation.RevManager().GetTrackingEventRouteV1(startTime, endTime, eid, cid, device);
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

        //历史数据v1 压缩
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.ByteResponse GetZipTrackingEventRouteV1(DateTime startTime, DateTime endTime, int[] eid, int cid, int device) {
            DateTime start = DateTime.Now;
            CustomerReportWebServiceV4.entity.ByteResponse response = new CustomerReportWebServiceV4.entity.ByteResponse();

            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult) {
                var m = new CustomerReportWebServiceV4.operation.RevManager();
                // Compresses the V1 query result, so this is the zipped counterpart of
                // GetTrackingEventRouteV1.
                var r = m.GetTrackingEventRouteV1(startTime, endTime, eid, cid, device);
                // 压缩
                response.value = m.zp.getZipData(r.value);
                // status and errors follow the V1 query's result.
                response.status = r.status;
                response.errors = r.errors;
            }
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

        //历史数据-兼容5.1.1之前 当日数据
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.ByteResponse GetZipTrackingEventRoute(DateTime startTime, DateTime endTime, int[] eid, int cid, int device) {
            DateTime start = DateTime.Now;
            CustomerReportWebServiceV4.entity.ByteResponse response = new CustomerReportWebServiceV4.entity.ByteResponse();

            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult) {
                var m = new CustomerReportWebServiceV4.operation.RevManager();
                // This compresses the non-V1 GetTrackingEventRoute result, while
                // GetZipTrackingEventRouteV1 compresses the V1 query; the two Zip methods take
                // identical parameters but return different payloads.
                var r = m.GetTrackingEventRoute(startTime, endTime, eid, cid, device);
                // 压缩
                response.value = m.zp.getZipData(r.value);
                // status and errors are carried over from the uncompressed result, the same way
                // the other Zip methods do.
                response.status = r.status;
                response.errors = r.errors;
            }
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
        /// 按cid, 获取该cid的minut表的更新时间，只有endtime之后的记录才返回在list中，否则list为空
        /// </summary>
        /// <param name="updateList"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.UpdateTimeInfoListResponse GetRevMinUpdateTimeByDate(List<CustomerReportWebServiceV4.entity.UpdateTimeInfo> updateList, int cid) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.UpdateTimeInfoListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult) {
                // The manager returns the list itself, not a response object, so value is assigned
                // here and status is filled in on the next line.
                response.value = new CustomerReportWebServiceV4.operation.RevManager().GetRevMinUpdateTimeByDate(updateList, cid);
                // Success is set whenever the check passes, whatever the list holds; an empty list
                // is still reported as SUCCESS.
                response.status = CustomerReportWebServiceV4.entity.Constants.ResponseStatus.SUCCESS;
            }
            else {
                // On failure value is never assigned, and only the error entry reports the
                // rejected header.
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

        //历史数据用于解决在同一天范围内的最大更新时间问题
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerReportWebServiceV4.entity.UpdateTimeInfoListResponse GetRevRouteMaxUpdateTime(List<CustomerReportWebServiceV4.entity.UpdateTimeInfo> updateList, int cid) {
            DateTime start = DateTime.Now;
            var response = new CustomerReportWebServiceV4.entity.UpdateTimeInfoListResponse();
            CustomerReportWebServiceV4.Headers.CheckStatus cs = new CustomerReportWebServiceV4.Headers.HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult) {
                // Same shape as GetRevMinUpdateTimeByDate, but calls GetRevRouteMaxUpdateTime with
                // the caller's updateList and stores the returned list directly in value.
                response.value = new CustomerReportWebServiceV4.operation.RevManager().GetRevRouteMaxUpdateTime(updateList, cid);
                // This status comes from Constants.ResponseStatus, while the failure branch below
                // uses RestResultStatus.apiError.
                response.status = CustomerReportWebServiceV4.entity.Constants.ResponseStatus.SUCCESS;
            }
            else {
                response.status = CustomerReportWebServiceV4.entity.RestResultStatus.apiError;
                CustomerReportWebServiceV4.entity.WebServiceError error = new CustomerReportWebServiceV4.entity.WebServiceError();
                error.errorCode = CustomerReportWebServiceV4.entity.WebServiceErrorConst.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            // As everywhere in this service, oprtime is written last, so it includes the check and
            // the manager call.
            response.oprtime = CustomerReportWebServiceV4.entity.TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

    }
}

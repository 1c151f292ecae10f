/*
 * Three SOAP services are defined here: GdtUnitService, DspUnitService and FeedCreativeService,
 * all deriving from BaseWebServiceV4. Every web method follows the same sequence. It records a
 * start time and builds an empty response of its return type, then validates the MyHeader SOAP
 * header against cid through HeaderCheckV4.check. On success it hands the request to a manager and
 * returns the manager's response in place of the empty one; on failure it fills the empty response
 * with a FAIL status and a single INVALID_TOKEN_ERROR. Both paths end by stamping oprtime. Each
 * call creates its own checker and manager, so nothing is shared between requests beyond what
 * those types keep themselves.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Configuration;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using CustomerReportWebServiceV4.Headers;
using log4net;

//GDT
namespace CustomerReportWebServiceV4
{
    /// <summary>
    /// Summary description for GdtUnitService
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class GdtUnitService : BaseWebServiceV4
    {
        /// <summary>
        /// 添加广点通推广单元
        /// 返回code: 1001:WEBSERVICE_ERROR 1002:GDT_API_ERROR 1003:SERVER_BUSY_ERROR 1004:OPERATE_FAILED 1005:AUTHTAG_ERROR
        /// 2001:INVALID_TOKEN_ERROR 
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public GdtUnitOpResultListResponse AddUnit(List<GdtUnit> unitList, int cid)
        {
            // The start time is taken before the header check, so oprtime covers validation as
            // well as the manager's work, and a rejected call still reports how long the check
            // took.
            DateTime startTime = DateTime.Now; ;
            // This object is only used if validation fails; on success it is discarded and
            // replaced by the manager's response. The failure branch adds to its errors list
            // directly without creating one.
            GdtUnitOpResultListResponse response = new GdtUnitOpResultListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            // The service instance itself is passed so the checker can read the header bound by
            // the SoapHeader attribute, together with cid; only ValidateResult is consulted from
            // the returned status.
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // Status, errors and results all come from UnitGdtManager's response; this method
                // adds nothing to it except the elapsed time set below.
                response = new UnitGdtManager().AddUnit(unitList, cid);
            }
            else
            {
                // On a failed check the manager is never called, so nothing in unitList is added.
                // The caller receives FAIL plus exactly one error object.
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                // Every rejected call in these services reports this same code, whatever part of
                // the check failed, because only ValidateResult is examined.
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            // Set on both branches, so it overwrites any oprtime the manager may have put on its
            // own response.
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }


        /// <summary>
        /// 更新推广单元
        /// 返回code: 1001:WEBSERVICE_ERROR 1002:GDT_API_ERROR 1003:SERVER_BUSY_ERROR 1004:OPERATE_FAILED 1005:AUTHTAG_ERROR
        /// 2001:INVALID_TOKEN_ERROR 
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public UnitOpResultListResponse UpdateUnit(List<Unit> unitList, int cid)
        {
            DateTime startTime = DateTime.Now;
            UnitOpResultListResponse response = new UnitOpResultListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // Update goes to the general UnitManager with plain Unit items, not to
                // UnitGdtManager, which AddUnit and GetUnitBySeid use.
                response = new UnitManager().UpdateUnit(unitList,cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }


        /// <summary>
        /// 删除推广单元
        /// 返回code: 1001:WEBSERVICE_ERROR 1002:GDT_API_ERROR 1003:SERVER_BUSY_ERROR 1004:OPERATE_FAILED 1005:AUTHTAG_ERROR
        /// 2001:INVALID_TOKEN_ERROR 
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public UnitOpResultListResponse DeleteUnit(List<Unit> unitList, int cid)
        {
            DateTime startTime = DateTime.Now; ;
            UnitOpResultListResponse response = new UnitOpResultListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // Deletion also goes through UnitManager, so the GDT and DSP services share the
                // same delete path for a given cid.
                response = new UnitManager().DeleteUnit(unitList,cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            // As in the other methods, the timing is written after the branch so a denied delete
            // still carries a duration.
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// 根据广告计划查找广告单元
        /// 返回code: 1001：WEBSERVICE_ERROR 1002：GDT_API_ERROR 1003：SERVER_BUSY_ERROR 1004：OPERATE_FAILED  1005:AUTHTAG_ERROR
        /// 2001:INVALID_TOKEN_ERROR 
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public UnitListResponse GetUnitByPlanId(int cid,int accid, string src1)
        {
            DateTime startTime = DateTime.Now;
            UnitListResponse response = new UnitListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // cid is used twice: first to validate the header, then forwarded with accid and
                // src1 unchanged to select the units.
                response = new UnitManager().GetUnitByPlanId(cid, accid,src1);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// This lookup has no summary block but follows the same check-delegate-time sequence,
        /// adding a seid string that is forwarded untouched to UnitGdtManager.
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public GdtUnitListResponse GetUnitBySeid(int cid,int accid,string src1,string seid)
        {
            DateTime startTime = DateTime.Now;
            GdtUnitListResponse response = new GdtUnitListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // The return type here is GdtUnitListResponse, unlike GetUnitByPlanId's
                // UnitListResponse, because this path goes through the GDT-specific manager.
                response = new UnitGdtManager().GetUnitBySeid(cid, accid, src1, seid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            // An invalid header yields a response with FAIL status, one error and a duration.
            return response;
        }
}

    /// <summary>
    /// This service has the same shape as GdtUnitService: only AddUnit is DSP-specific and goes to
    /// UnitDspManager, while update, delete and lookup by plan use the same UnitManager calls as
    /// the GDT service.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class DspUnitService : BaseWebServiceV4
    {
        /// <summary>
        /// 添加DSP推广单元
        /// 返回code: 1001:WEBSERVICE_ERROR 1002:GDT_API_ERROR 1003:SERVER_BUSY_ERROR 1004:OPERATE_FAILED 1005:AUTHTAG_ERROR
        /// 2001:INVALID_TOKEN_ERROR 
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public DspUnitOpResultListResponse AddUnit(List<DspUnit> unitList, int cid)
        {
            DateTime startTime = DateTime.Now; ;
            DspUnitOpResultListResponse response = new DspUnitOpResultListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            // Validation is identical to the GDT service, so one header and cid pair is accepted
            // or rejected the same way by either endpoint.
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // The DSP manager builds a DspUnitOpResultListResponse, which replaces the empty
                // response created above when the check passes.
                response = new UnitDspManager().AddUnit(unitList, cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }


        /// <summary>
        /// 更新推广单元
        /// 返回code: 1001:WEBSERVICE_ERROR 1002:GDT_API_ERROR 1003:SERVER_BUSY_ERROR 1004:OPERATE_FAILED 1005:AUTHTAG_ERROR
        /// 2001:INVALID_TOKEN_ERROR 
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public UnitOpResultListResponse UpdateUnit(List<Unit> unitList, int cid)
        {
            DateTime startTime = DateTime.Now;
            UnitOpResultListResponse response = new UnitOpResultListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // This is identical to GdtUnitService.UpdateUnit, including the manager and entity
                // type, so a change to UnitManager.UpdateUnit affects both services.
                response = new UnitManager().UpdateUnit(unitList, cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }


        /// <summary>
        /// 删除推广单元
        /// 返回code: 1001:WEBSERVICE_ERROR 1002:GDT_API_ERROR 1003:SERVER_BUSY_ERROR 1004:OPERATE_FAILED 1005:AUTHTAG_ERROR
        /// 2001:INVALID_TOKEN_ERROR 
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public UnitOpResultListResponse DeleteUnit(List<Unit> unitList, int cid)
        {
            DateTime startTime = DateTime.Now; ;
            UnitOpResultListResponse response = new UnitOpResultListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // Deletion again shares UnitManager with the GDT service; only the endpoint
                // differs.
                response = new UnitManager().DeleteUnit(unitList, cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// 根据广告计划查找广告单元
        /// 返回code: 1001：WEBSERVICE_ERROR 1002：GDT_API_ERROR 1003：SERVER_BUSY_ERROR 1004：OPERATE_FAILED  1005:AUTHTAG_ERROR
        /// 2001:INVALID_TOKEN_ERROR 
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public UnitListResponse GetUnitByPlanId(int cid, int accid, string src1)
        {
            DateTime startTime = DateTime.Now;
            UnitListResponse response = new UnitListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // The plan lookup forwards cid, accid and src1 exactly as the GDT variant does and
                // returns the same UnitListResponse type.
                response = new UnitManager().GetUnitByPlanId(cid, accid, src1);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            // The timing here, as everywhere in this file, comes from two DateTime.Now reads
            // passed to TimeOper.GetDuringMilliseconds.
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }
    }

    /// <summary>
    /// This service handles feed creatives rather than units. Both of its methods send the list in
    /// a single batch to CreativeFeedManager after the same header check on cid.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class FeedCreativeService : BaseWebServiceV4
    {
        /// <summary>
        /// The whole creative list goes to the manager in one call. Per-item outcomes, if any, are
        /// reported through the manager's FeedCreativeOpResultListResponse rather than being
        /// decided here.
        /// </summary>
        [WebMethod]
        [SoapHeader("MyHeader")]
        public FeedCreativeOpResultListResponse AddCreative(List<FeedCreative> creativeList, int cid) //批量添加创意基本信息
        {
            DateTime startTime = DateTime.Now;
            FeedCreativeOpResultListResponse response = new FeedCreativeOpResultListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            // A failed check rejects the whole batch: no creative in the list reaches the manager.
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // The manager's response replaces the empty one, so its status and errors are what
                // the caller sees, with oprtime added below.
                response = new CreativeFeedManager().AddCreative(creativeList, cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        [WebMethod]
        [SoapHeader("MyHeader")]
        public FeedCreativeOpResultListResponse UpdateCreative(List<FeedCreative> creativeList, int cid)  //批量更新创意
        {
            // The start time is taken before any validation, as in AddCreative, so the reported
            // duration includes the header check.
            DateTime startTime = DateTime.Now;
            FeedCreativeOpResultListResponse response = new FeedCreativeOpResultListResponse();
            HeaderCheckV4 headerCheckV3 = new HeaderCheckV4();
            CheckStatus checkStatus = headerCheckV3.check(this, cid);
            if (checkStatus.ValidateResult)
            {
                // Updates use the same request and response types as adds and differ only in the
                // manager method called.
                response = new CreativeFeedManager().UpdateCreative(creativeList, cid);
            }
            else
            {
                // The failure response shape matches every other method here: FAIL status plus one
                // INVALID_TOKEN_ERROR entry in errors.
                response.status = Constants.ResponseStatus.FAIL; //失败
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            // The response is returned with the elapsed time on both branches, so callers can read
            // oprtime whether or not the token was accepted.
            return response;
        }

    }
}

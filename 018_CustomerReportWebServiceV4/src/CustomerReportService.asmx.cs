/*
 * Exposes report queries as ASMX SOAP operations, each of which records a start time, checks the
 * caller with HeaderCheckV4 for the given cid, and only on success hands the request to a report
 * manager (NewReportManager, NetReportManager, AnalysisManager, RevManager, KuduManager or
 * AdditionReportManager). A rejected call gets a response with status FAIL and one
 * INVALID_TOKEN_ERROR entry in place of data. Some operations return the manager's rows as they
 * are; others pass them through zp.getZipData or zp.getZipDataUsingBinaryFormatter and return the
 * bytes in a ByteResponse. Each call that returns normally writes oprtime from its start and end
 * timestamps, and managers and checkers are created fresh per call.
 */
namespace CustomerReportWebServiceV4
{
    using CustomerReportWebServiceV4.Headers;
    using CustomerReportWebServiceV4.operation;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Web;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The class declares neither MyHeader nor zp, so both come from BaseWebServiceV4; the
    /// SoapHeader attributes and the zp calls below depend on those inherited members keeping their
    /// names.
    /// </summary>
    [WebService(Namespace="http://tempuri.org/")]
    [ToolboxItem(false), WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]
    public class CustomerReportService : BaseWebServiceV4
    {
        /// <summary>
        /// SoapHeader("MyHeader") makes ASP.NET deserialize the incoming SOAP header into the
        /// inherited MyHeader member before the body runs, so the header is already on the instance
        /// when the check receives this.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.GetCostAndRevByKeywordResponse GetCostAndRevByKeyword(entity.GetCostAndRevByKeywordRequest keywordRequest)
        {
            // Taken before the check, so the oprtime reported later covers validation as well as
            // the data query.
            DateTime startTime = DateTime.Now;
            // This instance serves only the failure path; on success it is replaced by the
            // manager's response.
            entity.GetCostAndRevByKeywordResponse response = new entity.GetCostAndRevByKeywordResponse();
            // The cid is read from the request object, so a missing request body throws here,
            // before any check, and ASP.NET returns that exception to the client as a SOAP fault.
            CheckStatus status = new HeaderCheckV4().check(this, keywordRequest.cid);
            if (status.ValidateResult)
            {
                // The manager builds the whole response object; the next line then forces status
                // to SUCCESS, overriding whatever status the manager put on it.
                response = new NewReportManager().GetCostAndRevByKeyword(keywordRequest);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                // On rejection no manager is called, so the data members keep the defaults of a
                // freshly constructed response.
                response.status = entity.Constants.ResponseStatus.FAIL;
                // The same error entry, code INVALID_TOKEN_ERROR with a message of the same text,
                // is built by every operation in this class when the check fails.
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                // Adding to errors needs the response constructor to have created the list; a null
                // list would throw here.
                response.errors.Add(item);
                // Only this operation logs a rejected caller; the other operations return FAIL
                // without logging.
                Global.log.Error("GetMSG INVALID_TOKEN_ERROR");
            }
            DateTime endTime = DateTime.Now;
            // The two DateTime.Now readings are handed to entity.TimeOper.GetDuringMilliseconds
            // and its result becomes oprtime; on the failure path the span covers only the check.
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Unlike GetCostAndRevByKeyword, the success path here does not set status, so the caller
        /// sees whatever status the manager's response carries.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.GetTopKwCostResp GetTopKwCost(entity.GetTopKwCostReq request)
        {
            DateTime startTime = DateTime.Now;
            entity.GetTopKwCostResp response = new entity.GetTopKwCostResp();
            // The manager is constructed before the check, so its constructor also runs for
            // callers that are then rejected.
            NewReportManager manager = new NewReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, request.cid);
            if (status.ValidateResult)
            {
                // The whole response is taken from the manager, replacing the instance created
                // above.
                response = manager.GetTopKwCost(request);
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            // oprtime is written onto the object the manager returned, replacing any value it
            // already had.
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Same flow as GetTopKwCost: the manager supplies the entire response on success and
        /// status is not set here.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.GetKwQsCostResp GetKwQsCost(entity.GetKwQsCostReq request)
        {
            DateTime startTime = DateTime.Now;
            entity.GetKwQsCostResp response = new entity.GetKwQsCostResp();
            NewReportManager manager = new NewReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, request.cid);
            if (status.ValidateResult)
            {
                // The request object goes to the manager unchanged; its cid has already been used
                // by the check above.
                response = manager.GetKwQsCost(request);
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Same flow as GetTopKwCost, with GetPlanCostReq passed straight to the manager and status
        /// left as the manager set it.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.GetPlanCostResp GetPlanCost(entity.GetPlanCostReq request)
        {
            DateTime startTime = DateTime.Now;
            entity.GetPlanCostResp response = new entity.GetPlanCostResp();
            NewReportManager manager = new NewReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, request.cid);
            if (status.ValidateResult)
            {
                response = manager.GetPlanCost(request);
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            // Set after the manager returns, so the value includes the manager's query time.
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Here the response object is kept and only value is filled, and status is set locally
        /// instead of coming from the manager.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.NewReportDataListResponse GetCostAndRev(entity.ReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.NewReportDataListResponse response = new entity.NewReportDataListResponse();
            NewReportManager manager = new NewReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                // The cid that passed the check is the same value given to the manager.
                response.value = manager.GetCostAndRev(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Net report variant: NetReportOption and NetReportManager in place of the ReportOption
        /// and NewReportManager pair.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.NetReportDataListResponse GetNetCostAndRev(entity.NetReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.NetReportDataListResponse response = new entity.NetReportDataListResponse();
            NetReportManager manager = new NetReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                // An exception from the manager is not caught here, so the client receives it as a
                // SOAP fault and no oprtime is set.
                response.value = manager.GetNetCostAndRev(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Same flow as GetNetCostAndRev but calls the manager's GetNetWebKwCostAndRev.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.NetReportDataListResponse GetNetWebKwCostAndRev(entity.NetReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.NetReportDataListResponse response = new entity.NetReportDataListResponse();
            NetReportManager manager = new NetReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = manager.GetNetWebKwCostAndRev(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Returns the same rows that GetZipNetWebCostAndRev packs into bytes.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.NetReportDataListResponse GetNetWebCostAndRev(entity.NetReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.NetReportDataListResponse response = new entity.NetReportDataListResponse();
            NetReportManager manager = new NetReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = manager.GetNetWebCostAndRev(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Fetches the rows with GetNetWebCostAndRev and returns the output of zp.getZipData on
        /// them instead of the rows themselves.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.ByteResponse GetZipNetWebCostAndRev(entity.NetReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.ByteResponse response = new entity.ByteResponse();
            NetReportManager manager = new NetReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                // This uses the service's own zp, whereas GetZipSearchWord, GetZipIdeaRev and the
                // analysis operations call zp on their manager.
                response.value = zp.getZipData(manager.GetNetWebCostAndRev(option, cid));
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Byte form of GetCostAndRev, and the only operation here wrapped in try/catch.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.ByteResponse GetZipCostAndRev(entity.ReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.ByteResponse response = new entity.ByteResponse();
            try
            {
                // Reading option's fields happens inside the try, so a null option throws here and
                // is logged by the catch below before leaving the method.
                Global.log.Debug("GetZipCostAndRev()=>reportStatLevel=" + option.reportStatLevel + "\treportTimeLevel=" + option.reportTimeLevel);
                Global.log.Debug("GetZipCostAndRev=>before check");
                // Debug lines before and after the check and the query allow the log to show which
                // stage a slow or failing call reached.
                CheckStatus status = new HeaderCheckV4().check(this, cid);
                if (status.ValidateResult)
                {
                    Global.log.Debug("GetZipCostAndRev=>after check");
                    // Packs the same rows GetCostAndRev would return, using the service's zp.
                    response.value = zp.getZipData(new NewReportManager().GetCostAndRev(option, cid));
                    Global.log.Debug("GetZipCostAndRev=>after GetCostAndRev");
                    response.status = entity.Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    response.status = entity.Constants.ResponseStatus.FAIL;
                    entity.WebServiceError item = new entity.WebServiceError
                    {
                        errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                        errmsg = "INVALID_TOKEN_ERROR"
                    };
                    response.errors.Add(item);
                }
                DateTime endTime = DateTime.Now;
                response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
                return response;
            }
            catch (Exception ex)
            {
                // The exception message and the exception are logged at error level, then the
                // exception is rethrown so the client still receives a SOAP fault; on this path no
                // oprtime is set.
                Global.log.Error(ex.Message, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Byte form of GetNetCostAndRev: same NetReportManager query, passed through the service's
        /// zp.getZipData.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.ByteResponse GetZipNetCostAndRev(entity.NetReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.ByteResponse response = new entity.ByteResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = zp.getZipData(new NetReportManager().GetNetCostAndRev(option, cid));
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Returns the manager's search-word rows directly; GetZipSearchWord returns the same query
        /// in byte form.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.NewReportDataListResponse GetSearchWord(entity.ReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.NewReportDataListResponse response = new entity.NewReportDataListResponse();
            NewReportManager manager = new NewReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = manager.GetSearchWord(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// The manager is created before the check because its own zp is used to pack the rows on
        /// success.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.ByteResponse GetZipSearchWord(entity.ReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            NewReportManager manager = new NewReportManager();
            entity.ByteResponse response = new entity.ByteResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                // GetSearchWord runs first and its result is then passed to manager.zp.getZipData.
                response.value = manager.zp.getZipData(manager.GetSearchWord(option, cid));
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Analysis data is packed with getZipDataUsingBinaryFormatter rather than the getZipData
        /// used by the report operations, so changes to either packing method affect different
        /// operations.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.ByteResponse GetKWAnalysisData(entity.AnalysisOption analysisoption, int cid)
        {
            DateTime startTime = DateTime.Now;
            AnalysisManager manager = new AnalysisManager();
            entity.ByteResponse response = new entity.ByteResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                // The manager both produces the data and, through its zp, turns it into the bytes
                // stored in value.
                response.value = manager.zp.getZipDataUsingBinaryFormatter(manager.GetKWAnalysisData(analysisoption, cid));
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// The account array and the two dates are forwarded to the manager unchecked, so null or
        /// reversed values reach it as given.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.ByteResponse GetKWValidData(int[] accidArray, DateTime StartDate, DateTime EndDate, int cid)
        {
            DateTime startTime = DateTime.Now;
            AnalysisManager manager = new AnalysisManager();
            entity.ByteResponse response = new entity.ByteResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                // The checked cid is passed along with the other arguments, and the result is
                // packed like GetKWAnalysisData's.
                response.value = manager.zp.getZipDataUsingBinaryFormatter(manager.GetKWValidData(accidArray, StartDate, EndDate, cid));
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// The manager is created inside the success branch, so nothing is constructed for rejected
        /// callers.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.NewReportDataListResponse GetIdeaRev(entity.ReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.NewReportDataListResponse response = new entity.NewReportDataListResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = new NewReportManager().GetIdeaRev(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Byte form of GetIdeaRev, packed with the manager's zp after the manager returns the
        /// rows.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.ByteResponse GetZipIdeaRev(entity.ReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.ByteResponse response = new entity.ByteResponse();
            NewReportManager manager = new NewReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = manager.zp.getZipData(manager.GetIdeaRev(option, cid));
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// cid is used only for the check; the manager receives just the update list.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.UpdateTimeInfoListResponse GetUpdateTime(List<entity.UpdateTimeInfo> updateList, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.UpdateTimeInfoListResponse response = new entity.UpdateTimeInfoListResponse();
            NewReportManager manager = new NewReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                // The list goes to the manager as received, including an empty or null list.
                response.value = manager.GetUpdateTime(updateList);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Unlike GetUpdateTime, the checked cid is also passed to the manager, here a RevManager.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.UpdateTimeInfoListResponse GetIdeaWebRevMaxUpdateTimeByDate(List<entity.UpdateTimeInfo> updateList, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.UpdateTimeInfoListResponse response = new entity.UpdateTimeInfoListResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = new RevManager().GetIdeaWebRevMaxUpdateTimeByDate(updateList, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Calls the same manager method with the same arguments as GetCostAndRev, so both
        /// operations return the same data for the same input.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.NewReportDataListResponse GetReportData(entity.ReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.NewReportDataListResponse response = new entity.NewReportDataListResponse();
            NewReportManager manager = new NewReportManager();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = manager.GetCostAndRev(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Account-level report: AccoutReportOption in, AccReportDataListResponse out, served by
        /// NewReportManager.GetAccCostAndRev.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.AccReportDataListResponse GetAccCostAndRev(entity.AccoutReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.AccReportDataListResponse response = new entity.AccReportDataListResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = new NewReportManager().GetAccCostAndRev(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Same option and response types as GetAccCostAndRev but served by
        /// KuduManager.GetCostAndRev, so a client can switch between the two without changing its
        /// types.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.AccReportDataListResponse GetCostAndRevFromKudu(entity.AccoutReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.AccReportDataListResponse response = new entity.AccReportDataListResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = new KuduManager().GetCostAndRev(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Same pattern with AutoReportOption and NewReportManager.GetAutoReport; status is set
        /// here on success.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public entity.AutoReportDataListResponse GetAutoReport(entity.AutoReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.AutoReportDataListResponse response = new entity.AutoReportDataListResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = new NewReportManager().GetAutoReport(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Served by AdditionReportManager.GetCost; a failed check returns FAIL with the
        /// INVALID_TOKEN_ERROR entry, as every operation here does.
        /// </summary>
        [SoapHeader("MyHeader"), WebMethod]
        public entity.AdditionReportDataListResponse GetAdditionCost(entity.AdditionReportOption option, int cid)
        {
            DateTime startTime = DateTime.Now;
            entity.AdditionReportDataListResponse response = new entity.AdditionReportDataListResponse();
            CheckStatus status = new HeaderCheckV4().check(this, cid);
            if (status.ValidateResult)
            {
                response.value = new AdditionReportManager().GetCost(option, cid);
                response.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError item = new entity.WebServiceError
                {
                    errorCode = entity.Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                };
                response.errors.Add(item);
            }
            DateTime endTime = DateTime.Now;
            // As in the other operations, oprtime is set on both paths just before returning.
            response.oprtime = entity.TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }
    }
}

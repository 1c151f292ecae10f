/*
 * Accepts three kinds of asynchronous job request over SOAP: search, network and feed. Each method
 * checks the header token against the cid carried in the request's jobInfo. If the check passes,
 * it hands the whole request to a new AsyncJobManager and returns that manager's response in place
 * of its own. If the check fails, it fills its own response with ERROR status and one
 * INVALID_TOKEN_ERROR entry, and writes a log line. Either way, oprtime is set last.
 */
namespace CustomerReportWebServiceV4
{
    using System;
    using System.Web;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using CustomerReportWebServiceV4.Headers;
    using CustomerReportWebServiceV4.entity;
    using CustomerReportWebServiceV4.operation;
using FennoRix.Operation;
    using CustomerReportWebServiceV4.db;

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class AsyncReportService : BaseWebServiceV4
    {
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public AddAsyncSearchJobResponse AddAsyncSearchJob(AddAsyncSearchJobRequest searJob)
        {
            AddAsyncSearchJobResponse ret = new AddAsyncSearchJobResponse();
            DateTime starttm = DateTime.Now;
            // The cid is read from searJob.jobInfo, so both must be non-null; a null one throws
            // here instead of yielding an error response.
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, searJob.jobInfo.cid);
            if (cstusreal.ValidateResult)
            {
                AsyncJobManager mng = new AsyncJobManager();
                // The response built above is dropped here; status, errors and job details all
                // come from the manager, and only oprtime is added afterwards.
                ret = mng.AddAsyncSearchJob(searJob);
            }
            else
            {
                // Status reuses AsyncSearchJobResponse.STATUS even though the response type is
                // AddAsyncSearchJobResponse.
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
                // All three Add methods in this class log the same text, so the log alone does not
                // show which job type was refused.
                Global.log.Error("AddAsyncReportJobV3 INVALID_TOKEN_ERROR");
            }
            DateTime endtm = DateTime.Now;
            // Written after the manager call, so it replaces any oprtime already on the manager's
            // response.
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);
            return ret;
        }

        /// <summary>
        /// Same flow as AddAsyncSearchJob, with the request passed to
        /// AsyncJobManager.AddAsyncNetWorkJob.
        /// </summary>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public AddAsyncNetWorkJobResponse AddAsyncNetWorkJob(AddAsyncNetWorkJobRequest searJob)
        {
            AddAsyncNetWorkJobResponse ret = new AddAsyncNetWorkJobResponse();
            DateTime starttm = DateTime.Now;
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, searJob.jobInfo.cid);
            if (cstusreal.ValidateResult)
            {
                AsyncJobManager mng = new AsyncJobManager();
                ret = mng.AddAsyncNetWorkJob(searJob);
            }
            else
            {
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
                Global.log.Error("AddAsyncReportJobV3 INVALID_TOKEN_ERROR");
            }
            DateTime endtm = DateTime.Now;
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);
            return ret;
        }

        /// <summary>
        /// Same flow for feed jobs, through AsyncJobManager.AddAsyncFeedJob; the refusal path and
        /// its log text match the other two methods.
        /// </summary>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public AddAsyncFeedJobResponse AddAsyncFeedJob(AddAsyncFeedJobRequest searJob)
        {
            AddAsyncFeedJobResponse ret = new AddAsyncFeedJobResponse();
            DateTime starttm = DateTime.Now;
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, searJob.jobInfo.cid);
            if (cstusreal.ValidateResult)
            {
                AsyncJobManager mng = new AsyncJobManager();
                ret = mng.AddAsyncFeedJob(searJob);
            }
            else
            {
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
                Global.log.Error("AddAsyncReportJobV3 INVALID_TOKEN_ERROR");
            }
            DateTime endtm = DateTime.Now;
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);
            return ret;
        }
    }
}

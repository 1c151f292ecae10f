/*
 * Returns status data for one customer id and time range as a StringListResponse, through two SOAP
 * web methods. Each method reads the clock and runs HeaderCheckV4 for the given cid. Only when
 * that check passes does it ask a status manager for the data and mark the response SUCCESS. A
 * refused check leaves value unset and adds one INVALID_TOKEN_ERROR entry. Both paths then stamp
 * oprtime before returning.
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
    public class AHStatsService : BaseWebServiceV4
    {
        /// <summary>
        /// SoapHeaderAttribute("MyHeader") makes ASP.NET fill the inherited MyHeader property from
        /// the request's SOAP header before the body runs; HeaderCheckV4 is handed this, so that
        /// header is within its reach.
        /// </summary>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public StringListResponse GetRegionStatus(DateTime starttime, DateTime endtime, int cid) { 
            // Read before the header check, so oprtime covers the check as well as the data
            // lookup.
            DateTime starttm = DateTime.Now;
            StringListResponse ret = new StringListResponse();
            // The manager is built before the check, but it is used only on the success branch.
            AreaStatusManager mng = new AreaStatusManager();
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);
            if (cstusreal.ValidateResult)
            {
                // starttime, endtime and cid pass through unchanged; this method does no range
                // check, so an endtime earlier than starttime reaches the manager as given.
                ret.value = mng.GetRegionStatus(starttime, endtime, cid);
                ret.status = AsyncSearchJobResponse.STATUS.SUCCESS;
            }
            else
            {
                // On a refused token the status is ERROR, and value keeps whatever a new
                // StringListResponse holds.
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
        /// Same flow as GetRegionStatus; only the data source, HourlyStatusManager.GetHourlyStatus,
        /// differs.
        /// </summary>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public StringListResponse GetHourlyStatus(DateTime starttime, DateTime endtime, int cid)
        {
            DateTime starttm = DateTime.Now;
            HourlyStatusManager mng = new HourlyStatusManager();
            StringListResponse ret = new StringListResponse();
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);
            if (cstusreal.ValidateResult)
            {
                ret.value = mng.GetHourlyStatus(starttime, endtime, cid);
                ret.status = AsyncSearchJobResponse.STATUS.SUCCESS;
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
            // Taken after either branch, so the figure spans the check and, on success, the hourly
            // lookup.
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);
            return ret;
        }
    }
}

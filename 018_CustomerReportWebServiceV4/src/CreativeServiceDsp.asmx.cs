/*
 * Provides batch creation and update of Dsp creatives over SOAP for one customer id. Both methods
 * time the call and check the header token for cid. On success they return whatever
 * CreativeDspManager builds for the whole list. On failure they return their own response with
 * ERROR status and one INVALID_TOKEN_ERROR entry. oprtime is set on the returned object in both
 * cases.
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
    public class DspCreativeService : BaseWebServiceV4
    {

        /// <summary>
        /// 批量创建创意
        /// </summary>
        /// <param name="creativeList">要创建的创意结构列表</param>
        /// <param name="cid">客户的cid</param>
        /// <returns>操作结果列表</returns>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public DspCreativeOpResultListResponse AddCreative(List<DspCreative> creativeList, int cid)
        {
            DateTime starttm = DateTime.Now;
            DspCreativeOpResultListResponse ret = new DspCreativeOpResultListResponse();

            // One check covers the whole list, so a refusal rejects every creative in the batch
            // and the manager is never created.
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                CreativeDspManager manager = new CreativeDspManager();
                // creativeList and cid pass through as received, so a null or empty list reaches
                // the manager unchanged.
                ret = manager.AddCreative(creativeList, cid);
            }
            else
            {
                // The ERROR value comes from AsyncSearchJobResponse.STATUS, the enum every service
                // class here uses for its status.
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
            }
            DateTime endtm = DateTime.Now;
            // Set after the manager returns, so the timing includes the manager's work and
            // overrides any oprtime it set.
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);

            return ret;

        }
        /// <summary>
        /// 批量修改创意
        /// </summary>
        /// <param name="creativeList">要修改的创意结构列表</param>
        /// <param name="cid">客户的cid</param>
        /// <returns>操作结果列表</returns>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public DspCreativeOpResultListResponse UpdateCreative(List<DspCreative> creativeList, int cid)
        {
            // UpdateCreative repeats AddCreative's steps; only the call to
            // CreativeDspManager.UpdateCreative differs.
            DateTime starttm = DateTime.Now;
            DspCreativeOpResultListResponse ret = new DspCreativeOpResultListResponse();

            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                CreativeDspManager manager = new CreativeDspManager();
                ret = manager.UpdateCreative(creativeList, cid);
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
    }
}

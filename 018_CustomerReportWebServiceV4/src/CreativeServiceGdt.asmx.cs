/*
 * Exposes Gdt creative operations over SOAP, each scoped to a customer id: batch add, single add,
 * batch update and lookup by seid. Each method checks the header token for cid before creating a
 * CreativeGdtManager. On success it returns the manager's object as the response. The three write
 * methods report a refused token through ERROR status and an errors list, and they stamp oprtime.
 * The lookup returns a single GdtCreativeOpResult and reports refusal through that result's own
 * fields.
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
    public class GdtCreativeService : BaseWebServiceV4
    {

        /// <summary>
        /// 批量创建创意
        /// </summary>
        /// <param name="creativeList">要创建的创意结构列表</param>
        /// <param name="cid">客户的cid</param>
        /// <returns>操作结果列表</returns>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public GdtCreativeOpResultListResponse AddCreative(List<GdtCreative> creativeList, int cid)
        {
            DateTime starttm = DateTime.Now;
            GdtCreativeOpResultListResponse ret = new GdtCreativeOpResultListResponse();

            // One token check gates the whole batch, so one refusal rejects every creative and
            // skips the manager.
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                CreativeGdtManager manager = new CreativeGdtManager();
                // creativeList and cid go to the manager as received, so a null or empty list
                // reaches it unchanged.
                ret = manager.AddCreative(creativeList, cid);
            }
            else
            {
                // The ERROR status uses the AsyncSearchJobResponse.STATUS enum, as the other
                // services in this namespace do.
                ret.status = AsyncSearchJobResponse.STATUS.ERROR;
                WebServiceError err = new WebServiceError();
                err.errorCode = ErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                ret.errors.Add(err);
            }
            DateTime endtm = DateTime.Now;
            // Stamped after either branch, which replaces any oprtime on the manager's response.
            ret.oprtime = TimeOper.GetDuringMilliseconds(starttm, endtm);

            return ret;

        }
        /// <summary>
        /// 创建单个创意
        /// </summary>
        /// <param name="creative">要创建的创意</param>
        /// <param name="cid">客户的cid</param>
        /// <returns>操作结果列表</returns>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public GdtCreativeOpResultListResponse AddCreativeSingle(GdtCreative creative, int cid)
        {
            // AddCreativeSingle takes one GdtCreative but answers with the same list-shaped
            // response as AddCreative, so callers can read both the same way.
            DateTime starttm = DateTime.Now;
            GdtCreativeOpResultListResponse ret = new GdtCreativeOpResultListResponse();

            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                CreativeGdtManager manager = new CreativeGdtManager();
                // The single creative goes to CreativeGdtManager.AddCreativeSingle, which builds
                // the list response itself.
                ret = manager.AddCreativeSingle(creative, cid);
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
        /// 批量修改创意
        /// </summary>
        /// <param name="creativeList">要修改的创意结构列表</param>
        /// <param name="cid">客户的cid</param>
        /// <returns>操作结果列表</returns>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public GdtCreativeOpResultListResponse UpdateCreative(List<GdtCreative> creativeList, int cid)
        {
            // UpdateCreative follows AddCreative's steps, with CreativeGdtManager.UpdateCreative
            // as the only change.
            DateTime starttm = DateTime.Now;
            GdtCreativeOpResultListResponse ret = new GdtCreativeOpResultListResponse();

            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                CreativeGdtManager manager = new CreativeGdtManager();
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
        /// <summary>
        /// 查询创意－根据seid
        /// </summary>
        /// <param name="cid">客户的cid</param>
        [WebMethod]
        [SoapHeaderAttribute("MyHeader")]
        public GdtCreativeOpResult GetCreativeBySeid(int cid, int accid, string seid)
        {
            DateTime starttm = DateTime.Now;

            GdtCreativeOpResult ret = new GdtCreativeOpResult();

            // Only cid is checked against the header; accid and seid reach the manager without any
            // check in this method.
            CheckStatus cstusreal = (new HeaderCheckV4()).check(this, cid);

            if (cstusreal.ValidateResult)
            {
                CreativeGdtManager manager = new CreativeGdtManager();
                // The manager's result replaces the local one, including its code and any error
                // fields.
                ret = manager.GetCreativeBySeid(cid, accid, seid);
            }
            else
            {
                // GdtCreativeOpResult has no errors list here, so a refusal is shown through code
                // ERROR, failType GENERAL and the errorMsg text.
                ret.code = GdtCreativeOpResult.STATUS.ERROR;
                ret.failType = GdtCreativeOpResult.FAIL_TYPE.GENERAL;
                ret.errorMsg = "INVALID_TOKEN_ERROR";
            }
            // Unlike the three write methods, this method writes no oprtime before returning.
            return ret;
        }
    }
}

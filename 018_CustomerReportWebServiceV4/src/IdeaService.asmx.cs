/*
 * Exposes idea add, update, delete and lookup operations as SOAP web methods. Each method first
 * runs HeaderCheckV4.check with the service instance and cid, and only when ValidateResult is true
 * creates an IdeaManager and returns what that manager produces. Five of the six methods return a
 * response object: on a failed check it is marked INVALID_TOKEN_FAILED with one
 * INVALID_TOKEN_ERROR entry, and in both outcomes oprtime is stamped from times taken before the
 * check and after the work. GetIdeaByMatch instead returns a bare list, or null when the check
 * fails.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Collections.Generic;
using FennoRix;
using FennoRix.Entity;
using CustomerReportWebServiceV4.operation;
using CustomerReportWebServiceV4.Headers;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4
{
    /// <summary>
    /// MyHeader, named in every SoapHeader attribute below, is not declared in this class, so it
    /// comes from BaseWebServiceV4; ASP.NET fills it from the request's SOAP header before the
    /// method body runs.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class IdeaService : BaseWebServiceV4
    {
        /// <summary>
        /// 插入Idea
        /// </summary>
        /// <param name="ideaList"></param>
        /// <param name="cid"></param>
        /// <returns>返回操作结果及最新时间戳</returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public IdeaOpResultListResponse AddIdea(List<Idea> ideaList, int cid)
        {
            // Taken before the header check, so oprtime covers the check as well as the manager
            // call.
            DateTime startTime = DateTime.Now;
            // Built up front so the failure branch has an object to fill; on success it is
            // discarded in favour of the manager's response.
            IdeaOpResultListResponse res = new IdeaOpResultListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            // The same cid that is checked here is the one later handed to the manager.
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                IdeaManager im = new IdeaManager();
                res = im.AddIdea(ideaList, cid);
            }
            else
            {
                res.status = T_AeWsStatus.INVALID_TOKEN_FAILED;
                WebServiceError err = new WebServiceError();
                err.errorCode = T_AeWsErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                // Add is called without a null check, so this relies on the new response already
                // holding an errors list.
                res.errors.Add(err);
            }
            DateTime endTime = DateTime.Now;
            // Assigned after the branch, so it overwrites any oprtime the manager set on its own
            // response.
            res.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return res;
        }

        /// <summary>
        /// 修改Idea
        /// </summary>
        /// <param name="ideaList"></param>
        /// <param name="cid"></param>
        /// <returns>返回操作结果及最新时间戳</returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public IdeaOpResultListResponse UpdateIdea(List<Idea> ideaList, int cid)
        {
            DateTime startTime = DateTime.Now;
            IdeaOpResultListResponse res = new IdeaOpResultListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                IdeaManager im = new IdeaManager();
                // Same gate-then-delegate sequence as AddIdea; only the IdeaManager call differs.
                res = im.UpdateIdea(ideaList, cid);
            }
            else
            {
                res.status = T_AeWsStatus.INVALID_TOKEN_FAILED;
                WebServiceError err = new WebServiceError();
                err.errorCode = T_AeWsErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                res.errors.Add(err);
            }
            DateTime endTime = DateTime.Now;
            res.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return res;
        }

        /// <summary>
        /// 删除Idea
        /// </summary>
        /// <param name="ideaList"></param>
        /// <param name="cid"></param>
        /// <returns>返回操作结果及最新时间戳</returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public IdeaOpResultListResponse DeleteIdea(List<Idea> ideaList, int cid)
        {
            DateTime startTime = DateTime.Now;
            IdeaOpResultListResponse res = new IdeaOpResultListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                IdeaManager im = new IdeaManager();
                // Mirrors AddIdea with IdeaManager.DeleteIdea, and the failure response is built
                // identically.
                res = im.DeleteIdea(ideaList, cid);
            }
            else
            {
                res.status = T_AeWsStatus.INVALID_TOKEN_FAILED;
                WebServiceError err = new WebServiceError();
                err.errorCode = T_AeWsErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                res.errors.Add(err);
            }
            DateTime endTime = DateTime.Now;
            res.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return res;
        }

        /// <summary>
        /// 根据UnitId获取Idea
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <returns>返回idea列表</returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public IdeaListResponse GetIdeaByUnitId(int cid, int accid, string src1, string src2)
        {
            DateTime startTime = DateTime.Now;
            IdeaListResponse res = new IdeaListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                IdeaManager im = new IdeaManager();
                // Only cid takes part in the check; accid, src1 and src2 reach the manager exactly
                // as received.
                res = im.GetIdeaByUnitId(cid, accid, src1, src2);
            }
            else
            {
                res.status = T_AeWsStatus.INVALID_TOKEN_FAILED;
                WebServiceError err = new WebServiceError();
                err.errorCode = T_AeWsErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                res.errors.Add(err);
            }
            DateTime endTime = DateTime.Now;
            res.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return res;
        }

        /// <summary>
        /// 通过Idea查找SRC3
        /// </summary>
        /// <param name="ideaArray">要批量查询的idea列表</param>
        /// <param name="cid"></param>
        /// <returns>返回SRC3列表</returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public StringListResponse GetSrc3ByIdea(Idea[] ideaArray, int cid)
        {
            DateTime startTime = DateTime.Now;
            StringListResponse res = new StringListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                IdeaManager im = new IdeaManager();
                // The array is handed over whole in one call; this method does no per-item work.
                res = im.GetSrc3ByIdea(ideaArray, cid);
            }
            else
            {
                res.status = T_AeWsStatus.INVALID_TOKEN_FAILED;
                WebServiceError err = new WebServiceError();
                err.errorCode = T_AeWsErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                res.errors.Add(err);
            }
            DateTime endTime = DateTime.Now;
            res.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return res;
        }

        /// <summary>
        /// 根据标题描述批量获取idea信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="ideaArray"></param>
        /// <returns></returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public List<Idea> GetIdeaByMatch(int cid, Idea[] ideaArray)
        {
            // Stays null when the check fails, so callers get no status, error entry or oprtime,
            // only a null list.
            List<Idea> res = null;
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                IdeaManager im = new IdeaManager();
                // Argument order flips here: the web method takes cid first, the manager takes the
                // array first.
                res = im.GetIdeaByMatch(ideaArray, cid);
            }
            return res;
        }
    }
}

/*
 * Exposes keyword add, update, delete and lookup operations, plus a bulk ad insert, as SOAP web
 * methods. Every method gates its work on HeaderCheckV4.check with the service instance and cid,
 * then delegates to a newly created KeywordManager, or to KuduManager for AddAdsToKudu. The seven
 * methods that return response objects share one pattern: time the whole call, return the
 * manager's response on success, and otherwise fill a new response with INVALID_TOKEN_FAILED and
 * one INVALID_TOKEN_ERROR entry. GetKeyWordByMatch and AddAdsToKudu skip timing and error
 * reporting, returning an empty list or null instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using FennoRix;
using FennoRix.Entity;
using FennoRix.Operation;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.Headers;
using CustomerReportWebServiceV4.operation;

namespace CustomerReportWebServiceV4
{
    /// <summary>
    /// MyHeader is inherited from BaseWebServiceV4, since this class does not declare it; ASP.NET
    /// deserializes the request's SOAP header into it before any web method body executes.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class KeywordService : BaseWebServiceV4
    {
        /// <summary>
        /// Passes keywordList unchanged to KeywordManager.AddKeyword once the check passes; an
        /// empty or null list goes through as is, because nothing here inspects it.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public KeywordOpResultListResponse AddKeyword(List<Keyword> keywordList, int cid)
        {
            // Recorded before the check, so a rejected call still reports how long the check
            // itself took.
            DateTime startTime = DateTime.Now;
            KeywordOpResultListResponse res = new KeywordOpResultListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                KeywordManager km = new KeywordManager();
                // Replaces the placeholder response created above; that object is dropped.
                res = km.AddKeyword(keywordList, cid);
            }
            else
            {
                res.status = T_AeWsStatus.INVALID_TOKEN_FAILED;
                WebServiceError err = new WebServiceError();
                err.errorCode = T_AeWsErrorCode.INVALID_TOKEN_ERROR;
                err.errmsg = "INVALID_TOKEN_ERROR";
                // Relies on the freshly constructed response already holding an errors list, as
                // Add is called on it directly.
                res.errors.Add(err);
            }
            DateTime endTime = DateTime.Now;
            // Set after the branch, so on success it overwrites whatever oprtime the manager
            // placed on its response.
            res.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return res;
        }

        /// <summary>
        /// Same gate, delegate and timing sequence as AddKeyword, calling
        /// KeywordManager.UpdateKeyword instead.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public KeywordOpResultListResponse UpdateKeyword(List<Keyword> keywordList, int cid)
        {
            DateTime startTime = DateTime.Now;
            KeywordOpResultListResponse res = new KeywordOpResultListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                KeywordManager km = new KeywordManager();
                res = km.UpdateKeyword(keywordList, cid);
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
        /// Mirrors AddKeyword with KeywordManager.DeleteKeyword; the failure response is built the
        /// same way, so clients see one identical error for all three write operations.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public KeywordOpResultListResponse DeleteKeyword(List<Keyword> keywordList, int cid)
        {
            DateTime startTime = DateTime.Now;
            KeywordOpResultListResponse res = new KeywordOpResultListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                KeywordManager km = new KeywordManager();
                res = km.DeleteKeyword(keywordList, cid);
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
        /// 根据UnitId获取Keyword
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <returns>返回keyword列表</returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public KeywordListResponse GetKeywordByUnitId(int cid, int accid, string src1, string src2)
        {
            DateTime startTime = DateTime.Now;
            KeywordListResponse res = new KeywordListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                KeywordManager km = new KeywordManager();
                // Only cid is validated; accid, src1 and src2 are forwarded untouched.
                res = km.GetKeywordByUnitId(cid, accid, src1, src2);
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
        /// 根据KW获取Src3
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <param name="kw"></param>
        /// <returns>返回src3信息</returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public StringListResponse GetSRC3ByKW(int cid, int accid, string src1, string src2, string[] kw)
        {
            DateTime startTime = DateTime.Now;
            StringListResponse res = new StringListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                KeywordManager km = new KeywordManager();
                // kw is forwarded as a single array, so the manager receives the whole batch
                // together with accid, src1 and src2.
                res = km.GetSRC3ByKW(cid, accid, src1, src2, kw);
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
        /// 根据UKey获取Keyword信息
        /// </summary>
        /// <param name="src3Array"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public KeywordListResponse GetKeywordByUkey(string[] src3Array, int cid)
        {
            DateTime startTime = DateTime.Now;
            KeywordListResponse res = new KeywordListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                KeywordManager km = new KeywordManager();
                // On success the status and errors come wholly from the manager; only oprtime is
                // overwritten afterwards.
                res = km.GetKeywordByUkey(src3Array, cid);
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
        /// 通过Keyword查找SRC3
        /// </summary>
        /// <param name="kwArray">要批量查询的keyword列表</param>
        /// <returns>返回SRC3列表</returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public StringListResponse GetSrc3ByKeyWord(Keyword[] kwArray, int cid)
        {
            DateTime startTime = DateTime.Now;
            StringListResponse res = new StringListResponse();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                KeywordManager km = new KeywordManager();
                // The Keyword array goes through in one call, as GetSrc3ByIdea does in
                // IdeaService.
                res = km.GetSrc3ByKeyWord(kwArray, cid);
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
        /// 通过keyword的完全匹配项，输入匹配结果按序对应
        /// </summary>
        /// <param name="kwArray">要匹配的关键词</param>
        /// <returns>完全匹配被匹配关键词的关键词列表</returns>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public List<Keyword> GetKeyWordByMatch(Keyword[] kwArray, int cid)
        {
            // Starts as an empty list rather than null, so a failed check returns zero keywords
            // with no status, which callers cannot tell apart from a search that matched nothing.
            List<Keyword> res = new List<Keyword>();
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                KeywordManager km = new KeywordManager();
                // Any positional pairing with kwArray is whatever the manager returns, since
                // nothing here reorders or checks the result.
                res = km.GetKeyWordByMatch(kwArray, cid);
            }
            return res;
        }

        /// <summary>
        /// Inserts KuduAd records through KuduManager.AddAds after the header check; cid is used
        /// only for that check and is not passed on, while existUpdate and eo are forwarded
        /// unchanged.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapHeader("MyHeader")]
        public List<KuduAd> AddAdsToKudu(int cid, List<KuduAd> kdads, bool existUpdate, EncodeOption eo)
        {
            // A failed check returns null, with no error entry or timing, unlike the
            // response-based methods above.
            HeaderCheckV4 hc = new HeaderCheckV4();
            CheckStatus status = hc.check(this, cid);
            if (status.ValidateResult)
            {
                // A new KuduManager is created per call, as with the other managers, so no manager
                // instance is shared between requests.
                return new KuduManager().AddAds(kdads,existUpdate,eo);
            }
            else return null;
        }
    }
}

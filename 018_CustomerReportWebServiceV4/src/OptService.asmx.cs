/*
 * Exposes SOAP operations over optimizing groups, their attributes, and the keyword and idea
 * entries attached to them, by delegating each call to a new OptManager after a per-call header
 * check. Each web method follows the same path: take a start time, run HeaderCheckV4 against this
 * service instance and the cid, call the manager only if ValidateResult is true, and otherwise
 * return FAIL with a single INVALID_TOKEN_ERROR entry. Success is decided in one of three ways.
 * Some methods mark SUCCESS unconditionally. Some require a positive integer from the manager.
 * Some adopt the whole response object the manager builds. Every path ends by stamping oprtime
 * with the elapsed milliseconds. No state is kept between calls, because each request creates its
 * own manager and checker.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using CustomerReportWebServiceV4.Headers;

namespace CustomerReportWebServiceV4
{
    /// <summary>
    /// OptService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class OptService : BaseWebServiceV4
    {
        /// <summary>
        /// The SoapHeader attribute makes ASP.NET deserialize the caller's SOAP header into the
        /// member named MyHeader before the body runs. HeaderCheckV4.check is then handed this
        /// instance, so the header and the cid together decide whether the manager is called at
        /// all.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public OptimizingGroupListResponse GetAllOpt(int cid){
            // The start time is taken before the header check and the manager construction, so the
            // reported oprtime includes both, not just the data access.
            DateTime start=DateTime.Now;
            OptimizingGroupListResponse response=new OptimizingGroupListResponse();
            OptManager manager=new OptManager();
            // Validation is tied to the requested cid, so a header accepted for one cid can still
            // fail here for another. The branch below depends only on ValidateResult.
            CheckStatus cs=new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // Whatever list the manager returns is passed through as is, and SUCCESS is set
                // without inspecting it, so an empty result is still a success.
                response.value = manager.GetAllOpt(cid);
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                // On a failed check the manager is never called, and value keeps whatever default
                // the response type gives it.
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                // Add is called without a null check, so the response type must create its errors
                // collection itself. This single entry is what lets a client tell a rejected
                // header apart from an ordinary FAIL.
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            // Elapsed time is the span from start to end as computed by TimeOper, covering the
            // check, the manager work and the building of the response.
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// Serves the same data as GetAllOpt, converted to bytes for transport instead of being
        /// sent as a serialized object list.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public ByteResponse GetAllOptZip(int cid)
        {
            DateTime start = DateTime.Now;
            OptManager manager = new OptManager();
            ByteResponse response = new ByteResponse();
            CheckStatus cs=new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // The list is fetched first and then handed to the manager's zp helper, which
                // turns it into the byte array. A client must undo that same BinaryFormatter-based
                // packing to read the list.
                response.value = manager.zp.getZipDataUsingBinaryFormatter(manager.GetAllOpt(cid));
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// Creates an entry from uname under the given cid. The manager's integer result both fills
        /// value and decides the status.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse AddOpt(string uname,int cid)
        {
            DateTime start = DateTime.Now;
            OptManager manager = new OptManager();
            IntResponse response = new IntResponse();
            CheckStatus cs=new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                response.value = manager.AddOpt(uname, cid);
            // Only a positive result counts as success. For example, a manager result of 0 gives
            // FAIL with an empty errors list, while a rejected header gives FAIL with
            // INVALID_TOKEN_ERROR, so clients must check errors to tell the two apart.
            if (0 < response.value)
            {
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
            }
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }

            DateTime end = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// Removes the entry identified by uid within cid. As in AddOpt, the manager's integer
        /// return value decides the status.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse DelOpt(int uid, int cid)
        {
            DateTime start = DateTime.Now;
            OptManager manager = new OptManager();
            IntResponse response = new IntResponse();
            CheckStatus cs=new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                response.value = manager.DelOpt(uid, cid);
            // A result of 0 or less, for example when nothing matched uid, is reported as FAIL
            // with no error entry attached.
            if (0 < response.value)
            {
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
            }
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }

            DateTime end = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// Uses the same response type as GetAllOpt, but the manager narrows the result by uid as
        /// well as cid.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public OptimizingGroupListResponse GetOptAttrib(int uid, int cid)
        {
            DateTime start = DateTime.Now;
            OptimizingGroupListResponse response = new OptimizingGroupListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs=new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // No check is made on the returned list, so a uid with no attributes still yields
                // SUCCESS.
                response.value = manager.GetOptAttrib(uid, cid);
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// The OptAttrib argument travels unchanged to the manager together with uid and cid.
        /// Success again means a positive integer result.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse UpdateOptAttrib(int uid, OptAttrib aptattrib, int cid)
        {
            DateTime start = DateTime.Now;
            OptManager manager = new OptManager();
            IntResponse response = new IntResponse();
            CheckStatus cs=new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                response.value = manager.UpdateOptAttrib(uid, aptattrib, cid);
            // A return of 0 from the update is treated the same as an error result, so an update
            // that changed nothing is reported as FAIL.
            if (0 < response.value)
            {
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
            }
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }

            DateTime end = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// This is the byte-packed form of GetOptAttrib, built the same way GetAllOptZip packs
        /// GetAllOpt.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public ByteResponse GetOptAttribZip(int uid, int cid)
        {
            DateTime start = DateTime.Now;
            OptManager manager = new OptManager();
            ByteResponse response = new ByteResponse();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // The attribute list for uid is fetched and packed in one expression, so a failure
                // in either step surfaces as an exception rather than a FAIL status.
                response.value = manager.zp.getZipDataUsingBinaryFormatter(manager.GetOptAttrib(uid, cid));
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// Returns a count, and unlike the add, update and delete methods there is no
        /// positive-value test. A count of 0 is reported as SUCCESS with value 0.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse CountOptAttrib(int uid, int cid)
        {
            DateTime start = DateTime.Now;
            OptManager manager = new OptManager();
            IntResponse response = new IntResponse();
            CheckStatus cs=new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                response.value = manager.CountOptAttrib(uid, cid);
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }


            DateTime end = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// Adds the given OptAttrib under uid and cid. The status follows the same positive-result
        /// rule as UpdateOptAttrib.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse AddOptAttrib(int uid, OptAttrib attrib, int cid)
        {
            DateTime start = DateTime.Now;
            OptManager manager = new OptManager();
            IntResponse response = new IntResponse();
            CheckStatus cs=new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                response.value = manager.AddOptAttrib(uid, attrib, cid);
            // For example, if the manager returns 1, the status is SUCCESS; if it returns 0 or a
            // negative number, the status is FAIL and errors stays empty.
            if (0 < response.value)
            {
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
            }
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// The attrib argument identifies what to remove under uid and cid. The outcome is judged
        /// by the same positive-result test.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse DelOptAttrib(int uid, OptAttrib attrib, int cid)
        {
            DateTime start = DateTime.Now;
            OptManager manager = new OptManager();
            IntResponse response = new IntResponse();
            CheckStatus cs=new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                response.value = manager.DelOptAttrib(uid, attrib, cid);
                // Deleting something that does not exist will typically yield 0 here and so a FAIL
                // status, but no error entry explains why.
                if (0 < response.value)
                {
                    response.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    response.status = Constants.ResponseStatus.FAIL;
                }
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }
        /// <summary>
        /// From here on, the batch methods let the manager build the entire IntListResponse. This
        /// service only adds the header-failure case and the timing.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntListResponse AddOptKwSrc3(int uid, string[] src3Array, int cid)
        {
            DateTime start = DateTime.Now;
            // This instance is only ever returned on the failure path, because a successful check
            // replaces rt with the manager's own object.
            IntListResponse rt = new IntListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // Status, value and errors on success all come from the manager, so any per-item
                // outcome for src3Array is decided there and not here.
                rt = manager.AddOptKwSrc3(uid, src3Array, cid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            // oprtime is written onto whichever object is being returned, overwriting any value
            // the manager's response already carried.
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return rt;
        }
        /// <summary>
        /// This is the entity-based counterpart of AddOptKwSrc3: Keyword objects are passed instead
        /// of src3 strings, and the result comes back as the manager's IntListResponse.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntListResponse AddOptKw(int uid, FennoRix.Entity.Keyword[] kwArray, int cid)
        {
            DateTime start = DateTime.Now;
            IntListResponse rt = new IntListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // The kwArray reference is handed over as received, so an empty or null array is
                // left for the manager to deal with.
                rt = manager.AddOptKw(uid, kwArray, cid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// Removes keyword entries for uid matched by their src3 strings. The manager's response,
        /// including its status, is returned whole.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntListResponse DelOptKwSrc3(int uid, string[] src3Array, int cid)
        {
            DateTime start = DateTime.Now;
            IntListResponse rt = new IntListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // After this assignment the locally created rt is discarded, and only the
                // manager's response reaches the caller.
                rt = manager.DelOptKwSrc3(uid, src3Array, cid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// This is the idea-side twin of AddOptKwSrc3, with the same parameter order and response
        /// handling.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntListResponse AddOptIdeaSrc3(int uid, string[] src3Array, int cid)
        {
            DateTime start = DateTime.Now;
            IntListResponse rt = new IntListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // Whether each src3 string was added is reported only through the manager's
                // IntListResponse.
                rt = manager.AddOptIdeaSrc3(uid, src3Array, cid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// Adds Idea entities for uid, mirroring AddOptKw for ideas.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntListResponse AddOptIdea(int uid, FennoRix.Entity.Idea[] ideaArray, int cid)
        {
            DateTime start = DateTime.Now;
            IntListResponse rt = new IntListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // Both the outcome and any per-item errors come from the manager.
                rt = manager.AddOptIdea(uid, ideaArray, cid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// Removes Keyword entities for uid, the inverse of AddOptKw, with identical response
        /// handling.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntListResponse DelOptKw(int uid, FennoRix.Entity.Keyword[] kwArray, int cid)
        {
            DateTime start = DateTime.Now;
            IntListResponse rt = new IntListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // A failure inside the manager is visible only through the status and errors it
                // sets on its own response.
                rt = manager.DelOptKw(uid, kwArray, cid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// Unlike the other batch methods, cid comes first here and uid second. The order forms
        /// part of the published SOAP operation, so callers must send the parameters in this order.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntListResponse DelOptIdeaSrc3(int cid, int uid, string[] src3Array)
        {
            DateTime start = DateTime.Now;
            IntListResponse rt = new IntListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // The arguments are forwarded in the same cid, uid order that the manager method
                // declares.
                rt = manager.DelOptIdeaSrc3(cid, uid, src3Array);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// Uses the same cid-first order as DelOptIdeaSrc3 and removes Idea entities for uid.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntListResponse DelOptIdea(int cid, int uid, FennoRix.Entity.Idea[] ideaArray)
        {
            DateTime start = DateTime.Now;
            IntListResponse rt = new IntListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // The manager's response replaces rt, so its status is returned unchanged.
                rt = manager.DelOptIdea(cid, uid, ideaArray);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// Takes a batch of src3 strings and returns strings from the manager, with no uid
        /// argument; the lookup is scoped by cid alone.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public StringListResponse GetKeywordSrc3_Uid(string[] src3Array, int cid)
        {
            DateTime start = DateTime.Now;
            StringListResponse rt = new StringListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // The StringListResponse built by the manager is returned directly, with only
                // oprtime added afterwards.
                rt = manager.GetKeywordSrc3_Uid(src3Array, cid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// This is the idea-side counterpart of GetKeywordSrc3_Uid, with the same scoping by cid
        /// alone.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public StringListResponse GetIdeaSrc3_Uid(string[] src3Array, int cid)
        {
            DateTime start = DateTime.Now;
            StringListResponse rt = new StringListResponse();
            OptManager manager = new OptManager();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // Any empty-input handling for src3Array lies with the manager, since nothing is
                // checked here.
                rt = manager.GetIdeaSrc3_Uid(src3Array, cid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// Returns keyword data for uid as bytes. Here the ByteResponse comes whole from the
        /// manager instead of being packed by this service.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public ByteResponse GetKeywordByUid(int cid, int uid)
        {
            DateTime start = DateTime.Now;
            ByteResponse rt = new ByteResponse();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            // The manager is built after the header check and even when the check fails, where it
            // goes unused.
            OptManager manager=new OptManager();
            if (cs.ValidateResult)
            {
                // The manager's ByteResponse supplies value and status, so this method does not
                // decide success itself.
                rt = manager.GetKeywordByUid(cid, uid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// Mirrors GetKeywordByUid for ideas, with the same cid-first parameter order.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public ByteResponse GetIdeaByUid(int cid, int uid)
        {
            DateTime start = DateTime.Now;
            ByteResponse rt = new ByteResponse();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            OptManager manager = new OptManager();

            if (cs.ValidateResult)
            {
                // As with keywords, the byte payload and its status come entirely from the
                // manager.
                rt = manager.GetIdeaByUid(cid, uid);
            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }

            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
        /// <summary>
        /// Lists every uid the manager reports for cid, and marks SUCCESS without looking at the
        /// list.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerUidListResponse GetCustomerAllUid(int cid)
        {
            DateTime start = DateTime.Now;
            CustomerUidListResponse rt = new CustomerUidListResponse();
            CheckStatus cs = new HeaderCheckV4().check(this, cid);
            if (cs.ValidateResult)
            {
                // The manager is created only inside the success branch, so a rejected header
                // never constructs one.
                OptManager manager = new OptManager();
                rt.value = manager.GetCustomerAllUid(cid);
                rt.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }

        /// <summary>
        /// The body matches GetCustomerAllUid, but validation goes through checkM instead of check.
        /// Which callers are accepted can therefore differ, while the data returned is the same.
        /// </summary>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerUidListResponse GetCustomerAllUidM(int cid)
        {
            DateTime start = DateTime.Now;
            CustomerUidListResponse rt = new CustomerUidListResponse();
            // Only this method uses checkM. When it fails, the response is the same FAIL with
            // INVALID_TOKEN_ERROR produced by the other methods.
            CheckStatus cs = new HeaderCheckV4().checkM(this, cid);
            if (cs.ValidateResult)
            {
                OptManager manager = new OptManager();
                rt.value = manager.GetCustomerAllUid(cid);
                rt.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                rt.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                rt.errors.Add(error);
            }
            DateTime end = DateTime.Now;
            rt.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return rt;
        }
    }
}

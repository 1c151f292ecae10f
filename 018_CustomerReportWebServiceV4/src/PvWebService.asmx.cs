/*
 * Exposes page-view reports and their settings (key pages, focus keywords, domains) as SOAP
 * operations, each a thin gate in front of PvReportManager. Every web method reads the customer id
 * (cid) from its argument and passes it, with this service instance, to HeaderCheckV4().check,
 * which can then read the SOAP header that ASMX bound to MyHeader before the method body ran. When
 * ValidateResult is true, a new PvReportManager does the work and its response is returned as is.
 * Otherwise a FAIL response with one INVALID_TOKEN_ERROR entry is built locally and logged. The
 * methods from GetPvByDomain onward also stamp oprtime with the time spent between entry and
 * return, and a new checker and manager are created on every call.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using CustomerReportWebServiceV4.Headers;
namespace CustomerReportWebServiceV4
{
    /// <summary>
    /// BasicProfile1_1 makes ASMX check WS-I Basic Profile 1.1 conformance when it describes the
    /// service. Among other things, that rejects two web methods sharing one operation name, so an
    /// overload needs its own MessageName. ToolboxItem(false) keeps the class out of the designer
    /// toolbox. The Namespace value qualifies the XML names in the WSDL and in every message, so
    /// changing it breaks clients generated against the current value.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class PvWebService : BaseWebServiceV4
    {

        /// <summary>
        /// SoapHeader("MyHeader") tells ASMX to deserialize the incoming SOAP header into the
        /// member named MyHeader before this method runs, which is why check receives this rather
        /// than the header itself. Every web method here carries the same attribute, so the check
        /// sees the header sent with the current request. On success this returns the manager's
        /// key-page list for the request's cid and status.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
   
            public KeyPagesResponse GetAllKeyPages(GetAllKeyPagesRequest getAllKeyPagesRequest)
      
        {
            // Created before the check so the failure branch has an object to fill; on success it
            // is dropped and replaced by the manager's own response.
            KeyPagesResponse response = new KeyPagesResponse();

            // The request must not be null, because its cid is read here before the header check;
            // a null argument throws instead of producing a FAIL response.
            CheckStatus checkStatus = new HeaderCheckV4().check(this, getAllKeyPagesRequest.cid);

            // Runs before the branch, so a refused call is also logged with its cid and status,
            // followed by the error line below.
            Global.log.Info("GetAllKeyPages.cid:" + getAllKeyPagesRequest.cid + " ;status:" + getAllKeyPagesRequest.status);

            // Only ValidateResult decides the outcome. Nothing else in CheckStatus is read, so any
            // reason the checker had for refusing is not passed on to the caller.
            if (checkStatus.ValidateResult)
            {
                // Replaces the pre-built response; whatever status and errors the manager sets
                // reach the client unchanged.
                response =new PvReportManager().GetAllKeyPages(getAllKeyPagesRequest);
            }
            else
            {
                // A refused call gets status FAIL and exactly one error whose code is
                // INVALID_TOKEN_ERROR and whose text repeats the constant's name. Every method
                // here builds this same error on a failed check, so clients can test errorCode
                // alone.
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                // Logged at error level without the cid; the cid appears only in the info line
                // written before the check.
                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;

        }

        /// <summary>
        /// Forwards the request to the manager to add key pages for its cid; on a failed check
        /// nothing is passed on. It takes the same KeyPagesRequest type as DeleteKeyPages, so the
        /// two differ only in which manager method receives it.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public KeyPagesResponse AddKeyPages(KeyPagesRequest keyPagesRequest)
        {
            KeyPagesResponse   response = new KeyPagesResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, keyPagesRequest.cid);

            // The "pvRequest.cid:" prefix is shared by several methods below, so this info line
            // names the customer but not the operation that was called.
            Global.log.Info("pvRequest.cid:" + keyPagesRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().AddKeyPages(keyPagesRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;

        }

        /// <summary>
        /// Takes an AddAndUpdatePagesRequest but answers with the same KeyPagesResponse as the add
        /// and delete methods, so clients read all three results the same way.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public KeyPagesResponse AddAndUpdatePages(AddAndUpdatePagesRequest keyPagesRequest)
        {
            KeyPagesResponse   response = new KeyPagesResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, keyPagesRequest.cid);

            Global.log.Info("pvRequest.cid:" + keyPagesRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().AddAndUpdatePages(keyPagesRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;

        }

        /// <summary>
        /// Same gate as the key-page methods, with its own request and response types; all of the
        /// work is left to PvReportManager.AddAndUpdateDADomain.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public AddAndUpdateDADomainResp AddAndUpdateDADomain(AddAndUpdateDADomainRequest request)
        {
            AddAndUpdateDADomainResp response = new AddAndUpdateDADomainResp();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, request.cid);

            // Unlike most info lines in this class, this one names the operation as well as the
            // cid.
            Global.log.Info("AddAndUpdateDADomain Request.cid:" + request.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().AddAndUpdateDADomain(request);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;

        }

        /// <summary>
        /// Hands the same request shape as AddKeyPages to the manager's delete method; no count or
        /// existence test runs at this level.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public KeyPagesResponse DeleteKeyPages(KeyPagesRequest keyPagesRequest)
        {
            KeyPagesResponse   response = new KeyPagesResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, keyPagesRequest.cid);

            Global.log.Info("pvRequest.cid:" + keyPagesRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().DeleteKeyPages(keyPagesRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

          /// <summary>
          /// Takes the cid as a plain int, so there is no request object that could be null.
          /// AddFocusKeywords calls this method directly on the same instance and relies on its
          /// status, count and results to apply the keyword limit, so changing what it returns
          /// changes that limit.
          /// </summary>
          [WebMethod, SoapHeader("MyHeader")]
        public FocusKeywordsResponse GetAllFocusKeywords(int cid)
        {

              FocusKeywordsResponse   response = new FocusKeywordsResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, cid);

            Global.log.Info("pvRequest.cid:" + cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetAllFocusKeywords(cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        /// <summary>
        /// Adds focus keywords for req.cid only after a fresh read of the stored ones shows the
        /// total would stay at or under 100. The order is header check, read, limit test, then
        /// insert. The read and the insert are separate manager calls, so the limit is judged on
        /// the count as it stood at the moment of the read.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public FocusKeywordsResponse AddFocusKeywords(FocusKeywordsRequest req)
        {

            // Filled only on the two refusal paths; the success path returns the manager's own
            // object.
            FocusKeywordsResponse response = new FocusKeywordsResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, req.cid);

            Global.log.Info("pvRequest.cid:" + req.cid);

            // Inside this branch, req.keywords goes to LINQ Except and response2.results to
            // Select, and both throw ArgumentNullException on null. The || test stops at the first
            // true condition, so count and results are read only when the inner lookup returned a
            // SUCCESS response.
            if (checkStatus.ValidateResult)
            {
                // This calls the web method on this same instance, so the header token is checked
                // a second time for the same cid. If that inner check or the lookup fails, status is
                // 1001 rather than 1000 and the request is refused below.
                FocusKeywordsResponse   response2 = this.GetAllFocusKeywords(req.cid);

                // The limit of 100 focus keywords is checked here, before the insert: the stored
                // count plus the keywords of the request that are not stored yet. Going over 100
                // refuses the whole request.
                if (response2 == null || response2.status != Constants.ResponseStatus.SUCCESS || response2.count + req.keywords.Except(response2.results.Select(k => k.keyword)).Count() > 100)
                {
                    // Reached when the lookup failed or the limit would be passed. Example: the
                    // stored count is 98, and the request asks for {a, x, y, y} where a is already
                    // stored. Except yields the distinct new keywords {x, y}, and 98 + 2 = 100 is
                    // allowed; one more new keyword gives 101 and lands here. Except uses default
                    // string equality, so a keyword differing only in letter case counts as new.
                    // The stored side comes from response2.count, not from the size of results.
                    response.status = Constants.ResponseStatus.FAIL;
                 
                    WebServiceError error = new WebServiceError();
                    // The refusal is reported as DB_INSERT_EXCEPTION whether the lookup failed or
                    // the limit was exceeded. The manager is never called on this path, so no
                    // keyword from the request is stored.
                    error.errorCode = Constants.WebServiceErrorCode.DB_INSERT_EXCEPTION;
                    error.errmsg = "DB_INSERT_EXCEPTION";
                    response.errors.Add(error);

                    Global.log.Error("DB_INSERT_EXCEPTION");
                }
                else
                {
                    // The only path that stores keywords; the manager's response replaces the
                    // local one, including its status and errors.
                    response = new PvReportManager().AddFocusKeywords(req);
                }
            }
            else
            {
                // Outer header check failed; neither the inner lookup nor the insert ran.
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        /// <summary>
        /// Unlike AddFocusKeywords, no count test runs before the delete; the request goes straight
        /// to the manager once the header passes.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public FocusKeywordsResponse DeleteFocusKeywords(FocusKeywordsRequest req)
        {

               FocusKeywordsResponse   response = new FocusKeywordsResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, req.cid);

            Global.log.Info("pvRequest.cid:" + req.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().DeleteFocusKeywords(req);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        /// <summary>
        /// Same gate as above: validate the header for pvRequest.cid, then hand the whole request,
        /// unchanged, to the manager's resolution report.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvByResolutionResponse GetPvByResolution(GetPvByResolutionRequest pvRequest)
        {
            GetPvByResolutionResponse response = new GetPvByResolutionResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            Global.log.Info("pvRequest.cid:" + pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvByResolution(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        /// <summary>
        /// GetPvSumByHour and GetPvByHour below take different request and response types and call
        /// different manager methods; this gate treats them alike.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvSumByHourResponse GetPvSumByHour(GetPvSumByHourRequest pvRequest)
        {

            GetPvSumByHourResponse response = new GetPvSumByHourResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            Global.log.Info("pvRequest.cid:" + pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvSumByHour(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        /// <summary>
        /// Same gate, forwarding the request to PvReportManager.GetPvByLocale after the info line
        /// and the header check.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvByLocaleResponse GetPvByLocale(GetPvByLocaleRequest pvRequest)
        {

            GetPvByLocaleResponse response = new GetPvByLocaleResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            Global.log.Info("pvRequest.cid:" + pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvByLocale(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        [WebMethod, SoapHeader("MyHeader")]
        public GetPvByHourResponse GetPvByHour(GetPvByHourRequest pvRequest)
        {

            GetPvByHourResponse response = new GetPvByHourResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            Global.log.Info("pvRequest.cid:" + pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvByHour(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        /// <summary>
        /// From here on, the methods write no info line before the check. A call that passes
        /// therefore leaves no log entry from this class; only refusals are logged.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvByBrowserResponse GetPvByBrowser(GetPvByBrowserRequest pvRequest)
        {
            GetPvByBrowserResponse response = new GetPvByBrowserResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvByBrowser(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        /// <summary>
        /// Same unlogged gate as GetPvByBrowser, forwarding to PvReportManager.GetPvByOS.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvByOSResponse GetPvByOS(GetPvByOSRequest pvRequest)
        {

            GetPvByOSResponse response = new GetPvByOSResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvByOS(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        /// <summary>
        /// Same unlogged gate, forwarding to PvReportManager.GetPVByProvince.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPVByProvinceResponse GetPVByProvince(GetPVByProvinceRequest pvRequest)
        {
            GetPVByProvinceResponse response = new GetPVByProvinceResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPVByProvince(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            return response;
        }

        /// <summary>
        /// From this method on, each response also carries oprtime, measured here from entry to
        /// just before return. On success it covers the header check and the manager call; on
        /// failure it covers only the check and the error setup. It is written after the manager
        /// returns, so it replaces any oprtime the manager may have set.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvByDomainResponse GetPvByDomain(GetPvByDomainRequest pvRequest)
        {
            // Taken before the check so the measured span includes it. DateTime.Now reads the
            // local wall clock, so a clock adjustment during the call shifts the measured span.
            DateTime startTime = DateTime.Now;

            GetPvByDomainResponse response = new GetPvByDomainResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvByDomain(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            // Taken after both branches, so refused calls are timed as well.
            DateTime endTime = DateTime.Now;

            // Written on both branches, so on success the object returned by the manager is the
            // one stamped.
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }

        /// <summary>
        /// Takes the cid as a plain int like GetAllFocusKeywords, so no request object is
        /// dereferenced before the check; it is timed like the other report methods.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetDomainNameAndStepResp GetDomainNameAndStep(int cid)
        {
            DateTime startTime = DateTime.Now;

            GetDomainNameAndStepResp response = new GetDomainNameAndStepResp();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetDomainNameAndStep(cid);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime endTime = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);
            return response;
        }


        /// <summary>
        /// Each of the three page reports that follow has its own request and response pair, while
        /// the gate and timing are the same for all three.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvByPageListResponse GetPvByPageList(GetPvByPageListRequest pvRequest)
        {
            DateTime start = DateTime.Now;

            GetPvByPageListResponse response = new GetPvByPageListResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvByPageList(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// Forwards the single-page request to PvReportManager.GetPvByPage once the header passes.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvByPageResponse GetPvByPage(GetPvByPageRequest pvRequest)
        {
            DateTime start = DateTime.Now;

            GetPvByPageResponse response = new GetPvByPageResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvByPage(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// Forwards the page-and-date request to PvReportManager.GetPvByPageAndDate once the header
        /// passes.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvByPageAndDateResponse GetPvByPageAndDate(GetPvByPageAndDateRequest pvRequest)
        {
            DateTime start = DateTime.Now;

            GetPvByPageAndDateResponse response = new GetPvByPageAndDateResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvByPageAndDate(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }


        /// <summary>
        /// Same timed gate, passing the request unchanged to PvReportManager.GetPvPageByX.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPvPageByXResponse GetPvPageByX(GetPvPageByXRequest pvRequest)
        {
            DateTime start = DateTime.Now;

            GetPvPageByXResponse response = new GetPvPageByXResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, pvRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPvPageByX(pvRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);
            return response;
        }

        /// <summary>
        /// Same timed gate, passing the request unchanged to PvReportManager.GetDomainList.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetDomainListResponse GetDomainList(GetDomainListRequest getDomainListRequest)
        {
            DateTime start = DateTime.Now;
            GetDomainListResponse response = new GetDomainListResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getDomainListRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetDomainList(getDomainListRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }
        /// <summary>
        /// Obsolete only gives C# code that calls this method directly a compiler warning pointing
        /// to GetPVAnalysisDataV1. ASMX still publishes the operation, so SOAP clients can keep
        /// calling it.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader"), Obsolete("Use GetPVAnalysisDataV1")]
        public GetPVAnalysisDataByDateResponse GetPVAnalysisDataByDate(GetPVAnalysisDataByDateRequest getPVAnalysisDataByDateRequest)
        {
            DateTime start = DateTime.Now;
            GetPVAnalysisDataByDateResponse response = new GetPVAnalysisDataByDateResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getPVAnalysisDataByDateRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPVAnalysisDataByDate(getPVAnalysisDataByDateRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }
        /// <summary>
        /// Also marked obsolete in favour of GetPVAnalysisDataV1, which returns this same
        /// GetPVAnalysisDataResponse type, so clients moving to V1 keep their result handling.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader"), Obsolete("Use GetPVAnalysisDataV1")]
        public GetPVAnalysisDataResponse GetPVAnalysisData(GetPVAnalysisDataRequest getPVAnalysisDataRequest)
        {
            DateTime start = DateTime.Now;
            GetPVAnalysisDataResponse response = new GetPVAnalysisDataResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getPVAnalysisDataRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPVAnalysisData(getPVAnalysisDataRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }

        /// <summary>
        /// Same timed gate for the by-type-website variant, with its own request and response
        /// types.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPVAnalysisDataByTypeWebsiteResponse GetPVAnalysisDataByTypeWebsite(GetPVAnalysisDataByTypeWebsiteRequest getPVAnalysisDataByTypeWebsiteRequest)
        {
            DateTime start = DateTime.Now;
            GetPVAnalysisDataByTypeWebsiteResponse response = new GetPVAnalysisDataByTypeWebsiteResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getPVAnalysisDataByTypeWebsiteRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPVAnalysisDataByTypeWebsite(getPVAnalysisDataByTypeWebsiteRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }

        /// <summary>
        /// The cid is read from the nested request member, so both the wrapper and its request must
        /// be non-null before the check can run. The whole wrapper, not just the inner request, is
        /// passed to the manager.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetPVAnalysisDataResponse GetPVAnalysisDataV1(GetPVAnalysisDataRequestV1 getPVAnalysisDataRequest)
        {
            DateTime start = DateTime.Now;
            GetPVAnalysisDataResponse response = new GetPVAnalysisDataResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getPVAnalysisDataRequest.request.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetPVAnalysisDataV1(getPVAnalysisDataRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }

        /// <summary>
        /// Same timed gate, forwarding the single-keyword analysis request to the manager.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetKWPVAnalysisDataResponse GetKWPVAnalysisData(GetKWPVAnalysisDataRequest getKWPVAnalysisDataRequest)
        {
            DateTime start = DateTime.Now;
            GetKWPVAnalysisDataResponse response = new GetKWPVAnalysisDataResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getKWPVAnalysisDataRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetKWPVAnalysisData(getKWPVAnalysisDataRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }

        /// <summary>
        /// Passes the fixed second argument 2 to the manager on every call; nothing in the caller's
        /// request can change it.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetTrackedPagesResponse GetTrackedPages(GetTrackedPagesRequest getTrackedPagesRequest)
        {
            DateTime start = DateTime.Now;
            GetTrackedPagesResponse response = new GetTrackedPagesResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getTrackedPagesRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetTrackedPages(getTrackedPagesRequest,2);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }
        /// <summary>
        /// Same timed gate, forwarding the request to PvReportManager.GetOpenDate.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetOpenDateResponse GetOpenDate(GetOpenDateRequest getOpenDateRequest)
        {
            DateTime start = DateTime.Now;
            GetOpenDateResponse response = new GetOpenDateResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getOpenDateRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetOpenDate(getOpenDateRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }

        /// <summary>
        /// This V1 has its own response type, GetKWPVAnalysisDataResponseV1, unlike
        /// GetKWsPVAnalysisData below, which reuses the older GetKWPVAnalysisDataResponse.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetKWPVAnalysisDataResponseV1 GetKWPVAnalysisDataV1(GetKWPVAnalysisDataRequestV1 getKWPVAnalysisDataRequest)
        {
            DateTime start = DateTime.Now;
            GetKWPVAnalysisDataResponseV1 response = new GetKWPVAnalysisDataResponseV1();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getKWPVAnalysisDataRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetKWPVAnalysisDataV1(getKWPVAnalysisDataRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }

        /// <summary>
        /// Takes a request for several keywords yet answers with the response type it shares with
        /// GetKWPVAnalysisData.
        /// </summary>
        [WebMethod, SoapHeader("MyHeader")]
        public GetKWPVAnalysisDataResponse GetKWsPVAnalysisData(GetKWsPVAnalysisDataRequest getKWsPVAnalysisDataRequest)
        {
            DateTime start = DateTime.Now;
            GetKWPVAnalysisDataResponse response = new GetKWPVAnalysisDataResponse();

            CheckStatus checkStatus = new HeaderCheckV4().check(this, getKWsPVAnalysisDataRequest.cid);

            if (checkStatus.ValidateResult)
            {
                response = new PvReportManager().GetKWsPVAnalysisData(getKWsPVAnalysisDataRequest);
            }
            else
            {
                response.status = Constants.ResponseStatus.FAIL;
             
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);

                Global.log.Error("INVALID_TOKEN_ERROR");
            }

            DateTime end = DateTime.Now;

            response.oprtime = TimeOper.GetDuringMilliseconds(start, end);

            return response;
        }

    }
}

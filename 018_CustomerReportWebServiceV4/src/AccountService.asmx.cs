/*
 * Serves account operations as SOAP web methods. Each method first records a start time and checks
 * the SOAP header (MyHeader) with HeaderCheckV4, which offers check, checkM and checkN. On success
 * it hands the work to operation.AccountManager, to operation.KuduManager or to remote manager web
 * services built by WebServiceCreater. On failure it returns a FAIL status with an error entry,
 * and in both cases it stores the elapsed time in oprtime. The provisioning methods ending in M
 * chain remote steps in a fixed order: customer, attribute, product licence, user, role, account,
 * then refresh token. Some read methods mask account tokens, DES-encode them under a key derived
 * from the month, or require a password whose SHA1 digest must match a stored value.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using CustomerReportWebServiceV4.entity;
using FennoRix.Entity;
using CustomerReportWebServiceV4.Headers;
using CustomerReportWebServiceV4.operation;
using System.Configuration;
using System;
using System.Collections.Generic;
using log4net;
using CustomerReportWebServiceV4.CustomerAttrMgrService;
using CustomerReportWebServiceV4.CustomerMgrService;
using CustomerReportWebServiceV4.ProductMgrService;
using CustomerReportWebServiceV4.UserMgrService;
using CustomerReportWebServiceV4;
using log4net.Config;



namespace CustomerReportWebServiceV4
{
    /// <summary>
    /// AccountService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class AccountService : BaseWebServiceV4
    {
        #region 2.1.2 获取账户信息
        /// <summary>
        /// 2.1.2 获取账户信息
        /// 根据CID获取当前用户对应的账户信息（状态为启用的账户）
        /// cid: 客户ID（并所有账户权限验证）
        /// 2012/9/14 DR-08-02 修改内容：返回token为固定字符串”xxxxxx”
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAllAccount(int cid)
        {
            // The start time is taken before the header check, so oprtime covers validation, data
            // access and token masking together, and it is also set on the failure path.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();
            // check compares the SOAP header with this cid and only its ValidateResult flag is
            // read. When it is false, no account data is loaded at all.
            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // The list comes straight from AccountManager and may be null or empty, which is
                // why the loop below is guarded.
                List<Account> accounts = new operation.AccountManager().GetAllAccount(cid);
                if (accounts != null && accounts.Count > 0)
                {
                    foreach (Account account in accounts)
                    {
                        // Null or empty tokens are left as they are. Every other token is
                        // overwritten with the fixed mask, so callers can still tell accounts
                        // without a token from masked ones. Example: tokens "abc" and "" come back
                        // as "xxxxxx" and "".
                        if (string.IsNullOrEmpty(account.Token))
                        {

                        }
                        else
                            account.Token = "xxxxxx";
                    }
                }

                // SUCCESS is set even when the lookup returned null or an empty list, so value may
                // be null on a successful response.
                lar.status = Constants.ResponseStatus.SUCCESS;
                lar.value = accounts;
                               
            }
            else
            {
                // Failure path: no data is returned and exactly one INVALID_TOKEN_ERROR entry is
                // appended to the errors list, which this method uses without creating it.
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            // oprtime is computed by TimeOper.GetDuringMilliseconds from the two stamps taken in
            // this method, so it measures only this request's own work.
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.2.1.	获取账户信息(加密 使用中)
        /// <summary>
        /// 2.1.2.1.	获取账户信息(加密 使用中)
        /// cid: 客户ID（并所有账户权限验证）
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAllAccountEncrypted(int cid)
        {
            // Same flow as GetAllAccount, except that non-empty tokens are DES-encoded instead of
            // masked, so callers that know the key derivation can recover them.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();
            // Header validation against the requested cid comes before any database access, as in
            // the other check-based methods.
            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // Loads the same account set as GetAllAccount, so only the token handling below
                // differs between the two methods.
                List<Account> accounts = new operation.AccountManager().GetAllAccount(cid);
                if (accounts != null && accounts.Count > 0)
                {
                    foreach (Account account in accounts)
                    {
                        // Null or empty tokens are skipped and returned unchanged, because there
                        // is nothing to encode.
                        if (string.IsNullOrEmpty(account.Token))
                        {
                        }
                        else
                        {
                            string str = account.Token;
                            // The key is derived inside the loop from the current time. DesKey
                            // uses only the year and month, so every account in one call gets the
                            // same key unless the call runs across a month boundary.
                            string date = DesKey(DateTime.Now);
                            string key = date;
                            // The same derived string is passed as both the second and third
                            // arguments of DesEncode. A client decoding the result must derive the
                            // key for the month in which the token was encoded.
                            string encodeStr = CryptoProvider.DesEncode(str, date, key);
                            account.Token = encodeStr;
                        }
                    }
                }

                // As in the masked variant, the response is SUCCESS even for a null or empty
                // account list.
                lar.status = Constants.ResponseStatus.SUCCESS;
                lar.value = accounts;

            }
            else
            {
                // Header failure yields one INVALID_TOKEN_ERROR entry, built with an object
                // initializer instead of separate assignments.
                lar.status = Constants.ResponseStatus.FAIL;
                lar.errors.Add(new WebServiceError()
                {
                    errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                });
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.2 获取账户信息(使用中)
        /// <summary>
        /// 2.1.2 获取账户信息(使用中)
        /// 根据CID获取当前用户对应的账户信息（状态为启用的账户）
        /// cid: 客户ID（并所有账户权限验证）。 
        /// password: 访问密码。
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAllAccount2(int cid, string password)
        {
            // Two gates run in order: first the password, then the header. Tokens are returned as
            // stored, without the masking or encoding done by the two methods above.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            // The password is checked first, so a wrong password returns INVALID_PASSWORD_ERROR
            // even if the header is also invalid, and the header check never runs in that case.
            if (PasswordCheck(password))
            {
                // Only reached with a valid password. An invalid header then gives
                // INVALID_TOKEN_ERROR instead.
                if (new HeaderCheckV4().check(this, cid).ValidateResult)
                {
                    lar.status = Constants.ResponseStatus.SUCCESS;
                    // Status is set before the lookup. If GetAllAccount throws, the exception
                    // leaves the method and no response object is returned.
                    lar.value = new operation.AccountManager().GetAllAccount(cid);
                }
                else
                {
                    lar.status = Constants.ResponseStatus.FAIL;
                    lar.errors.Add(new WebServiceError()
                    {
                        errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                        errmsg = "INVALID_TOKEN_ERROR"
                    });
                }
            }
            else
            {
                // Password failure is reported with its own error code so callers can tell it
                // apart from a header failure.
                lar.status = Constants.ResponseStatus.FAIL;
                lar.errors.Add(new WebServiceError()
                {
                    errorCode = Constants.WebServiceErrorCode.INVALID_PASSWORD_ERROR,
                    errmsg = "INVALID_PASSWORD_ERROR"
                });
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.2.2 获取账户信息V2 通过全系统调用（使用中）
        /// <summary>
        /// 2.1.2.2 获取账户信息V2 通过全系统调用（使用中）
        /// 用户名和密码通过Header请求过来的
        /// 根据cid获取账户信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public Account2ListResponse GetAllAccountV2(int cid, string password)
        {
            // Same two-gate flow as GetAllAccount2, but it returns Account2ListResponse filled
            // from AccountManager.GetAllAccount2 instead of the Account list.
            DateTime startTime = DateTime.Now;
            Account2ListResponse lar = new Account2ListResponse();

            // PasswordCheck returns false for null or empty input, so omitting the password always
            // lands in the INVALID_PASSWORD_ERROR branch.
            if (PasswordCheck(password))
            {
                if (new HeaderCheckV4().check(this, cid).ValidateResult)
                {
                    lar.status = Constants.ResponseStatus.SUCCESS;
                    // The value type follows the response type: an Account2 list, not the Account
                    // list used by GetAllAccount2.
                    lar.value = new operation.AccountManager().GetAllAccount2(cid);
                }
                else
                {
                    lar.status = Constants.ResponseStatus.FAIL;
                    lar.errors.Add(new WebServiceError()
                    {
                        errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                        errmsg = "INVALID_TOKEN_ERROR"
                    });
                }
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                lar.errors.Add(new WebServiceError()
                {
                    errorCode = Constants.WebServiceErrorCode.INVALID_PASSWORD_ERROR,
                    errmsg = "INVALID_PASSWORD_ERROR"
                });
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.118 根据CID和广告账号名称更新百度的RefreshToken和ClientId
        /// <summary>
        /// 2.1.118 根据CID和广告账号名称更新百度的RefreshToken和ClientId
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public UpdateRefreshTokenResponse UpdateRefreshToken(UpdateRefreshTokenRequest request)
        {
            // Stores a client id and refresh token for one account name under a customer. The
            // header must validate against the cid carried inside the request.
            DateTime startTime = DateTime.Now;
            UpdateRefreshTokenResponse lar = new UpdateRefreshTokenResponse();

            // request.cid is read before anything else, so a null request throws here and no
            // response is produced.
            if (new HeaderCheckV4().check(this, request.cid).ValidateResult)
            {
                operation.AccountManager accountManager = new operation.AccountManager();
                // The whole response object is replaced by the one AccountManager returns, so its
                // status and errors come from the manager. The instance created above is only used
                // on the failure path.
                lar = accountManager.UpdateRefreshToken(request.cid, request.accName, request.clientId, request.refreshToken);
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            // oprtime is written onto whichever object lar now refers to, including the one
            // returned by the manager.
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.119 根据CID和广告账号名称获取百度的RefreshToken和ClientId
        /// <summary>
        /// 2.1.119 根据CID和广告账号名称获取百度的RefreshToken和ClientId
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public GetRefreshTokenResponse GetRefreshToken(GetRefreshTokenRequest request)
        {
            // Reads the stored client id and refresh token for an account name under a customer.
            // The structure is the same as UpdateRefreshToken.
            DateTime startTime = DateTime.Now;
            GetRefreshTokenResponse lar = new GetRefreshTokenResponse();

            // The header must match the cid in the request, not an admin cid.
            if (new HeaderCheckV4().check(this, request.cid).ValidateResult)
            {
                operation.AccountManager accountManager = new operation.AccountManager();
                // clientId is passed together with accName, so the lookup can depend on both
                // values as well as on the cid.
                lar = accountManager.GetRefreshToken(request.cid, request.accName,request.clientId);
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.120 根据账户名称获取其CID(M壳调用)
        /// <summary>
        /// 2.1.120 根据账户名称获取其CID(M壳调用)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public GetCidByAccnameResponse GetCidByAccnameM(GetCidByAccnameRequest request)
        {
            // Resolves a customer id from an account name through the remote customer manager
            // service. It requires an admin-level header because the request carries no trusted
            // cid.
            DateTime startTime = DateTime.Now;
            GetCidByAccnameResponse lar = new GetCidByAccnameResponse();

            // checkM is run against Constants.ADMIN_CID rather than any customer id, so only
            // headers accepted for the admin cid pass.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                // The proxy is created with the caller's own header username, token and product
                // id, so the remote call runs under the same credentials.
                CustomerReportWebServiceV4.CustomerMgrService.CustomerMgrWebService customerMgrWS = WebServiceCreater.CreateCustomerMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                // GetCustomerByCustomerNameM looks the customer up by the account name used as the
                // customer name.
                CustomerReportWebServiceV4.CustomerMgrService.CustomerAGWebserviceResp customerResp = customerMgrWS.GetCustomerByCustomerNameM(request.accName);

                // A remote SUCCESS code marks the call as successful even when no customer
                // matched. In that case Value is null, cid is left unset and only a log line
                // records it.
                if (customerResp.OperateCode == CustomerReportWebServiceV4.CustomerMgrService.OperateCode.SUCCESS)
                {
                    lar.status = Constants.ResponseStatus.SUCCESS;
                    if (customerResp.Value != null)
                    {
                        lar.cid = customerResp.Value.cid;
                    }
                    else
                    {
                        Global.log.Info("GetCustomerByCustomerNameM Vaule is NULL");
                    }
                    Global.log.Info("GetCustomerByCustomerNameM Success!");
                }
                else
                {
                    // A remote failure code maps to GETCUSTOMERBYCUSTOMERNAME_FIAL, which is
                    // distinct from the header error below.
                    lar.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.GETCUSTOMERBYCUSTOMERNAME_FIAL;
                    error.errmsg = "GETCUSTOMERBYCUSTOMERNAME_FIAL";
                    lar.errors.Add(error);
                    Global.log.Info("GetCustomerByCustomerNameM Fail");
                }
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
             }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.121 新建百度订阅账户下挂账户(M壳调用)
        /// <summary>
        /// 2.1.121 新建百度订阅账户下挂账户(M壳调用)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AddBaiduSubscribeAccountTaskResp AddBaiduSubscribeAccountTaskM(AddBaiduSubscribeAccountTaskReq req)
        {
            // Asks AccountManager to add a task for an existing cid and account id. The boolean
            // result is turned into SUCCESS or ADD_ACCOUNT_TASK_FAIL.
            DateTime startTime = DateTime.Now;
            AddBaiduSubscribeAccountTaskResp lar = new AddBaiduSubscribeAccountTaskResp();

            // Admin-level header check; the req.cid value is not used for authorization.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                // isSucc is the only outcome signal. There is no exception handling here, so a
                // throw from the manager leaves the method.
                bool isSucc = new operation.AccountManager().AddBaiduSubscribeAccountTask(req.cid, req.accid);
                if (isSucc)
                {
                    lar.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    lar.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.ADD_ACCOUNT_TASK_FAIL;
                    error.errmsg = "ADD_ACCOUNT_TASK_FAIL";
                    lar.errors.Add(error);
                }
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.122 新建百度创意大师M壳账户(M壳调用)
        /// <summary>
        /// 2.1.122 新建百度创意大师M壳账户(M壳调用)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AddCreativeMasterAccountMResp AddCreativeMasterAccountM(AddCreativeMasterAccountMReq request)
        {
            // Has two paths, chosen by whether a customer already exists under request.accName. If
            // one exists, the method adds an attribute row and updates the refresh token. If none
            // exists, it provisions everything: customer, attribute, licence, user, role
            // assignment, account row and refresh token. Each step after customer creation has its
            // own try block, so a failed step is logged and the next one still runs.
            DateTime startTime = DateTime.Now;
            AddCreativeMasterAccountMResp lar = new AddCreativeMasterAccountMResp();

            // Every remote call below reuses the caller's header credentials, so this admin-level
            // check gates the whole provisioning chain.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                CustomerReportWebServiceV4.CustomerMgrService.CustomerMgrWebService customerMgrWS = WebServiceCreater.CreateCustomerMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                // The lookup result decides the path: a non-null Value means the customer exists,
                // a null Value means it must be created.
                CustomerReportWebServiceV4.CustomerMgrService.CustomerAGWebserviceResp customerResp = customerMgrWS.GetCustomerByCustomerNameM(request.accName);

                // Any remote failure code stops the method with GETCUSTOMERBYCUSTOMERNAME_FIAL,
                // and nothing is created.
                if (customerResp.OperateCode == CustomerReportWebServiceV4.CustomerMgrService.OperateCode.SUCCESS)
                {
                    // Status is set to SUCCESS before the sub-steps run, and later steps only
                    // overwrite it on their own outcomes. In the creation path it therefore stays
                    // SUCCESS unless a later step sets FAIL or FailExceptionDBError.
                    lar.status = Constants.ResponseStatus.SUCCESS;
                    if (customerResp.Value != null)
                    {
                        // For an existing customer, cid is returned at once, before the attribute
                        // and token steps.
                        lar.cid = customerResp.Value.cid;
                        //量刃--客户属性表
                        CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrMgrWebservice customerAttrMgr = WebServiceCreater.CreateCustomerAttrMgrWebservice(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                        // The attribute row marks the customer with group "CreativeMaster",
                        // product 8, key equal to the account name and value "1". Name and Comment
                        // are empty strings and both timestamps are set to now.
                        CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrib customerAttrib = new CustomerAttrib();
                        customerAttrib.Cid = customerResp.Value.cid;
                        customerAttrib.ProductId = 8;
                        customerAttrib.Group = "CreativeMaster";
                        customerAttrib.Key = request.accName;
                        customerAttrib.Name = "";
                        customerAttrib.Value = "1";
                        customerAttrib.Comment = "";
                        customerAttrib.CreateTime = DateTime.Now;
                        customerAttrib.UpdateTime = DateTime.Now;
                        // In the existing-customer path this call has no try block. An exception
                        // from it propagates out of the method, while a failure code is only
                        // logged.
                        CustomerAttribAGWebserviceResp attrResp = customerAttrMgr.AddCustomerAttribM(customerAttrib);
                        if (attrResp.OperateCode == CustomerReportWebServiceV4.CustomerAttrMgrService.OperateCode.SUCCESS)
                        {
                            Global.log.Info("attrMgr.AddCustomerAttribM Success!cid=" + customerResp.Value.cid);
                        }
                        else
                        {
                            Global.log.Info("attrMgr.AddCustomerAttribM Fail!cid=" + customerResp.Value.cid);
                        }
                        //量刃--客户授权记录表
                        SetRefreshTokenRequest reqSetRefreshToken = new SetRefreshTokenRequest();
                        // The refresh token is updated through AccountManager.UpdateRefreshToken
                        // with the existing cid, and its status decides the final response status.
                        UpdateRefreshTokenResponse refreshTokenResp = new operation.AccountManager().UpdateRefreshToken(customerResp.Value.cid, request.accName, request.clientId, request.refreshToken);
                        if (refreshTokenResp.status == Constants.ResponseStatus.SUCCESS)
                        {
                            lar.status = Constants.ResponseStatus.SUCCESS;
                            lar.cid = customerResp.Value.cid;
                            Global.log.Info("UpdateRefreshToken Success!");
                        }
                        else
                        {
                            // A failed token update is reported with FailExceptionDBError instead
                            // of FAIL, so callers can distinguish it from lookup or header
                            // failures.
                            lar.status = Constants.ResponseStatus.FailExceptionDBError;
                            List<WebServiceError> errors = new List<WebServiceError>();
                            WebServiceError error = new WebServiceError();
                            error.errorCode = Constants.WebServiceErrorCode.SETREFRESHTOKEN_FAIL;
                            error.errmsg = "SETREFRESHTOKEN_FAIL";
                            errors.Add(error);
                            Global.log.Info("UpdateRefreshToken Fail");
                        }
                    }
                    else
                    {
                        // A null Value with a SUCCESS code is taken to mean the name is unknown,
                        // which starts the full creation path below.
                        Global.log.Info("GetCustomerByCustomerNameM Vaule is NULL");

                        //Custoemr表创建
                        try
                        {
                            // The log line records the name and client id before any creation, so
                            // failed attempts can still be traced by name.
                            Global.log.Info("AddCreativeMasterAccountM accName=" + request.accName + ",client_id=" + request.clientId);

                            // The new customer carries the account name as cname, with deleteflag
                            // 0 and status 0.
                            CreateCustomerMV1Request cusV1Req = new CreateCustomerMV1Request();
                            CustomerInfoV1 cus = new CustomerInfoV1();
                            cus.cname = request.accName;
                            cus.deleteflag = 0;
                            cus.status = 0;
                            cusV1Req.customerInfoV1 = cus;

                            // This path calls CreateCustomerMV2 with the V1 request type.
                            // AddBaiduSubscribeAccountM calls CreateCustomerMV1 with the same
                            // request.
                            CreateCustomerMV1Response cusV1Resp = customerMgrWS.CreateCustomerMV2(cusV1Req);
                            // The remote status is compared with this service's own
                            // Constants.ResponseStatus values, unlike the OperateCode checks used
                            // for the other manager services.
                            if (cusV1Resp.status == Constants.ResponseStatus.SUCCESS)
                            {
                                if (cusV1Resp.value != null)
                                {
                                    // pid is shared by the attribute row and the licence below, so
                                    // both refer to the same product.
                                    int pid = 8;  //量刃
                                    // Every later step is keyed on this new cid, so the steps can
                                    // only run after the customer exists.
                                    int cid = cusV1Resp.value.cid;
                                    //量刃--客户属性表
                                    try
                                    {
                                        // The attribute key is the cname echoed back by the
                                        // customer service, not request.accName. The two differ if
                                        // the service changes the name.
                                        CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrMgrWebservice customerAttrMgr = WebServiceCreater.CreateCustomerAttrMgrWebservice(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                                        CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrib customerAttrib = new CustomerAttrib();
                                        customerAttrib.Cid = cid;
                                        customerAttrib.ProductId = pid;
                                        customerAttrib.Group = "CreativeMaster";
                                        customerAttrib.Key = cusV1Resp.value.cname;
                                        customerAttrib.Name = "";
                                        customerAttrib.Value = "1";
                                        customerAttrib.Comment = "";
                                        customerAttrib.CreateTime = DateTime.Now;
                                        customerAttrib.UpdateTime = DateTime.Now;
                                        // A failure code is logged with the cid, and the
                                        // provisioning continues either way.
                                        CustomerAttribAGWebserviceResp attrResp = customerAttrMgr.AddCustomerAttribM(customerAttrib);
                                        if (attrResp.OperateCode == CustomerReportWebServiceV4.CustomerAttrMgrService.OperateCode.SUCCESS)
                                        {
                                            Global.log.Info("attrMgr.AddCustomerAttribM Success!cid=" + cid);
                                        }
                                        else
                                        {
                                            Global.log.Info("attrMgr.AddCustomerAttribM Fail!cid=" + cid);
                                        }
                                    }
                                    catch (Exception exAttrMgr)
                                    {
                                        // Exceptions from the attribute step are logged and
                                        // swallowed, so the licence step still runs.
                                        Global.log.Error("AddCustomerAttribM", exAttrMgr);
                                    }

                                    //添加客户权限
                                    try
                                    {
                                        // The licence starts now and ends at a fixed literal date.
                                        // DateTime.Parse builds that end date on each call, so
                                        // every licence created here shares the same end.
                                        LicenseInfo licenseInfo = new LicenseInfo();
                                        licenseInfo.startDatetime = DateTime.Now;
                                        licenseInfo.endDatetime = DateTime.Parse("2020-01-01");
                                        licenseInfo.cid = cid;
                                        licenseInfo.pid = pid;

                                        // The product manager proxy uses the caller's header
                                        // credentials, unlike AddAccountV2, which uses admin
                                        // credentials from configuration.
                                        CustomerReportWebServiceV4.ProductMgrService.ProductMgrWebService productMgr = WebServiceCreater.CreateProductMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                                        // cusV1Resp.value.cid is the same value as the local cid,
                                        // so the licence, attribute and user steps all target one
                                        // customer.
                                        CustomerReportWebServiceV4.ProductMgrService.ProductAGWebserviceResp productResp = productMgr.AddProductForCustomerM(pid, cusV1Resp.value.cid, licenseInfo);
                                        if (productResp.OperateCode == CustomerReportWebServiceV4.ProductMgrService.OperateCode.SUCCESS)
                                        {
                                            Global.log.Info("productMgr.AddProductForCustomerM SUCCESS!");
                                        }
                                        else
                                        {
                                            Global.log.Info("productMgr.AddProductForCustomerM FAIL!");
                                        }
                                    }
                                    catch (Exception exProductMgr)
                                    {
                                        // A licence failure does not stop user creation. It is
                                        // logged and the flow moves on.
                                        Global.log.Error("AddProductForCustomerM", exProductMgr);
                                    }

                                    // -1 marks that no user id has been obtained yet. uid keeps
                                    // this value unless AddUserM returns success.
                                    int uid = -1;
                                    // userMgr is created outside the step try blocks because both
                                    // user creation and role assignment use it. An exception while
                                    // creating it reaches the outer catch and is reported as
                                    // DB_INSERT_EXCEPTION.
                                    UserMgrService.UserMgrWebService userMgr = WebServiceCreater.CreateUserMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                                    //通过用户管理新建用户
                                    try
                                    {
                                        CustomerReportWebServiceV4.UserMgrService.UserInfo userInfo = new CustomerReportWebServiceV4.UserMgrService.UserInfo();
                                        // Both the username and the initial password are set to
                                        // the account name. Example: accName "shopA" creates user
                                        // "shopA" with password "shopA".
                                        userInfo.username = request.accName;
                                        userInfo.password = request.accName;
                                        userInfo.deleteflag = 0;
                                        UserMgrService.UserAGWebserviceResp userResp = userMgr.AddUserM(userInfo);
                                        if (userResp.OperateCode == CustomerReportWebServiceV4.UserMgrService.OperateCode.SUCCESS)
                                        {
                                            // userResp.Value is dereferenced only on success. If
                                            // it is null, the exception is caught below and uid
                                            // stays -1.
                                            uid = userResp.Value.userid;
                                            Global.log.Info("userMgr.AddUserM Success!");
                                        }
                                        else
                                        {
                                            Global.log.Info("userMgr.AddUserM Fail!");
                                        }
                                    }
                                    catch (Exception exUserMgr)
                                    {
                                        Global.log.Error("AddUserM", exUserMgr);
                                    }

                                    #region 把用户权限指派到角色
                                    try
                                    {
                                        int roleid = 1;  //超管的id就是1
                                        // AssignUserM is called whatever uid holds, including -1
                                        // when user creation failed, and links the user, the new
                                        // cid and role 1.
                                        UserMgrService.CusUserRoleRelAGWebserviceResp assignResp = userMgr.AssignUserM(uid, cid, roleid);
                                        if (assignResp.OperateCode == CustomerReportWebServiceV4.UserMgrService.OperateCode.SUCCESS)
                                        {
                                            Global.log.Info("userMgr.AssignUserM uid=" + uid + ",cid=" + cid + ",roleid=" + roleid + ",Success!");
                                        }
                                        else
                                        {
                                            Global.log.Info("userMgr.AssignUserM uid=" + uid + ",cid=" + cid + ",roleid=" + roleid + ",Fail!");
                                        }
                                    }
                                    catch (Exception exUserMgr)
                                    {
                                        Global.log.Error("AssignUserM", exUserMgr);
                                    }
                                    #endregion

                                    #region 把账户添加到account表中（真正的账户）
                                    try
                                    {
                                        // The account row uses the new cid, the plain account
                                        // name, the access token from the request, Pause 0 and
                                        // DeleteFlag 0. The media and channel ids are set on the
                                        // next lines.
                                        Account acc = new Account();
                                        acc.Cid = cid;
                                        acc.AccName = request.accName;
                                        acc.Token = request.accToken;
                                        acc.Pause = 0;
                                        acc.DeleteFlag = 0;
                                        acc.MediaId = 1;//百度
                                        acc.ChannelId = 1;//搜索
                                        // AddBaiduSearchAndNetWorkAccount returns an
                                        // AccountListResponse. Its status gates whether the
                                        // refresh token is stored.
                                        AccountListResponse addResp = new operation.AccountManager().AddBaiduSearchAndNetWorkAccount(acc);
                                        if (addResp.status == Constants.ResponseStatus.SUCCESS)
                                        {
                                            //量刃--客户授权记录表
                                            SetRefreshTokenRequest reqSetRefreshToken = new SetRefreshTokenRequest();
                                            // The refresh token request is built for the new cid
                                            // and account name, so it is linked to the row just
                                            // added.
                                            reqSetRefreshToken.cid = cid;
                                            reqSetRefreshToken.accName = request.accName;
                                            reqSetRefreshToken.clientId = request.clientId;
                                            reqSetRefreshToken.refreshToken = request.refreshToken;
                                            // SetRefreshToken is used here because the customer is
                                            // new. The existing-customer path calls
                                            // UpdateRefreshToken instead.
                                            SetRefreshTokenResponse refreshTokenResp = new operation.AccountManager().SetRefreshToken(reqSetRefreshToken);
                                            if (refreshTokenResp.status == Constants.ResponseStatus.SUCCESS)
                                            {
                                                // In the creation path, the cid is set on the
                                                // response only after the refresh token has been
                                                // stored.
                                                lar.status = Constants.ResponseStatus.SUCCESS;
                                                lar.cid = cid;
                                                Global.log.Info("SetRefreshToken Success!");
                                            }
                                            else
                                            {
                                                // As in the existing-customer path, a failed token
                                                // write is reported as FailExceptionDBError.
                                                lar.status = Constants.ResponseStatus.FailExceptionDBError;
                                                List<WebServiceError> errors = new List<WebServiceError>();
                                                WebServiceError error = new WebServiceError();
                                                error.errorCode = Constants.WebServiceErrorCode.SETREFRESHTOKEN_FAIL;
                                                error.errmsg = "SETREFRESHTOKEN_FAIL";
                                                errors.Add(error);
                                                Global.log.Info("SetRefreshToken Fail");
                                            }
                                        }
                                        else
                                        {
                                            // If the account row was not added, the token is not
                                            // stored and the status becomes FAIL. No error entry
                                            // is appended to lar.errors.
                                            lar.status = Constants.ResponseStatus.FAIL;
                                            List<WebServiceError> errors = new List<WebServiceError>();
                                            WebServiceError error = new WebServiceError();
                                            Global.log.Info("SetRefreshToken Fail");
                                        }

                                        //Account表创建(真正的账户)
                                        if (addResp.status == Constants.ResponseStatus.SUCCESS)
                                        {
                                            Global.log.Info("AddBaiduSearchAndNetWorkAccount Success");
                                        }
                                        else
                                        {
                                            lar.status = Constants.ResponseStatus.FAIL;
                                            List<WebServiceError> errors = new List<WebServiceError>();
                                            WebServiceError error = new WebServiceError();
                                            Global.log.Info("AddBaiduSearchAndNetWorkAccount Fail");
                                        }
                                    }
                                    catch (Exception exAccNP)
                                    {
                                        // An exception in the account or token step sets FAIL but
                                        // adds no error entry. The exception itself is only
                                        // logged.
                                        lar.status = Constants.ResponseStatus.FAIL;
                                        Global.log.Error("AddSearchAndNetWorkAccount", exAccNP);
                                    }
                                    #endregion
                                }
                                else
                                {
                                    Global.log.Info("cusV1Resp.value is NULL!");
                                }

                                Global.log.Info("CreateCustomerMV1 Success!");
                            }
                            else
                            {
                                // Customer creation returning a non-success status sets FAIL
                                // without an error entry, and none of the later steps run.
                                lar.status = Constants.ResponseStatus.FAIL;
                                Global.log.Info("CreateCustomerMV1 FAIL!");
                            }
                        }
                        catch (Exception exCustomer)
                        {
                            // Exceptions that escape the step blocks, such as from the customer
                            // creation call or proxy construction, are reported as
                            // DB_INSERT_EXCEPTION.
                            lar.status = Constants.ResponseStatus.FAIL;
                            WebServiceError error = new WebServiceError();
                            error.errorCode = Constants.WebServiceErrorCode.DB_INSERT_EXCEPTION;
                            error.errmsg = "DB_INSERT_EXCEPTION";
                            lar.errors.Add(error);
                            Global.log.Error("AddCreativeMasterAccountM", exCustomer);
                        }
                    }
                }
                else
                {
                    // The lookup failure branch: no creation is attempted and
                    // GETCUSTOMERBYCUSTOMERNAME_FIAL is returned.
                    lar.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.GETCUSTOMERBYCUSTOMERNAME_FIAL;
                    error.errmsg = "GETCUSTOMERBYCUSTOMERNAME_FIAL";
                    lar.errors.Add(error);
                    Global.log.Info("GetCustomerByCustomerNameM Fail");
                }
            }
            else
            {
                // Header failure: nothing remote is called and only INVALID_TOKEN_ERROR is
                // returned.
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.124 新建360账户(M壳调用)
        /// <summary>
        /// 2.1.124 新建360账户(M壳调用)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public Add360DailySecretaryAccountMResp Add360DailySecretaryAccountM(Add360DailySecretaryAccountMReq request)
        {
            // Always creates a new customer, with no lookup by name first, and uses a "360_"
            // prefix on the customer and user names. It skips the licence step, uses product 11
            // and media/channel 10/51, and after the account row is added it starts a background
            // thread to record a backup task.
            DateTime startTime = DateTime.Now;
            Add360DailySecretaryAccountMResp lar = new Add360DailySecretaryAccountMResp();

            // Admin-level header check. All remote steps below reuse the caller's header
            // credentials.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                try
                {
                    // The request name is logged before creation, so even failed attempts appear
                    // in the log.
                    Global.log.Info("Add360DailySecretaryAccountM accName=" + request.accName);

                    CustomerReportWebServiceV4.CustomerMgrService.CustomerMgrWebService customerMgrWS = WebServiceCreater.CreateCustomerMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                    //Custoemr表创建
                    CreateCustomerMV1Request cusV1Req = new CreateCustomerMV1Request();
                    CustomerInfoV1 cus = new CustomerInfoV1();
                    // The prefix separates these customers from same-named ones. Example: accName
                    // "shop" creates customer "360_shop", while the account row keeps AccName
                    // "shop".
                    cus.cname = "360_" + request.accName;
                    cus.deleteflag = 0;
                    cus.status = 0;
                    cusV1Req.customerInfoV1 = cus;

                    // The same CreateCustomerMV2 call as the other creation flows. Only the name
                    // prefix differs.
                    CreateCustomerMV1Response cusV1Resp = customerMgrWS.CreateCustomerMV2(cusV1Req);
                    // A non-success creation result is only logged; this branch sets no status and
                    // no error entry.
                    if (cusV1Resp.status == Constants.ResponseStatus.SUCCESS)
                    {
                        if (cusV1Resp.value != null)
                        {
                            // pid 11 applies only to the attribute row here, because this flow
                            // grants no product licence.
                            int pid = 11;  //360
                            int cid = cusV1Resp.value.cid;
                            //量刃--客户属性表
                            try
                            {
                                CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrMgrWebservice customerAttrMgr = WebServiceCreater.CreateCustomerAttrMgrWebservice(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                                CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrib customerAttrib = new CustomerAttrib();
                                customerAttrib.Cid = cid;
                                customerAttrib.ProductId = pid;
                                // The attribute group "360DailySecretary" distinguishes these
                                // customers from the "CreativeMaster" and "BaiduSubscribe" groups
                                // used elsewhere.
                                customerAttrib.Group = "360DailySecretary";
                                customerAttrib.Key = cusV1Resp.value.cname;
                                customerAttrib.Name = "";
                                customerAttrib.Value = "1";
                                customerAttrib.Comment = "";
                                customerAttrib.CreateTime = DateTime.Now;
                                customerAttrib.UpdateTime = DateTime.Now;
                                CustomerAttribAGWebserviceResp attrResp = customerAttrMgr.AddCustomerAttribM(customerAttrib);
                                if (attrResp.OperateCode == CustomerReportWebServiceV4.CustomerAttrMgrService.OperateCode.SUCCESS)
                                {
                                    Global.log.Info("attrMgr.AddCustomerAttribM Success!cid=" + cid);
                                }
                                else
                                {
                                    Global.log.Info("attrMgr.AddCustomerAttribM Fail!cid=" + cid);
                                }
                            }
                            catch (Exception exAttrMgr)
                            {
                                // Attribute errors are logged and swallowed, so user creation
                                // still runs.
                                Global.log.Error("AddCustomerAttribM", exAttrMgr);
                            }

                            // uid stays -1 unless AddUserM succeeds, and role assignment below
                            // runs either way.
                            int uid = -1;
                            UserMgrService.UserMgrWebService userMgr = WebServiceCreater.CreateUserMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                            //通过用户管理新建用户
                            try
                            {
                                CustomerReportWebServiceV4.UserMgrService.UserInfo userInfo = new CustomerReportWebServiceV4.UserMgrService.UserInfo();
                                // The username and password get the same "360_" prefix as the
                                // customer name. Example: "shop" becomes user "360_shop" with
                                // password "360_shop".
                                userInfo.username = "360_" + request.accName;
                                userInfo.password = "360_" + request.accName;
                                userInfo.deleteflag = 0;
                                UserMgrService.UserAGWebserviceResp userResp = userMgr.AddUserM(userInfo);
                                if (userResp.OperateCode == CustomerReportWebServiceV4.UserMgrService.OperateCode.SUCCESS)
                                {
                                    uid = userResp.Value.userid;
                                    Global.log.Info("userMgr.AddUserM Success!");
                                }
                                else
                                {
                                    Global.log.Info("userMgr.AddUserM Fail!");
                                }
                            }
                            catch (Exception exUserMgr)
                            {
                                Global.log.Error("AddUserM", exUserMgr);
                            }

                            #region 把用户权限指派到角色
                            try
                            {
                                int roleid = 1;  //超管的id就是1
                                // The user is assigned role 1 on the new cid even if the user step
                                // failed and uid is still -1.
                                UserMgrService.CusUserRoleRelAGWebserviceResp assignResp = userMgr.AssignUserM(uid, cid, roleid);
                                if (assignResp.OperateCode == CustomerReportWebServiceV4.UserMgrService.OperateCode.SUCCESS)
                                {
                                    Global.log.Info("userMgr.AssignUserM uid=" + uid + ",cid=" + cid + ",roleid=" + roleid + ",Success!");
                                }
                                else
                                {
                                    Global.log.Info("userMgr.AssignUserM uid=" + uid + ",cid=" + cid + ",roleid=" + roleid + ",Fail!");
                                }
                            }
                            catch (Exception exUserMgr)
                            {
                                Global.log.Error("AssignUserM", exUserMgr);
                            }
                            #endregion

                            #region 把账户添加到account表中（真正的账户）
                            try
                            {
                                // AccName is the plain request name without the prefix, so the
                                // account row and the customer name differ.
                                Account acc = new Account();
                                acc.Cid = cid;
                                acc.AccName = request.accName;
                                acc.Token = request.accToken;
                                acc.Pause = 0;
                                acc.DeleteFlag = 0;
                                // Media 10 and channel 51 identify this account type. The manager
                                // call below takes both from acc.
                                acc.MediaId = 10;//360
                                acc.ChannelId = 51;
                                // The same manager method as the other flows; the row's type comes
                                // only from MediaId and ChannelId.
                                AccountListResponse addResp = new operation.AccountManager().AddBaiduSearchAndNetWorkAccount(acc);
                                if (addResp.status == Constants.ResponseStatus.SUCCESS)
                                {
                                    //量刃--客户授权记录表
                                    SetRefreshTokenRequest reqSetRefreshToken = new SetRefreshTokenRequest();
                                    reqSetRefreshToken.cid = cid;
                                    reqSetRefreshToken.accName = request.accName;
                                    reqSetRefreshToken.clientId = request.clientId;
                                    reqSetRefreshToken.refreshToken = request.refreshToken;
                                    // The refresh token is stored only after the account row was
                                    // added successfully.
                                    SetRefreshTokenResponse refreshTokenResp = new operation.AccountManager().SetRefreshToken(reqSetRefreshToken);
                                    if (refreshTokenResp.status == Constants.ResponseStatus.SUCCESS)
                                    {
                                        // cid is set on the response only on this success path.
                                        lar.status = Constants.ResponseStatus.SUCCESS;
                                        lar.cid = cid;
                                        Global.log.Info("SetRefreshToken Success!");
                                    }
                                    else
                                    {
                                        // A token write failure is reported as
                                        // FailExceptionDBError. The account row stays in place.
                                        lar.status = Constants.ResponseStatus.FailExceptionDBError;
                                        List<WebServiceError> errors = new List<WebServiceError>();
                                        WebServiceError error = new WebServiceError();
                                        error.errorCode = Constants.WebServiceErrorCode.SETREFRESHTOKEN_FAIL;
                                        error.errmsg = "SETREFRESHTOKEN_FAIL";
                                        errors.Add(error);
                                        Global.log.Info("SetRefreshToken Fail");
                                    }
                                    //添加备份cid和acc关系的task到kudu(backup_cid_accid_task表)(开启多线程)
                                    try
                                    {
                                        // This log and the one at 869 bracket only the thread
                                        // launch, because Start returns without waiting.
                                        Global.log.Info("CID:"+cid + ",Thread StartTime:" + DateTime.Now);
                                        // A separate AccountManager instance is bound to the
                                        // thread. AddBackCidAndAccidTask must match the
                                        // ParameterizedThreadStart signature and receives the
                                        // TaskJobInfo as an object.
                                        System.Threading.Thread threadAddbackCidAndAccidTask = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(new operation.AccountManager().AddBackCidAndAccidTask));
                                        // A background thread does not keep the process alive, so
                                        // unfinished work can be cut off if the application shuts
                                        // down.
                                        threadAddbackCidAndAccidTask.IsBackground = true;
                                        TaskJobInfo taskInfo = new TaskJobInfo();
                                        taskInfo.cid = cid;
                                        // Uses the first account returned by the add call. A null
                                        // or empty value throws here, the catch at 871 logs it,
                                        // and the response status is left unchanged.
                                        taskInfo.accid = addResp.value[0].Accid;
                                        taskInfo.mediaId = addResp.value[0].MediaId;
                                        taskInfo.channelId = addResp.value[0].ChannelId;
                                        // The thread runs independently of this request.
                                        // Exceptions raised inside it are not caught by this try
                                        // block and do not affect the response.
                                        threadAddbackCidAndAccidTask.Start(taskInfo);
                                        // Logged right after Start, so "EndTime" marks when the
                                        // thread was launched, not when the task finished.
                                        Global.log.Info("CID:" + cid + ",Thread EndTime:" + DateTime.Now);
                                    }
                                    catch (Exception ex)
                                    {
                                        Global.log.Error("new ParameterizedThreadStart(AddTask)", ex);
                                    }

                                    Global.log.Info("Add360Account Success!");
                                }
                                else
                                {
                                    // An account add failure sets FAIL without an error entry, and
                                    // neither the token write nor the backup thread runs.
                                    lar.status = Constants.ResponseStatus.FAIL;
                                    List<WebServiceError> errors = new List<WebServiceError>();
                                    WebServiceError error = new WebServiceError();

                                    Global.log.Info("Add360Account Fail");
                                }
                            }
                            catch (Exception exAccNP)
                            {
                                // Unlike the other creation flows, an exception here is only
                                // logged and does not set FAIL.
                                Global.log.Error("Add360Account", exAccNP);
                            }
                            #endregion
                        }
                        else
                        {
                            Global.log.Info("cusV1Resp.value is NULL!");
                        }

                        Global.log.Info("CreateCustomerMV2 Success!");
                    }
                    else
                    {
                        Global.log.Info("CreateCustomerMV2 FAIL!");
                    }
                }
                catch (Exception exCustomer)
                {
                    // Any escaping exception, including one from customer creation, becomes
                    // DB_INSERT_EXCEPTION.
                    lar.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.DB_INSERT_EXCEPTION;
                    error.errmsg = "DB_INSERT_EXCEPTION";
                    lar.errors.Add(error);
                    Global.log.Error("Add360DailySecretaryAccountM", exCustomer);
                }
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.125 新建百度订阅账户V1(M壳调用)
        /// <summary>
        /// 2.1.125 新建百度订阅账户V1(M壳调用)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AddBaiduSubscribeAccountResponse AddBaiduSubscribeAccountMV1(AddBaiduSubscribeAccountRequest request)
        {
            // Always creates a new customer named exactly request.accName, with no existence
            // lookup, then adds attribute, licence, user, role, account row and refresh token in
            // that order. Status becomes SUCCESS only after the refresh token is stored.
            DateTime startTime = DateTime.Now;
            AddBaiduSubscribeAccountResponse lar = new AddBaiduSubscribeAccountResponse();

            // The caller's header must pass checkM for the admin cid before any remote call.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                try
                {
                    // The name and client id are logged up front so the rest of the chain can be
                    // matched to the request.
                    Global.log.Info("AddBaiduSubscribeAccountM accName=" + request.accName + ",clientId=" + request.clientId);

                    CustomerReportWebServiceV4.CustomerMgrService.CustomerMgrWebService customerMgrWS = WebServiceCreater.CreateCustomerMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                    //Custoemr表创建
                    CreateCustomerMV1Request cusV1Req = new CreateCustomerMV1Request();
                    CustomerInfoV1 cus = new CustomerInfoV1();
                    cus.cname = request.accName;
                    cus.deleteflag = 0;
                    cus.status = 0;
                    cusV1Req.customerInfoV1 = cus;

                    // Uses CreateCustomerMV2 like the other creation flows in this class, apart
                    // from AddBaiduSubscribeAccountM.
                    CreateCustomerMV1Response cusV1Resp = customerMgrWS.CreateCustomerMV2(cusV1Req);
                    if (cusV1Resp.status == Constants.ResponseStatus.SUCCESS)
                    {
                        // A null value after a successful creation skips all later steps; the only
                        // trace is a log line.
                        if (cusV1Resp.value != null)
                        {
                            // pid 8 is shared by the attribute row and the licence, matching
                            // AddBaiduSubscribeAccountM.
                            int pid = 8;  //量刃
                            int cid = cusV1Resp.value.cid;
                            //量刃--客户属性表
                            try
                            {
                                CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrMgrWebservice customerAttrMgr = WebServiceCreater.CreateCustomerAttrMgrWebservice(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                                CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrib customerAttrib = new CustomerAttrib();
                                customerAttrib.Cid = cid;
                                customerAttrib.ProductId = pid;
                                // The group "BaiduSubscribe" is the same one
                                // AddBaiduSubscribeAccountM writes, so both methods mark customers
                                // identically.
                                customerAttrib.Group = "BaiduSubscribe";
                                customerAttrib.Key = cusV1Resp.value.cname;
                                customerAttrib.Name = "";
                                customerAttrib.Value = "1";
                                customerAttrib.Comment = "";
                                customerAttrib.CreateTime = DateTime.Now;
                                customerAttrib.UpdateTime = DateTime.Now;
                                CustomerAttribAGWebserviceResp attrResp = customerAttrMgr.AddCustomerAttribM(customerAttrib);
                                if (attrResp.OperateCode == CustomerReportWebServiceV4.CustomerAttrMgrService.OperateCode.SUCCESS)
                                {
                                    Global.log.Info("attrMgr.AddCustomerAttribM Success!cid=" + cid);
                                }
                                else
                                {
                                    Global.log.Info("attrMgr.AddCustomerAttribM Fail!cid=" + cid);
                                }
                            }
                            catch (Exception exAttrMgr)
                            {
                                Global.log.Error("AddCustomerAttribM", exAttrMgr);
                            }

                            //添加客户权限
                            try
                            {
                                LicenseInfo licenseInfo = new LicenseInfo();
                                licenseInfo.startDatetime = DateTime.Now;
                                // The licence end is the same fixed literal used by the other
                                // licence-granting flows that share this pid.
                                licenseInfo.endDatetime = DateTime.Parse("2020-01-01");
                                licenseInfo.cid = cid;
                                licenseInfo.pid = pid;

                                CustomerReportWebServiceV4.ProductMgrService.ProductMgrWebService productMgr = WebServiceCreater.CreateProductMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                                // A licence failure or exception is only logged, so the account
                                // can be created without a product licence.
                                CustomerReportWebServiceV4.ProductMgrService.ProductAGWebserviceResp productResp = productMgr.AddProductForCustomerM(pid, cusV1Resp.value.cid, licenseInfo);
                                if (productResp.OperateCode == CustomerReportWebServiceV4.ProductMgrService.OperateCode.SUCCESS)
                                {
                                    Global.log.Info("productMgr.AddProductForCustomerM SUCCESS!");
                                }
                                else
                                {
                                    Global.log.Info("productMgr.AddProductForCustomerM FAIL!");
                                }
                            }
                            catch (Exception exProductMgr)
                            {
                                Global.log.Error("AddProductForCustomerM", exProductMgr);
                            }

                            // -1 marks that no user id has been obtained, and it is passed to
                            // AssignUserM if AddUserM did not succeed.
                            int uid = -1;
                            UserMgrService.UserMgrWebService userMgr = WebServiceCreater.CreateUserMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                            //通过用户管理新建用户
                            try
                            {
                                CustomerReportWebServiceV4.UserMgrService.UserInfo userInfo = new CustomerReportWebServiceV4.UserMgrService.UserInfo();
                                // Username and password both equal the account name, the same as
                                // in the creation path of AddCreativeMasterAccountM.
                                userInfo.username = request.accName;
                                userInfo.password = request.accName;
                                userInfo.deleteflag = 0;
                                UserMgrService.UserAGWebserviceResp userResp = userMgr.AddUserM(userInfo);
                                if (userResp.OperateCode == CustomerReportWebServiceV4.UserMgrService.OperateCode.SUCCESS)
                                {
                                    uid = userResp.Value.userid;
                                    Global.log.Info("userMgr.AddUserM Success!");
                                }
                                else
                                {
                                    Global.log.Info("userMgr.AddUserM Fail!");
                                }
                            }
                            catch (Exception exUserMgr)
                            {
                                Global.log.Error("AddUserM", exUserMgr);
                            }

                            #region 把用户权限指派到角色
                            try
                            {
                                int roleid = 1;  //超管的id就是1
                                // The role assignment links uid, cid and role 1. Its failure is
                                // only logged.
                                UserMgrService.CusUserRoleRelAGWebserviceResp assignResp = userMgr.AssignUserM(uid, cid, roleid);
                                if (assignResp.OperateCode == CustomerReportWebServiceV4.UserMgrService.OperateCode.SUCCESS)
                                {
                                    Global.log.Info("userMgr.AssignUserM uid=" + uid + ",cid=" + cid + ",roleid=" + roleid + ",Success!");
                                }
                                else
                                {
                                    Global.log.Info("userMgr.AssignUserM uid=" + uid + ",cid=" + cid + ",roleid=" + roleid + ",Fail!");
                                }
                            }
                            catch (Exception exUserMgr)
                            {
                                Global.log.Error("AssignUserM", exUserMgr);
                            }
                            #endregion

                            #region 把账户添加到account表中（真正的账户）
                            try
                            {
                                Account acc = new Account();
                                acc.Cid = cid;
                                acc.AccName = request.accName;
                                acc.Token = request.accToken;
                                acc.Pause = 0;
                                acc.DeleteFlag = 0;
                                acc.MediaId = 1;//百度
                                acc.ChannelId = 1;//搜索
                                // This uses AccountManager directly, whereas
                                // AddBaiduSubscribeAccountM goes through this class's AddAccountV2
                                // web method.
                                AccountListResponse addResp = new operation.AccountManager().AddBaiduSearchAndNetWorkAccount(acc);
                                if (addResp.status == Constants.ResponseStatus.SUCCESS)
                                {
                                    //量刃--客户授权记录表
                                    SetRefreshTokenRequest reqSetRefreshToken = new SetRefreshTokenRequest();
                                    reqSetRefreshToken.cid = cid;
                                    reqSetRefreshToken.accName = request.accName;
                                    reqSetRefreshToken.clientId = request.clientId;
                                    reqSetRefreshToken.refreshToken = request.refreshToken;
                                    // SetRefreshToken writes the client id and refresh token for
                                    // the new cid and account name.
                                    SetRefreshTokenResponse refreshTokenResp = new operation.AccountManager().SetRefreshToken(reqSetRefreshToken);
                                    if (refreshTokenResp.status == Constants.ResponseStatus.SUCCESS)
                                    {
                                        // This is the only place where this method sets SUCCESS
                                        // and returns the cid.
                                        lar.status = Constants.ResponseStatus.SUCCESS;
                                        lar.cid = cid;
                                        Global.log.Info("SetRefreshToken Success!");
                                    }
                                    else
                                    {
                                        // A failed token write gives FailExceptionDBError.
                                        lar.status = Constants.ResponseStatus.FailExceptionDBError;
                                        List<WebServiceError> errors = new List<WebServiceError>();
                                        WebServiceError error = new WebServiceError();
                                        error.errorCode = Constants.WebServiceErrorCode.SETREFRESHTOKEN_FAIL;
                                        error.errmsg = "SETREFRESHTOKEN_FAIL";
                                        errors.Add(error);
                                        Global.log.Info("SetRefreshToken Fail");
                                    }
                                }
                                else
                                {
                                    // An account add failure sets FAIL without an error entry and
                                    // skips the token write.
                                    lar.status = Constants.ResponseStatus.FAIL;
                                    List<WebServiceError> errors = new List<WebServiceError>();
                                    WebServiceError error = new WebServiceError();
                                    Global.log.Info("SetRefreshToken Fail");
                                }
                            }
                            catch (Exception exAccNP)
                            {
                                // Exceptions in the account step are only logged, so the status
                                // remains whatever was set before the exception.
                                Global.log.Error("AddSearchAndNetWorkAccount", exAccNP);
                            }
                            #endregion
                        }
                        else
                        {
                            Global.log.Info("cusV1Resp.value is NULL!");
                        }

                        Global.log.Info("CreateCustomerMV1 Success!");
                    }
                    else
                    {
                        // A failed customer creation is only logged; nothing in this branch sets
                        // status or errors.
                        Global.log.Info("CreateCustomerMV1 FAIL!");
                    }
                }
                catch (Exception exCustomer)
                {
                    // Exceptions from customer creation or proxy setup are reported as
                    // DB_INSERT_EXCEPTION.
                    lar.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.DB_INSERT_EXCEPTION;
                    error.errmsg = "DB_INSERT_EXCEPTION";
                    lar.errors.Add(error);
                    Global.log.Error("AddBaiduSubscribeAccountM", exCustomer);
                }
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.126 新建百度订阅账户(M壳调用)
        /// <summary>
        /// 2.1.126 新建百度订阅账户(M壳调用)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AddBaiduSubscribeAccountResponse AddBaiduSubscribeAccountM(AddBaiduSubscribeAccountRequest request)
        {
            // Uses the same lookup-then-create pattern as AddCreativeMasterAccountM, with group
            // "BaiduSubscribe". The creation path uses CreateCustomerMV1, adds the account through
            // this class's AddAccountV2 method and then schedules a task with AddBizAppTask.
            DateTime startTime = DateTime.Now;
            AddBaiduSubscribeAccountResponse lar = new AddBaiduSubscribeAccountResponse();

            // The admin-level header gates both the lookup and any creation.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                CustomerReportWebServiceV4.CustomerMgrService.CustomerMgrWebService customerMgrWS = WebServiceCreater.CreateCustomerMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                CustomerReportWebServiceV4.CustomerMgrService.CustomerAGWebserviceResp customerResp = customerMgrWS.GetCustomerByCustomerNameM(request.accName);

                // A remote failure code ends the method with GETCUSTOMERBYCUSTOMERNAME_FIAL.
                if (customerResp.OperateCode == CustomerReportWebServiceV4.CustomerMgrService.OperateCode.SUCCESS)
                {
                    // SUCCESS is set before the sub-steps, and only the token update or later
                    // failures change it.
                    lar.status = Constants.ResponseStatus.SUCCESS;
                    if (customerResp.Value != null)
                    {
                        lar.cid = customerResp.Value.cid;
                        //量刃--客户属性表
                        CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrMgrWebservice customerAttrMgr = WebServiceCreater.CreateCustomerAttrMgrWebservice(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                        CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrib customerAttrib = new CustomerAttrib();
                        customerAttrib.Cid = customerResp.Value.cid;
                        customerAttrib.ProductId = 8;
                        customerAttrib.Group = "BaiduSubscribe";
                        customerAttrib.Key = request.accName;
                        customerAttrib.Name = "";
                        customerAttrib.Value = "1";
                        customerAttrib.Comment = "";
                        customerAttrib.CreateTime = DateTime.Now;
                        customerAttrib.UpdateTime = DateTime.Now;
                        // This existing-customer attribute call has no try block. An exception
                        // propagates out of the method and no response is returned.
                        CustomerAttribAGWebserviceResp attrResp = customerAttrMgr.AddCustomerAttribM(customerAttrib);
                        if (attrResp.OperateCode == CustomerReportWebServiceV4.CustomerAttrMgrService.OperateCode.SUCCESS)
                        {
                            Global.log.Info("attrMgr.AddCustomerAttribM Success!cid=" + customerResp.Value.cid);
                        }
                        else
                        {
                            Global.log.Info("attrMgr.AddCustomerAttribM Fail!cid=" + customerResp.Value.cid);
                        }
                        //量刃--客户授权记录表
                        SetRefreshTokenRequest reqSetRefreshToken = new SetRefreshTokenRequest();
                        // For an existing customer, the refresh token is updated instead of set,
                        // and its status becomes the response status.
                        UpdateRefreshTokenResponse refreshTokenResp = new operation.AccountManager().UpdateRefreshToken(customerResp.Value.cid, request.accName, request.clientId, request.refreshToken);
                        if (refreshTokenResp.status == Constants.ResponseStatus.SUCCESS)
                        {
                            lar.status = Constants.ResponseStatus.SUCCESS;
                            lar.cid = customerResp.Value.cid;
                            Global.log.Info("UpdateRefreshToken Success!");
                        }
                        else
                        {
                            // A failed update gives FailExceptionDBError, the same as the other
                            // token steps.
                            lar.status = Constants.ResponseStatus.FailExceptionDBError;
                            List<WebServiceError> errors = new List<WebServiceError>();
                            WebServiceError error = new WebServiceError();
                            error.errorCode = Constants.WebServiceErrorCode.SETREFRESHTOKEN_FAIL;
                            error.errmsg = "SETREFRESHTOKEN_FAIL";
                            errors.Add(error);
                            Global.log.Info("UpdateRefreshToken Fail");
                        }
                    }
                    else
                    {
                        // A null Value with a SUCCESS code starts the creation path below.
                        Global.log.Info("GetCustomerByCustomerNameM Vaule is NULL");

                        //Custoemr表创建
                        try
                        {
                            Global.log.Info("AddBaiduSubscribeAccountM accName=" + request.accName + ",clientId=" + request.clientId);

                            CreateCustomerMV1Request cusV1Req = new CreateCustomerMV1Request();
                            CustomerInfoV1 cus = new CustomerInfoV1();
                            cus.cname = request.accName;
                            cus.deleteflag = 0;
                            cus.status = 0;
                            cusV1Req.customerInfoV1 = cus;

                            // This is the one creation flow that calls CreateCustomerMV1; the
                            // others call CreateCustomerMV2 with the same request type.
                            CreateCustomerMV1Response cusV1Resp = customerMgrWS.CreateCustomerMV1(cusV1Req);
                            if (cusV1Resp.status == Constants.ResponseStatus.SUCCESS)
                            {
                                if (cusV1Resp.value != null)
                                {
                                    // pid 8 feeds both the attribute and the licence below.
                                    int pid = 8;  //量刃
                                    int cid = cusV1Resp.value.cid;
                                    //量刃--客户属性表
                                    try
                                    {
                                        CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrMgrWebservice customerAttrMgr = WebServiceCreater.CreateCustomerAttrMgrWebservice(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                                        CustomerReportWebServiceV4.CustomerAttrMgrService.CustomerAttrib customerAttrib = new CustomerAttrib();
                                        customerAttrib.Cid = cid;
                                        customerAttrib.ProductId = pid;
                                        customerAttrib.Group = "BaiduSubscribe";
                                        // The key is the cname returned by the service, which may
                                        // differ from request.accName.
                                        customerAttrib.Key = cusV1Resp.value.cname;
                                        customerAttrib.Name = "";
                                        customerAttrib.Value = "1";
                                        customerAttrib.Comment = "";
                                        customerAttrib.CreateTime = DateTime.Now;
                                        customerAttrib.UpdateTime = DateTime.Now;
                                        CustomerAttribAGWebserviceResp attrResp = customerAttrMgr.AddCustomerAttribM(customerAttrib);
                                        if (attrResp.OperateCode == CustomerReportWebServiceV4.CustomerAttrMgrService.OperateCode.SUCCESS)
                                        {
                                            Global.log.Info("attrMgr.AddCustomerAttribM Success!cid=" + cid);
                                        }
                                        else
                                        {
                                            Global.log.Info("attrMgr.AddCustomerAttribM Fail!cid=" + cid);
                                        }
                                    }
                                    catch (Exception exAttrMgr)
                                    {
                                        Global.log.Error("AddCustomerAttribM", exAttrMgr);
                                    }

                                    //添加客户权限
                                    try
                                    {
                                        LicenseInfo licenseInfo = new LicenseInfo();
                                        licenseInfo.startDatetime = DateTime.Now;
                                        // The licence end is the same fixed literal used in the
                                        // other flows.
                                        licenseInfo.endDatetime = DateTime.Parse("2020-01-01");
                                        licenseInfo.cid = cid;
                                        licenseInfo.pid = pid;

                                        CustomerReportWebServiceV4.ProductMgrService.ProductMgrWebService productMgr = WebServiceCreater.CreateProductMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                                        CustomerReportWebServiceV4.ProductMgrService.ProductAGWebserviceResp productResp = productMgr.AddProductForCustomerM(pid, cusV1Resp.value.cid, licenseInfo);
                                        if (productResp.OperateCode == CustomerReportWebServiceV4.ProductMgrService.OperateCode.SUCCESS)
                                        {
                                            Global.log.Info("productMgr.AddProductForCustomerM SUCCESS!");
                                        }
                                        else
                                        {
                                            Global.log.Info("productMgr.AddProductForCustomerM FAIL!");
                                        }
                                    }
                                    catch (Exception exProductMgr)
                                    {
                                        Global.log.Error("AddProductForCustomerM", exProductMgr);
                                    }

                                    // uid starts at -1 and keeps that value if AddUserM does not
                                    // succeed.
                                    int uid = -1;
                                    UserMgrService.UserMgrWebService userMgr = WebServiceCreater.CreateUserMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                                    //通过用户管理新建用户
                                    try
                                    {
                                        CustomerReportWebServiceV4.UserMgrService.UserInfo userInfo = new CustomerReportWebServiceV4.UserMgrService.UserInfo();
                                        // Username and password both equal the account name.
                                        userInfo.username = request.accName;
                                        userInfo.password = request.accName;
                                        userInfo.deleteflag = 0;
                                        UserMgrService.UserAGWebserviceResp userResp = userMgr.AddUserM(userInfo);
                                        if (userResp.OperateCode == CustomerReportWebServiceV4.UserMgrService.OperateCode.SUCCESS)
                                        {
                                            uid = userResp.Value.userid;
                                            Global.log.Info("userMgr.AddUserM Success!");
                                        }
                                        else
                                        {
                                            Global.log.Info("userMgr.AddUserM Fail!");
                                        }
                                    }
                                    catch (Exception exUserMgr)
                                    {
                                        Global.log.Error("AddUserM", exUserMgr);
                                    }

                                    #region 把用户权限指派到角色
                                    try
                                    {
                                        int roleid = 1;  //超管的id就是1
                                        // Role 1 is assigned on the new cid whatever uid holds.
                                        UserMgrService.CusUserRoleRelAGWebserviceResp assignResp = userMgr.AssignUserM(uid, cid, roleid);
                                        if (assignResp.OperateCode == CustomerReportWebServiceV4.UserMgrService.OperateCode.SUCCESS)
                                        {
                                            Global.log.Info("userMgr.AssignUserM uid=" + uid + ",cid=" + cid + ",roleid=" + roleid + ",Success!");
                                        }
                                        else
                                        {
                                            Global.log.Info("userMgr.AssignUserM uid=" + uid + ",cid=" + cid + ",roleid=" + roleid + ",Fail!");
                                        }
                                    }
                                    catch (Exception exUserMgr)
                                    {
                                        Global.log.Error("AssignUserM", exUserMgr);
                                    }
                                    #endregion

                                    #region 把账户添加到account表中（真正的账户）
                                    try
                                    {
                                        Account acc = new Account();
                                        acc.Cid = cid;
                                        acc.AccName = request.accName;
                                        acc.Token = request.accToken;
                                        acc.Pause = 0;
                                        acc.DeleteFlag = 0;
                                        acc.MediaId = 1;//百度
                                        acc.ChannelId = 1;//搜索
                                        // Calls this service's own AddAccountV2 web method
                                        // directly. It runs HeaderCheckV4.check against the
                                        // current MyHeader with the new cid, and because ChannelId
                                        // is 1 it skips the product grant for channel 5. If that
                                        // check fails, addResp is FAIL and the flow goes to the
                                        // else branch.
                                        AccountListResponse addResp = AddAccountV2(acc);
                                        if (addResp.status == Constants.ResponseStatus.SUCCESS)
                                        {
                                            //量刃--客户授权记录表
                                            SetRefreshTokenRequest reqSetRefreshToken = new SetRefreshTokenRequest();
                                            reqSetRefreshToken.cid = cid;
                                            reqSetRefreshToken.accName = request.accName;
                                            reqSetRefreshToken.clientId = request.clientId;
                                            reqSetRefreshToken.refreshToken = request.refreshToken;
                                            // The refresh token is stored only after the account
                                            // row was added.
                                            SetRefreshTokenResponse refreshTokenResp = new operation.AccountManager().SetRefreshToken(reqSetRefreshToken);
                                            if (refreshTokenResp.status == Constants.ResponseStatus.SUCCESS)
                                            {
                                                // SUCCESS and cid are set together only when the
                                                // token write succeeds.
                                                lar.status = Constants.ResponseStatus.SUCCESS;
                                                lar.cid = cid;
                                                Global.log.Info("SetRefreshToken Success!");
                                            }
                                            else
                                            {
                                                // A token write failure gives FailExceptionDBError
                                                // but still falls through to task scheduling below.
                                                lar.status = Constants.ResponseStatus.FailExceptionDBError;
                                                List<WebServiceError> errors = new List<WebServiceError>();
                                                WebServiceError error = new WebServiceError();
                                                error.errorCode = Constants.WebServiceErrorCode.SETREFRESHTOKEN_FAIL;
                                                error.errmsg = "SETREFRESHTOKEN_FAIL";
                                                errors.Add(error);
                                                Global.log.Info("SetRefreshToken Fail");
                                            }

                                            // Reads the first added account's id. A null or empty
                                            // value throws, and the catch at 1401 sets FAIL even
                                            // if the token was already stored.
                                            int accid = addResp.value[0].Accid;

                                            #region 添加辅助关键词抓取调度任务
                                            // The task result is only logged and never changes the
                                            // response status.
                                            if (new operation.AccountManager().AddBizAppTask(cid, accid))
                                            {
                                                Global.log.Info("AddBizAppTask---AddTask Success! cid=" + cid + ",accid=" + accid);
                                            }
                                            else
                                            {
                                                Global.log.Info("AddBizAppTask---AddTask Fail! cid=" + cid + ",accid=" + accid);
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            // An account add failure sets FAIL without an error
                                            // entry, and neither the token write nor task
                                            // scheduling runs.
                                            lar.status = Constants.ResponseStatus.FAIL;
                                            List<WebServiceError> errors = new List<WebServiceError>();
                                            WebServiceError error = new WebServiceError();
                                            Global.log.Info("SetRefreshToken Fail");
                                        }
                                    }
                                    catch (Exception exAccNP)
                                    {
                                        // Any exception in the account, token or task step sets
                                        // FAIL.
                                        lar.status = Constants.ResponseStatus.FAIL;
                                        Global.log.Error("AddSearchAndNetWorkAccount", exAccNP);
                                    }
                                    #endregion
                                    
                                }
                                else
                                {
                                    Global.log.Info("cusV1Resp.value is NULL!");
                                }

                                Global.log.Info("CreateCustomerMV1 Success!");
                            }
                            else
                            {
                                // A failed customer creation sets FAIL without an error entry.
                                lar.status = Constants.ResponseStatus.FAIL;
                                Global.log.Info("CreateCustomerMV1 FAIL!");
                            }
                        }
                        catch (Exception exCustomer)
                        {
                            // Exceptions from customer creation or proxy setup become
                            // DB_INSERT_EXCEPTION.
                            lar.status = Constants.ResponseStatus.FAIL;
                            WebServiceError error = new WebServiceError();
                            error.errorCode = Constants.WebServiceErrorCode.DB_INSERT_EXCEPTION;
                            error.errmsg = "DB_INSERT_EXCEPTION";
                            lar.errors.Add(error);
                            Global.log.Error("AddBaiduSubscribeAccountM", exCustomer);
                        }
                    }
                }
                else
                {
                    // The lookup failure branch: nothing is created.
                    lar.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.GETCUSTOMERBYCUSTOMERNAME_FIAL;
                    error.errmsg = "GETCUSTOMERBYCUSTOMERNAME_FIAL";
                    lar.errors.Add(error);
                    Global.log.Info("GetCustomerByCustomerNameM Fail");
                }
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.2222.	量刃添加辅助关键词抓取调度任务
        /// <summary>
        /// 2.1.2222.	量刃添加辅助关键词抓取调度任务
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse AddBizAppTask(int cid, int accid)
        {
            // Schedules a task for a cid and account id through AccountManager.AddBizAppTask. On
            // success it echoes the account id in value.
            DateTime startTime = DateTime.Now;
            IntResponse lar = new IntResponse();

            // Admin-level header check; the cid argument is not used for authorization.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                // The boolean result is the only outcome signal. There is no exception handling
                // here.
                bool isSucc = new operation.AccountManager().AddBizAppTask(cid, accid);
                if (isSucc)
                {
                    
                    // value carries the account id back so callers can confirm which account was
                    // scheduled.
                    lar.value = accid;
                    lar.status = Constants.ResponseStatus.SUCCESS;
                    Global.log.Info("AddBizAppTask---AddTask Success! cid=" + cid + ",accid=" + accid);
                }
                else
                {
                    // A scheduling failure maps to ADD_ACCOUNT_TASK_FAIL.
                    lar.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.ADD_ACCOUNT_TASK_FAIL;
                    error.errmsg = "ADD_ACCOUNT_TASK_FAIL";
                    lar.errors.Add(error);
                    Global.log.Info("AddBizAppTask---AddTask Fail! cid=" + cid + ",accid=" + accid);
                }
            }
            else
            {
                // On header failure this branch only writes a log line; it sets no status and adds
                // no error entry.
                Global.log.Info("AddBizAppTask---HeaderCheckV4 checkM Fail! cid=" + cid + ",accid=" + accid);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.333 量刃添加辅助关键词抓取调度任务 for 百度订阅账户
        /// <summary>
        /// 2.1.333 量刃添加辅助关键词抓取调度任务 for 百度订阅账户
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse AddBaiduBizAppTask(int cid, int accid)
        {
            // Same shape as AddBizAppTask but calls AccountManager.AddBaiduBizAppTask.
            DateTime startTime = DateTime.Now;
            IntResponse lar = new IntResponse();

            // Admin-level header check, independent of the cid argument.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                // Only the manager method differs from AddBizAppTask; the response handling is
                // identical.
                bool isSucc = new operation.AccountManager().AddBaiduBizAppTask(cid, accid);
                if (isSucc)
                {

                    lar.value = accid;
                    lar.status = Constants.ResponseStatus.SUCCESS;
                    Global.log.Info("AddBaiduBizAppTask---AddTask Success! cid=" + cid + ",accid=" + accid);
                }
                else
                {
                    lar.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.ADD_ACCOUNT_TASK_FAIL;
                    error.errmsg = "ADD_ACCOUNT_TASK_FAIL";
                    lar.errors.Add(error);
                    Global.log.Info("AddBaiduBizAppTask---AddTask Fail! cid=" + cid + ",accid=" + accid);
                }
            }
            else
            {
                // On header failure only a log line is written; status and errors are left
                // untouched.
                Global.log.Info("AddBaiduBizAppTask---HeaderCheckV4 checkM Fail! cid=" + cid + ",accid=" + accid);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.3 设置百度的RefreshToken和ClientId(M壳调用)
        /// <summary>
        /// 2.1.3 设置百度的RefreshToken和ClientId(M壳调用)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public SetRefreshTokenResponse SetRefreshTokenM(SetRefreshTokenRequest request)
        {
            // Stores a refresh token through AccountManager.SetRefreshToken. The header must pass
            // checkM for the admin cid.
            DateTime startTime = DateTime.Now;
            SetRefreshTokenResponse lar = new SetRefreshTokenResponse();

            // Uses the admin cid, so a header valid only for request.cid does not pass.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                // The manager's response replaces lar entirely, and oprtime is then written onto
                // it.
                lar = new operation.AccountManager().SetRefreshToken(request);
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.4	AdX应用输入默认值
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse AddAdxDefaultAccount(Account account)
        {
            // Adds a default account through AccountManager.AddAdxDefaultAccount after checking
            // the header against account.Cid.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            // account.Cid is read before anything else, so a null account throws here.
            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                // The manager's response object becomes the result, including its status and
                // errors.
                lar = new operation.AccountManager().AddAdxDefaultAccount(account);
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }

        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse AddAdxDefaultAccountWithNoTask(Account account)
        {
            // The same flow as AddAdxDefaultAccount, delegating to AddAdxDefaultAccountWithNoTask.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            // The header is validated against the account's own cid.
            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                // Only the manager method differs from AddAdxDefaultAccount.
                lar = new operation.AccountManager().AddAdxDefaultAccountWithNoTask(account);
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }

        #endregion

        #region 2.1.5获取bds_ag中的抓取账户信息(加密 使用中)
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAGDefaultAccountEncrypted(int mediaid, int channelid, int cid)
        {
            // The cid is used only for the header check; the accounts are selected by mediaid and
            // channelid. Non-empty tokens are DES-encoded under the month-derived key, as in
            // GetAllAccountEncrypted.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            // Authorization is tied to cid even though the result set is not filtered by it.
            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // GetAGDefaultAccount receives only the media and channel ids.
                List<Account> accounts = new operation.AccountManager().GetAGDefaultAccount(mediaid, channelid);
                if (accounts != null && accounts.Count > 0)
                {
                    foreach (Account account in accounts)
                    {
                        // Null or empty tokens stay as they are, the same as in the other
                        // encrypted reader.
                        if (string.IsNullOrEmpty(account.Token))
                        {
                        }
                        else
                        {
                            string str = account.Token;
                            // The key changes only when the year or month changes, so callers must
                            // derive it for the month of the call.
                            string date = DesKey(DateTime.Now);
                            string key = date;
                            // The same string is passed as both key arguments to DesEncode, as in
                            // GetAllAccountEncrypted.
                            string encodeStr = CryptoProvider.DesEncode(str, date, key);
                            account.Token = encodeStr;
                        }
                    }
                }
                // SUCCESS is set even when no accounts were found.
                lar.status = Constants.ResponseStatus.SUCCESS;
                lar.value = accounts;
                               
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                lar.errors.Add(new WebServiceError()
                {
                    errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                    errmsg = "INVALID_TOKEN_ERROR"
                });
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }

        /// <summary>
        /// Derives the DES key string shared by both encrypted readers. It depends only on the year
        /// and month of the given date.
        /// </summary>
        private string DesKey(DateTime date)
        {
            // Appends a six-digit year-and-month stamp to a fixed seed, MD5-encodes the result and
            // keeps the first 8 characters. Two calls in the same month therefore return the same
            // key, and a call in the next month returns a different one. Substring(0, 8) needs the
            // encoded string to have at least 8 characters.
            return CryptoProvider.MD5Encode("<DES_KEY_SEED>" + date.ToString("yyyyMM")).Substring(0, 8);
        }
        #endregion

        #region 2.1.5获取bds_ag中的抓取账户信息(使用中)
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAGDefaultAccount2(int mediaid, int channelid, int cid, string password)
        {
            // Uses the same two gates as GetAllAccount2, password then header, and returns the
            // accounts selected by media and channel without encoding their tokens.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            // A wrong or empty password returns INVALID_PASSWORD_ERROR before the header is looked
            // at.
            if (PasswordCheck(password))
            {
                if (new HeaderCheckV4().check(this, cid).ValidateResult)
                {
                    lar.status = Constants.ResponseStatus.SUCCESS;
                    // cid is used only by the header check above; the lookup uses mediaid and
                    // channelid.
                    lar.value = new operation.AccountManager().GetAGDefaultAccount(mediaid, channelid);
                }
                else
                {
                    lar.status = Constants.ResponseStatus.FAIL;
                    lar.errors.Add(new WebServiceError()
                    {
                        errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR,
                        errmsg = "INVALID_TOKEN_ERROR"
                    });
                }
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                lar.errors.Add(new WebServiceError()
                {
                    errorCode = Constants.WebServiceErrorCode.INVALID_PASSWORD_ERROR,
                    errmsg = "INVALID_PASSWORD_ERROR"
                });
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region Password Check
        /// <summary>
        /// Guards the password-gated readers. It returns true only when the SHA1 encoding of the
        /// input equals the stored digest string.
        /// </summary>
        private bool PasswordCheck(string password)
        {
            // Null and empty passwords are rejected before hashing, so SHA1Encode never receives
            // them.
            if (string.IsNullOrEmpty(password))
                return false;
            // string.Equals is ordinal and case-sensitive, so the encoder's output must match the
            // stored digest character for character, including letter case.
            return CryptoProvider.SHA1Encode(password).Equals("<PASSWORD_SHA1_HASH>");
        }
        #endregion

        #region 2.1.6	单个获取 账户信息 （暂时没用，20130214）
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAccount(int accid, int cid)
        {
            // Returns a single account wrapped in a one-element list. Note the argument order:
            // accid first, then cid.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // The list always holds exactly one element, even when the manager returns null,
                // so callers can receive a list containing one null entry.
                lar.value = new List<Account>()
				{
					new operation.AccountManager().GetAccount(accid, cid)
				};
                // SUCCESS is set regardless of whether an account was found.
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.7	根据通道获取账户信息
        [SoapHeader("MyHeader")]
        [WebMethod]
        public GetAccountByChannelTypeV1Response GetAccountByChannelTypeV1(List<int> channeltypeidlist, int cid)
        {
            // Returns accounts for a list of channel type ids in the
            // GetAccountByChannelTypeV1Response shape.
            DateTime startTime = DateTime.Now;
            GetAccountByChannelTypeV1Response lar = new GetAccountByChannelTypeV1Response();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // The list of channel type ids is passed through unchanged. Its null or empty
                // handling is left to the manager.
                lar.value = new operation.AccountManager().GetAccountByChannelTypeV1(channeltypeidlist, cid);
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.8	根据通道获取账户信息
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAccountByChannelType(List<int> channeltypeidlist, int cid)
        {
            // The same query as GetAccountByChannelTypeV1 but returns the plain
            // AccountListResponse through the non-V1 manager method.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // Status is SUCCESS whatever the manager returns.
                lar.value = new operation.AccountManager().GetAccountByChannelType(channeltypeidlist, cid);
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAccountByRealAccName(List<string> realaccnamelist, List<int> channeltypeId, int cid)
        {
            // Filters accounts by a list of names and a list of channel type ids for one customer.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // Both lists are passed through unchanged to
                // AccountManager.GetAccountByRealAccName.
                lar.value = new operation.AccountManager().GetAccountByRealAccName(realaccnamelist, channeltypeId, cid);
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }

        #region 2.1.9	单个获取 账户信息(给M壳用)
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAccountM(int cid, int accid)
        {
            // Validates with checkM against the caller's cid, unlike the admin-cid methods. The
            // argument order here is cid then accid, the reverse of GetAccount.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            if (new HeaderCheckV4().checkM(this, cid).ValidateResult)
            {
                // Always a one-element list, which can contain null if no account matched.
                lar.value = new List<Account>()
				{
					new operation.AccountManager().GetAccountM(cid, accid)
				};
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.10 获取账户信息(给M壳用)
        /// <summary>
        /// 2.1.10 获取账户信息(给M壳用)
        /// cid: 客户ID（并所有账户权限验证）
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAllAccountM(int cid)
        {
            // Returns all accounts through AccountManager.GetAllAccountM after checkM validates
            // the header against the given cid.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            if (new HeaderCheckV4().checkM(this, cid).ValidateResult)
            {
                // Tokens are returned as the manager provides them, without the masking done in
                // GetAllAccount.
                lar.value = new operation.AccountManager().GetAllAccountM(cid);
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.11 获取账户信息(不做鉴权后台程序使用)
        /// <summary>
        /// 2.1.11 获取账户信息(不做鉴权后台程序使用)
        /// cid: 客户ID
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAllAccountN(int cid)
        {
            // checkN takes no cid, so the requested cid plays no part in the header check.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            // checkN receives only the service instance, so the check depends on the header alone.
            if (new HeaderCheckV4().checkN(this).ValidateResult)
            {
                // Calls the same GetAllAccount as the masked reader but returns the tokens without
                // masking.
                lar.value = new operation.AccountManager().GetAllAccount(cid);
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.12 获取账户未分配的关键词信息(给M壳用)
        [SoapHeader("MyHeader")]
        [WebMethod]
        public DailyDataResponse GetKWsInfoM(DateTime dateline, int cid)
        {
            // Returns the data produced by AccountManager.GetKWsInfoM for a date and cid after
            // checkM validates the header against that cid.
            DateTime startTime = DateTime.Now;
            DailyDataResponse lar = new DailyDataResponse();

            if (new HeaderCheckV4().checkM(this, cid).ValidateResult)
            {
                // dateline is passed as given; no date normalization happens here.
                lar.value = new operation.AccountManager().GetKWsInfoM(dateline, cid);
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.13	获取账户未分配的关键词信息
        [WebMethod]
        public void GetKWInfo()
        {
            // Returns the JSON produced for yesterday's date instead of a SOAP response. The
            // method has no SoapHeader attribute and performs no header check.
            String strResponse = string.Empty;
            KWsInfo kwsInfo = new KWsInfo();

            DateTime dt = DateTime.Now;
            // Subtracting a day before taking .Date gives the previous day at midnight. Example: a
            // call at 09:30 uses the previous day at 00:00, and a call at 00:10 uses the previous
            // day as well.
            dt = dt.AddDays(-1);
            DateTime dateline = dt.Date;
            kwsInfo = new operation.AccountManager().GetKWInfoM(dateline);

            // Newtonsoft.Json serializes the whole KWsInfo object into one JSON string.
            strResponse = Newtonsoft.Json.JsonConvert.SerializeObject(kwsInfo);


            // Writes the JSON straight into the HTTP response body, bypassing SOAP serialization.
            Context.Response.Write(strResponse);
            // Response.End stops the request at once by throwing ThreadAbortException in classic
            // ASP.NET, so no SOAP envelope is added after the JSON.
            Context.Response.End();
        }
        #endregion

        #region 2.1.14	获取账户未分配的关键词信息(给M壳用)
        [SoapHeader("MyHeader")]
        [WebMethod]
        public GetKWInfoMResponse GetKWInfoM(GetKWInfoMRequest kwRequest)
        {
            // This reader records no start time and never sets oprtime.
            GetKWInfoMResponse lar = new GetKWInfoMResponse();
            KWsInfo kwsInfo = new KWsInfo();

            // The header is validated against kwRequest.cid, but the data below is selected by
            // date only.
            if (new HeaderCheckV4().checkM(this, kwRequest.cid).ValidateResult)
            {
                // Uses the dateline from the request, whereas GetKWInfo computes yesterday.
                kwsInfo = new operation.AccountManager().GetKWInfoM(kwRequest.dateline);
                lar.kwsInfo = kwsInfo;

                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
                // Header failures are also written to the error log here.
                Global.log.Error("GetMSG INVALID_TOKEN_ERROR");
            }

            return lar;
        }
        #endregion
        #region 2.1.15获取客户设置信息
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerSettingResponse GetCustomerSettings(int cid)
        {
            // Returns customer settings from AccountManager.GetCustomerSettings after checking the
            // header against the cid.
            DateTime startTime = DateTime.Now;
            CustomerSettingResponse lar = new CustomerSettingResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // Status is SUCCESS whatever the settings lookup returns.
                lar.value = new operation.AccountManager().GetCustomerSettings(cid);
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.15 获取客户设置信息(M壳调用)
        /// <summary>
        /// 2.1.15获取客户设置信息(M壳调用)
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public CustomerSettingResponse GetCustomerSettingsM(int cid)
        {
            // The same flow as GetCustomerSettings but uses checkM and the manager's
            // GetCustomerSettingsM.
            DateTime startTime = DateTime.Now;
            CustomerSettingResponse lar = new CustomerSettingResponse();

            if (new HeaderCheckV4().checkM(this, cid).ValidateResult)
            {
                // Only the check variant and the manager method differ from GetCustomerSettings.
                lar.value = new operation.AccountManager().GetCustomerSettingsM(cid);
                lar.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.16 获取客户信息(M壳调用)
        /// <summary>
        /// 2.1.16 根据cid获取客户信息(M壳调用)
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public GetCustomerByCidResponse GetCustomerInfoByCid(int cid)
        {
            // Looks up customer details by cid through the remote customer manager. It requires an
            // admin-level header.
            DateTime startTime = DateTime.Now;
            GetCustomerByCidResponse lar = new GetCustomerByCidResponse();

            // Checked against the admin cid, not the requested one, so a header valid only for
            // that customer does not pass.
            if (new HeaderCheckV4().checkM(this, Constants.ADMIN_CID).ValidateResult)
            {
                CustomerReportWebServiceV4.CustomerMgrService.CustomerMgrWebService customerMgrWS = WebServiceCreater.CreateCustomerMgrWebService(MyHeader.Username, MyHeader.Token, MyHeader.ProductId);
                // The lookup is by cid through GetCustomerByCidM, using the caller's header
                // credentials.
                CustomerReportWebServiceV4.CustomerMgrService.CustomerAGWebserviceResp customerResp = customerMgrWS.GetCustomerByCidM(cid);

                if (customerResp.OperateCode == CustomerReportWebServiceV4.CustomerMgrService.OperateCode.SUCCESS)
                {
                    // A remote SUCCESS code gives SUCCESS even when Value is null, and
                    // CustomerInfo is then not filled.
                    lar.status = Constants.ResponseStatus.SUCCESS;
                    if (customerResp.Value != null)
                    {
                        // Copies four fields from the remote object: cid, cname, status and
                        // deleteflag.
                        lar.CustomerInfo = new CustomerInfo()
                        {
                            cid = customerResp.Value.cid,
                            cname = customerResp.Value.cname,
                            status = customerResp.Value.status,
                            deleteflag = customerResp.Value.deleteflag
                        };
                    }
                    else
                    {
                        Global.log.Info("GetCustomerByCid Vaule is NULL");
                    }
                    Global.log.Info("GetCustomerByCid Success!");
                }
                else
                {
                    // Failure reuses the by-name error code GETCUSTOMERBYCUSTOMERNAME_FIAL
                    // although this lookup is by cid.
                    lar.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.GETCUSTOMERBYCUSTOMERNAME_FIAL;
                    error.errmsg = "GETCUSTOMERBYCUSTOMERNAME_FIAL";
                    lar.errors.Add(error);
                    Global.log.Info("GetCustomerByCid Fail");
                }
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.18 添加账户(第一步向客户中心添加账户，第二步通过第一步返回的AccountID，向bds_ag添加账户)
        /// <summary>
        /// 2.1.17 添加账户(第一步向客户中心添加账户，第二步通过第一步返回的AccountID，向bds_ag添加账户),量刃不添加task到scheduler
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse AddAccount(Account account)
        {
            // Adds a single account through AccountManager.AddAccount and wraps the result in a
            // one-element list.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            // The header must validate against the cid inside the account object.
            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                // The single result is always wrapped, so a null return still gives a one-element
                // list.
                lar.value = new List<Account>()
				{
					new operation.AccountManager().AddAccount(account)
				};
                // SUCCESS is set without inspecting the manager's result.
                lar.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.19     添加账户-不做客户校验(第一步向客户中心添加账户，第二步通过第一步返回的AccountID，向bds_ag添加账户)
        /// <summary>
        /// 2.1.19     添加账户-不做客户校验(第一步向客户中心添加账户，第二步通过第一步返回的AccountID，向bds_ag添加账户)
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse AddAccountN(Account account)
        {
            // Adds an account through AccountManager.AddAccountV2 after checkN, which does not tie
            // the header to account.Cid.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            // checkN ignores account.Cid, so the header is not matched to the target customer.
            if (new HeaderCheckV4().checkN(this).ValidateResult)
            {
                // The manager's response replaces lar, including its status.
                lar = new operation.AccountManager().AddAccountV2(account);
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.20	添加账户V2(第一步向客户中心添加账户，第二步通过第一步返回的AccountID，向bds_ag添加账户,Ag10暂时使用)
        /// <summary>
        /// 2.1.20	添加账户V2(第一步向客户中心添加账户，第二步通过第一步返回的AccountID，向bds_ag添加账户,量刃使用BAT使用),量刃接口版本
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse AddAccountV2(Account account)
        {
            // For ChannelId 5, it first grants product 10 to the customer using admin credentials
            // from configuration. It then adds the account through AccountManager.AddAccountV2
            // whatever the grant outcome. AddBaiduSubscribeAccountM also calls this method
            // directly.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                // Only channel 5 triggers the product grant; every other channel goes straight to
                // the account add.
                if (account.ChannelId == 5)
                {
                    #region 为360增加商业专家
                    try
                    {
                        // Reads the adminName, adminPassword and SuperiorPID keys from
                        // AppSettings. A missing SuperiorPID converts to 0, and a non-numeric
                        // value throws and is caught below.
                        string adminName = ConfigurationManager.AppSettings["adminName"];
                        string adminPassword = ConfigurationManager.AppSettings["adminPassword"];
                        int superiorPID = Convert.ToInt32(ConfigurationManager.AppSettings["SuperiorPID"]);
                        // Obtains a token for the configured admin account, so the product grant
                        // runs under those credentials instead of the caller's header.
                        string adminToken = WebServiceCreater.GetAccToken(adminName, adminPassword, superiorPID);

                        CustomerReportWebServiceV4.ProductMgrService.ProductMgrWebService productMgr = WebServiceCreater.CreateProductMgrWebService(adminName, adminToken, superiorPID);
                        // Product 10 appears both as the first argument and in the licence. The
                        // licence starts now and ends at a fixed, far-off literal date.
                        CustomerReportWebServiceV4.ProductMgrService.ProductAGWebserviceResp productResp = productMgr.AddProductForCustomerM(10, account.Cid, new CustomerReportWebServiceV4.ProductMgrService.LicenseInfo()
                        {
                            startDatetime = DateTime.Now,
                            endDatetime = DateTime.Parse("2120-01-01"),
                            cid = account.Cid,
                            pid = 10
                        });
                        if (productResp.OperateCode == CustomerReportWebServiceV4.ProductMgrService.OperateCode.SUCCESS)
                        {
                            Global.log.Info("productMgr.AddProductForCustomerM SUCCESS!");
                        }
                        else
                        {
                            Global.log.Info("productMgr.AddProductForCustomerM FAIL!");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed or throwing grant is only logged, and the account add below
                        // still runs.
                        Global.log.Error("AddProductForCustomerM", ex);
                    }
                    #endregion
                }

                // The manager's response replaces lar, so its status reflects the account add
                // only.
                lar = new operation.AccountManager().AddAccountV2(account);
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }

        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse AddSearchAndNetWorkAccount(Account account)
        {
            // Adds an account through AccountManager.AddSearchAndNetWorkAccount after checking the
            // header against account.Cid. The manager's response is returned as is.
            DateTime startTime = DateTime.Now;
            AccountListResponse lar = new AccountListResponse();

            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                // Unlike AddAccountV2, this method has no product-grant step.
                lar = new operation.AccountManager().AddSearchAndNetWorkAccount(account);
            }
            else
            {
                lar.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                lar.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            lar.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return lar;
        }
        #endregion

        #region 2.1.21	更新账户密码
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse UpdateAccountPassword(string accname, string password, int cid)
        {
            // Updates an account password and treats only the manager result 100 as success.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // The integer from UpdateAccountPassword is returned to the caller in value
                // whichever branch is taken.
                intResponse.value = new operation.AccountManager().UpdateAccountPassword(accname, password, cid);
                // Only exactly 100 counts as success. Example: a result of 1 or 0 becomes FAIL
                // with UPDATE_ACCOUNT_PASSWORD_FAIL.
                if (100 == intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_ACCOUNT_PASSWORD_FAIL;
                    error.errmsg = "UPDATE_ACCOUNT_PASSWORD_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }
        #endregion

        #region 2.1.22	更新账户Token
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse UpdateAccountToken(string accname, string token, int cid)
        {
            // Updates an account token and, like the password update, treats only the result 100
            // as success.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                intResponse.value = new operation.AccountManager().UpdateAccountToken(accname, token, cid);
                // Any value other than 100, including other positive numbers, is reported as
                // UPDATE_ACCOUNT_TOKEN_FAIL.
                if (100 == intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_ACCOUNT_TOKEN_FAIL;
                    error.errmsg = "UPDATE_ACCOUNT_TOKEN_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }
        #endregion

        #region 2.1.23	获取谷歌账户信息(M壳调用)
        /// <summary>
        /// 2.1.23 获取谷歌账户信息(M壳调用)
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public StringResponse GetGoogleToken(int accid, int cid)
        {
            // Returns a stored token string for an account. A null result means failure.
            DateTime startTime = DateTime.Now;
            StringResponse intResponse = new StringResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // The manager's string is placed in value as is.
                intResponse.value = new operation.AccountManager().GetGoogleToken(accid, cid);
                // Only null is treated as failure, so an empty string still counts as SUCCESS.
                if (intResponse.value != null)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    // This failure adds no error entry, so callers see FAIL with an empty error
                    // list.
                    intResponse.status = Constants.ResponseStatus.FAIL;
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }
        #endregion

        #region 2.1.24	更新MCC谷歌账户信息(M壳调用)
        /// <summary>
        /// 2.1.24 更新谷歌账户信息(M壳调用)
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse UpdateMccGoogleToken(int accid, int cid)
        {
            // Updates a stored token for an account and treats any positive manager result as
            // success.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                intResponse.value = new operation.AccountManager().UpdateMccGoogleToken(accid, cid);
                // A positive value means success; 0 or a negative value gives
                // UPDATE_GOOGLE_TOKEN_FAIL.
                if (0 < intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_GOOGLE_TOKEN_FAIL;
                    error.errmsg = "UPDATE_GOOGLE_TOKEN_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }
        #endregion
        #region 2.1.25 删除账户
        /// <summary>
        /// 2.1.25 删除账户
        /// </summary>
        /// <param name="accname"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse DeleteAccount(string accname, int cid)
        {
            // Deletes an account by name under a customer and treats any positive result as
            // success.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                intResponse.value = new operation.AccountManager().DeleteAccount(accname, cid);
                // Example: a result of 0, meaning nothing was deleted, becomes
                // DELETE_ACCOUNT_FAIL.
                if (0 < intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.DELETE_ACCOUNT_FAIL;
                    error.errmsg = "DELETE_ACCOUNT_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }
        #endregion
        #region 2.1.26 fix:根据cid和accid删除账户
        /// <summary>
        /// 2.1.26 fix:根据cid和accid删除账户
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse DeleteAccountByAccid(int cid, int accid)
        {
            // Deletes an account by id under a customer, using the same positive-result rule as
            // DeleteAccount.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                intResponse.value = new operation.AccountManager().DeleteAccountByAccid(cid, accid);
                // Any positive count is success, whatever its size.
                if (0 < intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.DELETE_ACCOUNT_FAIL;
                    error.errmsg = "DELETE_ACCOUNT_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }

        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse DeleteSearchAndAllianceAccount(string accname,int cid)
        {
            // Deletes accounts by name through AccountManager.DeleteSearchAndAllianceAccount. The
            // response object comes from the manager on success and is built locally only on
            // failure.
            DateTime startTime = DateTime.Now;
            // Starts as null because the success branch takes the manager's object instead of a
            // local one.
            AccountListResponse response = null;

            // The full CheckStatus is kept in a variable, but only ValidateResult is read.
            CheckStatus checkStatus = new HeaderCheckV4().check(this, cid);

            if (checkStatus.ValidateResult)
            {
                // The manager builds the whole response, including status and errors.
                response = new operation.AccountManager().DeleteSearchAndAllianceAccount(accname,cid);
            }
            else
            {
                response = new AccountListResponse();
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            // oprtime is written onto whichever object response refers to.
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return response;
        }


        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse DeleteSearchAndAllianceAccountByAccid(int cid, int accid)
        {
            // The same pattern as DeleteSearchAndAllianceAccount but selects the account by id.
            DateTime startTime = DateTime.Now;
            AccountListResponse response = null;

            CheckStatus checkStatus = new HeaderCheckV4().check(this, cid);

            if (checkStatus.ValidateResult)
            {
                // The manager's response is returned with only oprtime added here.
                response = new operation.AccountManager().DeleteSearchAndAllianceAccountByAccid(cid, accid);
            }
            else
            {
                response = new AccountListResponse();
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return response;
        }
        #endregion
        #region 2.1.27 更新账户
        /// <summary>
        /// 2.1.27 更新账户
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse UpdateAccountExt(Account account)
        {
            // Updates account fields through AccountManager.UpdateAccountExt and treats a positive
            // result as success.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                intResponse.value = new operation.AccountManager().UpdateAccountExt(account);
                // 0 or a negative value gives UPDATE_ACCOUNT_FAIL.
                if (0 < intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_ACCOUNT_FAIL;
                    error.errmsg = "UPDATE_ACCOUNT_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }
        #endregion

        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse UpdateAccount(Account account)
        {
            // Same rule as UpdateAccountExt but calls AccountManager.UpdateAccount.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                // The manager's integer is returned in value on both success and failure.
                intResponse.value = new operation.AccountManager().UpdateAccount(account);
                if (0 < intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_ACCOUNT_FAIL;
                    error.errmsg = "UPDATE_ACCOUNT_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }

        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse UpdateSearchAndAllianceAccount(Account account)
        {
            // Updates accounts through AccountManager.UpdateSearchAndAllianceAccount and returns
            // the manager's response object on success.
            DateTime startTime = DateTime.Now;
            AccountListResponse response = null;

            CheckStatus checkStatus = new HeaderCheckV4().check(this, account.Cid);

            if (checkStatus.ValidateResult)
            {
                // Status and errors come from the manager, not from this method.
                response = new operation.AccountManager().UpdateSearchAndAllianceAccount(account);
            }
            else
            {
                response = new AccountListResponse();
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return response;
        }
        #region 2.1.28 更新账户状态
        /// <summary>
        /// 2.1.28 更新账户状态
        /// </summary>
        /// <param name="accname"></param>
        /// <param name="status"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse UpdateAccountStatus(string accname, int status, int cid)
        {
            // Sets an account's status by name and treats a positive manager result as success.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // status is passed through unchanged; no range check happens here.
                intResponse.value = new operation.AccountManager().UpdateAccountStatus(accname, status, cid);
                // 0 or a negative value gives UPDATE_ACCOUNT_STATUS_FAIL.
                if (0 < intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_ACCOUNT_STATUS_FAIL;
                    error.errmsg = "UPDATE_ACCOUNT_STATUS_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }
        #endregion

        #region 2.1.29 根据账户名更新账户状态
        /// <summary>
        /// 2.1.29 根据账户名更新账户状态（H线、ALLIANCE）
        /// </summary>
        /// <param name="accname"></param>
        /// <param name="status"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse UpdateSearchAndAllianceAccountStatus(string accname, int status, int cid)
        {
            // Updates the status for accounts with a given name through the manager, which also
            // builds the response on success.
            DateTime startTime = DateTime.Now;
            AccountListResponse response = null;

            CheckStatus checkStatus = new HeaderCheckV4().check(this, cid);

            if (checkStatus.ValidateResult)
            {
                // The manager's object becomes the response, and only oprtime is added below.
                response = new operation.AccountManager().UpdateSearchAndAllianceAccountStatus(accname, status, cid);
            }
            else
            {
                response = new AccountListResponse();
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                response.errors.Add(error);
            }
            

            DateTime endTime = DateTime.Now;
            response.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return response;
        }
        #endregion

        #region 2.1.30 账户验证
        /// <param name="accname">账户名</param>
        /// <param name="accpwd">密码</param>
        /// <param name="token">授权码</param>
        /// <param name="se">搜索引擎</param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountStatus ValidateAccount(string accname, string accpwd, string token, int se)
        {
            // No header check and no timing: the AccountStatus from AccountManager.ValidateAccount
            // is returned directly, even though a SoapHeader attribute is declared.
            return new operation.AccountManager().ValidateAccount(accname, accpwd, token, se);
        }
        #endregion

        #region 2.1.31 MCC账户验证
        /// <param name="mccname">MCC账户名</param>
        /// <param name="mccpwd">MCC密码</param>
        /// <param name="mcctoken">MCC授权码</param>
        /// <param name="accname">账户名</param>
        /// <param name="se">搜索引擎</param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountStatus ValidateAccountMCC(string mccname, string mccpwd, string mcctoken, string accname, int se)
        {
            // Uses the five-argument ValidateAccount overload, which validates the named account
            // through the MCC credentials. There is no header check here either.
            return new operation.AccountManager().ValidateAccount(mccname, mccpwd, mcctoken, accname, se);
        }
        #endregion

        #region 2.1.32 获取Media信息
        [SoapHeader("MyHeader")]
        [WebMethod]
        public List<Media> GetAllMedia()
        {
            // Returns the full media list with no header check and no response wrapper.
            return new operation.AccountManager().GetAllMedia();
        }
        [SoapHeader("MyHeader")]
        [WebMethod]
        public List<Channel> GetAllChannel()
        {
            // Returns the full channel list, also without a header check.
            return new operation.AccountManager().GetAllChannel();
        }
        [SoapHeader("MyHeader")]
        [WebMethod]
        public List<ChannelType> GetAllChannelType()
        {
            // Returns the full channel type list, also without a header check.
            return new operation.AccountManager().GetAllChannelType();
        }
        #endregion

        #region 2.1.33.	获取账户信息(360、谷歌调用)
        /// <summary>
        /// 2.1.33.	获取账户信息(360、谷歌调用)
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="mediaids"></param>
        /// <param name="channelids"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse GetAccountsFromKudu(int cid, List<int> mediaids, List<int> channelids, int pause)
        {
            // Reads accounts through KuduManager.GetAccounts, filtered by cid, media ids, channel
            // ids and pause flag.
            DateTime startTime = DateTime.Now;
            AccountListResponse alr = new AccountListResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // All four filters are passed through unchanged, so their null or empty handling
                // is left to KuduManager.
                alr.value = new operation.KuduManager().GetAccounts(cid, mediaids, channelids, pause);
                alr.status = Constants.ResponseStatus.SUCCESS;
            }
            else
            {
                alr.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                alr.errors.Add(error);
            }

            // The end stamp is taken inline, so oprtime covers everything up to this line.
            alr.oprtime = TimeOper.GetDuringMilliseconds(startTime, DateTime.Now);

            return alr;
        }
        #endregion

        #region 2.1.34.	判断kudu是否可用
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse Kuduable(int cid)
        {
            // Reports whether KuduManager.Kuduabel returns true for the cid, encoding the answer
            // as 1 or 0.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, cid).ValidateResult)
            {
                // True maps to 1 and false to 0.
                intResponse.value = new operation.KuduManager().Kuduabel(cid) ? 1 : 0;
                // SUCCESS is set for both answers, so callers must read value to learn the result.
                intResponse.status = Constants.ResponseStatus.SUCCESS;

            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, DateTime.Now);

            return intResponse;
        }
        #endregion

        #region 2.1.35.	账户信息入Kudu接口
        [SoapHeader("MyHeader")]
        [WebMethod]
        public AccountListResponse AddAccountToKudu(Account account)
        {
            // Adds an account through KuduManager.AddAccount. For ChannelId 5 it first grants
            // product 10 with admin credentials from configuration, the same way AddAccountV2
            // does.
            DateTime startTime = DateTime.Now;
            AccountListResponse alr = new AccountListResponse();

            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                #region 为360增加商业专家
                // Only channel 5 triggers the grant; other channels go straight to the add.
                if (account.ChannelId == 5)
                {
                    try
                    {
                        string adminName = ConfigurationManager.AppSettings["adminName"];
                        string adminPassword = ConfigurationManager.AppSettings["adminPassword"];
                        // A missing SuperiorPID setting converts to 0, and a non-numeric value
                        // throws and is caught below.
                        int superiorPID = Convert.ToInt32(ConfigurationManager.AppSettings["SuperiorPID"]);
                        string adminToken = WebServiceCreater.GetAccToken(adminName, adminPassword, superiorPID);

                        CustomerReportWebServiceV4.ProductMgrService.ProductMgrWebService productMgr = WebServiceCreater.CreateProductMgrWebService(adminName, adminToken, superiorPID);
                        // Product 10 and a far-off fixed end date, the same as the grant in
                        // AddAccountV2.
                        CustomerReportWebServiceV4.ProductMgrService.ProductAGWebserviceResp productResp = productMgr.AddProductForCustomerM(10, account.Cid, new CustomerReportWebServiceV4.ProductMgrService.LicenseInfo()
                        {
                            startDatetime = DateTime.Now,
                            endDatetime = DateTime.Parse("2120-01-01"),
                            cid = account.Cid,
                            pid = 10
                        });
                        if (productResp.OperateCode == CustomerReportWebServiceV4.ProductMgrService.OperateCode.SUCCESS)
                        {
                            Global.log.Info("AddAccountToKudu.AddProductForCustomerM succeed");
                        }
                        else
                        {
                            Global.log.Info("AddAccountToKudu.AddProductForCustomerM failed");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Grant errors are logged and swallowed, so the add below still runs.
                        Global.log.Error("AddAccountToKudu.AddProductForCustomerM error", ex);
                    }
                }
                #endregion
                // KuduManager's response replaces alr, and oprtime is then set on it.
                alr = new operation.KuduManager().AddAccount(account);
            }
            else
            {
                alr.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                alr.errors.Add(error);
            }

            alr.oprtime = TimeOper.GetDuringMilliseconds(startTime, DateTime.Now);

            return alr;
        }
        #endregion

        #region 2.1.36. 从Kudu删除账户信息接口
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse DeleteAccountFromKudu(Account account)
        {
            // Removes an account through KuduManager.DeleteAccount and converts its boolean result
            // to 1 or 0 before the usual positive check.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                // True becomes 1 and false becomes 0, so the check below succeeds exactly when the
                // delete returned true.
                intResponse.value = new operation.KuduManager().DeleteAccount(account) ? 1 : 0;
                if (0 < intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.DELETE_ACCOUNT_FAIL;
                    error.errmsg = "DELETE_ACCOUNT_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }
        #endregion

        #region 2.1.37. 从Kudu更新账户信息接口
        [SoapHeader("MyHeader")]
        [WebMethod]
        public IntResponse UpdateAccountFromKudu(Account account)
        {
            // Updates an account through KuduManager.UpdateAccount, using the same
            // boolean-to-integer handling as DeleteAccountFromKudu.
            DateTime startTime = DateTime.Now;
            IntResponse intResponse = new IntResponse();

            if (new HeaderCheckV4().check(this, account.Cid).ValidateResult)
            {
                // True becomes 1 and false becomes 0; false leads to UPDATE_ACCOUNT_FAIL.
                intResponse.value = new operation.KuduManager().UpdateAccount(account) ? 1 : 0;
                if (0 < intResponse.value)
                {
                    intResponse.status = Constants.ResponseStatus.SUCCESS;
                }
                else
                {
                    intResponse.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_ACCOUNT_FAIL;
                    error.errmsg = "UPDATE_ACCOUNT_FAIL";
                    intResponse.errors.Add(error);
                }
            }
            else
            {
                intResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.INVALID_TOKEN_ERROR;
                error.errmsg = "INVALID_TOKEN_ERROR";
                intResponse.errors.Add(error);
            }

            DateTime endTime = DateTime.Now;
            intResponse.oprtime = TimeOper.GetDuringMilliseconds(startTime, endTime);

            return intResponse;
        }
        #endregion
    }
}

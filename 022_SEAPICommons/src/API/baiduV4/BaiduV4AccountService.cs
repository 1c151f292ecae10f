/*
 * Reads and updates an advertising account through Baidu's V4 AccountService, sending JSON
 * fragments over HTTP POST. GetAccountInfo and GetBalance both post a field list through
 * getResponseObj, which turns the reply into a BaiduV4JsonAccount; GetAccountInfo then copies the
 * first data record into an SEAccountInfo, or builds error text from the failure codes.
 * UpdateAccountInfo builds its request by hand, adding only the fields whose Specified flags are
 * set, and turns the reply's failures into an OperResult. The constructor sets the auth header and
 * error-message service once, and every call in the class reuses them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Newtonsoft.Json.Linq;

using BaiduAPIV3.AccountServiceV3;

using SEAPICommons.common.Entity.baiduV4;
using log4net;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using SEAPICommons.common.Entity.baiduV3;
using SEAPICommons.API.baiduV3;

namespace SEAPICommons.API.baiduV4
{
    public partial class BaiduV4AccountService : BaseService, IAccountService
    {
        /// <summary>
        /// Passed into each BaiduHTTPBase this class creates. Inside GetAccountInfo and GetBalance
        /// it is hidden by a local response header of the same name.
        /// </summary>
        SEAuthHeader header = null;
        IAPIInfoService apiInfoService = null;
        BaiduHTTPBase httpBase = new BaiduHTTPBase();

        public BaiduV4AccountService(SEAuthHeader seheader)
        {
            this.header = seheader;

            // Turns Baidu failure codes into readable messages, both for GetAccountInfo's error
            // text and for UpdateAccountInfo's failure list.
            this.apiInfoService = new BaiduV3APIInfoService();
        }

        #region IAccountService 成员

        public SEAccountInfo GetAccountInfo()
        {
            string url = host_baidu + "/AccountService/getAccountInfo";
            // The body is a bare key:value fragment with no outer braces, the same form every
            // method here hands to BaiduHTTPBase.
            string body = "\"accountFields\":[\"userId\",\"balance\",\"pcBalance\",\"mobileBalance\",\"cost\",\"payment\",\"budgetType\"," +
                "\"budget\",\"regionTarget\",\"excludeIp\",\"openDomains\",\"regDomain\",\"budgetOfflineTime\",\"weeklyBudget\"," +
                "\"userStat\",\"isDynamicCreative\",\"dynamicCreativeParam\",\"isDynamicTagSublink\"," +
                "\"isDynamicTitle\",\"isDynamicHotRedirect\",\"userLevel\"]"; 


            // getResponseObj throws if the reply cannot be parsed. If the reply's status is 3, it
            // returns an object that has only a Header, so Body is null.
            BaiduV4JsonAccount jsonAccount = getResponseObj(url, body);

            // From here on, `header` means the response header, not the auth header field.
            ResHeader header = jsonAccount.Header;
            AccountInfoTypeV4 accountInfo = new AccountInfoTypeV4();
            // When there is no data record, accountInfo stays a freshly constructed object, so the
            // reads below don't hit a null reference.
            if (jsonAccount.Body != null && jsonAccount.Body.data != null && jsonAccount.Body.data.Length > 0)
                accountInfo = jsonAccount.Body.data[0];

            log.Debug("[Baidu.GetAccountInfo] - status=" + header.status + ", desc=" + header.desc +
                ", quota=" + header.quota + ", rquota=" + header.rquota); 

            SEAccountInfo si = new SEAccountInfo();
            if (header.status == 0)
            {
                si.Budget = accountInfo.budget;
                // Regions is stored after conversion by CLFuncation.RegionV2ToV1, while
                // RegionTarget below keeps the raw V4 list.
                si.Regions = CLFuncation.RegionV2ToV1(accountInfo.regionTarget);
                si.Rquota = header.rquota;
                si.OpenDomains = accountInfo.openDomains;
                si.Userid = accountInfo.userid;
                si.Balance = accountInfo.balance;
                si.PcBalance = accountInfo.pcBalance;
                si.MobileBalance = accountInfo.mobileBalance;
                si.Cost = accountInfo.cost;
                si.Payment = accountInfo.payment;
                si.BudgetType = Convert.ToInt32(accountInfo.budgetType);
                si.RegionTarget = accountInfo.regionTarget;
                si.ExcludeIp = accountInfo.excludeIp;
                si.RegDomain = accountInfo.regDomain;
                si.WeeklyBudget = accountInfo.weeklyBudget;
                si.IsDynamicCreative = accountInfo.isDynamicCreative;
                si.UserLevel = accountInfo.userLevel;

                // These three flags arrive as strings. A Specified flag is set only for a
                // non-empty value, and the test ignores case, so "True" gives true and any other
                // text, such as "1", gives false.
                if (!string.IsNullOrEmpty(accountInfo.isDynamicHotRedirect))
                {
                    si.IsDynamicHotRedirectSpecified = true;
                    si.IsDynamicHotRedirect = accountInfo.isDynamicHotRedirect.ToLower() == "true";
                }
                if (!string.IsNullOrEmpty(accountInfo.isDynamicTagSublink))
                {
                    si.IsDynamicTagSublinkSpecified = true;
                    si.IsDynamicTagSublink = accountInfo.isDynamicTagSublink.ToLower() == "true";
                }
                if (!string.IsNullOrEmpty(accountInfo.isDynamicTitle))
                {
                    si.IsDynamicTitleSpecified = true;
                    si.IsDynamicTitle = accountInfo.isDynamicTitle.ToLower() == "true";
                }

                // Offline times are copied entry by entry into OfflineTime objects. A null or
                // empty array leaves BudgetOfflineTime unset.
                if (accountInfo.budgetOfflineTime != null && accountInfo.budgetOfflineTime.Length > 0)
                {
                    si.BudgetOfflineTime = new OfflineTime[accountInfo.budgetOfflineTime.Length];
                    for (int i = 0; i < accountInfo.budgetOfflineTime.Length; i++)
                    {
                        si.BudgetOfflineTime[i] = new OfflineTime();
                        si.BudgetOfflineTime[i].Flag = accountInfo.budgetOfflineTime[i].flag;
                        si.BudgetOfflineTime[i].Time = accountInfo.budgetOfflineTime[i].time;
                    }
                }

                si.UserStat = accountInfo.userStat;
            }
            else
            {
                // Error path: the account fields stay unset and only Error carries information.
                string str = string.Empty;
                if (header.failures != null)
                foreach (Failure item in header.failures)
                {
                    // Each message already ends with "\r\n", so this adds a second one between
                    // entries. For failures A and B, str becomes "mA\r\n\r\nmB\r\n", and the trim
                    // below cuts it to "mA\r\n\r\nmB".
                    if (!string.IsNullOrEmpty(str)) str += "\r\n";

                    OperFailure of = new OperFailure();
                    of.FailureCode = item.code;
                    of.FailureMessage = this.apiInfoService.GetErrorMessge(item.code.ToString());
                    str = str + of.FailureMessage + "\r\n";

                    // Set on every pass, so after the loop Error holds all the text built so far.
                    si.Error = str;
                }
                // Used when the header lists no failures, so that a non-zero status still produces
                // an error text.
                if (string.IsNullOrEmpty(si.Error)) si.Error = "status=" + header.status + ", desc=" + header.desc;
                si.Error = si.Error.TrimEnd(new char[] { '\r', '\n' });
            }

            return si;
        }

        /// <summary>
        /// Returns the OperResult's defaults when the reply is empty or lists no failures. Failures
        /// are recorded even when the status is 0.
        /// </summary>
        public OperResult UpdateAccountInfo(SEAccountInfo si)
        {
            OperResult operResult = new OperResult();
            try
            {
                string url = host_baidu + "/AccountService/updateAccountInfo";
                StringBuilder body = new StringBuilder();
                // userId is always written first, so every optional field after it can safely
                // start with a comma.
                body.Append("\"").Append("accountInfo").Append("\":{");
                body.Append("\"userId\":").Append(si.Userid);
                if (si.BudgetTypeSpecified)
                {
                    body.Append(",").Append("\"budgetType\":").Append(si.BudgetType);
                } 
                if (si.BudgetSpecified)
                {
                    body.Append(",").Append("\"budget\":").Append(si.Budget);
                } 

                if (si.IsDynamicCreativeSpecified)
                {
                    body.Append(",").Append("\"isDynamicCreative\":").Append(si.IsDynamicCreative ? "true" : "false");
                }

                if (si.IsDynamicTagSublinkSpecified)
                {
                    body.Append(",").Append("\"isDynamicTagSublink\":").Append(si.IsDynamicTagSublink ? "true" : "false");
                }

                if (si.IsDynamicHotRedirectSpecified)
                {
                    body.Append(",").Append("\"isDynamicHotRedirect\":").Append(si.IsDynamicHotRedirect ? "true" : "false");
                }

                if (si.IsDynamicTitleSpecified)
                {
                    body.Append(",").Append("\"isDynamicTitle\":").Append(si.IsDynamicTitle ? "true" : "false");
                }

                // The flag name is spelled as it is in SEAccountInfo. A null or empty array, or
                // one that holds only "$", sends an empty array "excludeIp":[].
                if (si.ExcludeIpSecified)
                {
                    body.Append(",").Append("\"excludeIp\":").Append("[");
                    if (si.ExcludeIp != null && si.ExcludeIp.Length > 0)
                    {
                        if (!(si.ExcludeIp.Length == 1 && si.ExcludeIp[0] == "$"))
                        {
                            foreach (string ip in si.ExcludeIp)
                            {
                                body.Append("\"").Append(ip).Append("\"").Append(",");
                            }
                            body.Remove(body.Length - 1, 1);
                        }
                    }
                    body.Append("]");
                }

                if (si.RegionTargetSpecified)
                {
                    body.Append(",").Append("\"regionTarget\":").Append("[");
                    if (si.RegionTarget != null && si.RegionTarget.Length > 0)
                    {
                        foreach (int region in si.RegionTarget)
                        {
                            // Region ids are written as quoted strings, so {1000, 2000} becomes
                            // "regionTarget":["1000","2000"].
                            body.Append("\"").Append(region).Append("\"").Append(",");
                        }
                        body.Remove(body.Length - 1, 1);
                    }
                    body.Append("]");
                }
                body.Append("}");

                // Network errors thrown here are caught below and turned into a FAIL result.
                BaiduHTTPBase httpbase = new BaiduHTTPBase(header, body.ToString());
                string respStr = httpbase.Post(url);

                if (!string.IsNullOrEmpty(respStr))
                {
                    JObject jsonObject = (JObject)JsonConvert.DeserializeObject(respStr);
                     
                    JObject headerObject = (JObject)JsonConvert.DeserializeObject(jsonObject["header"].ToString());

                    // OperResult's fields are filled only when the reply header has a non-empty
                    // failures array.
                    if (headerObject["failures"] != null && headerObject["failures"].Count() > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        JArray failuresArray = (JArray)JsonConvert.DeserializeObject(headerObject["failures"].ToString());

                        foreach (JToken failureToken in failuresArray)
                        {
                            // For the first failure the builder is empty, so only its message is
                            // appended. Each later failure adds its whole JSON, then "|", then its
                            // message. Two failures give "m1{…second failure…}|m2".
                            if (sb.Length > 0) { sb.Append(failureToken.ToString()).Append("|"); }

                            OperFailure opFailure = new OperFailure();
                            JObject failObject = (JObject)JsonConvert.DeserializeObject(failureToken.ToString());
                            sb.Append(failObject["message"].ToString());
                            opFailure.FailureCode = failObject["code"].ToString();
                            // The code is read as text and then looked up through apiInfoService.
                            // The reply's own message goes only into the log text.
                            opFailure.FailureMessage =  apiInfoService.GetErrorMessge(opFailure.FailureCode.ToString());
                            operResult.FailureCollection.Add(opFailure);
                        }

                        string returnMessage = "[BaiduV4ReportService.getRealTimeData] - status=" + headerObject["status"].ToString() +
                        ", desc=" + headerObject["desc"] + ", failures=" + sb.ToString();

                        // A status of "0" with failures is logged as debug, and any other status
                        // as an error.
                        if (headerObject["status"].ToString().Equals("0"))
                        {
                            log.Debug(returnMessage);
                        }
                        else
                        {
                            log.Error(returnMessage);
                        }

                        operResult.Message = returnMessage;
                        // The numeric status is cast straight to AGSTATUS. Text that isn't a
                        // number makes Int32.Parse throw, which the catch below handles.
                        operResult.Code = (AGSTATUS)Int32.Parse(headerObject["status"].ToString());
                        operResult.Svalue = string.Empty;
                    }
                }

            }
            catch (Exception ex)
            {
                // Every exception, whether from the network, JSON parsing or missing keys, becomes
                // a FAIL result with one failure, and none reach the caller.
                log.Error(ex.Message, ex);
                OperFailure exFailure = new OperFailure();
                exFailure.FailureMessage = ex.Message;
                operResult.FailureCollection.Add(exFailure);
                operResult.Message = ex.Message;
                operResult.Code = AGSTATUS.FAIL;
            }

            return operResult;
        }

        /// <summary>
        /// The status is not checked. When no data comes back, the result is the balance of a
        /// freshly constructed AccountInfoTypeV4.
        /// </summary>
        public double GetBalance()
        {
            log.Debug("Account--GetBalance--Start--" + DateTime.Now.ToString());

            string url = host_baidu + "/AccountService/getAccountInfo";
            // Asks only for the balance field, so the reply stays small.
            string body = "\"accountFields\":[\"balance\"]";

            BaiduV4JsonAccount jsonAccount = getResponseObj(url, body);

            ResHeader header = jsonAccount.Header;
            AccountInfoTypeV4 accountInfo = new AccountInfoTypeV4();
            if (jsonAccount.Body != null && jsonAccount.Body.data != null && jsonAccount.Body.data.Length > 0)
                accountInfo = jsonAccount.Body.data[0];

            double balance = accountInfo.balance;

            log.Debug("Account--GetBalance--End--" + DateTime.Now.ToString());

            return balance;
        }

        #endregion

        /// <summary>
        /// Posts the body with the auth header field and parses the reply in two passes: first the
        /// header alone, then, depending on the status, the whole object. Errors from Post happen
        /// before the try, so they are not logged here.
        /// </summary>
        private SEAPICommons.common.Entity.baiduV4.BaiduV4JsonAccount getResponseObj(string url, string body)
        {
            SEAPICommons.common.Entity.baiduV4.BaiduV4JsonAccount baiduV4Account = null;

            BaiduHTTPBase httpbase = new BaiduHTTPBase(header, body);
            string strResp = httpbase.Post(url);
            log.Debug("BaiduV4--Account--" + strResp);

            JavaScriptSerializer jsonserializer = new JavaScriptSerializer();
            // Raised to the maximum so that large account replies don't exceed the serializer's
            // default length limit.
            jsonserializer.MaxJsonLength = Int32.MaxValue;

            try
            {
                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(strResp);
                // Throws if the reply has no "header" key or isn't a JSON object, which sends
                // control to the catch below.
                ResHeader baiduV4Header = jsonserializer.Deserialize<ResHeader>(jsonObject["header"].ToString());

                // For status 3 the body is not parsed, and the caller gets an object with only the
                // header.
                if (baiduV4Header.status != 3)
                {
                    baiduV4Account = jsonserializer.Deserialize<SEAPICommons.common.Entity.baiduV4.BaiduV4JsonAccount>(strResp);
                }
                else
                {
                    baiduV4Account = new SEAPICommons.common.Entity.baiduV4.BaiduV4JsonAccount();
                    baiduV4Account.Header = baiduV4Header;
                }

                // Any non-zero status logs the raw reply, whichever branch ran.
                if (baiduV4Header.status != 0) log.Error(strResp);
            }
            catch (Exception ex)
            {
                // The raw reply is logged before the exception, so the input that failed to parse
                // can be seen.
                log.Error(strResp);
                log.Error(ex.Message, ex);

                // Throw the Exception 
                //  Caller App must catch this type of error and re-throw it
                throw ex;
            }

            return baiduV4Account;
        }

        /// <summary>
        /// Copies JsonFailure entries field by field into Failure objects. For a null or empty
        /// input it returns null, not an empty array.
        /// </summary>
        private Failure[] convert(JsonFailure[] jsonFailure)
        {
            if (jsonFailure != null && jsonFailure.Length > 0)
            {
                List<Failure> lt = new List<Failure>();
                foreach (JsonFailure jFailure in jsonFailure)
                {
                    Failure failure = new Failure();
                    failure.code = jFailure.code;
                    failure.content = jFailure.content;
                    failure.message = jFailure.message;
                    failure.position = jFailure.position;
                    lt.Add(failure);
                }
                return lt.ToArray();
            }
            else
            {
                return null;
            }
        }
    }
}

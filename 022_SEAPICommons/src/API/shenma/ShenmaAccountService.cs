/*
 * Translates between the shared SEAccountInfo model and the Shenma account JSON API.
 * GetAccountInfo posts a fixed request to getAccountUrl, and TransResponseToAccountInfo parses the
 * reply's header and body into an SEAccountInfo. UpdateAccountInfo builds a body fragment with
 * BuildUpdateAccountInfoBody, posts it to updateAccountUrl, and maps the reply header's status and
 * failures into an OperResult. Each call creates its own ShenmaHTTPBase and gives it the
 * SEAuthHeader captured at construction; that class wraps the fragment in the full JSON envelope.
 * The URLs, log and GetFailureMessage are not declared in this class and come through
 * ShenmaBaseService.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SEAPICommons.API.shenma
{
    public class ShenmaAccountService: ShenmaBaseService, IAccountService
    {
        /// <summary>
        /// Credentials handed to every ShenmaHTTPBase this service creates; set once by the
        /// constructor and never replaced.
        /// </summary>
        private SEAuthHeader header = null;
        private IAPIInfoService apiInfoService = null;

        /// <summary>
        /// The header is not checked here; if it is null, ShenmaHTTPBase sends an empty request
        /// string.
        /// </summary>
        public ShenmaAccountService(SEAuthHeader seheader)
        {
            this.header = seheader;
            apiInfoService = new ShenmaAPIInfoService();
        }

        #region IAccountService 成员

        public SEAccountInfo GetAccountInfo()
        {
            ShenmaHTTPBase http = new ShenmaHTTPBase();
            SEAccountInfo result = new SEAccountInfo();
            // This is only a fragment without outer braces: ShenmaHTTPBase wraps it as
            // "body":{...}, so the service receives {"requestData":["account_all"]}.
            string body = "\"requestData\":[\"account_all\"]";
            http.Header = this.header;
            http.Body = body;
            string resp = http.Post(getAccountUrl);
            log.Debug("Account--GetAccountInfo--End--" + DateTime.Now.ToString());
            // Post returns an empty string when no response stream is available at all, and the
            // caller then gets null. A non-null result may still hold only Error (non-zero status)
            // and no account data.
            if (String.IsNullOrEmpty(resp))
            {
                log.Debug("Shenma--GetAccountInfo--no data");
                return null;
            }
            else
            {
                // TransResponseToAccountInfo returns null if parsing throws, so this branch can
                // also hand back null.
                result = TransResponseToAccountInfo(resp);
                log.Debug("Shenma--GetAccountInfo--" + resp);
                return result;
            }
        }

        /// <summary>
        /// If Post returns an empty string, the fresh OperResult is returned with its default
        /// values. Otherwise Code is always the reply's status, and failures are collected only
        /// when status is not "0".
        /// </summary>
        public OperResult UpdateAccountInfo(SEAccountInfo si)
        {
            OperResult result = new OperResult();
            ShenmaHTTPBase http = new ShenmaHTTPBase();
            //构建body
            string body =this.BuildUpdateAccountInfoBody( si);
            http.Header = this.header;
            http.Body = body;
            string resp = http.Post(updateAccountUrl);
            if (!String.IsNullOrEmpty(resp))
            {
                JObject jresponse = (JObject)JsonConvert.DeserializeObject(resp);
                // This local hides the header field for the rest of the block; it holds the reply
                // header, not the request credentials.
                JObject header = (JObject)JsonConvert.DeserializeObject(jresponse["header"].ToString());

                string msg = "[ShenmaAccountService.UpdateAccountInfo] - status=" + header["status"].ToString() + ", desc=" + header["desc"];
                if (header["status"].ToString().Equals("0"))
                {
                    log.Debug(msg);
                }
                else
                {
                    string failureMsg = string.Empty;
                    //包含错误信息...
                    JArray failuresArr = (JArray)JsonConvert.DeserializeObject(header["failures"].ToString());
                    if (failuresArr.Count != 0)
                    {
                        for (int i = 0; i < failuresArr.Count; i++)
                        {
                            OperFailure failure = new OperFailure();
                            failure.FailureCode = failuresArr[i]["code"].ToString();
                            failure.FailureMessage = failuresArr[i]["message"].ToString();
                            result.FailureCollection.Add(failure);
                            // Messages are joined with a trailing separator, e.g. two failures "a"
                            // and "b" give "a|b|".
                            failureMsg += failure.FailureMessage + "|";
                        }
                    }
                    msg += ", failures=" + failureMsg;
                    log.Error(msg);
                }
                result.Message = msg;
                // The status text is parsed as an int and cast, e.g. "0" becomes (AGSTATUS)0;
                // non-numeric status throws here.
                result.Code = (AGSTATUS)int.Parse(header["status"].ToString());
                result.Svalue = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Returns the fragment "accountInfoType":{...} without outer braces, for setJson to wrap.
        /// Example: Budget 0, no Regions, empty ExcludeIp gives
        /// "accountInfoType":{"budgetType":0,"excludeIp":["$"]}, provided TransStringArrayToJson
        /// yields "[]" for the empty list.
        /// </summary>
        private string BuildUpdateAccountInfoBody(SEAccountInfo si)
        {
            StringBuilder result = new StringBuilder();
            result.Append("\"").Append("accountInfoType").Append("\":{");
            // A positive Budget sends budgetType 1 with the amount; zero or negative sends
            // budgetType 0 and no budget key.
            if (si.Budget > 0)
            {
                result.Append("\"budgetType\":1").Append(",");
                result.Append("\"budget\":").Append(si.Budget).Append(",");
            }
            else
            {
                result.Append("\"budgetType\":0").Append(",");
            }
            // regionTarget is left out entirely when Regions is null or empty.
            if (si.Regions != null && si.Regions.Length != 0)
            {
                result.Append("\"regionTarget\":").Append(TransStringArrayToJson(si.Regions));
                result.Append(",");
            }

            string excludeIp =TransStringArrayToJson(si.ExcludeIp);
            // When the converted list is exactly "[]", the one-element list ["$"] is sent in its
            // place.
            if (excludeIp == "[]")
            {
                excludeIp = "[\"$\"]";
            }
            result.Append("\"excludeIp\":").Append(excludeIp);
            result.Append(",");
            // This removes the comma appended just above, so excludeIp is always the last member
            // and the object closes without a trailing comma.
            result.Remove(result.Length - 1, 1);
            result.Append("}");
            return result.ToString();
        }


        /// <summary>
        /// Returns null when any step throws (missing key, non-numeric value, wrong token type),
        /// after logging the raw response. Status "0" fills the account fields; any other status
        /// returns an object with only Error set from the failures array.
        /// </summary>
        private SEAccountInfo TransResponseToAccountInfo(string jsonResponse)
        {
            SEAccountInfo result = null;
            try
            {
                JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonResponse);
                JObject header = (JObject)JsonConvert.DeserializeObject(jobj["header"].ToString());
                if (header["status"].ToString().Equals("0"))
                {
                    JObject body = (JObject)JsonConvert.DeserializeObject(jobj["body"].ToString());
                    JObject accountInfo = (JObject)JsonConvert.DeserializeObject(body["accountInfoType"].ToString());
                    result = new SEAccountInfo();
                    result.Userid = long.Parse(accountInfo["userId"].ToString());
                    result.Balance = double.Parse(accountInfo["balance"].ToString());
                    result.Cost = double.Parse(accountInfo["cost"].ToString());
                    result.Payment = double.Parse(accountInfo["payment"].ToString());
                    result.BudgetType = int.Parse(accountInfo["budgetType"].ToString());
                    result.Budget = double.Parse(accountInfo["budget"].ToString());
                    result.RegDomain = accountInfo["regDomain"].ToString();
                    result.UserStat = Convert.ToInt32(accountInfo["userStat"].ToString());
                    // Rquota is set to this fixed value and is not read from the response.
                    result.Rquota = 100000;
                    JArray array = null;
                    array = (JArray)JsonConvert.DeserializeObject(accountInfo["regionTarget"].ToString());
                    int length = array.Count;
                    // An empty regionTarget leaves Regions at its default instead of an empty
                    // array.
                    if (length != 0)
                    {
                        result.Regions = new string[length];
                        for (int i = 0; i < length; i++)
                        {
                            result.Regions[i] = array[i].ToString();
                        }
                    }
                    // Compared in compact form, so a list holding only an empty string leaves
                    // ExcludeIp unset; an empty array leaves it unset too.
                    if (accountInfo["excludeIp"].ToString(Formatting.None) != "[\"\"]")
                    {
                        array = (JArray)JsonConvert.DeserializeObject(accountInfo["excludeIp"].ToString());
                        length = array.Count;
                        string[] excludeips = new string[length];
                        if (length != 0)
                        {
                            for (int i = 0; i < length; i++)
                            {
                                excludeips[i] = array[i].ToString();
                            }
                            result.ExcludeIp = excludeips;
                        }
                    }
                    // openDomains is required: if the key is missing, ToString on null throws and
                    // the whole result becomes null through the catch.
                    array = (JArray)JsonConvert.DeserializeObject(accountInfo["openDomains"].ToString());
                    length = array.Count;
                    string[] opendomains = new string[length];
                    if (length != 0)
                    {
                        for (int i = 0; i < length; i++)
                        {
                            opendomains[i] = array[i].ToString();
                        }
                        result.OpenDomains = opendomains;
                    }
                    // weeklyBudget is the only key checked for presence; e.g. [100,200] becomes
                    // double[]{100,200}, and an empty array leaves WeeklyBudget unset.
                    if (accountInfo["weeklyBudget"] != null)
                    {
                        array = (JArray)JsonConvert.DeserializeObject(accountInfo["weeklyBudget"].ToString());
                        length = array.Count;
                        double[] weeklybudgets = new double[length];
                        if (length != 0)
                        {
                            for (int i = 0; i < length; i++)
                            {
                                weeklybudgets[i] = double.Parse(array[i].ToString());
                            }
                            result.WeeklyBudget = weeklybudgets;
                        }
                    }
                }
                else {
                    result = new SEAccountInfo();
                    JArray failure = (JArray)JsonConvert.DeserializeObject(header["failures"].ToString());
                    result.Error = this.GetFailureMessage(failure);
                }
            }
            catch (Exception ex)
            {
                log.Error("TransResponseToAccountInfo() errors. jsonResponse:" + jsonResponse, ex);
            }
            return result;
        }


        /// <summary>
        /// Calling this or any of the members below throws NotImplementedException.
        /// </summary>
        public SEAccountInfo[] GetAccountsInfo()
        {
            throw new NotImplementedException();
        }

        public double GetBalance()
        {
            throw new NotImplementedException();
        }

        public OperResult Valitate()
        {
            throw new NotImplementedException();
        }

        public OperResult CheckUpdate()
        {
            throw new NotImplementedException();
        }

        public OperResult GetAllObject(List<string> idList)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IAPIInfoService 成员


        public string[] GetExcludeIp()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IAccountService 成员


        public OperResult UpdateExcludeIp(string[] ipList)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

/*
 * Sends JSON POST requests to the remote API and inspects the "header" section of the responses.
 * Post(url, data) sends a body the caller has built and sends it again, pausing 500 ms each time,
 * while the response reports error code 8000, up to 1000 attempts. Post(url) builds the request
 * envelope from the Header and Body properties through setJson and sends it once. Both set a
 * certificate callback on ServicePointManager for the whole process. IsSessionInvalid and
 * IsServiceInternalError read the response's header into ResHeader and look for particular failure
 * codes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Threading;
using BaiduAPIV3.CampaignServiceV3;
using System.Web.Script.Serialization;

namespace SEAPICommons.API.sogou
{
    internal class SogouHTTPBase
    {
        /// <summary>
        /// Static, so all instances share one logger. The null check in each constructor means it
        /// is created once.
        /// </summary>
        protected static log4net.ILog log = null;
        private SEAuthHeader _header = null;
        /// <summary>
        /// Raw JSON text that setJson inserts into the envelope verbatim, without escaping, so it
        /// must be valid JSON by itself.
        /// </summary>
        private string _body = string.Empty;

        public SogouHTTPBase() {
            if (log == null) {
                log = log4net.LogManager.GetLogger
                    (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            }//end of if
        }

        public SogouHTTPBase(SEAuthHeader header, string body)
        {
            _header = header;
            _body = body;
            if (log == null) {
                log = log4net.LogManager.GetLogger
                    (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            }//end of if
        }//end of SogouHTTP
        public SogouHTTPBase(SEAuthHeader header)
        {
            _header = header;
            if (log == null) {
                log = log4net.LogManager.GetLogger
                    (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            }//end of if
        }//end of SogouHTTP
        public SEAuthHeader Header {
            get { return _header; }
            set { _header = value; }
        }
        public string Body {
            get { return _body; }
            set { _body = value; }
        }
        public string Post(string url, string data)
        {
            log.Debug("start to post url=" + url);
            string result = null;
            int postCnt = 0;
            int maxCnt = 1000;//最大重试次数
            // postCnt grows after an internal-error response and after a WebException alike. After
            // 1000 attempts the method returns the last response it read, or null if every attempt
            // threw before reading one.
            while (postCnt < maxCnt) {
                try {
                    HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                    // 300000 ms, which is five minutes for each attempt.
                    req.Timeout = 300000;
                    // This replaces the process-wide callback, so it affects every HTTPS request
                    // in the AppDomain, not only this one.
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                    req.ProtocolVersion = HttpVersion.Version10;
                    req.Method = "POST";
                    req.ContentType = "application/json; charset=utf-8";
                    Encoding encoding = Encoding.GetEncoding("utf-8");
                    log.Info(String.Format("[threadid={0}] post url={1}", Thread.CurrentThread.ManagedThreadId, url));
                    using (Stream stream = req.GetRequestStream()) {
                        // GetByteCount gives the UTF-8 byte length rather than the character
                        // count, so multi-byte characters are written in full.
                        stream.Write(encoding.GetBytes(data), 0, encoding.GetByteCount(data));
                    }
                    #region send
                    using (WebResponse response = req.GetResponse()) {
                        using (Stream stream = response.GetResponseStream()) {
                            using (StreamReader reader = new StreamReader(stream)) {
                                result = reader.ReadToEnd();
                            }
                        }
                    }
                    log.Info(String.Format("[threadid={0}] post end.", Thread.CurrentThread.ManagedThreadId));
                    #endregion

                    //处理搜狗报服务器返回的INTERNAL_ERROR错误
                    if (IsServiceInternalError(result)) {
                        //服务器内部错误
                    }
                    else {
                        // Every response that is not error 8000 ends the loop. That includes
                        // non-JSON text, because IsServiceInternalError returns false on any parse
                        // exception.
                        break;
                    }
                    // The count is logged and the 500 ms pause taken only after an internal-error
                    // response. A WebException falls through to the next attempt with no pause.
                    log.Error("postCnt=" + postCnt.ToString());
                    Thread.Sleep(500);
                }
                catch (WebException webEx) {
                    log.Error(webEx.Message, webEx);
                }
                postCnt++;
            }//end of while
            return result;
        }
        public string Post(string url)
        {
            log.Debug("start to post url=" + url);
            string result = null;
            try {
                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                req.Timeout = 300000;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                req.ProtocolVersion = HttpVersion.Version10;

                // If setJson fails it returns an empty string, which is then posted as an empty
                // body.
                string data = setJson();

                req.Method = "POST";
                req.ContentType = "application/json; charset=utf-8";
                Encoding encoding = Encoding.GetEncoding("utf-8");
                log.Info(String.Format("[threadid={0}] post url={1}", Thread.CurrentThread.ManagedThreadId, url));
                using (Stream stream = req.GetRequestStream()) {
                    stream.Write(encoding.GetBytes(data), 0, encoding.GetByteCount(data));
                }
                #region send
                using (WebResponse response = req.GetResponse()) {
                    using (Stream stream = response.GetResponseStream()) {
                        using (StreamReader reader = new StreamReader(stream)) {
                            result = reader.ReadToEnd();
                        }
                    }
                }
                log.Info(String.Format("[threadid={0}] post end.", Thread.CurrentThread.ManagedThreadId));
                #endregion
                // The 500 ms pause follows every successful send and spaces out consecutive calls.
                // It is skipped when a WebException is thrown.
                Thread.Sleep(500);
            }
            catch (WebException webEx) {
                log.Error(webEx.Message, webEx);
            }


            // Null when a WebException was caught. Other exception types are not caught and reach
            // the caller.
            return result;
        }
        private string setJson()
        {
            string jsonHeader = string.Empty;
            try {
                // The token is read before _header is checked for null, so a null header throws
                // here, lands in the catch, and yields an empty string.
                string token = GlobalSetting.GetInstance().Decode ?
                    CryptoProvider.DesDecode(_header.Token) : _header.Token;
                if (_header != null) {
                    //request header
                    string var_agentpassword = JsonConvert.ToString(_header.AgentPassword ?? "");
                    string var_agentusername = JsonConvert.ToString(_header.AgentUserName ?? "");
                    string var_username = JsonConvert.ToString(_header.User ?? "");
                    string var_password = JsonConvert.ToString(_header.Password ?? "");
                    string var_token = JsonConvert.ToString(token ?? "");
                    string var_apiusertype = '"' + "api" + '"';

                    // The result has the form
                    // {"header":{"adType":1,"agentpassword":...,"agentusername":...,"apiusertype":"api","token":...,"username":...,"password":...},"body":<Body>}.
                    jsonHeader = "{\"header\":" + "{\"adType\":" + 1.ToString();
                    jsonHeader += ",\"agentpassword\":" + var_agentpassword + ",\"agentusername\":" + var_agentusername + ",\"apiusertype\":" + var_apiusertype + ",\"token\":" + var_token + ",\"username\":" + var_username + ",\"password\":" + var_password;
                    jsonHeader += "}," + "\"body\":" + _body + "}";
                }
            }
            catch (Exception) {
                return string.Empty;
            }
            return jsonHeader;
        }
        private static bool customCertificateValidation(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            // Accepts a certificate only when SslPolicyErrors is None.
            return error == SslPolicyErrors.None;
        }
        private void GetResponseHeader(WebResponse response)
        {
           
        }
        //证书验证回调方法
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Used as the process-wide callback in both Post methods. Any policy error, such as a
            // name mismatch or an untrusted chain, makes the request throw a WebException, which
            // Post(url, data) logs and retries.
            return errors == SslPolicyErrors.None;
        }
        public string ObjectToJson(object o)
        {
            StringBuilder jsonBuilder = new StringBuilder();
            JavaScriptSerializer s = new JavaScriptSerializer();
            // Raising MaxJsonLength to Int32.MaxValue stops large objects from failing against the
            // serializer's default length limit.
            s.MaxJsonLength = Int32.MaxValue;
            s.Serialize(o, jsonBuilder);
            return jsonBuilder.ToString();
        }

        /// <summary>
        /// Returns true only when header.desc is exactly "system failure" and some failure has code
        /// 8206 or 8427. Failures before the match are logged. Any exception, such as non-JSON
        /// input or a missing header, is logged and gives false.
        /// </summary>
        protected bool IsSessionInvalid(string response)
        {
            bool blnResult = false;
            try {
                JavaScriptSerializer s = new JavaScriptSerializer();
                s.MaxJsonLength = Int32.MaxValue;
                //序列化https://stackoverflow.com/questions/19439754/why-does-json-net-serialization-fail-with-value-cannot-be-null-parameter-nam

                JsonSerializerSettings settings = new JsonSerializerSettings();
                // Null JSON values are skipped instead of being assigned during deserialization of
                // ResHeader.
                settings.NullValueHandling = NullValueHandling.Ignore;

                JObject obj = (JObject)JsonConvert.DeserializeObject(response);


                // A missing "header" key gives null, so ToString throws and the method returns
                // false through the catch.
                Newtonsoft.Json.Linq.JToken failuresArrary = obj["header"];

                ResHeader objHeader =
                    JsonConvert.DeserializeObject<ResHeader>(failuresArrary.ToString(), settings);
                //判断错误  
                if (objHeader.desc == "system failure") {
                    // With no failures list, "system failure" alone does not count as an invalid
                    // session.
                    if (objHeader.failures != null) {//为验证session
                        foreach (BaiduAPIV3.CampaignServiceV3.Failure failure in objHeader.failures) {
                            //检查8206 sessionInvalid   8427	INVALID_TOKEN	token不可用
                            log.Error(failure.message + "\tcode=" + failure.code.ToString());
                            if (failure.code == 8206 || failure.code == 8427) {
                                blnResult = true;
                                break;
                            }//end of if

                        }
                    }
                }//end of if
            }
            catch (Exception ex) {
                log.Error(ex.Message, ex);
            }//end of try
            return blnResult;
        }//end of IsSessionInvalid

        /// <summary>
        /// Uses the same parsing rules as IsSessionInvalid but looks for code 8000. Post(url, data)
        /// calls it after each response to decide whether to retry.
        /// </summary>
        protected bool IsServiceInternalError(string response)
        {
            bool blnResult = false;
            try {
                JavaScriptSerializer s = new JavaScriptSerializer();
                s.MaxJsonLength = Int32.MaxValue;
                //序列化https://stackoverflow.com/questions/19439754/why-does-json-net-serialization-fail-with-value-cannot-be-null-parameter-nam

                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.NullValueHandling = NullValueHandling.Ignore;

                JObject obj = (JObject)JsonConvert.DeserializeObject(response);


                Newtonsoft.Json.Linq.JToken failuresArrary = obj["header"];

                ResHeader objHeader =
                    JsonConvert.DeserializeObject<ResHeader>(failuresArrary.ToString(), settings);
                //判断错误  
                if (objHeader.desc == "system failure") {
                    if (objHeader.failures != null) {
                        foreach (BaiduAPIV3.CampaignServiceV3.Failure failure in objHeader.failures) {
                            //检查8000 服务器内部错误
                            log.Error(failure.message + "\tcode=" + failure.code.ToString());
                            // The first 8000 stops the scan. Failures listed after it are not
                            // logged.
                            if (failure.code == 8000) {
                                blnResult = true;
                                break;
                            }//end of if
                        }
                    }
                }//end of if
            }
            catch (Exception ex) {
                log.Error(ex.Message, ex);
            }//end of try
            return blnResult;
        }//end of IsServiceInternalError
    }


}

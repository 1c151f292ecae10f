/*
 * Posts JSON to the Baidu NMS HTTP API and returns the raw response text. A caller sets Header and
 * Body, either through the constructor or the properties, and then calls Post. Post uses setJson
 * to wrap them in a header/body envelope, sends it, and retries when IsSystemFailures finds a
 * system failure with code 8206 in the reply. The log field is static, so every instance writes to
 * the logger created by the first instance constructed.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net.Security;
using System.Net.Cache;
using SEAPICommons.common;
using BaiduAPIV3.CampaignServiceV3;


namespace SEAPICommons.API.baidunms
{
    internal class BaiduNmsHttpBase
    {
        protected static log4net.ILog log;

        /// <summary>
        /// Supplies the uuid request header (ClientID) and the token, username, password and target
        /// for the envelope. If it is still null, Post throws a NullReferenceException, which its
        /// WebException handler does not catch.
        /// </summary>
        private SEAuthHeader _header = null;

        /// <summary>
        /// Holds JSON object members without the surrounding braces, for example
        /// "campaignId":[5,7]. setJson adds the braces.
        /// </summary>
        private string _body = string.Empty;

        public BaiduNmsHttpBase()
        {
            if (log == null)
            {
                log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            }
        }

        public BaiduNmsHttpBase(SEAuthHeader header, string body)
        {
            _header = header;
            _body = body;

            if (log == null)
            {
                log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            }
        }

        /// <summary>
        /// Baidu Api header  -  SEAuthHeader
        /// </summary>
        public SEAuthHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// content of the request
        /// </summary>
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }


        /// <summary>
        /// send the request to the url, and get response
        /// </summary>
        /// <param name="url">http post url</param>
        /// <returns>response</returns>
        public string Post(string url)
        {
            log.Debug("start to post url=" + url);

            string result = null;
            // The post-increment test lets the loop run at most three times, with count at 0, 1
            // and 2.
            int count = 0;

            while(count++ < 3)
            {
                
                try
                {
                    HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                    // Timeout is in milliseconds, so each attempt may wait up to five minutes.
                    request.Timeout = 300000;

                    // 获取查询 实际有用的header 是uuid 用户的唯一标识
                    request.Headers.Add("uuid", _header.ClientID);
                    // ServicePointManager is process-wide, so this callback covers every HTTPS
                    // connection in the application, not just this request. It accepts a
                    // certificate only when no SslPolicyErrors were reported.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                    request.ProtocolVersion = HttpVersion.Version10;
                    // setJson returns an empty string when Header is null or Body is empty, and
                    // the POST is then sent with no content.
                    string jsonData = setJson();
                    request.Method = "POST";
                    request.ContentType = "application/json; charset=utf-8";
                    Encoding encoding = Encoding.GetEncoding("utf-8");
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(encoding.GetBytes(jsonData), 0, encoding.GetByteCount(jsonData));
                    }
                    using (WebResponse response = request.GetResponse())
                    {
                        using (Stream stream = response.GetResponseStream())
                        {
                            using (StreamReader sr = new StreamReader(stream))
                            {
                                result = sr.ReadToEnd();
                            }
                        }
                    }


                    // Only the 8206 system failure causes a retry. Any other reply, including
                    // other error replies, ends the loop and is returned unchanged.
                    if(IsSystemFailures(result))
                    {
                        //若请求出现system failure,则休眠500毫秒再次请求（比如请求报告过快）
                        Thread.Sleep(500);
                    }
                    else
                        break;

                }
                catch (WebException we)
                {
                    // The exception is logged and the next attempt starts at once, without the
                    // pause. If all three attempts throw, null is returned. If an earlier attempt
                    // got a failure reply, that earlier text is returned instead.
                    log.Error(we.Message, we);

                }
            }
            return result;
        }


        /// <summary>
        /// Builds {"header":{"token":…,"username":…,"password":…[,"target":"…"]},"body":{Body}}.
        /// JsonConvert.ToString quotes and escapes each credential, writing null as an empty
        /// string. For example, Body "campaignId":[5] ends the text with
        /// "body":{"campaignId":[5]}}.
        /// </summary>
        private string setJson()
        {
            string result = string.Empty;
            if (_header != null && !string.IsNullOrEmpty(_body))
            {
                string userName = JsonConvert.ToString(_header.User ?? "");
                string password = JsonConvert.ToString(_header.Password ?? "");
                string token = JsonConvert.ToString(_header.Token ?? "");

                result = "{\"header\":{\"token\":" + token + ",\"username\":" + userName + ",\"password\":" + password;
                if (!string.IsNullOrEmpty(_header.Target))
                {
                    result += ",\"target\":\"" + _header.Target + "\"";
                }
                result += "},\"body\":{" + _body + "}}";
            }

            return result;
        }
        private static bool customCertificateValidation(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }

        private void GetResponseHeader(WebResponse response)
        {
        }
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }


        public string ObjectToJson(object o)
        {
            StringBuilder result = new StringBuilder();
            JavaScriptSerializer java = new JavaScriptSerializer();
            java.MaxJsonLength = int.MaxValue;
            java.Serialize(o, result);
            return result.ToString();
        }

        /// <summary>
        /// Returns true only when the header's desc is exactly "system failure" and a failure has
        /// code 8206. Failure messages are logged up to the match. A null, non-JSON or header-less
        /// response throws inside the try, is logged and yields false, so Post does not retry it.
        /// </summary>
        protected Boolean IsSystemFailures(string response)
        {
            Boolean result = false;
            try
            {
                JavaScriptSerializer java = new JavaScriptSerializer();
                java.MaxJsonLength = int.MaxValue;

                JObject jObject = (JObject)JsonConvert.DeserializeObject(response);
                string header = jObject["header"].ToString();
                ResHeader resHeader = java.Deserialize<ResHeader>(header);
                if (resHeader.desc == "system failure")
                {
                    if (resHeader.failures != null)
                    {
                        foreach (var f in resHeader.failures)
                        {
                            log.Error(f.message);
                            if (f.code == 8206)
                            {
                                result = true;
                                break;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
            return result;

        }
    }
}

/*
 * Sends JSON requests to the Shenma API with HttpWebRequest and returns the response text, or
 * writes it to a file. Callers set Header and Body, or pass them to the constructor, and then call
 * Post, Delete or DownloadFile. Each of these goes through GetPostResp, which builds the envelope
 * with setJson and returns the response stream, even for HTTP error replies. Get instead puts
 * query parameters into the URL and makes up to two attempts. One static log4net logger is shared
 * by all instances and is created on first construction. Server certificates pass only when
 * SslPolicyErrors is None.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;


namespace SEAPICommons.API.shenma
{
    /// <summary>
    /// HTTP请求父类
    /// </summary>
    class ShenmaHTTPBase
    {
        /// <summary>
        /// 请求header
        /// </summary>
        private SEAuthHeader _header = null;
        /// <summary>
        /// 请求body
        /// </summary>
        private string _body = string.Empty;
        private static string logger = null;
        protected static log4net.ILog log;
        /// <summary>
        /// 所有的post里面需要对数据进行JSON格式化，使用此全局类进行
        /// </summary>
        protected JavaScriptSerializer ser;


        /// <summary>
        /// This constructor sets the shared static logger; every public method here logs
        /// through it.
        /// </summary>
        public ShenmaHTTPBase()
        {
            if (null == log)
            {
                log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            }
        }
        /// <summary>
        /// This constructor initializes log through the parameterless constructor.
        /// </summary>
        public ShenmaHTTPBase(SEAuthHeader header, string body)
            : this()
        {
            this._header = header;
            this._body = body;
        }

        public SEAuthHeader Header
        {
            set { this._header = value; }
            get { return this._header; }
        }

        public string Body
        {
            set { this._body = value; }
            get { return this._body; }
        }

        /// <summary>
        /// http form get 获取数据
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public string Get(string url, Dictionary<string, string> queryParams)
        {
            log.Debug("start to get url=" + url);
            string urlStr = url;
            // queryParams must not be null. Pairs are joined as key=value& and the last & is
            // trimmed, e.g. {a:1,b:2} gives url?a=1&b=2; keys and values are not URL-encoded.
            if (queryParams.Count > 0)
            {
                urlStr = url + "?";
                foreach (KeyValuePair<string, string> kv in queryParams)
                {
                    urlStr += kv.Key + "=" + kv.Value;
                    urlStr += "&";
                }
                urlStr = urlStr.TrimEnd(new char[] { '&' });
            }
            WebRequest request = WebRequest.Create(urlStr);
            request.Method = "GET";
            // This changes the process-wide ServicePointManager callback. GetPostResp assigns that
            // callback rather than adding to it, which replaces whatever Get registered.
            System.Net.ServicePointManager.ServerCertificateValidationCallback += customCertificateValidation;

            int requestCount = 0;
            // At most two attempts are made. Only a WebException counts as a failed attempt; any
            // other exception propagates. After two failures the result is an empty string.
            while (requestCount < 2)
            {
                try
                {
                    WebResponse myResponse = request.GetResponse();
                    GetResponseHeader(myResponse);

                    Stream responseStream = myResponse.GetResponseStream();
                    StreamReader responseStreamReader = new StreamReader(responseStream);

                    log.Debug("end url=" + url);
                    return responseStreamReader.ReadToEnd();
                }
                catch (WebException)
                {
                    requestCount++;
                }
            }
            
            log.Debug("end url=" + url);
            return string.Empty;
        }


        /// <summary>
        /// Returns an empty string only when GetPostResp has no stream, i.e. a WebException without
        /// any response; HTTP error replies still yield their body text.
        /// </summary>
        public string Post(string url)
        {
            Stream respStream = GetPostResp(url, "POST");
            if (respStream != null)
            {
                StreamReader responseStreamReader = new StreamReader(respStream);
                return responseStreamReader.ReadToEnd();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// DELETE delete delete it!!!
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string Delete(string url)
        {
            Stream respStream = GetPostResp(url, "DELETE");
            if (respStream != null)
            {
                StreamReader responseStreamReader = new StreamReader(respStream);
                return responseStreamReader.ReadToEnd();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// 下载数据到指定文件
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="url"></param>
        public void DownloadFile(string filepath, string url)
        {
           // The whole response is first copied into memory in 1024-byte chunks and then written
           // at once. FileMode.Create overwrites an existing file. When there is no response
           // stream, no file is written and nothing is reported.
           Stream respStream = GetPostResp(url, "POST");
            if (respStream != null)
            {
                MemoryStream stream = new MemoryStream();
                int bufferSize = 1024;
                int currentRead;
                byte[] byteArray = new byte[bufferSize];
                while ((currentRead = respStream.Read(byteArray, 0, bufferSize))>0)
                {
                    stream.Write(byteArray, 0, currentRead);
                }
                stream.Position = 0;
                byte[] bytedata = new byte[stream.Length];
                stream.Read(bytedata, 0, bytedata.Length);
                stream.Seek(0, SeekOrigin.Begin);

                //写字节流到文件中  
                FileStream fs = new FileStream(filepath, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(bytedata);
                bw.Close();
                fs.Close();
            }
        }
 
        private Stream GetPostResp(string url, string method) 
        {
            log.Debug("start to post url=" + url);
            // The envelope is built before the request exists; with a null header it is an empty
            // string and an empty body is posted.
            string requestStr = setJson();
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
                               new RemoteCertificateValidationCallback(CheckValidationResult);
            // Requests are sent as HTTP/1.0.
            request.ProtocolVersion = HttpVersion.Version10;
            request.Method = method;
            request.ContentType = "application/json; charset=utf-8";
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");
            try
            {
                Stream reqStream = request.GetRequestStream();
                // 写入POST数据流   
                reqStream.Write(encoding.GetBytes(requestStr), 0, encoding.GetByteCount(requestStr));
                reqStream.Close();
                // 获取响应
                HttpWebResponse respond = request.GetResponse() as HttpWebResponse;
                log.Debug("end url=" + url);
                return respond.GetResponseStream();
            }
            catch (WebException se)
            {
                log.Debug("end url=" + url);
                log.Error(string.Format("ShenmaHTTPBase.Post({0}) failed.Exception:{1}", url, se.Message));
                // HTTP error statuses also raise WebException; their response is returned so
                // callers can read the API's error JSON. It is null for failures with no response,
                // such as a timeout.
                HttpWebResponse respond = se.Response as HttpWebResponse;

                return respond != null ? respond.GetResponseStream() : null;
            }
        }

        /// <summary>
        /// Each credential passes through JsonConvert.ToString, which quotes and escapes it, and a
        /// null becomes "". Result shape:
        /// {"header":{"source":"app","token":...,"username":...,"password":...},"body":{&lt;fragment&gt;}},
        /// with the body key left out when _body is empty.
        /// </summary>
        private string setJson()
        {
            string requestStr=string.Empty;
            if (_header != null)
            {
                string user = Newtonsoft.Json.JsonConvert.ToString(this.GetUser() ?? "");
                string password = Newtonsoft.Json.JsonConvert.ToString(this.GetPassword() ?? "");
                string token = Newtonsoft.Json.JsonConvert.ToString(this.GetToken() ?? "");
                requestStr = "{\"header\":{" +
                "\"source\":\"app\","
                 + "\"token\":" + token + "," +
                "\"username\":" + user + "," +
                "\"password\":" + password + "}";
                if (string.IsNullOrEmpty(_body) == false)
                    requestStr = requestStr + ",\"body\":{" + _body + "}";
                requestStr = requestStr + "}";

            }
            return requestStr;
        }






        private string GetPassword()
        {
            // When Invoker is "norrator", fixed credentials are sent and only the token comes from
            // the access info.
            if (SmGlobalSetting.Invoker == "norrator")
            {
                return "YOUR_PASSWORD";
            }
            else
            {
                return this._header.Password;
            }
                
        }

        /// <summary>
        /// Uses the same Invoker switch as GetPassword; otherwise it returns the header's User.
        /// </summary>
        private string GetUser()
        {
            if (SmGlobalSetting.Invoker == "norrator")
            {
                return "19";
            }
            else
            {
                return this._header.User;
            }
         
        }

        /// <summary>
        /// Under "norrator" the token is looked up through SmGlobalSetting on every call, using
        /// this request's header.
        /// </summary>
        private string GetToken()
        {
            if (SmGlobalSetting.Invoker == "norrator")
            {
                return SmGlobalSetting.GetInstance().GetAccessInfo(this._header).access_token;
            }
            else
            {
                return _header.Token;
            }
           
        }

        /// <summary>
        /// https证书验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cert"></param>
        /// <param name="chain"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private static bool customCertificateValidation(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            // Used by Get; CheckValidationResult applies the same rule for GetPostResp.
            return error == SslPolicyErrors.None;
        }

        private void GetResponseHeader(WebResponse response)
        {
        }

        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}

// Sender of the Qihoo (360 dianjing) API: system parameters (apiKey, accessToken, serveToken,
// appId) travel as HTTP request headers, the call's own parameters as a form (POST) or query
// string (GET). The reply's quota headers (quotaCost, quotaRemain) are kept, and ResultCode is
// 10000 when the reply carries no failures, else the code of its first failure.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace SEAPICommons.common
{
    public class HTTPBase
    {
        public const int SUCCESS_CODE = 10000;

        public Dictionary<string, string> SystemParams { get; set; }
        public int ResultCode { get; private set; }
        public int QuotaCost { get; private set; }
        public int QuotaRemain { get; private set; }

        /// <summary>POST, reply as XML.</summary>
        public string Post(string url, Dictionary<string, string> userDefParams)
        {
            return Send("POST", AddFormat(url, "xml"), userDefParams);
        }

        /// <summary>POST, reply as JSON.</summary>
        public string PostNew(string url, Dictionary<string, string> userDefParams)
        {
            return Send("POST", AddFormat(url, "json"), userDefParams);
        }

        /// <summary>GET, reply as JSON.</summary>
        public string Get(string url, Dictionary<string, string> userDefParams)
        {
            return Send("GET", AddFormat(url, "json"), userDefParams);
        }

        private static string AddFormat(string url, string format)
        {
            return url + (url.Contains("?") ? "&" : "?") + "format=" + format;
        }

        private static string Encode(Dictionary<string, string> pars)
        {
            StringBuilder sb = new StringBuilder();
            if (pars != null)
                foreach (KeyValuePair<string, string> kv in pars)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value ?? string.Empty));
                }
            return sb.ToString();
        }

        private string Send(string method, string url, Dictionary<string, string> userDefParams)
        {
            string form = Encode(userDefParams);
            if (method == "GET" && form.Length > 0) url += "&" + form;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = 300000;
            if (SystemParams != null)
                foreach (KeyValuePair<string, string> kv in SystemParams)
                    request.Headers[kv.Key] = kv.Value ?? string.Empty;
            if (method == "POST")
            {
                request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
                byte[] data = Encoding.UTF8.GetBytes(form);
                using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response == null) throw;
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            {
                int n;
                QuotaCost = int.TryParse(response.Headers["quotaCost"], out n) ? n : 0;
                QuotaRemain = int.TryParse(response.Headers["quotaRemain"], out n) ? n : 0;
                string body;
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) body = sr.ReadToEnd();
                ResultCode = ReadResultCode(body);
                return body;
            }
        }

        /// <summary>10000 without failures; otherwise the first failure's code (JSON "code":n or XML &lt;code&gt;n&lt;/code&gt;).</summary>
        private static int ReadResultCode(string body)
        {
            if (body == null) return SUCCESS_CODE;
            Match failures = Regex.Match(body, "\"failures\"\\s*:\\s*\\[\\s*\\{[^}]*?\"code\"\\s*:\\s*\"?(\\d+)");
            if (failures.Success) return int.Parse(failures.Groups[1].Value);
            Match xml = Regex.Match(body, "<failures>\\s*<item>\\s*<code>(\\d+)</code>");
            if (xml.Success) return int.Parse(xml.Groups[1].Value);
            return SUCCESS_CODE;
        }
    }

    /// <summary>Baidu's match types as its API numbers them.</summary>
    public enum BaiduMatchType { Exact = 1, Phrase = 2, Broad = 3 }

    /// <summary>What the ids of a Baidu V4 query are (the API's idType).</summary>
    public enum IdType { PlanId = 3, UnitId = 5, KeywordId = 11 }

    /// <summary>Yes/no flags such as PauseStatus (whether Pause is to be sent).</summary>
    public enum WhetherType { TYPE_NO = 0, TYPE_YES = 1 }
}

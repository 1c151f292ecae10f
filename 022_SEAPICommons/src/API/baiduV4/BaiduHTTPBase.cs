// Sender of Baidu's JSON API (V4): posts {"header":{...},"body":{Body}} to a service URL and
// returns the response text; Post(url, json) sends a request that the caller serialized whole.
// The token is decoded first when stored tokens are encrypted (GlobalSetting.IsTokenEncrypted).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using SEAPICommons.common;

namespace SEAPICommons.API.baiduV4
{
    /// <summary>
    /// Holds one request's header and body. Post(url) assembles the JSON from them, while Post(url,
    /// json) ignores both and sends the given text as it is.
    /// </summary>
    public class BaiduHTTPBase
    {
        private SEAuthHeader _header = null;
        /// <summary>
        /// Starts empty, so a request built without setting Body carries "body":{}.
        /// </summary>
        private string _body = string.Empty;

        public BaiduHTTPBase() { }

        public BaiduHTTPBase(SEAuthHeader header) { _header = header; }

        public BaiduHTTPBase(SEAuthHeader header, string body)
        {
            _header = header;
            _body = body;
        }

        public SEAuthHeader Header { get { return _header; } set { _header = value; } }

        /// <summary>The members of the body, without the braces, e.g. "campaignIds":[1,2].</summary>
        public string Body { get { return _body; } set { _body = value; } }

        public string Post(string url)
        {
            return Post(url, BuildJson());
        }

        public string Post(string url, string json)
        {
            BaseService.log.Debug("BaiduHTTPBase post url=" + url);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Timeout is in milliseconds, so 300000 allows five minutes for the reply.
            request.Timeout = 300000;
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            // A null json is sent as an empty request body instead of throwing.
            byte[] data = Encoding.UTF8.GetBytes(json ?? string.Empty);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            // GetResponse throws WebException on an error status, so a failed HTTP reply reaches
            // the caller as an exception, not as returned text.
            using (WebResponse response = request.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }

        public string ObjectToJson(object o)
        {
            StringBuilder result = new StringBuilder();
            JavaScriptSerializer java = new JavaScriptSerializer();
            // The serializer's default length limit would throw on long output; int.MaxValue lifts
            // it for large objects.
            java.MaxJsonLength = int.MaxValue;
            java.Serialize(o, result);
            return result.ToString();
        }

        private string BuildJson()
        {
            // With no header only the body is wrapped; for example, Body "campaignIds":[1,2] gives
            // {"body":{"campaignIds":[1,2]}}.
            if (_header == null) return "{\"body\":{" + _body + "}}";
            // The decoded token is used only in the JSON; _header.Token keeps its stored form.
            string token = GlobalSetting.GetInstance().IsTokenEncrypted ? CryptoProvider.DesDecode(_header.Token) : _header.Token;
            JavaScriptSerializer java = new JavaScriptSerializer();
            StringBuilder sb = new StringBuilder();
            // Header values pass through Serialize so quotes and backslashes are escaped, and null
            // values go out as "".
            sb.Append("{\"header\":{\"token\":").Append(java.Serialize(token ?? ""));
            sb.Append(",\"username\":").Append(java.Serialize(_header.User ?? ""));
            sb.Append(",\"password\":").Append(java.Serialize(_header.Password ?? ""));
            // The target key is written only when Target has text, so an empty Target leaves it
            // out entirely.
            if (!string.IsNullOrEmpty(_header.Target))
                sb.Append(",\"target\":").Append(java.Serialize(_header.Target));
            // _body is appended without escaping, so it must already be well-formed JSON members.
            sb.Append("},\"body\":{").Append(_body).Append("}}");
            return sb.ToString();
        }
    }
}

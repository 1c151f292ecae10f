// Shenma OAuth store: who calls the library (appSetting "SEAPI.Invoker"; "norrator" makes the
// Shenma sender use the suite's own API user with the account's OAuth token) and the access
// tokens per account, fetched from Shenma's /auth/OAuth2/accessTokenRequest and kept until they
// expire.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;

namespace SEAPICommons.API.shenma
{
    /// <summary>
    /// One account's token as parsed from Shenma's reply. expires is local time, already shortened
    /// by a minute of margin.
    /// </summary>
    public class AccessInfo
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public DateTime expires { get; set; }
    }

    public class SmGlobalSetting : ShenmaBaseService
    {
        /// <summary>
        /// Created once, on the class's first use. Every caller of GetInstance shares this instance
        /// and its token cache.
        /// </summary>
        private static readonly SmGlobalSetting _instance = new SmGlobalSetting();
        /// <summary>
        /// Keyed by the account's user name, with a null user stored under "". Access is guarded by
        /// locking this dictionary itself.
        /// </summary>
        private readonly Dictionary<string, AccessInfo> _tokens = new Dictionary<string, AccessInfo>();

        /// <summary>
        /// Read when the class's statics are initialized. Later changes to the configuration are
        /// not seen by this field.
        /// </summary>
        public static string Invoker = ConfigurationManager.AppSettings["SEAPI.Invoker"];

        public static SmGlobalSetting GetInstance() { return _instance; }

        /// <summary>The account's access token; requested again when absent or expired.</summary>
        public AccessInfo GetAccessInfo(SEAuthHeader header)
        {
            // The HTTP request runs inside the lock. Callers for any account wait while one token
            // is fetched, and one account never fetches two tokens at the same time.
            lock (_tokens)
            {
                AccessInfo info;
                // A cached token is reused only while its expires lies in the future; otherwise a
                // new one replaces it.
                if (_tokens.TryGetValue(header.User ?? string.Empty, out info) && info.expires > DateTime.Now)
                    return info;
                // If the request throws, the exception leaves the lock and the old cache entry
                // stays as it was.
                info = RequestAccessToken(header);
                _tokens[header.User ?? string.Empty] = info;
                return info;
            }
        }

        private static AccessInfo RequestAccessToken(SEAuthHeader header)
        {
            JObject req = new JObject(
                new JProperty("header", new JObject(new JProperty("username", header.User), new JProperty("password", header.Password), new JProperty("token", header.Token))),
                new JProperty("body", new JObject(new JProperty("grant_type", "password"))));
            // getAccessTokenRequestUrl is inherited from ShenmaBaseService.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(getAccessTokenRequestUrl);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            byte[] data = Encoding.UTF8.GetBytes(req.ToString());
            using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
            string text;
            using (WebResponse response = request.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) text = sr.ReadToEnd();
            // Accepts a reply wrapped in "body" and a flat one; without a "body" key the whole
            // document is read.
            JObject body = (JObject)(JObject.Parse(text)["body"] ?? JObject.Parse(text));
            // For example, expires_in 3600 gives expires = now + 3540 s. When the key is absent,
            // 3600 is assumed, giving the same result.
            int seconds = body["expires_in"] != null ? (int)body["expires_in"] : 3600;
            return new AccessInfo
            {
                access_token = (string)body["access_token"],
                refresh_token = (string)body["refresh_token"],
                expires = DateTime.Now.AddSeconds(seconds - 60)
            };
        }
    }
}

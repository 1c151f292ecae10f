/*
 * Builds a POST request to url with user agent, timeout, cookies and a URL-encoded body taken from
 * parameters. It returns the server's response unread; the caller reads and disposes it. Argument
 * checks throw before any request is made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Sends a form POST (application/x-www-form-urlencoded) and hands back the response.
    /// </summary>
    public static class HttpWebResponseUtility
    {
        /// <summary>
        /// This is used whenever the caller passes a null or empty userAgent.
        /// </summary>
        private const string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

        public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
        {
            // An empty url is rejected the same way as a null one.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            if (requestEncoding == null)
            {
                throw new ArgumentNullException("requestEncoding");
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.UserAgent = string.IsNullOrEmpty(userAgent) ? DefaultUserAgent : userAgent;
            if (timeout.HasValue)
            {
                // HttpWebRequest.Timeout is in milliseconds; without a value the request keeps its
                // default.
                request.Timeout = timeout.Value;
            }
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            // With no parameters, no body is written and the request goes out without one.
            if (parameters != null && parameters.Count > 0)
            {
                StringBuilder buffer = new StringBuilder();
                foreach (KeyValuePair<string, string> p in parameters)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.Append('&');
                    }
                    // Keys and values are percent-escaped and joined with '&', e.g. {a: "x y", b:
                    // null} gives "a=x%20y&b="; the escaped text is ASCII, so requestEncoding only
                    // turns it into bytes.
                    buffer.Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value ?? string.Empty));
                }
                byte[] data = requestEncoding.GetBytes(buffer.ToString());
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            // GetResponse throws a WebException for error statuses and timeouts instead of
            // returning them.
            return (HttpWebResponse)request.GetResponse();
        }
    }
}

/*
 * Downloads web pages over HTTP for a crawler and provides small text helpers used around that
 * work. Each download method builds a GET request, sets a user agent and sometimes an
 * authenticated proxy, reads the body with a chosen encoding, and rethrows any failure as a plain
 * Exception. The instance methods Download, DownloadQihooMobile and DownloadWithCookie pick their
 * user agent at random from a list that the static constructor loads once. The static
 * DownloadSoGou* methods send a Cookie header built partly from four static fields, then pass the
 * response's Set-Cookie text to DealCookie, which overwrites those fields, so each call shapes the
 * next one. GetHostName reduces a URL to a short host name, and the remaining helpers unescape
 * HTML entities, escape JSON text, collect word positions and resolve XSLT variables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using CrawlerLibrary.Entity;
using HtmlAgilityPack;
using log4net;
using System.Xml.XPath;
using System.Xml.Xsl;
using Common;
using System.Linq;

namespace CrawlerLibrary.Utility
{
    public class UtilHelper
    {
        /// <summary>
        /// ld cookie value sent by every DownloadSoGou* request; DealCookie replaces it whenever a
        /// response sets a non-empty ld value, so later requests carry the newest one.
        /// </summary>
        private static string id = "wpoUcyllll2ypALmlllllVlKNAtllllltXlOoZlllxllllllxAoll5@@@@@@@@@@";
        /// <summary>
        /// IPLOC cookie value sent by every DownloadSoGou* request and replaced by DealCookie in
        /// the same way as id.
        /// </summary>
        private static string ipLoc = "CN1100";
        /// <summary>
        /// SUID cookie value sent by DownloadSoGouFF, CR, AY and SG; DownloadSoGouIE sends its own
        /// fixed SUID literal instead, although its responses can still update this field through
        /// DealCookie.
        /// </summary>
        private static string SUID = "8241C23C3AE30D0A000000005032FB87";
        /// <summary>
        /// PHPSESSID cookie value sent by all five DownloadSoGou* methods and updated by
        /// DealCookie.
        /// </summary>
        private static string PHPSESSID = "ijgjmtn1ph3orcs3ut4gig5g54";
        /// <summary>
        /// DealCookie appends every non-empty ld value it finds, so the list grows by one for each
        /// such response and can hold repeats.
        /// </summary>
        private static List<string> idlist = new List<string>();
        /// <summary>
        /// User agents for the instance download methods; it starts empty and is filled by the
        /// static constructor before any method of the class runs.
        /// </summary>
        private static string[] ualist = new string[] { };
        /// <summary>
        /// One Random shared by every call, used only to index ualist.
        /// </summary>
        private static Random r = new Random();
        /// <summary>
        /// Runs once, before the first use of UtilHelper, so ualist is filled before any download
        /// picks an agent from it.
        /// </summary>
        static UtilHelper()
        {
            UserAgentList list = new UserAgentList();
            ualist = list.GetUaList().ToArray();
        }
        /// <summary>
        /// Fetches url with a random user agent, optional proxy and a baidu Referer, decompresses
        /// gzip or deflate bodies, and returns the text decoded with charSet, or with gb2312 when
        /// the response reports ISO-8859-1.
        /// </summary>
        public string Download(string url, string charSet, ProxySetting myProxy)
        {
            string result = "";

            HttpWebResponse res = null;
            HttpWebRequest request = null;

            try
            {
                // If ualist is empty, r.Next(0) returns 0 and ualist[0] throws
                // IndexOutOfRangeException, which the catch below rethrows as a download failure.
                int random = r.Next(ualist.Length);
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Method = "GET";
                if (myProxy != null)
                {
                    // The proxy URI is built as "address:port"; the true argument makes requests
                    // to local addresses bypass the proxy.
                    WebProxy proxy = new WebProxy(string.Format("{0}:{1}", myProxy.Address, myProxy.Port), true);
                    proxy.Credentials = new NetworkCredential(myProxy.UserName, myProxy.PassWord);
                    request.Proxy = proxy;
                }
                request.UserAgent = ualist[random];
                request.ProtocolVersion = HttpVersion.Version11;
                request.Accept = "*/*";
                request.ContentType = "text/plain;charset=UTF-8";
                // Because the request advertises gzip and deflate, the body is decompressed by
                // hand below according to the response's Content-Encoding.
                request.Headers.Add("Accept-Encoding", "gzip,deflate");
                request.Headers.Add("Accept-Language", "zh-CN");
                request.KeepAlive = true;
                request.Referer = "http://www.baidu.com/";
                // A new empty container per call gives the request no cookies and keeps none of
                // the response's cookies for later calls.
                CookieContainer cookie = new CookieContainer();
                request.CookieContainer = cookie;
                res = request.GetResponse() as HttpWebResponse;
                // The caller's charSet is used unless the server reports ISO-8859-1; for example,
                // a page sent as "text/html; charset=utf-8" is still decoded with charSet, not
                // UTF-8.
                if (res.CharacterSet == "ISO-8859-1")
                {
                    charSet = "gb2312";
                }
                Stream stream = null;
                // Content-Encoding is matched case-insensitively by substring, gzip first; any
                // other value reads the raw stream.
                if (res.ContentEncoding.ToLower().Contains("gzip"))
                {
                    stream = new System.IO.Compression.GZipStream(res.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress);
                }
                else if (res.ContentEncoding.ToLower().Contains("deflate"))
                {
                    stream = new System.IO.Compression.DeflateStream(res.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress);
                }
                else
                {
                    stream = res.GetResponseStream();
                }
                // An unknown charSet name makes Encoding.GetEncoding throw, and the catch reports
                // it like a network failure.
                StreamReader sr = new StreamReader(stream, System.Text.Encoding.GetEncoding(charSet));
                result = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                WebException wex = ex as WebException;
                // The message carries the numeric WebExceptionStatus for network errors; for any
                // other exception the text simply ends after "status: ".
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message + " status: " + (wex != null ? ((int)wex.Status).ToString() : ""));
            }
            finally
            {
                // Runs on success and failure alike, aborting the request and closing the response
                // so the connection is released before returning or rethrowing.
                if (request != null)
                {
                    request.Abort();
                }
                if (res != null) res.Close();
            }
            return result;
        }
        
        //根据手机url下载
        public string DownloadQihooMobile(string url, string charSet, ProxySetting myProxy)
        {
            // Same steps as Download except that no Referer is sent and there is no ISO-8859-1
            // check, so the body is always decoded with the caller's charSet.
            string result = "";

            HttpWebResponse res = null;
            HttpWebRequest request = null;
            try
            {
                // Same empty-list behaviour as in Download: an empty ualist makes ualist[0] throw,
                // which is rethrown as a download failure.
                int random = r.Next(ualist.Length);
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Method = "GET";
                if (myProxy != null)
                {
                    WebProxy proxy = new WebProxy(string.Format("{0}:{1}", myProxy.Address, myProxy.Port), true);
                    proxy.Credentials = new NetworkCredential(myProxy.UserName, myProxy.PassWord);
                    request.Proxy = proxy;
                }
                request.UserAgent = ualist[random];

                request.ProtocolVersion = HttpVersion.Version11;
                request.Accept = "*/*";
                request.ContentType = "text/plain;charset=UTF-8";
                request.Headers.Add("Accept-Encoding", "gzip,deflate");
                request.Headers.Add("Accept-Language", "zh-CN");
                request.KeepAlive = true;
                CookieContainer cookie = new CookieContainer();
                request.CookieContainer = cookie;
                res = request.GetResponse() as HttpWebResponse;
                Stream stream = null;
                if (res.ContentEncoding.ToLower().Contains("gzip"))
                {
                    stream = new System.IO.Compression.GZipStream(res.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress);
                }
                else if (res.ContentEncoding.ToLower().Contains("deflate"))
                {
                    stream = new System.IO.Compression.DeflateStream(res.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress);
                }
                else
                {
                    stream = res.GetResponseStream();
                }
                // The encoding comes straight from charSet, so a wrong name fails here and is
                // rethrown below.
                StreamReader sr = new StreamReader(stream, System.Text.Encoding.GetEncoding(charSet));
                result = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                WebException wex = ex as WebException;
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message + " status: " + (wex != null ? ((int)wex.Status).ToString() : ""));
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (res != null) res.Close();
            }
            return result;
        }

        public string DownloadWithCookie(string url, string charSet, ProxySetting myProxy)
        {
            // Makes two requests: the first to the cookie host only collects three cookie values
            // from its Set-Cookie headers, and the second fetches url with those values attached.
            string result = "";
            HttpWebResponse res = null;
            HttpWebRequest request = null;
            string H_PS_PSSID = string.Empty;
            string BDSVRTM = string.Empty;
            string BAIDUID = string.Empty;
            try
            {
                // The index is drawn once, so both requests carry the same user agent.
                int random = r.Next(ualist.Length);

                HttpWebRequest cookieRequest = (HttpWebRequest)HttpWebRequest.Create(HostSettings.Get("BaiduCookieHost", "http://www.baidu.com") + "/");
                cookieRequest.UserAgent = ualist[random];
                cookieRequest.KeepAlive = true;
                if (myProxy != null)
                {
                    WebProxy proxy = new WebProxy(string.Format("{0}:{1}", myProxy.Address, myProxy.Port), true);
                    proxy.Credentials = new NetworkCredential(myProxy.UserName, myProxy.PassWord);
                    cookieRequest.Proxy = proxy;
                }
                cookieRequest.ProtocolVersion = HttpVersion.Version11;
                HttpWebResponse cookieResponse = cookieRequest.GetResponse() as HttpWebResponse;
                // Only headers named exactly "Set-Cookie" are read; each name below is searched
                // within the whole header value.
                for (int j = 0; j < cookieResponse.Headers.Count; j++)
                {
                    if (cookieResponse.Headers.Keys[j] == "Set-Cookie")
                    {
                        string str = cookieResponse.Headers[j];
                        int start;
                        int end;
                        //取得H_PS_PSSID
                        if (str.Contains("H_PS_PSSID="))
                        {
                            // 11 is the length of "H_PS_PSSID="; for "H_PS_PSSID=123_456; path=/"
                            // start points at "1" and end at the next ';', giving "123_456". If no
                            // ';' follows, end is -1 and Substring throws, which the catch
                            // rethrows.
                            start = str.IndexOf("H_PS_PSSID=") + 11;
                            end = str.IndexOf(";", start);
                            H_PS_PSSID = str.Substring(start, end - start);
                        }
                        //取得BDSVRTM
                        if (str.Contains("BDSVRTM="))
                        {
                            // 8 is the length of "BDSVRTM="; the value runs up to the next ';',
                            // with the same throw when none follows.
                            start = str.IndexOf("BDSVRTM=") + 8;
                            end = str.IndexOf(";", start);
                            BDSVRTM = str.Substring(start, end - start);
                        }
                        //取得BAIDUID
                        if (str.Contains("BAIDUID="))
                        {
                            // 8 is the length of "BAIDUID="; extraction works as for the two names
                            // above.
                            start = str.IndexOf("BAIDUID=") + 8;
                            end = str.IndexOf(";", start);
                            BAIDUID = str.Substring(start, end - start);
                        }
                    }
                }
                // The cookie exchange is closed before the real request is made.
                cookieRequest.Abort();
                cookieResponse.Close();

                // The second request reuses the proxy settings and the user agent picked for the
                // first one.
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Method = "GET";
                if (myProxy != null)
                {
                    WebProxy proxy = new WebProxy(string.Format("{0}:{1}", myProxy.Address, myProxy.Port), true);
                    proxy.Credentials = new NetworkCredential(myProxy.UserName, myProxy.PassWord);
                    request.Proxy = proxy;
                }

                request.UserAgent = ualist[random];
                request.KeepAlive = true;
                request.ProtocolVersion = HttpVersion.Version11;
                request.Referer = "http://www.baidu.com/";
                CookieContainer cookie = new CookieContainer();
                Cookie cook = null;
                // A cookie that was not found still goes out with an empty value, because the
                // locals start as string.Empty.
                cook = new Cookie("BDSVRTM", BDSVRTM); cook.Domain = ".baidu.com"; cookie.Add(cook);
                cook = new Cookie("H_PS_PSSID", H_PS_PSSID); cook.Domain = ".baidu.com"; cookie.Add(cook);
                cook = new Cookie("BAIDUID", BAIDUID); cook.Domain = ".baidu.com"; cookie.Add(cook);
                request.CookieContainer = cookie;
                res = request.GetResponse() as HttpWebResponse;
                if (res.CharacterSet == "ISO-8859-1")
                {
                    charSet = "gb2312";
                }
                // This method sends no Accept-Encoding header and reads the response stream
                // without decompressing it.
                StreamReader sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.GetEncoding(charSet));
                result = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                // Unlike Download, the message here carries no WebExceptionStatus code.
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message);
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (res != null) res.Close();
            }
            return result;
        }

        public static string DownloadSoGouFF(string url, string charSet, ProxySetting myProxy)
        {
            // Fetches url with a fixed desktop-browser profile, sends a Cookie header built from
            // fixed values and the shared static fields, then feeds the response cookies to
            // DealCookie so the next call sends the updated values.
            string result = "";
            HttpWebResponse res = null;
            HttpWebRequest request = null;
            string accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            try
            {
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                if (url.IndexOf("http://www.google.com") != -1)
                {
                    request.Referer = "http://www.google.com.hk/";
                }
                request.Method = "GET";
                if (myProxy != null)
                {
                    WebProxy proxy = new WebProxy(string.Format("{0}:{1}", myProxy.Address, myProxy.Port), true);
                    proxy.Credentials = new NetworkCredential(myProxy.UserName, myProxy.PassWord);
                    request.Proxy = proxy;
                }
                // The user agent is fixed, and ualist is not used.
                request.UserAgent = @"Mozilla/5.0 (Windows NT 6.1; rv:14.0) Gecko/20100101 Firefox/14.0.1";
                request.Accept = accept;
                request.Headers.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                request.Referer = url;
                // The Cookie header is set as raw text; no CookieContainer is used, so this string
                // is exactly what the server receives.
                request.Headers["Cookie"] = "IPLOC=" + ipLoc + ";SSUID=8241C23C062164246918349D1BCE5669;SUID=" + SUID +
                    "; SUV=1345627700805877;ABTEST=2|1345632574|v11; ld=" + id +
                    ";PHPSESSID=" + PHPSESSID + ";sct=1; sst0=412;";
                request.ProtocolVersion = HttpVersion.Version11;
                request.AllowAutoRedirect = true;
                res = request.GetResponse() as HttpWebResponse;
                string cookie = "";
                // All Set-Cookie values are concatenated into one string, in header order, for
                // DealCookie to scan.
                for (int j = 0; j < res.Headers.Count; j++)
                {
                    if (res.Headers.Keys[j] == "Set-Cookie")
                        cookie += res.Headers[j];
                }
                // This updates id, ipLoc, SUID and PHPSESSID for every later DownloadSoGou* call;
                // if the text lacks a ';' after a matched name, DealCookie throws and this
                // download fails.
                DealCookie(cookie);
                // The charSet parameter is not used here: the body is decoded with the charset the
                // response reports, or gb2312 when that is ISO-8859-1.
                string result_CharSet = res.CharacterSet;
                if (res.CharacterSet == "ISO-8859-1")
                {
                    result_CharSet = "gb2312";
                }
                StreamReader sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.GetEncoding(result_CharSet));
                result = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message);
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (res != null) res.Close();
            }
            return result;
        }
        public static string DownloadSoGouIE(string url, string charSet, ProxySetting myProxy)
        {
            // Same flow as DownloadSoGouFF with a different fixed browser profile, except that the
            // body is decoded with the caller's charSet unless the response reports ISO-8859-1.
            string result = "";
            HttpWebResponse res = null;
            HttpWebRequest request = null;
            string accept = "image/jpeg, application/x-ms-application, image/gif, application/xaml+xml, image/pjpeg, application/x-ms-xbap, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
            try
            {
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                if (url.IndexOf("http://www.google.com") != -1)
                {
                    request.Referer = "http://www.google.com.hk/";
                }
                request.Method = "GET";
                if (myProxy != null)
                {
                    WebProxy proxy = new WebProxy(string.Format("{0}:{1}", myProxy.Address, myProxy.Port), true);
                    proxy.Credentials = new NetworkCredential(myProxy.UserName, myProxy.PassWord);
                    request.Proxy = proxy;
                }
                request.UserAgent = @"Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/5.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0; .NET4.0C; .NET4.0E)";
                request.Accept = accept;
                request.Headers.Add("Accept-Language", "zh-CN");
                // SUID is a fixed literal in this header, so the SUID field is not sent by this
                // method even though DealCookie may update it from the response.
                request.Headers["Cookie"] = "YYID=8BD1A8C3DF65FFE44606FAEA1C1A0774; SUID=8241C23C2E600A0A4F84E5B400079537;" +
                    "SMYUV=1335328410468421;IPLOC=" + ipLoc + ";SUV=00BB348D3CC241824FE282D2B3048121; ld=" + id +
                    "; sct=23; ABTEST=1|1345631023|v11; SSUID=8241C23C3952315D2118B329D5841454; quanneng_search=1340170191785; winw=1366;PHPSESSID=" + PHPSESSID + ";";
                request.Referer = url;
                request.ProtocolVersion = HttpVersion.Version11;
                request.AllowAutoRedirect = true;
                res = request.GetResponse() as HttpWebResponse;
                if (res.CharacterSet == "ISO-8859-1")
                {
                    charSet = "gb2312";
                }
                string cookie = "";
                for (int j = 0; j < res.Headers.Count; j++)
                {
                    if (res.Headers.Keys[j] == "Set-Cookie")
                        cookie += res.Headers[j];
                }
                // The cookies are processed before the body is read, so the shared fields are
                // updated even if decoding the body then fails.
                DealCookie(cookie);
                StreamReader sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.GetEncoding(charSet));
                result = sr.ReadToEnd();
                res.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message);
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (res != null) res.Close();
            }
            return result;
        }
        public static string DownloadSoGouCR(string url, string charSet, ProxySetting myProxy)
        {
            // Same flow as DownloadSoGouIE with another fixed browser profile; the shared SUID
            // field is used in this Cookie header.
            string result = "";
            HttpWebResponse res = null;
            HttpWebRequest request = null;
            string accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            try
            {
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                if (url.IndexOf("http://www.google.com") != -1)
                {
                    request.Referer = "http://www.google.com.hk/";
                }
                request.Method = "GET";
                if (myProxy != null)
                {
                    WebProxy proxy = new WebProxy(string.Format("{0}:{1}", myProxy.Address, myProxy.Port), true);
                    proxy.Credentials = new NetworkCredential(myProxy.UserName, myProxy.PassWord);
                    request.Proxy = proxy;
                }
                request.UserAgent = @"Mozilla/5.0 (Windows NT 6.1) AppleWebKit/536.5 (KHTML, like Gecko) Chrome/19.0.1084.46 Safari/536.5";
                request.Accept = accept;
                request.Headers.Add("Accept-Language", "zh-CN,zh;q=0.8");
                // The Cookie header mixes fixed values with the id, ipLoc, SUID and PHPSESSID
                // fields as they stand at the moment of the call.
                request.Headers["Cookie"] = "ABTEST=7|1345626438|v11;SSUID=8241C23C762FA992320D62C973FA9D3A;" +
                    " SUV=1345526826817886; sct=4; ld=" + id +
                    "; sst0=826; IPLOC=" + ipLoc + "; SUID=" + SUID + ";PHPSESSID=" + PHPSESSID + ";";
                request.ProtocolVersion = HttpVersion.Version11;
                request.AllowAutoRedirect = true;
                request.Referer = url;

                res = request.GetResponse() as HttpWebResponse;
                if (res.CharacterSet == "ISO-8859-1")
                {
                    charSet = "gb2312";
                }
                string cookie = "";
                for (int j = 0; j < res.Headers.Count; j++)
                {
                    if (res.Headers.Keys[j] == "Set-Cookie")
                        cookie += res.Headers[j];
                }
                DealCookie(cookie);
                StreamReader sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.GetEncoding(charSet));
                result = sr.ReadToEnd();
                res.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message);
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (res != null) res.Close();
            }
            return result;
        }

        public static string DownloadSoGouAY(string url, string charSet, ProxySetting myProxy)
        {
            // Same flow as DownloadSoGouCR with another fixed profile and an "en-US"
            // Accept-Language header.
            string result = "";
            HttpWebResponse res = null;
            HttpWebRequest request = null;
            string accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0";
            try
            {
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                if (url.IndexOf("http://www.google.com") != -1)
                {
                    request.Referer = "http://www.google.com.hk/";
                }
                request.Method = "GET";
                if (myProxy != null)
                {
                    WebProxy proxy = new WebProxy(string.Format("{0}:{1}", myProxy.Address, myProxy.Port), true);
                    proxy.Credentials = new NetworkCredential(myProxy.UserName, myProxy.PassWord);
                    request.Proxy = proxy;
                }
                request.UserAgent = @"Mozilla/5.0 (Windows NT 6.1) AppleWebKit/535.12 (KHTML, like Gecko) Maxthon/3.4.2.3000 Chrome/18.0.966.0 Safari/535.12";
                request.Accept = accept;
                request.Headers.Add("Accept-Language", "en-US");
                request.Headers["Cookie"] = "SUID=" + SUID + ";ABTEST=7|1345626795|v11;SSUID=8241C23C3E6A1570424D199281F07286;" +
                    " SUV=1345527699999741;  sct=2; sst0=954; IPLOC=" + ipLoc + "; ld=" + id +
                    ";PHPSESSID=" + PHPSESSID + ";";
                request.ProtocolVersion = HttpVersion.Version11;
                request.AllowAutoRedirect = true;
                request.Referer = url;
                res = request.GetResponse() as HttpWebResponse;
                if (res.CharacterSet == "ISO-8859-1")
                {
                    charSet = "gb2312";
                }
                string cookie = "";
                for (int j = 0; j < res.Headers.Count; j++)
                {
                    if (res.Headers.Keys[j] == "Set-Cookie")
                        cookie += res.Headers[j];
                }
                DealCookie(cookie);
                StreamReader sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.GetEncoding(charSet));
                result = sr.ReadToEnd();
                res.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message);
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (res != null) res.Close();
            }
            return result;
        }
        public static string DownloadSoGouSG(string url, string charSet, ProxySetting myProxy)
        {
            // Same flow as DownloadSoGouCR with another fixed browser profile and a longer fixed
            // cookie set.
            string result = "";
            HttpWebResponse res = null;
            HttpWebRequest request = null;
            string accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            try
            {
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                if (url.IndexOf("http://www.google.com") != -1)
                {
                    request.Referer = "http://www.google.com.hk/";
                }
                request.Method = "GET";
                if (myProxy != null)
                {
                    WebProxy proxy = new WebProxy(string.Format("{0}:{1}", myProxy.Address, myProxy.Port), true);
                    proxy.Credentials = new NetworkCredential(myProxy.UserName, myProxy.PassWord);
                    request.Proxy = proxy;
                }
                request.UserAgent = @"Mozilla/5.0 (Windows NT 6.1) AppleWebKit/535.1 (KHTML, like Gecko) Chrome/14.0.802.30 Safari/535.1 SE 2.X MetaSr 1.0";
                request.Accept = accept;
                request.Headers.Add("Accept-Language", "zh-CN,zh;q=0.8");
                // The fixed ad, SSUID and other values come first, then the four shared fields at
                // the end of the header.
                request.Headers["Cookie"] = "YYID=459FED8E6981D16DEA09D34E0BA8FB59; quanneng_search=1345544384238; ABTEST=4|1345626762|v11;" +
                    " ad=0Zllllllll25iMbClllllVl7086lllll5GJxkkllll7lllll9Vxlw@@@@@@@@@@@; SMYUV=1344822922959385;SUV=000C7F353CC241825019E33CD17E2099;SSUID=8241C23CAF8EA5E4F17E29262942EF95;m=459FED8E6981D16DEA09D34E0BA8FB59;" +
                    " SUID=" + SUID + "; IPLOC=" + ipLoc + "; ld=" + id + ";PHPSESSID=" + PHPSESSID + ";";
                request.ProtocolVersion = HttpVersion.Version11;
                request.AllowAutoRedirect = true;
                request.Referer = url;

                res = request.GetResponse() as HttpWebResponse;
                if (res.CharacterSet == "ISO-8859-1")
                {
                    charSet = "gb2312";
                }
                string cookie = "";
                for (int j = 0; j < res.Headers.Count; j++)
                {
                    if (res.Headers.Keys[j] == "Set-Cookie")
                        cookie += res.Headers[j];
                }
                DealCookie(cookie);
                StreamReader sr = new StreamReader(res.GetResponseStream(), System.Text.Encoding.GetEncoding(charSet));
                result = sr.ReadToEnd();
                res.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message);
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (res != null) res.Close();
            }
            return result;
        }

        public string DownloadMobile(string url, string charSet, ProxySetting myProxy)
        {
            // The proxy argument is discarded, so this method always connects directly whatever
            // the caller passes.
            myProxy = null;
            string result = "";
            HttpWebResponse res = null;
            HttpWebRequest request = null;
            try
            {
                request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Method = "GET";
                // A fixed mobile user agent is used, and ualist is not consulted.
                request.UserAgent = "Mozilla/5.0 (iPhone; CPU iPhone OS 7_0 like Mac OS X) AppleWebKit/537.51.1 (KHTML, like Gecko)"
                    + " Mobile/11A465 baiduboxapp/0_0.0.6.4_enohpi_6311_046/0.7_2C2%255enohPi/1099a/"
                    + "D95E1A1D9C288EEFA742F46C2AA04B16E8912CE7DFGLCLIPDIP/1";

                request.ProtocolVersion = HttpVersion.Version11;
                request.Accept = "*/*";
                request.ContentType = "text/plain;charset=UTF-8";
                request.Headers.Add("Accept-Encoding", "gzip,deflate");
                request.Headers.Add("Accept-Language", "zh-CN");
                request.KeepAlive = true;
                CookieContainer cookie = new CookieContainer();
                request.CookieContainer = cookie;
                res = request.GetResponse() as HttpWebResponse;
                // From here on the handling matches Download: the gb2312 fallback, manual gzip or
                // deflate decompression, and the same error message with its status code.
                if (res.CharacterSet == "ISO-8859-1")
                {
                    charSet = "gb2312";
                }
                Stream stream = null;
                if (res.ContentEncoding.ToLower().Contains("gzip"))
                {
                    stream = new System.IO.Compression.GZipStream(res.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress);
                }
                else if (res.ContentEncoding.ToLower().Contains("deflate"))
                {
                    stream = new System.IO.Compression.DeflateStream(res.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress);
                }
                else
                {
                    stream = res.GetResponseStream();
                }

                StreamReader sr = new StreamReader(stream, System.Text.Encoding.GetEncoding(charSet));
                result = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                WebException wex = ex as WebException;
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message + " status: " + (wex != null ? ((int)wex.Status).ToString() : ""));
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (res != null) res.Close();
            }
            return result;
        }


        /// <summary>
        /// The text escaped as JSON string content, without the surrounding quotes; null gives an
        /// empty string.
        /// </summary>
        public static string JsonEsc(string s)
        {
            // JsonConvert.ToString returns a quoted JSON literal; for the input a"b it yields
            // "a\"b" including the outer quotes.
            string q = Newtonsoft.Json.JsonConvert.ToString(s ?? string.Empty);
            // Dropping the first and last characters removes those quotes, so a"b becomes a\"b and
            // an empty input gives "".
            return q.Substring(1, q.Length - 2);
        }

        public static string GetHostName(string url)
        {
            // Strips any run of leading '.', '@', '&', space or newline characters; only the start
            // of the string is trimmed.
            url = url.TrimStart(new char[] { '.', '@', '&', ' ', '\n' }); ///清除无用字符
            // Only the text before the first space is kept, so "baidu.com/x more" becomes
            // "baidu.com/x".
            url = url.Split(new char[] { ' ' })[0];
            if (url.IndexOf("http://") == -1 && url.IndexOf("https://") == -1)
            {
                url = "http://" + url;
            }

            try
            {
                Uri u = new System.Uri(url);
                url = u.Host;
            }
            catch (Exception ex)
            {
                throw new Exception("解析: uri=" + url + ",ex=" + ex);
            }

            string domain_suffix = "", domain = "", result = "";
            // Order matters because the first matching suffix wins: ".com.cn" sits before ".com"
            // and ".cn" so "x.com.cn" keeps its full two-part suffix.
            string[] domain_suffix_array = ".com.cn|.net.cn|.org.cn|.gov.cn|.com|.net|.cn|.org|.cc|.me|.tel|.mobi|.asia|.biz|.info|.name|.tv|.hk|.公司|.中国|.网络".Split(new char[] { '|' });
            for (int i = 0; i < domain_suffix_array.Length; i++)
            {
                if (url.EndsWith(domain_suffix_array[i].ToLower()))
                {
                    domain_suffix = domain_suffix_array[i].ToString();
                    // domain is the host with the suffix cut off; for "news.sina.com.cn" and
                    // ".com.cn" it is "news.sina".
                    domain = url.Substring(0, url.Length - domain_suffix_array[i].Length);
                    // With a dot inside, at most the two labels nearest the suffix are kept:
                    // "news.sina" gives "news.sina.com.cn", and "a.b.example.com" gives
                    // "b.example.com".
                    if (domain.IndexOf('.') > 0)
                    {
                        string[] arr = domain.Split(new char[] { '.' });
                        result = arr.GetValue(arr.Length - 1).ToString() + domain_suffix;
                        if (arr.Length > 1)
                        {
                            if (arr.GetValue(arr.Length - 2).ToString().ToLower().Trim() != "www")
                            {
                                result = arr.GetValue(arr.Length - 2).ToString() + "." + result;
                            }
                        }

                        return result;
                    }
                    else
                    {
                        // With no dot left, the host was already short, so "baidu.com" is returned
                        // as "baidu.com".
                        result = domain + domain_suffix;
                        return result;
                    }
                }
                else
                {
                    result = url;
                }

            }
            return url;
        }

        /// <summary>
        /// Scans Set-Cookie text for four names and copies each non-empty value into its static
        /// field, which the DownloadSoGou* methods send on their next call; an empty string changes
        /// nothing.
        /// </summary>
        public static void DealCookie(string cookie)
        {
            // IndexOf returns -1 when "ld=" is absent, so -1 + 3 = 2 is the "not found" value
            // tested next; the same pattern gives 5, 4 and 9 for the other names.
            int startIndex = cookie.IndexOf("ld=") + 3;
            int endIndex;
            string newStr;
            if (startIndex != 2)
            {
                // The value runs to the next ';'; if none follows, endIndex is -1 and Substring
                // throws ArgumentOutOfRangeException, which the calling download rethrows.
                endIndex = cookie.IndexOf(';', startIndex);
                newStr = cookie.Substring(startIndex, endIndex - startIndex);
                // An empty value such as "ld=;" leaves the current id in place and adds nothing to
                // idlist.
                if (newStr.Length > 0)
                {
                    idlist.Add(newStr);
                    id = newStr;
                }
            }
            //IPLOC
            startIndex = cookie.IndexOf("IPLOC=") + 6;
            // 5 is the "not found" value here, because IndexOf returned -1 and the name "IPLOC="
            // is 6 characters long.
            if (startIndex != 5)
            {
                endIndex = cookie.IndexOf(';', startIndex);
                newStr = cookie.Substring(startIndex, endIndex - startIndex);
                if (newStr.Length > 0)
                {
                    ipLoc = newStr;
                }
            }
            //SUID
            startIndex = cookie.IndexOf("SUID=") + 5;
            if (startIndex != 4)
            {
                endIndex = cookie.IndexOf(';', startIndex);
                newStr = cookie.Substring(startIndex, endIndex - startIndex);
                if (newStr.Length > 0)
                {
                    SUID = newStr;
                }
            }
            //PHPSESSID
            startIndex = cookie.IndexOf("PHPSESSID=") + 10;
            // 9 is the "not found" value here; the extraction then works as for the names above.
            if (startIndex != 9)
            {
                endIndex = cookie.IndexOf(';', startIndex);
                newStr = cookie.Substring(startIndex, endIndex - startIndex);
                if (newStr.Length > 0)
                {
                    PHPSESSID = newStr;
                }
            }
        }

        /// <summary>
        /// html特殊字符串还原
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ConvertHtmlSpecialChar2Normal(string str)
        {
            // Null and empty input are returned as they are.
            if (string.IsNullOrEmpty(str)) return str;
            string result = str;
            result = result.Replace("&gt;", ">");
            result = result.Replace("&lt;", "<");
            // Each entity is replaced in one pass, in this order. For example, "&amp;gt;" becomes
            // "&gt;", not ">", because &gt; was already handled. Numeric entities such as "&#39;"
            // are left as they are.
            result = result.Replace("&amp;", "&");
            result = result.Replace("&quot;", "\"");
            result = result.Replace("&reg;", "®");
            result = result.Replace("&copy;", "©");
            result = result.Replace("&trade;", "™");
            // The named space entities are mapped to space characters, with &nbsp; handled last.
            result = result.Replace("&ensp;", " ");//半角空格
            result = result.Replace("&emsp;", " ");//全角空格
            result = result.Replace("&nbsp;", " ");//半角空格
            return result;
        }

        /// <summary>
        /// 添加红色的词语链表
        /// </summary>
        /// <param name="redWords">词语字典</param>
        /// <param name="pos">位置</param>
        /// <returns></returns>
        public static bool AddRedWordToList(Dictionary<string, List<int>> redWords, string rWord, int pos)
        {
            // Records that word rWord appears at position pos, with each position kept once per
            // word.
            bool result = true;
            // false is returned only for a null dictionary or word; every other call returns true,
            // whether or not a position was added.
            if (redWords == null || rWord == null) return false;
            if (!redWords.ContainsKey(rWord))
            {
                // A new word starts its own list with this position; for example, adding ("a",3),
                // ("a",3) and then ("a",5) leaves {"a": [3, 5]}.
                List<int> nums = new List<int>();
                nums.Add(pos);
                redWords.Add(rWord, nums);
            }
            else
            {
                // A repeated position is skipped; Contains scans the whole list, so the cost grows
                // with the number of positions stored for the word.
                if (!redWords[rWord].Contains(pos))
                {
                    redWords[rWord].Add(pos);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Resolves an XPath variable by name from the argument list held by the evaluation context,
    /// letting XPath expressions read values passed in as XSLT parameters.
    /// </summary>
    public class XPathExtensionVariable : IXsltContextVariable
    {
        /// <summary>
        /// Variable name looked up in the argument list; it is set once in the constructor.
        /// </summary>
        private string m_VarName;

        public XPathExtensionVariable(string VarName)
        {
            this.m_VarName = VarName;
        }

        public object Evaluate(XsltContext xsltContext)
        {
            // The context must be a CustomContext; any other XsltContext makes this cast throw
            // InvalidCastException.
            XsltArgumentList ArgList = ((CustomContext)xsltContext).ArgList;
            // The lookup uses the variable name with a null namespace URI; a name with no matching
            // parameter yields null.
            return ArgList.GetParam(m_VarName, null);
        }

        /// <summary>
        /// Reported as neither local nor a parameter, so the variable is treated as a global value
        /// supplied from outside.
        /// </summary>
        public bool IsLocal
        {
            get { return false; }
        }

        public bool IsParam
        {
            get { return false; }
        }

        public XPathResultType VariableType
        {
            // Any allows the parameter's value to be of any XPath type; the caller sees whatever
            // object the argument list holds.
            get { return XPathResultType.Any; }
        }
    }
}

/*
 * Serves keyword segmentation and keyword-statistics queries from three sources: ChineseTokenizer
 * for segmentation, MongoDBHelper for stored keyword data, and an HTTP Solr core for ranked
 * keyword search. Most operations come in two overloads. One first checks an AuthHeader against
 * the user center through Validate and returns null on failure; the other skips that check and
 * relies on its caller. The Solr path calls SearchKeywordFromSolr to POST a query and get JSON
 * text, then AnalyzeJson to turn each document into a BaiduSearchKeyword, and the zip and
 * raw-string variants reuse those steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MongoDBWebService.UserCenter;
using MongoDBWebService.entity;
using MongoDBWebService;
using FennoRix.Util;

namespace MongoDBWebService.operations
{
    public class KeywordManager
    {
        public static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Returns null when Validate rejects the credentials; otherwise returns the tokenizer's
        /// result unchanged.
        /// </summary>
        public Segmention[] GetTokenizedWords(AuthHeader ah, string keyword, int mode, Boolean singleword, string[] wordtype)
        {
            if (Validate(ah) != -1)
            {
                return ChineseTokenizer.GetInstance().Segment(keyword, mode, singleword, wordtype);
            }
            else
            {
                return null;
            }

        }
        public List<Segmention[]> GetTokenizedWords(AuthHeader ah, string[] keywords, int mode, Boolean singleword, string[] wordtype)
        {
            if (Validate(ah) != -1)
            {
                return ChineseTokenizer.GetInstance().Segment(keywords, mode, singleword, wordtype);
            }
            else
            {
                return null;
            }
        }
        public List<BaiduSearchKeyword> GetKeywordsByOrderLimit(AuthHeader ah, string[] words, int mode, int limit, int orderby)
        {
            if (Validate(ah) != -1)
            {
                // QueryKeywords also returns a value through tid, which this method ignores.
                string tid = "";
                MongoDBHelper helper = new MongoDBHelper();
                return helper.QueryKeywords(words, mode, limit, orderby, out tid);
            }
            else
            {
                return null;
            }

        }
        public byte[] GetZipKeywordsByOrderLimit(AuthHeader ah, string[] words, int mode, int limit, int orderby)
        {
            if (Validate(ah) != -1)
            {
                MongoDBHelper helper = new MongoDBHelper();
                return helper.GetZipQueryKeywords(words, mode, limit, orderby);
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// User-center client and scratch objects used by Validate; each call to Validate
        /// overwrites ah and loginstatus, so after a call they describe only the latest check.
        /// </summary>
        UserCenter.UserCenter userCenter = new UserCenter.UserCenter();
        AGSecurity aGSecurity = new AGSecurity();
        UserCenter.AuthHeader ah = new AuthHeader();
        UserCenter.LoginStatus loginstatus = new LoginStatus();
        /// <summary>
        /// Returns 1 when the user center reports SUCCESS for the header's user name and password,
        /// and -1 for any other status; callers only compare against -1. The credentials are copied
        /// into the shared ah field instead of passing the caller's object through.
        /// </summary>
        public int Validate(AuthHeader header)
        {
            int result = -1;
            ah.userName = header.userName;
            ah.password = header.password;
            loginstatus = userCenter.ValidateUser(ah, 1);
            if (loginstatus.statusCode == UserCenter.StatusCode.SUCCESS)
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Base address of the Solr core (appSetting SolrURL); SearchKeywordFromSolr appends "select/".
        /// </summary>
        public readonly string SOLRURL = System.Configuration.ConfigurationManager.AppSettings["SolrURL"];
        //search to solr with keyword ,mode ,limit ,orderby and analyze the json to a list
        internal List<BaiduSearchKeyword> GetSolrKeywordsByOrderLimit(AuthHeader ah, string keyword, int mode, int limit, int orderby)
        {
            // Validates first, then times the Solr request and the JSON parse separately and logs
            // both durations with the query parameters. It returns null on failed login, for any
            // argument SearchKeywordFromSolr rejects, or when Solr finds nothing; otherwise it
            // returns the parsed list, which can be shorter than Solr's hit list when documents
            // are skipped.
            if (-1 == Validate(ah))
            {
                log.Info("登录失败");
                return null;
            }
            else
            {
                DateTime start = DateTime.Now;
                string original = SearchKeywordFromSolr(keyword, mode, limit, orderby);
                TimeSpan tcost = DateTime.Now - start;
                DateTime parseStart = DateTime.Now;
                List<BaiduSearchKeyword> result = AnalyzeJson(original);
                TimeSpan parseCost = DateTime.Now - parseStart;
                // found falls back to 0 when result is null, so the same log line works for both
                // outcomes.
                int found = result == null ? 0 : result.Count;
                log.Info("request solr,keyword=" + keyword + ",mode=" + mode + ",limit=" + limit + ",orderby=" + orderby + ";"
                    + string.Format("get response from solr,take time:{0} ms.", tcost.TotalMilliseconds) + ";"
                    + string.Format("AnalyzeJson,find {0} records,take time:{1} ms.", found, parseCost.TotalMilliseconds));
                return result;
            }
        }
        //use json to build the search result
        private List<BaiduSearchKeyword> AnalyzeJson(string original)
        {
            // Null or empty text, which SearchKeywordFromSolr returns for rejected arguments,
            // stops here with null.
            if (original == null || original.Length <= 0)
            {
                log.Info("获取页面结果失败");
                return null;
            }
            try
            {
                // The response must hold response.docs; a missing key or text that is not a JSON
                // object throws, and the outer catch logs it and returns null.
                Newtonsoft.Json.Linq.JObject dict = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(original);
                string docs = dict["response"]["docs"].ToString();//Convert to string
                // An empty docs array gives null rather than an empty list, so callers cannot tell
                // "no hits" from failure by the result alone.
                if (docs.Equals("[]"))
                {
                    return null;
                }
                //[{...},{...},...]
                Newtonsoft.Json.Linq.JArray docarray = (Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.JsonConvert.DeserializeObject(docs);
                List<BaiduSearchKeyword> result = new List<BaiduSearchKeyword>();
                // Each document is converted on its own, so a bad field drops only that document
                // through the inner catch, not the whole result.
                for (int k = 0; k < docarray.Count; ++k)
                {
                    Newtonsoft.Json.Linq.JObject jo = (Newtonsoft.Json.Linq.JObject)docarray[k];
                    try
                    {
                        BaiduSearchKeyword doc = new BaiduSearchKeyword();
                        // The statistics fields must parse as int; a missing field or a value
                        // outside the Int32 range throws and skips the document.
                        doc.pv = int.Parse(jo["pv"].ToString());
                        doc.epv = int.Parse(jo["epv"].ToString());
                        doc.imp = int.Parse(jo["imp"].ToString());
                        doc.click = int.Parse(jo["click"].ToString());
                        doc.charge = int.Parse(jo["charge"].ToString());
                        string query = jo["keyword"].ToString();
                        // Strips the line breaks and the bracket-and-quote wrapping that ToString
                        // leaves when keyword is a one-element JSON array, so ["abc"] becomes abc;
                        // a plain string value passes through unchanged.
                        query = query.Replace("\r\n", "").Replace("\n", "");
                        query = query.Replace("[  \"", "").Replace("\"]", "");
                        doc.query = query;
                        doc.SRCID = int.Parse(jo["src"].ToString());
                        //将时间格式转化为date
                        string timeStr = jo["dateline"].ToString();
                        String[] timeArray = timeStr.Split(':');
                        // The dateline text must split into exactly two parts on ':', and the part
                        // after the colon, minus its last character, is the timestamp; a document
                        // that fails this test is left out of the result with no log entry.
                        if (timeArray != null && timeArray.Length == 2 && timeArray[1].Length >= 1)
                        {
                            timeStr = timeArray[1];
                            timeStr = timeStr.Substring(0, timeStr.Length - 1);//delete"
                            // For example, a trimmed value of 1500 becomes the epoch start plus
                            // 1.5 seconds.
                            DateTime timeTemp = GetTime(timeStr);//获取timestamp
                            doc.dateline = timeTemp;
                            result.Add(doc);
                        }
                    }
                    catch (Exception e)
                    {
                        log.Info("doc转换失败:" + jo);
                        log.Info(e.Message);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                log.Info(e.Message);
                return null;
            }
        }
        /// <summary>
        /// Treats the timestamp as milliseconds: appending four zeros multiplies it by 10,000, the
        /// number of 100-nanosecond ticks in a millisecond, so 1500 becomes 15,000,000 ticks, or
        /// 1.5 seconds. The epoch is 1970-01-01 converted by the current time zone; non-numeric
        /// text makes long.Parse throw, and AnalyzeJson catches that per document.
        /// </summary>
        private static DateTime GetTime(string timeStamp)
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long ticks = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(ticks);
            return start.Add(toNow);
        }
        //post data to the solr server
        //return json array.
        private string SearchKeywordFromSolr(string keyword, int mode, int limit, int orderby)
        {
            // Each guard returns null, which AnalyzeJson also turns into null; only epv ordering
            // (orderby 2) is supported, so other orderby values never reach Solr.
            if (keyword.Trim().Length <= 0)
            {
                return null;
            }
            if (limit <= 0)
            {
                return null;
            }
            if (orderby != 2)
            {
                log.Info("目前只提供epv排序，即orderby=2");
                return null;
            }
            // A mode of 0 joins the query terms with OR; any other mode requires all terms (AND).
            string proj = "AND";
            if (mode == 0)
            {
                proj = "OR";
            }
            //post data to web server
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");

            // For keyword "a b", mode 0 and limit 10, this builds
            // q=keyword:a+b&q.op=OR&sort=epv+desc&rows=10&wt=json&indent=true, so results are
            // always sorted by epv descending and capped at limit rows.
            String str = "q=keyword:" + System.Web.HttpUtility.UrlEncode(keyword, encoding)
                    + "&q.op=" + proj + "&sort=epv+desc&rows=" + limit + "&wt=json&indent=true";
            // UrlEncode has already turned every non-ASCII character into %XX escapes of its UTF-8
            // bytes, so ASCII encoding carries the body without loss.
            byte[] bs = System.Text.Encoding.ASCII.GetBytes(str);
            // SOLRURL must end with '/', because select/ is appended to it directly.
            System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(SOLRURL + "select/");
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded;charset=utf8";
            req.ContentLength = bs.Length;
            using (System.IO.Stream reqStream = req.GetRequestStream())
            { reqStream.Write(bs, 0, bs.Length); }
            // Network errors and HTTP error statuses throw WebException out of this method, and no
            // caller in this class catches it.
            using (System.Net.WebResponse wr = req.GetResponse())
            {
                System.IO.Stream stream = wr.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(stream, encoding);
                string res = sr.ReadToEnd();
                stream.Close();
                sr.Close();
                return res;
            }
        }
        //zip list
        internal byte[] GetSolrZipKeywordsByOrderLimit(AuthHeader ah, string keyword, int mode, int limit, int orderby)
        {
            // Validation happens inside GetSolrKeywordsByOrderLimit; a null list from it (failed
            // login, rejected arguments, no hits or a parse failure) returns null here before any
            // zipping.
            List<BaiduSearchKeyword> list = GetSolrKeywordsByOrderLimit(ah, keyword, mode, limit, orderby);
            if (null == list)
            {
                return null;
            }
            try
            {
                MongoDBHelper helper = new MongoDBHelper();
                return helper.getZipData(list);//list为空也会返回一个无效结果
            }
            catch (Exception e)
            {
                log.Info("执行'helper.getZipData()'出错");
                log.Info(e.Message);
                return null;
            }
        }
        //直接返回字符串结果
        internal string GetSolrKeywordsByOrderLimitStr(AuthHeader ah, string keyword, int mode, int limit, int orderby)
        {
            // Skips AnalyzeJson, so the caller gets Solr's JSON text as sent, including documents
            // the parsed path would drop.
            if (-1 == Validate(ah))
            {
                log.Info("登录失败");
                return null;
            }
            else
            {
                return SearchKeywordFromSolr(keyword, mode, limit, orderby);
            }
        }

        /// <summary>
        /// Does no credential check; the web service's GetKeywordSUMInfoByName validates the SOAP
        /// header before calling this.
        /// </summary>
        public List<KeywordCost> GetKeywordSUMInfoByName(string[] words)
        {
            MongoDBHelper helper = new MongoDBHelper();
            return helper.GetKeywordSUMInfoByName(words);
        }

        /// <summary>
        /// This overload and the ones below repeat the validated ones without Validate; the V3 web
        /// methods check the header before calling them.
        /// </summary>
        public Segmention[] GetTokenizedWords(string keyword, int mode, Boolean singleword, string[] wordtype)
        {
            return ChineseTokenizer.GetInstance().Segment(keyword, mode, singleword, wordtype);
        }
        public List<Segmention[]> GetTokenizedWords(string[] keywords, int mode, Boolean singleword, string[] wordtype)
        {
            return ChineseTokenizer.GetInstance().Segment(keywords, mode, singleword, wordtype);
        }
        public List<BaiduSearchKeyword> GetKeywordsByOrderLimit(string[] words, int mode, int limit, int orderby)
        {
            {
                string tid = "";
                MongoDBHelper helper = new MongoDBHelper();
                return helper.QueryKeywords(words, mode, limit, orderby, out tid);
            }
        }
        public byte[] GetZipKeywordsByOrderLimit(string[] words, int mode, int limit, int orderby)
        {
            {
                MongoDBHelper helper = new MongoDBHelper();
                return helper.GetZipQueryKeywords(words, mode, limit, orderby);
            }
        }

        /// <summary>
        /// Follows the same timing, logging and null rules as the validated overload, minus the
        /// login step.
        /// </summary>
        internal List<BaiduSearchKeyword> GetSolrKeywordsByOrderLimit(string keyword, int mode, int limit, int orderby)
        {
            {
                DateTime start = DateTime.Now;
                string original = SearchKeywordFromSolr(keyword, mode, limit, orderby);
                TimeSpan tcost = DateTime.Now - start;
                DateTime start2 = DateTime.Now;
                List<BaiduSearchKeyword> result = AnalyzeJson(original);
                TimeSpan tcost2 = DateTime.Now - start2;
                int found = result == null ? 0 : result.Count;
                log.Info("request solr,keyword=" + keyword + ",mode=" + mode + ",limit=" + limit + ",orderby=" + orderby + ";"
                    + string.Format("get response from solr,take time:{0} ms.", tcost.TotalMilliseconds) + ";"
                    + string.Format("AnalyzeJson,find {0} records,take time:{1} ms.", found, tcost2.TotalMilliseconds));
                return result;
            }
        }
        internal byte[] GetSolrZipKeywordsByOrderLimit(string keyword, int mode, int limit, int orderby)
        {
            {
                // A null list from a rejected argument, no hits or a parse failure returns null
                // before zipping.
                List<BaiduSearchKeyword> list = GetSolrKeywordsByOrderLimit(keyword, mode, limit, orderby);
                if (null == list)
                {
                    return null;
                }
                try
                {
                    MongoDBHelper helper = new MongoDBHelper();
                    return helper.getZipData(list);//list为空也会返回一个无效结果
                }
                catch (Exception e)
                {
                    log.Info("执行'helper.getZipData()'出错");
                    log.Info(e.Message);
                    return null;
                }
            }
        }
        internal string GetSolrKeywordsByOrderLimitStr(string keyword, int mode, int limit, int orderby)
        {
            {
                // Returns Solr's raw JSON text, or null for any argument SearchKeywordFromSolr
                // rejects.
                return SearchKeywordFromSolr(keyword, mode, limit, orderby);
            }
        }
    }
}

/*
 * Sends JSON POST requests to a remote HTTP service for three jobs: checking account credentials,
 * fetching search previews for a list of keywords, and reading or reporting keyword-quota usage.
 * The account credentials sit in static fields that the caller fills in once.
 * GetPreviewFromBaiduCloud and PostAfterBid read those fields, while IsUserPasswordValid and
 * GetRemainedQuota take credentials as arguments. Preview calls go through Request, which returns
 * the raw body or null, and then through ParseJson, which splits the reply into keyword-to-URL
 * results and keyword-to-failure entries and decodes each preview with Unzip and Decompress. Every
 * public method catches its own exceptions, logs them, and returns a default value instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Web;
using System.Web.Services.Protocols;
using System.Web.Services;
using log4net;
using NorraTor.Function;
using System.Security.Policy;
using GarraVia.Entity;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Diagnostics;
using CrawlerLibrary.Utility;
namespace GarraVia.Common
{
    class AgResetService
    {
        /// <summary>
        /// Base address for every endpoint, read from host settings with a built-in fallback; each
        /// method appends its own path, such as /getPreview.
        /// </summary>
        public static string Host =  CrawlerLibrary.Utility.HostSettings.Get("AgResetServiceHost", "https://203.0.113.10");
        /// <summary>
        /// Credentials and the mcc switch used by GetPreviewFromBaiduCloud and PostAfterBid. They
        /// are static, so all instances share them, and they must be set before either call.
        /// </summary>
        public static String ValidUsername = null;
        public static String ValidUserpassword = null;
        public static String MccUserName = null;
        public static String MccPassword = null;
        public static bool IsMcc = false;
        /// <summary>
        /// Set by Request: cleared after a body is read, or set to the exception message when the
        /// exchange fails. Because it is static, the last call from any instance wins.
        /// </summary>
        public static string ErrMsg_check = null;
        /// <summary>
        /// Upper bound on the number of preview attempts in one GetPreviewFromBaiduCloud call.
        /// </summary>
        int MaxSuccessiveCnt = 5;
        /// <summary>
        /// Validates credentials by sending a real preview request for one fixed keyword (device 0,
        /// region 1000, page 0) and treating ret 200 in the reply as success. Any failure,
        /// including a null body from Request or JSON that cannot be parsed, is caught and logged,
        /// so the method returns false.
        /// </summary>
        public bool IsUserPasswordValid(string accname, string password,string mccname,string mccpassword, bool isMcc)
        {
            bool result = false;

            try
            {
                string msg = Request(accname, password, mccname, mccpassword, isMcc, new List<string>() { "苹果" },
                    0, 1000, 0);
                JsonRespObj jsonObj = JsonConvert.DeserializeObject<JsonRespObj>(msg);
                if (jsonObj.ret == 200)
                {
                    result = true;
                 }
                else
                { CLLog.Error(msg); }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// Get the preview from baiduCloud
        /// </summary>
        /// <param name="requestList"></param>
        /// <param name="device"></param>
        /// <param name="region"></param>
        /// <param name="page"></param>
        /// <param name="display"></param>
        /// <param name="errDic"></param>
        /// <returns>Dicionary[keyword,url]</returns>
        public Dictionary<string, string> GetPreviewFromBaiduCloud(List<KeywordAPI> requestList, int device, int region,
            int page, int display, out Dictionary<string, Failure_preview> errDic)
        {
            // Both outputs start empty, so callers get non-null dictionaries even when every
            // attempt fails or an exception is caught.
            errDic = new Dictionary<string, Failure_preview>();
            Dictionary<string, string> resultData = new Dictionary<string, string>();
            try
            {
                int retValue = 0;
                int successiveCnt = 0;
                // Repeats until the service reports 200 or five attempts are used. A null or empty
                // body leaves retValue at 0 and forces another try. Example: four failures
                // followed by a success give five requests, with a one-second pause before each of
                // the last four.
                while (retValue != 200 && successiveCnt < MaxSuccessiveCnt)
                {
                    successiveCnt++;
                    if (successiveCnt > 1)
                        Thread.Sleep(1000);
                    Stopwatch sw = Stopwatch.StartNew();
                    List<string> keyWordList = new List<string>();
                    foreach (var one in requestList)
                        keyWordList.Add(one.Keyword);

                    // Uses the shared static credentials, not per-call arguments; the display
                    // argument is not part of this request.
                    string result = Request(ValidUsername, ValidUserpassword, MccUserName, MccPassword, IsMcc, keyWordList,
                         device, region, page);
                    sw.Stop();
                    CLLog.Error(string.Format("ellapsed time of calling baidu cloud:{0}", sw.ElapsedMilliseconds));
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Each parsed attempt replaces resultData and errDic, so only the last
                        // parsed reply is returned. ParseJson parses the body before entering its
                        // own try, so a non-JSON body throws out to the catch below and no further
                        // attempts run.
                        retValue = ParseJson(keyWordList, result, out resultData, out errDic);
                    }
                }
                if (retValue != 200)
                {
                    CLLog.Error("garravia   无法调用百度云 retValue=" + retValue.ToString());
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return resultData;
        }

        /// <summary>
        /// Request the response from BaiduCloud
        /// </summary>
        /// <param name="accname"></param>
        /// <param name="password"></param>
        /// <param name="mccname"></param>
        /// <param name="mccpassword"></param>
        /// <param name="isMcc"></param>
        /// <param name="keywordList"></param>
        /// <param name="device"></param>
        /// <param name="region"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        private string Request(string accname, string password, string mccname, string mccpassword, bool isMcc,
            List<string> keywordList,int device, int region,int page)
        {
            // Stays null if any step of the exchange throws; callers treat null as no reply.
            string result = null;
            try
            {
                string sHttpUrl = Host + @"/getPreview";

                HttpWebRequest objHttpWebRequest = (HttpWebRequest)WebRequest.Create(sHttpUrl);
                objHttpWebRequest.Method = "POST";
                objHttpWebRequest.ContentType = "application/json";
                objHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
                objHttpWebRequest.Accept = "*/*";

                // Keywords are joined as quoted JSON strings, for example a and b give "a","b".
                // Keywords and credentials are escaped as JSON string content.
                string keyWords = string.Empty;
                foreach (string item in keywordList)
                {
                    if (keyWords == string.Empty)
                        keyWords = string.Format("\"{0}\"", UtilHelper.JsonEsc(item));
                    else
                        keyWords += string.Format(",\"{0}\"", UtilHelper.JsonEsc(item));
                }

                // The mcc flag goes at the top level of the payload, beside prodname, cid, body
                // and header, not inside header.
                string strZj = isMcc ? "\"mcc\":1" : "\"mcc\":0";
                // Prepare the request string
                string sRequest = "{\"prodname\":\"" + Settings.GetInstance().ProductName + "\",\"cid\":" + Settings.GetInstance().Cid.ToString()
                + ",\"body\":{\"keyWords\":[" + keyWords + "],\"device\":" + device.ToString() + ",\"region\":" + region.ToString()
                + ",\"page\":" + page.ToString() + ",\"display\":0,\"enableSeo\":0},\"header\":{\"username\":\"" + UtilHelper.JsonEsc(accname)
                + "\",\"password\":\"" + UtilHelper.JsonEsc(password) + "\",\"mccName\":\"" + UtilHelper.JsonEsc(mccname) + "\",\"mccPass\":\"" + UtilHelper.JsonEsc(mccpassword) + "\",\"target\":\"\"}," + strZj + "}";


                // The content length is the UTF-8 byte count, not the character count: the keyword
                // 苹果 is 2 characters but 6 bytes.
                byte[] bs = Encoding.UTF8.GetBytes(sRequest);
                objHttpWebRequest.ContentLength = bs.Length;

                using (Stream requestStream = objHttpWebRequest.GetRequestStream())
                {
                    requestStream.Write(bs, 0, bs.Length);
                }

                using (HttpWebResponse objHttpWebResponse = (HttpWebResponse)objHttpWebRequest.GetResponse())
                {
                    using (Stream responseStream = objHttpWebResponse.GetResponseStream())
                    {
                        using (StreamReader objStreamReader = new StreamReader(responseStream, Encoding.UTF8))
                        {
                            result = objStreamReader.ReadToEnd();
                            // A successful read clears any error left by an earlier call.
                            ErrMsg_check = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                ErrMsg_check = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Parse the json string returned by baiduCloud
        /// </summary>
        /// <param name="keywordList"></param>
        /// <param name="strValue"></param>
        /// <param name="previewDic">dictionary[keyword,preview url] </param>
        /// <param name="errDic">dictionary[keyword,Failure_preview] </param>
        /// <returns></returns>
        private int ParseJson(List<string> keywordList, string strValue, out Dictionary<string, string> previewDic, out Dictionary<string, Failure_preview> errDic)
        {
            // Outputs are assigned before parsing, so they are non-null even when parsing throws.
            previewDic = new Dictionary<string, string>();
            errDic = new Dictionary<string, Failure_preview>();
            JObject o = JObject.Parse(strValue);
            
            // Returns -1 when a field is missing or has the wrong type, so the caller sees a value
            // other than 200 and tries again.
            int retValue = -1;
            try
            {
                // Only ret 200 counts as success here; the quota endpoints treat 0 as success
                // instead.
                retValue = o["ret"].Value<int>();
                if (retValue == 200)
                {
                    JToken msg = o["msg"];
                    // msg is parsed again from its text, so the service can send the inner reply
                    // as a JSON string nested inside the outer one.
                    JObject oMsg = JObject.Parse(msg.ToString()); ;
                    JToken header = oMsg["header"];
                    string desc = header["desc"].Value<string>();
                    int oprs = header["oprs"].Value<int>();
                    int succ = header["succ"].Value<int>();
                    int oprtime = header["oprtime"].Value<int>();
                    int status = header["status"].Value<int>();
                    CLLog.Error(string.Format("desc={0}\toprs={1}\tsucc={2}\toprtime={3}\tstatus={4}",
                        desc,oprs,succ,oprtime,status));
                    //get message
                    JArray failures = (JArray)header["failures"];
                    //result-data
                    JArray infoItems = (JArray)oMsg["body"]["data"];

                    // Each data item carries a previewInfos array. When a keyword appears twice,
                    // its first URL is kept.
                    foreach (var item in infoItems)
                    {
                        JArray previewList = (JArray)item["previewInfos"];
                        foreach (JToken preview in previewList)
                        {
                            string keyword=preview["keyword"].ToString();
                            // Literal backslash-n pairs are stripped before the text is
                            // base64-decoded and unzipped into the preview URL.
                            string zip= preview["data"].ToString().Replace("\\n", "");
                            string url=Unzip(zip);

                            if (!previewDic.ContainsKey(keyword))
                            {
                                previewDic.Add(keyword, url);
                            }
                        }
                    }

                    foreach (JToken jtoken in failures)
                    {
                        int code = jtoken["code"].Value<int>();
                        string message=jtoken["message"].Value<string>();
                        string position = jtoken["position"].Value<string>();
                        string content = jtoken["content"].Value<string>();
                        CLLog.Error(string.Format("preview:code={0}\tmessage={1}\tposition={2}\tcontent={3}",
                            code,message,position,content));
                        Failure_preview failure = new Failure_preview();
                        failure.Code = code;
                        failure.Content = content;
                        failure.Message = message;
                        failure.Position = position;
                        // Only the local copy is lowercased for matching; the failure record keeps
                        // the position exactly as sent.
                        position=position.ToLower();
                        if (position.Contains("_sys.getpreviewrequest") && position.Contains("keywords"))
                        {
                            // Takes the text after "keywords" and trims the brackets. Example:
                            // "_sys.getPreviewRequest.keyWords[2]" becomes "…keywords[2]", then
                            // "[2]", then "2", which maps the failure to keywordList[2].
                            string sIndex = position.Substring(position.IndexOf("keywords") + "keywords".Length).Trim(new char[] {'[',']'});
                            int index = System.Convert.ToInt32(sIndex);
                            string kw = keywordList[index];
                            if (!errDic.ContainsKey(kw))
                            { errDic.Add(kw, failure); }
                        }
                        else if (position.Contains("_user"))
                        {
                            // Account-level failures are stored under the key "_user" rather than
                            // under a keyword.
                            errDic.Add("_user", failure);
                        }
                        else
                        { 
                            // Failures at unrecognized positions are keyed by the original
                            // position text, and the first one is kept.
                            if(!errDic.ContainsKey(failure.Position))
                                errDic.Add(failure.Position, failure);
                            CLLog.Error(string.Format("unrecognized error message code={0}\tcontent={1}\tmessage={2}\tposition={3}",
                            failure.Code, failure.Content, failure.Message, failure.Position));
                        }
                    }
                }
                else
                {
                    // Any reply other than 200 marks every requested keyword with the same generic
                    // server failure: code -9000001 and position "_sys".
                    foreach (string kw in keywordList)
                    {
                        if (!errDic.ContainsKey(kw))
                        {
                            Failure_preview failure = new Failure_preview();
                            failure.Code = -9000001;
                            failure.Content = "抓取服务器异常";
                            failure.Message = "抓取服务器异常";
                            failure.Position = "_sys";
                            errDic.Add(kw, failure);
                        }
                    }
                    CLLog.Error(string.Format("strValue={0}", strValue));
                                       
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                CLLog.Error(strValue);
                return -1;
            }

            return retValue;
        }

        /// <summary>
        /// 解压
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private string Unzip(string content)
        {
            //将字符串转换回byte[]，这里有个坑，因为Unicode编码中，不是所有的byte都可以对应到字符，所以之前的string到byte[]的转换不是有效的，所以直接获取的decompress为null
            byte[] postdata = Convert.FromBase64String(content);
            // The base64 bytes are gunzipped and the output is read as UTF-8. Invalid base64 or
            // gzip data throws, and ParseJson's catch handles it.
            return System.Text.Encoding.UTF8.GetString(Decompress(postdata));

        }

        /// <summary>
        /// Inflates gzip data by copying 1024-byte blocks into a growing buffer until Read returns
        /// 0, then returns all the bytes gathered.
        /// </summary>
        private byte[] Decompress(byte[] zippedData)
        {
            MemoryStream ms = new MemoryStream(zippedData);
            System.IO.Compression.GZipStream compressedzipStream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress);
            MemoryStream outBuffer = new MemoryStream();
            byte[] block = new byte[1024];
            while (true)
            {
                int bytesRead = compressedzipStream.Read(block, 0, block.Length);
                if (bytesRead <= 0) break;
                else outBuffer.Write(block, 0, bytesRead);
            }
            compressedzipStream.Close();
            return outBuffer.ToArray();
        }


        /// <summary>
        /// Asks the customerInfo endpoint for the account's keyword quota and usage. Only ret 0
        /// sets Success and fills KeywordQuota and KwUsed; other replies are only logged, and any
        /// exception sets Success to false.
        /// </summary>
        public ObnoLorQuota GetRemainedQuota(string accname, string password,bool ismcc)
        {
            ObnoLorQuota quota = new ObnoLorQuota(); 
           try{
                string sHttpUrl = Host + @"/customerInfo";

                HttpWebRequest objHttpWebRequest = (HttpWebRequest)WebRequest.Create(sHttpUrl);
                objHttpWebRequest.Method = "POST";
                objHttpWebRequest.ContentType = "application/json";
                objHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
                objHttpWebRequest.Accept = "*/*";

                string strZj = ismcc ? "\"mcc\":1" : "\"mcc\":0";
                // A null or empty password is sent as a single space.
                password = string.IsNullOrEmpty(password) ? " " : password;
                // Prepare the request string
                string sRequest = "{\"prodname\":\"norrator\",\"accname\":\"" + UtilHelper.JsonEsc(accname) + "\",\"password\":\"" + UtilHelper.JsonEsc(password) +
                "\",\"cid\":" + Settings.GetInstance().Cid.ToString()+","+strZj + "}";

                byte[] bs = Encoding.UTF8.GetBytes(sRequest);
                objHttpWebRequest.ContentLength = bs.Length;

                using (Stream requestStream = objHttpWebRequest.GetRequestStream())
                {
                    requestStream.Write(bs, 0, bs.Length);
                }

                using (HttpWebResponse objHttpWebResponse = (HttpWebResponse)objHttpWebRequest.GetResponse())
                {
                    using (Stream responseStream = objHttpWebResponse.GetResponseStream())
                    {
                        using (StreamReader objStreamReader = new StreamReader(responseStream, Encoding.UTF8))
                        {
                            string result = objStreamReader.ReadToEnd();
                            if(result!=null)
                            {
                                JObject o = JObject.Parse(result);
                                int retValue = o["ret"].Value<int>();
                                if (retValue == 0)
                                {
                                    quota.Success = true;
                                    quota.KeywordQuota = o["keywordQuota"].Value<int>();
                                    quota.KwUsed = o["kwUsed"].Value<int>();
                                    CLLog.Error(string.Format("GetRemainedQuota:keywordQuota={0},kwUsed={1}", quota.KeywordQuota, quota.KwUsed));
                                }
                                else
                                { CLLog.Error(result); }
                            }
                            else
                                quota.Success = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                quota.Success = false;
                CLLog.Error(ex.Message, ex);
            }

            return quota;
        }

        /// <summary>
        /// 付费之后通知一下
        /// </summary>
        public bool PostAfterBid()
        {
            // Reports one used keyword to the keywordsCount endpoint with the shared static
            // credentials. The result becomes true as soon as a reply body is read; ret only
            // decides whether the quota figures or the raw reply get logged.
            bool result = false;
            try
            {
                string sHttpUrl = Host + @"/keywordsCount";

                HttpWebRequest objHttpWebRequest = (HttpWebRequest)WebRequest.Create(sHttpUrl);
                objHttpWebRequest.Method = "POST";
                objHttpWebRequest.ContentType = "application/json";
                objHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
                objHttpWebRequest.Accept = "*/*";

                string strZj = IsMcc ? "\"mcc\":1" : "\"mcc\":0";
                // Sends a single space for an empty password, the same substitution
                // GetRemainedQuota makes.
                string pass = string.IsNullOrEmpty(ValidUserpassword) ? " " : ValidUserpassword;
                // Prepare the request string
                string sRequest = "{\"prodname\":\"norrator\",\"accname\":\"" + UtilHelper.JsonEsc(ValidUsername) + "\",\"password\":\"" + UtilHelper.JsonEsc(pass) +
                    "\",\"count\":1,\"cid\":" + Settings.GetInstance().Cid.ToString()+","+strZj+ "}";

                byte[] bs = Encoding.UTF8.GetBytes(sRequest);
                objHttpWebRequest.ContentLength = bs.Length;
     
                using (Stream requestStream = objHttpWebRequest.GetRequestStream())
                {
                    requestStream.Write(bs, 0, bs.Length);
                }



                using (HttpWebResponse objHttpWebResponse = (HttpWebResponse)objHttpWebRequest.GetResponse())
                {
                    using (Stream responseStream = objHttpWebResponse.GetResponseStream())
                    {
                        using (StreamReader objStreamReader = new StreamReader(responseStream, Encoding.UTF8))
                        {
                            string sResult = objStreamReader.ReadToEnd();
                            if(sResult!=null)
                            {
                                result=true;
                                JObject o = JObject.Parse(sResult);
                                int retValue = o["ret"].Value<int>();
                                if(retValue==0)
                                {
                                    int keywordQuota = o["keywordQuota"].Value<int>();
                                    int kwUsed = o["kwUsed"].Value<int>();
                                    CLLog.Error(string.Format("PostAfterBid:keywordQuota={0},kwUsed={1}",keywordQuota,kwUsed));
                                }
                                else
                                { CLLog.Error(sResult); }
                            }
                            else
                                result = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return result;
        }
    }
}

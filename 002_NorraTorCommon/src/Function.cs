/*
 * Static helpers for the client: a daily tab-separated log file, file names built from the current
 * user's id or name, conversions between media ids, tags and Chinese names, mapping of account
 * data from the platform API, translation of error messages, and cleanup of tracking URLs. Many
 * members read the current account through UserInfoHelper.GetInstance().Account. The URL path runs
 * DecodeURL into DecodeTrackingURL, which either keeps the text after the last "&d=" or cuts the
 * URL at the first known tracking parameter with GetBaseUrl and rebuilds the rest of the query
 * from GetRequestParams. GetBaseIndex, GetBaseUrl and GetRequestParams all use the static
 * parameter set built once by InitSystemParams.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorraTor.Entity;
using System.Configuration;
using SQLite;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Security.Policy;
using FennoRix.Operation;
using SEAPICommons.common;
using NorraTor.Function;
using System.IO;
using System.Windows.Forms;

namespace NorraTor.Common
{
    public class Function
    {
        #region  保存客户端日志
        /// <summary>
        /// Appends one tab-separated line for logData to a per-day file under "logs" in the
        /// application startup folder, creating the folder if needed. A null logData writes
        /// nothing.
        /// </summary>
        public static void SaveLog(LogData logData)
        {
            if (logData == null) return;

            if (!Directory.Exists(Application.StartupPath + @"\logs"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\logs");
            }
            DateTime date = DateTime.Now;
            // The same captured time supplies both the file's day stamp and the OpTime column, so
            // an entry never lands in a file for a different day than its timestamp.
            string fileName = "baidutools." + date.ToString("yyyyMMdd") + ".log";
            // Checked before the StreamWriter opens the file in append mode, because opening
            // creates it; without this order the header would never be written.
            bool existFile = File.Exists(Application.StartupPath + @"\logs\" + fileName);
            using (StreamWriter wr = new StreamWriter(Application.StartupPath + @"\logs\" + fileName, true))
            {
                string strLog = string.Empty;
                if (!existFile)
                {
                    // The header row is written only into a new file, and its seven columns match
                    // the seven fields formatted below.
                    strLog = "GUID\tCID\tIP\tOpTime\tOpType\tText\tOpResult\r\n";
                }
                // Field values are written as they are, so a tab or line break inside Text would
                // shift columns or start a new row in the file.
                strLog += string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", logData.GUID, logData.CID, logData.IP, date.ToString("yyyy-MM-dd HH:mm:ss"), logData.OpName, logData.Text, logData.OpResult);
                wr.WriteLine(strLog);
            }
        }
        #endregion
        #region 返回报告名称
        /// <summary>
        /// Builds "&lt;UserID&gt;_&lt;accName&gt;_&lt;grain&gt;_&lt;date&gt;.txt" with every part
        /// trimmed, so user "u1", account "shop" and grain "day" give
        /// "u1_shop_day_&lt;date&gt;.txt". IsCurUserReportFile and IsCurAccNameReportFile recognise
        /// names in this form.
        /// </summary>
        public static string GetReportFileName(string accName, string grain, string date)
        {
            return UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim() + "_" + accName.Trim() + "_" + grain.Trim() + "_" + date.Trim() + ".txt";
        }
        #endregion
        #region 判断文件是否是此用户的报告文件
        /// <summary>
        /// Case-insensitive prefix test against path + "&lt;UserID&gt;_&lt;accName&gt;_". The path
        /// is joined directly to the user id, so it must already end with its separator for names
        /// built by GetReportFileName to match.
        /// </summary>
        public static bool IsCurUserReportFile(string pathFileName, string path, string accName)
        {
            return pathFileName.ToLower().StartsWith(path.ToLower() + UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim().ToLower() + "_" + accName.Trim().ToLower() + "_");
        }
        #endregion
        #region 判断文件是否是此AccName的报告文件
        /// <summary>
        /// Looser than IsCurUserReportFile: it only needs path anywhere in the name and
        /// "_&lt;accName&gt;_" anywhere, ignoring the user id, so report files of any user for the
        /// same account name match.
        /// </summary>
        public static bool IsCurAccNameReportFile(string pathFileName, string path, string accName)
        {
            return pathFileName.ToLower().Contains(path.ToLower()) && pathFileName.ToLower().Contains("_" + accName.Trim().ToLower() + "_");
        }
        #endregion
        #region 返回方案文件名称
        /// <summary>
        /// Builds "&lt;UserName&gt;^&lt;schemeName&gt;^&lt;version&gt;&lt;suffix&gt;"; the float is
        /// formatted by its default ToString, so version 1.5 with ".xml" gives "bob^plan^1.5.xml"
        /// and version 1 gives "bob^plan^1.xml".
        /// </summary>
        public static string GetSchemeFileName(string schemeName, float version, string suffix)
        {
            return UserInfoHelper.GetInstance().Account.UserName.Trim() + "^" + schemeName.Trim() + "^" + version + suffix.Trim();
        }
        #endregion

        #region 返回AGReport下载配置文件名称
        /// <summary>
        /// Builds "&lt;UserID&gt;_&lt;UserName&gt;^AGReportDownloadInfo.xml", so each user id and
        /// user name pair has its own download settings file.
        /// </summary>
        public static string GetAGReportDownloadFileName()
        {
            return UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim() + "_" + UserInfoHelper.GetInstance().Account.UserName.Trim() + "^AGReportDownloadInfo.xml";
        }
        #endregion
        #region 返回快速排名计划任务名称
        /// <summary>
        /// Builds "&lt;UserName&gt;^RankTask.xml", keyed only by user name, unlike the report
        /// download file which also carries the user id.
        /// </summary>
        public static string GetAGRankTaskFileName()
        {
            return UserInfoHelper.GetInstance().Account.UserName.Trim() + "^RankTask.xml";
        }
        #endregion


        /// <summary>
        /// Expects a compact "yyyyMMddHHmmss" string of at least 14 characters; a shorter string
        /// makes Substring throw. Any characters after the 14th are ignored.
        /// </summary>
        public static DateTime GetTime(string time)
        {
            DateTime RTime = DateTime.MinValue;
            // Re-punctuates the 14 digits into "yyyy-MM-dd HH:mm:ss" form so DateTime.TryParse can
            // read them; text that still fails to parse gives DateTime.MinValue.
            string format = time.Substring(0, 4) + "-" + time.Substring(4, 2) + "-" + time.Substring(6, 2) + " " + time.Substring(8, 2) + ":" + time.Substring(10, 2) + ":" + time.Substring(12, 2);
            if (DateTime.TryParse(format, out RTime))
            {
                return RTime;
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// 生成批量操作文件名称
        /// </summary>
        public static string GetBatchFileName(string dateTime)
        {
            // Gives "Operate_<UserID>_<dateTime>.tsv"; GetBatchResultFileName uses the same
            // pattern with the "OperateResult_" prefix, so a batch file and its result file share
            // the user id and time stamp.
            return string.Format("Operate_{0}_{1}.tsv", UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim(), dateTime.Trim());
        }

        /// <summary>
        /// 批量操作结果文件名称
        /// </summary>
        public static string GetBatchResultFileName(string dateTime)
        {
            return string.Format("OperateResult_{0}_{1}.tsv", UserInfoHelper.GetInstance().Account.AuthHeader.UserID.Trim(), dateTime.Trim());
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        public static string FullToHalfangle(string input)
        {
            // Works on a copy of the characters; a null input throws here.
            char[] c = input.ToCharArray();

            for (int i = 0; i < c.Length; i++)
            {
                // 12288 is the ideographic (full-width) space, which becomes an ordinary space,
                // 32.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }

                // Characters 65281 to 65374 are the full-width forms of ASCII 33 to 126, so
                // subtracting 65248 maps them across: full-width '１' (65297) becomes '1' (49). All
                // other characters are kept.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        #region  单元中是否存在负向优化账户
        /// <summary>
        /// Scans the current user's accounts for one whose name matches accName after trimming and
        /// ignoring case. Returns false if any such account is a Google or Sogou account, and true
        /// otherwise, including when no account matches.
        /// </summary>
        public static bool UnitIsExistNegative(string accName)
        {
            foreach (TalneVan info in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (info.Accname.ToLower().Trim() == accName.ToLower().Trim())
                {
                    if (info.SE == (int)MediaType.Google || info.SE == (int)MediaType.Sogou)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region     单元是否存在负向优化账户
        /// <summary>
        /// 单元是否存在负向优化账户
        /// </summary>
        public static bool IsUnitNegativeExist(int mediaId)
        {
            // Same media rule as UnitIsExistNegative, applied to a media id directly: only Google
            // and Sogou give false.
            return (mediaId != (int)MediaType.Google && mediaId != (int)MediaType.Sogou);
        }
        #endregion
        #region     计划是否存在负向优化账户
        /// <summary>
        /// 计划是否存在负向优化账户
        /// </summary>
        public static bool IsPlanNegativeExist(int mediaId)
        {
            // At plan level only Google is excluded, so a Sogou id gives true here but false from
            // IsUnitNegativeExist.
            return (mediaId != (int)MediaType.Google);
        }
        #endregion
        #region  计划中是否存在负向优化账户
        /// <summary>
        /// Plan-level counterpart of UnitIsExistNegative: false only when a matching account is
        /// Google, true otherwise or when no account matches.
        /// </summary>
        public static bool PlanIsExistNegative(string accName)
        {
            foreach (TalneVan info in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (info.Accname.ToLower().Trim() == accName.ToLower().Trim())
                {
                    if (info.SE == (int)MediaType.Google)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 解码URL
        /// </summary>
        public static string DecodeURL(string trackingURL)
        {
            // The DecodeOption built here is not passed to DecodeTrackingURL, so its settings have
            // no effect on the result.
            DecodeOption op = new DecodeOption();
            op.AllowRemoveGA = false;
            string url = DecodeTrackingURL(trackingURL);
            // Tab characters are removed after decoding, so the result cannot break a
            // tab-separated line or file.
            url = url.Replace('\t'.ToString(), string.Empty);
            return url;
        }

        /// <summary>
        /// 解析TrackingURL中transformedUrl真实欲对应的URL
        /// </summary>
        /// <param name="kwURL">Tracking URL</param>
        /// <returns>解码后的URL</returns>
        private static string DecodeTrackingURL(string kwURL)
        {
            // Null or empty input gives an empty string, and so does any exception caught below.
            if (string.IsNullOrEmpty(kwURL)) return string.Empty;
            try
            {
                string result = kwURL.Trim();
                //从trackingURL说明soap服务的底层解决方案（reolink）解析时候需要以&d=进行分割，故此将轻松推自定义的字段拼接到&d=后面。由此自定义字段不起作用

                int startIndex = result.ToLower().IndexOf("welbetro.com");
                // The last "&d=" is used, so everything after the final occurrence is taken as the
                // target URL even if earlier ones exist.
                int indexOfSplit = result.ToLower().LastIndexOf("&d=");

                // Both tests use "> 0", so the host string or the split marker found at position 0
                // does not count as a match. When this branch is taken, the text after "&d=" is
                // URL-decoded and returned without any further parameter cleanup.
                if (startIndex > 0 && indexOfSplit > 0)
                {
                    result = result.Substring(indexOfSplit + 3);
                    result = System.Web.HttpUtility.UrlDecode(result);
                }
                else
                {
                    // Without a '?' there is no query to clean and the trimmed input is returned
                    // as it is.
                    int splitLocation = kwURL.IndexOf("?");
                    if (splitLocation > -1)
                    {
                        string baseUrl = GetBaseUrl(result);
                        string specialParams = string.Empty;
                        // GetBaseUrl returns the URL up to and including the '?' or '&' in front
                        // of the first known tracking parameter; GetRequestParams returns the
                        // other parameters that follow that point, and collects fragments without
                        // '=' in specialParams.
                        Dictionary<string, string> normalParams = GetRequestParams(result, ref specialParams);

                        #region 生成解码后的url
                        // A null dictionary means GetRequestParams could not find a cut point, and
                        // the trimmed input is returned unchanged.
                        if (normalParams != null)
                        {
                            if (normalParams.Count > 0)
                            {
                                foreach (KeyValuePair<string, string> keyValue in normalParams)
                                {
                                    baseUrl += keyValue.Key;
                                    baseUrl += "=";
                                    baseUrl += keyValue.Value;
                                    baseUrl += "&";
                                }
                            }
                            baseUrl += specialParams;
                            if (baseUrl.EndsWith("&"))
                            {
                                baseUrl = baseUrl.TrimEnd(new char[] { '&' });
                            }
                            if (baseUrl.EndsWith("?"))
                            {
                                baseUrl = baseUrl.TrimEnd(new char[] { '?' });
                            }
                            result = baseUrl;
                        }
                        #endregion
                    }
                }


                // With no known tracking parameter the cut point is the end of the URL, so the URL
                // comes back unchanged apart from trailing '&' or '?' characters being trimmed.
                return result;
            }
            catch (Exception e)
            {
                // Any failure during parsing or decoding gives an empty string rather than the
                // original URL.
                return string.Empty;
            }
        }

        /// <summary>
        /// 是第几个系统名称
        /// </summary>
        private static int GetBaseIndex(string url)
        {
            // Returns the position of the '&' or '?' in front of the earliest known tracking
            // parameter, or url.Length when none is present. GetRequestParams uses this as the
            // place to start reading parameters.
            int targetIndex = url.Length;
            Dictionary<string, string> systemParamDic = InitSystemParams();
            Dictionary<string, string> queryDic = GetQueryDic(url);
            // Always true, because InitSystemParams fills a fixed set of names.
            if (systemParamDic.Count > 0)
            {
                Dictionary<string, int> paramIndexDic = new Dictionary<string, int>();
                foreach (string key in systemParamDic.Keys)
                {
                    string sysparam = key;
                    // Keys are compared exactly as they appear in the query, so "UTM_SOURCE" does
                    // not match "utm_source" and is not treated as a cut point here.
                    if (queryDic != null && queryDic.ContainsKey(sysparam))
                    {
                        // "&name=" is searched before "?name=", so a parameter that comes after
                        // the first '&' is found by its preceding '&'; if a key appears in the
                        // query without '=', neither search finds it and -1 is stored.
                        int sysIndex = url.IndexOf("&" + sysparam + "=");
                        if (sysIndex < 0)
                        {
                            sysIndex = url.IndexOf("?" + sysparam + "=");
                        }
                        paramIndexDic.Add(sysparam, sysIndex);
                    }
                }
                foreach (string key2 in paramIndexDic.Keys)
                {
                    string sysparam = key2;
                    int sysIndex = paramIndexDic[sysparam];
                    if (sysIndex < targetIndex)
                    {
                        targetIndex = sysIndex;
                    }
                }
            }
            // A stored -1 is smaller than any real position and becomes the result, which
            // GetRequestParams treats as having no usable cut point.
            return targetIndex;

        }

        /// <summary>
        /// 获取Url中参数对应的键值
        /// </summary>
        private static Dictionary<string, string> GetQueryDic(string url)
        {
            // Surrounding double quotes are removed before parsing, so a quoted URL still parses.
            url = url.Trim(new char[] { '"' });
            try
            {
                Uri uri = new Uri(url);
                // Uri.Query includes the leading '?', which is removed here before splitting into
                // pairs.
                string query = uri.Query.Replace("?", "");
                return GetUrlParamDic(query);
            }
            catch (Exception e)
            {
                // A string that System.Uri cannot parse, such as a relative URL, gives null, and
                // callers then treat the URL as having no known tracking parameters.
                return null;
            }
        }

        /// <summary>
        /// 获取Url 去除特殊参数后的Url
        /// 推广平台需要去除如下参数：utm_source，utm_medium，ag_kwid，ad_group_id
        /// 如果存在URL后缀为以.html或.htm结尾，即使是静态URL配置下仍然能成功解码成功。因此此获得URl处理只是一种快速的方式，仍然存在改进的空间。
        /// </summary>
        private static string GetBaseUrl(string url)
        {
            // Repeats the cut-point search of GetBaseIndex and returns the URL up to that point,
            // keeping the separator in front of it; with no tracking parameter the whole URL is
            // returned.
            string baseUrl = url;
            Dictionary<string, string> systemParamDic = InitSystemParams();
            Dictionary<string, string> normalParams = GetQueryDic(baseUrl);
            if (systemParamDic.Count > 0)
            {
                Dictionary<string, int> paramIndexDic = new Dictionary<string, int>();
                foreach (string key in systemParamDic.Keys)
                {
                    string sysparam = key;
                    if (normalParams != null && normalParams.ContainsKey(sysparam))
                    {
                        int sysIndex = url.IndexOf("&" + sysparam + "=");
                        if (sysIndex < 0)
                        {
                            sysIndex = url.IndexOf("?" + sysparam + "=");
                        }
                        paramIndexDic.Add(sysparam, sysIndex);
                    }
                }
                // Starts at url.Length so that, with no tracking parameter present, the Substring
                // below keeps the whole URL.
                int targetIndex = url.Length;
                foreach (string key2 in paramIndexDic.Keys)
                {
                    string sysparam = key2;
                    int sysIndex = paramIndexDic[sysparam];
                    if (sysIndex < targetIndex)
                    {
                        targetIndex = sysIndex;
                    }
                }
                if (targetIndex >= 0 && targetIndex < url.Length)
                {
                    // Keep the '?' or '&' before the first tracking parameter.
                    targetIndex++;
                }
                baseUrl = url.Substring(0, targetIndex);
            }
            return baseUrl;
        }

        #region 获取询问字符串
        /// <summary>
        /// 获取询问字符串
        /// </summary>
        private static Dictionary<string, string> GetUrlParamDic(string query)
        {
            // Splits a query without its '?' into key and value pairs; the first occurrence of a
            // key wins. A piece with more than one '=' is skipped, and a piece without '=' is
            // stored with an empty value.
            Dictionary<string, string> normalParams = new Dictionary<string, string>();
            string[] normalPairs = query.Split("&".ToCharArray());
            if (normalPairs != null && normalPairs.Length > 0)
            {
                foreach (string pair in normalPairs)
                {
                    string[] keyValue = pair.Split("=".ToCharArray());
                    // "a=1" gives ["a","1"] and is stored, "flag" gives ["flag"] and is stored
                    // with "", and "a=b=c" gives three parts and is ignored.
                    if (keyValue.Length == 2)
                    {
                        if (!normalParams.ContainsKey(keyValue[0]))
                        {
                            normalParams.Add(keyValue[0], keyValue[1]);
                        }
                    }
                    else if (keyValue.Length == 1)
                    {
                        if (!normalParams.ContainsKey(keyValue[0]))
                        {
                            normalParams.Add(keyValue[0], "");
                        }
                    }
                }
            }
            return normalParams;
        }
        #endregion

        /// <summary>
        /// 初始化系统参数
        /// 如果有新增，需要更新这个字典
        /// </summary>
        private static Dictionary<string, string> InitSystemParams()
        {
            // Built on first use and cached in _systemParams, so later calls return the same
            // dictionary. Only the keys are used: a name added here becomes both a cut point in
            // GetBaseIndex and GetBaseUrl and a parameter dropped by GetRequestParams.
            if (_systemParams == null)
            {
                _systemParams = new Dictionary<string, string>();

                _systemParams.Add("utm_source", "utm_source");
                _systemParams.Add("utm_medium", "utm_medium");
                _systemParams.Add("utm_term", "utm_term");
                _systemParams.Add("utm_content", "utm_content");
                _systemParams.Add("utm_campaign", "utm_campaign");
                _systemParams.Add("ag_kwid", "ag_kwid");

                _systemParams.Add("src", "src");
                _systemParams.Add("medium", "medium");
                _systemParams.Add("network", "network");
                _systemParams.Add("nerwork", "nerwork");
                _systemParams.Add("kw", "kw");
                _systemParams.Add("ad", "ad");
                _systemParams.Add("site", "site");
                _systemParams.Add("mt", "mt");
                _systemParams.Add("ap", "ap");
                _systemParams.Add("plid", "plid");
                _systemParams.Add("grid", "grid");
            }
            return _systemParams;
        }

        /// <summary>
        /// 获取URL中参数的键值对
        /// </summary>
        private static Dictionary<string, string> GetRequestParams(string url, ref string specialParams)
        {
            // Returns the parameters after the cut point that are not known tracking parameters,
            // with first occurrences kept, and collects pieces without '=' into specialParams,
            // each followed by '&'. Returns null when the cut point is -1.
            int baseIndex = GetBaseIndex(url);
            if (baseIndex == -1) return null;
            _systemParams = InitSystemParams();
            specialParams = string.Empty;
            Dictionary<string, string> normalParams = new Dictionary<string, string>();

            // The slice starts at the separator in front of the first tracking parameter, so
            // everything before the cut point is left to GetBaseUrl and is not read again here.
            url = url.Substring(baseIndex);
            // Only a leading '?' is removed; a leading '&' stays and produces an empty first
            // piece, which goes into specialParams as "&" and is trimmed away later in
            // DecodeTrackingURL.
            url = url.TrimStart(new char[] { '?' });
            string[] keyValues = url.Split(new char[] { '&' });
            string[] paramKeyValue = null;
            if (keyValues != null && keyValues.Length > 0)
            {
                for (int i = 0; i < keyValues.Length; i++)
                {
                    string key = string.Empty;
                    string value = string.Empty;
                    paramKeyValue = keyValues[i].Split(new char[] { '=' });
                    // A piece without '=' is kept as it is in specialParams rather than being
                    // dropped.
                    if (paramKeyValue != null && paramKeyValue.Length < 2)
                    {
                        specialParams += keyValues[i] + "&";
                        continue;
                    }
                    // The key is trimmed and lower-cased before the lookup, so "UTM_Source" is
                    // dropped here even though GetBaseIndex does not use it as a cut point.
                    if (_systemParams.ContainsKey(paramKeyValue[0].Trim().ToLower()))
                    {
                        continue;
                    }
                    // Everything after the first '=' is joined back into the value, so "next=a=b"
                    // keeps the key "next" with the value "a=b".
                    for (int j = 0; j < paramKeyValue.Length; j++)
                    {
                        if (j == 0)
                        {
                            key = paramKeyValue[0];
                        }
                        else if (j == 1)
                        {
                            value = paramKeyValue[1];
                        }
                        else
                        {
                            value = value + "=" + paramKeyValue[j];
                        }
                    }
                    if (!normalParams.ContainsKey(key))
                    {
                        normalParams.Add(key, value);
                    }
                }
            }

            return normalParams;
        }

        /// <summary>
        /// Shared cache filled by InitSystemParams; GetRequestParams reads it directly, which works
        /// because it assigns the result of InitSystemParams to it first.
        /// </summary>
        private static Dictionary<string, string> _systemParams = null;

        /// <summary>
        /// 转化为中文错误提示
        /// </summary>
        public static string TransCrtResultMsg(string resultmsg)
        {
            // Null or empty input is returned as it is.
            if (string.IsNullOrEmpty(resultmsg)) return resultmsg;

            string lowermsg = resultmsg.ToLower();

            // The match ignores case because it runs on the lowered text; the output is the
            // lowered message with the words replaced, so "Creative description Blacklist" becomes
            // "创意 描述 黑名单".
            if (lowermsg.Contains("blacklist"))
            {
                lowermsg = lowermsg.Replace("creative", "创意");
                lowermsg = lowermsg.Replace("description", "描述");
                lowermsg = lowermsg.Replace("triggers", "触发");
                lowermsg = lowermsg.Replace("blacklist", "黑名单");
                return lowermsg;
            }
            else
            {
                // Messages without "blacklist" keep their original letter case.
                return resultmsg;
            }            
        }
        /// <summary>
        /// 转化为中文关键词错误提示
        /// </summary>
        public static string TransKWResultMsg(string resultmsg)
        {
            if (string.IsNullOrEmpty(resultmsg)) return resultmsg;

            string lowermsg = resultmsg.ToLower();
            // Same rule as TransCrtResultMsg with a keyword vocabulary: "keyword" and "des3" are
            // replaced along with "triggers" and "blacklist", and the lowered text is returned
            // only when "blacklist" appears.
            if (lowermsg.Contains("blacklist"))
            {
                lowermsg = lowermsg.Replace("keyword", "关键词");
                lowermsg = lowermsg.Replace("des3", "描述");
                lowermsg = lowermsg.Replace("triggers", "触发");
                lowermsg = lowermsg.Replace("blacklist", "黑名单");
                return lowermsg;
            }
            else
            {
                return resultmsg;
            }
        }

        /// <summary>
        /// True when errMsg contains any of the listed platform error texts as a case-sensitive
        /// substring; null or empty gives false. Because the test is a substring test, a longer
        /// message that quotes one of these texts also counts.
        /// </summary>
        public static bool isContainsSystemError(string errMsg)
        {
            string[] arrErrSystem = { 
	            "系统错误",
	            "错误的用户名、密码或者token请求过于频繁",
	            "错误的密码请求过于频繁",
	            "SOAP版本不合法，请使用SOAP/1.1",
	            "Json message不合法",
	            "缺少用户名信息",
	            "用户名不合法",
	            "没有权限操作该用户",            
	            "缺少密码信息",
	            "密码不合法",
	            "被操作的用户不合法",
	            "没有权限操作该用户",
	            "缺少token信息",
	            "token不合法",
	            "token已删除",
	            "没有申请搜索推广API服务",
	            "没有申请网盟推广API服务",
	            "没有权限使用搜索推广API服务",
	            "没有权限使用网盟推广API服务",
	            "没有权限使用该token",
	            "没有权限操作该用户",
	            "没有权限操作其他用户",
	            "配额不足",
	            "未知服务器错误，稍后再试",
	            "请求头信息不合法",
	            "请求的SOAP信息不合法",
	            };

            if (string.IsNullOrEmpty(errMsg)) return false;

            foreach (string err in arrErrSystem)
            {
                // Returns at the first match, so the entries listed more than once in the array do
                // not change the result.
                if (errMsg.Contains(err))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Maps a media id to its bracketed display tag; an id without a case gives null. Every tag
        /// returned here is accepted again by GetMediaId.
        /// </summary>
        public static string GetMediaTag(int id)
        {
            string media = null;
            switch (id)
            {
                case (int)MediaType.Baidu:
                    media = "[Baidu]";
                    break;
                case (int)MediaType.Google:
                    media = "[Google]";
                    break;
                case (int)MediaType.Sogou:
                    media = "[Sogou]";
                    break;
                case (int)MediaType.Tencent:
                    media = "[腾讯]";
                    break;
                case (int)MediaType.Bing:
                    media = "[必应]";
                    break;
                case (int)MediaType.Qihoo:
                    media = "[360]";
                    break;
                case (int)MediaType.Sm:
                    media = "[Shenma]";
                    break;
                case (int)MediaType.Taobao:
                    media = "[淘宝]";
                    break;
                case (int)MediaType.Weibo:
                    media = "[新浪]";
                    break;
                case (int)MediaType.Dianxin:
                    media = "[电信]";
                    break;
                case (int)MediaType.Edm:
                    media = "[EDM]";
                    break;
                case (int)MediaType.Netease:
                    media = "[网易]";
                    break;
            }
            return media;
        }

        /// <summary>
        /// Exact, case-sensitive match of a bracketed tag or some plain names; anything else,
        /// including "Baidu" with a capital B or "Sogou" without brackets, gives 0.
        /// </summary>
        public static int GetMediaId(string tag)
        {
            int mediaId = 0;
            switch (tag)
            {
                case "[Baidu]":
                case "baidu":
                case "百度":
                    mediaId = (int)MediaType.Baidu;
                    break;
                case "[Google]":
                case "Google":
                case "谷歌":
                    mediaId = (int)MediaType.Google;
                    break;
                case "[Sogou]":
                case "搜狗":
                    mediaId = (int)MediaType.Sogou;
                    break;
                case "腾讯":
                case "[腾讯]":
                    mediaId = (int)MediaType.Tencent;
                    break;
                case "必应":
                case "[必应]":
                    mediaId = (int)MediaType.Bing;
                    break;
                case "[360]":
                case "360":
                    mediaId = (int)MediaType.Qihoo;
                    break;
                case "[Shenma]":
                case "Shenma":
                case "神马":
                    mediaId = (int)MediaType.Sm;
                    break;
                case "淘宝":
                case "[淘宝]":
                    mediaId = (int)MediaType.Taobao;
                    break;
                case "新浪":
                case "[新浪]":
                    mediaId = (int)MediaType.Weibo;
                    break;
                case "电信":
                case "[电信]":
                    mediaId = (int)MediaType.Dianxin;
                    break;
                case "EDM":
                case "[EDM]":
                    mediaId = (int)MediaType.Edm;
                    break;
                case "[网易]":
                    mediaId = (int)MediaType.Netease;
                    break;
            }
            return mediaId;
        }

        /// <summary>
        /// Chinese display name for a media id, or null for an id without a case; each value
        /// returned here is accepted by GetMediaId and maps back to the same id.
        /// </summary>
        public static string GetMediaCHText(int id)
        {
            string media = null;
            switch (id)
            {
                case (int)MediaType.Baidu:
                    media = "百度";
                    break;
                case (int)MediaType.Google:
                    media = "谷歌";
                    break;
                case (int)MediaType.Sogou:
                    media = "搜狗";
                    break;
                case (int)MediaType.Tencent:
                    media = "腾讯";
                    break;
                case (int)MediaType.Bing:
                    media = "必应";
                    break;
                case (int)MediaType.Qihoo:
                    media = "360";
                    break;
                case (int)MediaType.Sm:
                    media = "神马";
                    break;
                case (int)MediaType.Taobao:
                    media = "淘宝";
                    break;
                case (int)MediaType.Weibo:
                    media = "新浪";
                    break;
                case (int)MediaType.Dianxin:
                    media = "电信";
                    break;
                case (int)MediaType.Edm:
                    media = "EDM";
                    break;
                case (int)MediaType.Netease:
                    media = "[网易]";
                    break;
            }
            return media;
        }

        /// <summary>
        /// Copies the fields shared by all media from the API account record, then adds
        /// media-specific values: Baidu gets the dynamic-feature flags and a Baidu user-level name,
        /// Sogou a Sogou user-level name, and Sm its region names from a string array instead of
        /// codes.
        /// </summary>
        public static NorraTor.Entity.AccData.Accountinfo GetAccountInfo(SEAPICommons.common.SEAccountInfo seInfo, int mediaId)
        {
            NorraTor.Entity.AccData.Accountinfo item = new NorraTor.Entity.AccData.Accountinfo();
            item.Balance = seInfo.Balance;
            item.Accname = seInfo.Username;
            item.Budget = seInfo.Budget;
            item.BudgetType = seInfo.BudgetType;
            item.PcBalance = seInfo.PcBalance;
            item.MobileBalance = seInfo.MobileBalance;
            item.UserId = seInfo.Userid.ToString();
            // Each boolean flag is stored as 1 or 0. Except for IsDynamicCreative, a flag is
            // copied only when its Specified companion is true, and otherwise the item field is
            // left as it was.
            if (mediaId == (int)MediaType.Baidu)
            {
                item.IsDynamicCreative = seInfo.IsDynamicCreative ? 1 : 0;
                if (seInfo.IsDynamicHotRedirectSpecified)
                    item.IsDynamicHotRedirect = seInfo.IsDynamicHotRedirect ? 1 : 0;
                if (seInfo.IsDynamicTagSublinkSpecified)
                    item.IsDynamicTagSublink = seInfo.IsDynamicTagSublink ? 1 : 0;
                if (seInfo.IsDynamicTitleSpecified)
                    item.IsDynamicTitle = seInfo.IsDynamicTitle ? 1 : 0;
                item.UserLevel = TransToBaiduUserLevel(seInfo.UserLevel);
            }
            else if (mediaId == (int)MediaType.Sogou)
            {
                item.UserLevel = TransToSogouUserLevel(seInfo.UserLevel);
            }

            // Each time entry goes to the offline list when Flag is 0 and to the online list for
            // any other value.
            if (seInfo.BudgetOfflineTime != null)
            {
                List<DateTime> lstOfflineTime = new List<DateTime>();
                List<DateTime> lstOnlineTime = new List<DateTime>();
                OfflineTime[] budgetOfflineTimes = seInfo.BudgetOfflineTime;
                foreach (OfflineTime ontime in budgetOfflineTimes)
                {
                    if (ontime.Flag == 0)
                    {
                        lstOfflineTime.Add(ontime.Time);
                    }
                    else
                    {
                        lstOnlineTime.Add(ontime.Time);
                    }
                }
                // An array is assigned only when it has entries, so an account without offline or
                // online times leaves those item fields unassigned.
                if (lstOfflineTime.Count > 0)
                    item.Offlinetime = lstOfflineTime.ToArray();
                if (lstOnlineTime.Count > 0)
                    item.Onlinetime = lstOnlineTime.ToArray();
            }
            // Sm accounts carry region names directly; every other media id is mapped code by code
            // through GetRegionTarget and TransToRegionChs.
            if (mediaId == (int)MediaType.Sm)
            {
                item.RegionTarget = TransToSmRegionTarget(seInfo.Regions);
            }
            else
            {
                item.RegionTarget = GetRegionTarget(seInfo.RegionTarget, mediaId);
            }
            // The status code is read per media, so the same code gives different text for Baidu,
            // 360 and Sm, and an empty string for any other media.
            item.UserStat = GetUserStat(seInfo.UserStat, mediaId);
            return item;
        }

        /// <summary>
        /// Joins the region names with commas in their original order; null or an empty array gives
        /// an empty string.
        /// </summary>
        private static string TransToSmRegionTarget(string[] regions)
        {
            StringBuilder sb = new StringBuilder();
            if (regions != null && regions.Length > 0)
            {
                foreach (string region in regions)
                {
                    if (sb.Length == 0)
                        sb.Append(region);
                    else
                        sb.Append(",").Append(region);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps Sogou levels 1 to 5 from four-star down to one-star customer, with 5 meaning not
        /// yet effective; any other value gives an empty string.
        /// </summary>
        private static string TransToSogouUserLevel(int value)
        {
            string result = "";
            switch (value)
            {
                case 1:
                    result = "四星客户";
                    break;
                case 2:
                    result = "三星客户";
                    break;
                case 3:
                    result = "二星客户";
                    break;
                case 4:
                    result = "一星客户";
                    break;
                case 5:
                    result = "未生效客户";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps Baidu levels 1 to 4 from three badges down to one badge, with 4 meaning not yet
        /// effective; any other value gives an empty string.
        /// </summary>
        private static string TransToBaiduUserLevel(int value)
        {
            string result = "";
            switch (value)
            {
                case 1:
                    result = "三徽章客户";
                    break;
                case 2:
                    result = "二徽章客户";
                    break;
                case 3:
                    result = "一徽章客户";
                    break;
                case 4:
                    result = "未生效客户";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps each code to its name and joins them with commas. Unlike TransToSmRegionTarget, a
        /// null or empty array gives null here rather than an empty string.
        /// </summary>
        private static string GetRegionTarget(int[] p, int mediaId)
        {
            string result = null;
            if (p != null)
            {
                foreach (int item in p)
                {
                    if (result == null)
                        result = TransToRegionChs(item, mediaId);
                    else
                        result = result + "," + TransToRegionChs(item, mediaId);
                }
            }
            return result;
        }

        /// <summary>
        /// Looks a region code up in the per-media table of the RegionConfig singleton and falls
        /// back to "未知" (unknown). Media other than Baidu, 360 and Sogou always give "未知".
        /// </summary>
        private static string TransToRegionChs(int regionCode, int mediaId)
        {
            NorraTor.Common.Config.RegionConfig regionConfig = NorraTor.Common.Config.RegionConfig.GetInstance();
            string regionChs = "未知";
            if (mediaId == (int)MediaType.Baidu)
            {

                // For Baidu the code 9999999 is handled before the table lookup and means all
                // regions, so for example [9999999] gives "全部地域".
                if (regionCode == 9999999)
                {
                    regionChs = "全部地域";
                }
                else if (regionConfig.BaiduRegionMap_codekey.ContainsKey(regionCode))
                {
                    regionChs = regionConfig.BaiduRegionMap_codekey[regionCode];
                }
            }
            else if (mediaId == (int)MediaType.Qihoo)
            {
                if (regionConfig.QihooRegionMap_codekey.ContainsKey(regionCode))
                {
                    regionChs = regionConfig.QihooRegionMap_codekey[regionCode];
                }
            }
            else if (mediaId == (int)MediaType.Sogou)
            {
                // For Sogou the code 1 is handled the same way and means all regions.
                if (regionCode == 1)
                    regionChs = "全部地域";
                else if (regionConfig.SogouRegionMap_codekey.ContainsKey(regionCode))
                {
                    regionChs = regionConfig.SogouRegionMap_codekey[regionCode];
                }
            }
            return regionChs;
        }

        /// <summary>
        /// Looks up status text by media first, then by code; codes or media without a case give an
        /// empty string.
        /// </summary>
        private static string GetUserStat(int code, int mediaId)
        {
            string userStatus = "";

            switch (mediaId)
            {
                case (int)MediaType.Baidu:
                    switch (code)
                    {
                        case 1:
                            userStatus = "开户金未到";
                            break;
                        case 2:
                            userStatus = "正常生效";
                            break;
                        case 3:
                            userStatus = "余额为零";
                            break;
                        case 4:
                            userStatus = "未通过审核";
                            break;
                        case 5:
                            userStatus = "审核中";
                            break;
                        case 6:
                            userStatus = "被禁用";
                            break;
                        case 11:
                            userStatus = "预算不足";
                            break;
                    }
                    break;
                case (int)MediaType.Qihoo:
                    switch (code)
                    {
                        case 1:
                            userStatus = "已审核";
                            break;
                        case 0:
                            userStatus = "未审核账户";
                            break;
                        case -1:
                            userStatus = "未填写信息";
                            break;
                        case 2:
                            userStatus = "余额不足";
                            break;
                        case -3:
                            userStatus = "被拒绝";
                            break;
                        case -2:
                            userStatus = "未充值";
                            break;
                        case -4:
                            userStatus = "账户关闭";
                            break;
                        case -5:
                            userStatus = "待分配审核";
                            break;
                        case -6:
                            userStatus = "账户被删除";
                            break;
                        case -7:
                            userStatus = "待销售确认";
                            break;
                    }
                    break;
                case (int)MediaType.Sm:
                    switch (code)
                    {
                        case 0:
                            userStatus = "停用";
                            break;
                        case 1:
                            userStatus = "用户暂未生效";
                            break;
                        case 2:
                            userStatus = "被暂停";
                            break;
                        case 10:
                            userStatus = "资质文件尚未提交";
                            break;
                        case 11:
                            userStatus = "审核被拒绝";
                            break;
                        case 12:
                            userStatus = "待审核";
                            break;
                        case 20:
                            userStatus = "余额为0";
                            break;
                        case 21:
                            userStatus = "余额不足";
                            break;
                        case 22:
                            userStatus = "预算不足";
                            break;
                        case 100:
                            userStatus = "正常状态";
                            break;
                    }
                    break;
            }
            return userStatus;
        }

        /// <summary>
        /// 获取包含id-开头的ID字符串
        /// </summary>
        /// <param name="original">原始字符串</param>
        public static string GetFilterContainIdString(string original)
        {
            // Removes every occurrence of "id-" and trims the result only when "id-" is present,
            // so " id-123 " gives "123" while " 123 " comes back untrimmed. A null input throws.
            string newString = "";

            if (original.Contains("id-"))
            {
                newString = original.Replace("id-", "").Trim();
            }
            else
            {
                newString = original;
            }
            return newString;
        }

        #region 获取不同级别限定的个数
        /// <summary>
        /// 获取不同级别限定的个数
        /// </summary>
        /// <param name="level">1-计划，2-单元，3-关键词，4-创意</param>
        public static int GetLimitCount(int media, int level)
        {
            // 1000 is the fallback whenever the setting is missing, unreadable or has no entry for
            // this media.
            int limitCount = 1000;
            string limitString = string.Empty;
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            try
            {
                switch (level)
                {
                    case 1:
                        limitString = System.Configuration.ConfigurationSettings.AppSettings["CampaignCountDic"].ToString();
                        break;
                    case 2:
                        limitString = System.Configuration.ConfigurationSettings.AppSettings["AdgroupCountDic"].ToString();
                        break;
                    case 3:
                        limitString = System.Configuration.ConfigurationSettings.AppSettings["KeywordCountDic"].ToString();
                        break;
                    case 4:
                        limitString = System.Configuration.ConfigurationSettings.AppSettings["CreativeCountDic"].ToString();
                        break;
                }
                // The setting holds a JSON object keyed by media id as text, for example
                // {"1":"500"}, which gives 500 for media 1. A level outside 1 to 4 leaves
                // limitString empty.
                Dictionary<string, string> dic = jsSerializer.Deserialize<Dictionary<string, string>>(limitString);
                if (dic.ContainsKey(media.ToString()))
                {
                    // The value must parse as an integer; a non-numeric value throws and is
                    // handled by the catch below.
                    limitCount = int.Parse(dic[media.ToString()]);
                }
            }
            catch (Exception ex)
            {
                // A missing app setting, malformed JSON or non-numeric value is logged, and the
                // default of 1000 is returned.
                CLLog.Error("删除计划时发生错误！", ex);
            }
            return limitCount;
        }
        #endregion
    }
}

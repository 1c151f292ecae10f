/*
 * Static helpers used across the program. They turn dates into week, month and hour indexes
 * counted from a fixed day, convert strings to numbers with fallback defaults, and produce
 * lowercase hex MD5 digests of keys built by joining identifiers with underscores. They also quote
 * values for literal SQL text and build tracking URLs whose output depends on tags in a Settings
 * object. Typed values are read from data reader columns through their string form, with defaults
 * for NULL or unparsable text.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;

using System.Reflection;
using log4net;
using System.Security.Cryptography;
using System.Web;

namespace FennoRix.Util
{
    public class Utility
    {
        public static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// This is the inverse of GetWeek: week 0 is 2010-01-03 and week 2 gives 2010-01-17.
        /// </summary>
        public static DateTime GetMinDayByWeek(int week)
        {
            DateTime dt = new DateTime(2010, 1, 3);
            return dt.AddDays(week * 7);
        }
        /// <summary>
        /// DateTime.Parse uses the current culture and throws on text it cannot read.
        /// </summary>
        public static int GetWeek(String date)
        {
            DateTime dt = DateTime.Parse(date);
            return GetWeek(dt);
        }
        /// <summary>
        /// Counts whole weeks truncated toward zero, so 2010-01-20 is 17 days later and gives 2,
        /// and any moment less than seven days before the start also gives 0.
        /// </summary>
        public static int GetWeek(DateTime dt)
        {
            DateTime day0 = new DateTime(2010, 1, 3);
            return (int)((dt - day0).TotalDays / 7);
        }

        public static int GetMonth(String date)
        {
            DateTime dt = DateTime.Parse(date);
            return GetMonth(dt);
        }
        /// <summary>
        /// Months are numbered from January 2010 as 1, so March 2011 gives 12 + 3 = 15.
        /// </summary>
        public static int GetMonth(DateTime dt)
        {
            return (dt.Year - 2010) * 12 + dt.Month;
        }

        public static int GetHour(String date)
        {
            DateTime dt = DateTime.Parse(date);
            return GetHour(dt);
        }
        public static int GetHour(DateTime dt)
        {
            return dt.Hour;
        }

        public static int ToInt(Object str, int defaultValue)
        {
            return str == null ? defaultValue : ToInt(str.ToString(), defaultValue);
        }

        /// <summary>
        /// Returns the default for null or for any text Int32.TryParse rejects, such as "12.5" or
        /// an out-of-range number.
        /// </summary>
        public static int ToInt(string str, int defaultValue)
        {
            int result;
            return str == null ? defaultValue : Int32.TryParse(str, out result) ? result : defaultValue;
        }
        //converts string to float or returns default value
        public static float ToFloat(string str, float defaultValue)
        {
            float result;
            return str == null ? defaultValue : float.TryParse(str, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes and returns the digest as 32 lowercase hex characters with no
        /// dashes.
        /// </summary>
        public static string MD5(string encypStr)
        {
            string strResult;
            // Create an instance of the object that will perform the hashing. 
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();

            // Create a byte array from the source data string. 
            byte[] bytValue = System.Text.Encoding.GetEncoding("utf-8").GetBytes(encypStr);

            // Compute the hash value from the source. 
            byte[] bytHash = x.ComputeHash(bytValue);

            // And convert it to a string using hex representation. 
            strResult = BitConverter.ToString(bytHash);

            // Strip out the dashes, and convert to all lower case.
            strResult = strResult.Replace("-", "").ToLower();
            return strResult;
        }

        public static string GenIdeaUKey(int cid, int accid, string campname, string gpname, string ideaId)
        {
            string key;
            key = makeKey(new string[] { System.Convert.ToString(cid), System.Convert.ToString(accid), campname, gpname, ideaId });
            return MD5(key);
        }

        /// <summary>
        /// Fields are joined in order with underscores before hashing, so cid 5, accid 7, "Camp",
        /// "Grp", "KW" and match type 2 give "5_7_camp_grp_kw_2", unless mediaId is 10, which keeps
        /// the original case.
        /// </summary>
        public static string GenUKey(int mediaId, int cid, int accid, 
            string campname, string gpname, string kwname, int matchType)
        {
            string key = makeKey(mediaId, new string[] { System.Convert.ToString(cid),
                    System.Convert.ToString(accid), campname, gpname, kwname, System.Convert.ToString(matchType)}
                    );
            return MD5(key);
        }

        public static string GenUKey(int cid, int accid,            
            string campname, string gpname, string kwname, int matchType)
        {
            string key = makeKey(new string[] { System.Convert.ToString(cid), 
                    System.Convert.ToString(accid), campname, gpname, kwname, System.Convert.ToString(matchType)}
                    );
            return MD5(key);
        }

        /// <summary>
        /// The last part is appended only when the joined prefix is longer than one character.
        /// </summary>
        static string makeKey(int mediaId, string[] parts)
        {
            string key = "";
            for (int i = 0; i < parts.Length - 1; i++)
            {
                key += parts[i] + "_";
            }
            if (key.Length > 1)
            {
                key += parts[parts.Length - 1];
            }
            if( mediaId != 10 )
                key = key.ToLower();
            return key;
        }

        static string makeKey(string[] parts)
        {
            string key = "";
            for (int i = 0; i < parts.Length - 1; i++)
            {
                key += parts[i] + "_";
            }
            if (key.Length > 1)
            {
                key += parts[parts.Length - 1];
            }
            return key.ToLower();
        }
        
        /// <summary>
        /// A fresh GUID is mixed in, so repeated calls with the same cid and text give different
        /// 32-character results.
        /// </summary>
        public static string GenSrc(int cid, string srcString)
        {
            string subsrc = "";
            subsrc = MD5(cid + System.Guid.NewGuid().ToString("N") + srcString.ToLower());
            return subsrc;
        }

        /// <summary>
        /// Splits a 32-character value such as GenSrc output into two 16-character halves, so cid 5
        /// and accid 7 give "5-7-", the first half, ".", and the second half. Negative ids or any
        /// other length return null.
        /// </summary>
        public static string GenTid(int cid, int accid, string src3)
        {
            if (cid < 0 || accid < 0 || src3.Length != 32)
            {
                return null;
            }
            return cid + "-" + accid + "-" + src3.Substring(0, 16) + "." + src3.Substring(16, 16);
        }
        /// <summary>
        /// Null becomes the unquoted NULL keyword; other text is wrapped in single quotes after
        /// Escape, so it's becomes 'it''s'.
        /// </summary>
        public static string SqlFormat(string x)
        {
            if (x == null) return "NULL";
            else if (x == "") return "''";
            else return "'" + Escape(x) + "'";
        }
        /// <summary>
        /// Uses the current culture's default date format, so the text depends on machine settings.
        /// </summary>
        public static string SqlFormat(DateTime x)
        {
            return "'" + x + "'";
        }

        /// <summary>
        /// Doubles single quotes and backslashes, so a\b'c becomes a\\b''c.
        /// </summary>
        public static string Escape(string x)
        {
            return x.Replace("'", "''").Replace("\\", "\\\\");
        }

        /// <summary>
        /// Returns destURL unchanged unless usingAGTracking, AGT_Mode and AGT_Entrypoint all exist,
        /// and also when AGT_Version is anything other than 1. A missing AGT_Version reads as empty
        /// and counts as version 1.
        /// </summary>
        public static string GenTrackingURL(string destURL, string UUID, int searchengine, Settings config, int cid)
        {
            if (!config.TagExists("usingAGTracking") || !config.TagExists("AGT_Mode") || !config.TagExists("AGT_Entrypoint"))
            {
                return destURL;
            }

            string enc;
            // Only the presence of AGT_HTTPHTMLEncode matters, not its value; when present it
            // selects HTML encoding over URL encoding.
            if (config.TagExists("AGT_HTTPHTMLEncode"))
                enc = HttpUtility.HtmlEncode(destURL);
            else enc = HttpUtility.UrlEncode(destURL);

            string mode = config.GetVal("AGT_Mode");
            string eid = config.GetVal("AGT_Entrypoint");
            string sver = config.GetVal("AGT_Version");


            if (sver == "1" || string.IsNullOrEmpty(sver))
            {
                if (mode == "1" || mode == "10") //new tracking
                {
                    // Appends the fixed eid=1 to the entry point, then pid from searchengine, cus
                    // from cid, p from UUID, and the encoded destination as d.
                    return string.Format("{0}?eid=1&pid={1}&cus={4}&p={2}&d={3}",
                        eid, searchengine, UUID, enc, cid);
                }
                else
                {
                    return string.Format("{0}?eid=1&pid={1}&cus={4}&p={2}&d={3}",
                        eid, searchengine, UUID, enc, cid);
                }
            }

            return destURL;
        }


        /// <summary>
        /// Checks the same three tags as GenTrackingURL, and returns a null or empty url as is.
        /// </summary>
        public static string GenAfterTrackingURL(Settings config, string url, int mediaid, string tid)
        {
            string AGURL = string.Empty;
            if (!config.TagExists("usingAGTracking") 
                || !config.TagExists("AGT_Mode") || !config.TagExists("AGT_Entrypoint"))
            {
                return url;
            }

            if (string.IsNullOrEmpty(url))
            {
                return url;
            }            

            // for baidu now
            string bd_landingpage = "&src=Baidu&medium=PPC&Network={mediatype}&kw={keywordid}&ad={creative}&site={placement}";

            // The tid goes into ag_kwid, joined with '&' when the url already has a query and with
            // '?' otherwise, so "page" with tid T and mediaid 2 gives "page?ag_kwid=T".
            if (url.Contains("?"))
            {
                // if the destination url alredy has "?", use "&" to sign the start of the tracking parameters
                if (mediaid == 1)
                {                    
                    // The landing-page string is passed as a format argument, so its braces reach
                    // the URL literally instead of being read as format items.
                    AGURL = String.Format("{0}&ag_kwid={1}{2}", url, tid, bd_landingpage);
                }
                else
                {                    
                    AGURL = String.Format("{0}&ag_kwid={1}", url, tid);
                }
            }
            else
            {
                // if the destination url doesn't have "?", use "?" to sign the start of the tracking parameters    
                if (mediaid == 1)
                {
                    AGURL = String.Format("{0}?ag_kwid={1}{2}", url, tid, bd_landingpage);
                }
                else
                {
                    AGURL = String.Format("{0}?ag_kwid={1}", url, tid);
                }
            }
            return AGURL;
        }

        /// <summary>
        /// Characters 0–8, 11, 12 and 14–32 become a space, while tab, line feed and carriage
        /// return are kept.
        /// </summary>
        public static String ReplaceLowOrderASCIICharacters(String text)
        {
            StringBuilder sb = new StringBuilder();
            int charCode;
            foreach (char ch in text.ToCharArray())
            {
                charCode = (int)ch;
                if ((charCode < 0 || charCode > 8) && (charCode < 11 || charCode > 12)
                    && (charCode < 14 || charCode > 32))
                    sb.Append(ch);
                else sb.AppendFormat(" ", charCode);
            }
            return sb.ToString();
        }

        public static string GetStringSafe(IDataReader reader, int index)
        {
            return GetStringSafe(reader, index, string.Empty);
        }

        public static string GetStringSafe(IDataReader reader, int index, string defaultValue)
        {
            if (!reader.IsDBNull(index))
                return reader.GetString(index);
            else return defaultValue;
        }

        public static string GetStringSafe(IDataReader reader, string name)
        {
            return GetStringSafe(reader, reader.GetOrdinal(name));
        }

        public static string GetStringSafe(IDataReader reader, string name, string defaultValue)
        {
            return GetStringSafe(reader, reader.GetOrdinal(name), defaultValue);
        }

        /// <summary>
        /// On empty or unparsable text the result is DateTime.MinValue, not the current time,
        /// because TryParse writes dt even when it fails.
        /// </summary>
        public static DateTime GetDateTimeSafe(IDataReader reader, string name)
        {
            DateTime dt = DateTime.Now;
            string dtStr = GetStringSafe(reader, name);
            DateTime.TryParse(dtStr, out dt);
            return dt;
        }

        /// <summary>
        /// NULL or unparsable columns give 0, because TryParse sets i to 0 when it fails.
        /// </summary>
        public static int GetIntSafe(IDataReader reader, string name)
        {
            int i = 0;
            string iStr = GetStringSafe(reader, name);
            Int32.TryParse(iStr, out i);
            return i;
        }

        /// <summary>
        /// Follows the same rule as GetIntSafe: NULL or text that does not parse yields 0.
        /// </summary>
        public static double GetDoubleSafe(IDataReader reader, string name)
        {
            double i = 0.0f;
            string iStr = GetStringSafe(reader, name);
            Double.TryParse(iStr, out i);
            return i;
        }

        public static float GetFloatSafe(IDataReader reader, string name)
        {
            float i = 0.0f;
            string iStr = GetStringSafe(reader, name);
            float.TryParse(iStr, out i);
            return i;
        }
    }
}

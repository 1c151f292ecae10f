using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using FennoRix.Entity;
using FennoRix.Util;

namespace FennoRix.Operation
{
    /// <summary>
    /// Google Analytics campaign parameters (utm_*) to add to a landing URL.
    /// </summary>
    [Serializable]
    public class GAParams
    {
        public string UTM_Source { get; set; }
        public string UTM_Medium { get; set; }
        public string UTM_Term { get; set; }
        public string UTM_Content { get; set; }
        public string UTM_Campaign { get; set; }
    }

    /// <summary>
    /// How AGTrackingURL.EncodeTrackingURL builds a keyword's tracking URL. The defaults
    /// (Conservative, every flag off) leave the landing URL as it is.
    /// </summary>
    [Serializable]
    public class EncodeOption
    {
        public EncodeOption()
        {
            RunMode = OprMode.Conservative;
        }

        /// <summary>Use the keyword's mobile landing URL (MUrl) rather than Url.</summary>
        public bool IsMobileURL { get; set; }
        /// <summary>The customer's click mode setting, as the client passes it on.</summary>
        public int UseClickMode { get; set; }
        public GAParams GAParams { get; set; }
        public int MediaId { get; set; }
        public OprMode RunMode { get; set; }
        /// <summary>1: AnG tracking in Baidu PPC mode (the Baidu landing parameters are added for media 1).</summary>
        public int AGTrackingMode { get; set; }
        /// <summary>Add BaiduPPC, the account's sign (a query fragment such as "hmsr=baidu&amp;hmpl=x").</summary>
        public bool UseBaiduPPC { get; set; }
        public string BaiduPPC { get; set; }
        /// <summary>Add the utm_* parameters of GAParams.</summary>
        public bool UseGA { get; set; }
        /// <summary>Add ag_kwid with the keyword's tid.</summary>
        public bool UseAGKWID { get; set; }
    }

    /// <summary>
    /// Builds and encodes tracking URLs for keywords.
    /// </summary>
    public static class AGTrackingURL
    {
        // The Baidu wildcards that Utility.GenAfterTrackingURL adds for media 1.
        private const string BaiduLandingParams = "src=Baidu&medium=PPC&Network={mediatype}&kw={keywordid}&ad={creative}&site={placement}";

        /// <summary>
        /// The keyword's landing URL (Url, or MUrl with IsMobileURL) with the tracking parameters
        /// the options ask for, in this order: ag_kwid (tid from cid, accid and ukey; "_m" added for
        /// mobile), the Baidu PPC sign, the Baidu landing wildcards (Advanced mode with
        /// AGTrackingMode 1 on media 1), the utm_* parameters (values URL-encoded, empty ones left
        /// out). They follow "?" or, when the URL already has a query, "&amp;". An empty landing URL
        /// is returned as it is.
        /// </summary>
        public static string EncodeTrackingURL(int mediaId, Keyword kw, EncodeOption opt)
        {
            string url = opt.IsMobileURL ? kw.MUrl : kw.Url;
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            List<string> parts = new List<string>();
            if (opt.UseAGKWID && !string.IsNullOrEmpty(kw.Ukey))
            {
                string tid = Utility.GenTid(kw.Cid, kw.Accid, kw.Ukey);
                if (tid != null)
                {
                    parts.Add("ag_kwid=" + tid + (opt.IsMobileURL ? "_m" : string.Empty));
                }
            }
            if (opt.UseBaiduPPC && !string.IsNullOrEmpty(opt.BaiduPPC))
            {
                parts.Add(opt.BaiduPPC.TrimStart('?', '&'));
            }
            if (opt.RunMode == OprMode.Advanced && opt.AGTrackingMode == 1 && mediaId == 1)
            {
                parts.Add(BaiduLandingParams);
            }
            if (opt.UseGA && opt.GAParams != null)
            {
                AddParam(parts, "utm_source", opt.GAParams.UTM_Source);
                AddParam(parts, "utm_medium", opt.GAParams.UTM_Medium);
                AddParam(parts, "utm_term", opt.GAParams.UTM_Term);
                AddParam(parts, "utm_content", opt.GAParams.UTM_Content);
                AddParam(parts, "utm_campaign", opt.GAParams.UTM_Campaign);
            }
            if (parts.Count == 0)
            {
                return url;
            }
            return url + (url.Contains("?") ? "&" : "?") + string.Join("&", parts);
        }

        private static void AddParam(List<string> parts, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                parts.Add(name + "=" + HttpUtility.UrlEncode(value));
            }
        }

        /// <summary>
        /// Percent-encodes (UTF-8) what may not stand in a URL, such as spaces and Chinese text,
        /// and keeps the URL's own characters (letters, digits, -._~ and :/?#[]@!$&amp;'()*+,;=%).
        /// For example "http://e.com/a b?k=鲜花" becomes "http://e.com/a%20b?k=%E9%B2%9C%E8%8A%B1".
        /// </summary>
        public static string Encoding(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            const string keep = "-._~:/?#[]@!$&'()*+,;=%";
            StringBuilder sb = new StringBuilder();
            StringBuilder run = new StringBuilder();
            foreach (char c in url + "a")
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || keep.IndexOf(c) >= 0)
                {
                    // A run of other characters is encoded at once, so surrogate pairs stay whole.
                    foreach (byte b in System.Text.Encoding.UTF8.GetBytes(run.ToString()))
                    {
                        sb.Append('%').Append(b.ToString("X2"));
                    }
                    run.Length = 0;
                    sb.Append(c);
                }
                else
                {
                    run.Append(c);
                }
            }
            sb.Length--;
            return sb.ToString();
        }
    }
}

/*
 * Holds one search keyword row, with its match type and prices, in fields that start at not-given
 * sentinels. It also parses free text into a match type. The full constructor sets every field
 * except Id, MUrl and MTrackingUrl, which keep their defaults; unlike Idea, it takes Src3 as an
 * argument. GetMatchType accepts a numeric code, an English name or a Chinese label, falls back to
 * UNKNOWN and never throws.
 */
using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// A search keyword (AD_BASE.AD3 row). Pause -1001, Status -1 and DateTime.MinValue mean "not given" on update.
    /// </summary>
    [Serializable]
    public class Keyword
    {
        /// <summary>
        /// Keyword match types, numbered as the engines and the client's data sources number them.
        /// </summary>
        public enum MATCH_TYPE
        {
            /// <summary>
            /// UNKNOWN is 0, the field's default and GetMatchType's fallback. The codes have gaps
            /// (no 4, nothing between 5 and 31), so the text "4" is not a match type.
            /// </summary>
            UNKNOWN = 0,
            EXACT = 1,
            BROAD = 2,
            PHRASE = 3,
            PHRASE_INTELLIGENCE = 5,
            SYNONYMS_INCLUDE = 31,
            EXACT_INCLUDE = 32,
            CORE_INCLUDE = 33
        }

        private int id = -1;
        private int cid = -1;
        private int accid = -1;
        private int uid;
        private string seid;
        private string src1;
        private string src2;
        private string src3;
        private string des1;
        private string des2;
        private string des3;
        private MATCH_TYPE matchtype = MATCH_TYPE.UNKNOWN;
        private string ukey;
        private string url;
        private string murl;
        private string trackingurl;
        private string mtrackingurl;
        /// <summary>
        /// Unlike pause and status, price, miniprice and qs have no sentinel and start at 0.
        /// </summary>
        private float price;
        private float miniprice;
        private int pause = -1001;
        private int status = -1;
        private int qs;
        private string tag;
        private DateTime createtime = DateTime.MinValue;
        private DateTime updatetime = DateTime.MinValue;

        public int Id { get { return id; } set { id = value; } }
        public int Cid { get { return cid; } set { cid = value; } }
        public int Accid { get { return accid; } set { accid = value; } }
        public int Uid { get { return uid; } set { uid = value; } }
        public string SeId { get { return seid; } set { seid = value; } }
        public string Src1 { get { return src1; } set { src1 = value; } }
        public string Src2 { get { return src2; } set { src2 = value; } }
        public string Src3 { get { return src3; } set { src3 = value; } }
        public string Des1 { get { return des1; } set { des1 = value; } }
        public string Des2 { get { return des2; } set { des2 = value; } }
        public string Des3 { get { return des3; } set { des3 = value; } }
        public MATCH_TYPE MatchType { get { return matchtype; } set { matchtype = value; } }
        public string Ukey { get { return ukey; } set { ukey = value; } }
        public string Url { get { return url; } set { url = value; } }
        public string MUrl { get { return murl; } set { murl = value; } }
        public string TrackingUrl { get { return trackingurl; } set { trackingurl = value; } }
        public string MTrackingUrl { get { return mtrackingurl; } set { mtrackingurl = value; } }
        public float Price { get { return price; } set { price = value; } }
        public float MiniPrice { get { return miniprice; } set { miniprice = value; } }
        public int Pause { get { return pause; } set { pause = value; } }
        public int Status { get { return status; } set { status = value; } }
        public int Qs { get { return qs; } set { qs = value; } }
        public string Tag { get { return tag; } set { tag = value; } }
        public DateTime CreateTime { get { return createtime; } set { createtime = value; } }
        public DateTime UpdateTime { get { return updatetime; } set { updatetime = value; } }

        public Keyword() { }

        /// <summary>
        /// There are no mUrl or mTrackingUrl parameters, so MUrl and MTrackingUrl stay null until
        /// they are set.
        /// </summary>
        public Keyword(int cid, int accid, int uid, string seid, string src1, string src2, string src3, string des1, string des2, string des3, MATCH_TYPE matchType, string ukey, string url, string trackingUrl, float price, float miniPrice, int pause, int status, int qs, string tag, DateTime createTime, DateTime updateTime)
        {
            this.cid = cid; this.accid = accid; this.uid = uid; this.seid = seid;
            this.src1 = src1; this.src2 = src2; this.src3 = src3;
            this.des1 = des1; this.des2 = des2; this.des3 = des3; this.matchtype = matchType;
            this.ukey = ukey; this.url = url; this.trackingurl = trackingUrl; this.price = price; this.miniprice = miniPrice;
            this.pause = pause; this.status = status; this.qs = qs; this.tag = tag;
            this.createtime = createTime; this.updatetime = updateTime;
        }

        /// <summary>
        /// The match type named by a text: English names (any case, "ABROAD" too), the Chinese
        /// names shown in the client (精确, 短语/词组, 广泛, ...) or the numeric code. Anything
        /// else is UNKNOWN.
        /// </summary>
        public static MATCH_TYPE GetMatchType(string matchType)
        {
            // A null input becomes empty text, so every check below works on a trimmed, non-null
            // string; empty or blank input ends as UNKNOWN.
            string s = (matchType ?? string.Empty).Trim();
            int code;
            // A number counts only if the enum defines it. " 3 " gives 3 and PHRASE. "4" parses
            // but is undefined, so it falls through to the names, matches none and ends as
            // UNKNOWN.
            if (int.TryParse(s, out code) && Enum.IsDefined(typeof(MATCH_TYPE), code))
            {
                return (MATCH_TYPE)code;
            }
            // Invariant upper-casing lets "exact" or "Exact" match. Names must match whole, so
            // "exact match" falls through to the checks below and ends as UNKNOWN.
            switch (s.ToUpperInvariant())
            {
                case "EXACT": return MATCH_TYPE.EXACT;
                case "BROAD": case "ABROAD": return MATCH_TYPE.BROAD;
                case "PHRASE": return MATCH_TYPE.PHRASE;
                case "PHRASE_INTELLIGENCE": return MATCH_TYPE.PHRASE_INTELLIGENCE;
                case "SYNONYMS_INCLUDE": return MATCH_TYPE.SYNONYMS_INCLUDE;
                case "EXACT_INCLUDE": return MATCH_TYPE.EXACT_INCLUDE;
                case "CORE_INCLUDE": return MATCH_TYPE.CORE_INCLUDE;
            }
            // The substring checks run in this order because some labels contain others. 精确包含
            // contains 精确, so it is tested before the plain 精确 check, or it would become EXACT. A
            // text holding both 智能 and 短语 becomes PHRASE_INTELLIGENCE.
            if (s.Contains("智能")) return MATCH_TYPE.PHRASE_INTELLIGENCE;
            if (s.Contains("同义")) return MATCH_TYPE.SYNONYMS_INCLUDE;
            if (s.Contains("精确包含")) return MATCH_TYPE.EXACT_INCLUDE;
            if (s.Contains("核心")) return MATCH_TYPE.CORE_INCLUDE;
            if (s.Contains("精确")) return MATCH_TYPE.EXACT;
            if (s.Contains("短语") || s.Contains("词组")) return MATCH_TYPE.PHRASE;
            if (s.Contains("广泛")) return MATCH_TYPE.BROAD;
            return MATCH_TYPE.UNKNOWN;
        }
    }
}

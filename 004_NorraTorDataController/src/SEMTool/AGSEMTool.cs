using System;
using System.Collections.Generic;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// One keyword row of an SEM tool run (rank check, "search invalid" bid raiser): where it sits in
    /// the account, its bids before and after, its status and the run's log.
    /// </summary>
    public class AGSEMTool
    {
        public int MediaId { get; set; }
        public int SeType { get; set; }
        public int LineNo { get; set; }
        public string Agent { get; set; }
        public string AccountName { get; set; }
        public string Plan { get; set; }
        public string Unit { get; set; }
        public string KeyWord { get; set; }
        public long PlanId { get; set; }
        public long UnitId { get; set; }
        public long KeywordId { get; set; }
        public double PlanRatio { get; set; }
        /// <summary>The bid found when the run first read it; double.MinValue until then.</summary>
        public double Oldbid { get; set; } = double.MinValue;
        public double Curbid { get; set; }
        /// <summary>The keyword's status as the engine last reported it (e.g. "搜索无效").</summary>
        public string KwStatus { get; set; }
        /// <summary>"未开始", "执行中", "暂停", "完成".</summary>
        public string Status { get; set; } = "未开始";
        public int RunNo { get; set; }
        public string Msg { get; set; } = string.Empty;
        public string OutputMsg { get; set; } = string.Empty;
        public string Details { get; set; } = string.Empty;
        public string MySemPosition { get; set; } = string.Empty;
        public int PageNO { get; set; }
        public int SemLeftNo { get; set; }
        /// <summary>Ads on the left (top on mobile), per result page (1-based).</summary>
        public Dictionary<int, int> SemLeftNum { get; set; } = new Dictionary<int, int>();
        public int SemRightNo { get; set; }
        /// <summary>Ads on the right (bottom on mobile), per result page (1-based).</summary>
        public Dictionary<int, int> SemRightNum { get; set; } = new Dictionary<int, int>();
        public int SeoNo { get; set; }
        /// <summary>
        /// Per watched site, per result page (index 0 = page 1): { ad rank, natural rank }, 0 when
        /// the site is not on that page.
        /// </summary>
        public Dictionary<string, List<int[]>> AllWebSiteInfo { get; set; } = new Dictionary<string, List<int[]>>();
        /// <summary>The first natural result's site, per result page (1-based).</summary>
        public Dictionary<int, string> SeoNo1WebSite { get; set; } = new Dictionary<int, string>();
        /// <summary>The first left (top) ad's site, per result page (1-based).</summary>
        public Dictionary<int, string> SemLeftNo1WebSite { get; set; } = new Dictionary<int, string>();
        /// <summary>The first right (bottom) ad's site, per result page (1-based).</summary>
        public Dictionary<int, string> SemRightNo1WebSite { get; set; } = new Dictionary<int, string>();
    }
}

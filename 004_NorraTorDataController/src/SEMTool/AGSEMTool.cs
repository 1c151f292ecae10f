using System;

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
        public int SemLeftNum { get; set; }
        public int SemRightNo { get; set; }
        public int SemRightNum { get; set; }
        public int SeoNo { get; set; }
        public string AllWebSiteInfo { get; set; } = string.Empty;
    }
}

using System;

namespace NorraTor.Entity
{
    /// <summary>
    /// A sitelink creative of a Shenma unit (up to five description/URL pairs), as a batch-operation
    /// row; ShenmaAccData fills it from the sitelink CSV and ShenmaDBCommand stores it.
    /// </summary>
    public class IdeaSubLinkInfo : OperateInfo
    {
        public string AccName { get; set; }
        public int MediaId { get; set; }
        public string PlanID { get; set; }
        public string PlanName { get; set; }
        public string UnitID { get; set; }
        public string UnitName { get; set; }
        public string SublinkId { get; set; }
        public SubLink[] Sublinks { get; set; }
        public string Pause { get; set; }
        public string Status { get; set; }
        public string NegativeReason { get; set; }
    }

    /// <summary>One description/URL pair of a sitelink creative.</summary>
    public class SubLink
    {
        public string Description { get; set; }
        public string DestinationUrl { get; set; }
    }
}

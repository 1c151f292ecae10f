using System;

namespace NorraTor.Entity
{
    /// <summary>When a customer's account data for a report date were last updated.</summary>
    public class AGUpdateTimeInfo
    {
        public int Cid { get; set; }
        public int Accid { get; set; }
        public DateTime RptDate { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}

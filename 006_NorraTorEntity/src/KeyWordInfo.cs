using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A keyword row of a batch operation: where it sits (account, plan, unit), its settings (match type, bid, URLs, pause) and what the media reported.
    /// </summary>
    public class KeyWordInfo : OperateInfo
    {
        public string AccName { get; set; }
        public string Bid { get; set; }
        public List<string> CustomInfo { get; set; }
        public string DeepLink { get; set; }
        public string ID { get; set; }
        public double LeftPriceGuide { get; set; }
        public double MPriceGuide { get; set; }
        public string MatchType { get; set; }
        public int MediaID { get; set; }
        public string MiniProgramUrl { get; set; }
        public string MobileDestinationUrl { get; set; }
        public string MobileReason { get; set; }
        public string MobileReliable { get; set; }
        public string MobileStatus { get; set; }
        public string MobileURL { get; set; }
        public int Mobilequality { get; set; }
        public string Name { get; set; }
        public string NegativeReason { get; set; }
        public string OldPrice { get; set; }
        public string PID { get; set; }
        /// <summary>Empty until a sheet column sets it (the keyword-bid sheet has none; the batch pages read it as text).</summary>
        public string Pause { get; set; } = "";
        public string PcReason { get; set; }
        public string PcReliable { get; set; }
        public string PlanName { get; set; }
        public string Price { get; set; }
        public string Quality { get; set; }
        public string RealURL { get; set; }
        public string Status { get; set; }
        public int[] Tabs { get; set; }
        public string TabsShow { get; set; }
        public string Temp { get; set; }
        public string UID { get; set; }
        public string URL { get; set; }
        public string UnitName { get; set; }
    }
}
